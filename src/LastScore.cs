using UnityEngine;
using UnityEngine.UI;
public class LastScore : MonoBehaviour
{
    private Text lastScore;
    void Start()
    {
        lastScore = GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
    // Reads the saved last score each frame, so it shows 0 until one is stored.
    lastScore.text = string.Empty +PlayerPrefs.GetFloat("lastscore");
    }
}

using UnityEngine;
using UnityEngine.UI;

public class Hscore : MonoBehaviour
{
    private Text hScore;
    // Start is called before the first frame update
    void Start()
    {
        hScore = GetComponent<Text>();

    }

    // Update is called once per frame
    void Update()
    {
        // Shows the current run's Score.scoreValue, updated every frame.
        hScore.text = "LastScore: " + Score.scoreValue;
    }
}

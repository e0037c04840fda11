using UnityEngine;
using UnityEngine.UI;

public class currency : MonoBehaviour
{
    public static float points;
    private Text point;

    // Start is called before the first frame update
    void Start()
    {
       point = GetComponent<Text>();

       points = 0f;
    }

    // Update is called once per frame
    void Update()
    {
     point.text = " " + points;
       // Saved every frame so PlayerContr can add this run's candies to candycount on death.
       PlayerPrefs.SetFloat("candies", points);
    }
}

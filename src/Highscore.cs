using UnityEngine;
using UnityEngine.UI;

public class Highscore : MonoBehaviour
{
    private Text HighScore;

    // Start is called before the first frame update
    void Start()
    {
        HighScore = GetComponent<Text>();

    }


    // Update is called once per frame
    void Update()
    {
        HighScore.text = PlayerPrefs.GetFloat("highScore", 0).ToString();

        // Stores the score as the new best as soon as it is passed, so the best is saved mid-run.
        if(Score.scoreValue > PlayerPrefs.GetFloat("highScore", 0)){
            PlayerPrefs.SetFloat("highScore", Score.scoreValue);
            HighScore.text = Score.scoreValue.ToString();

        }
    }
        public void Reset()
        {
            PlayerPrefs.DeleteKey("highScore");
        }
}

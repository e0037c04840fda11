using UnityEngine;
using UnityEngine.UI;

public class HP : MonoBehaviour
{
    public int numOfHearts;

    public Image[] hearts;
    public Sprite fullHeart;
    public Sprite emptyHeart;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
      for(int i = 0; i < hearts.Length; i++) {
            // Hearts below the current health are full; health 1 fills heart 0 and empties heart
            // 1.
            if(i < PlayerContr.Health) {
                hearts[i].sprite = fullHeart;
            } else {
                hearts[i].sprite = emptyHeart;
            }

            // Hearts past numOfHearts are hidden.
            if (i < numOfHearts) {
                hearts[i].enabled = true;

            }
            else{
                hearts[i].enabled = false;

            }
        }

    }
}

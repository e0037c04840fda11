using UnityEngine;

public class Obstacle : MonoBehaviour
{
    private bool Up = true;
    public float speed = 1f;
    /// <summary>
    /// Static, so PlayerContr raising it past x = 3000 speeds up every obstacle at once.
    /// </summary>
    public static float upDown = 1f;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Oscillates between about y = -5 and y = -4.2.
        if (transform.position.y > -4.2f) {
            Up = false;
        }
        if (transform.position.y < -5f) {
            Up = true;
        }

        if (Up) {
            transform.position = new Vector2(transform.position.x, transform.position.y + upDown * Time.deltaTime);
        } else {
            transform.position = new Vector2(transform.position.x, transform.position.y - upDown * Time.deltaTime);
        }
    }
}

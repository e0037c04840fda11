using UnityEngine;

/// <summary>
/// Runs the player right at moveSpeed and makes it jump with Jump on a swipe up.
/// </summary>
public class Swipe : MonoBehaviour
{
    public float moveSpeed = 250f;
    public float Jump = 600f;
    private Rigidbody2D rb;
    private Vector2 startTouch;

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        // Scaled by deltaTime, as Moon's speeds are: moveSpeed 250 runs 5 units a second.
        rb.velocity = new Vector2(moveSpeed * Time.deltaTime, rb.velocity.y);

        if (Input.touchCount > 0) {
            Touch touch = Input.GetTouch(0);
            if (touch.phase == TouchPhase.Began) {
                startTouch = touch.position;
            }
            // A touch that ends higher than it began is a swipe up; no jump while paused or dead.
            if (touch.phase == TouchPhase.Ended && touch.position.y > startTouch.y && Pause.jump && PlayerContr.DoubleJump) {
                rb.AddForce(new Vector2(0f, Jump));
            }
        }
    }
}

/*
 * Menu figure that, once SceneLoad.move is set, runs right at speed 20. Past x = 6 it drops to
 * speed 10 and gets upward velocity 10 on every physics step.
 */
using UnityEngine;

public class MenuPoop : MonoBehaviour
{

    private Rigidbody2D rb;
    private float speed = 20f;
    private float jump = 10f;
    void Start() {
        rb = GetComponent<Rigidbody2D>();
        transform.position = new Vector2(-5.92f, -4.17f);
    }

    void FixedUpdate() {
        if (SceneLoad.move == true) {
            rb.velocity = new Vector2(speed, rb.velocity.y);
            if (transform.position.x > 6f) {
                speed = 10f;
                rb.velocity = new Vector2(rb.velocity.x, jump);
            }
        }
    }
}

/*
 * Drifts the body left and upward each physics step, turning downward once it is above y 4 and
 * left of x 0.
 */
using UnityEngine;

public class Moon : MonoBehaviour
{	
	private Rigidbody2D rb;
	private float speed = 10.0f;
	private float upDown = 10.0f;

	// Use this for initialization
	void Start () {
		rb = GetComponent<Rigidbody2D>();
	}
	private void FixedUpdate(){
        // move in left diagonal direction
        rb.velocity = new Vector2(-speed * Time.deltaTime, upDown * Time.deltaTime);
        if(transform.position.y > 4f){
            if(transform.position.x < 0f){
                upDown = -10f;
            }
        }
    }
}

/*
 * Drives a 2D body: moveUp sets vertical speed, moveDown sets horizontal speed, and entering an
 * Obstacle-tagged trigger costs one health.
 */
using UnityEngine;

public class CharMove : MonoBehaviour
{
    /// <summary>
    /// Static, so all instances share and reduce this one value.
    /// </summary>
    public static float health = 50f;
    public Rigidbody2D rb;
    public float speed = 50f;
    private float Dspeed = 10f;
    
    void Start(){
        rb = GetComponent<Rigidbody2D>();
    }
    private void OnTriggerEnter2D(Collider2D other){
        if(other.gameObject.CompareTag("Obstacle")){
            health -= 1;
        }
    }
    public void moveUp(){
        rb.velocity = new Vector2(rb.velocity.x, speed);
    }
    public void moveDown(){
        rb.velocity = new Vector2(Dspeed, rb.velocity.y);
    }
}

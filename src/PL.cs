using UnityEngine;

public class PL : MonoBehaviour
{
    private bool Down = true;
    public float speed = 1f;
    public float upDown = 5f;
    public GameObject effect;
    private Shake shake;

    // Start is called before the first frame update
    void Start()
    {
       // Takes its Shake from the object tagged ScreenShake.
       shake = GameObject.FindGameObjectWithTag("ScreenShake").GetComponent<Shake>();
    }

    // Update is called once per frame
    void Update()
    {
        // After 10 seconds of unscaled time since launch, vertical speed doubles from 5 to 10.
        if(Time.fixedUnscaledTime > 10f){
            upDown = 10f;
        }
        // Moves left at speed while bouncing between y = 3 and 5.8.
        if (transform.position.y < 3f) {
            Down = false;
        }
        if (transform.position.y > 5.8f) {
            Down = true;
        }

        if (Down) {
            transform.position = new Vector2(transform.position.x - speed * Time.deltaTime, transform.position.y - upDown * Time.deltaTime);
        } else {
            transform.position = new Vector2(transform.position.x - speed * Time.deltaTime, transform.position.y + upDown * Time.deltaTime);
        }
    }

    void OnTriggerEnter2D(Collider2D other){
        if(other.CompareTag("Player")){
            shake.CamShake();
            Instantiate(effect,transform.position,Quaternion.identity);
            Destroy(gameObject);
        }

        // Also destroyed, with the same effect, on reaching a score-tagged trigger.
        if(other.CompareTag("score")){
            Instantiate(effect,transform.position,Quaternion.identity);
            Destroy(gameObject);
        }
    }
}

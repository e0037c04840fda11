/*
 * While exactly one touch is down, it moves toward the Player-tagged object at speed. Otherwise it
 * drifts up at rewindSpeed, which is 0.2 at or below y 4 and 0 above.
 */
using UnityEngine;

public class follow : MonoBehaviour
{
    public float speed;
    Transform target;
    /// <summary>
    /// Used for the first frame only; after that Update sets it to 0 or 0.2.
    /// </summary>
    private float rewindSpeed = 0.01f;
    // Start is called before the first frame update
    void Start()
    {
    target = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.touchCount == 1){
            transform.position = Vector2.MoveTowards(transform.position, target.position, speed * Time.deltaTime);
        }
        else{
            transform.position = new Vector2(transform.position.x, transform.position.y + rewindSpeed * Time.deltaTime);
        }

        if(transform.position.y > 4f){
            rewindSpeed = 0f;
        }
        else{
            rewindSpeed = 0.2f;
        }
    }
}

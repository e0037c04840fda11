/*
 * Checks each frame whether its collider touches the whatIsPlayer layers. On contact it shakes the
 * camera, spawns effect and destroys itself.
 */
using UnityEngine;

public class damage : MonoBehaviour
{
    public GameObject effect;
    public LayerMask whatIsPlayer;
    bool isTouchingPlayer;
    private Collider2D myCollider;
    private Shake shake;

    void Start()
    {
        shake = GameObject.FindGameObjectWithTag("ScreenShake").GetComponent<Shake> ();
        myCollider = GetComponent<Collider2D>();
    }

    // Update is called once per frame
    void Update()
    {
        isTouchingPlayer = Physics2D.IsTouchingLayers(myCollider, whatIsPlayer);

        if(isTouchingPlayer){
            shake.CamShake();
            Instantiate(effect,transform.position,Quaternion.identity);
            Destroy(gameObject);
        }
    }
}

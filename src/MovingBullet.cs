using UnityEngine;

public class MovingBullet : MonoBehaviour
{
    public float speed = -1f;

    // Update is called once per frame
    void Update()
    {
        // Moves at speed units per second; the default of -1 moves left.
        transform.position = new Vector2(transform.position.x + speed * Time.deltaTime, transform.position.y );

    }
}

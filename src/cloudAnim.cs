/*
 * Scrolls left at speed. On reaching endX it jumps back to startX at z 20, so it loops endlessly.
 */
using UnityEngine;

public class cloudAnim : MonoBehaviour
{
    public float speed;
    public float endX;
    public float startX;
    private float posZ = 20;


    void FixedUpdate()
    {
        transform.Translate(Vector2.left * speed * Time.deltaTime);
        if (transform.localPosition.x <= endX) {
            Vector3 pos = new Vector3(startX, transform.localPosition.y, posZ);
            transform.localPosition = pos;
        }
    }
}

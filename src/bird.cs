/*
 * Flies left at 2 units per second while bouncing between y -3.5 and 0, and destroys itself once
 * its local x is below -6.
 */
using UnityEngine;

public class bird : MonoBehaviour
{
    private float speed = -2f;
    private float dSpeed = -2f;

    // Update is called once per frame
    void Update()
    {
        transform.position = new Vector2(transform.position.x + speed * Time.deltaTime, transform.position.y + dSpeed * Time.deltaTime);

    if (transform.position.y < -3.5f) {
      dSpeed = 2f;
    }
    if (transform.position.y > 0) {
      dSpeed = -2f;
    }
    if (transform.localPosition.x < -6f) {
      Destroy(gameObject);
    }
  }
}

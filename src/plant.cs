using UnityEngine;

public class plant : MonoBehaviour
{
    private float speed = -0.5f;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    // Returned to the pool once it passes x = -6.
    if (transform.position.x < -6f) {
      gameObject.SetActive(false);
    }
    }
}

/*
 * Deactivates its object once it is left of the object named FloorDestroyPoint, which lets
 * ObjectPool hand it out again.
 */
using UnityEngine;

public class FloorDestroy : MonoBehaviour
{
    public GameObject thePlatform;
    void Start()
    {
        thePlatform = GameObject.Find("FloorDestroyPoint");
    }

    // Update is called once per frame
    void Update()
    {
        if (transform.position.x < thePlatform.transform.position.x)
        {
            gameObject.SetActive(false);
        }
    }
}

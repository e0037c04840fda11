/*
 * Whenever it is behind generatioPoint, it moves forward by a random distance between minDistance
 * and maxDistance and activates a pooled pickup there.
 */
using UnityEngine;

public class PowerGen : MonoBehaviour
{
    public GameObject power;
    public Transform generatioPoint;
    public float distanceBetween;
    public float minDistance;
    public float maxDistance;
    public ObjectPool thePowerPool;

    // Update is called once per frame
    void Update()
    {
        // One step per frame, so a far-ahead generatioPoint is reached over several frames.
        if (transform.position.x < generatioPoint.position.x) {
            distanceBetween = Random.Range(minDistance, maxDistance);
            transform.position = new Vector2(transform.position.x + distanceBetween, transform.position.y);

            GameObject newPower = thePowerPool.GetPooledObject();
            newPower.transform.position = transform.position;
            newPower.transform.position = transform.position;
            newPower.SetActive(true);
        }
    }
}

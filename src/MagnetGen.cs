/*
 * Whenever it is behind generatioPoint, it moves forward by a random distance in [minDistance,
 * maxDistance] and puts a pooled magnet at the new spot.
 */
using UnityEngine;

public class MagnetGen : MonoBehaviour
{
    public GameObject magnet;
    public Transform generatioPoint;
    public float distanceBetween;
    public float minDistance;
    public float maxDistance;
    public ObjectPool theMagnetPool;

    // Update is called once per frame
    void Update()
    {
        if (transform.position.x < generatioPoint.position.x) {
            distanceBetween = Random.Range(minDistance, maxDistance);
            transform.position = new Vector2(transform.position.x + distanceBetween, transform.position.y);

            GameObject newMagnet = theMagnetPool.GetPooledObject();
            newMagnet.transform.position = transform.position;
            newMagnet.transform.position = transform.position;
            newMagnet.SetActive(true);
           // The last SetActive wins. While CloudGen.active is true the magnet ends up inactive,
           // so it stays free in the pool and that slot is skipped.
           if(CloudGen.active == true){
                newMagnet.SetActive(false);
           }else{
                newMagnet.SetActive(true);
           }
        }
    }
}

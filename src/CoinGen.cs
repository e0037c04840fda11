/*
 * Places a row of three pooled coins around a point: one at the point and one on each side,
 * distanceBetweenCoins away along x.
 */
using UnityEngine;

public class CoinGen : MonoBehaviour
{

    public ObjectPool coinPool;
    public float distanceBetweenCoins;

    /// <summary>
    /// Example: start x 10 and spacing 1.5 give coins at 10, 8.5 and 11.5.
    /// </summary>
    public void SpawnCoins(Vector3 startPosition)
    {
        GameObject coin1 = coinPool.GetPooledObject();
        coin1.transform.position = startPosition;
        coin1.SetActive(true);
        GameObject coin2 = coinPool.GetPooledObject();
        coin2.transform.position = new Vector3(startPosition.x - distanceBetweenCoins, startPosition.y, startPosition.z);
        coin2.SetActive(true);
        GameObject coin3 = coinPool.GetPooledObject();
        coin3.transform.position = new Vector3(startPosition.x + distanceBetweenCoins, startPosition.y, startPosition.z);
        coin3.SetActive(true);
    }
}

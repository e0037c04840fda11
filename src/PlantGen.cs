/*
 * Takes one object from a RandomObjectPooler, moves it to the given position and activates it.
 */
using UnityEngine;

public class PlantGen : MonoBehaviour
{
    public RandomObjectPooler randomPool;
    public float distanceBetweenPlants;

    public void SpawnPlant(Vector3 startPos)
    {
        GameObject newPlant = randomPool.GetPooledObject();
        newPlant.transform.position = startPos;
        newPlant.SetActive(true);
    }
}

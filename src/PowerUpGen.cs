/*
 * Moves one RandomObjectPooler object to the given position and activates it.
 */
using UnityEngine;

public class PowerUpGen : MonoBehaviour
{
    public RandomObjectPooler randomPool;

    public void SpawnPowerUp(Vector3 startPos)
    {
        GameObject newPowerUp = randomPool.GetPooledObject();
        newPowerUp.transform.position = startPos;
        newPowerUp.SetActive(true);
    }
}

using UnityEngine;

public class PowerUpGen : MonoBehaviour
{
    public RandomObjectPooler randomPool;

    /// <summary>
    /// Activates a random pooled power-up at startPos.
    /// </summary>
    public void SpawnPowerUp(Vector3 startPos)
    {
        GameObject newPlant = randomPool.GetPooledObject();
        newPlant.transform.position = startPos;
        newPlant.SetActive(true);
    }
}

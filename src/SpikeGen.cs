using UnityEngine;

public class SpikeGen : MonoBehaviour
{
    public ObjectPool spikePool;

    /// <summary>
    /// Activates a pooled spike at startPosition.
    /// </summary>
    public void SpawnSpike(Vector3 startPosition)
    {
        GameObject spike = spikePool.GetPooledObject();
        spike.transform.position = startPosition;
        spike.SetActive(true);
    }
}

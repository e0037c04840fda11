using System.Collections.Generic;
using UnityEngine;

public class RandomObjectPooler : MonoBehaviour
{
    public GameObject[] pooledObjects;
    public int pooledAmount;
    private List<GameObject> pool;

    // Start is called before the first frame update
    void Start()
    {
        // Prewarms pooledAmount inactive copies of each prefab.
        pool = new List<GameObject>();
        for (int i = 0; i < pooledAmount; i++) {
            foreach (GameObject prefab in pooledObjects) {
                AddObject(prefab);
            }
        }
    }

    /// <summary>
    /// Returns a random inactive object, or grows the pool by a random prefab; the caller
    /// activates it, and it never returns null.
    /// </summary>
    public GameObject GetPooledObject()
    {
        List<GameObject> inactive = pool.FindAll(obj => !obj.activeInHierarchy);
        if (inactive.Count > 0) {
            return inactive[Random.Range(0, inactive.Count)];
        }
        return AddObject(pooledObjects[Random.Range(0, pooledObjects.Length)]);
    }

    GameObject AddObject(GameObject prefab)
    {
        GameObject obj = Instantiate(prefab);
        obj.SetActive(false);
        pool.Add(obj);
        return obj;
    }
}

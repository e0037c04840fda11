using UnityEngine;

public class PlungerSpawn : MonoBehaviour
{
    public GameObject powerUp;
    private float randY;
    private Vector2 whereToSpawn;
    private float nextSpawn;
    public float spawnRate = 2.5f;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if(Time.time > nextSpawn){
            // Spawns one every spawnRate seconds at this x and a fixed height of 3.872.
            nextSpawn = Time.time + spawnRate;
            randY = Random.Range(3.872f, 3.872f);
            whereToSpawn = new Vector2(transform.position.x, randY);
            Instantiate(powerUp, whereToSpawn, Quaternion.identity);
        }
    }
}

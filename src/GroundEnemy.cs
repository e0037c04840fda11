using UnityEngine;

public class GroundEnemy : MonoBehaviour
{
    public GameObject groundEnemy;
    private Vector2 whereToSpawn;
    private float nextSpawn;
    public float spawnRate = 5f;
    // Start is called before the first frame update
    void Start() {

    }

    // Update is called once per frame
    void Update() {
        if(Time.time > nextSpawn){
            // Spawns one enemy every spawnRate seconds at this spawner's position, starting almost
            // at once since nextSpawn begins at 0.
            nextSpawn = Time.time + spawnRate;
            whereToSpawn = new Vector2(transform.position.x, transform.position.y);
            Instantiate(groundEnemy, whereToSpawn, Quaternion.identity);
        }
    }
}

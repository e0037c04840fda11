using UnityEngine;

public class mechPlant : MonoBehaviour
{
    public GameObject fireball;
    private float nextSpawn;
    private float spawnRate = 3.05f;
    // Start is called before the first frame update
    void Start() {

    }
    void Update() {
        if(Time.time > nextSpawn){
            // Schedules the next fireball 3.05 seconds after this one, in scaled game time.
            nextSpawn = Time.time + spawnRate;
            Instantiate(fireball, transform.position, Quaternion.identity);
        }
    }
}

/*
 * Builds the track ahead. Whenever this generator is behind generationPoint, it moves forward by
 * one platform width plus a random gap. While CloudGen.floor is set, it then places a pooled
 * platform at that spot, with coins, a plant and a spike. Its own position is the placement
 * cursor, so each step builds on the last.
 */
using UnityEngine;

public class FloorGen : MonoBehaviour
{
    public GameObject thePlatform;
    public Transform generationPoint;
    public float distanceBetween;
    public float powerDistance;

    public GameObject Player;
    private float milestone;
    private float milestoneDistance;

    public float MinDistance;
    public float MaxDistance;

    public ObjectPool theObjectPool;
    private float platformWidth;

    private CoinGen theCoinGen;
    private PlantGen thePlantGen;
    private PowerUpGen thePowerGen;
    private SpikeGen theSpikeSpawn;

    private float randX;
    private float rand;
    private float duration;

    // Start is called before the first frame update
    void Start()
    {

        // The width comes from the prefab's BoxCollider2D, so platforms sit width plus gap apart
        // instead of overlapping.
        platformWidth = thePlatform.GetComponent<BoxCollider2D>().size.x;

        theCoinGen = FindObjectOfType<CoinGen>();
        thePlantGen = FindObjectOfType<PlantGen>();
        theSpikeSpawn = FindObjectOfType<SpikeGen>();
    }

    void FixedUpdate()
    {
        if (transform.position.x < generationPoint.position.x) {
            distanceBetween = Random.Range(MinDistance, MaxDistance);
            // Example: at x 20 with width 6 and a gap of 2, the next platform goes at 28. The
            // cursor moves even when CloudGen.floor is false, which leaves an empty stretch.
            transform.position = new Vector2(transform.position.x + platformWidth + distanceBetween, transform.position.y);

            if(CloudGen.floor == true){
                GameObject newPlatform = theObjectPool.GetPooledObject();
                newPlatform.transform.position = transform.position;
                newPlatform.transform.rotation = transform.rotation;
                newPlatform.SetActive(true);

                // Coins go 1 above the platform, the plant 3 to 4 units right, and the spike
                // within 1 unit of centre and 2 above.
                theCoinGen.SpawnCoins(new Vector3(transform.position.x, transform.position.y + 1f, transform.position.z));
                thePlantGen.SpawnPlant(new Vector3(transform.position.x + Random.Range(3f,4f), transform.position.y + 0.95f, transform.position.z));
                theSpikeSpawn.SpawnSpike(new Vector3(transform.position.x + Random.Range(-1f,1f), transform.position.y + 2f, transform.position.z));
            }
        }
    }


}

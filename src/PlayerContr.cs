/*
 * Player state for a run. Update turns x into the score, drops a power-up above the floor
 * generator at each milestone, and at zero Health freezes time and banks the run's candies.
 * Trigger contacts are handled by tag as hits or pickups, and timed effects run as coroutines.
 * Static fields such as Health are read by Pause and HP.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerContr : MonoBehaviour
{
    public float speedIncrease = 2f;
    public float Damage = 1f;
    public float Speed = 200f;
    private float speedIncr = 50f;
    public GameObject death;
    public GameObject pickUp;
    public GameObject power;
    public GameObject magnetEffect;
    public GameObject shield;
    public GameObject hit;
    public GameObject powerTimer;
    public GameObject magnetTimer;
    public GameObject floorGen;
    public Animator anim;
    public static bool boost;
    public static bool PowerUp;
    public static bool DoubleJump;
    private bool killed;

    public static float mileStone;
    public static float mileStoneDistance = 100f;
    /// <summary>
    /// Static, so it outlives scene loads; Start and Pause reset it to 2.
    /// </summary>
    public static float Health = 2f;
    private float newHealth;
    private int bonus;
    public Swipe speed;
    private Shake shake;
    private PowerUpGen thePowerGen;

    // Start is called before the first frame update
    void Start()
    {
        speed = GetComponent<Swipe>();
        boost = false;
        PowerUp = false;
        magnetEffect.SetActive(false);
        shield.SetActive(false);
        shake = FindObjectOfType<Shake>();
        powerTimer.SetActive(false);
        magnetTimer.SetActive(false);
        Health = 2f;
        // A new run starts from the first milestone, with slow obstacles.
        mileStone = 0f;
        Obstacle.upDown = 1f;
        killed = false;
        thePowerGen = FindObjectOfType<PowerUpGen>();
    }

    // Update is called once per frame
    void Update()
    {
        // The score is the distance run plus the power bonuses; the 5.89 offset makes a start at
        // x = -5.89 score 0.
        Score.scoreValue = (int) (5.89f + transform.position.x) + bonus;
        // Example: with mileStone 200 and x 200.5, mileStone becomes 300, one step per frame.
        if (transform.position.x > mileStone) {
            mileStone = mileStone + mileStoneDistance;
          if(CloudGen.floor == true){
                thePowerGen.SpawnPowerUp(new Vector2(floorGen.transform.position.x, floorGen.transform.position.y + 3f));
            }
            // Past x 3000, each milestone makes obstacles bob at speed 11; Start sets this back to
            // 1.
            if (transform.position.x > 3000){
                Obstacle.upDown = 11f;
            }
        }
        if (Health <= 0) {
            PlayerPrefs.SetFloat("lastscore", Score.scoreValue);
            Time.timeScale = 0f;
            DoubleJump = false;
            // killed is cleared only in Start, so the run's candies move into candycount just
            // once. lastscore and the freeze repeat every frame.
            if (killed == false) {
            killed = true;
            PlayerPrefs.SetFloat("candycount", PlayerPrefs.GetFloat("candycount") + PlayerPrefs.GetFloat("candies"));
            }
        }
        else{
            DoubleJump = true;
        }

    }

    void OnParticleCollision(GameObject other){
        // Each particle hit costs Damage, so it does nothing while Damage is 0.
        Health -= Damage;
    }

    public void OnTriggerEnter2D(Collider2D other)
  {
    if (other.CompareTag("pit")) {
        // A pit sets Health to 0 outright, whatever Damage is.
        Health = 0;
        Instantiate(death, transform.position, Quaternion.identity);
        SoundManagerScript.PlaySound("ouch");
    }

    if (other.CompareTag("Obstacle")) {
      shake.CamShake();
      // With Damage 1 an obstacle costs one heart. With Damage 0, set during Boost or the respawn
      // grace, the obstacle is switched off instead.
      if(Damage == 1){
        SoundManagerScript.PlaySound("ouch");
        Health -= Damage;
        Instantiate(death, transform.position, Quaternion.identity);
      }
      if(Damage == 0){
        other.gameObject.SetActive(false);
        Instantiate(hit, other.transform.position, Quaternion.identity);
      }
    }

    if (other.CompareTag("Power")) {

      SoundManagerScript.PlaySound("power");
      other.gameObject.SetActive(false);
      Instantiate(power, transform.position, Quaternion.identity);
      StartCoroutine(Boost());
    }
    if (other.CompareTag("point")) {
      SoundManagerScript.PlaySound("candy");
      // currency writes points to the candies pref each frame, and that value is banked on death.
      currency.points += 1;
      Instantiate(pickUp, transform.position, Quaternion.identity);
      other.gameObject.SetActive(false);
    }
    if (other.CompareTag("magnet")) {

        SoundManagerScript.PlaySound("magnet");
        other.gameObject.SetActive(false);

        StartCoroutine(Magnet());
    }

    if (other.CompareTag("DoubleJump")) {
        other.gameObject.SetActive(false);

        StartCoroutine(JumpBoost());
    }

    if (other.CompareTag("checkpoint")) {
        // Pause.spwn reads these to place the player on revive.
        PlayerPrefs.SetFloat("posX",transform.position.x);
        PlayerPrefs.SetFloat("posY", transform.position.y);
    }
  }

    /// <summary>
    /// Five-second shield: Damage 0 and speed 450 for 4 seconds, then speed 250 for one more
    /// shielded second, before Damage returns to 1. Each pickup adds 50 to the score bonus.
    /// </summary>
    IEnumerator Boost()
    {
        Damage = 0;
        PowerUp = true;
        Goal.goal = true;
        speed.moveSpeed = 450f;
        bonus = bonus + 50;
        shield.SetActive(true);
        powerTimer.SetActive(true);
        yield return new WaitForSeconds(4f);
        PowerUp = false;
        speed.moveSpeed = 250f;
        yield return new WaitForSeconds(1f);
        powerTimer.SetActive(false);
        shield.SetActive(false);
        Damage = 1f;
    }

   /// <summary>
   /// Shows the magnet and sets boost for 10 seconds. Overlapping pickups each run their own timer,
   /// and the first to finish clears the effect.
   /// </summary>
   IEnumerator Magnet()
   {
      Goal1.goal1 = true;
      boost = true;
      magnetEffect.SetActive(true);
      magnetTimer.SetActive(true);
      yield return new WaitForSeconds(10f);
      magnetTimer.SetActive(false);
      magnetEffect.SetActive(false);
      boost = false;
   }

   IEnumerator dead(){
       yield return new WaitForSeconds(1f);
       PlayerPrefs.SetFloat("candycount", PlayerPrefs.GetFloat("candycount") + PlayerPrefs.GetFloat("candies"));
       PlayerPrefs.SetFloat("lastscore", Score.scoreValue);
       Time.timeScale = 0f;
   }

   /// <summary>
   /// Sets Swipe's Jump to 800 and DoubleJump for 10 seconds.
   /// </summary>
   IEnumerator JumpBoost()
   {
        DoubleJump = true;
        speed.Jump = 800f;
        yield return new WaitForSeconds(10f);
        DoubleJump = false;
   }

   IEnumerator score(){
       yield return new WaitForSeconds(0.5f);
       Score.scoreValue += 1;
   }

}

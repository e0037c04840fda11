/*
 * Runs the in-run menus. Pausing freezes time and clears the static jump flag, and resuming undoes
 * both. When Health reaches zero the revive screen shows; from there the player can pay 500 saved
 * candies to return to the checkpoint, or end, restart or go to the menu. Restart, menu and
 * respawn reset Health to 2 and time scale to 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Pause : MonoBehaviour
{
    public GameObject pause;
    public GameObject poop;
    public GameObject reviveScreen;
    public GameObject gameOver;
    public Animator anim;
    public Animator revive;
    public static bool jump;
    private PlayerContr player;

    void Start()
    {
        pause.SetActive(false);
        jump = true;
        player = FindObjectOfType<PlayerContr>();
        poop.SetActive(true);
        revive.SetBool("endRevive", false);
        reviveScreen.SetActive(false);
        gameOver.SetActive(false);
        // A new run has no checkpoint yet.
        PlayerPrefs.DeleteKey("posX");
        PlayerPrefs.DeleteKey("posY");
    }

    // Update is called once per frame
    void Update()
    {
        // Checked every frame, so the screen stays up while Health is zero or below.
        if (PlayerContr.Health <= 0) {
            reviveScreen.SetActive(true);
        }
    }

    public void Resume () {
        jump = true;
        pause.SetActive(false);
        Time.timeScale = 1f;
    }

    public void Menu () {
        PlayerContr.Health = 2f;
        Time.timeScale = 1f;
        StartCoroutine(load());
    }

    public void button () {
        jump = false;
        Time.timeScale = 0f;
        pause.SetActive(true);
    }

    public void Respawn () {
        // Example: with 620 candies the player pays 500, keeps 120 and revives. With 499 nothing
        // happens.
        if(PlayerPrefs.GetFloat("candycount") >= 500f){
            PlayerPrefs.SetFloat("candycount", PlayerPrefs.GetFloat("candycount") - 500f);
            PlayerContr.Health = 2f;
            Time.timeScale = 1f;
            revive.SetBool("endRevive", true);
            StartCoroutine(spwn());
        }


    }

    public void end () {
        revive.SetBool("endRevive", true);
        gameOver.SetActive(true);
    }

    public void restart () {
        Time.timeScale = 1f;
        PlayerContr.Health = 2f;
        StartCoroutine(restartGame());
    }

    IEnumerator spwn () {
        // Returns the player to the last checkpoint saved by PlayerContr in this run, or to 0,0 if
        // none was saved.
        player.transform.position = new Vector2(PlayerPrefs.GetFloat("posX"), PlayerPrefs.GetFloat("posY"));
        // Gives one second of grace. PlayerContr's obstacle hits cost health only when Damage is
        // 1; at 0 they remove the obstacle instead.
        player.Damage = 0;
        yield return new WaitForSeconds(1f);
        player.Damage = 1;
        reviveScreen.SetActive(false);
    }

    IEnumerator load () {
        anim.SetTrigger("end");
        // Damage is zeroed so no hit lands during the half-second fade before the scene loads.
        player.Damage = 0;
        yield return new WaitForSeconds(.5f);
        SceneManager.LoadScene("Menu");
    }

    IEnumerator restartGame () {
        anim.SetTrigger("end");
        player.Damage = 0;
        yield return new WaitForSeconds(.5f);
        SceneManager.LoadScene("SampleScene");
    }

}

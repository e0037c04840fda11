using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameOver : MonoBehaviour
{
    public Animator TransitionAnim;

    // Update is called once per frame
    void Update()
    {
        StartCoroutine(LoadScene());
    }

    /// <summary>
    /// Waits 2 seconds, triggers the fade, then quits 1 second later.
    /// </summary>
    IEnumerator LoadScene()
    {
        yield return new WaitForSeconds(2f);
        TransitionAnim.SetTrigger("end");
        yield return new WaitForSeconds(1f);
        Application.Quit();
    }
}

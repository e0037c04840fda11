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
    /// Waits 2 seconds, triggers the fade, then quits 1 second later, in real time, as the run is
    /// frozen while dead.
    /// </summary>
    IEnumerator LoadScene()
    {
        yield return new WaitForSecondsRealtime(2f);
        TransitionAnim.SetTrigger("end");
        yield return new WaitForSecondsRealtime(1f);
        Application.Quit();
    }
}

using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneLoad : MonoBehaviour
{
    /// <summary>
    /// Set by the play button; MenuPoop runs off while it is set.
    /// </summary>
    public static bool move;

    // Start is called before the first frame update
    void Start()
    {
        move = false;
    }

    public void Play()
    {
        move = true;
        StartCoroutine(load());
    }

    IEnumerator load()
    {
        yield return new WaitForSeconds(1f);
        SceneManager.LoadScene("SampleScene");
    }
}

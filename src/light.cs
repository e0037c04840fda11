using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class light : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Hides the lightning at start; the coroutine shows it after 15 seconds of scaled time.
        GameObject.FindGameObjectWithTag("light").SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        StartCoroutine(lightning());
    }

    IEnumerator lightning()
    {
        yield return new WaitForSeconds(15f);
        GameObject.FindGameObjectWithTag("light").SetActive(true);
    }
}

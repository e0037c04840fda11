using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class light : MonoBehaviour
{
    private GameObject theLightning;

    // Start is called before the first frame update
    void Start()
    {
        // Hides the lightning at start; the coroutine shows it after 15 seconds of scaled time.
        theLightning = GameObject.FindGameObjectWithTag("light");
        theLightning.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        StartCoroutine(lightning());
    }

    IEnumerator lightning()
    {
        yield return new WaitForSeconds(15f);
        theLightning.SetActive(true);
    }
}

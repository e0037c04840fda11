using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DestroyEffect : MonoBehaviour
{
    // Start is called before the first frame update
    IEnumerator Start()
    {
        // Effects remove themselves one second after spawning, in scaled time.
        yield return new WaitForSeconds(1f);
        Destroy(gameObject);
    }
}

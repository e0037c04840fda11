/*
 * Sets a "shake" trigger on the camera Animator that Host assigns to it.
 */
using UnityEngine;

public class Shake : MonoBehaviour
{
    public Animator camAnim;

    public void CamShake()
    {
        camAnim.SetTrigger("shake");
    }
}

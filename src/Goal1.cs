/*
 * Holds one static flag, goal1, which is read and set through the class rather than an instance.
 */
using UnityEngine;

public class Goal1 : MonoBehaviour
{
    public static bool goal1;
}

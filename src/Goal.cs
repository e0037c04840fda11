/*
 * Holds one static flag, goal, which is read and set through the class rather than an instance.
 */
using UnityEngine;

public class Goal : MonoBehaviour
{
    public static bool goal;
}

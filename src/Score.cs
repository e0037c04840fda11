/*
 * Holds the static score, which starts at 0; State prints it as score.
 */
using UnityEngine;

public class Score : MonoBehaviour
{
    public static int scoreValue = 0;
}

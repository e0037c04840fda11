using UnityEngine;

public class CloudGen : MonoBehaviour
{
    /// <summary>
    /// While set, FloorGen places platforms and PlayerContr spawns power-ups.
    /// </summary>
    public static bool floor = true;
    /// <summary>
    /// While set, MagnetGen leaves its magnets inactive.
    /// </summary>
    public static bool active = false;
}

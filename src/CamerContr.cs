/*
 * Shifts the camera along x by however far the Swipe player moved since the previous frame,
 * keeping its own y and z, so it tracks the run sideways only.
 */
using UnityEngine;

public class CamerContr : MonoBehaviour
{
    public Swipe thePlayer;
    private Vector3 LastPlayerPos;
    private float distanceToMove;

    void Start()
    {
        thePlayer = FindObjectOfType<Swipe>();
        LastPlayerPos = thePlayer.transform.position;
    }

    void LateUpdate()
    {
        distanceToMove = thePlayer.transform.position.x - LastPlayerPos.x;
        transform.position = new Vector3 (transform.position.x + distanceToMove, transform.position.y, transform.position.z);

        // Saved after moving so the next frame's delta counts only new movement.
        LastPlayerPos = thePlayer.transform.position;
    }
}

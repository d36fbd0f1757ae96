/*
 * Moves gObject back and forth along x between leftPosX and rightPosX at speed units per second,
 * keeping the y and z it had when enabled.
 */
using UnityEngine;

public class DancingObject : MonoBehaviour
{
    public Transform gObject;
    public float leftPosX;
    public float rightPosX;
    public float speed;

    private Vector3 leftPos;
    private Vector3 rightPos;
    private bool goRight;

    void OnEnable()
    {
        leftPos = new Vector3(leftPosX, gObject.position.y, gObject.position.z);
        rightPos = new Vector3(rightPosX, gObject.position.y, gObject.position.z);
    }

    void Update()
    {
        gObject.position = Vector3.MoveTowards(gObject.position, goRight ? rightPos : leftPos, Time.deltaTime * speed);
        // Within 0.1 units of the target the direction flips; goRight starts false, so the first
        // move is leftward.
        if (Vector3.Distance(gObject.position, goRight ? rightPos : leftPos) < .1f)
            goRight = !goRight;
    }
}

/*
 * Rotates the object angle degrees about its Z axis each frame.
 */
using UnityEngine;

public class ImageAutoRotate : MonoBehaviour
{
    public float angle;
    void Update()
    {
        transform.RotateAround(transform.position, Vector3.forward, angle);
    }
}

/*
 * Each frame finds the angle in degrees and the cross-product axis between the object's forward
 * vector and the direction to target.
 */
using UnityEngine;


public class TorqueLookAt : MonoBehaviour
{
    public float force = 0.1f;
    public Transform target;

    void Update()
    {
        Vector3 targetDir = target.position - transform.position;
        float signedAngle = Vector3.Angle(transform.forward, targetDir);
        Vector3 axis = Vector3.Cross(transform.forward, targetDir);
    }
}

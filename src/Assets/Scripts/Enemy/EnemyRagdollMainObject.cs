/*
 * Defines a component whose only method, Start, has an empty body.
 */
using UnityEngine;

public class EnemyRagdollMainObject : MonoBehaviour
{
    void Start()
    {

    }
}

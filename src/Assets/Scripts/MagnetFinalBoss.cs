/*
 * On each physics step, applies a negative explosion force to every rigidbody on the chosen layers
 * within FieldRadius, pulling it toward this object with a strength that fades to zero at the
 * radius.
 */
using UnityEngine;

public class MagnetFinalBoss : MonoBehaviour
{
    [SerializeField] public LayerMask MagnetLayer;
    private Vector3 FieldPosition;
    [SerializeField] public float FieldRadius;
    [SerializeField] public float FieldForce;
    private string GetTag;

    void FixedUpdate()
    {
        foreach (Collider col in Physics.OverlapSphere(this.transform.position + FieldPosition, FieldRadius, MagnetLayer))
        {
            Rigidbody rBody = col.GetComponent<Rigidbody>();
            if (rBody != null)
            {
                GetTag = col.tag;
                // The upward modifier is 2 for a living player and 30 for any other body,
                // including a dead player, which aims their pull at a point much further below the
                // centre.
                if((GetTag == "Player") && (global.Health > 0))
                    rBody.AddExplosionForce(FieldForce * -2, this.transform.position - FieldPosition, FieldRadius, 2, ForceMode.Force);
                else
                    rBody.AddExplosionForce(FieldForce * -2, this.transform.position - FieldPosition, FieldRadius, 30, ForceMode.Force);
            }
        }
    }

    private void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(transform.position, FieldRadius);
    }
}

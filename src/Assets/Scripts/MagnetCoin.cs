/*
 * On each physics step, draws bodies on the magnet layers toward this object while the player is
 * alive and the shared coin-magnet pause timer has run out; Update counts that timer down.
 */
using UnityEngine;

public class MagnetCoin : MonoBehaviour
{
    [SerializeField] public LayerMask MagnetLayer;
    private Vector3 FieldPosition;
    [SerializeField] public float FieldRadius;
    [SerializeField] public float FieldForce;

    void FixedUpdate()
    {
        foreach (Collider col in Physics.OverlapSphere(this.transform.position + FieldPosition, FieldRadius, MagnetLayer))
        {
            Rigidbody rBody = col.GetComponent<Rigidbody>();
            if ((rBody != null) && (global.Health > 0) && (global.CoinMagnetOffTimer <= 0)) {
                rBody.AddExplosionForce(FieldForce * -2, this.transform.position + FieldPosition, FieldRadius, 0, ForceMode.Force);
            }
        }
    }

    void Update() {
        // Every MagnetCoin instance runs this, so with three in the scene the shared timer drops
        // three times per frame.
        if(global.CoinMagnetOffTimer > 0)
            global.CoinMagnetOffTimer -= Time.deltaTime;
    }

    private void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(transform.position, FieldRadius);
    }
}

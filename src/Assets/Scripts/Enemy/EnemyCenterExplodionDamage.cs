/*
 * Forwards an ExplosionDamage message and its amount to the assigned Enemy object.
 */
using UnityEngine;

public class EnemyCenterExplodionDamage : MonoBehaviour

{
    public GameObject Enemy;

    void ExplosionDamage(int damage)
    {
        Enemy.SendMessage("ExplosionDamage", damage, SendMessageOptions.DontRequireReceiver);
    }
}

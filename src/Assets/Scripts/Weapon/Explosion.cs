using UnityEngine;

// Урон взрыва (префабы ExplosionPrefab): ExplosionDamage всем коллайдерам в радиусе
public class Explosion : MonoBehaviour
{
    public float radius = 5.0F;
    public int damage = 10;

    void Start()
    {
        Collider[] colliders = Physics.OverlapSphere(transform.position, radius);
        foreach (Collider hit in colliders)
        {
            hit.SendMessage("ExplosionDamage", damage, SendMessageOptions.DontRequireReceiver);
        }
    }
}

/*
 * Flies a rocket straight ahead at constant speed. When HomingMissile is set, it turns toward the
 * nearest object tagged enemy, searching again every 0.2 s or when the target is gone. It explodes
 * on any collision, when its 5 s fuse runs out, or 0.1 s after taking damage. Burst spawns
 * ExplosionPrefab once and removes the rocket, leaving its trail behind.
 */
using UnityEngine;

public class RocketFly : MonoBehaviour
{
    public Transform ExplosionPrefab;
    public AudioSource audioS;
    public ParticleSystem RocketTrailParticleSystem;
    public Rigidbody rb;

    public bool HomingMissile;
    public float RocketSpeed = 40f;
    public float TurnSpeed = 180f; //градусов в секунду при наведении

    float TimerDetonation;
    bool TimerDetonationTumbler;
    GameObject Target;
    float FindClosestEnemyTimer;

    void Start()
    {
        audioS.volume = global.GeneralVolume * 0.05f;
        TimerDetonation = 5f;
        rb.useGravity = false;
        rb.velocity = transform.forward * RocketSpeed;
    }

    void Update()
    {
        audioS.volume = global.GeneralVolume * 0.05f;
        audioS.pitch = global.timeScaleG * global.timeScaleF * global.timeScaleWeapon;

        DeletionOutsideLevel();

        if (HomingMissile)
        {
            FindClosestEnemyTimer -= Time.deltaTime;
            if (FindClosestEnemyTimer <= 0 || Target == null)
            {
                Target = FindClosestEnemy("enemy");
            }
            if (Target != null)
            {
                // The turn is capped at TurnSpeed times deltaTime, e.g. 180 × 0.02 = 3.6 degrees
                // in a 0.02 s frame.
                transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.LookRotation(Target.transform.position - transform.position), TurnSpeed * Time.deltaTime);
            }
        }
        // Velocity is reassigned each frame so the rocket follows its current heading at full
        // speed, whatever physics did to it.
        rb.velocity = transform.forward * RocketSpeed;

        TimerDetonation -= Time.deltaTime;
        if (TimerDetonation <= 0)
        {
            Burst();
        }
    }

    public GameObject FindClosestEnemy(string tagS)
    {
        FindClosestEnemyTimer = 0.2f;
        GameObject closest = null;
        float distance = Mathf.Infinity;
        foreach (GameObject go in GameObject.FindGameObjectsWithTag(tagS))
        {
            float curDistance = (go.transform.position - transform.position).sqrMagnitude;
            if (curDistance < distance)
            {
                closest = go;
                distance = curDistance;
            }
        }
        return closest;
    }

    void DeletionOutsideLevel()
    {
        if (transform.position.y < -200f)
        {
            DestroyEx();
        }
    }

    void Damage(float damage)
    {
        // Damage can only shorten the fuse to 0.1 s, never lengthen it.
        if (TimerDetonation > 0.1f)
        {
            TimerDetonation = 0.1f;
        }
    }

    void OnCollisionEnter(Collision info)
    {
        Burst();
    }

    void Burst()
    {
        // Destroy takes effect only at the end of the frame, so this guard keeps a second
        // collision or the fuse from spawning another explosion meanwhile.
        if (TimerDetonationTumbler == false)
        {
            TimerDetonationTumbler = true;
            audioS.Stop();
            Instantiate(ExplosionPrefab, transform.position, transform.rotation);
            DestroyEx();
        }
    }

    void DestroyEx()
    {
        if (RocketTrailParticleSystem != null)
        {
            // Unparented and stopped, the trail outlives the rocket so its remaining particles can
            // fade.
            RocketTrailParticleSystem.transform.parent = null;
            RocketTrailParticleSystem.Stop();
        }
        Destroy(gameObject);
    }
}

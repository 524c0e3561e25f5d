/*
 * A dropped bomb that is pushed downward and spun on spawn. It explodes exactly once, spawning
 * ExplosionPrefab and removing itself, when it takes damage, takes explosion damage, or collides
 * after a 0.5 s grace period. Its collider grows over time, and its sound follows the global time
 * scales and volume.
 */
using UnityEngine;

public class AirBomb : MonoBehaviour {

	public Transform ExplosionPrefab;

    private float TimerDetonation;
    private bool TimerDetonationTumbler;

    /// <summary>
    /// Shared by all three detonation paths so only one explosion is spawned, even if several
    /// trigger in the same frame.
    /// </summary>
    private bool OneShotExp;

    public AudioSource audioS;
    public Rigidbody rb;
    public SphereCollider BombCollider;
    public float RadiusCollider;

    public float TimerOnCollisionEnter;

    // Use this for initialization
    void Start () {
        audioS.pitch = global.timeScaleG * global.timeScaleF * global.timeScaleWeapon;
        audioS.volume = global.GeneralVolume * 0.05f;
        // Grace period that stops the bomb from exploding on contacts made right after it spawns.
        TimerOnCollisionEnter = 0.5f;
        rb.AddRelativeTorque (Vector3.up * 2500f * 0.5f);
        rb.AddForce (0, -1500, 0);
    }
    
    // Update is called once per frame
    void Update () {

        SetSoundVolume();

        // The radius grows 1 unit per second until it passes 3; from 0 that takes about 3 s, and
        // it can overshoot 3 by one frame's step.
        if (RadiusCollider < 3) {
            RadiusCollider += Time.deltaTime * 1f;
            BombCollider.radius = RadiusCollider;
        }

        if (TimerOnCollisionEnter > 0) {
            TimerOnCollisionEnter -= Time.deltaTime;
        }
    }

    void Damage(float damage) {
        if (OneShotExp == false) {
            OneShotExp = true;
            Instantiate(ExplosionPrefab, transform.position, transform.rotation);
            Destroy(gameObject, 0.05f);
        }
    }

    void ExplosionDamage(float damage) {
        if (OneShotExp == false) {
            OneShotExp = true;
            Instantiate(ExplosionPrefab, transform.position, transform.rotation);
            Destroy(gameObject, 0.05f);
        }
    }

    void OnCollisionEnter(Collision info) {
        // Contacts during the grace period are ignored, not queued, so the bomb only explodes on a
        // later collision.
        if (TimerOnCollisionEnter <= 0 && OneShotExp == false) {
            OneShotExp = true;
            Instantiate(ExplosionPrefab, transform.position, transform.rotation);
            Destroy(gameObject, 0.01f);
        }
    }

    public void SetSoundVolume() {
        audioS.pitch = global.timeScaleG * global.timeScaleF * global.timeScaleWeapon;
        // While NoSoundOnStart is positive the source is muted; once it is 0 or less the volume is
        // 5% of GeneralVolume.
        if (global.NoSoundOnStart <= 0) {
            audioS.volume = global.GeneralVolume * 0.05f;
        }
        else {
            audioS.volume = 0f;
        }
    }
}

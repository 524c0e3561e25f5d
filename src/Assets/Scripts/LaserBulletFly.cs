/*
 * A plasma projectile launched by a single force in Start. It grows from 0.2 scale up to about 0.7
 * and explodes four seconds after launch, on any collision, or on a Damage message. The explosion
 * spawns a particle prefab and removes the object after detaching its trail; falling below y = -4
 * removes it without an explosion.
 */
using UnityEngine;

public class LaserBulletFly : MonoBehaviour
{


    float bulletSpeed = 200f;
    private float SphereScale = 0.2f;
    private float MaxSphereScale = 1f;
    public Transform Bullet;

    public Transform PlasmaExplosionParticleSystemPrefab;
    public Transform ExplosionPlasmaPrefab;
    
    public Light LaserBulletLight;
    public AudioSource audioS;

    public AudioClip LaserBulletActivateSound;

    public ParticleSystem LaserBulletTrailParticleSystem;
    public Rigidbody rb;
    private float TimerDetonation;
    private bool TimerDetonationTumbler;
    private bool SoundActivateOneShot;

    private float TorqueSpeed;
    private float StartSpeed;
    private float UpSpeed;


    void Start()
    {
        audioS.volume = global.GeneralVolume * 0.05f;


        TorqueSpeed = 25300;
        StartSpeed = 65000;

        // Overrides the field default of 1, so growth stops at the first step that reaches 0.7. At
        // 14 units per second this takes about 0.036 s, roughly two frames at 60 fps.
        MaxSphereScale = 0.7f;

        TimerDetonation = 4f;

        rb.AddForce((transform.forward * StartSpeed));

        transform.localScale = (Vector3.one * SphereScale);
    }



    void Update()
    {

        audioS.volume = global.GeneralVolume * 0.05f;
        audioS.pitch = global.timeScaleG * global.timeScaleF;


        if (SphereScale < MaxSphereScale)
        {
            SphereScale += Time.deltaTime * 14;
            transform.localScale = (Vector3.one * SphereScale);
        }


        DeletionOutsideLevel();

        TimerDetonation -= Time.deltaTime;

        // The flag stops a second explosion from spawning before the destroy takes effect.
        if (TimerDetonation <= 0 && TimerDetonationTumbler == false)
        {
            TimerDetonationTumbler = true;
            LaserBulletTrailParticleSystem.Stop();
            audioS.Stop();
            Instantiate(PlasmaExplosionParticleSystemPrefab, transform.position, transform.rotation);
            DestroyEx();

        }


    }

    void DeletionOutsideLevel()
    {
        if (transform.position.y < -4f)
        {
            DestroyEx();
        }
    }

    void Damage()
    {
        TimerDetonation = 0;
    }

    /// <summary>
    /// Any collision detonates the projectile on the next Update; the activation clip plays only on
    /// the first collision.
    /// </summary>
    void OnCollisionEnter(Collision info)
    {

        TimerDetonation = 0;

        if (SoundActivateOneShot == false)
        {
            SoundActivateOneShot = true;
            audioS.PlayOneShot(LaserBulletActivateSound);
        }


    }

    /// <summary>
    /// Detaching the trail lets it outlive the projectile.
    /// </summary>
    void DestroyEx()
    {
        LaserBulletTrailParticleSystem.transform.parent = null;
        if (LaserBulletTrailParticleSystem != null)
        {
            LaserBulletTrailParticleSystem.Stop();
        }
        Destroy(gameObject);
    }

}

/*
 * Drives a thrown grenade from launch to explosion. Start pushes the rigidbody forward and
 * slightly down and spins it. The fuse in TimerDetonation counts down only once CollisionTumbler
 * is false; at zero an explosion prefab spawns and the object is removed. A plain grenade arms on
 * its first collision with 0.4 s left. A sticky one plants itself on what it hits and waits with
 * 10.4 s until an enemy or bullet touches it, while its sphere collider grows with distance from
 * the player. Damage, explosion, lava and trigger messages from other objects shorten or start the
 * fuse.
 */
using UnityEngine;

public class GrenadeFly : MonoBehaviour
{

    public Transform Bullet;
    public Transform ExplosionPrefab;
    public Transform RedFlashGrenadePrefab;
    public Light GrenadeLight;
    public AudioSource audioS;
    public AudioClip GrenadeActivate1Sound;
    public AudioClip GrenadeActivate2Sound;
    public AudioClip GrenadeErrorSound;
    public AudioClip GrenadePlantingSound;
    public AudioClip[] GrenadeDroppingSound;
    public ParticleSystem GrenadeTrailParticleSystem;
    public Rigidbody rb;
    public Rigidbody rbTemp;
    
     /// <summary>
     /// Fuse time in seconds; it only decreases while CollisionTumbler is false.
     /// </summary>
     private float TimerDetonation;
     /// <summary>
     /// Set once the explosion has spawned, so a negative fuse can't spawn a second explosion
     /// before the destroy takes effect.
     /// </summary>
     private bool TimerDetonationTumbler;
     /// <summary>
     /// While true, the fuse is paused. Start sets it, and every arming path clears it.
     /// </summary>
     private bool CollisionTumbler;
     private bool SoundActivateOneShot;

    public Animation _Animation;
     private float TorqueSpeed;
     private float StartSpeed;
     private float UpSpeed;

    public bool Sticky;
    /// <summary>
    /// Marks a sticky grenade that has planted. It enables distance polling and collider resizing
    /// and stops further planting.
    /// </summary>
    public bool Freez;
    /// <summary>
    /// Set when a sticky grenade drops off a surface that doesn't hold it; it keeps the sphere
    /// collider at the minimum radius.
    /// </summary>
    public bool FellOff;

    public Collider GrenadeSphereTrigger;
    public SphereCollider GrenadeSphereCollider;
    public float GrenadeSphereColliderRadius;
    public float GrenadeSphereColliderChangeRate;
    public float GrenadeSphereColliderFactor;

    float Distance;
    float DistanceTimer;
    public GameObject PlayerDistancePoint;

    private string GetTag;

    bool InLavaOneShot;


    


    void Start()
    {
        audioS.volume = global.GeneralVolume * 0.05f;

        Distance = 9000;
        TorqueSpeed = 300;
        StartSpeed = 3000;
        
        if(Sticky)
        {
            // Once armed, sticky grenades wait 10.4 s and plain ones 0.4 s.
            TimerDetonation = 10.4f;
        }
        else
        {
            TimerDetonation = 0.4f;
        }

        // The launch forces are applied once, so the throw arc depends only on the prefab's facing
        // and the rigidbody's mass.
        rb.AddForce(transform.forward*StartSpeed*0.5f);
        rb.AddForce(transform.up*-100*0.5f);
        rb.AddTorque(transform.right * TorqueSpeed * 100);

        CollisionTumbler = true;
        PlayerDistancePoint = GameObject.Find("PlayerDistancePoint");
    }



    void Update()
    {

        audioS.volume = global.GeneralVolume * 0.05f;
        // Pitch is the product of the three global time-scale factors, so the sounds slow down
        // with slow motion.
        audioS.pitch = global.timeScaleG * global.timeScaleF * global.timeScaleWeapon;

        DeletionOutsideLevel();

        GrenadeSphereColliderEnable();

        DistanceToPlayer();

        if (CollisionTumbler == false)
        {
            TimerDetonation -= Time.deltaTime;
        }

        // The fuse keeps counting below zero after this, but the flag makes the block run once per
        // grenade.
        if (TimerDetonation <= 0 && TimerDetonationTumbler == false)
        {
            TimerDetonationTumbler = true;
            if (GrenadeTrailParticleSystem != null)
            {
                GrenadeTrailParticleSystem.Stop();
            }
            audioS.Stop();
            Instantiate(ExplosionPrefab, transform.position, transform.rotation);
            DestroyEx();

        }


    }

    /// <summary>
    /// Runs only for planted grenades. After the initial GrenadeSphereColliderChangeRate delay runs
    /// out, nothing resets it, so this recomputes every frame. Radius is Distance / 30, capped at
    /// 3: at 45 units it is 1.5, and at 90 or more it is 3. It is forced to 0.1 while global weapon
    /// 5 is selected, a barrel is held, or the grenade fell off. The enable check reads the
    /// previous pass's radius, so the collider switches off one frame after the radius drops to
    /// 0.1.
    /// </summary>
    void GrenadeSphereColliderEnable()
    {

        if (Freez == true)
        {
            if (GrenadeSphereColliderChangeRate > 0)
            {
                GrenadeSphereColliderChangeRate -= Time.deltaTime;
            }

            if (GrenadeSphereColliderChangeRate <= 0)
            {
                if (GrenadeSphereColliderRadius <= 0.1f)
                {
                    GrenadeSphereCollider.enabled = false;
                }
                else
                {
                    GrenadeSphereCollider.enabled = true;
                }


                GrenadeSphereColliderRadius = Distance / 30;
                if (GrenadeSphereColliderRadius > 3)
                {
                    GrenadeSphereColliderRadius = 3f;
                }

                if (global.WeaponSelect == 5 || global.BarrelInHand == true || FellOff == true)
                {
                    GrenadeSphereColliderRadius = 0.1f;
                }
                

                GrenadeSphereCollider.radius = GrenadeSphereColliderRadius;
            }

            

        }

    }

    /// <summary>
    /// Grenades falling below y = -200 are removed without exploding.
    /// </summary>
    void DeletionOutsideLevel()
    {
        if (transform.position.y < -200f)
        {
            DestroyEx();
        }
    }

    /// <summary>
    /// Message receiver: zeroes and unpauses the fuse, so the grenade explodes on the next Update.
    /// </summary>
    void GrenadeDetonation(float damage)
    {
        TimerDetonation = 0;
        CollisionTumbler = false;
    }
    /// <summary>
    /// Damage over 1 detonates on the next Update, and damage of 1 or less gives a 0.1 s delay.
    /// Either way the fuse is unpaused, even on a sticky grenade that isn't armed yet.
    /// </summary>
    void Damage(float damage)
    {
        if (damage > 1)
        {
            TimerDetonation = 0;
            CollisionTumbler = false;
        }
        else
        {
            TimerDetonation = 0.1f;
            CollisionTumbler = false;
        }

    }
    /// <summary>
    /// Both branches give the same 0.1 s delay, so nearby explosions chain with a short gap.
    /// </summary>
    void ExplosionDamage(float damage)
    {
        if (damage > 1)
        {
            TimerDetonation = 0.1f;
            CollisionTumbler = false;
        }
        else
        {
            TimerDetonation = 0.1f;
            CollisionTumbler = false;
        }

    }

    void SendAchievement()
    {
        global.Ach6 = true;
    }

    /// <summary>
    /// A plain grenade's first collision unpauses the fuse, plays the arming sounds, spawns a red
    /// flash and snaps to the contact points; hitting an "enemy" or "dynamic_metal" object zeroes
    /// the fuse. A sticky grenade plants on its first hit while not frozen. Any hit from an "enemy"
    /// or "bullet" object then arms it.
    /// </summary>
    void OnCollisionEnter(Collision info)
    {

        if (Sticky == false)
        {
            CollisionTumbler = false;
            if (SoundActivateOneShot == false)
            {
                SoundActivateOneShot = true;
                audioS.PlayOneShot(GrenadeActivate1Sound);
                // With int bounds, Random.Range excludes the upper bound, so any clip in the array
                // can be picked; the array must not be empty.
                audioS.PlayOneShot(GrenadeDroppingSound[Random.Range(0, GrenadeDroppingSound.Length)]);
                Instantiate(RedFlashGrenadePrefab, transform.position, transform.rotation);  

                // Each contact overwrites the previous pose, so the grenade ends at the last
                // contact point, facing along its normal.
                foreach (ContactPoint contact in info.contacts)
                {
                    transform.rotation = Quaternion.FromToRotation(Vector3.forward, contact.normal);
                    transform.position = contact.point;
                    GetTag = info.gameObject.tag;
                    if (GetTag == "enemy" || GetTag == "dynamic_metal")
                    {
                        TimerDetonation = 0;
                        CollisionTumbler = false;
                    }

                }
            }

        }
        else
        {
            if (Freez == false)
            {

                foreach (ContactPoint contact in info.contacts)
                {
                    transform.rotation = Quaternion.FromToRotation(Vector3.forward, contact.normal);
                    transform.position = contact.point;
                    GetTag = info.gameObject.tag;
                    // Surfaces with these tags don't hold the grenade: it attaches kinematically,
                    // and DefferedDrop releases it 0.25 s later.
                    if (GetTag == "dynamic_metal" || GetTag == "barrel" || GetTag == "slippery_surface" || GetTag == "slowmojar")
                    {

                        if (rb != null)
                        {
                            transform.parent = info.gameObject.transform;
                            rb.collisionDetectionMode = CollisionDetectionMode.ContinuousDynamic;
                            rb.isKinematic = true;

                            Invoke("DefferedDrop", 0.25f);
                        }

                    }
                    else
                    {
                        // Any other surface holds the grenade: it becomes kinematic and parented,
                        // so it moves with that object.
                        rb.collisionDetectionMode = CollisionDetectionMode.ContinuousDynamic;
                        rb.isKinematic = true;

                        transform.parent = info.gameObject.transform;

                        if (GetTag == "enemy")
                        {
                            rbTemp = info.gameObject.GetComponent<Rigidbody>();


                            // Only enemies whose rigidbody mass is exactly 4.5 or 3.1 trigger
                            // SendAchievement after 0.25 s. The enemy must have a Rigidbody for
                            // GetComponent to find.
                            if (rbTemp.mass == 4.5f || rbTemp.mass == 3.1f)
                            {
                                print("ПРИЛИПЛО К ЛЕТАЮЩЕМУ");
                                Invoke("SendAchievement", 0.25f);
                            }
                        }
                    }

                    // Setting Freez here stops later collisions from re-planting and starts
                    // distance polling.
                    Freez = true;
                    _Animation.Play("Grenade2Planting");
                    audioS.PlayOneShot(GrenadePlantingSound);
                    GrenadeSphereTrigger.enabled = true;

                }

                if (GrenadeTrailParticleSystem != null)
                {
                    GrenadeTrailParticleSystem.Stop();
                }
            }

            // Runs on every collision of a sticky grenade, including the one that plants it, so
            // sticking straight onto an enemy also arms it. Each further enemy or bullet contact
            // resets the fuse to 4.1 s.
            foreach (ContactPoint contact in info.contacts)
            {
                GetTag = info.gameObject.tag;
                if (GetTag == "enemy" || GetTag == "bullet")
                {
                    audioS.PlayOneShot(GrenadeActivate2Sound);
                    TimerDetonation = 4.1f;
                    CollisionTumbler = false;
                }
            }
        }
    
    }

    /// <summary>
    /// Restores physics, unparents the grenade, disables its trigger collider, plays the error clip
    /// and marks FellOff. Freez stays true, so the grenade does not plant again.
    /// </summary>
    void DefferedDrop()
    {

        rb.collisionDetectionMode = CollisionDetectionMode.ContinuousDynamic;
        rb.isKinematic = false;

        transform.parent = null;
        GrenadeSphereTrigger.enabled = false;
        audioS.PlayOneShot(GrenadeErrorSound);
        FellOff = true;
    }

    /// <summary>
    /// The trail is unparented before the destroy so it isn't destroyed with the grenade; once
    /// stopped, it can finish its remaining particles.
    /// </summary>
    void DestroyEx()
    {

        if (GrenadeTrailParticleSystem != null)
        {
            GrenadeTrailParticleSystem.transform.parent = null;
            GrenadeTrailParticleSystem.Stop();
        }
        Destroy(gameObject);
    }

    /// <summary>
    /// Receiver for the ActivatonOnSphereTrigger message that GrenadeFlyTrigger sends. It plays
    /// only the sound and animation and does not touch the fuse.
    /// </summary>
    void ActivatonOnSphereTrigger()
    {
        audioS.PlayOneShot(GrenadeActivate2Sound);
        _Animation.Play("Grenade2Activation");
    }
    /// <summary>
    /// Polls only while planted: every 0.2 s under 10 units, 0.5 s from 10 to 30, and 1.5 s at 30
    /// or more. While not planted, Distance stays at 9000.
    /// </summary>
    void DistanceToPlayer()
    {
        if (Freez == true)
        {
            if (DistanceTimer >= 0)
            {
                DistanceTimer -= Time.deltaTime;
            }
            if (DistanceTimer < 0)
            {
                Distance = Vector3.Distance(transform.position, PlayerDistancePoint.transform.position);
                if (Distance >= 0 && Distance < 10)
                {
                    DistanceTimer = 0.2f;
                }
                if (Distance >= 10 && Distance < 30)
                {
                    DistanceTimer = 0.5f;
                }
                if (Distance >= 30)
                {
                    DistanceTimer = 1.5f;
                }

            }
        }
        else
        {
            Distance = 9000;
        }

    }

    /// <summary>
    /// One-shot: the first lava contact detonates the grenade on the next Update, and later calls
    /// do nothing.
    /// </summary>
    public void InLava()
    {
        if (InLavaOneShot == false)
        {
            InLavaOneShot = true;
            TimerDetonation = 0;
            CollisionTumbler = false;
        }
    }



}

/*
 * Energy projectile that starts at a tenth of full size, grows, is launched forward with a random
 * spin, and detonates once. A collision, Damage, ExplosionDamage or a first InLava call each zero
 * the detonation timer, so the next Update spawns the explosion; otherwise it goes off after 8
 * seconds. Falling below y = -200 removes the sphere without exploding.
 */
using UnityEngine;
using Random = UnityEngine.Random;

public class EnergySphere : MonoBehaviour
{
    public float StartSpeed;

    public Transform PlaySoundEnergyPrefab;

    public Transform Bullet;
    public Transform ExplosionEnergyPrefab;

    public Light EnergySphereLight;
    public AudioSource audioS;

    float bulletSpeed = 25f;

    public Rigidbody rb;

    float TimerDetonation;
    bool TimerDetonationTumbler;

    float SphereScale = 0.1f;
    float MaxSphereScale = 1f;
    bool SoundActivateOneShot;

   

    float TorqueSpeed;

    float UpSpeed;

    GameObject Player;

    bool InLavaOneShot;

    public bool LookAtPlayer;

    // Use this for initialization
    void Start()
    {
        
        audioS.volume = @global.GeneralVolume * 0.05f;

        Player = GameObject.Find("Player");

        TorqueSpeed = 300f;

        TimerDetonation = 8f;

        MaxSphereScale = 1f;

        transform.localScale = Vector3.one * SphereScale;

        if (LookAtPlayer == true)
        {
            transform.LookAt(Player.transform, Vector3.up);
        }
        

        // The launch force is a quarter of StartSpeed along the facing direction, which already
        // points at the player when LookAtPlayer is set.
        rb.AddForce(transform.forward * StartSpeed * 0.5f * 0.5f);

        // The integer overload of Random.Range excludes its maximum, so each torque factor is 300
        // times a value from -500 to 499 times 0.5, up to about 75,000 in size.
        rb.AddTorque(transform.right * TorqueSpeed * Random.Range(-500, 500) * 0.5f);
        rb.AddTorque(transform.up * TorqueSpeed * Random.Range(-500, 500) * 0.5f);

    }

    // Update is called once per frame
    void Update()
    {
       
        audioS.volume = @global.GeneralVolume * 0.05f;
        audioS.pitch = @global.timeScaleG * @global.timeScaleF;

        if (SphereScale < MaxSphereScale)
        {
            // Grows by 5 per second, so going from 0.1 to full size takes about 0.18 seconds; the
            // last step can overshoot 1 slightly.
            SphereScale = SphereScale + Time.deltaTime * 5;
            transform.localScale = Vector3.one * SphereScale;
        }
        

        DeletionOutsideLevel();

        TimerDetonation = TimerDetonation - Time.deltaTime;

        if(TimerDetonation <= 0 && TimerDetonationTumbler == false)
        {
            // DestroyEx waits 0.05 seconds and Update keeps running meanwhile, so this flag keeps
            // it to a single explosion.
            TimerDetonationTumbler = true;
            audioS.Stop();
            Instantiate(ExplosionEnergyPrefab, transform.position, transform.rotation);

            DestroyEx();
        }
    }

    void DeletionOutsideLevel()
    {
        if (transform.position.y < -200)
        {
            DestroyEx();
        }
    }

    void Damage()
    {
        TimerDetonation = 0;
    }

    void ExplosionDamage()
    {
        TimerDetonation = 0;
    }

    void OnCollisionEnter(Collision info)
    {
        TimerDetonation = 0;
        if (SoundActivateOneShot == false)
        {
            SoundActivateOneShot = true;
        }
    }

    void DestroyEx()
    {
        Destroy(gameObject, 0.05f);
    }

    public void InLava()
    {
        if (InLavaOneShot == false)
        {
            InLavaOneShot = true;
            TimerDetonation = 0;
        }
    }
}

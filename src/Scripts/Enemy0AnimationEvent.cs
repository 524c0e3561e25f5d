/*
 * Handles an enemy's melee hit test, its attack, wheel, jump and landing sounds, and a pair of
 * lightning-bolt effects. Attack measures both attack points against a player marker found by name
 * at start. On a hit it raises shared @global damage and camera flags and sets a bolt timer. Each
 * frame Update resyncs audio with the time scales and volume, and LightningBolts shows or hides
 * the bolts from that timer.
 */
using UnityEngine;

public class Enemy0AnimationEvent : MonoBehaviour
{
    GameObject PlayerDistancePoint;
    float Distance1, Distance2;
    float DistanceTimer;

    public GameObject AttackPoint1;
    public GameObject AttackPoint2;

    //audio
    public AudioSource audioS;
    public AudioClip[] EnemyAttackSound;
    public AudioClip[] EnemyAttackWithoutTouchSound;

    public AudioClip EnemyWheelSound;


    public ParticleSystem SparkAttack1ParticleSystem;
    public ParticleSystem SparkAttack2ParticleSystem;

    public GameObject LightningBolt1;
    public GameObject LightningBolt2;
    public float LightningBoltTimer;

    public AudioClip EnemyLandingSound;
    public AudioClip EnemyJumpSound;


    void Start()
    {
        // Found once by name; Attack reads it, and a missing object leaves this null.
        PlayerDistancePoint = GameObject.Find("PlayerDistancePoint");
    }

    void Update()
    {
        SetSoundVolume();
        audioS.pitch = @global.timeScaleG * @global.timeScaleF;

        LightningBolts();
    }

    void Attack()
    {
        Distance1 = Vector3.Distance(AttackPoint1.transform.position, PlayerDistancePoint.transform.position);
        Distance2 = Vector3.Distance(AttackPoint2.transform.position, PlayerDistancePoint.transform.position);

        // Point 1 must be within 2.25 units or point 2 within 4.25. For example, distances of 3.0
        // and 4.0 count as a hit through point 2; a distance of exactly 0 does not count.
        if ( ((Distance1 > 0 && Distance1 < 2.25f) || (Distance2 > 0 && Distance2 < 4.25f)) && @global.Health > 0)
        {
            // While the player's damage cooldown is running, an in-range attack does nothing, not
            // even the miss sound.
            if(@global.PlayerDamageRate <= 0)
            {
                @global.InitializationDamage = true;
                @global.CameraPlayAnimationPush = true;
                // Random.Range's int upper bound is exclusive, so every clip can be picked; the
                // array must not be empty.
                audioS.PlayOneShot(EnemyAttackSound[UnityEngine.Random.Range(0, EnemyAttackSound.Length)]);
                @global.PlayPlayerDamageSound = true;
                LightningBoltTimer = 0.7f;
                SparkAttack1ParticleSystem.Play();
                SparkAttack2ParticleSystem.Play();
            }
        }
        else
        {
            audioS.PlayOneShot(EnemyAttackWithoutTouchSound[UnityEngine.Random.Range(0, EnemyAttackWithoutTouchSound.Length)]);
            // A miss flashes the bolts for 0.1 s instead of the 0.7 s used on a hit.
            LightningBoltTimer = 0.1f;
        }
        
    }

    void PlaySoundWheel()
    {
        audioS.PlayOneShot(EnemyWheelSound);
    }


    void PlaySoundLanding()
    {
        audioS.PlayOneShot(EnemyLandingSound);
    }

    void PlaySoundJump()
    {
        audioS.PlayOneShot(EnemyJumpSound);
    }

    public void SetSoundVolume()
    {
        if (@global.NoSoundOnStart <= 0)
        {
            audioS.volume = @global.GeneralVolume * 0.05f;
        }
        else
        {
            audioS.volume = 0f;
        }
    }

    void LightningBolts()
    {
        if(LightningBoltTimer > 0)
        {
            LightningBoltTimer -= Time.deltaTime;
        }

        if(LightningBoltTimer > 0)
        {
            // SetActive is called only when the state has to change, not on every frame.
            if(LightningBolt1.activeSelf == false)
            {
                LightningBolt1.SetActive(true);
            }

            if (LightningBolt2.activeSelf == false)
            {
                LightningBolt2.SetActive(true);
            }
        }
        else
        {
            if(LightningBolt1.activeSelf == true)
            {
                LightningBolt1.SetActive(false);
            }
            if (LightningBolt2.activeSelf == true)
            {
                LightningBolt2.SetActive(false);
            }
        }

        
    }

}

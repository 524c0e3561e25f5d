/*
 * Handles a heavy puncher. Attack acts when the attack point is within 3.25 units of the player
 * point and the player can take damage. It raises global damage, sound and camera flags, sets a
 * 0.6 camera jolt and throws the player. Other handlers play one-shot clips, and Update keeps
 * volume and pitch tied to global settings.
 */
using UnityEngine;

public class Enemy7AnimationEvent : MonoBehaviour
{
    GameObject PlayerDistancePoint;
    private float Distance;
    private float DistanceTimer;

    public GameObject AttackPoint;
    public AudioSource audioS;
    public AudioClip EnemyAttackSound;
    public AudioClip EnemyPunchSound;
    public AudioClip[] EnemyLegSound;
    public AudioClip EnemyLandingSound;
    public AudioClip EnemyJumpSound;
    private GameObject Player;
    private Rigidbody PlayerRB;

    void Start()
    {
        PlayerDistancePoint = GameObject.Find("PlayerDistancePoint");

        Player = GameObject.Find("Player");
        PlayerRB = Player.GetComponent<Rigidbody>();
    }

    void Update()
    {

        SetSoundVolume();
        // Pitch follows game speed: with both scales at 0.5 it drops to 0.25.
        audioS.pitch = global.timeScaleG * global.timeScaleF;
    }

    void Attack()
    {
        Distance = Vector3.Distance(AttackPoint.transform.position, PlayerDistancePoint.transform.position);

        if (Distance > 0f && Distance < 3.25f)
        {
            if (global.Health > 0 && global.PlayerDamageRate <= 0f)
            {
                global.InitializationDamage = true;

                // Pushes 7000 forward and 500 up along the enemy's axes, the strongest push among
                // these enemies.
                PlayerRB.AddForce(transform.forward * 7000f);
                PlayerRB.AddForce(transform.up * 500f);

                global.PlayPlayerDamageSound = true;

                global.CameraPlayAnimationPush = true;

                global.CameraJoltingForce = 0.6f;
            }
        }
    }

    void PlaySoundPunch()
    {
        audioS.PlayOneShot(EnemyPunchSound);
    }

    void PlaySoundLeg()
    {
        audioS.PlayOneShot(EnemyLegSound[Random.Range(0, EnemyLegSound.Length)]);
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
        if (global.NoSoundOnStart <= 0f)
        {
            // A GeneralVolume of 10 gives 1.0, the top of AudioSource.volume's range.
            audioS.volume = global.GeneralVolume / 10f;
        }
        else
        {
            audioS.volume = 0f;
        }
    }
}

/*
 * Handles a biting enemy whose Attack damages the player with no range check. It only needs the
 * player alive and PlayerDamageRate at or below zero, and it plays the jaw sound on every call.
 * Update keeps volume and pitch tied to global settings and refreshes a throttled distance from
 * the attack point. PlaySoundLanding uses that distance to pick a camera jolt strength.
 */
using UnityEngine;

public class Enemy4AnimationEvent : MonoBehaviour
{
    private GameObject PlayerDistancePoint;
    private float Distance;
    private float DistanceTimer;

    public GameObject AttackPoint;
    public AudioSource audioS;
    public AudioClip EnemyAttackSound;
    public AudioClip EnemyJawSound;
    public AudioClip[] EnemyLegSound;
    public AudioClip EnemyLandingSound;
    public AudioClip EnemyJumpSound;

    void Start()
    {
        PlayerDistancePoint = GameObject.Find("PlayerDistancePoint");
    }

    void Update()
    {

        SetSoundVolume();
        audioS.pitch = global.timeScaleG * global.timeScaleF;


        DistanceToPlayer();
    }

    void Attack()
    {
        // Unlike the other attacks, this applies no force to the player.
        if (global.Health > 0 && global.PlayerDamageRate <= 0f)
        {
            global.InitializationDamage = true;

            global.PlayPlayerDamageSound = true;

            global.CameraPlayAnimationPush = true;

            // Writes to the Unity console on each hit.
            print("DAMAGE");
        }
        audioS.PlayOneShot(EnemyJawSound);
    }

    void PlaySoundLeg()
    {
        audioS.PlayOneShot(EnemyLegSound[Random.Range(0, EnemyLegSound.Length)]);
    }

    void PlaySoundLanding()
    {
        audioS.PlayOneShot(EnemyLandingSound);

        // Uses the last measured distance. A distance of exactly 10 units, 30 or more, or a dead
        // player leaves the jolt unchanged.
        if (Distance > 0f && Distance < 10f)
        {
            global.CameraJoltingForce = 0.6f;
        }

        if (Distance > 10f && Distance < 30f)
        {
            global.CameraJoltingForce = 0.4f;
        }
    }

    void PlaySoundJump()
    {
        audioS.PlayOneShot(EnemyJumpSound);
    }

    public void SetSoundVolume()
    {
        if (global.NoSoundOnStart <= 0f)
        {
            audioS.volume = global.GeneralVolume / 10f;
        }
        else
        {
            audioS.volume = 0f;
        }
    }

    void DistanceToPlayer()
    {
        if (global.Health > 0)
        {
            if (DistanceTimer >= 0f)
            {
                DistanceTimer = DistanceTimer - Time.deltaTime;
            }

            if (DistanceTimer < 0f)
            {
                // Measured from the attack point, not from this object's position.
                Distance = Vector3.Distance(AttackPoint.transform.position, PlayerDistancePoint.transform.position);

                // Intervals are 0.2 s under 10 units, 0.5 s under 30, and 2 s beyond. At 12 units
                // the value refreshes every half second.
                if (Distance >= 0f && Distance < 10f)
                {
                    DistanceTimer = 0.2f;
                }

                if (Distance >= 10f && Distance < 30f)
                {
                    DistanceTimer = 0.5f;
                }

                if (Distance >= 30f)
                {
                    DistanceTimer = 2f;
                }
            }
        }
        else
        {
            Distance = 9000f;
        }
    }
}

/*
 * Plays an enemy's step, jump and landing sounds. On landing, it sets a camera jolt whose strength
 * depends on how far away the player point was at the last throttled measurement. Update keeps
 * volume and pitch tied to global settings and refreshes that distance.
 */
using UnityEngine;

public class Enemy2AnimationEvent : MonoBehaviour
{
    public AudioSource audioS;
    public AudioClip EnemyLandingSound;
    public AudioClip EnemyJumpSound;
    public AudioClip[] EnemyLegSound;

    private GameObject PlayerDistancePoint;
    private float Distance;
    private float DistanceTimer;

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

    void PlaySoundLeg()
    {
        audioS.PlayOneShot(EnemyLegSound[Random.Range(0, EnemyLegSound.Length)]);
    }

    void PlaySoundLanding()
    {
        audioS.PlayOneShot(EnemyLandingSound);

        // The distance here can be up to 3 s old. A distance of exactly 10 units, or of 30 and
        // beyond, leaves CameraJoltingForce unchanged.
        if(Distance > 0f && Distance < 10f)
        {
            global.CameraJoltingForce = 0.7f;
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
            // This is half the scale the other enemies use: a GeneralVolume of 10 gives 0.5.
            audioS.volume = global.GeneralVolume * 0.05f;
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
                Distance = Vector3.Distance(transform.position, PlayerDistancePoint.transform.position);

                if (Distance >= 0f && Distance < 10f)
                {
                    // Measured every 0.5 s under 10 units, 1.5 s under 30, and 3 s beyond.
                    DistanceTimer = 0.5f;
                }

                if (Distance >= 10f && Distance < 30f)
                {
                    DistanceTimer = 1.5f;
                }

                if (Distance >= 30f)
                {
                    DistanceTimer = 3f;
                }
            }
        }
        else
        {
            // With the player dead, the distance is pushed past both jolt bands, so landings stop
            // shaking the camera.
            Distance = 9000f;
        }
    }
}

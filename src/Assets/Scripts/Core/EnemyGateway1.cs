/*
 * Drives a gateway's opening animation and routes its sound effects to four audio sources:
 * internal gate, external gate, force field and red lamp. Update keeps all four sources' pitch and
 * volume in line with the global settings on every frame. In dev mode, the U key restarts the
 * internal-gate opening. Each PlaySound method fires one clip on one source, and the gate clips
 * are shared by the internal and external sources. DistanceToPlayer measures the distance to the
 * object named Player on a timer whose interval grows with distance.
 */
using UnityEngine;

public class EnemyGateway1 : MonoBehaviour
{
    public Animation _Animation;

    public GameObject CreatePoint;
    public GameObject ParticleSystemPoint;

    public AudioSource audioSInternal;
    public AudioSource audioSExternal;
    public AudioSource audioSForceField;
    public AudioSource audioSRedLamp;

    public AudioClip LampSound;
    public AudioClip GateOpenSound;
    public AudioClip GateCloseSound;
    public AudioClip GateFlapSound;
    public AudioClip GateBeepSound;
    public AudioClip GateServoSound;
    public AudioClip ForceFieldStartSound;
    public AudioClip ForceFieldEndSound;

    /// <summary>
    /// Found by name in Start. DistanceToPlayer reads its position, so an object named Player must
    /// exist in the scene.
    /// </summary>
    private GameObject Player;
    /// <summary>
    /// Last measured distance. The 9000 set in Start places the player in the far band until the
    /// first measurement.
    /// </summary>
    private float Distance;
    /// <summary>
    /// Seconds until the next distance measurement.
    /// </summary>
    private float DistanceTimer;

    public GameObject ParticleSystemPrefab;

    public int RandomAmmo;

    public bool done;
    public float RateDrop = 0;

    private GameObject OverlapSphereRateOnButtonPoint;



    void Start()
    {
        // Animation кадры
        _Animation["Gateway1Open1"].speed = 1f;

        // current distance to player
        Distance = 9000f;

        // create instance player
        Player = GameObject.Find("Player");


    }

    void Update()
    {
        SetSoundVolume();

        if (global.DevMode == true)
        {
            if (Input.GetKeyDown(KeyCode.U))
            {
                OpenInternalGate();
            }
        }

    }

    /// <summary>
    /// Stopping first rewinds the clip, so the one-second cross-fade starts the opening from its
    /// beginning.
    /// </summary>
    void OpenInternalGate()
    {
        _Animation.Stop();
        _Animation.CrossFade("Gateway1Open1", 1f);
    }

    void PlaySoundLamp()
    {
        audioSRedLamp.PlayOneShot(LampSound);
    }

    void PlaySoundOpenInternal()
    {
        audioSInternal.PlayOneShot(GateOpenSound);
    }

    void PlaySoundFlapInternal()
    {
        audioSInternal.PlayOneShot(GateFlapSound);
    }

    void PlaySoundServo()
    {
        audioSInternal.PlayOneShot(GateServoSound);
    }

    void PlaySoundCloseInternal()
    {
        audioSInternal.PlayOneShot(GateCloseSound);
    }

    /// <summary>
    /// The beep goes to the red-lamp source, not the internal one.
    /// </summary>
    void PlaySoundBeepInternal()
    {
        audioSRedLamp.PlayOneShot(GateBeepSound);
    }

    void PlaySoundOpenExternal()
    {
        audioSExternal.PlayOneShot(GateOpenSound);
    }

    void PlaySoundCloseExternal()
    {
        audioSExternal.PlayOneShot(GateCloseSound);
    }

    void PlaySoundFlapExternal()
    {
        audioSExternal.PlayOneShot(GateFlapSound);
    }

    void PlaySoundCloseForceFieldStart()
    {
        audioSForceField.PlayOneShot(ForceFieldStartSound);
    }

    void PlaySoundCloseForceFieldEnd()
    {
        audioSForceField.PlayOneShot(ForceFieldEndSound);
    }

    /// <summary>
    /// All four sources get the same values: pitch is the product of three global time scales, and
    /// volume is GeneralVolume × 0.05, or 0 while NoSoundOnStart is positive.
    /// </summary>
    public void SetSoundVolume()
    {
        audioSInternal.pitch = global.timeScaleG * global.timeScaleF * global.timeScaleWeapon;
        audioSExternal.pitch = global.timeScaleG * global.timeScaleF * global.timeScaleWeapon;
        audioSForceField.pitch = global.timeScaleG * global.timeScaleF * global.timeScaleWeapon;
        audioSRedLamp.pitch = global.timeScaleG * global.timeScaleF * global.timeScaleWeapon;

        if (global.NoSoundOnStart <= 0f)
        {
            audioSInternal.volume = global.GeneralVolume * 0.05f;
            audioSExternal.volume = global.GeneralVolume * 0.05f;
            audioSForceField.volume = global.GeneralVolume * 0.05f;
            audioSRedLamp.volume = global.GeneralVolume * 0.05f;
        }
        else
        {
            audioSInternal.volume = 0f;
            audioSExternal.volume = 0f;
            audioSForceField.volume = 0f;
            audioSRedLamp.volume = 0f;
        }

    }

    void DistanceToPlayer()
    {

        // DistanceTimer starts at 0, so the first call drops it below zero and measures in that
        // same call.
        if (DistanceTimer >= 0)
        {
            DistanceTimer -= Time.deltaTime;
        }

        if (DistanceTimer < 0)
        {
            // The three ranges cover every distance from 0 up, so the timer is always reset. For
            // example, a player 25 units away is measured again 1 s later.
            Distance = Vector3.Distance(transform.position, Player.transform.position);

            if (Distance >= 0 && Distance < 10f)// Distance to player < 10m then 0,5s
            {
                DistanceTimer = 0.5f;
            }
            if (Distance >= 10f && Distance < 30f)// Distance to player < 30m then 1s
            {
                DistanceTimer = 1f;
            }
            if (Distance >= 30f)// Distance to player > 30m then 2s
            {
                DistanceTimer = 2f;
            }
        }

    }
}

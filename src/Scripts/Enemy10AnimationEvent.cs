/*
 * Handles a heavier enemy's punch. Attack checks one attack point against the player marker and,
 * on a hit, pushes the cached player Rigidbody and raises shared @global damage and camera flags.
 * The other methods play punch, leg, jump and landing clips, with volume and pitch kept in step
 * each frame.
 */
using UnityEngine;

public class Enemy10AnimationEvent : MonoBehaviour
{
    GameObject PlayerDistancePoint;
    float Distance;
    float DistanceTimer;

    public GameObject AttackPoint;

    //audio
    public AudioSource audioS;
    public AudioClip EnemyAttackSound;
    public AudioClip EnemyPunchSound;
    public AudioClip[] EnemyLegSound;

    public AudioClip EnemyLandingSound;
    public AudioClip EnemyJumpSound;


    GameObject Player;
    Rigidbody PlayerRB;


    void Start()
    {
        // Both lookups happen once by name at start; Attack uses the Rigidbody cached here.
        PlayerDistancePoint = GameObject.Find("PlayerDistancePoint");
        Player = GameObject.Find("Player");
        PlayerRB = Player.GetComponent<Rigidbody>();

    }

    void Update()
    {
        SetSoundVolume();
        audioS.pitch = @global.timeScaleG * @global.timeScaleF;
    }

    void Attack()
    {
        Distance = Vector3.Distance(AttackPoint.transform.position, PlayerDistancePoint.transform.position);

        if (Distance > 0 && Distance < 3.25f)
        {


            if (@global.Health > 0)
            {

                if (@global.PlayerDamageRate <= 0)
                {
                @global.InitializationDamage = true;
                // Knockback follows this enemy's facing: 1000 along its forward plus 500 along its
                // up, applied in AddForce's default force mode.
                PlayerRB.AddForce(transform.forward * 1000);
                PlayerRB.AddForce(transform.up * 500f);
                @global.PlayPlayerDamageSound = true;
                @global.CameraPlayAnimationPush = true;
                @global.CameraJoltingForce = 0.6f;

                }
            }



        }

    }

    void PlaySoundPunch()
    {
        audioS.PlayOneShot(EnemyPunchSound);
    }

    void PlaySoundLeg()
    {
        audioS.PlayOneShot(EnemyLegSound[UnityEngine.Random.Range(0, EnemyLegSound.Length)]);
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
            // Volume is a tenth of GeneralVolume here, not the 0.05 factor used by the boss and
            // the other enemy script.
            audioS.volume = @global.GeneralVolume / 10;
        }
        else
        {
            audioS.volume = 0f;
        }
    }
}

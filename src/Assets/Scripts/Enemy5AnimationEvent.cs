/*
 * Drives a creature that can both bite the player and hurt objects tagged enemy. AttackRay hits
 * enemies inside a 0.5-unit sphere around the second attack point, at most once per half second of
 * time counted across its own calls. Attack damages the player within 1.5 units of the first
 * attack point. FixedUpdate ties pitch to three global time scales.
 */
using UnityEngine;

public class Enemy5AnimationEvent : MonoBehaviour
{
    GameObject PlayerDistancePoint;
    private float Distance;
    private float DistanceTimer;

    public GameObject AttackPoint;
    public GameObject AttackPoint2;
    public AudioSource audioS;
    public AudioClip EnemyAttackSound;
    public AudioClip EnemyJawSound;
    public AudioClip[] EnemyLegSound;
    public AudioClip EnemyLandingSound;
    public AudioClip EnemyCrySound;

    public float OverlapSphereAttackRate;
    public LayerMask _LayerMask;

    void Start()
    {
        PlayerDistancePoint = GameObject.Find("PlayerDistancePoint");
    }

    void FixedUpdate()
    {

        audioS.pitch = global.timeScaleG * global.timeScaleF * global.timeScaleWeapon;
    }

    void AttackRay()
    {
        // The cooldown only runs down while AttackRay is called, by one frame's delta per call.
        // Called every frame, it fires about every 0.5 s.
        if (OverlapSphereAttackRate > 0f)
        {
            OverlapSphereAttackRate = OverlapSphereAttackRate - Time.deltaTime;
        }

        if (OverlapSphereAttackRate <= 0f)
        {
            OverlapSphereAttackRate = 0.5f;

            Collider[] hitEnemies1 = Physics.OverlapSphere(AttackPoint2.transform.position, 0.5f, _LayerMask);
            foreach (Collider coll1 in hitEnemies1)
            {
                var enemyH = coll1.GetComponent<Collider>();
                if (coll1.tag == "enemy" && enemyH != null)
                {
                    // Receivers are optional. The sound plays once per enemy hit, so several
                    // overlapping enemies play it several times.
                    enemyH.gameObject.SendMessage("Damage", 10, SendMessageOptions.DontRequireReceiver);

                    audioS.PlayOneShot(EnemyAttackSound);
                }
            }
        }
    }

    void Attack()
    {
        Distance = Vector3.Distance(AttackPoint.transform.position, PlayerDistancePoint.transform.position);

        // A hit needs the attack point strictly inside 1.5 units. This attack adds no knockback or
        // camera jolt.
        if (Distance > 0f && Distance < 1.5f)
        {
            if (global.Health > 0 && global.PlayerDamageRate <= 0f)
            {
                global.InitializationDamage = true;

                global.PlayPlayerDamageSound = true;

                global.CameraPlayAnimationPush = true;
            }
        }
    }

    void PlaySoundJaw()
    {
        audioS.PlayOneShot(EnemyJawSound);
    }

    void PlaySoundCry()
    {
        audioS.PlayOneShot(EnemyCrySound);
    }
}

/*
 * Turns an enemy's head toward the player with Final IK's LookAtIK and, while a timer runs, turns
 * its body toward the player too. Each Update first runs down the timers, then refreshes a
 * throttled distance to the player point, then rotates, then fades the IK weight in or out. The
 * weight rises while the player is within 15 units and no free-animation period is active, and
 * falls otherwise. It moves at 2 per second, so a full fade takes half a second.
 */
using UnityEngine;
using RootMotion.FinalIK;

public class Enemy1415Control : MonoBehaviour
{
    private GameObject Player;
    private Rigidbody PlayerRB;

    public int EnemyType;
    private float Distance;
    private float DistanceTimer;
    private float DistanceTarget;
    private float DistanceTargetTimer;
    private float FreeAnimateTimer;
    public float TurnSpeed;
    public Animation _Animation;

    [Header("Инверсная кинематика")]
    public LookAtIK _LookAtIK;
    public GameObject _LookAtIKTarget;
    public float _IKPositionWeight;
    public float IKPositionWeightOffTimer;
    public float RotateEnemyToNavmeshTargetTimer;

    GameObject PlayerDistancePoint;
    GameObject MainCamera;
    Transform controller;

    // Use this for initialization
    void Start()
    {
        Player = GameObject.Find("Player");
        PlayerDistancePoint = GameObject.Find("PlayerDistancePoint");

        // The head aims at the same point that DistanceToPlayer measures to.
        _LookAtIK.solver.target = PlayerDistancePoint.transform;

        MainCamera = GameObject.Find("MainCamera");

        Distance = 9000f;
        // Speed 0 keeps these three clips from advancing on their own.
        _Animation["pose1"].speed = 0f;
        _Animation["pose2"].speed = 0f;
        _Animation["scared"].speed = 0f;

        TurnSpeed = Random.Range(4f, 10f);
    }

    // Update is called once per frame
    void Update()
    {
        Timers();
        DistanceToPlayer();

        RotateEnemyToNavmeshTargetF();

        // The solver gets the weight before this frame's ramp, so it always lags the ramp by one
        // frame.
        _LookAtIK.solver.IKPositionWeight = _IKPositionWeight;
        if (Distance < 15f && FreeAnimateTimer <= 0f)
        {
            if (_IKPositionWeight < 1f)
            {
                _IKPositionWeight = _IKPositionWeight + (2f * Time.deltaTime);
            }
        }
        else
        {
            if (_IKPositionWeight > 0f)
            {
                _IKPositionWeight = _IKPositionWeight - (2f * Time.deltaTime);
            }
        }

    }

    public bool RotateEnemyToNavmeshTarget;
    Quaternion look_rotation;
    Vector3 lookPos;

    void RotateEnemyToNavmeshTargetF()
    {
        if (RotateEnemyToNavmeshTargetTimer > 0f)
        {
            // Nothing in this class raises this timer. While it is positive, the body turns toward
            // the player.
            RotateEnemyToNavmeshTargetTimer = RotateEnemyToNavmeshTargetTimer - (1f * Time.deltaTime);

            lookPos = Player.transform.position - transform.position;
            // Flattening the height nearly to zero keeps the turn close to a rotation about the
            // vertical axis.
            lookPos.y = 0.000001f;
            look_rotation = Quaternion.LookRotation(lookPos);
            // Each frame closes a share of the remaining angle: with TurnSpeed 5 at 60 fps that is
            // about 8 percent.
            transform.rotation = Quaternion.Slerp(transform.rotation, look_rotation, Time.deltaTime * TurnSpeed);
        }
    }

    //Свободная анимация
    void FreeAnimation(float duration)
    {
        FreeAnimateTimer = duration;
    }

    void DistanceToPlayer()
    {
        if (DistanceTimer >= 0f)
        {
            DistanceTimer = DistanceTimer - Time.deltaTime;
        }

        if (DistanceTimer < 0f)
        {
            Distance = Vector3.Distance(transform.position, PlayerDistancePoint.transform.position);

            // Closer players are measured more often: every 0.2 s under 10 units, 0.4 s under 30,
            // and 1.5 s beyond.
            if (Distance >= 0f && Distance < 10f)
            {
                DistanceTimer = 0.2f;
            }

            if (Distance >= 10f && Distance < 30f)
            {
                DistanceTimer = 0.4f;
            }

            if (Distance >= 30f)
            {
                DistanceTimer = 1.5f;
            }
        }
    }

    void Timers()
    {
        if (IKPositionWeightOffTimer > 0f)
        {
            IKPositionWeightOffTimer = IKPositionWeightOffTimer - (1f * Time.deltaTime);
        }

        if (FreeAnimateTimer > 0f)
        {
            FreeAnimateTimer = FreeAnimateTimer - (1f * Time.deltaTime);
        }
    }
}

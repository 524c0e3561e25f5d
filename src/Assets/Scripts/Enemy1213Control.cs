/*
 * Runs one enemy's life each frame. Update counts down timers, sets audio pitch and volume from
 * shared global values, and re-measures the distance to the player at a rate that depends on that
 * distance; a nearby player turns on the scared reaction and head-look IK. Two one-shot flags,
 * InitializationLife (set in Start) and InitializationDeath (set by a lethal hit), are each
 * consumed by the next Update. They switch the body between an animated rig with kinematic,
 * gravity-free, collider-less rigidbodies and a falling physical ragdoll. Damage and
 * ExplosionDamage lower Health and flash the materials; a lethal hit also starts a coroutine that
 * blinks the renderers and destroys the object. FreeAnimateTimer is shared state: while it runs,
 * the scared crossfade in DrawAnimation and the IK fade-in are held off.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;


using TMPro;
using System.Collections.Generic;
using Random = UnityEngine.Random;
using RootMotion.FinalIK;


//Механика противника. Управление анимациями, драматургия, эффекты, красивости
public class Enemy1213Control : MonoBehaviour
{
    /// <summary>
    /// Found by name in Start; its position is the point the body turns toward in
    /// RotateEnemyToNavmeshTargetF.
    /// </summary>
    private GameObject Player;
    private Rigidbody PlayerRB;
    public int EnemyType;//1-обычный; 2-спускаться по лестнице

    /// <summary>
    /// Switched to true by the first Update through InitializationLife, and to false by the Update
    /// that consumes InitializationDeath.
    /// </summary>
    public bool life;
    /// <summary>
    /// One-shot request: set in Start, cleared by the first Update after it runs the living-state
    /// setup, so that setup happens exactly once per instance.
    /// </summary>
    private bool InitializationLife;
    /// <summary>
    /// One-shot request set by Damage or ExplosionDamage when Health reaches zero; the next Update
    /// turns it back off and performs the ragdoll switch once.
    /// </summary>
    private bool InitializationDeath;
    /// <summary>
    /// When true, the living-state setup in Update leaves the rigidbodies and colliders as they are
    /// instead of making them gravity-free, collider-less and kinematic.
    /// </summary>
    public bool EnemyPartDamage; //возможность выводить врага из строя больше одного раза


    /// <summary>
    /// Holds the last measured distance from the head to PlayerDistancePoint. Start sets it to
    /// 9000, and death resets it to 9000, so the near-player checks (under 5 for IK, under 25 for
    /// scaring) stay false until a real measurement.
    /// </summary>
    private float Distance; //преследование


    /// <summary>
    /// Seconds until the next distance measurement. It starts at 0, so the first Update drives it
    /// negative and measures at once.
    /// </summary>
    private float DistanceTimer;
    private float DistanceTarget;
    private float DistanceTargetTimer;

    /// <summary>
    /// Kept disabled while the enemy is alive and enabled by the death step in Update.
    /// </summary>
    public NavMeshObstacle _Obstacle;

    /// <summary>
    /// Clamped to 0 on a lethal hit. Any value below MaxHealth makes DrawAnimation keep requesting
    /// the scared clip.
    /// </summary>
    public int Health;
    public int MaxHealth;


    /// <summary>
    /// While above zero, this timer holds off the scared crossfade in DrawAnimation and the IK
    /// fade-in in Update; Damage and SetScared set it to 0.3 s, FreeAnimation to any duration.
    /// </summary>
    private float FreeAnimateTimer;
    private float EnemyScaredTimer;



    /// <summary>
    /// Overwritten in Start with a random value from 4 to 10 and used as the per-second rate of the
    /// body's slerp toward the player.
    /// </summary>
    public float TurnSpeed;

    //Меши
    [Header("Меши")]
    public GameObject EnemyHead;
    public GameObject EnemyBody;
    public GameObject EnemyPelvis;
    public GameObject EnemyLastBone;
    public GameObject EnemyNeck1;
    public GameObject EnemyRightShoulder;
    public GameObject EnemyRightForearm;
    public GameObject EnemyRightHand;
    public GameObject EnemyRightThigh;
    public GameObject EnemyRightShin;
    public GameObject EnemyRightFoot;
    public GameObject EnemyLeftShoulder;
    public GameObject EnemyLeftForearm;
    public GameObject EnemyLeftHand;
    public GameObject EnemyLeftThigh;
    public GameObject EnemyLeftShin;
    public GameObject EnemyLeftFoot;

    /// <summary>
    /// These renderers take part in the death blink only; they are not recoloured by the hit flash.
    /// </summary>
    public Renderer[] EnemyRenderersOnlyMeshRenderers;

    /// <summary>
    /// These renderers take the hit-flash materials, blink on death, and are hidden just before the
    /// object is destroyed.
    /// </summary>
    public Renderer[] EnemyRenderers;



    //Кинематика
    [Header("Физические части")]
    public Rigidbody EnemyRigidBodyHead;
    public Rigidbody EnemyRigidBodyBody;
    public Rigidbody EnemyRigidBodyPelvis;
    public Rigidbody EnemyRigidBodyLastBone;
    public Rigidbody EnemyRigidBodyNeck1;
    public Rigidbody EnemyRigidBodyRightShoulder;
    public Rigidbody EnemyRigidBodyRightForearm;
    public Rigidbody EnemyRigidBodyRightHand;
    public Rigidbody EnemyRigidBodyRightThigh;
    public Rigidbody EnemyRigidBodyRightShin;
    public Rigidbody EnemyRigidBodyRightFoot;
    public Rigidbody EnemyRigidBodyLeftShoulder;
    public Rigidbody EnemyRigidBodyLeftForearm;
    public Rigidbody EnemyRigidBodyLeftHand;
    public Rigidbody EnemyRigidBodyLeftThigh;
    public Rigidbody EnemyRigidBodyLeftShin;
    public Rigidbody EnemyRigidBodyLeftFoot;

    [Header("Коллайдеры")]
    public Collider EnemyColliderHead;
    public Collider EnemyColliderBody;
    public Collider EnemyColliderPelvis;
    public Collider EnemyColliderLastBone;
    public Collider EnemyColliderNeck1;
    public Collider EnemyColliderRightShoulder;
    public Collider EnemyColliderRightForearm;
    public Collider EnemyColliderRightHand;
    public Collider EnemyColliderRightThigh;
    public Collider EnemyColliderRightShin;
    public Collider EnemyColliderRightFoot;
    public Collider EnemyColliderLeftShoulder;
    public Collider EnemyColliderLeftForearm;
    public Collider EnemyColliderLeftHand;
    public Collider EnemyColliderLeftThigh;
    public Collider EnemyColliderLeftShin;
    public Collider EnemyColliderLeftFoot;

    //Звук
    [Header("Аудио")]
    public AudioSource audioS;
    /// <summary>
    /// One clip is picked at random on each death, so the array needs at least one entry.
    /// </summary>
    public AudioClip[] EnemyDieSound;
    public AudioClip DamageWeakPointSound;


    /// <summary>
    /// Start sets speeds on clips named "pose1", "scared" and "damage", so all three must exist on
    /// this component.
    /// </summary>
    public Animation _Animation;

    //Инверсная кинематика. поворачивание головы
    [Header("Инверсная кинематика")]
    public LookAtIK _LookAtIK;
    public GameObject _LookAtIKTarget;
    //Переменная для плавного включения и отключения _LookAtIK в зависимости от дистанции до игрока
    public float _IKPositionWeight;
    /// <summary>
    /// Only counted down in Timers; no code in this class sets it.
    /// </summary>
    public float IKPositionWeightOffTimer;

    //Скорость
    private Vector3 _Speed;
    private Vector3 OldPosition;
    [Header("Скорость")]
    public float Speed;

    /// <summary>
    /// Serves as both the LookAtIK target and the far end of the distance measurement; Start needs
    /// an object with this exact name in the scene.
    /// </summary>
    private GameObject PlayerDistancePoint;

    private GameObject MainCamera;



    private Transform controller;

    /// <summary>
    /// EnemyDamagedTimer is counted down in Timers; EnemyDamaged is not written in this class.
    /// </summary>
    private bool EnemyDamaged;
    private float EnemyDamagedTimer;

    /// <summary>
    /// DeletionTimer is set to 2.5 s in Start and counted down by DeletionEnemy once Health is
    /// zero.
    /// </summary>
    [Header("Удаление!")]
    private float DeletionTimer;


    public GameObject DamagePowerNumberPrefab;
    private GameObject TempGO;

    /// <summary>
    /// Spawned by SpawnOneCoin, once per coin requested from SpawnCorCoin.
    /// </summary>
    public GameObject CoinPrefab;

    //Бонус здоровья при убийстве
    public GameObject HealthBonusPrefab;

    /// <summary>
    /// Guards DeletionEnemy so its Destroy call is scheduled only once, even though the method
    /// keeps running each frame after the timer expires.
    /// </summary>
    private bool DeletionEnemyOneshot;

    //Материалы
    [Header("Материалы")]
    public Material MaterialNormal;
    public Material MaterialRed;
    public Material MaterialYellow;

    //Умирает с одного выстрела
    public bool OneShotDelete;

    //Неуязвимо при старте
    public float StartingInvulnerability;

    /// <summary>
    /// Grown toward 1 by EnemyStartScale and written to the uniform local scale; a value of 1 or
    /// more leaves the scale untouched.
    /// </summary>
    public float StartScale;


    private GameObject tempPS;

    /// <summary>
    /// Seconds left for the body to keep turning toward the player; Damage and SetScared set it to
    /// 1 s.
    /// </summary>
    public float RotateEnemyToNavmeshTargetTimer;
    public bool RotateEnemyToNavmeshTarget;
    private Quaternion look_rotation;
    private Vector3 lookPos;

    /// <summary>
    /// A latch: it is set in SetScared and never cleared in this class, so the scared crossfade
    /// there fires only on the first shot heard.
    /// </summary>
    public bool Scared;




    /// <summary>
    /// Looks up scene objects by name, points the head IK at PlayerDistancePoint, and randomises
    /// clip and turn speeds per instance, so each enemy idles and turns at its own rate.
    /// </summary>
    private void Start()
    {
        Player = GameObject.Find("Player");

        PlayerDistancePoint = GameObject.Find("PlayerDistancePoint");

        //Устанавливаем цель обзора
        _LookAtIK.solver.target = PlayerDistancePoint.transform;

        MainCamera = GameObject.Find("MainCamera");

        // A sentinel meaning far away, so no near-player behaviour runs before the first
        // measurement.
        Distance = 9000;
        DeletionTimer = 2.5f;

        // The living-state setup is deferred to the first Update through this flag instead of
        // running here.
        InitializationLife = true;

        // Each instance gets a slow random playback rate, for example 0.1 for "pose1", so idle
        // poses drift out of step between enemies.
        _Animation["pose1"].speed = Random.Range(0.05f, 0.15f);
        _Animation["scared"].speed = Random.Range(0.05f, 0.1f);
        _Animation["damage"].speed = 2.5f;

        TurnSpeed = Random.Range(4f, 10f);
    }






    /// <summary>
    /// Timers run first, so FreeAnimateTimer is already decremented when SetScared, DrawAnimation
    /// and the IK block read it later in the same frame.
    /// </summary>
    private void Update()
    {
        Timers();
        SetSoundVolume();

        DistanceToPlayer();
        SetScared();


        DrawAnimation();

        RotateEnemyToNavmeshTargetF();

        // The value applied here comes from the previous frame; the ramp below changes it only
        // after it has been assigned.
        _LookAtIK.solver.IKPositionWeight = _IKPositionWeight;

        //включение/отключение инверсной кинематики в зависимости от дистанции. если дистанция < 5 то включаем IK
        if (Distance < 5 && FreeAnimateTimer <= 0)
        {
            // At 60 fps each frame adds about 0.033, so going from 0 to 1 takes about 30 frames,
            // or half a second.
            if (_IKPositionWeight < 1)
            {
                _IKPositionWeight += 2f * Time.deltaTime;
            }
        }
        else
        {
            if (_IKPositionWeight > 0)
            {
                _IKPositionWeight -= 2f * Time.deltaTime;
            }
        }


        // Living-state setup: the clip player and head IK drive the skeleton, while the obstacle
        // and ragdoll physics stay out of the way.
        if (InitializationLife == true)
        {
            life = true;
            InitializationLife = false;

            // Every component reference is checked for null, so a rig without some parts can still
            // use this script.
            if (_Animation != null)
            {
                _Animation.enabled = true;
            }

            if (_Obstacle != null)
            {
                _Obstacle.enabled = false;
            }

            if (_LookAtIK != null)
            {
                _LookAtIK.enabled = true;
            }


            //Физика выключена. Включается при смертельном уроне
            if (EnemyPartDamage == false)
            {

                // Gravity is turned off on each ragdoll part so the bones do not sag while the
                // animation poses them.
                if (EnemyRigidBodyBody != null)
                {
                    EnemyRigidBodyBody.useGravity = false;
                }
                if (EnemyRigidBodyHead != null)
                {
                    EnemyRigidBodyHead.useGravity = false;
                }
                if (EnemyRigidBodyPelvis != null)
                {
                    EnemyRigidBodyPelvis.useGravity = false;
                }
                if (EnemyRigidBodyLastBone != null)
                {
                    EnemyRigidBodyLastBone.useGravity = false;
                }
                if (EnemyRigidBodyNeck1 != null)
                {
                    EnemyRigidBodyNeck1.useGravity = false;
                }
                if (EnemyRigidBodyRightShoulder != null)
                {
                    EnemyRigidBodyRightShoulder.useGravity = false;
                }
                if (EnemyRigidBodyRightForearm != null)
                {
                    EnemyRigidBodyRightForearm.useGravity = false;
                }
                if (EnemyRigidBodyRightHand != null)
                {
                    EnemyRigidBodyRightHand.useGravity = false;
                }
                if (EnemyRigidBodyRightThigh != null)
                {
                    EnemyRigidBodyRightThigh.useGravity = false;
                }
                if (EnemyRigidBodyRightShin != null)
                {
                    EnemyRigidBodyRightShin.useGravity = false;
                }
                if (EnemyRigidBodyRightFoot != null)
                {
                    EnemyRigidBodyRightFoot.useGravity = false;
                }
                if (EnemyRigidBodyLeftShoulder != null)
                {
                    EnemyRigidBodyLeftShoulder.useGravity = false;
                }
                if (EnemyRigidBodyLeftForearm != null)
                {
                    EnemyRigidBodyLeftForearm.useGravity = false;
                }
                if (EnemyRigidBodyLeftHand != null)
                {
                    EnemyRigidBodyLeftHand.useGravity = false;
                }
                if (EnemyRigidBodyLeftThigh != null)
                {
                    EnemyRigidBodyLeftThigh.useGravity = false;
                }
                if (EnemyRigidBodyLeftShin != null)
                {
                    EnemyRigidBodyLeftShin.useGravity = false;
                }
                if (EnemyRigidBodyLeftFoot != null)
                {
                    EnemyRigidBodyLeftFoot.useGravity = false;
                }

                // The ragdoll colliders stay disabled while the enemy is alive and are re-enabled
                // by the death step.
                if (EnemyColliderBody != null)
                {
                    EnemyColliderBody.enabled = false;
                }
                if (EnemyColliderHead != null)
                {
                    EnemyColliderHead.enabled = false;
                }
                if (EnemyColliderPelvis != null)
                {
                    EnemyColliderPelvis.enabled = false;
                }
                if (EnemyColliderLastBone != null)
                {
                    EnemyColliderLastBone.enabled = false;
                }
                if (EnemyColliderNeck1 != null)
                {
                    EnemyColliderNeck1.enabled = false;
                }
                if (EnemyColliderRightShoulder != null)
                {
                    EnemyColliderRightShoulder.enabled = false;
                }
                if (EnemyColliderRightForearm != null)
                {
                    EnemyColliderRightForearm.enabled = false;
                }
                if (EnemyColliderRightHand != null)
                {
                    EnemyColliderRightHand.enabled = false;
                }
                if (EnemyColliderRightThigh != null)
                {
                    EnemyColliderRightThigh.enabled = false;
                }
                if (EnemyColliderRightShin != null)
                {
                    EnemyColliderRightShin.enabled = false;
                }
                if (EnemyColliderRightFoot != null)
                {
                    EnemyColliderRightFoot.enabled = false;
                }
                if (EnemyColliderLeftShoulder != null)
                {
                    EnemyColliderLeftShoulder.enabled = false;
                }
                if (EnemyColliderLeftForearm != null)
                {
                    EnemyColliderLeftForearm.enabled = false;
                }
                if (EnemyColliderLeftHand != null)
                {
                    EnemyColliderLeftHand.enabled = false;
                }
                if (EnemyColliderLeftThigh != null)
                {
                    EnemyColliderLeftThigh.enabled = false;
                }
                if (EnemyColliderLeftShin != null)
                {
                    EnemyColliderLeftShin.enabled = false;
                }
                if (EnemyColliderLeftFoot != null)
                {
                    EnemyColliderLeftFoot.enabled = false;
                }



                // Kinematic bodies follow the animated bones instead of being simulated; the death
                // step reverses this.
                if (EnemyRigidBodyBody != null)
                {
                    EnemyRigidBodyBody.isKinematic = true;
                }
                if (EnemyRigidBodyHead != null)
                {
                    EnemyRigidBodyHead.isKinematic = true;
                }
                if (EnemyRigidBodyPelvis != null)
                {
                    EnemyRigidBodyPelvis.isKinematic = true;
                }
                if (EnemyRigidBodyLastBone != null)
                {
                    EnemyRigidBodyLastBone.isKinematic = true;
                }
                if (EnemyRigidBodyNeck1 != null)
                {
                    EnemyRigidBodyNeck1.isKinematic = true;
                }
                if (EnemyRigidBodyRightShoulder != null)
                {
                    EnemyRigidBodyRightShoulder.isKinematic = true;
                }
                if (EnemyRigidBodyRightForearm != null)
                {
                    EnemyRigidBodyRightForearm.isKinematic = true;
                }
                if (EnemyRigidBodyRightHand != null)
                {
                    EnemyRigidBodyRightHand.isKinematic = true;
                }
                if (EnemyRigidBodyRightThigh != null)
                {
                    EnemyRigidBodyRightThigh.isKinematic = true;
                }
                if (EnemyRigidBodyRightShin != null)
                {
                    EnemyRigidBodyRightShin.isKinematic = true;
                }
                if (EnemyRigidBodyRightFoot != null)
                {
                    EnemyRigidBodyRightFoot.isKinematic = true;
                }
                if (EnemyRigidBodyLeftShoulder != null)
                {
                    EnemyRigidBodyLeftShoulder.isKinematic = true;
                }
                if (EnemyRigidBodyLeftForearm != null)
                {
                    EnemyRigidBodyLeftForearm.isKinematic = true;
                }
                if (EnemyRigidBodyLeftHand != null)
                {
                    EnemyRigidBodyLeftHand.isKinematic = true;
                }
                if (EnemyRigidBodyLeftThigh != null)
                {
                    EnemyRigidBodyLeftThigh.isKinematic = true;
                }
                if (EnemyRigidBodyLeftShin != null)
                {
                    EnemyRigidBodyLeftShin.isKinematic = true;
                }
                if (EnemyRigidBodyLeftFoot != null)
                {
                    EnemyRigidBodyLeftFoot.isKinematic = true;
                }

            }
        }

        // Death step, run once on the Update after a lethal hit: the animation and IK stop, the
        // obstacle turns on, and each ragdoll part gets gravity, a collider and free physics.
        if (InitializationDeath == true)
        {
            life = false;
            InitializationDeath = false;


            // The flag is already cleared, so the die sound plays once per death.
            PlaySoundEnemyDie();

            if (_Animation != null)
            {
                // With the clip player off, the bones keep no pose and the now non-kinematic
                // rigidbodies take over.
                _Animation.enabled = false;
            }

            if (_Obstacle != null)
            {
                _Obstacle.enabled = true;
            }

            if (_LookAtIK != null)
            {
                _LookAtIK.enabled = false;
            }


            //Включаем физику при смертельном уроне

            if (EnemyRigidBodyBody != null)
            {
                EnemyRigidBodyBody.useGravity = true;
            }
            if (EnemyRigidBodyHead != null)
            {
                EnemyRigidBodyHead.useGravity = true;
            }
            if (EnemyRigidBodyPelvis != null)
            {
                EnemyRigidBodyPelvis.useGravity = true;
            }
            if (EnemyRigidBodyLastBone != null)
            {
                EnemyRigidBodyLastBone.useGravity = true;
            }
            if (EnemyRigidBodyNeck1 != null)
            {
                EnemyRigidBodyNeck1.useGravity = true;
            }
            if (EnemyRigidBodyRightShoulder != null)
            {
                EnemyRigidBodyRightShoulder.useGravity = true;
            }
            if (EnemyRigidBodyRightForearm != null)
            {
                EnemyRigidBodyRightForearm.useGravity = true;
            }
            if (EnemyRigidBodyRightHand != null)
            {
                EnemyRigidBodyRightHand.useGravity = true;
            }
            if (EnemyRigidBodyRightThigh != null)
            {
                EnemyRigidBodyRightThigh.useGravity = true;
            }
            if (EnemyRigidBodyRightShin != null)
            {
                EnemyRigidBodyRightShin.useGravity = true;
            }
            if (EnemyRigidBodyRightFoot != null)
            {
                EnemyRigidBodyRightFoot.useGravity = true;
            }
            if (EnemyRigidBodyLeftShoulder != null)
            {
                EnemyRigidBodyLeftShoulder.useGravity = true;
            }
            if (EnemyRigidBodyLeftForearm != null)
            {
                EnemyRigidBodyLeftForearm.useGravity = true;
            }
            if (EnemyRigidBodyLeftHand != null)
            {
                EnemyRigidBodyLeftHand.useGravity = true;
            }
            if (EnemyRigidBodyLeftThigh != null)
            {
                EnemyRigidBodyLeftThigh.useGravity = true;
            }
            if (EnemyRigidBodyLeftShin != null)
            {
                EnemyRigidBodyLeftShin.useGravity = true;
            }
            if (EnemyRigidBodyLeftFoot != null)
            {
                EnemyRigidBodyLeftFoot.useGravity = true;
            }


            if (EnemyColliderBody != null)
            {
                EnemyColliderBody.enabled = true;
            }
            if (EnemyColliderHead != null)
            {
                EnemyColliderHead.enabled = true;
            }
            if (EnemyColliderPelvis != null)
            {
                EnemyColliderPelvis.enabled = true;
            }
            if (EnemyColliderLastBone != null)
            {
                EnemyColliderLastBone.enabled = true;
            }
            if (EnemyColliderNeck1 != null)
            {
                EnemyColliderNeck1.enabled = true;
            }
            if (EnemyColliderRightShoulder != null)
            {
                EnemyColliderRightShoulder.enabled = true;
            }
            if (EnemyColliderRightForearm != null)
            {
                EnemyColliderRightForearm.enabled = true;
            }
            if (EnemyColliderRightHand != null)
            {
                EnemyColliderRightHand.enabled = true;
            }
            if (EnemyColliderRightThigh != null)
            {
                EnemyColliderRightThigh.enabled = true;
            }
            if (EnemyColliderRightShin != null)
            {
                EnemyColliderRightShin.enabled = true;
            }
            if (EnemyColliderRightFoot != null)
            {
                EnemyColliderRightFoot.enabled = true;
            }
            if (EnemyColliderLeftShoulder != null)
            {
                EnemyColliderLeftShoulder.enabled = true;
            }
            if (EnemyColliderLeftForearm != null)
            {
                EnemyColliderLeftForearm.enabled = true;
            }
            if (EnemyColliderLeftHand != null)
            {
                EnemyColliderLeftHand.enabled = true;
            }
            if (EnemyColliderLeftThigh != null)
            {
                EnemyColliderLeftThigh.enabled = true;
            }
            if (EnemyColliderLeftShin != null)
            {
                EnemyColliderLeftShin.enabled = true;
            }
            if (EnemyColliderLeftFoot != null)
            {
                EnemyColliderLeftFoot.enabled = true;
            }


            if (EnemyRigidBodyBody != null)
            {
                EnemyRigidBodyBody.isKinematic = false;
            }
            if (EnemyRigidBodyHead != null)
            {
                EnemyRigidBodyHead.isKinematic = false;
            }
            if (EnemyRigidBodyPelvis != null)
            {
                EnemyRigidBodyPelvis.isKinematic = false;
            }
            if (EnemyRigidBodyLastBone != null)
            {
                EnemyRigidBodyLastBone.isKinematic = false;
            }
            if (EnemyRigidBodyNeck1 != null)
            {
                EnemyRigidBodyNeck1.isKinematic = false;
            }
            if (EnemyRigidBodyRightShoulder != null)
            {
                EnemyRigidBodyRightShoulder.isKinematic = false;
            }
            if (EnemyRigidBodyRightForearm != null)
            {
                EnemyRigidBodyRightForearm.isKinematic = false;
            }
            if (EnemyRigidBodyRightHand != null)
            {
                EnemyRigidBodyRightHand.isKinematic = false;
            }
            if (EnemyRigidBodyRightThigh != null)
            {
                EnemyRigidBodyRightThigh.isKinematic = false;
            }
            if (EnemyRigidBodyRightShin != null)
            {
                EnemyRigidBodyRightShin.isKinematic = false;
            }
            if (EnemyRigidBodyRightFoot != null)
            {
                EnemyRigidBodyRightFoot.isKinematic = false;
            }
            if (EnemyRigidBodyLeftShoulder != null)
            {
                EnemyRigidBodyLeftShoulder.isKinematic = false;
            }
            if (EnemyRigidBodyLeftForearm != null)
            {
                EnemyRigidBodyLeftForearm.isKinematic = false;
            }
            if (EnemyRigidBodyLeftHand != null)
            {
                EnemyRigidBodyLeftHand.isKinematic = false;
            }
            if (EnemyRigidBodyLeftThigh != null)
            {
                EnemyRigidBodyLeftThigh.isKinematic = false;
            }
            if (EnemyRigidBodyLeftShin != null)
            {
                EnemyRigidBodyLeftShin.isKinematic = false;
            }
            if (EnemyRigidBodyLeftFoot != null)
            {
                EnemyRigidBodyLeftFoot.isKinematic = false;
            }



            //добавляем возможность отстреливать части тела не закрепленные к скелету. имитация отрыва

            if (EnemyRigidBodyBody != null)
            {
                // Assigning tag on a component sets the tag of its GameObject, so each limb object
                // is retagged.
                EnemyRigidBodyBody.tag = "dynamic_metal";
            }
            if (EnemyRigidBodyHead != null)
            {
                EnemyRigidBodyHead.tag = "dynamic_metal";
            }
            if (EnemyRigidBodyPelvis != null)
            {
                EnemyRigidBodyPelvis.tag = "dynamic_metal";
            }
            if (EnemyRigidBodyLastBone != null)
            {
                EnemyRigidBodyLastBone.tag = "dynamic_metal";
            }
            if (EnemyRigidBodyNeck1 != null)
            {
                EnemyRigidBodyNeck1.tag = "dynamic_metal";
            }
            if (EnemyRigidBodyRightShoulder != null)
            {
                EnemyRigidBodyRightShoulder.tag = "dynamic_metal";
            }
            if (EnemyRigidBodyRightForearm != null)
            {
                EnemyRigidBodyRightForearm.tag = "dynamic_metal";
            }
            if (EnemyRigidBodyRightHand != null)
            {
                EnemyRigidBodyRightHand.tag = "dynamic_metal";
            }
            if (EnemyRigidBodyRightThigh != null)
            {
                EnemyRigidBodyRightThigh.tag = "dynamic_metal";
            }
            if (EnemyRigidBodyRightShin != null)
            {
                EnemyRigidBodyRightShin.tag = "dynamic_metal";
            }
            if (EnemyRigidBodyRightFoot != null)
            {
                EnemyRigidBodyRightFoot.tag = "dynamic_metal";
            }
            if (EnemyRigidBodyLeftShoulder != null)
            {
                EnemyRigidBodyLeftShoulder.tag = "dynamic_metal";
            }
            if (EnemyRigidBodyLeftForearm != null)
            {
                EnemyRigidBodyLeftForearm.tag = "dynamic_metal";
            }
            if (EnemyRigidBodyLeftHand != null)
            {
                EnemyRigidBodyLeftHand.tag = "dynamic_metal";
            }
            if (EnemyRigidBodyLeftThigh != null)
            {
                EnemyRigidBodyLeftThigh.tag = "dynamic_metal";
            }
            if (EnemyRigidBodyLeftShin != null)
            {
                EnemyRigidBodyLeftShin.tag = "dynamic_metal";
            }
            if (EnemyRigidBodyLeftFoot != null)
            {
                EnemyRigidBodyLeftFoot.tag = "dynamic_metal";
            }






            // Each listed limb gets a push of 1500 in a random direction in its own local space,
            // so the body falls apart differently every time.
            if (EnemyRigidBodyHead != null) EnemyRigidBodyHead.AddRelativeForce(Random.onUnitSphere * 1500f);


            if (EnemyRigidBodyLeftShin != null) EnemyRigidBodyLeftShin.AddRelativeForce(Random.onUnitSphere * 1500f);
            if (EnemyRigidBodyRightShin != null) EnemyRigidBodyRightShin.AddRelativeForce(Random.onUnitSphere * 1500f);

            if (EnemyRigidBodyLeftForearm != null) EnemyRigidBodyLeftForearm.AddRelativeForce(Random.onUnitSphere * 1500f);
            if (EnemyRigidBodyRightForearm != null) EnemyRigidBodyRightForearm.AddRelativeForce(Random.onUnitSphere * 1500f);

        }

    }


    //при повреждении включаем анимацию испуга, если нет свободной анимации
    private void DrawAnimation()
    {

        // Runs every frame once the enemy is wounded. Calling CrossFade toward the clip that is
        // already fading in keeps that clip playing; the call is skipped while FreeAnimateTimer
        // holds the damage clip.
        if (Health < MaxHealth)
        {
            if (FreeAnimateTimer <= 0)
            {
                _Animation.CrossFade("scared", 0.5f);
            }
        }
    }





    private void RotateEnemyToNavmeshTargetF() //поворачиваем корпус врага в сторону игрока
    {
        // The timer is decremented before turning, so a value of 1 gives about one second of
        // turning.
        if (RotateEnemyToNavmeshTargetTimer > 0)
        {
            RotateEnemyToNavmeshTargetTimer -= 1f * Time.deltaTime;

            lookPos = Player.transform.position - transform.position;
            // The height difference is flattened so the turn stays around the vertical axis. The
            // tiny non-zero y keeps the vector from being zero when the player stands at the same
            // x and z.
            lookPos.y = 0.000001f;
            look_rotation = Quaternion.LookRotation(lookPos);
            // With deltaTime 0.016 and TurnSpeed 6, t is about 0.1, so each frame covers about a
            // tenth of the remaining angle and the turn slows as it closes in.
            transform.rotation = Quaternion.Slerp(transform.rotation, look_rotation, Time.deltaTime * TurnSpeed);
        }
    }




    private void SetScared()
    {
        // The enemy reacts only when it is within 25 units and @global.PlayerShooting is above
        // zero.
        if (Distance < 25f)
        {
            if (@global.PlayerShooting > 0)
            {
                if (Scared == false)
                {
                    Scared = true;
                    _Animation.CrossFade("scared", 0.5f);
                    FreeAnimateTimer = 0.3f;
                }
                // This is refreshed on every frame the condition holds, so the enemy keeps facing
                // the player until about a second after shooting stops.
                RotateEnemyToNavmeshTargetTimer = 1f;
            }
        }
    }




    /// <summary>
    /// A hit that plays the damage clip. Health above zero is required, so hits on a dead enemy do
    /// nothing and cannot start a second death sequence.
    /// </summary>
    private void Damage(int damage)
    {
        if (Health > 0)
        {
            // Stop clears the current clip before a quick 0.1 s fade into "damage".
            // FreeAnimateTimer at 0.3 then keeps DrawAnimation from crossfading back to "scared"
            // too early.
            _Animation.Stop();
            _Animation.CrossFade("damage", 0.1f);
            FreeAnimateTimer = 0.3f;

            RotateEnemyToNavmeshTargetTimer = 1f;
            Health -= damage;
            StartCoroutine(DamageBlink());
            // Example: Health 10 and damage 15 gives -5, which is clamped to 0. The
            // blink-and-destroy coroutine starts and the next Update runs the death step.
            if (Health <= 0)
            {
                Health = 0;
                StartCoroutine(WaitAndBlink());
                InitializationDeath = true;
            }
        }

    }



    /// <summary>
    /// Follows the same Health and death path as Damage but plays no clip, sets no FreeAnimateTimer
    /// and does not turn the body.
    /// </summary>
    private void ExplosionDamage(int damage)//урон от взрыва без реакции анимацией
    {
        if (Health > 0)
        {
            Health -= damage;
            StartCoroutine(DamageBlink());
            if (Health <= 0)
            {
                Health = 0;
                StartCoroutine(WaitAndBlink());
                InitializationDeath = true;
            }
        }

    }



    /// <summary>
    /// Holds off the scared crossfade and the IK fade-in for the given number of seconds.
    /// </summary>
    private void FreeAnimation(float duration)
    {
        FreeAnimateTimer = duration;
    }



    /// <summary>
    /// The flash lasts about 0.2 s: yellow for 0.1 s, red for 0.1 s, then normal. Rapid hits start
    /// overlapping runs, and the last one to finish leaves the normal material.
    /// </summary>
    IEnumerator DamageBlink()
    {
        foreach (Renderer body in EnemyRenderers)
        {
            body.material = MaterialYellow;
        }
        yield return new WaitForSeconds(0.1f);

        foreach (Renderer body in EnemyRenderers)
        {
            body.material = MaterialRed;
        }
        yield return new WaitForSeconds(0.1f);

        foreach (Renderer body in EnemyRenderers)
        {
            body.material = MaterialNormal;
        }

    }



    /// <summary>
    /// Puts every flash renderer back on the normal material at once.
    /// </summary>
    private void EmissionHitColorNormal()
    {
        foreach (Renderer body in EnemyRenderers)
        {
            body.material = MaterialNormal;
        }
    }



    /// <summary>
    /// Puts every flash renderer on the red material at once, with no timed return.
    /// </summary>
    private void EmissionHitColorRed()
    {
        foreach (Renderer body in EnemyRenderers)
        {
            body.material = MaterialRed;
        }
    }


    /// <summary>
    /// Waits 2 s, then runs five 0.2 s hide-and-show cycles while Health stays at zero, then hides
    /// the flash renderers and destroys the object 0.1 s later, about 3.1 s after the lethal hit.
    /// </summary>
    IEnumerator WaitAndBlink()
    {
        yield return new WaitForSeconds(2f);

        for (int i = 0; i < 5; i++)
        {

            // Health is checked on each pass; if it has risen above zero, that pass neither blinks
            // nor waits, but the hide and destroy below still run.
            if (Health <= 0)
            {
                foreach (Renderer body in EnemyRenderers)
                {
                    body.enabled = false;
                }
                foreach (Renderer body in EnemyRenderersOnlyMeshRenderers)
                {
                    body.enabled = false;
                }

                yield return new WaitForSeconds(0.1f);

                foreach (Renderer body in EnemyRenderers)
                {
                    body.enabled = true;
                }
                foreach (Renderer body in EnemyRenderersOnlyMeshRenderers)
                {
                    body.enabled = true;
                }


                yield return new WaitForSeconds(0.1f);
            }
        }

        foreach (Renderer body in EnemyRenderers)
        {
            body.enabled = false;
        }

        Destroy(gameObject, 0.1f);
    }




    //таймер для настройки распределение функций во времени. чем дальше игрок, тем реже считаем дистанцию для уменьшения нагрузки
    private void DistanceToPlayer()
    {
        // Measures only while alive. Closer players are measured more often: under 10 units every
        // 0.2 s, 10 to 30 every 0.4 s, 30 or more every 1.5 s.
        if (Health > 0)
        {
            if (DistanceTimer >= 0)
            {
                DistanceTimer -= Time.deltaTime;
            }

            if (DistanceTimer < 0)
            {
                // Example: a player 12 units from the head gives Distance 12, so the next
                // measurement comes 0.4 s later.
                Distance = Vector3.Distance(EnemyHead.transform.position, PlayerDistancePoint.transform.position); //рассчитываем дистанцию от врага до игрока
                if (Distance >= 0 && Distance < 10)
                {
                    DistanceTimer = 0.2f;
                }
                if (Distance >= 10 && Distance < 30)
                {
                    DistanceTimer = 0.4f;
                }

                if (Distance >= 30)
                {
                    DistanceTimer = 1.5f;
                }
            }

        }
        else
        {
            // A dead enemy reports 9000 every frame, so the scare and IK checks cannot pass.
            Distance = 9000;
        }

    }





    /// <summary>
    /// Counts each timer down by the frame time but only while it is positive, so a timer stops
    /// near zero and does not keep falling.
    /// </summary>
    private void Timers()
    {
        if (EnemyDamagedTimer > 0)
        {
            EnemyDamagedTimer -= Time.deltaTime;
        }

        if (FreeAnimateTimer > 0)
        {
            FreeAnimateTimer -= Time.deltaTime;
        }

        if (IKPositionWeightOffTimer > 0)
        {
            IKPositionWeightOffTimer -= Time.deltaTime;
        }
    }



    //Разовый вызов после смерти. После смерти ещё 2,5 секунды.
    private void DeletionEnemy()
    {
        // DeletionTimer only counts down while Health is zero. Starting from 2.5 s, the destroy is
        // scheduled 2.5 s after death and happens 1.5 s after that.
        if (Health <= 0)
        {
            DeletionTimer -= Time.deltaTime;
            if (DeletionTimer <= 0)
            {
                if (DeletionEnemyOneshot == false)
                {
                    DeletionEnemyOneshot = true;

                    Destroy(gameObject, 1.5f);

                    if (@global.EnemiesTotalCount == 0)
                    {
                        var rnd = Random.Range(1, 101);
                    }
                }
            }
        }
    }


    /// <summary>
    /// Spawns count coins, one every 0.01 to 0.03 s; a count of zero or less spawns none.
    /// </summary>
    private IEnumerator SpawnCorCoin(int count)
    {
        for (int i = 1; i <= count; i = i + 1)
        {
            yield return new WaitForSeconds(Random.Range(0.01f, 0.03f));
            SpawnOneCoin();
        }
    }

    private void SpawnOneCoin()
    {
        // Coins appear at random points inside a sphere of radius 2 centred 2 units above the
        // body. With the body at the origin, a coin can land anywhere from y 0 to y 4.
        Instantiate(CoinPrefab, EnemyBody.transform.position + (Random.insideUnitSphere * 2) + new Vector3(0, 2, 0), Quaternion.identity);
    }

    private void SpawnHealthBonus()
    {
        // The bonus is placed straight up, 2 units above the body's position.
        Instantiate(HealthBonusPrefab, EnemyBody.transform.position + new Vector3(0, 2, 0), Quaternion.identity);
    }

    //Масштабирование при спавне с нуля. Чтобы не телепортировался
    private void EnemyStartScale()
    {
        // Growing by 4 per second, a scale starting at 0 reaches 1 in about 0.25 s; the clamp
        // stops it at exactly 1, after which the scale is no longer written.
        if (StartScale < 1)
        {
            StartScale += 4f * Time.deltaTime;
            if (StartScale > 1)
            {
                StartScale = 1;
            }
            gameObject.transform.localScale = new Vector3(StartScale, StartScale, StartScale);
        }
    }

    /// <summary>
    /// Schedules this enemy's removal half a second later.
    /// </summary>
    private void DestroyEx()
    {
        Destroy(gameObject, 0.5f);
    }

    //Звук
    private void PlaySoundEnemyDie()
    {
        // The integer Random.Range excludes its upper bound, so any index from 0 to Length - 1 can
        // be chosen.
        audioS.PlayOneShot(EnemyDieSound[Random.Range(0, EnemyDieSound.Length)]);
    }


    public float _relativeVelocity = 1f;
    private float LocalVolume = 1;


    /// <summary>
    /// Pitch is the product of three global time scales; for example, 0.5 × 1 × 1 gives 0.5. Volume
    /// is GeneralVolume scaled by 0.05, so 1 becomes 0.05, and it stays at 0 while NoSoundOnStart
    /// is above zero.
    /// </summary>
    public void SetSoundVolume()
    {
        audioS.pitch = @global.timeScaleG * @global.timeScaleF * @global.timeScaleWeapon;
        if (@global.NoSoundOnStart <= 0)
        {
            audioS.volume = @global.GeneralVolume * 0.05f;
        }
        else
        {
            audioS.volume = 0;
        }
    }
}

/*
 * Runs one flying enemy. Start scales its speed and health by global.Difficulty and adds it to the
 * global counters. FixedUpdate steers its rigidbody toward EnemyTarget with forces while the
 * engines run, and Update picks that target, ticks the timers and refreshes sound, particles,
 * animation and UI. Countdown fields shared by these steps tie physics and visuals together: above
 * all GravityOffTimer, which stalls the engines and lets gravity act. Damage, ExplosionDamage,
 * InLava or falling out of the level can bring Health to zero; that sets InitializationDeath,
 * which the next Update turns into loose physics parts and counter updates, with drops and
 * destruction 2.5 s later.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class FlyingEnemy : MonoBehaviour
{
    /////////////Определение типа врага////////////////////////////////
    public int EnemyType;
    //////////////////////////////////////////////////////////////////
    public int Health;
    /// <summary>
    /// Start scales this once by difficulty with integer halving: 20 becomes 10 on -1 and 30 on 1.
    /// PutOnCrown triples it. A third of it, rounded down, is the threshold for the damaged state
    /// and the smoke.
    /// </summary>
    public int maxHealth = 20;

    //ВИДЫ ЗАРЯДОВ/////////////////////////////////////////////////////////
    public GameObject HealthPrefab;
    public GameObject PlasmaSphereBossPrefab;
    public AudioClip BossShotSound;
    /// <summary>
    /// Seconds until the next type 16 shot; Enemy16Shooting reloads it to 1.
    /// </summary>
    private float TimerShot;
    //ВЗРЫВ/////////////////////////////////////////////////////////////////
    public GameObject ExplosionEnergyParticleSystemStack;

    private GameObject FlyEnemyMainTarget;
    private float CollectionDistance;
    /// <summary>
    /// Distance to PlayerDistancePoint, refreshed on a schedule by DistanceToPlayer. It is 9000 at
    /// spawn and after death, so every "closer than" check fails then.
    /// </summary>
    private float Distance;
    private float DistanceTimer;
    /// <summary>
    /// Distance to the current EnemyTarget. FixedUpdate reads it for the extra lift and obstacle
    /// push, and RandomAnimation for cancelling holds. It is 9000 after death.
    /// </summary>
    private float Distance2;
    private float Distance2Timer;
    private float DistanceAttack;

    private float RandomAnimationTimer;
    private int RandomAnimationR;

    public bool EnemyRandomSpeed;
    public float EnemySpeed;

    /// <summary>
    /// True from the first Update until the death setup; it gates target selection and re-enabling
    /// gravity.
    /// </summary>
    public bool life;
    /// <summary>
    /// One-shot flags: Update consumes each the first time it sees it, so the alive setup and the
    /// death setup run once each.
    /// </summary>
    private bool InitializationLife;
    private bool InitializationDeath;

    public bool EnemyPartDamage;

    /// <summary>
    /// Every renderer here is recoloured by the hit flashes and hidden by the death flicker.
    /// </summary>
    public Renderer[] EnemyRenderers;

    public Material MaterialNormal;
    public Material MaterialRed;
    public Material MaterialYellow;
    public Material MaterialGreen;

    public float initialHealthBarLength;

    public GameObject HealthBar;
    public GameObject HealthBarBG;
    public GameObject HealthBarBas;  
    private Renderer HealthBarRenderer;
    private Renderer HealthBarBGRenderer;

    public TextMeshPro HealthTextMeshPro;
    public GameObject HealthTextMeshProGO;


    /// <summary>
    /// Object FixedUpdate steers toward: PlayerDistancePoint, a crowning pad or RandomPoint, as
    /// chosen in Update.
    /// </summary>
    private GameObject EnemyTarget;
    public float FindClosestPointTimer;
    public float FindClosestCoinTimer;

    public int PriorityAttack;//происки атаки 100%
    public int PriorityRetreat;//происки отхода 100%

    public Transform _groundChecker;
    public Transform _wallChecker1;
    public Transform _wallChecker2;
    public LayerMask Ground;

    /// <summary>
    /// Cached raycast results; NavigationRays refreshes the ground flag every 0.3 s and the
    /// obstacle flag every 0.5 s, and FixedUpdate reads them in between.
    /// </summary>
    private float isGroundedTimer;
    public bool _isGrounded = true;
    private float isObstacleTimer;
    public bool _isObstacle = true;
    public float GroundDistance = 1.5f;

    public float SetDestinationTimer;
    public float SetDestinationMinDistanceRate;
    public float SetDestinationMidDistanceRate;
    public float SetDestinationMaxDistanceRate;

    private Vector3 _Speed;
    private Vector3 OldPosition;
    public float Speed;

    /// <summary>
    /// Start sets this to 4 s; the sphere collider is not resized until it runs out.
    /// </summary>
    public float InitializationTimer;
    /// <summary>
    /// 0 means chase the player or a crowning pad, 2 means fly to RandomPoint; Update recomputes it
    /// each frame while alive.
    /// </summary>
    public int MoveTo;
    public bool MoveToPepairPoint;

    public bool EnemyDamaged;
    private float EnemyDamagedTimer;

    public Animation _Animation;

    public AudioSource audioS;
    public AudioSource audioSEngine;
    public AudioClip[] EnemyDieSound;
    public AudioClip[] EnemyAttackSound;
    public AudioClip EnemyEngineStopSound;
    public AudioClip EnemyEngineStartSound;
    public AudioClip EnemyPush;

    public bool EnemyEngineStartOneShot;

    public Rigidbody rb;

    private float TimerEngineOff;
    private bool TimerEngineOffTumbler;

    public GameObject PlayerDistancePoint;
    public GameObject Player;

    /// <summary>
    /// Wander windows: while this timer or StartMoveToRandomPointTimer is positive, the enemy flies
    /// to RandomPoint instead of the player. Start gives 5–6 s, Timers opens 1–3 s windows, and any
    /// hit zeroes both.
    /// </summary>
    public float MoveToRandomPointTimer;
    public float MoveToRandomPointSetTimer;
    public float StartMoveToRandomPointTimer;
    public GameObject[] RandomPoints;
    public GameObject RandomPoint;
    public float DistanceToRandomPoint;
    public float DistanceToRandomPointTimer;

    private float TimerDetonation;
    private bool TimerDetonationTumbler;

    private float TorqueSpeed;
    private float StartSpeed;
    private float UpSpeed;

    private GameObject MainCamera;

    public GameObject CoinPrefab;
    public GameObject HealthBonusPrefab;
    public GameObject MiniMapDeathIconPrefab;

    public GameObject DamagePowerNumberPrefab;
    public GameObject TempGO;

    /// <summary>
    /// Damage summed for the floating number. SumDamageX counts Update frames down, and the number
    /// spawns when the count reaches 1.
    /// </summary>
    public int SumDamage;
    public int SumDamageX;

    private bool DeletionEnemyOneshot;

    public float DeletionTimer;

    private float StopMoveTimer;
    private float SlowMoveTimer;

    private float FreeAnimateTimer;

    /// <summary>
    /// Engine stall countdown. While it is positive, FixedUpdate applies no thrust, gravity is on,
    /// the engine effects stop and the idle clip plays. It starts at 1.2 s, and hits can set it to
    /// 3 s.
    /// </summary>
    public float GravityOffTimer;
    public ParticleSystem SparkAttackParticleSystem;
    public ParticleSystem EngineParticleSystem;
    public ParticleSystem SmokeParticleSystem;
    public ParticleSystem SparkParticleSystem1;
    private float SparkParticleSystemRate1;


    public GameObject AttackPoint;
    public GameObject AttackPoint2;
    public float AttackTimer;

    private Quaternion targetRotation;

    [Header("Меши")]
    public GameObject EnemyAnimationParent;
    public GameObject EnemyHead;
    public GameObject EnemyJaw;
    public Renderer Jet1Renderer;
    public Renderer Jet2Renderer;

    [Header("Физические части")]
    public Rigidbody EnemyRigidBodyHead;
    public Rigidbody EnemyRigidBodyJaw;
    public Rigidbody EnemyRigidBodyMainHitBox;

    [Header("Маркер")]
    public GameObject EnemyMarkerQuad;
    private Vector3 rayDirectionMarker;
    private RaycastHit hitVisionMarker;
    private float EnemySeesPlayerTimer;
    private float RayMarkerTimer;
    public LayerMask _LayerMask;
    private string GetTag;

    [Header("Коллайдеры")]
    public Collider EnemyColliderHead;
    public Collider EnemyColliderJaw;
    public Collider EnemyColliderMainHitBox;
    public SphereCollider EnemySphereCollider;     
    /// <summary>
    /// EnemySphereColliderRadius is the target radius, and EnemySphereColliderRadiusValue is the
    /// eased value actually applied. EnemySphereColliderChangeRate below counts down between
    /// resizes.
    /// </summary>
    public float EnemySphereColliderRadius;
    public float EnemySphereColliderRadiusValue;
    public float EnemySphereColliderMaxRadius;
    public float EnemySphereColliderChangeRate;
    
    public GameObject turret_target;
    public bool OneShotDelete;
    /// <summary>
    /// While this is positive, Damage and ExplosionDamage change nothing; StartingInvulnerabilityF
    /// counts it down each frame.
    /// </summary>
    public float StartingInvulnerability;

    private GameObject CrownPoint;
    public GameObject Crown;
    /// <summary>
    /// PutOnCrown sets this once; after that the enemy no longer seeks crowning pads.
    /// </summary>
    private bool Coronation;
    public GameObject CrownParticlesStack;
    private GameObject tempPS;
    public ParticleSystem CrownSpark1;
    public ParticleSystem CrownSpark2;
    public ParticleSystem CrownSpark3;
    public GameObject CrownSoundPrefab;
    public GameObject ExclamationMarkPrefab;

    private float FindClosestEnemyTimer;
    public bool EnemyGood;
    /// <summary>
    /// Starts at 180 s, and crowning pads are sought only after it runs out. Each hit-triggered
    /// engine stall sets it to 3.1 s, so seeking cannot begin until just after the 3 s stall.
    /// </summary>
    private float MoveToCoronationTimer;
    private bool MoveToCoronationOneShot;

    private GameObject MiniMapBas;
    private bool InLavaOneShot;

    private void Start()
    {
        // A child named MiniMapBas must exist: reading .gameObject from a null Find result throws.
        MiniMapBas = transform.Find("MiniMapBas").gameObject;

        // A GeneralVolume of 10 gives a volume of 0.5.
        audioS.volume = global.GeneralVolume* 0.05f;
        audioS.Play();
        audioSEngine.Play();

        HealthBarRenderer = HealthBar.GetComponent<Renderer>();
        HealthBarBGRenderer = HealthBarBG.GetComponent<Renderer>();

        initialHealthBarLength = HealthBar.transform.localScale.x;

        MainCamera = GameObject.Find("MainCamera");

        // Large starting distances make every proximity check fail until the first measurement.
        Distance = 9000f;
        Distance2 = 9000f;
        DeletionTimer = 2.5f;

        InitializationLife = true;

        if (EnemyRandomSpeed)
        {
            // Random spread of up to ±10%: an EnemySpeed of 10 becomes a value between 9 and 11.
            EnemySpeed = Random.Range(-EnemySpeed / 10f, EnemySpeed / 10f) + EnemySpeed;
        }

        // Difficulty -1 cuts speed by a quarter and 1 raises it by a quarter, after the random
        // spread: 10 becomes 7.5 or 12.5.
        if (global.Difficulty == -1)
        {
            EnemySpeed -= EnemySpeed / 4f;
        }

        if (global.Difficulty == 1)
        {
            EnemySpeed += EnemySpeed / 4f;
        }

        TimerDetonation = 110f;

        // At least one object must be tagged random_point_in_air; with none, indexing the empty
        // array throws.
        RandomPoints = GameObject.FindGameObjectsWithTag("random_point_in_air");
        RandomPoint = RandomPoints[Random.Range(0, RandomPoints.Length)];
        // The first 5–6 s after spawn are spent wandering, unless a hit cuts this short.
        StartMoveToRandomPointTimer = Random.Range(5f, 6f);

        CrownPoint = GameObject.Find("CrownPoint");
        Crown.SetActive(false);
        PlayerDistancePoint = GameObject.Find("PlayerDistancePoint");
        Player = GameObject.Find("Player");

        FlyEnemyMainTarget = GameObject.Find("FlyEnemyMainTarget");

        MoveToCoronationTimer = 180f;

        // EnemyCountMinus decrements these per-type counts again on death.
        if (EnemyType == 5)
        {
            global.CountEnemy5 += 1;
        }
        if (EnemyType == 8)
        {
            global.CountEnemy8 += 1;
        }
        if (EnemyType == 16)
        {
            global.CountEnemy16 += 1;
        }

        EnemyTarget = PlayerDistancePoint;

        // The enemy falls under gravity for 1.2 s after spawn, and then the engines take over.
        GravityOffTimer = 1.2f;
        InitializationTimer = 4f;

        _Animation["cry"].speed = 0.8f;
        _Animation["barrel"].speed = 0.8f;

        // EnemyCountMinus balances this with a decrement for every enemy type.
        global.EnemiesTotalCount +=1;

        DrawMarker();

        // Integer halving with an odd value: maxHealth 25 becomes 13 on difficulty -1 (25 - 12)
        // and 37 on 1.
        if (global.Difficulty == -1)
        {
            maxHealth -= maxHealth / 2;
        }

        if (global.Difficulty == 1)
        {
            maxHealth += maxHealth / 2;
        }

        Health = maxHealth;
    }

    /// <summary>
    /// Physics steering, active only while the engines run (GravityOffTimer spent) and Health is
    /// positive.
    /// </summary>
    private void FixedUpdate()
    {
        if (GravityOffTimer <= 0f && Health > 0)
        {
            if (EnemyTarget != null)
            {
                // Divides velocity and spin by 1.03 each physics step, a drag of about 3%. Against
                // the constant thrust below, this settles the enemy at a top speed.
                rb.velocity = rb.velocity / 1.03f;
                rb.angularVelocity = rb.angularVelocity / 1.03f;

                // Time.deltaTime here is the fixed step. With a 0.02 s step, the blend goes 0.5 of
                // the way to facing the target (0.1 for type 16), and RotateTowards then caps the
                // actual turn at 1.6 degrees per step.
                if (EnemyType != 16)
                {
                    targetRotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(EnemyTarget.transform.position - transform.position), 25 * Time.deltaTime);
                }
                else
                {
                    targetRotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(EnemyTarget.transform.position - transform.position), 5 * Time.deltaTime);
                }

                rb.MoveRotation(Quaternion.RotateTowards(transform.rotation, targetRotation, 1.6f));
                // Thrust acts along the enemy's own forward axis, so it flies where it faces, not
                // straight at the target.
                rb.AddRelativeForce(Vector3.forward * EnemySpeed, ForceMode.Force);

            }

            // Lift near the ground: 200 units of force, or 50 for type 16.
            if (_isGrounded)
            {
                if (EnemyType != 16)
                {
                    rb.AddForce(Vector3.up * 400 * 0.5f, ForceMode.Force);
                }
                else
                {
                    rb.AddForce(Vector3.up * 100 * 0.5f, ForceMode.Force);
                }

            }


            // Only farther than 7 m from the target: extra lift when low. When a forward ray hits
            // a wall, a large pitch and yaw torque plus a backward push turn the enemy away.
            if (Distance2 > 7)
            {
                if (_isGrounded)
                {
                    rb.AddForce(Vector3.up * 300 * 0.5f, ForceMode.Force);
                }

                if (_isObstacle)
                {
                    rb.AddRelativeTorque(Vector3.right * -400000f* 0.5f);
                    rb.AddRelativeTorque(Vector3.up * -400000f * 0.5f);
                    rb.AddRelativeForce(Vector3.forward * (-300) * 0.5f, ForceMode.Force);
                }
            }

        }
    }

    private void Update()
    {
        // Alive setup, run once on the first frame. The main hit box becomes a live physics body,
        // while the head and jaw stay kinematic, gravity-free and without colliders.
        if (InitializationLife)
        {
            life = true;
            InitializationLife = false;
            if (_Animation != null)
            {
                _Animation.enabled = true;
            }

            if (EnemyColliderMainHitBox != null)
            {
                EnemyColliderMainHitBox.enabled = true;
            }
            if (EnemyRigidBodyMainHitBox != null)
            {
                EnemyRigidBodyMainHitBox.useGravity = true;
            }
            if (EnemyRigidBodyMainHitBox != null)
            {
                EnemyRigidBodyMainHitBox.isKinematic = false;
            }

            if (EnemyRigidBodyHead != null)
            {
                EnemyRigidBodyHead.useGravity = false;
            }
            if (EnemyRigidBodyJaw != null)
            {
                EnemyRigidBodyJaw.useGravity = false;
            }
            if (EnemyColliderHead != null)
            {
                EnemyColliderHead.enabled = false;
            }
            if (EnemyColliderJaw != null)
            {
                EnemyColliderJaw.enabled = false;
            }

            if (EnemyRigidBodyHead != null)
            {
                EnemyRigidBodyHead.isKinematic = true;
            }
            if (EnemyRigidBodyJaw != null)
            {
                EnemyRigidBodyJaw.isKinematic = true;
            }

        }

        // Death setup, run once by the next Update after Health reaches zero. It records the kill
        // and the combo and detaches EnemyAnimationParent so it can be destroyed on its own. It
        // also swaps the main hit box for loose head and jaw bodies with gravity, switches off the
        // sphere collider and hides the crown.
        if (InitializationDeath)
        {
            SpawnMiniMapDeathIcon();
            if (MiniMapBas != null)
            {
                MiniMapBas.SetActive(false);
            }
            // The turret_target retag waits 0.5 s.
            Invoke("ChangeTargetTag", 0.5f);
            life = false;
            InitializationDeath = false;
            EnemyCountMinus();

            global.ComboCount++;
            global.ComboFillValue = 1f;
            EnemyAnimationParent.transform.parent = null;
            if (_Animation != null)
            {
                _Animation.enabled = false;
            }

            if (EnemyColliderMainHitBox != null)
            {
                EnemyColliderMainHitBox.enabled = false;
            }
            if (EnemyRigidBodyMainHitBox != null)
            {
                EnemyRigidBodyMainHitBox.useGravity = false;
            }
            if (EnemyRigidBodyMainHitBox != null)
            {
                EnemyRigidBodyMainHitBox.isKinematic = true;
            }

            if (EnemyRigidBodyHead != null)
            {
                EnemyRigidBodyHead.useGravity = true;
            }
            if (EnemyRigidBodyJaw != null)
            {
                EnemyRigidBodyJaw.useGravity = true;
            }
            if (EnemyColliderHead != null)
            {
                EnemyColliderHead.enabled = true;
            }
            if (EnemyColliderJaw != null)
            {
                EnemyColliderJaw.enabled = true;
            }
            if (EnemySphereCollider != null)
            {
                EnemySphereCollider.enabled = false;
            }

            if (EnemyRigidBodyHead != null)
            {
                EnemyRigidBodyHead.isKinematic = false;
            }
            if (EnemyRigidBodyJaw != null)
            {
                EnemyRigidBodyJaw.isKinematic = false;
            }

            if (Crown != null)
            {
                Crown.SetActive(false);
            }

            gameObject.layer = 31;
        }

        if (life)
        {
            // Below a third of maxHealth (6 of 20), both wander timers are zeroed every frame, so
            // the enemy does not wander while its health stays that low.
            if (Health >= maxHealth / 3)
            {
                EnemyDamaged = false;
            }
            else
            {
                EnemyDamaged = true;
                MoveToRandomPointTimer = 0f;
                StartMoveToRandomPointTimer = 0f;
            }

            // Chasing also needs the player alive (global.Health above zero); otherwise the enemy
            // keeps wandering.
            if (StartMoveToRandomPointTimer <= 0 && MoveToRandomPointTimer <= 0 && global.Health>0)
            {
                MoveTo = 0;
            }
            else
            {
                MoveTo = 2;
            }

            if (MoveTo == 0)
            {
                // Crown seeking needs no crown yet, the 180 s delay passed and at least one
                // artifact. The first time, an exclamation mark is parented to the head and the
                // pad search is forced to run at once.
                if (Coronation == false && MoveToCoronationTimer <= 0 && global.ArtifactCount > 0)
                {
                    if (MoveToCoronationOneShot ==false)
                    {
                        MoveToCoronationOneShot = true;
                        TempGO = Instantiate(ExclamationMarkPrefab, EnemyHead.transform.position + new Vector3(0, 2, 0), Quaternion.identity);
                        TempGO.transform.parent = EnemyHead.transform;
                        FindClosestPointTimer = 0f;
                    }

                    // FindClosestPoint resets this timer to 3 s, so the pad list is scanned at
                    // most every 3 s and the target stays unchanged in between. If no pad is
                    // found, the player is the target.
                    if (FindClosestPointTimer <= 0)
                    {
                        EnemyTarget = FindClosestPoint("crowning_pad_point");
                        if (EnemyTarget == null)
                        {
                            EnemyTarget = PlayerDistancePoint;
                        }
                    }
                }
                else
                {
                    EnemyTarget = PlayerDistancePoint;
                }
            }
            if (MoveTo == 2)
            {
                EnemyTarget = RandomPoint;
            }


        }

        // Gravity goes on during a stall only while life is true, and it goes off once the stall
        // ends with the enemy alive.
        if (GravityOffTimer > 0f || Health <= 0)
        {
            if (life)
            {
                rb.useGravity = true;
            }
        }
        else
        {
            rb.useGravity = false;
        }

        // Arms the start sound while the stall has 0.5 s or more left. The sound plays once as the
        // timer drops below 0.5 s, half a second before thrust returns; after spawn (1.2 s) that
        // is about 0.7 s in.
        if (GravityOffTimer >= 0.5f && Health > 0)
        {
            EnemyEngineStartOneShot = true;
        }

        if (EnemyEngineStartOneShot && GravityOffTimer < 0.5f)
        {
            EnemyEngineStartOneShot = false;
            audioS.PlayOneShot(EnemyEngineStartSound);
        }

        TimerDetonation -= Time.deltaTime;

        // In dev mode, releasing Left Alt kills this enemy through the normal Damage path, unless
        // it is still invulnerable.
        if (global.DevMode && Input.GetKeyUp(KeyCode.LeftAlt))
        {
            Damage(9999999);
            print("D");
        }

        // Each helper runs every frame, and those that cast rays or measure distances throttle
        // themselves with their own countdowns.
        DeletionOutsideLevel();
        GetSpeed();
        Timers();
        NavigationRays();
        DistanceToPlayer();
        DistanceToTarget();
        DeletionEnemy();
        SetSoundVolume();
        DrawHealthBar();
        ParticlesF();
        SetSoundVolume();
        AnimationF();

        SetEngineVolume();
        EnemySphereColliderEnable();
        HealthTextMeshProDraw();
        DistanceToRandomPointF();
        RandomAnimation();
        DamagePowerNumberText();
        StartingInvulnerabilityF();
        DrawMarker();

        if (EnemyType == 16)
        {
            Enemy16Shooting();
        }

    }

    private void FindTarget()
    {
        if (EnemyGood == false)
        {
            EnemyTarget = PlayerDistancePoint;
        }
        else
        {
            if (FindClosestEnemyTimer <= 0)
            {
                if (FindClosestEnemy("enemy") != null)
                {
                    EnemyTarget = FindClosestEnemy("enemy");
                }
            }
            else
            {
                FindClosestEnemyTimer -= Time.deltaTime;
            }
        }
    }

    /// <summary>
    /// Returns the object with the tag nearest to PlayerDistancePoint, not to this enemy, or null
    /// when no object has the tag. Squared distances give the same order without square roots. Each
    /// call resets FindClosestEnemyTimer to 0.3 s.
    /// </summary>
    public GameObject FindClosestEnemy(string tagS)
    {

        FindClosestEnemyTimer = 0.3f;


        GameObject[] gos;
        gos = GameObject.FindGameObjectsWithTag(tagS);
        GameObject closest = null;
        float distance = Mathf.Infinity;
        Vector3 position = PlayerDistancePoint.transform.position;
        foreach (GameObject go in gos)
        {
            Vector3 diff = go.transform.position - position;
            float curDistance = diff.sqrMagnitude;
            if (curDistance < distance)
            {
                closest = go;
                distance = curDistance; 
            }
        }
        return closest;
    }

    /// <summary>
    /// Type 16 fires once per second while the engines run. When a shot falls due during a stall,
    /// it waits and fires as soon as GravityOffTimer is spent.
    /// </summary>
    private void Enemy16Shooting()
    {
        if (TimerShot > 0)
        {
            TimerShot -= Time.deltaTime;
        }
        else
        {
            if (GravityOffTimer <= 0)
            {
                TimerShot = 1;
                Shot();
            }
        }
    }

    private void PlaySoundShot()
    {
            audioS.PlayOneShot(BossShotSound);
    }

    /// <summary>
    /// The energy effect and the plasma sphere both spawn with AttackPoint2's position and
    /// rotation; nothing is fired after death.
    /// </summary>
    private void Shot()
    {
        if (Health > 0)
        {
            PlaySoundShot();

            Instantiate(ExplosionEnergyParticleSystemStack, AttackPoint2.transform.position, AttackPoint2.transform.rotation);
            Instantiate(PlasmaSphereBossPrefab, AttackPoint2.transform.position, AttackPoint2.transform.rotation);
        }
    }

    /// <summary>
    /// Opens a 3–5 s wander window.
    /// </summary>
    public void SetMoveToRandomPointTimer()
    {
        MoveToRandomPointTimer = Random.Range(3f, 5f);

    }

    /// <summary>
    /// One-time crowning: shows the crown, triples maxHealth and refills to it (20 becomes 60), and
    /// raises speed by a third (10 becomes 13.3). It also plays the sparks and a sound prefab;
    /// later calls do nothing.
    /// </summary>
    private void PutOnCrown()
    {
        if (Coronation == false)
        {
            Coronation = true;
            Crown.SetActive(true);
            maxHealth *= 3;
            Health = maxHealth;

            EnemySpeed *= 1.33f;
            CrownSpark1.Play();
            CrownSpark2.Play();
            CrownSpark3.Play();
            Instantiate(CrownSoundPrefab, Crown.transform.position, Quaternion.identity);
        }
    }

    /// <summary>
    /// Picks the base clip each frame while alive; a stall gives idle. Otherwise, unless a random
    /// clip holds FreeAnimateTimer, it plays fly beyond 15 m from the player. Within 15 m it plays
    /// attack under 6 m and jaw_open from 6 to 15 m, but only while the player lives and never for
    /// type 16, which keeps flying.
    /// </summary>
    private void AnimationF()
    {
        if (Health > 0)
        {
            if (GravityOffTimer <= 0f)
            {
                if (FreeAnimateTimer <= 0f)
                {
                    // если дистанция атаки дальше 15м - то летим
                    if (Distance > 15)
                    {
                        _Animation.CrossFade("fly", 0.2f);
                    }
                    else
                    {
                        if (global.Health > 0 && EnemyType != 16)
                        {
                            if (Distance < 6)
                            {
                                _Animation.CrossFade("attack", 0.1f);
                            }
                            else
                            {
                                _Animation.CrossFade("jaw_open", 0.1f);
                            }
                        }

                        else
                        {
                            _Animation.CrossFade("fly", 0.1f);
                        }
                    }
                }
            }
            else
            {
                _Animation.CrossFade("idle", 0.2f);
            }
        }
    }

    /// <summary>
    /// Every 2–4 s while the engines run, it rolls 1 or 2 (integer Random.Range excludes the upper
    /// bound). 1 plays cry and holds it for 3 s; 2 plays barrel for 2 s, except on type 16, which
    /// then plays nothing. Being within 15 m of the target cancels the hold so AnimationF can
    /// switch to its close-range clips.
    /// </summary>
    private void RandomAnimation()
    {
        if (GravityOffTimer <= 0f)
        {
            if (RandomAnimationTimer <= 0)
            {
                RandomAnimationTimer = Random.Range(2, 5);
                RandomAnimationR = Random.Range(1, 3);
                if (RandomAnimationR == 1)
                {
                    _Animation.CrossFade("cry", 0.1f);
                    FreeAnimateTimer = 3;
                }
                if (RandomAnimationR == 2 && EnemyType != 16)
                {
                    _Animation.CrossFade("barrel", 0.1f);
                    FreeAnimateTimer = 2;
                }
            }
        }

        if (Distance2 < 15)
        {
            FreeAnimateTimer = 0;
        }
    }

    /// <summary>
    /// After the 4 s start delay, every 0.025 s it sizes EnemySphereCollider from the player
    /// distance. The target radius is 5% of Distance, capped at EnemySphereColliderMaxRadius, or
    /// 0.1 when WeaponSelect is 5 or EnemyGood is set. Example: at 20 m the target is 1.0, or 0.8
    /// with a cap of 0.8.
    /// </summary>
    private void EnemySphereColliderEnable()
    {
        if (Health > 0)
        {
            if (InitializationTimer <= 0f)
            {
                if (EnemySphereColliderChangeRate > 0f)
                {
                    EnemySphereColliderChangeRate -= Time.deltaTime;
                }

                if (EnemySphereColliderChangeRate <= 0f)
                {
                    EnemySphereColliderChangeRate = 0.025f;
                    // A stall zeroes the target before the on/off test on every tick, so the
                    // collider stays off for the whole stall even though the target is recomputed
                    // below.
                    if (GravityOffTimer > 0)
                    {
                        EnemySphereColliderRadius = 0f;
                    }

                    // The on/off test uses the target from the previous tick: a target of 0.1 or
                    // less disables the collider.
                    if (EnemySphereColliderRadius <= 0.1f)
                    {
                        if (EnemySphereCollider.enabled)
                        {
                            EnemySphereCollider.enabled = false;
                        }
                    }
                    else
                    {
                        if (EnemySphereCollider.enabled == false)
                        {
                            EnemySphereCollider.enabled = true;
                        }
                    }

                    EnemySphereColliderRadius = Distance * 0.05f;

                    if (EnemySphereColliderRadius > EnemySphereColliderMaxRadius)
                    {
                        EnemySphereColliderRadius = EnemySphereColliderMaxRadius;
                    }

                    if (global.WeaponSelect == 5 || EnemyGood == true)
                    {
                        EnemySphereColliderRadius = 0.1f;
                    }

                    // The applied radius eases toward the target by one frame's deltaTime per
                    // tick. At 60 fps a tick falls on every second frame, which gives about 0.5
                    // units per second.
                    if (EnemySphereColliderRadiusValue < EnemySphereColliderRadius)
                    {
                        EnemySphereColliderRadiusValue += Time.deltaTime;
                    }

                    if (EnemySphereColliderRadiusValue > EnemySphereColliderRadius)
                    {
                        EnemySphereColliderRadiusValue -= Time.deltaTime;
                    }

                    EnemySphereCollider.radius = EnemySphereColliderRadiusValue;
                }
            }
        }
    }

    /// <summary>
    /// Runs once, 2.5 s after death. It rolls for health drops, destroys the body after 0.35 s and
    /// the detached mesh after 0.32 s, and starts the coin spawner.
    /// </summary>
    private void DeletionEnemy()
    {
        if (Health <= 0)
        {
            DeletionTimer -= Time.deltaTime;
            if (DeletionTimer <= 0f)
            {

                if (!DeletionEnemyOneshot)
                {
                    DeletionEnemyOneshot = true;

                    // Health drop odds: when global.HealthTotalCount is under 2, 1 in 70, plus
                    // another 1 in 50 when the player has 5 health or less. A separate 1 in 100
                    // roll always applies, and the rolls are independent, so more than one pickup
                    // can drop.
                    if (global.HealthTotalCount < 2)
                    {
                        if (global.Health <= 5)
                        {
                            if (Random.Range(0, 50) == 0)
                            {
                                Instantiate(HealthPrefab, transform.position + (Random.insideUnitSphere * 0.2f) + new Vector3(0f, 0.5f, 0), Quaternion.identity);
                            }
                        }

                        if (Random.Range(0, 70) == 0)
                        {
                            Instantiate(HealthPrefab, transform.position + (Random.insideUnitSphere * 0.2f) + new Vector3(0f, 0.5f, 0), Quaternion.identity);
                        }


                    }

                    if (Random.Range(0, 100) == 0)
                    {
                        Instantiate(HealthPrefab, transform.position + (Random.insideUnitSphere * 0.2f) + new Vector3(0f, 0.5f, 0), Quaternion.identity);

                    }

                    // EnemyAnimationParent was unparented at death, so destroying this object does
                    // not remove it; it needs its own Destroy.
                    Destroy(gameObject, 0.35f);
                    Destroy(EnemyAnimationParent, 0.32f);

                    // Coins: 1 for type 5, 3 for types 8 and 16. The coroutine runs on this
                    // object, and its longest total wait (3 × 0.03 s) ends well before the 0.35 s
                    // destroy.
                    if (EnemyType == 5)
                    {
                        StartCoroutine(SpawnCorCoin(1));
                    }

                    if (EnemyType == 8)
                    {
                        StartCoroutine(SpawnCorCoin(3));
                    }

                    if (EnemyType == 16)
                    {
                        StartCoroutine(SpawnCorCoin(3));
                    }
                }


            }

        }
    }

    /// <summary>
    /// Spawns count coins, with a 0.01–0.03 s pause before each; a count of 3 yields three coins.
    /// </summary>
    IEnumerator SpawnCorCoin(int count)
    {
        for (int i = 1; i <= count; i++)
        {
            yield return new WaitForSeconds(Random.Range(0.01f, 0.03f));
            SpawnOneCoin();
        }

    }

    /// <summary>
    /// Coins appear within 2 m of a point 2 m above the detached mesh.
    /// </summary>
    private void SpawnOneCoin()
    {
        Instantiate(CoinPrefab, EnemyAnimationParent.transform.position + (Random.insideUnitSphere * 2f) + new Vector3(0f, 2f, 0), Quaternion.identity);
    }

    private void SpawnHealthBonus()
    {
        Instantiate(HealthBonusPrefab, EnemyAnimationParent.transform.position + new Vector3(0f, 2f, 0), Quaternion.identity);
    }

    /// <summary>
    /// Leaves a minimap marker at the head's position where the enemy died.
    /// </summary>
    private void SpawnMiniMapDeathIcon()
    {
        Instantiate(MiniMapDeathIconPrefab, EnemyHead.transform.position, Quaternion.identity);
    }

    /// <summary>
    /// Falling below y = -200 kills the enemy without the blink coroutine or a damage number; the
    /// death setup then runs on the next Update.
    /// </summary>
    private void DeletionOutsideLevel()
    {
        if (transform.position.y < -200)
        {

            if (Health > 0)
            {
                Health = 0;
                InitializationDeath = true;
            }
        }
    }

    /// <summary>
    /// Any collision clears TimerDetonation. Only type 8 plays the push sound, and only for impacts
    /// faster than 20 units per second.
    /// </summary>
    private void OnCollisionEnter(Collision info)
    {
        TimerDetonation = 0;

        if (EnemyType == 8)
        {
            if (info.relativeVelocity.magnitude > 20f)
            {
                audioS.PlayOneShot(EnemyPush);
            }
        }
    }

    private void DestroyEx()
    {
    }

    /// <summary>
    /// Delays the damage number. A hit sets SumDamageX, each Update lowers it, and at 1 the
    /// accumulated SumDamage spawns as one number and resets. After Damage (2) that is the next
    /// frame, and after ExplosionDamage (5) the fourth, so hits landing in between are summed; a
    /// new hit restarts the count.
    /// </summary>
    private void DamagePowerNumberText()
    {
        if (SumDamageX > 0)
        {
            SumDamageX--;


            if (SumDamageX == 1)
            {
                TempGO = Instantiate(DamagePowerNumberPrefab, HealthBarBas.transform.position + (Random.insideUnitSphere * 1f), transform.rotation);
                TempGO.GetComponent<DamagePowerNumber>().Value = SumDamage;
                SumDamage = 0;
            }
        }
    }

    /// <summary>
    /// Applies a hit unless the enemy is dead or still invulnerable. SumDamage counts only the
    /// health actually removed: 8 damage on 5 health leaves -3 and adds 8 + (-3) = 5. A surviving
    /// hit ends wandering, flashes the material and, unless a stall is already running, has a 1 in
    /// 20 chance of a 3 s stall. A killing hit clamps Health to 0 and starts the death sequence.
    /// </summary>
    private void Damage(int damage)
    {
        if (Health > 0)
        {
            if (StartingInvulnerability <= 0)
            {
                Health -= damage;

                if (Health <= 0)
                {
                    SumDamage = SumDamage + damage + Health;
                }
                else
                {
                    SumDamage += damage;
                }

                SumDamageX = 2;
                StartMoveToRandomPointTimer = 0f;
                MoveToRandomPointTimer = 0f;

                StartCoroutine(DamageBlink());

                EnemyDamagedTimer = Random.Range(0, 3f);

                if (GravityOffTimer <= 0f && Random.Range(0, 20) == 0 && Health > 0)
                {
                    GravityOffTimer = 3f;
                    FreeAnimateTimer = 0f;
                    MoveToCoronationTimer = 3.1f;
                    audioS.PlayOneShot(EnemyEngineStopSound);
                }

                if (Health <= 0)
                {
                    Health = 0;
                    StartCoroutine(WaitAndBlink());
                    InitializationDeath = true;
                }
            }
        }
    }

    /// <summary>
    /// Cooldown that lets ExplosionDamage land at most once every 0.1 s; Timers counts it down.
    /// </summary>
    float ExplosionDamageRate;
    /// <summary>
    /// Works like Damage with three differences: the 0.1 s cooldown gates it, the number shows
    /// after 5 frames, and a surviving hit always stalls the engines for 3 s unless a stall is
    /// already running. The cooldown is taken even when the enemy is dead or invulnerable.
    /// </summary>
    private void ExplosionDamage(int damage)
    {
        print ("damage " + damage);
        if (ExplosionDamageRate <= 0)
        {
            ExplosionDamageRate = 0.1f;
            if (Health > 0)
            {
                if (StartingInvulnerability <= 0)
                {
                    Health -= damage;

                    if (Health <= 0)
                    {
                        SumDamage = SumDamage + damage + Health;
                    }
                    else
                    {
                        SumDamage += damage;
                    }

                    SumDamageX = 5;
                    StartMoveToRandomPointTimer = 0f;
                    MoveToRandomPointTimer = 0f;

                    StartCoroutine(DamageBlink());

                    EnemyDamagedTimer = Random.Range(0, 3f);

                    if (GravityOffTimer <= 0f && Health > 0)
                    {
                        GravityOffTimer = 3f;
                        FreeAnimateTimer = 0f;
                        MoveToCoronationTimer = 3.1f;
                        audioS.PlayOneShot(EnemyEngineStopSound);
                    }

                    if (Health <= 0)
                    {
                        Health = 0;
                        StartCoroutine(WaitAndBlink());
                        InitializationDeath = true;
                    }
                }
            }
        }
    }

    private void StartingInvulnerabilityF()
    {
        if (StartingInvulnerability > 0f)
        {
            StartingInvulnerability -= Time.deltaTime;
        }
    }

    /// <summary>
    /// Adds health only when below max, then clamps to maxHealth: 18 + 5 on 20 gives 20. The green
    /// flash plays for 0.1 s even at full health. A negative amount that reaches zero runs the same
    /// death path as Damage.
    /// </summary>
    private void Repair(int repair)
    {
        if (Health > 0)
        {
            if (Health < maxHealth)
            {
                Health += repair;
            }
            EmissionHitColorGreen();
            Invoke("EmissionHitColorNormal", 0.1f);
            if (Health > maxHealth)
            {
                Health = maxHealth;
            }
            if (Health <= 0)
            {
                Health = 0;
                StartCoroutine(WaitAndBlink());
                InitializationDeath = true;
            }

        }
    }

    /// <summary>
    /// Hit flash: yellow for 0.05 s, red for 0.1 s, then MaterialNormal.
    /// </summary>
    private IEnumerator DamageBlink()
    {
        foreach (Renderer ren in EnemyRenderers)
        {
            ren.material = MaterialYellow;
        }
        yield return new WaitForSeconds(0.05f);

        foreach (Renderer ren in EnemyRenderers)
        {
            ren.material = MaterialRed;
        }
        yield return new WaitForSeconds(0.1f);

        foreach (Renderer ren in EnemyRenderers)
        {
            ren.material = MaterialNormal;
        }
    }


    private void EmissionHitColorNormal()
    {
        foreach (Renderer ren in EnemyRenderers)
        {
            ren.material = MaterialNormal;
        }
    }


    private void EmissionHitColorRed()
    {
        foreach (Renderer ren in EnemyRenderers)
        {
            ren.material = MaterialRed;
        }
    }

    private void EmissionHitColorYellow()
    {
        foreach (Renderer ren in EnemyRenderers)
        {
            ren.material = MaterialYellow;
        }
    }

    private void EmissionHitColorGreen()
    {
        foreach (Renderer ren in EnemyRenderers)
        {
            ren.material = MaterialGreen;
        }
    }


    /// <summary>
    /// Death flicker. After a random 0–0.5 s it raises the type 5 or type 8 kill flag and waits 1
    /// s. Then, while Health stays at zero, it toggles the renderers off and on five times (0.2 s
    /// each) and finally hides them. Its longest run, 2.5 s, ends before DeletionEnemy destroys the
    /// object at 2.5 + 0.35 s.
    /// </summary>
    private IEnumerator WaitAndBlink()
    {
        yield return new WaitForSeconds(Random.Range(0f, 0.5f));

        if (EnemyType == 5)
        {
            global.DrawEnemy5Kill = true;
        }

        if (EnemyType == 8)
        {
            global.DrawEnemy8Kill = true;
        }

        yield return new WaitForSeconds(1f);


        for (int i = 0; i < 5; i++)
        {
            if (Health <= 0)
            {
                foreach (Renderer ren in EnemyRenderers)
                {

                    ren.enabled = false;
                }
                yield return new WaitForSeconds(0.1f);

                foreach (Renderer ren in EnemyRenderers)
                {
                    ren.enabled = true;
                }

                yield return new WaitForSeconds(0.1f);
            }
        }

        foreach (Renderer ren in EnemyRenderers)
        {
            ren.enabled = false;
        }
    }

    /// <summary>
    /// Smoke runs while health is under a third and above zero, and sparks restart at random 0.5–2
    /// s gaps in that state. Engine particles and jet meshes are off during a stall or after death
    /// and on otherwise.
    /// </summary>
    private void ParticlesF()
    {
        // дым

        if (Health < maxHealth / 3 && Health > 0)
        {
            if (SmokeParticleSystem.isStopped)
            {
                SmokeParticleSystem.Play();

            }

            if (SparkParticleSystemRate1 <= 0f)
            {
                SparkParticleSystemRate1 = Random.Range(0.5f, 2f);
                SparkParticleSystem1.Play();
            }
        }
        else
        {
            SmokeParticleSystem.Stop();
        }

        // начало
        if (GravityOffTimer > 0f || Health <= 0)
        {
            EngineParticleSystem.Stop();

            if (Jet1Renderer != null)
            {
                if (Jet1Renderer.enabled)
                {
                    Jet1Renderer.enabled = false;
                }
            }

            if (Jet2Renderer != null)
            {
                if (Jet2Renderer.enabled)
                {
                    Jet2Renderer.enabled = false;
                }
            }
        }
        else
        {
            EngineParticleSystem.Play();

            if (Jet1Renderer != null)
            {
                if (Jet1Renderer.enabled == false)
                {
                    Jet1Renderer.enabled = true;
                }
            }

            if (Jet2Renderer != null)
            {
                if (Jet2Renderer.enabled == false)
                {
                    Jet2Renderer.enabled = true;
                }
            }
        }

        // конец

        if (SparkParticleSystemRate1 > 0f)
        {
            SparkParticleSystemRate1 -= Time.deltaTime;
        }
    }

    /// <summary>
    /// Measures the distance to PlayerDistancePoint on an adaptive schedule: every 0.1 s under 10
    /// m, every 0.3 s from 10 to 30 m and every 1.5 s beyond. At 45 m the value can be up to 1.5 s
    /// old.
    /// </summary>
    private void DistanceToPlayer()
    {
        if (Health > 0)
        {
            if (DistanceTimer >= 0f)
            {
                DistanceTimer -= Time.deltaTime;
            }

            if (DistanceTimer < 0f)
            {
                Distance = Vector3.Distance(transform.position, PlayerDistancePoint.transform.position);

                if (Distance >= 0 && Distance < 10)
                {
                    DistanceTimer = 0.1f;

                }
                if (Distance >= 10 && Distance < 30)
                {
                    DistanceTimer = 0.3f;
                }

                if (Distance >= 30)
                {
                    DistanceTimer = 1.5f;
                }
            }


        }
        else
        {
            Distance = 9000;
        }
    }

    /// <summary>
    /// While a wander window is open, it measures the distance to the current RandomPoint and then
    /// draws a new point. The distance only sets how soon the next draw happens: 0.5 s under 10 m,
    /// 1 s up to 30 m, 1.5 s beyond. Outside a window it reports 9000.
    /// </summary>
    private void DistanceToRandomPointF()
    {
        if (Health > 0 && (StartMoveToRandomPointTimer > 0 || MoveToRandomPointTimer > 0))
        {
            if (DistanceToRandomPointTimer >= 0f)
            {
                DistanceToRandomPointTimer -= Time.deltaTime;
            }

            if (DistanceToRandomPointTimer < 0f)
            {
                DistanceToRandomPoint = Vector3.Distance(transform.position, RandomPoint.transform.position);
                RandomPoint = RandomPoints[Random.Range(0, RandomPoints.Length)];
                
                if (DistanceToRandomPoint >= 0 && DistanceToRandomPoint < 10)
                {
                    DistanceToRandomPointTimer = 0.5f;

                }
                if (DistanceToRandomPoint >= 10 && DistanceToRandomPoint < 30)
                {
                    DistanceToRandomPointTimer = 1f;
                }

                if (DistanceToRandomPoint >= 30)
                {
                    DistanceToRandomPointTimer = 1.5f;
                }
            }
        }
        else
        {
            DistanceToRandomPoint = 9000;
        }
    }

    /// <summary>
    /// Same adaptive pattern as DistanceToPlayer, measured against EnemyTarget every 0.1, 0.2 or
    /// 0.5 s. EnemyTarget must be set while alive, since its transform is read.
    /// </summary>
    private void DistanceToTarget()
    {
        if (Health > 0)
        {
            if (Distance2Timer >= 0f)
            {
                Distance2Timer -= Time.deltaTime;
            }

            if (Distance2Timer < 0f)
            {
                Distance2 = Vector3.Distance(transform.position, EnemyTarget.transform.position);

                if (Distance2 >= 0 && Distance2 < 10)
                {
                    Distance2Timer = 0.1f;

                }
                if (Distance2 >= 10 && Distance2 < 30)
                {
                    Distance2Timer = 0.2f;
                }

                if (Distance2 >= 30)
                {
                    Distance2Timer = 0.5f;
                }
            }

        }  
        else
        {
            Distance2 = 9000;
        }
    }

    /// <summary>
    /// Speed from frame-to-frame displacement: moving 0.2 m in a 0.02 s frame gives 10. OldPosition
    /// starts at the origin, so the first frame's value reflects the distance from there.
    /// </summary>
    private void GetSpeed()
    {
        _Speed = (transform.position - OldPosition) / Time.deltaTime;
        OldPosition = transform.position;
        Speed = _Speed.magnitude;
    }

    /// <summary>
    /// Counts each countdown down by frame time until it reaches or just passes zero.
    /// </summary>
    private void Timers()
    {
        if (ExplosionDamageRate > 0f)
        {
            ExplosionDamageRate -= Time.deltaTime;
        }
        if (MoveToCoronationTimer > 0f)
        {
            MoveToCoronationTimer -= Time.deltaTime;
        }

        if (InitializationTimer > 0f)
        {
            InitializationTimer -= Time.deltaTime;
        }

        if (EnemyDamagedTimer > 0f)
        {
            EnemyDamagedTimer -= Time.deltaTime;
        }

        if (StopMoveTimer > 0f)
        {
            StopMoveTimer -= Time.deltaTime;
        }

        if (SlowMoveTimer > 0f)
        {
            SlowMoveTimer -= Time.deltaTime;
        }

        if (FreeAnimateTimer > 0f)
        {
            FreeAnimateTimer -= Time.deltaTime;
        }

        if (FindClosestPointTimer > 0f)
        {
            FindClosestPointTimer -= Time.deltaTime;
        }

        if (FindClosestCoinTimer > 0f)
        {
            FindClosestCoinTimer -= Time.deltaTime;
        }

        if (GravityOffTimer > 0f)
        {
            GravityOffTimer -= Time.deltaTime;
        }



        if (RandomAnimationTimer > 0)
        {
            RandomAnimationTimer -= Time.deltaTime;
        }

        if (StartMoveToRandomPointTimer > 0f)
        {
            StartMoveToRandomPointTimer -= Time.deltaTime;
        }

        if (MoveToRandomPointTimer > 0f)
        {
            MoveToRandomPointTimer -= Time.deltaTime;
        }

        if (MoveToRandomPointSetTimer > 0f)
        {
            MoveToRandomPointSetTimer -= Time.deltaTime;
        }
        // Every 6–18 s, draws a new RandomPoint and, if no wander window is open, opens one of 1–3
        // s. This is what makes a healthy enemy break off the chase now and then.
        if (MoveToRandomPointSetTimer <= 0f)
        {
            RandomPoint = RandomPoints[Random.Range(0, RandomPoints.Length)];
            MoveToRandomPointSetTimer = Random.Range(6f, 18f);

            if (MoveToRandomPointTimer <= 0f)
            {
                MoveToRandomPointTimer = Random.Range(1f, 3f);
            }
        }
    }

    /// <summary>
    /// Every 0.5 s within 30 m of the player, otherwise every 2 s, casts up to 200 m from
    /// HealthBarBas toward the main camera on _LayerMask, ignoring triggers. EnemySeesPlayerTimer
    /// becomes 0 when the first hit is tagged Player and 1 for any other hit; with no hit it keeps
    /// counting down.
    /// </summary>
    private void DrawMarker()
    {
        if (EnemySeesPlayerTimer > 0f)
        {
            EnemySeesPlayerTimer -= Time.deltaTime;
        }

        if (RayMarkerTimer > 0f)
        {
            RayMarkerTimer -= Time.deltaTime;
        }

        if (RayMarkerTimer <= 0)
        {
            if (Distance < 30)
            {
                RayMarkerTimer = 0.5f;
            }

            if (Distance >= 30)
            {
                RayMarkerTimer = 2f;
            }

            rayDirectionMarker = MainCamera.transform.position - HealthBarBas.transform.position;
            if (Physics.Raycast(HealthBarBas.transform.position, rayDirectionMarker, out hitVisionMarker, 200f, _LayerMask, QueryTriggerInteraction.Ignore))
            {
                GetTag = hitVisionMarker.collider.tag;

                if (GetTag == "Player")
                {

                    EnemySeesPlayerTimer = 0f;
                }
                else
                {
                    EnemySeesPlayerTimer = 1f;
                }
            }
        }
    }

    /// <summary>
    /// Ground check: a 1.5 m downward ray every 0.3 s. Obstacle check: a 2.5 m forward ray from
    /// each wall checker every 0.5 s, true if either hits. Both use the Ground mask and ignore
    /// triggers.
    /// </summary>
    private void NavigationRays()
    {
        if (isGroundedTimer <= 0f)
        {
            isGroundedTimer = 0.3f;
            _isGrounded = Physics.Raycast(_groundChecker.position, Vector3.down, 1.5f, Ground, QueryTriggerInteraction.Ignore);
        }
        else
        {
            isGroundedTimer -= Time.deltaTime;
        }

        if (isObstacleTimer <= 0f)
        {
            isObstacleTimer = 0.5f;
            _isObstacle = Physics.Raycast(_wallChecker1.position, transform.TransformDirection(Vector3.forward), 2.5f, Ground, QueryTriggerInteraction.Ignore) || Physics.Raycast(_wallChecker2.position, transform.TransformDirection(Vector3.forward), 2.5f, Ground, QueryTriggerInteraction.Ignore);
        }
        else
        {
            isObstacleTimer -= Time.deltaTime;
        }
    }

    /// <summary>
    /// Draws the ground and wall checker rays in the editor Scene view.
    /// </summary>
    private void OnDrawGizmos()
    {
        Gizmos.color = Color.blue;
        Gizmos.DrawRay(_groundChecker.position, Vector3.down * 2.5f);
        Gizmos.color = Color.red;
        Gizmos.DrawRay(_wallChecker1.position, transform.TransformDirection(Vector3.forward) * 2.5f);
        Gizmos.color = Color.red;
        Gizmos.DrawRay(_wallChecker2.position, transform.TransformDirection(Vector3.forward) * 2.5f);
    }

    /// <summary>
    /// Undoes the registration from Start. Only types 5, 8 and 16 touch the per-type and kill
    /// counts, while EnemiesTotalCount drops for every type, matching its increment.
    /// </summary>
    private void EnemyCountMinus()
    {
        if (EnemyType == 5)
        {
            global.CountEnemy5 -= 1;
            global.Enemy5KillCount++;
            global.TotalKillCount++;

        }
        if (EnemyType == 8)
        {
            global.CountEnemy8 -= 1;
            global.Enemy8KillCount++;
            global.TotalKillCount++;
        }
        if (EnemyType == 16)
        {
            global.CountEnemy16 -= 1;
            global.Enemy16KillCount++;
            global.TotalKillCount++;
        }

       global.EnemiesTotalCount -= 1;
    }

    private void OnDestroy()
    {
    }

    /// <summary>
    /// Called by Invoke from the death setup, 0.5 s after death.
    /// </summary>
    private void ChangeTargetTag()
    {
        if (turret_target != null)
        {
            turret_target.gameObject.tag = "dynamic_metal";
        }
    }

    private void DrawHealthBar()
    {
        if (Health > 0 && Distance < 30 && global.Health > 0)
        {

            // Turns the bar to the camera's rotation so it faces the screen.
            HealthBarBas.transform.rotation = MainCamera.transform.rotation;
            if (HealthBarRenderer.enabled == false)
            {
                HealthBarRenderer.enabled = true;
            }

            if (HealthBarBGRenderer.enabled == false)
            {
                HealthBarBGRenderer.enabled = true;
            }
        }
        else
        {
            if (HealthBarRenderer.enabled == true)
            {
                HealthBarRenderer.enabled = false;
            }
            if (HealthBarBGRenderer.enabled == true)
            {
                HealthBarBGRenderer.enabled = false;
            }
        }

        if (HealthBarRenderer.enabled == true)
        {
            HealthBarRenderer.enabled = false;
        }

        if (HealthBarBGRenderer.enabled == true)
        {
            HealthBarBGRenderer.enabled = false;
        }
    }
    /// <summary>
    /// Shows the current Health as text only while both the enemy and the player live and the
    /// player is within 30 m; Distance is 9000 after death, so the text hides then too.
    /// </summary>
    private void HealthTextMeshProDraw()
    {
        if (Health > 0 && Distance < 30 && global.Health > 0)
        {

            HealthTextMeshPro.text = "" + Health;

            if (HealthTextMeshPro.enabled == false)
            {
                HealthTextMeshPro.enabled = true;
            }
        }
        else
        {
            if (HealthTextMeshPro.enabled == true)
            {
                HealthTextMeshPro.enabled = false;
            }
        }
    }

    private void PlaySoundEnemyDie()
    {
            audioS.PlayOneShot(EnemyDieSound[Random.Range(0, EnemyDieSound.Length)]);
    }

    /// <summary>
    /// Returns the object with the tag nearest to this enemy by squared distance, or null when no
    /// object has it. Every call resets FindClosestPointTimer to 3 s, which throttles the crowning
    /// pad search in Update.
    /// </summary>
    public GameObject FindClosestPoint(string tagS)
    {

        FindClosestPointTimer = 3f;


        GameObject[] gos;
        gos = GameObject.FindGameObjectsWithTag(tagS);
        GameObject closest = null;
        float distance = Mathf.Infinity;
        Vector3 position = transform.position;
        foreach (GameObject go in gos)
        {
            Vector3 diff = go.transform.position - position;
            float curDistance = diff.sqrMagnitude;
            if (curDistance < distance)
            {
                closest = go;
                distance = curDistance;
            }
        }
        return closest;
    }

    /// <summary>
    /// Volume follows GeneralVolume × 0.05 (10 gives 0.5) and is muted while global.NoSoundOnStart
    /// is positive.
    /// </summary>
    public void SetSoundVolume()
    {
        if (audioS != null)
        {
            if (global.NoSoundOnStart <= 0f)
            {
                audioS.volume = global.GeneralVolume * 0.05f;
            }
            else
            {
                audioS.volume = 0f;
            }
        }
    }

    /// <summary>
    /// The engine sound is paused and silent while the start mute or the menu is on. Its pitch
    /// follows speed up to 8, scaled by the three global time scales: speed 4 with scales of 1
    /// gives 0.5, and from 8 up the pitch keeps its last value. The source is disabled beyond 140 m
    /// from the player.
    /// </summary>
    public void SetEngineVolume()
    {
        if (global.NoSoundOnStart <= 0f && !global.Menu)
        {
            audioSEngine.UnPause();
            audioSEngine.volume = global.GeneralVolume * 0.05f;
            if (Speed < 8f)
            {
                audioSEngine.pitch = Speed / 8f * global.timeScaleG * global.timeScaleF * global.timeScaleWeapon;
            }
        }
        else
        {
            audioSEngine.Pause();
            audioSEngine.volume = 0f;
        }

        if (Distance < 140)
        {
            if (audioSEngine.enabled == false)
            {
                audioSEngine.enabled = true;
            }
        }
        else
        {
            if (audioSEngine.enabled == true)
            {
                audioSEngine.enabled = false;
            }
        }
    }

    /// <summary>
    /// Kills once, ignoring StartingInvulnerability and skipping the damage number; the death setup
    /// and drops then follow as for any other death.
    /// </summary>
    public void InLava()
    {
        if (InLavaOneShot ==false)
        {
            InLavaOneShot = true;
            Health = 0;
            StartCoroutine(WaitAndBlink());
            InitializationDeath = true;
        }
      
    }

}

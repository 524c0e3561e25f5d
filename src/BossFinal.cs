/*
 * Runs the final boss fight. Each frame Update turns the pelvis toward the player, refreshes the
 * distance, fades the look-at IK and counts down its timers. While both the boss and the player
 * have health, it starts a random ranged attack beyond 20 units and cross-fades to the close
 * attack within 20. DamageBoss removes one Health per hit: at 1 the armour falls off and the heart
 * appears, and at 0 it updates the shared @global counters and sets InitializationDeath. The next
 * Update reads that flag once and turns the body into a tagged, gravity-driven ragdoll.
 */
using UnityEngine;
using UnityEngine.AI;

using UnityEngine.UI;
using RootMotion.FinalIK;
using TMPro;

public class BossFinal : MonoBehaviour
{
    // Диапазон поворота босса в сторону игрока
    public float RotateBossToTargetTimer;

    // Переменные для движения корпуса И головы босса в сторону игрока
    public GameObject Pelvis;
    private GameObject Player;
    private Rigidbody PlayerRB;
    /// <summary>
    /// Pelvis-to-player distance. DistanceToPlayer refreshes it on its own timer and sets it to
    /// 9000 once the player has no health. The attack choice, the IK fade and both health displays
    /// read it.
    /// </summary>
    private float Distance = 0;
    /// <summary>
    /// Seconds until the next distance measurement; a negative value means measure on this frame.
    /// </summary>
    private float DistanceTimer = 0;
    public GameObject MiniMapBas;

    // Переменные для ближней атаки
    private float Distance1NearAttack;
    private float Distance2NearAttack;


    /// <summary>
    /// Scratch values for RotateBossToTargetF: the flattened direction to the player and the
    /// rotation built from it.
    /// </summary>
    Quaternion look_rotation;
    Vector3 lookPos;
    public float TurnSpeed;

    private float FreeAnimateTimer;

    // Здоровье босса
    public int Health;
    /// <summary>
    /// Number shown above the boss during the last phase only; it changes through SubHealthInfo.
    /// </summary>
    public int SubHealth;


    // аудио клипы -----------------------------------------------
    [Header("audio")]
    public AudioSource audioS;
    public AudioSource audioSJet;
    public AudioSource audioSArmor;
    public AudioSource audioSUnscaled;
    /// <summary>
    /// Limits the weak-point hit sound to at most one play per 0.05 seconds.
    /// </summary>
    private float SoundWeakPointDamageTimer;
    public AudioClip DamageWeakPointSound;
    public AudioClip BossCrySound;
    public AudioClip BossDamageSound;
    /// <summary>
    /// Limits the damage sound to at most one play per 0.5 seconds, even when hits arrive faster.
    /// </summary>
    private float BossDamageSoundTimer;
    public AudioClip BossDeathSound;
    public AudioClip BossHandHitSound;
    public AudioClip BossHandHit2Sound;
    public AudioClip BossArmorDropSound;
    public AudioClip BossShotSound;
    public AudioClip BossStartSound;
    public AudioClip BossMechanismSound1;
    public AudioClip BossMechanismSound2;
    public AudioClip BossMechanismSound3;
    public AudioClip BossMechanismSound4;
    public AudioClip BossMechanismSound5;
    public AudioClip BossShockWaveSound;
    public AudioClip BossShockWaveUpSound;
    public AudioClip BossRoarSound;
    // -----------------------------------------------


    public int HealthFuel;


    // анимаатор
    public Animation _Animation;


    // Инверсная кинематика
    [Header("Инверсная кинематика")]
    public LookAtIK _LookAtIK;
    public GameObject _LookAtIKTarget;
    /// <summary>
    /// Copied into the IK solver each frame and then moved toward 1 or 0 at 3 units per second, so
    /// a full fade takes about a third of a second.
    /// </summary>
    public float _IKPositionWeight;
    public float IKPositionWeightOffTimer;


    // жив ли босс
    public bool life;
    /// <summary>
    /// Set by DamageBoss when Health reaches 0. Update consumes and clears it, so the ragdoll setup
    /// runs exactly once.
    /// </summary>
    private bool InitializationLife;
    private bool InitializationDeath;

    public bool EnemyPartDamage;

    public NavMeshObstacle _Obstacle;


    //Меши 
    [Header("Меши")]
    public GameObject Jet1;

    public GameObject Jet2;

    public GameObject EnemyHead;
    public GameObject EnemyBody;
    public GameObject EnemyPelvis;
    public GameObject EnemyJaw;
    public GameObject EnemyRHand;
    public GameObject EnemyLHand;
    public GameObject EnemyArmor;
    public GameObject EnemyNeck1;
    public GameObject EnemyRightShoulder;
    public GameObject EnemyRightForearm;
    public GameObject EnemySpine1;
    public GameObject EnemySpine2;
    public GameObject EnemyLeftShoulder;
    public GameObject EnemyLeftForearm;

    public Renderer[] EnemyRenderersOnlyMeshRenderers;// Рендерер тела врага
    public Renderer[] EnemyRenderers;// Рендерер тела врага


    // Физические части
    [Header("Физические части")]
    public Rigidbody EnemyRigidBodyHead;
    public Rigidbody EnemyRigidBodyBody;
    public Rigidbody EnemyRigidBodyPelvis;
    public Rigidbody EnemyRigidBodyJaw;
    public Rigidbody EnemyRigidBodyArmor;
    public Rigidbody EnemyRigidBodyNeck1;
    public Rigidbody EnemyRigidBodyRightShoulder;
    public Rigidbody EnemyRigidBodyRightForearm;
    public Rigidbody EnemyRigidBodySpine1;
    public Rigidbody EnemyRigidBodySpine2;
    public Rigidbody EnemyRigidBodyLeftShoulder;
    public Rigidbody EnemyRigidBodyLeftForearm;

    // Коллайдеры частей тела и тригера
    [Header("Коллайдеры")]
    public Collider EnemyColliderHead;
    public Collider EnemyColliderBody;
    public Collider EnemyColliderPelvis;
    public Collider EnemyColliderJaw;
    public Collider EnemyColliderArmor;
    public Collider EnemyColliderNeck1;
    public Collider EnemyColliderRightShoulder;
    public Collider EnemyColliderRightForearm;
    public Collider EnemyColliderSpine1;
    public Collider EnemyColliderSpine2;
    public Collider EnemyColliderLeftShoulder;
    public Collider EnemyColliderLeftForearm;

    private GameObject MainCamera; // Главная камера

    // Бар здоровья ----------------------
    [Header("Бар здоровья")]
    public GameObject HealthBarBas;
    public TextMeshPro HealthTextMeshPro;
    public GameObject HealthTextMeshProGO;

    // Решалки просмотра
    private GameObject PlayerDistancePoint;

    /// <summary>
    /// Set to 0.5 on each hit. While it is positive the head IK fades out, unless AttackTimer is
    /// between 1 and 2.
    /// </summary>
    private float NoLook;
    private float NoDamage;


    public GameObject Heart;
    /// <summary>
    /// Guards the armour drop so it happens only once, even though Health passes through 1 just
    /// once anyway.
    /// </summary>
    public bool OneShotArmotDrop;

    public GameObject BossPath;

    /// <summary>
    /// Seconds until the next ranged attack is picked; it counts down only while above zero.
    /// </summary>
    public float AttackTimer;
    public int RandomAttack;


    public GameObject ShotPoint1;
    public GameObject ShotPoint2;
    public GameObject ShotPoint3;

    public GameObject MagnetFinalBoss;


    public GameObject PlasmaSphereBossPrefab;
    public GameObject PlasmaSphereBossPrefab2;

    public GameObject ExplosionEnergyParticleSystemStack;


    public GameObject RocketManRocketPrefab;


    public GameObject MiniMapDeathIconPrefab;

    public ParticleSystem BossShockWaveParticleSystem;


    /// <summary>
    /// Starts all three sources silent; SetSoundVolume raises them on the first Update. The objects
    /// named "Player", "PlayerDistancePoint" and "MainCamera" must exist, or the calls that follow
    /// throw. The enemy count raised here is lowered again by DamageBoss on death.
    /// </summary>
    void Start()
    {

        audioS.volume = 0; // volume ADS
        audioSArmor.volume = 0; // volume ADS
        audioSJet.volume = 0; // volume ADS
        Player = GameObject.Find("Player"); // Игрок
        PlayerRB = Player.GetComponent<Rigidbody>();
        @global.EnemiesTotalCount = @global.EnemiesTotalCount + 1;

        // Overrides any Inspector value, so the fight always takes nine hits.
        Health = 9;
        HealthFuel = 4;

        PlayerDistancePoint = GameObject.Find("PlayerDistancePoint");

        // The head IK aims at the player's distance point, the same point used for distance
        // checks.
        _LookAtIK.solver.target = PlayerDistancePoint.transform;

        // Each named clip must exist in the Animation component, because the indexer returns null
        // for an unknown name.
        _Animation["Attack1"].speed = 0.7f;
        _Animation["Attack3"].speed = 0.7f;
        _Animation["Attack4"].speed = 0.6f;
        _Animation["Attack5"].speed = 0.7f;
        _Animation["Attack6"].speed = 0.7f;

        MainCamera = GameObject.Find("MainCamera");

        Heart.SetActive(false);

        audioS.PlayOneShot(BossStartSound);

        // The first ranged attack is picked 1 to 5 seconds after spawning.
        AttackTimer = Random.Range(1f, 5f);
    }



    /// <summary>
    /// Places an energy burst and a plasma sphere near each of the two shot points, each at a
    /// random offset within 3.5 units, then plays the shot sound.
    /// </summary>
    private void ShotEvent()
    {

        Instantiate(ExplosionEnergyParticleSystemStack, ShotPoint1.transform.position + Random.insideUnitSphere * 3.5f, ShotPoint1.transform.rotation);
        Instantiate(ExplosionEnergyParticleSystemStack, ShotPoint2.transform.position + Random.insideUnitSphere * 3.5f, ShotPoint2.transform.rotation);

        Instantiate(PlasmaSphereBossPrefab, ShotPoint1.transform.position + Random.insideUnitSphere * 3.5f, ShotPoint1.transform.rotation);
        Instantiate(PlasmaSphereBossPrefab, ShotPoint2.transform.position + Random.insideUnitSphere * 3.5f, ShotPoint2.transform.rotation);

        PlaySoundShot();
    }


    /// <summary>
    /// Scatters five randomly rotated PlasmaSphereBossPrefab2 copies and two unrotated
    /// PlasmaSphereBossPrefab copies within 25.5 units of the body, then plays the shot sound.
    /// </summary>
    private void ShotRotationEvent()
    {

        Instantiate(PlasmaSphereBossPrefab2, EnemyBody.transform.position + Random.insideUnitSphere * 25.5f, Random.rotation);
        Instantiate(PlasmaSphereBossPrefab2, EnemyBody.transform.position + Random.insideUnitSphere * 25.5f, Random.rotation);
        Instantiate(PlasmaSphereBossPrefab2, EnemyBody.transform.position + Random.insideUnitSphere * 25.5f, Random.rotation);
        Instantiate(PlasmaSphereBossPrefab2, EnemyBody.transform.position + Random.insideUnitSphere * 25.5f, Random.rotation);
        Instantiate(PlasmaSphereBossPrefab2, EnemyBody.transform.position + Random.insideUnitSphere * 25.5f, Random.rotation);

        Instantiate(PlasmaSphereBossPrefab, EnemyBody.transform.position + Random.insideUnitSphere * 25.5f, Quaternion.identity);
        Instantiate(PlasmaSphereBossPrefab, EnemyBody.transform.position + Random.insideUnitSphere * 25.5f, Quaternion.identity);
        
        PlaySoundShot();
    }


    private void RocketEvent()
    {
      
    }


    /// <summary>
    /// Invoked 0.9 seconds after the armour drops. Setting AttackTimer to 5 holds off the random
    /// picker while Attack4 cross-fades in over one second.
    /// </summary>
    private void PlayAnimDefenderHeart()
    {
        AttackTimer = 5f;
        _Animation.CrossFade("Attack4", 1f);
    }
    /// <summary>
    /// Shows the magnet object. MagnetOff hides it and runs on every attack pick and on death.
    /// </summary>
    private void MagnetOn()
    {
        MagnetFinalBoss.SetActive(true);
    }

    private void MagnetOff()
    {
        MagnetFinalBoss.SetActive(false);
    }

    /// <summary>
    /// Order matters here. Distance is refreshed before the IK and attack checks that read it, and
    /// the IK weight is handed to the solver before this frame's step, so the solver sees the
    /// previous frame's value. The death block comes last so the ragdoll starts on the frame after
    /// the killing hit.
    /// </summary>
    void Update()
    {
        if (Health > 0 && @global.Health > 0)
        {
            RotateBossToTargetF();

        }

        RotateBossToTargetTimer = 1f;



        // Developer shortcut: each release of Left Alt deals one hit.
        if (@global.DevMode && Input.GetKeyUp(KeyCode.LeftAlt))
        {
            DamageBoss();
            print("D");
        }


        // Runs every frame, so changes to the global volume, the menu state or the time scales
        // take effect at once.
        SetSoundVolume();
        SetaudioSUnscaledVolume();

        // On the first frame DistanceTimer drops below zero here, so Distance is measured before
        // anything reads it.
        DistanceToPlayer();



        DrawHealthBar();
        HealthTextMeshProDraw();

        _LookAtIK.solver.IKPositionWeight = _IKPositionWeight;


        // погашение ик
        if ((NoLook <= 0f && Distance < 35) || (AttackTimer > 1 && AttackTimer < 2))
        {
            if (_IKPositionWeight < 1f)
            {
                _IKPositionWeight = _IKPositionWeight + 3f * Time.deltaTime;
            }
        }
        else
        {
            if (_IKPositionWeight > 0f)
            {
                _IKPositionWeight = _IKPositionWeight - 3f * Time.deltaTime;
            }
        }


        if (NoLook > 0f)
        {
            NoLook = NoLook - Time.deltaTime;
        }

        if (SoundWeakPointDamageTimer > 0f)
        {
            SoundWeakPointDamageTimer = SoundWeakPointDamageTimer - Time.deltaTime;
        }

        if (BossDamageSoundTimer > 0f)
        {
            BossDamageSoundTimer = BossDamageSoundTimer - Time.deltaTime;
        }



        if (FreeAnimateTimer > 0f)
        {
            FreeAnimateTimer = FreeAnimateTimer - Time.deltaTime;
        }


        if (IKPositionWeightOffTimer > 0f)
        {
            IKPositionWeightOffTimer = IKPositionWeightOffTimer - Time.deltaTime;
        }


        if (AttackTimer > 0f)
        {
            AttackTimer = AttackTimer - Time.deltaTime;
        }







        // Атаки
        if ((@global.Health > 0 && Health > 0) && Distance > 20f)
        {
            // When the timer runs out, a new attack is picked and the wait restarts at 5 seconds;
            // attacks 3 and 4 shorten the wait to 3.
            if (AttackTimer <= 0f)
            {
               
                    // The integer Random.Range excludes its upper bound. It yields 1 to 4 while
                    // Health is above 1 and 1 to 5 at Health 1, which adds Attack4 to the pool.
                    if(Health > 1)
                {
                    RandomAttack = Random.Range(1, 5);
                }
                else
                {
                    RandomAttack = Random.Range(1, 6);
                }
                

                // Default wait; the attack 3 and 4 branches below replace it.
                AttackTimer = 5f;

                MagnetOff();


                    if (RandomAttack == 1)
                    {
                        _Animation.CrossFade("Attack1");
                    }



                if (RandomAttack == 2)
                    {
                        _Animation.CrossFade("Attack3", 0.5f);
                    }


                if (RandomAttack == 3)
                {
                    _Animation.CrossFade("Attack5", 0.5f);
                    AttackTimer = 3f;
                }


                if (RandomAttack == 4)
                {
                    _Animation.CrossFade("Attack6", 0.5f);
                    AttackTimer = 3f;
                }


                if (RandomAttack == 5)
                    {
                        _Animation.CrossFade("Attack4", 1f);
                    }




            }
        }

        // Ближняя
        if ((@global.Health > 0 && Health > 0) && Distance <= 20f)
        {
            // Within 20 units the close attack cross-fades again every frame. The ranged branch
            // needs more than 20 units and is skipped, while AttackTimer keeps running.
            _Animation.CrossFade("Attack2");
        }





        // Runs once, on the frame after Health reaches 0. It stops the magnet and the jet sound,
        // drops a minimap death icon and hides the live marker. It switches off the animation and
        // the IK so they no longer drive the bones. Then it hands every body part to physics and
        // retags it as "dynamic_metal".
        if (InitializationDeath == true)
        {

            life = false;

            InitializationDeath = false;

            MagnetOff();

            BossJetOff();

            SpawnMiniMapDeathIcon();

            // убираем бар и табло и ик
            MiniMapBas.SetActive(false);


            if (_Animation != null)
            {
                _Animation.enabled = false;
            }

            if (_Obstacle != null)
            {
                // An enabled NavMeshObstacle makes nav-mesh agents steer around the fallen body.
                _Obstacle.enabled = true;
            }
            if (_LookAtIK != null)
            {
                _LookAtIK.enabled = false;
            }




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
            if (EnemyRigidBodyJaw != null)
            {
                EnemyRigidBodyJaw.useGravity = true;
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
            if (EnemyRigidBodySpine1 != null)
            {
                EnemyRigidBodySpine1.useGravity = true;
            }
            if (EnemyRigidBodySpine2 != null)
            {
                EnemyRigidBodySpine2.useGravity = true;
            }
            if (EnemyRigidBodyLeftShoulder != null)
            {
                EnemyRigidBodyLeftShoulder.useGravity = true;
            }
            if (EnemyRigidBodyLeftForearm != null)
            {
                EnemyRigidBodyLeftForearm.useGravity = true;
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

            if (EnemyColliderJaw != null)
            {
                EnemyColliderJaw.enabled = true;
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

            if (EnemyColliderSpine1 != null)
            {
                EnemyColliderSpine1.enabled = true;
            }

            if (EnemyColliderSpine2 != null)
            {
                EnemyColliderSpine2.enabled = true;
            }

            if (EnemyColliderLeftShoulder != null)
            {
                EnemyColliderLeftShoulder.enabled = true;
            }

            if (EnemyColliderLeftForearm != null)
            {
                EnemyColliderLeftForearm.enabled = true;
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
            if (EnemyRigidBodyJaw != null)
            {
                EnemyRigidBodyJaw.isKinematic = false;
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
            if (EnemyRigidBodySpine1 != null)
            {
                EnemyRigidBodySpine1.isKinematic = false;
            }
            if (EnemyRigidBodySpine2 != null)
            {
                EnemyRigidBodySpine2.isKinematic = false;
            }
            if (EnemyRigidBodyLeftShoulder != null)
            {
                EnemyRigidBodyLeftShoulder.isKinematic = false;
            }
            if (EnemyRigidBodyLeftForearm != null)
            {
                EnemyRigidBodyLeftForearm.isKinematic = false;
            }





            if (EnemyRigidBodyBody != null)
            {
                // The new tag changes how weapons treat hits on the wreck.
                EnemyRigidBodyBody.tag = "dynamic_metal"; //меняем тэг для оружия
            }
            if (EnemyRigidBodyHead != null)
            {
                EnemyRigidBodyHead.tag = "dynamic_metal"; //меняем тэг для оружия
            }
            if (EnemyRigidBodyPelvis != null)
            {
                EnemyRigidBodyPelvis.tag = "dynamic_metal"; //меняем тэг для оружия
            }
            if (EnemyRigidBodyJaw != null)
            {
                EnemyRigidBodyJaw.tag = "dynamic_metal"; //меняем тэг для оружия
            }
            if (EnemyRigidBodyNeck1 != null)
            {
                EnemyRigidBodyNeck1.tag = "dynamic_metal"; //меняем тэг для оружия
            }
            if (EnemyRigidBodyRightShoulder != null)
            {
                EnemyRigidBodyRightShoulder.tag = "dynamic_metal"; //меняем тэг для оружия
            }
            if (EnemyRigidBodyRightForearm != null)
            {
                EnemyRigidBodyRightForearm.tag = "dynamic_metal"; //меняем тэг для оружия
            }
            if (EnemyRigidBodySpine1 != null)
            {
                EnemyRigidBodySpine1.tag = "dynamic_metal"; //меняем тэг для оружия
            }
            if (EnemyRigidBodySpine2 != null)
            {
                EnemyRigidBodySpine2.tag = "dynamic_metal"; //меняем тэг для оружия
            }
            if (EnemyRigidBodyLeftShoulder != null)
            {
                EnemyRigidBodyLeftShoulder.tag = "dynamic_metal"; //меняем тэг для оружия
            }
            if (EnemyRigidBodyLeftForearm != null)
            {
                EnemyRigidBodyLeftForearm.tag = "dynamic_metal"; //меняем тэг для оружия
            }







            // вырываем части



            EnemyRigidBodyArmor.useGravity = true;
            // The armour fields have no null checks here, so they must be assigned. Unparenting
            // the armour lets it fall on its own instead of following the ragdoll.
            EnemyColliderArmor.enabled = true;
            EnemyRigidBodyArmor.isKinematic = false;
            EnemyColliderArmor.transform.parent = null;



            // сила 
            EnemyRigidBodyHead.AddRelativeForce(Random.onUnitSphere * 1500f);
            EnemyRigidBodySpine1.AddRelativeForce(Random.onUnitSphere * 1500f);
            EnemyRigidBodyLeftForearm.AddRelativeForce(Random.onUnitSphere * 1500f);
            EnemyRigidBodyRightForearm.AddRelativeForce(Random.onUnitSphere * 1500f);


        }


    }


    /// <summary>
    /// Each call removes one hit and does nothing once Health is 0. Tracing from 9, the eighth call
    /// leaves 1 and drops the armour, and the ninth leaves 0 and kills the boss. Because death
    /// needs Health to go from 1 to 0, the kill counters rise only once.
    /// </summary>
    private void DamageBoss()
    {
        if (Health > 0)
        {


            Health = Health - 1;

            if (Health == 1)
            {
                if (OneShotArmotDrop == false)
                {
                    OneShotArmotDrop = true;
                    EnemyRigidBodyArmor.useGravity = true;
                    EnemyColliderArmor.enabled = true;
                    EnemyRigidBodyArmor.isKinematic = false;
                    EnemyColliderArmor.transform.parent = null;

                    audioSArmor.enabled = true;
                    audioSUnscaled.PlayOneShot(BossArmorDropSound);

                    AttackTimer = 5f;

                    // The call is made by name, so renaming PlayAnimDefenderHeart silently breaks
                    // this delayed call.
                    Invoke("PlayAnimDefenderHeart", 0.9f);

                    Heart.SetActive(true);
                }

            }


            NoLook = 0.5f;

            // Hits closer together than 0.5 seconds still cost Health but play no extra sound.
            if (BossDamageSoundTimer <= 0f)
            {
                BossDamageSoundTimer = 0.5f;
                PlaySoundDamage();
            }






            // смерть босса
            if (Health <= 0)
            {
                // This updates the shared combo, enemy and kill counters and the achievement flag
                // that other systems read.
                MagnetOff();

                InitializationDeath = true;

                @global.ComboCount = @global.ComboCount + 1;
                @global.ComboFillValue = 1f;

                @global.EnemiesTotalCount = @global.EnemiesTotalCount - 1;
                @global.FinalBossKillCount = @global.FinalBossKillCount + 1;// +1 врагов прикончено
                Jet1.SetActive(false);
                Jet2.SetActive(false);


                // Reaches any OffMove on components of BossPath, such as the one in
                // BossFinalAnimPathSpeed. Without a receiver nothing happens and no error is
                // raised.
                BossPath.SendMessage("OffMove", SendMessageOptions.DontRequireReceiver);





                // Cuts whatever audioS is playing so the death sound is heard alone.
                audioS.Stop();
                PlaySoundDeath();

                @global.FinalBossKillCounter = @global.FinalBossKillCounter + 1;

                Jolting();


                @global.TotalKillCount = @global.TotalKillCount + 1;

                @global.Ach5 = true;

            }

        }
    }

    /// <summary>
    /// A hit lands if either hand is within 30 units of the player's point, the player is alive and
    /// PlayerDamageRate is not positive. The global flags it raises make other systems apply
    /// damage, move the camera and play the hurt sound.
    /// </summary>
    private void NearAttack()
    {
        Distance1NearAttack = Vector3.Distance(EnemyRHand.transform.position, PlayerDistancePoint.transform.position); //рука правая ближний удар
        Distance2NearAttack = Vector3.Distance(EnemyLHand.transform.position, PlayerDistancePoint.transform.position); //рука левая ближний удар

        print("Distance1NearAttack " + Distance1NearAttack);
        print("Distance2NearAttack " + Distance2NearAttack);

        if (Distance1NearAttack < 30f || Distance2NearAttack < 30f) //рука
        {
            if (@global.Health > 0 && @global.PlayerDamageRate <= 0)
            {

                audioS.PlayOneShot(BossHandHitSound);
                audioS.PlayOneShot(BossHandHit2Sound);

                @global.InitializationDamage = true;
                @global.CameraPlayAnimationPush = true;
                @global.PlayPlayerDamageSound = true;

                // Velocity is zeroed first, so the knockback replaces the player's motion. The
                // player is thrown opposite to the boss's forward and downward.
                PlayerRB.velocity = new Vector3(0, 0, 0);
                PlayerRB.AddForce(transform.forward * -7000);
                PlayerRB.AddForce(transform.up * -3000);
            }
        }
    }



    /// <summary>
    /// Turns only the pelvis, and only around the vertical axis, because the height difference is
    /// flattened out of the direction. The Slerp eases a fixed fraction of the remaining angle each
    /// frame. For example, at TurnSpeed 2 and 60 fps it closes about 3.3 percent of the gap per
    /// frame.
    /// </summary>
    private void RotateBossToTargetF()
    {
        if (RotateBossToTargetTimer > 0f)
        {
            RotateBossToTargetTimer -= 1f * Time.deltaTime;

            lookPos = Player.transform.position - Pelvis.transform.position;


            lookPos.y = 0.000001f;
            look_rotation = Quaternion.LookRotation(lookPos);





            Pelvis.transform.rotation = Quaternion.Slerp(Pelvis.transform.rotation, look_rotation, Time.deltaTime * TurnSpeed);
        }

    }


    private void PlaySoundHandHit()
    {
        audioS.PlayOneShot(BossHandHitSound);
    }

    private void PlaySoundDamage()
    {
        audioS.PlayOneShot(BossDamageSound);
    }

    private void PlaySoundDeath()
    {
        audioS.PlayOneShot(BossDeathSound);
    }

    private void PlaySoundBossMechanism1()
    {
        audioS.PlayOneShot(BossMechanismSound1);
    }

    private void PlaySoundBossMechanism2()
    {
        audioS.PlayOneShot(BossMechanismSound2);
    }

    private void PlaySoundBossMechanism3()
    {
        audioS.PlayOneShot(BossMechanismSound3);
    }

    private void PlaySoundBossMechanism4()
    {
        audioS.PlayOneShot(BossMechanismSound4);
    }

    private void PlaySoundBossMechanism5()
    {
        audioS.PlayOneShot(BossMechanismSound5);
    }

    private void PlaySoundShot()
    {
        audioS.PlayOneShot(BossShotSound);
    }

    private void PlayBossShockWave()
    {
        audioS.PlayOneShot(BossShockWaveSound);
    }

    private void PlayBossShockWaveUp()
    {
        audioS.PlayOneShot(BossShockWaveUpSound);
    }

    private void PlayBossRoar()
    {
        audioS.PlayOneShot(BossRoarSound);
    }
    /// <summary>
    /// Uses the source that ignores time scale, and does nothing while that source is unassigned.
    /// </summary>
    private void PlaySoundDamageWeakPoint()
    {
        if (audioSUnscaled != null)
        {
            if (SoundWeakPointDamageTimer <= 0f)
            {
                SoundWeakPointDamageTimer = 0.05f;
                audioSUnscaled.PlayOneShot(DamageWeakPointSound);
            }
        }
    }

    private void BossJetOff()
    {
        audioSJet.Stop();
    }

    private void BossShockWaveParticleSystemPlay()
    {
        BossShockWaveParticleSystem.Play();
    }




    /// <summary>
    /// In the menu the pitch drops to almost zero, which freezes sound. Otherwise pitch is the
    /// product of the three global time scales, so 0.5 × 1 × 1 plays at half speed. Volume is 5
    /// percent of GeneralVolume and stays muted while NoSoundOnStart is positive.
    /// </summary>
    public void SetSoundVolume()
    {
        if (@global.Menu == true)
        {
            audioS.pitch = 0.0001f;
            audioSJet.pitch = 0.0001f;
        } else
        {
            audioS.pitch = @global.timeScaleG * @global.timeScaleF * @global.timeScaleWeapon;
            audioSJet.pitch = @global.timeScaleG * @global.timeScaleF * @global.timeScaleWeapon;
        }

        if (@global.NoSoundOnStart <= 0f)
        {
            audioS.volume = @global.GeneralVolume * 0.05f; // volume ADS
            audioSArmor.volume = @global.GeneralVolume * 0.05f; // volume ADS
            audioSJet.volume = @global.GeneralVolume * 0.05f; // volume JET
        }
        else
        {
            audioS.volume = 0f; // volume ADS
            audioSArmor.volume = 0f; // volume ADS
            audioSJet.volume = 0f; // volume JET
        }
    }


    /// <summary>
    /// Pitch is fixed at 1, so this source keeps normal speed through slow motion and menus. Only
    /// its volume follows the global setting.
    /// </summary>
    public void SetaudioSUnscaledVolume()
    {
        audioSUnscaled.pitch = 1f;

        if (@global.NoSoundOnStart <= 0f)
        {
            audioSUnscaled.volume = @global.GeneralVolume * 0.05f; // volume ADS

        }
        else
        {
            audioSUnscaled.volume = 0f; // volume ADS
        }
    }

    /// <summary>
    /// Turns the bar to match the camera so it faces the player. This happens only while both sides
    /// live and the player is within 130 units; otherwise the bar keeps its last rotation.
    /// </summary>
    private void DrawHealthBar()
    {
        if (Health > 0)
        {


            if (Distance < 130f)
            {


                if (@global.Health > 0)
                {

                    HealthBarBas.transform.rotation = MainCamera.transform.rotation;


                }
            }
        }
    }


    /// <summary>
    /// Shows SubHealth, for example 3 as "3 ", only when Health is 1, the player is alive and
    /// within 500 units, and SubHealth is not 0. Every other case hides the text.
    /// </summary>
    private void HealthTextMeshProDraw()
    {
        if (Health == 1)
        {
            if (Distance < 500f)
            {
                if (@global.Health > 0)
                {
                    if (SubHealth != 0)
                    {
                        HealthTextMeshPro.text = SubHealth + " ";
                        HealthTextMeshPro.enabled = true;
                    }
                    else
                    {
                        HealthTextMeshPro.enabled = false;
                    }
                }
                else
                {
                    HealthTextMeshPro.enabled = false;
                }
            }
            else
            {
                HealthTextMeshPro.enabled = false;
            }

        }
        else
        {
            HealthTextMeshPro.enabled = false;
        }



    }

    private void SubHealthInfo(int SubHealthI)
    {
        SubHealth = SubHealthI;
    }

    /// <summary>
    /// Sets the shared camera shake strength that the camera code reads.
    /// </summary>
    public void Jolting()
    {
        @global.CameraJoltingForce = 0.5f;
    }


    /// <summary>
    /// Re-measures once the timer goes negative. The next wait is 0.1 seconds under 10 units and
    /// 0.5 seconds at 60 units or more. From 10 up to 60 the timer stays negative, so the distance
    /// is measured every frame; at 80 units it is measured twice a second.
    /// </summary>
    private void DistanceToPlayer()
    {
        if (@global.Health > 0)
        {
            if (DistanceTimer >= 0f)
            {
                DistanceTimer = DistanceTimer - Time.deltaTime;
            }

            if (DistanceTimer < 0f)
            {
                Distance = Vector3.Distance(EnemyPelvis.transform.position, PlayerDistancePoint.transform.position);

                if (Distance >= 0f && Distance < 10f)
                {
                    DistanceTimer = 0.1f;
                }

                if (Distance >= 30f && Distance < 30f)
                {
                    DistanceTimer = 0.3f;
                }

                if (Distance >= 60f)
                {
                    DistanceTimer = 0.5f;
                }

            }
            
        }
        else
        {
            // A distance this large fails every near-range check in this class, so the IK, bars
            // and text switch off after the player dies.
            Distance = 9000f;
        }
    }



    /// <summary>
    /// The icon is a separate object placed where the body was, so it stays after the boss's own
    /// minimap marker is hidden.
    /// </summary>
    private void SpawnMiniMapDeathIcon()
    {
        Instantiate(MiniMapDeathIconPrefab, EnemyBody.transform.position, Quaternion.identity);
    }

}

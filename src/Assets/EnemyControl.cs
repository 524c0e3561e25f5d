/*
 * Runs one enemy's whole life in a Unity scene. Start finds scene objects by name or tag, applies
 * global.Difficulty to speed and health, and adds the enemy to per-type counters. Each Update then
 * picks a navigation mode through MoveTo (chase, repair or wander), limits how often NavMeshAgent
 * destinations are set, picks animations from measured Speed and Distance, and calls a long chain
 * of helpers for timers, distances, sound, particles and UI. EnemyType selects the special
 * branches: 2 collects coins and deposits them, 6 is a turret that LateUpdate aims and fires, 10
 * fires rockets, and 11 butts the player. Damage, ExplosionDamage and Repair change Health; when
 * it reaches zero, the next Update swaps the animated rig for loose physics parts, and
 * DeletionEnemy drops pickups and destroys the object seconds later. Almost all pacing uses float
 * countdowns that Time.deltaTime decrements, many of them in Timers.
 */
using UnityEngine;
using UnityEngine.AI;
using System.Collections;
using System.Collections.Generic;
using RootMotion.FinalIK;

public class EnemyControl : MonoBehaviour
{	
	/// <summary>
	/// Found by the name "Player" in Start. Its Rigidbody (PlayerRB) receives the kick and butt
	/// forces applied in DistanceToPlayer and PlayerPushEnemy11.
	/// </summary>
	private GameObject Player;
	private Rigidbody PlayerRB;
	/// <summary>
	/// Behaviour selector, compared against literal values throughout. CalculateCount counts the
	/// values 0 to 16, and types 2, 4, 6, 10 and 11 have branches of their own.
	/// </summary>
	public int EnemyType;
	/// <summary>
	/// Length of the downward ray that Grounded casts from _groundChecker. A ground hit within this
	/// length counts as standing.
	/// </summary>
	public float GroundDistance = 0.5f;
	public GameObject HealthPrefab;
	/// <summary>
	/// True from the first Update until the death switch runs. The movement, targeting and
	/// animation block in Update runs only while it is true.
	/// </summary>
	public bool life;
	/// <summary>
	/// Set in Start and cleared by the first Update, so the living-state setup of agent, IK and
	/// physics parts runs exactly once.
	/// </summary>
	private bool InitializationLife;
	/// <summary>
	/// Raised by Damage, ExplosionDamage or Repair when Health reaches zero. The next Update clears
	/// it after performing the death switch, so the switch runs once per raise.
	/// </summary>
	private bool InitializationDeath;
	/// <summary>
	/// When true, the first-Update setup leaves the part rigidbodies and colliders as they are.
	/// When false, it makes them kinematic and gravity-free and disables the colliders.
	/// </summary>
	public bool EnemyPartDamage;
	public Transform _groundChecker;
	public LayerMask Ground;
	/// <summary>
	/// Countdown between ground raycasts. Grounded casts when it is at or below zero and then waits
	/// 0.125 s.
	/// </summary>
	private float isGroundedTimer;
	private bool _isGrounded = true;
	/// <summary>
	/// Damage accumulated since the last floating number was spawned. DamagePowerNumberText shows
	/// it and resets it to zero.
	/// </summary>
	public int SumDamage;
	/// <summary>
	/// Frame countdown that delays the floating damage number; DamagePowerNumberText decrements it
	/// each frame and spawns the number when it reaches 1. Damage sets 2, so the number appears on
	/// the next frame. ExplosionDamage sets 5, so the number appears on the fourth following frame,
	/// and hits arriving before then add to the same sum.
	/// </summary>
	public int SumDamageX;
	/// <summary>
	/// Countdown until the next NavMeshAgent.SetDestination call. Update refills it from one of the
	/// three rates below, chosen by Distance.
	/// </summary>
	public float SetDestinationTimer;
	/// <summary>
	/// Refill intervals for SetDestinationTimer when the player is under 10 units away, 10 to 50
	/// units away, and 50 or more units away.
	/// </summary>
	public float SetDestinationMinDistanceRate;
	public float SetDestinationMidDistanceRate;
	public float SetDestinationMaxDistanceRate;
	private Vector3 HitV;
	private float CollectionDistance;
	/// <summary>
	/// Distance to PlayerDistancePoint (measured from AttackPoint for type 4), refreshed on the
	/// DistanceTimer cadence. Start and the dead state set it to 9000, so every "Distance &lt; n"
	/// test fails.
	/// </summary>
	private float Distance;
	private float DistanceToAttackPoint2;
	private float DistanceTimer;
	private float DistanceTarget;
	private float DistanceTargetTimer;
	GameObject MiniMapBas;
	/// <summary>
	/// Distance from AttackPoint2 to the player point. A value under 1.5 triggers a kick.
	/// </summary>
	private float DistanceAttackPoint2ToPlayer;
	/// <summary>
	/// Distance from AttackPoint to CoinAcceptorPoint4 for type 2. It is 9000 while dead or for
	/// other types.
	/// </summary>
	private float DistanceCoinAcceptor;
	private float DistanceCoinAcceptorTimer;
	/// <summary>
	/// Distance to LaserPoint for type 2. It updates only while global.WeaponSelect is 8 and
	/// otherwise keeps its last value.
	/// </summary>
	private float DistanceLaserPoint;
	private float DistanceLaserPointTimer;
	public Vector3 DefferedHitV3;
	/// <summary>
	/// Current hit points. Start sets it to maxHealth, damage clamps it at 0, and Repair clamps it
	/// at maxHealth.
	/// </summary>
	public int Health;
	/// <summary>
	/// When set, Start varies EnemySpeed by up to ±10% per enemy. EnemyRandomAcceleration does the
	/// same for EnemyAcceleration.
	/// </summary>
	public bool EnemyRandomSpeed;
	/// <summary>
	/// Base agent speed after the random and difficulty adjustments. Update writes it, or a scaled
	/// form of it, into _Agent.speed each living frame.
	/// </summary>
	public float EnemySpeed;
	public bool EnemyRandomAcceleration;
	public float EnemyAcceleration;
	/// <summary>
	/// Base health before Start applies difficulty scaling. PutOnCrown doubles it.
	/// </summary>
	public int maxHealth = 20;
	/// <summary>
	/// While above zero, the agent speed is forced to 0. Attacks, landings, jumps, turret shots and
	/// the rocket attack set it.
	/// </summary>
	private float StopMoveTimer;
	/// <summary>
	/// While this is above zero and StopMoveTimer is not, the agent runs at EnemySpeed / 1.5.
	/// </summary>
	private float SlowMoveTimer;
	/// <summary>
	/// While above zero, Update skips choosing locomotion and attack animations, so a one-off clip
	/// such as kick, landing or rocketattack can play out.
	/// </summary>
	private float FreeAnimateTimer;
	/// <summary>
	/// Scared period. Type 2 reads it to run at three times EnemySpeed and to head to a random
	/// point instead of coins.
	/// </summary>
	private float EnemyScaredTimer;
	private float LocalVolume = 1;
	/// <summary>
	/// Throttle for the weak-point damage sound: 0.05 s between plays.
	/// </summary>
	private float SoundWeakPointDamageTimer;
	/// <summary>
	/// Cooldown of 1.5 s after a kick lands, during which no new kick can start.
	/// </summary>
	private float TimerToKickPlayer;
	/// <summary>
	/// Adds Time.deltaTime on each distance check that finds AttackPoint2 close to the player. A
	/// kick fires once it passes 0.05.
	/// </summary>
	private float TimerToStartKickPlayer;
	public ParticleSystem SmokeParticleSystem;
	public ParticleSystem SparkParticleSystem1;
	public ParticleSystem SparkParticleSystem2;
	/// <summary>
	/// Countdowns to the next burst of each spark particle system while the enemy is badly damaged.
	/// </summary>
	private float SparkParticleSystemRate1;
	private float SparkParticleSystemRate2;
	public ParticleSystem HoleSmokeParticleSystem;
	public ParticleSystem HoleSparkParticleSystem;
	/// <summary>
	/// Turret parts for type 6. yawSegment turns about its local Y axis and pitchSegment about its
	/// local X axis.
	/// </summary>
	public Transform yawSegment;
	public Transform pitchSegment;
	private string GetTag;
	/// <summary>
	/// Maximum turn rates in degrees per second. Turret clamps each frame's step to speed ×
	/// Time.deltaTime.
	/// </summary>
	public float yawSpeed = 30.0f;
	public float pitchSpeed = 30.0f;
	/// <summary>
	/// Largest angle in degrees each segment may turn from its rest rotation. A value of 0 disables
	/// that axis, and values outside 0 to 360 remove the limit.
	/// </summary>
	public float yawLimit = 90.0f;
	public float pitchLimit = 90.0f;
	/// <summary>
	/// Countdown between turret shots, refilled to 0.4 s after each shot.
	/// </summary>
	private float ShootingRate;
	/// <summary>
	/// Shots fired in the current burst. The fifth shot resets it and starts a 3 s
	/// ShootingRatePause.
	/// </summary>
	private float ShootingCount;
	private float ShootingRatePause;
	/// <summary>
	/// Set to 0.1 s when the barrel ray hits the player. Firing needs it above zero, so shooting
	/// stops shortly after the barrel leaves the player.
	/// </summary>
	private float MachineGunQueue;
	public Transform PlasmaSpherePrefab;
	public GameObject RocketManRocketPrefab;
	public GameObject RocketLaunchSoundPrefab;
	public float _relativeVelocity = 1.0f;
	/// <summary>
	/// World-space aim point for the turret, written by Target from TurentTargetPoint.
	/// </summary>
	public Vector3 target;
	public GameObject TurentTargetPoint;
	/// <summary>
	/// Refreshed to 0.25 s whenever the vision ray reaches the player. Turret aims only while it is
	/// above zero.
	/// </summary>
	private float TurretVisionTimer;
	/// <summary>
	/// Interval of 0.2 s between vision raycasts. This is shorter than the 0.25 s vision window, so
	/// a player seen on each cast stays tracked without a gap.
	/// </summary>
	private float RayVisionTimer;
	private float MainRaysTimer;
	/// <summary>
	/// Delay before the turret may act: 6 s after Start and 1.5 s after each counted explosion hit.
	/// </summary>
	private float TurretStartShootingTimer;
	private float DistanceHit;
	/// <summary>
	/// Muzzle effects played on each turret shot.
	/// </summary>
	public ParticleSystem TurretFlashParticleSystem;
	public ParticleSystem TurretFlashParticleSystem2;
	public Light TurretLight;
	/// <summary>
	/// Turret light intensity. Each shot sets it to 3 and Timers decays it by 20 per second;
	/// SetLight copies it to TurretLight.
	/// </summary>
	public float TurretLightIntensity;
	/// <summary>
	/// Rest local rotations captured in Start. Turret measures the yaw and pitch limits from these.
	/// </summary>
	Quaternion yawSegmentStartRotation;
	Quaternion pitchSegmentStartRotation;
	Vector3 rayDirection;
	Vector3 fwd;
	/// <summary>
	/// Layers hit by the turret vision, barrel and marker raycasts.
	/// </summary>
	public LayerMask _LayerMask;
	public GameObject StartVisionPoint;
	public GameObject ShotStartPoint;
	
	[Header("Меши")]
	public GameObject EnemyMeshRoot;
	public GameObject EnemyHead;
	public GameObject EnemyTurretBody;
	public GameObject EnemyTurretBarrel;
	public GameObject EnemyBody;
	public GameObject EnemyBody2;
	public GameObject EnemyPelvis;
	public GameObject EnemyTank;
	public GameObject EnemyLastBone;
	public GameObject EnemyNeck1;
	public GameObject EnemyJaw;
	public GameObject EnemyRightShoulder;
	public GameObject EnemyRightForearm;
	public GameObject EnemyRightHand;
	public GameObject EnemyRightHand2;
	public GameObject EnemyRightThigh;
	public GameObject EnemyRightShin;
	public GameObject EnemyRightFoot;
	public GameObject EnemyLeftShoulder;
	public GameObject EnemyLeftForearm;
	public GameObject EnemyLeftHand;
	public GameObject EnemyLeftHand2;
	public GameObject EnemyLeftThigh;
	public GameObject EnemyLeftShin;
	public GameObject EnemyLeftFoot;
	public GameObject EnemyWheel1;
	
	/// <summary>
	/// Renderers hidden and shown during the death blink along with EnemyRenderers, but left
	/// enabled after it.
	/// </summary>
	public Renderer[] EnemyRenderersOnlyMeshRenderers;
	/// <summary>
	/// Renderers whose material is swapped for damage and repair flashes. They are hidden when the
	/// death blink ends.
	/// </summary>
	public Renderer[] EnemyRenderers;
	
	
	[Header("Физические части")]
	public Rigidbody EnemyRigidBodyHead;
	public Rigidbody EnemyRigidBodyTurretBody;
	public Rigidbody EnemyRigidBodyTurretBarrel;
	public Rigidbody EnemyRigidBodyBody;
	public Rigidbody EnemyRigidBodyBody2;
	public Rigidbody EnemyRigidBodyPelvis;
	public Rigidbody EnemyRigidBodyTank;
	public Rigidbody EnemyRigidBodyLastBone;
	public Rigidbody EnemyRigidBodyNeck1;
	public Rigidbody EnemyRigidBodyJaw;
	public Rigidbody EnemyRigidBodyRightShoulder;
	public Rigidbody EnemyRigidBodyRightForearm;
	public Rigidbody EnemyRigidBodyRightHand;
	public Rigidbody EnemyRigidBodyRightHand2;
	public Rigidbody EnemyRigidBodyRightThigh;
	public Rigidbody EnemyRigidBodyRightShin;
	public Rigidbody EnemyRigidBodyRightFoot;
	public Rigidbody EnemyRigidBodyLeftShoulder;
	public Rigidbody EnemyRigidBodyLeftForearm;
	public Rigidbody EnemyRigidBodyLeftHand;
	public Rigidbody EnemyRigidBodyLeftHand2;
	public Rigidbody EnemyRigidBodyLeftThigh;
	public Rigidbody EnemyRigidBodyLeftShin;
	public Rigidbody EnemyRigidBodyLeftFoot;
	
	
	[Header("Коллайдеры")]
	public Collider EnemyColliderHead;
	public Collider EnemyColliderTurretBody;
	public Collider EnemyColliderTurretBarrel;
	public Collider EnemyColliderBody;
	public Collider EnemyColliderBody2;
	public Collider EnemyColliderPelvis;
	public Collider EnemyColliderTank;
	public Collider EnemyColliderLastBone;
	public Collider EnemyColliderNeck1;
	public Collider EnemyColliderJaw;
	public Collider EnemyColliderRightShoulder;
	public Collider EnemyColliderRightForearm;
	public Collider EnemyColliderRightHand;
	public Collider EnemyColliderRightHand2;
	public Collider EnemyColliderRightThigh;
	public Collider EnemyColliderRightShin;
	public Collider EnemyColliderRightFoot;
	public Collider EnemyColliderLeftShoulder;
	public Collider EnemyColliderLeftForearm;
	public Collider EnemyColliderLeftHand;
	public Collider EnemyColliderLeftHand2;
	public Collider EnemyColliderLeftThigh;
	public Collider EnemyColliderLeftShin;
	public Collider EnemyColliderLeftFoot;
	public Collider EnemyColliderMainHitBox;
	
	[Header("Аудио")]
	public AudioSource audioS;
	/// <summary>
	/// Source with its pitch held at 1, used for the weak-point damage sound.
	/// </summary>
	public AudioSource audioSUnscaled;
	public AudioClip[] EnemyDieSound;
	public AudioClip[] EnemyKickSound;
	public AudioClip[] EnemyBleatSound;
	/// <summary>
	/// Bleat cooldown of 3 s between bleats.
	/// </summary>
	private float BleatTimer;
	public AudioClip PlasmaShootSound;
	public AudioClip AlarmShootSound;
	public AudioClip DamageWeakPointSound;
	/// <summary>
	/// Wheel rolling sound, enabled only near the player.
	/// </summary>
	public AudioSource audioSWheel;
	[Header("Навигация")]
	public Animation _Animation;
	/// <summary>
	/// Random choice between "attack" and "attack2" for types 3, 7 and 10.
	/// </summary>
	private int RandomAttackAnim;
	public NavMeshAgent _Agent;
	/// <summary>
	/// Base agent stopping distance. Wandering uses four times this value, and type 10 uses a tenth
	/// of it when heading to a crowning pad or repair point.
	/// </summary>
	public float _StoppingDistance;
	/// <summary>
	/// Enabled at death in place of the agent and disabled while alive.
	/// </summary>
	public NavMeshObstacle _Obstacle;
	
	
	[Header("Инверсная кинематика")]
    public GrounderIK _GrounderIK;
    public GrounderQuadruped _GrounderQuadruped;
    public LimbIK _LimbIKLeftLeg;
    public LimbIK _LimbIKRightLeg;
    public LimbIK _LimbIKLeftArm;
    public LimbIK _LimbIKRightArm;
    public LookAtIK _LookAtIK;
    public GameObject _LookAtIKTarget;
    /// <summary>
    /// Current look-at IK weight. It ramps toward 1 at 2 per second, or toward 0 at 5 per second
    /// while IKPositionWeightOffTimer runs.
    /// </summary>
    public float _IKPositionWeight;
    /// <summary>
    /// While above zero, the look-at weight falls. ExplosionDamage sets it to 0.5 s for type 4.
    /// </summary>
    public float IKPositionWeightOffTimer;
	
	/// <summary>
	/// Per-frame velocity derived from the position change, and the position it was measured from.
	/// </summary>
	Vector3 _Speed;
	Vector3 OldPosition;
	
	[Header("Скорость")]
	public float Speed;
	

	/// <summary>
	/// Scene marker objects found by name in Start. PlayerPredictionMotionPoint is the first
	/// navigation target, PlayerDistancePoint is the point that distances and look-at use, and
	/// NavMeshPoint is the chase target.
	/// </summary>
	private GameObject PlayerPredictionMotionPoint;
	private GameObject PlayerDistancePoint;
	public GameObject NavMeshPoint;
	GameObject MainCamera;
	private Transform controller;
	/// <summary>
	/// Navigation mode chosen each living frame. 0 chases or pursues type-specific goals, 1 heads
	/// to the nearest repair point, and 2 wanders to RandomPoint.
	/// </summary>
	private int MoveTo;
	/// <summary>
	/// True when Health is below maxHealth/3 or RepairDone is false. It selects MoveTo 1 once
	/// EnemyDamagedTimer runs out.
	/// </summary>
	private bool EnemyDamaged;
	/// <summary>
	/// Random delay of 0 to 3 s after each hit before a damaged enemy switches to repairing.
	/// </summary>
	private float EnemyDamagedTimer;
	/// <summary>
	/// Remaining length of the current wander. While it is above zero, MoveTo is 2.
	/// </summary>
	private float MoveToRandomPointTimer;
	/// <summary>
	/// Countdown, decremented in Timers, to the next wander decision. It is refilled to 20 to 30 s.
	/// </summary>
	private float MoveToRandomPointSetTimer;
	/// <summary>
	/// Wander time at spawn; Start replaces an inspector value of 0 with 3 to 6 s. Closeness to the
	/// player, damage, or a low type count clears it.
	/// </summary>
	public float StartMoveToRandomPointTimer;
	/// <summary>
	/// All objects tagged random_point, from which RandomPoint is repicked.
	/// </summary>
	private GameObject[] RandomPoints;
	private GameObject RandomPoint;
	private bool MoveToPepairPoint;
	/// <summary>
	/// Distance to RandomPoint while wandering, and 9000 otherwise.
	/// </summary>
	private float DistanceToRandomPoint;
	private float DistanceToRandomPointTimer;
	private float PlayerPushTimer;
	/// <summary>
	/// Cooldown of 0.5 s between butts by type 11.
	/// </summary>
	private float Butting;
	/// <summary>
	/// Makes type 11 pause and turn toward its target every 5 s.
	/// </summary>
	private float Enemy11StopMoveTimer;
	/// <summary>
	/// One-shot request for a 0.5 s turn toward EnemyNavmeshTarget. RotateEnemyToNavmeshTargetF
	/// consumes it.
	/// </summary>
	private bool RotateEnemyToNavmeshTarget;
	/// <summary>
	/// Random 1 to 10 s interval after which a nearly stationary enemy turns toward its target on
	/// its own.
	/// </summary>
	private float RandomRotateEnemyToNavmeshTargetTimer;
	/// <summary>
	/// Remaining time of the current turn. While it is above zero, the agent's own rotation is
	/// disabled.
	/// </summary>
	private float RotateEnemyToNavmeshTargetTimer;
	private float RotateEnemyToNavmeshTargetSpeed;
	/// <summary>
	/// Scratch values for the turn toward the target.
	/// </summary>
	private Quaternion look_rotation;
	private Vector3 lookPos;
	/// <summary>
	/// Object whose position is passed to SetDestination. The MoveTo branches, the turn logic and
	/// type 2's coin logic reassign it.
	/// </summary>
	public GameObject EnemyNavmeshTarget;
	public GameObject LaserPoint;
	
	
	[Header("Удаление!")]
	private float DeletionTimer;
	public GameObject DamagePowerNumberPrefab;
	private GameObject TempGO;
	public GameObject CoinPrefab;
	public GameObject HealthBonusPrefab;
	public GameObject MiniMapDeathIconPrefab;
	Vector3 newPosition;
	/// <summary>
	/// Ensures the drop-and-destroy step in DeletionEnemy runs once.
	/// </summary>
	bool DeletionEnemyOneshot;
	
	
	
	[Header("Материалы")]
	public Material MaterialNormal;
	public Material MaterialRed;
	public Material MaterialYellow;
	public Material MaterialGreen;
	
	
	
	[Header("Бар здоровья")]
	public float initialHealthBarLength;
    public GameObject HealthBar;
    public GameObject HealthBarBG;
    public GameObject HealthBarBas;
	private Renderer HealthBarRenderer;
    private Renderer HealthBarBGRenderer;
	
	[Header("Маркер")]
	public GameObject EnemyMarkerQuad;
	Vector3 rayDirectionMarker;
	/// <summary>
	/// Results of the marker and turret vision raycasts.
	/// </summary>
	RaycastHit hitVisionMarker;
	RaycastHit hitVision;
	/// <summary>
	/// Set to 0 when the marker ray reaches an object tagged Player and to 1 when it hits anything
	/// else, then counted down. Type 10 fires rockets only while it is at or below zero.
	/// </summary>
	private float EnemySeesPlayerTimer;
	/// <summary>
	/// Interval between marker raycasts: 0.5 s within 30 units, 2 s farther away.
	/// </summary>
	private float RayMarkerTimer;
	
	
	
	public TMPro.TextMeshPro CoinsTextMeshPro;
	public TMPro.TextMeshPro HealthTextMeshPro;
	public GameObject HealthTextMeshProGO;
	
	[Header(" ")]
	private float FindClosestPointTimer;
	private float FindClosestCoinTimer;
	private int PriorityAttack = new int();
    private int PriorityRetreat = new int();
	/// <summary>
	/// Set false when Health falls to maxHealth/3 or lower. It becomes true again at full health or
	/// on any damaging hit, and while false the enemy counts as damaged.
	/// </summary>
	private bool RepairDone = true;
	/// <summary>
	/// Countdown to type 10's rocket shot. It starts at a random 0 to 6 s and is refilled to 5 s
	/// after each shot.
	/// </summary>
	public float RangedAttackTimer;
	/// <summary>
	/// Distance to the player at which locomotion stops and attack animations play.
	/// </summary>
	public float AttackDistance;
	private float AttackTimer;
	/// <summary>
	/// Minimum time between attack clip choices for types 3, 7 and 10.
	/// </summary>
	public float AttackRate;
	/// <summary>
	/// How long the agent stays stopped after an attack frame. Start turns an inspector value of 0
	/// into 0.5 s.
	/// </summary>
	public float StopMoveTime;
	/// <summary>
	/// AttackPoint is where type 4's player distance and type 2's coin acceptor distance are
	/// measured from. AttackPoint2 is the kick point.
	/// </summary>
	public GameObject AttackPoint;
	public GameObject AttackPoint2;
	GameObject CoinAcceptorPoint1;
	GameObject CoinAcceptorPoint4;
	/// <summary>
	/// Interval of 0.15 s between coins dropped at the acceptor.
	/// </summary>
	private float SpawnCoinForCoinAcceptorRate;
	/// <summary>
	/// Coins that type 2 carries. CoinPlus caps the count at MaxEnemy2Coins.
	/// </summary>
	public int Enemy2Coins;
	public int MaxEnemy2Coins;
	public GameObject CoinForAcceptorPrefab;
	/// <summary>
	/// True while type 2 is unloading coins at the acceptor. It freezes that enemy's target choice
	/// until the coins run out or it is hit.
	/// </summary>
	private bool Enemy2DropCoinProcess;
	public GameObject Enemy2CoinSpawnPoint;
	/// <summary>
	/// Sphere collider whose radius grows with the distance to the player, scaled by
	/// EnemySphereColliderFactor and capped at EnemySphereColliderMaxRadius.
	/// </summary>
	public SphereCollider EnemySphereCollider;
	public float EnemySphereColliderRadius;
	public float EnemySphereColliderMaxRadius;
	/// <summary>
	/// Countdown between radius updates, refilled to 0.025 s.
	/// </summary>
	public float EnemySphereColliderChangeRate;
	public float EnemySphereColliderFactor;
	/// <summary>
	/// Object retagged "dynamic_metal" 0.5 s after death.
	/// </summary>
	public GameObject turret_target;
	/// <summary>
	/// Enabled for type 2 while it has room for more coins, is alive and is not scared.
	/// </summary>
	public GameObject CoinCollector;
	public bool OneShotDelete;
	/// <summary>
	/// Seconds after spawn during which Damage and ExplosionDamage are ignored.
	/// </summary>
	public float StartingInvulnerability;
	/// <summary>
	/// Seconds after spawn during which type 10 holds its rockets.
	/// </summary>
	public float StartingNoAttack;
	/// <summary>
	/// Current uniform scale, which EnemyStartScale grows from 0.2 to 1.
	/// </summary>
	public float StartScale;
	private GameObject CrownPoint;
	public GameObject Crown;
	/// <summary>
	/// Set by PutOnCrown. It blocks further coronation trips and crownings.
	/// </summary>
	private bool Coronation;
	public GameObject CrownParticlesStack;
	GameObject tempPS;
	public ParticleSystem CrownSpark1;
	public ParticleSystem CrownSpark2;
	public ParticleSystem CrownSpark3;
	public GameObject CrownSoundPrefab;
	public GameObject ExclamationMarkPrefab;
	public GameObject ExclamationMarkPoint;
	/// <summary>
	/// Countdown until the enemy heads for a crowning pad. It only counts down while
	/// global.ArtifactCount is above zero.
	/// </summary>
	private float MoveToCoronationTimer;
	/// <summary>
	/// Ensures the exclamation mark spawns once per coronation trip; damage can rearm it.
	/// </summary>
	private bool MoveToCoronationOneShot;
	/// <summary>
	/// Receives an "Off" message at death.
	/// </summary>
	public GameObject WeakPointObject;
	/// <summary>
	/// Spawn point of type 10's rocket and launch sound.
	/// </summary>
	public GameObject RocketPoint5;
	/// <summary>
	/// Throttle of 0.1 s between explosion hits that count.
	/// </summary>
	private float ExplosionDamageRate;
	
	
	
	void Start()
    {	
		// Needs a child named "MiniMapBas", which is hidden at death.
		MiniMapBas = transform.Find("MiniMapBas").gameObject;
	
		Player = GameObject.Find("Player");
		// Needs a scene object named "Player" that carries a Rigidbody.
		PlayerRB = Player.GetComponent<Rigidbody>();
		
		// Turret setup: store the rest rotations for the aim limits, aim at the player's distance
		// point, and delay shooting by 6 s, which LateUpdate checks.
		if(EnemyType==6)
		{
			yawSegmentStartRotation = yawSegment.localRotation;
			pitchSegmentStartRotation = pitchSegment.localRotation;
			TurentTargetPoint = GameObject.Find("PlayerDistancePoint");
			TurretStartShootingTimer = 6;
		}
		
		// Random.Range(0, n) with ints yields 0 to n−1, so any point may be picked. The scene
		// needs at least one object tagged random_point.
		RandomPoints = GameObject.FindGameObjectsWithTag("random_point");
		RandomPoint = RandomPoints[Random.Range(0, RandomPoints.Length)];
		
		// An inspector value of 0 means unset, so a spawn wander of 3 to 6 s is rolled instead.
		if(StartMoveToRandomPointTimer==0)
		{
			StartMoveToRandomPointTimer = Random.Range(3f, 6f);
		}
		
		CrownPoint = GameObject.Find("CrownPoint");
		// The crown stays hidden until PutOnCrown.
		Crown.SetActive(false);
		
		if(StopMoveTime==0)
		{
			StopMoveTime = 0.5f;
		}
		
		HealthBarRenderer = HealthBar.GetComponent<Renderer>();
		HealthBarBGRenderer = HealthBarBG.GetComponent<Renderer>();
		// The bar's original X scale is stored in initialHealthBarLength.
		initialHealthBarLength = HealthBar.transform.localScale.x;
		PlayerDistancePoint = GameObject.Find("PlayerDistancePoint");
		PlayerPredictionMotionPoint = GameObject.Find("PlayerPredictionMotionPoint");
		NavMeshPoint = GameObject.Find("NavMeshPoint");
		LaserPoint = GameObject.Find("LaserPoint");
		
		// Random delay of 1 to 30 s before the first coronation trip. Type 11 gets 900000 s, which
		// in practice keeps it from making one.
		MoveToCoronationTimer = Random.Range(1f, 30f);
		if(EnemyType==11)
		{
			MoveToCoronationTimer = 900000;
		}
		
		// Camera that the health bar faces and the marker ray aims at.
		MainCamera = GameObject.Find("MainCamera");
		controller = transform;
		// Distance starts at the 9000 sentinel. Update's decisions run before DistanceToPlayer in
		// the same frame, so the first frame behaves as if the player were far away.
		Distance = 9000;
		// Time between death and the drop-and-destroy step.
		DeletionTimer = 2.5f;
		InitializationLife = true;
		
		// Spread of ±10%: EnemySpeed 10 becomes Random.Range(−1, 1) + 10, anywhere from 9 to 11.
		if(EnemyRandomSpeed){EnemySpeed = Random.Range(-EnemySpeed/10, EnemySpeed/10)+EnemySpeed;}
		
		// Difficulty −1 removes a third of the speed and difficulty 1 adds a third, so 12 becomes
		// 8 or 16.
		if(global.Difficulty==-1)
		{
			EnemySpeed = EnemySpeed - EnemySpeed/3;
		}
		if(global.Difficulty==1)
		{
			EnemySpeed = EnemySpeed + EnemySpeed/3;
		}
		
		if(EnemyRandomAcceleration){EnemyAcceleration = Random.Range(-EnemyAcceleration/10, EnemyAcceleration/10)+EnemyAcceleration;}
		// Acceleration is applied to the agent only here.
		_Agent.acceleration = EnemyAcceleration;
		
		// First navigation target, kept until a MoveTo branch replaces it.
		EnemyNavmeshTarget = PlayerPredictionMotionPoint;
		
		// Animation clip speeds. The clips named here must exist on _Animation.
		if(EnemyType==4 || EnemyType==4)
		{
			_Animation["damage"].speed = 0.75f;
		}
		_Animation["attack"].speed = 0.8f;
		_Animation["jump"].speed = 0.5f;
		_Animation["idle"].speed = 0.9f;
		_Animation["landing"].speed = 0.5f;
		
		// CalculateCount raises the per-type counter that EnemyCountMinus lowers at death.
		CalculateCount();
		
		CoinAcceptorPoint1 = GameObject.Find("CoinAcceptorPoint1");
		CoinAcceptorPoint4 = GameObject.Find("CoinAcceptorPoint4");
		
		RotateEnemyToNavmeshTargetSpeed = 4;
		
		// Type 2 stays out of the total enemy count, matching the same exclusion in
		// EnemyCountMinus.
		if(EnemyType!=2)
		{
			global.EnemiesTotalCount = global.EnemiesTotalCount + 1;
		}
		// Spawns at a fifth of full size. EnemyStartScale grows it by 4 per second, reaching 1
		// after 0.2 s.
		StartScale = 0.2f;
		gameObject.transform.localScale = new Vector3(StartScale, StartScale, StartScale);
		
		EnemyMarkerQuad.SetActive(false);
		// Staggers type 10's first rocket by 0 to 6 s.
		RangedAttackTimer = Random.Range(0f, 6f);
		
		// Integer halving: maxHealth 20 becomes 10 on difficulty −1 and 30 on difficulty 1, while
		// 25 becomes 13 or 37.
		if(global.Difficulty==-1)
		{
			maxHealth = maxHealth - maxHealth/2;
		}
		if(global.Difficulty==1)
		{
			maxHealth = maxHealth + maxHealth/2;
		}
		Health = maxHealth;
	}
	
	
	
    /// <summary>
    /// Per-frame driver. It runs the one-time life and death switches first, then the living
    /// decision block, then helpers that run in any state, and ends with the spawn scale.
    /// </summary>
    void Update()
    {		
				// First Update after Start: turn on animation, navigation and IK, and turn off the
				// obstacle so that agent and obstacle are not active together.
				if(InitializationLife)
				{
					life = true;
					InitializationLife = false;
					
					if(_Animation!=null)
					{
						_Animation.enabled = true;
					}
					if(_Agent!=null)
					{
						_Agent.enabled = true;
					}
					if(_Obstacle!=null)
					{
						_Obstacle.enabled = false;
					}
					if(_GrounderIK!=null)
					{
						_GrounderIK.enabled = true;
					}
					if(_GrounderQuadruped!=null)
					{
						_GrounderQuadruped.enabled = true;
					}
					if(_LookAtIK!=null)
					{
						_LookAtIK.enabled = true;
					}
					if(_LimbIKLeftLeg!=null)
					{
						_LimbIKLeftLeg.enabled = true;
					}
					if(_LimbIKRightLeg!=null)
					{
						_LimbIKRightLeg.enabled = true;
					}
					if(_LimbIKLeftArm!=null)
					{
						_LimbIKLeftArm.enabled = true;
					}
					if(_LimbIKRightArm!=null)
					{
						_LimbIKRightArm.enabled = true;
					}
					
					// Unless parts take damage individually, each part rigidbody is made
					// gravity-free and kinematic so the animation moves it. Part colliders are
					// disabled so that hits land on EnemyColliderMainHitBox alone.
					if(!EnemyPartDamage)
					{
						if(EnemyRigidBodyBody!=null)
						{
							EnemyRigidBodyBody.useGravity = false;
						}
						if(EnemyRigidBodyBody2!=null)
						{
							EnemyRigidBodyBody2.useGravity = false;
						}
						if(EnemyRigidBodyHead!=null)
						{
							EnemyRigidBodyHead.useGravity = false;
						}
						if(EnemyRigidBodyTurretBody!=null)
						{
							EnemyRigidBodyTurretBody.useGravity = false;
						}
						if(EnemyRigidBodyTurretBarrel!=null)
						{
							EnemyRigidBodyTurretBarrel.useGravity = false;
						}
						if(EnemyRigidBodyPelvis!=null)
						{
							EnemyRigidBodyPelvis.useGravity = false;
						}
						if(EnemyRigidBodyTank!=null)
						{
							EnemyRigidBodyTank.useGravity = false;
						}
						if(EnemyRigidBodyLastBone!=null)
						{
							EnemyRigidBodyLastBone.useGravity = false;
						}
						if(EnemyRigidBodyNeck1!=null)
						{
							EnemyRigidBodyNeck1.useGravity = false;
						}
						if(EnemyRigidBodyJaw!=null)
						{
							EnemyRigidBodyJaw.useGravity = false;
						}
						if(EnemyRigidBodyRightShoulder!=null)
						{
							EnemyRigidBodyRightShoulder.useGravity = false;
						}
						if(EnemyRigidBodyRightForearm!=null)
						{
							EnemyRigidBodyRightForearm.useGravity = false;
						}
						if(EnemyRigidBodyRightHand!=null)
						{
							EnemyRigidBodyRightHand.useGravity = false;
						}
						if(EnemyRigidBodyRightHand2!=null)
						{
							EnemyRigidBodyRightHand2.useGravity = false;
						}
						if(EnemyRigidBodyRightThigh!=null)
						{
							EnemyRigidBodyRightThigh.useGravity = false;
						}
						if(EnemyRigidBodyRightShin!=null)
						{
							EnemyRigidBodyRightShin.useGravity = false;
						}
						if(EnemyRigidBodyRightFoot!=null)
						{
							EnemyRigidBodyRightFoot.useGravity = false;
						}
						if(EnemyRigidBodyLeftShoulder!=null)
						{
							EnemyRigidBodyLeftShoulder.useGravity = false;
						}
						if(EnemyRigidBodyLeftForearm!=null)
						{
							EnemyRigidBodyLeftForearm.useGravity = false;
						}
						if(EnemyRigidBodyLeftHand!=null)
						{
							EnemyRigidBodyLeftHand.useGravity = false;
						}
						if(EnemyRigidBodyLeftHand2!=null)
						{
							EnemyRigidBodyLeftHand2.useGravity = false;
						}
						if(EnemyRigidBodyLeftThigh!=null)
						{
							EnemyRigidBodyLeftThigh.useGravity = false;
						}
						if(EnemyRigidBodyLeftShin!=null)
						{
							EnemyRigidBodyLeftShin.useGravity = false;
						}
						if(EnemyRigidBodyLeftFoot!=null)
						{
							EnemyRigidBodyLeftFoot.useGravity = false;
						}
						
						
						
						if(EnemyColliderBody!=null)
						{
							EnemyColliderBody.enabled = false;
						}
						if(EnemyColliderBody2!=null)
						{
							EnemyColliderBody2.enabled = false;
						}
						if(EnemyColliderHead!=null)
						{
							EnemyColliderHead.enabled = false;
						}
						if(EnemyColliderTurretBody!=null)
						{
							EnemyColliderTurretBody.enabled = false;
						}
						if(EnemyColliderTurretBarrel!=null)
						{
							EnemyColliderTurretBarrel.enabled = false;
						}
						if(EnemyColliderPelvis!=null)
						{
							EnemyColliderPelvis.enabled = false;
						}
						if(EnemyColliderTank!=null)
						{
							EnemyColliderTank.enabled = false;
						}
						if(EnemyColliderLastBone!=null)
						{
							EnemyColliderLastBone.enabled = false;
						}
						if(EnemyColliderNeck1!=null)
						{
							EnemyColliderNeck1.enabled = false;
						}
						if(EnemyColliderJaw!=null)
						{
							EnemyColliderJaw.enabled = false;
						}
						if(EnemyColliderRightShoulder!=null)
						{
							EnemyColliderRightShoulder.enabled = false;
						}
						if(EnemyColliderRightForearm!=null)
						{
							EnemyColliderRightForearm.enabled = false;
						}
						if(EnemyColliderRightHand!=null)
						{
							EnemyColliderRightHand.enabled = false;
						}
						if(EnemyColliderRightHand2!=null)
						{
							EnemyColliderRightHand2.enabled = false;
						}
						if(EnemyColliderRightThigh!=null)
						{
							EnemyColliderRightThigh.enabled = false;
						}
						if(EnemyColliderRightShin!=null)
						{
							EnemyColliderRightShin.enabled = false;
						}
						if(EnemyColliderRightFoot!=null)
						{
							EnemyColliderRightFoot.enabled = false;
						}
						if(EnemyColliderLeftShoulder!=null)
						{
							EnemyColliderLeftShoulder.enabled = false;
						}
						if(EnemyColliderLeftForearm!=null)
						{
							EnemyColliderLeftForearm.enabled = false;
						}
						if(EnemyColliderLeftHand!=null)
						{
							EnemyColliderLeftHand.enabled = false;
						}
						if(EnemyColliderLeftHand2!=null)
						{
							EnemyColliderLeftHand2.enabled = false;
						}
						if(EnemyColliderLeftThigh!=null)
						{
							EnemyColliderLeftThigh.enabled = false;
						}
						if(EnemyColliderLeftShin!=null)
						{
							EnemyColliderLeftShin.enabled = false;
						}
						if(EnemyColliderLeftFoot!=null)
						{
							EnemyColliderLeftFoot.enabled = false;
						}
						if(EnemyColliderMainHitBox!=null)
						{
							EnemyColliderMainHitBox.enabled = true;
						}
						
						if(EnemyRigidBodyBody!=null)
						{
							EnemyRigidBodyBody.isKinematic = true;
						}
						if(EnemyRigidBodyBody2!=null)
						{
							EnemyRigidBodyBody2.isKinematic = true;
						}
						if(EnemyRigidBodyHead!=null)
						{
							EnemyRigidBodyHead.isKinematic = true;
						}
						if(EnemyRigidBodyTurretBody!=null)
						{
							EnemyRigidBodyTurretBody.isKinematic = true;
						}
						if(EnemyRigidBodyTurretBarrel!=null)
						{
							EnemyRigidBodyTurretBarrel.isKinematic = true;
						}
						if(EnemyRigidBodyPelvis!=null)
						{
							EnemyRigidBodyPelvis.isKinematic = true;
						}
						if(EnemyRigidBodyTank!=null)
						{
							EnemyRigidBodyTank.isKinematic = true;
						}
						if(EnemyRigidBodyLastBone!=null)
						{
							EnemyRigidBodyLastBone.isKinematic = true;
						}
						if(EnemyRigidBodyNeck1!=null)
						{
							EnemyRigidBodyNeck1.isKinematic = true;
						}
						if(EnemyRigidBodyJaw!=null)
						{
							EnemyRigidBodyJaw.isKinematic = true;
						}
						if(EnemyRigidBodyRightShoulder!=null)
						{
							EnemyRigidBodyRightShoulder.isKinematic = true;
						}
						if(EnemyRigidBodyRightForearm!=null)
						{
							EnemyRigidBodyRightForearm.isKinematic = true;
						}
						if(EnemyRigidBodyRightHand!=null)
						{
							EnemyRigidBodyRightHand.isKinematic = true;
						}
						if(EnemyRigidBodyRightHand2!=null)
						{
							EnemyRigidBodyRightHand2.isKinematic = true;
						}
						if(EnemyRigidBodyRightThigh!=null)
						{
							EnemyRigidBodyRightThigh.isKinematic = true;
						}
						if(EnemyRigidBodyRightShin!=null)
						{
							EnemyRigidBodyRightShin.isKinematic = true;
						}
						if(EnemyRigidBodyRightFoot!=null)
						{
							EnemyRigidBodyRightFoot.isKinematic = true;
						}
						if(EnemyRigidBodyLeftShoulder!=null)
						{
							EnemyRigidBodyLeftShoulder.isKinematic = true;
						}
						if(EnemyRigidBodyLeftForearm!=null)
						{
							EnemyRigidBodyLeftForearm.isKinematic = true;
						}
						if(EnemyRigidBodyLeftHand!=null)
						{
							EnemyRigidBodyLeftHand.isKinematic = true;
						}
						if(EnemyRigidBodyLeftHand2!=null)
						{
							EnemyRigidBodyLeftHand2.isKinematic = true;
						}
						if(EnemyRigidBodyLeftThigh!=null)
						{
							EnemyRigidBodyLeftThigh.isKinematic = true;
						}
						if(EnemyRigidBodyLeftShin!=null)
						{
							EnemyRigidBodyLeftShin.isKinematic = true;
						}
						if(EnemyRigidBodyLeftFoot!=null)
						{
							EnemyRigidBodyLeftFoot.isKinematic = true;
						}
					}
				}
				
				
				// Death switch, run once per InitializationDeath. It spawns the minimap death
				// icon, updates counters and the combo, and turns the enemy into a ragdoll.
				if(InitializationDeath)
				{
					SpawnMiniMapDeathIcon();
					
					// The target tag changes half a second later rather than immediately.
					Invoke("ChangeTargetTag", 0.5f);
					if(WeakPointObject!=null)
					{
						WeakPointObject.SendMessage("Off", SendMessageOptions.DontRequireReceiver);
					}	
					
					life = false;
					InitializationDeath = false;
					if(MiniMapBas!=null)
					{
						MiniMapBas.SetActive(false);
					}
					
					// Lowers this type's counters and feeds the combo meter, which is refilled to
					// 1 and told to play its sound.
					EnemyCountMinus();
					global.ComboCount++;
					global.ComboFillValue = 1;
					global.ComboPlaySound = true;
					PlaySoundEnemyDie();
					
					// Reverse of the life setup: animation, agent and IK stop, and the obstacle
					// takes the agent's place.
					if(_Animation!=null)
					{
						_Animation.enabled = false;
					}
					if(_Agent!=null)
					{
						_Agent.enabled = false;
					}
					if(_Obstacle!=null)
					{
						_Obstacle.enabled = true;
					}
					if(_GrounderIK!=null)
					{
						_GrounderIK.enabled = false;
					}
					if(_GrounderQuadruped!=null)
					{
						_GrounderQuadruped.enabled = false;
					}
					if(_LookAtIK!=null)
					{
						_LookAtIK.enabled = false;
					}
					if(_LimbIKLeftLeg!=null)
					{
						_LimbIKLeftLeg.enabled = false;
					}
					if(_LimbIKRightLeg!=null)
					{
						_LimbIKRightLeg.enabled = false;
					}
					if(_LimbIKLeftArm!=null)
					{
						_LimbIKLeftArm.enabled = false;
					}
					if(_LimbIKRightArm!=null)
					{
						_LimbIKRightArm.enabled = false;
					}
					
						// The parts fall under gravity from here on.
						if(EnemyRigidBodyBody!=null)
						{
							EnemyRigidBodyBody.useGravity = true;
						}
						if(EnemyRigidBodyBody2!=null)
						{
							EnemyRigidBodyBody2.useGravity = true;
						}
						if(EnemyRigidBodyHead!=null)
						{
							EnemyRigidBodyHead.useGravity = true;
						}
						if(EnemyRigidBodyTurretBody!=null)
						{
							EnemyRigidBodyTurretBody.useGravity = true;
						}
						if(EnemyRigidBodyTurretBarrel!=null)
						{
							EnemyRigidBodyTurretBarrel.useGravity = true;
						}
						if(EnemyRigidBodyPelvis!=null)
						{
							EnemyRigidBodyPelvis.useGravity = true;
						}
						if(EnemyRigidBodyTank!=null)
						{
							EnemyRigidBodyTank.useGravity = true;
						}
						if(EnemyRigidBodyLastBone!=null)
						{
							EnemyRigidBodyLastBone.useGravity = true;
						}
						if(EnemyRigidBodyNeck1!=null)
						{
							EnemyRigidBodyNeck1.useGravity = true;
						}
						if(EnemyRigidBodyJaw!=null)
						{
							EnemyRigidBodyJaw.useGravity = true;
						}
						if(EnemyRigidBodyRightShoulder!=null)
						{
							EnemyRigidBodyRightShoulder.useGravity = true;
						}
						if(EnemyRigidBodyRightForearm!=null)
						{
							EnemyRigidBodyRightForearm.useGravity = true;
						}
						if(EnemyRigidBodyRightHand!=null)
						{
							EnemyRigidBodyRightHand.useGravity = true;
						}
						if(EnemyRigidBodyRightHand2!=null)
						{
							EnemyRigidBodyRightHand2.useGravity = true;
						}
						if(EnemyRigidBodyRightThigh!=null)
						{
							EnemyRigidBodyRightThigh.useGravity = true;
						}
						if(EnemyRigidBodyRightShin!=null)
						{
							EnemyRigidBodyRightShin.useGravity = true;
						}
						if(EnemyRigidBodyRightFoot!=null)
						{
							EnemyRigidBodyRightFoot.useGravity = true;
						}
						if(EnemyRigidBodyLeftShoulder!=null)
						{
							EnemyRigidBodyLeftShoulder.useGravity = true;
						}
						if(EnemyRigidBodyLeftForearm!=null)
						{
							EnemyRigidBodyLeftForearm.useGravity = true;
						}
						if(EnemyRigidBodyLeftHand!=null)
						{
							EnemyRigidBodyLeftHand.useGravity = true;
						}
						if(EnemyRigidBodyLeftHand2!=null)
						{
							EnemyRigidBodyLeftHand2.useGravity = true;
						}
						if(EnemyRigidBodyLeftThigh!=null)
						{
							EnemyRigidBodyLeftThigh.useGravity = true;
						}
						if(EnemyRigidBodyLeftShin!=null)
						{
							EnemyRigidBodyLeftShin.useGravity = true;
						}
						if(EnemyRigidBodyLeftFoot!=null)
						{
							EnemyRigidBodyLeftFoot.useGravity = true;
						}
						

						
	
						// Part colliders replace the main hit box, and the distance-based sphere
						// collider is switched off.
						if(EnemyColliderBody!=null)
						{
							EnemyColliderBody.enabled = true;
						}
						if(EnemyColliderBody2!=null)
						{
							EnemyColliderBody2.enabled = true;
						}
						if(EnemyColliderHead!=null)
						{
							EnemyColliderHead.enabled = true;
						}
						if(EnemyColliderTurretBody!=null)
						{
							EnemyColliderTurretBody.enabled = true;
						}
						if(EnemyColliderTurretBarrel!=null)
						{
							EnemyColliderTurretBarrel.enabled = true;
						}
						if(EnemyColliderPelvis!=null)
						{
							EnemyColliderPelvis.enabled = true;
						}
						if(EnemyColliderTank!=null)
						{
							EnemyColliderTank.enabled = true;
						}
						if(EnemyColliderLastBone!=null)
						{
							EnemyColliderLastBone.enabled = true;
						}
						if(EnemyColliderNeck1!=null)
						{
							EnemyColliderNeck1.enabled = true;
						}
						if(EnemyColliderJaw!=null)
						{
							EnemyColliderJaw.enabled = true;
						}
						if(EnemyColliderRightShoulder!=null)
						{
							EnemyColliderRightShoulder.enabled = true;
						}
						if(EnemyColliderRightForearm!=null)
						{
							EnemyColliderRightForearm.enabled = true;
						}
						if(EnemyColliderRightHand!=null)
						{
							EnemyColliderRightHand.enabled = true;
						}
						if(EnemyColliderRightHand2!=null)
						{
							EnemyColliderRightHand2.enabled = true;
						}
						if(EnemyColliderRightThigh!=null)
						{
							EnemyColliderRightThigh.enabled = true;
						}
						if(EnemyColliderRightShin!=null)
						{
							EnemyColliderRightShin.enabled = true;
						}
						if(EnemyColliderRightFoot!=null)
						{
							EnemyColliderRightFoot.enabled = true;
						}
						if(EnemyColliderLeftShoulder!=null)
						{
							EnemyColliderLeftShoulder.enabled = true;
						}
						if(EnemyColliderLeftForearm!=null)
						{
							EnemyColliderLeftForearm.enabled = true;
						}
						if(EnemyColliderLeftHand!=null)
						{
							EnemyColliderLeftHand.enabled = true;
						}
						if(EnemyColliderLeftHand2!=null)
						{
							EnemyColliderLeftHand2.enabled = true;
						}
						if(EnemyColliderLeftThigh!=null)
						{
							EnemyColliderLeftThigh.enabled = true;
						}
						if(EnemyColliderLeftShin!=null)
						{
							EnemyColliderLeftShin.enabled = true;
						}
						if(EnemyColliderLeftFoot!=null)
						{
							EnemyColliderLeftFoot.enabled = true;
						}
						if(EnemyColliderMainHitBox!=null)
						{
							EnemyColliderMainHitBox.enabled = false;
						}
						
						if(EnemySphereCollider!=null)
						{
							EnemySphereCollider.enabled = false;
						}
						
						// Clearing isKinematic hands the parts to the physics engine, so they
						// collapse and can be pushed.
						if(EnemyRigidBodyBody!=null)
						{
							EnemyRigidBodyBody.isKinematic = false;
						}
						if(EnemyRigidBodyBody2!=null)
						{
							EnemyRigidBodyBody2.isKinematic = false;
						}
						if(EnemyRigidBodyHead!=null)
						{
							EnemyRigidBodyHead.isKinematic = false;
						}
						if(EnemyRigidBodyTurretBody!=null)
						{
							EnemyRigidBodyTurretBody.isKinematic = false;
						}
						if(EnemyRigidBodyTurretBarrel!=null)
						{
							EnemyRigidBodyTurretBarrel.isKinematic = false;
						}
						if(EnemyRigidBodyPelvis!=null)
						{
							EnemyRigidBodyPelvis.isKinematic = false;
						}
						if(EnemyRigidBodyTank!=null)
						{
							EnemyRigidBodyTank.isKinematic = false;
						}
						if(EnemyRigidBodyLastBone!=null)
						{
							EnemyRigidBodyLastBone.isKinematic = false;
						}
						if(EnemyRigidBodyNeck1!=null)
						{
							EnemyRigidBodyNeck1.isKinematic = false;
						}
						if(EnemyRigidBodyJaw!=null)
						{
							EnemyRigidBodyJaw.isKinematic = false;
						}
						if(EnemyRigidBodyRightShoulder!=null)
						{
							EnemyRigidBodyRightShoulder.isKinematic = false;
						}
						if(EnemyRigidBodyRightForearm!=null)
						{
							EnemyRigidBodyRightForearm.isKinematic = false;
						}
						if(EnemyRigidBodyRightHand!=null)
						{
							EnemyRigidBodyRightHand.isKinematic = false;
						}
						if(EnemyRigidBodyRightHand2!=null)
						{
							EnemyRigidBodyRightHand2.isKinematic = false;
						}
						if(EnemyRigidBodyRightThigh!=null)
						{
							EnemyRigidBodyRightThigh.isKinematic = false;
						}
						if(EnemyRigidBodyRightShin!=null)
						{
							EnemyRigidBodyRightShin.isKinematic = false;
						}
						if(EnemyRigidBodyRightFoot!=null)
						{
							EnemyRigidBodyRightFoot.isKinematic = false;
						}
						if(EnemyRigidBodyLeftShoulder!=null)
						{
							EnemyRigidBodyLeftShoulder.isKinematic = false;
						}
						if(EnemyRigidBodyLeftForearm!=null)
						{
							EnemyRigidBodyLeftForearm.isKinematic = false;
						}
						if(EnemyRigidBodyLeftHand!=null)
						{
							EnemyRigidBodyLeftHand.isKinematic = false;
						}
						if(EnemyRigidBodyLeftHand2!=null)
						{
							EnemyRigidBodyLeftHand2.isKinematic = false;
						}
						if(EnemyRigidBodyLeftThigh!=null)
						{
							EnemyRigidBodyLeftThigh.isKinematic = false;
						}
						if(EnemyRigidBodyLeftShin!=null)
						{
							EnemyRigidBodyLeftShin.isKinematic = false;
						}
						if(EnemyRigidBodyLeftFoot!=null)
						{
							EnemyRigidBodyLeftFoot.isKinematic = false;
						}
						
						// Loose parts are retagged "dynamic_metal".
						if(EnemyRigidBodyBody!=null)
						{
							EnemyRigidBodyBody.gameObject.tag = "dynamic_metal";
						}
						if(EnemyRigidBodyBody2!=null)
						{
							EnemyRigidBodyBody2.gameObject.tag = "dynamic_metal";
						}
						if(EnemyRigidBodyHead!=null)
						{
							EnemyRigidBodyHead.gameObject.tag = "dynamic_metal";
						}
						if(EnemyRigidBodyTurretBody!=null)
						{
							EnemyRigidBodyTurretBody.gameObject.tag = "dynamic_metal";
						}
						if(EnemyRigidBodyTurretBarrel!=null)
						{
							EnemyRigidBodyTurretBarrel.gameObject.tag = "dynamic_metal";
						}
						if(EnemyRigidBodyPelvis!=null)
						{
							EnemyRigidBodyPelvis.gameObject.tag = "dynamic_metal";
						}
						if(EnemyRigidBodyTank!=null)
						{
							EnemyRigidBodyTank.gameObject.tag = "dynamic_metal";
						}
						if(EnemyRigidBodyLastBone!=null)
						{
							EnemyRigidBodyLastBone.gameObject.tag = "dynamic_metal";
						}
						if(EnemyRigidBodyNeck1!=null)
						{
							EnemyRigidBodyNeck1.gameObject.tag = "dynamic_metal";
						}
						if(EnemyRigidBodyJaw!=null)
						{
							EnemyRigidBodyJaw.gameObject.tag = "dynamic_metal";
						}
						if(EnemyRigidBodyRightShoulder!=null)
						{
							EnemyRigidBodyRightShoulder.gameObject.tag = "dynamic_metal";
						}
						if(EnemyRigidBodyRightForearm!=null)
						{
							EnemyRigidBodyRightForearm.gameObject.tag = "dynamic_metal";
						}
						if(EnemyRigidBodyRightHand!=null)
						{
							EnemyRigidBodyRightHand.gameObject.tag = "dynamic_metal";
						}
						if(EnemyRigidBodyRightHand2!=null)
						{
							EnemyRigidBodyRightHand2.gameObject.tag = "dynamic_metal";
						}
						if(EnemyRigidBodyRightThigh!=null)
						{
							EnemyRigidBodyRightThigh.gameObject.tag = "dynamic_metal";
						}
						if(EnemyRigidBodyRightShin!=null)
						{
							EnemyRigidBodyRightShin.gameObject.tag = "dynamic_metal";
						}
						if(EnemyRigidBodyRightFoot!=null)
						{
							EnemyRigidBodyRightFoot.gameObject.tag = "dynamic_metal";
						}
						if(EnemyRigidBodyLeftShoulder!=null)
						{
							EnemyRigidBodyLeftShoulder.gameObject.tag = "dynamic_metal";
						}
						if(EnemyRigidBodyLeftForearm!=null)
						{
							EnemyRigidBodyLeftForearm.gameObject.tag = "dynamic_metal";
						}
						if(EnemyRigidBodyLeftHand!=null)
						{
							EnemyRigidBodyLeftHand.gameObject.tag = "dynamic_metal";
						}
						if(EnemyRigidBodyLeftHand2!=null)
						{
							EnemyRigidBodyLeftHand2.gameObject.tag = "dynamic_metal";
						}
						if(EnemyRigidBodyLeftThigh!=null)
						{
							EnemyRigidBodyLeftThigh.gameObject.tag = "dynamic_metal";
						}
						if(EnemyRigidBodyLeftShin!=null)
						{
							EnemyRigidBodyLeftShin.gameObject.tag = "dynamic_metal";
						}
						if(EnemyRigidBodyLeftFoot!=null)
						{
							EnemyRigidBodyLeftFoot.gameObject.tag = "dynamic_metal";
						}
						
						// The crown is hidden on death.
						if(Crown!=null)
						{
							Crown.SetActive(false);
						}

				}


				

				
			// Living logic: choose a mode, a target and an animation, then set the agent speed.
			if(life)
			{
				
				
				
				
				// maxHealth / 3 is integer division. With maxHealth 30, Health 9 marks the enemy
				// damaged and cancels any wander so that repair can be chosen.
				if(Health >= maxHealth/3 && RepairDone)
				{
					EnemyDamaged = false;
				}				
				else
				{
					EnemyDamaged = true;
					MoveToRandomPointTimer = 0;
					StartMoveToRandomPointTimer = 0;
				}
				
				// Within 15 units of the player, every type except 2 stops wandering.
				if(Distance<15 && EnemyType!=2)
				{
					MoveToRandomPointTimer = 0;
					StartMoveToRandomPointTimer = 0;
				}
				
				// Mode selection. Type 11 only chases, or wanders once the player is dead. Type 2
				// ignores the player's health. The other types chase or repair only while the
				// player lives and no wander is running.
				if(EnemyType!=11)
				{
					if(EnemyType!=2)
					{
						if(StartMoveToRandomPointTimer<=0 && MoveToRandomPointTimer<=0 && global.Health>0)
						{
							// Normal stopping distance while chasing or repairing.
							_Agent.stoppingDistance = _StoppingDistance;
							// A damaged enemy starts repairing only after the random delay set by
							// the last hit runs out.
							if(EnemyDamaged && EnemyDamagedTimer<=0)
							{
								MoveTo = 1;
							}
							else
							{
								MoveTo = 0;
							}
						}
						else
						{
							// A wandering enemy stops four times farther from its point.
							_Agent.stoppingDistance = _StoppingDistance*4;
							MoveTo = 2;
						}
					}
					else
					{
						if(StartMoveToRandomPointTimer<=0 && MoveToRandomPointTimer<=0)
						{
							_Agent.stoppingDistance = _StoppingDistance;
							if(EnemyDamaged && EnemyDamagedTimer<=0)
							{
								MoveTo = 1;
							}
							else
							{
								MoveTo = 0;
							}
						}
						else
						{
							_Agent.stoppingDistance = _StoppingDistance*4;
							MoveTo = 2;
						}
					}
				}
				else
				{
					if(global.Health>0)
					{
						MoveTo = 0;
					}
					else
					{
						MoveTo = 2;
					}
				}
				
				
				// Hysteresis: repairing starts at a third of maxHealth and ends at full health.
				// With maxHealth 30, RepairDone goes false at 10 and true again at 30, though any
				// hit also sets it true.
				if(Health >= maxHealth)
				{
					RepairDone = true;
				}
				if(Health <= maxHealth/3)
				{
					RepairDone = false;
				}
				
				
				// Blends the look-at IK in and out. In the last frame of a ramp, the step can
				// carry the weight slightly past 1 or below 0.
				if(_LookAtIKTarget!=null)
				{
					// The weight is applied before it is stepped, so each change shows one frame
					// later.
					_LookAtIK.solver.IKPositionWeight = _IKPositionWeight;
					
					if(IKPositionWeightOffTimer<=0)
					{
						if(_IKPositionWeight < 1)
						{
							_IKPositionWeight += 2 * Time.deltaTime;
						}
					}
					else
					{
						if(_IKPositionWeight > 0)
						{
							_IKPositionWeight -= 5 * Time.deltaTime;
						}
					}
				}
				
				
				// Type 10's rocket cycle. It runs only after the start grace period, while the
				// player lives and while EnemySeesPlayerTimer has run out.
				if(EnemyType == 10 && StartingNoAttack<=0 && global.Health>0 && EnemySeesPlayerTimer<=0)
				{
					// In the last half second before firing, it stands still and turns to its
					// target; StopMoveTimer 1 outlasts the remaining window.
					if(RangedAttackTimer>0.5f && RangedAttackTimer<=1)
					{
						RotateEnemyToNavmeshTarget = true;
						StopMoveTimer = 1;
					}
					// Fire: reset the 5 s cycle, hold still for 0.5 s, let the rocket clip play
					// for 0.5 s, and stop the turn so the shot leaves along the current facing.
					if(RangedAttackTimer<=0)
					{
						RangedAttackTimer = 5;
						StopMoveTimer = 0.5f;
						_Animation.CrossFade("rocketattack", 0.025f);
						FreeAnimateTimer = 0.5f;
						RotateEnemyToNavmeshTarget = false;
						RotateEnemyToNavmeshTargetTimer = 0;
						Instantiate(RocketManRocketPrefab, RocketPoint5.transform.position, RocketPoint5.transform.rotation);
						Instantiate(RocketLaunchSoundPrefab, RocketPoint5.transform.position, RocketPoint5.transform.rotation);
						HoleSmokeParticleSystem.Play();
						HoleSparkParticleSystem.Play();
					}
				}
				
				
				if(MoveTo == 0)
				{
					// The listed types head for a crowning pad once the coronation timer runs out
					// while artifacts exist; otherwise they chase NavMeshPoint.
					if(EnemyType == 0 || EnemyType == 1 || EnemyType == 3 || EnemyType == 4 || EnemyType == 6 || EnemyType == 7 || EnemyType == 10 || EnemyType == 11)
					{
						if(!Coronation && MoveToCoronationTimer<=0 && global.ArtifactCount>0)
						{
							// On the first frame of a trip, an exclamation mark is parented to
							// ExclamationMarkPoint (or placed 2 units above EnemyBody), and the
							// pad search is forced to run at once.
							if(!MoveToCoronationOneShot)
							{
								MoveToCoronationOneShot = true;
								if(ExclamationMarkPoint!=null)
								{
									TempGO = Instantiate(ExclamationMarkPrefab, ExclamationMarkPoint.transform.position, Quaternion.identity);
									TempGO.transform.parent = ExclamationMarkPoint.transform;
								}
								else
								{
									TempGO = Instantiate(ExclamationMarkPrefab, EnemyBody.transform.position + new Vector3(0,2,0), Quaternion.identity);
									TempGO.transform.parent = EnemyBody.transform;
								}
								FindClosestPointTimer = 0;
							}
							// FindClosestPoint resets its timer to 2 s, so the nearest pad is
							// searched for again every 2 s. If no pad is tagged, the player's
							// distance point is used.
							if(FindClosestPointTimer<=0)
							{
								EnemyNavmeshTarget = FindClosestPoint("crowning_pad_point");
								if(EnemyNavmeshTarget==null)
								{
									EnemyNavmeshTarget = PlayerDistancePoint;
								}
							}
							
							// Type 10 stops at a tenth of its usual distance so that it reaches
							// the pad itself.
							if(EnemyType == 10)
							{
								_Agent.stoppingDistance = _StoppingDistance/10;
							}
						}
						else
						{
							_Agent.stoppingDistance = _StoppingDistance;
							EnemyNavmeshTarget = NavMeshPoint;
						}
						
						// Head tracking: within 5 units it looks at the player point, otherwise at
						// the navigation target. Lerp by 6 × Time.deltaTime moves a tenth of the
						// way each frame at 60 fps.
						if(_LookAtIKTarget!=null)
						{
							
							if(EnemyNavmeshTarget==null)
							{
								EnemyNavmeshTarget = NavMeshPoint;
							}
							
							if(EnemyNavmeshTarget!=null)
							{
								if(StopMoveTimer<=0)
								{
									if(Distance<5)
									{
										_LookAtIKTarget.transform.position = Vector3.Lerp(_LookAtIKTarget.transform.position, PlayerDistancePoint.transform.position, 6 * Time.deltaTime);
									}
									else
									{
										_LookAtIKTarget.transform.position = Vector3.Lerp(_LookAtIKTarget.transform.position, EnemyNavmeshTarget.transform.position, 6 * Time.deltaTime);
									}
								}
								else
								{
									if(Distance<5)
									{
										_LookAtIKTarget.transform.position = Vector3.Lerp(_LookAtIKTarget.transform.position, PlayerDistancePoint.transform.position, 6 * Time.deltaTime);
									}
									else
									{
										_LookAtIKTarget.transform.position = Vector3.Lerp(_LookAtIKTarget.transform.position, EnemyNavmeshTarget.transform.position, 6 * Time.deltaTime);
									}
								}
								
							}
						}
					}
					
					// Type 2's goals. It goes to the nearest coin while it has room. Once it is
					// full, or no coin is left, it takes carried coins to the acceptor; with empty
					// pockets it follows the laser point or a random point. It picks a random
					// point while scared, and target choice pauses while it unloads at the
					// acceptor.
					if(EnemyType == 2)
					{
						if(FindClosestCoinTimer<=0 && !Enemy2DropCoinProcess)
						{
							if(EnemyScaredTimer<=0)
							{
								if(FindClosestPoint("coin")==null || Enemy2Coins > MaxEnemy2Coins-1)
								{
									if(Enemy2Coins>0)
									{
										EnemyNavmeshTarget = CoinAcceptorPoint4;
									}
									else
									{
										// With the laser weapon (WeaponSelect 8) within 50 units,
										// it follows LaserPoint. Staying within 20 units adds
										// time, and after 4 s global.Ach1 is set; moving beyond 20
										// resets the count.
										if(global.WeaponSelect==8 && DistanceLaserPoint<50)
										{
											EnemyNavmeshTarget = LaserPoint;
											if(DistanceLaserPoint<20)
											{
												if(global.TimerLaserEnemy2Achievement<4)
												{
													global.TimerLaserEnemy2Achievement += Time.deltaTime;
												}
												else
												{
													global.Ach1 = true;
												}
											}
											else
											{
												global.TimerLaserEnemy2Achievement = 0;
											}
										}
										else
										{
											EnemyNavmeshTarget = RandomPoint;
										}
									}
								}
								else
								{
									EnemyNavmeshTarget = FindClosestPoint("coin");
								}
							}
							else
							{
								EnemyNavmeshTarget = RandomPoint;
							}
						}

						if(_LookAtIKTarget!=null)
						{
							if(EnemyNavmeshTarget==null)
							{
								EnemyNavmeshTarget = NavMeshPoint;
							}
							
							if(EnemyNavmeshTarget!=null)
							{
								// While heading to CoinAcceptorPoint4, the head turns to
								// CoinAcceptorPoint1 instead. MoveTowards moves at most 20 units
								// per second.
								if(EnemyNavmeshTarget==CoinAcceptorPoint4)
								{
									_LookAtIKTarget.transform.position = Vector3.MoveTowards(_LookAtIKTarget.transform.position, CoinAcceptorPoint1.transform.position, 20 * Time.deltaTime);
								}
								else
								{
									_LookAtIKTarget.transform.position = Vector3.MoveTowards(_LookAtIKTarget.transform.position, EnemyNavmeshTarget.transform.position, 20 * Time.deltaTime);
								}
							}
						}		
					}
				}
				
				
				// Repair mode: head for the nearest object tagged repair_point, searched for at
				// most every 2 s. Type 10 again uses a tenth of its stopping distance.
				if(MoveTo == 1)
				{
					
					if(EnemyType == 10)
					{
						_Agent.stoppingDistance = _StoppingDistance/10;
					}
					
					
					if(FindClosestPointTimer<=0){EnemyNavmeshTarget = FindClosestPoint("repair_point");}
						
					if(_LookAtIKTarget!=null)
					{
						if(EnemyNavmeshTarget==null)
						{
							EnemyNavmeshTarget = NavMeshPoint;
						}
							
						if(EnemyNavmeshTarget!=null)
						{
							_LookAtIKTarget.transform.position = Vector3.MoveTowards(_LookAtIKTarget.transform.position, EnemyNavmeshTarget.transform.position, 10 * Time.deltaTime);
						}
					}
				}
				
				// Wander mode: head for RandomPoint while still looking at the player.
				if(MoveTo == 2)
				{
					EnemyNavmeshTarget = RandomPoint;
					
					if(_LookAtIKTarget!=null)
					{
						if(EnemyNavmeshTarget==null)
						{
							EnemyNavmeshTarget = NavMeshPoint;
						}
						
						_LookAtIKTarget.transform.position = Vector3.MoveTowards(_LookAtIKTarget.transform.position, PlayerDistancePoint.transform.position, 20 * Time.deltaTime);
					}
				}
				
				
				// Destination updates are throttled by a refill interval chosen from Distance; at
				// Distance 25, for example, the mid rate applies. A destination is sent only when
				// the timer has dropped below zero.
				if(SetDestinationTimer >= 0)
				{
					SetDestinationTimer -= Time.deltaTime;
				}
				else
				{
					
					if(Distance<10)
					{
						SetDestinationTimer = SetDestinationMinDistanceRate;
					}if(Distance>=10 && Distance<50)
					{
						SetDestinationTimer = SetDestinationMidDistanceRate;
					}if(Distance>=50)
					{
						SetDestinationTimer = SetDestinationMaxDistanceRate;
					}
					
					if(EnemyNavmeshTarget!=null)
					{
						_Agent.SetDestination(EnemyNavmeshTarget.transform.position);
					}
				}
				
				
				// Clip speeds follow measured Speed: type 0 moving at 5 units per second plays
				// "run" at 2×. Each type needs the clips it names.
				if(EnemyType == 0 || EnemyType == 1)
				{
					_Animation["run"].speed = Speed/2.5f;
					_Animation["attack"].speed = 0.8f;
				}
				if(EnemyType == 1)
				{
					_Animation["kick"].speed = 0.5f;
				}
				if(EnemyType == 2)
				{
					_Animation["run"].speed = Speed/2.5f;
					_Animation["run_fast"].speed = Speed/5;
				}
				if(EnemyType == 3)
				{
					_Animation["run"].speed = Speed/3.5f;
					_Animation["attack"].speed = 0.8f;
					_Animation["attack2"].speed = 0.8f;
					_Animation["kick"].speed = 0.6f;
					_Animation["landing"].speed = 0.6f;
					_Animation["jump"].speed = 0.6f;
				}
				if(EnemyType == 4)
				{
					_Animation["run"].speed = Speed/5;
					_Animation["walk"].speed = Speed/5;
					_Animation["attack"].speed = 0.8f;
				}
				if(EnemyType == 6)
				{
					_Animation["run"].speed = Speed/3;
					_Animation["walk"].speed = Speed/3;
					_Animation["attack"].speed = 0.8f;
				}
				if(EnemyType == 7)
				{
					_Animation["run"].speed = Speed/3.5f;
					_Animation["attack"].speed = 0.5f;
					_Animation["attack2"].speed = 0.5f;
					_Animation["kick"].speed = 0.4f;
				}
				if(EnemyType == 10)
				{
					_Animation["run"].speed = Speed/3.5f;
					_Animation["attack"].speed = 0.5f;
					_Animation["attack2"].speed = 0.5f;
					_Animation["kick"].speed = 0.4f;
					
					_Animation["rocketattack"].speed = 1.7f;
				}
				if(EnemyType == 11)
				{
					_Animation["attack"].speed = 0.75f;
					_Animation["run"].speed = Speed/2.5f;
					_Animation["run_fast"].speed = Speed/5;
				}
				
				
				
				// Attack choice cooldown for types 3, 7 and 10.
				if(AttackTimer>0)
				{
					AttackTimer -= Time.deltaTime;
				}
				
				
				// Animation choice, skipped while a one-off clip holds FreeAnimateTimer.
				if(FreeAnimateTimer<=0)
				{
					
					// Out of reach: run or walk when moving faster than 0.01, idle otherwise, and
					// "fly" whenever the last ground check found nothing below.
					if(Distance > AttackDistance)
					{
						if(Speed > 0.01f)
						{
							if(_isGrounded)
							{
								// Types 4, 2 and 11 switch to their faster clip above 11 units per
								// second.
								if(EnemyType == 4)
								{
									if(Speed>11)
									{
										_Animation.CrossFade("run", 0.3f);
									}
									else
									{
										_Animation.CrossFade("walk", 0.3f);
									}
								}
								
								if(EnemyType == 2 || EnemyType == 11)
								{
									if(Speed > 11)
									{
										_Animation.CrossFade("run_fast", 0.3f);
									}
									else
									{
										_Animation.CrossFade("run", 0.3f);
									}
								}
								
								if(EnemyType != 2 && EnemyType != 11 && EnemyType != 4)
								{
									_Animation.CrossFade("run", 0.2f);
								}
							}
							else
							{
								_Animation.CrossFade("fly", 0.2f);
							}
						}					
						else
						{
							if(_isGrounded)
							{
								_Animation.CrossFade("idle", 0.3f);
							}
							else
							{
								_Animation.CrossFade("fly", 0.2f);
							}
						}
					}
					else
					{
						// In reach with the player alive: request a turn, play an attack, and keep
						// the agent stopped for StopMoveTime.
						if(global.Health>0)
						{
							RotateEnemyToNavmeshTarget = true;
							if(EnemyType == 3 || EnemyType == 7 || EnemyType == 10)
							{
								if(AttackTimer<=0)
								{
									// Random.Range(1, 3) with ints returns 1 or 2, choosing
									// between the two attack clips once per AttackRate.
									RandomAttackAnim = Random.Range(1, 3);
									if(RandomAttackAnim==1){_Animation.Play("attack");}
									if(RandomAttackAnim==2){_Animation.Play("attack2");}
									AttackTimer = AttackRate;
								}
							}
							else
							{
								_Animation.Play("attack");
							}
							StopMoveTimer = StopMoveTime;
						}
						else
						{
							_Animation.CrossFade("idle", 0.3f);
						}
					}
				}
				


				
				
				// Agent speed priority is stopped, then slowed to EnemySpeed/1.5, then full speed.
				// Type 2 runs at 2.5× when more than 12 units from its target and at 3× while
				// scared, with the later assignment winning, so EnemySpeed 4 gives 10 or 12.
				if(StopMoveTimer>0)
				{
					_Agent.speed = 0;
				}
				else
				{
					if(SlowMoveTimer>0 )
					{
						_Agent.speed = EnemySpeed/1.5f;
					}
					else
					{
						_Agent.speed = EnemySpeed;
						
						if(EnemyType == 2)
						{
							if(DistanceTarget>12)
							{
								_Agent.speed = EnemySpeed*2.5f;
							}
							if(EnemyScaredTimer>0)
							{
								_Agent.speed = EnemySpeed*3;
							}
						}
					}
				}
				
				// Every type from 0 to 11 except 2 uses the timed turn toward its target.
				if(EnemyType == 0 || EnemyType == 1 || EnemyType == 3 || EnemyType == 4 || EnemyType == 5 || EnemyType == 6 || EnemyType == 7 || EnemyType == 8 || EnemyType == 9 || EnemyType == 10 || EnemyType == 11)
				{
					RotateEnemyToNavmeshTargetF();
				}
				
			}
			
			
			// Developer shortcut: releasing LeftControl kills the enemy.
			if(global.DevMode && Input.GetKeyUp(KeyCode.LeftControl))
			{
				Damage(9999999);
				print("D");
			}
			
			
			// These helpers run whether the enemy is alive or dead; most check Health or EnemyType
			// themselves. Distances measured here are read by the decision block on the next
			// frame.
			DrawMarker();
			DrawNavigation();
			HealthTextMeshProDraw();
			GetSpeed();
			Timers();
			Grounded();
			IKenable();
			DistanceToPlayer();
			DistanceCoinAcceptorToEnemy2();
			SpawnCoinForCoinAcceptor();
			DeletionEnemy();
			SetSoundVolume();
			ParticlesF();
			if(audioSWheel!=null){SetWheelVolume();}
			if(audioSUnscaled!=null){SetaudioSUnscaledVolume();}
			DrawHealthBar();
			CoinsTextMeshProDraw();
			DistanceToRandomPointF();
			CancelMoveToRandomPointDueToQuantity();
			Scared();
			PlayerPush();
			PlayerPushEnemy11();
			EnemySphereColliderEnable();
			SetLight();
			DamagePowerNumberText();
			DistanceTargetToEnemyNavmeshTarget();
			DistanceToLaserPoint();
			
			
			if(EnemyType == 2)
			{
				CoinCollectorF();
			}

			Enemy2CoinsF();
			StartingInvulnerabilityF();
			StartingNoAttackF();
			
			EnemyStartScale();
    }
	
	
	/// <summary>
	/// Runs after animation: spins the wheel and, for a living type 6 past its start delay, aims
	/// and fires.
	/// </summary>
	void LateUpdate()
	{
		
			if(Health > 0 && EnemyWheel1!=null)
			{
				// Rotates the wheel by Speed × 2 degrees per frame about its local X axis.
				EnemyWheel1.transform.Rotate(Speed*2, 0, 0, Space.Self);
			}
			
			
			if(EnemyType == 6 && Health>0 && TurretStartShootingTimer<=0)
			{
				Turret();
			}
	}
	
	
	/// <summary>
	/// For type 2, enabled while it carries fewer than MaxEnemy2Coins, is alive and is not scared.
	/// With MaxEnemy2Coins 10, it stays active up to 9 coins.
	/// </summary>
	void CoinCollectorF()
	{
		if(Enemy2Coins <= MaxEnemy2Coins-1 && Health>0 && EnemyScaredTimer<=0)
		{
			CoinCollector.SetActive(true);
		}
		else
		{
			CoinCollector.SetActive(false);
		}
	}
	
	
	/// <summary>
	/// Aims while the vision window is open and no burst pause runs, then casts the vision and
	/// barrel rays and fires in bursts. Its countdowns are decremented in Timers.
	/// </summary>
	void Turret()
	{
		if(TurretVisionTimer>0 && ShootingRatePause<=0)
		{
			Target(TurentTargetPoint.transform.position);
			
			
			
			
			float angle = 0.0f;
			Vector3 dir = new Vector3();		
			Quaternion lookRot = new Quaternion();
			
			if(yawSegment && yawLimit!=0)
			{
				// Target position in the yaw segment's local space. Atan2(x, z) gives its bearing
				// from local forward; a target at local (1, 0, 1) is at 45°.
				dir = yawSegment.InverseTransformPoint(target);			
				angle = Mathf.Atan2(dir.x, dir.z) * Mathf.Rad2Deg;
				
				if (angle >= 180f) angle=180-angle;
				if (angle <= -180f) angle=-180+angle;
				
				// Each frame turns at most yawSpeed × deltaTime, which is 0.5° at 30°/s and 60
				// fps. RotateTowards from the rest pose then keeps the result within yawLimit
				// degrees of that pose.
				lookRot = yawSegment.rotation * Quaternion.Euler(0, Mathf.Clamp(angle, -yawSpeed * Time.deltaTime, yawSpeed * Time.deltaTime), 0);
				if (yawLimit<360 && yawLimit>0){ yawSegment.rotation = Quaternion.RotateTowards(yawSegment.parent.rotation * yawSegmentStartRotation, lookRot, yawLimit); }
				else{ yawSegment.rotation = lookRot;}
			}
			
			if(pitchSegment && pitchLimit!=0)
			{
				dir = pitchSegment.InverseTransformPoint(target);		
				// Negated because a positive rotation about X tilts forward downward, so a target
				// above needs a negative step.
				angle = -Mathf.Atan2(dir.y, dir.z) * Mathf.Rad2Deg;
				
				if (angle >= 180f) angle=180-angle;
				if (angle <= -180f) angle=-180+angle;
				
				lookRot = pitchSegment.rotation * Quaternion.Euler(Mathf.Clamp(angle, -pitchSpeed * Time.deltaTime,pitchSpeed*Time.deltaTime), 0,0);
				if (pitchLimit<360 && pitchLimit>0) { pitchSegment.rotation = Quaternion.RotateTowards(pitchSegment.parent.rotation * pitchSegmentStartRotation, lookRot, pitchLimit); }
				else{ pitchSegment.rotation = lookRot;}
			}
			
		}
		
		
		// Vision check every 0.2 s from StartVisionPoint toward the player point. Only a hit
		// tagged Player, while the player lives, opens the 0.25 s aim window.
		if(RayVisionTimer<=0)
		{
			RayVisionTimer = 0.2f;
			
			
			rayDirection = TurentTargetPoint.transform.position - StartVisionPoint.transform.position;
			if (Physics.Raycast (StartVisionPoint.transform.position, rayDirection, out hitVision, 500f, _LayerMask, QueryTriggerInteraction.Ignore))
			{
				GetTag = hitVision.collider.tag;
				if(GetTag=="Player" && global.Health>0)
				{
					TurretVisionTimer = 0.25f;
				}
			}
		}
		
		// Barrel check along the pitch segment's forward direction. If the first thing on that
		// line is the player, firing is armed for 0.1 s.
		if(MainRaysTimer<=0)
		{
			fwd = pitchSegment.transform.TransformDirection(Vector3.forward);
			RaycastHit hit;
			if (Physics.Raycast (ShotStartPoint.transform.position, fwd, out hit, 500f, _LayerMask, QueryTriggerInteraction.Ignore))
			{
				if(hit.collider) 
				{
					GetTag = hit.collider.tag;
					
					if(GetTag == "Player")
					{
						MachineGunQueue = 0.1f;
					}
					
					DistanceHit = hit.distance;
				}					
			}
		}
		
		
		// Fires one shot per 0.4 s while armed. ShootingCount goes from 0 to 4 over four shots and
		// the fifth shot resets it, so bursts are five shots long, followed by a 3 s pause with an
		// alarm.
		if(MachineGunQueue>0 && ShootingRatePause<=0 && ShootingRate<=0)
		{
			ShootingRate = 0.4f;
			
			StopMoveTimer = 0.2f;
			TurretLightIntensity = 3;
			TurretFlashParticleSystem.Play();TurretFlashParticleSystem2.Play();
			
			PlaySoundPlasmaShoot();
			
			if(ShootingCount<4)
			{
				ShootingCount++;
			}
			else
			{
				ShootingCount = 0;
				ShootingRatePause = 3;
				PlaySoundAlarmShoot();
				
				// Random.Range(0, 6) > 4 holds only for 5, giving a one-in-six chance per burst to
				// wander to a new random point for 1 s.
				if(Random.Range(0, 6)>4)
				{
					RandomPoint = RandomPoints[Random.Range(0, RandomPoints.Length)];
					MoveToRandomPointSetTimer = 1;
					MoveToRandomPointTimer = 1;
				}
			}
			
			// Each plasma shot gets up to ±1° of random spread on each axis.
			Transform PlasmaS = Instantiate(PlasmaSpherePrefab, ShotStartPoint.transform.position, ShotStartPoint.transform.rotation);
			PlasmaS.transform.Rotate(Random.Range(-1.0f, 1), Random.Range(-1.0f, 1), Random.Range(-1.0f, 1));
		}
	}
	
		/// <summary>
		/// Switches leg IK by distance: on within 15 units for types 1, 3, 7 and 10 and within 25
		/// for type 4, off farther out. Checking enabled first avoids rewriting the flag every
		/// frame.
		/// </summary>
		void IKenable()
			{
	
				if(Health>0)
				{
					if(EnemyType==1 || EnemyType==3 || EnemyType==7 || EnemyType==10)
					{
						if(Distance<15)
						{
							if(_GrounderIK!=null)
							{
								if(!_GrounderIK.enabled)
								{
									_GrounderIK.enabled = true;
								}
							}
							if(_LimbIKLeftLeg!=null)
							{
								if(!_LimbIKLeftLeg.enabled)
								{
									_LimbIKLeftLeg.enabled = true;
								}
							}
							if(_LimbIKRightLeg!=null)
							{
								if(!_LimbIKRightLeg.enabled)
								{
									_LimbIKRightLeg.enabled = true;
								}
							}
						}
						else
						{
							if(_GrounderIK!=null)
							{
								if(_GrounderIK.enabled)
								{
									_GrounderIK.enabled = false;
								}
							}
							if(_LimbIKLeftLeg!=null)
							{
								if(_LimbIKLeftLeg.enabled)
								{
									_LimbIKLeftLeg.enabled = false;
								}
							}
							if(_LimbIKRightLeg!=null)
							{
								if(_LimbIKRightLeg.enabled)
								{
									_LimbIKRightLeg.enabled = false;
								}
							}
						}
					}
						
						
					if(EnemyType==4)
					{
						if(Distance<25)
						{
							if(_GrounderIK!=null)
							{
								if(!_GrounderIK.enabled)
								{
									_GrounderIK.enabled = true;
								}
							}
							if(_LimbIKLeftLeg!=null)
							{
								if(!_LimbIKLeftLeg.enabled)
								{
									_LimbIKLeftLeg.enabled = true;
								}
							}
							if(_LimbIKRightLeg!=null)
							{
								if(!_LimbIKRightLeg.enabled)
								{
									_LimbIKRightLeg.enabled = true;
								}
							}
						}
						else
						{
							if(_GrounderIK!=null)
							{
								if(_GrounderIK.enabled)
								{
									_GrounderIK.enabled = false;
								}
							}
							if(_LimbIKLeftLeg!=null)
							{
								if(_LimbIKLeftLeg.enabled)
								{
									_LimbIKLeftLeg.enabled = false;
								}
							}
							if(_LimbIKRightLeg!=null)
							{
								if(_LimbIKRightLeg.enabled)
								{
									_LimbIKRightLeg.enabled = false;
								}
							}
						}
					}
				}
			}
			
			
			
		/// <summary>
		/// Every 0.025 s while alive, sets radius = Distance × 0.05 × factor, capped at the
		/// maximum; Distance 20 with factor 1 gives 1.0. The enable test reads the radius from the
		/// previous tick, so a change across 0.1 shows one tick later.
		/// </summary>
		void EnemySphereColliderEnable()
		{
			if(Health>0)
			{
				if(EnemySphereColliderChangeRate>0)
				{
					EnemySphereColliderChangeRate = EnemySphereColliderChangeRate - Time.deltaTime;
				}
				if(EnemySphereColliderChangeRate<=0)
				{
					EnemySphereColliderChangeRate = 0.025f;
					
					if(EnemySphereColliderRadius <= 0.1f)
					{
						if(EnemySphereCollider.enabled)
						{
							EnemySphereCollider.enabled = false;
						}
					}
					else
					{
						if(!EnemySphereCollider.enabled)
						{
							EnemySphereCollider.enabled = true;
						}
					}
					
					EnemySphereColliderRadius = Distance * 0.05f * EnemySphereColliderFactor;
					
					if(EnemySphereColliderRadius > EnemySphereColliderMaxRadius)
					{
						EnemySphereColliderRadius = EnemySphereColliderMaxRadius;
					}
					
					// Weapon 5 forces the radius to 0.1, which disables the collider on the next
					// tick.
					if(global.WeaponSelect==5)
					{
						EnemySphereColliderRadius = 0.1f;
					}
					
					EnemySphereCollider.radius = EnemySphereColliderRadius;
				}
			}
		}
		
		
	/// <summary>
	/// Smoke plays while 0 &lt; Health ≤ maxHealth/3, and each spark system fires again after a
	/// random 0.5 to 2 s.
	/// </summary>
	void ParticlesF()
	{
		if(Health>maxHealth/3 || Health<=0)
		{
			SmokeParticleSystem.Stop();
		}
		else
		{
			if(SmokeParticleSystem.isStopped)
			{
				SmokeParticleSystem.Play();
			}
			
			if(SparkParticleSystemRate1<=0)
			{
				SparkParticleSystemRate1 = Random.Range(0.5f, 2);
				SparkParticleSystem1.Play();
			}
			if(SparkParticleSystemRate2<=0)
			{
				SparkParticleSystemRate2 = Random.Range(0.5f, 2);
				SparkParticleSystem2.Play();
			}
		}
		
		if(SparkParticleSystemRate1>0)
		{
			SparkParticleSystemRate1 = SparkParticleSystemRate1 - Time.deltaTime;
		}
		if(SparkParticleSystemRate2>0)
		{
			SparkParticleSystemRate2 = SparkParticleSystemRate2 - Time.deltaTime;
		}
	}
		
	
	/// <summary>
	/// Turns the body toward EnemyNavmeshTarget for 0.5 s at a time, either on request or, when
	/// nearly stationary, at random intervals of 1 to 10 s.
	/// </summary>
	void RotateEnemyToNavmeshTargetF()
	{
		if(RandomRotateEnemyToNavmeshTargetTimer>0)
		{
			RandomRotateEnemyToNavmeshTargetTimer = RandomRotateEnemyToNavmeshTargetTimer - Time.deltaTime;
		}
		else
		{
			if(Speed < 1){RotateEnemyToNavmeshTargetTimer = 0.5f;}
			
			RandomRotateEnemyToNavmeshTargetTimer = Random.Range(1f, 10f);
		}
		
		
		if(RotateEnemyToNavmeshTarget)
		{
			RotateEnemyToNavmeshTargetTimer = 0.5f;
			RotateEnemyToNavmeshTarget = false;
		}
		
		
		
		if(RotateEnemyToNavmeshTargetTimer > 0)
		{
			RotateEnemyToNavmeshTargetTimer = RotateEnemyToNavmeshTargetTimer - 1 * Time.deltaTime;
			
			// The agent's own rotation is paused so that it does not fight the manual Slerp.
			_Agent.updateRotation = false;
			
			// Until a coronation trip is due, or when within 10 units, healthy enemies and type 10
			// face the Player object itself, which also becomes their navigation target.
			if(MoveToCoronationTimer>0 || Distance<10)
			{
				if(RepairDone || EnemyType==10)
				{
					EnemyNavmeshTarget = Player;
				}
			}
			
			
			if(EnemyNavmeshTarget != null)
			{
				lookPos = EnemyNavmeshTarget.transform.position - controller.transform.position;
				// Flattening the offset limits the turn to yaw.
				lookPos.y = 0.000001f;
				look_rotation = Quaternion.LookRotation(lookPos);
				// Slerp by 4 × deltaTime closes about 6.7% of the remaining angle per frame at 60
				// fps.
				controller.transform.rotation = Quaternion.Slerp( controller.transform.rotation, look_rotation, Time.deltaTime*RotateEnemyToNavmeshTargetSpeed);
			}
		}		
		else
		{
			_Agent.updateRotation = true;
		}
	}
	
	/// <summary>
	/// Spawns one floating number showing SumDamage near the health bar, then clears the sum. The
	/// delay counted by SumDamageX merges hits that arrive in between.
	/// </summary>
	void DamagePowerNumberText()
	{
		if(SumDamageX>0)
		{
			SumDamageX--;
			if(SumDamageX == 1)
			{
				TempGO = Instantiate(DamagePowerNumberPrefab, HealthBarBas.transform.position + Random.insideUnitSphere * 1.0f, transform.rotation);
				TempGO.GetComponent<DamagePowerNumber>().Value = SumDamage;
				SumDamage = 0;
			}
		}
		
	}
	
	/// <summary>
	/// Counts the spawn grace periods down to zero or just below.
	/// </summary>
	void StartingInvulnerabilityF()
	{
		if(StartingInvulnerability>0)
		{
			StartingInvulnerability = StartingInvulnerability-Time.deltaTime;
		}
	}
	void StartingNoAttackF()
	{
		if(StartingNoAttack>0)
		{
			StartingNoAttack = StartingNoAttack-Time.deltaTime;
		}
	}
	
	/// <summary>
	/// Crowning, once per enemy while alive. maxHealth doubles and Health refills (20 becomes 40),
	/// EnemySpeed and EnemyAcceleration rise by 30%, and type 2's coin capacity doubles. The new
	/// EnemySpeed reaches the agent on the next frame through Update.
	/// </summary>
	void PutOnCrown()
	{
		if(!Coronation && Health>0)
		{
			Coronation = true;
			Crown.SetActive(true);
			maxHealth = maxHealth * 2;
			Health = maxHealth;
			EnemySpeed = EnemySpeed*1.3f;
			EnemyAcceleration = EnemyAcceleration*1.3f;
			MaxEnemy2Coins = MaxEnemy2Coins*2;
			Instantiate(CrownSoundPrefab, Crown.transform.position, Quaternion.identity);
			CrownSpark1.Play();
			CrownSpark2.Play();
			CrownSpark3.Play();
		}
	}
	
	/// <summary>
	/// Pushes the body, head and tank opposite to HitV with a force of 400 times its length.
	/// </summary>
	public void DefferedHitInvoke()
	{
		if(EnemyRigidBodyBody!=null)
		{
			EnemyRigidBodyBody.AddForce (HitV* -800 * 0.5f);
		}
		
		if(EnemyRigidBodyHead!=null)
		{
			EnemyRigidBodyHead.AddForce (HitV* -800 * 0.5f);
		}
		
		if(EnemyRigidBodyTank!=null)
		{
			EnemyRigidBodyTank.AddForce (HitV* -800 * 0.5f);
		}
	}
	
	/// <summary>
	/// Stores the hit direction and applies the push 0.05 s later. If a kill's death switch runs in
	/// between, the parts are no longer kinematic and respond to the force.
	/// </summary>
	public void DefferedHit(Vector3 HitVx)
	{
		HitV = HitVx;
		Invoke("DefferedHitInvoke", 0.05f);
	}
	
	/// <summary>
	/// Ignored while dead or invulnerable. SumDamage counts only the health actually removed:
	/// Health 5 hit for 20 becomes −15, which adds 20 + (−15) = 5.
	/// </summary>
	void Damage (int damage)
	{
		if(Health > 0 && StartingInvulnerability<=0)
		{
			Health = Health - damage;
			if(Health<=0)
			{
				SumDamage = SumDamage + damage + Health;
			}
			else
			{
				SumDamage = SumDamage + damage;
			}
			SumDamageX = 2;
			
			// Any hit ends repair mode; Update re-enters it if Health is still at or below a
			// third.
			RepairDone = true;
			
			
			// Other types slow for 0.75 s and stop wandering. Type 2 flags the aim red, bleats,
			// picks a new random point and drops one carried coin.
			if(EnemyType!=2)
			{
				SlowMoveTimer = 0.75f;
				StartMoveToRandomPointTimer = 0;
				MoveToRandomPointTimer = 0;
			}
			if(EnemyType==2)
			{
				global.AimRedAlpha = 4;
				PlaySoundEnemyBleat();
				RandomPoint = RandomPoints[Random.Range(0, RandomPoints.Length)];
				if(Enemy2Coins>0)
				{
					Enemy2Coins--;
					SpawnOneCoin();
				}
			}
			

			// Type 2 reads the scare timer for its speed and targets, and clearing the unloading
			// flag abandons any drop at the acceptor.
			EnemyScaredTimer = 6;
			Enemy2DropCoinProcess = false;


			StartCoroutine(DamageBlink());
			
			
			// Random delay before a damaged enemy turns to repairing.
			EnemyDamagedTimer = Random.Range(0, 3f);
			
			// Random.Range(0, 5) == 0 gives a one-in-five chance to restart a coronation trip in 4
			// to 5 s. Type 11 is excluded.
			if(EnemyType!=11 && Random.Range(0, 5)==0)
			{
				MoveToCoronationOneShot = false;
				MoveToCoronationTimer = Random.Range(4f, 5f);
			}
			
			// Death: Health clamps at 0, the blink coroutine starts, and the next Update runs the
			// death switch.
			if(Health <= 0)
			{
				Health = 0;
				StartCoroutine(WaitAndBlink());
				InitializationDeath = true;
			}
		}
	}
	
	
	
	/// <summary>
	/// Type 2 within 20 units of a shooting player stays scared for 3 s after the last such frame,
	/// and rerolls RandomPoint on every frame that this applies.
	/// </summary>
	void Scared()
	{
		if(EnemyType==2 && global.PlayerShooting>0 && Distance<20)
		{
			EnemyScaredTimer = 3;
			RandomPoint = RandomPoints[Random.Range(0, RandomPoints.Length)];
		}
	}
	
	/// <summary>
	/// A fast type 2 (Speed over 10) within 3 units bumps the player through global flags. The 1 s
	/// SlowMoveTimer both slows it and blocks an immediate repeat.
	/// </summary>
	void PlayerPush()
	{
		if(Distance<3 && SlowMoveTimer<=0 && Speed>10 && EnemyType==2 && global.Health>0)
		{
			SlowMoveTimer = 1;
			global.CameraPlayAnimationPush = true;
			global.PlayPlayerPushSound = true;
		}
	}
	
	/// <summary>
	/// Every 5 s, type 11 stops for 0.4 s and turns. Within 4.5 units it butts once per 0.5 s.
	/// </summary>
	void PlayerPushEnemy11()
	{
		if(Enemy11StopMoveTimer>0)
		{
			Enemy11StopMoveTimer =  Enemy11StopMoveTimer- Time.deltaTime;
		}
		if(Enemy11StopMoveTimer<=0 && EnemyType==11)
		{
			Enemy11StopMoveTimer = 5f;
			StopMoveTimer = 0.4f;
			RotateEnemyToNavmeshTarget = true;
		}
		
		
		
		if(Butting>0)
		{
			Butting =  Butting- Time.deltaTime;
		}
		
		if(Distance<4.5f && EnemyType==11 && global.Health>0 && Butting<=0)
		{
			Butting = 0.5f;
			global.PlayPlayerPushSound = true;
			FreeAnimateTimer = 0.45f;
			StopMoveTimer = 0.45f;
			_Animation.Play("attack");
			global.InitializationDamage = true;
			// The butt zeroes the player's velocity, lifts the player 2 units, then pushes with
			// 4000 along this enemy's forward and 1250 up.
			PlayerRB.velocity = new Vector3(0, 0, 0);
			Player.transform.position = new Vector3(Player.transform.position.x, Player.transform.position.y+2, Player.transform.position.z);
			PlayerRB.AddForce (transform.forward * 8000 * 0.5f);
			PlayerRB.AddForce (transform.up * 2500 * 0.5f);
			
			global.PlayPlayerDamageSound = true;
			global.CameraPlayAnimationPush = true;
			global.CameraJoltingForce = 0.6f;
		}
	}
	
	
	/// <summary>
	/// Like Damage, but counted at most once per 0.1 s, so several hits from one blast within that
	/// window count once. It also holds the turret's fire for 1.5 s.
	/// </summary>
	void ExplosionDamage (int damage)
	{
		if(ExplosionDamageRate<=0)
		{
			ExplosionDamageRate = 0.1f;
			if(Health > 0 && StartingInvulnerability<=0)
			{
				Health = Health - damage;
				TurretStartShootingTimer = 1.5f;
				if(Health<=0)
				{
					SumDamage = SumDamage + damage + Health;
				}
				else
				{
					SumDamage = SumDamage + damage;
				}
				// Five frames of merging for the damage number.
				SumDamageX = 5;
				
				RepairDone = true;
				
				Enemy2DropCoinProcess = false;
				
				// Types other than 2 and 11 slow for only 0.2 s.
				if(EnemyType!=2 && EnemyType!=11)
				{
					SlowMoveTimer = 0.2f;
					StartMoveToRandomPointTimer = 0;
					MoveToRandomPointTimer = 0;
				}
				if(EnemyType==2)
				{
					global.AimRedAlpha = 4;
					PlaySoundEnemyBleat();
					RandomPoint = RandomPoints[Random.Range(0, RandomPoints.Length)];
					// A type 2 carrying ten or more coins spills ten over time, otherwise one.
					if(Enemy2Coins>9)
					{
						StartCoroutine(SpawnCorCoin(10));
						Enemy2Coins -= 10;
					}
					else if(Enemy2Coins>0)
					{
						Enemy2Coins--;
						SpawnOneCoin();
					}
					
					EnemyScaredTimer = 6;
				}
				
				if(Random.Range(0, 1)==0)
				{
					MoveToCoronationOneShot = false;
					MoveToCoronationTimer = Random.Range(5, 5);
				}
					
				StartCoroutine(DamageBlink());
				
				
				// Type 4 staggers: the look-at IK fades, and movement and animation choice pause
				// for 0.55 s while the "damage" clip crossfades in.
				if(EnemyType==4) 
				{	
					IKPositionWeightOffTimer = 0.5f;
					FreeAnimateTimer = 0.55f;
					StopMoveTimer = 0.55f;
					_Animation.CrossFade("damage" , Random.Range(0.2f, 0.3f));
					
				}
				EnemyDamagedTimer = Random.Range(0, 3f);
				
				if(Health <= 0)
				{
					Health = 0;
					StartCoroutine(WaitAndBlink());
					InitializationDeath = true;
				}
			}
		}
	}
	
	
	/// <summary>
	/// A crossfade time of 0 switches to the kick clip at once.
	/// </summary>
	void PlayAnimationKick()
	{	
		_Animation.CrossFade("kick", 0.0f);
	}
	/// <summary>
	/// Landing holds both movement and animation choice for the given number of seconds.
	/// </summary>
	void PlayAnimationLanding(float duration)
	{	
	
		FreeAnimateTimer = duration;
		StopMoveTimer = duration;
		_Animation.CrossFade("landing", 0.2f);
	}
	
	/// <summary>
	/// Blocks animation choice only; movement continues.
	/// </summary>
	void FreeAnimation(float duration)
	{	
		FreeAnimateTimer = duration;
	}
	
	/// <summary>
	/// Jump holds both movement and animation choice for the given number of seconds.
	/// </summary>
	void PlayAnimationJump(float duration)
	{	
		FreeAnimateTimer = duration;
		StopMoveTimer = duration;
			_Animation.CrossFade("jump", 0.0f);
	}
	
	
	/// <summary>
	/// Adds repair while below maxHealth, then clamps: Health 28 + 5 becomes 33 and then 30. The
	/// enemy flashes green for 0.1 s.
	/// </summary>
	void Repair (int repair)
	{
		if(Health > 0)
		{
			if(Health < maxHealth)
			{
				Health = Health + repair;
			}
			
			EmissionHitColorGreen();
			Invoke("EmissionHitColorNormal", 0.1f);
			
			if(Health > maxHealth)
			{
				Health = maxHealth;
			}
			if(Health <= 0)
			{
				Health = 0;
				StartCoroutine(WaitAndBlink());
				InitializationDeath = true;
			}
		}
	}
	
	
	/// <summary>
	/// Flash: yellow for 0.1 s, red for 0.1 s, then back to normal.
	/// </summary>
	IEnumerator DamageBlink()
	{
		foreach(Renderer r in EnemyRenderers)
		{
		    r.material = MaterialYellow;
		}
		yield return new WaitForSeconds(0.1f);
		foreach(Renderer r in EnemyRenderers)
		{
		    r.material = MaterialRed;
		}
		yield return new WaitForSeconds(0.1f);
		foreach(Renderer r in EnemyRenderers)
		{
		    r.material = MaterialNormal;
		}
	}
	
	/// <summary>
	/// Restores the normal material; Repair schedules it 0.1 s after the green flash.
	/// </summary>
	void EmissionHitColorNormal()
	{
		foreach(Renderer r in EnemyRenderers)
		{
		    r.material = MaterialNormal;
		}
	}
	
	void EmissionHitColorRed()
	{
		foreach(Renderer r in EnemyRenderers)
		{
		    r.material = MaterialRed;
		}
	}
	
	void EmissionHitColorGreen()
	{
		foreach(Renderer r in EnemyRenderers)
		{
		    r.material = MaterialGreen;
		}
	}
	
	
	
	
	/// <summary>
	/// After a random 0 to 0.5 s, flags this type's kill for display, waits 1 s, blinks five times
	/// at 0.2 s each (1 s total), and finally hides EnemyRenderers.
	/// </summary>
	IEnumerator WaitAndBlink()
	{
		yield return new WaitForSeconds(Random.Range(0, 0.5f));
		
		
		// Types 0 to 11 each have their own flag.
		if(EnemyType==0){global.DrawEnemy0Kill = true;}
		if(EnemyType==1){global.DrawEnemy1Kill = true;}
		if(EnemyType==2){global.DrawEnemy2Kill = true;}
		if(EnemyType==3){global.DrawEnemy3Kill = true;}
		if(EnemyType==4){global.DrawEnemy4Kill = true;}
		if(EnemyType==5){global.DrawEnemy5Kill = true;}
		if(EnemyType==6){global.DrawEnemy6Kill = true;}
		if(EnemyType==7){global.DrawEnemy7Kill = true;}
		if(EnemyType==8){global.DrawEnemy8Kill = true;}
		if(EnemyType==9){global.DrawEnemy9Kill = true;}
		if(EnemyType==10){global.DrawEnemy10Kill = true;}
		if(EnemyType==11){global.DrawEnemy11Kill = true;}
		
		
		yield return new WaitForSeconds(1);
		for(int i=0; i<5; i++)
		{
			if(Health <= 0)
			{
				foreach(Renderer r in EnemyRenderers)
				{
					r.enabled = false;
				}
				foreach(Renderer r in EnemyRenderersOnlyMeshRenderers)
				{
					r.enabled = false;
				}
				yield return new WaitForSeconds(0.1f);
				foreach(Renderer r in EnemyRenderers)
				{
					r.enabled = true;
				}
				foreach(Renderer r in EnemyRenderersOnlyMeshRenderers)
				{
					r.enabled = true;
				}
				yield return new WaitForSeconds(0.1f);
			}
		}
		
		foreach(Renderer r in EnemyRenderers)
		{
		    r.enabled = false;
		}
	}
	
	/// <summary>
	/// Measures the distance to the current navigation target on a cadence set by that distance:
	/// 0.1 s under 10 units, 0.3 s under 30, 1.5 s beyond. Type 2's speed boost reads it.
	/// </summary>
	void DistanceTargetToEnemyNavmeshTarget()
	{
		if(DistanceTargetTimer>=0)
		{
			DistanceTargetTimer = DistanceTargetTimer - Time.deltaTime;
		}
		
		if(DistanceTargetTimer<0)
		{
			if(EnemyNavmeshTarget!=null)
			{
				// With no target, the previous distance is kept.
				DistanceTarget = Vector3.Distance (transform.position, EnemyNavmeshTarget.transform.position);
			}
			
			if(DistanceTarget>=0 && DistanceTarget<10)
			{
				DistanceTargetTimer = 0.1f;
			}if(DistanceTarget>=10 && DistanceTarget<30)
			{
				DistanceTargetTimer = 0.3f;
			}if(DistanceTarget>=30)
			{
				DistanceTargetTimer = 1.5f;
			}
		}
	}
	
	
	
	
	/// <summary>
	/// Throttled distance to the player; at 25 units, for example, it re-measures every 0.3 s.
	/// While dead it holds 9000.
	/// </summary>
	void DistanceToPlayer()
	{
		if(Health>0)
		{
			if(DistanceTimer>=0)
			{
				DistanceTimer = DistanceTimer - Time.deltaTime;
			}
			
			if(DistanceTimer<0)
			{
				if(EnemyType == 0 || EnemyType == 1 || EnemyType == 2 || EnemyType == 3 || EnemyType == 5 || EnemyType == 6 || EnemyType == 7|| EnemyType == 8|| EnemyType == 9 || EnemyType == 10 || EnemyType == 11 || EnemyType == 12 || EnemyType == 13 || EnemyType == 14 || EnemyType == 15)
				{
					Distance = Vector3.Distance (transform.position, PlayerDistancePoint.transform.position);
				}
				
				if(EnemyType == 4)
				{
					// Type 4 measures from AttackPoint instead.
					Distance = Vector3.Distance (AttackPoint.transform.position, PlayerDistancePoint.transform.position);
				}
				
				if(EnemyType == 3)
				{
					DistanceToAttackPoint2 = Vector3.Distance (AttackPoint2.transform.position, PlayerDistancePoint.transform.position);
				}
				
				// Kick. TimerToStartKickPlayer grows by one frame's deltaTime per check, not per
				// frame. Near the player, checks come about every 0.1 s, so at 60 fps four close
				// checks (0.067 > 0.05) are needed, about 0.35 s of contact. It is not reset when
				// contact breaks.
				if(EnemyType == 1 || EnemyType == 3 || EnemyType == 7 || EnemyType == 10 || EnemyType == 11)
				{
					if(AttackPoint2!=null)
					{
						DistanceAttackPoint2ToPlayer = Vector3.Distance (AttackPoint2.transform.position, PlayerDistancePoint.transform.position);
						
						if(DistanceAttackPoint2ToPlayer < 1.5f && TimerToKickPlayer<=0)
						{
							if(TimerToStartKickPlayer<1){TimerToStartKickPlayer = TimerToStartKickPlayer + Time.deltaTime;}
						
							if(TimerToStartKickPlayer>0.05f && global.Health>0)
							{
								FreeAnimateTimer = 0.25f;
								PlayAnimationKick();
								PlaySoundEnemyKick();

								global.InitializationDamage = true;
								// Starts the 1.5 s cooldown. The player's velocity is zeroed so
								// that the forward push of 2000 alone sets its motion.
								TimerToKickPlayer = 1.5f;
								
								PlayerRB.velocity = new Vector3(0, 0, 0);

								PlayerRB.AddForce (transform.forward * 4000 * 0.5f);

								TimerToStartKickPlayer = 0;
							}
						}
					}
				}
				
				if(Distance>=0 && Distance<10)
				{
					DistanceTimer = 0.1f;
				}if(Distance>=10 && Distance<30)
				{
					DistanceTimer = 0.3f;
				}if(Distance>=30)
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
	/// While wandering, each check measures the distance to RandomPoint and then replaces it with a
	/// fresh pick. The next check comes after 0.5, 1 or 1.5 s, depending on that distance.
	/// </summary>
	void DistanceToRandomPointF()
	{
		if(Health>0)
		{
			if(StartMoveToRandomPointTimer>0 || MoveToRandomPointTimer>0)
			{
				if(DistanceToRandomPointTimer>=0)
				{
					DistanceToRandomPointTimer = DistanceToRandomPointTimer - Time.deltaTime;
				}
				
				if(DistanceToRandomPointTimer<0)
				{
					DistanceToRandomPoint = Vector3.Distance (transform.position, RandomPoint.transform.position);
				
					RandomPoint = RandomPoints[Random.Range(0, RandomPoints.Length)];
					
					if(DistanceToRandomPoint>=0 && DistanceToRandomPoint<10)
					{
						DistanceToRandomPointTimer = 0.5f;
					}
					if(DistanceToRandomPoint>=10 && DistanceToRandomPoint<30)
					{
						DistanceToRandomPointTimer = 1f;
					}
					if(DistanceToRandomPoint>=30)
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
		else
		{
			DistanceToRandomPoint = 9000;
		}
	}
	
	/// <summary>
	/// Clamps carried coins at 0.
	/// </summary>
	void Enemy2CoinsF()
	{
		if(Enemy2Coins<=0)
		{
			Enemy2Coins = 0;
		}
	}
	
	
	/// <summary>
	/// Type 2 heading to the acceptor drops a coin every 0.15 s once within 4 units. The unloading
	/// flag freezes its target choice until it is empty, so 5 coins take about 0.75 s.
	/// </summary>
	void SpawnCoinForCoinAcceptor()
	{
		if(EnemyType==2 && EnemyNavmeshTarget == CoinAcceptorPoint4 && global.Health>0)
		{
			if(SpawnCoinForCoinAcceptorRate>= 0)
			{
				SpawnCoinForCoinAcceptorRate = SpawnCoinForCoinAcceptorRate- Time.deltaTime;
			}
			
			if(Enemy2Coins == 0)
			{
				Enemy2DropCoinProcess = false;
			}

			if(DistanceCoinAcceptor<4)
			{
				if(Enemy2Coins>0)
				{
					Enemy2DropCoinProcess = true;
				}
				
				if(SpawnCoinForCoinAcceptorRate< 0)
				{
					SpawnCoinForCoinAcceptorRate = 0.15f;
					if(Enemy2Coins>0)
					{
						Enemy2Coins--;
						Instantiate(CoinForAcceptorPrefab, Enemy2CoinSpawnPoint.transform.position, Enemy2CoinSpawnPoint.transform.rotation);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Acceptor distance for type 2, measured infrequently: every 1.1 s under 10 units, 3.3 s under
	/// 30, and 4.5 s beyond. Arrival inside 4 units can therefore be noticed up to 1.1 s late.
	/// </summary>
	void DistanceCoinAcceptorToEnemy2()
	{
		if(Health>0 && EnemyType==2)
		{
			if(DistanceCoinAcceptorTimer>=0)
			{
				DistanceCoinAcceptorTimer = DistanceCoinAcceptorTimer - Time.deltaTime;
			}
			
			if(DistanceCoinAcceptorTimer<0)
			{
				DistanceCoinAcceptor = Vector3.Distance (AttackPoint.transform.position, CoinAcceptorPoint4.transform.position);
				
				if(DistanceCoinAcceptor>=0 && DistanceCoinAcceptor<10)
				{
					DistanceCoinAcceptorTimer = 1.1f;
				}
				if(DistanceCoinAcceptor>=10 && DistanceCoinAcceptor<30)
				{
					DistanceCoinAcceptorTimer = 3.3f;
				}
				if(DistanceCoinAcceptor>=30)
				{
					DistanceCoinAcceptorTimer = 4.5f;
				}
			}
		}
		
		else
		{
			DistanceCoinAcceptor = 9000;
		}
	}
	
	
	
	/// <summary>
	/// Laser point distance for type 2 while the laser weapon is selected, re-measured after 0.2,
	/// 0.3 or 1.25 s depending on that distance.
	/// </summary>
	void DistanceToLaserPoint()
	{
		if(global.Health>0 && Health>0 && global.WeaponSelect==8 && EnemyType==2)
		{
			if(DistanceLaserPointTimer>=0)
			{
				DistanceLaserPointTimer = DistanceLaserPointTimer - Time.deltaTime;
			}
			
			if(DistanceLaserPointTimer<0)
			{
				DistanceLaserPoint = Vector3.Distance (transform.position, LaserPoint.transform.position);
				
				if(DistanceLaserPoint>=0 && DistanceLaserPoint<10)
				{
					DistanceLaserPointTimer = 0.2f;
				}
				if(DistanceLaserPoint>=10 && DistanceLaserPoint<30)
				{
					DistanceLaserPointTimer = 0.3f;
				}
				if(DistanceLaserPoint>=30)
				{
					DistanceLaserPointTimer = 1.25f;
				}
			}
		}
	}
	

	
	/// <summary>
	/// Speed from the position change over the frame: moving 0.1 units in 0.02 s gives 5.
	/// </summary>
	void GetSpeed()
	{
		_Speed = (transform.position - OldPosition) / Time.deltaTime;
        OldPosition = transform.position;
        Speed = _Speed.magnitude;
	}
	
	/// <summary>
	/// Mirrors TurretLightIntensity onto TurretLight and switches the light off at 0 or below. From
	/// a shot's value of 3, it fades out in 0.15 s.
	/// </summary>
	void SetLight()
	{
		if(TurretLight!=null)
		{
			TurretLight.intensity = TurretLightIntensity;
			if(TurretLightIntensity>0)
			{
				if(!TurretLight.enabled)
				{
					TurretLight.enabled = true;
				}
			}
			else
			{
				if(TurretLight.enabled)
				{
					TurretLight.enabled = false;
				}
			}
		}
	}
	
	/// <summary>
	/// Central countdown pass. Each timer is decremented only while positive, so it stops at zero
	/// or just below.
	/// </summary>
	void Timers()
	{
		if(ExplosionDamageRate>0)
		{
			ExplosionDamageRate = ExplosionDamageRate - Time.deltaTime;
		}
		
		if(BleatTimer>0)
		{
			BleatTimer -= Time.deltaTime;
		}
	
		if(RangedAttackTimer>0)
		{
			RangedAttackTimer = RangedAttackTimer - Time.deltaTime;
		}
	
		if(SoundWeakPointDamageTimer>0f)
		{
			SoundWeakPointDamageTimer = SoundWeakPointDamageTimer - Time.deltaTime;
		}
		
		// The coronation countdown pauses while no artifacts exist.
		if(MoveToCoronationTimer>0 && global.ArtifactCount>0)
		{
			MoveToCoronationTimer = MoveToCoronationTimer - Time.deltaTime;
		}
		
		if(EnemyDamagedTimer > 0)
		{
			EnemyDamagedTimer = EnemyDamagedTimer - Time.deltaTime;
		}
		
		if(StopMoveTimer > 0)
		{
			StopMoveTimer = StopMoveTimer - Time.deltaTime;
		}
		
		if(SlowMoveTimer > 0)
		{
			SlowMoveTimer = SlowMoveTimer - Time.deltaTime;
		}
		
		if(RayVisionTimer > 0)
		{
			RayVisionTimer = RayVisionTimer - Time.deltaTime;
		}
		
		if(TurretVisionTimer > 0)
		{
			TurretVisionTimer = TurretVisionTimer - Time.deltaTime;
		}
		
		if(PlayerPushTimer>0)
		{
			PlayerPushTimer = PlayerPushTimer - Time.deltaTime;
		}
		
		if(FreeAnimateTimer > 0)
		{
			FreeAnimateTimer = FreeAnimateTimer - Time.deltaTime;
		}
		
		if(FindClosestPointTimer>0)
		{
			FindClosestPointTimer = FindClosestPointTimer - Time.deltaTime;
		}
		if(FindClosestCoinTimer>0)
		{
			FindClosestCoinTimer = FindClosestCoinTimer - Time.deltaTime;
		}
		
		if(IKPositionWeightOffTimer>0)
		{
			IKPositionWeightOffTimer = IKPositionWeightOffTimer - Time.deltaTime;
		}
		
		// Light fades at 20 per second.
		if(TurretLightIntensity>0)
		{
			TurretLightIntensity = TurretLightIntensity - Time.deltaTime*20;
		}
		
		if(TurretStartShootingTimer>0)
		{
			TurretStartShootingTimer = TurretStartShootingTimer - Time.deltaTime;
		}
		
		if(StartMoveToRandomPointTimer > 0)
		{
			StartMoveToRandomPointTimer = StartMoveToRandomPointTimer - Time.deltaTime;
		}
		
		if(MoveToRandomPointTimer > 0)
		{
			MoveToRandomPointTimer = MoveToRandomPointTimer - Time.deltaTime;
		}
		
		if(ShootingRate > 0)
		{
			ShootingRate = ShootingRate - Time.deltaTime;
		}
		
		if(MachineGunQueue > 0)
		{
			MachineGunQueue = MachineGunQueue - Time.deltaTime;
		}
		
		if(ShootingRatePause > 0)
		{
			ShootingRatePause = ShootingRatePause - Time.deltaTime;
		}
		
		if(EnemyScaredTimer > 0)
		{
			EnemyScaredTimer = EnemyScaredTimer - Time.deltaTime;
		}
		
		if(TimerToKickPlayer > 0)
		{
			TimerToKickPlayer = TimerToKickPlayer - Time.deltaTime;
		}
		
		if(MoveToRandomPointSetTimer > 0)
		{
			MoveToRandomPointSetTimer = MoveToRandomPointSetTimer - Time.deltaTime;
		}
		// While the wander schedule is expired, a fresh RandomPoint is picked each frame. If the
		// enemy carries no coins and its spawn wander is over, the next check is set for 20 to 30
		// s away with a wander of 1 to 3 s. Carrying coins with the scare timer below zero cancels
		// the current wander.
		if(MoveToRandomPointSetTimer <= 0)
		{
			RandomPoint = RandomPoints[Random.Range(0, RandomPoints.Length)];
			
			if(Enemy2Coins<=0 && StartMoveToRandomPointTimer<=0)
			{
				MoveToRandomPointSetTimer = Random.Range(20f, 30f);
				MoveToRandomPointTimer = Random.Range(1f, 3f);
			}
			
			if(Enemy2Coins>0 && EnemyScaredTimer<0)
			{
				MoveToRandomPointTimer = 0;
			}
		}
	}
	
	/// <summary>
	/// When few of a type remain, those left stop wandering on every frame: type 0 at 2 or fewer,
	/// type 1 at 4, type 6 at 1, and the other listed types at 3.
	/// </summary>
	void CancelMoveToRandomPointDueToQuantity()
	{
		if(EnemyType==0 && global.CountEnemy0<=2)
		{
			MoveToRandomPointTimer = 0;
			StartMoveToRandomPointTimer = 0;
		}
		if(EnemyType==1 && global.CountEnemy1<=4)
		{
			MoveToRandomPointTimer = 0;
			StartMoveToRandomPointTimer = 0;
		}
		if(EnemyType==2 && global.CountEnemy2<=3)
		{
			MoveToRandomPointTimer = 0;
			StartMoveToRandomPointTimer = 0;
		}
		if(EnemyType==3 && global.CountEnemy3<=3)
		{
			MoveToRandomPointTimer = 0;
			StartMoveToRandomPointTimer = 0;
		}
		if(EnemyType==4 && global.CountEnemy4<=3)
		{
			MoveToRandomPointTimer = 0;
			StartMoveToRandomPointTimer = 0;
		}
		if(EnemyType==5 && global.CountEnemy5<=3)
		{
			MoveToRandomPointTimer = 0;
			StartMoveToRandomPointTimer = 0;
		}
		if(EnemyType==6 && global.CountEnemy6<=1)
		{
			MoveToRandomPointTimer = 0;
			StartMoveToRandomPointTimer = 0;
		}
		if(EnemyType==7 && global.CountEnemy7<=3)
		{
			MoveToRandomPointTimer = 0;
			StartMoveToRandomPointTimer = 0;
		}
		if(EnemyType==8 && global.CountEnemy8<=3)
		{
			MoveToRandomPointTimer = 0;
			StartMoveToRandomPointTimer = 0;
		}
		if(EnemyType==9 && global.CountEnemy9<=3)
		{
			MoveToRandomPointTimer = 0;
			StartMoveToRandomPointTimer = 0;
		}
		if(EnemyType==10 && global.CountEnemy10<=3)
		{
			MoveToRandomPointTimer = 0;
			StartMoveToRandomPointTimer = 0;
		}
		if(EnemyType==11 && global.CountEnemy11<=3)
		{
			MoveToRandomPointTimer = 0;
			StartMoveToRandomPointTimer = 0;
		}
	}
	
	
	/// <summary>
	/// Casts a ray of length GroundDistance downward from _groundChecker every 0.125 s, ignoring
	/// triggers. Between casts, the last result stands.
	/// </summary>
	void Grounded()
	{
			if(isGroundedTimer<=0)
			{
				isGroundedTimer = 0.125f;
				_isGrounded = Physics.Raycast (_groundChecker.position, new Vector3 (0, -1, 0), GroundDistance , Ground, QueryTriggerInteraction.Ignore);
			}
			else
			{
				isGroundedTimer = isGroundedTimer - Time.deltaTime;
			}
		
	}
	
	
	
	
	
	/// <summary>
	/// Once, 2.5 s after death: possibly drop health, schedule destruction in 0.5 s, count the kill
	/// and spill coins.
	/// </summary>
	void DeletionEnemy()
	{
		if(Health <= 0 )
		{
			DeletionTimer = DeletionTimer - Time.deltaTime;
			
				if(DeletionTimer <=0 && !DeletionEnemyOneshot)
				{
					DeletionEnemyOneshot = true;
					
					// While fewer than two health pickups exist (global.HealthTotalCount), there
					// is a 1 in 50 chance when the player's health is 5 or less, plus a 1 in 100
					// chance. Separately, there is a 1 in 150 chance regardless.
					if(global.HealthTotalCount<2)
					{
						if(global.Health<=5 && Random.Range(0, 50)==0)
						{
							Instantiate(HealthPrefab, transform.position+ Random.insideUnitSphere * 0.2f + new Vector3(0, 0.5f,0), Quaternion.identity);
						}
						if(Random.Range(0, 100)==0)
						{
							Instantiate(HealthPrefab, transform.position+ Random.insideUnitSphere * 0.2f + new Vector3(0, 0.5f,0), Quaternion.identity);
						}
					}
					
					if(Random.Range(0, 150)==0)
					{
						Instantiate(HealthPrefab, transform.position+ Random.insideUnitSphere * 0.2f + new Vector3(0, 0.5f,0), Quaternion.identity);
					}
					
					Destroy (gameObject, 0.5f);
					
					global.TotalKillCount++;
					
					// Coins per type, spawned by a coroutine that runs until the object is
					// destroyed 0.5 s later. Types 5, 8 and 9 drop none and add no per-type kill.
					if(EnemyType==0){StartCoroutine(SpawnCorCoin(1));global.Enemy0KillCount++;}
					if(EnemyType==1){StartCoroutine(SpawnCorCoin(1));global.Enemy1KillCount++;}
					if(EnemyType==2){StartCoroutine(SpawnCorCoin(Enemy2Coins-1));global.Enemy2KillCount++;}
					if(EnemyType==3){StartCoroutine(SpawnCorCoin(3));global.Enemy3KillCount++;}
					if(EnemyType==4){StartCoroutine(SpawnCorCoin(5));global.Enemy4KillCount++;}
					if(EnemyType==6){StartCoroutine(SpawnCorCoin(5));global.Enemy6KillCount++;}
					if(EnemyType==7){StartCoroutine(SpawnCorCoin(3));global.Enemy7KillCount++;}
					if(EnemyType==10){StartCoroutine(SpawnCorCoin(3));global.Enemy10KillCount++;}
					if(EnemyType==11){StartCoroutine(SpawnCorCoin(3));global.Enemy11KillCount++;}
				}
		}
	}
	
	/// <summary>
	/// Spawns count coins 0.01 to 0.03 s apart. A count of 0 or less spawns none.
	/// </summary>
	IEnumerator SpawnCorCoin(int count)
	{
		for(int f=1; f<=count; f++)
		{
			yield return new WaitForSeconds(Random.Range(0.01f, 0.03f));
			SpawnOneCoin();
		}
	}
	
	/// <summary>
	/// Places a coin within 2 units of a point 2 units above EnemyBody.
	/// </summary>
	void SpawnOneCoin()
	{
		Instantiate(CoinPrefab, EnemyBody.transform.position+ Random.insideUnitSphere * 2.0f + new Vector3(0, 2f,0), Quaternion.identity);
	}
	
	void SpawnHealthBonus()
	{
		Instantiate(HealthBonusPrefab, EnemyBody.transform.position + new Vector3(0, 2f,0), Quaternion.identity);
	}
	
	void SpawnMiniMapDeathIcon()
	{
		Instantiate(MiniMapDeathIconPrefab, EnemyBody.transform.position, Quaternion.identity);
	}
	
	/// <summary>
	/// Grows the scale by 4 per second and clamps it at 1, going from 0.2 to 1 in 0.2 s.
	/// </summary>
	void EnemyStartScale()
	{
		if(StartScale<1)
		{
			StartScale += 4 * Time.deltaTime;
			if(StartScale>1)
			{
				StartScale = 1;
			}
			gameObject.transform.localScale = new Vector3(StartScale, StartScale, StartScale);
		}
	}
	
	void DestroyEx()
	{
		Destroy (gameObject, 0.5f);
	}
	
	/// <summary>
	/// Undoes the spawn counting for types 0 to 11.
	/// </summary>
	void EnemyCountMinus()
	{

		if(EnemyType!=2)
		{
			global.EnemiesTotalCount--;
		}
		if(EnemyType==0){global.CountEnemy0--;}
		if(EnemyType==1){global.CountEnemy1--;}
		if(EnemyType==2){global.CountEnemy2--;}
		if(EnemyType==3){global.CountEnemy3--;}
		if(EnemyType==4){global.CountEnemy4--;}
		if(EnemyType==5){global.CountEnemy5--;}
		if(EnemyType==6){global.CountEnemy6--;}
		if(EnemyType==7){global.CountEnemy7--;}
		if(EnemyType==8){global.CountEnemy8--;}
		if(EnemyType==9){global.CountEnemy9--;}
		if(EnemyType==10){global.CountEnemy10--;}
		if(EnemyType==11){global.CountEnemy11--;}
	}
	

	/// <summary>
	/// Turns the bar's anchor to match the camera's rotation while both the enemy and the player
	/// are alive and within 30 units of each other.
	/// </summary>
	void DrawHealthBar()
	{
		if(Health>0 && Distance<30 && global.Health>0)
		{
			HealthBarBas.transform.rotation = MainCamera.transform.rotation;
		
			if(!HealthBarRenderer.enabled)
			{
				HealthBarRenderer.enabled = true;
			}
			if(!HealthBarBGRenderer.enabled)
			{
				HealthBarBGRenderer.enabled = true;
			}
		}
		else
		{
			if(HealthBarRenderer.enabled)
			{
				HealthBarRenderer.enabled = false;
			}
			if(HealthBarBGRenderer.enabled)
			{
				HealthBarBGRenderer.enabled = false;
			}
		}
		
		if(HealthBarRenderer.enabled)
		{
			HealthBarRenderer.enabled = false;
		}
		if(HealthBarBGRenderer.enabled)
		{
			HealthBarBGRenderer.enabled = false;
		}
	}
	
	
	/// <summary>
	/// Shows Health as text under the same alive-and-within-30 conditions as the bar.
	/// </summary>
	void HealthTextMeshProDraw()
	{
		if(Health>0 && Distance<30 && global.Health>0)
		{
			HealthTextMeshPro.text = ""+Health;
		
			if(!HealthTextMeshPro.enabled)
			{
				HealthTextMeshPro.enabled = true;
			}
		}
		else
		{
			if(HealthTextMeshPro.enabled)
			{
				HealthTextMeshPro.enabled = false;
			}
		}
	}
	
	
	/// <summary>
	/// Casts from the health-bar anchor toward the camera every 0.5 s within 30 units, or every 2 s
	/// beyond. A Player-tagged hit sets EnemySeesPlayerTimer to 0 and any other hit sets it to 1; a
	/// miss leaves it counting down.
	/// </summary>
	void DrawMarker()
	{
		if(EnemySeesPlayerTimer>0)
		{
			EnemySeesPlayerTimer = EnemySeesPlayerTimer - Time.deltaTime;
		}
		
		
		if(RayMarkerTimer>0)
		{
			RayMarkerTimer = RayMarkerTimer - Time.deltaTime;
		}
		if(RayMarkerTimer<=0)
		{
			
			if(Distance<30)
			{
				RayMarkerTimer = 0.5f;
			}
			if(Distance>=30)
			{
				RayMarkerTimer = 2;
			}
			
			
			rayDirectionMarker = MainCamera.transform.position - HealthBarBas.transform.position;
			if (Physics.Raycast (HealthBarBas.transform.position, rayDirectionMarker, out hitVisionMarker, 500f, _LayerMask, QueryTriggerInteraction.Ignore))
			{
				GetTag = hitVisionMarker.collider.tag;
				if(GetTag=="Player")
				{
					EnemySeesPlayerTimer = 0;
				}
				else
				{
					EnemySeesPlayerTimer = 1;
				}
			}
		}
	}
	
	/// <summary>
	/// Nearest object with the tag, compared by squared distance, which gives the same ordering
	/// without a square root. Returns null when none exists. Resetting FindClosestPointTimer to 2 s
	/// is how callers throttle it.
	/// </summary>
	public GameObject FindClosestPoint(string tagS)
	{
		FindClosestPointTimer = 2;
		
		GameObject[] gos;
		gos = GameObject.FindGameObjectsWithTag(tagS);
    	GameObject closest = null;
      	float distance = Mathf.Infinity;
        Vector3 position = transform.position;
		
        foreach (GameObject go in gos) 
		{
			Vector3 diff = (go.transform.position - position);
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
	/// Sets FindClosestCoinTimer to 0.6 s on each call.
	/// </summary>
	public GameObject FindClosestCoin(string tagS)
	{
		FindClosestCoinTimer = 0.6f;
		
		GameObject[] gos;
		gos = GameObject.FindGameObjectsWithTag(tagS);
    	GameObject closest = null;
      	float distance = Mathf.Infinity;
        Vector3 position = transform.position;
		
        foreach (GameObject go in gos) 
		{
			Vector3 diff = (go.transform.position - position);
            float curDistance = diff.sqrMagnitude;
            if (curDistance < distance && distance > Distance) 
			{
                closest = go;
                distance = curDistance;
            }
        }
		
		return closest;
	}
	
	/// <summary>
	/// At most one play per 0.05 s, on the unscaled source.
	/// </summary>
	void PlaySoundDamageWeakPoint()
	{
		if(audioSUnscaled!=null && SoundWeakPointDamageTimer<=0)
		{
			SoundWeakPointDamageTimer = 0.05f;
			audioSUnscaled.PlayOneShot(DamageWeakPointSound);
		}
	}
	
	/// <summary>
	/// Each clip array needs at least one clip, since Random.Range(0, n) picks an index from 0 to
	/// n−1.
	/// </summary>
	void PlaySoundEnemyDie()
	{
		audioS.PlayOneShot(EnemyDieSound[Random.Range(0, EnemyDieSound.Length)]);
	}
	void PlaySoundPlasmaShoot()
	{
		audioS.PlayOneShot(PlasmaShootSound);
	}
	void PlaySoundAlarmShoot()
	{
		audioS.PlayOneShot(AlarmShootSound);
	}
	void PlaySoundEnemyKick()
	{
		audioS.PlayOneShot(EnemyKickSound[Random.Range(0, EnemyKickSound.Length)]);
	}
	
	
	/// <summary>
	/// At most one bleat per 3 s.
	/// </summary>
	void PlaySoundEnemyBleat()
	{
		if(BleatTimer<=0)
		{
			BleatTimer = 3;
			audioS.PlayOneShot(EnemyBleatSound[Random.Range(0, EnemyBleatSound.Length)]);
		}
	}
	
	
	/// <summary>
	/// Pitch is the product of the three global time scales, so sounds slow down and speed up with
	/// them. Volume is 5% of GeneralVolume, and the source is muted while NoSoundOnStart is above
	/// 0.
	/// </summary>
	public void SetSoundVolume()
	{
		audioS.pitch = global.timeScaleG * global.timeScaleF * global.timeScaleWeapon;
		
		if(global.NoSoundOnStart<=0)
		{
			audioS.volume = global.GeneralVolume*0.05f;
		}
		else
		{
			audioS.volume = 0;
		}
	}
	
	/// <summary>
	/// Same volume rule, with pitch held at 1.
	/// </summary>
	public void SetaudioSUnscaledVolume()
	{
		audioSUnscaled.pitch = 1;
		
		if(global.NoSoundOnStart<=0)
		{
			audioSUnscaled.volume = global.GeneralVolume*0.05f;
		}
		else
		{
			audioSUnscaled.volume = 0;
		}
	}
	
	/// <summary>
	/// Below speed 7, wheel pitch tracks Speed / 2 times the time scales (Speed 4 gives 2 at normal
	/// time); above 7 it holds its last value. The source runs only within 15 units and outside the
	/// menu.
	/// </summary>
	public void SetWheelVolume()
	{
		if(global.NoSoundOnStart<=0 && _isGrounded)
		{
			audioSWheel.volume = global.GeneralVolume*0.05f;
			
			if(Speed<7)
			{
				audioSWheel.pitch = (Speed/2) * global.timeScaleG * global.timeScaleF * global.timeScaleWeapon;
			}
		}
		else
		{
			audioSWheel.volume = 0;
		}
		
		
		
		if(Distance<15 && !global.Menu)
		{
			if(!audioSWheel.enabled)
			{
				audioSWheel.enabled = true;
			}
		}
		else
		{
			if(audioSWheel.enabled)
			{
				audioSWheel.enabled = false;
			}
		}
	}
	
	/// <summary>
	/// Retags turret_target; this runs 0.5 s after death.
	/// </summary>
	void ChangeTargetTag()
	{
		if(turret_target!=null)
		{
			turret_target.gameObject.tag = "dynamic_metal";
		}
	}
	
	/// <summary>
	/// Adds one carried coin, up to MaxEnemy2Coins.
	/// </summary>
	void CoinPlus()
	{
		if(Enemy2Coins<MaxEnemy2Coins)
		{
			Enemy2Coins++;
		}
	}
	
	/// <summary>
	/// Shows the carried coin count for type 2, blank once dead.
	/// </summary>
	void CoinsTextMeshProDraw()
	{
		if(EnemyType==2)
		{
			if(Health>0)
			{
				CoinsTextMeshPro.text = "" + Enemy2Coins;
			}
			else
			{
				CoinsTextMeshPro.text = "";
			}
		}
	}
	
	/// <summary>
	/// Registers this enemy in the counter for its type, for types 0 to 16.
	/// </summary>
	void CalculateCount()
	{
		if(EnemyType == 0){global.CountEnemy0++;}
		if(EnemyType == 1){global.CountEnemy1++;}
		if(EnemyType == 2){global.CountEnemy2++;}
		if(EnemyType == 3){global.CountEnemy3++;}
		if(EnemyType == 4){global.CountEnemy4++;}
		if(EnemyType == 5){global.CountEnemy5++;}
		if(EnemyType == 6){global.CountEnemy6++;}
		if(EnemyType == 7){global.CountEnemy7++;}
		if(EnemyType == 8){global.CountEnemy8++;}
		if(EnemyType == 9){global.CountEnemy9++;}
		if(EnemyType == 10){global.CountEnemy10++;}
		if(EnemyType == 11){global.CountEnemy11++;}
		if(EnemyType == 12){global.CountEnemy12++;}
		if(EnemyType == 13){global.CountEnemy13++;}
		if(EnemyType == 14){global.CountEnemy14++;}
		if(EnemyType == 15){global.CountEnemy15++;}
		if(EnemyType == 16){global.CountEnemy16++;}
	}
	

	
	/// <summary>
	/// Stores the turret aim point.
	/// </summary>
	void Target (Vector3 target)
	{
		this.target = target;
	}
	
	/// <summary>
	/// Debug drawing. While global.ShowEnemyNavigation is on, a LineRenderer is created once with
	/// the Sprites/Default shader (blue to green for type 2, yellow to red otherwise) and rebuilt
	/// each frame from the agent's path corners.
	/// </summary>
	void DrawNavigation()
	{
		if(global.ShowEnemyNavigation)
		{
			NavMeshAgent agent = this.GetComponent<NavMeshAgent>();
			if (agent == null || agent.path == null)
		   		return;
			LineRenderer line = this.GetComponent<LineRenderer>();
			if (line == null)
			{
		     	line = this.gameObject.AddComponent< LineRenderer >();
				
		      	line.material = new Material(Shader.Find("Sprites/Default")) { color = Color.white };
			  	
		      	line.SetWidth(0.15f,0.15f);
				if(EnemyType==2)
				{
					line.SetColors(Color.blue,Color.green);
				}
				if(EnemyType!=2)
				{
					line.SetColors(Color.yellow,Color.red);
				}
			}
			
			NavMeshPath path = agent.path;
			line.SetVertexCount(path.corners.Length);
			
			for (int i = 0; i < path.corners.Length; i++)
			{
		      line.SetPosition(i, path.corners[i]);
			}
		}
	}
	
	
}

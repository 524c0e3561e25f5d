/*
 * Runs a first-person arsenal of ten weapons, plus an unarmed state for carrying a barrel. Every
 * frame Update sets the audio, handles barrel pickup and eases the aim offsets. Outside the menu
 * it then runs weapon switching, animation, muzzle lights, smoke and the firing code for whichever
 * weapon global.WeaponSelect names. Almost all shared state lives in the static global class:
 * selection, ammo, key bindings, time scales, effect budgets and light intensities. Firing is
 * gated by per-weapon cooldowns and global.PauseShooting. Hitscan weapons cast rays from a
 * jittered screen centre and spawn tag-specific impacts, decals and tracers, while the others
 * spawn projectile prefabs, some after a short Invoke delay.
 */
using System;
using System.Collections;
using UnityEngine;
using PigeonCoopToolkit.Effects.Trails;

namespace ThreeEyedGames.DecaliciousExample
{
	/// <summary>
	/// One MonoBehaviour holds every weapon at once; the only thing that tells them apart is
	/// global.WeaponSelect, which runs from 1 to 10, with 0 meaning no weapon in hand.
	/// </summary>
	public class Shooting : MonoBehaviour
	{
		/// <summary>
		/// Seconds a bullet-hole decal stays untouched before RemoveDecal starts fading it. With
		/// the default of 1, each hole begins to fade one second after it is made.
		/// </summary>
		public float RemoveAfterSeconds = 1f;

		private int ammo = 10000000;

		private int damage = 1;

		private float maxDist = 10000f;

		public Color RedHotMinigunColor = Color.white;

		public GameObject WeaponShootPoint;

		public Material TraceShotMaterial;

		/// <summary>
		/// Base distance in world units that impact effects are pushed off the hit surface along
		/// its normal. Call sites scale it: ×2 gives 0.02 units for sparks, ×55 gives 0.55 units
		/// for the flash, ×0.5 gives 0.005 for hole flashes and ×0.025 gives 0.00025 for impact
		/// sounds.
		/// </summary>
		private float floatInFrontOfWall = 0.01f;

		/// <summary>
		/// Passed to GetRandom as its median exponent. At 1 the shot offset radius is spread evenly
		/// between zero and the full spread. Larger values would bunch shots toward the centre,
		/// because a uniform value raised to a power above 1 leans toward zero.
		/// </summary>
		private float median = 1f;

		/// <summary>
		/// Base spread in screen pixels, before it is scaled by screen size and
		/// global.PlayerAccuracyFactor in each fire method.
		/// </summary>
		private float range = 10f;

		private float bulletSpeed = 20f;

		/// <summary>
		/// Scratch reference to the muzzle effect spawned last, kept only long enough to parent or
		/// rescale it. Every spawn site overwrites it.
		/// </summary>
		private GameObject tempPS;

		/// <summary>
		/// Scratch reference to the shell just spawned by a ShellWeapon method, used only to push
		/// its Rigidbody.
		/// </summary>
		private GameObject tempShell;

		private GameObject TempInst;

		/// <summary>
		/// Copy of global.Run taken at the top of GunsAnimation, so all the run checks in one frame
		/// see the same value.
		/// </summary>
		private bool Run;

		public Light PointLightGunFireR;

		public Light PointLightGunFireL;

		public Light PointLightWeapon2Fire;

		public Light PointLightWeapon3Fire;

		public Light PointLightWeapon4RFire;

		public Light PointLightWeapon4LFire;

		public Light PointLightWeapon5Fire;

		public Light PointLightWeapon6Fire;

		public Light PointLightWeapon6Fire2;

		public Light PointLightWeapon7Fire;

		public Light PointLightWeapon8Fire;

		public Light PointLightWeapon9Fire;

		public Light PointLightWeapon10Fire;

		public Light PointLightWeapon11Fire;

		public ParticleSystem Weapon6FlashParticleSystem;

		public ParticleSystem Weapon7FlashParticleSystem;

		public ParticleSystem Weapon9FlashParticleSystemL;

		public ParticleSystem Weapon9FlashParticleSystemR;

		public ParticleSystem Weapon10FlashParticleSystem;

		public GameObject ShotFlash;

		public GameObject ShotFlashPistol;

		public GameObject ShotSpark;

		public GameObject SparkMetalEmbers;

		public GameObject SparkMetalEmbersBig;

		public GameObject ShotDustWeapon3;

		public GameObject ShotDustWeapon4;

		public GameObject ShotDustWeapon8;

		public GameObject ShotDustWeapon9;

		public GameObject ShotPlasmagunFlash;

		public GameObject DestructorBulletFlash;

		public GameObject ShotLaserFlash;

		public GameObject Spark1;

		public GameObject SparkGravity;

		public GameObject Flash1;

		public GameObject Concrete1;

		public GameObject Concrete2;

		public GameObject Concrete3;

		public GameObject Concrete4;

		public GameObject BulletHoleConcreteSound;

		public GameObject BulletHoleMetalSound;

		private GameObject flash;

		public GameObject HandsAndPistolL;

		public GameObject HandsAndPistolR;

		public Animation AnimPistolR;

		/// <summary>
		/// Seconds the right pistol's current clip is left alone. While it is at or above zero,
		/// GunsAnimation only counts it down; once it is negative, GunsAnimation crossfades to idle
		/// or idle_run every frame. The other AnimWeapon...Pause fields work the same way for their
		/// weapons.
		/// </summary>
		private float AnimPistolRPause;

		public Animation AnimPistolL;

		private float AnimPistolLPause;

		public GameObject Weapon1ShotPointR;

		public GameObject Weapon1ShotPointL;

		public GameObject Weapon1ShotPointR2;

		public GameObject Weapon1ShotPointL2;

		/// <summary>
		/// Picks which pistol fires: true is the right one, false the left. Update toggles it per
		/// shot in dual mode and forces it true in single mode. fire_Weapon1 reads it again to
		/// start the tracer from the matching muzzle.
		/// </summary>
		private bool PistolTumblerLR;

		public GameObject ShellWeapon1Prefab;

		public GameObject Weapon1ShellPointL;

		public GameObject Weapon1ShellPointR;

		public GameObject HandsAndWeapon2;

		public Animation AnimWeapon2;

		private float AnimWeapon2Pause;

		public GameObject Weapon2ShotPoint;

		public GameObject Weapon2ShotPoint2;

		public GameObject Weapon2ShellPoint;

		public GameObject ShellWeapon2Prefab;

		public SmokePlume Weapon2SmokePlume;

		/// <summary>
		/// Smoke timer for weapon 2. Each shot sets it to 3.5 and SmokePlume counts it down; the
		/// plume emits only while it lies between 0 and 3.
		/// </summary>
		private float Weapon2SmokePlumeTimerEmit;

		private int Weapon2LineupCounter;

		public GameObject HandsAndWeapon3;

		public Animation AnimWeapon3;

		private float AnimWeapon3Pause;

		public GameObject Weapon3ShotPoint;

		public GameObject Weapon3ShotPoint2;

		public GameObject Weapon3ShotPoint3;

		public GameObject Weapon3ShellPoint;

		public GameObject ShellWeapon3Prefab;

		public SmokePlume Weapon3SmokePlume;

		private float Weapon3SmokePlumeTimerEmit;

		public GameObject HandsAndWeapon4R;

		public GameObject HandsAndWeapon4L;

		public Animation AnimWeapon4R;

		private float AnimWeapon4RPause;

		public GameObject Weapon4ShotPointR;

		public SmokePlume Weapon4RSmokePlume;

		private float Weapon4RSmokePlumeTimerEmit;

		/// <summary>
		/// Same left/right alternation as PistolTumblerLR, for weapon 4. fire_Weapon4 runs later
		/// through Invoke and reads it at that moment.
		/// </summary>
		private bool Weapon4TumblerLR;

		public Animation AnimWeapon4L;

		private float AnimWeapon4LPause;

		public GameObject Weapon4ShotPointL;

		public SmokePlume Weapon4LSmokePlume;

		private float Weapon4LSmokePlumeTimerEmit;

		public GameObject HandsAndWeapon5;

		public Animation AnimWeapon5;

		private float AnimWeapon5Pause;

		public GameObject Weapon5ShotPoint1;

		public GameObject Weapon5ShotPoint2;

		public Renderer HandsAndWeapon5Grenage0Renderer;

		public Renderer HandsAndWeapon5Grenage1Renderer;

		public Renderer HandsAndWeapon5Grenage2Renderer;

		public Renderer HandsAndWeapon5Grenage3Renderer;

		public Renderer HandsAndWeapon5Grenage4Renderer;

		public Renderer HandsAndWeapon5Grenage5Renderer;

		public Renderer HandsAndWeapon5Grenage6Renderer;

		public Renderer HandsAndWeapon5Grenage7Renderer;

		public GameObject HandsAndWeapon6;

		public Animation AnimWeapon6;

		private float AnimWeapon6Pause;

		public GameObject Weapon6ShotPoint;

		public GameObject Weapon6ShotPoint2;

		public GameObject Weapon6ShellPoint;

		public GameObject ShellWeapon6Prefab;

		public GameObject weapon6drum;

		/// <summary>
		/// Spin speed of the weapon 6 drum. It rises by 2400 per second while the primary key is
		/// held and is braked in several places in Update. It drives the visual rotation (twice
		/// this value, in degrees per second), the fire interval (40 divided by it) and the drum
		/// sound's volume and pitch.
		/// </summary>
		private float weapon6drumTurnSpeed;

		public Material RedHotMinigunMaterial;

		/// <summary>
		/// Heat of weapon 6. Each shot adds 0.015 while it is below 1 and the drum is turning
		/// faster than 10, and Update removes 0.1 per second. It scales the material's emission,
		/// sets the intensity of PointLightWeapon6Fire2 and turns on steam above 0.3.
		/// </summary>
		public float RedHotMinigunColorIntensity;

		public AudioSource weapon6drumAudioS;

		private float weapon6drumAudioSPitch;

		private float weapon6drumAudioSVolume;

		public ParticleSystem Weapon6SteamParticleSystem;

		public GameObject HandsAndWeapon7;

		public Animation AnimWeapon7;

		private float AnimWeapon7Pause;

		public GameObject Weapon7ShotPoint;

		public GameObject Weapon7ShotPoint2;

		/// <summary>
		/// Zeroed by Update unless only the secondary key is held on weapon 7. GunsAnimation's run
		/// checks for weapons 7 and 9 require it to be at or below zero.
		/// </summary>
		private float Weapon7Loading;

		public AudioSource Weapon7AudioSource;

		public GameObject HandsAndWeapon8;

		public Animation AnimWeapon8;

		private float AnimWeapon8Pause;

		public GameObject Weapon8ShotPoint;

		public GameObject Weapon8ShotPoint2;

		public GameObject HandsAndWeapon9;

		public Animation AnimWeapon9;

		private float AnimWeapon9Pause;

		public GameObject Weapon9ShotPointL;

		public GameObject Weapon9ShotPointR;

		public GameObject Weapon9ShotPointLSpawn;

		public GameObject Weapon9ShotPointRSpawn;

		/// <summary>
		/// Flipped before each primary shot of weapon 9. The value true fires the left side and
		/// false the right, so the first shot after the scene starts comes from the left.
		/// </summary>
		private bool Weapon9TumblerLR;

		public GameObject Weapon9ShellPointL;

		public GameObject Weapon9ShellPointR;

		public GameObject ShellWeapon9Prefab;

		public GameObject HandsAndWeapon10;

		public Animation AnimWeapon10;

		private float AnimWeapon10Pause;

		public GameObject Weapon10ShotPoint;

		public GameObject Weapon10ShotPoint2;

		public AudioSource audioS;

		public AudioClip Weapon1ShotSound;

		public AudioClip Weapon1NoAmmoSound;

		public AudioClip Weapon2ShotSound;

		public AudioClip Weapon2NoAmmoSound;

		public AudioClip Weapon3Shot1Sound;

		public AudioClip Weapon3Shot2Sound;

		public AudioClip Weapon3ReloadSound;

		public AudioClip Weapon3NoAmmoSound;

		public AudioClip Weapon4ShotSound;

		public AudioClip Weapon4NoAmmoSound;

		public AudioClip Weapon5ShotSound;

		public AudioClip Weapon5NoAmmoSound;

		public AudioClip Weapon6ShotSound;

		public AudioClip Weapon6NoAmmoSound;

		public AudioClip Weapon7Shot1Sound;

		public AudioClip Weapon7Shot2Sound;

		public AudioClip Weapon7NoAmmoSound;

		public AudioClip Weapon8ShotSound;

		public AudioClip Weapon8NoAmmoSound;

		public AudioClip Weapon9Shot1Sound;

		public AudioClip Weapon9Shot2Sound;

		public AudioClip Weapon9NoAmmoSound;

		public AudioClip Weapon10Shot1Sound;

		public AudioClip Weapon10Shot2Sound;

		public AudioClip Weapon10NoAmmoSound;

		/// <summary>
		/// Camera whose ScreenPointToRay turns the jittered screen centre into shot rays. Start
		/// never looks it up, so it must be assigned in the Inspector.
		/// </summary>
		public Camera camera;

		private float screenY;

		private float screenX;

		public GameObject Hole;

		public GameObject HoleFlash;

		public GameObject HoleSpeedFlash;

		/// <summary>
		/// Tag of the last object any shot ray hit. It is overwritten by every ray, including the
		/// extra force rays, so it is only meaningful just after the Raycast that set it.
		/// </summary>
		private string GetTag;

		private float DistanceHit;

		private float nextFire;

		/// <summary>
		/// Start sets these forces, and each hit applies half of the value at the hit point. That
		/// gives 250 for the pistol, 500 for weapon 2, 100 per shotgun pellet, 1000 for weapon 4,
		/// 500 for weapon 6 and 500 for each extra force ray.
		/// </summary>
		private float Weapon1hitForce;

		private float Weapon2hitForce;

		private float Weapon3hitForce;

		private float Weapon4hitForce;

		private float Weapon6hitForce;

		private float WeaponAddhitForce;

		private float angle;

		private float dist;

		private Vector3 dir;

		private Ray ray;

		/// <summary>
		/// Generic countdown that Update reduces alongside the per-weapon ones; no fire check in
		/// this class reads it.
		/// </summary>
		private float fireRate;

		/// <summary>
		/// Per-weapon cooldown in seconds. A shot or an empty click sets it, and Update subtracts
		/// deltaTime while it is non-negative; the weapon may act again once it is at or below
		/// zero. The matching global.fireRateMaxN stores the value it was last set to, which gives
		/// the percentage shown by the crosshair fill.
		/// </summary>
		private float fireRateWeapon1;

		private float fireRateWeapon2;

		private float fireRateWeapon3;

		private float fireRateWeapon4;

		private float fireRateWeapon5;

		private float fireRateWeapon6;

		private float fireRateWeapon7;

		private float fireRateWeapon8;

		private float fireRateWeapon9;

		private float fireRateWeapon10;

		/// <summary>
		/// Share of the selected weapon's cooldown still to run, on a 0–100 scale. Update divides
		/// it by 100 into global.AimFillValue.
		/// </summary>
		private float fireRatePercent;

		private float fireRateMax;

		private float fireRateMaxWeapon1;

		private float fireRateMaxWeapon2;

		private float fireRateMaxWeapon3;

		private float fireRateMaxWeapon4;

		private float fireRateMaxWeapon5;

		private float fireRateMaxWeapon6;

		private float fireRateMaxWeapon7;

		private float fireRateMaxWeapon8;

		private float fireRateMaxWeapon9;

		private float fireRateMaxWeapon10;

		public Transform DestructorBulletPrefab;

		public Transform WeaponFunPrefab;

		public Transform GrenadePrefab;

		public Transform Grenade2Prefab;

		public GameObject RocketPrefab;

		public Transform PlasmaSpherePrefab;

		public Transform PlasmaSphere2Prefab;

		public Transform SpearPrefab;

		public Transform ShrapnelPrefab;

		public Transform ShrapnelPacketPrefab;

		/// <summary>
		/// Debounce for scroll-wheel switching, in unscaled seconds. Each accepted scroll sets it
		/// to 0.06 s, so a wheel flick that reports over several frames moves only one step.
		/// </summary>
		private float ScrollWheelTimer;

		/// <summary>
		/// Start replaces the Inspector value with the object named "MainCamera". BarrelTake casts
		/// its pickup ray from that object's position along its forward axis.
		/// </summary>
		public GameObject MainCamera;

		/// <summary>
		/// Limits the barrel pickup raycast to at most one cast every 0.05 s.
		/// </summary>
		public float BarrelRayTimer;

		/// <summary>
		/// Set true when the action key grabs a barrel, and false when the key is held while the
		/// ray hits anything else.
		/// </summary>
		public bool _isBarrel;

		/// <summary>
		/// Layers the 4-unit pickup ray can hit.
		/// </summary>
		public LayerMask BarrelLayerMask;

		public RaycastHit Barrelhit;

		/// <summary>
		/// Layers every shot and extra force ray tests against, out to 950 units.
		/// </summary>
		public LayerMask ShotLayerMask;

		public bool Key1Fire;

		public bool Key2Fire;

		private void Start()
		{
			// GameObject.Find returns only active objects by exact name. Each of these must exist
			// and be active when Start runs; if one is missing, .transform throws and the rest of
			// Start is skipped.
			AimingBasisWeapon2 = GameObject.Find("AimingBasisWeapon2").transform;
			Weapon2AimOn = GameObject.Find("Weapon2AimOn").transform;
			Weapon2AimOff = GameObject.Find("Weapon2AimOff").transform;

			AimingBasisWeapon3 = GameObject.Find("AimingBasisWeapon3").transform;
			Weapon3AimOn = GameObject.Find("Weapon3AimOn").transform;
			Weapon3AimOff = GameObject.Find("Weapon3AimOff").transform;

			AimingBasisWeapon1L = GameObject.Find("AimingBasisWeapon1L").transform;
			Weapon1LAimOn = GameObject.Find("Weapon1LAimOn").transform;
			Weapon1LAimOff = GameObject.Find("Weapon1LAimOff").transform;
			AimingBasisWeapon1R = GameObject.Find("AimingBasisWeapon1R").transform;
			Weapon1RAimOn = GameObject.Find("Weapon1RAimOn").transform;
			Weapon1RAimOff = GameObject.Find("Weapon1RAimOff").transform;
			AimingBasisWeapon4L = GameObject.Find("AimingBasisWeapon4L").transform;
			Weapon4LAimOn = GameObject.Find("Weapon4LAimOn").transform;
			Weapon4LAimOff = GameObject.Find("Weapon4LAimOff").transform;
			AimingBasisWeapon4R = GameObject.Find("AimingBasisWeapon4R").transform;
			Weapon4RAimOn = GameObject.Find("Weapon4RAimOn").transform;
			Weapon4RAimOff = GameObject.Find("Weapon4RAimOff").transform;


			// Resets shared values this class multiplies by: accuracy scales every shot's spread,
			// and timeScaleG scales audio pitch and the countdown of PauseShooting.
			global.PlayerAccuracyFactor = 1f;
			// Replaces any Inspector value with the AudioSource on this same GameObject. Every
			// weapon sound is a PlayOneShot on this source, so they all share its volume and
			// pitch.
			audioS = base.GetComponent<AudioSource>();
			// Base forces; the comment on the field declarations shows the halved values that are
			// actually applied.
			Weapon1hitForce = 500f;
			Weapon2hitForce = 1000f;
			Weapon3hitForce = 200f;
			Weapon4hitForce = 2000f;
			Weapon6hitForce = 1000f;
			WeaponAddhitForce = 1000f;
			global.timeScaleG = 1f;
			// Playback speeds for each clip. The Animation indexer returns null for an unknown
			// clip name, so every name listed here must exist on its component or the assignment
			// throws.
			AnimPistolL["idle"].speed = 0.5f;
			AnimPistolL["idle_run"].speed = 0.5f;
			AnimPistolL["fire2"].speed = 2f;
			AnimPistolL["show"].speed = 1.2f;
			AnimPistolR["idle"].speed = 0.5f;
			AnimPistolR["idle_run"].speed = 0.5f;
			AnimPistolR["fire2"].speed = 2f;
			AnimPistolR["show"].speed = 1f;
			AnimWeapon2["idle"].speed = 0.125f;
			AnimWeapon2["fire"].speed = 5f;
			AnimWeapon2["show"].speed = 1f;
			AnimWeapon2["noammo"].speed = 1f;
			AnimWeapon3["idle"].speed = 0.5f;
			AnimWeapon3["idle_run"].speed = 0.5f;
			AnimWeapon3["show"].speed = 0.3f;
			AnimWeapon3["noammo"].speed = 1f;
			AnimWeapon4R["idle"].speed = 1.5f;
			AnimWeapon4R["idle_run"].speed = 1.5f;
			AnimWeapon4R["show"].speed = 0.4f;
			AnimWeapon4R["noammo"].speed = 1f;
			AnimWeapon4L["idle"].speed = 1.5f;
			AnimWeapon4L["idle_run"].speed = 1.5f;
			AnimWeapon4L["show"].speed = 0.4f;
			AnimWeapon4L["noammo"].speed = 1f;
			AnimWeapon5["idle"].speed = 0.055f;
			AnimWeapon5["fire"].speed = 2f;
			AnimWeapon5["show"].speed = 0.8f;
			AnimWeapon5["noammo"].speed = 1f;
			AnimWeapon6["idle"].speed = 0.055f;
			AnimWeapon6["fire"].speed = 2f;
			AnimWeapon6["show"].speed = 0.75f;
			AnimWeapon6["noammo"].speed = 1f;
			AnimWeapon7["idle"].speed = 0.5f;
			AnimWeapon7["idle_run"].speed = 0.5f;
			AnimWeapon7["fire"].speed = 1.5f;
			AnimWeapon7["fire2"].speed = 1.15f;
			AnimWeapon7["show"].speed = 1.25f;
			AnimWeapon7["noammo"].speed = 2f;
			AnimWeapon7["loading"].speed = 0.75f;
			AnimWeapon8["idle"].speed = 0.5f;
			AnimWeapon8["idle"].speed = 0.5f;
			AnimWeapon8["fire"].speed = 0.5f;
			AnimWeapon8["show"].speed = 0.75f;
			AnimWeapon8["noammo"].speed = 1f;
			AnimWeapon9["idle"].speed = 0.5f;
			AnimWeapon9["fire"].speed = 0.85f;
			AnimWeapon9["fire2"].speed = 0.85f;
			AnimWeapon9["fire3"].speed = 0.85f;
			// timeScaleG was set to 1 a few lines above, so this speed starts at 2 no matter what
			// the scene had before.
			AnimWeapon9["show"].speed = 2f * global.timeScaleG;
			AnimWeapon9["noammo"].speed = 1f;
			AnimWeapon10["idle"].speed = 0.5f;
			AnimWeapon10["fire"].speed = 1f;
			AnimWeapon10["show"].speed = 1.5f;
			AnimWeapon10["noammo"].speed = 0.8f;
			// Each line looks up the Renderer on the same GameObject as the Inspector reference
			// and stores it back. DrawingGrenadesInDrum turns these eight renderers on and off by
			// ammo count.
			HandsAndWeapon5Grenage0Renderer = HandsAndWeapon5Grenage0Renderer.GetComponent<Renderer>();
			HandsAndWeapon5Grenage1Renderer = HandsAndWeapon5Grenage1Renderer.GetComponent<Renderer>();
			HandsAndWeapon5Grenage2Renderer = HandsAndWeapon5Grenage2Renderer.GetComponent<Renderer>();
			HandsAndWeapon5Grenage3Renderer = HandsAndWeapon5Grenage3Renderer.GetComponent<Renderer>();
			HandsAndWeapon5Grenage4Renderer = HandsAndWeapon5Grenage4Renderer.GetComponent<Renderer>();
			HandsAndWeapon5Grenage5Renderer = HandsAndWeapon5Grenage5Renderer.GetComponent<Renderer>();
			HandsAndWeapon5Grenage6Renderer = HandsAndWeapon5Grenage6Renderer.GetComponent<Renderer>();
			HandsAndWeapon5Grenage7Renderer = HandsAndWeapon5Grenage7Renderer.GetComponent<Renderer>();
			// Overrides the Inspector colour with orange-red and applies it at once, so the
			// barrel's glow matches RedHotMinigunColorIntensity before the first shot. With an
			// intensity of 0 the emission is black.
			RedHotMinigunColor = new Color(1f, 0.3f, 0.1f, 1f);
			RedHotMinigunMaterial.SetColor("_EmissionColor", RedHotMinigunColor * RedHotMinigunColorIntensity);
			// Runs after the lookups above, so BarrelTake can use this object from the first
			// Update.
			MainCamera = GameObject.Find("MainCamera");
		}

		/// <summary>
		/// Handles looking at a barrel and grabbing it. The prompt alpha and the pickup timeout
		/// decay every frame. Only while no barrel is held and the timeout has run out does it cast
		/// a short ray from the main camera, which outlines whatever it hits. Holding the action
		/// key on a barrel empties the hands by setting WeaponSelect to 0 and tells the barrel to
		/// fly to the hand.
		/// </summary>
		private void BarrelTake()
		{
			if (global.TakeBarrelTextAlpha > 0f)
			{
				global.TakeBarrelTextAlpha -= Time.deltaTime;
			}
			if (global.PickUpObjectsTimeout > 0f)
			{
				global.PickUpObjectsTimeout -= Time.deltaTime;
			}
			// Double negation: the body runs only when BarrelInHand is false and
			// PickUpObjectsTimeout is at or below 0.
			if (!(global.BarrelInHand != false || !(global.PickUpObjectsTimeout <= 0f)))
			{
				if (BarrelRayTimer <= 0f)
				{
					// The timer is reset before casting, so the ray runs at most once every 0.05 s
					// and not on every frame.
					BarrelRayTimer = 0.05f;
					RaycastHit hitInfo;
					// The bool result is ignored. On a miss hitInfo stays at its default, whose
					// collider is null, and the check below relies on that.
					Physics.Raycast(MainCamera.transform.position, MainCamera.transform.TransformDirection(Vector3.forward), out hitInfo, 4f, BarrelLayerMask, QueryTriggerInteraction.Ignore);
					if (hitInfo.collider != null)
					{
						// Asks any hit object to outline itself. DontRequireReceiver lets
						// colliders without a SetOutline method ignore the message instead of
						// logging an error.
						hitInfo.collider.SendMessage("SetOutline", 0.1f, SendMessageOptions.DontRequireReceiver);
						if (hitInfo.collider.gameObject.tag == "barrel")
						{
							// This method subtracts deltaTime from the prompt alpha, so a value of
							// 0.1 fades within about 0.1 s. The next ray 0.05 s later refreshes it
							// for as long as the player keeps looking at the barrel.
							global.TakeBarrelTextAlpha = 0.1f;
						}
						if (Input.GetKey(global.KeyAction))
						{
							if (hitInfo.collider.gameObject.tag == "barrel")
							{
								// WeaponSelect 0 matches none of the model checks in
								// WeaponSelectG, so every weapon hides. In the firing code only
								// zoom handles 0, and scroll switching refuses to leave 0.
								global.WeaponSelect = 0;
								// WeaponSelectG sets this back to true on any scroll or number-key
								// switch, which is how the barrel is let go.
								global.BarrelDrop = false;
								hitInfo.collider.SendMessage("BarrelFlyToHandF", SendMessageOptions.DontRequireReceiver);
								hitInfo.collider.SendMessage("SetOutline", 0f, SendMessageOptions.DontRequireReceiver);
								_isBarrel = true;
							}
							else
							{
								_isBarrel = false;
							}
						}
					}
				}
				// The countdown sits inside the gate, so while a barrel is held the timer stays
				// frozen at whatever value it last had.
				if (BarrelRayTimer > 0f)
				{
					BarrelRayTimer -= Time.deltaTime;
				}
			}
		}

		/// <summary>
		/// Aim pivots and their targets for weapons 1–4, looked up by name in Start. Aiming moves
		/// each pivot toward its AimOn or AimOff anchor.
		/// </summary>
		private Transform AimingBasisWeapon2;
		private Transform Weapon2AimOn;
		private Transform Weapon2AimOff;
		private Transform AimingBasisWeapon3;
		private Transform Weapon3AimOn;
		private Transform Weapon3AimOff;
		private Transform AimingBasisWeapon1L;
		private Transform AimingBasisWeapon1R;
		private Transform Weapon1LAimOn;
		private Transform Weapon1LAimOff;
		private Transform Weapon1RAimOn;
		private Transform Weapon1RAimOff;
		private Transform AimingBasisWeapon4L;
		private Transform AimingBasisWeapon4R;
		private Transform Weapon4LAimOn;
		private Transform Weapon4LAimOff;
		private Transform Weapon4RAimOn;
		private Transform Weapon4RAimOff;

		/// <summary>
		/// Eases the aim pivots of weapons 1–4 toward their zoomed or unzoomed anchors. Lerp with t
		/// = deltaTime × 15 closes a fixed share of the remaining gap each frame: at 60 fps t is
		/// 0.25, so after 8 frames about 90% of the distance is covered (1 − 0.75^8 ≈ 0.9). Below
		/// about 15 fps t reaches 1 and the pivot snaps straight to the target. Update calls this
		/// before the firing code resets CameraZoomOn, so it reads the zoom state left by the
		/// previous frame.
		/// </summary>
		private void Aiming() 
		{
			if (global.CameraZoomOn != false)
			{
				if (global.WeaponSelect == 1)
				{
					AimingBasisWeapon1L.position = Vector3.Lerp(AimingBasisWeapon1L.position, Weapon1LAimOn.position, Time.deltaTime * 15f);
				}
				if (global.WeaponSelect == 1)
				{
					AimingBasisWeapon1R.position = Vector3.Lerp(AimingBasisWeapon1R.position, Weapon1RAimOn.position, Time.deltaTime * 15f);
				}
				if (global.WeaponSelect == 2)
				{
					AimingBasisWeapon2.position = Vector3.Lerp(AimingBasisWeapon2.position, Weapon2AimOn.position, Time.deltaTime * 15f);
				}
				if (global.WeaponSelect == 3)
				{
					AimingBasisWeapon3.position = Vector3.Lerp(AimingBasisWeapon3.position, Weapon3AimOn.position, Time.deltaTime * 15f);
				}
				if (global.WeaponSelect == 4)
				{
					AimingBasisWeapon4L.position = Vector3.Lerp(AimingBasisWeapon4L.position, Weapon4LAimOn.position, Time.deltaTime * 15f);
				}
				if (global.WeaponSelect == 4)
				{
					AimingBasisWeapon4R.position = Vector3.Lerp(AimingBasisWeapon4R.position, Weapon4RAimOn.position, Time.deltaTime * 15f);
				}
			}
			else
			{
				if (global.WeaponSelect == 1)
				{
					AimingBasisWeapon1L.position = Vector3.Lerp(AimingBasisWeapon1L.position, Weapon1LAimOff.position, Time.deltaTime * 15f);
				}
				if (global.WeaponSelect == 1)
				{
					AimingBasisWeapon1R.position = Vector3.Lerp(AimingBasisWeapon1R.position, Weapon1RAimOff.position, Time.deltaTime * 15f);
				}
				if (global.WeaponSelect == 2)
				{
					AimingBasisWeapon2.position = Vector3.Lerp(AimingBasisWeapon2.position, Weapon2AimOff.position, Time.deltaTime * 15f);
				}
				if (global.WeaponSelect == 3)
				{
					AimingBasisWeapon3.position = Vector3.Lerp(AimingBasisWeapon3.position, Weapon3AimOff.position, Time.deltaTime * 15f);
				}
				if (global.WeaponSelect == 4)
				{
					AimingBasisWeapon4L.position = Vector3.Lerp(AimingBasisWeapon4L.position, Weapon4LAimOff.position, Time.deltaTime * 15f);
				}
				if (global.WeaponSelect == 4)
				{
					AimingBasisWeapon4R.position = Vector3.Lerp(AimingBasisWeapon4R.position, Weapon4RAimOff.position, Time.deltaTime * 15f);
				}
			}



		}





		/// <summary>
		/// Per-frame driver. Audio, barrel pickup and aim easing always run. The rest waits for the
		/// menu to close: switching, animation, lights and smoke first, then cooldown bookkeeping,
		/// then one firing branch per weapon, keyed on WeaponSelect and the two attack keys.
		/// </summary>
		private void Update()
		{


			SetSoundVolume();
			SetSoundVolumeWeapon7AudioSource();
			PlaySoundWeapon6Drum();
			// Pitch follows the product of the three time scales. The firing block later replaces
			// it with a random ±10% version, and that lasts only until this line runs again next
			// frame.
			audioS.pitch = global.timeScaleG * global.timeScaleF * global.timeScaleWeapon;
			BarrelTake();

			// Called before the menu check, so the aim pivots keep easing even while the menu is
			// open.
			Aiming();

			// Everything below is skipped while global.Menu is true. Cooldowns, light fades,
			// animation timers and heat all freeze in the menu.
			if (global.Menu == false)
			{
				// Switching runs first. A switch made this frame has therefore already set
				// PauseShooting and swapped the visible models before the firing checks below see
				// it.
				WeaponSelectG();
				ShowLastSelectedWeapon();
				GunsAnimation();
				LightGunFire();
				SmokePlume();
				Weapon8HomingMissileOn();
				DrawingGrenadesInDrum();
				// PlayerShooting is a short "recently fired" window. Every shot sets it to 0.2,
				// and it expires here.
				if (global.PlayerShooting > 0f)
				{
					global.PlayerShooting -= Time.deltaTime;
				}
				// Zoom is cleared every frame. It is set again further down only while the
				// secondary key is held with weapon 0, 1, 2, 3, 4 or 6, so releasing the key drops
				// zoom at once. Zoom also stays off while PauseShooting or
				// TimeSelectWeaponStopTime is running, because those checks skip the lines that
				// set it.
				global.CameraZoomOn = false;
				// Rotates the drum about its local x axis at twice the speed value in degrees per
				// second; a speed of 450 gives 900°/s.
				if (weapon6drumTurnSpeed > 0f)
				{
					weapon6drum.transform.Rotate(Vector3.right * Time.deltaTime * weapon6drumTurnSpeed * 2f);
				}
				// Worked example: the dual pistols set both the cooldown and global.fireRateMax1
				// to 0.175. After 0.07 s, 0.105 remains, so the percentage is 60 and AimFillValue
				// is 0.6. With WeaponSelect 0 no branch matches and the last value stays.
				if (global.WeaponSelect == 1)
				{
					fireRatePercent = fireRateWeapon1 / global.fireRateMax1 * 100f;
				}
				if (global.WeaponSelect == 2)
				{
					fireRatePercent = fireRateWeapon2 / global.fireRateMax2 * 100f;
				}
				if (global.WeaponSelect == 3)
				{
					fireRatePercent = fireRateWeapon3 / global.fireRateMax3 * 100f;
				}
				if (global.WeaponSelect == 4)
				{
					fireRatePercent = fireRateWeapon4 / global.fireRateMax4 * 100f;
				}
				if (global.WeaponSelect == 5)
				{
					fireRatePercent = fireRateWeapon5 / global.fireRateMax5 * 100f;
				}
				if (global.WeaponSelect == 6)
				{
					fireRatePercent = fireRateWeapon6 / global.fireRateMax6 * 100f;
				}
				if (global.WeaponSelect == 7)
				{
					fireRatePercent = fireRateWeapon7 / global.fireRateMax7 * 100f;
				}
				if (global.WeaponSelect == 8)
				{
					fireRatePercent = fireRateWeapon8 / global.fireRateMax8 * 100f;
				}
				if (global.WeaponSelect == 9)
				{
					fireRatePercent = fireRateWeapon9 / global.fireRateMax9 * 100f;
				}
				if (global.WeaponSelect == 10)
				{
					fireRatePercent = fireRateWeapon10 / global.fireRateMax10 * 100f;
				}
				// The cooldowns settle slightly below zero, so this can be a small negative number
				// just after a cooldown ends.
				global.AimFillValue = fireRatePercent / 100f;
				// With the primary key released, an accuracy factor above 1 eases down by 20 per
				// second; the shotgun's 2.95 reaches 1 in about 0.1 s. Values at or below 1 are
				// left as they are. The drum brakes by 350 per second on weapon 6 and 450
				// otherwise.
				if (Input.GetKey(global.KeyAttack1) == false)
				{
					if (global.WeaponSelect == 6)
					{
						if (global.PlayerAccuracyFactor > 1f)
						{
							global.PlayerAccuracyFactor -= 20f * Time.deltaTime;
						}
						if (weapon6drumTurnSpeed > 0f)
						{
							weapon6drumTurnSpeed -= Time.deltaTime * 350f;
						}
					}
					if (global.WeaponSelect != 6)
					{
						if (global.PlayerAccuracyFactor > 1f)
						{
							global.PlayerAccuracyFactor -= 20f * Time.deltaTime;
						}
						if (weapon6drumTurnSpeed > 0f)
						{
							weapon6drumTurnSpeed -= Time.deltaTime * 450f;
						}
					}
				}
				// Everything below waits while TimeSelectWeaponStopTime is above zero, including
				// the cooldown countdowns, heat decay and all firing.
				if (global.TimeSelectWeaponStopTime <= 0f)
				{
					// Extra drum braking while either attack key is held: 400 per second on other
					// weapons, 200 on weapon 6. Holding the primary key on weapon 6 gives a net
					// spin-up of 2400 − 200 = 2200 per second. Holding only the secondary key on
					// weapon 6 slows the drum by 350 + 200 = 550 per second.
					if (Input.GetKey(global.KeyAttack1) || Input.GetKey(global.KeyAttack2))
					{
						if (global.WeaponSelect != 6)
						{
							if (weapon6drumTurnSpeed > 0f)
							{
								weapon6drumTurnSpeed -= Time.deltaTime * 400f;
							}
						}
						else if (weapon6drumTurnSpeed > 0f)
						{
							weapon6drumTurnSpeed -= Time.deltaTime * 200f;
						}
					}
					// The emission is reapplied each frame from the current heat. At 0.1 per
					// second, full heat of 1 cools in about 10 s without firing, ending at or just
					// below zero.
					RedHotMinigunMaterial.SetColor("_EmissionColor", RedHotMinigunColor * RedHotMinigunColorIntensity);
					if (RedHotMinigunColorIntensity > 0f)
					{
						RedHotMinigunColorIntensity -= Time.deltaTime / 10f;
					}
					// Steam runs only while the heat is above 0.3 and weapon 6 is selected. Play
					// is called only when the system is stopped, so a running emission is not
					// restarted every frame.
					if (RedHotMinigunColorIntensity > 0.3f && global.WeaponSelect == 6)
					{
						if (Weapon6SteamParticleSystem.isStopped == true)
						{
							Weapon6SteamParticleSystem.Play();
						}
					}
					else
					{
						Weapon6SteamParticleSystem.Stop();
					}
					// Every cooldown ticks whether or not its weapon is selected, so switching
					// away does not reset it. Counting down while non-negative leaves each value
					// up to one frame's deltaTime below zero, which still passes the "<= 0" fire
					// checks.
					if (fireRateWeapon1 >= 0f)
					{
						fireRateWeapon1 -= 1f * Time.deltaTime;
					}
					if (fireRateWeapon2 >= 0f)
					{
						fireRateWeapon2 -= 1f * Time.deltaTime;
					}
					if (fireRateWeapon3 >= 0f)
					{
						fireRateWeapon3 -= 1f * Time.deltaTime;
					}
					if (fireRateWeapon4 >= 0f)
					{
						fireRateWeapon4 -= 1f * Time.deltaTime;
					}
					if (fireRateWeapon5 >= 0f)
					{
						fireRateWeapon5 -= 1f * Time.deltaTime;
					}
					if (fireRateWeapon6 >= 0f)
					{
						fireRateWeapon6 -= 1f * Time.deltaTime;
					}
					if (fireRateWeapon7 >= 0f)
					{
						fireRateWeapon7 -= 1f * Time.deltaTime;
					}
					if (fireRateWeapon8 >= 0f)
					{
						fireRateWeapon8 -= 1f * Time.deltaTime;
					}
					if (fireRateWeapon9 >= 0f)
					{
						fireRateWeapon9 -= 1f * Time.deltaTime;
					}
					if (fireRateWeapon10 >= 0f)
					{
						fireRateWeapon10 -= 1f * Time.deltaTime;
					}
					if (fireRate >= 0f)
					{
						fireRate -= 1f * Time.deltaTime;
					}
					// PauseShooting is set by WeaponSelectG and ShowLastSelectedWeapon on a
					// switch. While it is positive, no weapon fires or zooms.
					if (global.PauseShooting <= 0f)
					{
						// The pistol branch has no ammo check; only its cooldown limits it.
						if (global.WeaponSelect == 1 && Input.GetKey(global.KeyAttack1) == true && fireRateWeapon1 <= 0)
						{
							AnimPistolL["fire"].speed = 2.0f;
							AnimPistolR["fire"].speed = 2.0f;

							// In dual mode the sides alternate every 0.175 s, so each gun fires
							// every 0.35 s. A single pistol always uses the right side at 0.35 s.
							if (global.Weapon1Dual != false)
							{
								PistolTumblerLR = !PistolTumblerLR;
								fireRateWeapon1 = 0.175f;
								global.fireRateMax1 = fireRateWeapon1;
							}
							else
							{
								fireRateWeapon1 = 0.35f;
								global.fireRateMax1 = fireRateWeapon1;
								PistolTumblerLR = true;
							}
							global.PlayerProceduralRecoil += 0.1f;
							// The accuracy factor is the spread multiplier used by fire_Weapon1.
							// It is scaled by timeScaleG squared, so at 0.5 the unzoomed value
							// becomes 0.5 × 0.25 = 0.125; slow motion tightens the spread.
							if (global.CameraZoomOn == true)
							{
								global.PlayerAccuracyFactor = 0.25f * global.timeScaleG * global.timeScaleG;
							}
							else
							{
								global.PlayerAccuracyFactor = 0.5f * global.timeScaleG * global.timeScaleG;
							}
							// The tumbler picks which gun animates, lights up and shows the flash.
							// The flash is parented to the shot point so it follows the gun while
							// it plays.
							if (PistolTumblerLR != false)
							{
								AnimPistolR.Stop();
								AnimPistolR.Play("fire");
								AnimPistolRPause = 1f;
								global.CameraRecoilPlayAnimationWeapon1 = true;
								global.PointLightGunFireRIntensity = 1.0f;

								tempPS = Instantiate(ShotFlashPistol, Weapon1ShotPointR.transform.position, Quaternion.identity);
								tempPS.transform.parent = Weapon1ShotPointR.transform;
							}
							else
							{
								AnimPistolL.Stop();
								AnimPistolL.Play("fire");
								AnimPistolLPause = 1f;
								global.PointLightGunFireLIntensity = 1.0f;

								tempPS = Instantiate(ShotFlashPistol, Weapon1ShotPointL.transform.position, Quaternion.identity);
								tempPS.transform.parent = Weapon1ShotPointL.transform;
							}
							// With WeaponFun on, the normal shot is replaced by a spawned
							// WeaponFunPrefab. Every weapon branch below does the same swap.
							if (global.WeaponFun == false)
							{
								fire_Weapon1();
							}
							else
							{
								fire_WeaponFun();
							}
							global.Weapon1ShotsCounts++;
							global.PlayerShooting = 0.2f;
							global.Aim1Zoom = 0f;
							audioS.PlayOneShot(Weapon1ShotSound);
						}
						// Weapon 0, the empty-handed or barrel state, can still zoom, although it
						// cannot fire.
						if (global.WeaponSelect == 0 && Input.GetKey(global.KeyAttack2) == true)
						{
							global.CameraZoomOn = true;
						}
						if (global.WeaponSelect == 1 && Input.GetKey(global.KeyAttack2) == true)
						{
							global.CameraZoomOn = true;
						}
						if (global.WeaponSelect == 2 && Input.GetKey(global.KeyAttack1) == false)
						{
							Weapon2LineupCounter = 0;
						}
						// Weapon 2 checks ammo inside. An empty trigger plays noammo and sets a
						// 0.3 s cooldown, so holding the key repeats the click at most every 0.3
						// s.
						if (global.WeaponSelect == 2 && Input.GetKey(global.KeyAttack1) == true && fireRateWeapon2 <= 0)
						{
							if (global.Weapon2Ammo > 0)
							{
								global.Weapon2Ammo--;
								global.PlayerProceduralRecoil += 0.1f;
								if (global.CameraZoomOn == true)
								{
									global.PlayerAccuracyFactor = 0.25f * global.timeScaleG * global.timeScaleG;
								}
								else
								{
									global.PlayerAccuracyFactor = 0.5f * global.timeScaleG * global.timeScaleG;
								}
								AnimWeapon2.Stop();
								AnimWeapon2.Play("fire");
								AnimWeapon2Pause = 0.7f;
								global.PointLightWeapon2FireIntensity = 1.0f;

								tempPS = Instantiate(ShotFlash, Weapon2ShotPoint.transform.position, Quaternion.identity);
								tempPS.transform.parent = Weapon2ShotPoint.transform;
								if (!global.WeaponFun)
								{
									fire_Weapon2();
								}
								else
								{
									fire_WeaponFun();
								}
								global.Weapon2ShotsCounts++;
								global.PlayerShooting = 0.2f;
								global.Aim2Zoom = 0f;
								audioS.PlayOneShot(Weapon2ShotSound);
								// SmokePlume emits only while the timer is below 3, so smoke
								// starts 0.5 s after the last shot. Continuous fire every 0.09 s
								// keeps resetting it to 3.5, so the smoke appears only once firing
								// stops.
								Weapon2SmokePlumeTimerEmit = 3.5f;
								fireRateWeapon2 = 0.09f;
								global.fireRateMax2 = fireRateWeapon2;
								// A shell is ejected at once with every weapon 2 shot.
								ShellWeapon2();
							}
							else
							{
								AnimWeapon2.Play("noammo");
								AnimWeapon2Pause = 2f;
								audioS.PlayOneShot(Weapon2NoAmmoSound);
								fireRateWeapon2 = 0.3f;
								global.fireRateMax2 = fireRateWeapon2;
							}
						}
						if (global.WeaponSelect == 2 && Input.GetKey(global.KeyAttack2) == true)
						{
							global.CameraZoomOn = true;
						}
						// Weapon 3 fires one blast of 30 pellet rays through fire_Weapon3, then
						// sets a 0.7 s cooldown.
						if (global.WeaponSelect == 3 && Input.GetKey(global.KeyAttack1) == true && fireRateWeapon3 <= 0)
						{
							if (global.Weapon3Ammo > 0)
							{
								AnimWeapon3["fire"].speed = 1.5f;
								global.Weapon3Ammo--;
								global.PlayerProceduralRecoil += 0.1f;
								// The zoom check just below replaces this 7, so fire_Weapon3
								// spreads pellets with 1.5 when zoomed and 2.95 otherwise. At
								// 1920×1080 the unzoomed radius is 10 × 3 × 2.95 = 88.5 pixels.
								global.PlayerAccuracyFactor = 7f;

								if (global.CameraZoomOn == true)
								{
									global.PlayerAccuracyFactor = 1.5f;
								}
								else
								{
									global.PlayerAccuracyFactor = 2.95f;
								}
								AnimWeapon3.Stop();
								AnimWeapon3.Play("fire");
								AnimWeapon3Pause = 2f;
								global.PointLightWeapon3FireIntensity = 1.0f;

								tempPS = Instantiate(ShotFlash, Weapon3ShotPoint.transform.position, Quaternion.identity);
								tempPS.transform.parent = Weapon3ShotPoint.transform;
								tempPS.transform.localScale = new Vector3(1.9f, 1.9f, 1.9f);

								// The dust is spawned at the third shot point but parented to the
								// first, so it moves with the muzzle.
								tempPS = Instantiate(ShotDustWeapon3, Weapon3ShotPoint3.transform.position, Quaternion.identity);
								tempPS.transform.parent = Weapon3ShotPoint.transform;

								tempPS = Instantiate(ShotSpark, Weapon3ShotPoint.transform.position, Weapon3ShotPoint.transform.rotation);
								tempPS.transform.parent = Weapon3ShotPoint.transform;
								tempPS.transform.localScale = new Vector3(1.9f, 1.9f, 1.9f);
								// A smoke timer of 4 means emission begins 1 s after the shot and
								// lasts the following 3 s.
								Weapon3SmokePlumeTimerEmit = 4f;
								if (!global.WeaponFun)
								{
									fire_Weapon3();
								}
								else
								{
									fire_WeaponFun();
								}
								global.Weapon3ShotsCounts++;
								global.PlayerShooting = 0.2f;
								// 25 ms later, seven extra rays push rigidbodies with 500 each.
								// This comes on top of the 100 each pellet already applies, and
								// the extra rays do no damage.
								Invoke("fire_WeaponAddForceShotGun", 0.025f);
								global.Aim3Zoom = 0f;
								audioS.PlayOneShot(Weapon3Shot1Sound);
								audioS.PlayOneShot(Weapon3ReloadSound);
								fireRateWeapon3 = 0.7f;
								global.fireRateMax3 = fireRateWeapon3;
								// The shell comes 0.5 s later. ShellWeapon3 spawns nothing if the
								// player has switched away by then.
								Invoke("ShellWeapon3", 0.5f);
							}
							else
							{
								AnimWeapon3.CrossFade("noammo", 0.2f);
								AnimWeapon3Pause = 2f;
								audioS.PlayOneShot(Weapon3NoAmmoSound);
								fireRateWeapon3 = 0.4f;
								global.fireRateMax3 = fireRateWeapon3;
							}
						}
						if (global.WeaponSelect == 3 && Input.GetKey(global.KeyAttack2) == true)
						{
							global.CameraZoomOn = true;
						}
						// The cooldown and the side toggle are set before the ammo check. Even
						// empty clicks therefore alternate sides in dual mode and keep the same
						// interval.
						if (global.WeaponSelect == 4 && Input.GetKey(global.KeyAttack1) == true && fireRateWeapon4 <= 0)
						{
							AnimWeapon4L["fire"].speed = 1.95f;
							AnimWeapon4R["fire"].speed = 1.95f;

							if (global.Weapon4Dual != false)
							{
								Weapon4TumblerLR = !Weapon4TumblerLR;
								fireRateWeapon4 = 0.2f;
								global.fireRateMax4 = fireRateWeapon4;
							}
							else
							{
								fireRateWeapon4 = 0.4f;
								global.fireRateMax4 = fireRateWeapon4;
								Weapon4TumblerLR = true;
							}
							if (global.CameraZoomOn == true)
							{
								global.PlayerAccuracyFactor = 0.25f * global.timeScaleG * global.timeScaleG;
							}
							else
							{
								global.PlayerAccuracyFactor = 0.5f * global.timeScaleG * global.timeScaleG;
							}

							global.Aim4Zoom = 0f;
							if (global.Weapon4Ammo > 0)
							{
								global.Weapon4Ammo--;
								if (Weapon4TumblerLR != false)
								{
									AnimWeapon4R.Stop();
									AnimWeapon4R.Play("fire");
									global.PlayerShooting = 0.2f;

									global.Weapon4ShotsCounts++;
									if (global.WeaponFun == false)
									{
										// The shot itself is delayed 10 ms. fire_Weapon4 reads
										// Weapon4TumblerLR when it runs, and the cooldown of at
										// least 0.2 s keeps another toggle from landing in
										// between.
										Invoke("fire_Weapon4", 0.01f);
									}
									else
									{
										fire_WeaponFun();
										audioS.PlayOneShot(Weapon4ShotSound);
									}
									AnimWeapon4RPause = 2f;
									// Three calls at the same delay each cast their own randomised
									// ray. Up to three extra pushes of 500 can land, with no
									// damage or effects.
									Invoke("fire_WeaponAddForce", 0.02f);
									Invoke("fire_WeaponAddForce", 0.02f);
									Invoke("fire_WeaponAddForce", 0.02f);
									Weapon4RSmokePlumeTimerEmit = 4.1f;
								}
								else
								{
									AnimWeapon4L.Stop();
									AnimWeapon4L.Play("fire");
									global.PlayerShooting = 0.2f;
									AnimWeapon4LPause = 2f;

									global.Weapon4ShotsCounts++;
									if (global.WeaponFun == false)
									{
										Invoke("fire_Weapon4", 0.01f);
									}
									else
									{
										fire_WeaponFun();
										audioS.PlayOneShot(Weapon4ShotSound);
									}
									Invoke("fire_WeaponAddForce", 0.02f);
									Invoke("fire_WeaponAddForce", 0.02f);
									Invoke("fire_WeaponAddForce", 0.02f);
									Weapon4LSmokePlumeTimerEmit = 4.1f;
								}
							}
							else
							{
								// An empty click plays noammo on whichever side the tumbler now
								// points to.
								if (Weapon4TumblerLR != false)
								{
									AnimWeapon4R.Play("noammo");
									AnimWeapon4RPause = 2f;
								}
								else
								{
									AnimWeapon4L.Play("noammo");
									AnimWeapon4LPause = 2f;
								}
								audioS.PlayOneShot(Weapon4NoAmmoSound);
								if (global.Weapon4Dual != false)
								{
									fireRateWeapon4 = 0.2f;
								}
								else
								{
									fireRateWeapon4 = 0.4f;
								}
								global.fireRateMax4 = fireRateWeapon4;
							}
						}
						if (global.WeaponSelect == 4 && Input.GetKey(global.KeyAttack2) == true)
						{
							global.CameraZoomOn = true;
						}
						// Primary grenade: it is spawned 20 ms later by fire_Weapon5 from the
						// second shot point, using one round of ammo and a 0.5 s cooldown.
						if (global.WeaponSelect == 5 && Input.GetKey(global.KeyAttack1) == true && fireRateWeapon5 <= 0)
						{
							if (global.Weapon5Ammo > 0)
							{
								global.Weapon5Ammo--;
								global.PlayerProceduralRecoil += 0.1f;
								AnimWeapon5.Stop();
								AnimWeapon5.Play("fire");
								AnimWeapon5Pause = 2f;
								global.PointLightWeapon5FireIntensity = 1.0f;

								tempPS = Instantiate(ShotFlash, Weapon5ShotPoint1.transform.position, Quaternion.identity);
								tempPS.transform.parent = Weapon5ShotPoint1.transform;
								if (!global.WeaponFun)
								{
									Invoke("fire_Weapon5", 0.02f);
								}
								else
								{
									fire_WeaponFun();
								}
								global.Weapon5ShotsCounts++;
								global.PlayerShooting = 0.2f;
								global.Aim5Zoom = 0f;
								audioS.PlayOneShot(Weapon5ShotSound);
								fireRateWeapon5 = 0.5f;
								global.fireRateMax5 = fireRateWeapon5;
							}
							else
							{
								AnimWeapon5.CrossFade("noammo", 0.2f);
								AnimWeapon5Pause = 2f;
								audioS.PlayOneShot(Weapon5NoAmmoSound);
								fireRateWeapon5 = 0.4f;
								global.fireRateMax5 = fireRateWeapon5;
							}
						}
						// The secondary fires Grenade2Prefab with the same cost and cooldown. When
						// both keys are held, the primary branch runs first and its 0.5 s cooldown
						// blocks this one in the same frame.
						if (global.WeaponSelect == 5 && Input.GetKey(global.KeyAttack2) == true && fireRateWeapon5 <= 0)
						{
							if (global.Weapon5Ammo > 0)
							{
								global.Weapon5Ammo--;
								global.PlayerProceduralRecoil += 0.1f;
								AnimWeapon5.Stop();
								AnimWeapon5.Play("fire");
								AnimWeapon5Pause = 2f;
								global.PointLightWeapon5FireIntensity = 1.0f;

								tempPS = Instantiate(ShotFlash, Weapon5ShotPoint1.transform.position, Quaternion.identity);
								tempPS.transform.parent = Weapon5ShotPoint1.transform;
								if (!global.WeaponFun)
								{
									Invoke("fire_Weapon5_2", 0.02f);
								}
								else
								{
									fire_WeaponFun();
								}
								global.Weapon5ShotsCounts++;
								global.PlayerShooting = 0.2f;
								global.Aim5Zoom = 0.5f;
								audioS.PlayOneShot(Weapon5ShotSound);
								fireRateWeapon5 = 0.5f;
								global.fireRateMax5 = fireRateWeapon5;
							}
							else
							{
								AnimWeapon5.Play("noammo");
								AnimWeapon5Pause = 2f;
								audioS.PlayOneShot(Weapon5NoAmmoSound);
								fireRateWeapon5 = 0.4f;
								global.fireRateMax5 = fireRateWeapon5;
							}
						}
						// Caps the minigun cooldown at 0.1 s every frame, so shots made while the
						// drum is still slow come every 0.1 s. After one 60 fps frame the speed is
						// 40, giving 40/40 = 1 s, which is cut to 0.1 next frame. Only above a
						// speed of 400 does 40/speed fall under 0.1; at 450 it is about 0.089 s,
						// roughly 11 shots per second.
						if (fireRateWeapon6 > 0.1f)
						{
							fireRateWeapon6 = 0.1f;
						}
						// The braking above can push the speed below zero, so it is floored at 0
						// here.
						if (weapon6drumTurnSpeed < 0f)
						{
							weapon6drumTurnSpeed = 0f;
						}
						if (global.WeaponSelect == 6 && Input.GetKey(global.KeyAttack1) == true)
						{
							// Spin-up stops once the speed reaches 450. It can overshoot by one
							// frame's increment, for example 440 + 40 = 480 at 60 fps.
							if (weapon6drumTurnSpeed < 450f)
							{
								weapon6drumTurnSpeed += Time.deltaTime * 2400f;
							}
							if (fireRateWeapon6 <= 0 && weapon6drumTurnSpeed >= 0f)
							{
								if (global.Weapon6Ammo > 0)
								{
									global.Weapon6Ammo--;
									// The recoil is assigned, not added, so sustained minigun fire
									// holds it at a small fixed value instead of stacking it like
									// the other weapons.
									global.PlayerProceduralRecoil = 0.025f;
									AnimWeapon6.Stop();
									AnimWeapon6.Play("fire");
									if (global.CameraZoomOn == true)
									{
										global.PlayerAccuracyFactor = 0.17f * global.timeScaleG * global.timeScaleG;
									}
									else
									{
										global.PlayerAccuracyFactor = 0.75f * global.timeScaleG * global.timeScaleG;
									}
									AnimWeapon6Pause = 2f;
									global.PointLightWeapon6FireIntensity = 1.0f;

									tempPS = Instantiate(ShotFlash, Weapon6ShotPoint.transform.position, Quaternion.identity);
									tempPS.transform.parent = Weapon6ShotPoint.transform;
									if (!global.WeaponFun)
									{
										fire_Weapon6();
									}
									else
									{
										fire_WeaponFun();
									}
									global.Weapon6ShotsCounts++;
									global.PlayerShooting = 0.2f;
									Invoke("fire_WeaponAddForce", 0.1f);
									global.Aim6Zoom = 0f;
									// Heat rises only while the drum is turning faster than 10. At
									// about 11 shots per second it gains 0.165 per second against
									// 0.1 of decay, a net 0.065. From cold, the 0.3 steam
									// threshold is reached after roughly 4.6 s of continuous fire.
									if (RedHotMinigunColorIntensity < 1f && weapon6drumTurnSpeed > 10)
									{
										RedHotMinigunColorIntensity += 0.015f;
									}
									audioS.PlayOneShot(Weapon6ShotSound);
									// The interval follows the drum speed, and the clamp above
									// caps it at 0.1 s next frame.
									fireRateWeapon6 = 40f / weapon6drumTurnSpeed;
									global.fireRateMax6 = fireRateWeapon6;
									ShellWeapon6();
									Weapon6FlashParticleSystem.Play();
								}
								else
								{
									AnimWeapon6.Play("noammo");
									AnimWeapon6Pause = 2f;
									fireRateWeapon6 = 0.4f;
									global.fireRateMax6 = fireRateWeapon6;
								}
							}
						}

						if (global.WeaponSelect == 6 && Input.GetKey(global.KeyAttack2) == true)
						{
							global.CameraZoomOn = true;
						}
						// Plasma primary: one round per shot, a 0.1 s cooldown, and a sphere
						// spawned 20 ms later by fire_Weapon7.
						if (global.WeaponSelect == 7 && Input.GetKey(global.KeyAttack1) == true && fireRateWeapon7 <= 0)
						{
							if (global.Weapon7Ammo > 0)
							{
								global.Weapon7Ammo--;
								global.PlayerProceduralRecoil += 0.1f;
								AnimWeapon7.Stop();
								AnimWeapon7.Play("fire");
								Weapon7AudioSource.Stop();
								AnimWeapon7Pause = 2f;
								global.PointLightWeapon7FireIntensity = 1.0f;

								tempPS = Instantiate(ShotPlasmagunFlash, Weapon7ShotPoint.transform.position, Quaternion.identity);
								tempPS.transform.parent = Weapon7ShotPoint.transform;
								Weapon7FlashParticleSystem.Play();
								if (!global.WeaponFun)
								{
									Invoke("fire_Weapon7", 0.02f);
								}
								else
								{
									fire_WeaponFun();
								}
								global.Weapon7ShotsCounts++;
								global.PlayerShooting = 0.2f;
								global.Aim7Zoom = 0f;
								audioS.PlayOneShot(Weapon7Shot1Sound);
								fireRateWeapon7 = 0.1f;
								global.fireRateMax7 = fireRateWeapon7;
							}
							else
							{
								AnimWeapon7.Play("noammo");
								AnimWeapon7Pause = 2f;
								audioS.PlayOneShot(Weapon7NoAmmoSound);
								fireRateWeapon7 = 0.4f;
								global.fireRateMax7 = fireRateWeapon7;
							}
						}
						// The weapon 7 loop sound stops and Weapon7Loading is cleared unless only
						// the secondary key is held with weapon 7 selected.
						if (Input.GetKey(global.KeyAttack2) == false || Input.GetKey(global.KeyAttack1) != false || global.WeaponSelect != 7)
						{
							Weapon7Loading = 0f;
							Weapon7AudioSource.Stop();
						}
						// The charged shot needs at least 10 rounds and spends 10 at once, with a
						// 0.95 s cooldown. With 1 to 9 rounds left it only clicks empty, although
						// primary shots are still possible.
						if (global.WeaponSelect == 7 && Input.GetKey(global.KeyAttack2) == true && fireRateWeapon7 <= 0)
						{
							if (global.Weapon7Ammo > 9)
							{
								Weapon7Loading = 0f;
								global.Weapon7Ammo -= 10;
								global.PlayerProceduralRecoil += 0.1f;
								AnimWeapon7.Stop();
								AnimWeapon7.Play("fire2");
								Weapon7AudioSource.Stop();
								AnimWeapon7Pause = 2f;
								global.PointLightWeapon7FireIntensity = 1.0f;

								tempPS = Instantiate(ShotPlasmagunFlash, Weapon7ShotPoint.transform.position, Quaternion.identity);
								tempPS.transform.parent = Weapon7ShotPoint.transform;
								Weapon7FlashParticleSystem.Play();
								if (!global.WeaponFun)
								{
									fire_Weapon7_2();
								}
								else
								{
									fire_WeaponFun();
								}
								global.Weapon7ShotsCounts++;
								global.PlayerShooting = 0.2f;
								global.Aim7Zoom = 0.5f;
								audioS.PlayOneShot(Weapon7Shot2Sound);
								fireRateWeapon7 = 0.95f;
								global.fireRateMax7 = fireRateWeapon7;
							}
							else
							{
								AnimWeapon7.Play("noammo");
								AnimWeapon7Pause = 2f;
								audioS.PlayOneShot(Weapon7NoAmmoSound);
								fireRateWeapon7 = 0.4f;
								global.fireRateMax7 = fireRateWeapon7;
							}
						}
						// Rocket primary: one homing rocket, a 0.5 s cooldown.
						if (global.WeaponSelect == 8 && Input.GetKey(global.KeyAttack1) == true && fireRateWeapon8 <= 0)
						{
							if (global.Weapon8Ammo > 0)
							{
								global.Weapon8Ammo--;
								AnimWeapon8.Stop();
								AnimWeapon8.Play("fire");
								AnimWeapon8Pause = 2f;
								global.PointLightWeapon8FireIntensity = 1.0f;

								tempPS = Instantiate(ShotFlash, Weapon8ShotPoint.transform.position, Quaternion.identity);
								tempPS.transform.parent = Weapon8ShotPoint.transform;
								if (!global.WeaponFun)
								{
									fire_Weapon8();
								}
								else
								{
									fire_WeaponFun();
								}
								global.Weapon8ShotsCounts++;
								global.PlayerShooting = 0.2f;
								// A 0.1 s window held in global and counted down by
								// Weapon8HomingMissileOn, readable by other scripts.
								global.Weapon8HomingMissile = 0.1f;
								global.Aim8Zoom = 0f;
								audioS.PlayOneShot(Weapon8ShotSound);
								fireRateWeapon8 = 0.5f;
								global.fireRateMax8 = fireRateWeapon8;
							}
							else
							{
								AnimWeapon8.Play("noammo");
								AnimWeapon8Pause = 2f;
								audioS.PlayOneShot(Weapon8NoAmmoSound);
								fireRateWeapon8 = 0.4f;
								global.fireRateMax8 = fireRateWeapon8;
							}
						}

						// No ammo is spent in this branch; each fire_Weapon8_2 call checks and
						// spends one rocket itself. With one rocket left only the first call
						// fires, although the shot counter still rises by two.
						if (global.WeaponSelect == 8 && Input.GetKey(global.KeyAttack2) == true && fireRateWeapon8 <= 0)
						{
							if (global.Weapon8Ammo > 0)
							{
								AnimWeapon8.Stop();
								AnimWeapon8.Play("fire");
								AnimWeapon8Pause = 0.5f;
								global.PointLightWeapon8FireIntensity = 1.0f;

								tempPS = Instantiate(ShotFlash, Weapon8ShotPoint.transform.position, Quaternion.identity);
								tempPS.transform.parent = Weapon8ShotPoint.transform;
								global.PlayerShooting = 0.2f;
								global.PlayerProceduralRecoil += 0.1f;
								global.Weapon8ShotsCounts++;
								global.Weapon8ShotsCounts++;
								if (global.WeaponFun == true)
								{
									fire_WeaponFun();
									Invoke("fire_WeaponFun", 0.05f);
									audioS.PlayOneShot(Weapon8ShotSound);
								}
								else
								{
									// The second rocket follows 0.15 s later. Switching weapons in
									// between cancels it, because fire_Weapon8_2 checks the
									// selection.
									Invoke("fire_Weapon8_2", 0f);
									Invoke("fire_Weapon8_2", 0.15f);
								}
								global.Aim8Zoom = 0.5f;
								fireRateWeapon8 = 0.75f;
								global.fireRateMax8 = fireRateWeapon8;
							}
							else
							{
								AnimWeapon8.Play("noammo");
								AnimWeapon8Pause = 2f;
								audioS.PlayOneShot(Weapon8NoAmmoSound);
								fireRateWeapon8 = 0.4f;
								global.fireRateMax8 = fireRateWeapon8;
							}
						}
						// Weapon 9 primary: one side per shot, alternating, with 16 shrapnel
						// pieces and a 0.5 s cooldown.
						if (global.WeaponSelect == 9 && Input.GetKey(global.KeyAttack1) == true && fireRateWeapon9 <= 0)
						{
							if (global.Weapon9Ammo > 0)
							{
								global.Weapon9Ammo--;
								global.PlayerProceduralRecoil += 0.1f;
								AnimWeapon9.Stop();
								AnimWeapon9Pause = 2f;
								global.PointLightWeapon9FireIntensity = 1.0f;
								// The toggle happens before use, so it already names the side
								// about to fire.
								Weapon9TumblerLR = !Weapon9TumblerLR;
								global.Aim8Zoom = 0f;
								global.CameraJoltingForce = 0.25f;
								if (Weapon9TumblerLR == true)
								{
									AnimWeapon9.Play("fire");

									tempPS = Instantiate(ShotFlash, Weapon9ShotPointL.transform.position, Quaternion.identity);
									tempPS.transform.parent = Weapon9ShotPointL.transform;
									tempPS = Instantiate(ShotDustWeapon9, Weapon9ShotPointL.transform.position, Quaternion.identity);
									tempPS.transform.parent = Weapon9ShotPointL.transform;
									Weapon9FlashParticleSystemL.Play();
									if (!global.WeaponFun)
									{
										fire_Weapon9L();
									}
									else
									{
										fire_WeaponFun();
									}
									global.Weapon9ShotsCounts++;
									global.PlayerShooting = 0.2f;
									// Shells follow 0.1 s later, and the ShellWeapon9 methods
									// spawn nothing if the player has switched weapons by then.
									Invoke("ShellWeapon9L", 0.1f);
								}
								else
								{
									AnimWeapon9.Play("fire2");

									tempPS = Instantiate(ShotFlash, Weapon9ShotPointR.transform.position, Quaternion.identity);
									tempPS.transform.parent = Weapon9ShotPointR.transform;
									tempPS = Instantiate(ShotDustWeapon9, Weapon9ShotPointR.transform.position, Quaternion.identity);
									tempPS.transform.parent = Weapon9ShotPointR.transform;
									Weapon9FlashParticleSystemR.Play();
									if (!global.WeaponFun)
									{
										fire_Weapon9R();
									}
									else
									{
										fire_WeaponFun();
									}
									global.Weapon9ShotsCounts++;
									global.PlayerShooting = 0.2f;
									Invoke("ShellWeapon9R", 0.1f);
								}
								audioS.PlayOneShot(Weapon9Shot1Sound);
								fireRateWeapon9 = 0.5f;
								global.fireRateMax9 = fireRateWeapon9;
							}
							else
							{
								AnimWeapon9.Play("noammo");
								AnimWeapon9Pause = 2f;
								audioS.PlayOneShot(Weapon9NoAmmoSound);
								fireRateWeapon9 = 0.4f;
								global.fireRateMax9 = fireRateWeapon9;
							}
						}

						// The secondary fires both sides when two or more rounds remain: the right
						// packet now, the left 20 ms later, costing 2 rounds with a 1.1 s
						// cooldown.
						if (global.WeaponSelect == 9 && Input.GetKey(global.KeyAttack2) == true && fireRateWeapon9 <= 0)
						{
							if (global.Weapon9Ammo > 1)
							{
								AnimWeapon9.Stop();
								AnimWeapon9.Play("fire3");
								global.PlayerProceduralRecoil += 0.1f;
								AnimWeapon9Pause = 2f;
								global.PointLightWeapon9FireIntensity = 1.0f;
								global.Weapon9Ammo -= 2;
								// The right shell is ejected even in WeaponFun mode; the left one
								// is ejected only in the normal branch.
								Invoke("ShellWeapon9R", 0.1f);
								if (!global.WeaponFun)
								{
									fire_Weapon9_2R();
									Invoke("fire_Weapon9_2L", 0.02f);
									Invoke("ShellWeapon9L", 0.1f);
								}
								else
								{
									fire_WeaponFun();
									Invoke("fire_WeaponFun", 0.05f);
								}
								global.PlayerShooting = 0.2f;
								global.Weapon9ShotsCounts++;
								global.Weapon9ShotsCounts++;
								global.CameraJoltingForce = 0.3f;

								tempPS = Instantiate(ShotDustWeapon9, Weapon9ShotPointL.transform.position, Quaternion.identity);
								tempPS.transform.parent = Weapon9ShotPointL.transform;
								tempPS = Instantiate(ShotDustWeapon9, Weapon9ShotPointR.transform.position, Quaternion.identity);
								tempPS.transform.parent = Weapon9ShotPointR.transform;

								audioS.PlayOneShot(Weapon9Shot2Sound);
								fireRateWeapon9 = 1.1f;
								global.fireRateMax9 = fireRateWeapon9;

							}
							else
							{
								// With exactly one round left, only the left packet fires after 20
								// ms, and the ammo is spent at once.
								if (global.Weapon9Ammo == 1)
								{
									global.Weapon9Ammo--;
									AnimWeapon9.Stop();
									AnimWeapon9.Play("fire3");
									global.PlayerProceduralRecoil += 0.1f;
									AnimWeapon9Pause = 2f;
									global.PointLightWeapon9FireIntensity = 1.0f;
									if (!global.WeaponFun)
									{
										Invoke("fire_Weapon9_2L", 0.02f);
										Invoke("ShellWeapon9L", 0.1f);
									}
									else
									{
										fire_WeaponFun();
									}
									global.CameraJoltingForce = 0.3f;

									tempPS = Instantiate(ShotDustWeapon9, Weapon9ShotPointL.transform.position, Quaternion.identity);
									tempPS.transform.parent = Weapon9ShotPointL.transform;
									tempPS = Instantiate(ShotDustWeapon9, Weapon9ShotPointL.transform.position, Quaternion.identity);
									tempPS.transform.parent = Weapon9ShotPointL.transform;
									audioS.PlayOneShot(Weapon9Shot2Sound);
									fireRateWeapon9 = 1.1f;
									global.fireRateMax9 = fireRateWeapon9;
								}
							}
							// Runs after both branches above. A shot just made has set the
							// cooldown to 1.1, so this is skipped. The empty click plays only when
							// there was no ammo to begin with.
							if (global.Weapon9Ammo <= 0 && fireRateWeapon9 <= 0)
							{
								AnimWeapon9.Play("noammo");
								AnimWeapon9Pause = 2f;
								audioS.PlayOneShot(Weapon9NoAmmoSound);
								fireRateWeapon9 = 0.4f;
								global.fireRateMax9 = fireRateWeapon9;
							}
						}
						// Weapon 10: one DestructorBulletPrefab 20 ms later, then a 1.5 s
						// cooldown.
						if (global.WeaponSelect == 10 && Input.GetKey(global.KeyAttack1) == true && fireRateWeapon10 <= 0)
						{
							if (global.Weapon10Ammo > 0)
							{
								global.Weapon10Ammo--;
								global.PlayerProceduralRecoil += 0.1f;
								AnimWeapon10.Stop();
								AnimWeapon10.Play("fire");
								AnimWeapon10Pause = 2f;
								// Starting at 2 instead of 1, this light lasts about 0.2 s at the
								// shared fade rate of 10 per second.
								global.PointLightWeapon10FireIntensity = 2.0f;
								Weapon10FlashParticleSystem.Play();
								if (!global.WeaponFun)
								{
									Invoke("fire_Weapon10", 0.02f);
								}
								else
								{
									fire_WeaponFun();
								}
								global.Weapon10ShotsCounts++;
								global.PlayerShooting = 0.2f;
								global.Aim10Zoom = 0.5f;
								audioS.PlayOneShot(Weapon10Shot1Sound);
								fireRateWeapon10 = 1.5f;
								global.fireRateMax10 = fireRateWeapon10;
							}
							else
							{
								AnimWeapon10.Play("noammo");
								AnimWeapon10Pause = 1f;
								audioS.PlayOneShot(Weapon10NoAmmoSound);
								fireRateWeapon10 = 0.4f;
								global.fireRateMax10 = fireRateWeapon10;
							}
						}
						audioS.pitch = UnityEngine.Random.Range(0.9f, 1.1f) * global.timeScaleG * global.timeScaleF * global.timeScaleWeapon;
					}

				}
			}
		}

		/// <summary>
		/// Keeps each weapon's idle or run pose going once its pause timer has run out, and plays
		/// "show" when another script raises a one-shot show flag in global. Each timer only counts
		/// down while at or above zero; after that the weapon crossfades every frame. Fire and
		/// switch code elsewhere holds the idle pose back by setting these timers.
		/// </summary>
		private void GunsAnimation()
		{
			// While the player is not moving, every pause timer is reset to 1 each frame, so none
			// goes negative and no crossfade is issued. The current clip keeps playing until the
			// player moves and a timer runs out about a second later.
			if (global.PlayerSpeed <= 0f)
			{
				AnimPistolRPause = 1f;
				AnimPistolLPause = 1f;
				AnimWeapon2Pause = 1f;
				AnimWeapon3Pause = 1f;
				AnimWeapon4LPause = 1f;
				AnimWeapon4RPause = 1f;
				AnimWeapon5Pause = 1f;
				AnimWeapon6Pause = 1f;
				AnimWeapon7Pause = 1f;
				AnimWeapon8Pause = 1f;
				AnimWeapon9Pause = 1f;
				AnimWeapon10Pause = 1f;
			}

			// Cached once so all weapons in this pass test the same run state.
			Run = global.Run;

			if (AnimPistolRPause >= 0f)
			{
				AnimPistolRPause -= Time.deltaTime;
			}
			else
			{
				// idle_run also requires the other pistol's timer to have expired, so the pair
				// switch to the run pose together.
				if (global.PlayerSpeed > 1f && Run != false && !global.CameraZoomOn && AnimPistolLPause <= 0f)
				{
					AnimPistolR.CrossFade("idle_run", 0.25f);
				}
				else
				{
					AnimPistolR.CrossFade("idle", 0.25f);
				}

			}

			if (AnimPistolLPause >= 0f)
			{
				AnimPistolLPause -= Time.deltaTime;
			}
			else
			{
				if (global.PlayerSpeed > 1f && Run != false && !global.CameraZoomOn && AnimPistolRPause <= 0f)
				{
					AnimPistolL.CrossFade("idle_run", 0.25f);
				}
				else
				{
					AnimPistolL.CrossFade("idle", 0.25f);
				}

			}
			// The show flags are one-shot requests: each is consumed and cleared the frame it is
			// seen, so the clip starts only once.
			if (global.Weapon1RPlayAnimationShow != false)
			{
				global.Weapon1RPlayAnimationShow = false;
				AnimPistolR.Play("show");
			}
			if (global.Weapon1LPlayAnimationShow != false)
			{
				global.Weapon1LPlayAnimationShow = false;
				AnimPistolL.Play("show");
			}

			//weapon2
			if (AnimWeapon2Pause >= 0f)
			{
				AnimWeapon2Pause -= Time.deltaTime;
			}
			else
			{
				// The run pose is used only while the weapon has ammo; an empty weapon stays in
				// idle even while running.
				if (global.PlayerSpeed > 1f && Run != false && !global.CameraZoomOn && global.Weapon2Ammo > 0)
				{
					AnimWeapon2.CrossFade("idle_run", 0.3f);
				}
				else
				{
					AnimWeapon2.CrossFade("idle", 0.25f);
				}

			}
			if (global.Weapon2PlayAnimationShow != false)
			{
				global.Weapon2PlayAnimationShow = false;
				AnimWeapon2.Play("show");
			}

			//Weapon3
			if (AnimWeapon3Pause >= 0f)
			{
				AnimWeapon3Pause -= Time.deltaTime;
			}
			else
			{
				if (global.PlayerSpeed > 1f && Run != false && !global.CameraZoomOn && global.Weapon3Ammo > 0)
				{
					AnimWeapon3.CrossFade("idle_run", 0.4f);
				}
				else
				{
					AnimWeapon3.CrossFade("idle", 0.25f);
				}

			}
			if (global.Weapon3PlayAnimationShow != false)
			{
				global.Weapon3PlayAnimationShow = false;
				AnimWeapon3.Play("show");
			}

			//weapon4R
			if (AnimWeapon4RPause >= 0f)
			{
				AnimWeapon4RPause -= Time.deltaTime;
			}
			else
			{
				// As with the pistols, each side of weapon 4 waits for the other side's timer
				// before going to idle_run.
				if (global.PlayerSpeed > 1f && Run != false && global.Weapon4Ammo > 0 && !global.CameraZoomOn && AnimWeapon4LPause <= 0f)
				{
					AnimWeapon4R.CrossFade("idle_run", 0.25f);
				}
				else
				{
					AnimWeapon4R.CrossFade("idle", 0.25f);
				}

			}
			if (global.Weapon4RPlayAnimationShow != false)
			{
				global.Weapon4RPlayAnimationShow = false;
				AnimWeapon4R.Play("show");
			}

			//weapon4L
			if (AnimWeapon4LPause >= 0f)
			{
				AnimWeapon4LPause -= Time.deltaTime;
			}
			else
			{
				if (global.PlayerSpeed > 1f && Run != false && global.Weapon4Ammo > 0 && !global.CameraZoomOn && AnimWeapon4RPause <= 0f)
				{
					AnimWeapon4L.CrossFade("idle_run", 0.25f);
				}
				else
				{
					AnimWeapon4L.CrossFade("idle", 0.25f);
				}

			}
			if (global.Weapon4LPlayAnimationShow != false)
			{
				global.Weapon4LPlayAnimationShow = false;
				AnimWeapon4L.Play("show");
			}

			//Weapon5
			if (AnimWeapon5Pause >= 0f)
			{
				AnimWeapon5Pause -= Time.deltaTime;
			}
			else
			{
				// Unlike weapons 2–4, weapon 5 has no zoom check here, since its secondary key
				// fires instead of zooming.
				if (global.PlayerSpeed > 1f && Run != false && global.Weapon5Ammo > 0)
				{
					AnimWeapon5.CrossFade("idle_run", 0.5f);
				}
				else
				{
					AnimWeapon5.CrossFade("idle", 0.25f);
				}

			}
			if (global.Weapon5PlayAnimationShow != false)
			{
				global.Weapon5PlayAnimationShow = false;
				AnimWeapon5.Play("show");
			}

			//Weapon6
			if (AnimWeapon6Pause >= 0f)
			{
				AnimWeapon6Pause -= Time.deltaTime;
			}
			else
			{
				// Weapon 6 uses idle in both branches; only the fade time differs, 0.5 s while
				// running.
				if (global.PlayerSpeed > 1f && Run != false)
				{
					AnimWeapon6.CrossFade("idle", 0.5f);
				}
				else
				{
					AnimWeapon6.CrossFade("idle", 0.25f);
				}

			}
			if (global.Weapon6PlayAnimationShow != false)
			{
				global.Weapon6PlayAnimationShow = false;
				AnimWeapon6.Play("show");
			}

			//Weapon7
			if (AnimWeapon7Pause >= 0f)
			{
				AnimWeapon7Pause -= Time.deltaTime;
			}
			else
			{
				// Weapon 7 stays in idle while Weapon7Loading is positive.
				if (global.PlayerSpeed > 1f && Weapon7Loading <= 0f && Run != false && global.Weapon7Ammo > 0)
				{
					AnimWeapon7.CrossFade("idle_run", 0.5f);
				}
				else
				{
					AnimWeapon7.CrossFade("idle", 0.25f);
				}

			}
			if (global.Weapon7PlayAnimationShow != false)
			{
				global.Weapon7PlayAnimationShow = false;
				AnimWeapon7.Play("show");
			}

			//Weapon8
			if (AnimWeapon8Pause >= 0f)
			{
				AnimWeapon8Pause -= Time.deltaTime;
			}
			else
			{
				if (global.PlayerSpeed > 1f && Run != false && global.Weapon8Ammo > 0)
				{
					AnimWeapon8.CrossFade("idle", 0.5f);
				}
				else
				{
					AnimWeapon8.CrossFade("idle", 0.25f);
				}

			}
			if (global.Weapon8PlayAnimationShow != false)
			{
				global.Weapon8PlayAnimationShow = false;
				AnimWeapon8.Play("show");
			}

			//Weapon9
			if (AnimWeapon9Pause >= 0f)
			{
				AnimWeapon9Pause -= Time.deltaTime;
			}
			else
			{
				// Weapon 9 also waits on Weapon7Loading; as with weapons 6 and 8, both branches
				// pick idle and only the fade differs.
				if (global.PlayerSpeed > 1f && Weapon7Loading <= 0f && Run != false && global.Weapon9Ammo > 0)
				{
					AnimWeapon9.CrossFade("idle", 0.5f);
				}
				else
				{
					AnimWeapon9.CrossFade("idle", 0.25f);
				}
			}
			if (global.Weapon9PlayAnimationShow != false)
			{
				global.Weapon9PlayAnimationShow = false;
				AnimWeapon9.Play("show");
			}

			//Weapon10
			if (AnimWeapon10Pause >= 0f)
			{
				AnimWeapon10Pause -= Time.deltaTime;
			}
			else
			{
				if (global.PlayerSpeed > 1f && Run != false && global.Weapon10Ammo > 0)
				{
					AnimWeapon10.CrossFade("idle_run", 0.3f);
				}
				else
				{
					AnimWeapon10.CrossFade("idle", 0.25f);
				}
			}
			if (global.Weapon10PlayAnimationShow != false)
			{
				global.Weapon10PlayAnimationShow = false;
				AnimWeapon10.Play("show");
			}

		}





		/// <summary>
		/// Spawns one WeaponFunPrefab for any weapon, always at weapon 10's second shot point with
		/// weapon 7's second shot point rotation. The prefab's own scripts move it.
		/// </summary>
		private void fire_WeaponFun()
		{

			Transform projectile = UnityEngine.Object.Instantiate<Transform>(this.WeaponFunPrefab, this.Weapon10ShotPoint2.transform.position, this.Weapon7ShotPoint2.transform.rotation);
			// The random tilt is applied only at normal speed. Below a timeScaleG of 0.9 shots fly
			// straight along the spawn rotation; above it they tilt up to ±0.1° per axis when
			// zoomed and ±5° otherwise.
			if (global.timeScaleG >= 0.9f)
			{
				if (global.CameraZoomOn)
				{
					projectile.transform.Rotate(UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f));
				}
				else
				{
					projectile.transform.Rotate(UnityEngine.Random.Range(-5f, 5f), UnityEngine.Random.Range(-5f, 5f), UnityEngine.Random.Range(-5f, 5f));
				}
			}
		}


		/// <summary>
		/// Shotgun version of fire_WeaponFun: ten copies, each moved by a random offset inside a
		/// 2-unit sphere, with the same tilt rule.
		/// </summary>
		private void fire_WeaponFunShotgun()
		{

			for (int i = 0; i < 10; i++)
			{
				Transform projectile = UnityEngine.Object.Instantiate<Transform>(this.WeaponFunPrefab, this.Weapon10ShotPoint2.transform.position + UnityEngine.Random.insideUnitSphere * 2f, this.Weapon7ShotPoint2.transform.rotation);
				if (global.timeScaleG >= 0.9f)
				{
					if (global.CameraZoomOn)
					{
						projectile.transform.Rotate(UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f));
					}
					else
					{
						projectile.transform.Rotate(UnityEngine.Random.Range(-5f, 5f), UnityEngine.Random.Range(-5f, 5f), UnityEngine.Random.Range(-5f, 5f));
					}
				}
			}
		}

		/// <summary>
		/// Pistol hitscan. One ray goes through a jittered screen point; the hit object gets damage
		/// 2 and a push. Effects are chosen by the hit tag: "enemy" gets a hit marker and sparks,
		/// hard surfaces get sparks and a hole flash, "metal" and "concrete" get a decal, and
		/// "concrete" also gets dust. A tracer is drawn from the muzzle that fired. A miss produces
		/// nothing, not even a tracer.
		/// </summary>
		private void fire_Weapon1()
		{
			for (int i = 0; i < 1; i++)
			{
				// (Screen.width + Screen.height) / 1000 is integer division: 1920×1080 gives
				// 3000/1000 = 3 and 1280×720 gives 2, so the spread steps with resolution. With
				// range 10 and an unzoomed pistol factor of 0.5 at 1920×1080, the offset radius is
				// up to 15 pixels.
				this.dir = new Vector3(Screen.width, Screen.height, 0f) * 0.5f + this.GetRandom(this.range * ((Screen.width + Screen.height) / 1000) * global.PlayerAccuracyFactor, this.median);
				Ray ray = this.camera.ScreenPointToRay(this.dir);
				RaycastHit raycastHit;
				// Only colliders on ShotLayerMask within 950 units count; the nearest one is used.
				if (Physics.Raycast(ray, out raycastHit, 950f, this.ShotLayerMask))
				{
					this.GetTag = raycastHit.transform.tag;
					this.DistanceHit = raycastHit.distance;
					Transform hitTransform = raycastHit.transform;
					// Damage is sent as a message, so targets without a Damage method ignore it
					// without error.
					raycastHit.collider.SendMessage("Damage", 2, SendMessageOptions.DontRequireReceiver);
					if (raycastHit.rigidbody != null)
					{
						// Pushes along the ray at the exact hit point, so off-centre hits also
						// spin the body; the force here is 500 × 0.5 = 250.
						raycastHit.rigidbody.AddForceAtPosition(ray.direction * this.Weapon1hitForce * 0.5f, raycastHit.point);
					}
					// Enemy hits raise the hit-marker alpha and request the hit sound. The spark
					// block that follows matches the metal block.
					if (this.GetTag == "enemy")
					{
						global.AimHitAlpha = 2f;
						global.PlayerPlaySoundAimHit = true;

						// Each spawn needs the shared budget global.BulletHitParticleAmount below
						// 10. Here only the Spark1 and SparkGravity spawns add to it. Int
						// Random.Range excludes its maximum, so Range(0,4) ≤ 1 means 2 chances in
						// 4 (50%), Range(0,3) ≤ 1 means 2 in 3, and Range(0,10) ≤ 1 means 20%.
						if (global.BulletHitParticleAmount < 10f)
						{
							if (UnityEngine.Random.Range(0, 4) <= 1 && this.DistanceHit < 50f)
							{
								UnityEngine.Object.Instantiate<GameObject>(this.SparkMetalEmbers, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 2f, Quaternion.LookRotation(raycastHit.normal));
							}

						}
						if (global.BulletHitParticleAmount < 10f)
						{
							if (UnityEngine.Random.Range(0, 3) <= 1)
							{
								UnityEngine.Object.Instantiate<GameObject>(this.Flash1, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 55f, Quaternion.LookRotation(raycastHit.normal));
							}

						}
						if (global.BulletHitParticleAmount < 10f)
						{
							if (UnityEngine.Random.Range(0, 3) <= 1)
							{
								UnityEngine.Object.Instantiate<GameObject>(this.Spark1, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 2f, Quaternion.LookRotation(raycastHit.normal));
								global.BulletHitParticleAmount++;
							}

						}
						if (global.BulletHitParticleAmount < 10f)
						{
							if (UnityEngine.Random.Range(0, 10) <= 1)
							{
								UnityEngine.Object.Instantiate<GameObject>(this.SparkGravity, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 2f, Quaternion.LookRotation(raycastHit.normal));
								global.BulletHitParticleAmount++;
							}

						}
						// The impact sound object needs the shared counter below 3 and a hit
						// closer than 50 units, and each spawn adds one to that counter.
						if (global.BulletHoleSoundCounter < 3 && this.DistanceHit < 50f)
						{
							global.BulletHoleSoundCounter++;
							UnityEngine.Object.Instantiate<GameObject>(this.BulletHoleMetalSound, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 0.025f, Quaternion.LookRotation(raycastHit.normal));
						}
					}
					// Hard surfaces get the same spark set as enemies but no hit marker. A
					// HoleFlash is parented to the hit transform so it moves with it. "metal" also
					// falls into the decal block below.
					if (this.GetTag == "dynamic_metal" || this.GetTag == "metal" || this.GetTag == "slippery_surface" || this.GetTag == "barrel")
					{
						if (global.BulletHitParticleAmount < 10f)
						{
							if (UnityEngine.Random.Range(0, 4) <= 1 && this.DistanceHit < 50f)
							{
								UnityEngine.Object.Instantiate<GameObject>(this.SparkMetalEmbers, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 2f, Quaternion.LookRotation(raycastHit.normal));
							}

						}
						if (global.BulletHitParticleAmount < 10f)
						{
							if (UnityEngine.Random.Range(0, 3) <= 1)
							{
								UnityEngine.Object.Instantiate<GameObject>(this.Flash1, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 55f, Quaternion.LookRotation(raycastHit.normal));
							}

						}
						if (global.BulletHitParticleAmount < 10f)
						{
							if (UnityEngine.Random.Range(0, 3) <= 1)
							{
								UnityEngine.Object.Instantiate<GameObject>(this.Spark1, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 2f, Quaternion.LookRotation(raycastHit.normal));
								global.BulletHitParticleAmount++;
							}

						}
						if (global.BulletHitParticleAmount < 10f)
						{
							if (UnityEngine.Random.Range(0, 10) <= 1)
							{
								UnityEngine.Object.Instantiate<GameObject>(this.SparkGravity, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 2f, Quaternion.LookRotation(raycastHit.normal));
								global.BulletHitParticleAmount++;
							}

						}
						if (global.BulletHoleSoundCounter < 3 && this.DistanceHit < 50f)
						{
							global.BulletHoleSoundCounter++;
							UnityEngine.Object.Instantiate<GameObject>(this.BulletHoleMetalSound, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 0.025f, Quaternion.LookRotation(raycastHit.normal));
						}
						// The parented flash follows moving targets such as barrels; spawns
						// without a parent stay where they were made.
						UnityEngine.Object.Instantiate<GameObject>(this.HoleFlash, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 0.5f, Quaternion.LookRotation(raycastHit.normal)).transform.parent = hitTransform;
					}
					// Metal gets a decal. It is instantiated under the hit collider's transform
					// with its world pose kept, then moved to the hit point and aligned so its up
					// axis matches the surface normal. It is turned by a random whole number of
					// degrees, 0 to 359, around that axis so neighbouring holes differ.
					if (this.GetTag == "metal")
					{
						global.BulletHolesCounter++;
						// The Hole prefab must carry a Decal component, because RemoveDecal reads
						// one from it. Each decal raises BulletHolesCounter here, and RemoveDecal
						// lowers it when the decal is destroyed.
						Transform hole = UnityEngine.Object.Instantiate<GameObject>(this.Hole, raycastHit.collider.transform, true).transform;
						hole.position = raycastHit.point;
						hole.up = raycastHit.normal;
						hole.Rotate(Vector3.up, UnityEngine.Random.Range(0, 360));
						base.StartCoroutine(this.RemoveDecal(hole.gameObject));
					}
					// Concrete gets a decal, a HoleSpeedFlash and debris. Concrete1 always spawns
					// while the budget allows. Concrete2 has a 20% chance, Concrete3 25%
					// (Range(0,8) ≤ 1) and Concrete4 2 in 15, about 13%. None of them adds to the
					// budget.
					if (this.GetTag == "concrete")
					{
						global.BulletHolesCounter++;
						Transform hole = UnityEngine.Object.Instantiate<GameObject>(this.Hole, raycastHit.collider.transform, true).transform;
						hole.position = raycastHit.point;
						hole.up = raycastHit.normal;
						hole.Rotate(Vector3.up, UnityEngine.Random.Range(0, 360));
						base.StartCoroutine(this.RemoveDecal(hole.gameObject));
						UnityEngine.Object.Instantiate<GameObject>(this.HoleSpeedFlash, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 0.5f, Quaternion.LookRotation(raycastHit.normal)).transform.parent = hitTransform;

						if (global.BulletHitParticleAmount < 10f)
						{
							UnityEngine.Object.Instantiate<GameObject>(this.Concrete1, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 1f, Quaternion.LookRotation(raycastHit.normal));
						}
						if (global.BulletHitParticleAmount < 10f)
						{
							if (UnityEngine.Random.Range(0, 10) <= 1)
							{
								UnityEngine.Object.Instantiate<GameObject>(this.Concrete2, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 1f, Quaternion.LookRotation(raycastHit.normal));
							}
						}
						if (global.BulletHitParticleAmount < 10f)
						{
							if (UnityEngine.Random.Range(0, 8) <= 1)
							{
								UnityEngine.Object.Instantiate<GameObject>(this.Concrete3, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 0.5f, Quaternion.LookRotation(raycastHit.normal));
							}
						}
						if (global.BulletHitParticleAmount < 10f)
						{
							if (UnityEngine.Random.Range(0, 15) <= 1)
							{
								UnityEngine.Object.Instantiate<GameObject>(this.Concrete4, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 0.025f, Quaternion.LookRotation(raycastHit.normal));
							}
						}
						// Concrete impact sounds are heard only within 30 units, closer than the
						// 50 used for metal.
						if (global.BulletHoleSoundCounter < 3 && this.DistanceHit < 30f)
						{
							global.BulletHoleSoundCounter++;
							UnityEngine.Object.Instantiate<GameObject>(this.BulletHoleConcreteSound, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 0.025f, Quaternion.LookRotation(raycastHit.normal));
						}
					}
					// The tracer starts at the muzzle the tumbler chose, moved up to 0.01 units at
					// random, and lasts 0.025 s.
					if (PistolTumblerLR != false)
					{
						this.DrawLine(this.Weapon1ShotPointR2.transform.position + UnityEngine.Random.insideUnitSphere * 0.01f, raycastHit.point, Color.white, 0.025f);
					}
					else
					{
						this.DrawLine(this.Weapon1ShotPointL2.transform.position + UnityEngine.Random.insideUnitSphere * 0.01f, raycastHit.point, Color.white, 0.025f);
					}

				}
			}
		}

		/// <summary>
		/// Weapon 2 hitscan. It uses the same tag-based effect pipeline as fire_Weapon1 with damage
		/// 2 and a force of 1000 × 0.5 = 500. The sound gates differ: metal surfaces need a hit
		/// within 30 units, and concrete plays only when the shared sound counter is at 0.
		/// </summary>
		private void fire_Weapon2()
		{
			for (int i = 0; i < 1; i++)
			{
				this.dir = new Vector3(Screen.width, Screen.height, 0f) * 0.5f + this.GetRandom(this.range * ((Screen.width + Screen.height) / 1000) * global.PlayerAccuracyFactor, this.median);
				Ray ray = this.camera.ScreenPointToRay(this.dir);
				RaycastHit raycastHit;
				if (Physics.Raycast(ray, out raycastHit, 950f, this.ShotLayerMask))
				{
					this.GetTag = raycastHit.transform.tag;
					this.DistanceHit = raycastHit.distance;
					Transform hitTransform = raycastHit.transform;
					raycastHit.collider.SendMessage("Damage", 2, SendMessageOptions.DontRequireReceiver);
					if (raycastHit.rigidbody != null)
					{
						// A push of 500 at the hit point, twice the pistol's.
						raycastHit.rigidbody.AddForceAtPosition(ray.direction * this.Weapon2hitForce * 0.5f, raycastHit.point);
					}
					if (this.GetTag == "enemy")
					{
						global.AimHitAlpha = 2f;
						global.PlayerPlaySoundAimHit = true;
						if (global.BulletHitParticleAmount < 10f)
						{
							if (UnityEngine.Random.Range(0, 4) <= 1 && this.DistanceHit < 50f)
							{
								UnityEngine.Object.Instantiate<GameObject>(this.SparkMetalEmbers, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 2f, Quaternion.LookRotation(raycastHit.normal));
							}
						}
						if (global.BulletHitParticleAmount < 10f)
						{
							if (UnityEngine.Random.Range(0, 3) <= 1)
							{
								UnityEngine.Object.Instantiate<GameObject>(this.Flash1, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 55f, Quaternion.LookRotation(raycastHit.normal));
							}
						}
						if (global.BulletHitParticleAmount < 10f)
						{
							if (UnityEngine.Random.Range(0, 3) <= 1)
							{
								UnityEngine.Object.Instantiate<GameObject>(this.Spark1, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 2f, Quaternion.LookRotation(raycastHit.normal));
								global.BulletHitParticleAmount++;
							}

						}
						if (global.BulletHitParticleAmount < 10f)
						{
							if (UnityEngine.Random.Range(0, 10) <= 1)
							{
								UnityEngine.Object.Instantiate<GameObject>(this.SparkGravity, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 2f, Quaternion.LookRotation(raycastHit.normal));
								global.BulletHitParticleAmount++;
							}

						}
						if (global.BulletHoleSoundCounter < 3 && this.DistanceHit < 50f)
						{
							global.BulletHoleSoundCounter++;
							UnityEngine.Object.Instantiate<GameObject>(this.BulletHoleMetalSound, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 0.025f, Quaternion.LookRotation(raycastHit.normal));
						}
					}
					if (this.GetTag == "dynamic_metal" || this.GetTag == "metal" || this.GetTag == "slippery_surface" || this.GetTag == "barrel")
					{
						if (global.BulletHitParticleAmount < 10f)
						{
							if (UnityEngine.Random.Range(0, 4) <= 1 && this.DistanceHit < 50f)
							{
								UnityEngine.Object.Instantiate<GameObject>(this.SparkMetalEmbers, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 2f, Quaternion.LookRotation(raycastHit.normal));
							}
						}
						if (global.BulletHitParticleAmount < 10f)
						{
							if (UnityEngine.Random.Range(0, 3) <= 1)
							{
								UnityEngine.Object.Instantiate<GameObject>(this.Flash1, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 55f, Quaternion.LookRotation(raycastHit.normal));
								base.transform.localScale = new Vector3(1f, 1f, 1f);
							}

						}
						if (global.BulletHitParticleAmount < 10f)
						{
							if (UnityEngine.Random.Range(0, 3) <= 1)
							{
								UnityEngine.Object.Instantiate<GameObject>(this.Spark1, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 2f, Quaternion.LookRotation(raycastHit.normal));
								global.BulletHitParticleAmount++;
							}
						}

						if (global.BulletHitParticleAmount < 10f)
						{
							if (UnityEngine.Random.Range(0, 10) <= 1)
							{
								UnityEngine.Object.Instantiate<GameObject>(this.SparkGravity, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 2f, Quaternion.LookRotation(raycastHit.normal));
								global.BulletHitParticleAmount++;
							}

						}
						// Metal impact sound: counter below 3 and within 30 units.
						if (global.BulletHoleSoundCounter < 3 && this.DistanceHit < 30f)
						{
							global.BulletHoleSoundCounter++;
							UnityEngine.Object.Instantiate<GameObject>(this.BulletHoleMetalSound, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 0.025f, Quaternion.LookRotation(raycastHit.normal));
						}
						UnityEngine.Object.Instantiate<GameObject>(this.HoleFlash, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 0.5f, Quaternion.LookRotation(raycastHit.normal)).transform.parent = hitTransform;
					}
					if (this.GetTag == "metal")
					{
						global.BulletHolesCounter++;
						Transform hole = UnityEngine.Object.Instantiate<GameObject>(this.Hole, raycastHit.collider.transform, true).transform;
						hole.position = raycastHit.point;
						hole.up = raycastHit.normal;
						hole.Rotate(Vector3.up, UnityEngine.Random.Range(0, 360));
						base.StartCoroutine(this.RemoveDecal(hole.gameObject));
					}
					if (this.GetTag == "concrete")
					{
						global.BulletHolesCounter++;
						Transform hole = UnityEngine.Object.Instantiate<GameObject>(this.Hole, raycastHit.collider.transform, true).transform;
						hole.position = raycastHit.point;
						hole.up = raycastHit.normal;
						hole.Rotate(Vector3.up, UnityEngine.Random.Range(0, 360));
						base.StartCoroutine(this.RemoveDecal(hole.gameObject));
						UnityEngine.Object.Instantiate<GameObject>(this.HoleSpeedFlash, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 0.5f, Quaternion.LookRotation(raycastHit.normal)).transform.parent = hitTransform;

						if (global.BulletHitParticleAmount < 10f)
						{
							UnityEngine.Object.Instantiate<GameObject>(this.Concrete1, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 1f, Quaternion.LookRotation(raycastHit.normal));
						}
						if (global.BulletHitParticleAmount < 10f)
						{
							if (UnityEngine.Random.Range(0, 10) <= 1)
							{
								UnityEngine.Object.Instantiate<GameObject>(this.Concrete2, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 1f, Quaternion.LookRotation(raycastHit.normal));
							}

						}
						if (global.BulletHitParticleAmount < 10f)
						{
							if (UnityEngine.Random.Range(0, 8) <= 1)
							{
								UnityEngine.Object.Instantiate<GameObject>(this.Concrete3, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 0.5f, Quaternion.LookRotation(raycastHit.normal));
							}

						}
						if (global.BulletHitParticleAmount < 10f)
						{
							if (UnityEngine.Random.Range(0, 15) <= 1)
							{
								UnityEngine.Object.Instantiate<GameObject>(this.Concrete4, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 0.025f, Quaternion.LookRotation(raycastHit.normal));
							}

						}
						// With "< 1", a concrete sound spawns only when the shared counter is at
						// 0, so at most one such sound comes from this method until something
						// lowers the counter.
						if (global.BulletHoleSoundCounter < 1 && this.DistanceHit < 50f)
						{
							global.BulletHoleSoundCounter++;
							UnityEngine.Object.Instantiate<GameObject>(this.BulletHoleConcreteSound, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 0.025f, Quaternion.LookRotation(raycastHit.normal));
						}
					}
					// The tracer always starts at Weapon2ShotPoint.
					this.DrawLine(this.Weapon2ShotPoint.transform.position + UnityEngine.Random.insideUnitSphere * 0.01f, raycastHit.point, Color.white, 0.025f);
				}
			}
		}

		/// <summary>
		/// Shotgun blast: 30 independent pellet rays, each with damage 1 and a force of 200 × 0.5 =
		/// 100, so a point-blank blast can deliver 30 damage spread over whatever the pellets hit.
		/// Ember chance drops to 20% per pellet, and most sound gates allow only one sound while
		/// the shared counter is at 0. The budget of 10 usually runs out within a single blast.
		/// </summary>
		private void fire_Weapon3()
		{
			// Every pellet draws its own random offset using the accuracy factor Update set just
			// before this call.
			for (int i = 0; i < 30; i++)
			{
				this.dir = new Vector3(Screen.width, Screen.height, 0f) * 0.5f + this.GetRandom(this.range * ((Screen.width + Screen.height) / 1000) * global.PlayerAccuracyFactor, this.median);
				Ray ray = this.camera.ScreenPointToRay(this.dir);
				RaycastHit raycastHit;
				if (Physics.Raycast(ray, out raycastHit, 950f, this.ShotLayerMask))
				{
					this.GetTag = raycastHit.transform.tag;
					this.DistanceHit = raycastHit.distance;
					Transform hitTransform = raycastHit.transform;
					// Damage per pellet is 1, sent to each pellet's own hit collider.
					raycastHit.collider.SendMessage("Damage", 1, SendMessageOptions.DontRequireReceiver);
					if (raycastHit.rigidbody != null)
					{
						raycastHit.rigidbody.AddForceAtPosition(ray.direction * this.Weapon3hitForce * 0.5f, raycastHit.point);
					}
					// Hits on a "WeakPoint" tag only print to the console; the damage and push
					// above already happened.
					if (this.GetTag == "WeakPoint")
					{
						print("WeakPoint!");
					}
					if (this.GetTag == "enemy")
					{
						global.AimHitAlpha = 2f;
						global.PlayerPlaySoundAimHit = true;
						if (global.BulletHitParticleAmount < 10f)
						{
							// Range(0,10) ≤ 1 gives a 20% ember chance per pellet, down from 50%
							// for single-shot weapons.
							if (UnityEngine.Random.Range(0, 10) <= 1 && this.DistanceHit < 50f)
							{
								UnityEngine.Object.Instantiate<GameObject>(this.SparkMetalEmbers, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 2f, Quaternion.LookRotation(raycastHit.normal));
							}

						}
						if (global.BulletHitParticleAmount < 10f)
						{
							if (UnityEngine.Random.Range(0, 3) <= 1)
							{
								UnityEngine.Object.Instantiate<GameObject>(this.Flash1, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 55f, Quaternion.LookRotation(raycastHit.normal));
							}

						}
						if (global.BulletHitParticleAmount < 10f)
						{
							if (UnityEngine.Random.Range(0, 3) <= 1)
							{
								UnityEngine.Object.Instantiate<GameObject>(this.Spark1, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 2f, Quaternion.LookRotation(raycastHit.normal));
								global.BulletHitParticleAmount++;
							}

						}
						if (global.BulletHitParticleAmount < 10f)
						{
							if (UnityEngine.Random.Range(0, 10) <= 1)
							{
								UnityEngine.Object.Instantiate<GameObject>(this.SparkGravity, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 2f, Quaternion.LookRotation(raycastHit.normal));
								global.BulletHitParticleAmount++;
							}

						}
						// With the "< 1" gate, one blast yields at most one enemy impact sound.
						if (global.BulletHoleSoundCounter < 1 && this.DistanceHit < 50f)
						{
							global.BulletHoleSoundCounter++;
							UnityEngine.Object.Instantiate<GameObject>(this.BulletHoleMetalSound, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 0.025f, Quaternion.LookRotation(raycastHit.normal));
						}
					}
					if (this.GetTag == "dynamic_metal" || this.GetTag == "metal" || this.GetTag == "slippery_surface" || this.GetTag == "barrel")
					{
						if (global.BulletHitParticleAmount < 10f)
						{
							if (UnityEngine.Random.Range(0, 10) <= 1 && this.DistanceHit < 50f)
							{
								UnityEngine.Object.Instantiate<GameObject>(this.SparkMetalEmbers, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 2f, Quaternion.LookRotation(raycastHit.normal));
							}

						}
						if (global.BulletHitParticleAmount < 10f)
						{
							if (UnityEngine.Random.Range(0, 3) <= 1)
							{
								UnityEngine.Object.Instantiate<GameObject>(this.Flash1, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 55f, Quaternion.LookRotation(raycastHit.normal));
							}

						}
						if (global.BulletHitParticleAmount < 10f)
						{
							if (UnityEngine.Random.Range(0, 3) <= 1)
							{
								UnityEngine.Object.Instantiate<GameObject>(this.Spark1, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 2f, Quaternion.LookRotation(raycastHit.normal));
								global.BulletHitParticleAmount++;
							}
						}

						if (global.BulletHitParticleAmount < 10f)
						{
							if (UnityEngine.Random.Range(0, 10) <= 1)
							{
								UnityEngine.Object.Instantiate<GameObject>(this.SparkGravity, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 2f, Quaternion.LookRotation(raycastHit.normal));
								global.BulletHitParticleAmount++;
							}

						}
						if (global.BulletHoleSoundCounter < 1 && this.DistanceHit < 30f)
						{
							global.BulletHoleSoundCounter++;
							UnityEngine.Object.Instantiate<GameObject>(this.BulletHoleMetalSound, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 0.025f, Quaternion.LookRotation(raycastHit.normal));
						}
						UnityEngine.Object.Instantiate<GameObject>(this.HoleFlash, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 0.5f, Quaternion.LookRotation(raycastHit.normal)).transform.parent = hitTransform;
					}
					if (this.GetTag == "metal")
					{
						global.BulletHolesCounter++;
						Transform hole = UnityEngine.Object.Instantiate<GameObject>(this.Hole, raycastHit.collider.transform, true).transform;
						hole.position = raycastHit.point;
						hole.up = raycastHit.normal;
						hole.Rotate(Vector3.up, UnityEngine.Random.Range(0, 360));
						base.StartCoroutine(this.RemoveDecal(hole.gameObject));
					}
					if (this.GetTag == "concrete")
					{
						global.BulletHolesCounter++;
						Transform hole = UnityEngine.Object.Instantiate<GameObject>(this.Hole, raycastHit.collider.transform, true).transform;
						hole.position = raycastHit.point;
						hole.up = raycastHit.normal;
						hole.Rotate(Vector3.up, UnityEngine.Random.Range(0, 360));
						base.StartCoroutine(this.RemoveDecal(hole.gameObject));
						UnityEngine.Object.Instantiate<GameObject>(this.HoleSpeedFlash, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 0.5f, Quaternion.LookRotation(raycastHit.normal)).transform.parent = hitTransform;
						if (global.BulletHitParticleAmount < 10f)
						{
							UnityEngine.Object.Instantiate<GameObject>(this.Concrete1, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 1f, Quaternion.LookRotation(raycastHit.normal));
						}
						if (global.BulletHitParticleAmount < 10f)
						{
							if (UnityEngine.Random.Range(0, 10) <= 1)
							{
								UnityEngine.Object.Instantiate<GameObject>(this.Concrete2, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 1f, Quaternion.LookRotation(raycastHit.normal));
							}

						}
						if (global.BulletHitParticleAmount < 10f)
						{
							if (UnityEngine.Random.Range(0, 8) <= 1)
							{
								UnityEngine.Object.Instantiate<GameObject>(this.Concrete3, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 0.5f, Quaternion.LookRotation(raycastHit.normal));
							}

						}
						if (global.BulletHitParticleAmount < 10f)
						{
							if (UnityEngine.Random.Range(0, 15) <= 1)
							{
								UnityEngine.Object.Instantiate<GameObject>(this.Concrete4, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 0.025f, Quaternion.LookRotation(raycastHit.normal));
							}

						}
						if (global.BulletHoleSoundCounter < 1 && this.DistanceHit < 50f)
						{
							global.BulletHoleSoundCounter++;
							UnityEngine.Object.Instantiate<GameObject>(this.BulletHoleConcreteSound, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 0.025f, Quaternion.LookRotation(raycastHit.normal));
						}
					}
					// Tracer jitter is 0.1 units instead of 0.01, so the 30 tracers fan out from
					// the muzzle.
					this.DrawLine(this.Weapon3ShotPoint2.transform.position + UnityEngine.Random.insideUnitSphere * 0.1f, raycastHit.point, Color.white, 0.025f);
				}
			}
		}

		/// <summary>
		/// Denser 60-pellet version of fire_Weapon3 with the same damage and force per pellet. It
		/// differs in allowing up to three enemy impact sounds, in playing metal sounds within 50
		/// units, in having no WeakPoint check and in using the tight 0.01 tracer jitter.
		/// </summary>
		private void fire_Weapon3_2()
		{
			for (int i = 0; i < 60; i++)
			{
				this.dir = new Vector3(Screen.width, Screen.height, 0f) * 0.5f + this.GetRandom(this.range * ((Screen.width + Screen.height) / 1000) * global.PlayerAccuracyFactor, this.median);
				Ray ray = this.camera.ScreenPointToRay(this.dir);
				RaycastHit raycastHit;
				if (Physics.Raycast(ray, out raycastHit, 950f, this.ShotLayerMask))
				{
					this.GetTag = raycastHit.transform.tag;
					this.DistanceHit = raycastHit.distance;
					Transform hitTransform = raycastHit.transform;
					raycastHit.collider.SendMessage("Damage", 1, SendMessageOptions.DontRequireReceiver);
					if (raycastHit.rigidbody != null)
					{
						raycastHit.rigidbody.AddForceAtPosition(ray.direction * this.Weapon3hitForce * 0.5f, raycastHit.point);
					}
					if (this.GetTag == "enemy")
					{
						global.AimHitAlpha = 2f;
						global.PlayerPlaySoundAimHit = true;
						if (global.BulletHitParticleAmount < 10f)
						{
							if (UnityEngine.Random.Range(0, 10) <= 1 && this.DistanceHit < 50f)
							{
								UnityEngine.Object.Instantiate<GameObject>(this.SparkMetalEmbers, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 2f, Quaternion.LookRotation(raycastHit.normal));
							}

						}
						if (global.BulletHitParticleAmount < 10f)
						{
							if (UnityEngine.Random.Range(0, 3) <= 1)
							{
								UnityEngine.Object.Instantiate<GameObject>(this.Flash1, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 55f, Quaternion.LookRotation(raycastHit.normal));
							}

						}
						if (global.BulletHitParticleAmount < 10f)
						{
							if (UnityEngine.Random.Range(0, 3) <= 1)
							{
								UnityEngine.Object.Instantiate<GameObject>(this.Spark1, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 2f, Quaternion.LookRotation(raycastHit.normal));
								global.BulletHitParticleAmount++;
							}

						}
						if (global.BulletHitParticleAmount < 10f)
						{
							if (UnityEngine.Random.Range(0, 10) <= 1)
							{
								UnityEngine.Object.Instantiate<GameObject>(this.SparkGravity, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 2f, Quaternion.LookRotation(raycastHit.normal));
								global.BulletHitParticleAmount++;
							}

						}
						// The enemy sound gate here is 3, unlike the single-sound gate in
						// fire_Weapon3.
						if (global.BulletHoleSoundCounter < 3 && this.DistanceHit < 50f)
						{
							global.BulletHoleSoundCounter++;
							UnityEngine.Object.Instantiate<GameObject>(this.BulletHoleMetalSound, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 0.025f, Quaternion.LookRotation(raycastHit.normal));
						}
					}
					if (this.GetTag == "dynamic_metal" || this.GetTag == "metal" || this.GetTag == "slippery_surface" || this.GetTag == "barrel")
					{
						if (global.BulletHitParticleAmount < 10f)
						{
							if (UnityEngine.Random.Range(0, 10) <= 1 && this.DistanceHit < 50f)
							{
								UnityEngine.Object.Instantiate<GameObject>(this.SparkMetalEmbers, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 2f, Quaternion.LookRotation(raycastHit.normal));
							}

						}
						if (global.BulletHitParticleAmount < 10f)
						{
							if (UnityEngine.Random.Range(0, 3) <= 1)
							{
								UnityEngine.Object.Instantiate<GameObject>(this.Flash1, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 55f, Quaternion.LookRotation(raycastHit.normal));
							}

						}
						if (global.BulletHitParticleAmount < 10f)
						{
							if (UnityEngine.Random.Range(0, 3) <= 1)
							{
								UnityEngine.Object.Instantiate<GameObject>(this.Spark1, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 2f, Quaternion.LookRotation(raycastHit.normal));
								global.BulletHitParticleAmount++;
							}
						}
						if (global.BulletHitParticleAmount < 10f)
						{
							if (UnityEngine.Random.Range(0, 10) <= 1)
							{
								UnityEngine.Object.Instantiate<GameObject>(this.SparkGravity, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 2f, Quaternion.LookRotation(raycastHit.normal));
								global.BulletHitParticleAmount++;
							}

						}
						if (global.BulletHoleSoundCounter < 1 && this.DistanceHit < 50f)
						{
							global.BulletHoleSoundCounter++;
							UnityEngine.Object.Instantiate<GameObject>(this.BulletHoleMetalSound, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 0.025f, Quaternion.LookRotation(raycastHit.normal));
						}
						UnityEngine.Object.Instantiate<GameObject>(this.HoleFlash, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 0.5f, Quaternion.LookRotation(raycastHit.normal)).transform.parent = hitTransform;
					}
					if (this.GetTag == "metal")
					{
						global.BulletHolesCounter++;
						Transform hole = UnityEngine.Object.Instantiate<GameObject>(this.Hole, raycastHit.collider.transform, true).transform;
						hole.position = raycastHit.point;
						hole.up = raycastHit.normal;
						hole.Rotate(Vector3.up, UnityEngine.Random.Range(0, 360));
						base.StartCoroutine(this.RemoveDecal(hole.gameObject));
					}
					if (this.GetTag == "concrete")
					{
						global.BulletHolesCounter++;
						Transform hole = UnityEngine.Object.Instantiate<GameObject>(this.Hole, raycastHit.collider.transform, true).transform;
						hole.position = raycastHit.point;
						hole.up = raycastHit.normal;
						hole.Rotate(Vector3.up, UnityEngine.Random.Range(0, 360));
						base.StartCoroutine(this.RemoveDecal(hole.gameObject));
						UnityEngine.Object.Instantiate<GameObject>(this.HoleSpeedFlash, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 0.5f, Quaternion.LookRotation(raycastHit.normal)).transform.parent = hitTransform;
						if (global.BulletHitParticleAmount < 10f)
						{
							UnityEngine.Object.Instantiate<GameObject>(this.Concrete1, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 1f, Quaternion.LookRotation(raycastHit.normal));
						}
						if (global.BulletHitParticleAmount < 10f)
						{
							if (UnityEngine.Random.Range(0, 10) <= 1)
							{
								UnityEngine.Object.Instantiate<GameObject>(this.Concrete2, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 1f, Quaternion.LookRotation(raycastHit.normal));
							}

						}
						if (global.BulletHitParticleAmount < 10f)
						{
							if (UnityEngine.Random.Range(0, 8) <= 1)
							{
								UnityEngine.Object.Instantiate<GameObject>(this.Concrete3, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 0.5f, Quaternion.LookRotation(raycastHit.normal));
							}

						}
						if (global.BulletHitParticleAmount < 10f)
						{
							if (UnityEngine.Random.Range(0, 15) <= 1)
							{
								UnityEngine.Object.Instantiate<GameObject>(this.Concrete4, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 0.025f, Quaternion.LookRotation(raycastHit.normal));
							}

						}
						if (global.BulletHoleSoundCounter < 1 && this.DistanceHit < 50f)
						{
							global.BulletHoleSoundCounter++;
							UnityEngine.Object.Instantiate<GameObject>(this.BulletHoleConcreteSound, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 0.025f, Quaternion.LookRotation(raycastHit.normal));
						}
					}
					// Sixty tracers from nearly one point, each lasting 0.025 s.
					this.DrawLine(this.Weapon3ShotPoint2.transform.position + UnityEngine.Random.insideUnitSphere * 0.01f, raycastHit.point, Color.white, 0.025f);
				}
			}
		}

		/// <summary>
		/// Weapon 4's delayed shot, run through Invoke 10 ms after the trigger. It makes its own
		/// muzzle flash, dust, light, sound and recoil on the side Weapon4TumblerLR names, then
		/// casts one ray with damage 10 and a push of 2000 × 0.5 = 1000. Impacts use the larger
		/// ember prefab.
		/// </summary>
		private void fire_Weapon4()
		{
			// The tumbler is read at call time; Update set it when the trigger was pulled.
			if (Weapon4TumblerLR != false)
			{
				AnimWeapon4RPause = 2f;
				global.PointLightWeapon4RFireIntensity = 1.0f;

				tempPS = Instantiate(ShotFlash, Weapon4ShotPointR.transform.position, Quaternion.identity);
				tempPS.transform.parent = Weapon4ShotPointR.transform;
				tempPS.transform.localScale = new Vector3(1.9f, 1.9f, 1.9f);

				tempPS = Instantiate(ShotDustWeapon4, Weapon4ShotPointR.transform.position, Quaternion.identity);
				tempPS.transform.parent = Weapon4ShotPointR.transform;
			}
			else
			{
				AnimWeapon4LPause = 2f;
				global.PointLightWeapon4LFireIntensity = 1.0f;

				tempPS = Instantiate(ShotFlash, Weapon4ShotPointL.transform.position, Quaternion.identity);
				tempPS.transform.parent = Weapon4ShotPointL.transform;
				tempPS.transform.localScale = new Vector3(1.9f, 1.9f, 1.9f);

				tempPS = Instantiate(ShotDustWeapon4, Weapon4ShotPointL.transform.position, Quaternion.identity);
				tempPS.transform.parent = Weapon4ShotPointL.transform;
			}


			// The sound plays here because Update plays it only in WeaponFun mode.
			audioS.PlayOneShot(Weapon4ShotSound);
			// Recoil is added here, not in Update, so it lands with the delayed shot.
			global.PlayerProceduralRecoil += 0.1f;
			for (int i = 0; i < 1; i++)
			{
				this.dir = new Vector3(Screen.width, Screen.height, 0f) * 0.5f + this.GetRandom(this.range * ((Screen.width + Screen.height) / 1000) * global.PlayerAccuracyFactor, this.median);
				Ray ray = this.camera.ScreenPointToRay(this.dir);
				RaycastHit raycastHit;
				if (Physics.Raycast(ray, out raycastHit, 950f, this.ShotLayerMask))
				{
					this.GetTag = raycastHit.transform.tag;
					this.DistanceHit = raycastHit.distance;
					Transform hitTransform = raycastHit.transform;
					// Damage 10, the highest of the hitscan weapons here.
					raycastHit.collider.SendMessage("Damage", 10, SendMessageOptions.DontRequireReceiver);
					if (raycastHit.rigidbody != null)
					{
						raycastHit.rigidbody.AddForceAtPosition(ray.direction * this.Weapon4hitForce * 0.5f, raycastHit.point);
					}
					if (this.GetTag == "enemy")
					{
						global.AimHitAlpha = 2f;
						global.PlayerPlaySoundAimHit = true;
						if (global.BulletHitParticleAmount < 10f)
						{
							if (UnityEngine.Random.Range(0, 4) <= 1 && this.DistanceHit < 50f)
							{
								// Same 50% ember chance as the pistol, but with the big ember
								// prefab.
								UnityEngine.Object.Instantiate<GameObject>(this.SparkMetalEmbersBig, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 2f, Quaternion.LookRotation(raycastHit.normal));
							}

						}
						if (global.BulletHitParticleAmount < 10f)
						{
							if (UnityEngine.Random.Range(0, 3) <= 1)
							{
								UnityEngine.Object.Instantiate<GameObject>(this.Flash1, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 55f, Quaternion.LookRotation(raycastHit.normal));
							}

						}
						if (global.BulletHitParticleAmount < 10f)
						{
							if (UnityEngine.Random.Range(0, 3) <= 1)
							{
								UnityEngine.Object.Instantiate<GameObject>(this.Spark1, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 2f, Quaternion.LookRotation(raycastHit.normal));
								global.BulletHitParticleAmount++;
							}

						}
						if (global.BulletHitParticleAmount < 10f)
						{
							if (UnityEngine.Random.Range(0, 10) <= 1)
							{
								UnityEngine.Object.Instantiate<GameObject>(this.SparkGravity, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 2f, Quaternion.LookRotation(raycastHit.normal));
								global.BulletHitParticleAmount++;
							}

						}
						// Only one enemy impact sound while the shared counter is at 0; metal and
						// concrete allow three, within 30 units.
						if (global.BulletHoleSoundCounter < 1 && this.DistanceHit < 50f)
						{
							global.BulletHoleSoundCounter++;
							UnityEngine.Object.Instantiate<GameObject>(this.BulletHoleMetalSound, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 0.025f, Quaternion.LookRotation(raycastHit.normal));
						}
					}
					if (this.GetTag == "dynamic_metal" || this.GetTag == "metal" || this.GetTag == "slippery_surface" || this.GetTag == "barrel")
					{
						if (global.BulletHitParticleAmount < 10f)
						{
							if (UnityEngine.Random.Range(0, 4) <= 1 && this.DistanceHit < 50f)
							{
								UnityEngine.Object.Instantiate<GameObject>(this.SparkMetalEmbersBig, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 2f, Quaternion.LookRotation(raycastHit.normal));
							}

						}
						if (global.BulletHitParticleAmount < 10f)
						{
							if (UnityEngine.Random.Range(0, 3) <= 1)
							{
								UnityEngine.Object.Instantiate<GameObject>(this.Flash1, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 55f, Quaternion.LookRotation(raycastHit.normal));
							}

						}
						if (global.BulletHitParticleAmount < 10f)
						{
							if (UnityEngine.Random.Range(0, 3) <= 1)
							{
								UnityEngine.Object.Instantiate<GameObject>(this.Spark1, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 2f, Quaternion.LookRotation(raycastHit.normal));
								global.BulletHitParticleAmount++;
							}

						}
						if (global.BulletHitParticleAmount < 10f)
						{
							if (UnityEngine.Random.Range(0, 10) <= 1)
							{
								UnityEngine.Object.Instantiate<GameObject>(this.SparkGravity, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 2f, Quaternion.LookRotation(raycastHit.normal));
								global.BulletHitParticleAmount++;
							}

						}
						if (global.BulletHoleSoundCounter < 3 && this.DistanceHit < 30f)
						{
							global.BulletHoleSoundCounter++;
							UnityEngine.Object.Instantiate<GameObject>(this.BulletHoleMetalSound, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 0.025f, Quaternion.LookRotation(raycastHit.normal));
						}
						UnityEngine.Object.Instantiate<GameObject>(this.HoleFlash, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 0.5f, Quaternion.LookRotation(raycastHit.normal)).transform.parent = hitTransform;
					}
					if (this.GetTag == "metal")
					{
						global.BulletHolesCounter++;
						Transform hole = UnityEngine.Object.Instantiate<GameObject>(this.Hole, raycastHit.collider.transform, true).transform;
						hole.position = raycastHit.point;
						hole.up = raycastHit.normal;
						hole.Rotate(Vector3.up, UnityEngine.Random.Range(0, 360));
						base.StartCoroutine(this.RemoveDecal(hole.gameObject));
					}
					if (this.GetTag == "concrete")
					{
						global.BulletHolesCounter++;
						Transform hole = UnityEngine.Object.Instantiate<GameObject>(this.Hole, raycastHit.collider.transform, true).transform;
						hole.position = raycastHit.point;
						hole.up = raycastHit.normal;
						hole.Rotate(Vector3.up, UnityEngine.Random.Range(0, 360));
						base.StartCoroutine(this.RemoveDecal(hole.gameObject));
						UnityEngine.Object.Instantiate<GameObject>(this.HoleSpeedFlash, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 0.5f, Quaternion.LookRotation(raycastHit.normal)).transform.parent = hitTransform;
						if (global.BulletHitParticleAmount < 10f)
						{
							UnityEngine.Object.Instantiate<GameObject>(this.Concrete1, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 1f, Quaternion.LookRotation(raycastHit.normal));
						}
						if (global.BulletHitParticleAmount < 10f)
						{
							if (UnityEngine.Random.Range(0, 10) <= 1)
							{
								UnityEngine.Object.Instantiate<GameObject>(this.Concrete2, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 1f, Quaternion.LookRotation(raycastHit.normal));
							}

						}
						if (global.BulletHitParticleAmount < 10f)
						{
							if (UnityEngine.Random.Range(0, 8) <= 1)
							{
								UnityEngine.Object.Instantiate<GameObject>(this.Concrete3, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 0.5f, Quaternion.LookRotation(raycastHit.normal));
							}

						}
						if (global.BulletHitParticleAmount < 10f)
						{
							if (UnityEngine.Random.Range(0, 15) <= 1)
							{
								UnityEngine.Object.Instantiate<GameObject>(this.Concrete4, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 0.025f, Quaternion.LookRotation(raycastHit.normal));
							}

						}
						if (global.BulletHoleSoundCounter < 3 && this.DistanceHit < 30f)
						{
							global.BulletHoleSoundCounter++;
							UnityEngine.Object.Instantiate<GameObject>(this.BulletHoleConcreteSound, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 0.025f, Quaternion.LookRotation(raycastHit.normal));
						}
					}
					// The tracer starts at the same side that produced the flash above.
					if (Weapon4TumblerLR != false)
					{
						this.DrawLine(this.Weapon4ShotPointR.transform.position + UnityEngine.Random.insideUnitSphere * 0.01f, raycastHit.point, Color.white, 0.025f);
					}
					else
					{
						this.DrawLine(this.Weapon4ShotPointL.transform.position + UnityEngine.Random.insideUnitSphere * 0.01f, raycastHit.point, Color.white, 0.025f);
					}
				}
			}
		}

		/// <summary>
		/// Spawns the primary grenade at the second shot point, aimed along it; the prefab's own
		/// scripts move and detonate it.
		/// </summary>
		private void fire_Weapon5()
		{
			UnityEngine.Object.Instantiate<Transform>(this.GrenadePrefab, this.Weapon5ShotPoint2.transform.position, this.Weapon5ShotPoint2.transform.rotation);
		}

		/// <summary>
		/// Secondary grenade: the same spawn with Grenade2Prefab.
		/// </summary>
		private void fire_Weapon5_2()
		{
			UnityEngine.Object.Instantiate<Transform>(this.Grenade2Prefab, this.Weapon5ShotPoint2.transform.position, this.Weapon5ShotPoint2.transform.rotation);
		}

		/// <summary>
		/// Minigun hitscan, one ray per shot, with damage 5, a push of 1000 × 0.5 = 500 and the big
		/// ember prefab. Sound gates are 3 for every tag, with 50 units for enemies and 30 for
		/// surfaces.
		/// </summary>
		private void fire_Weapon6()
		{
			for (int i = 0; i < 1; i++)
			{
				this.dir = new Vector3(Screen.width, Screen.height, 0f) * 0.5f + this.GetRandom(this.range * ((Screen.width + Screen.height) / 1000) * global.PlayerAccuracyFactor, this.median);
				Ray ray = this.camera.ScreenPointToRay(this.dir);
				RaycastHit raycastHit;
				if (Physics.Raycast(ray, out raycastHit, 950f, this.ShotLayerMask))
				{
					this.GetTag = raycastHit.transform.tag;
					this.DistanceHit = raycastHit.distance;
					Transform hitTransform = raycastHit.transform;
					// Damage 5 per shot; at about 11 shots per second with the drum at full speed
					// that is roughly 55 damage per second on one target.
					raycastHit.collider.SendMessage("Damage", 5, SendMessageOptions.DontRequireReceiver);
					if (raycastHit.rigidbody != null)
					{
						raycastHit.rigidbody.AddForceAtPosition(ray.direction * this.Weapon6hitForce * 0.5f, raycastHit.point);
					}
					if (this.GetTag == "enemy")
					{
						global.AimHitAlpha = 2f;
						global.PlayerPlaySoundAimHit = true;
						if (global.BulletHitParticleAmount < 10f)
						{
							if (UnityEngine.Random.Range(0, 4) <= 1 && this.DistanceHit < 50f)
							{
								UnityEngine.Object.Instantiate<GameObject>(this.SparkMetalEmbersBig, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 2f, Quaternion.LookRotation(raycastHit.normal));
							}

						}
						if (global.BulletHitParticleAmount < 10f)
						{
							if (UnityEngine.Random.Range(0, 3) <= 1)
							{
								UnityEngine.Object.Instantiate<GameObject>(this.Flash1, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 55f, Quaternion.LookRotation(raycastHit.normal));
							}

						}
						if (global.BulletHitParticleAmount < 10f)
						{
							if (UnityEngine.Random.Range(0, 3) <= 1)
							{
								UnityEngine.Object.Instantiate<GameObject>(this.Spark1, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 2f, Quaternion.LookRotation(raycastHit.normal));
								global.BulletHitParticleAmount++;
							}

						}
						if (global.BulletHitParticleAmount < 10f)
						{
							if (UnityEngine.Random.Range(0, 10) <= 1)
							{
								UnityEngine.Object.Instantiate<GameObject>(this.SparkGravity, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 2f, Quaternion.LookRotation(raycastHit.normal));
								global.BulletHitParticleAmount++;
							}

						}
						if (global.BulletHoleSoundCounter < 3 && this.DistanceHit < 50f)
						{
							global.BulletHoleSoundCounter++;
							UnityEngine.Object.Instantiate<GameObject>(this.BulletHoleMetalSound, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 0.025f, Quaternion.LookRotation(raycastHit.normal));
						}
					}
					if (this.GetTag == "dynamic_metal" || this.GetTag == "metal" || this.GetTag == "slippery_surface" || this.GetTag == "barrel")
					{
						if (global.BulletHitParticleAmount < 10f)
						{
							if (UnityEngine.Random.Range(0, 4) <= 1 && this.DistanceHit < 50f)
							{
								UnityEngine.Object.Instantiate<GameObject>(this.SparkMetalEmbersBig, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 2f, Quaternion.LookRotation(raycastHit.normal));
							}

						}
						if (global.BulletHitParticleAmount < 10f)
						{
							if (UnityEngine.Random.Range(0, 3) <= 1)
							{
								UnityEngine.Object.Instantiate<GameObject>(this.Flash1, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 55f, Quaternion.LookRotation(raycastHit.normal));
							}

						}
						if (global.BulletHitParticleAmount < 10f)
						{
							if (UnityEngine.Random.Range(0, 3) <= 1)
							{
								UnityEngine.Object.Instantiate<GameObject>(this.Spark1, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 2f, Quaternion.LookRotation(raycastHit.normal));
								global.BulletHitParticleAmount++;
							}

						}
						if (global.BulletHitParticleAmount < 10f)
						{
							if (UnityEngine.Random.Range(0, 10) <= 1)
							{
								UnityEngine.Object.Instantiate<GameObject>(this.SparkGravity, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 2f, Quaternion.LookRotation(raycastHit.normal));
								global.BulletHitParticleAmount++;
							}

						}
						if (global.BulletHoleSoundCounter < 3 && this.DistanceHit < 30f)
						{
							global.BulletHoleSoundCounter++;
							UnityEngine.Object.Instantiate<GameObject>(this.BulletHoleMetalSound, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 0.025f, Quaternion.LookRotation(raycastHit.normal));
						}
						UnityEngine.Object.Instantiate<GameObject>(this.HoleFlash, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 0.5f, Quaternion.LookRotation(raycastHit.normal)).transform.parent = hitTransform;
					}
					if (this.GetTag == "metal")
					{
						global.BulletHolesCounter++;
						Transform hole = UnityEngine.Object.Instantiate<GameObject>(this.Hole, raycastHit.collider.transform, true).transform;
						hole.position = raycastHit.point;
						hole.up = raycastHit.normal;
						hole.Rotate(Vector3.up, UnityEngine.Random.Range(0, 360));
						base.StartCoroutine(this.RemoveDecal(hole.gameObject));
					}
					if (this.GetTag == "concrete")
					{
						global.BulletHolesCounter++;
						Transform hole = UnityEngine.Object.Instantiate<GameObject>(this.Hole, raycastHit.collider.transform, true).transform;
						hole.position = raycastHit.point;
						hole.up = raycastHit.normal;
						hole.Rotate(Vector3.up, UnityEngine.Random.Range(0, 360));
						base.StartCoroutine(this.RemoveDecal(hole.gameObject));
						UnityEngine.Object.Instantiate<GameObject>(this.HoleSpeedFlash, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 0.5f, Quaternion.LookRotation(raycastHit.normal)).transform.parent = hitTransform;
						if (global.BulletHitParticleAmount < 10f)
						{
							UnityEngine.Object.Instantiate<GameObject>(this.Concrete1, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 1f, Quaternion.LookRotation(raycastHit.normal));
						}
						if (global.BulletHitParticleAmount < 10f)
						{
							if (UnityEngine.Random.Range(0, 10) <= 1)
							{
								UnityEngine.Object.Instantiate<GameObject>(this.Concrete2, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 1f, Quaternion.LookRotation(raycastHit.normal));
							}

						}
						if (global.BulletHitParticleAmount < 10f)
						{
							if (UnityEngine.Random.Range(0, 8) <= 1)
							{
								UnityEngine.Object.Instantiate<GameObject>(this.Concrete3, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 0.5f, Quaternion.LookRotation(raycastHit.normal));
							}

						}
						if (global.BulletHitParticleAmount < 10f)
						{
							if (UnityEngine.Random.Range(0, 15) <= 1)
							{
								UnityEngine.Object.Instantiate<GameObject>(this.Concrete4, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 0.025f, Quaternion.LookRotation(raycastHit.normal));
							}

						}
						if (global.BulletHoleSoundCounter < 3 && this.DistanceHit < 30f)
						{
							global.BulletHoleSoundCounter++;
							UnityEngine.Object.Instantiate<GameObject>(this.BulletHoleConcreteSound, raycastHit.point + raycastHit.normal * this.floatInFrontOfWall * 0.025f, Quaternion.LookRotation(raycastHit.normal));
						}
					}
					// The tracer lasts 0.05 s, twice as long as the others, so rapid shots overlap
					// into a stream.
					this.DrawLine(this.Weapon6ShotPoint2.transform.position + UnityEngine.Random.insideUnitSphere * 0.01f, raycastHit.point, Color.white, 0.05f);
				}
			}
		}

		/// <summary>
		/// Spawns a plasma sphere at the second shot point. Like fire_WeaponFun it tilts only at
		/// normal speed, but by at most ±2° per axis unzoomed and ±0.1° zoomed.
		/// </summary>
		private void fire_Weapon7()
		{
			Transform projectile = UnityEngine.Object.Instantiate<Transform>(this.PlasmaSpherePrefab, this.Weapon7ShotPoint2.transform.position, this.Weapon7ShotPoint2.transform.rotation);
			// Below a timeScaleG of 0.9 no tilt is applied and the sphere leaves along the muzzle
			// axis.
			if (global.timeScaleG >= 0.9f)
			{
				if (global.CameraZoomOn)
				{
					projectile.transform.Rotate(UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f));
				}
				else
				{
					projectile.transform.Rotate(UnityEngine.Random.Range(-2f, 2f), UnityEngine.Random.Range(-2f, 2f), UnityEngine.Random.Range(-2f, 2f));
				}
			}
		}

		/// <summary>
		/// Charged plasma shot: the same spawn and tilt rule with PlasmaSphere2Prefab.
		/// </summary>
		private void fire_Weapon7_2()
		{
			Transform projectile = UnityEngine.Object.Instantiate<Transform>(this.PlasmaSphere2Prefab, this.Weapon7ShotPoint2.transform.position, this.Weapon7ShotPoint2.transform.rotation);
			if (global.timeScaleG >= 0.9f)
			{
				if (global.CameraZoomOn)
				{
					projectile.transform.Rotate(UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f));
				}
				else
				{
					projectile.transform.Rotate(UnityEngine.Random.Range(-2f, 2f), UnityEngine.Random.Range(-2f, 2f), UnityEngine.Random.Range(-2f, 2f));
				}
			}
		}

		/// <summary>
		/// Spawns a homing rocket and muzzle dust. The rocket prefab must carry a RocketFly
		/// component; otherwise GetComponent returns null and the next line throws.
		/// </summary>
		private void fire_Weapon8()
		{
			GameObject rocket = UnityEngine.Object.Instantiate<GameObject>(this.RocketPrefab, this.Weapon8ShotPoint2.transform.position, this.Weapon8ShotPoint2.transform.rotation);
			// Homing is switched on per rocket; the secondary's rockets get false.
			rocket.GetComponent<RocketFly>().HomingMissile = true;
			tempPS = Instantiate(ShotDustWeapon8, Weapon8ShotPoint.transform.position, Quaternion.identity);
			// The dust is spawned at the first shot point but parented to the second, so it
			// follows the launcher.
			tempPS.transform.parent = Weapon8ShotPoint2.transform;
		}


		/// <summary>
		/// One unguided rocket for the secondary fire, run through Invoke at 0 s and 0.15 s. It
		/// checks the selection and ammo again at run time because the player may switch or run dry
		/// between the two calls, and it spends its own round.
		/// </summary>
		private void fire_Weapon8_2()
		{
			// A switch away from weapon 8 during the 0.15 s gap cancels the second rocket.
			if (global.WeaponSelect == 8)
			{
				if (global.Weapon8Ammo > 0)
				{
					global.Weapon8Ammo--;
					audioS.PlayOneShot(Weapon8ShotSound);
					GameObject rocket = UnityEngine.Object.Instantiate<GameObject>(this.RocketPrefab, this.Weapon8ShotPoint2.transform.position, this.Weapon8ShotPoint2.transform.rotation);
					rocket.GetComponent<RocketFly>().HomingMissile = false;
					// A random tilt of up to ±1° per axis keeps the pair from flying on identical
					// paths.
					rocket.transform.Rotate(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f));
					tempPS = Instantiate(ShotDustWeapon8, Weapon8ShotPoint.transform.position, Quaternion.identity);
					tempPS.transform.parent = Weapon8ShotPoint2.transform;
				}
			}
		}


		/// <summary>
		/// Left-side blast of 16 shrapnel pieces. They spawn at the separate spawn point but take
		/// the shot point's rotation. Each is tilted at random by ±1° on x and z and ±3° on y, so
		/// the spread is wider sideways.
		/// </summary>
		private void fire_Weapon9L()
		{
			for (int i = 0; i < 16; i++)
			{
				// Position and rotation come from different objects, so moving one anchor in the
				// scene changes only the origin or only the aim.
				Transform shrapnel = UnityEngine.Object.Instantiate<Transform>(this.ShrapnelPrefab, Weapon9ShotPointLSpawn.transform.position, Weapon9ShotPointL.transform.rotation);
				shrapnel.transform.Rotate(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-3f, 3f), UnityEngine.Random.Range(-1f, 1f));

			}
		}


		private void fire_Weapon9R()
		{
			for (int i = 0; i < 16; i++)
			{
				Transform shrapnel = UnityEngine.Object.Instantiate<Transform>(this.ShrapnelPrefab, Weapon9ShotPointRSpawn.transform.position, Weapon9ShotPointR.transform.rotation);
				shrapnel.transform.Rotate(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-3f, 3f), UnityEngine.Random.Range(-1f, 1f));
			}
		}






		/// <summary>
		/// Fires both packets in the order Update's secondary branch uses: right now, left 20 ms
		/// later.
		/// </summary>
		private void fire_Weapon9_2()
		{
			fire_Weapon9_2R();
			Invoke("fire_Weapon9_2L", 0.02f);
		}

		/// <summary>
		/// One right-side shrapnel packet, turned 2° about its local y axis; the left packet uses
		/// −2°, so the pair splits symmetrically.
		/// </summary>
		private void fire_Weapon9_2R()
		{
			Transform packet = UnityEngine.Object.Instantiate<Transform>(this.ShrapnelPacketPrefab, Weapon9ShotPointRSpawn.transform.position, Weapon9ShotPointR.transform.rotation);
			// The yaw is a fixed 2°, with no random tilt, unlike the single-side shrapnel.
			packet.transform.Rotate(0f, 2f, 0f);


		}
		private void fire_Weapon9_2L()
		{
			Transform packet = UnityEngine.Object.Instantiate<Transform>(this.ShrapnelPacketPrefab, Weapon9ShotPointLSpawn.transform.position, Weapon9ShotPointL.transform.rotation);
			packet.transform.Rotate(0f, -2f, 0f);

		}

		/// <summary>
		/// Spawns the weapon 10 projectile along the second shot point; the prefab handles
		/// everything after that.
		/// </summary>
		private void fire_Weapon10()
		{
			UnityEngine.Object.Instantiate<Transform>(this.DestructorBulletPrefab, this.Weapon10ShotPoint2.transform.position, this.Weapon10ShotPoint2.transform.rotation);
		}

		/// <summary>
		/// Extra push-only ray: no damage, effects or tracer, just a shove of 1000 × 0.5 = 500 on
		/// any rigidbody it hits. It also overwrites GetTag and DistanceHit.
		/// </summary>
		private void fire_WeaponAddForce()
		{
			for (int i = 0; i < 1; i++)
			{
				// Spread uses Screen.height / 500 in integer maths: 1080 gives 2, 720 gives 1, and
				// heights below 500 give 0, which sends the ray straight through the screen
				// centre.
				this.dir = new Vector3(Screen.width, Screen.height, 0f) / 2f + this.GetRandom(this.range * (Screen.height / 500) * global.PlayerAccuracyFactor, this.median);
				Ray ray = this.camera.ScreenPointToRay(this.dir);
				RaycastHit raycastHit;
				if (Physics.Raycast(ray, out raycastHit, 950f, this.ShotLayerMask))
				{
					this.GetTag = raycastHit.transform.tag;
					this.DistanceHit = raycastHit.distance;
					if (raycastHit.rigidbody != null)
					{
						raycastHit.rigidbody.AddForceAtPosition(ray.direction * this.WeaponAddhitForce * 0.5f, raycastHit.point);
					}
				}
			}
		}


		/// <summary>
		/// Seven push-only rays with the same spread rule, run through Invoke 25 ms after a shotgun
		/// blast.
		/// </summary>
		private void fire_WeaponAddForceShotGun()
		{

			for (int i = 0; i < 7; i++)
			{
				this.dir = new Vector3(Screen.width, Screen.height, 0f) / 2f + this.GetRandom(this.range * (Screen.height / 500) * global.PlayerAccuracyFactor, this.median);
				Ray ray = this.camera.ScreenPointToRay(this.dir);
				RaycastHit raycastHit;
				if (Physics.Raycast(ray, out raycastHit, 950f, this.ShotLayerMask))
				{
					this.GetTag = raycastHit.transform.tag;
					this.DistanceHit = raycastHit.distance;
					if (raycastHit.rigidbody != null)
					{
						raycastHit.rigidbody.AddForceAtPosition(ray.direction * this.WeaponAddhitForce * 0.5f, raycastHit.point);
					}
				}
			}
		}




		/// <summary>
		/// Muzzle light fades. Each light is on while its shared intensity in global is above zero,
		/// and that intensity falls 10 per second, so a flash of 1 lasts about 0.1 s. Shots only
		/// have to set the global value, and this method handles visibility.
		/// </summary>
		private void LightGunFire()
		{
			// The value is lowered before it is copied, so it can go slightly negative; the light
			// then switches off on the next frame.
			if (global.PointLightGunFireRIntensity > 0f)
			{
				global.PointLightGunFireRIntensity -= Time.deltaTime * 10f;
				PointLightGunFireR.enabled = true;
				PointLightGunFireR.intensity = global.PointLightGunFireRIntensity;
			}
			else
			{
				PointLightGunFireR.enabled = false;
			}
			if (global.PointLightGunFireLIntensity > 0f)
			{
				global.PointLightGunFireLIntensity -= Time.deltaTime * 10f;
				PointLightGunFireL.enabled = true;
				PointLightGunFireL.intensity = global.PointLightGunFireLIntensity;
			}
			else
			{
				PointLightGunFireL.enabled = false;
			}
			if (global.PointLightWeapon2FireIntensity > 0f)
			{
				global.PointLightWeapon2FireIntensity -= Time.deltaTime * 10f;
				PointLightWeapon2Fire.enabled = true;
				PointLightWeapon2Fire.intensity = global.PointLightWeapon2FireIntensity;
			}
			else
			{
				PointLightWeapon2Fire.enabled = false;
			}
			if (global.PointLightWeapon3FireIntensity > 0f)
			{
				global.PointLightWeapon3FireIntensity -= Time.deltaTime * 10f;
				PointLightWeapon3Fire.enabled = true;
				PointLightWeapon3Fire.intensity = global.PointLightWeapon3FireIntensity;
			}
			else
			{
				PointLightWeapon3Fire.enabled = false;
			}
			if (global.PointLightWeapon4RFireIntensity > 0f)
			{
				global.PointLightWeapon4RFireIntensity -= Time.deltaTime * 10f;
				PointLightWeapon4RFire.enabled = true;
				PointLightWeapon4RFire.intensity = global.PointLightWeapon4RFireIntensity;
			}
			else
			{
				PointLightWeapon4RFire.enabled = false;
			}
			if (global.PointLightWeapon4LFireIntensity > 0f)
			{
				global.PointLightWeapon4LFireIntensity -= Time.deltaTime * 10f;
				PointLightWeapon4LFire.enabled = true;
				PointLightWeapon4LFire.intensity = global.PointLightWeapon4LFireIntensity;
			}
			else
			{
				PointLightWeapon4LFire.enabled = false;
			}
			if (global.PointLightWeapon5FireIntensity > 0f)
			{
				global.PointLightWeapon5FireIntensity -= Time.deltaTime * 10f;
				PointLightWeapon5Fire.enabled = true;
				PointLightWeapon5Fire.intensity = global.PointLightWeapon5FireIntensity;
			}
			else
			{
				PointLightWeapon5Fire.enabled = false;
			}
			// The minigun light fades three times faster, in about 0.033 s, so flashes at ~11
			// shots per second stay separate.
			if (global.PointLightWeapon6FireIntensity > 0f)
			{
				global.PointLightWeapon6FireIntensity -= Time.deltaTime * 30f;
				PointLightWeapon6Fire.enabled = true;
				PointLightWeapon6Fire.intensity = global.PointLightWeapon6FireIntensity;
			}
			else
			{
				PointLightWeapon6Fire.enabled = false;
			}
			// The heat light has no fade of its own; it tracks RedHotMinigunColorIntensity
			// directly and shows only with weapon 6 selected.
			if (RedHotMinigunColorIntensity > 0f && global.WeaponSelect == 6)
			{
				PointLightWeapon6Fire2.enabled = true;
				PointLightWeapon6Fire2.intensity = RedHotMinigunColorIntensity;
			}
			else
			{
				PointLightWeapon6Fire2.enabled = false;
			}
			if (global.PointLightWeapon7FireIntensity > 0f)
			{
				global.PointLightWeapon7FireIntensity -= Time.deltaTime * 10f;
				PointLightWeapon7Fire.enabled = true;
				PointLightWeapon7Fire.intensity = global.PointLightWeapon7FireIntensity;
			}
			else
			{
				PointLightWeapon7Fire.enabled = false;
			}
			if (global.PointLightWeapon8FireIntensity > 0f)
			{
				global.PointLightWeapon8FireIntensity -= Time.deltaTime * 10f;
				PointLightWeapon8Fire.enabled = true;
				PointLightWeapon8Fire.intensity = global.PointLightWeapon8FireIntensity;
			}
			else
			{
				PointLightWeapon8Fire.enabled = false;
			}
			if (global.PointLightWeapon9FireIntensity > 0f)
			{
				global.PointLightWeapon9FireIntensity -= Time.deltaTime * 10f;
				PointLightWeapon9Fire.enabled = true;
				PointLightWeapon9Fire.intensity = global.PointLightWeapon9FireIntensity;
			}
			else
			{
				PointLightWeapon9Fire.enabled = false;
			}
			if (global.PointLightWeapon10FireIntensity > 0f)
			{
				global.PointLightWeapon10FireIntensity -= Time.deltaTime * 10f;
				PointLightWeapon10Fire.enabled = true;
				PointLightWeapon10Fire.intensity = global.PointLightWeapon10FireIntensity;
			}
			else
			{
				PointLightWeapon10Fire.enabled = false;
			}
			// Same pattern for the eleventh light; its intensity comes only from global.
			if (global.PointLightWeapon11FireIntensity > 0f)
			{
				global.PointLightWeapon11FireIntensity -= Time.deltaTime * 10f;
				PointLightWeapon11Fire.enabled = true;
				PointLightWeapon11Fire.intensity = global.PointLightWeapon11FireIntensity;
			}
			else
			{
				PointLightWeapon11Fire.enabled = false;
			}
		}

		/// <summary>
		/// Records the current weapon as the last one and restores it on request. The value 0 is
		/// never recorded, so after picking up a barrel LastWeaponSelect still holds the weapon
		/// that was in hand. When another script raises SetLastWeaponSelect, this switches back,
		/// plays "show" and pauses shooting.
		/// </summary>
		private void ShowLastSelectedWeapon()
		{
			// Each branch copies 1–10 across; any other value, including 0, leaves the stored
			// weapon as it was.
			if (global.WeaponSelect == 1)
			{
				global.LastWeaponSelect = 1;
			}
			if (global.WeaponSelect == 2)
			{
				global.LastWeaponSelect = 2;
			}
			if (global.WeaponSelect == 3)
			{
				global.LastWeaponSelect = 3;
			}
			if (global.WeaponSelect == 4)
			{
				global.LastWeaponSelect = 4;
			}
			if (global.WeaponSelect == 5)
			{
				global.LastWeaponSelect = 5;
			}
			if (global.WeaponSelect == 6)
			{
				global.LastWeaponSelect = 6;
			}
			if (global.WeaponSelect == 7)
			{
				global.LastWeaponSelect = 7;
			}
			if (global.WeaponSelect == 8)
			{
				global.LastWeaponSelect = 8;
			}
			if (global.WeaponSelect == 9)
			{
				global.LastWeaponSelect = 9;
			}
			if (global.WeaponSelect == 10)
			{
				global.LastWeaponSelect = 10;
			}
			// The request flag is cleared at once, so the restore happens only once per request.
			if (global.SetLastWeaponSelect != false)
			{
				global.SetLastWeaponSelect = false;
				if (global.LastWeaponSelect == 1)
				{
					global.WeaponSelect = 1;
				}
				if (global.LastWeaponSelect == 2)
				{
					global.WeaponSelect = 2;
				}
				if (global.LastWeaponSelect == 3)
				{
					global.WeaponSelect = 3;
				}
				if (global.LastWeaponSelect == 4)
				{
					global.WeaponSelect = 4;
				}
				if (global.LastWeaponSelect == 5)
				{
					global.WeaponSelect = 5;
				}
				if (global.LastWeaponSelect == 6)
				{
					global.WeaponSelect = 6;
				}
				if (global.LastWeaponSelect == 7)
				{
					global.WeaponSelect = 7;
				}
				if (global.LastWeaponSelect == 8)
				{
					global.WeaponSelect = 8;
				}
				if (global.LastWeaponSelect == 9)
				{
					global.WeaponSelect = 9;
				}
				if (global.LastWeaponSelect == 10)
				{
					global.WeaponSelect = 10;
				}
				// PauseShooting is set to 0.25 here and again at the end of this block with the
				// same value, so firing stays blocked for 0.25 s after the restore.
				global.PauseShooting = 0.25f;
				if (global.WeaponSelect == 1)
				{
					AnimPistolR.Stop();
					AnimPistolL.Stop();
					AnimPistolR.Play("show");
					AnimPistolL.Play("show");
					AnimPistolRPause = 1f;
					AnimPistolLPause = 1f;
				}
				if (global.WeaponSelect == 2)
				{
					AnimWeapon2.Stop();
					AnimWeapon2.Play("show");
					AnimWeapon2Pause = 1f;
				}
				if (global.WeaponSelect == 3)
				{
					AnimWeapon3.Stop();
					AnimWeapon3.Play("show");
					AnimWeapon3Pause = 1f;
				}
				if (global.WeaponSelect == 4)
				{
					AnimWeapon4R.Stop();
					AnimWeapon4L.Stop();
					AnimWeapon4R.Play("show");
					AnimWeapon4L.Play("show");
					AnimWeapon4RPause = 1f;
					AnimWeapon4LPause = 1f;
				}
				if (global.WeaponSelect == 5)
				{
					AnimWeapon5.Stop();
					AnimWeapon5.Play("show");
					AnimWeapon5Pause = 1f;
				}
				if (global.WeaponSelect == 6)
				{
					AnimWeapon6.Stop();
					AnimWeapon6.Play("show");
					AnimWeapon6Pause = 1f;
				}
				if (global.WeaponSelect == 7)
				{
					AnimWeapon7.Stop();
					AnimWeapon7.Play("show");
					AnimWeapon7Pause = 1f;
				}
				if (global.WeaponSelect == 8)
				{
					AnimWeapon8.Stop();
					AnimWeapon8.Play("show");
					AnimWeapon8Pause = 1f;
				}
				if (global.WeaponSelect == 9)
				{
					AnimWeapon9.Stop();
					AnimWeapon9.Play("show");
					AnimWeapon9Pause = 1f;
				}
				if (global.WeaponSelect == 10)
				{
					AnimWeapon10.Stop();
					AnimWeapon10.Play("show");
					AnimWeapon10Pause = 1f;
				}
				global.PauseShooting = 0.25f;
			}
		}



		/// <summary>
		/// Handles weapon switching by scroll wheel and number keys, then shows only the selected
		/// weapon's models and counts down PauseShooting. Every switch stops the new weapon's
		/// animations, plays "show", sets its pause timer and blocks shooting for 0.25 s (0.45 for
		/// weapon 9). A player with no health is forced to WeaponSelect 0.
		/// </summary>
		private void WeaponSelectG()
		{
			if (ScrollWheelTimer > 0f)
			{
				// Unscaled time keeps the 0.06 s debounce the same length in slow motion.
				ScrollWheelTimer -= Time.unscaledDeltaTime;
			}
			// Any wheel movement lets go of a carried barrel, even when switching itself is
			// blocked.
			if (Input.GetAxis("Mouse ScrollWheel") != 0f)
			{
				global.BarrelDrop = true;
			}
			// While TumblerStartSpawnWeapon is true, scroll switching is off.
			if (global.TumblerStartSpawnWeapon == false)
			{
				if (Input.GetAxis("Mouse ScrollWheel") != 0f && ScrollWheelTimer <= 0f)
				{
					// From the empty-handed state 0 the wheel does nothing; a number key is needed
					// to draw a weapon.
					if (global.WeaponSelect != 0)
					{
						if (global.PlayerMoveStopTimer <= 0f)
						{
							global.AlphaWeaponSelect = 0.5f;
							// Accepting a scroll starts the debounce and shows the weapon-selector
							// HUD at half alpha.
							ScrollWheelTimer = 0.06f;
							if (Input.GetAxis("Mouse ScrollWheel") > 0f)
							{
								// Step up, then one ascending pass that skips unavailable weapons.
								// Because the checks run in rising order, a run of missing weapons
								// is skipped in one pass. For example, from 2 with 3 and 4
								// unavailable: 3 becomes 4, then 4 becomes 5.
								global.WeaponSelect++;
								if (global.WeaponSelect > 10)
								{
									global.WeaponSelect = 1;
								}
								if (global.WeaponSelect == 1 && global.Weapon1Available == false)
								{
									global.WeaponSelect++;
								}
								if (global.WeaponSelect == 2 && global.Weapon2Available == false)
								{
									global.WeaponSelect++;
								}
								if (global.WeaponSelect == 3 && global.Weapon3Available == false)
								{
									global.WeaponSelect++;
								}
								if (global.WeaponSelect == 4 && global.Weapon4Available == false)
								{
									global.WeaponSelect++;
								}
								if (global.WeaponSelect == 5 && global.Weapon5Available == false)
								{
									global.WeaponSelect++;
								}
								if (global.WeaponSelect == 6 && global.Weapon6Available == false)
								{
									global.WeaponSelect++;
								}
								if (global.WeaponSelect == 7 && global.Weapon7Available == false)
								{
									global.WeaponSelect++;
								}
								if (global.WeaponSelect == 8 && global.Weapon8Available == false)
								{
									global.WeaponSelect++;
								}
								if (global.WeaponSelect == 9 && global.Weapon9Available == false)
								{
									global.WeaponSelect++;
								}
								if (global.WeaponSelect == 10 && global.Weapon10Available == false)
								{
									global.WeaponSelect++;
								}
								// The wrap and second pass handle skips that run past 10. From 9
								// with 10 and 1 unavailable: 10 becomes 11, wraps to 1, and 1
								// becomes 2. If no weapon is available, the result is 1.
								if (global.WeaponSelect > 10)
								{
									global.WeaponSelect = 1;
								}
								if (global.WeaponSelect == 1 && global.Weapon1Available == false)
								{
									global.WeaponSelect++;
								}
								if (global.WeaponSelect == 2 && global.Weapon2Available == false)
								{
									global.WeaponSelect++;
								}
								if (global.WeaponSelect == 3 && global.Weapon3Available == false)
								{
									global.WeaponSelect++;
								}
								if (global.WeaponSelect == 4 && global.Weapon4Available == false)
								{
									global.WeaponSelect++;
								}
								if (global.WeaponSelect == 5 && global.Weapon5Available == false)
								{
									global.WeaponSelect++;
								}
								if (global.WeaponSelect == 6 && global.Weapon6Available == false)
								{
									global.WeaponSelect++;
								}
								if (global.WeaponSelect == 7 && global.Weapon7Available == false)
								{
									global.WeaponSelect++;
								}
								if (global.WeaponSelect == 8 && global.Weapon8Available == false)
								{
									global.WeaponSelect++;
								}
								if (global.WeaponSelect == 9 && global.Weapon9Available == false)
								{
									global.WeaponSelect++;
								}
								if (global.WeaponSelect == 10 && global.Weapon10Available == false)
								{
									global.WeaponSelect++;
								}
								if (global.WeaponSelect > 10)
								{
									global.WeaponSelect = 1;
								}
							}
							if (Input.GetAxis("Mouse ScrollWheel") < 0f)
							{
								// The mirror image for scrolling down: step down, wrap below 1 to
								// 10, and skip unavailable weapons in falling order, twice. If no
								// weapon is available, the result is 10.
								global.WeaponSelect--;
								if (global.WeaponSelect < 1)
								{
									global.WeaponSelect = 10;
								}
								if (global.WeaponSelect == 10 && global.Weapon10Available == false)
								{
									global.WeaponSelect--;
								}
								if (global.WeaponSelect == 9 && global.Weapon9Available == false)
								{
									global.WeaponSelect--;
								}
								if (global.WeaponSelect == 8 && global.Weapon8Available == false)
								{
									global.WeaponSelect--;
								}
								if (global.WeaponSelect == 7 && global.Weapon7Available == false)
								{
									global.WeaponSelect--;
								}
								if (global.WeaponSelect == 6 && global.Weapon6Available == false)
								{
									global.WeaponSelect--;
								}
								if (global.WeaponSelect == 5 && global.Weapon5Available == false)
								{
									global.WeaponSelect--;
								}
								if (global.WeaponSelect == 4 && global.Weapon4Available == false)
								{
									global.WeaponSelect--;
								}
								if (global.WeaponSelect == 3 && global.Weapon3Available == false)
								{
									global.WeaponSelect--;
								}
								if (global.WeaponSelect == 2 && global.Weapon2Available == false)
								{
									global.WeaponSelect--;
								}
								if (global.WeaponSelect == 1 && global.Weapon1Available == false)
								{
									global.WeaponSelect--;
								}
								// The wrap between the two passes handles a descending skip that
								// ran below 1.
								if (global.WeaponSelect < 1)
								{
									global.WeaponSelect = 10;
								}
								if (global.WeaponSelect == 10 && global.Weapon10Available == false)
								{
									global.WeaponSelect--;
								}
								if (global.WeaponSelect == 9 && global.Weapon9Available == false)
								{
									global.WeaponSelect--;
								}
								if (global.WeaponSelect == 8 && global.Weapon8Available == false)
								{
									global.WeaponSelect--;
								}
								if (global.WeaponSelect == 7 && global.Weapon7Available == false)
								{
									global.WeaponSelect--;
								}
								if (global.WeaponSelect == 6 && global.Weapon6Available == false)
								{
									global.WeaponSelect--;
								}
								if (global.WeaponSelect == 5 && global.Weapon5Available == false)
								{
									global.WeaponSelect--;
								}
								if (global.WeaponSelect == 4 && global.Weapon4Available == false)
								{
									global.WeaponSelect--;
								}
								if (global.WeaponSelect == 3 && global.Weapon3Available == false)
								{
									global.WeaponSelect--;
								}
								if (global.WeaponSelect == 2 && global.Weapon2Available == false)
								{
									global.WeaponSelect--;
								}
								if (global.WeaponSelect == 1 && global.Weapon1Available == false)
								{
									global.WeaponSelect--;
								}
								if (global.WeaponSelect < 1)
								{
									global.WeaponSelect = 10;
								}
							}
							// A scroll switch plays "show" even when the wheel lands back on the
							// same weapon. The pistols get 0.5 s of pause here, against 1 s after
							// a number key.
							if (global.WeaponSelect == 1)
							{
								AnimPistolR.Stop();
								AnimPistolL.Stop();
								AnimPistolR.Play("show");
								AnimPistolL.Play("show");
								AnimPistolRPause = 0.5f;
								AnimPistolLPause = 0.5f;
							}
							if (global.WeaponSelect == 2)
							{
								AnimWeapon2.Stop();
								AnimWeapon2.Play("show");
								AnimWeapon2Pause = 1f;
							}
							if (global.WeaponSelect == 3)
							{
								AnimWeapon3.Stop();
								AnimWeapon3.Play("show");
								AnimWeapon3Pause = 1f;
							}
							if (global.WeaponSelect == 4)
							{
								AnimWeapon4R.Stop();
								AnimWeapon4L.Stop();
								AnimWeapon4R.Play("show");
								AnimWeapon4L.Play("show");
								AnimWeapon4RPause = 1f;
								AnimWeapon4LPause = 1f;
							}
							if (global.WeaponSelect == 5)
							{
								AnimWeapon5.Stop();
								AnimWeapon5.Play("show");
								AnimWeapon5Pause = 1f;
							}
							if (global.WeaponSelect == 6)
							{
								AnimWeapon6.Stop();
								AnimWeapon6.Play("show");
								AnimWeapon6Pause = 1f;
							}
							if (global.WeaponSelect == 7)
							{
								AnimWeapon7.Stop();
								AnimWeapon7.Play("show");
								AnimWeapon7Pause = 1f;
							}
							if (global.WeaponSelect == 8)
							{
								AnimWeapon8.Stop();
								AnimWeapon8.Play("show");
								AnimWeapon8Pause = 1f;
							}
							if (global.WeaponSelect == 9)
							{
								AnimWeapon9.Stop();
								AnimWeapon9.Play("show");
								AnimWeapon9Pause = 1f;
							}
							if (global.WeaponSelect == 10)
							{
								AnimWeapon10.Stop();
								AnimWeapon10.Play("show");
								AnimWeapon10Pause = 1f;
							}
							// Every accepted scroll blocks shooting for 0.25 s, counted down at
							// the end of this method.
							global.PauseShooting = 0.25f;
						}
					}
				}
			}
			// Number keys need the player alive, PlayerMoveStopTimer expired and
			// TumblerStartSpawnWeapon off.
			if (global.Health > 0)
			{
				if (global.PlayerMoveStopTimer <= 0f)
				{
					if (global.TumblerStartSpawnWeapon == false)
					{
						if (global.WeaponSelect != 0)
						{
							// Holding any weapon key keeps the selector HUD at 0.35 alpha; on the
							// frame the key goes down, the checks below raise it to 0.5.
							if (Input.GetKey(global.KeyWeapon1) || Input.GetKey(global.KeyWeapon2) || Input.GetKey(global.KeyWeapon3) || Input.GetKey(global.KeyWeapon4) || Input.GetKey(global.KeyWeapon5) || Input.GetKey(global.KeyWeapon6) || Input.GetKey(global.KeyWeapon7) || Input.GetKey(global.KeyWeapon8) || Input.GetKey(global.KeyWeapon9) || Input.GetKey(global.KeyWeapon10))
							{
								global.AlphaWeaponSelect = 0.35f;
							}
						}
						// GetKeyDown fires only on the frame the key is pressed, and only for
						// available weapons. Pressing the key of the weapon already in hand just
						// refreshes the HUD alpha, with no animation or pause.
						if (Input.GetKeyDown(global.KeyWeapon1) && global.Weapon1Available == true)
						{
							if (global.WeaponSelect != 1)
							{
								global.BarrelDrop = true;
								AnimPistolR.Stop();
								AnimPistolL.Stop();
								AnimPistolR.Play("show");
								AnimPistolL.Play("show");
								global.WeaponSelect = 1;
								global.PauseShooting = 0.25f;
								AnimPistolRPause = 1f;
								AnimPistolLPause = 1f;
								global.PlayerPlaySoundSelectWeapons = true;
							}
							global.AlphaWeaponSelect = 0.5f;
						}
						if (Input.GetKeyDown(global.KeyWeapon2) && global.Weapon2Available == true)
						{
							if (global.WeaponSelect != 2)
							{
								global.BarrelDrop = true;
								AnimWeapon2.Stop();
								AnimWeapon2.Play("show");
								global.WeaponSelect = 2;
								AnimWeapon2Pause = 1f;
								global.PauseShooting = 0.25f;
								global.PlayerPlaySoundSelectWeapons = true;
							}
							global.AlphaWeaponSelect = 0.5f;
						}
						if (Input.GetKeyDown(global.KeyWeapon3) && global.Weapon3Available == true)
						{
							if (global.WeaponSelect != 3)
							{
								global.BarrelDrop = true;
								AnimWeapon3.Stop();
								AnimWeapon3.Play("show");
								global.WeaponSelect = 3;
								AnimWeapon3Pause = 1f;
								global.PauseShooting = 0.25f;
								global.PlayerPlaySoundSelectWeapons = true;
							}
							global.AlphaWeaponSelect = 0.5f;
						}
						if (Input.GetKeyDown(global.KeyWeapon4) && global.Weapon4Available == true)
						{
							if (global.WeaponSelect != 4)
							{
								global.BarrelDrop = true;
								AnimWeapon4L.Stop();
								AnimWeapon4R.Stop();
								AnimWeapon4R.Play("show");
								AnimWeapon4L.Play("show");
								AnimWeapon4RPause = 1f;
								AnimWeapon4LPause = 1f;
								global.WeaponSelect = 4;
								global.PauseShooting = 0.25f;
								global.PlayerPlaySoundSelectWeapons = true;
							}
							global.AlphaWeaponSelect = 0.5f;
						}
						if (Input.GetKeyDown(global.KeyWeapon5) && global.Weapon5Available == true)
						{
							if (global.WeaponSelect != 5)
							{
								global.BarrelDrop = true;
								AnimWeapon5.Stop();
								AnimWeapon5.Play("show");
								AnimWeapon5Pause = 1f;
								global.WeaponSelect = 5;
								global.PauseShooting = 0.25f;
								global.PlayerPlaySoundSelectWeapons = true;
							}
							global.AlphaWeaponSelect = 0.5f;
						}
						if (Input.GetKeyDown(global.KeyWeapon6) && global.Weapon6Available == true)
						{
							if (global.WeaponSelect != 6)
							{
								global.BarrelDrop = true;
								AnimWeapon6.Stop();
								AnimWeapon6.Play("show");
								AnimWeapon6Pause = 1f;
								global.WeaponSelect = 6;
								global.PauseShooting = 0.25f;
								global.PlayerPlaySoundSelectWeapons = true;
							}
							global.AlphaWeaponSelect = 0.5f;
						}
						if (Input.GetKeyDown(global.KeyWeapon7) && global.Weapon7Available == true)
						{
							if (global.WeaponSelect != 7)
							{
								global.BarrelDrop = true;
								AnimWeapon7.Stop();
								AnimWeapon7.Play("show");
								AnimWeapon7Pause = 1f;
								global.WeaponSelect = 7;
								global.PauseShooting = 0.25f;
								global.PlayerPlaySoundSelectWeapons = true;
							}
							global.AlphaWeaponSelect = 0.5f;
						}
						if (Input.GetKeyDown(global.KeyWeapon8) && global.Weapon8Available == true)
						{
							if (global.WeaponSelect != 8)
							{
								global.BarrelDrop = true;
								AnimWeapon8.Stop();
								AnimWeapon8.Play("show");
								AnimWeapon8Pause = 1f;
								global.WeaponSelect = 8;
								global.PauseShooting = 0.25f;
								global.PlayerPlaySoundSelectWeapons = true;
							}
							global.AlphaWeaponSelect = 0.5f;
						}
						if (Input.GetKeyDown(global.KeyWeapon9) && global.Weapon9Available == true)
						{
							if (global.WeaponSelect != 9)
							{
								global.BarrelDrop = true;
								AnimWeapon9.Stop();
								AnimWeapon9.Play("show");
								AnimWeapon9Pause = 1f;
								global.WeaponSelect = 9;
								// Weapon 9 gets a longer 0.45 s shooting pause after a switch.
								global.PauseShooting = 0.45f;
								global.PlayerPlaySoundSelectWeapons = true;
							}
							global.AlphaWeaponSelect = 0.5f;
						}
						if (Input.GetKeyDown(global.KeyWeapon10) && global.Weapon10Available == true)
						{
							if (global.WeaponSelect != 10)
							{
								global.BarrelDrop = true;
								AnimWeapon10.Stop();
								AnimWeapon10.Play("show");
								AnimWeapon10Pause = 1f;
								global.WeaponSelect = 10;
								global.PauseShooting = 0.25f;
								global.PlayerPlaySoundSelectWeapons = true;
							}
							global.AlphaWeaponSelect = 0.5f;
						}
					}
				}
			}
			// Only the selected weapon's hand models are active. The left pistol and weapon 4's
			// left side are switched on only in dual mode.
			if (global.WeaponSelect == 1)
			{
				if (global.Weapon1Dual != false)
				{
					HandsAndPistolL.SetActive(true);
				}
				HandsAndPistolR.SetActive(true);
			}
			else
			{
				HandsAndPistolL.SetActive(false);
				HandsAndPistolR.SetActive(false);
			}
			if (global.WeaponSelect == 2)
			{
				HandsAndWeapon2.SetActive(true);
			}
			else
			{
				HandsAndWeapon2.SetActive(false);
			}
			if (global.WeaponSelect == 3)
			{
				HandsAndWeapon3.SetActive(true);
			}
			else
			{
				HandsAndWeapon3.SetActive(false);
			}
			if (global.WeaponSelect == 4)
			{
				HandsAndWeapon4R.SetActive(true);
				if (global.Weapon4Dual != false)
				{
					HandsAndWeapon4L.SetActive(true);
				}
			}
			else
			{
				HandsAndWeapon4R.SetActive(false);
				HandsAndWeapon4L.SetActive(false);
			}
			if (global.WeaponSelect == 5)
			{
				HandsAndWeapon5.SetActive(true);
			}
			else
			{
				HandsAndWeapon5.SetActive(false);
			}
			if (global.WeaponSelect == 6)
			{
				HandsAndWeapon6.SetActive(true);
			}
			else
			{
				HandsAndWeapon6.SetActive(false);
			}
			if (global.WeaponSelect == 7)
			{
				HandsAndWeapon7.SetActive(true);
			}
			else
			{
				HandsAndWeapon7.SetActive(false);
			}
			if (global.WeaponSelect == 8)
			{
				HandsAndWeapon8.SetActive(true);
			}
			else
			{
				HandsAndWeapon8.SetActive(false);
			}
			if (global.WeaponSelect == 9)
			{
				HandsAndWeapon9.SetActive(true);
			}
			else
			{
				HandsAndWeapon9.SetActive(false);
			}
			if (global.WeaponSelect == 10)
			{
				HandsAndWeapon10.SetActive(true);
			}
			else
			{
				HandsAndWeapon10.SetActive(false);
			}
			// Dividing by timeScaleG makes the pause shorter in game time when timeScaleG is below
			// 1. At 0.5, a 0.25 s pause ends after 0.125 s of deltaTime.
			if (global.PauseShooting > 0f)
			{
				global.PauseShooting -= 1f * Time.deltaTime / global.timeScaleG;
			}
			// A dead player is forced to 0, which hides every weapon and stops all firing from the
			// next frame.
			if (global.Health <= 0)
			{
				global.WeaponSelect = 0;
			}
		}

		/// <summary>
		/// Returns a random 2D screen offset in pixels, with z = 0, inside a circle of radius
		/// `range`. The offset radius is dist raised to median, where dist is uniform between 0 and
		/// range^(1/median), so the radius never exceeds range. With median 1 and range 15 the
		/// radius is uniform between 0 and 15 pixels, and a range of 0 gives no offset.
		/// </summary>
		public Vector3 GetRandom(float range, float median)
		{
			// A whole number from 0 to 359, which Mathf.Cos and Mathf.Sin below take as radians;
			// any real input still gives a point on the unit circle.
			this.angle = UnityEngine.Random.Range(0, 360);
			// The result is stored in a field and shared with every caller, so it holds only the
			// most recent draw.
			this.dist = UnityEngine.Random.Range(0f, Mathf.Pow(range, 1f / median));
			// Cos and Sin give a unit direction, so the offset's length is exactly the radius from
			// the two lines above.
			return Mathf.Pow(this.dist, median) * new Vector3(Mathf.Cos(this.angle), Mathf.Sin(this.angle));
		}









		/// <summary>
		/// Shows one grenade model in the drum for each round of weapon 5 ammo, up to eight. With 3
		/// rounds, renderers 0–2 are visible and 3–7 hidden; with 8 or more, all eight show. It
		/// runs only while weapon 5 is selected, and the renderers are left as they are otherwise.
		/// </summary>
		private void DrawingGrenadesInDrum()
		{
			if (global.WeaponSelect == 5)
			{
				HandsAndWeapon5Grenage0Renderer.enabled = true;
				HandsAndWeapon5Grenage1Renderer.enabled = true;
				HandsAndWeapon5Grenage2Renderer.enabled = true;
				HandsAndWeapon5Grenage3Renderer.enabled = true;
				HandsAndWeapon5Grenage4Renderer.enabled = true;
				HandsAndWeapon5Grenage5Renderer.enabled = true;
				HandsAndWeapon5Grenage6Renderer.enabled = true;
				HandsAndWeapon5Grenage7Renderer.enabled = true;
				// All eight are first switched on, then each one whose index is not below the ammo
				// count is switched off again.
				if (global.Weapon5Ammo < 1)
				{
					HandsAndWeapon5Grenage0Renderer.enabled = false;
				}
				if (global.Weapon5Ammo < 2)
				{
					HandsAndWeapon5Grenage1Renderer.enabled = false;
				}
				if (global.Weapon5Ammo < 3)
				{
					HandsAndWeapon5Grenage2Renderer.enabled = false;
				}
				if (global.Weapon5Ammo < 4)
				{
					HandsAndWeapon5Grenage3Renderer.enabled = false;
				}
				if (global.Weapon5Ammo < 5)
				{
					HandsAndWeapon5Grenage4Renderer.enabled = false;
				}
				if (global.Weapon5Ammo < 6)
				{
					HandsAndWeapon5Grenage5Renderer.enabled = false;
				}
				if (global.Weapon5Ammo < 7)
				{
					HandsAndWeapon5Grenage6Renderer.enabled = false;
				}
				if (global.Weapon5Ammo < 8)
				{
					HandsAndWeapon5Grenage7Renderer.enabled = false;
				}
			}
		}

		/// <summary>
		/// Ejects a weapon 2 shell with a random push and spin. The forces use this component's own
		/// right and up axes, not those of the shell point. Int Random.Range excludes its maximum,
		/// so 400–599 × 0.5 gives 200–299.5, and the torque falls between −350 and 349.5. The shell
		/// prefab must carry a Rigidbody.
		/// </summary>
		private void ShellWeapon2()
		{
			this.tempShell = UnityEngine.Object.Instantiate<GameObject>(this.ShellWeapon2Prefab, this.Weapon2ShellPoint.transform.position, this.Weapon2ShellPoint.transform.rotation);
			// AddForce works in world space along this object's right axis.
			tempShell.GetComponent<Rigidbody>().AddForce(transform.right * UnityEngine.Random.Range(400, 600) * 0.5f);
			// AddRelativeForce reads its vector in the shell's local space, so this object's world
			// up axis is applied as if it were a local direction of the freshly spawned shell.
			tempShell.GetComponent<Rigidbody>().AddRelativeForce(transform.up * UnityEngine.Random.Range(400, 600) * 0.5f);
			tempShell.GetComponent<Rigidbody>().AddTorque(transform.right * UnityEngine.Random.Range(-700, 700) * 0.5f);
			tempShell.GetComponent<Rigidbody>().AddTorque(transform.up * UnityEngine.Random.Range(-700, 700) * 0.5f);




		}
		/// <summary>
		/// Shotgun shell, run through Invoke 0.5 s after the blast, with slightly weaker pushes
		/// than weapon 2.
		/// </summary>
		private void ShellWeapon3()
		{
			// Spawns nothing if the player switched away during the 0.5 s delay.
			if (global.WeaponSelect == 3)
			{
				this.tempShell = UnityEngine.Object.Instantiate<GameObject>(this.ShellWeapon3Prefab, this.Weapon3ShellPoint.transform.position, this.Weapon3ShellPoint.transform.rotation);
				tempShell.GetComponent<Rigidbody>().AddForce(transform.right * UnityEngine.Random.Range(200, 350) * 0.5f);
				tempShell.GetComponent<Rigidbody>().AddRelativeForce(transform.up * UnityEngine.Random.Range(300, 400) * 0.5f);
				tempShell.GetComponent<Rigidbody>().AddTorque(transform.right * UnityEngine.Random.Range(-700, 700) * 0.5f);
				tempShell.GetComponent<Rigidbody>().AddTorque(transform.up * UnityEngine.Random.Range(-700, 700) * 0.5f);
			}
		}
		/// <summary>
		/// Minigun shell, ejected with every shot and pushed the hardest: sideways 250–299.5 and
		/// upward 300–399.5.
		/// </summary>
		private void ShellWeapon6()
		{
			this.tempShell = UnityEngine.Object.Instantiate<GameObject>(this.ShellWeapon6Prefab, this.Weapon6ShellPoint.transform.position, this.Weapon6ShellPoint.transform.rotation);
			tempShell.GetComponent<Rigidbody>().AddForce(transform.right * UnityEngine.Random.Range(500, 600) * 0.5f);
			tempShell.GetComponent<Rigidbody>().AddRelativeForce(transform.up * UnityEngine.Random.Range(600, 800) * 0.5f);
			tempShell.GetComponent<Rigidbody>().AddTorque(transform.right * UnityEngine.Random.Range(-700, 700) * 0.5f);
			tempShell.GetComponent<Rigidbody>().AddTorque(transform.up * UnityEngine.Random.Range(-700, 700) * 0.5f);
		}
		/// <summary>
		/// Right-side shell for weapon 9, run through Invoke 0.1 s after the shot; it too spawns
		/// nothing after a switch.
		/// </summary>
		private void ShellWeapon9R()
		{
			if (global.WeaponSelect == 9)
			{
				this.tempShell = UnityEngine.Object.Instantiate<GameObject>(this.ShellWeapon9Prefab, this.Weapon9ShellPointR.transform.position, this.Weapon9ShellPointR.transform.rotation);
				tempShell.GetComponent<Rigidbody>().AddForce(transform.right * UnityEngine.Random.Range(200, 350) * 0.5f);
				// Random.Range(100, 100) always returns 100, so the upward push is a fixed 50.
				tempShell.GetComponent<Rigidbody>().AddRelativeForce(transform.up * UnityEngine.Random.Range(100, 100) * 0.5f);
				tempShell.GetComponent<Rigidbody>().AddTorque(transform.right * UnityEngine.Random.Range(-700, 700) * 0.5f);
				tempShell.GetComponent<Rigidbody>().AddTorque(transform.up * UnityEngine.Random.Range(-700, 700) * 0.5f);
			}
		}
		/// <summary>
		/// Left-side shell; the same as ShellWeapon9R, with the sideways range given as negative
		/// numbers.
		/// </summary>
		private void ShellWeapon9L()
		{
			if (global.WeaponSelect == 9)
			{
				this.tempShell = UnityEngine.Object.Instantiate<GameObject>(this.ShellWeapon9Prefab, this.Weapon9ShellPointL.transform.position, this.Weapon9ShellPointL.transform.rotation);
				tempShell.GetComponent<Rigidbody>().AddForce(transform.right * UnityEngine.Random.Range(-200, -350) * 0.5f);
				tempShell.GetComponent<Rigidbody>().AddRelativeForce(transform.up * UnityEngine.Random.Range(100, 100) * 0.5f);
				tempShell.GetComponent<Rigidbody>().AddTorque(transform.right * UnityEngine.Random.Range(-700, 700) * 0.5f);
				tempShell.GetComponent<Rigidbody>().AddTorque(transform.up * UnityEngine.Random.Range(-700, 700) * 0.5f);
			}
		}
		/// <summary>
		/// Sets the main weapon source's volume each frame to GeneralVolume × 0.05, so a
		/// GeneralVolume of 10 gives 0.5. While global.NoSoundOnStart is positive the source is
		/// muted instead.
		/// </summary>
		public void SetSoundVolume()
		{
			if (global.NoSoundOnStart <= 0f)
			{
				audioS.volume = global.GeneralVolume * 0.05f;
			}
			else
			{
				audioS.volume = 0f;
				// The mute counts down by one per frame, not per second: a value of 30 mutes about
				// 30 frames.
				global.NoSoundOnStart--;
			}
		}

		/// <summary>
		/// Keeps the weapon 7 loop source at the same volume scale and time-scaled pitch as the
		/// main source, without the random factor.
		/// </summary>
		public void SetSoundVolumeWeapon7AudioSource()
		{
			Weapon7AudioSource.volume = global.GeneralVolume * 0.05f;
			Weapon7AudioSource.pitch = 1f * global.timeScaleG * global.timeScaleF * global.timeScaleWeapon;
		}



		/// <summary>
		/// Draws a shot tracer as a throwaway GameObject with a two-point LineRenderer from start
		/// to end, 0.1 units wide at both ends, using the shared TraceShotMaterial. It destroys
		/// itself after `duration` seconds.
		/// </summary>
		private void DrawLine(Vector3 start, Vector3 end, Color color, float duration)
		{
			GameObject line = new GameObject();
			line.transform.position = start;
			LineRenderer lineRenderer = line.AddComponent<LineRenderer>();
			lineRenderer.material = this.TraceShotMaterial;
			// Alpha is forced to 1 whatever colour the caller passes, so tracers are always opaque
			// at the vertex colour level.
			color.a = 1f;
			lineRenderer.SetColors(color, color);
			lineRenderer.SetWidth(0.1f, 0.1f);
			lineRenderer.receiveShadows = false;
			lineRenderer.castShadows = false;
			lineRenderer.SetPosition(0, start);
			lineRenderer.SetPosition(1, end);
			// Destroy with a delay schedules the removal, so the caller needs no cleanup.
			UnityEngine.Object.Destroy(line, duration);
		}




		/// <summary>
		/// Plays the minigun drum whir only while the drum turns, weapon 6 is selected and the menu
		/// is closed; volume and pitch both scale with drum speed.
		/// </summary>
		private void PlaySoundWeapon6Drum()
		{
			if (global.Menu == false)
			{
				if (weapon6drumTurnSpeed > 0f && global.WeaponSelect == 6)
				{
					weapon6drumAudioS.enabled = true;
					// Worked example: with a GeneralVolume of 10 and the drum at 450, the volume
					// is 0.5 × 0.45 = 0.225 and the pitch is 0.45 times the time scales.
					weapon6drumAudioS.volume = global.GeneralVolume * 0.05f * weapon6drumTurnSpeed / 1000;
					weapon6drumAudioS.pitch = global.timeScaleG * global.timeScaleF * weapon6drumTurnSpeed / 1000 * global.timeScaleWeapon;
				}
				else
				{
					weapon6drumAudioS.enabled = false;
				}
			}
			else
			{
				weapon6drumAudioS.enabled = false;
			}
		}



		/// <summary>
		/// Counts down the short homing window that weapon 8's primary shot opens in global.
		/// </summary>
		private void Weapon8HomingMissileOn()
		{
			if (global.Weapon8HomingMissile > 0f)
			{
				global.Weapon8HomingMissile -= Time.deltaTime;
			}
		}
		/// <summary>
		/// Drives the barrel smoke of weapons 2, 3 and 4 from their timers. Each plume emits only
		/// while its timer is between 0 and 3, so smoke follows a shot by 0.5 s, 1 s or 1.1 s.
		/// Deselecting a weapon zeroes its timer and clears its plume.
		/// </summary>
		private void SmokePlume()
		{
			if (global.WeaponSelect == 2)
			{
				// The upper bound of 3 is what creates the delay after each shot, since every shot
				// sets its timer above 3.
				if (Weapon2SmokePlumeTimerEmit > 0f && Weapon2SmokePlumeTimerEmit < 3f)
				{
					Weapon2SmokePlume.Emit = true;
				}
				else
				{
					Weapon2SmokePlume.Emit = false;
				}
			}
			else
			{
				// ClearSystem(true) removes smoke already emitted, so a switched-away weapon shows
				// no leftover trail when it is drawn again.
				Weapon2SmokePlumeTimerEmit = 0f;
				Weapon2SmokePlume.Emit = false;
				Weapon2SmokePlume.ClearSystem(true);
			}
			if (Weapon2SmokePlumeTimerEmit > 0f)
			{
				Weapon2SmokePlumeTimerEmit -= Time.deltaTime;
			}
			// Same timing for weapon 3, with a 1 s delay because its shot sets the timer to 4.
			if (global.WeaponSelect == 3)
			{
				if (Weapon3SmokePlumeTimerEmit > 0f && Weapon3SmokePlumeTimerEmit < 3f)
				{
					Weapon3SmokePlume.Emit = true;
				}
				else
				{
					Weapon3SmokePlume.Emit = false;
				}
			}
			else
			{
				Weapon3SmokePlumeTimerEmit = 0f;
				Weapon3SmokePlume.Emit = false;
				Weapon3SmokePlume.ClearSystem(true);
			}
			if (Weapon3SmokePlumeTimerEmit > 0f)
			{
				Weapon3SmokePlumeTimerEmit -= Time.deltaTime;
			}
			// Both sides of weapon 4 have separate timers, so in dual mode each barrel smokes
			// after its own last shot.
			if (global.WeaponSelect == 4)
			{
				if (Weapon4RSmokePlumeTimerEmit > 0f && Weapon4RSmokePlumeTimerEmit < 3f)
				{
					Weapon4RSmokePlume.Emit = true;
				}
				else
				{
					Weapon4RSmokePlume.Emit = false;
				}
				if (Weapon4LSmokePlumeTimerEmit > 0f && Weapon4LSmokePlumeTimerEmit < 3f)
				{
					Weapon4LSmokePlume.Emit = true;
				}
				else
				{
					Weapon4LSmokePlume.Emit = false;
				}
			}
			else
			{
				Weapon4RSmokePlumeTimerEmit = 0f;
				Weapon4RSmokePlume.Emit = false;
				Weapon4RSmokePlume.ClearSystem(true);
				Weapon4LSmokePlumeTimerEmit = 0f;
				Weapon4LSmokePlume.Emit = false;
				Weapon4LSmokePlume.ClearSystem(true);
			}
			if (Weapon4RSmokePlumeTimerEmit > 0f)
			{
				Weapon4RSmokePlumeTimerEmit -= Time.deltaTime;
			}
			if (Weapon4LSmokePlumeTimerEmit > 0f)
			{
				Weapon4LSmokePlumeTimerEmit -= Time.deltaTime;
			}
		}

		/// <summary>
		/// Coroutine that waits RemoveAfterSeconds, fades a bullet-hole decal out, destroys it and
		/// lowers BulletHolesCounter. The fade rate grows with the number of live holes; each step
		/// is cumulative, so above 30 holes it adds 0.1 per second, above 60 another 0.2, and so
		/// on. With 100 holes the rate is 0.1 + 0.1 + 0.2 + 0.3 = 0.7 per second, so a Fade of 1
		/// lasts about 1.4 s, against about 10 s when few holes exist.
		/// </summary>
		protected IEnumerator RemoveDecal(GameObject decal)
		{
			// The decal stays at full strength for this delay, however many holes exist.
			yield return new WaitForSeconds(this.RemoveAfterSeconds);
			Decal decalComponent = decal.GetComponent<Decal>();
			// The counter is read again every frame, so a fade that is under way speeds up as more
			// holes are made.
			while (decalComponent.Fade > 0f)
			{
				decalComponent.Fade -= Time.deltaTime * 0.1f;

				// Above 150 holes all five extras apply, for a total of 1.6 per second.
				if (global.BulletHolesCounter > 30)
				{
					decalComponent.Fade -= Time.deltaTime * 0.1f;

				}

				if (global.BulletHolesCounter > 60)
				{
					decalComponent.Fade -= Time.deltaTime * 0.2f;

				}
				if (global.BulletHolesCounter > 90)
				{
					decalComponent.Fade -= Time.deltaTime * 0.3f;

				}
				if (global.BulletHolesCounter > 120)
				{
					decalComponent.Fade -= Time.deltaTime * 0.4f;

				}
				if (global.BulletHolesCounter > 150)
				{
					decalComponent.Fade -= Time.deltaTime * 0.5f;

				}

				yield return null;
			}
			// The last step can overshoot below zero, so Fade is pinned to 0 before the object is
			// destroyed.
			decalComponent.Fade = 0f;
			UnityEngine.Object.Destroy(decal);
			// Balances the increment made when the hole was created, which keeps the fade
			// thresholds tied to the number of live decals.
			global.BulletHolesCounter--;
			yield break;
		}
	}
}

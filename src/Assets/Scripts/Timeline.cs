/*
 * Runs one arena's thirty-one-wave sequence on top of an Animation clip that is kept paused or
 * played at speed 2, and spawns enemies, weapons, ammo, loot and bosses at scene objects looked up
 * by name in Start. Update runs every frame: it sets the audio volume, counts down the shared
 * timers, plays a victory sound once the enemy count reaches zero, restarts the paused clip a few
 * seconds after the arena is empty, and refreshes the HUD text. Each WaveN method sets up one
 * wave: it writes the wave number and counters into the shared `global` fields, starts spawn
 * coroutines, and asks dispensers and the loot manager to drop items. Door spawns go through
 * ChoiceOfDoorToOpen, which picks a spawn point and opens its gateway. Teleport spawns pick a
 * random object tagged teleport_point. The scratch fields TempGO, TempTeleport and
 * SpawnerPointReturn are shared by every coroutine that runs at the same time, so each coroutine
 * reads the field in the same step that writes it.
 */
using System.Collections;
using TMPro; 
using UnityEngine;

/// <summary>
/// One component per arena scene. Most of its state lives in the static-style `global` fields,
/// which other scripts also read and write.
/// </summary>
public class Timeline : MonoBehaviour
{
	#region OBJECT-CONTROL

	/// <summary>
	/// Plays every sound of this class as a one-shot. SetSoundVolume rewrites its volume each
	/// frame, so a volume set in the Inspector does not last.
	/// </summary>
	public AudioSource audioS;
	public AudioClip WaveSound;
	public AudioClip Wave31Sound;
	public AudioClip VictorySound;
	public GameObject ArtifactPrefab;
	/// <summary>
	/// Holds the result of the latest ChoiceOfDoorToOpen call. Overlapping door-spawn coroutines
	/// all write to it, and each one uses it before its next yield.
	/// </summary>
	private GameObject SpawnerPointReturn = null;
	private GameObject GobletSpherePoint = null;
	public GameObject GobletSpherePrefab;
	public GameObject GobletBonusPrefab;
	public GameObject GobletSoundPrefab;
	/// <summary>
	/// Armed on every frame that has at least one enemy counted. It is cleared when the victory
	/// sound plays or when TimelinePause runs, so the sound plays at most once per empty arena.
	/// </summary>
	private bool OneShotPlayVictory = false;
	/// <summary>
	/// The three HUD labels are rewritten on every frame by DrawText.
	/// </summary>
	public TextMeshPro WavesText;
	public TextMeshPro EnemyCountText;
	public TextMeshPro AmmoText;
	/// <summary>
	/// Must contain a state named "Arena3TimelineAnimation". This class changes only that state's
	/// speed and time, using 0 to hold it and 2 to run it.
	/// </summary>
	public Animation _Animation;
	
	
	// Point Spawn Enemy and DropItem
	private GameObject AmmoDispenser1 = null;
	private GameObject AmmoDispenser2 = null;
	private GameObject AmmoDispenser3 = null;
	/// <summary>
	/// Holds a value from 1 to 3 that picks one of the three ammo dispensers. Overlapping ammo
	/// coroutines share it, but each one writes and reads it in a single step.
	/// </summary>
	private int AmmoDispenseRnd;
	private GameObject EnemyGateway1 = null;
	private GameObject EnemyGateway2 = null;
	private GameObject EnemyGateway3= null;
	private GameObject FlyEnemyDispenser = null;
	private GameObject LootDropManager = null;
	private GameObject SpawnerPoint = null;
	/// <summary>
	/// Points 1 to 3 are paired with EnemyGateway1 to 3 in ChoiceOfDoorToOpen, and door spawns from
	/// them get the start-up protection. Points 4 and 5 are used directly, with no gate opened.
	/// </summary>
	private GameObject EnemySpawnerPoint1 = null;
	private GameObject EnemySpawnerPoint2 = null;
	private GameObject EnemySpawnerPoint3 = null;
	private GameObject EnemySpawnerPoint4 = null;
	/// <summary>
	/// Filled from the scene object named "EnemySpawnerPoint5MotherShip", not "EnemySpawnerPoint5".
	/// Only SpawnEnemy9 spawns here.
	/// </summary>
	private GameObject EnemySpawnerPoint5 = null;
	private GameObject WeaponSpawnPoint = null;
	private GameObject FinalBossCreatePoint1 = null;
	private GameObject FinalBossCreatePoint2 = null;
	private GameObject FinalBossCreatePoint3 = null;
	
	
	public GameObject Weapon1SPrefab;
	public GameObject Weapon2SPrefab;
	public GameObject Weapon3SPrefab;
	public GameObject Weapon4SPrefab;
	public GameObject Weapon5SPrefab;
	public GameObject Weapon6SPrefab;
	public GameObject Weapon7SPrefab;
	public GameObject Weapon8SPrefab;
	public GameObject Weapon9SPrefab;
	public GameObject Weapon10SPrefab;
	public GameObject Enemy0Prefab;
	public GameObject Enemy1Prefab;
	public GameObject Enemy2Prefab;
	public GameObject Enemy3Prefab;
	public GameObject Enemy4Prefab;
	public GameObject Enemy5Prefab;
	public GameObject Enemy6Prefab;
	public GameObject Enemy7Prefab;
	public GameObject Enemy8Prefab;
	public GameObject Enemy9Prefab;
	public GameObject Enemy10Prefab;
	public GameObject Enemy11Prefab;
	public GameObject Enemy16Prefab;
	private GameObject ArrowPoint1 = null;
	private GameObject ArrowPoint2 = null;
	public GameObject ArrowPrefab;
	public GameObject FinalBoss;
	
	/// <summary>
	/// Stays null when the scene has no BossPillar object. In that case BossPillarStart does
	/// nothing.
	/// </summary>
	private GameObject BossPillar = null;
	#endregion

	#region VARIABLES
	/// <summary>
	/// False from Start until StartTimeline runs. While it is true, Update calls TimelineResume
	/// every frame.
	/// </summary>
	public bool StartTimelineTumbler;
	public float Timer;
	/// <summary>
	/// Counts down toward zero inside TimelineResume while it is positive.
	/// </summary>
	public float TimerToResume;
	private string minutes;
	private string seconds;
	private float TimerHide;
	public int RandomGate;
	
	//Reinforcement
	
	private float TimeAfterCreationLastEnemy;
	
	/// <summary>
	/// Every object tagged teleport_point, gathered once in Start. The teleport spawns index it at
	/// random, so it must not be empty.
	/// </summary>
	public GameObject[] TeleportPoints;
	public GameObject TeleportPoint;
	private GameObject TempGO = null;
	/// <summary>
	/// Overwritten by every teleport choice, including the one inside
	/// SelectMiddleNearestRandomTeleport. The spawn coroutines get the chosen teleport as an
	/// argument, so a later overwrite does not move an enemy that is already queued.
	/// </summary>
	public GameObject TempTeleport = null;
	/// <summary>
	/// Found by the name "Player". Only its position is read, to measure the distance to teleports.
	/// </summary>
	private GameObject Player = null;
	private float TempDistance;
	
	public GameObject Door46;
	public GameObject Door47;
	public GameObject Door48;
	public GameObject Door49;
	
	#endregion
	
	
	#region UNITY-CODE

	/// <summary>
	/// Caches the scene objects by name, then freezes the timeline clip at its start or at a wave
	/// start point. Any name that is not found leaves its field null, and the code that uses that
	/// field then fails.
	/// </summary>
	private void Start()
	{
		StartTimelineTumbler = false;
		GobletSpherePoint = GameObject.Find("GobletSpherePoint");
		
		Door46 = GameObject.Find("Door46");
		Door47 = GameObject.Find("Door47");
		Door48 = GameObject.Find("Door48");
		Door49 = GameObject.Find("Door49");
		
		
		
		Player = GameObject.Find("Player");
		LootDropManager = GameObject.Find("LootDropManager");
		AmmoDispenser1 = GameObject.Find("AmmoDispenser1");
		AmmoDispenser2 = GameObject.Find("AmmoDispenser2");
		AmmoDispenser3 = GameObject.Find("AmmoDispenser3");
		EnemyGateway1 = GameObject.Find("EnemyGateway1");
		EnemyGateway2 = GameObject.Find("EnemyGateway2");
		EnemyGateway3 = GameObject.Find("EnemyGateway3");
		FlyEnemyDispenser = GameObject.Find("FlyEnemyDispenser");
		
		
		
		EnemySpawnerPoint1 = GameObject.Find("EnemySpawnerPoint1");
		EnemySpawnerPoint2 = GameObject.Find("EnemySpawnerPoint2");
		EnemySpawnerPoint3 = GameObject.Find("EnemySpawnerPoint3");
		EnemySpawnerPoint4 = GameObject.Find("EnemySpawnerPoint4");
		EnemySpawnerPoint5 = GameObject.Find("EnemySpawnerPoint5MotherShip");
		
		WeaponSpawnPoint = GameObject.Find("WeaponSpawnPoint");
		FinalBossCreatePoint1 = GameObject.Find("FinalBossCreatePoint1");
		FinalBossCreatePoint2 = GameObject.Find("FinalBossCreatePoint2");
		FinalBossCreatePoint3 = GameObject.Find("FinalBossCreatePoint3");
		
		
		
		// BossPillar is optional, unlike the other lookups, so this field is the only one that is
		// checked before use.
		if (GameObject.Find("BossPillar") != null)
		{
		BossPillar = GameObject.Find("BossPillar");
		}
		
		
		ArrowPoint1 = GameObject.Find("ArrowPoint1");
		ArrowPoint2 = GameObject.Find("ArrowPoint2");
		
		// The clip starts playing and is frozen at once with speed 0. It stays frozen until
		// StartTimeline or TimelineResume sets the speed to 2.
		_Animation.Play();
		_Animation["Arena3TimelineAnimation"].speed = 0;
		// Starter in Wave
		if (global.Start10Wave)
		{
			_Animation["Arena3TimelineAnimation"].time = 90;
		}
		
		if (global.Start20Wave)
		{
			_Animation["Arena3TimelineAnimation"].time = 190;
		}
		
		if (global.Start30Wave)
		{
			_Animation["Arena3TimelineAnimation"].time = 290;
		}

		if (global.Start31Wave)
		{
			_Animation["Arena3TimelineAnimation"].time = 299;
		}

		// Requires at least one object with this tag. With none, Random.Range(0, 0) returns 0, and
		// indexing the empty array throws.
		TeleportPoints = GameObject.FindGameObjectsWithTag("teleport_point");
		
		TeleportPoint = TeleportPoints [Random.Range(0, TeleportPoints.Length)];
		
		// Raises the shared SetLoad flag. This class never reads it back.
		global.SetLoad = true;
		
		// Stops any coroutine already started on this component, so no spawn carries over into the
		// restarted timeline.
		StopAllCoroutines();

	}

	/// <summary>
	/// The order matters within one frame. The victory check reads TimeAfterCreationLastEnemy
	/// before TimelineResume updates it, and the health check comes after TimelineResume so that a
	/// dead player's freeze wins over a resume made in the same frame.
	/// </summary>
	private void Update()
	{
		
		
		
		SetSoundVolume();
		Reinforcement();
			// Counts the boss's no-damage window down by frame time. It can end slightly below
			// zero, for example 0.01 minus 0.016 gives -0.006, and it stops there.
			if (global.BossNoDamage > 0)
			{
				global.BossNoDamage -= Time.deltaTime;
			}
			//Detect

			if (global.EnemiesTotalCount > 0)
			{
				OneShotPlayVictory = true;
			}
			
			// Traced example: the last enemy dies while TimeAfterCreationLastEnemy is 3.
			// TimelineResume then lowers it each frame, and once it reaches 2 or less (about one
			// second later) this branch plays the sound once and disarms.
			if (OneShotPlayVictory & global.EnemiesTotalCount <= 0 && TimeAfterCreationLastEnemy <= 2)
			{
				OneShotPlayVictory = false;
				PlaySoundVictory();
				print("PlaySoundVictory");
				//victory after finish wave
				
			}
			
		// Until StartTimeline sets the tumbler, the clip can leave speed 0 only if something else
		// changes it.
		if (StartTimelineTumbler)
		{
			TimelineResume();
		}

		// Freezes the timeline while health is zero or below, overriding any speed 2 set earlier
		// in this frame.
		if (global.Health <= 0)
		{
			_Animation["Arena3TimelineAnimation"].speed = 0;
		}
		
		
		DrawText();
	
	}

	/// <summary>
	/// Copies the wave, enemy and ammo-box counts from the shared fields into the HUD every frame.
	/// </summary>
	private void DrawText()
	{
		// Wave 31 is the final, victory wave, and its label shows "/" instead of a number.
		if (global.WaveNumber == 31)
		{
			WavesText.text = "/";
		}
		else
		{
			WavesText.text = "" + global.WaveNumber;
		}
		EnemyCountText.text = "" + global.EnemiesTotalCount;
		AmmoText.text = "" + global.AmmoBoxTotalCount;
	}

	#endregion

	#region BEHAVIOR

	/// <summary>
	/// Freezes the clip and sets up a short grace period. If TimelineResume is running and the
	/// enemy count is still zero when the 0.25 s ends, it sets the speed back to 2.
	/// </summary>
	private void TimelinePause()
	{
		_Animation["Arena3TimelineAnimation"].speed = 0;
		OneShotPlayVictory = false;
		// 0.25 s covers most of the first spawn's delay of 0.05 to 0.25 s. An enemy counted within
		// that time raises the value to 3 and keeps the clip frozen until the arena is empty
		// again.
		TimeAfterCreationLastEnemy = 0.25f;

	}

	/// <summary>
	/// Restarts the frozen clip at speed 2 once no enemy has been counted for the full countdown.
	/// While any enemy is counted, the countdown stays reset to 3.
	/// </summary>
	private void TimelineResume()
	{
		if (TimerToResume > 0)
		{
			TimerToResume -= Time.deltaTime;
		}
			
		// Resetting on every frame with enemies makes the countdown start only after the count
		// reaches zero. It also restarts if a late spawn raises the count again.
		if (global.EnemiesTotalCount > 0)
		{
			TimeAfterCreationLastEnemy = 3;
		}

		if (TimeAfterCreationLastEnemy > 0)
		{
			TimeAfterCreationLastEnemy -= Time.deltaTime;
		}
		// Both conditions are needed. A zero count with time left on the countdown keeps the clip
		// frozen, and so does a finished countdown while enemies are counted.
		if (global.EnemiesTotalCount <= 0 && TimeAfterCreationLastEnemy <= 0)
		{
			_Animation["Arena3TimelineAnimation"].speed = 2;
		}
		
		 
	}
	/// <summary>
	/// Forwards the start signal to the pillar without requiring a receiver. It does nothing when
	/// the scene had no BossPillar.
	/// </summary>
	private void BossPillarStart()
	{
		if (BossPillar != null)
		{
			BossPillar.SendMessage("BossPillarStart", SendMessageOptions.DontRequireReceiver);
		}

	}

	/// <summary>
	/// Starts the clip at speed 2 and turns on the per-frame TimelineResume check. From then on the
	/// clip can restart itself after each pause.
	/// </summary>
	private void StartTimeline()
	{
		StartTimelineTumbler = true;
		_Animation["Arena3TimelineAnimation"].speed = 2;
	}

	/// <summary>
	/// Spawns three bosses in turn at the three create points, 4 s, 14 s and 24 s after the
	/// coroutine starts.
	/// </summary>
	private IEnumerator SpawnFinalBosses()
	{
		
		yield return new WaitForSeconds(4);
		Instantiate(FinalBoss, FinalBossCreatePoint1.transform.position, Quaternion.identity);
		yield return new WaitForSeconds(10);
		Instantiate(FinalBoss, FinalBossCreatePoint2.transform.position, Quaternion.identity);
		yield return new WaitForSeconds(10);
		Instantiate(FinalBoss, FinalBossCreatePoint3.transform.position, Quaternion.identity);

	}
	
	/// <summary>
	/// Random.Range(0, 2) returns 0 or 1, so the artifact appears at the flying-enemy dispenser in
	/// about half of the calls.
	/// </summary>
	private void SpawnWArtifact()
	{
		if (Random.Range(0, 2) ==1)
		{
			Instantiate(ArtifactPrefab, FlyEnemyDispenser.transform.position, Quaternion.identity);
		}
	}
	
	/// <summary>
	/// Each SpawnWeaponNS places its weapon prefab at the single WeaponSpawnPoint and sets the
	/// drop-text alpha to 3, which shows the HUD notice for the new weapon. A second drop before
	/// pickup lands on the same spot.
	/// </summary>
	private void SpawnWeapon1S()
	{
		Instantiate(Weapon1SPrefab, WeaponSpawnPoint.transform.position, Quaternion.identity);
		global.DropWeaponTextAlpha = 3;
	}
	private void SpawnWeapon2S()
	{
		Instantiate(Weapon2SPrefab, WeaponSpawnPoint.transform.position, Quaternion.identity);
		global.DropWeaponTextAlpha = 3;
	}
	private void SpawnWeapon3S()
	{
		Instantiate(Weapon3SPrefab, WeaponSpawnPoint.transform.position, Quaternion.identity);
		global.DropWeaponTextAlpha = 3;
	}
	private void SpawnWeapon4S()
	{
		Instantiate(Weapon4SPrefab, WeaponSpawnPoint.transform.position, Quaternion.identity);
		global.DropWeaponTextAlpha = 3;
	}
	private void SpawnWeapon5S()
	{
		Instantiate(Weapon5SPrefab, WeaponSpawnPoint.transform.position, Quaternion.identity);
		global.DropWeaponTextAlpha = 3;
	}
	private void SpawnWeapon6S()
	{
		Instantiate(Weapon6SPrefab, WeaponSpawnPoint.transform.position, Quaternion.identity);
		global.DropWeaponTextAlpha = 3;
	}
	private void SpawnWeapon7S()
	{
		Instantiate(Weapon7SPrefab, WeaponSpawnPoint.transform.position, Quaternion.identity);
		global.DropWeaponTextAlpha = 3;
	}
	private void SpawnWeapon8S()
	{
		Instantiate(Weapon8SPrefab, WeaponSpawnPoint.transform.position, Quaternion.identity);
		global.DropWeaponTextAlpha = 3;
	}
	private void SpawnWeapon9S()
	{
		Instantiate(Weapon9SPrefab, WeaponSpawnPoint.transform.position, Quaternion.identity);
		global.DropWeaponTextAlpha = 3;
	}
	private void SpawnWeapon10S()
	{
		Instantiate(Weapon10SPrefab, WeaponSpawnPoint.transform.position, Quaternion.identity);
		global.DropWeaponTextAlpha = 3;
	}

	/// <summary>
	/// Sends OpenInternalGate to the gateway with DontRequireReceiver, so a gateway without that
	/// handler raises no error.
	/// </summary>
	private void OpenGate1()
	{
		EnemyGateway1.SendMessage("OpenInternalGate", SendMessageOptions.DontRequireReceiver);
		
		
	}
	private void OpenGate2()
	{
		EnemyGateway2.SendMessage("OpenInternalGate", SendMessageOptions.DontRequireReceiver);
		
	}

	private void OpenGate3()
	{
		EnemyGateway3.SendMessage("OpenInternalGate", SendMessageOptions.DontRequireReceiver);
		
	}

	/// <summary>
	/// The three loot calls send their message without DontRequireReceiver. If LootDropManager has
	/// no matching handler, Unity reports an error, and the call still returns.
	/// </summary>
	private void DropBox()
	{
		LootDropManager.SendMessage("DropBox");
	}

	private void DropPuzzleBox()
	{
		LootDropManager.SendMessage("DropPuzzleBox");
	}

	private void DropBarrel()
	{
		LootDropManager.SendMessage("DropBarrel");
	}
	
	/// <summary>
	/// After 3 s, creates the sound, sphere and bonus objects at GobletSpherePoint. Only the bonus
	/// copies the point's rotation, and the other two use identity.
	/// </summary>
	private IEnumerator SpawnGobletCoroutine()
	{
		
		yield return new WaitForSeconds(3);
		Instantiate(GobletSoundPrefab, GobletSpherePoint.transform.position, Quaternion.identity);
		Instantiate(GobletSpherePrefab, GobletSpherePoint.transform.position, Quaternion.identity);
		Instantiate(GobletBonusPrefab, GobletSpherePoint.transform.position, GobletSpherePoint.transform.rotation);
		
		
	}
	
	/// <summary>
	/// Waits 5 s, then asks one of the three ammo dispensers, picked at random, for a MainDrop.
	/// Waves that start this coroutine two to five times get that many drops at the same moment,
	/// possibly from the same dispenser.
	/// </summary>
	private IEnumerator DropStandartAmmoCoroutine()
	{
		
		yield return new WaitForSeconds(5);
		
		// The integer Random.Range leaves out its upper bound, so (1, 4) yields 1, 2 or 3, and
		// each branch below is equally likely.
		AmmoDispenseRnd = Random.Range(1, 4);
		if (AmmoDispenseRnd == 1)
		{
			AmmoDispenser1.SendMessage("MainDrop");
		}
		if (AmmoDispenseRnd == 2)
		{
			AmmoDispenser2.SendMessage("MainDrop");
		}
		if (AmmoDispenseRnd == 3)
		{
			AmmoDispenser3.SendMessage("MainDrop");
		}
		
		
	}

	/// <summary>
	/// Picks any teleport, or one at a middle distance from the player when Near is set. It plays
	/// the teleport's animation and then queues one enemy of the named type there.
	/// </summary>
	private void SpawnEnemyInRandomTeleport(string EnemyType, bool Near)
	{
		TempTeleport = TeleportPoints [Random.Range(0, TeleportPoints.Length)];

		if (Near)
		{
			TempTeleport = SelectMiddleNearestRandomTeleport();
		}
		
		// The teleport animation starts at once, and the enemy appears 0.05 to 0.25 s later, when
		// the queued coroutine runs. This message requires a receiver on the teleport.
		TempTeleport.SendMessage("PlayAnimation");
		// Dispatch is by exact string. A name with no branch here, such as "Enemy5", still plays
		// the teleport animation but spawns nothing.
		if (EnemyType == "Enemy0")
		{
			StartCoroutine(SpawnInTeleportEnemy0(1, TempTeleport));
		}
		if (EnemyType == "Enemy1")
		{
			StartCoroutine(SpawnInTeleportEnemy1(1, TempTeleport));
		}
		if (EnemyType == "Enemy2")
		{
			StartCoroutine(SpawnInTeleportEnemy2(1, TempTeleport));
		}
		if (EnemyType == "Enemy3")
		{
			StartCoroutine(SpawnInTeleportEnemy3(1, TempTeleport));
		}
		if (EnemyType == "Enemy4")
		{
			StartCoroutine(SpawnInTeleportEnemy4(1, TempTeleport));
		}
		if (EnemyType == "Enemy6")
		{
			StartCoroutine(SpawnInTeleportEnemy6(1, TempTeleport));
		}
		if (EnemyType == "Enemy7")
		{
			StartCoroutine(SpawnInTeleportEnemy7(1, TempTeleport));
		}
		if (EnemyType == "Enemy10")
		{
			StartCoroutine(SpawnInTeleportEnemy10(1, TempTeleport));
		}
		if (EnemyType == "Enemy11")
		{
			StartCoroutine(SpawnInTeleportEnemy11(1, TempTeleport));
		}
		
		if (EnemyType == "Enemy16")
		{
			StartCoroutine(SpawnInTeleportEnemy16(1, TempTeleport));
		}
	}

	/// <summary>
	/// Tries up to 30 random teleports and returns the first one more than 2 and less than 30 units
	/// from the player. If none of the 30 tries qualifies, it returns the last teleport tried,
	/// whatever its distance.
	/// </summary>
	public GameObject SelectMiddleNearestRandomTeleport()
	{
		for (int i = 0; i < 30; i++)
		{
			TempTeleport = TeleportPoints[Random.Range(0, TeleportPoints.Length)];
			
			TempDistance = Vector3.Distance(Player.transform.position, TempTeleport.transform.position); 
			
			// Both bounds are strict, so a teleport exactly 2 or exactly 30 units away is
			// rejected. The lower bound keeps enemies from appearing right on top of the player.
			if (TempDistance > 2 && TempDistance < 30)
			{
				return TempTeleport;
			}
			
			
		}

		// Reached only after 30 misses. TempTeleport then still holds the 30th random pick.
		return TempTeleport;

	}
	
	
	
	/// <summary>
	/// Spawns count enemies at teleports near the player, one every 0.5 s. For example, a count of
	/// 30 makes its last call at 14.5 s, and that enemy appears 0.05 to 0.25 s later.
	/// </summary>
	private IEnumerator SpawnInRandomTeleportEnemySquad(int count, string EnemyType)
	{
		
		for (int i = 0; i < count; i++) {
			
			SpawnEnemyInRandomTeleport( EnemyType, true);
			yield return new WaitForSeconds(0.5f);
			}
	}
	
	/// <summary>
	/// Same spacing as the squad above, but any teleport may be used, whatever its distance from
	/// the player.
	/// </summary>
	private IEnumerator SpawnInRandomTeleportEnemySquadFar(int count, string EnemyType)
	{
		
		for (int i = 0; i < count; i++) {
			
			SpawnEnemyInRandomTeleport( EnemyType, false);
			yield return new WaitForSeconds(0.5f);
		}
	}
	
	/// <summary>
	/// Creates the arrow prefab at the given point after pause seconds. Every caller in this class
	/// passes 0 and ArrowPoint1.
	/// </summary>
	private IEnumerator SpawnArrow(float pause, GameObject SpawnerPoint)
	{
		
		yield return new WaitForSeconds(pause);
		Instantiate(ArrowPrefab, SpawnerPoint.transform.position, Quaternion.identity);
	}
	

	/// <summary>
	/// Each SpawnInTeleportEnemyN waits a random 0.05 to 0.25 s, so a squad's enemies do not appear
	/// in lockstep with the teleport animation. It then creates the enemy 1 unit above the teleport
	/// so that it does not start inside the floor.
	/// </summary>
	private IEnumerator SpawnInTeleportEnemy0(int count, GameObject SpawnerTeleportPoint)
	{
		
		yield return new WaitForSeconds(Random.Range(0.05f, 0.25f));
		TempGO = Instantiate(Enemy0Prefab, SpawnerTeleportPoint.transform.position + new Vector3(0,1 , 0) , Quaternion.identity);
		// Zeroing this timer on the new enemy's EnemyControl makes its first move to a random
		// point start at once. The prefab must carry EnemyControl, or GetComponent returns null
		// and the assignment throws.
		TempGO.GetComponent<EnemyControl>().StartMoveToRandomPointTimer = 0;
	}
	
	private IEnumerator SpawnInTeleportEnemy1(int count, GameObject SpawnerTeleportPoint)
	{
		
		yield return new WaitForSeconds(Random.Range(0.05f, 0.25f));
		TempGO = Instantiate(Enemy1Prefab, SpawnerTeleportPoint.transform.position + new Vector3(0,1 , 0) , Quaternion.identity);
		TempGO.GetComponent<EnemyControl>().StartMoveToRandomPointTimer = 0;
	}
	private IEnumerator SpawnInTeleportEnemy2(int count, GameObject SpawnerTeleportPoint)
	{
		
		yield return new WaitForSeconds(Random.Range(0.05f, 0.25f));
		TempGO = Instantiate(Enemy2Prefab, SpawnerTeleportPoint.transform.position + new Vector3(0,1 , 0) , Quaternion.identity);
		TempGO.GetComponent<EnemyControl>().StartMoveToRandomPointTimer = 0;
	}
	
	private IEnumerator SpawnInTeleportEnemy3(int count, GameObject SpawnerTeleportPoint)
	{
		
		yield return new WaitForSeconds(Random.Range(0.05f, 0.25f));
		TempGO = Instantiate(Enemy3Prefab, SpawnerTeleportPoint.transform.position + new Vector3(0,1 , 0) , Quaternion.identity);
		TempGO.GetComponent<EnemyControl>().StartMoveToRandomPointTimer = 0;
	}
	
	private IEnumerator SpawnInTeleportEnemy4(int count, GameObject SpawnerTeleportPoint)
	{
		
		yield return new WaitForSeconds(Random.Range(0.05f, 0.25f));
		TempGO = Instantiate(Enemy4Prefab, SpawnerTeleportPoint.transform.position + new Vector3(0,1 , 0) , Quaternion.identity);
		TempGO.GetComponent<EnemyControl>().StartMoveToRandomPointTimer = 0;
	}
	
	private IEnumerator SpawnInTeleportEnemy6(int count, GameObject SpawnerTeleportPoint)
	{
		
		yield return new WaitForSeconds(Random.Range(0.05f, 0.25f));
		TempGO = Instantiate(Enemy6Prefab, SpawnerTeleportPoint.transform.position + new Vector3(0,1 , 0) , Quaternion.identity);
		TempGO.GetComponent<EnemyControl>().StartMoveToRandomPointTimer = 0;
	}
	
	private IEnumerator SpawnInTeleportEnemy7(int count, GameObject SpawnerTeleportPoint)
	{
		
		yield return new WaitForSeconds(Random.Range(0.05f, 0.25f));
		TempGO = Instantiate(Enemy7Prefab, SpawnerTeleportPoint.transform.position + new Vector3(0,1 , 0) , Quaternion.identity);
		TempGO.GetComponent<EnemyControl>().StartMoveToRandomPointTimer = 0;
	}
	
	private IEnumerator SpawnInTeleportEnemy10(int count, GameObject SpawnerTeleportPoint)
	{
		
		yield return new WaitForSeconds(Random.Range(0.05f, 0.25f));
		TempGO = Instantiate(Enemy10Prefab, SpawnerTeleportPoint.transform.position + new Vector3(0,1 , 0) , Quaternion.identity);
		TempGO.GetComponent<EnemyControl>().StartMoveToRandomPointTimer = 0;
	}
	
	private IEnumerator SpawnInTeleportEnemy11(int count, GameObject SpawnerTeleportPoint)
	{
		
		yield return new WaitForSeconds(Random.Range(0.05f, 0.25f));
		TempGO = Instantiate(Enemy11Prefab, SpawnerTeleportPoint.transform.position + new Vector3(0,1 , 0) , Quaternion.identity);
		TempGO.GetComponent<EnemyControl>().StartMoveToRandomPointTimer = 0;
	}
	
	/// <summary>
	/// This flying enemy is created 2.5 units above the teleport instead of 1. It takes the same
	/// timer reset through its FlyingEnemy component, not EnemyControl.
	/// </summary>
	private IEnumerator SpawnInTeleportEnemy16(int count, GameObject SpawnerTeleportPoint)
	{
		
		yield return new WaitForSeconds(Random.Range(0.05f, 0.25f));
		TempGO = Instantiate(Enemy16Prefab, SpawnerTeleportPoint.transform.position + new Vector3(0,2.5f , 0) , Quaternion.identity);
		TempGO.GetComponent<FlyingEnemy>().StartMoveToRandomPointTimer = 0;
	}

	/// <summary>
	/// The door spawn pattern: for each enemy, a spawn point is chosen and its gate opened, the
	/// enemy is created there, and 0.05 s later it is given start-up protection. The next iteration
	/// starts only after that step.
	/// </summary>
	private IEnumerator SpawnEnemy0(int count, GameObject SpawnerPoint)
	{
		for (int i = 0; i < count; i++)
		{
			// Passing null asks ChoiceOfDoorToOpen to pick one of points 1 to 3 at random, so each
			// enemy of a null-point call may come through a different gate.
			SpawnerPointReturn = ChoiceOfDoorToOpen(SpawnerPoint);
			GameObject EnemyGO = Instantiate(Enemy0Prefab, SpawnerPointReturn.transform.position , Quaternion.identity);
			yield return new WaitForSeconds(0.05f);
			// The test uses the argument, not the returned point. A null argument always resolves
			// to points 1 to 3, so every gate spawn gets 2.25 s of invulnerability, while spawns
			// at points 4 or 5 get none.
			if (SpawnerPoint == null || SpawnerPoint == EnemySpawnerPoint1 ||
			    SpawnerPoint == EnemySpawnerPoint2 ||
			    SpawnerPoint == EnemySpawnerPoint3)
			{
				EnemyGO.GetComponent<EnemyControl>().StartingInvulnerability = 2.25f;
			}
		}
	}
	
	private IEnumerator SpawnEnemy1(int count, GameObject SpawnerPoint)
	{
		for (int i = 0; i < count; i++)
		{
			SpawnerPointReturn = ChoiceOfDoorToOpen(SpawnerPoint);
			GameObject EnemyGO = Instantiate(Enemy1Prefab, SpawnerPointReturn.transform.position + new Vector3(0, 1, 0) ,
				Quaternion.identity);
			yield return new WaitForSeconds(0.05f);
			if (SpawnerPoint == null || SpawnerPoint == EnemySpawnerPoint1 ||
			    SpawnerPoint == EnemySpawnerPoint2 ||
			    SpawnerPoint == EnemySpawnerPoint3)
			{
				EnemyGO.GetComponent<EnemyControl>().StartingInvulnerability = 2.25f;
			}
		}
	}
	
	/// <summary>
	/// The cap on Enemy2 is checked once, before the loop. When the count has already reached
	/// MaxCountEnemy2, the whole call spawns nothing, and during the loop the count is not checked
	/// again.
	/// </summary>
	private IEnumerator SpawnEnemy2(int count, GameObject SpawnerPoint)
	{
		if (global.CountEnemy2 < global.MaxCountEnemy2)
		{
			for (int i = 0; i < count; i++)
			{
				SpawnerPointReturn = ChoiceOfDoorToOpen(SpawnerPoint);
				GameObject EnemyGO = Instantiate(Enemy2Prefab, SpawnerPointReturn.transform.position , Quaternion.identity);
				yield return new WaitForSeconds(0.05f);

				if (SpawnerPoint == null || SpawnerPoint == EnemySpawnerPoint1 ||
				    SpawnerPoint == EnemySpawnerPoint2 ||
				    SpawnerPoint == EnemySpawnerPoint3)
				{
					EnemyGO.GetComponent<EnemyControl>().StartingInvulnerability = 2.25f;
				}
			}
		}
	}
	
	private IEnumerator SpawnEnemy3(int count, GameObject SpawnerPoint)
	{
		for (int i = 0; i < count; i++)
		{
			SpawnerPointReturn = ChoiceOfDoorToOpen(SpawnerPoint);
			GameObject EnemyGO = Instantiate(Enemy3Prefab, SpawnerPointReturn.transform.position , Quaternion.identity);
			yield return new WaitForSeconds(0.05f);
			if (SpawnerPoint == null || SpawnerPoint == EnemySpawnerPoint1 ||
			    SpawnerPoint == EnemySpawnerPoint2 ||
			    SpawnerPoint == EnemySpawnerPoint3)
			{
				EnemyGO.GetComponent<EnemyControl>().StartingInvulnerability = 2.25f;
			}
		}
	}
	
	private IEnumerator SpawnEnemy4(int count, GameObject SpawnerPoint)
	{
		for (int i = 0; i < count; i++)
		{
			SpawnerPointReturn = ChoiceOfDoorToOpen(SpawnerPoint);
			GameObject EnemyGO = Instantiate(Enemy4Prefab,  SpawnerPointReturn.transform.position , Quaternion.identity);
			yield return new WaitForSeconds(0.05f);
			if (SpawnerPoint == null || SpawnerPoint == EnemySpawnerPoint1 ||
			    SpawnerPoint == EnemySpawnerPoint2 ||
			    SpawnerPoint == EnemySpawnerPoint3)
			{
				EnemyGO.GetComponent<EnemyControl>().StartingInvulnerability = 2.25f;
			}
		}
	}
	
	/// <summary>
	/// Waits 2.05 s, then creates count enemies 0.5 s apart. They are placed at the given point
	/// itself, not at the point ChoiceOfDoorToOpen returns, and they get no start-up protection.
	/// </summary>
	private IEnumerator SpawnEnemy5(int count, GameObject SpawnerPoint)
	{
		yield return new WaitForSeconds(2.05f);
		for (int i = 0; i < count; i++)
		{
			SpawnerPointReturn = ChoiceOfDoorToOpen(SpawnerPoint);
			// Every caller passes EnemySpawnerPoint4, so the ChoiceOfDoorToOpen call above opens
			// no gate and returns the point unchanged.
			TempGO = Instantiate(Enemy5Prefab, SpawnerPoint.transform.position , Quaternion.identity);
			yield return new WaitForSeconds(0.5f);
			
		}
	}
	
	private IEnumerator SpawnEnemy6(int count, GameObject SpawnerPoint)
	{
		
		for (int i = 0; i < count; i++)
		{
			SpawnerPointReturn = ChoiceOfDoorToOpen(SpawnerPoint);
			GameObject EnemyGO = Instantiate(Enemy6Prefab, SpawnerPointReturn.transform.position + new Vector3(0, 0, 0) , Quaternion.identity);
			yield return new WaitForSeconds(0.05f);
			if (SpawnerPoint == null || SpawnerPoint == EnemySpawnerPoint1 ||
			    SpawnerPoint == EnemySpawnerPoint2 ||
			    SpawnerPoint == EnemySpawnerPoint3)
			{
				EnemyGO.GetComponent<EnemyControl>().StartingInvulnerability = 2.25f;
			}
			
		}
	}
	
	private IEnumerator SpawnEnemy7(int count, GameObject SpawnerPoint)
	{
		for (int i = 0; i < count; i++)
		{
			SpawnerPointReturn = ChoiceOfDoorToOpen(SpawnerPoint);
			GameObject EnemyGO = Instantiate(Enemy7Prefab, SpawnerPointReturn.transform.position , Quaternion.identity);
			yield return new WaitForSeconds(0.05f);
			if (SpawnerPoint == null || SpawnerPoint == EnemySpawnerPoint1 ||
			    SpawnerPoint == EnemySpawnerPoint2 ||
			    SpawnerPoint == EnemySpawnerPoint3)
			{
				EnemyGO.GetComponent<EnemyControl>().StartingInvulnerability = 2.25f;
			}
		}
	}
	
	/// <summary>
	/// Spaced 0.4 s apart, with no protection applied afterward. Callers pass EnemySpawnerPoint4,
	/// so no gate opens.
	/// </summary>
	private IEnumerator SpawnEnemy8(int count, GameObject SpawnerPoint)
	{
		for (int i = 0; i < count; i++)
		{
			SpawnerPointReturn = ChoiceOfDoorToOpen(SpawnerPoint);
			TempGO = Instantiate(Enemy8Prefab, SpawnerPointReturn.transform.position , Quaternion.identity);
			yield return new WaitForSeconds(0.4f);
			
		}
	}
	
	/// <summary>
	/// Door-spawn variant that is spaced 0.05 s apart and applies no start-up protection to the new
	/// enemy.
	/// </summary>
	private IEnumerator SpawnEnemy16(int count, GameObject SpawnerPoint)
	{
		for (int i = 0; i < count; i++)
		{
			SpawnerPointReturn = ChoiceOfDoorToOpen(SpawnerPoint);
			TempGO = Instantiate(Enemy16Prefab, SpawnerPointReturn.transform.position , Quaternion.identity);
			yield return new WaitForSeconds(0.05f);
			
		}
	}

	/// <summary>
	/// Skips ChoiceOfDoorToOpen and creates each enemy directly at the given point, 3.5 s apart.
	/// For example, a count of 2 spawns at 0 s and 3.5 s.
	/// </summary>
	private IEnumerator SpawnEnemy9(int count, GameObject SpawnerPoint)
	{
		
		for (int i = 0; i < count; i++)
		{
			Instantiate(Enemy9Prefab, SpawnerPoint.transform.position, Quaternion.identity);
			yield return new WaitForSeconds(3.5f);
		}
	}
	
	/// <summary>
	/// Same door pattern as SpawnEnemy0, except that gate spawns get 5.25 s of StartingNoAttack
	/// instead of invulnerability.
	/// </summary>
	private IEnumerator SpawnEnemy10(int count, GameObject SpawnerPoint)
	{
		for (int i = 0; i < count; i++)
		{
			SpawnerPointReturn = ChoiceOfDoorToOpen(SpawnerPoint);
			GameObject EnemyGO = Instantiate(Enemy10Prefab, SpawnerPointReturn.transform.position , Quaternion.identity);
			yield return new WaitForSeconds(0.05f);
			if (SpawnerPoint == null || SpawnerPoint == EnemySpawnerPoint1 ||
			    SpawnerPoint == EnemySpawnerPoint2 ||
			    SpawnerPoint == EnemySpawnerPoint3)
			{
				EnemyGO.GetComponent<EnemyControl>().StartingNoAttack = 5.25f;
			}
		}
	}
	
	private IEnumerator SpawnEnemy11(int count, GameObject SpawnerPoint)
	{
		for (int i = 0; i < count; i++)
		{
			SpawnerPointReturn = ChoiceOfDoorToOpen(SpawnerPoint);
			GameObject EnemyGO = Instantiate(Enemy11Prefab, SpawnerPointReturn.transform.position , Quaternion.identity);
			yield return new WaitForSeconds(0.05f);
			if (SpawnerPoint == null || SpawnerPoint == EnemySpawnerPoint1 ||
			    SpawnerPoint == EnemySpawnerPoint2 ||
			    SpawnerPoint == EnemySpawnerPoint3)
			{
				EnemyGO.GetComponent<EnemyControl>().StartingInvulnerability = 2.25f;
			}
		}
	}

	#endregion

	#region CALCULATE

	/// <summary>
	/// Counts the per-wave delay down, then clears the Reinforcement flag once five or fewer
	/// enemies remain. For example, a wave sets the flag and 6 s, and the flag clears at the first
	/// frame after 6 s in which the count is 5 or less. Only the flag and a log line change here.
	/// </summary>
	private void Reinforcement()
	{
		if (global.StartWaveMinusTimer > 0)
		{
			global.StartWaveMinusTimer -= Time.deltaTime;
		}
		
		

		// All three conditions must hold, so a wave that drops to five enemies within its first 6
		// s waits for the timer.
		if (global.EnemiesTotalCount <= 5 && global.Reinforcement && global.StartWaveMinusTimer <= 0)
		{
			global.Reinforcement = false;
			print("Reinforcement " + global.WaveNumber);
		}
	}

	#endregion

	#region WAVES 30 WAVES

	/// <summary>
	/// The first wave of a full run. It clears every start-at-wave flag and resets the achievement
	/// cancel, so Wave31 can award Ach24 to a run that began here.
	/// </summary>
	private void Wave1()
	{
		global.Start10Wave = false;
		global.Start20Wave = false;
		global.Start30Wave = false;
		global.Start31Wave = false;
			global.WaveNumber = 1;
		// Starting from a checkpoint wave sets this cancel to true. Only this reset to false lets
		// the Ach24 check in Wave31 pass.
		global.Achievement24Cancel = false;
		StartCoroutine(SpawnArrow(0, ArrowPoint1));
		SpawnWeapon1S();
		StartCoroutine(SpawnInRandomTeleportEnemySquad(3, "Enemy1"));
		SpawnWArtifact();
		PlaySoundWave();
		global.WaveNumberTextAlpha = 3;
		global.SlowMoDispenserCount += 2;
		global.EnergyDispenserCount += 4;
		DropPuzzleBox();
		

	}

	/// <summary>
	/// The usual wave shape: set the wave number, arm Reinforcement with a 6 s delay, play the wave
	/// sound, flash the wave number, start spawn coroutines, top up the dispenser counters and
	/// request loot drops. The coroutines run on their own timers, so this method returns at once.
	/// </summary>
	private void Wave2()
	{
		print("волна 2");
		global.WaveNumber = 2;
		// The flag and timer below feed Reinforcement, which clears the flag once the wave is down
		// to five or fewer enemies after 6 s.
		global.Reinforcement = true;
		global.StartWaveMinusTimer = 6;
		StartCoroutine(SpawnArrow(0, ArrowPoint1));
		SpawnWeapon1S();
		PlaySoundWave();
		global.WaveNumberTextAlpha = 3;
		StartCoroutine(SpawnInRandomTeleportEnemySquad( 1, "Enemy0"));
		StartCoroutine(SpawnInRandomTeleportEnemySquad( 5, "Enemy1"));
		global.SlowMoDispenserCount += 2;
		global.EnergyDispenserCount += 2;
		DropBox();
		DropPuzzleBox();
	}	
	
	private void Wave3()
	{
		print("волна 3");
		global.WaveNumber = 3;
		global.Reinforcement = true;
		global.StartWaveMinusTimer = 6;
		PlaySoundWave();
		global.WaveNumberTextAlpha = 3;
		StartCoroutine(SpawnInRandomTeleportEnemySquad( 3, "Enemy0"));
		StartCoroutine(SpawnInRandomTeleportEnemySquad( 10, "Enemy1"));
		global.SlowMoDispenserCount += 2;
		global.EnergyDispenserCount += 4;
		DropBox();
		DropPuzzleBox();
		DropBarrel();
		
		// Passing null lets ChoiceOfDoorToOpen pick the gate. The global cap inside SpawnEnemy2
		// may skip this spawn entirely.
		StartCoroutine(SpawnEnemy2(1, null));

	}
	
	private void Wave4()
	{
		print("волна 4");
		global.WaveNumber = 4;
		global.Reinforcement = true;
		global.StartWaveMinusTimer = 6;
		StartCoroutine(SpawnArrow(0, ArrowPoint1));
		SpawnWeapon2S();
		StartCoroutine( DropStandartAmmoCoroutine());
		PlaySoundWave();
		global.WaveNumberTextAlpha = 3;
		StartCoroutine(SpawnInRandomTeleportEnemySquad( 3, "Enemy0"));
		StartCoroutine(SpawnInRandomTeleportEnemySquad( 10, "Enemy1"));
		StartCoroutine(SpawnEnemy3(1, null));
		global.SlowMoDispenserCount += 2;
		global.EnergyDispenserCount += 4;
		DropBox();
		DropPuzzleBox();
		StartCoroutine(SpawnEnemy2(1, null));

	}	
	
	private void Wave5()
	{
		print("волна 5");
		global.WaveNumber = 5;
		global.Reinforcement = true;
		global.StartWaveMinusTimer = 6;
		// Two separate ammo coroutines give two drops 5 s from now, each from an independently
		// chosen dispenser.
		StartCoroutine( DropStandartAmmoCoroutine());
		StartCoroutine( DropStandartAmmoCoroutine());
		PlaySoundWave();
		global.WaveNumberTextAlpha = 3;
		StartCoroutine(SpawnEnemy4(1, null));
		// Five enemies leave EnemySpawnerPoint4 starting 2.05 s after this call, one every 0.5 s,
		// with the last at about 4.05 s.
		StartCoroutine(SpawnEnemy5(5, EnemySpawnerPoint4));
		global.SlowMoDispenserCount += 2;
		global.EnergyDispenserCount += 4;
		DropBox();
		DropPuzzleBox();
		DropBarrel();
		StartCoroutine(SpawnEnemy2(1, null));

	}
	
	private void Wave6()
	{
		print("волна 6");
		global.WaveNumber = 6;
		global.Reinforcement = true;
		global.StartWaveMinusTimer = 6;
		StartCoroutine(SpawnArrow(0, ArrowPoint1));
		SpawnWeapon3S();
		StartCoroutine( DropStandartAmmoCoroutine());
		StartCoroutine( DropStandartAmmoCoroutine());
		PlaySoundWave();
		global.WaveNumberTextAlpha = 3;
		StartCoroutine(SpawnInRandomTeleportEnemySquad( 2, "Enemy0"));
		StartCoroutine(SpawnInRandomTeleportEnemySquad( 4, "Enemy1"));
		StartCoroutine(SpawnEnemy4(2, null));
		StartCoroutine(SpawnEnemy8(1, EnemySpawnerPoint4));
		global.SlowMoDispenserCount += 2;
		global.EnergyDispenserCount += 4;
		DropBox();
		DropPuzzleBox();
		StartCoroutine(SpawnEnemy2(1, null));

	}
	
	private void Wave7()
	{
		print("волна 7");
		global.WaveNumber = 7;
		global.Reinforcement = true;
		global.StartWaveMinusTimer = 6;
		StartCoroutine( DropStandartAmmoCoroutine());
		StartCoroutine( DropStandartAmmoCoroutine());
		PlaySoundWave();
		global.WaveNumberTextAlpha = 3;
		// Thirty near-teleport enemies at 0.5 s spacing keep arriving for about 15 s after the
		// wave starts.
		StartCoroutine(SpawnInRandomTeleportEnemySquad( 30, "Enemy1"));
		StartCoroutine(SpawnEnemy3(4, null));
		StartCoroutine(SpawnEnemy7(1, null));
		global.SlowMoDispenserCount += 2;
		global.EnergyDispenserCount += 4;
		DropBox();
		DropPuzzleBox();
		DropBarrel();
		StartCoroutine(SpawnEnemy2(1, null));

	}
	
	private void Wave8()
	{
		print("волна 8");
		global.WaveNumber = 8;
		global.Reinforcement = true;
		global.StartWaveMinusTimer = 6;
		StartCoroutine(SpawnArrow(0, ArrowPoint1));
		SpawnWeapon4S();
		StartCoroutine( DropStandartAmmoCoroutine());
		StartCoroutine( DropStandartAmmoCoroutine());
		PlaySoundWave();
		global.WaveNumberTextAlpha = 3;
		SpawnWArtifact();
		StartCoroutine(SpawnInRandomTeleportEnemySquad( 4, "Enemy0"));
		StartCoroutine(SpawnEnemy4(4, null));
		StartCoroutine(SpawnEnemy5(10, EnemySpawnerPoint4));
		StartCoroutine(SpawnEnemy7(2, null));
		global.SlowMoDispenserCount += 2;
		global.EnergyDispenserCount += 4;
		DropBox();
		DropPuzzleBox();
		StartCoroutine(SpawnEnemy2(1, null));

	}
	
	private void Wave9()
	{
		print("волна 9");
		global.WaveNumber = 9;
		global.Reinforcement = true;
		global.StartWaveMinusTimer = 6;
		StartCoroutine( DropStandartAmmoCoroutine());
		StartCoroutine( DropStandartAmmoCoroutine());
		PlaySoundWave();
		global.WaveNumberTextAlpha = 3;
		StartCoroutine(SpawnInRandomTeleportEnemySquad( 10, "Enemy1"));
		StartCoroutine(SpawnEnemy4(2, null));
		StartCoroutine(SpawnEnemy5(4, EnemySpawnerPoint4));
		StartCoroutine(SpawnEnemy8(1, EnemySpawnerPoint4));
		StartCoroutine(SpawnEnemy11(1, null));
		global.SlowMoDispenserCount += 2;
		global.EnergyDispenserCount += 4;
		DropBox();
		DropPuzzleBox();
		DropBarrel();
		StartCoroutine(SpawnEnemy2(1, null));

	}
	
	/// <summary>
	/// Checkpoint wave. Besides its spawns, it gives the fixed loadout when the run was started
	/// here, shows the checkpoint notice the first time, and requests a save.
	/// </summary>
	private void Wave10()
	{
		print("волна 10");
		global.WaveNumber = 10;
		global.Reinforcement = true;
		global.StartWaveMinusTimer = 6;
		StartCoroutine(SpawnArrow(0, ArrowPoint1));
		SpawnWeapon5S();
		StartCoroutine( DropStandartAmmoCoroutine());
		StartCoroutine( DropStandartAmmoCoroutine());
		PlaySoundWave();
		global.WaveNumberTextAlpha = 3;
		StartCoroutine(SpawnEnemy7(6, null));
		// Two flying enemies from any teleports, whatever their distance, 0.5 s apart, each 2.5
		// units above its teleport.
		StartCoroutine(SpawnInRandomTeleportEnemySquadFar( 2, "Enemy16"));
		// The other start flags are cleared first, so only the one for this wave can still trigger
		// its loadout.
		global.Start30Wave = false;
		global.Start20Wave = false;
		global.Start31Wave = false;
		
		// True only when Start positioned the clip for this wave. The flag is cleared at once, so
		// the loadout is given once, and the cancel stops the Ach24 award for this run.
		if (global.Start10Wave)
		{
			global.Start10Wave = false;
			global.Achievement24Cancel = true;
			print("Дать все");
			global.BlackPanelFadeAlpha = 1.1f;
			global.Health = 4;
			global.Energy = 10;
			global.SlowMo = 10;
			
			global.Weapon1Dual = true;
			
			global.WeaponSelect = 1;
			global.Weapon1Available = true;
			global.Weapon2Available = true;
			global.Weapon3Available = true;
			global.Weapon4Available = true;
			global.Weapon5Available = false;
			global.Weapon6Available = false;
			global.Weapon7Available = false;
			global.Weapon8Available = false;
			global.Weapon9Available = false;
			global.Weapon10Available = false;
			
			global.AlphaWeaponSelect = 4;
			
			global.Weapon2Ammo = 200;
			global.Weapon3Ammo = 30;
			global.Weapon4Ammo = 36;
			global.Weapon5Ammo = 0;
			global.Weapon6Ammo = 0;
			global.Weapon7Ammo = 0;
			global.Weapon8Ammo = 0;
			global.Weapon9Ammo = 0;
			global.Weapon10Ammo = 0;
			global.SlowMoDispenserCount = 20;
			global.HealthDispenserCount = 20;
			global.EnergyDispenserCount = 10;
			
			global.BarrelInHand = false;
			global.BarrelDrop = true;
			
		}
		
		global.SlowMoDispenserCount += 2;
		global.EnergyDispenserCount += 4;
		DropBox();
		DropPuzzleBox();
		DropBarrel();

		StartCoroutine(SpawnEnemy2(1, null));
		
		// The checkpoint notice shows only on the first visit, because the visited flag is set
		// right after and is not cleared in this class.
		if (!global.Wave10Visited)
		{
			global.CheckpointTextAlpha = 7;
		}
		
		global.Wave10Visited = true;
		// Requests a save by raising the shared flag. The save is done elsewhere and runs on every
		// visit, not only the first.
		global.SetSave = true;
	}
	
	private void Wave11()
	{
		print("волна 11");
		global.WaveNumber = 11;
		global.Reinforcement = true;
		global.StartWaveMinusTimer = 6;
		StartCoroutine( DropStandartAmmoCoroutine());
		StartCoroutine( DropStandartAmmoCoroutine());
		PlaySoundWave();
		global.WaveNumberTextAlpha = 3;
		StartCoroutine(SpawnInRandomTeleportEnemySquad( 6, "Enemy1"));
		StartCoroutine(SpawnEnemy3(8, null));
		StartCoroutine(SpawnEnemy4(2, null));
		StartCoroutine(SpawnEnemy5(2, EnemySpawnerPoint4));
		global.SlowMoDispenserCount += 2;
		global.EnergyDispenserCount += 4;
		DropBox();
		DropPuzzleBox();
		DropBarrel();
		StartCoroutine(SpawnEnemy2(1, null));

	}
	
	private void Wave12()
	{
		print("волна 12");
		global.WaveNumber = 12;
		global.Reinforcement = true;
		global.StartWaveMinusTimer = 6;
		StartCoroutine(SpawnArrow(0, ArrowPoint1));
		SpawnWeapon6S();
		StartCoroutine( DropStandartAmmoCoroutine());
		StartCoroutine( DropStandartAmmoCoroutine());
		PlaySoundWave();
		global.WaveNumberTextAlpha = 3;
		SpawnWArtifact();
		StartCoroutine(SpawnInRandomTeleportEnemySquad( 10, "Enemy0"));
		StartCoroutine(SpawnEnemy7(6, null));
		// The Enemy9 spawn goes straight to the object found as EnemySpawnerPoint5MotherShip.
		StartCoroutine(SpawnEnemy9(1, EnemySpawnerPoint5));
		StartCoroutine(SpawnEnemy10(1, null));
		global.SlowMoDispenserCount += 2;
		global.EnergyDispenserCount += 4;
		DropBox();
		DropPuzzleBox();
		StartCoroutine(SpawnEnemy2(1, null));

	}
	
	private void Wave13()
	{
		print("волна 13");
		global.WaveNumber = 13;
		global.Reinforcement = true;
		global.StartWaveMinusTimer = 6;
		StartCoroutine( DropStandartAmmoCoroutine());
		StartCoroutine( DropStandartAmmoCoroutine());
		PlaySoundWave();
		global.WaveNumberTextAlpha = 3;
		StartCoroutine(SpawnInRandomTeleportEnemySquad( 20, "Enemy1"));
		StartCoroutine(SpawnEnemy4(2, null));
		StartCoroutine(SpawnEnemy5(2, EnemySpawnerPoint4));
		global.SlowMoDispenserCount += 2;
		global.EnergyDispenserCount += 4;
		DropBox();
		DropPuzzleBox();
		DropBarrel();
		StartCoroutine(SpawnEnemy2(1, null));

	}
	
	private void Wave14()
	{
		print("волна 14");
		global.WaveNumber = 14;
		global.Reinforcement = true;
		global.StartWaveMinusTimer = 6;
		StartCoroutine(SpawnArrow(0, ArrowPoint1));
		SpawnWeapon7S();
		StartCoroutine(DropStandartAmmoCoroutine());
		StartCoroutine( DropStandartAmmoCoroutine());
		PlaySoundWave();
		global.WaveNumberTextAlpha = 3;
		StartCoroutine(SpawnEnemy5(20, EnemySpawnerPoint4));
		StartCoroutine(SpawnEnemy6(1, null));
		StartCoroutine(SpawnEnemy7(10, null));
		StartCoroutine(SpawnEnemy8(2, EnemySpawnerPoint4));
		global.SlowMoDispenserCount += 2;
		global.EnergyDispenserCount += 4;
		DropBox();
		DropPuzzleBox();
		StartCoroutine(SpawnEnemy2(1, null));

	}
	
	private void Wave15()
	{
		print("волна 15");
		global.WaveNumber = 15;
		global.Reinforcement = true;
		global.StartWaveMinusTimer = 6;
		StartCoroutine( DropStandartAmmoCoroutine());
		StartCoroutine( DropStandartAmmoCoroutine());
		PlaySoundWave();
		global.WaveNumberTextAlpha = 3;
		StartCoroutine(SpawnInRandomTeleportEnemySquad( 10, "Enemy0"));
		StartCoroutine(SpawnInRandomTeleportEnemySquad( 10, "Enemy1"));
		StartCoroutine(SpawnEnemy10(3, null));
		StartCoroutine(SpawnEnemy11(2, null));
		global.SlowMoDispenserCount += 2;
		global.EnergyDispenserCount += 4;
		DropBox();
		DropPuzzleBox();
		DropBarrel();
		StartCoroutine(SpawnEnemy2(1, null));

	}
	
	private void Wave16()
	{
		print("волна 16");
		global.WaveNumber = 16;
		global.Reinforcement = true;
		global.StartWaveMinusTimer = 6;
		StartCoroutine(SpawnArrow(0, ArrowPoint1));
		SpawnWeapon8S();
		StartCoroutine( DropStandartAmmoCoroutine());
		StartCoroutine(DropStandartAmmoCoroutine());
		PlaySoundWave();
		global.WaveNumberTextAlpha = 3;
		SpawnWArtifact();
		StartCoroutine(SpawnEnemy3(2, null));
		StartCoroutine(SpawnEnemy7(2, null));
		StartCoroutine(SpawnEnemy9(2, EnemySpawnerPoint5));
		global.SlowMoDispenserCount += 2;
		global.EnergyDispenserCount += 4;
		DropBox();
		DropPuzzleBox();
		StartCoroutine(SpawnEnemy2(1, null));

	}
	
	private void Wave17()
	{
		print("волна 17");
		global.WaveNumber = 17;
		global.Reinforcement = true;
		global.StartWaveMinusTimer = 6;
		StartCoroutine( DropStandartAmmoCoroutine());
		StartCoroutine( DropStandartAmmoCoroutine());
		StartCoroutine( DropStandartAmmoCoroutine());
		PlaySoundWave();
		global.WaveNumberTextAlpha = 3;
		StartCoroutine(SpawnInRandomTeleportEnemySquad( 4, "Enemy0"));
		StartCoroutine(SpawnInRandomTeleportEnemySquad( 8, "Enemy1"));
		StartCoroutine(SpawnEnemy4(4, null));
		StartCoroutine(SpawnEnemy10(1, null));
		StartCoroutine(SpawnEnemy11(4, null));
		global.SlowMoDispenserCount += 2;
		global.EnergyDispenserCount += 4;
		DropBox();
		DropPuzzleBox();
		DropBarrel();
		StartCoroutine(SpawnEnemy2(1, null));

	}
	
	private void Wave18()
	{
		print("волна 18");
		global.WaveNumber = 18;
		global.Reinforcement = true;
		global.StartWaveMinusTimer = 6;
		StartCoroutine(SpawnArrow(0, ArrowPoint1));
		SpawnWeapon9S();
		StartCoroutine( DropStandartAmmoCoroutine());
		StartCoroutine(DropStandartAmmoCoroutine());
		StartCoroutine(DropStandartAmmoCoroutine());
		PlaySoundWave();
		global.WaveNumberTextAlpha = 3;
		StartCoroutine(SpawnEnemy5(10, EnemySpawnerPoint4));
		StartCoroutine(SpawnEnemy6(2, null));
		StartCoroutine(SpawnEnemy7(2, null));
		StartCoroutine(SpawnEnemy8(4, EnemySpawnerPoint4));
		global.SlowMoDispenserCount += 2;
		global.EnergyDispenserCount += 4;
		DropBox();
		DropPuzzleBox();
		StartCoroutine(SpawnEnemy2(1, null));

	}
	
	private void Wave19()
	{
		print("волна 19");
		global.WaveNumber = 19;
		global.Reinforcement = true;
		global.StartWaveMinusTimer = 6;
		StartCoroutine(DropStandartAmmoCoroutine());
		StartCoroutine(DropStandartAmmoCoroutine());
		StartCoroutine(DropStandartAmmoCoroutine());
		PlaySoundWave();
		global.WaveNumberTextAlpha = 3;
		
		// Wave 19 is the only wave that starts the boss pillar, if the scene has one.
		BossPillarStart();
		StartCoroutine(SpawnInRandomTeleportEnemySquad( 10, "Enemy1"));
		StartCoroutine(SpawnEnemy4(4, null));
		StartCoroutine(SpawnEnemy5(4, EnemySpawnerPoint4));
		StartCoroutine(SpawnEnemy10(2, null));
		global.SlowMoDispenserCount += 2;
		global.EnergyDispenserCount += 4;
		DropBox();
		DropPuzzleBox();
		DropBarrel();
		StartCoroutine(SpawnEnemy2(1, null));

	}
	
	/// <summary>
	/// Checkpoint wave for the middle section. Its loadout also turns on weapons 5 to 9 with ammo,
	/// but not weapon 10.
	/// </summary>
	private void Wave20()
	{
		print("волна 20");
		global.WaveNumber = 20;
		global.StartWaveMinusTimer = 6;
		StartCoroutine(DropStandartAmmoCoroutine());
		StartCoroutine(DropStandartAmmoCoroutine());
		StartCoroutine(DropStandartAmmoCoroutine());
		PlaySoundWave();
		global.WaveNumberTextAlpha = 3;
		SpawnWArtifact();
		StartCoroutine(SpawnInRandomTeleportEnemySquad( 4, "Enemy0"));
		StartCoroutine(SpawnInRandomTeleportEnemySquad( 4, "Enemy1"));
		StartCoroutine(SpawnEnemy3(4, null));
		StartCoroutine(SpawnEnemy5(2, EnemySpawnerPoint4));
		StartCoroutine(SpawnEnemy6(2, null));
		StartCoroutine(SpawnEnemy9(1, EnemySpawnerPoint5));
		
		global.Start10Wave = false;
		global.Start30Wave = false;
		global.Start31Wave = false;
		if (global.Start20Wave)
		{
			global.Start20Wave = false;
			global.Achievement24Cancel = true;
			print("Дать все");
			global.BlackPanelFadeAlpha = 1.1f;
			global.Health = 6;
			global.Energy = 10;
			global.SlowMo = 10;
			
			global.Weapon1Dual = true;
			
			global.WeaponSelect = 1;
			global.Weapon1Available = true;
			global.Weapon2Available = true;
			global.Weapon3Available = true;
			global.Weapon4Available = true;
			global.Weapon5Available = true;
			global.Weapon6Available = true;
			global.Weapon7Available = true;
			global.Weapon8Available = true;
			global.Weapon9Available = true;
			global.Weapon10Available = false;
			
			global.AlphaWeaponSelect = 4;
			
			global.Weapon2Ammo = 100;
			global.Weapon3Ammo = 30;
			global.Weapon4Ammo = 40;
			global.Weapon5Ammo = 50;
			global.Weapon6Ammo = 100;
			global.Weapon7Ammo = 80;
			global.Weapon8Ammo = 40;
			global.Weapon9Ammo = 50;
			global.Weapon10Ammo = 0;
			global.SlowMoDispenserCount = 20;
			global.HealthDispenserCount = 20;
			global.EnergyDispenserCount = 10;
			
		}
		global.SlowMoDispenserCount += 2;
		global.EnergyDispenserCount += 4;
		DropBox();
		DropPuzzleBox();
		
		// These barrel flags are reset every time this wave runs, not only when it is the starting
		// wave.
		global.BarrelInHand = false;
		global.BarrelDrop = true;

		StartCoroutine(SpawnEnemy2(1, null));
		
		if (!global.Wave20Visited)
		{
			global.CheckpointTextAlpha = 7;
		}
		
		global.Wave20Visited = true;
		global.SetSave = true;
	}
	
	private void Wave21()
	{
		print("волна 21");
		global.WaveNumber = 21;
		global.Reinforcement = true;
		global.StartWaveMinusTimer = 6;
		SpawnWeapon10S();
		StartCoroutine( DropStandartAmmoCoroutine());
		StartCoroutine(DropStandartAmmoCoroutine());
		StartCoroutine(DropStandartAmmoCoroutine());
		PlaySoundWave();
		global.WaveNumberTextAlpha = 3;
		StartCoroutine(SpawnInRandomTeleportEnemySquad( 4, "Enemy0"));
		StartCoroutine(SpawnInRandomTeleportEnemySquad( 10, "Enemy1"));
		StartCoroutine(SpawnEnemy3(5, null));
		StartCoroutine(SpawnEnemy4(5, null));
		StartCoroutine(SpawnEnemy5(5, EnemySpawnerPoint4));
		StartCoroutine(SpawnEnemy7(5, null));
		StartCoroutine(SpawnEnemy10(1, null));
		StartCoroutine(SpawnEnemy11(2, null));
		global.SlowMoDispenserCount += 2;
		global.EnergyDispenserCount += 4;
		DropBox();
		DropPuzzleBox();
		DropBarrel();
		StartCoroutine(SpawnEnemy2(1, null));
		

	}
	
	private void Wave22()
	{
		print("волна 22");
		global.WaveNumber = 22;
		global.Reinforcement = true;
		global.StartWaveMinusTimer = 6;
		StartCoroutine(DropStandartAmmoCoroutine());
		StartCoroutine( DropStandartAmmoCoroutine());
		StartCoroutine( DropStandartAmmoCoroutine());
		PlaySoundWave();
		global.WaveNumberTextAlpha = 3;
		StartCoroutine(SpawnEnemy5(40, EnemySpawnerPoint4));
		StartCoroutine(SpawnEnemy3(5, null));
		global.SlowMoDispenserCount += 2;
		global.EnergyDispenserCount += 4;
		DropBox();
		DropPuzzleBox();
		StartCoroutine(SpawnEnemy2(1, null));

	}
	
	private void Wave23()
	{
		print("волна 23");
		global.WaveNumber = 23;
		global.Reinforcement = true;
		global.StartWaveMinusTimer = 6;
		StartCoroutine(DropStandartAmmoCoroutine());
		StartCoroutine(DropStandartAmmoCoroutine());
		StartCoroutine(DropStandartAmmoCoroutine());
		PlaySoundWave();
		global.WaveNumberTextAlpha = 3;
		StartCoroutine(SpawnEnemy3(20, null));
		StartCoroutine(SpawnEnemy4(2, null));
		StartCoroutine(SpawnEnemy6(2, null));
		StartCoroutine(SpawnEnemy7(10, null));
		StartCoroutine(SpawnEnemy10(1, null));
		global.SlowMoDispenserCount += 2;
		global.EnergyDispenserCount += 4;
		DropBox();
		DropPuzzleBox();
		DropBarrel();
		StartCoroutine(SpawnEnemy2(1, null));

	}
	
	private void Wave24()
	{
		print("волна 24");
		global.WaveNumber = 24;
		global.Reinforcement = true;
		global.StartWaveMinusTimer = 6;
		StartCoroutine(DropStandartAmmoCoroutine());
		StartCoroutine(DropStandartAmmoCoroutine());
		StartCoroutine(DropStandartAmmoCoroutine());
		StartCoroutine(DropStandartAmmoCoroutine());
		PlaySoundWave();
		global.WaveNumberTextAlpha = 3;
		SpawnWArtifact();
		StartCoroutine(SpawnInRandomTeleportEnemySquad( 10, "Enemy1"));
		StartCoroutine(SpawnEnemy4(2, null));
		StartCoroutine(SpawnEnemy5(2, EnemySpawnerPoint4));
		StartCoroutine(SpawnEnemy11(10, null));
		global.SlowMoDispenserCount += 2;
		global.EnergyDispenserCount += 4;
		DropBox();
		DropPuzzleBox();
		StartCoroutine(SpawnEnemy2(1, null));

	}
	
	private void Wave25()
	{
		print("волна 25");
		global.WaveNumber = 25;
		global.Reinforcement = true;
		global.StartWaveMinusTimer = 6;
		StartCoroutine(DropStandartAmmoCoroutine());
		StartCoroutine( DropStandartAmmoCoroutine());
		StartCoroutine( DropStandartAmmoCoroutine());
		StartCoroutine( DropStandartAmmoCoroutine());
		PlaySoundWave();
		global.WaveNumberTextAlpha = 3;
		StartCoroutine(SpawnInRandomTeleportEnemySquad( 10, "Enemy0"));
		StartCoroutine(SpawnInRandomTeleportEnemySquad( 16, "Enemy1"));
		StartCoroutine(SpawnEnemy3(8, null));
		StartCoroutine(SpawnEnemy6(4, null));
		StartCoroutine(SpawnEnemy8(2, EnemySpawnerPoint4));
		StartCoroutine(SpawnEnemy9(1, EnemySpawnerPoint5));
		global.SlowMoDispenserCount += 2;
		global.EnergyDispenserCount += 4;
		DropBox();
		DropPuzzleBox();
		DropBarrel();
		StartCoroutine(SpawnEnemy2(1, null));

	}
	
	private void Wave26()
	{
		print("волна 26");
		global.WaveNumber = 26;
		global.Reinforcement = true;
		global.StartWaveMinusTimer = 6;
		StartCoroutine(DropStandartAmmoCoroutine());
		StartCoroutine(DropStandartAmmoCoroutine());
		StartCoroutine(DropStandartAmmoCoroutine());
		StartCoroutine(DropStandartAmmoCoroutine());
		PlaySoundWave();
		global.WaveNumberTextAlpha = 3;
		StartCoroutine(SpawnInRandomTeleportEnemySquad( 4, "Enemy0"));
		StartCoroutine(SpawnInRandomTeleportEnemySquad( 8, "Enemy1"));
		StartCoroutine(SpawnEnemy3(4, null));
		StartCoroutine(SpawnEnemy4(12, null));
		StartCoroutine(SpawnEnemy10(1, null));
		global.SlowMoDispenserCount += 2;
		global.EnergyDispenserCount += 4;
		DropBox();
		DropPuzzleBox();
		StartCoroutine(SpawnEnemy2(1, null));

	}
	
	private void Wave27()
	{
		print("волна 27");
		global.WaveNumber = 27;
		global.Reinforcement = true;
		global.StartWaveMinusTimer = 6;
		StartCoroutine(DropStandartAmmoCoroutine());
		StartCoroutine( DropStandartAmmoCoroutine());
		StartCoroutine( DropStandartAmmoCoroutine());
		StartCoroutine( DropStandartAmmoCoroutine());
		PlaySoundWave();
		global.WaveNumberTextAlpha = 3;
		StartCoroutine(SpawnEnemy3(8, null));
		StartCoroutine(SpawnEnemy5(10, EnemySpawnerPoint4));
		StartCoroutine(SpawnEnemy6(2, null));
		StartCoroutine(SpawnEnemy7(4, null));
		StartCoroutine(SpawnEnemy8(2, EnemySpawnerPoint4));
		StartCoroutine(SpawnEnemy10(2, null));
		StartCoroutine(SpawnEnemy11(2, null));
		global.SlowMoDispenserCount += 2;
		global.EnergyDispenserCount += 4;
		DropBox();
		DropPuzzleBox();
		DropBarrel();
		StartCoroutine(SpawnEnemy2(1, null));

	}
	
	private void Wave28()
	{
		print("волна 28");
		global.WaveNumber = 28;
		global.Reinforcement = true;
		global.StartWaveMinusTimer = 6;
		StartCoroutine(DropStandartAmmoCoroutine());
		StartCoroutine( DropStandartAmmoCoroutine());
		StartCoroutine( DropStandartAmmoCoroutine());
		StartCoroutine( DropStandartAmmoCoroutine());
		StartCoroutine( DropStandartAmmoCoroutine());
		PlaySoundWave();
		global.WaveNumberTextAlpha = 3;
		SpawnWArtifact();
		StartCoroutine(SpawnInRandomTeleportEnemySquad( 10, "Enemy0"));
		StartCoroutine(SpawnInRandomTeleportEnemySquad( 10, "Enemy1"));
		StartCoroutine(SpawnEnemy3(8, null));
		StartCoroutine(SpawnEnemy5(2, EnemySpawnerPoint4));
		StartCoroutine(SpawnEnemy7(2, null));
		StartCoroutine(SpawnEnemy9(2, EnemySpawnerPoint5));
		StartCoroutine(SpawnEnemy11(1, null));
		global.SlowMoDispenserCount += 2;
		global.EnergyDispenserCount += 4;
		DropBox();
		DropPuzzleBox();
		StartCoroutine(SpawnEnemy2(1, null));

	}
	
	private void Wave29()
	{
		print("волна 29");
		global.WaveNumber = 29;
		global.Reinforcement = true;
		StartCoroutine(DropStandartAmmoCoroutine());
		StartCoroutine( DropStandartAmmoCoroutine());
		StartCoroutine( DropStandartAmmoCoroutine());
		StartCoroutine( DropStandartAmmoCoroutine());
		StartCoroutine( DropStandartAmmoCoroutine());
		PlaySoundWave();
		global.WaveNumberTextAlpha = 3;
		StartCoroutine(SpawnInRandomTeleportEnemySquad( 5, "Enemy0"));
		StartCoroutine(SpawnInRandomTeleportEnemySquad( 20, "Enemy1"));
		StartCoroutine(SpawnEnemy3(8, null));
		StartCoroutine(SpawnEnemy4(2, null));
		StartCoroutine(SpawnEnemy6(2, null));
		StartCoroutine(SpawnEnemy7(2, null));
		StartCoroutine(SpawnEnemy8(2, EnemySpawnerPoint4));
		StartCoroutine(SpawnEnemy11(4, null));
		global.SlowMoDispenserCount += 2;
		global.EnergyDispenserCount += 4;
		DropBox();
		DropPuzzleBox();
		DropBarrel();
		StartCoroutine(SpawnEnemy2(1, null));

	}
	
	/// <summary>
	/// Last fighting wave and checkpoint: a full spawn mix plus the three final bosses. Its
	/// starting-wave loadout turns on all ten weapons.
	/// </summary>
	private void Wave30()
	{
		print("волна 30");
		global.WaveNumber = 30;
		global.Reinforcement = true;
		StartCoroutine(DropStandartAmmoCoroutine());
		StartCoroutine(DropStandartAmmoCoroutine());
		StartCoroutine(DropStandartAmmoCoroutine());
		StartCoroutine(DropStandartAmmoCoroutine());
		StartCoroutine(DropStandartAmmoCoroutine());
		PlaySoundWave();
		global.WaveNumberTextAlpha = 3;
		StartCoroutine(SpawnInRandomTeleportEnemySquad( 1, "Enemy0"));
		StartCoroutine(SpawnInRandomTeleportEnemySquad( 20, "Enemy1"));
		StartCoroutine(SpawnEnemy3(5, null));
		StartCoroutine(SpawnEnemy4(6, null));
		StartCoroutine(SpawnEnemy5(5, EnemySpawnerPoint4));
		StartCoroutine(SpawnEnemy6(1, null));
		StartCoroutine(SpawnEnemy7(3, null));
		StartCoroutine(SpawnEnemy8(2, EnemySpawnerPoint4));
		StartCoroutine(SpawnEnemy10(1, null));
		StartCoroutine(SpawnEnemy11(4, null));
		global.Start10Wave = false;
		global.Start20Wave = false;
		global.Start31Wave = false;
		if (global.Start30Wave)
		{
			global.Start30Wave = false;
			global.Achievement24Cancel = true;
			print("Дать все");
			global.BlackPanelFadeAlpha = 1.1f;
			global.Health = 10;
			global.Energy = 40;
			global.SlowMo = 20;
			
			global.Weapon1Dual = true;
			global.WeaponSelect = 1;
			global.Weapon1Available = true;
			global.Weapon2Available = true;
			global.Weapon3Available = true;
			global.Weapon4Available = true;
			global.Weapon5Available = true;
			global.Weapon6Available = true;
			global.Weapon7Available = true;
			global.Weapon8Available = true;
			global.Weapon9Available = true;
			global.Weapon10Available = true;
			
			global.AlphaWeaponSelect = 4;
			
			global.Weapon2Ammo = 200;
			global.Weapon3Ammo = 30;
			global.Weapon4Ammo = 40;
			global.Weapon5Ammo = 50;
			global.Weapon6Ammo = 200;
			global.Weapon7Ammo = 80;
			global.Weapon8Ammo = 40;
			global.Weapon9Ammo = 50;
			global.Weapon10Ammo = 5;
			global.SlowMoDispenserCount = 20;
			global.HealthDispenserCount = 20;
			global.EnergyDispenserCount = 10;
	
			global.BarrelInHand = false;
			global.BarrelDrop = true;
		}

		// Shows the boss-fight notice at once. The bosses arrive 4 s, 14 s and 24 s later through
		// SpawnFinalBosses.
		global.BossFightTextAlpha = 3;
		StartCoroutine(SpawnFinalBosses());

		global.SlowMoDispenserCount += 2;
		global.EnergyDispenserCount += 4;
		DropBox();
		DropPuzzleBox();
		DropBarrel();


		if (!global.Wave30Visited)
		{
			global.CheckpointTextAlpha = 7;
		}
		
		global.Wave30Visited = true;
		global.SetSave = true;
	}
	
	/// <summary>
	/// The victory wave opens the four doors, spawns the goblet and one Enemy2, plays its own
	/// sound, and awards Ach24 when no checkpoint start cancelled it.
	/// </summary>
	private void Wave31()
	{
		global.Start10Wave = false;
		global.Start20Wave = false;
		global.Start30Wave = false;
		
		if (global.Start31Wave)
		{
			global.Start31Wave = false;
			global.Achievement24Cancel = true;
			print("Дать все в финале");
			global.BlackPanelFadeAlpha = 1.1f;
			global.Health = 8;
			global.Energy = 300;
			global.SlowMo = 10;
			
			global.Weapon1Dual = false;
			// The final-wave start loadout removes every weapon and sets WeaponSelect to 0, but it
			// still sets the ammo counts for later pickups.
			global.WeaponSelect = 0;
			global.Weapon1Available = false;
			global.Weapon2Available = false;
			global.Weapon3Available = false;
			global.Weapon4Available = false;
			global.Weapon5Available = false;
			global.Weapon6Available = false;
			global.Weapon7Available = false;
			global.Weapon8Available = false;
			global.Weapon9Available = false;
			global.Weapon10Available = false;
			
			global.AlphaWeaponSelect = 4;
			
			global.Weapon2Ammo = 400;
			global.Weapon3Ammo = 43;
			global.Weapon4Ammo = 65;
			global.Weapon5Ammo = 100;
			global.Weapon6Ammo = 680;
			global.Weapon7Ammo = 130;
			global.Weapon8Ammo = 60;
			global.Weapon9Ammo = 200;
			global.Weapon10Ammo = 5;
			global.SlowMoDispenserCount = 20;
			global.HealthDispenserCount = 20;
			global.EnergyDispenserCount = 10;
	
			global.BarrelInHand = false;
			global.BarrelDrop = true;
			
		}
		// These alphas are 5 instead of the usual 3, so the wave and victory notices stay visible
		// longer, assuming the fade code lowers them at the same rate.
		global.WaveNumberTextAlpha = 5;
		global.VictoryTextAlpha = 5;
		print("волна 31");
		global.WaveNumber = 31;
		PlaySoundWave31();
		StartCoroutine(SpawnGobletCoroutine());
		// DoorOpen is sent without DontRequireReceiver, and Door46 to Door49 come from name
		// lookups in Start, so each door must exist and handle the message.
		Door46.SendMessage("DoorOpen");
		Door47.SendMessage("DoorOpen");
		Door48.SendMessage("DoorOpen");
		Door49.SendMessage("DoorOpen");
		// This Enemy2 comes through a teleport at any distance. It goes around the MaxCountEnemy2
		// cap, which only SpawnEnemy2 checks.
		SpawnEnemyInRandomTeleport("Enemy2", false);
		
		if (!global.Wave31Visited)
		{
			global.CheckpointTextAlpha = 7;
		}

		// Ach24 is granted only when Achievement24Cancel is still false, meaning the run began at
		// Wave1 and no checkpoint loadout ran since.
		if (!global.Achievement24Cancel)
		{
			global.Ach24 = true;
		}
		
		global.Wave31Visited = true;
		global.SetSave = true;
	}

	#endregion

	#region LOGIC

	
	/// <summary>
	/// Resolves a spawn point and opens its gate. A null point becomes EnemySpawnerPoint1, 2 or 3
	/// with equal odds, and points 1 to 3 open EnemyGateway1 to 3. Any other point, such as point
	/// 4, is returned unchanged with no gate opened.
	/// </summary>
	public GameObject ChoiceOfDoorToOpen(GameObject SpawnerPoint)
	{
		if (SpawnerPoint == null)
		{
			// The integer range (1, 4) gives 1, 2 or 3, so each of the three gates is equally
			// likely.
			int rnd = Random.Range(1, 4);
			if (rnd == 1)
			{
				SpawnerPoint = EnemySpawnerPoint1;
			}

			if (rnd == 2)
			{
				OpenGate2();
				SpawnerPoint = EnemySpawnerPoint2;
			}

			if (rnd == 3)
			{
				OpenGate3();
				SpawnerPoint = EnemySpawnerPoint3;
			}
		}

		// These checks run for every point, whether it was given by the caller or chosen just
		// above, so a given point 1 to 3 also opens its gate.
		if (SpawnerPoint == EnemySpawnerPoint1)
		{
			OpenGate1();
		}
		if (SpawnerPoint == EnemySpawnerPoint2)
		{
			OpenGate2();
		}
		if (SpawnerPoint == EnemySpawnerPoint3)
		{
			OpenGate3();
		}
		
		return SpawnerPoint;
	}

	/// <summary>
	/// Runs every frame, so a change to the shared volume takes effect at once. While
	/// NoSoundOnStart is still positive, the source is muted.
	/// </summary>
	public void SetSoundVolume()
	{
		if (global.NoSoundOnStart <= 0)
		{
			// The shared volume is scaled by 0.05. For example, a GeneralVolume of 10 gives 0.5,
			// and 20 gives 1.0.
			audioS.volume = global.GeneralVolume * 0.05f;
		}
		else
		{
			audioS.volume = 0;
		}
	}
	
	/// <summary>
	/// Plays through the same AudioSource as the wave sounds, so it overlaps rather than interrupts
	/// them.
	/// </summary>
	private void PlaySoundVictory()
	{
		audioS.PlayOneShot(VictorySound);
	}
	
	private void PlaySoundWave()
	{
		audioS.PlayOneShot(WaveSound);
	}
	
	private void PlaySoundWave31()
	{
		audioS.PlayOneShot(Wave31Sound);
	}
	#endregion
	
}

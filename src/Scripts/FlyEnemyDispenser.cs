/*
 * Drives an animated dispenser tube and a scripted loot burst. Every 1.5 s Update samples a 6-unit
 * sphere at a named scene point. Any metal object, player, enemy or barrel there keeps the tube
 * open; otherwise the tube cross-fades to closed. Flying enemies found inside get a short
 * gravity-off timer. When global.DropGoblet is raised, Update clears the flag and starts
 * SpawnGobletFast, a timed chain of explosions, a box, goblets and a door-open message. Audio
 * pitch and volume follow the global time scales and volume settings every frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FlyEnemyDispenser : MonoBehaviour
{
	public Animation _Animation;
	public AudioSource audioS;
	public AudioClip DispenserOpenSound;
	public AudioClip DispenserOpenStartSound;
	public AudioClip DispenserCloseSound;
	public AudioClip DispenserCloseClapSound;
	private float OverlapSphereRateOnTube;
	private bool TubeClear;
	public GameObject FlyEnemyDispenserOverlapSpherePoint;

	public GameObject GobletPrefab;
	public GameObject ExplosionPrefab;
	public GameObject BoxPrefab;
	public GameObject PuzzleBoxPrefab;
	public GameObject ArtifactPrefab;
	public GameObject Weapon1Prefab;
	public GameObject Weapon2Prefab;
	public GameObject Weapon3Prefab;
	public GameObject Weapon4Prefab;
	public GameObject Weapon5Prefab;
	public GameObject Weapon6Prefab;
	public GameObject Weapon7Prefab;
	public GameObject Weapon8Prefab;
	public GameObject Weapon9Prefab;
	public GameObject Weapon10Prefab;
	public GameObject Ammo1Prefab;
	public GameObject Ammo2Prefab;
	public GameObject Ammo3Prefab;
	public GameObject Ammo4Prefab;
	public GameObject Ammo5Prefab;
	public GameObject Ammo6Prefab;
	public GameObject Ammo7Prefab;
	public GameObject Ammo8Prefab;
	public GameObject Ammo9Prefab;

	public GameObject LatticeMiniBasement;
	public GameObject LootCreatingPoint4;
	public GameObject LootCreatingPoint6;
	public GameObject DispenserBonusCreatePoint;
	public GameObject LootCreatingPoint1;
	public GameObject LootCreatingPoint2;
	public GameObject LootCreatingPoint9;
	public GameObject LootCreatingPoint8;
	public GameObject LootCreatingPoint3;
	/// <summary>
	/// Finds the sample point, the lattice and the loot points by name, replacing any inspector
	/// values. The goblet sequence needs all of them to exist in the scene. Both tube clips play at
	/// half speed.
	/// </summary>
	void Start ()
	{
		FlyEnemyDispenserOverlapSpherePoint = GameObject.Find("FlyEnemyDispenserOverlapSpherePoint");
		LatticeMiniBasement = GameObject.Find("LatticeMiniBasement");
		_Animation["close"].speed = 0.5f;
		_Animation["open"].speed = 0.5f;
		LootCreatingPoint4 = GameObject.Find("LootCreatingPoint4");
		LootCreatingPoint6 = GameObject.Find("LootCreatingPoint6");
		DispenserBonusCreatePoint = GameObject.Find("DispenserBonusCreatePoint");
		LootCreatingPoint1 = GameObject.Find("LootCreatingPoint1");
		LootCreatingPoint2 = GameObject.Find("LootCreatingPoint2");
		LootCreatingPoint9 = GameObject.Find("LootCreatingPoint9");
		LootCreatingPoint8 = GameObject.Find("LootCreatingPoint8");
		LootCreatingPoint3 = GameObject.Find("LootCreatingPoint3");
	}

	/// <summary>
	/// The first 6.6 s bring camera jolts, 11 explosions within 4 units of the dispenser and one
	/// box. Next come 90 goblets, then 11 explosions around the lattice with DoorOpen sent after
	/// the sixth, then three rounds over seven loot points. Each call runs on its own, so a second
	/// DropGoblet during a run starts an overlapping sequence.
	/// </summary>
	IEnumerator SpawnGobletFast()
	{
		global.CameraJoltingForce = 1;
		yield return new WaitForSeconds(0.5f);
		global.CameraJoltingForce = 1;
		Instantiate (ExplosionPrefab, transform.position + Random.insideUnitSphere * 4f, transform.rotation);
		yield return new WaitForSeconds(0.5f);
		global.CameraJoltingForce = 1;
		Instantiate (ExplosionPrefab, transform.position + Random.insideUnitSphere * 4f, transform.rotation);
		yield return new WaitForSeconds(0.25f);
		global.CameraJoltingForce = 1;
		Instantiate (ExplosionPrefab, transform.position + Random.insideUnitSphere * 4f, transform.rotation);
		yield return new WaitForSeconds(0.5f);
		Instantiate (ExplosionPrefab, transform.position + Random.insideUnitSphere * 4f, transform.rotation);
		yield return new WaitForSeconds(0.25f);
		Instantiate (ExplosionPrefab, transform.position + Random.insideUnitSphere * 4f, transform.rotation);
		yield return new WaitForSeconds(0.25f);
		Instantiate (ExplosionPrefab, transform.position + Random.insideUnitSphere * 4f, transform.rotation);
		yield return new WaitForSeconds(1.5f);
		Instantiate (ExplosionPrefab, transform.position + Random.insideUnitSphere * 4f, transform.rotation);
		yield return new WaitForSeconds(0.05f);
		Instantiate (ExplosionPrefab, transform.position + Random.insideUnitSphere * 4f, transform.rotation);
		yield return new WaitForSeconds(0.05f);
		Instantiate (ExplosionPrefab, transform.position + Random.insideUnitSphere * 4f, transform.rotation);
		Instantiate (ExplosionPrefab, transform.position + Random.insideUnitSphere * 4f, transform.rotation);
		yield return new WaitForSeconds(0.5f);
		Instantiate (ExplosionPrefab, transform.position + Random.insideUnitSphere * 4f, transform.rotation);
		yield return new WaitForSeconds(0.2f);
		// The box gets a random offset of up to 1 unit and a random rotation.
		Instantiate (BoxPrefab, transform.position + Random.insideUnitSphere * 1f, Random.rotation);
		yield return new WaitForSeconds(2.05f);

		// 90 goblets at 0.05 s apart give about 4.5 s of goblets, all spawned at the dispenser's
		// own position.
		for (int i = 0; i < 90; i++)
		{
			Instantiate (GobletPrefab, transform.position, transform.rotation);
			yield return new WaitForSeconds(0.05f);
		}

		Instantiate (ExplosionPrefab , LatticeMiniBasement.transform.position + Random.insideUnitSphere * 4f, transform.rotation);
		yield return new WaitForSeconds(0.1f);
		Instantiate (ExplosionPrefab, LatticeMiniBasement.transform.position + Random.insideUnitSphere * 4f, transform.rotation);
		yield return new WaitForSeconds(0.1f);
		Instantiate (ExplosionPrefab, LatticeMiniBasement.transform.position + Random.insideUnitSphere * 4f, transform.rotation);
		yield return new WaitForSeconds(0.05f);
		Instantiate (ExplosionPrefab, LatticeMiniBasement.transform.position + Random.insideUnitSphere * 4f, transform.rotation);
		yield return new WaitForSeconds(0.1f);
		Instantiate (ExplosionPrefab, LatticeMiniBasement.transform.position + Random.insideUnitSphere * 4f, transform.rotation);
		yield return new WaitForSeconds(0.1f);
		Instantiate (ExplosionPrefab, LatticeMiniBasement.transform.position + Random.insideUnitSphere * 4f, transform.rotation);
		yield return new WaitForSeconds(0.1f);
		// SendMessage uses the default options, so Unity logs an error if the lattice object has
		// no DoorOpen receiver.
		LatticeMiniBasement.SendMessage("DoorOpen");
		Instantiate (ExplosionPrefab , LatticeMiniBasement.transform.position + Random.insideUnitSphere * 4f, transform.rotation);
		yield return new WaitForSeconds(0.5f);
		Instantiate (ExplosionPrefab , LatticeMiniBasement.transform.position + Random.insideUnitSphere * 4f, transform.rotation);
		yield return new WaitForSeconds(0.1f);
		Instantiate (ExplosionPrefab , LatticeMiniBasement.transform.position + Random.insideUnitSphere * 4f, transform.rotation);
		yield return new WaitForSeconds(0.3f);
		Instantiate (ExplosionPrefab , LatticeMiniBasement.transform.position + Random.insideUnitSphere * 4f, transform.rotation);
		yield return new WaitForSeconds(0.2f);
		Instantiate (ExplosionPrefab , LatticeMiniBasement.transform.position + Random.insideUnitSphere * 4f, transform.rotation);
		yield return new WaitForSeconds(0.1f);

		// Each round spawns 7 goblets 0.5 s apart and takes 3.5 s, so this phase adds 21 goblets
		// over 10.5 s.
		for (int i = 0; i < 3; i++)
		{
			Instantiate (GobletPrefab , LootCreatingPoint4.transform.position, transform.rotation);
			yield return new WaitForSeconds(0.5f);

			Instantiate (GobletPrefab , LootCreatingPoint6.transform.position, transform.rotation);
			yield return new WaitForSeconds(0.5f);

			Instantiate (GobletPrefab , DispenserBonusCreatePoint.transform.position, transform.rotation);
			yield return new WaitForSeconds(0.5f);

			Instantiate (GobletPrefab , LootCreatingPoint1.transform.position, transform.rotation);
			yield return new WaitForSeconds(0.5f);

			Instantiate (GobletPrefab , LootCreatingPoint2.transform.position, transform.rotation);
			yield return new WaitForSeconds(0.5f);

			Instantiate (GobletPrefab , LootCreatingPoint9.transform.position, transform.rotation);
			yield return new WaitForSeconds(0.5f);

			Instantiate (GobletPrefab , LootCreatingPoint8.transform.position, transform.rotation);
			yield return new WaitForSeconds(0.5f);
		}

	}
	void Update ()
	{
		SetSoundVolume();
		if (global.DropGoblet)
		{
			// Clearing the flag before starting makes one request start exactly one sequence.
			global.DropGoblet = false;
			StartCoroutine(SpawnGobletFast());
		}
		if (OverlapSphereRateOnTube >0)
		{
			OverlapSphereRateOnTube-=Time.deltaTime;
		}

		// When the timer runs out it resets to 1.5 s and assumes the tube is clear until a
		// blocking collider turns up, so each sample rebuilds the result from scratch.
		if (OverlapSphereRateOnTube <=0)
		{
			OverlapSphereRateOnTube = 1.5f;
			TubeClear = true;

		// Only the tags checked below matter; a collider with any other tag in the sphere is
		// ignored.
		Collider[] colliders = Physics.OverlapSphere (FlyEnemyDispenserOverlapSpherePoint.transform.position, 6);
			foreach (Collider collider in colliders)
			{
				if (collider.tag == "dynamic_metal")
				{
					TubeClear = false;
				}
				if (collider.tag == "Player")
				{
					TubeClear = false;
				}
				if (collider.tag == "enemy")
				{
					if (collider.GetComponent<FlyingEnemy>() != null)
					{
						// Refreshed on every sample while the enemy stays inside the sphere.
						collider.GetComponent<FlyingEnemy>().GravityOffTimer = 0.5f;
					}
					TubeClear = false;
				}
				if (collider.tag == "enemy")
				{
					TubeClear = false;
				}
				if (collider.tag == "barrel")
				{
					TubeClear = false;
				}

			}
		}

		// Issued every frame with a 0.25 s fade. Between samples TubeClear keeps its last value,
		// so the tube holds its state.
		if (TubeClear)
		{
			_Animation.CrossFade("close",0.25f);
		}
		else
		{
			_Animation.CrossFade("open",0.25f);
		}

	}

	/// <summary>
	/// Uses a slower 0.7 s fade to open, but the next Update cross-fades again toward whatever
	/// TubeClear selects.
	/// </summary>
	void Open ()
	{
		_Animation.CrossFade("open",0.7f);
	}

	void PlaySoundOpen()
	{
		audioS.PlayOneShot(DispenserOpenSound);
	}

	void PlaySoundOpenStart()
	{
		audioS.PlayOneShot(DispenserOpenStartSound);
	}

	void PlaySoundClose()
	{
		audioS.PlayOneShot(DispenserCloseSound);
	}

	void PlaySoundCloseClap()
	{
		audioS.PlayOneShot(DispenserCloseClapSound);
	}

	public void SetSoundVolume()
	{
		// Pitch is the product of the two global time scales, so slowed time also lowers the
		// dispenser's sounds.
		audioS.pitch = global.timeScaleG * global.timeScaleF;

		// Volume is muted while NoSoundOnStart is above zero; otherwise it is GeneralVolume
		// divided by 20.
		if (global.NoSoundOnStart <= 0)
		{
			audioS.volume = global.GeneralVolume /20;
		}
		else
		{
			audioS.volume = 0;
		}
	}
}

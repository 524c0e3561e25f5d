/*
 * Runs the same tube logic as FlyEnemyDispenser without the loot sequence. Every 0.3 s Update
 * checks a 3-unit sphere at the named sample point. It keeps the tube open while any metal object,
 * player, enemy or barrel is inside, and otherwise cross-fades it closed. Flying enemies in range
 * get a gravity-off timer of 0.5 s. Sound pitch and volume follow the global time scales and
 * volume setting.
 */
using UnityEngine;

public class FlyEnemyDispenser1 : MonoBehaviour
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

	public GameObject LootCreatingPoint4;
	public GameObject LootCreatingPoint6;
	public GameObject DispenserBonusCreatePoint;
	public GameObject LootCreatingPoint1;
	public GameObject LootCreatingPoint2;
	public GameObject LootCreatingPoint9;
	public GameObject LootCreatingPoint8;
	public GameObject LootCreatingPoint3;
	void Start ()
	{
		FlyEnemyDispenserOverlapSpherePoint = GameObject.Find("FlyEnemyDispenserOverlapSpherePoint");

		// Both tube clips play at half speed.
		_Animation["close"].speed = 0.5f;
		_Animation["open"].speed = 0.5f;
	}

	void Update ()
	{
		SetSoundVolume();

		if (OverlapSphereRateOnTube >0)
		{
			OverlapSphereRateOnTube-=Time.deltaTime;
		}

		if (OverlapSphereRateOnTube <=0)
		{
			// Samples more often and over a smaller radius than FlyEnemyDispenser, so the tube
			// reacts within about 0.3 s.
			OverlapSphereRateOnTube = 0.3f;
			TubeClear = true;

		Collider[] colliders = Physics.OverlapSphere (FlyEnemyDispenserOverlapSpherePoint.transform.position, 3);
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

		// Issued every frame. A clear sample closes the tube, and any blocker found reopens it.
		if (TubeClear)
		{
			_Animation.CrossFade("close",0.25f);
		}
		else
		{
			_Animation.CrossFade("open",0.25f);
		}

	}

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
		audioS.pitch = global.timeScaleG * global.timeScaleF;

		// Muted while NoSoundOnStart is positive; otherwise the volume is GeneralVolume scaled
		// down by 20.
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

/*
 * Handles a heart pickup in two kinds chosen by Black, each with its own live counter capped at 6.
 * Start and every Update keep the audio source in step with the game's time scales and start-up
 * mute. Start plays a spawn sound. After a 0.3 s settle period the heart spins gently when the
 * player is near, and it heals on contact. Otherwise it blinks out after 120 s.
 */
using UnityEngine;
using System.Collections;

public class HealthBonus : MonoBehaviour 
{


private GameObject Player;
public GameObject Mesh;

public Renderer MeshRenderer;
public Light BonusLight;

private float LightIntensityValue;

private float Distance;

private float DistanceTimer;

private float RandomTimeSpawn;

private Rigidbody _Rigidbody;


public AudioSource audioS;
public AudioClip SpawnHealthBonusSound;



private bool Onetime;

public float ImpossiblePickUpTimer;

private Transform _Transform;


private Transform PlayerDistancePoint;

public float DeletionTimer;
private bool DeletionBonusOneshot;

public bool Black;



	void Awake()
	{

	// Black must not change between Awake and OnDestroy, since both use it to pick which counter
	// to change.
	if (!Black)
		{
		global.HealthTotalCount++;
		if (global.HealthTotalCount > 6)
			Destroy(gameObject, 0);
		}
	else
		{
		global.HealthBlackTotalCount++;
		if (global.HealthBlackTotalCount > 6)
			Destroy(gameObject, 0);
		}

	}


void Start () 
{

	_Transform = this.GetComponent<Transform>();
	
	PlayerDistancePoint = GameObject.Find("PlayerDistancePoint").transform;

	Distance = 9000;


	if (ImpossiblePickUpTimer == 0) 
	{
	ImpossiblePickUpTimer = 0.3f;
	}
	
DeletionTimer = 120;

	_Rigidbody = GetComponent<Rigidbody> ();
	_Rigidbody.drag = 22;


	// The volume is set before the spawn sound plays, so a start-up mute also silences that sound.
	SetSoundVolume();
	
	
	PlaySpawnHealthBonusSound();

}



void Update () 
{
	SetSoundVolume();
	
	DistanceToPlayer();
	DeletionBonus();

// Applies a small torque around world up, scaled by frame time, while the player is within 15
// units.
if (Distance < 15 && ImpossiblePickUpTimer <= 0) _Rigidbody.AddTorque( Vector3.up*5*Time.deltaTime ); 

	if (ImpossiblePickUpTimer > 0) ImpossiblePickUpTimer -= Time.deltaTime;
	if (ImpossiblePickUpTimer <= 0) _Rigidbody.drag = 0.5f;
	
	
	if (!Black)
	{
// A dead player is excluded because DistanceToPlayer sets Distance to 9000 when Health is 0 or
// less.
if(global.Health < 10 && Distance < 2.1f && ImpossiblePickUpTimer <= 0)
	{
	Onetime = true;
	global.Health++;
	global.PlayerBonusesCollectedCounts++;
 		global.DrawHealthPlus = true;
 		global.PlaySoundPickUpHealth = true;
 		global.WhitePanelFadeAlpha = 0.65f;

 		Destroy(gameObject, 0);
 		}
 		}
 		else
 		{
 		//Black Heart
if(global.Health < 10 && Distance < 4.1f && ImpossiblePickUpTimer <= 0)
	{
	Onetime = true;
	// The only gate is Health < 10, so at Health 9 a black heart gives 14. Its pickup radius is
	// 4.1, almost twice the normal 2.1.
	global.Health+=5;
	global.DrawHealthPlus = true;
 		global.PlaySoundPickUpBlackHeart = true;
 		global.WhitePanelFadeAlpha = 0.65f;
 		global.PlayerBonusesCollectedCounts++;
 		global.Ach16 = true;

 		Destroy(gameObject, 0);
 		}
 		}
	
}



	void PlaySpawnHealthBonusSound()
	{
	audioS.PlayOneShot(SpawnHealthBonusSound);
 	}



private void SetLightIntensity()
	{
	// Fades by 100 per second and switches the light off once the value reaches 0 or below.
	if (LightIntensityValue > 0) LightIntensityValue -= Time.deltaTime * 100;
		else
		{
	BonusLight.enabled = false;
		}
		
	BonusLight.intensity = LightIntensityValue;

	}
	
		void OnDestroy()
	{
	
	if (!Black)
		{
		global.HealthTotalCount--;
		}
	else
		{
		global.HealthBlackTotalCount--;
		}

	}


		void DistanceToPlayer()
	{
	
	
		if (global.Health > 0)
		{
	
		
		if (DistanceTimer >= 0) DistanceTimer -= Time.deltaTime;
	
		if (DistanceTimer < 0)
		{
		
		Distance = Vector3.Distance(transform.position, PlayerDistancePoint.transform.position);
		
		// The nearer the heart, the more often it measures: every 0.02 s within 10 units, 0.1 s
		// within 30, and 0.75 s beyond.
		if (Distance >= 0 && Distance < 10) DistanceTimer = 0.02f;
		if (Distance >= 10 && Distance < 30) DistanceTimer = 0.1f;
		if (Distance >= 30) DistanceTimer = 0.75f;
		}
		
		}
		else
		{
		Distance = 9000f;
		}
	
	
	}
	
	
	
	
	
IEnumerator WaitAndBlink() {

	yield return new WaitForSeconds(0.1f);
	
	for (int i=0;i<10;i++)
{
MeshRenderer.enabled = false;

     yield return new WaitForSeconds(0.1f);

MeshRenderer.enabled = true;

     yield return new WaitForSeconds(0.1f);
}	 
	
}

private void DeletionBonus()
	{
	
	DeletionTimer -= Time.deltaTime;
	
	if(DeletionTimer <= 0 && !DeletionBonusOneshot)
		{
		DeletionBonusOneshot = true;
		StartCoroutine(WaitAndBlink());
		// The object is destroyed after 1 s, so only part of the 2.1 s blink pattern plays.
		Destroy(gameObject, 1);
		}
	}
	
	
	
	public void SetSoundVolume()
	{
	// Includes the weapon time scale, so the pitch bends with slow motion and weapon effects.
	audioS.pitch = global.timeScaleG * global.timeScaleF * global.timeScaleWeapon;
	// While NoSoundOnStart is above 0 the source is muted, and the volume is then re-applied every
	// frame.
	if (global.NoSoundOnStart <= 0)
	{
 	audioS.volume = global.GeneralVolume * 0.05f;
 	}
 	else
 	{
 	audioS.volume = 0;
 	}
	}
}

/*
 * Handles a slow-motion charge pickup capped at 40 live copies. It measures distance to the player
 * on a throttled schedule. After a 0.3 s high-drag settle period, it adds one charge when the
 * player comes within 2.1 units and the charge count is below SlowMoMax. Otherwise it blinks and
 * is destroyed after 120 s.
 */
using UnityEngine;
using System.Collections;

public class SlowMoBonus : MonoBehaviour 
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

private bool Onetime;

public float ImpossiblePickUpTimer;

private Transform _Transform;


private Transform PlayerDistancePoint;

public float DeletionTimer;
private bool DeletionBonusOneshot;




	void Awake()
	{

		global.SlowMoTotalCount++;
		// Copies past 40 are destroyed at once. OnDestroy's decrement keeps the count balanced.
		if (global.SlowMoTotalCount > 40)
			Destroy(gameObject, 0);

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


}





/// <summary>
/// Adds one to the same shared counter that Awake checks against the cap of 40.
/// </summary>
void PlusCount()
{

global.SlowMoTotalCount++;

}





void Update () 
{

	DistanceToPlayer();
	DeletionBonus();

	if (ImpossiblePickUpTimer > 0) ImpossiblePickUpTimer -= Time.deltaTime;
	if (ImpossiblePickUpTimer <= 0) _Rigidbody.drag = 0.5f;
	
	
	
// With charges at SlowMoMax the bonus stays on the ground until it expires.
if(global.Health > 0 && global.SlowMo < global.SlowMoMax && Distance < 2.1f && ImpossiblePickUpTimer <= 0)
	{
	Onetime = true;
	global.SlowMo++;
	global.PlayerBonusesCollectedCounts++;
	global.KeyImageScale = 1.5f;
 		global.DrawSlowMoPlus = true;
 		global.WhitePanelFadeAlpha = 0.15f;
 		global.PlaySoundPickUpSlowMo = true;
 		Destroy(gameObject, 0);
 		}
	
}


private void SetLightIntensity()
	{
	// Lowers intensity by 100 per second and switches the light off once the value reaches 0 or
	// below.
	if (LightIntensityValue > 0) LightIntensityValue -= Time.deltaTime * 100;
		else
		{
	BonusLight.enabled = false;
		}
		
	BonusLight.intensity = LightIntensityValue;

	}
	
		void OnDestroy()
	{
		global.SlowMoTotalCount--;
	}


		void DistanceToPlayer()
	{
	
	
		if (global.Health > 0)
		{
	
		
		if (DistanceTimer >= 0) DistanceTimer -= Time.deltaTime;
	
		if (DistanceTimer < 0)
		{
		
		Distance = Vector3.Distance(transform.position, PlayerDistancePoint.transform.position);
		
		// Distance bands set the next check: 0.02 s within 10 units, 0.1 s within 30, and 0.75 s
		// beyond. For example, at 40 units the next check comes three quarters of a second later.
		if (Distance >= 0 && Distance < 10) DistanceTimer = 0.02f;
		if (Distance >= 10 && Distance < 30) DistanceTimer = 0.1f;
		if (Distance >= 30) DistanceTimer = 0.75f;
		}
		
		}
		else
		{
		// A dead player moves the distance out of pickup range.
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
		// Only about the first second of the 2.1 s blink plays before the object is destroyed.
		Destroy(gameObject, 1);
		}
	}
}

/*
 * Handles a collectible coin. Awake caps how many coins exist. Update first refreshes throttled
 * distances to the player and to an optional coin acceptor point. Near the acceptor the coin turns
 * into an acceptor coin; near the player it is collected. If neither happens within 60 s, it
 * blinks and is removed.
 */
using UnityEngine;
using System.Collections;

public class CoinBonus : MonoBehaviour 
{


private GameObject Player;
public GameObject Mesh;

public Renderer MeshRenderer;


private float Distance;

private float DistanceTimer;

private float RandomTimeSpawn;
private float DistanceToCoinAcceptorDistancePoint;
private float DistanceToCoinAcceptorDistancePointTimer;

private Rigidbody _Rigidbody;

private bool Onetime;

public float ImpossiblePickUpTimer;

private Transform _Transform;


private Transform PlayerDistancePoint;

public float DeletionTimer;
private bool DeletionBonusOneshot;




public GameObject CoinAcceptorDistancePoint;
public GameObject CoinForAcceptorPrefab;



	void Awake()
	{

		global.CoinsTotalCount++;
		// Coins past 100 are destroyed at once. OnDestroy still decrements, so the count stays
		// balanced.
		if (global.CoinsTotalCount > 100)
			Destroy(gameObject, 0);

	}

void Start () 
{

	_Transform = this.GetComponent<Transform>();
	
	// The scene must contain PlayerDistancePoint, or .transform fails here.
	PlayerDistancePoint = GameObject.Find("PlayerDistancePoint").transform;

if (GameObject.Find("CoinAcceptorDistancePoint") != null)
	{
	CoinAcceptorDistancePoint = GameObject.Find("CoinAcceptorDistancePoint");



	}


	_Rigidbody = GetComponent<Rigidbody> ();

	// Distances start at 9000 so that nothing triggers before the first real measurement.
	Distance = 9000;
	DistanceToCoinAcceptorDistancePoint = 9000;


	// Only a coin without a preset timer gets the 0.3 s pickup delay and high drag, which slows it
	// down before Update lowers drag to 0.5.
	if (ImpossiblePickUpTimer == 0) 
	{
	ImpossiblePickUpTimer = 0.3f;
	_Rigidbody.drag = 22;
	}





	DeletionTimer = 60;

}

void Update () 
{
	
	DistanceToPlayer();
	if (CoinAcceptorDistancePoint != null) DistanceToCoinAcceptor();
	DeletionBonus();
	
	CoinTransformationToCoinForAcceptor();
	
	
	if (ImpossiblePickUpTimer > 0) ImpossiblePickUpTimer -= Time.deltaTime;
	if (ImpossiblePickUpTimer <= 0) _Rigidbody.drag = 0.5f;
	
	

	
	
// A dead player can't collect, because DistanceToPlayer sets Distance to 9000 when Health is 0 or
// less. At 300 coins the coin simply stays.
if(Distance < 2.1f && ImpossiblePickUpTimer <= 0)
{

//if collect coin
if (global.Coins < 300)
	{
	Onetime = true;
	global.Coins++;
	global.TimerPlayerPrefsSaveScore = 1;
	global.TumblerPlayerPrefsSaveScore = true;
	global.KeyImageScale = 1.5f;
 		global.PlaySoundPickUpCoin = true;
 		Destroy(gameObject, 0);
 		}
}
	
}


private void CoinTransformationToCoinForAcceptor()
	{
	
		// Onetime stops the conversion from being scheduled again during the up to 0.31 s the
		// object lingers before its delayed Destroy.
		if(DistanceToCoinAcceptorDistancePoint < 9f  && global.ImpossibilityOfCollectingCoinsTimer <= 0 && !Onetime)
	{
		Onetime = true;

		RandomTimeSpawn = Random.Range(0.01f, 0.31f);
		Invoke ("SpawnCoinForAcceptor", RandomTimeSpawn);
		Destroy(gameObject, RandomTimeSpawn);
	}
	
	
	
	
}

private void SpawnCoinForAcceptor()
{


Instantiate(CoinForAcceptorPrefab, gameObject.transform.position, gameObject.transform.rotation);

}




	void OnDestroy()
	{
		global.CoinsTotalCount--;
	}
	


		void DistanceToPlayer()
	{
	
	
		if (global.Health > 0)
		{
	
		
		if (DistanceTimer >= 0) DistanceTimer -= Time.deltaTime;
	
		if (DistanceTimer < 0)
		{
		
		Distance = Vector3.Distance(transform.position, PlayerDistancePoint.transform.position);
		
		// The nearer the coin, the more often it measures. For example, at 20 units it measures
		// every 0.1 s, and beyond 30 units every 0.75 s. DistanceTimer starts at 0, so the first
		// frame measures at once.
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
	
	
	
	
		void DistanceToCoinAcceptor()
	{
	
	
		if (global.Health > 0)
		{
	
		
		if (DistanceToCoinAcceptorDistancePointTimer >= 0) DistanceToCoinAcceptorDistancePointTimer -= Time.deltaTime;
	
		if (DistanceToCoinAcceptorDistancePointTimer < 0)
		{
		
		DistanceToCoinAcceptorDistancePoint = Vector3.Distance(transform.position, CoinAcceptorDistancePoint.transform.position);
		
		// Same throttling with slower steps. The 9-unit trigger sits in the nearest band, which is
		// re-measured every second.
		if (DistanceToCoinAcceptorDistancePoint >= 0 && DistanceToCoinAcceptorDistancePoint < 10) DistanceToCoinAcceptorDistancePointTimer = 1f;
		if (DistanceToCoinAcceptorDistancePoint >= 10 && DistanceToCoinAcceptorDistancePoint < 30) DistanceToCoinAcceptorDistancePointTimer = 2f;
		if (DistanceToCoinAcceptorDistancePoint >= 30) DistanceToCoinAcceptorDistancePointTimer = 3.5f;
		
		}
		
		}
		else
		{
		DistanceToCoinAcceptorDistancePoint = 9000;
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
		// Destruction after 1 s ends the 2.1 s blink pattern after about its first five cycles.
		Destroy(gameObject, 1);
	}
	}
}

/*
 * Forwards hits on one boss part to the Enemy object through SendMessage. It also keeps the part's
 * own Health. When that Health first reaches zero, it spawns explosions, notifies Enemy with
 * DamageBoss, drops five coins and destroys the part.
 */
using UnityEngine;

public class BossPartDamage : MonoBehaviour 
{
	public float DamageFactor = 1;
	
private GameObject Temp;
public GameObject Enemy;
public bool PlayWeakSound;
public Transform ExplosionPrefab;
public Transform ExplosionCrownPrefab;
public GameObject CoinPrefab;
public int Health;
private bool OneShot;
public GameObject HeadCoinPoint;
public bool SumDamageFuel;
public bool Heart;


void Start()
{

if (Health == 0) Health = 10;

if (DamageFactor == 0) DamageFactor = 1;
	
	// Integer halving: on difficulty -1, Health 10 becomes 5 and 15 becomes 8. On difficulty 1, 10
	// becomes 15.
	if (global.Difficulty == -1) Health -= Health / 2;
	if (global.Difficulty == 1) Health += Health / 2;

}

void SpawnCoins()
{

Invoke ("SpawnCoin",0.2f);

}

void SpawnCoin()
{
			for (int i = 1; i <= 5; i++)
			{
                // Places five coins at random points within 1.5 units of HeadCoinPoint. Temp keeps
                // only the last one.
                Temp = Instantiate(CoinPrefab, HeadCoinPoint.transform.position + Random.insideUnitSphere * 1.5f, Quaternion.identity);
			}
}

	
	void Damage(int damage)
	{

  // SubHealthInfo receives this part's Health from before this hit is subtracted.
  if (Heart) Enemy.SendMessage("SubHealthInfo", Health, SendMessageOptions.DontRequireReceiver); 

	  	
		Enemy.SendMessage("Damage", damage*DamageFactor, SendMessageOptions.DontRequireReceiver);
		if (PlayWeakSound)
		Enemy.SendMessage("PlaySoundDamageWeakPoint", 0, SendMessageOptions.DontRequireReceiver);
		if (Health > 0) Health -= damage;
		
		// OneShot stops a second hit in the same frame from repeating the explosions and coins
		// before Destroy takes effect.
		if (Health <= 0 && !OneShot)
		{
		OneShot = true;
	
			Instantiate(ExplosionPrefab, transform.position, transform.rotation);
			if (ExplosionCrownPrefab != null)
			Instantiate(ExplosionCrownPrefab, transform.position, transform.rotation);
			Enemy.SendMessage("DamageBoss", SendMessageOptions.DontRequireReceiver);
			
			SpawnCoin();
				
			Destroy(gameObject, 0);	
		}
	}
	
	
	
	void ExplosionDamage(int damage)
	{
	
	// global.BossNoDamage is shared by every part. When a roll of 0 out of 0 to 2 (one chance in
	// three) sets it to 0.1, explosion damage on all parts is ignored until the value drops back
	// to 0 or below.
	if (global.BossNoDamage <= 0)
	{

	
	if (Random.Range(0, 3) == 0) global.BossNoDamage = 0.1f;
	
  	if (Heart) Enemy.SendMessage("SubHealthInfo", Health, SendMessageOptions.DontRequireReceiver); 

	  	
		Enemy.SendMessage("Damage", damage*DamageFactor, SendMessageOptions.DontRequireReceiver);
		if (PlayWeakSound)
		Enemy.SendMessage("PlaySoundDamageWeakPoint", 0, SendMessageOptions.DontRequireReceiver);
		if (Health > 0) Health -= damage;
		
		if (Health <= 0 && !OneShot)
		{
		OneShot = true;
	
			Instantiate(ExplosionPrefab, transform.position, transform.rotation);
			if (ExplosionCrownPrefab != null)
			Instantiate(ExplosionCrownPrefab, transform.position, transform.rotation);
			Enemy.SendMessage("DamageBoss", SendMessageOptions.DontRequireReceiver);
			
			SpawnCoin();
				
			Destroy(gameObject, 0);	
		}
		
		}
	}
}

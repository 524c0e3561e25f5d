/*
 * Runs a short debris burst. Awake uses a shared counter so that only one debris object lives at a
 * time. Start pushes each rigidbody with a random force and torque, starts the blink coroutine and
 * schedules destruction after del seconds. OnDestroy gives the counter slot back.
 */
using UnityEngine;
using System.Collections;

public class BarrelDebris : MonoBehaviour
{
	public Renderer[] EnemyRenderers;
	public Rigidbody[] EnemyRigidbodies;

	public float del;
	public float TimeToDrop	   = 0;
	public bool  OneTimeDrop   = false;
	public Vector3 Vec;

 
	void Awake()
	{

		// A second debris object raises the count to 2 and is destroyed at once. Its OnDestroy
		// still decrements, so the count drops back to 1.
		global.BarrelDebrisCount++;
		if (global.BarrelDebrisCount > 1)
			Destroy(gameObject, 0);

	}

	
	void Start() 	{

    	   del = 2;
	   
	   Destroy(gameObject, del);
	   StartCoroutine(WaitAndBlink());
	   Vec = Random.onUnitSphere;
	   
	  foreach ( Rigidbody EnemyRigidbodyLocal in EnemyRigidbodies )
	 {
	 
	 	  // Random.onUnitSphere*4000*0.5f gives a random direction with magnitude 2000, in the
	 	  // body's local space.
	 	  EnemyRigidbodyLocal.AddRelativeForce( Random.onUnitSphere*4000*0.5f );
	 	  EnemyRigidbodyLocal.AddRelativeTorque( Random.onUnitSphere*4000*0.5f );
	 	  

	 }


  	}
  	
  	void Update() 	{

  		if (TimeToDrop < del) TimeToDrop += Time.deltaTime;
  		
  	}


IEnumerator WaitAndBlink() {

	// With del = 2 the wait is 0.9 s and the five off/on cycles take 1.0 s, so the final hide at
	// 1.9 s comes just before destruction at 2 s.
	yield return new WaitForSeconds(del-1.1f);
	
	for (int i=0;i<5;i++)
{
foreach ( Renderer EnemyRendererLocal in EnemyRenderers )
	 {
	 EnemyRendererLocal.enabled = false;
	 }

 yield return new WaitForSeconds(0.1f);

foreach ( Renderer EnemyRendererLocal in EnemyRenderers )
	 {
	 EnemyRendererLocal.enabled = true;
	 }
	 
	     yield return new WaitForSeconds(0.1f);
}

foreach ( Renderer EnemyRendererLocal in EnemyRenderers )
	 {
	 EnemyRendererLocal.enabled = false;
	 }
	   

}



	void OnDestroy()
	{
		global.BarrelDebrisCount--;
		if (global.BarrelDebrisCount<0) global.BarrelDebrisCount=0;
	}

}

/*
 * Tracks a breakable camera's health, which Damage and ExplosionDamage lower alike. The first hit
 * that lowers Health frees the head rigidbody. At zero, Update frees the leg, plays the destroy
 * sound, spawns dust and sparks, and schedules more sparks at 1 to 4 s. The damage methods also
 * start WaitAndBlink, which waits 4 s, blinks the renderers, then destroys the object.
 */
using System;
using System.Collections;
using UnityEngine;

public class Videcam : MonoBehaviour
{
	public AudioSource audioS;

	public AudioClip SoundDestroy;

	public Rigidbody Leg;

	public Rigidbody Head;

	public int Health;

	private bool Broken;

	private bool HeadOff;
	public GameObject VidecamDust;

	public GameObject SparkGravityMini;

	public GameObject SparkPoint1;

	public GameObject SparkPoint2;

	public Renderer[] EnemyRenderers;

	private bool OneShot;

	private void Start()
	{
		// Any inspector value is replaced, so the head and death checks count from 5.
		Health = 5;
	}
	private void Update()
	{
		// The damage methods clamp Health at 0, so this test stays true, and Broken limits the
		// effects to one run.
		if (Health <= 0 && Broken == false)
		{
			Leg.isKinematic = false;
			Instantiate(VidecamDust, Leg.transform.position, transform.rotation);
			Instantiate(SparkGravityMini, Leg.transform.position, transform.rotation);
			Invoke("InstantiateSparkGravityMini", 1f);
			Invoke("InstantiateSparkGravityMini", 2f);
			Invoke("InstantiateSparkGravityMini", 3f);
			Invoke("InstantiateSparkGravityMini", 4f);
			Broken = true;
			audioS.PlayOneShot(SoundDestroy);
		}
		if (Health < 5 && HeadOff == false)
		{
			HeadOff = true;
			Head.isKinematic = false;
		}
	}

	private void ExplosionDamage(int damage)
	{
		if (Health > 0)
		{
			Health -= damage;
			// Clamping keeps Health from going negative, and the outer check then ignores further
			// hits.
			if (Health <= 0)
			{
				Health = 0;
				if (OneShot == false)
				{
					OneShot = true;
					StartCoroutine(WaitAndBlink());
				}
			}
		}
	}

	private void InstantiateSparkGravityMini()
	{
		Instantiate(SparkGravityMini, SparkPoint1.transform.position, transform.rotation);
		Instantiate(SparkGravityMini, SparkPoint2.transform.position, transform.rotation);
	}
	private void Damage(int damage)
	{
		if (Health > 0)
		{
			Health -= damage;
			if (Health <= 0)
			{
				Health = 0;
				if (OneShot == false)
				{
					OneShot = true;
					StartCoroutine(WaitAndBlink());
				}
			}
		}
	}
	/// <summary>
	/// Each of the 10 passes toggles the renderers six times at 0.1 s, so a pass takes 0.6 s.
	/// Blinking lasts 6 s, and removal comes about 10 s after death.
	/// </summary>
	IEnumerator WaitAndBlink ()
	{
		yield return new WaitForSeconds (4f);
		for (int i = 0; i < 10; i++) 
			{
				foreach (Renderer EnemyRenderer in EnemyRenderers)
				{
				EnemyRenderer.enabled = false;
				}
				yield return new WaitForSeconds (0.1f);	
				foreach (Renderer EnemyRenderer in EnemyRenderers)
				{
				EnemyRenderer.enabled = true;
				}
				yield return new WaitForSeconds (0.1f);
				foreach (Renderer EnemyRenderer in EnemyRenderers)
				{
				EnemyRenderer.enabled = false;
				}
				yield return new WaitForSeconds (0.1f);	
				foreach (Renderer EnemyRenderer in EnemyRenderers)
				{
				EnemyRenderer.enabled = true;
				}
				yield return new WaitForSeconds (0.1f);	
				foreach (Renderer EnemyRenderer in EnemyRenderers)
				{
				EnemyRenderer.enabled = false;
				}
				yield return new WaitForSeconds (0.1f);
				foreach (Renderer EnemyRenderer in EnemyRenderers)
				{
				EnemyRenderer.enabled = true;
				}
				yield return new WaitForSeconds (0.1f);	
			}		
		Destroy(gameObject,0.01f);
	}
}

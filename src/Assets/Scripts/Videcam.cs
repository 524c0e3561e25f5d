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
		this.Health = 5;
	}
	private void Update()
	{
		if (Health <= 0 && Broken == false)
		{
			this.Leg.isKinematic = false;
			UnityEngine.Object.Instantiate<GameObject>(this.VidecamDust, Leg.transform.position, transform.rotation);
			UnityEngine.Object.Instantiate<GameObject>(this.SparkGravityMini, Leg.transform.position, transform.rotation);
			base.Invoke("InstantiateSparkGravityMini", 1f);
			base.Invoke("InstantiateSparkGravityMini", 2f);
			base.Invoke("InstantiateSparkGravityMini", 3f);
			base.Invoke("InstantiateSparkGravityMini", 4f);
			this.Broken = true;
			this.audioS.PlayOneShot(this.SoundDestroy);
		}
		if (this.Health < 5 && this.HeadOff == false)
		{
			this.HeadOff = true;
			this.Head.isKinematic = false;
		}
	}

	private void ExplosionDamage(int damage)
	{
		if (this.Health > 0)
		{
			this.Health -= damage;
			if (this.Health <= 0)
			{
				this.Health = 0;
				if (this.OneShot == false)
				{
					this.OneShot = true;
					StartCoroutine(WaitAndBlink());
				}
			}
		}
	}

	private void InstantiateSparkGravityMini()
	{
		UnityEngine.Object.Instantiate<GameObject>(this.SparkGravityMini, this.SparkPoint1.transform.position, transform.rotation);
		UnityEngine.Object.Instantiate<GameObject>(this.SparkGravityMini, this.SparkPoint2.transform.position, transform.rotation);
	}
	private void Damage(int damage)
	{
		if (this.Health > 0)
		{
			this.Health -= damage;
			if (this.Health <= 0)
			{
				this.Health = 0;
				if (this.OneShot == false)
				{
					this.OneShot = true;
					StartCoroutine(WaitAndBlink());
				}
			}
		}
	}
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

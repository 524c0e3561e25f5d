/*
 * Counts Timer down from 4 s, then spawns PSPrefab and TeleportReversSoundPrefab at GO's position
 * with random rotations and destroys this object 0.2 s later.
 */
using System;
using UnityEngine;

public class WeaponD : MonoBehaviour
{
	public Rigidbody rb;

	public GameObject GO;

	public GameObject PSPrefab;

	public GameObject TeleportReversSoundPrefab;

	private float StartScale;

	private bool OneShot;

	public float Timer;


	private void Start()
	{
		this.Timer = 4f;
	}
	private void Update()
	{


		if (this.Timer > 0f) 
		{
			this.Timer -= Time.deltaTime;
		}
		else 
        {
			// OneShot stops further spawns during the 0.2 s before destruction, while Timer stays
			// at or below zero.
			if (this.OneShot == false) 
			{
				this.OneShot = true;
				UnityEngine.Object.Instantiate<GameObject>(this.PSPrefab, this.GO.transform.position, UnityEngine.Random.rotation);
				UnityEngine.Object.Instantiate<GameObject>(this.TeleportReversSoundPrefab, this.GO.transform.position, UnityEngine.Random.rotation);
				UnityEngine.Object.Destroy(base.gameObject, 0.2f);
			}
		}
	}
}

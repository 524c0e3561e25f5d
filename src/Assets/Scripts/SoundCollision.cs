/*
 * Plays a random impact clip when a collision is fast enough.
 */
using UnityEngine;

public class SoundCollision : MonoBehaviour {
	
	public AudioSource audioS;
	public AudioClip[] SoundHit;
	public float _relativeVelocity = 1;
	
	public float LocalVolume = 1;
	
	void Start()
	{
		audioS.volume = 0;
	}
	
	void Update()
	{
		audioS.volume = global.GeneralVolume / 20*LocalVolume;
	}
	
	void OnCollisionEnter(Collision info)
	{
		if (global.NoSoundOnStart <= 0)
		{
			if (info.relativeVelocity.magnitude > _relativeVelocity)
			{
				// Pitch varies by up to 10 percent and follows both global time scales, e.g. a
				// factor of 1.0 with scales 0.5 and 1 gives 0.5.
				audioS.pitch = Random.Range(0.9f, 1.1f) * global.timeScaleG * global.timeScaleF;
				if (audioS.enabled==true)
					{
					audioS.PlayOneShot(SoundHit[Random.Range(0, SoundHit.Length)]);
					}
			}
		}
	}
		
	
}

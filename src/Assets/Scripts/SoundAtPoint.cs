/*
 * Plays one random hit clip when spawned and removes itself after a quarter second, keeping its
 * volume and pitch tied to global settings.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class SoundAtPoint: MonoBehaviour
{
	AudioSource AudioS;
	public AudioClip[] HitSonud;
	
	public float LocalVolume;

	void Start()
	{
		// Get relevant components
		AudioS = GetComponent<AudioSource>();
		AudioS.PlayOneShot(HitSonud[Random.Range(0, HitSonud.Length)]);
		Destroy(gameObject, 0.25f);
	}

	void Update()
	{
		AudioS.volume = global.GeneralVolume*0.05f*LocalVolume;
		AudioS.pitch = Time.timeScale;
	}
	
}

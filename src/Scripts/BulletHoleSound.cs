/*
 * Plays one random hit clip at 5% of the general volume and destroys itself after 0.5 s.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class BulletHoleSound : MonoBehaviour {

private AudioSource AudioS;
    public AudioClip[] HitSonud;

	void Start ()
	{
	AudioS = GetComponent<AudioSource>();
   	AudioS.volume = global.GeneralVolume * 0.05f;
	// HitSonud must hold at least one clip, or the index is out of range.
	AudioS.PlayOneShot(HitSonud[Random.Range(0, HitSonud.Length)]);
	Destroy(gameObject, 0.5f);
	}

	void Update () 
	{

	AudioS.volume = global.GeneralVolume * 0.05f;

    	// Pitch follows the combined time scales, so the clip slows down with the game.
    	AudioS.pitch = global.timeScaleG * global.timeScaleF;

	}


	void OnDestroy()
	{
		global.BulletHoleSoundCounter--;
	}

}

/*
 * Fades a sound in while the player falls faster than 0.2 and fades it out otherwise.
 */
using UnityEngine;

public class PlayerFallSound : MonoBehaviour
{
	public AudioSource audioS;
	public AudioSource audioSGO;

	private float fall_volume;
	private void Start()
	{
	global.isAlive = true;
	audioS.volume = 0;	
	audioS.Play();
	}
	private void Update()
	{
		
		if(fall_volume > 0f && global.isAlive && global.Menu == false)
		{
			audioS.volume = global.GeneralVolume*0.05f*fall_volume;
			audioS.mute = false;
			audioS.enabled = true;
		}else{
		audioS.volume = 0;
		audioS.mute = true;
		audioS.enabled = false;
		}

		audioS.pitch = Time.timeScale;

		// Fading in adds 0.35 per second, reaching full after about 2.9 s; fading out removes 1.35
		// per second, taking under 0.75 s.
		if(global.PlayerFallSpeed > 0.2f && global.Health > 0)
		{
			if(fall_volume < 1f)
		fall_volume += 0.35f*Time.deltaTime;
			
		}else if(fall_volume > 0f) 
		fall_volume -= 1.35f*Time.deltaTime;
		

		if(fall_volume < 0f)
		fall_volume = 0f;
	
	}
}

/*
 * Keeps a looping sound active only while the player is near, rechecking distance twice a second
 * and muting and disabling the source when out of range.
 */
using UnityEngine;

public class SoundLooped : MonoBehaviour {

	AudioSource audioS;
	float timer;
	float TimerDistance;
	Transform Player;
	float DistanceToPlayer;
	float ActivationDistance;
	void Start()
	{
		timer = Random.Range(7, 13);
		audioS = GetComponent<AudioSource>();
		audioS.volume = 0;
		Player = GameObject.Find("Player").transform;//найти в иерархии

		audioS.pitch = 1;
		audioS.volume = 0.2f;
	}

	void Update()
	{
		audioS.pitch = Time.timeScale;
		audioS.volume = global.GeneralVolume/20;


		TimerDistance-= Time.deltaTime;
		if (TimerDistance<=0)
			{			
			TimerDistance=0.5f;
			DistanceToPlayer= Vector3.Distance(Player.position, transform.position);
			// Range is the source's max audible distance plus 2, so a source with maxDistance 20
			// switches on inside 22 units.
			ActivationDistance=audioS.maxDistance+2;
			}
		
		if (DistanceToPlayer<ActivationDistance)
		{
			audioS.mute=false;
			if (audioS.enabled==false)
			{	
				audioS.enabled=true;
			}		
		}else
		
		{	
			audioS.mute=true;
			if (audioS.enabled==true)
			{		
				audioS.enabled=false;
			}
		}
	}			
}

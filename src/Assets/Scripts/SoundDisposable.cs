/*
 * Enables its audio source once the player comes within hearing range, then destroys the object
 * after the clip has had time to play once.
 */
using UnityEngine;
public class SoundDisposable : MonoBehaviour {
	AudioSource audioS;
	private float TimerDistance;
	private Transform Player;
	private float DistanceToPlayer;
	private bool tumbler;
	private float ActivationDistance;
	void Start()
	{
		audioS = GetComponent<AudioSource>();
		audioS.volume = 0;
		tumbler = false;
		Player = GameObject.Find("Player").transform;
	}

	void Update()
	{

		audioS.pitch = Time.timeScale;
		audioS.volume = global.GeneralVolume/20;

		// The timer starts at zero, so distance is measured on the first frame and then once per
		// second.
		TimerDistance-= Time.deltaTime;
		if (TimerDistance<=0)
			{			
			TimerDistance=1;
			DistanceToPlayer= Vector3.Distance(Player.transform.position, transform.position);
			ActivationDistance=audioS.maxDistance+1;
			}
		
		if (DistanceToPlayer<ActivationDistance && tumbler==false )
		{
			audioS.enabled=true;
			Destroy(gameObject, audioS.clip.length );	
			tumbler=true;
		}
	}			
}

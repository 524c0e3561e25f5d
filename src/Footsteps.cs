/*
 * Plays the player's footstep, jump and landing sounds from shared state in global. Every 0.05
 * seconds it casts a ray down under the object, records the hit surface's tag in _material and,
 * while the player moves, tries a walk sound. StepRate is a countdown that gates every sound: a
 * sound plays only once it is below zero, and each sound sets it back to 1. Jump and landing flags
 * in global are cleared as they are read and force StepRate negative, so their sound plays in that
 * frame. Output stays silent for the first second.
 */
using UnityEngine;

public class Footsteps : MonoBehaviour
{
	public AudioClip[] FootStepsGrass;
	public AudioClip[] FootStepsConcrete;
	public AudioClip[] FootStepsWood;
	public AudioClip[] FootStepsMetal;
	public AudioClip[] FootStepsWater;
	public AudioClip[] FootStepsSand;
	public AudioClip[] FootStepsGround;
	public AudioClip[] FootStepsGravel;
	public AudioClip[] jump;
	public AudioClip[] jumpRobo;
	public AudioClip[] jump2;
	public AudioClip[] Landing;
	public AudioClip[] LandingHard;
	public AudioClip[] Servo;
	public LayerMask _LayerMask;
	public AudioSource audioSource;
	private float StepTime;
	public string _material;
	private float StepVolume;
	private float random_step;
	private float Step_pitch;
	public RaycastHit hit;
	private float StepRate;
	public bool run;
	public float RayRate;
	public float NoSonudOnStart;
	private void Start()
	{
		// One-second countdown; volume stays 0 until it ends, then tracks
		// global.GeneralVolume*0.05 every frame.
		NoSonudOnStart = 1f;
		audioSource.volume = 0;
	}
	private void Update()
	{
		if(NoSonudOnStart > 0f)
		{
			NoSonudOnStart -= Time.deltaTime;
		}
		run = global.Run;
		if(NoSonudOnStart <= 0f)
		{
			audioSource.volume = global.GeneralVolume*0.05f;

		}
		// Drain scales with global.PlayerSpeed/6. At speed 6, walking drains 3 per second (a step
		// every ~0.33 s) and running drains 2 (every 0.5 s).
		if(StepRate>= 0)
		{
			if(run == true)
			{
			StepRate -= 2*Time.deltaTime*global.PlayerSpeed/6;
			}else{
			StepRate -= 3*Time.deltaTime*global.PlayerSpeed/6;
			}
		}
		if(RayRate >0f)
		{

			RayRate -= Time.deltaTime;

		}
		if(RayRate <= 0f)
		{
		RayRate = 0.05f;
		
		// The ray starts 1 unit up and spans 3, so it finds ground up to 2 units below the object.
		// A tag other than the five below leaves _material unchanged.
		if(Physics.Raycast(transform.position + new Vector3(0f, 1f, 0f), Vector3.down, out hit, 3.0f, _LayerMask))
		{	
			if(hit.transform.tag == "concrete")
			{
				_material = "concrete";
			}
			if(hit.transform.tag == "wood")
			{
				_material = "wood";
			}
			if(hit.transform.tag == "metal")
			{
				_material = "metal";
			}
			if(hit.transform.tag == "water")
			{
				_material = "water";
			}
			if(hit.transform.tag == "ground")
			{
				_material = "ground";
			}
			// Above this speed a walk sound is attempted on each ray tick, but WalkSound still
			// waits for StepRate to go negative.
			if(global.PlayerSpeed > 0.1f)
			{
			
			StepTime = 0.5f/global.PlayerSpeed;	
			StepVolume = 1.0f;
			WalkSound();
			}
		}
		}
		if(global.PlayerPlaySoundJump)
		{
			global.PlayerPlaySoundJump = false;
			// Forcing StepRate below zero lets the following sound method's gate pass whatever the
			// step countdown was.
			StepRate = -1f;
			JumpSound();
		}
		if(global.PlayerPlaySoundJump2)
		{
			global.PlayerPlaySoundJump2 = false;
			StepRate = -1f;
			JumpSound2();
		}
		if(global.PlayerPlaySoundLanding)
		{
			global.PlayerPlaySoundLanding = false;
			StepRate = -1f;
			LandingSound();
		}
		if(global.PlayerPlaySoundLandingHard)
		{
			global.PlayerPlaySoundLandingHard = false;
			StepRate = -1f;
			// The hard clip plays unconditionally, then the normal landing sound is added on top.
			audioSource.PlayOneShot(LandingHard[Random.Range(0,LandingHard.Length)]);
			LandingSound();
		}
	}

	/// <summary>
	/// Uses a pitch offset of up to ±0.1 and layers one random jumpRobo clip with one jump clip.
	/// </summary>
	private void JumpSound()
	{
		random_step = Random.Range(-0.1f,0.1f);  
 		if(StepRate < 0f)
 		{
		Set_Pitch();
	 	audioSource.PlayOneShot(jumpRobo[Random.Range(0,jumpRobo.Length)]);
		audioSource.PlayOneShot(jump[Random.Range(0,jump.Length)]);
		StepRate = 1f;
 		}
	}
	private void JumpSound2()
	{
		random_step = Random.Range(-0.1f,0.1f);  
 		if(StepRate < 0f)
 		{
		Set_Pitch();
	 	audioSource.PlayOneShot(jump2[Random.Range(0,jump2.Length)]);
		StepRate = 1f;
 		}
	}
	/// <summary>
	/// Plays a landing clip plus a step clip for _material. If no material matches, only the
	/// landing clip plays and StepRate stays negative.
	/// </summary>
	private void LandingSound()
	{
		random_step = Random.Range(-0.1f,0.1f);  
 		if(StepRate < 0f)
 		{
	 	audioSource.PlayOneShot(Landing[Random.Range(0,Landing.Length)]);
		if(_material == "concrete")
		{
		Set_Pitch();
	 	audioSource.PlayOneShot(FootStepsConcrete[Random.Range(0,FootStepsConcrete.Length)]);
		StepRate = 1f;
		}
		if(_material == "wood")
		{
		Set_Pitch();
	 	audioSource.PlayOneShot(FootStepsWood[Random.Range(0,FootStepsWood.Length)]);
		StepRate = 1f;
		}
		if(_material == "metal")
		{
		Set_Pitch();
	 	audioSource.PlayOneShot(FootStepsMetal[Random.Range(0,FootStepsMetal.Length)]);
		StepRate = 1f;
		}
		if(_material == "water")
		{
		Set_Pitch();
	 	audioSource.PlayOneShot(FootStepsWater[Random.Range(0,FootStepsWater.Length)]);
		StepRate = 1f;
		}
		if(_material == "ground")
		{
		Set_Pitch();
	 	audioSource.PlayOneShot(FootStepsGround[Random.Range(0,FootStepsGround.Length)]);
		StepRate = 1f;
		}
		}
	}

	/// <summary>
	/// Uses a smaller pitch spread (±0.06) than jumps and landings.
	/// </summary>
	private void WalkSound()
	{
		random_step = Random.Range(-0.06f,0.06f);
		
 		if(StepRate < 0f)
 		{
		if(_material == "concrete")
		{
		Set_Pitch();
	 	audioSource.PlayOneShot(FootStepsConcrete[Random.Range(0,FootStepsConcrete.Length)]);
		StepRate = 1f;
		}
		if(_material == "wood")
		{
		Set_Pitch();
	 	audioSource.PlayOneShot(FootStepsWood[Random.Range(0,FootStepsWood.Length)]);
		StepRate = 1f;
		}
		if(_material == "metal")
		{
		Set_Pitch();
	 	audioSource.PlayOneShot(FootStepsMetal[Random.Range(0,FootStepsMetal.Length)]);
		StepRate = 1f;
		}
		if(_material == "water")
		{
		Set_Pitch();
	 	audioSource.PlayOneShot(FootStepsWater[Random.Range(0,FootStepsWater.Length)]);
		StepRate = 1f;
		}
		if(_material == "ground")
		{
		Set_Pitch();
	 	audioSource.PlayOneShot(FootStepsGround[Random.Range(0,FootStepsGround.Length)]);
		StepRate = 1f;
		}
 		}
	}
	/// <summary>
	/// The pitch follows Time.timeScale and rises 5% at speed 7 or more, plus the random offset.
	/// Example: timeScale 1, speed 8, offset 0.03 gives a pitch of 1.08.
	/// </summary>
	private void Set_Pitch()
	{
		if(global.PlayerSpeed < 7f)
		{
		Step_pitch = Time.timeScale*1f;
			
		}else{
		
		Step_pitch = Time.timeScale*1.05f;	
		}
		audioSource.pitch = Step_pitch + random_step;

	}
}

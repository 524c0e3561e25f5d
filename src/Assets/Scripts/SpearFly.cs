/*
 * Launches a spear with force and spin, then explodes it by spawning an effect and destroying it.
 * The fuse counts down only after a collision or a Damage call clears TorqueTumbler. Non-sticky
 * spears flash and play a sound on their first impact, while sticky ones pin themselves to what
 * they hit.
 */
using UnityEngine;

public class SpearFly : MonoBehaviour {
	
	public Transform Bullet;
	public Transform ExplosionPrefab;
	public Transform RedFlashSpearPrefab;
	public Light SpearLight;
	public AudioSource audioS;
	public AudioClip SpearActivateSound;
	public ParticleSystem SpearTrailParticleSystem;
	private float bulletSpeed = 20; 
	private float TimerDetonation;
	private bool TimerDetonationTumbler;
	private bool TorqueTumbler;
	private bool SoundActivateOneShot;
	private float TorqueSpeed;
	private float StartSpeed;
	private float UpSpeed;
	public bool Sticky;
	public bool Freez;
	public Rigidbody rb;
	public Quaternion StartRotate;
	
	void Start()
	{
		StartRotate = transform.rotation;
		audioS.volume = global.GeneralVolume / 20;
		
		TorqueSpeed = 1300; //#Регулировка разлета пики и вращения
		StartSpeed = 10500;


		if (Sticky==true)
			{
			TimerDetonation = 10.4f; //время детанации
			}else{
			TimerDetonation = 0.4f; //время детанации	
				}
		// Force is 10500 along forward, and torque is 1300 × 100 = 130000, spinning the spear
		// around its flight axis.
		rb.AddForce(transform.forward*StartSpeed);
		rb.AddTorque(transform.forward*TorqueSpeed*100);
		TorqueTumbler=true;   
		
	}//Start
	
	void Update()
	{
		audioS.volume = global.GeneralVolume * 0.05f;
		audioS.pitch = global.timeScaleG * global.timeScaleF;
		DeletionOutsideLevel();
		
		//время детанации
		if (TorqueTumbler == false)
		{
			TimerDetonation -= Time.deltaTime;
		}
		
		// TimerDetonationTumbler makes the explosion fire once even if the timer stays at or below
		// zero on later frames.
		if (TimerDetonation <= 0 && TimerDetonationTumbler == false)
		{
			TimerDetonationTumbler = true;
			SpearTrailParticleSystem.Stop();
			audioS.Stop();
			Instantiate(ExplosionPrefab, transform.position, transform.rotation);
			DestroyEx();
		}//END время детанации
	}//Update
	
	void DeletionOutsideLevel()
	{
		// Falling below y = -4 removes the spear without an explosion.
		if (transform.position.y < -4)
		{
			DestroyEx();
		}
	}
	
	void Damage(float damage)
	{
		if (damage > 1)
		{
			// Any damage shortens the fuse to 0.1 s and starts the countdown.
			TimerDetonation = 0.1f;
			TorqueTumbler = false;
		}
		else
		{
			TimerDetonation = 0.1f;
			TorqueTumbler = false; 
		}//END DAMAGE
	}//END DAMAGE
	
	void OnCollisionEnter(Collision info)
	{
		if (Sticky==false)
		{
			TorqueTumbler=false;
			//вспышка
			if (SoundActivateOneShot==false)
			{		
				SoundActivateOneShot=true;
				audioS.PlayOneShot(SpearActivateSound);
				Instantiate(RedFlashSpearPrefab, transform.position, transform.rotation);
			}//End вспышка
		}else if (Freez==false)
		{
			foreach (ContactPoint c in info.contacts )
			{
				{
					// Each contact snaps the spear back to its launch rotation, removes its
					// rigidbody and parents it to the hit object, so it moves along with that
					// object.
					transform.rotation=StartRotate;
					Destroy(rb);
					transform.parent=info.gameObject.transform ;;
					Freez=true;
					TorqueTumbler=false;
				}	
				
			}
			if (SpearTrailParticleSystem!=null)
		{
			SpearTrailParticleSystem.Stop();
		}
		}
	}
	
	void DestroyEx()
	{
		// Detaching the trail keeps it from being destroyed with the spear while it stops
		// emitting.
		SpearTrailParticleSystem.transform.parent=null;
		if (SpearTrailParticleSystem!=null)
		{
			SpearTrailParticleSystem.Stop();
		}
		Destroy(gameObject);
		
	}
}

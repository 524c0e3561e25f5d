/*
 * Explosive projectile that is pushed and spun on spawn, then explodes on its first collision or
 * when its 3.5 s fuse runs out. Every explosion spawns ExplosionPrefab and removes the object
 * through DestroyEx. Damage and InLava only shorten the fuse, so Update does the detonation.
 * Volume and pitch follow the global settings every frame.
 */
using UnityEngine;

public class DestructorFly : MonoBehaviour
{
    public Transform Bullet;
    public Transform ExplosionPrefab;
    public Light DestructorLight;
    public AudioSource audioS;
    public ParticleSystem DestructorTrailParticleSystem;

    public Rigidbody rb;

    float TimerDetonation;
    bool TimerDetonationTumbler;
    bool CollisionTumbler;
    bool SoundActivateOneShot;
    float TorqueSpeed;
    float StartSpeed;
    float UpSpeed;
    public bool Sticky;
    public bool Freez;
    bool InLavaOneShot;
    void Start()
    {
        audioS.volume = @global.GeneralVolume * 0.05f;
        TorqueSpeed = 150f;
        StartSpeed = 2500f;
        TimerDetonation = 3.5f;
        // A single launch impulse of 2500 along forward, plus a torque of 150*100 = 15000 about
        // the right axis.
        rb.AddForce(transform.forward * StartSpeed);
        rb.AddTorque(transform.right * TorqueSpeed*100);
        CollisionTumbler = true;
    }
    private void Update()
    {
        audioS.volume = @global.GeneralVolume * 0.05f;
        audioS.pitch = @global.timeScaleG * @global.timeScaleF;

        TimerDetonation -= Time.deltaTime;
        // TimerDetonationTumbler makes the fuse explosion happen once, even though the timer keeps
        // falling below zero on later frames.
        if(TimerDetonation<=0 && !TimerDetonationTumbler)
        {
            TimerDetonationTumbler = true;
            if (DestructorTrailParticleSystem != null)
            {
                DestructorTrailParticleSystem.Stop();
            }
            audioS.Stop();
            Instantiate(ExplosionPrefab, transform.position, transform.rotation);
            DestroyEx();
        }
    }
    void DeletionOutsideLevel() //отлавливает выход за пределы вулка
    {
        if (transform.position.y < -4)
        {
            DestroyEx();
        }
    }

    void Damage(float damage)
    {
        if (damage>1)
        {
            // Either branch leaves 0.1 s on the fuse, so any damage makes Update detonate the
            // object shortly afterwards.
            TimerDetonation = 0.1f;
            CollisionTumbler = false;
        }
        else
        {
            TimerDetonation = 0.1f;
            CollisionTumbler = false;
        }
    }
    void OnCollisionEnter(Collision info)
    {
        CollisionTumbler = false;
        // The one-shot flag stops further contacts, reported before the object is actually
        // removed, from spawning a second explosion.
        if (!SoundActivateOneShot)
        {
            SoundActivateOneShot = true;
            audioS.Stop();
            Instantiate(ExplosionPrefab, transform.position, transform.rotation);
            DestroyEx();
        }
    }
    void DestroyEx()
    {
        if (DestructorTrailParticleSystem != null)
        {
            // Detaching the trail keeps it from being destroyed with this object, and Stop lets
            // the particles it already emitted fade out.
            DestructorTrailParticleSystem.transform.parent = null;
            DestructorTrailParticleSystem.Stop();
        }
        Destroy(this.gameObject);
    }
	public void InLava()
	{
		if (!InLavaOneShot) 
		{
			InLavaOneShot = true;
			// A zero fuse makes the next Update explode. The one-shot flag ignores repeated lava
			// calls.
			TimerDetonation = 0;
			CollisionTumbler = false;
		}

	}
}

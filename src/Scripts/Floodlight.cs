/*
 * Breakable floodlight. Damage from either handler lowers Health, and when it reaches zero the
 * light objects switch off and sound, debris, spark and flash prefabs spawn once.
 */
using UnityEngine;

public class Floodlight : MonoBehaviour
{
	public float Health;
	public Transform FloodlightBrokenParticlePrefab;
	public Transform SparkEmbersFloodlight;
	public Transform SparkEmbersFloodlight2;
	public Transform FloodlightBrokenSoundPrefab;
	public Transform ParticleOneLightFlashPrefab;
	public GameObject LightGO;
	public GameObject LightPlaneGO;
	public Rigidbody Head;
	public Rigidbody Leg;
	bool Broken;
	bool LegOff;

	public bool OneShot;
	void Start ()
	{
		// Overrides any inspector value, so any hit of 1 or more breaks the light.
		Health = 1;
	}

	void Damage (int damage)
	{
		if (Health >0)
		{
			Health -=damage;
			if (Health <=0)
			{
				Health = 0;
				OnDestroyEx();
			}
		}
	}
	void ExplosionDamage (int damage)
	{
		if (Health >0)
		{
			Health -=damage;
			if (Health <=0)
			{
				Health = 0;
				OnDestroyEx();
			}
		}
	}

	void OnDestroyEx()
	{
		// Because OneShot is public, setting it to true in advance suppresses the breaking
		// effects.
		if (!OneShot)
		{
			OneShot = true;

			LightGO.SetActive(false);
			LightPlaneGO.SetActive(false);

			Instantiate(FloodlightBrokenSoundPrefab,transform.position,transform.rotation);
			Instantiate(FloodlightBrokenParticlePrefab,transform.position,transform.rotation);
			Instantiate(SparkEmbersFloodlight,transform.position,transform.rotation);
			Instantiate(SparkEmbersFloodlight2,transform.position,transform.rotation);
			// The flash spawns at the light plane's position, which stays valid after the plane is
			// deactivated.
			Instantiate(ParticleOneLightFlashPrefab,LightPlaneGO.transform.position,transform.rotation);
		}
	}
}

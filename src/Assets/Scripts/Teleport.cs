/*
 * Spawns a teleport particle effect and a 3D sound object at this object's position and rotation.
 */
using UnityEngine;



public class Teleport : MonoBehaviour {

	

	public GameObject TeleportParticleSystemStack;
	public GameObject Teleport3dSound;
	

	
	void PlayAnimation()
	{
		Instantiate (TeleportParticleSystemStack,transform.position,transform.rotation);
		Instantiate (Teleport3dSound,transform.position,transform.rotation);

	}
	
}

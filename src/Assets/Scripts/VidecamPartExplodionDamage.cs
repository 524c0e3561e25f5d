/*
 * Passes explosion damage on a part unchanged to the Videcam object's ExplosionDamage.
 */
using UnityEngine;

public class VidecamPartExplodionDamage : MonoBehaviour
{
	public GameObject Videcam;
	private void ExplosionDamage(int damage)
	{
		Videcam.SendMessage("ExplosionDamage", damage, SendMessageOptions.DontRequireReceiver);
	}
}

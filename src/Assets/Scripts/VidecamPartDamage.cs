/*
 * Forwards a hit on one camera part to the Videcam object, multiplied by DamageFactor; a factor of
 * 0 becomes 1.
 */
using UnityEngine;

public class VidecamPartDamage : MonoBehaviour
{
	public GameObject Videcam;
	public float DamageFactor = 1f;

	private void Start()
	{
		if (DamageFactor == 0f)
		{
			DamageFactor = 1f;
		}
	}
	private void Damage(int damage)
	{
		Videcam.SendMessage("Damage", damage * DamageFactor, SendMessageOptions.DontRequireReceiver);
	}
}

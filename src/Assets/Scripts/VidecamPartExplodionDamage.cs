using UnityEngine;

public class VidecamPartExplodionDamage : MonoBehaviour
{
	public GameObject Videcam;
	private void ExplosionDamage(int damage)
	{
		this.Videcam.SendMessage("ExplosionDamage", damage, SendMessageOptions.DontRequireReceiver);
	}
}

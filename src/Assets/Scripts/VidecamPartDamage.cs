using UnityEngine;

public class VidecamPartDamage : MonoBehaviour
{
	public GameObject Videcam;
	public float DamageFactor = 1f;

	private void Start()
	{
		if (this.DamageFactor == 0f)
		{
			this.DamageFactor = 1f;
		}
	}
	private void Damage(int damage)
	{
		this.Videcam.SendMessage("Damage", damage * this.DamageFactor, SendMessageOptions.DontRequireReceiver);
	}
}

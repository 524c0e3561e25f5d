/*
 * Fades out the decal on this object after a delay, then destroys the object and decrements the
 * shared bullet hole count. The fade runs faster the higher that count is.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace ThreeEyedGames.DecaliciousExample
{
	public class HoleAutoDestroy : MonoBehaviour
	{
		// Use this for initialization
		void Start()
		{
			StartCoroutine(this.RemoveDecal(gameObject));
		}

		// Update is called once per frame
		void Update()
		{
		}

		public float RemoveAfterSeconds = 1f;

		protected IEnumerator RemoveDecal(GameObject decal)
		{
			yield return new WaitForSeconds(RemoveAfterSeconds);
			Decal d = decal.GetComponent<Decal>();
			// The thresholds stack, so a count of 70 lowers Fade by 0.1+0.1+0.2 = 0.4 per second.
			while (d.Fade > 0)
			{
				d.Fade -= Time.deltaTime * 0.1f;

				if (global.BulletHolesCounter > 30)
				{
					d.Fade -= Time.deltaTime * 0.1f;
				}
				if (global.BulletHolesCounter > 60)
				{
					d.Fade -= Time.deltaTime * 0.2f;
				}
				if (global.BulletHolesCounter > 90)
				{
					d.Fade -= Time.deltaTime * 0.3f;
				}
				if (global.BulletHolesCounter > 120)
				{
					d.Fade -= Time.deltaTime * 0.4f;
				}
				if (global.BulletHolesCounter > 150)
				{
					d.Fade -= Time.deltaTime * 0.5f;
				}

				yield return null;
			}
			// Clears any overshoot below zero from the last step.
			d.Fade = 0;
			Destroy(decal);
			global.BulletHolesCounter--;
		}
	}
}

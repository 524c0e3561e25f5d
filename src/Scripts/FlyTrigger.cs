/*
 * Asks any enemy-tagged collider entering this trigger to run SetMoveToRandomPointTimer, if it has
 * that method.
 */
using UnityEngine;

public class FlyTrigger : MonoBehaviour
{
	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "enemy")
		{
			other.gameObject.SendMessage("SetMoveToRandomPointTimer", SendMessageOptions.DontRequireReceiver);
		}
	}
}

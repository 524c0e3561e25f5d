/*
 * Destroys its own object timer seconds after Start runs.
 */
using UnityEngine;

public class DeferredDestroy : MonoBehaviour
{
	public float timer;

	void Start ()
	{
		Destroy(gameObject,timer);
	}
}

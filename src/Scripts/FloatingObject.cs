/*
 * Makes a rigidbody float and drift in the lava of one level. Inside a fixed box of world
 * coordinates it pushes the body up and along +x with heavy drag whenever Center sinks below a set
 * height. Update keeps a fire effect running for 1.3 s after the last submerged physics step.
 */
using UnityEngine;

public class FloatingObject : MonoBehaviour
{
	private Rigidbody _Rigidbody;
	public GameObject Center;
	private float AngularDrag;
	private float Drag;
	public ParticleSystem FireInLavaParticleSystem;

	private float Underlava;
	
	void Start ()
	{
		_Rigidbody = GetComponent<Rigidbody>();
		if (Center == null)
		{
			// Falls back to this object's own position when no Center is assigned.
			Center = gameObject;
		}
	}

	void Update ()
	{
		if (global.LevelLava && FireInLavaParticleSystem != null)
		{
			if (Underlava >0)
			{
				FireInLavaParticleSystem.Play();
			}
			if (Underlava <=0)
			{
				FireInLavaParticleSystem.Stop();
			}
			if (Underlava >0)
			{
				Underlava-= Time.deltaTime;
			}
		}



	}
	
	void FixedUpdate ()
	{
		/* Some BaseLava coords */
		if (global.LevelLava && transform.position.x < -87 && transform.position.x >  -216 && transform.position.z > 39 && transform.position.z < 76 && transform.position.y > -21)
		{
			if (Center.transform.position.y < -18.8f)
			{
				// Between -18.8 and -18.75 only the push applies. Below -18.8 the velocity is also
				// cut each step, so 6 down becomes 4 down.
				_Rigidbody.velocity = _Rigidbody.velocity / 1.5f;
			}
			
			if (Center.transform.position.y < -18.75f)
			{
				_Rigidbody.AddForce(0, 150 , 0,ForceMode.Force);
				_Rigidbody.AddForce(65, 0, 0,ForceMode.Force);
				AngularDrag = 18.05f;
				Drag = 18.05f;
				Underlava = 1.3f;
			}
			else
			{
				AngularDrag = 0.05f;
				Drag = 0.05f;
			}
			
			_Rigidbody.angularDrag = AngularDrag;
			_Rigidbody.drag = Drag;
		}

	}
}

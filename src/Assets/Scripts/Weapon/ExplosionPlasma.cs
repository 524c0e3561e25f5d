/*
 * Plasma explosion: Start sends Damage 5 to every collider within the radius whose own object has
 * a Rigidbody. The second Update spawns the particle effect, pushes those bodies outward with an
 * upward modifier of 0.5, and shakes the camera according to the player's distance.
 */
using UnityEngine;

public class ExplosionPlasma : MonoBehaviour
{
    public float radius = 55.0F;
    public float power = 50.0F;
    public Transform ExplosionPS;
    public AudioSource audioS;

    int TimerExp;

    GameObject Player;

    float Distance;
    float DistanceTimer;

    void Start()
    {
        Vector3 explosionPos = transform.position;
        Collider[] colliders = Physics.OverlapSphere(explosionPos, radius);
        foreach (Collider hit in colliders)
        {
            Rigidbody rb = hit.GetComponent<Rigidbody>();


            if (rb != null)
            {
                rb.gameObject.SendMessage("Damage", 5, SendMessageOptions.DontRequireReceiver);
            }
        }

        Player = GameObject.Find("Player");
    }

    void Update()
    {
        audioS.volume = 0.5f;

        audioS.pitch = @global.timeScaleG * @global.timeScaleF;

        DistanceToPlayer();

        // Counts Update calls up to 3, so the block below runs exactly once, on the second call.
        if (TimerExp < 3)
        {
            TimerExp++;
        }

        if (TimerExp == 2)
        {           

            Instantiate(ExplosionPS, transform.position, transform.rotation);

            Vector3 explosionPos = transform.position;
            Collider[] colliders = Physics.OverlapSphere(explosionPos, radius);

            foreach (Collider hit in colliders)
            {
                Rigidbody rb = hit.GetComponent<Rigidbody>();

                if (rb != null)
                    rb.AddExplosionForce(power, explosionPos, radius, 0.5f);
            }

            // Within 10 units gives full shake, over 10 and under 30 gives half, and a distance of
            // exactly 0, or of 30 and beyond, leaves the shake unchanged.
            if (Distance > 0 && Distance <= 10)
            {
                @global.CameraJoltingForce = 1f;
            }
            if (Distance > 10 && Distance < 30)
            {
                @global.CameraJoltingForce = 0.5f;
            }
        }
    }

    void DistanceToPlayer()
    {
        // DistanceTimer starts at 0, so the first call already measures the distance, which is
        // then refreshed every 0.1 seconds.
        if (DistanceTimer >= 0)
        {
            DistanceTimer = DistanceTimer - Time.deltaTime;
        }

        if (DistanceTimer < 0)
        {
            DistanceTimer = 0.1f;

            Distance = Vector3.Distance(transform.position, Player.transform.position);
        }
    }
}

/*
 * A trigger that moves the player to TeleportPoint on every entry after clearing its horizontal
 * velocity, and moves other bodies carrying TeleportEnabled or EnemyRagdollMainObject there too.
 * Any other rigidbody only has its horizontal speed cleared and its fall capped at 100, and the
 * sound plays at most once per 0.1 seconds.
 */
using UnityEngine;

public class ManholeTeleportationScene1 : MonoBehaviour
{
    public Transform TeleportPoint;
    private Rigidbody rb;
    [SerializeField]public AudioSource audioS;
    [SerializeField]public AudioClip BlackTeleportSound;
    public float RateSound;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        audioS.volume = global.GeneralVolume * 0.05f;
        if (RateSound >= 0)
        {
            RateSound -= Time.deltaTime;
        }
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            // The shared counter goes up on each player entry, but this class never resets it.
            global.BlackPortalContactCount += 1;
            global.PlayerTimerInAir = 0;

            rb = other.gameObject.GetComponent<Rigidbody>();
            rb.velocity = new Vector3(0, rb.velocity.y, 0);
            other.gameObject.transform.position = TeleportPoint.position;
        }
        else{
            rb = other.gameObject.GetComponent<Rigidbody>();
            if (rb!= null){
                if(rb.velocity.y < -100){
                    rb.velocity = new Vector3(0, -100, 0);
                }
                else{
                    rb.velocity = new Vector3(0, rb.velocity.y, 0);
                }
            }
            if (other.gameObject.GetComponent<TeleportEnabled>() != null){
                other.gameObject.transform.position = TeleportPoint.position;
            }
            if (other.gameObject.GetComponent<EnemyRagdollMainObject>() != null){
                other.gameObject.transform.position = TeleportPoint.position;
            }
        }
        if (RateSound < 0){
            RateSound = 0.1f;
            // Pitch rises with fall speed: rb is the body that just entered, so one moving at -100
            // adds 1.0, and with no rigidbody the offset is 0.
            audioS.pitch = global.timeScaleG * global.timeScaleF * global.timeScaleWeapon + (rb != null ? rb.velocity.y * -0.01f : 0f);
            audioS.PlayOneShot(BlackTeleportSound);
        }
    }
}

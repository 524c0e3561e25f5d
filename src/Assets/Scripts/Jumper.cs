/*
 * A jump pad that opens once the global collected-coin count reaches NeedCollectedCoins and its
 * open timer has run out, then launches whatever lands on it upward. TimerOpen and OneShotAnim
 * gate the open animation. TimerOnAfterStart keeps the jump collider off for one second after
 * opening, and SoundCount debounces hits by frame count. Each launch or counted Damage hit while
 * open closes the pad and sets a 7 s wait before it can reopen. A launched player is also moved to
 * newPosTransform and has the jump and dash flags reset.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Jumper : MonoBehaviour
{
    private string GetTag;

    public int JumperType;

    public float Force;
    private Rigidbody rb;

    private Vector3 newPos;
    public Transform newPosTransform;

    public Transform ArrowPoint;
    public Transform ArrowPoint2;
    
    public AudioSource audioS;
    public AudioClip JumperSound;
    public AudioClip JumperReloadSound;

    /// <summary>
    /// Counted in frames, not seconds: each hit adds 6, and Update subtracts 1 per frame.
    /// </summary>
    float SoundCount;

    public ParticleSystem JumperParticleSystem;

    public Animation _Animation;
    public float TimerOpen;
    bool OneShotAnim;

    /// <summary>
    /// Launches since the last close; it is zeroed whenever the pad closes.
    /// </summary>
    int ReloadCounter;

    public Collider JumpCollider;


    bool OneTimeSpawnArrow;
    public GameObject ArrowPrefab;
    public GameObject ReloadArrowsPrefab;


    float TimerOnAfterStart;

    /// <summary>
    /// Threshold compared each frame with global.CollectedCoins.
    /// </summary>
    public int NeedCollectedCoins;

    void Start()
    {
        _Animation["open"].speed = 0.6f;
        _Animation["close"].speed = 1.1f;
        TimerOpen = 3;
        // A Force of 0 becomes 1000, and the value is then halved. The default therefore gives
        // 500, and launches push with 625 after the ×1.25.
        if (Force == 0)
        {
            Force = 1000;
        }
        Force = Force * 0.5f;
    }


    void Update()
    {

        SetSoundVolume();

        if (TimerOnAfterStart > 0)
        {
            TimerOnAfterStart -= Time.deltaTime;
        }

        if (TimerOpen > 0)
        {
            TimerOpen -= Time.deltaTime;
        }
        if (SoundCount > 0)
        {
            SoundCount -= 1;
        }

        // The collider stays off while TimerOnAfterStart is positive, so nothing is launched
        // during the first second after opening.
        if (TimerOnAfterStart <= 0)
        {
            JumpCollider.enabled = true;
        }
        else
        {
            JumpCollider.enabled = false;
        }

        // Checked every frame; JumperAnimationOpen itself limits opening to once per closed
        // period.
        if (global.CollectedCoins >= NeedCollectedCoins)
        {
            JumperAnimationOpen();
        }
        


    }

    /// <summary>
    /// Opens only when the timer has run out and the pad isn't already open. On the first opening
    /// only, the arrow prefab spawns 1–1.5 s later.
    /// </summary>
    void JumperAnimationOpen()
    {
        if (TimerOpen <= 0 && OneShotAnim == false)
        {
            if (OneTimeSpawnArrow == false)
            {
                OneTimeSpawnArrow = true;

                StartCoroutine(SpawnArrow(Random.Range(1f, 1.5f), ArrowPoint));

            }
                _Animation.Play("open");
            TimerOnAfterStart = 1.0f;
            OneShotAnim = true;
        }
    }


    void OnCollisionEnter(Collision info)
    {
        GetTag = info.gameObject.tag;
        // Hits from these tags are ignored entirely and don't touch the debounce.
        if (GetTag == "concrete" || GetTag == "coin" || GetTag == "slowmojar" || GetTag == "dynamic_metal")
        {

        }
        else if (SoundCount <= 0)
        {
            // Each counted hit blocks further hits for six frames, even while the pad is still
            // closed.
            SoundCount += 6;
            if (TimerOpen <= 0)
            {

                audioS.PlayOneShot(JumperSound);
                JumperParticleSystem.Play();

                // ReloadCounter is 1 right after the increment, so the close branch runs on every
                // launch: one use per opening.
                ReloadCounter += 1;
                if (ReloadCounter > 0)
                {
                    _Animation.CrossFade("close", 0.1f);
                    Instantiate(ReloadArrowsPrefab, ArrowPoint2.position , Quaternion.identity);

                    TimerOpen = 7;
                    OneShotAnim = false;

                    audioS.PlayOneShot(JumperReloadSound);
                    ReloadCounter = 0;
                }




                if (GetTag == "Player")
                {
                    // The player's velocity is zeroed and the player is moved to newPosTransform
                    // before the push, so each launch starts from the same point and speed. The
                    // player needs a Rigidbody.
                    rb = info.gameObject.GetComponent<Rigidbody>();
                    rb.velocity = new Vector3(0, 0, 0);
                    info.gameObject.transform.position = newPos;
                    info.gameObject.transform.position = newPosTransform.position;

                    rb.AddForce(transform.up * Force * 1.25f);
                    global.PlayerIsGrounded = true;
                    global.PlayerTimerInAir = 0;
                    global.CameraPlayAnimationJumpPlatform = true;
                    global.AvaliableDoubleJump = true;
                    global.AvaliableDash = true;
                }
                if (GetTag == "bullet")
                {
                    rb = info.gameObject.GetComponent<Rigidbody>();
                    rb.AddForce(transform.up * Force * 1.25f);
                }

                // Any other tag also needs a Rigidbody and loses its velocity before the push;
                // bullets keep theirs.
                if (GetTag != "Player" && GetTag != "bullet")
                {
                    rb = info.gameObject.GetComponent<Rigidbody>();
                    rb.velocity = new Vector3(0, 0, 0);
                    rb.AddForce(transform.up * Force * 1.25f);

                }

            }

        }
    }

    /// <summary>
    /// Message receiver: when the debounce is clear, it plays the effects. If the pad is open
    /// (OneShotAnim), it closes the pad and sets the 7 s wait just as a launch does.
    /// </summary>
    public void Damage(int damage)
    {
        if (SoundCount <= 0)
        {
            SoundCount += 6;
            audioS.PlayOneShot(JumperSound);
            JumperParticleSystem.Play();

            if (OneShotAnim) ReloadCounter += 1;
            if (ReloadCounter > 0)
            {
                _Animation.CrossFade("close", 0.1f);
                Instantiate(ReloadArrowsPrefab, ArrowPoint2.position, Quaternion.identity);

                TimerOpen = 7;
                OneShotAnim = false;

                audioS.PlayOneShot(JumperReloadSound);
                ReloadCounter = 0;
            }
        }
    }

    /// <summary>
    /// Volume is muted while global.NoSoundOnStart is above zero and is otherwise 5% of
    /// GeneralVolume; pitch follows the three time-scale factors.
    /// </summary>
    public void SetSoundVolume()
    {
        audioS.pitch = global.timeScaleG * global.timeScaleF * global.timeScaleWeapon;

        if (global.NoSoundOnStart <= 0)
        {
            audioS.volume = global.GeneralVolume * 0.05f;
        }
        else
        {
            audioS.volume = 0;
        }
    }

    /// <summary>
    /// Waits pause seconds, then spawns ArrowPrefab at the point's position with no rotation.
    /// </summary>
    private IEnumerator SpawnArrow(float pause, Transform SpawnerPoint)
    {
        yield return new WaitForSeconds(pause);

        Instantiate(ArrowPrefab, SpawnerPoint.position, Quaternion.identity);

    }
}

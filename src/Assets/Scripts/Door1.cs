/*
 * Opens a door 1.5 s after the object starts. The first time the player enters its trigger, it
 * shuts the door, starts Timeline3, sets global.Run and resets the instruction text timer.
 */
using UnityEngine;

public class Door1 : MonoBehaviour
{
    public Animation _Animation;

    private GameObject Timeline;

    public AudioSource audioS;
    public AudioClip OpenSound;
    public AudioClip CloseSound;

    float TimerOpenDoor;

    bool TumblerOpenDoor;

    bool TumblerCloseDoor;

    void Start()
    {
        // Closing plays at 1.5× speed and opening at 0.4×, so opening takes 2.5 times its clip
        // length.
        _Animation["close"].speed = 1.5f;
        _Animation["open"].speed = 0.4f;

        Timeline = GameObject.Find("Timeline3");
    }

    void Update()
    {
        SetSoundVolume();



        audioS.pitch = global.timeScaleG * global.timeScaleF;

        // TimerOpenDoor stops counting at 1.5 s, and TumblerOpenDoor makes the open animation play
        // only once.
        if (TimerOpenDoor < 1.5f)
        {
            TimerOpenDoor += Time.deltaTime;
        }
        if (TimerOpenDoor >= 1.5f && TumblerOpenDoor == false)
        {
            OpenDoor1();
            TumblerOpenDoor = true;
        }
    }

    public void SetSoundVolume()
    {
        if (global.NoSoundOnStart <= 0f)
        {
            audioS.volume = global.GeneralVolume * 0.05f;
        }
        else
        {
            audioS.volume = 0f;
        }

    }

    void OpenDoor1()
    {
        _Animation.Play("open");
    }

    void CloseDoor1()
    {
        _Animation.Play("close");
    }

    void PlaySoundOpen()
    {
        audioS.PlayOneShot(OpenSound);
    }

    void PlaySoundClose()
    {
        audioS.PlayOneShot(CloseSound);
    }

    void OnTriggerEnter(Collider other)
    {
        // TumblerCloseDoor lets this run only on the first player entry; later entries do nothing.
        if (TumblerCloseDoor == false && other.tag == "Player")
        {
            print("Start");
            // If no object named Timeline3 was found in Start, Timeline is null and this call
            // throws.
            Timeline.SendMessage("StartTimeline");
            
            global.Run = true;
            _Animation.Play("close");
            TumblerCloseDoor = true;
            global.InstructionTextTimer = 0f;

        }
    }
}

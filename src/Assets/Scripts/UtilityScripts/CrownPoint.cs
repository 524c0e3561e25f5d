/*
 * A trigger pad that crowns enemies. An enemy that enters gets PutOnCrown(1f) sent up its
 * hierarchy and Revive(2) sent to itself, and the pad plays its stack animation. A player or
 * barrel that enters plays the error animation and an error sound, limited to once per 0.25
 * seconds by rate, which Update counts down.
 */
using UnityEngine;

public class CrownPoint : MonoBehaviour
{
    private string GetTag;
    public Animation _Animation;

    public AudioSource audioS;
    public AudioClip CrownSound;
    public AudioClip CoronationSound;
    public AudioClip CoronationErrorSound;

    private float rate;

    void Start()
    {
        
    }

    void Update()
    {
        if (rate > 0)
        {
            rate = rate - Time.deltaTime;
        }

        SetSoundVolume();
    }

    private void OnTriggerEnter(Collider other)
    {
        GetTag = other.tag;

        if(GetTag == "Player" || GetTag == "barrel")
        {
            // Stop before Play restarts the clip from the beginning even if it is already playing.
            _Animation.Stop();
            _Animation.Play("CrowningPadStackError");

            if (rate <= 0)
            {
                PlaySoundCoronationError();
                rate = 0.25f;
            }
        }

        if(GetTag == "enemy")
        {
            // DontRequireReceiver lets any enemy collider enter without error, whether or not it
            // handles these messages.
            other.SendMessageUpwards("PutOnCrown", 1f, SendMessageOptions.DontRequireReceiver);
            other.SendMessage("Revive", 2, SendMessageOptions.DontRequireReceiver);
            _Animation.Stop();
            _Animation.Play("CrowningPadStack");
        }
    }



    private void PlaySoundCoronation()
    {
        audioS.PlayOneShot(CoronationSound);
    }

    private void PlaySoundCoronationError()
    {
        audioS.PlayOneShot(CoronationErrorSound);
    }


    public void SetSoundVolume()
    {
        audioS.pitch = global.timeScaleG * global.timeScaleF * global.timeScaleWeapon;

        if (global.NoSoundOnStart <= 0)
        {
            audioS.volume = (global.GeneralVolume * 0.05f);
        }
        else
        {
            audioS.volume = 0;
        }
    }
}

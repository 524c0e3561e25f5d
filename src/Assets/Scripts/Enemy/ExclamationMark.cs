/*
 * Pop-up mark that plays its start animation at 1.5 times speed and a one-shot sound, destroys
 * itself after 5 seconds, and resets its world rotation to identity every frame. Volume and pitch
 * follow the global settings, and the sound is muted while NoSoundOnStart is above zero.
 */
using UnityEngine;

public class ExclamationMark : MonoBehaviour
{

    public Animation _Animation;
    public AudioSource audioS;
    public AudioClip ExclamationMarkSound;
    
    void Awake()
    {
        _Animation["start"].speed = 1.5f;
        _Animation.Play("start");
        
        Destroy(gameObject, 5);
    }

    // Use this for initialization
    void Start()
    {
        SetSoundVolume();
        audioS.PlayOneShot(ExclamationMarkSound);
    }

    // Update is called once per frame
    void Update()
    {
        SetSoundVolume();
        transform.rotation = Quaternion.identity;
       
    }

    public void SetSoundVolume()
    {
        audioS.pitch = @global.timeScaleG * @global.timeScaleF * @global.timeScaleWeapon;
        if (@global.NoSoundOnStart <= 0)
        {
            audioS.volume = @global.GeneralVolume * 0.05f;
        }
        else
        {
            audioS.volume = 0;
        }
    }
}

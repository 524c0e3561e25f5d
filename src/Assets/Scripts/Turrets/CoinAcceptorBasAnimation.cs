/*
 * Runs an 11-second countdown in the shared global.TimerCoinAcceptorOpen, shows it on a
 * TextMeshPro label as 00:SS, and plays the attached Animation once when it reaches zero. Update
 * does the countdown, the one-time trigger, the clamp, the label and the audio settings in that
 * order every frame.
 */
using UnityEngine;
using TMPro;

public class CoinAcceptorBasAnimation : MonoBehaviour
{
    public bool Tumbler;
    public bool OneShotAnimation;

    public Animation _Animation;
    public AudioSource audioS;
    public AudioClip CoinAOpenSound;
    public AudioClip CoinAFlapSound;
    public TextMeshPro TimerTextMeshPro;
    public GameObject TimerTextMeshProGO;


    void Start()
    {
        _Animation["CoinAcceptorBas"].speed = 1;

        global.TimerCoinAcceptorOpen = 11;
    }

    void Update()
    {
        if (global.TimerCoinAcceptorOpen > 0)
        {
            // Unscaled time keeps the countdown at real speed whatever Time.timeScale is.
            global.TimerCoinAcceptorOpen = global.TimerCoinAcceptorOpen - Time.unscaledDeltaTime;
        }
        else
        {
            if (Tumbler == false)
            {
                // Tumbler latches so Play fires only on the first frame the timer is at or below
                // zero.
                Tumbler = true;
                _Animation.Play();
            }
        }

        if (global.TimerCoinAcceptorOpen <= 0)
        {
            global.TimerCoinAcceptorOpen = 0;
        }

        if (global.TimerCoinAcceptorOpen < 10)
        {
            // Pads single digits: 9.7 truncates to 9 and shows 00:09, while 10 and 11 take the
            // other branch.
            TimerTextMeshPro.text = "00:0" + (int)global.TimerCoinAcceptorOpen;
        }
        else
        {
            TimerTextMeshPro.text = "00:" + (int)global.TimerCoinAcceptorOpen;
        }

        SetSoundVolume();
    }

    public void SetSoundVolume()
    {
        // Pitch follows the game speed factors, e.g. 0.5 × 1 gives half-pitch audio; volume is
        // silenced while NoSoundOnStart is positive.
        audioS.pitch = global.timeScaleG * global.timeScaleF;

        if (global.NoSoundOnStart <= 0)
        {
            audioS.volume = (global.GeneralVolume * 0.05f);
        }
        else
        {
            audioS.volume = 0;
        }
    }


    private void PlaySoundCoinAOpen()
    {
        audioS.PlayOneShot(CoinAOpenSound);
    }

    private void PlaySoundCoinAFlap()
    {
        audioS.PlayOneShot(CoinAFlapSound);
    }
}

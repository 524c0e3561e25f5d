/*
 * At startup, slows the "Start" clip to a quarter speed and doubles the speed of the button's
 * press and release clips. Each frame, it keeps the audio source's pitch and volume in step with
 * global settings and counts OverlapSphereRateOnButton down toward zero.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class HeadInstallationAnim : MonoBehaviour
{
    public Animation _Animation;
    Animation _AnimationButton;

    public AudioSource audioS;

    public GameObject SquareButton;

    public GameObject SpherePoint;
    public LayerMask _LayerMaskButton;

    bool TumblerClose;

    float OverlapSphereRateOnButton;

    public bool done;
    bool ButtonActivate;


    void Start()
    {
        _Animation["Start"].speed = 0.25f;

        // SquareButton needs an Animation component with "Pressed" and "Unpressed" clips for these
        // speed settings.
        _AnimationButton = SquareButton.GetComponent<Animation>();

        _AnimationButton["Pressed"].speed = 2.0f;
        _AnimationButton["Unpressed"].speed = 2.0f;


    }

    void Update()
    {

        SetSoundVolume();


        // The countdown stops at the first frame it reaches zero or below.
        if (OverlapSphereRateOnButton > 0)
        {
            OverlapSphereRateOnButton -= Time.deltaTime;
        }
    }

    /// <summary>
    /// Volume is muted while global.NoSoundOnStart is above zero and is otherwise 5% of
    /// GeneralVolume; pitch is the product of the three time-scale factors.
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
}

/*
 * Runs three pressure buttons that release slow-mo, energy and health bonus prefabs while a tagged
 * object rests on them, limited by global stock counters. Start finds the buttons and their sphere
 * points by object name. On each frame, Update refreshes audio, the green/red stock lights and the
 * stock numbers, then checks each button every 0.1 s with an overlap sphere. A pressed button
 * calls the matching Drop method, and the countdowns tick down last. Holding the slow-mo and
 * energy buttons together for 0.25 s sets global.Ach12.
 */
using UnityEngine;
using TMPro;


public class DispenserBonus : MonoBehaviour
{
    public Animation _Animation;
    /// <summary>
    /// Animation components of the three round buttons, fetched in Start.
    /// </summary>
    Animation _AnimationButtonSlowMo;
    Animation _AnimationButtonEnergy;
    Animation _AnimationButtonHealth;

    public GameObject CreatePoint;
    public GameObject ParticleSystemPoint;

    public GameObject SlowMoBonusPrefab;
    public GameObject EnergyBonusPrefab;
    public GameObject HealthBonusPrefab;

    public AudioSource audioS;
    public AudioClip DispenserSignalSound;

    GameObject RoundButtonSlowMo;
    GameObject RoundButtonEnergy;
    GameObject RoundButtonHealth;

    public LayerMask _LayerMaskButton;
    GameObject myInstance;
    bool TumblerClose;
    /// <summary>
    /// Seconds until each button's next overlap check. They start at 0, so every button is checked
    /// on the first frame.
    /// </summary>
    float OverlapSphereRateOnButtonSlowMo;
    float OverlapSphereRateOnButtonEnergy;
    float OverlapSphereRateOnButtonHealth;

    public GameObject ParticleSystemPrefab;

    public int RandomAmmo;

    public bool done;
    /// <summary>
    /// Per-button drop cooldowns: after a drop, that button waits 2 s before it can release again.
    /// </summary>
    public float RateDropSlowMo = 0;
    public float RateDropEnergy = 0;
    public float RateDropHealth = 0;
    public float RatePlayAnimDispenser = 0;

    /// <summary>
    /// Press state from the latest check. The slow-mo and energy flags keep their value until the
    /// next check, while the health flag is cleared at the top of every frame.
    /// </summary>
    bool ButtonSlowMoActivate;
    bool ButtonEnergyActivate;
    bool ButtonHealthActivate;
    bool TubeClear;

    private GameObject SpherePointSlowMo;
    private GameObject SpherePointEnergy;
    private GameObject SpherePointHealth;

    public Light LightSlowMo;
    public Light LightEnergy;
    public Light LightHealth;

    public Color colorGreen;
    public Color colorRed;

    public TextMeshPro DispenserSlowMoText;
    public TextMeshPro DispenserEnergyText;
    public TextMeshPro DispenserHealthText;

    /// <summary>
    /// Seconds that the slow-mo and energy buttons have been held together. It resets to 0 as soon
    /// as either flag is false.
    /// </summary>
    public float TimerAchievement;


    /// <summary>
    /// Objects are looked up by exact name. If any of them is missing, Find returns null and the
    /// GetComponent call or a later transform read throws.
    /// </summary>
    void Start()
    {
        SpherePointSlowMo = GameObject.Find("SpherePointSlowMo");
        RoundButtonSlowMo = GameObject.Find("RoundButtonSlowMo");
        _AnimationButtonSlowMo = RoundButtonSlowMo.GetComponent<Animation>();
        // Press and release animations play at double speed on all three buttons.
        _AnimationButtonSlowMo["Pressed"].speed = 2f;
        _AnimationButtonSlowMo["Unpressed"].speed = 2f;

        SpherePointHealth = GameObject.Find("SpherePointHealth");
        RoundButtonHealth = GameObject.Find("RoundButtonHealth");
        _AnimationButtonHealth = RoundButtonHealth.GetComponent<Animation>();
        _AnimationButtonHealth["Pressed"].speed = 2f;
        _AnimationButtonHealth["Unpressed"].speed = 2f;


        SpherePointEnergy = GameObject.Find("SpherePointEnergy");
        RoundButtonEnergy = GameObject.Find("RoundButtonEnergy");
        _AnimationButtonEnergy = RoundButtonEnergy.GetComponent<Animation>();
        _AnimationButtonEnergy["Pressed"].speed = 2f;
        _AnimationButtonEnergy["Unpressed"].speed = 2f;

    }

    void Update()
    {
        SetSoundVolume();
        LightSetColor();
        DrawDispenserNumbers();


        //SlowMo
        if (OverlapSphereRateOnButtonSlowMo <= 0)
        {
            // The flag is cleared before the scan, so it is true only if a matching collider is
            // found this time. It then holds for the next 0.1 s.
            ButtonSlowMoActivate = false;
            OverlapSphereRateOnButtonSlowMo = 0.1f;

            // Only colliders on _LayerMaskButton within 0.9 units are tested, and of those only
            // the four tags below count.
            Collider[] colliders_d = Physics.OverlapSphere(SpherePointSlowMo.transform.position, 0.9f, _LayerMaskButton);
            foreach (Collider c in colliders_d)
            {

                if (c.tag == "dynamic_metal" || c.tag == "enemy" || c.tag =="Player" || c.tag == "barrel")
                {
                    ButtonSlowMoActivate = true;
                }

            }

            // A press is handled every 0.1 s, but DropSlowMo enforces its own 2 s cooldown and the
            // stock limits, so a held button does not drop every check.
            if (ButtonSlowMoActivate == true)
            {
                _AnimationButtonSlowMo.CrossFade("Pressed", 0.125f);
                PlayAnimDispenser();
                DropSlowMo();
            }
            else
            {
                _AnimationButtonSlowMo.CrossFade("Unpressed", 0.5f);
            }

        }


        //Energy
        if (OverlapSphereRateOnButtonEnergy <= 0)
        {
            ButtonEnergyActivate = false;
            OverlapSphereRateOnButtonEnergy = 0.1f;

            Collider[] colliders_d = Physics.OverlapSphere(SpherePointEnergy.transform.position, 0.9f, _LayerMaskButton);
            foreach (Collider c in colliders_d)
            {

                if (c.tag == "dynamic_metal" || c.tag == "enemy" || c.tag == "Player" || c.tag == "barrel")
                {
                    ButtonEnergyActivate = true;
                }

            }

            if (ButtonEnergyActivate == true)
            {
                _AnimationButtonEnergy.CrossFade("Pressed", 0.125f);
                PlayAnimDispenser();
                DropEnergy();
            }
            else
            {
                _AnimationButtonEnergy.CrossFade("Unpressed", 0.5f);
            }

        }


        //Health
        ButtonHealthActivate = false;
        // ButtonHealthActivate was cleared just above on every frame, so it is true only on a scan
        // frame. Health plays no part in the achievement timer below.
        if (OverlapSphereRateOnButtonHealth <= 0)
        {
            OverlapSphereRateOnButtonHealth = 0.1f;

            Collider[] colliders_d = Physics.OverlapSphere(SpherePointHealth.transform.position, 0.9f, _LayerMaskButton);
            foreach (Collider c in colliders_d)
            {

                if (c.tag == "dynamic_metal" || c.tag == "enemy" || c.tag == "Player" || c.tag == "barrel")
                {
                    ButtonHealthActivate = true;
                }
            }

            if (ButtonHealthActivate == true)
            {
                _AnimationButtonHealth.CrossFade("Pressed", 0.125f);
                PlayAnimDispenser();
                DropHealth();
            }
            else
            {
                _AnimationButtonHealth.CrossFade("Unpressed", 0.5f);
            }

        }

        // The slow-mo and energy flags persist between scans, so the timer accumulates smoothly.
        // At 60 fps, roughly 15 frames of both being held set Ach12.
        if (ButtonEnergyActivate == true && ButtonSlowMoActivate == true)
        {
            if (TimerAchievement < 0.25f)
            {
                TimerAchievement += Time.deltaTime;
            }
            else
            {
                global.Ach12 = true;
            }
        }
        else
        {
            TimerAchievement = 0;
        }



        // The countdowns run after the checks, so a timer reset to 0.1 this frame already loses
        // this frame's deltaTime.
        if (OverlapSphereRateOnButtonSlowMo > 0)
        {
            OverlapSphereRateOnButtonSlowMo -= Time.deltaTime;
        }

        if (OverlapSphereRateOnButtonHealth > 0)
        {
            OverlapSphereRateOnButtonHealth -= Time.deltaTime;
        }

        if (OverlapSphereRateOnButtonEnergy > 0)
        {
            OverlapSphereRateOnButtonEnergy -= Time.deltaTime;
        }

        if (RateDropSlowMo > 0)
        {
            RateDropSlowMo -= Time.deltaTime;
        }

        if (RateDropHealth > 0)
        {
            RateDropHealth -= Time.deltaTime;
        }

        if (RateDropEnergy > 0)
        {
            RateDropEnergy -= Time.deltaTime;
        }

        if (RatePlayAnimDispenser > 0)
        {
            RatePlayAnimDispenser -= Time.deltaTime;
        }
    }


    private void DrawDispenserNumbers()
    {
        DispenserSlowMoText.text = "" + global.SlowMoDispenserCount;
        DispenserHealthText.text = "" + global.HealthDispenserCount;
        DispenserEnergyText.text = "" + global.EnergyDispenserCount;
    }

    /// <summary>
    /// Only rearms the 2 s RatePlayAnimDispenser countdown, and only once it has run out. It plays
    /// nothing itself.
    /// </summary>
    private void PlayAnimDispenser()
    {
        if (RatePlayAnimDispenser <= 0)
        {
            RatePlayAnimDispenser = 2f;
        }
    }

    //Drop
    private void DropSlowMo()
    {
        // Four conditions must all hold: the cooldown is over, the button is pressed,
        // SlowMoTotalCount is under 75, and stock is above 0. For example, stock 3 with a barrel
        // left on the button drops at 0, 2 and 4 s, then the light turns red.
        if (RateDropSlowMo <= 0 && ButtonSlowMoActivate == true && global.SlowMoTotalCount < 75 && global.SlowMoDispenserCount > 0)
        {
            global.SlowMoDispenserCount--;

            RateDropSlowMo = 2f;
            DropSlowMoBonusPrefab();
            _Animation.Stop();
            _Animation.Play("DispenserBonus");
        }
    }

    private void DropHealth()
    {
        // Health uses the same rule with no total cap: only the cooldown, the press and the stock
        // are checked.
        if (RateDropHealth <= 0 && ButtonHealthActivate == true && global.HealthDispenserCount > 0)
        {
            global.HealthDispenserCount--;

            RateDropHealth = 2f;
            DropHealthBonusPrefab();
            _Animation.Stop();
            _Animation.Play("DispenserBonus");
        }
    }

    private void DropEnergy()
    {
        // Energy is capped at 75 by global.EnergyTotalCount, like slow-mo.
        if (RateDropEnergy <= 0 && ButtonEnergyActivate == true && global.EnergyTotalCount < 75 && global.EnergyDispenserCount > 0)
        {
            global.EnergyDispenserCount--;

            RateDropEnergy = 2f;
            DropEnergyBonusPrefab();
            _Animation.Stop();
            _Animation.Play("DispenserBonus");
        }
    }

    /// <summary>
    /// Each bonus spawns unrotated within 0.5 units of CreatePoint.
    /// </summary>
    void DropSlowMoBonusPrefab()
    {
        Instantiate(SlowMoBonusPrefab, CreatePoint.transform.position + Random.insideUnitSphere * 0.5f, Quaternion.identity); // spawn sphere
    }
    void DropEnergyBonusPrefab()
    {
        Instantiate(EnergyBonusPrefab, CreatePoint.transform.position + Random.insideUnitSphere * 0.5f, Quaternion.identity); // spawn sphere
    }
    void DropHealthBonusPrefab()
    {
        Instantiate(HealthBonusPrefab, CreatePoint.transform.position + Random.insideUnitSphere * 0.5f, Quaternion.identity); // spawn sphere
    }

    void PlaySoundSignal()
    {
        audioS.PlayOneShot(DispenserSignalSound);
    }

    /// <summary>
    /// Each light is green while that bonus has stock left, and red at zero or below.
    /// </summary>
    private void LightSetColor()
    {
        if (global.SlowMoDispenserCount > 0)
        {
            LightSlowMo.color = colorGreen;
        }
        else
        {
            LightSlowMo.color = colorRed;
        }

        if (global.EnergyDispenserCount > 0)
        {
            LightEnergy.color = colorGreen;
        }
        else
        {
            LightEnergy.color = colorRed;
        }

        if (global.HealthDispenserCount > 0)
        {
            LightHealth.color = colorGreen;
        }
        else
        {
            LightHealth.color = colorRed;
        }
    }

    /// <summary>
    /// Pitch is the product of three global time scales. Volume is GeneralVolume × 0.05, or 0 while
    /// NoSoundOnStart is positive.
    /// </summary>
    public void SetSoundVolume()
    {
        audioS.pitch = global.timeScaleG * global.timeScaleF * global.timeScaleWeapon;

        if (global.NoSoundOnStart <= 0f)
        {
            audioS.volume = global.GeneralVolume * 0.05f;
        }
        else
        {
            audioS.volume = 0f;
        }

    }

}

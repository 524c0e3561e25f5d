/*
 * Opens and closes a tube animation depending on whether anything blocks it, spawns one of ten
 * weapon prefabs, and plays its open and close sounds. Every 5.2 s, Update scans a 3.3-unit sphere
 * around OverlapSpherePoint. The result is held in TubeClear, which drives a cross-fade to Close
 * or Open on every frame until the next scan. Update also refreshes the audio settings on each
 * frame.
 */
using UnityEngine;


public class Dispenser : MonoBehaviour
{
    public Animation _Animation;

    public GameObject CreatePoint;
    public GameObject ParticleSystemPoint;
    public GameObject OverlapSpherePoint;

    public GameObject Weapon1Prefab;
    public GameObject Weapon2Prefab;
    public GameObject Weapon3Prefab;
    public GameObject Weapon4Prefab;
    public GameObject Weapon5Prefab;
    public GameObject Weapon6Prefab;
    public GameObject Weapon7Prefab;
    public GameObject Weapon8Prefab;
    public GameObject Weapon9Prefab;
    public GameObject Weapon10Prefab;

    public AudioSource audioS;
    public AudioClip DispenserOpenSound;
    public AudioClip DispenserOpenStartSound;
    public AudioClip DispenserCloseSound;
    public AudioClip DispenserCloseClapSound;

    public GameObject DispenserButton;
    public LayerMask _LayerMaskButton;

    float TimerClose = 0;
    bool TumblerClose;
    float OverlapSphereRateOnButton;
    /// <summary>
    /// Seconds until the next tube scan. It starts at 0, so the first Update scans at once.
    /// </summary>
    float OverlapSphereRateOnTube;

    public GameObject ParticleSystemPrefab;

    public int RandomAmmo;

    public bool done;
    public float RateDrop = 0;
    bool ButtonActivate;
    /// <summary>
    /// Result of the last scan, kept for the whole 5.2 s interval. It is false until the first
    /// scan.
    /// </summary>
    bool TubeClear;

    private GameObject OverlapSphereRateOnButtonPoint;


    void Start()
    {
        OverlapSphereRateOnButtonPoint = GameObject.Find("OverlapSphereRateOnButtonPoint");
    }

    void Update()
    {
        SetSoundVolume();

        //animation close
        if (OverlapSphereRateOnTube > 0)
        {
            OverlapSphereRateOnTube -= Time.deltaTime;
        }

        if (OverlapSphereRateOnTube <= 0)
        {
            OverlapSphereRateOnTube = 5.2f;

            // Assume the tube is clear, then let any blocking collider below set it back to false.
            TubeClear = true;

            // Only the tags below decide: any dynamic_metal, Player or barrel collider within 3.3
            // units keeps the tube open. No layer mask filters the colliders first.
            Collider[] colliders_d = Physics.OverlapSphere(OverlapSpherePoint.transform.position, 3.3f);// all layers
            foreach (Collider c in colliders_d)
            {

                if (c.tag == "dynamic_metal")
                {
                    TubeClear = false;
                }
                if (c.tag == "Player")
                {
                    TubeClear = false;
                }
                if (c.tag == "barrel")
                {
                    TubeClear = false;
                }
            }
        }

        // The same cross-fade is issued every frame. An object that arrives just after a scan is
        // only noticed at the next scan, up to 5.2 s later.
        if (TubeClear == true)
        {
            _Animation.CrossFade("Close", 0.25f);
        }
        else
        {
            _Animation.CrossFade("Open", 0.25f);
        }


        if (TimerClose > 0)
        {
            TimerClose -= Time.deltaTime;
        }


    }


    /// <summary>
    /// Each DropWeaponN method spawns the matching WeaponNPrefab at CreatePoint with a random
    /// rotation. The methods differ only in the prefab.
    /// </summary>
    void DropWeapon1Prefab()
    {
        // Spawn Prefab 
        Instantiate(Weapon1Prefab, CreatePoint.transform.position, Random.rotation);

    }
    void DropWeapon2Prefab()
    {
        // Spawn Prefab 
        Instantiate(Weapon2Prefab, CreatePoint.transform.position, Random.rotation);

    }
    void DropWeapon3Prefab()
    {
        // Spawn Prefab 
        Instantiate(Weapon3Prefab, CreatePoint.transform.position, Random.rotation);

    }
    void DropWeapon4Prefab()
    {
        // Spawn Prefab 
        Instantiate(Weapon4Prefab, CreatePoint.transform.position, Random.rotation);

    }
    void DropWeapon5Prefab()
    {
        // Spawn Prefab 
        Instantiate(Weapon5Prefab, CreatePoint.transform.position, Random.rotation);

    }
    void DropWeapon6Prefab()
    {
        // Spawn Prefab 
        Instantiate(Weapon6Prefab, CreatePoint.transform.position, Random.rotation);

    }
    void DropWeapon7Prefab()
    {
        // Spawn Prefab 
        Instantiate(Weapon7Prefab, CreatePoint.transform.position, Random.rotation);

    }
    void DropWeapon8Prefab()
    {
        // Spawn Prefab 
        Instantiate(Weapon8Prefab, CreatePoint.transform.position, Random.rotation);

    }
    void DropWeapon9Prefab()
    {
        // Spawn Prefab 
        Instantiate(Weapon9Prefab, CreatePoint.transform.position, Random.rotation);

    }
    void DropWeapon10Prefab()
    {
        // Spawn Prefab 
        Instantiate(Weapon10Prefab, CreatePoint.transform.position, Random.rotation);

    }


    void PlaySoundOpen()
    {
        audioS.PlayOneShot(DispenserOpenSound);
    }

    void PlaySoundOpenStart()
    {
        audioS.PlayOneShot(DispenserOpenStartSound);
    }

    void PlaySoundClose()
    {
        audioS.PlayOneShot(DispenserCloseSound);
    }

    void PlaySoundCloseClap()
    {
        audioS.PlayOneShot(DispenserCloseClapSound);
    }

    /// <summary>
    /// Pitch here uses only timeScaleG × timeScaleF, without timeScaleWeapon. Volume is
    /// GeneralVolume × 0.05, or 0 while NoSoundOnStart is positive.
    /// </summary>
    public void SetSoundVolume()
    {
        audioS.pitch = global.timeScaleG * global.timeScaleF;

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

/*
 * Drops weapon pickups and coins from a single spawn point, pushing each weapon along the
 * dispenser's down direction. MainDrop picks a random available weapon from 2 to 10 and starts a
 * coroutine that spawns several of it 0.25 s apart. In dev mode F1 triggers it directly. DropCoin
 * and DropAmmo1 are smaller fixed drops, and every drop restarts the dispenser animation first.
 * Audio pitch and volume follow the shared @global time scales and volume every frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class AmmoDispenser : MonoBehaviour
{
    public TextMeshPro TimeText;
    public float TimeDropMinimum;
    public int TimerDropTemp;
    public float StopTimeDrop;
    public float TimeDropCoin;
    public float TimeDrop;
    public Animation _Animation;

    public GameObject CreatePoint;
    public GameObject ParticleSystemPoint;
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
    public GameObject CoinPrefab;

    public AudioSource audioS;
    public AudioClip LampSound;
    public GameObject ParticleSystemPrefab;

    public GameObject Temp;
    public int RandomAmmo;
    public bool done;
    private float TimerNullAmmoDrop;
    private bool TumblerNullAmmoDrop;
    

    void Start()
    {
        // The countdown starts at 16 s, and Update then cycles it back to 4 whenever it runs out.
        TimeDropMinimum = 16;
        
    }

    // Update is called once per frame
    void Update()
    {
        SetSoundVolume();

        if (@global.DevMode && Input.GetKeyDown(KeyCode.F1))
        {
            // Stop before Play makes the animation replay from its start even if it is still
            // running.
            _Animation.Stop();
            _Animation.Play();
            MainDrop();
        }

        // Subtracts elapsed time until the value reaches zero or below, then resets it to 4. After
        // the first 16 s the value cycles roughly every 4 s.
        if (TimeDropMinimum > 0)
        {
            TimeDropMinimum -= 1*Time.deltaTime;
        }
        else
        {
            TimeDropMinimum = 4;
        }
    }
    void DropCoin()
    {
        _Animation.Stop();
        _Animation.Play();
        // Four coins, invoked by method name at 0, 0.25, 0.5 and 0.75 s. Renaming DropCoinPrefab
        // would break these calls without any compile error.
        Invoke("DropCoinPrefab", 0);
        Invoke("DropCoinPrefab", 0.25f);
        Invoke("DropCoinPrefab", 0.5f);
        Invoke("DropCoinPrefab", 0.75f);
    }
    void DropAmmo1()
    {
        _Animation.Stop();
        _Animation.Play();
        // Three weapon 1 pickups, 0.25 s apart.
        StartCoroutine(DropWeapon1Prefab(3));
    }
    void PlayAnim()
    {
        _Animation.Stop();
        _Animation.Play();
    }
    void MainDrop()
    {
        StopTimeDrop = 5;
        TimeDrop = 17;
        _Animation.Stop();
        _Animation.Play();
        // Rerolls until @global marks the drawn weapon available. The int Random.Range excludes
        // 11, so draws run from 2 to 10, and each draw is printed to the log.
        do
        {
            done = true;
            RandomAmmo = Random.Range(2, 11);
            print("RandomAmmo " + RandomAmmo);
            if(RandomAmmo==2 && !@global.Weapon2Available) { done = false; }
            if (RandomAmmo == 3 && !@global.Weapon3Available) { done = false; }
            if (RandomAmmo == 4 && !@global.Weapon4Available) { done = false; }
            if (RandomAmmo == 5 && !@global.Weapon5Available) { done = false; }
            if (RandomAmmo == 6 && !@global.Weapon6Available) { done = false; }
            if (RandomAmmo == 7 && !@global.Weapon7Available) { done = false; }
            if (RandomAmmo == 8 && !@global.Weapon8Available) { done = false; }
            if (RandomAmmo == 9 && !@global.Weapon9Available) { done = false; }
            if (RandomAmmo == 10 && !@global.Weapon10Available) { done = false; }
            // Without this exit the loop would spin forever when weapons 2 to 10 are all
            // unavailable. RandomAmmo 0 then matches no branch, so nothing drops.
            if(!@global.Weapon2Available && (!@global.Weapon3Available &&
                (!@global.Weapon4Available && (!@global.Weapon5Available &&
                (!@global.Weapon6Available && (!@global.Weapon7Available &&
                (!@global.Weapon8Available && (!@global.Weapon9Available &&
                (!@global.Weapon10Available))))))))) { done =true; RandomAmmo = 0; }
        }
        while (!done);

        // Weapons 2, 3 and 8 give four pickups; 4, 5 and 7 give three; 6 and 9 give two. Four
        // pickups span 0.75 s from first to last.
        if (RandomAmmo == 1) { StartCoroutine(DropWeapon1Prefab(5)); }
        if (RandomAmmo == 2) { StartCoroutine(DropWeapon2Prefab(4)); }
        if (RandomAmmo == 3) { StartCoroutine(DropWeapon3Prefab(4)); }
        if (RandomAmmo == 4) { StartCoroutine(DropWeapon4Prefab(3)); }
        if (RandomAmmo == 5) { StartCoroutine(DropWeapon5Prefab(3)); }
        if (RandomAmmo == 6) { StartCoroutine(DropWeapon6Prefab(2)); }
        if (RandomAmmo == 7) { StartCoroutine(DropWeapon7Prefab(3)); }
        if (RandomAmmo == 8) { StartCoroutine(DropWeapon8Prefab(4)); }
        if (RandomAmmo == 9) { StartCoroutine(DropWeapon9Prefab(2)); }
        // Weapon 10 is a single instance with the spawn point's rotation and no push, and it does
        // not set the drop text alpha.
        if (RandomAmmo == 10) { Instantiate(Weapon10Prefab, CreatePoint.transform.position, CreatePoint.transform.rotation); }
    }
    void DropCoinPrefab()
    {
        // Coins are spawned unrotated and without any applied force.
        Temp = Instantiate(CoinPrefab, CreatePoint.transform.position, Quaternion.identity);
    }
    /// <summary>
    /// Weapon 1 keeps the spawn point's rotation, unlike the other weapon coroutines.
    /// </summary>
    IEnumerator DropWeapon1Prefab(int count)
    {
        for (var i = 0; i < count; i++)
        {
            // Set to 3 on each spawn, so every pickup in a burst refreshes the shared value.
            @global.DropAmmoTextAlpha = 3;
            Temp = Instantiate(Weapon1Prefab, CreatePoint.transform.position, CreatePoint.transform.rotation);
            // The force uses the dispenser's own down direction, so it does not depend on the
            // item's rotation. The prefab must have a Rigidbody.
            Temp.GetComponent<Rigidbody>().AddForce(transform.up * -2500);
            yield return new WaitForSeconds(0.25f);
        }
    }
    /// <summary>
    /// Weapon 2: push first, then a random orientation, 0.25 s between pickups.
    /// </summary>
    IEnumerator DropWeapon2Prefab(int count)
    {
        for (var i = 0; i < count; i++)
        {
            @global.DropAmmoTextAlpha = 3;
            Temp = Instantiate(Weapon2Prefab, CreatePoint.transform.position, CreatePoint.transform.rotation);
            Temp.GetComponent<Rigidbody>().AddForce(transform.up * -2500);
            // Randomizing the orientation after the push does not change the push direction.
            Temp.transform.rotation = UnityEngine.Random.rotation;
            yield return new WaitForSeconds(0.25f);
        }
    }
    /// <summary>
    /// Weapon 3 uses the same spawn, push and random rotation sequence.
    /// </summary>
    IEnumerator DropWeapon3Prefab(int count)
    {
        for (var i = 0; i < count; i++)
        {
            @global.DropAmmoTextAlpha = 3;
            Temp = Instantiate(Weapon3Prefab, CreatePoint.transform.position, CreatePoint.transform.rotation);
            Temp.GetComponent<Rigidbody>().AddForce(transform.up * -2500);
            Temp.transform.rotation = UnityEngine.Random.rotation;
            yield return new WaitForSeconds(0.25f);
        }
    }
    /// <summary>
    /// Weapon 4: each pickup gets its own push and random rotation.
    /// </summary>
    IEnumerator DropWeapon4Prefab(int count)
    {
        for (var i = 0; i < count; i++)
        {
            @global.DropAmmoTextAlpha = 3;
            Temp = Instantiate(Weapon4Prefab, CreatePoint.transform.position, CreatePoint.transform.rotation);
            Temp.GetComponent<Rigidbody>().AddForce(transform.up * -2500);
            Temp.transform.rotation = UnityEngine.Random.rotation;
            yield return new WaitForSeconds(0.25f);
        }
    }
    /// <summary>
    /// Weapon 5 follows the shared burst pattern from CreatePoint.
    /// </summary>
    IEnumerator DropWeapon5Prefab(int count)
    {
        for (var i = 0; i < count; i++)
        {
            @global.DropAmmoTextAlpha = 3;
            Temp = Instantiate(Weapon5Prefab, CreatePoint.transform.position, CreatePoint.transform.rotation);
            Temp.GetComponent<Rigidbody>().AddForce(transform.up * -2500);
            Temp.transform.rotation = UnityEngine.Random.rotation;
            yield return new WaitForSeconds(0.25f);
        }
    }
    /// <summary>
    /// Weapon 6 drops in a burst at 0.25 s intervals.
    /// </summary>
    IEnumerator DropWeapon6Prefab(int count)
    {
        for (var i = 0; i < count; i++)
        {
            @global.DropAmmoTextAlpha = 3;
            Temp = Instantiate(Weapon6Prefab, CreatePoint.transform.position, CreatePoint.transform.rotation);
            Temp.GetComponent<Rigidbody>().AddForce(transform.up * -2500);
            Temp.transform.rotation = UnityEngine.Random.rotation;
            yield return new WaitForSeconds(0.25f);
        }
    }
    /// <summary>
    /// Weapon 7 spawns, is pushed down and is then randomly rotated.
    /// </summary>
    IEnumerator DropWeapon7Prefab(int count)
    {
        for (var i = 0; i < count; i++)
        {
            @global.DropAmmoTextAlpha = 3;
            Temp = Instantiate(Weapon7Prefab, CreatePoint.transform.position, CreatePoint.transform.rotation);
            Temp.GetComponent<Rigidbody>().AddForce(transform.up * -2500);
            Temp.transform.rotation = UnityEngine.Random.rotation;
            yield return new WaitForSeconds(0.25f);
        }
    }
    /// <summary>
    /// Weapon 8 uses the same per-item sequence as the other weapons.
    /// </summary>
    IEnumerator DropWeapon8Prefab(int count)
    {
        for (var i = 0; i < count; i++)
        {
            @global.DropAmmoTextAlpha = 3;
            Temp = Instantiate(Weapon8Prefab, CreatePoint.transform.position, CreatePoint.transform.rotation);
            Temp.GetComponent<Rigidbody>().AddForce(transform.up * -2500);
            Temp.transform.rotation = UnityEngine.Random.rotation;
            yield return new WaitForSeconds(0.25f);
        }
    }
    /// <summary>
    /// Weapon 9 burst, with each pickup refreshing the drop text alpha.
    /// </summary>
    IEnumerator DropWeapon9Prefab(int count)
    {
        for (var i = 0; i < count; i++)
        {
            @global.DropAmmoTextAlpha = 3;
            Temp = Instantiate(Weapon9Prefab, CreatePoint.transform.position, CreatePoint.transform.rotation);
            Temp.GetComponent<Rigidbody>().AddForce(transform.up * -2500);
            Temp.transform.rotation = UnityEngine.Random.rotation;
            yield return new WaitForSeconds(0.25f);
        }
    }
    /// <summary>
    /// Weapon 10 variant, with a push and random rotation for each item.
    /// </summary>
    IEnumerator DropWeapon10Prefab(int count)
    {
        for (var i = 0; i < count; i++)
        {
            @global.DropAmmoTextAlpha = 3;
            Temp = Instantiate(Weapon10Prefab, CreatePoint.transform.position, CreatePoint.transform.rotation);
            Temp.GetComponent<Rigidbody>().AddForce(transform.up * -2500);
            Temp.transform.rotation = UnityEngine.Random.rotation;
            yield return new WaitForSeconds(0.25f);
        }
    }
    void PlaySoundLamp()
    {
        // One-shot playback, so overlapping lamp sounds do not cut each other off.
        audioS.PlayOneShot(LampSound);
    }
    public void SetSoundVolume()
    {
        // Pitch is the product of the three time scales, so slowing any of them lowers the pitch.
        audioS.pitch = (@global.timeScaleG * @global.timeScaleF* @global.timeScaleWeapon) ;
        // Muted while NoSoundOnStart is above zero. Otherwise, for example, GeneralVolume 10 gives
        // a volume of 0.5.
        if ( @global.NoSoundOnStart <= 0)
        { 
            audioS.volume = @global.GeneralVolume * 0.05f;
        }
        else { audioS.volume = 0; }
    }
}

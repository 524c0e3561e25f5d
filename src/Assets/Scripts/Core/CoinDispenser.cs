/*
 * Spawns bursts of coin prefabs above CreatePoint and keeps its audio source in step with the
 * global time-scale and volume settings. ComboReward and the dev-mode F11 key both start the
 * SpawnCorCoin coroutine, which calls SpawnOneCoin once per coin.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class CoinDispenser : MonoBehaviour
{
    public TextMeshPro TimeText;
    public float TimeDropMinimum;
    public int TimerDropTemp;
    public float StopTimeDrop;
    public float TimeDropCoin;

    public Animation _Animation;

    public GameObject CreatePoint;
    public GameObject ParticleSystemPoint;
    public GameObject CoinPrefab;

    public AudioSource audioS;
    public AudioClip LampSound;

    public GameObject ParticleSystemPrefab;
    public GameObject Temp;

    public int RandomAmmo;

    public int x;
    public float y;

    void Start()
    {
        // Each pass overwrites y, so it ends holding the i = 299 value: sqrt(299) + 897, about
        // 914.3.
        for (int i = 0; i < 300; i++)
        {
            this.y = Mathf.Sqrt(i) + i * 3f;
        }
    }

    void Update()
    {
        SetSoundVolume();

        if (global.DevMode == true)
        {
            if (Input.GetKeyDown(KeyCode.F11))
            {
                _Animation.Stop();
                _Animation.Play();
                StartCoroutine(SpawnCorCoin(250));
            }
        }
    }

    void PlayAnim()
    {
        _Animation.Stop();
        _Animation.Play();


    }

    void ComboReward(int Count)
    {
        print("Count " + Count);
        StartCoroutine(SpawnCorCoin(Count));

    }
    /// <summary>
    /// Each coin waits 0.01–0.03 s of scaled time first, so the 250-coin F11 burst lasts about
    /// 2.5–7.5 s. A count of 0 or less spawns nothing.
    /// </summary>
    IEnumerator SpawnCorCoin(int count)
    {

        for (int i = 1; i <= count; i++) // cycle multiple spawn
        {
            yield return new WaitForSeconds(Random.Range(0.01f, 0.03f)); // random time delay
            SpawnOneCoin(); // Spawn once
        }
    }


    /// <summary>
    /// The position is CreatePoint plus a random point within 1 unit, lifted by 0 to 10 units, so
    /// coins appear in a column up to about 11 units tall.
    /// </summary>
    void SpawnOneCoin()
    {
        // Spawn Prefab
        Instantiate(CoinPrefab, CreatePoint.transform.position + Random.insideUnitSphere * 1 + new Vector3(0, Random.Range(0f, 10f), 0), Quaternion.identity); // spawn sphere

    }




    void PlaySoundLamp()
    {
        audioS.PlayOneShot(LampSound);
    }

    /// <summary>
    /// Pitch is the product of three global time scales. Volume is GeneralVolume × 0.05 (10 gives
    /// 0.5), or 0 while NoSoundOnStart is still positive.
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

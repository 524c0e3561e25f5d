/*
 * The main coin acceptor: while the player stands within 3 units it takes coins from global.Coins
 * one at a time and spawns a flying coin for each, which credits global.CollectedCoins on arrival.
 * Being hit locks intake for 2 seconds, blinks the renderers and spills banked coins back out as
 * bonus coins. Each frame it also redraws the banked total, sets achievement flags from it, and
 * runs a debounced save: CoinCountChange arms a 1-second timer and SaveCoinsToPP raises
 * global.SetSave once it expires.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;


public class CoinAcceptor : MonoBehaviour
{
    private float Distance;
    private float DistanceTimer;
    public GameObject CoinForAcceptorPrefab;
    public GameObject CoinBonusPrefab;
    private GameObject PlayerDistancePoint;
    private GameObject PlayerCoinSpawnPoint;
    public GameObject CoinAcceptorDistancePoint;
    private GameObject tempCoin;
    private float CoinRate;

    public AudioSource audioS;
    public AudioClip DroppingCoinSound;
    public TextMeshPro CoinsTextMeshPro;
    public GameObject CoinsTextMeshProGO;

    public Renderer[] EnemyRenderers;
    [Header("Материалы")]
    public Material MaterialNormal;
    public Material MaterialRed;
    public Material MaterialYellow;

    private GameObject CoinAcceptorCreatePoint;

    void Start()
    {
        // GameObject.Find returns null when no object has that name, leaving the field null.
        PlayerDistancePoint = GameObject.Find("PlayerDistancePoint");
        Distance = 9000;

        PlayerCoinSpawnPoint = GameObject.Find("PlayerCoinSpawnPoint");

        CoinAcceptorCreatePoint = GameObject.Find("CoinAcceptorCreatePoint");
    }

    void Update()
    {
        SetSoundVolume();

        CoinsTextMeshProDraw();

        DistanceToPlayer();

        SaveCoinsToPP();

        AchievementSend();

        if (CoinRate > 0)
        {
            CoinRate = CoinRate - Time.deltaTime;
        }

        // The dead-player case is covered by Distance, which DistanceToPlayer sets to 9000 when
        // Health is zero or below.
        if (Distance < 3
            && global.Coins > 0
            && global.ImpossibilityOfCollectingCoinsTimer <= 0
            && CoinRate <= 0)
        {
            if (global.Coins > 0 && global.Coins <= 20)
            {
                CoinRate = 0.2f;
            }

            if (global.Coins > 25 && global.Coins <= 50)
            {
                CoinRate = 0.15f;
            }

            if (global.Coins > 50 && global.Coins <= 100)
            {
                CoinRate = 0.075f;
            }

            if (global.Coins > 100)
            {
                CoinRate = 0.05f;
            }

            CoinRate = 0.075f;

            // Only the purse is debited here; CollectedCoins grows later, when the spawned coin
            // reaches the acceptor.
            global.Coins--;

            tempCoin = Instantiate(CoinForAcceptorPrefab, PlayerCoinSpawnPoint.transform.position + Random.insideUnitSphere * 0.7f, PlayerCoinSpawnPoint.transform.rotation);
        }


        // The lockout counts down in scaled time after the intake check, so a 2-second lockout
        // blocks intake for about 2 game seconds.
        if (global.ImpossibilityOfCollectingCoinsTimer > 0)
        {
            global.ImpossibilityOfCollectingCoinsTimer = global.ImpossibilityOfCollectingCoinsTimer - Time.deltaTime;
        }
    }

    void Damage(int damage)
    {
        StartCoroutine(DamageBlink());
        // Each hit restarts the 2-second lockout rather than adding to it.
        global.ImpossibilityOfCollectingCoinsTimer = 2;
        SpawnOneCoin();
    }

    void ExplosionDamage(int damage)
    {
        StartCoroutine(DamageBlink());
        SpawnCoins();
        global.ImpossibilityOfCollectingCoinsTimer = 2;
    }

    private void SpawnOneCoin()
    {
        // Never spills below zero: with 4 banked coins an explosion spawns 4 bonus coins and
        // leaves CollectedCoins at 0.
        if (global.CollectedCoins <= 0) return;
        // The 0.1-unit random offset keeps several spilled coins from spawning at exactly the same
        // spot.
        Instantiate(CoinBonusPrefab, CoinAcceptorCreatePoint.transform.position + Random.insideUnitSphere * 0.1f + new Vector3(0.0f, 0.0f, 0.0f), Quaternion.identity);
        global.CollectedCoins--;
    }

    private void SpawnCoins()
    {
        for (int i = 1; i <= 10; i++)
        {
            SpawnOneCoin();
        }
    }

    /// <summary>
    /// Two 0.1-second flashes, yellow then red, then every renderer goes back to MaterialNormal.
    /// </summary>
    private IEnumerator DamageBlink()
    {
        foreach (var renderer in EnemyRenderers)
        {
            renderer.material = MaterialYellow;
        }

        yield return new WaitForSeconds(0.1f);

        foreach (var renderer in EnemyRenderers)
        {
            renderer.material = MaterialRed;
        }

        yield return new WaitForSeconds(0.1f);

        foreach (var renderer in EnemyRenderers)
        {
            renderer.material = MaterialNormal;
        }
    }

    private void AchievementSend()
    {
        // Thresholds are 50, 100, 200 and 1000 banked coins; the flags are only set here, never
        // cleared.
        if (global.CollectedCoins > 49)
        {
            global.Ach11 = true;
        }

        if (global.CollectedCoins > 99)
        {
            global.Ach13 = true;
        }


        if (global.CollectedCoins > 199)
        {
            global.Ach14 = true;
        }

        if (global.CollectedCoins > 999)
        {
            global.Ach15 = true;
        }
    }


    private void SaveCoinsToPP()
    {
        // Debounce: every CoinCountChange resets the timer to 1, so three coins landing 0.3 s
        // apart cause one save about 1 s after the last.
        if (global.TimerPlayerPrefsSaveScore > 0)
        {
            global.TimerPlayerPrefsSaveScore = global.TimerPlayerPrefsSaveScore - Time.deltaTime;
        }
        else
        {
            // The Tumbler flag makes SetSave fire once per armed timer instead of every frame
            // after it expires.
            if (global.TumblerPlayerPrefsSaveScore)
            {
                global.TumblerPlayerPrefsSaveScore = false;
                global.SetSave = true;
            }
        }
    }

    private void CoinCountChange()
    {
        global.TimerPlayerPrefsSaveScore = 1;
        global.TumblerPlayerPrefsSaveScore = true;
    }


    private void DistanceToPlayer()
    {
        if (global.Health > 0)
        {
            if (DistanceTimer >= 0)
            {
                DistanceTimer = DistanceTimer - Time.deltaTime;
            }

            if (DistanceTimer < 0)
            {
                Distance = Vector3.Distance(CoinAcceptorDistancePoint.transform.position, PlayerDistancePoint.transform.position);
                if (Distance >= 0 && Distance < 10)
                {
                    DistanceTimer = 0.1f;
                }
                if (Distance >= 10 && Distance < 30)
                {
                    DistanceTimer = 0.3f;
                }
                if (Distance >= 30)
                {
                    DistanceTimer = 1.5f;
                }
            }
        }
        else
        {
            Distance = 9000;
        }
    }

    private void CoinsTextMeshProDraw()
    {
        // Shows the banked total, not the player's purse.
        CoinsTextMeshPro.text = "" + global.CollectedCoins;
    }


    public void SetSoundVolume()
    {
        // Pitch tracks the game speed factors; volume is 5% of GeneralVolume, or silent while
        // NoSoundOnStart is positive.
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
}

/*
 * A small coin slot that pulls coins one by one from the player's global.Coins while the player
 * stands within 2 units, counts them against NeedCoins, and when full tells TurretGO to SetAmmo.
 * Update runs audio, the Coins/NeedCoins label, two throttled distance measurements, the pay-in,
 * the full check and then the open/close animation. The slot animates only once
 * global.CollectedCoins has reached NeedCollectedCoins and its type is 1, 2 or 3. Standing within
 * 2.9 units of the second distance point closes it; otherwise it opens while not yet full.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class CoinAcceptorMini : MonoBehaviour
{
    public int CoinAcceptorMiniType;
    public Animation _Animation;

    public GameObject TurretGO;

    bool OneTimeSpawnArrow;
    public GameObject ArrowPrefab;
    public GameObject Arrow;
    public Animation ArrowAnimation;

    private float Distance;
    private float DistanceTimer;
    private float Distance2;
    private float DistanceTimer2;
    public GameObject CoinForAcceptorPrefab;
    private GameObject PlayerDistancePoint;
    private GameObject PlayerCoinSpawnPoint;
    public GameObject CoinAcceptorDistancePoint;
    public GameObject CoinAcceptorDistancePoint2;
    private GameObject tempCoin;
    private float CoinRate;

    public AudioSource audioS;
    public AudioClip DroppingCoinSound;
    public AudioClip LastCoinSound;
    public AudioClip CoinAcceptorMiniOpenSound;
    public AudioClip CoinAcceptorMiniCloseSound;
    public TextMeshPro CoinsTextMeshPro;
    public GameObject CoinsTextMeshProGO;

    int Coins;
    public int NeedCoins;
    public bool OneShotSetAmmo;

    public int NeedCollectedCoins; //нужное кол-во собранных монет на всю игру

    void Start()
    {
        PlayerDistancePoint = GameObject.Find("PlayerCoinSpawnPoint");

        PlayerCoinSpawnPoint = GameObject.Find("PlayerCoinSpawnPoint");
        // 9000 is a far-away value that fails every proximity test until the first real
        // measurement.
        Distance = 9000;
        Distance2 = 9000;

        // Open plays at half speed and close at 0.95 speed.
        _Animation["open"].speed = 0.5f;
        _Animation["close"].speed = 0.95f;
    }

    void Update()
    {
        SetSoundVolume();

        CoinsTextMeshProDraw();

        DistanceToPlayer();
        DistanceToPlayer2();

        if (CoinRate > 0)
        {
            // CoinRate is the cooldown, in scaled seconds, between two coins taken from the
            // player.
            CoinRate = CoinRate - Time.deltaTime;
        }

        // Coins < NeedCoins stops intake once the slot is full, so the purse is never drained past
        // the amount needed.
        if (Distance < 2
            && global.Coins > 0
            && Coins < NeedCoins
            && global.Health > 0
            && CoinRate <= 0)
        {
            if (global.Coins > 0 && global.Coins <= 20)
            {
                CoinRate = 0.08f;
            }

            if (global.Coins > 25 && global.Coins <= 50)
            {
                CoinRate = 0.07f;
            }

            if (global.Coins > 50 && global.Coins <= 100)
            {
                CoinRate = 0.06f;
            }

            if (global.Coins > 100)
            {
                CoinRate = 0.05f;
            }

            CoinRate = 0.075f;

            // One coin moves from the player's purse into this slot; the instantiated coin is only
            // the visual, spawned up to 0.7 units around PlayerCoinSpawnPoint.
            global.Coins--;
            Coins++;

            tempCoin = Instantiate(CoinForAcceptorPrefab, PlayerCoinSpawnPoint.transform.position + Random.insideUnitSphere * 0.7f, PlayerCoinSpawnPoint.transform.rotation);
        }

        // Coins > NeedCoins - 1 is the same as Coins >= NeedCoins, and the OneShotSetAmmo latch
        // makes the ammo message and last-coin sound happen once per fill, e.g. with NeedCoins 5
        // on the fifth coin.
        if (Coins > (NeedCoins - 1) && OneShotSetAmmo == false)
        {
            OneShotSetAmmo = true;
            // Invoke calls SetAmmo by name after 0.5 seconds of scaled time.
            Invoke("SetAmmo", 0.5f);
            audioS.PlayOneShot(LastCoinSound);
        }

        if (CoinAcceptorMiniType == 1)
        {
            if (global.CollectedCoins >= NeedCollectedCoins)
            {
                CoinAcceptorMiniAnimation();
            }
        }
        if (CoinAcceptorMiniType == 2)
        {
            if (global.CollectedCoins >= NeedCollectedCoins)
            {
                CoinAcceptorMiniAnimation();
            }
        }
        if (CoinAcceptorMiniType == 3)
        {
            if (global.CollectedCoins >= NeedCollectedCoins)
            {
                CoinAcceptorMiniAnimation();
            }
        }
    }


    /// <summary>
    /// Called every frame once unlocked, so the choice between closing and opening tracks the
    /// player's position continuously.
    /// </summary>
    private void CoinAcceptorMiniAnimation()
    {
        // 2.9 is measured from CoinAcceptorDistancePoint2, not from the intake point, so the
        // closing zone and the intake zone can differ.
        if (Distance2 < 2.9f)
        {
            _Animation.CrossFade("close", 0.3f);
        }
        else
        {
            if (Coins < NeedCoins)
            {
                ArrowAnimation.CrossFade("rotate", 0.9f);
                _Animation.CrossFade("open", 0.3f);
            }
        }
    }

    void CoinPlus()
    {
        Coins++;
    }

    private void SetAmmo()
    {
        // With the default SendMessage options Unity logs an error if TurretGO has no SetAmmo
        // receiver.
        TurretGO.SendMessage("SetAmmo");
    }

    private void OpenCoinAcceptorMini()
    {
        // Resetting Coins and OneShotSetAmmo re-arms both the intake and the one-time SetAmmo in
        // Update.
        Coins = 0;
        OneShotSetAmmo = false;
        _Animation.CrossFade("open", 0.3f);
        ArrowAnimation.Play("start");
    }

    private void CloseCoinAcceptorMini()
    {
        _Animation.CrossFade("close", 0.3f);
        ArrowAnimation.CrossFade("close", 0.3f);
    }


    /// <summary>
    /// Measures from CoinAcceptorDistancePoint to the player point only when DistanceTimer runs
    /// out, so far players cost fewer checks.
    /// </summary>
    private void DistanceToPlayer()
    {
        if (global.Health > 0)
        {
            // DistanceTimer starts at 0, so the first frame measures at once.
            if (DistanceTimer >= 0)
            {
                DistanceTimer = DistanceTimer - Time.deltaTime;
            }

            if (DistanceTimer < 0)
            {
                Distance = Vector3.Distance(CoinAcceptorDistancePoint.transform.position, PlayerDistancePoint.transform.position);
                // Refresh interval by range: under 10 units every 0.1 s, 10 to 30 every 0.3 s,
                // beyond that every 1.5 s; at 15 units Distance can lag by up to 0.3 s.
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
            // A dead player reads as far away, so the intake condition cannot pass.
            Distance = 9000;
        }
    }

    /// <summary>
    /// Same throttled measurement as DistanceToPlayer, against CoinAcceptorDistancePoint2, feeding
    /// the close check.
    /// </summary>
    private void DistanceToPlayer2()
    {
        if (global.Health > 0)
        {
            if (DistanceTimer2 >= 0)
            {
                DistanceTimer2 = DistanceTimer2 - Time.deltaTime;
            }

            if (DistanceTimer2 < 0)
            {
                Distance2 = Vector3.Distance(CoinAcceptorDistancePoint2.transform.position, PlayerDistancePoint.transform.position);
                if (Distance2 >= 0 && Distance2 < 10)
                {
                    DistanceTimer2 = 0.1f;
                }
                if (Distance2 >= 10 && Distance2 < 30)
                {
                    DistanceTimer2 = 0.3f;
                }
                if (Distance2 >= 30)
                {
                    DistanceTimer2 = 1.5f;
                }
            }
        }
        else
        {
            Distance2 = 9000;
        }
    }

    private void CoinsTextMeshProDraw()
    {
        CoinsTextMeshPro.text = "" + Coins + "/" + NeedCoins;
    }    

    public void SetSoundVolume()
    {
        // Pitch is the product of three speed factors, e.g. 1 × 1 × 0.5 halves it; volume is 5% of
        // GeneralVolume, or silent while NoSoundOnStart is positive.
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


    private void PlayOpenSound()
    {
        audioS.PlayOneShot(CoinAcceptorMiniOpenSound);
    }

    private void PlayCloseSound()
    {
        audioS.PlayOneShot(CoinAcceptorMiniCloseSound);
    }


    /// <summary>
    /// Waits pause scaled seconds, then spawns an arrow at SpawnerPoint's position with no
    /// rotation; it only runs when started through StartCoroutine.
    /// </summary>
    private IEnumerator SpawnArrow(float pause, GameObject SpawnerPoint)
    {
        yield return new WaitForSeconds(pause);
        Instantiate(ArrowPrefab, SpawnerPoint.transform.position, Quaternion.identity);
    }
}

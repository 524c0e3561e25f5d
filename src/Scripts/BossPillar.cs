/*
 * Drives a stationary boss. On start it slows its animations and sets health to 24. It fires four
 * plasma spheres at once, spawns a burst of coins, and plays sounds and particle effects through
 * small single-purpose methods. Each frame Update resyncs both audio sources with the shared
 * @global menu, time-scale and volume values, and counts down two sound throttles. DamageBoss
 * lowers health by one per call; on the hit that reaches zero it runs the death sequence once:
 * magnet off, kill and combo counters raised, the close animation, a minimap death icon and the
 * death sound.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BossPillar : MonoBehaviour
{
    //audio
    [Header("audio")]
    public AudioSource audioS;
    public AudioSource audioSUnscaled;
    /// <summary>
    /// Seconds left before the weak-point sound may play again; counted down in Update.
    /// </summary>
    float SoundWeakPointDamageTimer;

    public GameObject MiniMapBas;

    //audio clips
    public AudioClip DamageWeakPointSound;
    public AudioClip BossCrySound;
    public AudioClip BossDamageSound;
    /// <summary>
    /// Seconds left before the damage sound may play again; DamageBoss sets it to 0.5.
    /// </summary>
    float BossDamageSoundTimer;
    public AudioClip BossMetal1Sound;
    public AudioClip BossPowerfulImpactSound;
    public AudioClip BossJawSound;
    public AudioClip BossJawOpenSound;
    public AudioClip BossServoSound;
    public AudioClip BossFallSound;
    public AudioClip BossHeadMoveSound;
    public AudioClip BossJawFrictionSound;
    public AudioClip BossDeathSound;

    public Animation _Animation;

    public ParticleSystem BossFallParticleSystem;

    public ParticleSystem BossSparkParticleSystem;
    public ParticleSystem BossJawSparkParticleSystem;
    public ParticleSystem BossFallMiniParticleSystem;
    public ParticleSystem BossWaveParticleSystem;

    public GameObject Magnet;
    public GameObject MagnetDown;

    //Attack
    float StartAttackTimer;



    //Health
    public int Health;

    //Attack
    public GameObject ShotPoint1;
    public GameObject ShotPoint2;
    public GameObject ShotPoint3;
    public GameObject ShotPoint4;

    public GameObject PlasmaSphereBossPrefab;
    public GameObject Enemy5Prefab;

    public GameObject CoinPrefab;
    public GameObject FinalCoinSpawnPoint;

    public GameObject FlyEnemyDispenserOverlapSpherePoint;

    public GameObject MiniMapDeathIconPrefab;

    private void Start()
    {
        // Speeds below 1 stretch the clips, so at 0.2 a one-second open clip takes five seconds.
        _Animation["open"].speed = 0.2f;
        _Animation["close"].speed = 0.2f;
        _Animation["attack"].speed = 0.3f;

        StartAttackTimer = 2f;

        // Overrides any value set in the Inspector, so the boss dies on the 24th DamageBoss call.
        Health = 24;


    }

    void Update()
    {
        SetSoundVolume();
        SetaudioSUnscaledVolume();

        // Both throttle timers tick by Time.deltaTime, so they run on the scaled game clock and
        // stop while Time.timeScale is zero.
        if(SoundWeakPointDamageTimer > 0)
        {
            SoundWeakPointDamageTimer -= Time.deltaTime;
        }

        if(BossDamageSoundTimer > 0)
        {
            BossDamageSoundTimer -= Time.deltaTime;
        }

        // Releasing Left Alt in dev mode deals one point of damage, which lets the death sequence
        // be reached without fighting.
        if(@global.DevMode == true && Input.GetKeyUp(KeyCode.LeftAlt))
        {
            DamageBoss();
            print("D");
        }


    }







    void BossPillarStart()
    {
        // Adds the boss to the live enemy total; DamageBoss removes it again on death.
        @global.EnemiesTotalCount += 1;
        _Animation.Play("open");
    }

    /// <summary>
    /// Fires one sphere from each of the four shot points, each aimed along its own point's
    /// rotation.
    /// </summary>
    void Shot1()
    {
        Instantiate(PlasmaSphereBossPrefab, ShotPoint1.transform.position, ShotPoint1.transform.rotation);
        Instantiate(PlasmaSphereBossPrefab, ShotPoint2.transform.position, ShotPoint2.transform.rotation);
        Instantiate(PlasmaSphereBossPrefab, ShotPoint3.transform.position, ShotPoint3.transform.rotation);
        Instantiate(PlasmaSphereBossPrefab, ShotPoint4.transform.position, ShotPoint4.transform.rotation);


    }

    void Enemy5Spawn()
    {
        for (int i = 1; i <= 3; i++)
        {
            
        }
    }

    /// <summary>
    /// Spawns one coin per 0.02 seconds of scaled time, so the 150 from SpawnFinalCoins take at
    /// least three seconds, longer when frames run slower than the wait.
    /// </summary>
    IEnumerator SpawnCorCoin(int count)
    {
        for (int i = 1; i <= count; i++)
        {
            yield return new WaitForSeconds(0.02f);
            SpawnOneCoin();
        }
    }

    void SpawnOneCoin()
    {
        
        // Picks a random point within 3 units of a centre lifted 2 units above the spawn point, so
        // coins appear from 1 unit below to 5 units above it.
        Instantiate(CoinPrefab, FinalCoinSpawnPoint.transform.position + Random.insideUnitSphere * 3f + new Vector3(0, 2, 0), Quaternion.identity);
        
    }

    void DamageBoss()
    {
        // The guard stops hits after death from lowering health further or rerunning the death
        // block.
        if(Health > 0)
        {
            Health -= 1;

            // Throttles the damage sound to at most one play per half second, however fast hits
            // arrive.
            if(BossDamageSoundTimer <= 0)
            {
                BossDamageSoundTimer = 0.5f;
                PlaySoundDamage();
            }


            if(Health <= 0)
            {
                //kill boss pillar
                MagnetOff();
                StopBossWavePS();
                @global.ComboCount += 1;
                @global.PillarBossKillCount += 1;
                @global.TotalKillCount += 1;
                @global.ComboFillValue = 1f;
                _Animation.Play("close");
                @global.EnemiesTotalCount -= 1;
                SpawnMiniMapDeathIcon();
                MiniMapBas.SetActive(false);
                // Stop comes before the death sound so it cuts the other boss sounds without
                // silencing the death clip.
                audioS.Stop();
                PlaySoundDeath();
            }
        }

    }

    

    void SpawnFinalCoins()
    {
        StartCoroutine(SpawnCorCoin(150));
    }






    //audio

    void PlaySoundBossJawFriction()
    {
        audioS.PlayOneShot(BossJawFrictionSound);
    }

    void PlaySoundBossHeadMove()
    {
        audioS.PlayOneShot(BossHeadMoveSound);
    }

    void PlaySoundBossFall()
    {
        audioS.PlayOneShot(BossFallSound);
    }

    void PlaySoundBossJaw()
    {
        audioS.PlayOneShot(BossJawSound);
    }
    void PlaySoundBossJawOpen()
    {
        audioS.PlayOneShot(BossJawOpenSound);
    }
    void PlaySoundBossPowerfulImpact()
    {
        audioS.PlayOneShot(BossPowerfulImpactSound);
    }

    void PlaySoundServo()
    {
        audioS.PlayOneShot(BossServoSound);
    }

    void PlaySoundCry()
    {
        audioS.PlayOneShot(BossCrySound);
    }
    void PlaySoundMetal1()
    {
        audioS.PlayOneShot(BossMetal1Sound);
    }

    void PlaySoundDamage()
    {
        audioS.PlayOneShot(BossDamageSound);
    }

    void PlaySoundDeath()
    {
        audioS.PlayOneShot(BossDeathSound);
    }

    /// <summary>
    /// Plays on the unscaled source, whose pitch stays at 1, with a 0.05 second throttle so rapid
    /// weak-point hits don't stack the clip.
    /// </summary>
    void PlaySoundDamageWeakPoint()
    {
        if (audioSUnscaled != null)
        {
            if (SoundWeakPointDamageTimer <= 0)
            {
                SoundWeakPointDamageTimer = 0.05f;
                audioSUnscaled.PlayOneShot(DamageWeakPointSound);
            }
        }
    }




    public void SetSoundVolume()
    {

        // A near-zero pitch slows the boss audio almost to a halt while the menu is open.
        if(@global.Menu == true)
        {
            audioS.pitch = 0.0001f;
        }
        else
        {
            // Pitch is the product of three time scales; for example 1 × 0.5 × 1 gives half-speed
            // sound in slowed time.
            audioS.pitch = @global.timeScaleG * @global.timeScaleF * @global.timeScaleWeapon;
        }


        if (@global.NoSoundOnStart <= 0)
        {
            // Volume is 5% of GeneralVolume, so 10 gives 0.5; any positive NoSoundOnStart mutes
            // instead.
            audioS.volume = @global.GeneralVolume * 0.05f;
        }
        else
        {
            audioS.volume = 0f;
        }
    }
    public void SetaudioSUnscaledVolume()
    {
        // Fixed at 1 so clips on this source ignore menu and time-scale changes.
        audioSUnscaled.pitch = 1;

        if (@global.NoSoundOnStart <= 0)
        {
            audioSUnscaled.volume = @global.GeneralVolume * 0.05f;
        }
        else
        {
            audioSUnscaled.volume = 0f;
        }
    }



    public void PlayBossSparkPS()
    {
        BossSparkParticleSystem.Play();
    }

    public void PlayBossJawSparkPS()
    {
        // Pairs the jaw friction sound with the jaw sparks.
        PlaySoundBossJawFriction();
        BossJawSparkParticleSystem.Play();
    }

    public void PlayBossFallPS()
    {
        BossFallParticleSystem.Play();
    }

    public void PlayBossFallMiniPS()
    {
        BossFallMiniParticleSystem.Play();
    }

    public void PlayBossWavePS()
    {
        BossWaveParticleSystem.Play();
    }

    /// <summary>
    /// Turns on both magnet objects and starts the wave particles; MagnetOff reverses all three.
    /// </summary>
    public void MagnetOn()
    {
        Magnet.SetActive(true);
        MagnetDown.SetActive(true);
        PlayBossWavePS();
    }

    public void AchSend()
    {
        @global.Ach3 = true;
    }

    public void MagnetOff()
    {
        Magnet.SetActive(false);
        MagnetDown.SetActive(false);
        StopBossWavePS();
    }    

    public void StopBossWavePS()
    {
        BossWaveParticleSystem.Stop();
    }

    public void StartAttackAnimation()
    {
        _Animation.Play("attack");
    }

    public void Jolting()
    {
        @global.CameraJoltingForce = 0.5f;
    }

    void SpawnMiniMapDeathIcon()
    {
        // Drops the icon at the boss's position with no rotation, standing in for the minimap
        // object that DamageBoss hides.
        Instantiate(MiniMapDeathIconPrefab, transform.position, Quaternion.identity);
    }
}

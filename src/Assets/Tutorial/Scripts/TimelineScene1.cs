/*
 * Runs a timed arena sequence. A scene clock, TimelineTimer, advances each frame while health in
 * global is positive, and its value chooses which band of spawn rules applies. Each frame, Update
 * refreshes the timer labels and calls Timers to count down the per-enemy and per-pickup
 * cooldowns. It then fires every pickup drop, enemy spawn and one-shot weapon event whose cooldown
 * has run out and whose count in global is under the band's cap. Enemies appear at a random
 * teleport point after a short coroutine delay. Pickups appear at the two barrel dispenser points
 * or at random bonus points. Start must run first, because it finds the scene objects and point
 * arrays that every spawn method indexes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class TimelineScene1 : MonoBehaviour
{  
    /// <summary>
    /// Start reassigns both dispenser points by scene lookup, so inspector values are replaced.
    /// DropBox, DropBarrel and DropPuzzleBox each choose one of the two at random.
    /// </summary>
    public GameObject BarrelDispenserCreatingPoint1;
    public GameObject BarrelDispenserCreatingPoint2;
    public GameObject BoxPrefab;
    public GameObject PuzzleBoxPrefab;
    public GameObject BarrelPrefab;
    /// <summary>
    /// Holds 1 or 2 from the last dispenser choice, because Random.Range with int bounds excludes
    /// the upper bound of 3.
    /// </summary>
    private int DropRandom;
    
    /// <summary>
    /// DrawText writes the same formatted arena time to all four labels every frame, so each must
    /// be assigned or that frame throws.
    /// </summary>
    public TextMeshPro SceneTimerText1, SceneTimerText2, SceneTimerText3, SceneTimerText4;
    public string ArenaTimerString;
    
    /// <summary>
    /// Each of these is instantiated once by a one-shot event in Update, one per 30-second window
    /// between 3 and 300 seconds.
    /// </summary>
    public GameObject Weapon1SPrefab,Weapon2SPrefab,Weapon3SPrefab,Weapon4SPrefab,Weapon5SPrefab, Weapon6SPrefab, Weapon7SPrefab, Weapon8SPrefab, Weapon9SPrefab, Weapon10SPrefab;
    
    /// <summary>
    /// Each is instantiated by its matching SpawnInTeleportEnemy coroutine. Enemy5Prefab is also
    /// used by SpawnEnemy5.
    /// </summary>
    public GameObject Enemy0Prefab, Enemy1Prefab, Enemy2Prefab, Enemy3Prefab, Enemy4Prefab, Enemy5Prefab, Enemy6Prefab,Enemy7Prefab,Enemy8Prefab,Enemy9Prefab, Enemy10Prefab,Enemy11Prefab,Enemy16Prefab;

    private GameObject SpawnerPointReturn;
  
    
    
    public int RandomGate;
    private float TimeAfterCreationLastEnemy;
    /// <summary>
    /// Start fills this from objects tagged teleport_point. Spawns index it at random, so the scene
    /// needs at least one such object, otherwise the index is out of range.
    /// </summary>
    public GameObject[] TeleportPoints;
    /// <summary>
    /// A single random element picked once in Start.
    /// </summary>
    public GameObject TeleportPoint;
    
    /// <summary>
    /// Start fills this from objects tagged BonusCreatePoint. The bonus drop methods index it at
    /// random, so at least one such object must exist.
    /// </summary>
    public GameObject[] BonusCreatePoints;
    public GameObject BonusCreatePoint;


    /// <summary>
    /// Scratch reference to the last instantiated enemy, shared by all spawn coroutines. Each
    /// coroutine uses it in the same step as its Instantiate, so overlapping coroutines cannot swap
    /// it between those two lines.
    /// </summary>
    private GameObject TempGO;
    /// <summary>
    /// Overwritten by every random teleport pick. SpawnEnemyInRandomTeleport passes it to the
    /// coroutine as an argument, so a later pick does not move a spawn that has already started.
    /// </summary>
    public GameObject TempTeleport;
    /// <summary>
    /// Scratch bonus point, re-picked on every health, slow-motion or energy drop.
    /// </summary>
    public GameObject TempCreatePoint;
    

    private GameObject Player;
    private GameObject AmmoCreator;
    private float TempDistance;
    private GameObject FlyEnemyDispenser;
    private GameObject LootDropManager;
    private GameObject SpawnerPoint;
    private GameObject EnemySpawnerPoint1;
    private GameObject EnemySpawnerPoint2;
    private GameObject EnemySpawnerPoint3;
    private GameObject EnemySpawnerPoint4;
    private GameObject EnemySpawnerPoint5;
    private GameObject WeaponSpawnPoint;
    /// <summary>
    /// Climbs from 0 until it reaches 5 seconds, then snaps back to 0 on the next frame. In this
    /// class it is only advanced and reset.
    /// </summary>
    public float TimerSpawn;
    /// <summary>
    /// Scene clock in seconds. It stops at 9000, and also stops once global.Health is 0 or below,
    /// which freezes whichever spawn band is active.
    /// </summary>
    public float TimelineTimer;
    /// <summary>
    /// Each drop cooldown counts down in Timers and stops at or just below zero until Update resets
    /// it. Start does not set SlowMoDropTimer or EnergyDropTimer, so their first drop waits only
    /// their inspector value.
    /// </summary>
    public float AmmoDropTimer;
    public float EnergyDropTimer;
    public float SlowMoDropTimer;
    public float BarrelDropTimer;
    public float HealthDropTimer;
    public float BoxDropTimer;
    public float PuzzleBoxDropTimer;
    
    /// <summary>
    /// Per-type enemy cooldowns, seeded at random in Start. A cooldown stays at or below zero until
    /// its type spawns, so a type blocked by its cap or band spawns on the first frame it is
    /// allowed again.
    /// </summary>
    public float Enemy0Timer;
    public float Enemy1Timer;
    public float Enemy2Timer;
    public float Enemy3Timer;
    public float Enemy4Timer;
    public float Enemy5Timer;
    public float Enemy6Timer;
    public float Enemy7Timer;
    public float Enemy8Timer;
    public float Enemy9Timer;
    public float Enemy10Timer;
    public float Enemy11Timer;
    public float Enemy12Timer;
    public float Enemy13Timer;
    public float Enemy14Timer;
    public float Enemy15Timer;
    public float Enemy16Timer;
    public float Enemy17Timer;

    public GameObject SlowMoBonusPrefab;
    public GameObject EnergyBonusPrefab;
    public GameObject HealthBonusPrefab;

    /// <summary>
    /// One-shot latches for the weapon and achievement events in Update. This class never clears
    /// them, so each event fires at most once per component lifetime.
    /// </summary>
    private bool F1,F2,F3,F4,F5,F6,F7,F8,F9,F10,F11,F12,F13,F14,F15,F16,F17,F18,F19,F20,F21,F22,F23,F24,F25,F26,F27,F28,F29,F30;
  
    
    /// <summary>
    /// Resolves scene references before any Update and seeds the cooldowns that decide when the
    /// first drops and spawns happen.
    /// </summary>
    void Start()
    {
        BarrelDispenserCreatingPoint1 = GameObject.Find("BarrelDispenserCreatingPoint1");
        BarrelDispenserCreatingPoint2 = GameObject.Find("BarrelDispenserCreatingPoint2");
        Player = GameObject.Find("Player");
        
        AmmoCreator = GameObject.Find("AmmoCreator");
        WeaponSpawnPoint  = GameObject.Find("WeaponSpawnPoint");
        TeleportPoints = GameObject.FindGameObjectsWithTag("teleport_point");
        // Random.Range with int bounds excludes the upper bound, so the index covers 0 to
        // Length-1. With an empty array it returns 0 and the index throws.
        TeleportPoint = TeleportPoints[Random.Range(0, TeleportPoints.Length)];
        
        BonusCreatePoints = GameObject.FindGameObjectsWithTag("BonusCreatePoint");
        BonusCreatePoint = BonusCreatePoints[Random.Range(0, BonusCreatePoints.Length)];
     
        global.SetLoad = true;
        // Cancels any coroutines this component already started, so no spawn from before Start
        // lands after it.
        StopAllCoroutines();
        
      
        // The first puzzle box check comes after about 1 second, the first barrel after 10 and the
        // first box after 180. The first ammo and health checks come after 20.
        PuzzleBoxDropTimer = 1;
        BoxDropTimer = 180;
        BarrelDropTimer = 10;
        AmmoDropTimer = 20;
    
        HealthDropTimer = 20;
        
        
        // Random.Range with float bounds gives each type a first cooldown between 0.5 and 4
        // seconds. This staggers the opening spawns instead of landing them all in one frame.
        Enemy0Timer = Random.Range(0.5f, 4);
        Enemy1Timer = Random.Range(0.5f, 4);
        Enemy2Timer = Random.Range(0.5f, 4);
        Enemy3Timer = Random.Range(0.5f, 4);
        Enemy4Timer = Random.Range(0.5f, 4);
        Enemy5Timer = Random.Range(0.5f, 4);
        Enemy6Timer = Random.Range(0.5f, 4);
        Enemy7Timer = Random.Range(0.5f, 4);
        Enemy8Timer = Random.Range(0.5f, 4);
        Enemy9Timer = Random.Range(0.5f, 4);
        Enemy10Timer = Random.Range(0.5f, 4);
        Enemy11Timer = Random.Range(0.5f, 4);
        Enemy12Timer = Random.Range(0.5f, 4);
        Enemy13Timer = Random.Range(0.5f, 4);
        Enemy14Timer = Random.Range(0.5f, 4);
        Enemy15Timer = Random.Range(0.5f, 4);
        Enemy16Timer = Random.Range(0.5f, 4);
        Enemy17Timer = Random.Range(0.5f, 4);

    }
    /// <summary>
    /// Order matters here: Timers runs before the drop checks, and those checks read TimelineTimer
    /// before this frame's increment. The enemy bands and one-shot events read it after the
    /// increment.
    /// </summary>
    void Update()
    {
        DrawText();
        
        
        Timers();

        // The ammo interval grows with time: 15 s below 300, 30 s from 300 to 400, 45 s from 400
        // to 500 and 60 s after 500. The bounds are strict, so at 1 or below, or at exactly 300,
        // 400 or 500, no branch matches. The timer then stays at or below zero and the drop is
        // retried on the next frame.
        if (AmmoDropTimer <= 0)
        {
            
            if (TimelineTimer > 1f && TimelineTimer < 300f)
            {
                AmmoDropTimer = 15;
                // SendMessage hands the drop to whatever component on AmmoCreator has a MainDrop
                // method. With the default options, a missing receiver is reported as an error.
                AmmoCreator.SendMessage("MainDrop");
            }
            if (TimelineTimer > 300f && TimelineTimer < 400f)
            {
                AmmoDropTimer = 30;
                AmmoCreator.SendMessage("MainDrop");
            }
            if (TimelineTimer > 400f && TimelineTimer < 500f)
            {
                AmmoDropTimer = 45;
                AmmoCreator.SendMessage("MainDrop");
            }
            if (TimelineTimer > 500f)
            {
                AmmoDropTimer = 60;
                AmmoCreator.SendMessage("MainDrop");
            }
        }

        // Drops a slow-motion bonus every 14 seconds until the clock reaches 390.
        if (SlowMoDropTimer <= 0 && TimelineTimer < 390f)
        {
            SlowMoDropTimer = 14;
            DropSlowMoBonusPrefab();
        }
        // Drops an energy bonus every 3 seconds until the clock reaches 360.
        if (EnergyDropTimer <= 0 && TimelineTimer < 360f)
        {
            EnergyDropTimer = 3;
            DropEnergyBonusPrefab();
        } 
        // The cooldown resets even when the cap blocks the drop. So while global.BarrelCount is 8
        // or more, the next attempt still waits a full 20 seconds.
        if (BarrelDropTimer <= 0 && TimelineTimer < 300f)
        {
            BarrelDropTimer = 20;
            if (global.BarrelCount <= 7)
            {
                DropBarrel();
            }
        }
        // With the first drop near 180 seconds and then one every 60, boxes fall at about 180,
        // 240, 300 and 360. The next one would land after the 400-second cutoff.
        if (BoxDropTimer <= 0 && TimelineTimer < 400f)
        {
            BoxDropTimer = 60;
            DropBox();
        }

        // The cap test is "3 or less", so a drop still happens when global.PuzzleBoxCount equals
        // 3. As with barrels, a blocked attempt still waits another 10 seconds.
        if (PuzzleBoxDropTimer <= 0 && TimelineTimer < 420f)
        {
            PuzzleBoxDropTimer = 10;
            if (global.PuzzleBoxCount <= 3)
            {
                DropPuzzleBox();
            }
        }
        // Checked every 10 seconds. A health bonus drops only if global.HealthTotalCount is 0 or
        // less and global.Health is below 15.
        if (HealthDropTimer <= 0 && TimelineTimer < 360f)
        {
            HealthDropTimer = 10;
            if (global.HealthTotalCount <= 0 && global.Health < 15)
            {
                DropHealth();
            }
        }

        

        if (TimerSpawn < 5)
        {
            TimerSpawn += Time.deltaTime;
        }
        else
        {
            TimerSpawn = 0;
        }

        // The clock freezes at 9000 or once health is gone. The band checks below then keep
        // reading that frozen value.
        if (TimelineTimer < 9000 && global.Health > 0)
        {
            TimelineTimer += Time.deltaTime;
        }

        //--------------------------
        if (TimelineTimer > 1f && TimelineTimer < 30f)
        {
            // Every band follows one pattern. A type spawns when its cooldown is at or below zero
            // and its global count is under the band's cap, and the spawn resets that cooldown.
            // Bounds are strict, so on a frame where the clock equals a boundary no enemy spawns.
            // In this first band, Enemy1 can appear every 2 seconds until 15 are counted.
            if (Enemy0Timer <= 0 && global.CountEnemy0 < 3)
            {
                SpawnEnemyInRandomTeleport("Enemy0");
                Enemy0Timer = 6;
            }
            if (Enemy1Timer <= 0 && global.CountEnemy1 < 15)
            {
                SpawnEnemyInRandomTeleport("Enemy1");
                Enemy1Timer = 2;
            }
        }
        //-----30-60---------
        if (TimelineTimer > 30f && TimelineTimer < 60f)
        {
            // From 30 to 60 seconds, Enemy0 spawns only while none is counted, Enemy1 is capped at
            // 12, and Enemy3 joins.
            if (Enemy0Timer <= 0 && global.CountEnemy0 < 1)
            {
                SpawnEnemyInRandomTeleport("Enemy0");
                Enemy0Timer = 10;
            }
            if (Enemy1Timer <= 0 && global.CountEnemy1 < 12)
            {
                SpawnEnemyInRandomTeleport("Enemy1");
                Enemy1Timer = 3;
            }
            if (Enemy3Timer <= 0 && global.CountEnemy3 < 3)
            {
                SpawnEnemyInRandomTeleport("Enemy3");
                Enemy3Timer = 4;
            }
        }
        //--------60-90--------
        if (TimelineTimer > 60f && TimelineTimer < 90f)
        {
            // From 60 to 90 seconds, Enemy0 is no longer spawned, and Enemy5 (up to 8) and Enemy8
            // (one at a time) join.
            if (Enemy1Timer <= 0 && global.CountEnemy1 < 5)
            {
                SpawnEnemyInRandomTeleport("Enemy1");
                Enemy1Timer = 3;
            }
            if (Enemy3Timer <= 0 && global.CountEnemy3 < 2)
            {
                SpawnEnemyInRandomTeleport("Enemy3");
                Enemy3Timer = 5;
            }
            if (Enemy5Timer <= 0 && global.CountEnemy5 < 8)
            {
                SpawnEnemyInRandomTeleport("Enemy5");
                Enemy5Timer = 5;
            }
            if (Enemy8Timer <= 0 && global.CountEnemy8 < 1)
            {
                SpawnEnemyInRandomTeleport("Enemy8");
                Enemy8Timer = 10;
            }
        }
        //---------90-150-----------
        if (TimelineTimer > 90f && TimelineTimer < 150f)
        {
            // From 90 to 150 seconds, Enemy7 and Enemy4 replace Enemy5 and Enemy8.
            if (Enemy1Timer <= 0 && global.CountEnemy1 < 5)
            {
                SpawnEnemyInRandomTeleport("Enemy1");
                Enemy1Timer = 3;
            }
            if (Enemy3Timer <= 0 && global.CountEnemy3 < 3)
            {
                SpawnEnemyInRandomTeleport("Enemy3");
                Enemy3Timer = 5;
            }
            if (Enemy7Timer <= 0 && global.CountEnemy7 < 3)
            {
                SpawnEnemyInRandomTeleport("Enemy7");
                Enemy7Timer = 5;
            }
            if (Enemy4Timer <= 0 && global.CountEnemy4 < 1)
            {
                SpawnEnemyInRandomTeleport("Enemy4");
                Enemy4Timer = 10;
            }
        }
        //------------150-225---------
        if (TimelineTimer > 150f && TimelineTimer < 225f)
        {
            // From 150 to 225 seconds, Enemy10 and Enemy16 appear. Enemy16 has a 40-second
            // cooldown, so at most one is added per 40 seconds.
            if (Enemy1Timer <= 0 && global.CountEnemy1 < 5)
            {
                SpawnEnemyInRandomTeleport("Enemy1");
                Enemy1Timer = 5;
            }
            if (Enemy4Timer <= 0 && global.CountEnemy4 < 3)
            {
                SpawnEnemyInRandomTeleport("Enemy4");
                Enemy4Timer = 10;
            }
            if (Enemy5Timer <= 0 && global.CountEnemy5 < 4)
            {
                SpawnEnemyInRandomTeleport("Enemy5");
                Enemy5Timer = 10;
            }
            if (Enemy8Timer <= 0 && global.CountEnemy8 < 2)
            {
                SpawnEnemyInRandomTeleport("Enemy8");
                Enemy8Timer = 3;
            }
            if (Enemy10Timer <= 0 && global.CountEnemy10 < 1)
            {
                SpawnEnemyInRandomTeleport("Enemy10");
                Enemy10Timer = 10;
            }
            if (Enemy16Timer <= 0 && global.CountEnemy16 < 1)
            {
                SpawnEnemyInRandomTeleport("Enemy16");
                Enemy16Timer = 40;
            }
        }
         //--------225-300---------
        if (TimelineTimer > 225f && TimelineTimer < 300f)
        {
            // From 225 to 300 seconds, Enemy1 is held to one at a time, and Enemy6 and Enemy11
            // join.
            if (Enemy1Timer <= 0 && global.CountEnemy1 < 1)
            {
                SpawnEnemyInRandomTeleport("Enemy1");
                Enemy1Timer = 3;
            }
            if (Enemy5Timer <= 0 && global.CountEnemy5 < 2)
            {
                SpawnEnemyInRandomTeleport("Enemy5");
                Enemy5Timer = 5;
            }
            if (Enemy6Timer <= 0 && global.CountEnemy6 < 1)
            {
                SpawnEnemyInRandomTeleport("Enemy6");
                Enemy6Timer = 8;
            }
            if (Enemy7Timer <= 0 && global.CountEnemy7 < 4)
            {
                SpawnEnemyInRandomTeleport("Enemy7");
                Enemy7Timer = 15;
            }
            if (Enemy11Timer <= 0 && global.CountEnemy11 < 1)
            {
                SpawnEnemyInRandomTeleport("Enemy11");
                Enemy11Timer = 15;
            }
            if (Enemy16Timer <= 0 && global.CountEnemy16 < 1)
            {
                SpawnEnemyInRandomTeleport("Enemy16");
                Enemy16Timer = 40;
            }
        }
        //--------300-360---------
        if (TimelineTimer > 300f && TimelineTimer < 360f)
        {
            // From 300 to 360 seconds, Enemy5 may reach 25. Enemy16's cooldown drops to 5 seconds,
            // but its cap stays at one.
            if (Enemy4Timer <= 0 && global.CountEnemy4 < 2)
            {
                SpawnEnemyInRandomTeleport("Enemy4");
                Enemy4Timer = 8;
            }
            if (Enemy5Timer <= 0 && global.CountEnemy5 < 25)
            {
                SpawnEnemyInRandomTeleport("Enemy5");
                Enemy5Timer = 4;
            }
            if (Enemy6Timer <= 0 && global.CountEnemy6 < 1)
            {
                SpawnEnemyInRandomTeleport("Enemy6");
                Enemy6Timer = 5;
            }
            if (Enemy8Timer <= 0 && global.CountEnemy8 < 2)
            {
                SpawnEnemyInRandomTeleport("Enemy8");
                Enemy8Timer = 3;
            }
            if (Enemy10Timer <= 0 && global.CountEnemy10 < 1)
            {
                SpawnEnemyInRandomTeleport("Enemy10");
                Enemy10Timer = 10;
            }
            if (Enemy11Timer <= 0 && global.CountEnemy11 < 2)
            {
                SpawnEnemyInRandomTeleport("Enemy11");
                Enemy11Timer = 10;
            }
            if (Enemy16Timer <= 0 && global.CountEnemy16 < 1)
            {
                SpawnEnemyInRandomTeleport("Enemy16");
                Enemy16Timer = 5;
            }
        }
        //----------360-420---------------
        if (TimelineTimer > 360f && TimelineTimer < 420f)
        {
            // From 360 to 420 seconds, most types are active at once, and the Enemy16 cap rises to
            // 2.
            if (Enemy0Timer <= 0 && global.CountEnemy0 < 1)
            {
                SpawnEnemyInRandomTeleport("Enemy0");
                Enemy0Timer = 7;
            }
            if (Enemy1Timer <= 0 && global.CountEnemy1 < 5)
            {
                SpawnEnemyInRandomTeleport("Enemy1");
                Enemy1Timer = 2;
            }
            if (Enemy3Timer <= 0 && global.CountEnemy3 < 2)
            {
                SpawnEnemyInRandomTeleport("Enemy3");
                Enemy3Timer = 10;
            }
            if (Enemy4Timer <= 0 && global.CountEnemy4 < 2)
            {
                SpawnEnemyInRandomTeleport("Enemy4");
                Enemy4Timer = 10;
            }
            if (Enemy5Timer <= 0 && global.CountEnemy5 < 5)
            {
                SpawnEnemyInRandomTeleport("Enemy5");
                Enemy5Timer = 8;
            }
            if (Enemy6Timer <= 0 && global.CountEnemy6 < 1)
            {
                SpawnEnemyInRandomTeleport("Enemy6");
                Enemy6Timer = 8;
            }
            if (Enemy7Timer <= 0 && global.CountEnemy7 < 6)
            {
                SpawnEnemyInRandomTeleport("Enemy7");
                Enemy7Timer = 5;
            }
            if (Enemy10Timer <= 0 && global.CountEnemy10 < 1)
            {
                SpawnEnemyInRandomTeleport("Enemy10");
                Enemy10Timer = 10;
            }
            if (Enemy16Timer <= 0 && global.CountEnemy16 < 2)
            {
                SpawnEnemyInRandomTeleport("Enemy16");
                Enemy16Timer = 10;
            }
        }
        //---------420-500--------------
        if (TimelineTimer > 420f && TimelineTimer < 500f)
        {
            // From 420 to 500 seconds, every type in the table is eligible. Enemy5 may reach 20
            // and Enemy16 may reach 4.
            if (Enemy0Timer <= 0 && global.CountEnemy0 < 2)
            {
                SpawnEnemyInRandomTeleport("Enemy0");
                Enemy0Timer = 5;
            }
            if (Enemy1Timer <= 0 && global.CountEnemy1 < 5)
            {
                SpawnEnemyInRandomTeleport("Enemy1");
                Enemy1Timer = 2;
            }
            if (Enemy3Timer <= 0 && global.CountEnemy3 < 2)
            {
                SpawnEnemyInRandomTeleport("Enemy3");
                Enemy3Timer = 10;
            }
            if (Enemy4Timer <= 0 && global.CountEnemy4 < 2)
            {
                SpawnEnemyInRandomTeleport("Enemy4");
                Enemy4Timer = 10;
            }
            if (Enemy5Timer <= 0 && global.CountEnemy5 < 20)
            {
                SpawnEnemyInRandomTeleport("Enemy5");
                Enemy5Timer = 8;
            }
            if (Enemy6Timer <= 0 && global.CountEnemy6 < 1)
            {
                SpawnEnemyInRandomTeleport("Enemy6");
                Enemy6Timer = 5;
            }
            if (Enemy7Timer <= 0 && global.CountEnemy7 < 6)
            {
                SpawnEnemyInRandomTeleport("Enemy7");
                Enemy7Timer = 5;
            }
            if (Enemy8Timer <= 0 && global.CountEnemy8 < 2)
            {
                SpawnEnemyInRandomTeleport("Enemy8");
                Enemy8Timer = 10;
            }
            if (Enemy10Timer <= 0 && global.CountEnemy10 < 1)
            {
                SpawnEnemyInRandomTeleport("Enemy10");
                Enemy10Timer = 12;
            }
            if (Enemy11Timer <= 0 && global.CountEnemy11 < 2)
            {
                SpawnEnemyInRandomTeleport("Enemy11");
                Enemy11Timer = 10;
            }
            if (Enemy16Timer <= 0 && global.CountEnemy16 < 4)
            {
                SpawnEnemyInRandomTeleport("Enemy16");
                Enemy16Timer = 10;
            }
        }
        //----------500 наверх---------
        if (TimelineTimer > 500f)
        {
            // This band has no upper bound, so it stays active until the clock freezes. Its caps
            // are the highest: Enemy0 up to 8, Enemy5 up to 40, Enemy16 up to 5.
            if (Enemy0Timer <= 0 && global.CountEnemy0 < 8)
            {
                SpawnEnemyInRandomTeleport("Enemy0");
                Enemy0Timer = 5;
            }
            if (Enemy1Timer <= 0 && global.CountEnemy1 < 5)
            {
                SpawnEnemyInRandomTeleport("Enemy1");
                Enemy1Timer = 2;
            }
            if (Enemy3Timer <= 0 && global.CountEnemy3 < 2)
            {
                SpawnEnemyInRandomTeleport("Enemy3");
                Enemy3Timer = 10;
            }
            if (Enemy4Timer <= 0 && global.CountEnemy4 < 2)
            {
                SpawnEnemyInRandomTeleport("Enemy4");
                Enemy4Timer = 10;
            }
            if (Enemy5Timer <= 0 && global.CountEnemy5 < 40)
            {
                SpawnEnemyInRandomTeleport("Enemy5");
                Enemy5Timer = 8;
            }
            if (Enemy6Timer <= 0 && global.CountEnemy6 < 2)
            {
                SpawnEnemyInRandomTeleport("Enemy6");
                Enemy6Timer = 5;
            }
            if (Enemy7Timer <= 0 && global.CountEnemy7 < 6)
            {
                SpawnEnemyInRandomTeleport("Enemy7");
                Enemy7Timer = 5;
            }
            if (Enemy8Timer <= 0 && global.CountEnemy8 < 2)
            {
                SpawnEnemyInRandomTeleport("Enemy8");
                Enemy8Timer = 10;
            }
            if (Enemy10Timer <= 0 && global.CountEnemy10 < 1)
            {
                SpawnEnemyInRandomTeleport("Enemy10");
                Enemy10Timer = 12;
            }
            if (Enemy11Timer <= 0 && global.CountEnemy11 < 2)
            {
                SpawnEnemyInRandomTeleport("Enemy11");
                Enemy11Timer = 8;
            }
            if (Enemy16Timer <= 0 && global.CountEnemy16 < 5)
            {
                SpawnEnemyInRandomTeleport("Enemy16");
                Enemy16Timer = 8;
            }
        }

        
        
        // Each latch fires its block on the first frame the clock is inside its 30-second window.
        // The latch then stops the block from repeating while the window lasts.
        if (TimelineTimer > 3 && TimelineTimer < 30 && !F1)
        {
            F1 = true;
            
            SpawnWeapon1S();
        }
        
        if (TimelineTimer > 30 && TimelineTimer < 60 && !F2)
        {
            F2 = true;
            
            SpawnWeapon2S();
            // Enemy2 skips its cooldown check and uses global.MaxCountEnemy2 as its cap. It is
            // spawned only by these one-shot events.
            if (global.CountEnemy2 < global.MaxCountEnemy2)
            {
                SpawnEnemyInRandomTeleport("Enemy2");
            }
        }
        
        if (TimelineTimer > 60 && TimelineTimer < 90 && !F3)
        {
            F3 = true;

            SpawnWeapon3S();
        }
       
        if (TimelineTimer > 90 && TimelineTimer < 120 && !F4)
        {
            F4 = true;
            SpawnWeapon4S();
        }
         
        if (TimelineTimer > 120 && TimelineTimer < 150 && !F5)
        {
            F5 = true;
            SpawnWeapon5S();
        }
        if (TimelineTimer > 150 && TimelineTimer < 180 && !F6)
        {
            F6 = true;
            SpawnWeapon6S();
        }
        if (TimelineTimer > 180 && TimelineTimer < 210 && !F7)
        {
            F7 = true;
            SpawnWeapon7S();
            
        }
        if (TimelineTimer > 210 && TimelineTimer < 240 && !F8)
        {
            F8 = true;
            SpawnWeapon8S();
            if (global.CountEnemy2 < global.MaxCountEnemy2)
            {
                SpawnEnemyInRandomTeleport("Enemy2");
            }
        }
        if (TimelineTimer > 240 && TimelineTimer < 270 && !F9)
        {
            F9 = true;
            SpawnWeapon9S();
        }
         if (TimelineTimer > 270 && TimelineTimer < 300 && !F10)
         {
             F10 = true;
             SpawnWeapon10S();
         }
         // This window uses >=, so unlike the others it also fires on a frame where the clock is
         // exactly 300.
         if (TimelineTimer >= 300 && TimelineTimer < 330 && !F11)
         {
             F11 = true;
             // Sets the achievement flags and text alpha in global. Whatever displays them lives
             // outside this class.
             global.AchTimerTextAlpha = 4;
             global.PlaySoundAchievement500 = true;
             global.Ach25 = true;
             if (global.CountEnemy2 < global.MaxCountEnemy2)
             {
                 SpawnEnemyInRandomTeleport("Enemy2");
             }
         }
    }

    /// <summary>
    /// Subtracts frame time from each cooldown only while it is positive. A timer therefore ends
    /// slightly below zero and holds there until Update resets it; for example, 0.02 minus a 0.03
    /// frame leaves -0.01.
    /// </summary>
    void Timers()
    {
        if (Enemy0Timer > 0)
        {
            Enemy0Timer -= Time.deltaTime;
        }
        if (Enemy1Timer > 0)
        {
            Enemy1Timer -= Time.deltaTime;
        }

        if (Enemy2Timer > 0)
        {
            Enemy2Timer -= Time.deltaTime;
        }

        if (Enemy3Timer > 0)
        {
            Enemy3Timer -= Time.deltaTime;
        }
        if (Enemy4Timer > 0)
        {
            Enemy4Timer -= Time.deltaTime;
        }
        if (Enemy5Timer > 0)
        {
            Enemy5Timer -= Time.deltaTime;
        }
        if (Enemy6Timer > 0)
        {
            Enemy6Timer -= Time.deltaTime;
        }
        if (Enemy7Timer > 0)
        {
            Enemy7Timer -= Time.deltaTime;
        }
        if (Enemy8Timer > 0)
        {
            Enemy8Timer -= Time.deltaTime;
        }

        if (Enemy9Timer > 0)
        {
            Enemy9Timer -= Time.deltaTime;
        }
        if (Enemy10Timer > 0)
        {
            Enemy10Timer -= Time.deltaTime;
        }
        if (Enemy11Timer > 0)
        {
            Enemy11Timer -= Time.deltaTime;
        }
        if (Enemy12Timer > 0)
        {
            Enemy12Timer -= Time.deltaTime;
        }
        if (Enemy13Timer > 0)
        {
            Enemy13Timer -= Time.deltaTime;
        }
        if (Enemy14Timer > 0)
        {
            Enemy14Timer -= Time.deltaTime;
        }
        if (Enemy15Timer > 0)
        {
            Enemy15Timer -= Time.deltaTime;
        }
        if (Enemy16Timer > 0)
        {
            Enemy16Timer -= Time.deltaTime;
        }
        if (Enemy17Timer > 0)
        {
            Enemy17Timer -= Time.deltaTime;
        }

        if (HealthDropTimer > 0)
        {
            HealthDropTimer -= Time.deltaTime;
        }
        if (SlowMoDropTimer > 0)
        {
            SlowMoDropTimer -= Time.deltaTime;
        }
        if (EnergyDropTimer > 0)
        {
            EnergyDropTimer -= Time.deltaTime;
        }
        if (AmmoDropTimer > 0)
        {
            AmmoDropTimer -= Time.deltaTime;
        }
        if (BarrelDropTimer > 0)
        {
            BarrelDropTimer -= Time.deltaTime;
        }
        if (BoxDropTimer > 0)
        {
            BoxDropTimer -= Time.deltaTime;
        }
        if (PuzzleBoxDropTimer > 0)
        {
            PuzzleBoxDropTimer -= Time.deltaTime;
        }
    }

    void DropPuzzleBox()
    {
        // Random.Range(1, 3) returns 1 or 2, so exactly one of the two branches runs. The puzzle
        // box is placed at the dispenser point with no offset.
        DropRandom = Random.Range(1, 3);
        if (DropRandom == 1)
        {Instantiate(PuzzleBoxPrefab, BarrelDispenserCreatingPoint1.transform.position, Quaternion.identity);}
        if (DropRandom == 2)
        {Instantiate(PuzzleBoxPrefab, BarrelDispenserCreatingPoint2.transform.position, Quaternion.identity);}
    }
    
    void DropBox()
    {
        DropRandom = Random.Range(1, 3);
        // Boxes appear 2 units above the chosen dispenser point.
        if (DropRandom == 1)
        {Instantiate(BoxPrefab, BarrelDispenserCreatingPoint1.transform.position + new Vector3(0f,2f,0f), Quaternion.identity);}
        if (DropRandom == 2)
        {Instantiate(BoxPrefab, BarrelDispenserCreatingPoint2.transform.position + new Vector3(0f,2f,0f), Quaternion.identity);}
    }
    
    void DropBarrel()
    {
        DropRandom = Random.Range(1, 3);
        // Barrels appear 3 units above the chosen dispenser point.
        if (DropRandom == 1)
        {Instantiate(BarrelPrefab, BarrelDispenserCreatingPoint1.transform.position + new Vector3(0f,3f,0f), Quaternion.identity);}
        if (DropRandom == 2)
        {Instantiate(BarrelPrefab, BarrelDispenserCreatingPoint2.transform.position + new Vector3(0f,3f,0f), Quaternion.identity);}
    }

    /// <summary>
    /// Picks a teleport point uniformly at random rather than through
    /// SelectMiddleNearestRandomTeleport, so an enemy can appear right beside the player. If the
    /// type string matches no branch, the teleport animation still plays but nothing spawns.
    /// </summary>
    void SpawnEnemyInRandomTeleport(string EnemyType)
    {
        TempTeleport = TeleportPoints[Random.Range(0, TeleportPoints.Length)];
        // With the default SendMessage options, the chosen teleport object must have a component
        // with a PlayAnimation method, or an error is logged.
        TempTeleport.SendMessage("PlayAnimation");

        if (EnemyType == "Enemy0")
        {
            StartCoroutine(SpawnInTeleportEnemy0(1,TempTeleport));
        }
        if (EnemyType == "Enemy1")
        {
            StartCoroutine(SpawnInTeleportEnemy1(1,TempTeleport));
        }
        if (EnemyType == "Enemy2")
        {
            StartCoroutine(SpawnInTeleportEnemy2(1,TempTeleport));
        }
        if (EnemyType == "Enemy3")
        {
            StartCoroutine(SpawnInTeleportEnemy3(1,TempTeleport));
        } 
        if (EnemyType == "Enemy4")
        {
            StartCoroutine(SpawnInTeleportEnemy4(1,TempTeleport));
        }
        if (EnemyType == "Enemy5")
        {
            StartCoroutine(SpawnInTeleportEnemy5(1,TempTeleport));
        }
        if (EnemyType == "Enemy6")
        {
            StartCoroutine(SpawnInTeleportEnemy6(1,TempTeleport));
        }
        if (EnemyType == "Enemy7")
        {
            StartCoroutine(SpawnInTeleportEnemy7(1,TempTeleport));
        }
        if (EnemyType == "Enemy8")
        {
            StartCoroutine(SpawnInTeleportEnemy8(1,TempTeleport));
        }
        if (EnemyType == "Enemy10")
        {
            StartCoroutine(SpawnInTeleportEnemy10(1,TempTeleport));
        }
        if (EnemyType == "Enemy11")
        {
            StartCoroutine(SpawnInTeleportEnemy11(1,TempTeleport));
        }
        if (EnemyType == "Enemy16")
        {
            StartCoroutine(SpawnInTeleportEnemy16(1,TempTeleport));
        }
        
    }

    /// <summary>
    /// Makes up to 30 random picks and returns the first point whose distance from the player is
    /// strictly between 3 and 40 units. If none qualifies, it returns the 30th pick whatever its
    /// distance.
    /// </summary>
    public GameObject SelectMiddleNearestRandomTeleport()
    {
        for (int i = 0; i < 30; i++)
        {
            TempTeleport = TeleportPoints[Random.Range(0, TeleportPoints.Length)];
            TempDistance = Vector3.Distance(Player.transform.position, TempTeleport.transform.position);
            if (TempDistance > 3 && TempDistance < 40)
            {
                return TempTeleport;
            }
        }
        return TempTeleport;
    }
    
    /// <summary>
    /// Every SpawnInTeleport coroutine waits a random 0.05 to 0.25 seconds, then instantiates one
    /// enemy. The count argument is not read, so each call spawns exactly one.
    /// </summary>
    IEnumerator SpawnInTeleportEnemy0(int count, GameObject SpawnerTeleportPoint)
    {
        yield return new WaitForSeconds(Random.Range(0.05f,0.25f));
        // Most enemy types appear 1 unit above the teleport point.
        TempGO = Instantiate(Enemy0Prefab, SpawnerTeleportPoint.transform.position + new Vector3(0f,1f,0f), Quaternion.identity);
        // The prefab must carry an EnemyControl component, or GetComponent returns null and this
        // line throws.
        TempGO.GetComponent<EnemyControl>().StartMoveToRandomPointTimer = 0;
    }
    IEnumerator SpawnInTeleportEnemy1(int count, GameObject SpawnerTeleportPoint)
    {
        yield return new WaitForSeconds(Random.Range(0.05f,0.25f));
        TempGO = Instantiate(Enemy1Prefab, SpawnerTeleportPoint.transform.position + new Vector3(0f,1f,0f), Quaternion.identity);
        TempGO.GetComponent<EnemyControl>().StartMoveToRandomPointTimer = 0;
    }
    IEnumerator SpawnInTeleportEnemy2(int count, GameObject SpawnerTeleportPoint)
    {
        yield return new WaitForSeconds(Random.Range(0.05f,0.25f));
        TempGO = Instantiate(Enemy2Prefab, SpawnerTeleportPoint.transform.position + new Vector3(0f,1f,0f), Quaternion.identity);
        TempGO.GetComponent<EnemyControl>().StartMoveToRandomPointTimer = 0;
    }
    IEnumerator SpawnInTeleportEnemy3(int count, GameObject SpawnerTeleportPoint)
    {
        yield return new WaitForSeconds(Random.Range(0.05f,0.25f));
        TempGO = Instantiate(Enemy3Prefab, SpawnerTeleportPoint.transform.position + new Vector3(0f,1f,0f), Quaternion.identity);
        TempGO.GetComponent<EnemyControl>().StartMoveToRandomPointTimer = 0;
    }
    IEnumerator SpawnInTeleportEnemy4(int count, GameObject SpawnerTeleportPoint)
    {
        yield return new WaitForSeconds(Random.Range(0.05f,0.25f));
        TempGO = Instantiate(Enemy4Prefab, SpawnerTeleportPoint.transform.position + new Vector3(0f,1f,0f), Quaternion.identity);
        TempGO.GetComponent<EnemyControl>().StartMoveToRandomPointTimer = 0;
    }
    /// <summary>
    /// Unlike most types, Enemy5 is spawned without resetting StartMoveToRandomPointTimer on
    /// EnemyControl.
    /// </summary>
    IEnumerator SpawnInTeleportEnemy5(int count, GameObject SpawnerTeleportPoint)
    {
        yield return new WaitForSeconds(Random.Range(0.05f,0.25f));
        TempGO = Instantiate(Enemy5Prefab, SpawnerTeleportPoint.transform.position + new Vector3(0f,1f,0f), Quaternion.identity);
        
    }
    IEnumerator SpawnInTeleportEnemy6(int count, GameObject SpawnerTeleportPoint)
    {
        yield return new WaitForSeconds(Random.Range(0.05f,0.25f));
        TempGO = Instantiate(Enemy6Prefab, SpawnerTeleportPoint.transform.position + new Vector3(0f,1f,0f), Quaternion.identity);
        TempGO.GetComponent<EnemyControl>().StartMoveToRandomPointTimer = 0;
    }
    IEnumerator SpawnInTeleportEnemy7(int count, GameObject SpawnerTeleportPoint)
    {
        yield return new WaitForSeconds(Random.Range(0.05f,0.25f));
        TempGO = Instantiate(Enemy7Prefab, SpawnerTeleportPoint.transform.position + new Vector3(0f,1f,0f), Quaternion.identity);
        TempGO.GetComponent<EnemyControl>().StartMoveToRandomPointTimer = 0;
    }
    /// <summary>
    /// Enemy8 is also spawned without touching EnemyControl, so its prefab needs no such component.
    /// </summary>
    IEnumerator SpawnInTeleportEnemy8(int count, GameObject SpawnerTeleportPoint)
    {
        yield return new WaitForSeconds(Random.Range(0.05f,0.25f));
        TempGO = Instantiate(Enemy8Prefab, SpawnerTeleportPoint.transform.position + new Vector3(0f,1f,0f), Quaternion.identity);
    }
    IEnumerator SpawnInTeleportEnemy10(int count, GameObject SpawnerTeleportPoint)
    {
        yield return new WaitForSeconds(Random.Range(0.05f,0.25f));
        TempGO = Instantiate(Enemy10Prefab, SpawnerTeleportPoint.transform.position + new Vector3(0f,1f,0f), Quaternion.identity);
        TempGO.GetComponent<EnemyControl>().StartMoveToRandomPointTimer = 0;
    }
    IEnumerator SpawnInTeleportEnemy11(int count, GameObject SpawnerTeleportPoint)
    {
        yield return new WaitForSeconds(Random.Range(0.05f,0.25f));
        TempGO = Instantiate(Enemy11Prefab, SpawnerTeleportPoint.transform.position + new Vector3(0f,1f,0f), Quaternion.identity);
        TempGO.GetComponent<EnemyControl>().StartMoveToRandomPointTimer = 0;
    }
    /// <summary>
    /// Enemy16 appears 2.5 units above the teleport point and, like Enemy5 and Enemy8, its
    /// EnemyControl is not touched.
    /// </summary>
    IEnumerator SpawnInTeleportEnemy16(int count, GameObject SpawnerTeleportPoint)
    {
        yield return new WaitForSeconds(Random.Range(0.05f,0.25f));
        TempGO = Instantiate(Enemy16Prefab, SpawnerTeleportPoint.transform.position + new Vector3(0f,2.5f,0f), Quaternion.identity);
    }


    
    /// <summary>
    /// Weapon 1 is the only one dropped as two copies, one at the spawn point and one 1.5 units
    /// above it.
    /// </summary>
    void SpawnWeapon1S()
    {
        
        Instantiate(Weapon1SPrefab, WeaponSpawnPoint.transform.position, Quaternion.identity);
        Instantiate(Weapon1SPrefab, WeaponSpawnPoint.transform.position + new Vector3(0,1.5f,0), Quaternion.identity);
        // Each weapon drop sets global.DropWeaponTextAlpha to 3. Whatever reads that value lives
        // outside this class.
        global.DropWeaponTextAlpha = 3;
    }
    void SpawnWeapon2S()
    {
        
        Instantiate(Weapon2SPrefab, WeaponSpawnPoint.transform.position, Quaternion.identity);
        global.DropWeaponTextAlpha = 3;
    }
    /// <summary>
    /// The odd-numbered weapons from 3 onward spawn 1.5 units up, and the even-numbered ones spawn
    /// at the point itself.
    /// </summary>
    void SpawnWeapon3S()
    {
        
        Instantiate(Weapon3SPrefab, WeaponSpawnPoint.transform.position + new Vector3(0,1.5f,0), Quaternion.identity);
        global.DropWeaponTextAlpha = 3;
    }
    void SpawnWeapon4S()
    {
        
        Instantiate(Weapon4SPrefab, WeaponSpawnPoint.transform.position, Quaternion.identity);
        global.DropWeaponTextAlpha = 3;
    }
    void SpawnWeapon5S()
    {
       
        Instantiate(Weapon5SPrefab, WeaponSpawnPoint.transform.position + new Vector3(0,1.5f,0), Quaternion.identity);
        global.DropWeaponTextAlpha = 3;
    }
    void SpawnWeapon6S()
    {
        
        Instantiate(Weapon6SPrefab, WeaponSpawnPoint.transform.position, Quaternion.identity);
        global.DropWeaponTextAlpha = 3;
    }
    void SpawnWeapon7S()
    {
        
        Instantiate(Weapon7SPrefab, WeaponSpawnPoint.transform.position + new Vector3(0,1.5f,0), Quaternion.identity);
        global.DropWeaponTextAlpha = 3;
    }
    void SpawnWeapon8S()
    {
        
        Instantiate(Weapon8SPrefab, WeaponSpawnPoint.transform.position, Quaternion.identity);
        global.DropWeaponTextAlpha = 3;
    }
    void SpawnWeapon9S()
    {
        
        Instantiate(Weapon9SPrefab, WeaponSpawnPoint.transform.position + new Vector3(0,1.5f,0), Quaternion.identity);
        global.DropWeaponTextAlpha = 3;
    }
    void SpawnWeapon10S()
    {
        
        Instantiate(Weapon10SPrefab, WeaponSpawnPoint.transform.position, Quaternion.identity);
        global.DropWeaponTextAlpha = 3;
    }

    /// <summary>
    /// Waits 2.05 seconds, then spawns count enemies 0.05 seconds apart at the given point with no
    /// height offset. For count 4, they appear at 2.05, 2.10, 2.15 and 2.20 seconds. The parameter
    /// named SpawnerPoint hides the field of the same name.
    /// </summary>
    IEnumerator SpawnEnemy5(int count, GameObject SpawnerPoint)
    {
        yield return new WaitForSeconds(2.05f);
        for (int i = 0; i < count; i++)
        {
            TempGO = Instantiate(Enemy5Prefab, SpawnerPoint.transform.position, Quaternion.identity);
            yield return new WaitForSeconds(0.05f);
        }
    }
    /// <summary>
    /// The body matches DropHealthBonusPrefab: a random bonus point, offset by up to 0.5 units in
    /// any direction.
    /// </summary>
    void DropHealth()
    {
        TempCreatePoint = BonusCreatePoints[Random.Range(0, BonusCreatePoints.Length)];
        // Random.insideUnitSphere times 0.5 gives a point within 0.5 units, including vertically,
        // so separate drops at one bonus point do not stack exactly.
        Instantiate(HealthBonusPrefab, (TempCreatePoint.transform.position + Random.insideUnitSphere * 0.5f), Quaternion.identity);
    }

    void DropSlowMoBonusPrefab()
    {
        TempCreatePoint = BonusCreatePoints[Random.Range(0, BonusCreatePoints.Length)];
        Instantiate(SlowMoBonusPrefab, (TempCreatePoint.transform.position + Random.insideUnitSphere * 0.5f), Quaternion.identity);
    }
    void DropEnergyBonusPrefab()
    {
        TempCreatePoint = BonusCreatePoints[Random.Range(0, BonusCreatePoints.Length)];
        Instantiate(EnergyBonusPrefab, (TempCreatePoint.transform.position + Random.insideUnitSphere * 0.5f), Quaternion.identity);
    }
    void DropHealthBonusPrefab()
    {
        TempCreatePoint = BonusCreatePoints[Random.Range(0, BonusCreatePoints.Length)];
        Instantiate(HealthBonusPrefab, (TempCreatePoint.transform.position + Random.insideUnitSphere * 0.5f), Quaternion.identity);
    } 

    /// <summary>
    /// Shows global.ArenaTimer, not TimelineTimer. The "hh" specifier is the hours part of a
    /// TimeSpan with days dropped, so 3725 seconds shows as 01:02:05 and 90000 seconds shows as
    /// 01:00:00.
    /// </summary>
    void DrawText()
    {
        ArenaTimerString = System.TimeSpan.FromSeconds(global.ArenaTimer).ToString(@"hh\:mm\:ss");
        SceneTimerText1.text = ArenaTimerString;
        SceneTimerText2.text = ArenaTimerString;
        SceneTimerText3.text = ArenaTimerString;
        SceneTimerText4.text = ArenaTimerString;
    }
}

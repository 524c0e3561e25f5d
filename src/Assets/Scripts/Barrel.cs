/*
 * Runs a physics prop that the player can pick up, carry, throw or drop, and that breaks into
 * explosions, pickups or live enemies depending on its Type string. Awake and OnDestroy keep
 * per-type instance counts in global and remove copies over each cap. Damage calls, hard
 * collisions, lava and type timers all end by setting TimerDetonation and TimerDetonationTumbler.
 * Update counts that timer down, spawns the type's result once through the OneShotExp guard, and
 * destroys the object. Carrying starts in BarrelFlyToHandF and is shared with other scripts
 * through global flags such as BarrelInHand and PickUpObjectsTimeout, and Update does nothing
 * while global.Menu is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class Barrel : MonoBehaviour {
    GameObject TempGO;
    public GameObject SoundHitHardPrefab;
    int RandomBonus;
    Rigidbody TempRB;
    Vector3 VelThisRB;
    /// <summary>
    /// Compared against literal strings ("Barrel", "Artifact", "Box", "PuzzleBox", "Enemy5",
    /// "Enemy8", "Pumpkin", "Goblet", "GobletFast"); a value matching none of them can still be
    /// carried, but it is destroyed with no spawn when its timer runs out.
    /// </summary>
    public string Type;
    /// <summary>
    /// Lowered by Damage and ExplosionDamage; reaching zero or below starts detonation, and Box,
    /// Artifact and PuzzleBox show it in HealthText.
    /// </summary>
    public int Health;
    public Transform ExplosionPrefab;
    /// <summary>
    /// Seconds until the object breaks; it counts down only while TimerDetonationTumbler is true,
    /// and any value at or below zero makes the next Update break the object.
    /// </summary>
    float TimerDetonation;
    bool TimerDetonationTumbler;
    /// <summary>
    /// Makes the break effects run once, because Destroy with a zero delay still leaves the object
    /// alive until the end of the frame.
    /// </summary>
    bool OneShotExp;
    /// <summary>
    /// Limits Revive to a single enemy spawn even though hard hits can call it many times.
    /// </summary>
    bool OneShotRevive;
    public GameObject LightRing;
    public GameObject PlayerBarrelPoint;
    float LightRingTimerOn; // таймер включения света в кольце бочек
    bool OneShotLightRingOn;
    public AudioSource audioS;
    public AudioClip[] SoundHitHard;
    Rigidbody _Rigidbody;
    public Renderer BarrelRenderer;
    public bool BarrelFlyToHand;
    GameObject MainCamera;
    public Vector3 ZeroRotDir;
    /// <summary>
    /// Seconds spent carried, capped just above 10; the drop action is ignored until this passes
    /// 0.25.
    /// </summary>
    public float TimeInHand;
    public GameObject Enemy5Prefab;
    public GameObject Enemy8Prefab;
    public GameObject PuzzleBoxOpenSoundPrefab;
    public GameObject BoxOpenSoundPrefab;
    public GameObject BarrelDebrisPrefab;
    public GameObject PuzzleBoxDebrisPrefab;
    public GameObject PuzzleBoxParticlesPrefab;
    public GameObject BoxParticlesPrefab;
    public GameObject BarrelDestroyPS;
    public GameObject Weapon4Prefab;
    public GameObject PumpkinPrefab;
    public GameObject HealthPrefab;
    public GameObject SlowmoPrefab;
    public GameObject EnergyPrefab;
    public GameObject CoinPrefab;
    public GameObject HealthBlackPrefab;
    public GameObject BonusEnemy5Prefab;
    public GameObject BonusAmmo10Prefab;
    public GameObject BonusGrenadesPrefab;
    public GameObject SparkGravityMetalHit;
    /// <summary>
    /// Distance to PlayerBarrelPoint, recomputed every carried frame and used to scale the follow
    /// speed.
    /// </summary>
    public float Distance;
    /// <summary>
    /// Distance to the main camera, refreshed only when Distance2Timer expires, and set to 9000
    /// while the player is dead.
    /// </summary>
    public float Distance2;
    public float Distance2Timer;
    /// <summary>
    /// Set on throw or drop; once Distance2 exceeds 3 the object is moved back to layer 11 and the
    /// flag clears.
    /// </summary>
    public bool ChangeLayersDistanceFlag;
    public GameObject CrownPivot;
    public GameObject MainObject;
    Renderer OutlineRenderer;
    float OutlineEnabledTimer;
    public GameObject Outline;
    /// <summary>
    /// Outline visibility value written by SetOutline and reduced by one per second; any positive
    /// value shows the outline.
    /// </summary>
    float OutlineBarrelAlpha;
    public TextMeshPro HealthText;
    public GameObject CoinTagForCow;
    float SendMessageTimer;
    GameObject Player;
    Rigidbody PlayerRB;
    bool InLavaOneShot;
    float TimerBurning;
    public Material MaterialNormal;
    public Material MaterialRed;
    public Material MaterialYellow;
    /// <summary>
    /// Random.Range with int arguments excludes the maximum, so GobletFast becomes a pumpkin after
    /// 5 to 24 whole seconds.
    /// </summary>
    float TurninIntoPumpkinTimer;
    float PumpkinExplosionTimer;
    float ArtifactExplosionTimer;

    void Awake() {
        if (LightRing != null) {
            LightRing.SetActive(false);
        }
        // Each counter goes up before the caps are tested, so the copy that goes over a cap counts
        // itself, and its OnDestroy takes it back off. Example: the 31st Barrel raises BarrelCount
        // to 31, is destroyed, and the count returns to 30.
        if (Type == "Barrel") { global.BarrelCount++; }
        if (Type == "Artifact") { global.ArtifactCount++; }
        if (Type == "Box") { global.BoxCount++; }
        if (Type == "PuzzleBox") { global.PuzzleBoxCount++; }
        if (Type == "Enemy5") { global.Enemy5BarrelCount++; }
        if (Type == "Enemy8") { global.Enemy8BarrelCount++; }
        // Caps per type: 30 barrels, 3 artifacts, 10 boxes, 15 puzzle boxes, and 5 each of Enemy5
        // and Enemy8 barrels.
        if (global.BarrelCount > 30) { Destroy(gameObject, 0); }
        if (global.ArtifactCount > 3) { Destroy(gameObject, 0); }
        if (global.BoxCount > 10) { Destroy(gameObject, 0); }
        if (global.PuzzleBoxCount > 15) { Destroy(gameObject, 0); }
        if (global.Enemy5BarrelCount > 5) { Destroy(gameObject, 0); }
        if (global.Enemy8BarrelCount > 5) { Destroy(gameObject, 0); }
        TurninIntoPumpkinTimer = Random.Range(5, 25);
        PumpkinExplosionTimer = 10f;
        ArtifactExplosionTimer = 60f;
    }

    // Use this for initialization
    void Start () {
        ZeroRotDir = new Vector3(0, 0, 0);
        LightRingTimerOn = 3f;
        TimerDetonation = 1f;
        _Rigidbody = GetComponent<Rigidbody>();
        // Hold point, camera and player are looked up by object name; carrying, throwing and
        // distance checks all depend on these references.
        PlayerBarrelPoint = GameObject.Find("PlayerBarrelPoint");
        MainCamera = GameObject.Find("MainCamera");
        OutlineRenderer = Outline.GetComponent<Renderer>();
        // Pumpkin and goblet types have no CoinTagForCow child, and Update uses the same type test
        // before it sends a message through this reference.
        if (Type != "Pumpkin" && Type != "Goblet" && Type != "GobletFast") {
            CoinTagForCow = gameObject.transform.Find("CoinTagForCow").gameObject;
        }
        Player = GameObject.Find("Player");
        PlayerRB = Player.GetComponent<Rigidbody>();
        // A value from 1 to 100 inclusive, used as a percentage roll for Box and PuzzleBox loot
        // and for the PuzzleBox label suffix.
        RandomBonus = Random.Range(1, 101);
    }
	
	// Update is called once per frame
	void Update () {
        if (!global.Menu) {
            audioS.volume = global.GeneralVolume / 10f;
            DistanceToPlayer();
            ChangeLayersDistance();
            Burning();
            // Any instance clears both goblet flags while nothing is carried, so they cannot stay
            // set after a goblet is thrown or destroyed.
            if (!global.BarrelInHand) {
                global.GobletInHand = false;
                global.GobletFastInHand = false;
            }
            // An Artifact keeps its crown upright every frame and forces its own destruction after
            // 60 seconds, setting Health to 0 so the full explosion and loot branch runs.
            if (Type == "Artifact") {
                CrownPosition();

                ArtifactExplosionTimer -= Time.deltaTime;
                if (ArtifactExplosionTimer <= 0) {
                    TimerDetonation = 0;
                    TimerDetonationTumbler = true;
                    Health = 0;
                    global.BarrelInHand = false;
                }
            }
            // When its random timer ends, a GobletFast spawns a Pumpkin in its place and removes
            // itself; it has no break branch of its own, so nothing else is spawned.
            if (Type == "GobletFast") {
                TurninIntoPumpkinTimer -= Time.deltaTime;
                if (TurninIntoPumpkinTimer <= 0) {
                    Instantiate(PumpkinPrefab, transform.position, transform.rotation);
                    TimerDetonation = 0;
                    TimerDetonationTumbler = true;
                    Health = 0;
                    global.BarrelInHand = false;
                }
            }
            // A Pumpkin explodes 10 seconds after it appears; the explosion is spawned here
            // because the break section has no Pumpkin case.
            if (Type == "Pumpkin") {
                PumpkinExplosionTimer -= Time.deltaTime;
                if (PumpkinExplosionTimer <= 0) {
                    Instantiate(ExplosionPrefab, transform.position, transform.rotation);
                    TimerDetonation = 0;
                    TimerDetonationTumbler = true;
                    Health = 0;
                    global.BarrelInHand = false;
                }
            }
            // The light ring, hidden in Awake, is switched on once after 3 seconds and never
            // switched off here.
            if (LightRing != null) {
                if (LightRingTimerOn > 0f) {
                    LightRingTimerOn -= Time.deltaTime;
                }
                if (LightRingTimerOn <= 0f) {
                    if (!OneShotLightRingOn) {
                        OneShotLightRingOn = true;
                        LightRing.SetActive(true);
                    }
                }
            }
            if (TimerDetonationTumbler) {
                if (TimerDetonation > 0) {
                    TimerDetonation -= Time.deltaTime;
                }
            }
            if (TimerDetonation <= 0) {
                if (!OneShotExp) {
                    OneShotExp = true;
                    // Artifact, Enemy5 and Enemy8 spawn effects only when Health is at or below
                    // zero. When Revive starts the timer while Health is still positive, the
                    // object disappears without an explosion and the spawned enemy takes its
                    // place.
                    if (Type == "Artifact") {
                        if (Health <= 0) {
                            Instantiate(ExplosionPrefab, transform.position, transform.rotation);
                            Instantiate(BarrelDestroyPS, transform.position, transform.rotation);
                            Instantiate(HealthBlackPrefab, transform.position + new Vector3(0, 0.5f, 0), Quaternion.identity);
                            Instantiate(HealthBlackPrefab, transform.position + new Vector3(0, 0.35f, 0), Quaternion.identity);
                        }
                    }
                    if (Type == "Enemy5") {
                        if (Health <= 0) {
                            Instantiate(ExplosionPrefab, transform.position, transform.rotation);
                        }
                    }
                    if (Type == "Enemy8") {
                        if (Health <= 0) {
                            Instantiate(ExplosionPrefab, transform.position, transform.rotation);
                        }
                    }
                    if (Type == "Barrel") {
                        Instantiate(ExplosionPrefab, transform.position, transform.rotation);
                        // Debris is spawned only while global.BarrelDebrisCount is below 3; the
                        // explosion is spawned in every case.
                        if (global.BarrelDebrisCount < 3) {
                            Instantiate(BarrelDebrisPrefab, transform.position, transform.rotation);
                        }
                    }
                    if (Type == "PuzzleBox") {
                        Instantiate(PuzzleBoxOpenSoundPrefab, transform.position, transform.rotation);
                        Instantiate(PuzzleBoxParticlesPrefab, transform.position + new Vector3(0, 1, 0), transform.rotation);
                        // PuzzleBox loot by RandomBonus: 1–5 ammo (5%), 6–9 enemy bonus (4%),
                        // 10–39 health or coins (30%), 40–79 eight energy (40%), 80–96 three
                        // slow-motion (17%), 97–100 weapon or coin (4%).
                        if (RandomBonus >= 1 && RandomBonus <= 5) {
                            for (int i = 1; i <= 1; i++) {
                                TempGO = Instantiate(BonusAmmo10Prefab, transform.position + new Vector3(0, 1.5f, 0), Quaternion.identity);
                                TempGO.transform.Rotate(-90, 0, 0, Space.Self);
                            }
                        }
                        if (RandomBonus >= 6 && RandomBonus <= 9) {
                            Instantiate(BonusEnemy5Prefab, transform.position + new Vector3(0, 1, 0), Quaternion.identity);
                        }
                        if (RandomBonus >= 10 && RandomBonus <= 39) {
                            // Below 10 player health this gives one health pickup; otherwise it
                            // gives two coins, each with a one-in-five chance (Random.Range(0, 5)
                            // == 0) of an extra health pickup.
                            if (global.Health < 10) {
                                Instantiate(HealthPrefab, transform.position + (Random.insideUnitSphere * 1f) + new Vector3(0, 1.5f, 0), Quaternion.identity);
                            } else {
                                for (int i = 1; i <= 2; i++) {
                                    Instantiate(CoinPrefab, transform.position + (Random.insideUnitSphere * 1f) + new Vector3(0, 2f, 0), Quaternion.identity);
                                    if (Random.Range(0, 5) == 0) {
                                        Instantiate(HealthPrefab, transform.position + (Random.insideUnitSphere * 1f) + new Vector3(0, 1.5f, 0), Quaternion.identity);
                                    }
                                }
                            }
                        }
                        if (RandomBonus >= 40 && RandomBonus <= 79) {
                            for (int i = 1; i <= 8; i++) {
                                Instantiate(EnergyPrefab, transform.position + (Random.insideUnitSphere * 1f) + new Vector3(0, 1.5f, 0), Quaternion.identity);
                            }
                        }
                        if (RandomBonus >= 80 && RandomBonus <= 96) {
                            for (int i = 1; i <= 3; i++) {
                                Instantiate(SlowmoPrefab, transform.position + (Random.insideUnitSphere * 1f) + new Vector3(0, 1.5f, 0), Quaternion.identity);
                            }
                        }
                        if (RandomBonus >= 97) {
                            // The weapon pickup appears only when the player has neither weapon 4
                            // state and the wave is not 31; otherwise a single coin replaces it.
                            if (!global.Weapon4Dual && !global.Weapon4Available && global.WaveNumber != 31) {
                                Instantiate(Weapon4Prefab, transform.position + new Vector3(0, 1, 0), Quaternion.identity);
                            } else {
                                Instantiate(CoinPrefab, transform.position + new Vector3(0, 1, 0), Quaternion.identity);
                            }
                        }
                        // Break counters are raised and a save is requested through the global
                        // flag.
                        global.PlayerDestroyedBoxesCounts++;
                        global.DestroyedPuzzleBoxes++;
                        global.SetSave = true;
                        global.Ach17 = true;
                    }
                    if (Type == "Box") {
                        Instantiate(BoxOpenSoundPrefab, transform.position, transform.rotation);
                        Instantiate(BoxParticlesPrefab, transform.position + new Vector3(0, 1, 0), transform.rotation);
                        // Box loot: 1–49 gives one black health pickup, 50–99 gives eight each of
                        // slow-motion, energy and coin, and 100 gives only the sound and
                        // particles.
                        if (RandomBonus >= 1 && RandomBonus <= 49) {
                            Instantiate(HealthBlackPrefab, transform.position + new Vector3(0, 0.5f, 0), Quaternion.identity);
                        }
                        if (RandomBonus >= 50 && RandomBonus <= 99) {
                            for (int i = 1; i <= 8; i++) {
                                Instantiate(SlowmoPrefab, transform.position + (Random.insideUnitSphere * 1f) + new Vector3(0, 2f, 0), Quaternion.identity);
                            }
                            for (int i = 1; i <= 8; i++) {
                                Instantiate(EnergyPrefab, transform.position + (Random.insideUnitSphere * 1f) + new Vector3(0, 2f, 0), Quaternion.identity);
                            }
                            for (int i = 1; i <= 8; i++) {
                                Instantiate(CoinPrefab, transform.position + (Random.insideUnitSphere * 1.5f) + new Vector3(0, 2f, 0), Quaternion.identity);
                            }
                        }

                        global.PlayerDestroyedBoxesCounts++;
                    }
                    // Every Type is destroyed here, including types with no branch above.
                    Destroy(gameObject, 0);
                }
            }
            // Player death ends carrying, so the object falls back under physics in the same
            // frame.
            if (global.Health <= 0) {
                BarrelFlyToHand = false;
                global.BarrelInHand = false;
            }
            if (BarrelFlyToHand) {
                // While carried, CoinTagForCow sends SetTimerCoinTag with 5 up the hierarchy once
                // per second; a missing receiver is not an error.
                if (SendMessageTimer > 0) {
                    SendMessageTimer -= Time.deltaTime;
                } else {
                    SendMessageTimer = 1f;
                    if (Type != "Pumpkin" && Type != "Goblet" && Type != "GobletFast") {
                        CoinTagForCow.SendMessageUpwards("SetTimerCoinTag", 5, SendMessageOptions.DontRequireReceiver);
                    }
                }
                // The object is made kinematic without gravity so the physics engine does not
                // fight the position being written every frame.
                _Rigidbody.isKinematic = true;
                _Rigidbody.useGravity = false;
                if (TimeInHand < 10f) {
                    TimeInHand += Time.deltaTime;
                }
                ChangeLayers(gameObject.gameObject, 23);
                Distance = Vector3.Distance(this.gameObject.transform.position, PlayerBarrelPoint.transform.position);
                // Vector3.Slerp clamps its factor to 0–1. At 60 fps the factor is about 0.0167 ×
                // 250 × (Distance + 1) ≈ 4.2 even at distance 0, so the object effectively snaps
                // to the hold point. The rotation factor of about 0.67 closes two thirds of the
                // gap each frame.
                this.gameObject.transform.position = Vector3.Slerp(this.gameObject.transform.position, PlayerBarrelPoint.transform.position, Time.deltaTime * 250f * (Distance + 1));
                this.gameObject.transform.rotation = Quaternion.Lerp(this.gameObject.transform.rotation, PlayerBarrelPoint.transform.rotation, Time.deltaTime * 40);
                // Атака
                if (Input.GetKey(global.KeyAttack1)) {
                    if (global.Weapon1Available) {
                        global.SetLastWeaponSelect = true;
                    }
                    global.CameraPlayAnimationTouchdown3 = true;
                    global.PlayerForceThrowObjectPlaySound = true;
                    _Rigidbody.isKinematic = false;
                    _Rigidbody.useGravity = true;
                    ChangeLayersDistanceFlag = true;
                    _Rigidbody.velocity = new Vector3(PlayerRB.velocity.x / 1.5f, PlayerRB.velocity.y / 1.5f, PlayerRB.velocity.z / 1.5f);
                    _Rigidbody.AddForce(MainCamera.transform.forward * 10000 * 0.5f);
                    _Rigidbody.AddTorque(MainCamera.transform.right * 1500 * 0.5f);
                    BarrelFlyToHand = false;
                    global.BarrelInHand = false;
                    // BarrelFlyToHandF refuses pickup while PickUpObjectsTimeout is positive, so
                    // the object is not picked up again for 0.25 s after it leaves the hand.
                    global.PickUpObjectsTimeout = 0.25f;
                }
                // Действие "Выбросить"
                if ((Input.GetKeyDown(global.KeyAction) || global.BarrelDrop) && TimeInHand > 0.25f) {
                    global.BarrelDrop = false;
                    if (global.Weapon1Available) {
                        global.SetLastWeaponSelect = true;
                    }
                    global.CameraPlayAnimationTouchdown1 = true;
                    global.PlayerPutObjectPlaySound = true;
                    _Rigidbody.isKinematic = false;
                    _Rigidbody.useGravity = true;
                    ChangeLayersDistanceFlag = true;
                    _Rigidbody.AddForce(MainCamera.transform.forward * 500 * 0.5f);
                    BarrelFlyToHand = false;
                    global.BarrelInHand = false;
                    global.PickUpObjectsTimeout = 0.25f;
                }
            } else {
                // When not carried, physics is restored every frame and the carry time resets, so
                // the next pickup starts the 0.25 s drop delay again.
                _Rigidbody.isKinematic = false;
                _Rigidbody.useGravity = true;
                TimeInHand = 0;
            }
            OutlineEnabledF();
        }   //if (!global.Menu) конец
    }   //void Update () конец

    void OnDestroy() {
        if (Type == "Barrel") { global.BarrelCount--; }
        if (Type == "Artifact") { global.ArtifactCount--; }
        if (Type == "Box") { global.BoxCount--; }
        if (Type == "PuzzleBox") { global.PuzzleBoxCount--; }
        if (Type == "Enemy5") { global.Enemy5BarrelCount--; }
        if (Type == "Enemy8") { global.Enemy8BarrelCount--; }
        // Asks for the last weapon to be selected again if weapon slot 0 is active when any
        // instance is destroyed.
        if (global.WeaponSelect == 0) { global.SetLastWeaponSelect = true; }
        
    }

    /// <summary>
    /// Converts Enemy5 and Enemy8 barrels into live enemies once, only above y = -50. The enemy is
    /// rotated 90° about its local X axis and inherits half the barrel's velocity, and the zero
    /// detonation timer removes the barrel on the next Update.
    /// </summary>
    void Revive() {
        if (this.gameObject.transform.position.y > -50) {
            if (Type == "Enemy5" || Type == "Enemy8") {
                if (!OneShotRevive) {
                    OneShotRevive = true;
                    TimerDetonation = 0;
                    TimerDetonationTumbler = true;
                    BarrelFlyToHand = false;
                    global.BarrelInHand = false;
                    if (Type == "Enemy5") {
                        TempGO = Instantiate(Enemy5Prefab, transform.position, transform.rotation);
                        TempGO.transform.Rotate(90, 0, 0, Space.Self);
                        VelThisRB = _Rigidbody.velocity * 0.5f;
                        TempRB = TempGO.GetComponent<Rigidbody>();
                        TempRB.velocity = VelThisRB;
                    }
                    if (Type == "Enemy8") {
                        TempGO = Instantiate(Enemy8Prefab, transform.position, transform.rotation);
                        TempGO.transform.Rotate(90, 0, 0, Space.Self);
                        VelThisRB = _Rigidbody.velocity * 0.5f;
                        TempRB = TempGO.GetComponent<Rigidbody>();
                        TempRB.velocity = VelThisRB;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Distance2 refreshes only on its timer, so at close range the layer switch can lag by up to
    /// 0.1 s.
    /// </summary>
    void ChangeLayersDistance() {
        if (ChangeLayersDistanceFlag) {
            if (Distance2 > 3) {
                ChangeLayersDistanceFlag = false;
                ChangeLayersInvoke();
            }
        }
    }

    void ChangeLayersInvoke() {
        ChangeLayers(gameObject.gameObject, 11);
    }

    /// <summary>
    /// Any hit that brings Health to zero or below starts the break at once. Example: Health 3 with
    /// Damage(5) gives -2 and the object breaks next frame. Revive runs afterwards for every hit.
    /// </summary>
    void Damage(int damage) {
        Health -= damage;
        StartCoroutine(DamageBlink());
        if (Health == 0) {
            TimerDetonation = 0;
            TimerDetonationTumbler = true;
            BarrelFlyToHand = false;
            global.BarrelInHand = false;
        }
        if (Health < 0) {
            TimerDetonation = 0;
            TimerDetonationTumbler = true;
            BarrelFlyToHand = false;
            global.BarrelInHand = false;
        }
        Revive();
    }

    /// <summary>
    /// Unlike Damage, an exact zero waits 0.1 s before breaking, while overshooting breaks at once.
    /// Example: Health 5 takes 5 and breaks after 0.1 s; Health 5 takes 7 and breaks next frame.
    /// </summary>
    void ExplosionDamage(int damage) {
        Health -= damage;
        StartCoroutine(DamageBlink());
        if (Health == 0) {
            TimerDetonation = 0.1f;
            TimerDetonationTumbler = true;
            BarrelFlyToHand = false;
            global.BarrelInHand = false;
        }
        if (Health < 0) {
            TimerDetonation = 0;
            TimerDetonationTumbler = true;
            BarrelFlyToHand = false;
            global.BarrelInHand = false;
        }
        Revive();
    }

    /// <summary>
    /// Pickup starts only when the global pickup timeout has run out, and it also marks which
    /// goblet kind is being carried.
    /// </summary>
    void BarrelFlyToHandF() {
        if (global.PickUpObjectsTimeout <= 0) {
            BarrelFlyToHand = true;
            global.BarrelInHand = true;
            if (Type == "Goblet") {
                global.GobletInHand = true;
            }
            if (Type == "GobletFast") {
                global.GobletFastInHand = true;
            }
        }
    }

    void SetOutline(float OutlineAlpha) {
        OutlineBarrelAlpha = OutlineAlpha;
    }

    /// <summary>
    /// The renderer's enabled state is checked at most every 0.05 s, and carrying anything forces
    /// the value to zero, hiding every outline. Example: SetOutline(0.2) keeps the outline visible
    /// for about 0.2 s unless it is called again.
    /// </summary>
    void OutlineEnabledF() {
        if (OutlineEnabledTimer > 0) {
            OutlineEnabledTimer -= Time.deltaTime;
        }
        if (global.BarrelInHand) {
            OutlineBarrelAlpha = 0;
        }
        if (OutlineEnabledTimer <= 0) {
            OutlineEnabledTimer = 0.05f;
            if (OutlineBarrelAlpha > 0) {
                if (!OutlineRenderer.enabled) {
                    OutlineRenderer.enabled = true;
                }
            } else {
                if (OutlineRenderer.enabled) {
                    OutlineRenderer.enabled = false;
                }
            }
        }
        if (OutlineBarrelAlpha > 0) {
            OutlineBarrelAlpha -= Time.deltaTime;
        }

    }

    public static void ChangeLayers(GameObject go, string name) {
        ChangeLayers(go, LayerMask.NameToLayer(name));
    }

    /// <summary>
    /// Sets the layer on the object and, through recursion, on every descendant.
    /// </summary>
    public static void ChangeLayers(GameObject go, int layer) {
        go.layer = layer;
        foreach (Transform child in go.transform) {
            ChangeLayers(child.gameObject, layer);
        }
    }

    
    public void OnCollisionEnter(Collision collision) {
        // A Barrel hitting an "enemy"-tagged collider faster than 10 takes 2 damage and is set to
        // break next frame whatever Health remains.
        if (Type == "Barrel") {
            var magnitude = Mathf.Abs(collision.relativeVelocity.magnitude);
            if (magnitude > 10 && collision.collider.tag == "enemy") {
                Damage(2);
                TimerDetonation = 0;
                TimerDetonationTumbler = true;
                print("попадание летящей бочкой по роботу!");
            }
        }
        if (Type == "Box" || Type == "Enemy5" || Type == "Enemy8" || Type == "Barrel" || Type == "Artifact") {
            // A hit on the player's head faster than 25 raises the player-damage flags and also
            // takes 5 health from this object, but only while the player is alive; PuzzleBox is
            // not in this list.
            if (collision.relativeVelocity.magnitude > 25 && collision.collider.tag == "PlayerHead") {
                if (global.Health > 0) {
                    global.InitializationDamage = true;
                    global.CameraPlayAnimationPush = true;
                    Damage(5);
                    audioS.PlayOneShot(SoundHitHard[Random.Range(0, SoundHitHard.Length)]);
                }
            }
        }
        if (Type == "Box" || Type == "Enemy5" || Type == "Enemy8" || Type == "PuzzleBox" || Type == "Artifact") {
            if (collision.relativeVelocity.magnitude > 25) {
                if (collision.collider.tag == "enemy") {
                    // The enemy receives a float damage of 0.35 × impact speed and half the
                    // relative velocity. Example: an impact at 30 deals 10.5 and sends a push
                    // vector of magnitude 15.
                    collision.collider.SendMessage("Damage", collision.relativeVelocity.magnitude * 0.35f, SendMessageOptions.DontRequireReceiver);
                    collision.collider.SendMessage("DefferedHit", collision.relativeVelocity * 0.5f, SendMessageOptions.DontRequireReceiver);
                    print("Удар брошенным ящиком");
                    if (Type == "PuzzleBox") {
                        Instantiate(SoundHitHardPrefab, this.transform.position, Quaternion.identity);
                    }
                    if (Type == "Box") {
                        Instantiate(SoundHitHardPrefab, this.transform.position, Quaternion.identity);
                    }
                    Damage(5);
                }
                if (collision.collider.tag == "PuzzleBox") {
                    Damage(5);
                    if (Type == "PuzzleBox") {
                        Instantiate(SoundHitHardPrefab, this.transform.position, Quaternion.identity);
                    }
                }
            }
            // Every impact faster than 15 spawns a spark at each contact point and plays a hit
            // sound. Its pitch is 0.9–1.1 scaled by the three global time scales, and Revive then
            // converts enemy barrels on any such hit.
            if (collision.relativeVelocity.magnitude > 15) {
                foreach (ContactPoint contact in collision.contacts) {
                    Instantiate(SparkGravityMetalHit, contact.point, Quaternion.identity);
                }
                audioS.pitch = Random.Range(0.9f, 1.1f) * global.timeScaleG * global.timeScaleF * global.timeScaleWeapon;
                if (audioS.enabled == true) {
                    audioS.PlayOneShot(SoundHitHard[Random.Range(0, SoundHitHard.Length)]);
                }
                Revive();
            }
        }
    }

    /// <summary>
    /// The crown is unparented, given a fixed world rotation, then reparented with its world pose
    /// kept, so it stays upright however the artifact tumbles.
    /// </summary>
    void CrownPosition() {
        if (CrownPivot != null) {
            CrownPivot.transform.SetParent(null);
            CrownPivot.transform.rotation = Quaternion.Euler(-90, 0, 0);
            CrownPivot.transform.SetParent(MainObject.transform, true);
        }
    }

    /// <summary>
    /// These three methods replace the whole material on BarrelRenderer.
    /// </summary>
    void EmissionHitColorNormal() {
        BarrelRenderer.material = MaterialNormal;
    }

    void EmissionHitColorRed() {
        BarrelRenderer.material = MaterialRed;
    }

    void EmissionHitColorYellow() {
        BarrelRenderer.material = MaterialYellow;
    }

    /// <summary>
    /// Non-barrel types flash yellow for 0.05 s, then every type shows red for 0.1 s before
    /// returning to normal. Each hit starts its own coroutine, so overlapping hits can interleave
    /// the swaps.
    /// </summary>
    IEnumerator DamageBlink() {
        if (Type != "Barrel" && Type != "Enemy5" && Type != "Enemy8") {
            BarrelRenderer.material = MaterialYellow;
        }
        yield return new WaitForSeconds(0.05f);
        BarrelRenderer.material = MaterialRed;
        yield return new WaitForSeconds(0.1f);
        BarrelRenderer.material = MaterialNormal;
    }

    /// <summary>
    /// The camera distance is refreshed every 0.1 s within 10 units, every 0.3 s up to 30 units,
    /// and every 0.75 s beyond. The health label is updated in the same step, and a PuzzleBox whose
    /// RandomBonus is 3 (an ammo-roll value) gets a " DE" suffix.
    /// </summary>
    void DistanceToPlayer() {
        if (global.Health > 0) {
            if (Distance2Timer >= 0) {
                Distance2Timer -= Time.deltaTime;
            }
            if (Distance2Timer < 0) {
                Distance2 = Vector3.Distance(this.gameObject.transform.position, MainCamera.transform.position);
                if (Type == "Box") { HealthText.text = "" + Health; }
                if (Type == "Artifact") { HealthText.text = "" + Health; }
                if (Type == "PuzzleBox") {
                    if (RandomBonus == 3) { HealthText.text = HealthText.text = "" + Health + " DE"; } else { HealthText.text = HealthText.text = "" + Health; }
                }
                if (Distance2 >= 0 && Distance2 < 10) {
                    Distance2Timer = 0.1f;
                }
                if (Distance2 >= 10 && Distance2 < 30) {
                    Distance2Timer = 0.3f;
                }
                if (Distance2 >= 30) {
                    Distance2Timer = 0.75f;
                }
            }
        } else {
            // While the player is dead, the large distance exceeds the 3-unit threshold, so any
            // pending layer restore fires.
            Distance2 = 9000;
        }
    }

    public void Burning() {
        if (InLavaOneShot) {
            if (TimerBurning > 0) {
                TimerBurning -= Time.deltaTime;
            }
            // When the burn time runs out the object breaks at once. Types for which InLava sets
            // no burn time have TimerBurning at 0, so they break on the first Update after
            // entering lava.
            if (TimerBurning <= 0) {
                Health = 0;
                TimerDetonation = 0;
                TimerDetonationTumbler = true;
                BarrelFlyToHand = false;
                global.BarrelInHand = false;
                // A Goblet lost in lava sets a group of global flags for the drop, the error
                // sound, camera shake, an achievement and the broken-goblet text.
                if (Type == "Goblet") {
                    global.DropGoblet = true;
                    global.GobletInLava = true;
                    global.GobletError1SoundPlaySound = true;
                    global.TumblerStartSpawnWeapon = false;
                    global.CameraJoltingForce = 4f;
                    global.Ach23 = true;
                    global.YouBrokeTextAlpha = 5;
                }
            }
        }
    }

    /// <summary>
    /// Only the first call counts: Box burns for 3 s, while Barrel, Enemy5, Enemy8, PuzzleBox and
    /// Artifact burn for 0.5 s.
    /// </summary>
    public void InLava() {
        if (!InLavaOneShot) {
            InLavaOneShot = true;
            if (Type == "Barrel" || Type == "Enemy5" || Type == "Enemy8") {
                TimerBurning = 0.5f;
            }
            if (Type == "Box") {
                TimerBurning = 3;
            }
            if (Type == "PuzzleBox") {
                TimerBurning = 0.5f;
            }
            if (Type == "Artifact") {
                TimerBurning = 0.5f;
            }
        }
    }
}

/*
 * An ammo pickup that adds to one weapon's global ammo counter when the living player comes close.
 * Update measures the distance to the object named "Player" at a rate that depends on how far away
 * it is. Within 3 units (2 for type 10) it adds that weapon's base ammo, sets the sound and HUD
 * flags, counts any grenade children as extra weapon-5 ammo and destroys itself. An uncollected
 * box lives 240 s (220 s once more than 50 exist), then blinks and is removed. Start and OnDestroy
 * keep global.AmmoBoxTotalCount in step with live boxes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AmmoPlus : MonoBehaviour {

    private GameObject Player;

    /// <summary>
    /// Values 1 to 10 select the weapon counter; any other value is never collected but still
    /// expires.
    /// </summary>
    public int WeaponSelectX;

    private float Distance;

    private float DistanceTimer;

    private int count;

    public Transform ExplosionAmmoPrefab;

    private bool DamageOneShot;
    
    // Use this for initialization
    void Awake () {
    }

    /// <summary>
    /// The renderers hidden and shown by WaitAndBlink.
    /// </summary>
    public Renderer[] EnemyRenderers;

    private float LifeTimer;
    public bool OneTimeOff;

    public Outline OutlineScript;

    private float OutlineEnabledTimer;

    private void Start () {
        // A large starting value so nothing is collected before a real measurement. If no "Player"
        // object exists, Distance stays here and the box can never be picked up.
        Distance = 9000f;
        Player = GameObject.Find("Player");
        global.AmmoBoxTotalCount += 1;
        LifeTimer = 240f;
        // The count includes this box, so the 51st live box and later ones get the shorter
        // lifetime.
        if (global.AmmoBoxTotalCount > 50) {
            LifeTimer = 220f;
        }
        OutlineScript = GetComponent<Outline> ();
    }

    private bool InLavaOneShot;

    private bool OneShotDelete31;
    private void OneShotDelete31Wave() {
        // Removes every box still present when wave 31 begins.
        if (global.WaveNumber == 31 && OneShotDelete31 == false) {
            OneShotDelete31 = true;
            Destroy(gameObject);
        }
    }

    // Update is called once per frame
    void Update () {

        DistanceToPlayer();

        OutlineEnabledF();

        OneShotDelete31Wave();

        // When the timer runs out, the blink-and-destroy coroutine starts once; OneTimeOff stops
        // it being restarted every frame.
        if (LifeTimer > 0) {
            LifeTimer -= Time.deltaTime;
        }
        else if (OneTimeOff == false) {
            OneTimeOff = true;
            StartCoroutine (WaitAndBlink());
        }

        // Types 1 to 4 raise the small pickup sound flag and types 5 to 9 the big one. Type 10
        // also uses the small sound but needs the player within 2 units.
        if (Distance < 3 && global.Health > 0 && WeaponSelectX == 1) {
            global.PlayerPlaySoundTakingAmmoMini = true;
            global.Weapon1Ammo += global.Weapon1BaseAmmo;
            global.DrawAmmo1Plus = true;
            // Child grenades must be counted before Destroy, because the children go with this
            // object.
            ChildGrenade();
            Destroy(gameObject);
        }

        if (Distance < 3 && global.Health > 0 && WeaponSelectX == 2) {
            global.PlayerPlaySoundTakingAmmoMini = true;
            global.Weapon2Ammo += global.Weapon2BaseAmmo;
            global.DrawAmmo2Plus = true;
            ChildGrenade();
            Destroy(gameObject);
        }

        if (Distance < 3 && global.Health > 0 && WeaponSelectX == 3) {
            global.PlayerPlaySoundTakingAmmoMini = true;
            global.Weapon3Ammo += global.Weapon3BaseAmmo;
            global.DrawAmmo3Plus = true;
            ChildGrenade();
            Destroy(gameObject);
        }

        if (Distance < 3 && global.Health > 0 && WeaponSelectX == 4) {
            global.PlayerPlaySoundTakingAmmoMini = true;
            global.Weapon4Ammo += global.Weapon4BaseAmmo;
            global.DrawAmmo4Plus = true;
            ChildGrenade();
            Destroy(gameObject);
        }

        if (Distance < 3 && global.Health > 0 && WeaponSelectX == 5) {
            global.PlayerPlaySoundTakingAmmoBig = true;
            global.Weapon5Ammo += global.Weapon5BaseAmmo;
            global.DrawAmmo5Plus = true;
            ChildGrenade();
            Destroy(gameObject);
        }

        if (Distance < 3 && global.Health > 0 && WeaponSelectX == 6) {
            global.PlayerPlaySoundTakingAmmoBig = true;
            global.Weapon6Ammo += global.Weapon6BaseAmmo;
            global.DrawAmmo6Plus = true;
            ChildGrenade();
            Destroy(gameObject);
        }

        if (Distance < 3 && global.Health > 0 && WeaponSelectX == 7) {
            global.PlayerPlaySoundTakingAmmoBig = true;
            global.Weapon7Ammo += global.Weapon7BaseAmmo;
            global.DrawAmmo7Plus = true;
            ChildGrenade();
            Destroy(gameObject);
        }

        if (Distance < 3 && global.Health > 0 && WeaponSelectX == 8) {
            global.PlayerPlaySoundTakingAmmoBig = true;
            global.Weapon8Ammo += global.Weapon8BaseAmmo;
            global.DrawAmmo8Plus = true;
            ChildGrenade();
            Destroy(gameObject);
        }

        if (Distance < 3 && global.Health > 0 && WeaponSelectX == 9) {
            global.PlayerPlaySoundTakingAmmoBig = true;
            global.Weapon9Ammo += global.Weapon9BaseAmmo;
            global.DrawAmmo9Plus = true;
            ChildGrenade();
            Destroy(gameObject);
        }

        if (Distance < 2 && global.Health > 0 && WeaponSelectX == 10) {
            global.PlayerPlaySoundTakingAmmoMini = true;
            global.Weapon10Ammo += global.Weapon10BaseAmmo;
            global.DrawAmmo10Plus = true;
            ChildGrenade();
            Destroy(gameObject);
        }
    }

    private void DistanceToPlayer() {
        // Re-measures every 0.05 s within 10 units, every 0.3 s within 30, and every 1.5 s beyond
        // that. For example, a player at 25 units is checked again 0.3 s later.
        if (DistanceTimer >= 0) {
            DistanceTimer -= Time.deltaTime;
        }
        if (DistanceTimer < 0) {
            if (Player != null) {
                Distance = Vector3.Distance(transform.position, Player.transform.position);
                if (Distance >= 0 && Distance < 10) {
                    DistanceTimer = 0.05f;
                }
                if (Distance >= 10 && Distance < 30) {
                    DistanceTimer = 0.3f;
                }
                if (Distance >= 30) {
                    DistanceTimer = 1.5f;
                }
            }
        }
    }

    /// <summary>
    /// Loops over direct children only. For example, two children tagged "dynamic_metal" add 2 to
    /// Weapon5Ammo, set Weapon5ChildAmmo to 2 and raise the child HUD flag.
    /// </summary>
    void ChildGrenade() {
        count = 0;
        foreach(Transform child in transform){
            if (child.gameObject.tag == "dynamic_metal"){
                count += 1;
            }
        }
        if (count > 0) {
            global.DrawAmmo5PlusChild = true;
            global.Weapon5ChildAmmo = count;
            global.Weapon5Ammo += count;
        }
    }

    void Damage(int damage) {
        if (WeaponSelectX == 10) {
            if (DamageOneShot == false) {
                DamageOneShot = true;
                // Destroy takes effect at the end of the frame, so all three explosions are still
                // spawned at random points within 3 units.
                for (int i = 0; i < 3; ++i)
                {
                    Instantiate(ExplosionAmmoPrefab, transform.position + Random.insideUnitSphere * 3f, Random.rotation);
                    Destroy(gameObject);
                }
            }
        }
        else if (damage == 1000000) {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Only type 10 explodes here. The flag is set for every type, so a type 10 box that has taken
    /// explosion damage ignores later Damage calls.
    /// </summary>
    void ExplosionDamage(int damage) {
        if (DamageOneShot == false && WeaponSelectX == 10) {
            for (int i = 0; i < 3; ++i)
            {
                Instantiate(ExplosionAmmoPrefab, transform.position + Random.insideUnitSphere * 3f, Random.rotation);
                Destroy(gameObject);
            }
        }
        DamageOneShot = true;
    }

    private void OutlineEnabledF() {
    }

    void OnDestroy () {
        // Balances the increment in Start so the lifetime rule counts only live boxes.
        global.AmmoBoxTotalCount -= 1;
    }

    public void InLava() {
        // Lava is handled once: type 10 goes through its explosion path, and all other types are
        // destroyed directly.
        if (InLavaOneShot == false) {
            InLavaOneShot = true;
            if (WeaponSelectX == 10) {
                Damage(1);
            }
            else {
                Damage(1000000);
            }
        }
    }

    IEnumerator WaitAndBlink () {

        // After a 2 s pause, 10 rounds of six 0.1 s steps blink for about 6 s, so the box
        // disappears about 8 s after its lifetime ends.
        yield return new WaitForSeconds(2);

        for (int i=0; i<10; i++) {
            foreach (Renderer render in EnemyRenderers) {
                render.enabled = false;
            }
            yield return new WaitForSeconds (0.1f);
            foreach (Renderer render in EnemyRenderers) {
                render.enabled = true;
            }
            yield return new WaitForSeconds (0.1f);
            foreach (Renderer render in EnemyRenderers) {
                render.enabled = false;
            }
            yield return new WaitForSeconds (0.1f);
            foreach (Renderer render in EnemyRenderers) {
                render.enabled = true;
            }
            yield return new WaitForSeconds (0.1f);
            foreach (Renderer render in EnemyRenderers) {
                render.enabled = false;
            }
            yield return new WaitForSeconds (0.1f);
            foreach (Renderer render in EnemyRenderers) {
                render.enabled = true;
            }
            yield return new WaitForSeconds (0.1f);

        }   
        Destroy(gameObject, 0.01f);
    }
}

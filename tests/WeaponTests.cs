/*
 * Integration tests drive a simulated scene frame by frame to check how the player's weapons,
 * pickups, throwable objects, dispensers and timed scene props change the shared `global` state
 * and create or remove scene objects. Each test builds its objects through the `WeaponScene`
 * helpers (`Rig`, `MakePlayer`, `MakeEnemy`, `MakeBarrel`, `Obj`, `Add`), sets `global` flags
 * directly, then advances time with `Engine.Run` (frames) or `Engine.RunSeconds` and feeds input
 * through `Input.SetKey`, `Input.SetAxis` or `Press`. Results are read back from `global`, from
 * the recorded `Played` animation lists and `OneShots` sound lists, and by counting clones by
 * name. Most tests end with `NoExceptions()` so any exception raised during the simulated frames
 * also fails the test.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WeaponTests : WeaponScene
{
    [Fact]
    public void ReachingAWeaponPickupGivesSelectsAndArmsIt_ASecondPistolMakesThemDual()
    {
        // The pickup spawns at z 5 and the first ten frames must not collect it; only moving the
        // distance point to z 4 brings it into reach, so the test checks both sides of the pickup
        // range.
        var gun = Rig();
        global.Weapon2BaseAmmo = 10;
        var smg = WeaponPickup(2, false, new Vector3(0, 0, 5));
        Engine.Run(10);
        Assert.False(global.Weapon2Available);
        GameObject.Find("PlayerDistancePoint").transform.position = new Vector3(0, 0, 4);
        Engine.Run(6);
        Assert.True(global.Weapon2Available);
        Assert.Equal(2, global.WeaponSelect);
        // The expected 30 rounds differs from the base value of 10 set above, so the amount
        // granted is not simply the base ammo.
        Assert.Equal(30, global.Weapon2Ammo);
        Assert.False(smg);
        Assert.True(gun.HandsAndWeapon2.activeSelf);

        // The first pistol pickup only selects a single right-hand pistol; the same pickup again
        // sets `Weapon1Dual` and shows the left hand too, while the weapon 2 hands are hidden.
        WeaponPickup(1, false, new Vector3(0, 0, 4));
        Engine.Run(6);
        Assert.Equal(1, global.WeaponSelect);
        Assert.False(global.Weapon1Dual);
        Assert.True(gun.HandsAndPistolR.activeSelf);
        Assert.False(gun.HandsAndPistolL.activeSelf);
        WeaponPickup(1, false, new Vector3(0, 0, 4));
        Engine.Run(6);
        Assert.True(global.Weapon1Dual);
        Assert.True(gun.HandsAndPistolL.activeSelf);
        Assert.False(gun.HandsAndWeapon2.activeSelf);
        NoExceptions();
    }

    [Fact]
    public void HitscanFireHitsTheEnemyPartThenTheWall_AmmoRunsOutIntoTheNoAmmoSound()
    {
        var gun = Rig();
        // Three rounds with the trigger held for 30 frames: each shot lands on the enemy part,
        // then the empty magazine plays the "noammo" animation and sound instead of firing.
        global.Weapon2Available = true; global.WeaponSelect = 2; global.Weapon2Ammo = 3;
        var enemy = MakeEnemy(new Vector3(0, 0, 10));
        var wall = Obj("Wall", new Vector3(0, 0, 20), null, "concrete");
        wall.AddComponent<BoxCollider>().size = new Vector3(10, 10, 1);
        Engine.Run(2);
        Input.SetKey("mouse 0", true);
        Engine.Run(30);
        // 3 × 2 = 6 damage, so the enemy's health starts at 100.
        Assert.Equal(94, enemy.Health);                      // 3 shots x Damage 2 through EnemyPartDamage
        Assert.Equal(0, global.Weapon2Ammo);
        Assert.Equal(3, global.Weapon2ShotsCounts);
        Assert.Equal(2f, global.AimHitAlpha, 1);
        Assert.Contains("noammo", gun.AnimWeapon2.Played);
        Assert.Contains(gun.audioS.OneShots, o => o.clip == gun.Weapon2NoAmmoSound);
        // No hole is left while the enemy stands in the line of fire; the bullets stop on the
        // enemy part before reaching the wall.
        Assert.Equal(0, Count("Hole(Clone)"));

        Input.SetKey("mouse 0", false);
        Engine.Run(30);                                       // the hit sounds free their slots after 0.5 s
        // Moving the enemy 50 units sideways clears the line of fire, so the single remaining
        // round reaches the wall and the enemy's health stays at 94.
        enemy.transform.position = new Vector3(50, 0, 10);
        global.Weapon2Ammo = 1;
        Input.SetKey("mouse 0", true);
        Engine.Run(2);
        var hole = Engine.Objects.Single(g => g.name == "Hole(Clone)");
        Assert.Same(wall.transform, hole.transform.parent);
        // The wall is centred at z 20 with a 1-unit-thick box collider, so its near face is at 20
        // − 0.5 = 19.5, where the hole is placed and parented to the wall.
        Assert.Equal(19.5f, hole.transform.position.z, 2);
        Assert.Equal(1, global.BulletHolesCounter);
        Assert.Equal(1, Count("HoleSpeedFlash(Clone)"));      // flash
        Assert.Equal(1, Count("Concrete1(Clone)"));           // spark
        Assert.Equal(1, Count("BulletHoleConcreteSound(Clone)"));
        Assert.Equal(94, enemy.Health);
        NoExceptions();
    }

    [Fact]
    public void AlternativeFireOfAHitscanWeaponAimsDownTheSights()
    {
        Rig();
        global.Weapon2Available = true; global.WeaponSelect = 2;
        var basis = GameObject.Find("AimingBasisWeapon2").transform;
        // Holding the right mouse button for 30 frames is long enough for the aiming basis to
        // finish moving to the aim-on offset; releasing it for another 30 frames moves it back.
        Input.SetKey("mouse 1", true);
        Engine.Run(30);
        Assert.True(global.CameraZoomOn);
        Assert.Equal(0.1f, basis.localPosition.z, 2);        // at Weapon2AimOn
        Input.SetKey("mouse 1", false);
        Engine.Run(30);
        Assert.False(global.CameraZoomOn);
        Assert.Equal(0.2f, basis.localPosition.x, 2);        // back at Weapon2AimOff
    }

    [Fact]
    public void WeaponKeysAndTheWheelSwitchOnlyAmongAvailableWeapons()
    {
        var gun = Rig();
        // Weapons 2, 3 and 6 are owned; 4 and 5 are not, which the key and wheel steps below rely
        // on.
        global.Weapon2Available = global.Weapon3Available = global.Weapon6Available = true;
        global.WeaponSelect = 2;
        Engine.Run(2);
        Press("3");
        Assert.Equal(3, global.WeaponSelect);
        // A switch blocks shooting for about 0.25 s while the "show" animation plays; the hands
        // model swaps on the following frame.
        Assert.Equal(0.25f, global.PauseShooting, 1);
        Assert.Equal("show", gun.AnimWeapon3.Played.Last());
        Engine.Run(1);
        Assert.True(gun.HandsAndWeapon3.activeSelf);
        Assert.False(gun.HandsAndWeapon2.activeSelf);
        // Weapon 5 is not owned, so its key leaves the selection at 3.
        Press("5");
        Assert.Equal(3, global.WeaponSelect);
        Input.SetAxis("Mouse ScrollWheel", 0.1f);
        Engine.Run(5);
        // Scrolling up from 3 skips the unowned 4 and 5 and lands on 6.
        Assert.Equal(6, global.WeaponSelect);
        Input.SetAxis("Mouse ScrollWheel", 0.1f);
        Engine.Run(5);
        Assert.Equal(2, global.WeaponSelect);                 // wraps past 10 to the first owned
        // Scrolling down from 2 wraps the other way, back to 6.
        Input.SetAxis("Mouse ScrollWheel", -0.1f);
        Engine.Run(5);
        Assert.Equal(6, global.WeaponSelect);
        Assert.True(gun.HandsAndWeapon6.activeSelf);
        NoExceptions();
    }

    [Fact]
    public void ABoxIsPickedUpIntoTheHandAndThrownIntoAnEnemy()
    {
        Rig();
        global.Weapon1Available = global.Weapon2Available = true; global.WeaponSelect = 2;
        // A box with 10 health, 3 m in front of the player and so within reach of the `e` pickup.
        var box = MakeBarrel(new Vector3(0, 0, 3), "Box", 10);
        var enemy = MakeEnemy(new Vector3(0, 0, 12));
        Engine.Run(1);
        Input.SetKey("e", true);
        Engine.Run(3);
        Assert.True(global.BarrelInHand);
        // While an object is carried, no weapon is selected (`WeaponSelect` is 0).
        Assert.Equal(0, global.WeaponSelect);
        Input.SetKey("e", false);
        // 1.2 s lets the carried box travel to the hold point; once there it is kinematic and on
        // layer 23.
        Engine.RunSeconds(1.2f);
        var rb = box.GetComponent<Rigidbody>();
        Assert.True(rb.isKinematic);
        Assert.Equal(23, box.gameObject.layer);
        Assert.True((box.transform.position - GameObject.Find("PlayerBarrelPoint").transform.position).magnitude < 0.01f);
        Assert.Equal("coin", box.transform.Find("CoinTagForCow").tag);   // no coins left: the cow goes for the carried box

        // Firing while carrying throws the box: it becomes non-kinematic again and a 0.25 s
        // timeout blocks picking something up straight away.
        Press("mouse 0");
        Assert.False(global.BarrelInHand);
        Assert.False(rb.isKinematic);
        Assert.Equal(0.25f, global.PickUpObjectsTimeout, 2);
        Engine.Run(15);
        // At 25 m/s, 25 × 0.35 = 8.75 damage, leaving about 91 of 100; the range allows for the
        // exact throw speed.
        Assert.InRange(enemy.Health, 80, 95);                  // hit at over 25 m/s: Damage(speed x 0.35) through the part
        // The impact also takes the box from 10 down to 5 health.
        Assert.Equal(5, box.Health);
        Assert.Equal(2, global.WeaponSelect);                  // the last weapon is back in hand
        NoExceptions();
    }

    [Fact]
    public void ABarrelShotUntilItBurstsBlowsUpTheBarrelBesideAndLeavesOneDebrisSet()
    {
        var gun = Rig();
        global.Weapon2Available = true; global.WeaponSelect = 2; global.Weapon2Ammo = 10;
        var barrel = MakeBarrel(new Vector3(0, 0, 6));
        // The second barrel stands 2.5 m to the side, outside the line of fire, so it can only be
        // destroyed by the first barrel's explosion.
        var other = MakeBarrel(new Vector3(2.5f, 0, 6));
        Engine.Run(1);
        Assert.Equal(2, global.BarrelCount);
        Press("mouse 0");
        Engine.Run(3);
        Assert.True(barrel);
        // Each press fires exactly one round, so after the first shot the barrel is at 1 health
        // and the ammo count below drops by one per press: 10 − 2 = 8.
        Assert.Equal(1, barrel.Health);
        Assert.Same(barrel.MaterialRed, barrel.BarrelRenderer.material);   // the hit blink
        Engine.Run(2);                                         // (quick: barrels fall, the stand-in has no floor contact)
        Press("mouse 0");
        Engine.Run(5);
        Assert.False(barrel);
        Assert.False(other);
        Assert.Equal(8, global.Weapon2Ammo);
        // One explosion per barrel, but only one set of debris is left behind.
        Assert.Equal(2, Count("Explosion(Clone)"));
        Assert.Equal(1, Count("BarrelDebris(Clone)"));
        Assert.Equal(0, global.BarrelCount);
        // The debris removes itself within about 2 s and takes `BarrelDebrisCount` back to 0.
        Engine.RunSeconds(2.1f);
        Assert.Equal(0, Count("BarrelDebris(Clone)"));
        Assert.Equal(0, global.BarrelDebrisCount);
        NoExceptions();
    }

    [Fact]
    public void AnArtifactLeftForSixtySecondsBurstsOnce()
    {
        MakePlayer();
        var artifact = MakeBarrel(new Vector3(0, 0, 20), "Artifact", 5);
        // The first check at 59.5 s and the second at 60.5 s place the burst between them, close
        // to the sixty-second mark.
        Engine.RunSeconds(59.5f);
        Assert.True(artifact);
        Engine.RunSeconds(1f);
        Assert.False(artifact);
        Assert.Equal(1, Count("Explosion(Clone)"));
        // A single burst, with two `HealthBlackPrefab` clones left behind.
        Assert.Equal(2, Count("HealthBlackPrefab(Clone)"));
        Assert.Equal(0, global.ArtifactCount);
        NoExceptions();
    }

    [Fact]
    public void ABrokenPuzzleBoxDropsItsLoot()
    {
        Rig();
        global.Weapon2Available = true; global.WeaponSelect = 2; global.Weapon2Ammo = 10;
        // The puzzle box has 2 health, so holding fire for three frames is enough to break it.
        var box = MakeBarrel(new Vector3(0, 0, 6), "PuzzleBox", 2);
        Engine.Run(1);
        Input.SetKey("mouse 0", true);
        Engine.Run(3);
        Assert.False(box);
        Assert.Equal(1, Count("PuzzleBoxOpenSoundPrefab(Clone)"));
        Assert.Equal(1, Count("PuzzleBoxParticlesPrefab(Clone)"));
        // The loot is one of several pickups, so the assertion accepts a clone of any of them.
        var loot = new[] { "BonusAmmo10Prefab", "BonusEnemy5Prefab", "HealthPrefab", "CoinPrefab", "EnergyPrefab", "SlowmoPrefab", "Weapon4Prefab" };
        Assert.Contains(Engine.Objects, g => loot.Any(l => g.name == l + "(Clone)"));
        Assert.Equal(1, global.DestroyedPuzzleBoxes);
        Assert.True(global.Ach17);
        Assert.Equal(0, global.PuzzleBoxCount);
        NoExceptions();
    }

    [Fact]
    public void AnAmmoBoxAddsItsWeaponsAmmoAndCarriedGrenades_AnExplosiveBoxBurstsWhenShot()
    {
        Rig();
        // 2 rounds already held plus the box's base of 8 gives the 10 expected after pickup.
        global.Weapon3BaseAmmo = 8; global.Weapon3Ammo = 2;
        var box = Obj("Ammo3", new Vector3(0, 0, 5));
        Obj("Grenade", new Vector3(0, 0.3f, 5), box.transform, "dynamic_metal");
        Add<AmmoPlus>(box, "WeaponSelectX", 3);
        // At 5 m the box stays out of reach for ten frames; it is counted in `AmmoBoxTotalCount`
        // but ammo is unchanged until the player moves to 2.5 m.
        Engine.Run(10);
        Assert.Equal(2, global.Weapon3Ammo);
        Assert.Equal(1, global.AmmoBoxTotalCount);
        Player.transform.position = new Vector3(0, 0, 2.5f);
        Engine.Run(5);
        Assert.False(box);
        Assert.Equal(10, global.Weapon3Ammo);
        Assert.True(global.DrawAmmo3Plus && global.PlayerPlaySoundTakingAmmoMini);
        // The grenade child of the box is collected with it and adds one round to weapon 5.
        Assert.Equal(1, global.Weapon5Ammo);
        Assert.Equal(0, global.AmmoBoxTotalCount);

        global.Weapon2Available = true; global.WeaponSelect = 2; global.Weapon2Ammo = 5;
        var bomb = Obj("Ammo10", new Vector3(0, 0, 12));
        bomb.AddComponent<BoxCollider>();
        // A box for weapon 10 with a collider, so a hitscan shot can hit it; it bursts into three
        // ammo explosions instead of being collected.
        Add<AmmoPlus>(bomb, "WeaponSelectX", 10);
        Engine.Run(2);
        Press("mouse 0");
        Engine.Run(2);
        Assert.False(bomb);
        Assert.Equal(3, Count("ExplosionAmmoPrefab(Clone)"));
        NoExceptions();
    }

    [Fact]
    public void MainDropPoursCopiesOfAnOwnedWeaponFromTheDispenserAndTheTeleports()
    {
        MakePlayer();
        global.Weapon3Available = true;
        var dispenser = Obj("AmmoDispenser1", new Vector3(0, 5, 20));
        var point = Obj("CreatePoint", new Vector3(0, 4, 20), dispenser.transform);
        // The dispenser is given the weapon 3 pickup, which is owned, so `MainDrop` has something
        // to pour.
        var d = Add<AmmoDispenser>(dispenser, "CreatePoint", point, "Weapon3Prefab", WeaponPickup(3));
        // Two teleport points at x 10 and x 20 give the creator places to drop at.
        var teleports = new[] { 1, 2 }.Select(i => Obj("Teleport" + i, new Vector3(10 * i, 0, 0), null, "teleport_point")).ToList();
        teleports.ForEach(t => Add<Teleport>(t));
        var creator = Obj("AmmoCreator", Vector3.zero);
        Add<AmmoCreator>(creator, "Weapon3Prefab", WeaponPickup(3));
        Engine.Run(1);
        GameObject.Find("AmmoDispenser1").SendMessage("MainDrop");      // as the wave timeline calls it
        GameObject.Find("AmmoCreator").SendMessage("MainDrop");         // as the tutorial timeline calls it
        Assert.Equal("Default", d._Animation.Played.Single());
        Assert.Equal(3f, global.DropAmmoTextAlpha);
        var dropped = Engine.Objects.Where(g => g.name == "Weapon3(Clone)").ToList();
        Assert.Equal(2, dropped.Count);                          // one from each
        // The dispenser's first copy appears at its create point (y 4); the creator's copy appears
        // 3 m above a teleport point at y 0.
        Assert.Equal(4f, dropped[0].transform.position.y, 1);
        Assert.Equal(3f, dropped[1].transform.position.y, 1);      // 3 m above a teleport point
        Engine.RunSeconds(0.8f);
        // 2 copies at once, then the dispenser's remaining three at 0.25 s intervals: 2 + 3 = 5 by
        // 0.8 s.
        Assert.Equal(5, Count("Weapon3(Clone)"));                 // the dispenser pours 4, 0.25 s apart
        Assert.Equal(1, Count("TeleportParticleSystemStack(Clone)"));
        Engine.RunSeconds(4.5f);
        Assert.Equal(6, Count("Weapon3(Clone)"));                 // the creator's second copy 5 s later
        Assert.Equal(2, Count("Teleport3dSound(Clone)"));
        NoExceptions();
    }

    [Fact]
    public void TheBarrelDispenserDropsBoxesAndBarrelsOnASlipperyChute()
    {
        MakePlayer();
        var go = Obj("BarrelDispenser", new Vector3(0, 5, 20));
        go.AddComponent<BoxCollider>();
        var point = Obj("CreatePoint", new Vector3(0, 4, 20), go.transform);
        // Both prefabs are made with `MakeBarrel`, one as a "Box" with 10 health and one as a
        // "Barrel" with 3.
        var d = Add<BarrelDispenser>(go, "CreatePoint", point, "BoxPrefab", MakeBarrel(default, "Box", 10, true).gameObject,
            "BarrelPrefab", MakeBarrel(default, "Barrel", 3, true).gameObject);
        Engine.Run(1);
        // The dispenser gives its own collider a friction of 0.01 at startup, which is the
        // slippery chute.
        Assert.Equal(0.01f, go.GetComponent<Collider>().material.dynamicFriction);
        go.SendMessage("DropBox");
        go.SendMessage("DropBarrel");
        // Each drop message plays one dispenser animation, and the dropped object spawns at the
        // create point.
        Assert.Equal(2, d._Animation.Played.Count);
        Assert.Equal(new Vector3(0, 4, 20), Engine.Objects.Single(g => g.name == "Box(Clone)").transform.position);
        Engine.Run(1);
        Assert.Equal(1, global.BoxCount);
        Assert.Equal(1, global.BarrelCount);
        NoExceptions();
    }

    [Fact]
    public void ImpactEffectsFadeShrinkSoundAndRemoveThemselves()
    {
        // Both counters start at 1 so the decrement done by the removed effects can be seen
        // reaching 0.
        global.BulletHoleSoundCounter = 1; global.BulletHolesCounter = 1;
        var hole = Obj("BulletHole", Vector3.zero); Add<BulletHoleLife>(hole);
        var flash = Obj("HoleFlash", Vector3.zero); Add<BulletHoleFlashLife>(flash);
        var sound = Obj("HoleSound", Vector3.zero); var s = Add<BulletHoleSound>(sound);
        var fx = Obj("Fx", Vector3.zero); Add<DeferredDestroy>(fx, "timer", 0.3f);
        var decal = Obj("Decal", Vector3.zero, null, "Untagged"); decal.AddComponent<ThreeEyedGames.Decal>();
        Add<ThreeEyedGames.DecaliciousExample.HoleAutoDestroy>(decal);
        // After one frame the hole has grown to between 1 and 1.5 in scale, the sound has played
        // once and the flash starts between 6.5 and 7 before shrinking.
        Engine.Run(1);
        Assert.InRange(hole.transform.localScale.x, 1f, 1.5f);
        Assert.Single(sound.GetComponent<AudioSource>().OneShots);
        float last = flash.transform.localScale.x;
        Assert.InRange(last, 6.5f, 7f);
        Engine.RunSeconds(0.4f);
        Assert.True(flash.transform.localScale.x < last);
        // The deferred destroy timer was 0.3 s, so the object is gone by 0.4 s.
        Assert.False(fx);
        Assert.Equal(1f, decal.GetComponent<ThreeEyedGames.Decal>().Fade);   // waits RemoveAfterSeconds, then fades at 0.1/s
        Engine.RunSeconds(0.2f);
        // By 0.6 s the sound object is gone and has released its counter slot.
        Assert.False(sound);
        Assert.Equal(0, global.BulletHoleSoundCounter);
        Engine.RunSeconds(0.5f);
        // By 1.1 s the flash and the hole have removed themselves.
        Assert.False(flash);
        Assert.False(hole);
        Engine.RunSeconds(5f);
        // About 6.6 s in, the decal has faded roughly half way; by about 12.1 s it is destroyed
        // and the bullet hole counter is back at 0.
        Assert.InRange(decal.GetComponent<ThreeEyedGames.Decal>().Fade, 0.4f, 0.6f);
        Engine.RunSeconds(5.5f);
        Assert.False(decal);
        Assert.Equal(0, global.BulletHolesCounter);
        NoExceptions();
    }

    [Fact]
    public void ObjectsOutsideTheLevelAreDeleted_ADroppedWeaponTeleportsAway()
    {
        MakePlayer();
        // Below −200 in height and 600 units away are both deleted within three frames, while 100
        // units away is kept.
        var fallen = Obj("Fallen", new Vector3(0, -201, 0)); Add<DeletionOutside>(fallen);
        var far = Obj("Far", new Vector3(0, 0, 600)); Add<DeletionOutside>(far);
        var near = Obj("Near", new Vector3(0, 0, 100)); Add<DeletionOutside>(near);
        var dropped = Obj("WeaponD", new Vector3(3, 0, 3)); var d = Add<WeaponD>(dropped);
        Engine.Run(3);
        Assert.False(fallen);
        Assert.False(far);
        Assert.True(near);
        // After 4 s the dropped weapon starts its teleport-away: particles spawn at its position
        // and a reverse teleport sound plays, but the object is removed only 0.25 s later.
        Engine.RunSeconds(4f);
        Assert.Equal(d.GO.transform.position, Engine.Objects.Single(g => g.name == "PSPrefab(Clone)").transform.position);
        Assert.Equal(1, Count("TeleportReversSoundPrefab(Clone)"));
        Assert.True(dropped);
        Engine.RunSeconds(0.25f);
        Assert.False(dropped);
        Assert.True(near);
        NoExceptions();
    }

    [Fact]
    public void TheUtilizerCountsDownOnItsLampsAndOpensEveryCycle()
    {
        var panel = Obj("UtilizerPanel", Vector3.zero); var beeps = panel.AddComponent<AudioSource>();
        var lamps = Enumerable.Range(1, 4).Select(i => Obj("UtilizerPanelLamp" + i, Vector3.zero).AddComponent<Renderer>()).ToArray();
        // The box opens when its timer reaches 15 and the lamps light one by one as the timer
        // approaches that point.
        var u = Add<Utilizer>(Obj("Utilizer", Vector3.zero), "UtilizerTimerOpen", 15f);
        Engine.Run(1);
        Assert.All(lamps, l => Assert.False(l.enabled));
        // The comments give the timer's value: 9.6 after 1.6 s, so it starts at about 8 and counts
        // up.
        Engine.RunSeconds(1.6f);                               // TimerOpen 9.6
        Assert.True(lamps[0].enabled); Assert.False(lamps[1].enabled);
        Assert.Single(beeps.OneShots);
        Engine.RunSeconds(4f);                                 // 13.6
        Assert.True(lamps[2].enabled); Assert.False(lamps[3].enabled);
        Assert.Equal(3, beeps.OneShots.Count);
        Assert.Empty(u._Animation.Played);
        // At 15 the lid animation plays once and the timer starts again from 0.
        Engine.RunSeconds(1.5f);                               // 15: opens, the timer restarts
        Assert.Equal("OpenAndClose", u._Animation.Played.Single());
        Engine.RunSeconds(2f);                                 // 1.5 .. 3: every lamp on, two more beeps
        Assert.All(lamps, l => Assert.True(l.enabled));
        Assert.Equal(5, beeps.OneShots.Count);
        Engine.RunSeconds(3f);
        Assert.All(lamps, l => Assert.False(l.enabled));
        // 1.5 + 2 + 3 + 10.5 = 17 s after the first opening, past another 15 s cycle, so the
        // animation has played twice.
        Engine.RunSeconds(10.5f);
        Assert.Equal(2, u._Animation.Played.Count);
        NoExceptions();
    }

    [Fact]
    public void TheSpawnArrowRotatesThenClosesWhenThePlayerComesOrAfterFourSeconds()
    {
        MakePlayer();
        var prefab = Prefab("Arrow", typeof(AudioSource));
        Add<Arrow>(prefab);
        // Instantiating plays "start" straight away, before any frame runs.
        var arrow = UnityEngine.Object.Instantiate(prefab, new Vector3(0, 0, 20), Quaternion.identity).GetComponent<Arrow>();
        Assert.Equal("start", arrow._Animation.Played.Single());
        Engine.RunSeconds(1.5f);
        Assert.Equal("rotate", arrow._Animation.Played.Last());
        // 4.1 s in, the arrow has switched to "close" and played its one sound; it is still alive
        // at 5.9 s and gone by 6.2 s.
        Engine.RunSeconds(2.6f);
        Assert.Equal("close", arrow._Animation.Played.Last());
        Assert.Single(arrow.audioS.OneShots);
        Engine.RunSeconds(1.8f);
        Assert.True(arrow);
        Engine.RunSeconds(0.3f);
        Assert.False(arrow);

        // An arrow only 3 m from the player closes within one frame instead of waiting for the
        // timer.
        var near = UnityEngine.Object.Instantiate(prefab, new Vector3(0, 0, 3), Quaternion.identity).GetComponent<Arrow>();
        Engine.Run(1);
        Assert.Equal("close", near._Animation.Played.Last());
        NoExceptions();
    }

    [Fact]
    public void MainDropWithOnlyTheDestructorOwnedDropsItInsteadOfHanging()
    {
        MakePlayer();
        // Only weapon 10 is owned, the case where the drop has no other weapon to pick.
        global.Weapon10Available = true;
        var dispenser = Obj("AmmoDispenser1", new Vector3(0, 5, 20));
        Add<AmmoDispenser>(dispenser, "CreatePoint", Obj("CreatePoint", new Vector3(0, 4, 20), dispenser.transform), "Weapon10Prefab", WeaponPickup(10));
        Add<Teleport>(Obj("Teleport", new Vector3(10, 0, 0), null, "teleport_point"));
        Add<AmmoCreator>(Obj("AmmoCreator", Vector3.zero), "Weapon10Prefab", WeaponPickup(10), "TempTeleport", null);
        Engine.Run(1);
        foreach (var name in new[] { "AmmoDispenser1", "AmmoCreator" })
        {
            // Each `MainDrop` runs on a background thread with a 3 s join, so a drop that never
            // returns fails this assertion and does not block the test run; as a background thread
            // it does not keep the process alive.
            var drop = new System.Threading.Thread(() => GameObject.Find(name).SendMessage("MainDrop")) { IsBackground = true };
            drop.Start();
            Assert.True(drop.Join(3000), name + ".MainDrop never returns");
        }
        var dropped = Engine.Objects.Where(g => g.name == "Weapon10(Clone)").Select(g => g.transform.position).ToList();
        // The dispenser drops at its create point (0, 4, 20) and the creator drops 3 m above the
        // teleport at (10, 0, 0), which gives (10, 3, 0).
        Assert.Equal(new[] { new Vector3(0, 4, 20), new Vector3(10, 3, 0) }, dropped);
        NoExceptions();
    }
}

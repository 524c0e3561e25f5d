/*
 * Drives the real weapon scripts from a WeaponScene rig. Each test sets weapon flags and ammo in
 * global, places enemies, barrels or walls, presses a fire key for one frame, and runs a set
 * number of frames or seconds. Results are read back from the engine's object list by clone name,
 * from enemy Health and from global. Every test ends by checking that the engine log holds no
 * exception or error line. The spear and air-bomb tests build their own prefabs with Prefab and
 * Add rather than firing through Shooting.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class ProjectileTests : WeaponScene
{
    /// <summary>
    /// Instantiate names copies with the suffix (Clone). Single throws unless exactly one such
    /// object exists, so this also checks that only one projectile was fired.
    /// </summary>
    static GameObject Clone(string name) => Engine.Objects.Single(g => g.name == name + "(Clone)");

    /// <summary>
    /// A plain collider with no Rigidbody, tagged concrete unless told otherwise. Obj places it
    /// first, so the BoxCollider is centred on pos with size as its full extent.
    /// </summary>
    static GameObject Wall(Vector3 pos, Vector3 size, string tag = "concrete")
    {
        var wall = Obj("Wall", pos, null, tag);
        wall.AddComponent<BoxCollider>().size = size;
        return wall;
    }

    [Fact] // the blast's Explosion hurts the enemy through its own ExplosionDamage, not the one outside its radius
    public void AGrenadeFiredIntoAnEnemyBurstsAtOnceAndItsBlastHurtsItAndBlowsUpTheBarrelBeside()
    {
        var gun = Rig();
        // Two grenades are loaded, so the count can be checked dropping to 1 after one shot.
        global.Weapon5Available = true; global.WeaponSelect = 5; global.Weapon5Ammo = 2;
        var enemy = MakeEnemy(new Vector3(0, 0, 6));
        // The barrel sits 2 m from the enemy, inside ExplosionPrefab's 3 m radius. The far enemy
        // is 8 m away, outside it.
        var far = MakeEnemy(new Vector3(8, 0, 6));
        var barrel = MakeBarrel(new Vector3(2, 0, 6));
        Engine.Run(2);
        Press("mouse 0");
        Engine.Run(1);
        Assert.Equal(1, global.Weapon5Ammo);
        var grenade = Clone("Grenade");
        // The grenade spawns at Weapon5ShotPoint2, which Fill supplied as a placeholder child at
        // the weapons object's position.
        Assert.Equal(gun.Weapon5ShotPoint2.transform.position, grenade.transform.position);
        Engine.Run(15);
        Assert.False(grenade);
        Assert.False(barrel);
        Assert.Equal(2, Count("Explosion(Clone)"));            // the grenade's and the barrel's
        Assert.Equal(1, Count("BarrelDebris(Clone)"));
        Assert.Equal(0, global.BarrelCount);
        Assert.Equal((60, 100), (enemy.Health, far.Health));     // 20 from each of the two blasts
        NoExceptions();
    }

    [Fact]
    public void AStickyGrenadePlantsOnTheWall_BeepsAtAnEnemyNear_AndBurstsOnlyWhenShot()
    {
        var gun = Rig();
        global.Weapon5Available = global.Weapon2Available = true; global.WeaponSelect = 5; global.Weapon5Ammo = 2; global.Weapon2Ammo = 5;
        // The wall is 1 m thick and centred at z 8, so its near face is at z 7.5, 10 m wide and
        // high.
        var wall = Wall(new Vector3(0, 0, 8), new Vector3(10, 10, 1));
        Engine.Run(2);
        // mouse 1 is KeyAttack2; the clone name shows it throws the sticky Grenade2 variant.
        Press("mouse 1");
        Engine.Run(25);
        var grenade = Clone("Grenade2").GetComponent<GrenadeFly>();
        // Planted means parented to the wall with a kinematic body and the 2 m sphere trigger
        // switched on; GrenadePrefab creates that trigger disabled.
        Assert.Same(wall.transform, grenade.transform.parent);
        Assert.True(grenade.rb.isKinematic);
        Assert.Contains("Grenade2Planting", grenade._Animation.Played);
        Assert.True(grenade.GrenadeSphereTrigger.enabled);

        // The enemy at (1.5, 0, 7) is about 1.6 m from a grenade stuck near (0, 0, 7.5), inside
        // the trigger radius.
        var enemy = MakeEnemy(new Vector3(1.5f, 0, 7));
        Engine.Run(2);
        Assert.Contains("Grenade2Activation", grenade._Animation.Played);
        Assert.Contains(grenade.audioS.OneShots, o => o.clip == grenade.GrenadeActivate2Sound);
        // Two more seconds pass without a shot. An enemy in range only arms the grenade and makes
        // it beep; it does not detonate it.
        Engine.RunSeconds(2);
        Assert.True(grenade);
        Assert.Equal(0, Count("Explosion(Clone)"));

        Press("2");
        Engine.Run(20);
        // Aiming at the grenade puts it on the bullet's ray. ShotLayerMask leaves out only layer
        // 2, where the trigger child sits, so the hit lands on the grenade's own collider.
        Cam.transform.LookAt(grenade.transform.position);
        Press("mouse 0");
        Engine.Run(2);
        Assert.False(grenade);
        Assert.Equal(1, Count("Explosion(Clone)"));
        NoExceptions();
    }

    [Fact]
    public void PlasmaBurstsOnTheEnemyAndHurtsItsPart_ChargedShotCostsTenAmmo()
    {
        var gun = Rig();
        // Twelve rounds cover one plain shot and one charged shot of ten, leaving 12 - 1 - 10 = 1.
        global.Weapon7Available = true; global.WeaponSelect = 7; global.Weapon7Ammo = 12;
        var enemy = MakeEnemy(new Vector3(0, 0, 10));
        Engine.Run(2);
        Press("mouse 0");
        Engine.Run(1);
        Assert.Equal(11, global.Weapon7Ammo);
        var ball = Clone("PlasmaSphere");
        Engine.Run(3);
        Assert.InRange(ball.transform.localScale.x, 0.7f, 0.8f);    // grown from 0.2
        // Within 40 frames the ball has covered the 10 m, burst and spawned the PlasmaBurstPrefab
        // copy.
        Engine.Run(40);
        Assert.False(ball);
        Assert.Equal(1, Count("PlasmaExplosion(Clone)"));
        Assert.Equal(95, enemy.Health);                        // ExplosionPlasma: Damage 5 to the part's body
        Assert.Equal(1f, global.CameraJoltingForce);          // the player is within 10 m

        Engine.Run(50);
        Press("mouse 1");
        Engine.Run(1);
        Assert.Equal(1, global.Weapon7Ammo);
        Assert.Contains("fire2", gun.AnimWeapon7.Played);
        NoExceptions();
    }

    [Fact]
    public void AHomingRocketTurnsOntoTheEnemy_AltFireSendsTwoStraightRockets()
    {
        var gun = Rig();
        global.Weapon8Available = true; global.WeaponSelect = 8; global.Weapon8Ammo = 3;
        // The enemy is 6 m to the side of the line of fire, with a barrel 2 m behind it. The wall
        // ahead at z 30 catches anything flying straight.
        MakeEnemy(new Vector3(6, 0, 15));
        var barrel = MakeBarrel(new Vector3(6, 0, 17));
        Wall(new Vector3(0, 0, 30), new Vector3(4, 4, 2));
        Engine.Run(2);
        Press("mouse 0");
        Engine.Run(1);
        Assert.True(Clone("Rocket").GetComponent<RocketFly>().HomingMissile);
        Engine.Run(30);
        Assert.Equal(0, Count("Rocket(Clone)"));
        Assert.False(barrel);
        // The first explosion lands near x 6 rather than on the wall at x 0, which shows the
        // rocket turned onto the enemy.
        var burst = Engine.Objects.First(g => g.name == "Explosion(Clone)").transform.position;
        Assert.InRange(burst.x, 4.5f, 7.5f);

        Engine.Run(30);
        Press("mouse 1");
        Engine.Run(10);                                        // the second rocket leaves 0.15 s after the first
        // 3 - 1 - 2 = 0: the alternative fire takes two rounds.
        Assert.Equal(0, global.Weapon8Ammo);
        var rockets = Engine.Objects.Where(g => g.name == "Rocket(Clone)").Select(g => g.GetComponent<RocketFly>()).ToList();
        Assert.Equal(2, rockets.Count);
        Assert.All(rockets, r => Assert.False(r.HomingMissile));
        Engine.Run(60);
        Assert.Equal(0, Count("Rocket(Clone)"));
        // Both straight rockets burst at the wall, whose near face is at z 29 and which spans x
        // from -2 to 2.
        Assert.Equal(2, Engine.Objects.Count(g => g.name == "Explosion(Clone)" && g.transform.position.z > 27f && System.Math.Abs(g.transform.position.x) < 2f));
        NoExceptions();
    }

    [Fact]
    public void TheDestructorRoundBurstsOnImpactAndTakesTheBarrelWithIt()
    {
        Rig();
        global.Weapon10Available = true; global.WeaponSelect = 10; global.Weapon10Ammo = 1;
        var barrel = MakeBarrel(new Vector3(0, 0, 6));
        Engine.Run(2);
        Press("mouse 0");
        Engine.Run(10);
        Assert.Equal(0, global.Weapon10Ammo);
        Assert.Equal(0, Count("DestructorBullet(Clone)"));
        Assert.False(barrel);
        // The round's own burst and the barrel's make two.
        Assert.Equal(2, Count("Explosion(Clone)"));
        NoExceptions();
    }

    [Fact]
    public void ASpearBurstsSoonAfterItHits_AStickySpearStaysInItsTargetUntilShotOrItsTimeRunsOut()
    {
        Rig();
        var enemy = MakeEnemy(new Vector3(0, 0, 5));
        // Builds a heavy, gravity-free spear prefab and places a copy at the origin facing +Z,
        // toward the enemy at z 5. Add gives SpearFly the explosion and fills every other unset
        // reference with a placeholder.
        GameObject Spear(bool sticky, Vector3 at, Quaternion facing)
        {
            var p = Prefab(sticky ? "StickySpear" : "Spear", typeof(AudioSource), typeof(Rigidbody));
            p.GetComponent<Rigidbody>().mass = 10f; p.GetComponent<Rigidbody>().useGravity = false;
            p.AddComponent<SphereCollider>().radius = 0.2f;
            Add<SpearFly>(p, "Sticky", sticky, "ExplosionPrefab", ExplosionPrefab());
            return UnityEngine.Object.Instantiate(p, at, facing);
        }
        var spear = Spear(false, Vector3.zero, Quaternion.identity);
        Engine.Run(15);
        Assert.True(spear);
        Assert.Equal(13f, global.GeneralVolume);               // the player's volume setting stays
        Assert.Equal(1, Count("RedFlashSpearPrefab(Clone)"));  // the hit flash; the burst follows 0.4 s later
        Assert.Equal(0, Count("Explosion(Clone)"));
        Engine.Run(25);
        Assert.False(spear);
        Assert.Equal(1, Count("Explosion(Clone)"));

        var sticky = Spear(true, Vector3.zero, Quaternion.identity);
        Engine.Run(20);
        // A sticky spear parents itself to the body part it hit and drops its Rigidbody.
        Assert.Same(GameObject.Find("EnemyBodyPart").transform, sticky.transform.parent);
        Assert.Null(sticky.GetComponent<Rigidbody>());
        Engine.RunSeconds(1);
        Assert.True(sticky);
        Assert.Equal(0, Count("Explosion(Clone)"));           // the first burst has cleared away; the sticky one waits
        // The barrel is 1.5 m from the stuck spear, inside the 3 m blast.
        var barrel = MakeBarrel(new Vector3(1.5f, 0, 5));
        sticky.SendMessage("Damage", 1);                       // a bullet, as Shooting sends it
        Engine.Run(10);
        Assert.False(sticky);
        Assert.False(barrel);                                  // caught in the spear's burst

        var left = Spear(true, Vector3.zero, Quaternion.identity);   // never shot: bursts 10.4 s after it sticks
        Engine.Run(20);
        Assert.Same(GameObject.Find("EnemyBodyPart").transform, left.transform.parent);
        // Ten seconds after sticking the spear still stands; 0.6 s later it has burst, bracketing
        // its 10.4 s fuse.
        Engine.RunSeconds(10);
        Assert.True(left);
        Engine.RunSeconds(0.6f);
        Assert.False(left);
        // Only one Explosion counts, because the earlier one is removed by its 1 s DeferredDestroy
        // timer.
        Assert.Equal(1, Count("Explosion(Clone)"));
        NoExceptions();
    }

    [Fact]
    public void AnAirBombArmsAfterHalfASecondAndBurstsOnTheFloor()
    {
        Rig();
        // The slab is centred at y -1 and is 2 m high, so its top face is at y 0.
        Wall(new Vector3(0, -1, 10), new Vector3(30, 2, 30));
        var prefab = Prefab("AirBomb", typeof(AudioSource), typeof(Rigidbody));
        var collider = prefab.AddComponent<SphereCollider>();
        Add<AirBomb>(prefab, "ExplosionPrefab", ExplosionPrefab(), "BombCollider", collider);
        var early = UnityEngine.Object.Instantiate(prefab, new Vector3(8, 1.2f, 10), Quaternion.identity);   // touches down before it is armed
        var bomb = UnityEngine.Object.Instantiate(prefab, new Vector3(0, 30, 10), Quaternion.identity);
        Engine.RunSeconds(1.5f);
        Assert.False(bomb);
        var burst = Assert.Single(Engine.Objects, g => g.name == "Explosion(Clone)").transform.position;
        // The burst sits under the drop point at x 0, near the floor's top face.
        Assert.Equal(0f, burst.x, 1);
        Assert.InRange(burst.y, -1f, 1f);
        // Together with the Single above, this shows that the early bomb neither burst nor
        // vanished.
        Assert.True(early);
        NoExceptions();
    }
}

/*
 * Builds single enemy parts in a scene and checks how each reacts to hits sent by SendMessage: a
 * ground enemy's weak point, a flying energy sphere, the exclamation mark popup and the videcam
 * with its head and leg. Each test wires the scripts' public fields by hand and lets the scene run
 * for frames or seconds. It then asserts on health, counted clones, played one-shots and
 * materials, and finishes by scanning the log with NoExceptions.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyPartsTests : EnemyScene
{
    [Fact]
    public void WeakPointHitHurtsDoubleWithItsSoundAndTintUntilTheEnemyDies()
    {
        Arena(new Vector3(0, 0, 40));
        // A type 1 ground enemy with the Enemy1 event script; the weak point is added to the
        // prefab before it is cloned.
        var prefab = GroundEnemyPrefab(1, typeof(Enemy1AnimationEvent));
        var c = prefab.GetComponent<EnemyControl>();
        c.audioSUnscaled = prefab.AddComponent<AudioSource>(); c.DamageWeakPointSound = Clip("weak");
        c.EnemyBody.AddComponent<EnemyRagdollMainObject>();
        // The weak point is a child 1.5 m up and half a metre in front of the root, with its own
        // collider, renderer and particles, so its hit and blink can be checked apart from the
        // body.
        var weak = Child(prefab, "WeakPoint", new Vector3(0, 1.5f, 0.5f), typeof(BoxCollider), typeof(Renderer), typeof(ParticleSystem), typeof(EnemyPartDamage), typeof(EnemyWeakpointBlink));
        // Enemy points the relay at the prefab root, and DamageFactor 2 is the multiplier the
        // health asserts below rely on.
        var part = weak.GetComponent<EnemyPartDamage>(); (part.Enemy, part.DamageFactor, part.PlayWeakSound) = (prefab, 2, true);
        var blink = weak.GetComponent<EnemyWeakpointBlink>();
        (blink.EnemyRenderers, blink.MaterialNormal, blink.MaterialWeak, blink.WeakPointParticleSystem) = (new[] { weak.GetComponent<Renderer>() }, Mat("normal"), Mat("weak"), weak.GetComponent<ParticleSystem>());
        c.WeakPointObject = weak;
        var enemy = Spawn(prefab, Vector3.zero);
        // Instantiate remaps references that point inside the prefab to the clone's own objects,
        // so the weak point and its blink are read again from the spawned enemy; the prefab's
        // copies would never change.
        weak = enemy.WeakPointObject; blink = weak.GetComponent<EnemyWeakpointBlink>();
        // One frame lets the spawned scripts run before the first hit.
        Engine.Frame();

        weak.SendMessage("Damage", 3);                      // a bullet in the weak point
        // 20 maximum health minus 3 doubled to 6 leaves 14.
        Assert.Equal(14, enemy.Health);
        Assert.True(Played(enemy.audioSUnscaled, enemy.DamageWeakPointSound));
        Assert.True(blink.WeakPointParticleSystem.isPlaying);
        // No frame runs between the hit and this check, so the swap to MaterialWeak happens inside
        // the Damage call itself.
        Assert.Same(blink.MaterialWeak, blink.EnemyRenderers[0].material);
        Engine.RunSeconds(0.7f);
        // After 0.7 s the renderer is expected back on MaterialNormal.
        Assert.Same(blink.MaterialNormal, blink.EnemyRenderers[0].material);

        weak.SendMessage("Damage", 7);                      // 14 more: dead; the weak point is switched off
        Engine.RunSeconds(0.7f);
        // 7 doubled is 14, exactly the health left, which brings it to 0.
        Assert.Equal(0, enemy.Health);
        weak.SendMessage("Damage", 3);
        // A hit after death must not bring the weak tint back.
        Assert.Same(blink.MaterialNormal, blink.EnemyRenderers[0].material);
        NoExceptions();
    }

    [Fact]
    public void EnergySphereGrowsFliesAtThePlayerAndBurstsOnImpactOrWhenShot()
    {
        // The player stands 12 m ahead at the spheres' height, and the wall at z 8 lies between
        // them, spanning x from -5 to 5.
        Arena(new Vector3(0, 2, 12));
        var wall = Point("Wall", new Vector3(0, 2, 8)); wall.AddComponent<BoxCollider>().size = new Vector3(10, 10, 1);
        // Both spheres come from one prefab, with gravity turned off on its rigidbody.
        var prefab = Prefab("EnergySphere", typeof(Rigidbody), typeof(SphereCollider), typeof(AudioSource), typeof(EnergySphere));
        var s = prefab.GetComponent<EnergySphere>();
        (s.rb, s.audioS, s.StartSpeed, s.LookAtPlayer) = (prefab.GetComponent<Rigidbody>(), prefab.GetComponent<AudioSource>(), 1000, true);
        s.rb.useGravity = false; s.ExplosionEnergyPrefab = Prefab("ExplosionEnergy").transform;
        // This sphere starts turned 90 degrees to face +x, so facing +z after one frame shows it
        // has turned toward the player.
        var sphere = Object.Instantiate(prefab, new Vector3(0, 2, 0), Quaternion.Euler(0, 90, 0)).GetComponent<EnergySphere>();
        // The second sphere starts at x -20, and even flying straight down +z it passes outside
        // the wall's x range of -5 to 5, so only the Damage message below can burst it.
        var shot = Object.Instantiate(prefab, new Vector3(-20, 2, 0), Quaternion.identity).GetComponent<EnergySphere>();
        shot.LookAtPlayer = false;
        Engine.Frame();
        Assert.True(sphere.transform.forward.z > 0.99f);    // aimed at the player
        Engine.RunSeconds(0.25f);
        // Within a quarter second the sphere is at full scale and moving along +z faster than 4
        // units per second.
        Assert.Equal(Vector3.one, sphere.transform.localScale);
        Assert.True(sphere.rb.velocity.z > 4);
        // RunUntil allows up to 3 s for the first ExplosionEnergy clone to appear.
        Assert.True(RunUntil(() => Clones("ExplosionEnergy") == 1, 3));   // it meets the wall
        Engine.RunSeconds(0.1f);
        // Unity's overloaded == reports a destroyed object as null, so this checks that the sphere
        // removed itself after bursting.
        Assert.True(sphere == null);

        shot.gameObject.SendMessage("Damage", 5);           // shot down in flight
        Engine.Run(2);
        // The count rises from 1 to 2, which shows that the shot sphere burst as well.
        Assert.Equal(2, Clones("ExplosionEnergy"));
        NoExceptions();
    }

    [Fact]
    public void ExclamationMarkPopsUpWithItsSoundStaysUprightAndGoes()
    {
        Arena(new Vector3(0, 0, 40));
        // The head is tilted on all three axes, so any rotation the mark inherited from it would
        // show.
        var head = Make("Head"); head.transform.rotation = Quaternion.Euler(30, 60, 10);
        var mark = Object.Instantiate(ExclamationPrefab(), head.transform.position, Quaternion.identity);
        // Assigning transform.parent keeps the mark's world pose, so it starts at the head's
        // position with no rotation.
        mark.transform.parent = head.transform;
        Engine.Run(2);
        var m = mark.GetComponent<ExclamationMark>();
        Assert.Contains("start", m._Animation.Played);
        // Exactly one one-shot is expected, at volume 0.65.
        Assert.Equal(0.65f, m.audioS.OneShots.Single().volume, 4);
        head.transform.Rotate(0, 45, 0);
        Engine.Frame();
        // Even after the head turns another 45 degrees, the mark's world rotation stays at
        // identity.
        Assert.Equal(Quaternion.identity, mark.transform.rotation);
        Engine.RunSeconds(5);
        // Within five seconds the mark has destroyed itself.
        Assert.True(mark == null);
        NoExceptions();
    }

    [Fact]
    public void VidecamLosesItsHeadThenFallsAndIsDestroyedThroughItsParts()
    {
        Arena(new Vector3(0, 0, 20));
        var cam = Make("Videcam", typeof(AudioSource), typeof(Renderer), typeof(Videcam));
        var v = cam.GetComponent<Videcam>();
        (v.audioS, v.SoundDestroy, v.EnemyRenderers) = (cam.GetComponent<AudioSource>(), Clip("destroy"), new[] { cam.GetComponent<Renderer>() });
        (v.VidecamDust, v.SparkGravityMini, v.SparkPoint1, v.SparkPoint2) = (Prefab("VidecamDust"), Prefab("SparkGravityMini"), Child(cam, "Spark1", Vector3.up), Child(cam, "Spark2", Vector3.down));
        // The head and leg are children with kinematic rigidbodies, so they stay fixed on the
        // camera until a hit releases them.
        var head = Child(cam, "Head", Vector3.forward, typeof(Rigidbody), typeof(BoxCollider), typeof(VidecamPartDamage));
        var leg = Child(cam, "Leg", Vector3.up, typeof(Rigidbody), typeof(BoxCollider), typeof(VidecamPartExplodionDamage));
        (v.Head, v.Leg) = (head.GetComponent<Rigidbody>(), leg.GetComponent<Rigidbody>());
        v.Head.isKinematic = v.Leg.isKinematic = true;
        (head.GetComponent<VidecamPartDamage>().Videcam, head.GetComponent<VidecamPartDamage>().DamageFactor) = (cam, 2);
        leg.GetComponent<VidecamPartExplodionDamage>().Videcam = cam;
        var turret = Make("TurretSystem", typeof(TurretSystem));
        var t = turret.GetComponent<TurretSystem>();
        (t.TurretAnimation, t.CoinAcceptorMiniAnimation) = (Child(turret, "Turret", Vector3.zero, typeof(Animation)).GetComponent<Animation>(), Child(turret, "Mini", Vector3.zero, typeof(Animation)).GetComponent<Animation>());
        Engine.Frame();
        // In its first frame the turret system is expected to set all four open and close clips to
        // half speed.
        Assert.All(new[] { t.TurretAnimation["open"], t.TurretAnimation["close"], t.CoinAcceptorMiniAnimation["open"], t.CoinAcceptorMiniAnimation["close"] }, s => Assert.Equal(0.5f, s.speed));

        head.SendMessage("Damage", 1);                      // a bullet in the head: twice the damage
        Engine.Frame();
        // A hit of 1 doubled to 2 leaves 3.
        Assert.Equal(3, v.Health);
        Assert.False(v.Head.isKinematic);                   // the head hangs loose
        // Only the part that was hit comes loose; the leg stays kinematic.
        Assert.True(v.Leg.isKinematic);
        leg.SendMessage("ExplosionDamage", 5);              // a blast on the leg
        Engine.Frame();
        Assert.False(v.Leg.isKinematic);
        // The blast on the leg sets it loose, spawns one dust and one spark clone and plays the
        // destroy sound.
        Assert.Equal((1, 1), (Clones("VidecamDust"), Clones("SparkGravityMini")));
        Assert.True(Played(v.audioS, v.SoundDestroy));
        Engine.RunSeconds(4);
        // Sparks keep spawning over the next 4 s until there are 9.
        Assert.Equal(9, Clones("SparkGravityMini"));
        Assert.True(v != null);
        Engine.RunSeconds(7);
        // The videcam survives 4 s after the blast but is gone within 11.
        Assert.True(v == null);
        NoExceptions();
    }
}

/*
 * Drives whole enemies through the scene: a ground enemy from spawn to death, its repair and
 * crowning, the coin thief, each type's attack event, flyers, the Enemy1213 and Enemy1415
 * controls, the developer spawn key, a gateway, the dispenser and an off-mesh-link jump. Enemies
 * come from EnemyScene's prefab builders or are built in place with only the fields their scripts
 * read. Tests move the player, send the messages that bullets, blasts, repair points and the
 * Timeline send, and wait with RunSeconds or RunUntil. They then check global counters, health,
 * clone counts and animations, and the timings in the asserts are windows the tests allow.
 */
using System.Linq;
using UnityEngine;
using RootMotion.FinalIK;
using UnityEngine.AI;
using Xunit;

public class EnemyTests : EnemyScene
{
    [Fact]
    public void GroundEnemySpawnsWalksToThePlayerAttacksTakesPartDamageAndDies()
    {
        // The player is 20 m ahead on z across open floor.
        Arena(new Vector3(0, 0, 20));
        var enemy = Spawn(GroundEnemyPrefab(1, typeof(Enemy1AnimationEvent)), Vector3.zero);
        var body = enemy.EnemyBody;
        Engine.Frame();
        // After one frame the enemy has counted itself in CountEnemy1 and EnemiesTotalCount and
        // has its full 20 health.
        Assert.Equal((1, 1, 20), (global.CountEnemy1, global.EnemiesTotalCount, enemy.Health));
        // It starts below half scale and is at scale 1 by the time it attacks.
        Assert.True(enemy.transform.localScale.x < 0.5f);
        Assert.True(RunUntil(() => enemy._Animation.IsPlaying("attack"), 5));
        Assert.Equal(1f, enemy.transform.localScale.x);
        Assert.Contains("run", enemy._Animation.Played);
        // It stops between 1.4 and 2.5 m from the player, around its 1.5 m stopping distance and
        // inside its 2.5 m attack distance.
        Assert.InRange(Vector3.Distance(enemy.transform.position, Player.transform.position), 1.4f, 2.5f);

        body.SendMessage("Damage", 5);                      // a bullet hits the body part
        Engine.Run(2);
        // The hit of 5 leaves 15 of 20, shown on the health text, and one damage number shows the
        // 5.
        Assert.Equal(15, enemy.Health);
        Assert.Equal("15", enemy.HealthTextMeshPro.text);
        Assert.Equal(5, Engine.All<DamagePowerNumber>().Single().Value);

        body.SendMessage("Damage", 15);
        Engine.Frame();
        // The second hit of 15 takes health to 0; within the same frame both counters drop to 0
        // and the combo counter reaches 1.
        Assert.Equal((0, 0, 1), (global.CountEnemy1, global.EnemiesTotalCount, global.ComboCount));
        Assert.True(Played(enemy.audioS, enemy.EnemyDieSound[0]));
        Assert.False(enemy._Agent.enabled);
        Assert.Equal(1, Clones("MiniMapDeathIcon"));
        Player.transform.position = new Vector3(0, 0, 50);  // walks off, so the coin stays on the floor
        Engine.RunSeconds(0.5f);
        // The kill bookkeeping is staged: DrawEnemy1Kill after 0.5 s, the kill counts and the coin
        // 2.2 s later, and the enemy object gone 0.6 s after that.
        Assert.True(global.DrawEnemy1Kill);
        Engine.RunSeconds(2.2f);
        Assert.Equal((1, 1), (global.TotalKillCount, global.Enemy1KillCount));
        Assert.Equal((1, 1), (Clones("Coin"), global.CoinsTotalCount));
        Engine.RunSeconds(0.6f);
        Assert.True(enemy == null);
        NoExceptions();
    }

    [Fact]
    public void WoundedEnemyRetreatsToRepairIsRepairedThenCrownedOnThePad()
    {
        Arena(new Vector3(0, 0, 80));
        global.Difficulty = 1; global.ArtifactCount = 1;
        // The pad is a 3 m trigger box 10 m to the right, tagged crowning_pad_point; the repair
        // point lies 10 m to the left.
        var pad = Point("CrowningPad", new Vector3(10, 0, 0), "crowning_pad_point");
        pad.AddComponent<BoxCollider>().isTrigger = true; pad.GetComponent<BoxCollider>().size = Vector3.one * 3;
        var crown = pad.AddComponent<CrownPoint>(); crown._Animation = pad.AddComponent<Animation>(); crown.audioS = pad.AddComponent<AudioSource>();
        var repair = Point("RepairPoint", new Vector3(-10, 0, 0), "repair_point");
        var enemy = Spawn(GroundEnemyPrefab(1, typeof(Enemy1AnimationEvent)), Vector3.zero);
        Engine.Frame();
        Assert.Equal(30, enemy.Health);                     // hard difficulty: +1/2

        enemy.EnemyBody.SendMessage("ExplosionDamage", 25); // a blast on the centre part
        // Explosion damage of 25 on the centre part takes 30 down to 5.
        Assert.Equal(5, enemy.Health);
        // The wounded enemy is then expected within 2 m of the repair point inside 8 s.
        Assert.True(RunUntil(() => Vector3.Distance(enemy.transform.position, repair.transform.position) < 2, 8));
        enemy.EnemyBody.SendMessage("Repair", 30);          // the repair point heals through the centre part
        // 5 plus 30 would pass the 30 maximum, and health is expected to end at exactly 30, with a
        // green tint that lasts less than 0.2 s.
        Assert.Equal(30, enemy.Health);
        Assert.Same(enemy.MaterialGreen, enemy.EnemyRenderers[0].material);
        Engine.RunSeconds(0.2f);
        Assert.Same(enemy.MaterialNormal, enemy.EnemyRenderers[0].material);

        Assert.True(RunUntil(() => enemy.Crown.activeSelf, 12));   // it runs to the crowning pad, whose trigger crowns it
        Assert.Equal(1, Clones("ExclamationMark"));
        // Crowning takes both the maximum and the current health to 60, twice the 30 it had, and
        // shows one exclamation mark.
        Assert.Equal((60, 60), (enemy.maxHealth, enemy.Health));
        NoExceptions();
    }

    [Fact]
    public void CoinThiefEatsCoinsAndCarriesThemToTheAcceptor()
    {
        // The player is far off at (40, 0, 40); the two coins float without gravity 8 m to the
        // side and 3 m apart on z.
        Arena(new Vector3(40, 0, 40));
        global.Difficulty = -1;
        var coin = CoinPrefab();
        for (int i = 0; i < 2; i++) UnityEngine.Object.Instantiate(coin, new Vector3(8, 0, 3 * i), Quaternion.identity).GetComponent<Rigidbody>().useGravity = false;
        var prefab = GroundEnemyPrefab(2, typeof(Enemy2AnimationEvent));
        // The cap of 5 is above the two coins laid out.
        prefab.GetComponent<EnemyControl>().MaxEnemy2Coins = 5;
        var cow = Spawn(prefab, Vector3.zero);
        Engine.Frame();
        Assert.Equal((10, 1, 0), (cow.Health, global.CountEnemy2, global.EnemiesTotalCount));  // easy: -1/2; the cow is not counted as a foe
        Assert.True(RunUntil(() => cow.Enemy2Coins == 2, 6));
        // Both floor coins are gone and the mouth played its coin sound twice, once per coin.
        Assert.Equal((0, 2), (Clones("Coin"), cow.CoinCollector.GetComponent<AudioSource>().OneShots.Count));
        Assert.True(RunUntil(() => cow.Enemy2Coins == 0, 10));
        // The coins come out as two CoinForAcceptor clones, and the thief's front point ends
        // within 4 m of CoinAcceptorPoint4, 60 m back.
        Assert.Equal(2, Clones("CoinForAcceptor"));
        Assert.InRange(Vector3.Distance(cow.AttackPoint.transform.position, GameObject.Find("CoinAcceptorPoint4").transform.position), 0, 4);
        cow.EnemyBody.SendMessage("ExplosionDamage", 1);    // a blast on the empty thief drops no coin, as a bullet does
        Assert.Equal((0, 0), (cow.Enemy2Coins, Clones("Coin")));
        NoExceptions();
    }

    [Fact]
    public void AttackEventHurtsAndPushesThePlayerOnlyInRange()
    {
        Arena(new Vector3(0, 0, 100));
        // Each row gives an event script, the reach from AttackPoint within which its Attack event
        // hurts, and whether it also pushes the player along +z.
        var attacks = new (System.Type script, float reach, bool pushes)[] {
            (typeof(Enemy0AnimationEvent), 2.25f, false), (typeof(Enemy1AnimationEvent), 2.95f, true), (typeof(Enemy3AnimationEvent), 2.5f, true),
            (typeof(Enemy5AnimationEvent), 1.5f, false), (typeof(Enemy7AnimationEvent), 3.25f, true), (typeof(Enemy10AnimationEvent), 3.25f, true) };
        foreach (var (script, reach, pushes) in attacks)
            foreach (var inRange in new[] { true, false })
            {
                var enemy = Make("Enemy");
                // AttackPoint is 1 m in front of the root and AttackPoint2 50 m behind it, so only
                // the first point is ever within reach.
                var point = Child(enemy, "AttackPoint", new Vector3(0, 0, 1));
                var anim = Model(enemy, script, point, Child(enemy, "AttackPoint2", new Vector3(0, 0, -50))).GetComponent<Animation>();
                // The player stands 0.2 m inside or 0.5 m outside the reach from AttackPoint; for
                // Enemy1, with reach 2.95, that is z 3.75 at 2.75 m or z 4.45 at 3.45 m.
                Player.transform.position = new Vector3(0, 0, 1 + (inRange ? reach - 0.2f : reach + 0.5f));
                // The three flags and the player's velocity are cleared before each attempt, so
                // every assert sees only this attack.
                global.InitializationDamage = global.PlayPlayerDamageSound = global.CameraPlayAnimationPush = false;
                PlayerRB.velocity = Vector3.zero;
                Engine.Frame();
                anim.Play("attack");
                // The Attack event is sent directly, as the clip would send it, right after the
                // clip starts.
                ClipEvent(anim, "Attack");
                Engine.Frame();
                // In range all three flags must be set; out of range, not all of them may be.
                Assert.True(inRange == (global.InitializationDamage && global.PlayPlayerDamageSound && global.CameraPlayAnimationPush), script.Name + " " + inRange);
                // Only the pushing scripts give the player forward velocity, and only in range.
                Assert.Equal(inRange && pushes, PlayerRB.velocity.z > 0);
                UnityEngine.Object.Destroy(enemy);
            }
        // Enemy4's bite (its EnemyControl starts the clip only within AttackDistance of its AttackPoint) and Enemy2's landing, which shakes the camera.
        var big = Make("Enemy4"); var cow = Make("Enemy2");
        var bite = Model(big, typeof(Enemy4AnimationEvent), Child(big, "AttackPoint", new Vector3(0, 0, 1)), null).GetComponent<Animation>();
        var land = Model(cow, typeof(Enemy2AnimationEvent), Child(cow, "AttackPoint", new Vector3(0, 0, 1)), null).GetComponent<Animation>();
        // The player at z 3 stands 2 m from each model's AttackPoint.
        Player.transform.position = new Vector3(0, 0, 3);
        global.InitializationDamage = global.PlayPlayerDamageSound = global.CameraPlayAnimationPush = false;
        // Two frames let both new models start before their events are sent.
        Engine.Run(2);
        ClipEvent(bite, "Attack");
        Assert.True(global.InitializationDamage && global.PlayPlayerDamageSound && global.CameraPlayAnimationPush);
        ClipEvent(land, "PlaySoundLanding");
        // The landing event sets the camera jolt force to 0.7.
        Assert.Equal(0.7f, global.CameraJoltingForce);
        NoExceptions();
    }

    [Fact]
    public void FlyingEnemyLiftsOffFliesIsSentAwayByAFlyTriggerAndDiesDroppingACoin()
    {
        // The flyer starts 10 m up; the fly trigger is a 4 m box parked 100 m back until it is
        // moved onto the flyer.
        Arena(new Vector3(0, 3, 40));
        var zone = Point("FlyTrigger", new Vector3(0, 0, -100));
        zone.AddComponent<BoxCollider>().isTrigger = true; zone.GetComponent<BoxCollider>().size = Vector3.one * 4; zone.AddComponent<FlyTrigger>();
        var enemy = UnityEngine.Object.Instantiate(FlyingEnemyPrefab(5), new Vector3(0, 10, 0), Quaternion.identity).GetComponent<FlyingEnemy>();
        Engine.Frame();
        // Once spawned it counts in CountEnemy5 and the total, with 20 health.
        Assert.Equal((1, 1, 20), (global.CountEnemy5, global.EnemiesTotalCount, enemy.Health));
        Assert.True(enemy.rb.useGravity);                   // it drops out of its tube
        Engine.RunSeconds(1.3f);
        Assert.False(enemy.rb.useGravity);                  // then its engine starts and holds it up
        Assert.True(Played(enemy.audioS, enemy.EnemyEngineStartSound));
        Assert.True(enemy.EngineParticleSystem.isPlaying);
        Assert.True(RunUntil(() => enemy.MoveTo == 0, 6));  // after its wander at the start it goes for the player
        Assert.True(RunUntil(() => enemy._Animation.IsPlaying("attack"), 10));   // it reaches the player and bites
        // The bite counts as reaching the player if the flyer is within 6.5 m.
        Assert.InRange(Vector3.Distance(enemy.transform.position, Player.transform.position), 0, 6.5f);

        zone.transform.position = enemy.transform.position; // it flies into a fly trigger
        Engine.Run(2);
        Assert.Equal(2, enemy.MoveTo);
        // Inside the trigger MoveTo becomes 2 and the wander timer is expected to be between 2.9
        // and 5 s.
        Assert.InRange(enemy.MoveToRandomPointTimer, 2.9f, 5f);

        enemy.EnemyHead.SendMessage("Damage", 5);
        // 20 minus 5 leaves 15, and the next 15 reaches 0.
        Assert.Equal(15, enemy.Health);
        enemy.EnemyHead.SendMessage("Damage", 15);
        Engine.Frame();
        Assert.Equal((0, 0, 1, 1, 1), (global.CountEnemy5, global.EnemiesTotalCount, global.Enemy5KillCount, global.TotalKillCount, global.ComboCount));
        // On death the flyer moves to layer 31 and its body is unparented from the root.
        Assert.Equal(31, enemy.gameObject.layer);
        Assert.Null(enemy.EnemyAnimationParent.transform.parent);
        Engine.RunSeconds(2.6f);
        // The coin drops within 2.6 s and the flyer is gone by 3 s.
        Assert.Equal(1, Clones("Coin"));
        Engine.RunSeconds(0.4f);
        Assert.True(enemy == null);
        NoExceptions();
    }

    [Fact] // below y -200 a flyer dies once, as when its health runs out
    public void FlyingEnemyFallingOutOfTheLevelDiesOnce()
    {
        Arena(new Vector3(0, 3, 40));
        var enemy = UnityEngine.Object.Instantiate(FlyingEnemyPrefab(5), new Vector3(0, 10, 0), Quaternion.identity).GetComponent<FlyingEnemy>();
        Engine.Frame();
        // y -250 is below the -200 limit; after five frames there, each kill counter must read 1
        // and the enemy counts 0, so it died only once.
        enemy.transform.position = new Vector3(0, -250, 0);
        Engine.Run(5);
        Assert.Equal((0, 0, 1, 1, 1), (global.CountEnemy5, global.EnemiesTotalCount, global.Enemy5KillCount, global.TotalKillCount, global.ComboCount));
    }

    [Fact]
    public void Enemy1213IsScaredByShootingFlinchesWhenHitAndFallsAsARagdoll()
    {
        Arena(new Vector3(0, 0, 10));
        // Built in place with only the fields the control reads, and turned 90 degrees to face +x
        // while the player is at z 10.
        var e = Make("Enemy12", typeof(AudioSource), typeof(LookAtIK), typeof(Enemy1213Control));
        e.transform.rotation = Quaternion.Euler(0, 90, 0);
        var c = e.GetComponent<Enemy1213Control>();
        (c.Health, c.MaxHealth, c.audioS, c._LookAtIK, c.EnemyDieSound) = (10, 10, e.GetComponent<AudioSource>(), e.GetComponent<LookAtIK>(), Clips("die"));
        c._Animation = Child(e, "Model", Vector3.zero, typeof(Animation)).GetComponent<Animation>();
        c.EnemyHead = Child(e, "Head", new Vector3(0, 1.7f, 0), typeof(BoxCollider), typeof(EnemyPartDamage));
        c.EnemyHead.GetComponent<EnemyPartDamage>().Enemy = e;
        c.EnemyRenderers = new[] { c.EnemyHead.AddComponent<Renderer>() }; c.EnemyRenderersOnlyMeshRenderers = new Renderer[0];
        (c.MaterialNormal, c.MaterialRed, c.MaterialYellow) = (Mat("normal"), Mat("red"), Mat("yellow"));
        // Limb makes a rigidbody with a box collider at the root for each ragdoll bone field.
        Rigidbody Limb(string n) => Child(e, n, Vector3.zero, typeof(Rigidbody), typeof(BoxCollider)).GetComponent<Rigidbody>();
        (c.EnemyRigidBodyHead, c.EnemyRigidBodyLeftShin, c.EnemyRigidBodyRightShin, c.EnemyRigidBodyLeftForearm, c.EnemyRigidBodyRightForearm) =
            (Limb("HeadBone"), Limb("LeftShin"), Limb("RightShin"), Limb("LeftForearm"), Limb("RightForearm"));
        Engine.Frame();
        global.PlayerShooting = 0.2f;                       // the player fires nearby
        Engine.RunSeconds(1);
        Assert.True(c.Scared);
        Assert.Contains("scared", c._Animation.Played);
        // It has turned from +x to face +z, toward the player at (0, 0, 10).
        Assert.True(e.transform.forward.z > 0.95f);         // it has turned to face the player

        c.EnemyHead.SendMessage("Damage", 4);               // a bullet through its head part
        // 10 minus 4 leaves 6.
        Assert.Equal(6, c.Health);
        Assert.True(c._Animation.IsPlaying("damage"));
        // The hit tints it yellow at once, red by 0.12 s and back to normal by 0.22 s.
        Assert.Same(c.MaterialYellow, c.EnemyRenderers[0].material);
        Engine.RunSeconds(0.12f);
        Assert.Same(c.MaterialRed, c.EnemyRenderers[0].material);
        Engine.RunSeconds(0.1f);
        Assert.Same(c.MaterialNormal, c.EnemyRenderers[0].material);

        c.EnemyHead.SendMessage("Damage", 6);
        Engine.Frame();
        // The last 6 takes health to 0: life goes false, the die sound plays and the animation is
        // switched off.
        Assert.False(c.life);
        Assert.True(Played(c.audioS, c.EnemyDieSound[0]));
        Assert.False(c._Animation.enabled);
        // Each checked limb turns non-kinematic and is retagged dynamic_metal.
        Assert.All(new[] { c.EnemyRigidBodyHead, c.EnemyRigidBodyLeftShin, c.EnemyRigidBodyRightForearm }, r => Assert.Equal((false, "dynamic_metal"), (r.isKinematic, r.tag)));
        Engine.RunSeconds(3.2f);
        // The body is gone within 3.2 s.
        Assert.True(c == null);
        NoExceptions();
    }

    [Fact]
    public void Enemy1415LooksAtThePlayerOnlyInRange()
    {
        Arena(new Vector3(0, 0, 10));
        var e = Make("Enemy14", typeof(LookAtIK), typeof(Enemy1415Control));
        // Turned -90 degrees, it faces -x, away from the player at +z.
        e.transform.rotation = Quaternion.Euler(0, -90, 0);
        var c = e.GetComponent<Enemy1415Control>();
        (c._LookAtIK, c._Animation) = (e.GetComponent<LookAtIK>(), Child(e, "Model", Vector3.zero, typeof(Animation)).GetComponent<Animation>());
        Engine.RunSeconds(0.7f);
        // After 0.7 s the IK target is the player's PlayerDistancePoint.
        Assert.Same(GameObject.Find("PlayerDistancePoint").transform, c._LookAtIK.solver.target);
        Assert.True(c._LookAtIK.solver.IKPositionWeight >= 1);   // its head turns to the player at 10 m
        // The pose1 clip is held still at speed 0.
        Assert.Equal(0f, c._Animation["pose1"].speed);
        e.SendMessage("FreeAnimation", 0.3f);               // a free animation lets the head go for its length only
        Engine.RunSeconds(0.3f);
        // During the 0.3 s the weight drops below 1, and it is back at 1 within a further 0.8 s.
        Assert.True(c._LookAtIK.solver.IKPositionWeight < 1);
        Engine.RunSeconds(0.8f);
        Assert.True(c._LookAtIK.solver.IKPositionWeight >= 1);
        Player.transform.position = new Vector3(0, 0, 20);
        Engine.RunSeconds(1);
        Assert.True(c._LookAtIK.solver.IKPositionWeight <= 0);   // and lets go at 20 m
        // With the timer set to 1, the enemy is expected to face +z after 1 s.
        c.RotateEnemyToNavmeshTargetTimer = 1;
        Engine.RunSeconds(1);
        Assert.True(e.transform.forward.z > 0.95f);
        NoExceptions();
    }

    [Fact]
    public void DeveloperKeySpawnsAnEnemyUpToItsCapAndTheBomberFliesItsPathSlowly()
    {
        Arena(new Vector3(0, 0, 40));
        // Developer mode is on and Enemy1 is capped at 1.
        global.DevMode = true; global.MaxCountEnemy1 = 1;
        // The spawner stands 10 m to the right of the origin.
        var spawner = Point("EnemySpawner", new Vector3(10, 0, 0)).AddComponent<EnemySpawner>();
        spawner.Enemy1Prefab = GroundEnemyPrefab(1, typeof(Enemy1AnimationEvent));
        var bomber = Make("Bomber", typeof(Bomber), typeof(Animation), typeof(BomberPath));
        bomber.GetComponent<BomberPath>()._Animation = bomber.GetComponent<Animation>();
        Engine.Frame();
        Press(Input.NameOf(KeyCode.X));
        Engine.Frame();
        // The X key spawned exactly one EnemyControl, expected within 5 m of the spawner on x and
        // z.
        var enemy = Engine.All<EnemyControl>().Single();
        Assert.Equal(1, global.CountEnemy1);                // the new enemy counts itself
        Assert.InRange(enemy.transform.position.x, 5f, 15f);
        Assert.InRange(enemy.transform.position.z, -5f, 5f);
        Press(Input.NameOf(KeyCode.X));                     // at the cap: nothing
        global.DevMode = false; global.MaxCountEnemy1 = 5;
        Press(Input.NameOf(KeyCode.X));                     // not a developer: nothing
        // After both refused presses only the first enemy exists.
        Assert.Single(Engine.All<EnemyControl>());
        // The bomber's path clip plays at speed 0.1.
        Assert.Equal(0.1f, bomber.GetComponent<Animation>()["Take 001"].speed);
        NoExceptions();
    }

    [Fact]
    public void GatewayOpensWhenTheTimelineSaysSoWithItsSoundsAtTheGameVolume()
    {
        Arena(new Vector3(0, 0, 20));
        var g = Make("EnemyGateway1", typeof(Animation), typeof(AudioSource), typeof(AudioSource), typeof(AudioSource), typeof(AudioSource), typeof(EnemyGateway1));
        // Four audio sources are assigned by index to the internal gate, the external gate, the
        // force field and the red lamp.
        var gate = g.GetComponent<EnemyGateway1>(); var s = g.GetComponents<AudioSource>();
        (gate._Animation, gate.audioSInternal, gate.audioSExternal, gate.audioSForceField, gate.audioSRedLamp) = (g.GetComponent<Animation>(), s[0], s[1], s[2], s[3]);
        (gate.LampSound, gate.GateOpenSound, gate.ForceFieldStartSound) = (Clip("lamp"), Clip("open"), Clip("field"));
        Engine.Frame();
        // Looked up by the object name the gateway was made with.
        GameObject.Find("EnemyGateway1").SendMessage("OpenInternalGate");   // as the Timeline does
        Engine.Frame();
        Assert.True(gate._Animation.IsPlaying("Gateway1Open1"));
        ClipEvent(gate._Animation, "PlaySoundLamp");
        ClipEvent(gate._Animation, "PlaySoundOpenInternal");
        ClipEvent(gate._Animation, "PlaySoundOpenExternal");
        ClipEvent(gate._Animation, "PlaySoundCloseForceFieldStart");
        // Each sound event uses its own source: the lamp on s[3], the internal and external
        // openings on s[0] and s[1] with the same clip, and the force field on s[2].
        Assert.Equal(new[] { gate.LampSound, gate.GateOpenSound, gate.GateOpenSound, gate.ForceFieldStartSound },
            new[] { s[3], s[0], s[1], s[2] }.Select(a => a.OneShots.Single().clip));
        // Every source played exactly once, at volume 0.65 and pitch 1.
        Assert.All(s, a => { Assert.Equal(0.65f, a.OneShots.Single().volume, 4); Assert.Equal(1f, a.pitch); });
        NoExceptions();
    }

    [Fact]
    public void DispenserLidsOpenForWhatIsInTheTubeAndTheGobletRewardPoursOut()
    {
        Arena(new Vector3(2, 0, 0));
        // The overlap point marks the tube at the origin, 2 m from the player.
        Point("FlyEnemyDispenserOverlapSpherePoint", Vector3.zero);
        var lattice = Make("LatticeMiniBasement", typeof(Animation), typeof(DoorOpenAnim));
        lattice.GetComponent<DoorOpenAnim>()._Animation = lattice.GetComponent<Animation>();
        lattice.GetComponent<Animation>().clip = new AnimationClip { name = "open" };
        // Loot points 1, 2, 3, 4, 6, 8 and 9 lie 30 m back, 5 m apart on x by number.
        foreach (var n in new[] { 1, 2, 3, 4, 6, 8, 9 }) Point("LootCreatingPoint" + n, new Vector3(n * 5, 0, -30));
        Point("DispenserBonusCreatePoint", new Vector3(0, 0, -30));
        // Lid makes an object of the given script type and sets its _Animation and audioS fields
        // by name through reflection; GetField returns null for a missing name, so both fields
        // must exist on each lid type.
        Animation Lid(System.Type t)
        {
            var d = Make(t.Name, typeof(Animation), typeof(AudioSource), t);
            t.GetField("_Animation").SetValue(d.GetComponent(t), d.GetComponent<Animation>());
            t.GetField("audioS").SetValue(d.GetComponent(t), d.GetComponent<AudioSource>());
            return d.GetComponent<Animation>();
        }
        var big = Lid(typeof(FlyEnemyDispenser)); var small = Lid(typeof(FlyEnemyDispenser1));
        var dispenser = big.GetComponent<FlyEnemyDispenser>();
        (dispenser.GobletPrefab, dispenser.ExplosionPrefab, dispenser.BoxPrefab) = (Prefab("Goblet", typeof(GobletBonus)), Prefab("Explosion"), Prefab("Box"));
        Engine.Frame();
        // Both lids open with the player 2 m from the tube.
        Assert.True(big.IsPlaying("open") && small.IsPlaying("open"));     // the player stands 2 m from the tube
        Player.transform.position = new Vector3(5, 0, 0);
        Engine.RunSeconds(0.4f);
        Assert.True(small.IsPlaying("close") && big.IsPlaying("open"));    // out of the small one's 3 m, still in the big one's 6 m
        Player.transform.position = new Vector3(50, 0, 0);
        Engine.RunSeconds(1.6f);
        // At 50 m the big lid closes too.
        Assert.True(big.IsPlaying("close"));

        global.DropGoblet = true;                          // the goblet quest is done
        Engine.Frame();
        // One frame is enough for the dispenser to reset DropGoblet and jolt the camera at force
        // 1.
        Assert.False(global.DropGoblet);
        Assert.Equal(1f, global.CameraJoltingForce);
        Engine.RunSeconds(13.5f);
        // 13.5 s later one box and 90 goblets are out.
        Assert.Equal((1, 90), (Clones("Box"), Clones("Goblet")));
        Assert.Contains("open", lattice.GetComponent<Animation>().Played);   // the basement lattice opens
        Engine.RunSeconds(12);
        // 12 s after that, goblets total 111 and explosions 22.
        Assert.Equal((111, 22), (Clones("Goblet"), Clones("Explosion")));
        NoExceptions();
    }

    [Fact]
    public void EnemyJumpsAnOffMeshLinkAlongItsArcAndLandsAtTheFarEnd()
    {
        Arena(new Vector3(0, 0, 60));
        var prefab = GroundEnemyPrefab(1, typeof(Enemy1AnimationEvent));
        // The mover is added to the prefab before spawning, set for enemy type 1 with the parabola
        // method.
        var mover = prefab.AddComponent<AgentLinkMover>();
        (mover.EnemyRoot, mover.EnemyType, mover.method) = (prefab, 1, OffMeshLinkMoveMethod.Parabola);
        var enemy = Spawn(prefab, Vector3.zero);
        Engine.RunSeconds(0.5f);
        var start = enemy.transform.position; var end = start + new Vector3(0, 0, 8);
        // start is where the enemy stands after half a second, and the link ends 8 m further along
        // +z.
        enemy._Agent.StartOffMeshLink(start, end);         // the agent reaches a jump link over a gap
        Engine.Run(2);
        Assert.True(enemy._Animation.IsPlaying("jump"));    // PlayAnimationJump(0.25) from the mover
        // The agent's speed is 0 while it is on the link.
        Assert.Equal(0f, enemy._Agent.speed);
        float top = 0;
        // RunUntil records the highest y reached until the agent leaves the link, allowing 2 s.
        Assert.True(RunUntil(() => { top = System.Math.Max(top, enemy.transform.position.y); return !enemy._Agent.isOnOffMeshLink; }, 2));
        Assert.InRange(top, 4.5f, 4.8f);                    // the parabola's peak: 2.4 * 1.99 m
        // It lands within 1 cm of the link's end and plays the landing clip.
        Assert.InRange(Vector3.Distance(end, enemy.transform.position), 0, 0.01f);
        Assert.True(enemy._Animation.IsPlaying("landing"));
        // It then goes on at least a metre past the end, toward the player at z 60.
        Assert.True(RunUntil(() => enemy.transform.position.z > end.z + 1, 2));   // and runs on
        NoExceptions();
    }
}

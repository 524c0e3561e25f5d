/*
 * Base class for the enemy tests. It applies the global settings for each test, builds the arena
 * around the player, and assembles enemy and loot prefabs from the game's real scripts, wiring by
 * hand every public field they read. GroundEnemyPrefab and FlyingEnemyPrefab call the loot
 * builders and Model, which fills the animation event script's fields by reflection from their
 * types and names; tests then Spawn or Instantiate the result. The small helpers count active
 * clones by name, check one-shots, fire animation events, run frames until a condition holds and
 * scan the log for exceptions.
 */
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

/// <summary>The arena's enemy side as the scenes join it: the player's points, the floor, and enemy prefabs built from the real scripts.</summary>
public abstract class EnemyScene : TestScene
{
    /// <summary>
    /// Layer 8 is the floor's layer, and the enemies' Ground masks are built as 1 &lt;&lt; 8, which
    /// is 256, so those masks select exactly the floor's layer.
    /// </summary>
    protected const int GroundLayer = 8;
    protected GameObject Player;
    protected Rigidbody PlayerRB;

    /// <summary>
    /// xUnit creates a fresh instance of the test class for every Fact, so these settings are
    /// applied before each test: the menu is off, the player has 10 health and the general volume
    /// is 13.
    /// </summary>
    protected EnemyScene()
    {
        global.Menu = false; global.Health = 10; global.GeneralVolume = 13;
    }

    /// <summary>
    /// SetParent with false keeps the local values; localPosition is then set so the child sits at
    /// the given offset from its parent, whatever the parent's pose.
    /// </summary>
    protected static GameObject Child(GameObject parent, string name, Vector3 local, params Type[] c)
    {
        var g = new GameObject(name, c);
        g.transform.SetParent(parent.transform, false);
        g.transform.localPosition = local;
        return g;
    }
    /// <summary>
    /// A marker at a world position; the default tag is Unity's built-in Untagged.
    /// </summary>
    protected static GameObject Point(string name, Vector3 at, string tag = "Untagged") { var g = Make(name); g.transform.position = at; g.tag = tag; return g; }
    protected static AudioClip Clip(string n) => new AudioClip { name = n };
    protected static AudioClip[] Clips(string n) => new[] { Clip(n) };
    protected static Material Mat(string n) => new Material(null) { name = n };
    /// <summary>
    /// Unity names instantiated copies with a (Clone) suffix, so this counts live copies of a
    /// prefab by its name; inactive clones are left out, so a copy that has been switched off no
    /// longer counts.
    /// </summary>
    protected static int Clones(string name) => Engine.Objects.Count(g => g.name == name + "(Clone)" && g.activeInHierarchy);
    /// <summary>
    /// A clip counts as played if any one-shot recorded on the source used it, however many times.
    /// </summary>
    protected static bool Played(AudioSource s, AudioClip c) => s.OneShots.Any(o => o.clip == c);
    /// <summary>An animation event: the clip calls the function on every script of the object that holds the Animation.</summary>
    protected static void ClipEvent(Animation a, string function) => a.gameObject.SendMessage(function);
    /// <summary>
    /// Runs frames until the condition holds or the given seconds of frame time have passed, adding
    /// Engine.FrameTime per frame. done is checked once more at the end, so a condition met on the
    /// last frame still returns true, and with zero seconds no frame runs at all.
    /// </summary>
    protected static bool RunUntil(System.Func<bool> done, float seconds)
    {
        for (float t = 0; t < seconds && !done(); t += Engine.FrameTime) Engine.Frame();
        return done();
    }
    /// <summary>
    /// Null log entries are skipped; any entry containing the text Exception fails the test.
    /// </summary>
    protected static void NoExceptions() => Assert.DoesNotContain(Engine.Log, l => l != null && l.Contains("Exception"));

    /// <summary>The player (a rigidbody kept up by its controller) with its points, the camera, the floor and the wander points.</summary>
    protected void Arena(Vector3 player)
    {
        // With gravity off, the player stays at the height the test gives it.
        Player = Make("Player", typeof(Rigidbody), typeof(BoxCollider));
        Player.tag = "Player"; Player.transform.position = player;
        PlayerRB = Player.GetComponent<Rigidbody>(); PlayerRB.useGravity = false; PlayerRB.mass = 80;
        // Every named player point sits at the player's origin, so a distance to any of them is a
        // distance to the player.
        foreach (var n in new[] { "PlayerDistancePoint", "PlayerPredictionMotionPoint", "NavMeshPoint", "LaserPoint", "MainCamera" }) Child(Player, n, Vector3.zero);
        var floor = Make("Floor", typeof(BoxCollider));
        // The floor box is 1 m thick and centred at y -0.5, so its top face lies at y 0; at 500 by
        // 500 it lies under every position the tests use.
        floor.layer = GroundLayer; floor.transform.position = new Vector3(0, -0.5f, 0);
        floor.GetComponent<BoxCollider>().size = new Vector3(500, 1, 500);
        // Two tagged wander targets 30 m back and to the left, one on the floor and one 10 m up.
        Point("RandomPoint", new Vector3(-30, 0, -30), "random_point");
        Point("RandomPointInAir", new Vector3(-30, 10, -30), "random_point_in_air");
        // The crown and coin acceptor points all share one spot 60 m behind the origin; the coin
        // thief's delivery is measured against CoinAcceptorPoint4 here.
        foreach (var n in new[] { "CrownPoint", "CoinAcceptorPoint1", "CoinAcceptorPoint4", "CoinAcceptorDistancePoint" }) Point(n, new Vector3(0, 0, -60));
    }

    // The game's loot and effect prefabs the enemies drop.
    protected static GameObject CoinPrefab()
    {
        // Coins are tagged coin with a 0.3 m box, and each carries the acceptor coin prefab built
        // below.
        var c = Prefab("Coin", typeof(Rigidbody), typeof(BoxCollider), typeof(Renderer), typeof(CoinBonus));
        c.tag = "coin"; c.GetComponent<BoxCollider>().size = Vector3.one * 0.3f;
        c.GetComponent<CoinBonus>().MeshRenderer = c.GetComponent<Renderer>();
        c.GetComponent<CoinBonus>().CoinForAcceptorPrefab = CoinForAcceptorPrefab();
        return c;
    }
    protected static GameObject CoinForAcceptorPrefab()
    {
        var c = Prefab("CoinForAcceptor", typeof(AudioSource), typeof(CoinForAcceptor));
        c.GetComponent<CoinForAcceptor>().audioS = c.GetComponent<AudioSource>();
        return c;
    }
    protected static GameObject NumberPrefab()
    {
        var n = Prefab("DamagePowerNumber", typeof(DamagePowerNumber));
        // The damage number writes its value through a TextMeshPro child.
        n.GetComponent<DamagePowerNumber>().DamageText = Child(n, "Text", Vector3.zero, typeof(TextMeshPro)).GetComponent<TextMeshPro>();
        return n;
    }
    protected static GameObject HealthPrefab()
    {
        var h = Prefab("HealthBonus", typeof(Rigidbody), typeof(Renderer), typeof(AudioSource), typeof(Light), typeof(HealthBonus));
        // Mesh is the bonus object itself.
        var b = h.GetComponent<HealthBonus>(); b.MeshRenderer = h.GetComponent<Renderer>(); b.audioS = h.GetComponent<AudioSource>(); b.BonusLight = h.GetComponent<Light>(); b.Mesh = h;
        return h;
    }
    protected static GameObject ExclamationPrefab()
    {
        var m = Prefab("ExclamationMark", typeof(Animation), typeof(AudioSource), typeof(ExclamationMark));
        var e = m.GetComponent<ExclamationMark>(); e._Animation = m.GetComponent<Animation>(); e.audioS = m.GetComponent<AudioSource>(); e.ExclamationMarkSound = Clip("exclamation");
        return m;
    }

    /// <summary>A ground enemy prefab: EnemyControl with its agent, bars, body parts (damage, explosion and repair relays) and the animated model with its attack events.</summary>
    protected static GameObject GroundEnemyPrefab(int type, Type animationEvent)
    {
        // Ground enemies are named Enemy plus their type number, so their clones are Enemy1(Clone)
        // and so on.
        var e = Prefab("Enemy" + type, typeof(NavMeshAgent), typeof(AudioSource), typeof(EnemyControl));
        var c = e.GetComponent<EnemyControl>();
        // Enemy stats the tests rely on: maximum health 20, speed 8, acceleration 40, attack
        // distance 2.5 and stopping distance 1.5, which is why a walking enemy is expected to stop
        // about 1.4 to 2.5 m from the player.
        c.EnemyType = type; c.maxHealth = 20; c.EnemySpeed = 8; c.EnemyAcceleration = 40; c.AttackDistance = 2.5f; c._StoppingDistance = 1.5f;
        c.Ground = 1 << GroundLayer;
        c._Agent = e.GetComponent<NavMeshAgent>(); c.audioS = e.GetComponent<AudioSource>();
        c.EnemyDieSound = Clips("die"); c.EnemyKickSound = Clips("kick"); c.EnemyBleatSound = Clips("bleat");
        Child(e, "MiniMapBas", Vector3.zero);
        c.Crown = Child(e, "Crown", new Vector3(0, 2, 0));
        c.EnemyMarkerQuad = Child(e, "Marker", new Vector3(0, 3, 0));
        c.HealthBarBas = Child(e, "HealthBarBas", new Vector3(0, 2.5f, 0));
        // The bar, its background and both texts hang under HealthBarBas, so moving or hiding that
        // base carries them all.
        c.HealthBar = Child(c.HealthBarBas, "HealthBar", Vector3.zero, typeof(Renderer));
        c.HealthBarBG = Child(c.HealthBarBas, "HealthBarBG", Vector3.zero, typeof(Renderer));
        c.HealthTextMeshPro = Child(c.HealthBarBas, "HealthText", Vector3.zero, typeof(TextMeshPro)).GetComponent<TextMeshPro>();
        c.CoinsTextMeshPro = Child(c.HealthBarBas, "CoinsText", Vector3.zero, typeof(TextMeshPro)).GetComponent<TextMeshPro>();
        // The ground checker sits 0.2 m above the root.
        c._groundChecker = Child(e, "GroundChecker", new Vector3(0, 0.2f, 0)).transform;
        var sphere = Child(e, "Sphere", new Vector3(0, 1, 0), typeof(SphereCollider)).GetComponent<SphereCollider>();
        sphere.isTrigger = true; c.EnemySphereCollider = sphere;
        // One FX child holds five particle systems, handed out below by their index in the
        // GetComponents array.
        var fx = Child(e, "FX", Vector3.zero, typeof(ParticleSystem), typeof(ParticleSystem), typeof(ParticleSystem), typeof(ParticleSystem), typeof(ParticleSystem));
        var ps = fx.GetComponents<ParticleSystem>();
        (c.SmokeParticleSystem, c.SparkParticleSystem1, c.SparkParticleSystem2, c.CrownSpark1, c.CrownSpark2) = (ps[0], ps[1], ps[2], ps[3], ps[4]);
        c.CrownSpark3 = ps[4];
        // The body: the main hit box (tagged enemy) with the bullet, explosion and repair relays to the root.
        c.EnemyBody = Child(e, "Body", new Vector3(0, 1, 0), typeof(Rigidbody), typeof(BoxCollider), typeof(Renderer), typeof(EnemyPartDamage), typeof(EnemyCenterExplodionDamage), typeof(EnemyCenterRepair));
        c.EnemyBody.tag = "enemy";
        c.EnemyRigidBodyBody = c.EnemyBody.GetComponent<Rigidbody>(); c.EnemyColliderMainHitBox = c.EnemyBody.GetComponent<BoxCollider>();
        c.EnemyBody.GetComponent<EnemyPartDamage>().Enemy = e; c.EnemyBody.GetComponent<EnemyCenterExplodionDamage>().Enemy = e; c.EnemyBody.GetComponent<EnemyCenterRepair>().Enemy = e;
        // Only the body renderer takes the material tints; the mesh-renderer list is empty.
        c.EnemyRenderers = new[] { c.EnemyBody.GetComponent<Renderer>() }; c.EnemyRenderersOnlyMeshRenderers = new Renderer[0];
        (c.MaterialNormal, c.MaterialRed, c.MaterialYellow, c.MaterialGreen) = (Mat("normal"), Mat("red"), Mat("yellow"), Mat("green"));
        // AttackPoint is 1.2 m in front of the root and AttackPoint2 0.5 m in front; Model later
        // copies both into the event script.
        c.AttackPoint = Child(e, "AttackPoint", new Vector3(0, 0, 1.2f));
        c.AttackPoint2 = Child(e, "AttackPoint2", new Vector3(0, 0, 0.5f));
        c.Enemy2CoinSpawnPoint = Child(e, "CoinSpawnPoint", new Vector3(0, 1, -1));
        // The coin thief's mouth.
        var mouth = Child(e, "CoinCollector", new Vector3(0, 0, 1.2f), typeof(Rigidbody), typeof(BoxCollider), typeof(AudioSource), typeof(EnemyCoinCollection));
        // The mouth is a kinematic trigger 1.5 m wide at the same spot as AttackPoint, so coins
        // entering it raise trigger events without being pushed aside.
        mouth.GetComponent<Rigidbody>().isKinematic = true; mouth.GetComponent<BoxCollider>().isTrigger = true; mouth.GetComponent<BoxCollider>().size = Vector3.one * 1.5f;
        var mc = mouth.GetComponent<EnemyCoinCollection>(); mc.audioS = mouth.GetComponent<AudioSource>(); mc.EnemyCoinSound = Clip("coin"); mc.EnemyControl = e;
        mc.CoinForCowPrefab = Prefab("CoinForCow", typeof(AudioSource), typeof(CoinForCow));
        mc.CoinForCowPrefab.GetComponent<CoinForCow>().audioS = mc.CoinForCowPrefab.GetComponent<AudioSource>();
        c.CoinCollector = mouth;
        c.CoinForAcceptorPrefab = CoinForAcceptorPrefab();
        // Model comes after the attack points exist, since it copies them into the event script.
        c._Animation = Model(e, animationEvent, c.AttackPoint, c.AttackPoint2).GetComponent<Animation>();
        c.CoinPrefab = CoinPrefab(); c.HealthPrefab = HealthPrefab(); c.DamagePowerNumberPrefab = NumberPrefab();
        c.MiniMapDeathIconPrefab = Prefab("MiniMapDeathIcon"); c.ExclamationMarkPrefab = ExclamationPrefab(); c.CrownSoundPrefab = Prefab("CrownSound");
        return e;
    }

    /// <summary>A flying enemy prefab: FlyingEnemy on a rigidbody with its hit box (tagged enemy), engine, bars and the animated body whose head relays bullets.</summary>
    protected static GameObject FlyingEnemyPrefab(int type)
    {
        // The flyer has two audio sources: by index, the first goes to audioS and the second to
        // audioSEngine.
        var e = Prefab("Enemy" + type, typeof(Rigidbody), typeof(BoxCollider), typeof(AudioSource), typeof(AudioSource), typeof(FlyingEnemy));
        e.tag = "enemy";
        var f = e.GetComponent<FlyingEnemy>();
        f.EnemyType = type; f.EnemySpeed = 100; f.Ground = 1 << GroundLayer;
        f.rb = e.GetComponent<Rigidbody>(); f.rb.mass = 5;
        (f.audioS, f.audioSEngine) = (e.GetComponents<AudioSource>()[0], e.GetComponents<AudioSource>()[1]);
        (f.EnemyEngineStartSound, f.EnemyEngineStopSound, f.EnemyDieSound) = (Clip("engine start"), Clip("engine stop"), Clips("die"));
        Child(e, "MiniMapBas", Vector3.zero);
        f.Crown = Child(e, "Crown", new Vector3(0, 2, 0));
        f.HealthBarBas = Child(e, "HealthBarBas", new Vector3(0, 2.5f, 0));
        f.HealthBar = Child(f.HealthBarBas, "HealthBar", Vector3.zero, typeof(Renderer));
        f.HealthBarBG = Child(f.HealthBarBas, "HealthBarBG", Vector3.zero, typeof(Renderer));
        f.HealthTextMeshPro = Child(f.HealthBarBas, "HealthText", Vector3.zero, typeof(TextMeshPro)).GetComponent<TextMeshPro>();
        // The ground checker sits 0.5 m below the root, and the two wall checkers half a metre to
        // each side at its front.
        f._groundChecker = Child(e, "GroundChecker", new Vector3(0, -0.5f, 0)).transform;
        f._wallChecker1 = Child(e, "WallChecker1", new Vector3(-0.5f, 0, 0.5f)).transform;
        f._wallChecker2 = Child(e, "WallChecker2", new Vector3(0.5f, 0, 0.5f)).transform;
        f.EnemySphereCollider = Child(e, "Sphere", Vector3.zero, typeof(SphereCollider)).GetComponent<SphereCollider>();
        f.EnemySphereCollider.isTrigger = true;
        var ps = Child(e, "FX", Vector3.zero, typeof(ParticleSystem), typeof(ParticleSystem), typeof(ParticleSystem)).GetComponents<ParticleSystem>();
        (f.SmokeParticleSystem, f.SparkParticleSystem1, f.EngineParticleSystem) = (ps[0], ps[1], ps[2]);
        // Body is the animation parent and the only tinted renderer; the head under it relays
        // bullet damage to the root through EnemyPartDamage.
        f.EnemyAnimationParent = Child(e, "Body", Vector3.zero, typeof(Renderer));
        f.EnemyRenderers = new[] { f.EnemyAnimationParent.GetComponent<Renderer>() };
        (f.MaterialNormal, f.MaterialRed, f.MaterialYellow, f.MaterialGreen) = (Mat("normal"), Mat("red"), Mat("yellow"), Mat("green"));
        f.EnemyHead = Child(f.EnemyAnimationParent, "Head", new Vector3(0, 0, 0.5f), typeof(BoxCollider), typeof(EnemyPartDamage));
        f.EnemyHead.GetComponent<EnemyPartDamage>().Enemy = e;
        // The head is passed as both attack points, so every AttackPoint field on the Enemy5 event
        // script points at the head.
        f._Animation = Model(f.EnemyAnimationParent, typeof(Enemy5AnimationEvent), f.EnemyHead, f.EnemyHead).GetComponent<Animation>();
        f.CoinPrefab = CoinPrefab(); f.HealthPrefab = HealthPrefab(); f.DamagePowerNumberPrefab = NumberPrefab();
        f.MiniMapDeathIconPrefab = Prefab("MiniMapDeathIcon"); f.ExclamationMarkPrefab = ExclamationPrefab(); f.CrownSoundPrefab = Prefab("CrownSound");
        return e;
    }

    /// <summary>The animated model: its Animation, a sound source and the script its clips' events call, wired to the attack points.</summary>
    protected static GameObject Model(GameObject enemy, Type animationEvent, GameObject attackPoint, GameObject attackPoint2)
    {
        // The event script is added by its Type, so any of the EnemyNAnimationEvent classes can be
        // used here.
        var model = Child(enemy, "Model", Vector3.zero, typeof(Animation), typeof(AudioSource), animationEvent);
        var ev = model.GetComponent(animationEvent);
        // Each public field takes the first rule that matches: an AudioSource gets the model's
        // source, an AudioClip a clip named after the field, a clip array one such clip, and a
        // ParticleSystem a new component on the model. A field named AttackPoint2 gets the second
        // point, any other AttackPoint name the first, and any other GameObject a new child named
        // after the field.
        foreach (var f in animationEvent.GetFields())
        {
            object v = f.FieldType == typeof(AudioSource) ? model.GetComponent<AudioSource>() : f.FieldType == typeof(AudioClip) ? Clip(f.Name)
                : f.FieldType == typeof(AudioClip[]) ? Clips(f.Name) : f.FieldType == typeof(ParticleSystem) ? model.AddComponent<ParticleSystem>()
                : f.Name == "AttackPoint2" ? attackPoint2 : f.Name.StartsWith("AttackPoint") ? attackPoint
                : f.FieldType == typeof(GameObject) ? Child(model, f.Name, Vector3.zero) : null;
            // Fields no rule covers keep their default. So do attack point fields when null is
            // passed for them, as in the Enemy4 and Enemy2 checks.
            if (v != null) f.SetValue(ev, v);
        }
        return model;
    }

    /// <summary>
    /// Clones at the given position with no rotation and returns the clone's EnemyControl, which is
    /// null for a prefab without one.
    /// </summary>
    protected static EnemyControl Spawn(GameObject prefab, Vector3 at) => UnityEngine.Object.Instantiate(prefab, at, Quaternion.identity).GetComponent<EnemyControl>();
}

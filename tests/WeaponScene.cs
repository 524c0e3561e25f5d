using System;
using System.Linq;
using System.Reflection;
using ThreeEyedGames;
using ThreeEyedGames.DecaliciousExample;
using UnityEngine;

/// <summary>The arena's weapon side as the scene holds it: the player with camera and Shooting, the game's projectile,
/// explosion, barrel and pickup prefabs, enemies made of the real parts. Unset inspector references get placeholder art.</summary>
public abstract class WeaponScene : TestScene
{
    protected GameObject Player, Cam;

    protected WeaponScene()
    {
        global.Menu = false; global.Health = 10; global.GeneralVolume = 13;
        global.KeyAction = "e"; global.KeyAttack1 = "mouse 0"; global.KeyAttack2 = "mouse 1";
        // Weapon i gets key i % 10: KeyWeapon1..9 are "1".."9", and KeyWeapon10 is "0".
        for (int i = 1; i <= 10; i++) typeof(global).GetField("KeyWeapon" + i).SetValue(null, (i % 10).ToString());
    }

    /// <summary>A scene object (active) at a position.</summary>
    protected static GameObject Obj(string name, Vector3 pos, Transform parent = null, string tag = "Untagged", int layer = 0)
    {
        var go = new GameObject(name) { tag = tag, layer = layer };
        if (parent != null) go.transform.SetParent(parent, false);
        go.transform.position = pos;
        return go;
    }

    static void Box(GameObject go, Vector3 size) => go.AddComponent<BoxCollider>().size = size;

    /// <summary>Adds a game component with the given inspector values ("field", value, ...; null leaves a field empty) before it wakes; every other unset
    /// reference gets a placeholder: own rb/audioS, a child object (or a prefab when the name says Prefab) with the component.</summary>
    protected static T Add<T>(GameObject go, params object[] set) where T : Component
    {
        // The object stays inactive while values and placeholders are set, so the component wakes
        // with them in place; its earlier active state is then restored.
        bool was = go.activeSelf; go.SetActive(false);
        var c = go.AddComponent<T>();
        // Arguments are read as pairs: set[i] names a field and set[i + 1] is its value.
        for (int i = 0; i < set.Length; i += 2) Field(typeof(T), (string)set[i]).SetValue(c, set[i + 1]);
        // Given names are passed on so Fill skips them; a null given on purpose stays empty.
        Fill(c, Enumerable.Range(0, set.Length / 2).Select(i => (string)set[2 * i]).ToList());
        go.SetActive(was);
        return c;
    }

    static FieldInfo Field(Type t, string name) => t.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

    static void Fill(Component c, System.Collections.Generic.List<string> given)
    {
        foreach (var f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
        {
            // Only fields that Unity serializes (public, or [SerializeField]) are filled, and
            // never a given one; && binds tighter than ||.
            if (!f.IsPublic && !f.IsDefined(typeof(SerializeField)) || given.Contains(f.Name)) continue;
            var t = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
            // Only references to Unity objects, or arrays of them, get placeholders; numbers and
            // strings keep their defaults.
            if (!typeof(UnityEngine.Object).IsAssignableFrom(t)) continue;
            var v = f.GetValue(c);
            // A non-empty array or a live object is kept, and Unity's bool test counts a destroyed
            // object as empty.
            if (v is Array a ? a.Length > 0 : v is UnityEngine.Object o && o) continue;
            var p = Placeholder(c, t, f.Name);
            // An array field gets a one-element array holding the placeholder.
            if (f.FieldType.IsArray) { var arr = Array.CreateInstance(t, 1); arr.SetValue(p, 0); p = arr; }
            f.SetValue(c, p);
        }
    }

    static object Placeholder(Component owner, Type t, string name)
    {
        // Clips and materials are not components, so they are made directly, named after the
        // field.
        if (t == typeof(AudioClip)) return new AudioClip { name = name };
        if (t == typeof(Material)) return new Material(null) { name = name };
        // rb and audioS reuse the owner's own component when it has one; otherwise a child object
        // is made as for any other field.
        if ((name == "rb" || name == "audioS") && owner.GetComponent(t) is Component own) return own;
        // A Prefab-named field gets an object under the inactive holder, so it never runs by
        // itself; any other field gets a child at the owner's position.
        var go = name.Contains("Prefab") ? Prefab(name) : Obj(name, owner.transform.position, owner.transform);
        if (t == typeof(GameObject)) return go;
        if (t == typeof(Transform)) return go.transform;
        // Collider is abstract, so a BoxCollider stands for it.
        var c = go.AddComponent(t == typeof(Collider) ? typeof(BoxCollider) : t);
        if (c is Rigidbody rb) rb.isKinematic = true;        // ragdoll bodies rest until death
        if (c is Collider col) col.enabled = false;           // ragdoll colliders too
        // This gives Play a clip; the tests then see "Default" in Played.
        if (c is Animation anim) anim.clip = new AnimationClip { name = "Default" };
        return c;
    }

    // ---- prefabs ----

    /// <summary>The explosion: a trigger volume (layer Ignore Raycast) with the game's GrenadeDetonation and Explosion (20 to all
    /// within 3 m), gone after a second.</summary>
    protected static Transform ExplosionPrefab()
    {
        var go = Prefab("Explosion", typeof(GrenadeDetonation));
        // The damage radius of 3 m matches the trigger sphere below.
        Add<Explosion>(go, "radius", 3f, "damage", 20);
        go.layer = 2;                                          // Ignore Raycast, as trigger volumes are
        var c = go.AddComponent<SphereCollider>(); c.radius = 3f; c.isTrigger = true;
        Add<DeferredDestroy>(go, "timer", 1f);
        return go.transform;
    }

    /// <summary>The plasma burst: ExplosionPlasma (5 damage to bodies within radius), gone after a second.</summary>
    protected static Transform PlasmaBurstPrefab()
    {
        var go = Prefab("PlasmaExplosion", typeof(AudioSource));
        Add<ExplosionPlasma>(go, "radius", 4f, "power", 500f);
        Add<DeferredDestroy>(go, "timer", 1f);
        return go.transform;
    }

    static GameObject Projectile(string name, float mass)
    {
        var go = Prefab(name, typeof(AudioSource), typeof(Rigidbody));
        go.GetComponent<Rigidbody>().mass = mass;
        go.AddComponent<SphereCollider>().radius = 0.2f;
        return go;
    }

    protected static GrenadeFly GrenadePrefab(bool sticky)
    {
        var go = Projectile(sticky ? "Grenade2" : "Grenade", 1f);
        go.tag = "dynamic_metal";
        // The trigger is on layer 2, which ShotLayerMask leaves out, and it starts disabled.
        var trigger = Obj("GrenadeSphereTrigger", Vector3.zero, go.transform, "Untagged", 2).AddComponent<SphereCollider>();
        trigger.radius = 2f; trigger.isTrigger = true; trigger.enabled = false;
        Add<GrenadeFlyTrigger>(trigger.gameObject, "MainObject", go);
        return Add<GrenadeFly>(go, "Sticky", sticky, "ExplosionPrefab", ExplosionPrefab(), "GrenadeSphereTrigger", trigger, "GrenadeSphereCollider", go.GetComponent<SphereCollider>());
    }

    // ---- the player ----

    /// <summary>The player at the origin looking +Z: kinematic body, distance point, barrel point and camera.</summary>
    protected void MakePlayer()
    {
        Player = Obj("Player", Vector3.zero, null, "Player");
        // Kinematic and without gravity, so the player stays exactly where a test puts it.
        var rb = Player.AddComponent<Rigidbody>(); rb.isKinematic = true; rb.useGravity = false;
        Obj("PlayerDistancePoint", Vector3.zero, Player.transform);
        // The carried-box test measures the box's position against this point.
        Obj("PlayerBarrelPoint", new Vector3(0.5f, -0.3f, 1.5f), Player.transform);
        Cam = Obj("MainCamera", Vector3.zero, Player.transform);
        Cam.AddComponent<Camera>();
    }

    /// <summary>The player with the real Shooting on its camera, wired to the game's projectile and impact-effect prefabs.</summary>
    protected Shooting Rig()
    {
        MakePlayer();
        var weapons = Obj("Weapons", Vector3.zero, Cam.transform);
        foreach (var w in new[] { "1L", "1R", "2", "3", "4L", "4R" })
        {
            Obj("AimingBasisWeapon" + w, Vector3.zero, weapons.transform);
            // The sights tests read these local offsets: z 0.1 aimed, x 0.2 at rest.
            Obj("Weapon" + w + "AimOn", new Vector3(0, 0, 0.1f), weapons.transform);
            Obj("Weapon" + w + "AimOff", new Vector3(0.2f, -0.2f, 0), weapons.transform);
        }
        weapons.AddComponent<AudioSource>();
        var hole = Prefab("Hole", typeof(Decal));
        // The same flash prefab serves both HoleSpeedFlash and HoleFlash.
        var flash = Prefab("HoleSpeedFlash"); Add<BulletHoleFlashLife>(flash);
        var sound = Prefab("BulletHoleConcreteSound"); Add<BulletHoleSound>(sound);
        var metal = Prefab("BulletHoleMetalSound"); Add<BulletHoleSound>(metal);
        var plasma = Projectile("PlasmaSphere", 50f);
        plasma.GetComponent<Rigidbody>().useGravity = false;
        Add<LaserBulletFly>(plasma, "PlasmaExplosionParticleSystemPrefab", PlasmaBurstPrefab());
        var rocket = Projectile("Rocket", 1f);
        Add<RocketFly>(rocket, "ExplosionPrefab", ExplosionPrefab());
        var destructor = Projectile("DestructorBullet", 1f);
        Add<DestructorFly>(destructor, "ExplosionPrefab", ExplosionPrefab());
        // ~(1 << 2) hits every layer but 2 (Ignore Raycast), so trigger volumes never stop a shot;
        // 1 << 11 picks only layer 11, the one MakeBarrel uses.
        object[] set = { "camera", Cam.GetComponent<Camera>(), "ShotLayerMask", (LayerMask)~(1 << 2), "BarrelLayerMask", (LayerMask)(1 << 11),
            "Hole", hole, "HoleSpeedFlash", flash, "HoleFlash", flash, "BulletHoleConcreteSound", sound, "BulletHoleMetalSound", metal,
            "GrenadePrefab", GrenadePrefab(false).transform, "Grenade2Prefab", GrenadePrefab(true).transform,
            "PlasmaSpherePrefab", plasma.transform, "PlasmaSphere2Prefab", plasma.transform, "RocketPrefab", rocket, "DestructorBulletPrefab", destructor.transform };
        foreach (var shell in new[] { "ShellWeapon1Prefab", "ShellWeapon2Prefab", "ShellWeapon3Prefab", "ShellWeapon6Prefab", "ShellWeapon9Prefab" })
            set = set.Concat(new object[] { shell, Prefab(shell, typeof(Rigidbody)) }).ToArray();
        // The weapons object already carries an AudioSource, so Shooting's audioS resolves to it.
        return Add<Shooting>(weapons, set);
    }

    /// <summary>A standing enemy (the real Enemy1213Control) with one hit part: a kinematic body tagged enemy carrying EnemyPartDamage
    /// and EnemyCenterExplodionDamage.</summary>
    protected static Enemy1213Control MakeEnemy(Vector3 pos, int health = 100)
    {
        var root = Obj("Enemy12", pos);
        // Health and MaxHealth start equal, so the enemy starts at full health.
        var e = Add<Enemy1213Control>(root, "Health", health, "MaxHealth", health, "life", true);
        var part = Obj("EnemyBodyPart", pos, root.transform, "enemy");
        Box(part, new Vector3(1, 2, 1));
        // Kinematic, so the part neither falls nor is pushed out of the line of fire.
        part.AddComponent<Rigidbody>().isKinematic = true;
        Add<EnemyPartDamage>(part, "Enemy", root);
        Add<EnemyCenterExplodionDamage>(part, "Enemy", root);
        return e;
    }

    /// <summary>A barrel-type prop (Barrel, Box, PuzzleBox…) on layer 11, tagged barrel, with its outline and the cow-coin child.</summary>
    protected static Barrel MakeBarrel(Vector3 pos, string type = "Barrel", int health = 3, bool prefab = false)
    {
        var go = prefab ? Prefab(type) : Obj(type, pos);
        // Layer 11 is what BarrelLayerMask selects in Rig.
        go.tag = "barrel"; go.layer = 11;
        Box(go, Vector3.one);
        go.AddComponent<Rigidbody>().mass = 3f;
        go.AddComponent<AudioSource>();
        var outline = Obj("Outline", pos, go.transform); outline.AddComponent<Renderer>();
        Add<BarrelSetCoinTagForCow>(Obj("CoinTagForCow", pos, go.transform));
        // Each barrel gets its own debris prefab.
        var debris = Prefab("BarrelDebris");
        Add<BarrelDebris>(debris);
        return Add<Barrel>(go, "Type", type, "Health", health, "Outline", outline, "ExplosionPrefab", ExplosionPrefab(), "BarrelDebrisPrefab", debris);
    }

    /// <summary>A weapon pickup (the real Weapon) for weapon x, with a Rigidbody as the dispensers push it.</summary>
    protected static GameObject WeaponPickup(int x, bool prefab = true, Vector3 pos = default)
    {
        var go = prefab ? Prefab("Weapon" + x) : Obj("Weapon" + x, pos);
        // No gravity, so the pickup stays at the height where it was made or dropped.
        go.AddComponent<Rigidbody>().useGravity = false;
        Add<Weapon>(go, "WeaponSelectX", x);
        return go;
    }

    /// <summary>
    /// Only active objects count, so prefabs under the inactive holder never do.
    /// </summary>
    protected static int Count(string name) => Engine.Objects.Count(g => g.name == name && g.activeInHierarchy);
    /// <summary>
    /// Fails on any log line that mentions Exception or starts with Error.
    /// </summary>
    protected static void NoExceptions() => Xunit.Assert.DoesNotContain(Engine.Log, l => l.Contains("Exception") || l.StartsWith("Error"));
}

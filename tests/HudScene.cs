/*
 * Builds the scenes the HUD and level tests run on, out of GameObjects named as the game's
 * components look them up. LoadEnglish fills the static LANG strings. Ui and Anim make canvas
 * children and animation holders. Wire fills each unset serialized field with the scene object of
 * that name or a prefab from MakePrefab. Arena, Tutorial and Hud lay objects out with Player and
 * Points and wire each component once its object exists. Wire resolves GameObject fields through
 * GameObject.Find, so an object made after a Wire call is not seen by it, and that field gets a
 * prefab instead.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>Builds the HUD canvas, the arena and the tutorial level as their scenes join the game's components.</summary>
public abstract class HudScene : TestScene
{
    /// <summary>Menu.load_language for English: line n of Data/Languages/English.lang becomes LANG.STRn.</summary>
    protected static void LoadEnglish()
    {
        var lines = File.ReadAllLines(Application.dataPath + "/Languages/English.lang");
        // Line n goes to the static field STRn, so English.lang needs at least 220 lines or
        // lines[n - 1] throws. A missing STRn field makes GetField return null, and SetValue then
        // throws. Example: the file's first line becomes LANG.STR1.
        for (int n = 1; n <= 220; n++) typeof(LANG).GetField("STR" + n).SetValue(null, lines[n - 1]);
    }

    /// <summary>Names with '#' stand for #=1..10.</summary>
    protected static string[] Names(string spec) =>
        spec.Split(' ', StringSplitOptions.RemoveEmptyEntries).SelectMany(s => s.Contains('#') ? Enumerable.Range(1, 10).Select(i => s.Replace("#", i.ToString())) : new[] { s }).ToArray();

    protected static GameObject Ui(string name, Type component, Transform parent = null)
    {
        var go = component == null ? Make(name, typeof(RectTransform)) : Make(name, typeof(RectTransform), component);
        if (parent != null) go.transform.SetParent(parent, false);
        return go;
    }

    protected static Animation Anim(GameObject go, string clip)
    {
        var a = go.GetComponent<Animation>() ?? go.AddComponent<Animation>();
        // The clip is replaced on every call, even on a reused Animation, by a one-second clip
        // named after the argument. Callers such as Arena change its length afterwards.
        a.clip = new AnimationClip { name = clip, length = 1f };
        return a;
    }

    /// <summary>Fills the null inspector fields a script uses without looking them up: prefabs (inactive placeholders; ground enemies
    /// carry the game's EnemyControl, the flyer Enemy16 its FlyingEnemy, kept dormant), audio, animation, texts, art; other GameObjects are the scene's object of that name.</summary>
    protected static T Wire<T>(T c) where T : Component
    {
        // Walks from the runtime type up through its base classes and stops before MonoBehaviour.
        // DeclaredOnly makes each field appear once, at its declaring class. The loop ends only on
        // reaching MonoBehaviour, so c must derive from it.
        for (var t = c.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                // Skips fields Unity would not serialize, names starting with Temp, and fields
                // already holding an object. The pattern uses Unity's bool conversion, so a
                // destroyed object reads as empty and is refilled.
                if (!(f.IsPublic || f.IsDefined(typeof(SerializeField))) || f.Name.StartsWith("Temp") || f.GetValue(c) is UnityEngine.Object o && o) continue;
                var ft = f.FieldType; object v = null;
                // A name ending in Prefab, or FinalBoss, always gets a new prefab with Prefab cut
                // from its name: Enemy16Prefab yields an Enemy16 prefab. Any other GameObject
                // field takes the scene object of that name and falls back to a prefab when none
                // exists.
                if (ft == typeof(GameObject))
                    v = f.Name.EndsWith("Prefab") || f.Name == "FinalBoss" ? MakePrefab(f.Name.Replace("Prefab", "")) : GameObject.Find(f.Name) ?? MakePrefab(f.Name);
                else if (ft == typeof(AudioSource)) v = c.GetComponent<AudioSource>() ?? c.gameObject.AddComponent<AudioSource>();
                else if (ft == typeof(Animation)) v = c.GetComponent<Animation>() ?? Anim(c.gameObject, c.name + "Anim");
                else if (ft == typeof(AudioClip)) v = new AudioClip { name = f.Name };
                else if (ft == typeof(Sprite)) v = new Sprite { name = f.Name };
                else if (ft == typeof(Material)) v = new Material(null) { name = f.Name };
                else if (ft == typeof(TextMeshPro)) v = Make(f.Name, typeof(TextMeshPro)).GetComponent<TextMeshPro>();
                else if (ft == typeof(Transform)) v = Make(f.Name).transform;
                // Only the listed field types get a value; a field of any other type, such as a UI
                // Text, stays null for the test to set.
                if (v != null) f.SetValue(c, v);
            }
        return c;
    }

    static readonly int[] groundEnemies = { 0, 1, 2, 3, 4, 6, 7, 10, 11 };
    static GameObject MakePrefab(string name)
    {
        // The name must be Enemy followed by an integer that is listed or equals 16. Enemy7
        // qualifies; Enemy5 or EnemyBoss fall through to a plain prefab.
        if (name.StartsWith("Enemy") && int.TryParse(name.Substring(5), out int n) && (groundEnemies.Contains(n) || n == 16))
        {
            var e = Prefab(name, groundEnemies.Contains(n) ? typeof(EnemyControl) : typeof(FlyingEnemy));
            // Disables the first MonoBehaviour found, the enemy script just added, so the
            // template's behaviour does not run.
            e.GetComponent<MonoBehaviour>().enabled = false;
            return e;
        }
        // Popup prefabs such as Ammo3PlusImage get two children in a fixed order: Icon at index 0
        // and Count at index 1. HudTests reads the +10 text from GetChild(1).
        if (name.EndsWith("PlusImage") || name.EndsWith("KillImage"))
        {
            var p = Prefab(name, typeof(RectTransform), typeof(Image));
            Ui("Icon", typeof(Image), p.transform); Ui("Count", typeof(Text), p.transform);
            return p;
        }
        // Weapon prefabs get a Rigidbody unless the name ends in S: Weapon2 gets one, Weapon2S
        // does not. Every other name gets no components.
        return Prefab(name, name.StartsWith("Weapon") && !name.EndsWith("S") ? new[] { typeof(Rigidbody) } : Type.EmptyTypes);
    }

    protected static int Clones(string name) => Engine.Objects.Count(g => g.name == name + "(Clone)");

    /// <summary>Scene objects at x = 3 * (their place in the list), 0, 20.</summary>
    protected static void Points(string spec, string tag = "Untagged", Type component = null)
    {
        var names = Names(spec);
        for (int i = 0; i < names.Length; i++)
        {
            var go = component == null ? Make(names[i]) : Make(names[i], component);
            // Each object is placed by its index in the expanded list, so the third name lands at
            // (6, 0, 20).
            go.tag = tag; go.transform.position = new Vector3(3 * i, 0, 20);
            // Wire runs as each object is made, so it finds only objects created earlier in the
            // scene. The cast requires component to be a MonoBehaviour type.
            if (component != null) Wire((MonoBehaviour)go.GetComponent(component));
        }
    }

    /// <summary>The player's body as the triggers and distance checks see it.</summary>
    protected static GameObject Player(Vector3 at)
    {
        var p = Make("Player", typeof(Rigidbody), typeof(CapsuleCollider));
        p.tag = "Player"; p.transform.position = at;
        var rb = p.GetComponent<Rigidbody>(); rb.isKinematic = true; rb.useGravity = false;
        Make("PlayerDistancePoint").transform.SetParent(p.transform, false);
        return p;
    }

    /// <summary>The arena: Door1, the teleports, gates, ammo dispensers, loot manager and doors the wave director drives, and "Timeline3".</summary>
    protected static Timeline Arena()
    {
        Player(new Vector3(0, 1, -20));
        Points("GobletSpherePoint GobletCreatePoint FlyEnemyDispenser EnemySpawnerPoint1 EnemySpawnerPoint2 EnemySpawnerPoint3 EnemySpawnerPoint4 " +
            "EnemySpawnerPoint5MotherShip WeaponSpawnPoint FinalBossCreatePoint1 FinalBossCreatePoint2 FinalBossCreatePoint3 ArrowPoint1 ArrowPoint2 " +
            "LootCreatingPoint# LootCreatingPoint20 LootCreatingPoint21 LootCreatingPoint22 CreatePoint");
        Points("Teleport1 Teleport2", "teleport_point", typeof(Teleport));
        Points("Door45 Door46 Door47 Door48 Door49", "Untagged", typeof(DoorOpenAnimOnTimeline));
        Points("EnemyGateway1 EnemyGateway2 EnemyGateway3", "Untagged", typeof(EnemyGateway1));
        Points("AmmoDispenser1 AmmoDispenser2 AmmoDispenser3", "Untagged", typeof(AmmoDispenser));
        Points("LootDropManager", "Untagged", typeof(LootDropManager));
        // Door1 sits at (0, 1, -10) with a 4 × 4 × 1 trigger spanning z from -10.5 to -9.5. That
        // puts it between the player's start at z = -20 and the points at z = 20.
        var door = Make("Door1", typeof(BoxCollider), typeof(Door1));
        door.transform.position = new Vector3(0, 1, -10);
        door.GetComponent<BoxCollider>().isTrigger = true; door.GetComponent<BoxCollider>().size = new Vector3(4, 4, 1);
        Wire(door.GetComponent<Door1>());
        var timeline = Make("Timeline3");
        // The Animation and its 400-second clip exist before Wire runs, so Wire keeps them instead
        // of making a one-second clip. The Timeline is wired last, when every arena object already
        // exists.
        Anim(timeline, "Arena3TimelineAnimation").clip.length = 400f;
        return Wire(timeline.AddComponent<Timeline>());
    }

    /// <summary>The tutorial level "Scene1": teleports, bonus points, barrel points, the AmmoCreator and its director.</summary>
    protected static TimelineScene1 Tutorial()
    {
        Player(new Vector3(0, 1, 0));
        Points("BarrelDispenserCreatingPoint1 BarrelDispenserCreatingPoint2 WeaponSpawnPoint CreatePoint");
        Points("Teleport1 Teleport2", "teleport_point", typeof(Teleport));
        Points("BonusPoint1 BonusPoint2", "BonusCreatePoint");
        Points("AmmoCreator", "Untagged", typeof(AmmoCreator));
        return Wire(Make("TimelineScene1", typeof(TimelineScene1)).GetComponent<TimelineScene1>());
    }

    /// <summary>The HUD canvas GameInterface finds, the game's CoinDispenser it pays combos through, and the HUD itself.</summary>
    protected static GameInterface Hud()
    {
        var canvas = Make("Canvas", typeof(RectTransform)).transform;
        foreach (var n in Names("AimHit AimRed Aim0 Aim# Aim1Z Aim2Z Aim3Z Aim4Z Aim6Z AimFill AmmoInfinityImage AmmoPanel Ammo#Image Ammo1InfinityImage " +
            "Weapon#Image Weapon1DualImage Weapon4DualImage Weapon#Panel Weapon#PanelSelected WeaponsRoundImage AmmoMessagePanelImage SpeechPanel " +
            "CoinsPanel CoinsImage SlowMoPanel SlowMoImage SlowMoAlarmImage SlowMoImageFill SlowMoKeyPanel SlowMoKeyPanel2 EnergyPanel EnergyImage " +
            "EnergyAlarmImage EnergyImageFill EnergyKeyPanel EnergyKeyPanel2 ComboFillImage ComboFillBGImage ComboBGImage HeartHead HeartHeadEyes " +
            "Heart0 Heart# GrayHeartHead GrayHeart# GameSavedImage GameSavedImage2")) Ui(n, typeof(Image), canvas);
        foreach (var n in Names("FoundSecretPlaceText YouBrokeText DropWeaponText DropAmmoText Speech# Speech11 Speech12 Speech13 Speech14 Speech15 " +
            "Speech16 TakeBarrelText GameOverText1 GameOverText2 GameOverText3 GameOverText4 WaveNumberText Wave31SecondText CheckpointText " +
            "MessageExitArenaText BossFightText VictoryText AchTimerText FPSText CoinsText CoinsMaxText SlowMoText SlowMoMaxText SlowMoKeyText " +
            "EnergyText EnergyMaxText EnergyKeyText ComboText ComboTextMessage AmmoText Weapon#NumerText Ammo#Text Weapon#NameText Weapon1NameText2 " +
            "Weapon4NameText2 LowAmmoText NoAmmoText SlowMoErrorText SlowMoInstructionText HeartsInstructionText EnergyErrorText " +
            "EnergyInstructionText CoinErrorText WeaponNameAndAmmoText")) Ui(n, typeof(Text), canvas);
        // Names that already exist as texts, such as SlowMoErrorText, get an Animation on that
        // object. ComboTextMessageAnimation does not exist yet and becomes a bare rect. Each clip
        // is named after its object.
        foreach (var n in Names("ComboTextMessageAnimation SlowMoErrorText EnergyErrorText CoinErrorText"))
            Anim(GameObject.Find(n) ?? Ui(n, null, canvas), n);
        // The CoinDispenser is made before GameInterface, so Wire's lookup by name hands it to the
        // HUD.
        Wire(Make("CoinDispenser", typeof(CoinDispenser)).GetComponent<CoinDispenser>());
        global.Menu = false;
        global.KeySlowMo = "left shift"; global.KeyDash = "space"; global.KeyAttack1 = "mouse 0"; global.KeyAction = "e";
        return Wire(Make("GameInterface", typeof(GameInterface)).GetComponent<GameInterface>());
    }
}

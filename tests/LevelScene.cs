using System;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using Xunit;

/// <summary>Level objects as the arena scene holds them: the player body, triggers, points, the timeline, the coin acceptor's path.</summary>
public abstract class LevelScene : TestScene
{
    /// <summary>The player's body: "Player", tagged Player, a rigidbody (no gravity unless asked) and a capsule.</summary>
    protected static GameObject Body(Vector3 at, bool gravity = false, string name = "Player", string tag = "Player")
    {
        // With gravity off by default, the body stays where a test puts it until moved.
        var go = Make(name, typeof(Rigidbody), typeof(CapsuleCollider));
        go.tag = tag; go.transform.position = at; go.GetComponent<Rigidbody>().useGravity = gravity;
        return go;
    }

    /// <summary>An object with the given components, placed at a point.</summary>
    protected static GameObject At(string name, Vector3 at, params Type[] components)
    {
        var go = Make(name, components); go.transform.position = at; return go;
    }

    protected static BoxCollider Box(GameObject go, Vector3 size, bool trigger)
    {
        var c = go.AddComponent<BoxCollider>(); c.size = size; c.isTrigger = trigger; return c;
    }

    protected static AudioClip Clip(string name, float length = 1f) => new AudioClip { name = name, length = length };
    protected static AudioClip[] Clips(string name, int n) => Enumerable.Range(1, n).Select(i => Clip(name + i)).ToArray();
    /// <summary>
    /// Instantiate names a copy "&lt;prefab&gt;(Clone)". Clones counts by that name, and Clone uses
    /// Single, so it throws unless exactly one exists.
    /// </summary>
    protected static int Clones(GameObject prefab) => Engine.Objects.Count(g => g.name == prefab.name + "(Clone)");
    protected static GameObject Clone(GameObject prefab) => Engine.Objects.Single(g => g.name == prefab.name + "(Clone)");
    protected static void NoExceptions() => Assert.DoesNotContain(Engine.Log, l => l.Contains("Exception"));

    /// <summary>"Timeline3": the arena's real Timeline with its animation, sound, wave texts and one teleport point.</summary>
    protected static Timeline Timeline3()
    {
        // The timeline's texts are separate TextMeshPro objects. One object tagged teleport_point
        // is made alongside.
        var go = Make("Timeline3", typeof(Animation), typeof(AudioSource), typeof(Timeline));
        var t = go.GetComponent<Timeline>();
        t._Animation = go.GetComponent<Animation>(); t.audioS = go.GetComponent<AudioSource>();
        t.WavesText = Make("WavesText", typeof(TextMeshPro)).GetComponent<TextMeshPro>();
        t.EnemyCountText = Make("EnemyCountText", typeof(TextMeshPro)).GetComponent<TextMeshPro>();
        t.AmmoText = Make("AmmoText", typeof(TextMeshPro)).GetComponent<TextMeshPro>();
        Make("TeleportPoint1").tag = "teleport_point";
        return t;
    }

    /// <summary>A real Barrel prefab ("barrel", Type "Barrel") with its outline, cow-coin tag child, body, sound and explosion; needs "Player".</summary>
    protected static GameObject BarrelPrefab()
    {
        // The camera is made only if absent, so building several barrels never duplicates it.
        if (!GameObject.Find("MainCamera")) Make("MainCamera");
        var go = Prefab("Barrel", typeof(Rigidbody), typeof(CapsuleCollider), typeof(AudioSource), typeof(Renderer), typeof(Barrel));
        go.tag = "barrel";
        var b = go.GetComponent<Barrel>();
        // Type "Barrel" and Health 3 are set on the prefab, so every instance copies them.
        b.Type = "Barrel"; b.Health = 3; b.audioS = go.GetComponent<AudioSource>(); b.BarrelRenderer = go.GetComponent<Renderer>();
        b.Outline = new GameObject("Outline", typeof(Renderer));
        b.Outline.transform.SetParent(go.transform, false);
        new GameObject("CoinTagForCow").transform.SetParent(go.transform, false);
        b.ExplosionPrefab = Prefab("Explosion").transform;
        b.BarrelDebrisPrefab = Prefab("BarrelDebris");
        return go;
    }

    /// <summary>The coin acceptor's three points and coins flying in (real CoinForAcceptor): each one that arrives counts as collected.</summary>
    protected static void DeliverCoins(int n)
    {
        // The acceptor and its points are built once per scene. Later calls only add coins.
        if (!GameObject.Find("CoinAcceptorPoint1"))
        {
            Make("CoinAcceptor");
            // Points stand at y 1.5, 1.0 and 0.5 under each other. Coins start above them at y 3.
            for (int i = 1; i <= 3; i++) At("CoinAcceptorPoint" + i, new Vector3(50, 2 - i * 0.5f, 50));
        }
        var coin = Prefab("CoinForAcceptor", typeof(AudioSource), typeof(CoinForAcceptor));
        coin.GetComponent<CoinForAcceptor>().audioS = coin.GetComponent<AudioSource>();
        for (int i = 0; i < n; i++) UnityEngine.Object.Instantiate(coin, new Vector3(50, 3, 50), Quaternion.identity);
        // One second of frames lets every coin just spawned reach the acceptor and be counted.
        Engine.RunSeconds(1f);
    }
}

using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>A fresh scene for each test: the engine stand-in, `global` and `LANG` back to their start, a new save folder.</summary>
public abstract class TestScene : IDisposable
{
    /// <summary>
    /// A new GUID per test instance, so no two tests ever share a save folder.
    /// </summary>
    protected readonly string Dir = Path.Combine(Path.GetTempPath(), "arena-test-" + Guid.NewGuid().ToString("N"));

    protected TestScene()
    {
        Directory.CreateDirectory(Dir);
        ResetStatics();
    }

    /// <summary>The start values of every static field of `global`, `LANG` and the stand-ins (a type initializer runs only once).</summary>
    static readonly (FieldInfo, object)[] start = new[] { typeof(global), typeof(LANG) }.Concat(typeof(GameObject).Assembly.GetTypes())
        .Where(t => !t.ContainsGenericParameters)
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(f => !f.IsLiteral && !f.IsInitOnly))
        .Select(f => (f, f.GetValue(null) is Array a ? a.Clone() : f.GetValue(null))).ToArray();

    /// <summary>As when the program starts again: an empty engine, every static at its start value, the saves in Dir.</summary>
    protected void ResetStatics()
    {
        Engine.Reset();
        // Arrays are cloned at capture and again at restore, so a test that writes into an element
        // never alters the kept start value.
        foreach (var (f, v) in start) f.SetValue(null, v is Array a ? a.Clone() : v);
        Application.OpenedURLs.Clear();
        // This comes after the restore loop so that the loop cannot put back an older path.
        Application.persistentDataPath = Dir;
        // A fixed seed makes random choices repeat from run to run.
        UnityEngine.Random.InitState(1);
    }

    /// <summary>A new active object with the given components, as a scene holds it.</summary>
    protected static GameObject Make(string name, params Type[] components) => new GameObject(name, components);

    /// <summary>A prefab: kept under an inactive holder so that it never runs; Instantiate copies it.</summary>
    protected static GameObject Prefab(string name, params Type[] components)
    {
        // Unity's bool test is also false for a destroyed holder, so a new holder is made in that
        // case.
        if (!prefabs) { prefabs = new GameObject("Prefabs"); prefabs.SetActive(false); }
        var go = new GameObject(name);
        go.transform.SetParent(prefabs.transform, false);
        foreach (var c in components) go.AddComponent(c);
        return go;
    }
    /// <summary>
    /// This is not among the fields kept in `start`, so it outlives ResetStatics; the check above
    /// covers that.
    /// </summary>
    static GameObject prefabs;

    /// <summary>Presses a key for one frame.</summary>
    protected static void Press(string key)
    {
        Input.SetKey(key, true);
        // The key is down for exactly one frame, so code that polls for a key-down sees one press.
        Engine.Frame();
        Input.SetKey(key, false);
    }

    public void Dispose()
    {
        Engine.Reset();
        // A folder that cannot be removed is left behind instead of failing the test.
        try { Directory.Delete(Dir, true); } catch (IOException) { }
    }
}

using System;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>The scene objects of the boss, bonus, coin and figurine tests: the player, filled inspectors, bonus prefabs.</summary>
public abstract class BonusScene : TestScene
{
    /// <summary>The player as a level holds it: "Player" (tagged, with its body) and its points and camera; alive.</summary>
    protected static GameObject Player(Vector3 at)
    {
        var p = Make("Player", typeof(Rigidbody), typeof(CapsuleCollider));
        p.tag = "Player"; p.transform.position = at;
        p.GetComponent<Rigidbody>().useGravity = false; // stands on the level's floor
        foreach (var n in new[] { "PlayerDistancePoint", "PlayerCoinSpawnPoint", "MainCamera" }) Make(n).transform.SetParent(p.transform, false);
        global.Health = 10; global.GeneralVolume = 20;
        return p;
    }

    /// <summary>A scene object at a place with the given components, its inspector filled.</summary>
    protected static T Put<T>(string name, Vector3 at, string skip = null) where T : MonoBehaviour
    {
        var go = Make(name); go.transform.position = at;
        return Fill(go.AddComponent<T>(), skip);
    }

    /// <summary>A prefab with a bonus script on a body, as the bonus prefabs are.</summary>
    protected static GameObject BonusPrefab<T>(string name) where T : MonoBehaviour
    {
        var p = Prefab(name, typeof(Rigidbody), typeof(SphereCollider), typeof(T));
        // Left empty on the prefab, so a bonus sees no coin acceptor unless a test makes a scene
        // object of that name.
        Fill(p.GetComponent<T>(), "CoinAcceptorDistancePoint");
        return p;
    }

    /// <summary>The inspector: each empty public/serialized reference (whose name does not match skip) gets placeholder art,
    /// a prefab ("...Prefab"/"...Stack") or a child object of the field's name carrying the field's component.</summary>
    protected static T Fill<T>(T c, string skip = null) where T : MonoBehaviour
    {
        // skip is a regular expression matched anywhere in the field name unless it is anchored,
        // as "^GO$" is.
        foreach (var f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                     .Where(f => (f.IsPublic || f.IsDefined(typeof(SerializeField))) && (skip == null || !Regex.IsMatch(f.Name, skip))))
        {
            var v = f.GetValue(c);
            // A UnityEngine.Object tests through its bool conversion, so a destroyed reference
            // counts as empty and is refilled; any other non-null value counts as filled.
            if (v is UnityEngine.Object o ? o : v != null) continue;
            // For an array field, the element type decides what is made, and the array gets
            // exactly one element.
            Type t = f.FieldType, e = t.IsArray ? t.GetElementType() : t;
            // Value fields such as ints, floats and strings are left as they are.
            if (!typeof(UnityEngine.Object).IsAssignableFrom(e)) continue;
            object x = e == typeof(AudioClip) ? new AudioClip { name = f.Name }
                : e == typeof(Material) ? new Material(null) { name = f.Name }
                : f.Name.EndsWith("Prefab") || f.Name.EndsWith("Stack") ? (e == typeof(Transform) ? Prefab(f.Name).transform : Prefab(f.Name))
                : Child(c, f.Name, e);
            if (t.IsArray) { var a = Array.CreateInstance(e, 1); a.SetValue(x, 0); x = a; }
            f.SetValue(c, x);
        }
        return c;
    }

    static object Child(Component c, string name, Type t)
    {
        var go = new GameObject(name);
        go.transform.SetParent(c.transform, false);
        if (t == typeof(GameObject)) return go;
        if (t == typeof(Transform)) return go.transform;
        // Collider is abstract, so AddComponent needs a concrete type; BoxCollider is used.
        if (t == typeof(Collider)) t = typeof(BoxCollider);
        var comp = go.AddComponent(t);
        if (comp is Rigidbody rb) { rb.isKinematic = true; rb.useGravity = false; } // a ragdoll part held by the animation
        return comp;
    }

    /// <summary>
    /// Instantiate names each copy "&lt;name&gt;(Clone)", so this counts the live copies of one
    /// prefab.
    /// </summary>
    protected static int Clones(string prefab) => Engine.Objects.Count(g => g.name == prefab + "(Clone)");
}

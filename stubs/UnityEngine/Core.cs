// Stand-in for the Unity engine's core (UnityEngine.CoreModule): objects, components, the transform hierarchy,
// Instantiate/Destroy, Unity messages and the frame loop (Engine), coroutines, Invoke and SendMessage.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }
    public enum Space { World = 0, Self = 1 }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    public abstract class PropertyAttribute : Attribute { }
    public class HeaderAttribute : PropertyAttribute { public readonly string header; public HeaderAttribute(string header) { this.header = header; } }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute { public Type m_Type0; public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; } }

    public class Object
    {
        internal bool destroyed;
        public string name { get; set; }

        public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
        public static bool operator ==(Object x, Object y)
        {
            bool xn = !x, yn = !y;
            return xn || yn ? xn && yn : ReferenceEquals(x, y);
        }
        public static bool operator !=(Object x, Object y) => !(x == y);
        public override bool Equals(object other) => other is Object o ? this == o : other == null && !this;
        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        /// <summary>
        /// Returns the bare name, whereas Unity's Object.ToString appends the type in parentheses.
        /// </summary>
        public override string ToString() => name;

        public static void Destroy(Object obj) => Destroy(obj, 0f);
        public static void Destroy(Object obj, float t) { if (!ReferenceEquals(obj, null)) Engine.ScheduleDestroy(obj, t); }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Engine.Clone(original, position, rotation, null, true);
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object => (T)Engine.Clone(original, null, null, parent, worldPositionStays);
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfField = true;
        public Transform transform { get; internal set; }
        /// <summary>
        /// Any string is accepted as a tag here; Unity throws when a tag that is not defined in the
        /// project is set.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }
        public GameObject gameObject => this;
        public bool activeSelf => activeSelfField;
        public bool activeInHierarchy => activeSelfField && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, Type.EmptyTypes) { }
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            var t = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            t.gameObject = this;
            transform = t;
            this.components.Add(t);
            Engine.Objects.Add(this);
            foreach (var c in components.Where(c => c != typeof(RectTransform) && c != typeof(Transform))) AddComponent(c);
        }

        public void SetActive(bool value)
        {
            if (activeSelfField == value) return;
            bool was = activeInHierarchy;
            activeSelfField = value;
            if (was != activeInHierarchy) Engine.ActiveChanged(this, !was);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
            var c = (Component)Activator.CreateInstance(type, true);
            if (c is RectTransform rt) { rt.CopyFrom(transform); transform = rt; components[0] = rt; rt.gameObject = this; return rt; }
            c.gameObject = this;
            components.Add(c);
            if (activeInHierarchy) Engine.Awaken(c);
            return c;
        }

        public Component GetComponent(Type type) => components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));
        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public T[] GetComponents<T>() => components.Where(c => !c.destroyed).OfType<T>().ToArray();
        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
        public T[] GetComponentsInChildren<T>(bool includeInactive) =>
            Engine.Subtree(this).Where(g => includeInactive || g.activeInHierarchy).SelectMany(g => g.GetComponents<T>()).ToArray();
        public T GetComponentInParent<T>()
        {
            for (var t = transform; t != null; t = t.parent) { var c = t.gameObject.GetComponent<T>(); if (c != null) return c; }
            return default;
        }

        public void SendMessage(string methodName) => Engine.Send(new[] { this }, methodName, null, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, object value) => Engine.Send(new[] { this }, methodName, value, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, SendMessageOptions options) => Engine.Send(new[] { this }, methodName, null, options);
        public void SendMessage(string methodName, object value, SendMessageOptions options) => Engine.Send(new[] { this }, methodName, value, options);
        public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) => Engine.Send(Engine.Ancestry(this), methodName, value, options);

        public static GameObject Find(string name)
        {
            if (name.Contains('/'))
            {
                var parts = name.Trim('/').Split('/');
                var root = Engine.Objects.FirstOrDefault(g => !g.destroyed && g.transform.parent == null && g.name == parts[0] && g.activeInHierarchy);
                var t = root?.transform.Find(string.Join("/", parts.Skip(1)));
                return parts.Length == 1 ? root : t != null && t.gameObject.activeInHierarchy ? t.gameObject : null;
            }
            return Engine.Objects.FirstOrDefault(g => !g.destroyed && g.name == name && g.activeInHierarchy);
        }
        /// <summary>
        /// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Objects.Where(g => !g.destroyed && g.tag == tag && g.activeInHierarchy).ToArray();
    }

    public class Component : Object
    {
        GameObject go;
        /// <summary>
        /// The component's name is copied from its object once, so renaming either one later leaves
        /// the other unchanged, unlike Unity, where a component's name is its GameObject's name.
        /// </summary>
        public GameObject gameObject { get => go; internal set { go = value; name = value.name; } }
        public Transform transform => go.transform;
        public string tag { get => go.tag; set => go.tag = value; }
        public Component GetComponent(Type type) => go.GetComponent(type);
        public T GetComponent<T>() => go.GetComponent<T>();
        public void SendMessage(string methodName) => go.SendMessage(methodName);
        public void SendMessage(string methodName, object value) => go.SendMessage(methodName, value);
        public void SendMessage(string methodName, SendMessageOptions options) => go.SendMessage(methodName, options);
        public void SendMessage(string methodName, object value, SendMessageOptions options) => go.SendMessage(methodName, value, options);
        public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) => go.SendMessageUpwards(methodName, value, options);
    }

    public class Behaviour : Component
    {
        bool enabledField = true;
        [NonSerialized] internal bool awoken, started;
        public bool enabled
        {
            get => enabledField;
            set
            {
                if (enabledField == value) return;
                enabledField = value;
                if (gameObject != null && gameObject.activeInHierarchy && awoken) Engine.Call(this, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) => Debug.Log(message);

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
        public Coroutine StartCoroutine(string methodName)
        {
            var m = Engine.FindMethod(GetType(), methodName, -1);
            if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
            return StartCoroutine((IEnumerator)m.Invoke(this, Engine.Args(m, null)));
        }
        public void StopAllCoroutines() { foreach (var c in Engine.Coroutines.Where(c => c.owner == this)) c.stopped = true; }

        /// <summary>
        /// A method name that does not exist is skipped silently when the call comes due, whereas
        /// Unity logs an error that the method couldn't be called.
        /// </summary>
        public void Invoke(string methodName, float time) => Engine.Invokes.Add(new Engine.Invocation { owner = this, method = methodName, at = Time.time + time });
    }

    public class Transform : Component, IEnumerable
    {
        Vector3 localPos;
        Quaternion localRot = Quaternion.identity;
        Vector3 localScl = Vector3.one;
        internal Transform parentField;
        internal readonly List<Transform> children = new List<Transform>();

        internal void CopyFrom(Transform t)
        {
            localPos = t.localPos; localRot = t.localRot; localScl = t.localScl; parentField = t.parentField;
            children.AddRange(t.children);
            foreach (var c in children) c.parentField = this;
            if (parentField != null) parentField.children[parentField.children.IndexOf(t)] = this;
        }

        public Vector3 localPosition { get => localPos; set => localPos = value; }
        public Quaternion localRotation { get => localRot; set => localRot = value; }
        public Vector3 localScale { get => localScl; set => localScl = value; }
        public Vector3 lossyScale => parentField == null ? localScl : Vector3.Scale(parentField.lossyScale, localScl);
        public Vector3 position
        {
            get => parentField == null ? localPos : parentField.TransformPoint(localPos);
            set => localPos = parentField == null ? value : parentField.InverseTransformPoint(value);
        }
        public Quaternion rotation
        {
            get => parentField == null ? localRot : parentField.rotation * localRot;
            set => localRot = parentField == null ? value : Quaternion.Inverse(parentField.rotation) * value;
        }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 forward { get => rotation * Vector3.forward; set => rotation = Quaternion.LookRotation(value); }
        public Vector3 right { get => rotation * Vector3.right; set => rotation = Quaternion.FromToRotation(Vector3.right, value); }
        public Vector3 up { get => rotation * Vector3.up; set => rotation = Quaternion.FromToRotation(Vector3.up, value); }
        public Transform GetChild(int index) => children[index];
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

        public Transform parent { get => parentField; set => SetParent(value, true); }
        public void SetParent(Transform parent) => SetParent(parent, true);
        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (parent == parentField) return;
            Vector3 p = position; Quaternion r = rotation; Vector3 s = lossyScale;
            bool was = gameObject.activeInHierarchy;
            parentField?.children.Remove(this);
            parentField = parent;
            parent?.children.Add(this);
            if (worldPositionStays)
            {
                position = p; rotation = r;
                var ps = parent == null ? Vector3.one : parent.lossyScale;
                localScl = new Vector3(s.x / ps.x, s.y / ps.y, s.z / ps.z);
            }
            if (was != gameObject.activeInHierarchy) Engine.ActiveChanged(gameObject, !was);
        }

        public Transform Find(string n)
        {
            Transform t = this;
            foreach (var part in n.Split('/'))
            {
                t = t.children.FirstOrDefault(c => !c.destroyed && c.gameObject.name == part);
                if (t == null) return null;
            }
            return t;
        }

        public Vector3 TransformPoint(Vector3 p)
        {
            var local = localPos + localRot * Vector3.Scale(localScl, p);
            return parentField == null ? local : parentField.TransformPoint(local);
        }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            var q = Quaternion.Inverse(localRot) * ((parentField == null ? p : parentField.InverseTransformPoint(p)) - localPos);
            return new Vector3(q.x / localScl.x, q.y / localScl.y, q.z / localScl.z);
        }
        public Vector3 TransformDirection(Vector3 d) => rotation * d;

        public void Rotate(Vector3 eulers) => Rotate(eulers, Space.Self);
        public void Rotate(Vector3 eulers, Space relativeTo)
        {
            var q = Quaternion.Euler(eulers);
            if (relativeTo == Space.Self) localRot = localRot * q; else rotation = q * rotation;
        }
        public void Rotate(float xAngle, float yAngle, float zAngle) => Rotate(new Vector3(xAngle, yAngle, zAngle), Space.Self);
        public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo) => Rotate(new Vector3(xAngle, yAngle, zAngle), relativeTo);
        public void Rotate(Vector3 axis, float angle) => Rotate(axis, angle, Space.Self);
        public void Rotate(Vector3 axis, float angle, Space relativeTo) =>
            rotation = Quaternion.AngleAxis(angle, relativeTo == Space.Self ? TransformDirection(axis) : axis) * rotation;
        public void LookAt(Transform target) => LookAt(target.position, Vector3.up);
        public void LookAt(Transform target, Vector3 worldUp) => LookAt(target.position, worldUp);
        public void LookAt(Vector3 worldPosition) => LookAt(worldPosition, Vector3.up);
        public void LookAt(Vector3 worldPosition, Vector3 worldUp)
        {
            var d = worldPosition - position;
            if (d.sqrMagnitude > 0f) rotation = Quaternion.LookRotation(d, worldUp);
        }
    }

    public sealed class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; } = new Vector2(100f, 100f);
    }

    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction { internal readonly float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal Func<bool> wait;
        internal bool stopped, done;
    }
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public void Reset() { }
    }
    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting => !predicate();
    }

    /// <summary>The stand-in's player loop: what the engine does each frame. The host and the tests drive it.</summary>
    public static class Engine
    {
        public static readonly List<GameObject> Objects = new List<GameObject>();
        public static readonly List<string> Log = new List<string>();
        /// <summary>Unscaled length of one frame, in seconds.</summary>
        public static float FrameTime = 0.02f;
        internal static readonly List<Coroutine> Coroutines = new List<Coroutine>();
        internal static readonly List<Invocation> Invokes = new List<Invocation>();
        static readonly List<(Object obj, float at)> destroyQueue = new List<(Object, float)>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static float fixedAccumulator;
        internal static bool inFixedStep;

        internal class Invocation { public MonoBehaviour owner; public string method; public float at; }

        public static IEnumerable<T> All<T>() =>
            Objects.Where(g => !g.destroyed && g.activeInHierarchy).SelectMany(g => g.components).Where(c => !c.destroyed).OfType<T>().ToList();

        /// <summary>Destroys every object and clears the loop, time and input: a fresh scene.</summary>
        public static void Reset()
        {
            foreach (var g in Objects.ToList()) { g.destroyed = true; foreach (var c in g.components) c.destroyed = true; }
            Objects.Clear(); Coroutines.Clear(); Invokes.Clear(); destroyQueue.Clear(); Log.Clear();
            fixedAccumulator = 0f; FrameTime = 0.02f;
            Time.Reset(); Input.Reset();
        }

        public static void Run(int frames) { for (int i = 0; i < frames; i++) Frame(); }
        public static void RunSeconds(float seconds) { for (float t = 0; t < seconds; t += FrameTime) Frame(); }

        public static void Frame()
        {
            Time.BeginFrame(FrameTime);
            fixedAccumulator += Time.deltaTime;
            while (fixedAccumulator >= Time.fixedDeltaTime)
            {
                fixedAccumulator -= Time.fixedDeltaTime;
                inFixedStep = true;
                RunStarts();
                foreach (var b in Live()) if (b.enabled && b.started) Call(b, "FixedUpdate");
                Physics.Simulate(Time.fixedDeltaTime);
                inFixedStep = false;
            }
            RunStarts();
            foreach (var b in Live()) if (b.enabled && b.started) Call(b, "Update");
            foreach (var inv in Invokes.Where(i => i.at <= Time.time).ToList())
            {
                Invokes.Remove(inv);
                if (inv.owner.destroyed) continue;
                Call(inv.owner, inv.method);
            }
            foreach (var c in Coroutines.ToList()) if (c.wait == null || c.wait()) Step(c);
            Coroutines.RemoveAll(c => c.done || c.stopped);
            foreach (var b in Live()) if (b.enabled && b.started) Call(b, "LateUpdate");
            foreach (var d in destroyQueue.Where(d => d.at <= Time.time).ToList()) { destroyQueue.Remove(d); DestroyNow(d.obj); }
            Input.EndFrame();
        }

        static List<Behaviour> Live() => All<Behaviour>().ToList();

        static void RunStarts()
        {
            foreach (var b in Live())
                if (b.enabled && !b.started && b.awoken)
                {
                    b.started = true;
                    var m = FindMethod(b.GetType(), "Start", 0);
                    if (m == null) continue;
                    var r = Invoke(b, m, null);
                    if (r is IEnumerator e && b is MonoBehaviour mb) StartCoroutine(mb, e);
                }
        }

        internal static void Awaken(Component c)
        {
            if (c is not Behaviour b) return;
            if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
            if (b.enabled && !b.destroyed) Call(b, "OnEnable");
        }

        internal static void ActiveChanged(GameObject go, bool nowActive)
        {
            foreach (var g in Subtree(go))
            {
                if (!g.activeSelf) continue;
                foreach (var b in g.components.OfType<Behaviour>().ToList())
                {
                    if (nowActive) Awaken(b);
                    else
                    {
                        if (b.enabled && b.awoken) Call(b, "OnDisable");
                        foreach (var co in Coroutines.Where(co => co.owner == b)) co.stopped = true;
                    }
                }
            }
        }

        internal static List<GameObject> Subtree(GameObject go)
        {
            var list = new List<GameObject> { go };
            for (int i = 0; i < list.Count; i++) list.AddRange(list[i].transform.children.Where(t => !t.destroyed).Select(t => t.gameObject));
            return list;
        }
        internal static List<GameObject> Ancestry(GameObject go)
        {
            var list = new List<GameObject>();
            for (var t = go.transform; t != null; t = t.parent) list.Add(t.gameObject);
            return list;
        }

        // --- messages ---
        internal static MethodInfo FindMethod(Type type, string name, int argc)
        {
            if (methods.TryGetValue((type, name, argc), out var m)) return m;
            for (var t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                     .FirstOrDefault(x => x.Name == name && (argc < 0 ? x.GetParameters().Length <= 1 : x.GetParameters().Length == argc));
            return methods[(type, name, argc)] = m;
        }

        internal static object[] Args(MethodInfo m, object value)
        {
            var ps = m.GetParameters();
            if (ps.Length == 0) return null;
            var pt = ps[0].ParameterType;
            if (value == null) return new[] { pt.IsValueType ? Activator.CreateInstance(pt) : null };
            if (!pt.IsInstanceOfType(value) && value is IConvertible && (pt.IsPrimitive || pt.IsEnum)) value = pt.IsEnum ? Enum.ToObject(pt, value) : Convert.ChangeType(value, pt);
            return new[] { value };
        }

        static object Invoke(Object target, MethodInfo m, object value)
        {
            try { return m.Invoke(target, Args(m, value)); }
            catch (TargetInvocationException e) { LogException(e.InnerException); }
            catch (Exception e) { LogException(e); }
            return null;
        }

        public static void LogException(Exception e)
        {
            var text = e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace;
            Log.Add(text);
            Console.Error.WriteLine(text);
        }

        internal static void Call(Object target, string name)
        {
            var m = FindMethod(target.GetType(), name, 0);
            if (m != null) Invoke(target, m, null);
        }

        internal static void Send(IEnumerable<GameObject> objects, string name, object value, SendMessageOptions options)
        {
            bool received = false;
            foreach (var go in objects.ToList())
            {
                if (go.destroyed || !go.activeInHierarchy) continue;
                foreach (var c in go.components.OfType<MonoBehaviour>().ToList())
                {
                    var m = (value != null ? FindMethod(c.GetType(), name, 1) : null) ?? FindMethod(c.GetType(), name, 0) ?? FindMethod(c.GetType(), name, 1);
                    if (m == null || c.destroyed) continue;
                    received = true;
                    var r = Invoke(c, m, value);
                    if (r is IEnumerator e && m.ReturnType == typeof(IEnumerator)) StartCoroutine(c, e);
                }
            }
            if (!received && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + name + " has no receiver!");
        }

        // --- coroutines ---
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { owner = owner };
            if (routine == null) { c.done = true; return c; }
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                c.done = true; return c;
            }
            c.stack.Push(routine);
            Coroutines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            c.wait = null;
            while (!c.stopped && !c.done)
            {
                if (c.owner.destroyed) { c.stopped = true; return; }
                var top = c.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { LogException(e); c.done = true; return; }
                if (!more)
                {
                    c.stack.Pop();
                    if (c.stack.Count == 0) c.done = true;
                    continue;
                }
                var y = top.Current;
                switch (y)
                {
                    case WaitForSeconds w: { float until = Time.time + w.seconds; c.wait = () => Time.time >= until; return; }
                    case Coroutine other: c.wait = () => other.done || other.stopped; return;
                    case CustomYieldInstruction cy: c.wait = () => !cy.keepWaiting; return;
                    case IEnumerator nested: c.stack.Push(nested); continue;
                    default: return; // null and every other value: the next frame
                }
            }
        }

        // --- destroy ---
        internal static void ScheduleDestroy(Object obj, float t) => destroyQueue.Add((obj, Time.time + t));

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                foreach (var child in go.transform.children.ToList()) DestroyNow(child.gameObject);
                bool active = go.activeInHierarchy;
                foreach (var c in go.components.ToList()) DestroyComponent(c, active);
                go.destroyed = true;
                go.transform.parent?.children.Remove(go.transform);
                Objects.Remove(go);
            }
            else if (obj is Transform t) DestroyNow(t.gameObject);
            else if (obj is Component c) { DestroyComponent(c, c.gameObject.activeInHierarchy); c.gameObject.components.Remove(c); }
            else obj.destroyed = true;
        }

        static void DestroyComponent(Component c, bool active)
        {
            if (c is Behaviour b && b.awoken)
            {
                if (active && b.enabled) Call(b, "OnDisable");
                Call(b, "OnDestroy");
            }
            c.destroyed = true;
            Invokes.RemoveAll(i => i.owner == c);
        }

        // --- instantiate ---
        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation, Transform parent, bool worldPositionStays)
        {
            GameObject src = original as GameObject ?? (original as Component)?.gameObject;
            if (src == null) { var copy = (Object)Activator.CreateInstance(original.GetType(), true); CopyFields(original, copy, new Dictionary<Object, Object>()); return copy; }
            var map = new Dictionary<Object, Object>();
            var made = new List<GameObject>();
            GameObject Make(GameObject g, Transform p)
            {
                var n = new GameObject(g == src ? g.name + "(Clone)" : g.name, g.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes);
                n.activeSelfField = g.activeSelfField; n.tag = g.tag; n.layer = g.layer;
                map[g] = n; map[g.transform] = n.transform;
                n.transform.localPosition = g.transform.localPosition; n.transform.localRotation = g.transform.localRotation; n.transform.localScale = g.transform.localScale;
                if (p != null) { p.children.Add(n.transform); n.transform.parentField = p; }
                foreach (var c in g.components.Skip(1).Where(c => !c.destroyed))
                {
                    var nc = (Component)Activator.CreateInstance(c.GetType(), true);
                    nc.gameObject = n; n.components.Add(nc); map[c] = nc;
                }
                made.Add(n);
                foreach (var child in g.transform.children.Where(t => !t.destroyed).ToList()) Make(child.gameObject, n.transform);
                return n;
            }
            var root = Make(src, null);
            foreach (var pair in map.Where(p => p.Key is Component && p.Key is not Transform)) CopyFields(pair.Key, pair.Value, map);
            root.activeSelfField = false;
            if (parent != null) root.transform.SetParent(parent, false);
            if (position.HasValue) { root.transform.position = position.Value; root.transform.rotation = rotation.Value; }
            else if (parent == null || worldPositionStays) { root.transform.position = src.transform.position; root.transform.rotation = src.transform.rotation; }
            root.activeSelfField = src.activeSelfField;
            if (root.activeInHierarchy)
                foreach (var g in made) if (g.activeInHierarchy) foreach (var c in g.components.ToList()) Awaken(c);
            return map[original];
        }

        static readonly Assembly engineAssembly = typeof(Object).Assembly;

        static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            for (var t = from.GetType(); t != null && t != typeof(Component) && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsDefined(typeof(NonSerializedAttribute)) || f.IsInitOnly && t.Assembly != engineAssembly) continue;
                    bool serialized = f.IsPublic || f.IsDefined(typeof(SerializeField)) || t.Assembly == engineAssembly;
                    if (!serialized || f.Name.Contains("k__BackingField") && t.Assembly != engineAssembly) continue;
                    f.SetValue(to, CloneValue(f.GetValue(from), map));
                }
        }

        static object CloneValue(object v, Dictionary<Object, Object> map)
        {
            switch (v)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out var m) ? m : o;
                case string: return v;
                case Array a:
                    var arr = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++) arr.SetValue(CloneValue(a.GetValue(i), map), i);
                    return arr;
            }
            var type = v.GetType();
            if (type.IsValueType || typeof(Delegate).IsAssignableFrom(type)) return v;
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(type);
                foreach (var e in (IList)v) list.Add(CloneValue(e, map));
                return list;
            }
            if (type.IsDefined(typeof(SerializableAttribute), false) && type.Assembly != typeof(object).Assembly)
            {
                var copy = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
                for (var t = type; t != null && t != typeof(object); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        f.SetValue(copy, CloneValue(f.GetValue(v), map));
                return copy;
            }
            return v;
        }
    }

    /// <summary>
    /// This Time has no maximumDeltaTime, so nothing caps how many fixed steps a long frame runs,
    /// unlike Unity, which limits each frame's delta by it.
    /// </summary>
    public static class Time
    {
        static float frameDelta = 0.02f;
        public static float timeScale { get; set; } = 1f;
        public static float deltaTime => Engine.inFixedStep ? fixedDeltaTime : frameDelta * timeScale;
        public static float unscaledDeltaTime => frameDelta;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float time { get; private set; }

        internal static void BeginFrame(float dt)
        {
            frameDelta = dt;
            time += dt * timeScale;
        }
        internal static void Reset() { timeScale = 1f; fixedDeltaTime = 0.02f; time = 0f; frameDelta = 0.02f; }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Log.Add(message?.ToString()); Console.WriteLine(message); }
        /// <summary>
        /// Errors become ordinary log lines prefixed with Error: on standard output, unlike Unity,
        /// which records them with an error log type.
        /// </summary>
        public static void LogError(object message) => Log("Error: " + message);
    }
}

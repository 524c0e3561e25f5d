// Stand-in for Unity's physics (PhysX): colliders as world AABBs, rigidbody integration, raycasts, overlaps, enter messages.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }
    public enum CollisionDetectionMode { Discrete = 0, Continuous = 1, ContinuousDynamic = 2, ContinuousSpeculative = 3 }
    public enum QueryTriggerInteraction { UseGlobal = 0, Ignore = 1, Collide = 2 }
    [Flags] public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

    public struct Bounds
    {
        public Vector3 center { get; set; }
        public Vector3 extents { get; set; }
        public Bounds(Vector3 center, Vector3 size) { this.center = center; extents = size * 0.5f; }
        public Vector3 size { get => extents * 2f; set => extents = value * 0.5f; }
        public Vector3 min => center - extents;
        public Vector3 max => center + extents;
        public bool Contains(Vector3 p) { Vector3 a = min, b = max; return p.x >= a.x && p.x <= b.x && p.y >= a.y && p.y <= b.y && p.z >= a.z && p.z <= b.z; }
        public bool Intersects(Bounds o) { Vector3 a = min, b = max, c = o.min, d = o.max; return a.x <= d.x && b.x >= c.x && a.y <= d.y && b.y >= c.y && a.z <= d.z && b.z >= c.z; }
        public Vector3 ClosestPoint(Vector3 p) { Vector3 a = min, b = max; return new Vector3(Math.Clamp(p.x, a.x, b.x), Math.Clamp(p.y, a.y, b.y), Math.Clamp(p.z, a.z, b.z)); }

        // Slab test of the ray o + d*t (d normalized); a ray starting inside does not hit (as in Unity).
        internal bool Slab(Vector3 o, Vector3 d, out float t, out Vector3 normal)
        {
            float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity, sign = 0f; int ax = 0;
            Vector3 lo = min, hi = max;
            for (int i = 0; i < 3; i++)
            {
                float oi = C(o, i), di = C(d, i);
                if (di == 0f) { if (oi < C(lo, i) || oi > C(hi, i)) { t = 0f; normal = default; return false; } continue; }
                float t1 = (C(lo, i) - oi) / di, t2 = (C(hi, i) - oi) / di;
                if (t1 > t2) (t1, t2) = (t2, t1);
                if (t1 > tmin) { tmin = t1; ax = i; sign = di > 0f ? -1f : 1f; }
                if (t2 < tmax) tmax = t2;
            }
            t = tmin; normal = Axis(ax, sign);
            return tmin <= tmax && tmin >= 0f;
        }
        internal static float C(Vector3 v, int i) => i == 0 ? v.x : i == 1 ? v.y : v.z;
        internal static Vector3 Axis(int i, float s) => new Vector3(i == 0 ? s : 0f, i == 1 ? s : 0f, i == 2 ? s : 0f);
    }

    public class PhysicMaterial : Object
    {
        public float dynamicFriction { get; set; } = 0.6f;
        public float staticFriction { get; set; } = 0.6f;
    }

    public class Collider : Component
    {
        PhysicMaterial mat;
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        public PhysicMaterial material { get => mat ??= new PhysicMaterial(); set => mat = value; }
        public Rigidbody attachedRigidbody => gameObject.GetComponentInParent<Rigidbody>();
        internal virtual Vector3 LocalCenter => Vector3.zero;
        internal virtual Vector3 LocalSize => Vector3.one;
        // World AABB of the local box (LocalCenter, LocalSize) under the transform's rotation and lossyScale.
        public virtual Bounds bounds
        {
            get
            {
                var t = transform; Vector3 s = t.lossyScale, h = LocalSize * 0.5f;
                Vector3 r = t.right * (h.x * Math.Abs(s.x)), u = t.up * (h.y * Math.Abs(s.y)), f = t.forward * (h.z * Math.Abs(s.z));
                var e = new Vector3(Math.Abs(r.x) + Math.Abs(u.x) + Math.Abs(f.x), Math.Abs(r.y) + Math.Abs(u.y) + Math.Abs(f.y), Math.Abs(r.z) + Math.Abs(u.z) + Math.Abs(f.z));
                return new Bounds(t.TransformPoint(LocalCenter), e * 2f);
            }
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
        internal override Vector3 LocalCenter => center;
        internal override Vector3 LocalSize => size;
    }

    public class SphereCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        public override Bounds bounds
        {
            get { var s = transform.lossyScale; float r = radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z))); return new Bounds(transform.TransformPoint(center), Vector3.one * (2f * r)); }
        }
    }

    public class CapsuleCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        public int direction { get; set; } = 1;
        internal override Vector3 LocalCenter => center;
        internal override Vector3 LocalSize => Vector3.one * (2f * radius) + Bounds.Axis(direction, Math.Max(0f, height - 2f * radius));
    }


    public class CharacterController : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        public bool isGrounded { get; private set; }
        internal override Vector3 LocalCenter => center;
        internal override Vector3 LocalSize => new Vector3(2f * radius, Math.Max(height, 2f * radius), 2f * radius);

        public CollisionFlags Move(Vector3 motion)
        {
            var f = CollisionFlags.None;
            // Moves the vertical part first, then x and z separately, each step all-or-nothing;
            // Unity sweeps the capsule along the whole motion, slides along surfaces and honours
            // stepOffset and slopeLimit.
            if (Step(new Vector3(0f, motion.y, 0f))) f |= motion.y < 0f ? CollisionFlags.Below : CollisionFlags.Above;
            if (Step(new Vector3(motion.x, 0f, 0f)) | Step(new Vector3(0f, 0f, motion.z))) f |= CollisionFlags.Sides;
            isGrounded = (f & CollisionFlags.Below) != 0;
            return f;
        }

        // Moves by d unless that overlaps a solid (non-trigger) collider (touching is fine); a blocked vertical move snaps onto/under it.
        // Where no solid collider lies under the controller at all, the plane y = 0 serves as ground.
        bool Step(Vector3 d)
        {
            if (d.sqrMagnitude == 0f) return false;
            var t = transform; t.position += d; var b = bounds; var skin = new Bounds(b.center, b.size - Vector3.one * 0.02f);
            float top = float.NegativeInfinity, bottom = float.PositiveInfinity; bool hit = false, under = false;
            foreach (var c in Engine.All<Collider>())
            {
                if (!c.enabled || c.isTrigger || c.gameObject == gameObject) continue;
                var o = c.bounds; Vector3 lo = o.min, hi = o.max;
                if (lo.x <= b.max.x && hi.x >= b.min.x && lo.z <= b.max.z && hi.z >= b.min.z && o.center.y < b.center.y) under = true;
                if (!o.Intersects(skin)) continue;
                hit = true; top = Math.Max(top, hi.y); bottom = Math.Min(bottom, lo.y);
            }
            if (!hit && !under && d.y < 0f && b.min.y < 0f) { hit = true; top = 0f; }
            if (!hit) return false;
            float fix = d.y < 0f ? top - b.min.y : d.y > 0f ? bottom - b.max.y : float.PositiveInfinity;
            if (Math.Abs(fix) <= Math.Abs(d.y)) t.position += new Vector3(0f, fix, 0f); else t.position -= d;
            return true;
        }
    }

    public class Rigidbody : Component
    {
        Vector3 accel, dv, angAccel, dw;
        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
        public float mass { get; set; } = 1f;
        public float drag { get; set; }
        public float angularDrag { get; set; } = 0.05f;
        public bool useGravity { get; set; } = true;
        public bool isKinematic { get; set; }
        /// <summary>
        /// Stored only: neither stepping nor overlap tests read it, whereas Unity's continuous
        /// modes sweep fast bodies between steps.
        /// </summary>
        public CollisionDetectionMode collisionDetectionMode { get; set; }

        // Force/Acceleration act over the next step; Impulse/VelocityChange change velocity at once (unit inertia for torque).
        static void Add(ref Vector3 a, ref Vector3 d, Vector3 f, ForceMode mode, float m)
        {
            switch (mode)
            {
                case ForceMode.Force: a += f / m; break;
                case ForceMode.Acceleration: a += f; break;
                case ForceMode.Impulse: d += f / m; break;
                default: d += f; break;
            }
        }
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) => Add(ref accel, ref dv, force, mode, mass);
        public void AddForce(float x, float y, float z, ForceMode mode = ForceMode.Force) => AddForce(new Vector3(x, y, z), mode);
        public void AddRelativeForce(Vector3 force, ForceMode mode = ForceMode.Force) => AddForce(transform.TransformDirection(force), mode);
        public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force) => Add(ref angAccel, ref dw, torque, mode, mass);
        public void AddRelativeTorque(Vector3 torque, ForceMode mode = ForceMode.Force) => AddTorque(transform.TransformDirection(torque), mode);
        public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode = ForceMode.Force)
        {
            // Torque is taken about transform.position with unit inertia; Unity takes it about the
            // rigidbody's world centre of mass and uses its inertia tensor.
            AddForce(force, mode); AddTorque(Vector3.Cross(position - transform.position, force), mode);
        }
        // Pushes away from explosionPosition (shifted down by upwardsModifier for the direction), falling off linearly to zero at the radius.
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier = 0f, ForceMode mode = ForceMode.Force)
        {
            var p = transform.position; float dist = Vector3.Distance(p, explosionPosition);
            if (explosionRadius > 0f && dist > explosionRadius) return;
            var d = p - (explosionPosition - Vector3.up * upwardsModifier);
            var dir = d.sqrMagnitude > 0f ? d / d.magnitude : Vector3.up;
            AddForce(dir * (explosionForce * (explosionRadius > 0f ? 1f - dist / explosionRadius : 1f)), mode);
        }
        /// <summary>
        /// Sets the transform at once; in Unity the rotation goes through the physics simulation,
        /// and for a kinematic body it is applied on the next step.
        /// </summary>
        public void MoveRotation(Quaternion rot) => transform.rotation = rot;

        internal void Step(float dt)
        {
            if (!isKinematic)
            {
                velocity = (velocity + (accel + (useGravity ? Physics.gravity : Vector3.zero)) * dt + dv) / (1f + drag * dt);
                var w = (angularVelocity + angAccel * dt + dw) / (1f + angularDrag * dt);
                if (w.magnitude > 7f) w = w * (7f / w.magnitude); // Unity's default maxAngularVelocity
                angularVelocity = w;
                var t = transform; t.position += velocity * dt;
                if (w.sqrMagnitude > 0f) t.rotation = Quaternion.Euler(w.x * dt * Mathf.Rad2Deg, w.y * dt * Mathf.Rad2Deg, w.z * dt * Mathf.Rad2Deg) * t.rotation;
            }
            accel = dv = angAccel = dw = Vector3.zero;
        }
    }

    public struct ContactPoint
    {
        public Vector3 point { get; internal set; }
        public Vector3 normal { get; internal set; }
    }

    public class Collision
    {
        public Collider collider { get; internal set; }
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
        public Vector3 relativeVelocity { get; internal set; }
        public ContactPoint[] contacts { get; internal set; }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public Collider collider { get; internal set; }
        public Transform transform => collider != null ? collider.transform : null;
        public Rigidbody rigidbody => collider != null ? collider.attachedRigidbody : null;
    }

    public static class Physics
    {
        public static Vector3 gravity { get; set; } = new Vector3(0f, -9.81f, 0f);
        static HashSet<(Collider, Collider)> pairs = new HashSet<(Collider, Collider)>();

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
            => Cast(ray.origin, ray.direction, out hitInfo, maxDistance, layerMask, QueryTriggerInteraction.UseGlobal);
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask, QueryTriggerInteraction queryTriggerInteraction)
            => Cast(origin, direction, out _, maxDistance, layerMask, queryTriggerInteraction);
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask, QueryTriggerInteraction queryTriggerInteraction)
            => Cast(origin, direction, out hitInfo, maxDistance, layerMask, queryTriggerInteraction);
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
            => Cast(origin, direction, out hitInfo, maxDistance, layerMask, QueryTriggerInteraction.UseGlobal);

        static bool InMask(Collider c, int mask) => (mask & (1 << c.gameObject.layer)) != 0;

        // Nearest enabled collider whose world bounds the ray enters within maxDistance; triggers count unless Ignore.
        static bool Cast(Vector3 o, Vector3 dir, out RaycastHit hit, float maxDistance, int mask, QueryTriggerInteraction q)
        {
            hit = default; float len = dir.magnitude, best = maxDistance; bool found = false;
            if (len == 0f) return false;
            var d = dir / len;
            foreach (var c in Engine.All<Collider>())
            {
                if (!c.enabled || !InMask(c, mask) || (c.isTrigger && q == QueryTriggerInteraction.Ignore)) continue;
                if (!c.bounds.Slab(o, d, out float t, out Vector3 n) || t > best) continue;
                best = t; found = true;
                hit = new RaycastHit { point = o + d * t, normal = n, distance = t, collider = c };
            }
            return found;
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius) => OverlapSphere(position, radius, ~0);
        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
            => Engine.All<Collider>().Where(c => c.enabled && InMask(c, layerMask) && (c.bounds.ClosestPoint(position) - position).sqrMagnitude <= radius * radius).ToArray();

        // One fixed step: integrate rigidbodies, then send OnTriggerEnter / OnCollisionEnter for pairs whose bounds began to overlap.
        // Triggers need a rigidbody (or CharacterController) on one side, collisions a non-kinematic rigidbody. No collision response.
        internal static void Simulate(float dt)
        {
            foreach (var rb in Engine.All<Rigidbody>().ToList()) rb.Step(dt);
            var cs = Engine.All<Collider>().Where(c => c.enabled).ToList();
            var bs = cs.Select(c => c.bounds).ToList();
            var rbs = cs.Select(c => c.attachedRigidbody).ToList();
            var now = new HashSet<(Collider, Collider)>(); var begun = new List<(Collider, Collider)>();
            for (int i = 0; i < cs.Count; i++)
                for (int j = i + 1; j < cs.Count; j++)
                {
                    Collider a = cs[i], b = cs[j]; Rigidbody ra = rbs[i], rb = rbs[j];
                    if ((object)ra != null && ReferenceEquals(ra, rb)) continue;
                    // Pairs are filtered only by their rigidbodies, never by layer; Unity also
                    // skips pairs whose layers are turned off in the layer collision matrix or
                    // that Physics.IgnoreCollision excludes.
                    bool ok = a.isTrigger || b.isTrigger
                        ? ra != null || rb != null || a is CharacterController || b is CharacterController
                        : (ra != null && !ra.isKinematic) || (rb != null && !rb.isKinematic);
                    if (!ok || !bs[i].Intersects(bs[j])) continue;
                    var key = RuntimeHelpers.GetHashCode(a) <= RuntimeHelpers.GetHashCode(b) ? (a, b) : (b, a);
                    now.Add(key);
                    if (!pairs.Contains(key)) begun.Add((a, b));
                }
            pairs = now;
            foreach (var (a, b) in begun)
            {
                if (a == null || b == null) continue;
                if (a.isTrigger || b.isTrigger) { Send(a, "OnTriggerEnter", b); Send(b, "OnTriggerEnter", a); }
                else { var ca = Hit(a, b); var cb = Hit(b, a); Send(a, "OnCollisionEnter", ca); Send(b, "OnCollisionEnter", cb); }
            }
        }

        static void Send(Collider c, string message, object arg)
        {
            if (c == null) return;
            var go = c.gameObject; var rb = c.attachedRigidbody;
            go.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
            if (rb != null && rb.gameObject != go) rb.gameObject.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
        }

        // The Collision that self receives about other: contact on other's face amid the overlap, normal pointing from other to self.
        static Collision Hit(Collider self, Collider other)
        {
            Bounds a = self.bounds, b = other.bounds;
            Vector3 amin = a.min, amax = a.max, bmin = b.min, bmax = b.max;
            var lo = new Vector3(Math.Max(amin.x, bmin.x), Math.Max(amin.y, bmin.y), Math.Max(amin.z, bmin.z));
            var hi = new Vector3(Math.Min(amax.x, bmax.x), Math.Min(amax.y, bmax.y), Math.Min(amax.z, bmax.z));
            var size = hi - lo; int ax = 0;
            for (int i = 1; i < 3; i++) if (Bounds.C(size, i) < Bounds.C(size, ax)) ax = i;
            var n = Bounds.Axis(ax, Bounds.C(a.center, ax) >= Bounds.C(b.center, ax) ? 1f : -1f);
            Rigidbody rs = self.attachedRigidbody, ro = other.attachedRigidbody;
            var rel = (ro != null ? ro.velocity : Vector3.zero) - (rs != null ? rs.velocity : Vector3.zero);
            var p = (lo + hi) * 0.5f;
            p += Bounds.Axis(ax, Bounds.C(Bounds.C(n, ax) > 0f ? bmax : bmin, ax) - Bounds.C(p, ax)); // on other's surface, as PhysX reports it
            // Always reports exactly one contact point; Unity can report several contacts for one
            // collision.
            return new Collision { collider = other, relativeVelocity = rel, contacts = new[] { new ContactPoint { point = p, normal = n } } };
        }
    }
}

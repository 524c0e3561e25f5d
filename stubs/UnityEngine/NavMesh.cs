// Stand-in for Unity's navigation (UnityEngine.AI): an agent that walks straight to its destination, no navmesh.
using System;

namespace UnityEngine.AI
{
    public struct OffMeshLinkData
    {
        public Vector3 startPos { get; internal set; }
        public Vector3 endPos { get; internal set; }
    }

    public sealed class NavMeshPath
    {
        public Vector3[] corners { get; internal set; } = new Vector3[0];
    }

    public sealed class NavMeshObstacle : Behaviour { }

    public sealed class NavMeshAgent : Behaviour
    {
        Vector3 dest;
        public float speed { get; set; } = 3.5f;
        public float acceleration { get; set; } = 8f;
        public float angularSpeed { get; set; } = 120f;
        public float stoppingDistance { get; set; }
        public float baseOffset { get; set; }
        public float remainingDistance { get; private set; }
        public bool isStopped { get; set; }
        public bool updateRotation { get; set; } = true;
        public bool autoTraverseOffMeshLink { get; set; } = true;
        public bool hasPath { get; private set; }
        public Vector3 velocity { get; set; }
        public bool isOnOffMeshLink { get; private set; }
        public OffMeshLinkData currentOffMeshLinkData { get; private set; }
        public NavMeshPath path
        {
            get => new NavMeshPath { corners = hasPath ? new[] { transform.position, dest } : new Vector3[0] };
            // Keeps only the last corner, as a straight-line destination, and drops the rest;
            // Unity assigns the whole path to the agent.
            set { if (value.corners.Length > 0) SetDestination(value.corners[value.corners.Length - 1]); else ResetPath(); }
        }

        public bool SetDestination(Vector3 target)
        {
            // Always succeeds at once; in Unity this can return false, for example when the agent
            // is not on a NavMesh.
            dest = target; hasPath = true; remainingDistance = Flat(target - transform.position).magnitude;
            return true;
        }
        public void ResetPath() { hasPath = false; remainingDistance = 0f; velocity = Vector3.zero; }

        // Stand-in only: lets a host or test put the agent on an off-mesh link (there is no navmesh to find links on).
        public void StartOffMeshLink(Vector3 start, Vector3 end)
        {
            isOnOffMeshLink = true; currentOffMeshLinkData = new OffMeshLinkData { startPos = start, endPos = end };
        }
        public void CompleteOffMeshLink() { isOnOffMeshLink = false; currentOffMeshLinkData = default; }

        static Vector3 Flat(Vector3 v) => new Vector3(v.x, 0f, v.z);

        // Walks in the horizontal plane at its own height (there is no navmesh surface to follow).
        void Update()
        {
            var t = transform; float dt = Time.deltaTime;
            if (isOnOffMeshLink)
            {
                velocity = Vector3.zero;
                if (!autoTraverseOffMeshLink) return;
                var end = currentOffMeshLinkData.endPos + Vector3.up * baseOffset;
                t.position = Vector3.MoveTowards(t.position, end, speed * dt);
                if (t.position == end) CompleteOffMeshLink();
                return;
            }
            if (!hasPath) return;
            var to = Flat(dest - t.position); remainingDistance = to.magnitude;
            if (isStopped || remainingDistance <= stoppingDistance || remainingDistance == 0f) { velocity = Vector3.zero; return; }
            var dir = to / remainingDistance;
            float v = Math.Min(speed, velocity.magnitude + acceleration * dt), step = Math.Min(v * dt, remainingDistance - stoppingDistance);
            t.position += dir * step; remainingDistance -= step; velocity = dir * v;
            if (updateRotation) t.rotation = Quaternion.RotateTowards(t.rotation, Quaternion.LookRotation(dir), angularSpeed * dt);
        }
    }
}

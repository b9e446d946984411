// Stand-in for the A* Pathfinding Project (RichAI, Seeker, Path, AstarPath) without a graph:
// paths are straight lines and a RichAI walks straight to its destination at maxSpeed.
using System.Collections.Generic;
using UnityEngine;

namespace Pathfinding
{
    public delegate void OnPathDelegate(Path p);

    public class Path
    {
        public bool error;
        public List<Vector3> vectorPath = new List<Vector3>();
        public void Claim(object o) { }
        public void Release(object o) { }
    }

    public class Seeker : MonoBehaviour
    {
        public bool IsDone() { return true; }

        public Path StartPath(Vector3 start, Vector3 end, OnPathDelegate callback)
        {
            Path p = new Path();
            p.vectorPath.Add(start);
            p.vectorPath.Add(end);
            // The callback runs at once inside StartPath, where the real Seeker calls it later,
            // once the queued path is computed.
            if (callback != null) callback(p);
            return p;
        }
    }

    public class RichAI : MonoBehaviour
    {
        public float maxSpeed = 1f;
        public float endReachedDistance = 0.01f;
        public Vector3 destination = new Vector3(float.PositiveInfinity, float.PositiveInfinity, float.PositiveInfinity);

        bool HasDestination { get { return !float.IsInfinity(destination.x); } }
        public bool reachedEndOfPath { get { return HasDestination && Vector3.Distance(transform.position, destination) <= endReachedDistance; } }

        void Update()
        {
            if (HasDestination) transform.position = Vector3.MoveTowards(transform.position, destination, maxSpeed * Time.deltaTime);
        }
    }
}

public class AstarPath : MonoBehaviour
{
    static AstarPath current;

    public static AstarPath active
    {
        get { return current != null ? current : current = new GameObject("AstarPath").AddComponent<AstarPath>(); }
    }

    void Awake() { current = this; }

    /// <summary>
    /// Scan builds no graph in this stub.
    /// </summary>
    public void Scan() { }
}

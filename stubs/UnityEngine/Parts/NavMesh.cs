// Stand-in for Unity's navigation (UnityEngine.AI): an open navmesh everywhere: every path is a straight line, agents walk it.
using System;

namespace UnityEngine.AI;

public enum ObstacleAvoidanceType { NoObstacleAvoidance = 0, LowQualityObstacleAvoidance = 1, MedQualityObstacleAvoidance = 2, GoodQualityObstacleAvoidance = 3, HighQualityObstacleAvoidance = 4 }

public enum NavMeshPathStatus { PathComplete = 0, PathPartial = 1, PathInvalid = 2 }

public struct NavMeshHit
{
    public Vector3 position { get; set; }
}

public sealed class NavMeshPath
{
    internal Vector3[] points = new Vector3[0];
    public Vector3[] corners => (Vector3[])points.Clone();
    public NavMeshPathStatus status { get; internal set; } = NavMeshPathStatus.PathInvalid;
}

public static class NavMesh
{
    // Every point is on the navmesh.
    public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
    {
        // maxDistance and areaMask are ignored, unlike Unity, which returns false when no navmesh
        // lies within maxDistance of the point.
        hit = new NavMeshHit { position = sourcePosition };
        return true;
    }

    // Nothing blocks a straight line: no hit, and the hit position is the target.
    public static bool Raycast(Vector3 sourcePosition, Vector3 targetPosition, out NavMeshHit hit, int areaMask)
    {
        hit = new NavMeshHit { position = targetPosition };
        return false;
    }
}

public sealed class NavMeshAgent : Behaviour
{
    Vector3[] corners;   // null = no path
    int next;            // index of the corner being walked to
    bool stopped;

    public float speed { get; set; } = 3.5f;
    public float acceleration { get; set; } = 8f;
    public float angularSpeed { get; set; } = 120f;
    public float stoppingDistance { get; set; }
    public bool updatePosition { get; set; } = true;
    public bool updateRotation { get; set; } = true;
    public int areaMask { get; set; } = -1;
    public ObstacleAvoidanceType obstacleAvoidanceType { get; set; } = ObstacleAvoidanceType.HighQualityObstacleAvoidance;
    public NavMeshPathStatus pathStatus { get; private set; } = NavMeshPathStatus.PathComplete;
    public Vector3 velocity { get; private set; }
    public bool hasPath => corners != null;
    /// <summary>
    /// Always false here because paths are made at once, while in Unity it can stay true for some
    /// frames after SetDestination.
    /// </summary>
    public bool pathPending => false;

    public Vector3 steeringTarget => corners != null ? corners[Math.Min(next, corners.Length - 1)] : transform.position;
    public Vector3 pathEndPosition => corners != null ? corners[corners.Length - 1] : transform.position;

    // Distance along the rest of the path; 0 without a path.
    public float remainingDistance
    {
        get
        {
            if (corners == null) return 0f;
            Vector3 p = transform.position;
            float d = 0f;
            for (int i = next; i < corners.Length; i++) { d += Vector3.Distance(p, corners[i]); p = corners[i]; }
            return d;
        }
    }

    public bool CalculatePath(Vector3 targetPosition, NavMeshPath path)
    {
        path.points = new[] { transform.position, targetPosition };
        path.status = NavMeshPathStatus.PathComplete;
        return true;
    }

    public bool SetDestination(Vector3 target)
    {
        Follow(new[] { transform.position, target });
        return true;
    }

    public bool SetPath(NavMeshPath path)
    {
        if (path == null || path.status == NavMeshPathStatus.PathInvalid || path.points.Length == 0) { ResetPath(); return false; }
        Follow(path.points);
        return true;
    }

    void Follow(Vector3[] points)
    {
        corners = (Vector3[])points.Clone();
        next = corners.Length > 1 ? 1 : 0;
        stopped = false;
        pathStatus = NavMeshPathStatus.PathComplete;
    }

    public void ResetPath() { corners = null; next = 0; velocity = Vector3.zero; stopped = false; }

    /// <summary>
    /// The stopUpdates argument is ignored.
    /// </summary>
    public void Stop(bool stopUpdates = false) { stopped = true; velocity = Vector3.zero; }

    public bool Warp(Vector3 newPosition)
    {
        ResetPath();
        transform.position = newPosition;
        return true;
    }

    // An open navmesh has no edges.
    public bool FindClosestEdge(out NavMeshHit hit)
    {
        hit = new NavMeshHit { position = transform.position };
        return false;
    }

    // Walks the path at `speed`, corner by corner, until within stoppingDistance of the end.
    internal override void EngineUpdate(float deltaTime)
    {
        velocity = Vector3.zero;
        if (corners == null || stopped || !updatePosition || deltaTime <= 0f) return;
        Transform t = transform;
        Vector3 start = t.position, p = start;
        // The agent moves at full speed from the first frame and, below, turns to face its motion
        // at once: acceleration, angularSpeed and obstacleAvoidanceType are kept but never read,
        // unlike Unity's agent, which speeds up and turns at those rates.
        float go = Math.Min(speed * deltaTime, remainingDistance - stoppingDistance);
        while (go > 0f && next < corners.Length)
        {
            Vector3 to = corners[next];
            float d = Vector3.Distance(p, to);
            if (d <= go) { p = to; go -= d; next++; }
            else { p = p + (to - p).normalized * go; go = 0f; }
        }
        if (p == start) return;
        t.position = p;
        velocity = (p - start) / deltaTime;
        Vector3 flat = new Vector3(velocity.x, 0f, velocity.z);
        if (updateRotation && flat.sqrMagnitude > 1e-8f) t.rotation = Quaternion.LookRotation(flat);
    }
}

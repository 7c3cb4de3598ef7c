using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Small helpers used all over the game, most of them also as extension methods: activation and
/// parenting that only act on a change, distances and directions on the ground plane (XZ),
/// positions on the navmesh, and object clean-up.
/// </summary>
public static class UtilsExtends
{
    /// <summary>
    /// Local z of an object hidden by SetActiveZExt(false): far behind the camera, still active.
    /// </summary>
    private const float HIDDEN_Z = -10000f;
    /// <summary>
    /// How far IsPosAvailable looks for the navmesh around a position.
    /// </summary>
    private const float NAV_SAMPLE_DISTANCE = 1f;

    /// <summary>
    /// The player's entity; its object is never destroyed by the UI film cache.
    /// </summary>
    public static EntityBase m_kPlayer;

    public static void SetActiveExt(this GameObject go, bool active)
    {
        if (go != null && go.activeSelf != active)
        {
            go.SetActive(active);
        }
    }

    /// <summary>
    /// Shows or hides without deactivating: false moves the object to local z HIDDEN_Z, true
    /// brings it back to z 0 (and activates it if it is inactive).
    /// </summary>
    public static void SetActiveZExt(this GameObject go, bool active)
    {
        if (go == null)
        {
            return;
        }
        if (active)
        {
            go.SetActiveExt(true);
        }
        Transform trans = go.transform;
        Vector3 pos = trans.localPosition;
        float z = active ? 0f : HIDDEN_Z;
        if (pos.z != z)
        {
            pos.z = z;
            trans.localPosition = pos;
        }
    }

    public static void SetParentExt(this Transform trans, Transform parent, bool worldPositionStays = true)
    {
        if (trans.parent != parent)
        {
            trans.SetParent(parent, worldPositionStays);
        }
    }

    public static float DistanceOnXZ(this Vector3 a, Vector3 b)
    {
        return Mathf.Sqrt(DistanceOnXZSquare(a, b));
    }

    public static float DistanceOnXZSquare(this Vector3 a, Vector3 b)
    {
        float dx = a.x - b.x;
        float dz = a.z - b.z;
        return dx * dx + dz * dz;
    }

    /// <summary>
    /// The unit direction from one point to another on the ground plane; zero when they share x and z.
    /// </summary>
    public static Vector3 DirOnXZ(this Vector3 from, Vector3 to)
    {
        return new Vector3(to.x - from.x, 0f, to.z - from.z).normalized;
    }

    public static float DotOnXZ(Vector3 a, Vector3 b)
    {
        return a.x * b.x + a.z * b.z;
    }

    /// <summary>
    /// The angle in degrees between two directions seen from above.
    /// </summary>
    public static float AngleOnXZ(Vector3 a, Vector3 b)
    {
        return Vector3.Angle(new Vector3(a.x, 0f, a.z), new Vector3(b.x, 0f, b.z));
    }

    /// <summary>
    /// A random point on the ground plane within radius of center, at center's height.
    /// </summary>
    public static Vector3 RandomPos(Vector3 center, float radius)
    {
        float angle = UnityEngine.Random.Range(0f, Mathf.PI * 2f);
        float dist = radius * Mathf.Sqrt(UnityEngine.Random.value);
        return new Vector3(center.x + Mathf.Cos(angle) * dist, center.y, center.z + Mathf.Sin(angle) * dist);
    }

    /// <summary>
    /// True when the navmesh (areas in areaMask) lies near pos; result is the nearest point on it,
    /// or pos itself when there is none.
    /// </summary>
    public static bool IsPosAvailable(Vector3 pos, out Vector3 result, int areaMask)
    {
        NavMeshHit hit;
        if (NavMesh.SamplePosition(pos, out hit, NAV_SAMPLE_DISTANCE, areaMask))
        {
            result = hit.position;
            return true;
        }
        result = pos;
        return false;
    }

    /// <summary>
    /// The point of the list nearest to pos on the ground plane; zero for an empty list.
    /// </summary>
    public static Vector3 GetClosestPos(Vector3 pos, ref List<Vector3> list)
    {
        Vector3 closest = Vector3.zero;
        float min = float.MaxValue;
        for (int i = 0; i < list.Count; i++)
        {
            float dist = DistanceOnXZSquare(pos, list[i]);
            if (dist < min)
            {
                min = dist;
                closest = list[i];
            }
        }
        return closest;
    }

    /// <summary>
    /// Seconds since 1970-01-01 UTC.
    /// </summary>
    public static long GetTimeStamp()
    {
        return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
    }

    /// <summary>
    /// The value of key, or default(V) when the dictionary has no such key.
    /// </summary>
    public static V GetValue<K, V>(this Dictionary<K, V> dic, K key)
    {
        V value;
        dic.TryGetValue(key, out value);
        return value;
    }

    public static void Destroy(this GameObject go)
    {
        if (go != null)
        {
            UnityEngine.Object.Destroy(go);
        }
    }

    /// <summary>
    /// Destroys the component T of go, if it has one.
    /// </summary>
    public static void Destroy<T>(GameObject go) where T : Component
    {
        T comp = go.GetComponent<T>();
        if (comp != null)
        {
            UnityEngine.Object.Destroy(comp);
        }
    }

    public static void DestoryChild(GameObject go)
    {
        Transform trans = go.transform;
        for (int i = trans.childCount - 1; i >= 0; i--)
        {
            UnityEngine.Object.Destroy(trans.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// Local position and rotation back to zero, scale back to one.
    /// </summary>
    public static void ResetAll(this GameObject go)
    {
        Transform trans = go.transform;
        trans.localPosition = Vector3.zero;
        trans.localRotation = Quaternion.identity;
        trans.localScale = Vector3.one;
    }

    public static void ResetLocalPosition(this GameObject go)
    {
        go.transform.localPosition = Vector3.zero;
    }

    public static void ResetLocalScale(this GameObject go)
    {
        go.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// Sorts the hits nearest first.
    /// </summary>
    public static void RaycastHitArraySortOnDis(RaycastHit[] hits)
    {
        Array.Sort(hits, (a, b) => a.distance.CompareTo(b.distance));
    }

    /// <summary>
    /// "x,y,z", the form the buffs read back with Split(',').
    /// </summary>
    public static string Vec3ToStr(Vector3 vec)
    {
        return vec.x + "," + vec.y + "," + vec.z;
    }
}

// Stand-in for Unity's physics parts (UnityEngine): colliders with bounds (their trigger contacts are found in EngineLoop), kept body settings, queries that hit nothing.
using System;

namespace UnityEngine;

public enum ForceMode { Force = 0, Acceleration = 5, Impulse = 1, VelocityChange = 2 }

[Flags]
public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

public struct RaycastHit
{
    internal Collider hitCollider;
    internal float hitDistance;
    internal Vector3 hitPoint;
    public Collider collider => hitCollider;
    public float distance => hitDistance;
    public Vector3 point => hitPoint;
}

// No physics world: every query misses.
public static class Physics
{
    public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
    {
        hitInfo = default;
        return false;
    }

    public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance) => new RaycastHit[0];
}

public sealed class PhysicMaterial : Object { }

public class Collider : Component
{
    public bool enabled { get; set; } = true;
    public bool isTrigger { get; set; }
    public PhysicMaterial material { get; set; }

    internal virtual Vector3 LocalCenter => Vector3.zero;
    internal virtual Vector3 LocalSize => Vector3.zero;

    // World box from the transform's position and scale (rotation ignored).
    public Bounds bounds
    {
        get
        {
            Transform t = transform;
            Vector3 s = t.lossyScale;
            Vector3 size = Vector3.Scale(LocalSize, s);
            return new Bounds(t.position + Vector3.Scale(LocalCenter, s), new Vector3(Math.Abs(size.x), Math.Abs(size.y), Math.Abs(size.z)));
        }
    }

    public Vector3 ClosestPointOnBounds(Vector3 position)
    {
        Bounds b = bounds;
        Vector3 min = b.center - b.extents, max = b.center + b.extents;
        return new Vector3(Math.Clamp(position.x, min.x, max.x), Math.Clamp(position.y, min.y, max.y), Math.Clamp(position.z, min.z, max.z));
    }
}

public sealed class BoxCollider : Collider
{
    public Vector3 center { get; set; }
    public Vector3 size { get; set; } = new Vector3(1f, 1f, 1f);
    internal override Vector3 LocalCenter => center;
    internal override Vector3 LocalSize => size;
}

public sealed class PolygonCollider2D : Behaviour { }

public sealed class CharacterController : Collider
{
    public float height { get; set; } = 2f;
    public float radius { get; set; } = 0.5f;
    public Vector3 center { get; set; }
    /// <summary>
    /// Always true in this stub, while Unity reports true only when the last Move touched something
    /// below.
    /// </summary>
    public bool isGrounded => true;
    internal override Vector3 LocalCenter => center;
    internal override Vector3 LocalSize => new Vector3(radius * 2f, Math.Max(height, radius * 2f), radius * 2f);

    // Nothing to collide with: the transform moves by the whole motion.
    public CollisionFlags Move(Vector3 motion)
    {
        transform.position = transform.position + motion;
        return CollisionFlags.None;
    }
}

public sealed class Rigidbody : Component
{
    public float mass { get; set; } = 1f;
    public float drag { get; set; }
    public float angularDrag { get; set; } = 0.05f;
    public bool isKinematic { get; set; }
    public bool useGravity { get; set; } = true;
    public Vector3 velocity { get; set; }

    // Impulse and velocity-change forces change the kept velocity; no simulation moves the body.
    public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
    {
        if (isKinematic) return;
        if (mode == ForceMode.Impulse) velocity = velocity + force / (mass > 0f ? mass : 1f);
        else if (mode == ForceMode.VelocityChange) velocity = velocity + force;
    }

    /// <summary>
    /// The position is ignored, so no spin results, unlike Unity, which also adds torque when the
    /// position is away from the centre of mass.
    /// </summary>
    public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode = ForceMode.Force) => AddForce(force, mode);
}

public sealed class Collision { }

public sealed class ControllerColliderHit { }

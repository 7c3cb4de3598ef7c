using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Hand-made impact motion of objects knocked about outside the physics engine: each object's
/// velocity and whether it stands on the ground, with wall bounces and push-outs from its collide
/// handler.
/// </summary>
public class IzCustomImpactManager
{
    private class ImpactState
    {
        public Vector3 velocity;
        public bool isGround;
    }

    private static IzCustomImpactManager ms_kInstance;
    private Dictionary<GameObject, ImpactState> m_dicState = new Dictionary<GameObject, ImpactState>();

    public static IzCustomImpactManager GetInstance()
    {
        if (ms_kInstance == null)
        {
            ms_kInstance = new IzCustomImpactManager();
        }
        return ms_kInstance;
    }

    private ImpactState GetState(GameObject go)
    {
        ImpactState state;
        if (!m_dicState.TryGetValue(go, out state))
        {
            state = new ImpactState();
            m_dicState[go] = state;
        }
        return state;
    }

    /// <summary>
    /// Bounces the object's velocity off a wall with the given face normal.
    /// </summary>
    public void HitWall(GameObject go, Vector3 wallNormal)
    {
        ImpactState state = GetState(go);
        state.velocity = Vector3.Reflect(state.velocity, wallNormal.normalized);
    }

    public void SetIsGround(GameObject go, bool isGround)
    {
        GetState(go).isGround = isGround;
    }

    public Vector3 GetObjectVelocity(GameObject go)
    {
        return GetState(go).velocity;
    }

    public void SetVelocity(GameObject go, Vector3 velocity)
    {
        GetState(go).velocity = velocity;
    }

    public void PushOut(GameObject go, Vector3 offset)
    {
        go.transform.position += offset;
    }
}

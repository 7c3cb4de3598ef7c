using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Walks a transform hierarchy depth first, parent before children.
/// </summary>
public static class IzNodeTraveler
{
    /// <summary>
    /// Called for each node; returning false stops the whole walk.
    /// </summary>
    public delegate bool ON_WALK(Transform kNode);

    /// <summary>
    /// Visits kRoot and everything under it until fnWalk returns false. The children are listed
    /// before they are visited, so a callback may detach or destroy the node it is given.
    /// </summary>
    public static bool TravelNodeFirstStop(Transform kRoot, ON_WALK fnWalk)
    {
        if (kRoot == null)
        {
            return true;
        }
        if (!fnWalk(kRoot))
        {
            return false;
        }
        List<Transform> children = new List<Transform>();
        for (int i = 0; i < kRoot.childCount; i++)
        {
            children.Add(kRoot.GetChild(i));
        }
        for (int i = 0; i < children.Count; i++)
        {
            if (!TravelNodeFirstStop(children[i], fnWalk))
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// The first node named strName in the walk from kRoot (kRoot included), or null.
    /// </summary>
    public static Transform FindFirstNodeByName(Transform kRoot, string strName)
    {
        Transform kFound = null;
        TravelNodeFirstStop(kRoot, delegate(Transform kNode)
        {
            if (kNode.name == strName)
            {
                kFound = kNode;
                return false;
            }
            return true;
        });
        return kFound;
    }
}

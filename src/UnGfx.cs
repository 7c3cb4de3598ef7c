using System;
using UnityEngine;

/// <summary>
/// Hierarchy helpers for models: layers, traversal, lookup by name and attaching.
/// </summary>
public static class UnGfx
{
    public static void SetLayerRecursively(GameObject go, int layer)
    {
        DepthFirstTraversal(go.transform, t => t.gameObject.layer = layer);
    }

    /// <summary>
    /// Visits root, then each child's subtree in order.
    /// </summary>
    public static void DepthFirstTraversal(Transform root, Action<Transform> visit)
    {
        visit(root);
        for (int i = 0; i < root.childCount; i++)
        {
            DepthFirstTraversal(root.GetChild(i), visit);
        }
    }

    /// <summary>
    /// The first node named name in root's subtree (root included), depth first; null if none.
    /// </summary>
    public static Transform FindNode(Transform root, string name)
    {
        if (root.name == name)
        {
            return root;
        }
        for (int i = 0; i < root.childCount; i++)
        {
            Transform found = FindNode(root.GetChild(i), name);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }

    /// <summary>
    /// Puts child under parent, keeping its local position, rotation and scale.
    /// </summary>
    public static void Attach(Transform parent, Transform child)
    {
        child.SetParent(parent, false);
    }

    public static void Identity(Transform t)
    {
        t.localPosition = Vector3.zero;
        t.localRotation = Quaternion.identity;
        t.localScale = Vector3.one;
    }

    public static T GetSafeComponent<T>(GameObject go) where T : Component
    {
        T component = go.GetComponent<T>();
        if (component == null)
        {
            component = go.AddComponent<T>();
        }
        return component;
    }

    public static void Assert(bool condition, string message)
    {
        if (!condition)
        {
            Logger.LogError(message);
        }
    }
}

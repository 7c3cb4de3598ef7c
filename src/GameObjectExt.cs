using UnityEngine;

/// <summary>
/// Instantiate and Destroy as the game calls them: the copy can be made active or inactive in one
/// call, and destroying nothing is allowed.
/// </summary>
public static class GameObjectExt
{
    /// <summary>
    /// A copy of original with original's active state.
    /// </summary>
    public static T Instantiate<T>(this T original) where T : Object
    {
        return Object.Instantiate(original);
    }

    /// <summary>
    /// A copy of original (a GameObject or a component on one), then activated or deactivated.
    /// </summary>
    public static T Instantiate<T>(this T original, bool active) where T : Object
    {
        T copy = Object.Instantiate(original);
        GameObject go = copy is Component ? (copy as Component).gameObject : copy as GameObject;
        if (go != null)
        {
            go.SetActiveExt(active);
        }
        return copy;
    }

    public static void Destroy(this Object obj)
    {
        if (obj != null)
        {
            Object.Destroy(obj);
        }
    }
}

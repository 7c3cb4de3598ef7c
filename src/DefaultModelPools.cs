using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pool of the placeholder objects entities stand on until their real model has loaded. A
/// recycled placeholder is hidden and parked at the root until it is handed out again.
/// </summary>
public static class DefaultModelPools
{
    private static Stack<GameObject> ms_kPool = new Stack<GameObject>();

    /// <summary>
    /// A pooled placeholder, shown again, or null when the pool is empty.
    /// </summary>
    public static GameObject GetGameObject()
    {
        while (ms_kPool.Count > 0)
        {
            GameObject go = ms_kPool.Pop();
            // Objects destroyed with their scene are dropped.
            if (go != null)
            {
                go.SetActive(true);
                return go;
            }
        }
        return null;
    }

    public static void RecycleGameObject(GameObject go)
    {
        if (go == null || ms_kPool.Contains(go))
        {
            return;
        }
        go.SetActive(false);
        go.transform.SetParent(null);
        ms_kPool.Push(go);
    }

    public static void ReleaseAll()
    {
        while (ms_kPool.Count > 0)
        {
            GameObject go = ms_kPool.Pop();
            if (go != null)
            {
                Object.Destroy(go);
            }
        }
    }
}

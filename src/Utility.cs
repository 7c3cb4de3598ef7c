using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Helpers for the avatar and shop code: id lists to and from "1,2,3", a child found by name at
/// any depth, a copy placed under a parent, a random list entry.
/// </summary>
public static class Utility
{
    /// <summary>
    /// "1,2,3" gives [1, 2, 3]; null or empty gives an empty list.
    /// </summary>
    public static List<int> str2IntList(string str)
    {
        List<int> list = new List<int>();
        if (string.IsNullOrEmpty(str))
        {
            return list;
        }
        string[] parts = str.Split(',');
        for (int i = 0; i < parts.Length; i++)
        {
            if (parts[i].Trim().Length > 0)
            {
                list.Add(int.Parse(parts[i]));
            }
        }
        return list;
    }

    public static string IntList2str(List<int> list)
    {
        return list == null ? string.Empty : string.Join(",", list);
    }

    /// <summary>
    /// The first descendant of parent named name, searched depth first; null if there is none.
    /// </summary>
    public static Transform FindChild(Transform parent, string name)
    {
        for (int i = 0; i < parent.childCount; i++)
        {
            Transform child = parent.GetChild(i);
            if (child.name == name)
            {
                return child;
            }
            child = FindChild(child, name);
            if (child != null)
            {
                return child;
            }
        }
        return null;
    }

    /// <summary>
    /// A copy of original under parent, keeping its local position, rotation and scale.
    /// </summary>
    public static GameObject Instantiate(GameObject original, Transform parent)
    {
        return Object.Instantiate(original, parent, false);
    }

    /// <summary>
    /// A random entry of list; 0 when it is empty.
    /// </summary>
    public static int GetRandom(List<int> list)
    {
        if (list == null || list.Count == 0)
        {
            return 0;
        }
        return list[Random.Range(0, list.Count)];
    }
}

/*
 * Each time the component is enabled, it splits the inspector string on spaces and newlines and
 * rebuilds the list with one Vector3 for every three consecutive numbers.
 */
using UnityEngine;
using System.Collections.Generic;

public class Test : MonoBehaviour
{
    public string input;
    List<Vector3> list = new List<Vector3>();

    void OnEnable()
    {
        string str = input.Replace("\n", " ");
        var strs = str.Split(new string[] { " " }, System.StringSplitOptions.RemoveEmptyEntries);
        list.Clear();
        Debug.LogErrorFormat("strs: {0}", strs.Length);
        // The tokens "1 2 3 4 5 6" give two points, (1,2,3) and (4,5,6).
        for (int i = 0; i < strs.Length; i += 3)
        {
            var x = float.Parse(strs[i].Trim());
            var y = float.Parse(strs[i + 1].Trim());
            var z = float.Parse(strs[i + 2].Trim());
            list.Add(new Vector3(x, y, z));
        }
    }

    void Update()
    {
    }
}

using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Named references set on a prefab: propNames[i] names propValues[i] (mount points such as
/// "Body" or "FirePoint_2", UI parts, scene props). nameHeight is where the name HUD floats.
/// </summary>
public class PropsProxy : MonoBehaviour
{
    public string[] propNames = new string[0];
    public Object[] propValues = new Object[0];
    public float nameHeight = 2f;

    public int propsCount
    {
        get { return propValues.Length; }
    }

    /// <summary>
    /// The value named name as T: the value itself, its GameObject, or a T component on it; null
    /// when the name is unknown or nothing matches.
    /// </summary>
    public T Get<T>(string name) where T : Object
    {
        int index = System.Array.IndexOf(propNames, name);
        if (index < 0 || index >= propValues.Length || propValues[index] == null)
        {
            return null;
        }
        Object value = propValues[index];
        if (value is T)
        {
            return value as T;
        }
        GameObject go = value is Component ? (value as Component).gameObject : value as GameObject;
        if (go == null)
        {
            return null;
        }
        if (typeof(T) == typeof(GameObject))
        {
            return go as T;
        }
        return go.GetComponent(typeof(T)) as T;
    }

    public GameObject GetGameObject(string name)
    {
        return Get<GameObject>(name);
    }
}

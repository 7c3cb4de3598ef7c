using UnityEngine;

/// <summary>
/// Single instance of a MonoBehaviour, on a GameObject of its own made on first use and kept
/// across scenes. A destroyed instance is made again.
/// </summary>
public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T m_kInstance;

    public static T Instance
    {
        get
        {
            if (m_kInstance == null)
            {
                GameObject go = new GameObject(typeof(T).Name);
                DontDestroyOnLoad(go);
                m_kInstance = go.AddComponent<T>();
            }
            return m_kInstance;
        }
    }

    public static T GetInstance()
    {
        return Instance;
    }
}

/// <summary>
/// Lazy single instance of a plain class, made on first use.
/// </summary>
public class Singleton<T> where T : class, new()
{
    private static T m_kInstance;

    public static T Instance
    {
        get
        {
            if (m_kInstance == null)
            {
                m_kInstance = new T();
            }
            return m_kInstance;
        }
    }

    public static T GetInstance()
    {
        return Instance;
    }
}

using System.Collections.Generic;

/// <summary>
/// Pool of IzPoolElement objects: made ahead with InitData(initParam), handed out with
/// InitForUse(param) and taken back with Clear(). It grows when empty.
/// </summary>
public class IzObjectPool<T> where T : IzPoolElement, new()
{
    private Stack<T> m_kFree = new Stack<T>();
    private object m_kInitParam;

    public IzObjectPool(int iSize, object initParam = null)
    {
        m_kInitParam = initParam;
        for (int i = 0; i < iSize; i++)
        {
            m_kFree.Push(Create());
        }
    }

    private T Create()
    {
        T obj = new T();
        obj.InitData(m_kInitParam);
        return obj;
    }

    public T FetchObject(object param)
    {
        T obj = m_kFree.Count > 0 ? m_kFree.Pop() : Create();
        obj.InitForUse(param);
        return obj;
    }

    public void ReturnObject(T obj)
    {
        if (obj == null || m_kFree.Contains(obj))
        {
            return;
        }
        obj.Clear();
        m_kFree.Push(obj);
    }
}

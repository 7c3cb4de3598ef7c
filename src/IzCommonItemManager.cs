/*
 * Pools items of one type and ticks the active ones through an intrusive doubly linked list that
 * runs through each item's m_kPre and m_kNext. GetItem takes an item from the cache or creates
 * one, and Reset is called either way. Active pushes the item at the head. Deactive only queues
 * the item; the next OnTick first unlinks queued items into the cache, then updates the rest from
 * the head. Because of this, items may deactivate themselves during OnUpdate without breaking the
 * walk.
 */
using Engine;
using System.Collections.Generic;

public class IzCommonItem
{
    public IzCommonItem m_kPre;
    public IzCommonItem m_kNext;

    public virtual void Reset()
    {

    }

    public virtual void OnUpdate(float fIntervalTime)
    {
    }
}

public class IzCommonItemManager<T> : ITick  where T : IzCommonItem, new()
{
    public static IzCommonItemManager<T> ms_kSig;

    private HashSet<T> m_listCache;
    private T m_kActiveRoot;
    private HashSet<T> m_listDeactive;

    /// <summary>
    /// A second instance logs an error and returns before creating its sets or registering, so
    /// ms_kSig keeps the first instance.
    /// </summary>
    public IzCommonItemManager()
    {
        if (null != ms_kSig)
        {
            Logger.LogError("This is a singlon: " + this);
            return;
        }

        ms_kSig = this;

        m_listCache = new HashSet<T>();
        m_listDeactive = new HashSet<T>();

        Singleton<TickManager>.Instance.AddTick(this);
    }

    public T GetItem()
    {
        T kItem;
        if (m_listCache.Count > 0)
        {
            // Takes whichever item the set yields first; the order of the cache carries no
            // meaning.
            var enumer = m_listCache.GetEnumerator();
            enumer.MoveNext();
            kItem = enumer.Current;
            m_listCache.Remove(kItem);
        }
        else
        {
            kItem = new T();
        }

        kItem.Reset();
        return kItem;
    }

    public void Active(T kItem)
    {
        kItem.m_kNext = m_kActiveRoot;
        kItem.m_kPre = null;
        if (null != m_kActiveRoot)
        {
            m_kActiveRoot.m_kPre = kItem;
        }
        m_kActiveRoot = kItem;
    }

    public void Deactive(T kItem)
    {
        // A HashSet, so deactivating the same item twice before a tick reclaims it only once.
        m_listDeactive.Add(kItem);
    }

    private void ReclaimItemImpl(T kItem)
    {
        if (null != kItem.m_kPre)
        {
            kItem.m_kPre.m_kNext = kItem.m_kNext;
        }

        if (null != kItem.m_kNext)
        {
            kItem.m_kNext.m_kPre = kItem.m_kPre;
        }

        // If the head is removed, its successor becomes the new head.
        if (kItem == m_kActiveRoot)
        {
            m_kActiveRoot = kItem.m_kNext as T;
        }

        kItem.m_kPre = null;
        kItem.m_kNext = null;
        m_listCache.Add(kItem);
    }

    public void OnTick(float fIntervalTime)
    {
        var enumer = m_listDeactive.GetEnumerator();
        while (enumer.MoveNext())
        {
            ReclaimItemImpl(enumer.Current);
        }
        m_listDeactive.Clear();

        T kCurItem = m_kActiveRoot;
        while (null != kCurItem)
        {
            kCurItem.OnUpdate(fIntervalTime);
            kCurItem = kCurItem.m_kNext as T;
        }
    }
}

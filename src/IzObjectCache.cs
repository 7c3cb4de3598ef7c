/*
 * Keeps values in insertion order in a linked list and indexes them by key in a dictionary.
 * PushIntoCache appends a value. Once the dictionary count reaches the cache size, it evicts and
 * returns the oldest value, so at most cacheSize - 1 entries stay. GetObject removes the value
 * under its key from both structures and hands it back, or returns default when the key is absent.
 */
using System.Collections.Generic;
using System.Linq;

public sealed class IzObjectCache<K, V> where V : new()
{
    private readonly LinkedList<V> m_listCache;
    private Dictionary<K, V> m_dictIndex;

    private readonly int m_iCacheSize;
    public IzObjectCache(int cacheSize)
    {
        m_listCache = new LinkedList<V>();
        m_dictIndex = new Dictionary<K, V>(cacheSize);
        m_iCacheSize = cacheSize;
    }

    #region Properties

    public int CacheSize
    {
        get { return m_iCacheSize; }
    }

    public int Count
    {
        get { return m_listCache.Count; }
    }

    #endregion

    public V GetObject(K idx)
    {
        if (m_dictIndex.ContainsKey(idx))
        {
            var obj = m_dictIndex[idx];
            m_dictIndex.Remove(idx);

            var item = new V();
            List<V> objs = new List<V>(m_listCache.ToList());
            // Scans the whole list for a value equal to obj; the last match wins.
            for (int i = 0; i < objs.Count; ++i)
            {
                V v = objs[i];
                if (v.Equals(obj))
                {
                    item = v;
                }
            }
            if(m_listCache.Contains(item))
                m_listCache.Remove(item);

            return obj;
        }
        else
            return default(V);
    }

    public V PushIntoCache(K idx, V value)
    {
        LinkedListNode<V> node = new LinkedListNode<V>(value);
        m_listCache.AddLast(node);
        // Dictionary.Add throws if idx is already present.
        m_dictIndex.Add(idx, value);

        // Example with size 3: pushing a and b leaves 2 entries. Pushing c reaches 3, so a is
        // evicted and returned.
        if (m_dictIndex.Count >= m_iCacheSize)
        {
            V pop = m_listCache.First.Value;
            m_listCache.RemoveFirst();
            K key = default(K);
            // The evicted key is found by scanning for the first entry whose value equals the
            // popped value.
            foreach (var kv in m_dictIndex)
            {
                if (kv.Value.Equals(pop))
                {
                    key = kv.Key;
                    break;
                }
            }
            if (m_dictIndex.ContainsKey(key))
            {
                m_dictIndex.Remove(key);
            }
            // (no comment)
            return pop;
        }

        return default(V);
    }
}

/*
 * Pools released IzTracer objects by tracer id: ReclaimTracer appends to the list for an id,
 * GetTracer reuses the first entry through LoadRes or builds a new tracer, and ReleaseAllTracer
 * destroys every pooled entry. The first instance constructed becomes ms_kSig.
 */
using UnityEngine;
using System.Collections.Generic;

public class IzTracerCache
{
    public static IzTracerCache ms_kSig;
    protected Dictionary<uint, List<IzTracer>> m_mapCache = null;

    public IzTracerCache()
    {
        if (ms_kSig != null)
        {
            Debug.LogError("This is a singlon: IzTracerCache");
            return;
        }
        ms_kSig = this;
        m_mapCache = new Dictionary<uint, List<IzTracer>>();
    }

    public void GetTracer(uint uiTracerID, IzTracer.ON_RES_LOAD_FINISH fnResLoadFinish)
    {
        List<IzTracer> kCache;
        IzTracer kTracer;
        if (m_mapCache.ContainsKey(uiTracerID))
        {
            kCache = m_mapCache[uiTracerID];
            if (kCache.Count > 0)
            {
                kTracer = kCache[0];
                // Removing index 0 hands out the oldest reclaimed tracer first.
                kCache.RemoveAt(0);
                kTracer.LoadRes(uiTracerID, fnResLoadFinish);
                return;
            }
        }

        // GetTracer returns nothing, so the caller receives the tracer only through
        // fnResLoadFinish.
        kTracer = new IzTracer();
        kTracer.LoadRes(uiTracerID, fnResLoadFinish);
    }

    public void ReclaimTracer(IzTracer kTracer)
    {
        List<IzTracer> kCache;
        if (m_mapCache.ContainsKey(kTracer.id))
        {
            kCache = m_mapCache[kTracer.id];
        }
        else
        {
            kCache = new List<IzTracer>();
            m_mapCache[kTracer.id] = kCache;
        }

        kCache.Add(kTracer);
    }

    public void ReleaseAllTracer()
    {
        foreach (KeyValuePair<uint, List<IzTracer>> kKeyValue in m_mapCache)
        {
            for (int i = 0; i < kKeyValue.Value.Count; ++i)
            {
                // Release(false) does not call ReclaimTracer, so the dictionary is not modified
                // while it is being enumerated.
                kKeyValue.Value[i].Release(false);
            }
        }
        m_mapCache.Clear();

    }
}

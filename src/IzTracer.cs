/*
 * Holds one tracer model with an animator: LoadRes requests the model from IzModelCache by id,
 * wraps its Animator in AnimatorWrap and parents it to whatever Attach supplied, and Update ticks
 * the animator only while a parent is set. Release either files the object in IzTracerCache with
 * its model kept, or destroys the model. The flags m_bLoading, m_bReleased and m_bNeedCache carry
 * what happened during a pending load into the load callback, which then adopts, parents or
 * destroys the model.
 */
using UnityEngine;

public class IzTracer
{
    protected GameObject m_kGO;
    protected AnimatorWrap m_kAniWrap;
    protected GameObject m_kParent;

    /// <summary>
    /// uint.MaxValue marks a tracer with no model id; Release(false) puts it back to this value.
    /// </summary>
    protected uint m_uiTracerID = uint.MaxValue;
    protected bool m_bReleased = false;
    protected bool m_bNeedCache = true;

    private bool m_bLoading = false;
    public delegate void ON_RES_LOAD_FINISH(IzTracer kTracer, bool bSucceed);

    private ON_RES_LOAD_FINISH m_fnLastResLoadFinish = null;

    public uint id { get { return m_uiTracerID; } }

    /// <summary>
    /// With bCache true the model and animator stay and the object is filed in IzTracerCache under
    /// its current id; with false they are destroyed. Both paths clear the parent and the pending
    /// callback.
    /// </summary>
    public void Release(bool bCache=true)
    {
        m_bNeedCache = bCache;
        if (!bCache)
        {
            m_kAniWrap = null;
            if (m_kGO != null)
            {
                m_kGO.Destroy();
                m_kGO = null;
            }
            m_uiTracerID = uint.MaxValue;
        }
        else
        {
            IzTracerCache.ms_kSig.ReclaimTracer(this);
        }
        m_kParent = null;
        m_bReleased = true;
        m_fnLastResLoadFinish = null;
    }

    public void LoadRes(uint uiID, ON_RES_LOAD_FINISH fnFinish=null)
    {
        // While a load is pending, a second call only swaps the callback and marks the tracer as in
        // use again. Only the latest callback runs when the load ends.
        if (m_bLoading)
        {
            m_bReleased = false;
            m_fnLastResLoadFinish = fnFinish;
            return;
        }

        // A tracer reused from the cache still owns its model, so it reports success at once
        // without loading again.
        if (m_kGO != null)
        {
            if (fnFinish != null)
            {
                fnFinish(this, true);
            }
            return;
        }

        IzModelCache.ON_MODEL_LOADED kLoaded = new IzModelCache.ON_MODEL_LOADED((GameObject kGO, object kArg) =>
        {
            m_bLoading = false;
            if (kGO == null)
            {
                if (m_fnLastResLoadFinish != null)
                {
                    m_fnLastResLoadFinish(this, false);
                }
                return;
            }

            // Released without caching while the load was pending: the model is stored first so
            // that Release(false) destroys it.
            if (m_bReleased && !m_bNeedCache)
            {
                m_kGO = kGO;
                Release(false);
                return;
            }

            Animator animator = kGO.GetComponent<Animator>();
            if (animator == null)
            {
                Logger.LogError("Can not find Animator on Tracer: " + uiID);
                if (m_fnLastResLoadFinish != null)
                {
                    m_fnLastResLoadFinish(this, false);
                }
                Release(false);
                return;
            }

            m_kGO = kGO;
            m_kAniWrap = new AnimatorWrap(animator);

            // A tracer released with caching keeps the model for reuse but gets no parent and no
            // callback.
            if (!m_bReleased)
            {
                if (m_kParent != null)
                {
                    kGO.transform.parent = m_kParent.transform;
                }

                if (m_fnLastResLoadFinish != null)
                {
                    m_fnLastResLoadFinish(this, true);
                }
            }
        });

        string kResPath = URLConst.GetTracer(uiID.ToString());
        m_uiTracerID = uiID;
        IzModelCache.ms_kSig.GetModel(kResPath, kLoaded, null, (int)PriorityTable.ePriority.TICKMAX, false);
        // The lambda reads m_fnLastResLoadFinish rather than fnFinish, so a later LoadRes during
        // the load can replace the callback.
        m_bLoading = true;
        m_fnLastResLoadFinish = fnFinish;
    }

    public void Attach(GameObject kParent)
    {
        m_kParent = kParent;
        
        if (m_kGO != null)
        {
            m_kGO.transform.parent = kParent.transform;
        }
    }

    /// <summary>
    /// Detach only unparents the model; m_kParent stays set, so Update keeps ticking the animator.
    /// </summary>
    public void Detach()
    {
        if (m_kParent == null)
        {
            return;
        }
        if (m_kGO == null)
        {
            return;
        }
        
        m_kGO.transform.parent = null;
    }

    public AnimatorWrap aniWrap { get { return m_kAniWrap; } }

    public void Update(float fIntervalTime)
    {
        if (m_kParent == null)
        {
            return;
        }
        if (m_kAniWrap == null)
        {
            return;
        }
        m_kAniWrap.Update(fIntervalTime);
    }
}

using UnityEngine;

/// <summary>
/// How an effect plays; the stand-in plays each mode alike, until the end time or Stop.
/// </summary>
public enum EFFECT_PLAY_MODE
{
    EPM_NORMAL = 0,
    EPM_LOOP = 1,
    SINGLE = 2,
}

/// <summary>
/// One particle effect (bundle URLConst.GetEffect(id)), made by IzCommonEffectManager.CreateEffect. Load it
/// with LoadResByType, place it in the callback, then Play. After the hit time the hit callback runs; at the
/// end time the end callback runs, or, when there is none, the effect stops, leaves its parent and is
/// released. Release gives the model back to IzModelCache (or destroys it) and the effect to the manager.
/// </summary>
public class IzCommonEffect : IzCommonItem
{
    public delegate void ON_LOAD_RES_FINISH(IzCommonEffect kEffect, bool bSucceed, object kArg);
    public delegate void ON_END(IzCommonEffect kEffect, string strAniName, object kArg);

    public GameObject m_kGO;
    public Transform m_kTRS;

    private uint m_uiEffectID;
    private string m_strURL;
    private string m_strAniName;
    private int m_iSerial;
    private bool m_bCache;
    private bool m_bActive;
    private bool m_bPlaying;
    private bool m_bReleased;
    private bool m_bHitDone;
    private float m_fTime;
    private float m_fEndTime;
    private float m_fHitTime;
    private ON_END m_fnEnd;
    private object m_kEndArg;
    private ON_END m_fnHit;
    private object m_kHitArg;

    public uint id { get { return m_uiEffectID; } }

    public override void Reset()
    {
        m_iSerial++;
        m_kGO = null;
        m_kTRS = null;
        m_strURL = null;
        m_strAniName = null;
        m_bCache = true;
        m_bActive = false;
        m_bPlaying = false;
        m_bReleased = false;
        m_bHitDone = false;
        m_fTime = 0f;
        m_fEndTime = -1f;
        m_fHitTime = -1f;
        m_fnEnd = null;
        m_kEndArg = null;
        m_fnHit = null;
        m_kHitArg = null;
    }

    public void Init(uint uiEffectID)
    {
        m_uiEffectID = uiEffectID;
        m_strURL = URLConst.GetEffect(uiEffectID.ToString());
    }

    /// <summary>
    /// bCache: whether the model goes back to IzModelCache (true) or is destroyed when the effect
    /// releases itself at its end.
    /// </summary>
    public void LoadResByType(ON_LOAD_RES_FINISH fnFinish, object kArg = null, bool bCache = true)
    {
        m_bCache = bCache;
        int iSerial = m_iSerial;
        string strURL = m_strURL;
        IzModelCache.ms_kSig.GetModel(strURL, (GameObject kGO, object kModelArg) =>
        {
            // Released (and perhaps handed out again) while loading: the model is not used.
            if (iSerial != m_iSerial || m_bReleased)
            {
                IzModelCache.ms_kSig.ReclaimModel(strURL, kGO);
                return;
            }
            m_kGO = kGO;
            m_kTRS = kGO != null ? kGO.transform : null;
            if (fnFinish != null)
            {
                fnFinish(this, kGO != null, kArg);
            }
        });
    }

    public void SetEndCallback(ON_END fnEnd, object kArg = null)
    {
        m_fnEnd = fnEnd;
        m_kEndArg = kArg;
    }

    public void SetHitCallback(ON_END fnHit, object kArg = null)
    {
        m_fnHit = fnHit;
        m_kHitArg = kArg;
    }

    /// <summary>
    /// Seconds from Play to the end; without one the effect plays until Stop or Release.
    /// </summary>
    public void SetNotCacheEffectEndTime(float fTime)
    {
        m_fEndTime = fTime;
    }

    public void SetNotCacheEffectHitTime(float fTime)
    {
        m_fHitTime = fTime;
    }

    /// <summary>
    /// strAniName: the Animator state to play (null: the default one); it is passed to the callbacks.
    /// </summary>
    public void Play(string strAniName = null, EFFECT_PLAY_MODE eMode = EFFECT_PLAY_MODE.EPM_NORMAL)
    {
        if (m_kGO == null || m_bReleased)
        {
            return;
        }
        m_strAniName = strAniName;
        m_kGO.SetActive(true);
        Animator animator = m_kGO.GetComponent<Animator>();
        if (animator != null && strAniName != null)
        {
            animator.Play(strAniName);
        }
        foreach (ParticleSystem ps in m_kGO.GetComponentsInChildren<ParticleSystem>())
        {
            ps.Play();
        }
        m_fTime = 0f;
        m_bHitDone = false;
        m_bPlaying = true;
        if (!m_bActive)
        {
            m_bActive = true;
            IzCommonEffectManager.ms_kSig.Active(this);
        }
    }

    public void Stop()
    {
        m_bPlaying = false;
        if (m_kGO != null)
        {
            foreach (ParticleSystem ps in m_kGO.GetComponentsInChildren<ParticleSystem>())
            {
                ps.Stop();
            }
        }
    }

    /// <summary>
    /// m_kGO and m_kTRS stay readable until the effect is handed out again.
    /// </summary>
    public void Release(bool bCache = true)
    {
        if (m_bReleased)
        {
            return;
        }
        Stop();
        m_bReleased = true;
        if (m_kGO != null)
        {
            if (bCache)
            {
                IzModelCache.ms_kSig.ReclaimModel(m_strURL, m_kGO);
            }
            else
            {
                GameObjectExt.Destroy(m_kGO);
            }
        }
        m_bActive = false;
        IzCommonEffectManager.ms_kSig.Deactive(this);
    }

    public override void OnUpdate(float fIntervalTime)
    {
        if (!m_bPlaying)
        {
            return;
        }
        m_fTime += fIntervalTime;
        if (!m_bHitDone && m_fHitTime >= 0f && m_fTime >= m_fHitTime)
        {
            m_bHitDone = true;
            if (m_fnHit != null)
            {
                m_fnHit(this, m_strAniName, m_kHitArg);
            }
        }
        if (m_bPlaying && m_fEndTime > 0f && m_fTime >= m_fEndTime)
        {
            m_bPlaying = false;
            if (m_fnEnd != null)
            {
                m_fnEnd(this, m_strAniName, m_kEndArg);
                return;
            }
            Stop();
            if (m_kTRS != null)
            {
                m_kTRS.parent = null;
            }
            Release(m_bCache);
        }
    }
}

/*
 * Plays a level-up banner and particle effect on the UI. SetEffectParentLayer has to run first,
 * because it stores the parent layer and builds a hidden image showing the "LevelUp" sprite under
 * it. PlayLevelUpEffect then shows that image at zero alpha and creates effect 7000. Once the
 * effect loads, it is parented to the same layer and played. The effect's hit callback runs a
 * DOTween sequence that fades the image in, raises it, fades it out and hides it again.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace Engine
{
public class UGUIEffectManager
{
    public UGUIEffectManager()
    {
        m_levelUpEffect = null;
    }

    public static UGUIEffectManager Instance
    {
        get
        {
            if (instance == null)
                instance = new UGUIEffectManager();
            return instance;
        }
    }

    public static UGUIEffectManager GetInstance()
    {
        return Instance;
    }

    public void PlayLevelUpEffect()
    {
        if (m_levelUpImageCP != null)
        {
            m_levelUpImage.SetActiveExt(true);
            // A near-instant fade to alpha 0 leaves the image active but invisible, so the fade-in
            // from the hit callback starts from transparent.
            m_levelUpImageCP.CrossFadeAlpha(0f, 0.001f, false);
        }

        // Runs when the effect's resources finish loading; it reads m_uiEffectLayer, so
        // SetEffectParentLayer must already have been called.
        IzCommonEffect.ON_LOAD_RES_FINISH HandlerOnLoadResFinish = delegate(IzCommonEffect kEff, bool bSucceed, object kArg)
        {
            kEff.m_kGO.layer = LayerName.iUILayer;
            kEff.m_kTRS.SetParentExt(m_uiEffectLayer.transform);

            kEff.m_kTRS.localScale = new Vector3(1f, 1f, 1f);
            kEff.m_kTRS.localPosition = new Vector3(0f, 100f, 0f);

            UGUIDepth depth = null;
            // A UGUIDepth already on the effect object is reused rather than duplicated; either
            // way it ends up non-UI with order 1.
            if (kEff.m_kGO.GetComponent<UGUIDepth>() == null)
            {
                depth = kEff.m_kGO.AddComponent<UGUIDepth>();
            }
            else
            {
                depth = kEff.m_kGO.GetComponent<UGUIDepth>();
            }
                depth.isUI = false;
                depth.order = 1;
                kEff.SetNotCacheEffectEndTime(0.5f);
                kEff.SetNotCacheEffectHitTime(0.2f);

                kEff.Play();
                kEff.m_kGO.SetActiveExt(true);
            };

        IzCommonEffect item = IzCommonEffectManager.ms_kSig.CreateEffect(7000);

        // The hit callback is registered before loading starts, so it is in place before the load
        // handler calls Play.
        item.SetHitCallback(OnLevelUpHitCallBack);
        item.LoadResByType(HandlerOnLoadResFinish);

    }

    public void SetEffectParentLayer(GameObject obj)
    {
        m_uiEffectLayer = obj;
        m_levelUpImage = new GameObject();
        m_levelUpImage.name = "levelUpLayer";
        m_levelUpImage.transform.SetParentExt(m_uiEffectLayer.transform);
        m_levelUpImageCP = m_levelUpImage.gameObject.AddComponent<Image>();
        m_levelUpRectTrans = m_levelUpImage.transform as RectTransform;
        m_levelUpRectTrans.anchoredPosition = new Vector3(0f, 100f, 0f);

        SpriteManager.GetInstance().SetCachedImage(m_levelUpImageCP, "LevelUp", false);
        m_levelUpImageCP.SetNativeSize();
        m_levelUpImage.ResetLocalScale();

        m_levelUpImage.SetActiveExt(false);
    }

    /// <summary>
    /// Timeline from the hit: the fade-in starts at 0 s, the rise to local y 220 runs from 1.0 to
    /// 1.5 s, the fade-out starts at 1.5 s, and the reset runs at 2.0 s.
    /// </summary>
    private void OnLevelUpHitCallBack(IzCommonEffect kEff, string strAniName, object kArg)
    {
        TweenCallback beginFadeInCallback = delegate()
        {
            m_levelUpImageCP.CrossFadeAlpha(1f, 0.5f, false);
        };
        // Captured so the reset step can put the image back at its starting height for the next
        // level-up.
        Vector3 startLocalPos = m_levelUpRectTrans.localPosition;
        Sequence seq = DOTween.Sequence();
        seq.AppendCallback(beginFadeInCallback);
        seq.AppendInterval(1f);
        seq.Append(m_levelUpRectTrans.DOLocalMoveY(220f, 0.5f));
        TweenCallback beginFadeOutCallback = delegate()
        {
            m_levelUpImageCP.CrossFadeAlpha(0f, 0.5f, false);
        };
        seq.AppendCallback(beginFadeOutCallback);
        seq.AppendInterval(0.5f);
        TweenCallback recycleEffect = delegate()
        {
            m_levelUpRectTrans.DORewind(true);
            m_levelUpRectTrans.localPosition = startLocalPos;
            m_levelUpImage.SetActiveExt(false);
        };
        seq.AppendCallback(recycleEffect);
        seq.Play();
    }

    private static UGUIEffectManager instance;

    private IzCommonEffect m_levelUpEffect;
    private GameObject m_levelUpImage;
    private GameObject m_uiEffectLayer;
    private Image m_levelUpImageCP;
    private RectTransform m_levelUpRectTrans;
}
}

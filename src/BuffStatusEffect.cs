/*
 * Keeps the ground and body effects shown for an entity's buffs. LoadFootEffect fetches a foot
 * effect model through the model cache. Its callback places the model, indexes its children by
 * name, shows the child for the owner (human, ally or enemy) and then sets isfnEffectReady.
 * ShowEffect switches the visible foot child and, for a numeric name, loads a body effect from the
 * buff config; HideEffect undoes both. OnUpdate must run every frame to keep both models on the
 * owner, and calls made before the foot model arrives return early.
 */
using Engine;
using LuaFramework;
using UnityEngine;
using System.Collections.Generic;

public class BuffStatusEffect
{
    protected GameObject m_kFootGO;
    protected string m_strFootURL;
    protected GameObject m_kBodyGO;
    protected string m_strBodyURL;
    protected Transform m_kMonster;
    /// <summary>
    /// Name last passed to ShowEffect; HideEffect falls back to it when given no name.
    /// </summary>
    private string m_strCurEffectName = string.Empty;
    /// <summary>
    /// Foot model children keyed by GameObject name, filled by SetFootEffect and read by ShowEffect
    /// and HideEffect.
    /// </summary>
    private Dictionary<string, Transform> m_dicFootTrans = new Dictionary<string, Transform>();
 
    protected EntityBase owner = null;

    /// <summary>
    /// Set true only after the foot model's load callback has chosen its first effect.
    /// </summary>
    public bool isfnEffectReady = false;
    public BuffStatusEffect(EntityBase owner) {
        this.owner = owner;
    }

    public void LoadFootEffect(string effectid = "FootEffect") {
        m_strFootURL = URLConst.GetEffect(effectid);
        // An owner that is not the main role is cast to EntityPlayer to read its camp: a camp
        // equal to USERTEAM shows "ally", and any other camp shows "enemy".
        IzModelCache.ON_MODEL_LOADED kCB = new IzModelCache.ON_MODEL_LOADED(delegate(GameObject kGO,System.Object kArg) {
            SetFootEffect(kGO);
            //刚登陆时
            if(owner is EntityMainRole)
                ShowEffect("human");
            else
            {
                //自己阵营
                if ((owner as EntityPlayer).camp == AppConst.USERTEAM)
                    ShowEffect("ally");
                else//敌方阵营
                    ShowEffect("enemy");
                    
            }

            isfnEffectReady = true;
		});
        IzModelCache.ms_kSig.GetModel(m_strFootURL, kCB, null);
    }
    private void SetFootEffect(GameObject kGO) {
        m_kFootGO = kGO;
        m_kFootGO.transform.position = owner.position;
        // Snaps the effect down to the ground hit point below the owner; OnUpdate later moves it
        // back to owner.position every frame.
        m_kFootGO.transform.position = GameTools.GetHitGroundPositionInScene(owner.position);
        m_kFootGO.transform.SetParentExt(SceneController.Instance.CurrentScene.effectTrans);
        m_kFootGO.SetActiveExt(true);
        owner.showBuffStatusEffect = false;

        // Only the first child with a given name is kept, and every child except one named
        // "shadow" starts hidden, so ShowEffect decides which marker appears.
        m_dicFootTrans.Clear();
        for (int i = 0; i < m_kFootGO.transform.childCount; i++)
        {
            Transform trans = m_kFootGO.transform.GetChild(i);

            string effectName = trans.name;
            if (!m_dicFootTrans.ContainsKey(effectName)) m_dicFootTrans[effectName] = trans;

            trans.gameObject.SetActiveExt(effectName == "shadow" );
        }
    }

    private void LoadBodyEffect(int buffid) {
        BuffVo vo = DataEntry.buffModel.GetConfig(buffid);
        m_strBodyURL = URLConst.GetEffect(vo.buffEffectId.ToString());
        IzModelCache.ON_MODEL_LOADED kCB = new IzModelCache.ON_MODEL_LOADED(delegate(GameObject kGO, System.Object kArg) 
        {
            SetBodyEffect(kGO);
		});
        IzModelCache.ms_kSig.GetModel(m_strBodyURL, kCB, null);
    }

    private void SetBodyEffect(GameObject kGO) {
        // Replacing a body effect destroys the old instance first, so this object holds at most
        // one body effect.
        if (m_kBodyGO != null) m_kBodyGO.Destroy();
        m_kBodyGO = kGO;
        m_kBodyGO.transform.SetParentExt(SceneController.Instance.CurrentScene.effectTrans);
        m_kBodyGO.SetActiveExt(true);
    }
    public void OnUpdate(float dt)
    {
        if (m_kFootGO != null)
        {
            //解决动画播放会影响特效坐标的问题
            m_kFootGO.transform.position = owner.position;
        }

        if (m_kBodyGO != null)
        {
            // The body effect floats 0.3 units above the owner's center point.
            m_kBodyGO.transform.position = owner.centerPos + Vector3.up * 0.3f;
        }
    }

    public bool ShowEffect(string effectId)
    {
        if (m_dicFootTrans == null || m_kFootGO == null || string.IsNullOrEmpty(effectId)) return false;

        //移除角色无关的特效
        if (!string.IsNullOrEmpty(m_strCurEffectName) &&
            m_strCurEffectName != "human" &&
            m_strCurEffectName != "line" &&
            m_strCurEffectName != "cursor"
            )
        {
            // The previous foot effect is hidden unless it was "human", "line" or "cursor", which
            // stay on beside the new one; hiding also returns any body effect to the cache.
            HideEffect(m_strCurEffectName);
        }
        
        // The name is recorded even when no child matches, so a later HideEffect with no argument
        // targets it and returns false.
        m_strCurEffectName = effectId;

        if (m_dicFootTrans.ContainsKey(effectId))
        {
            Transform trans = m_dicFootTrans[effectId];
            GameObject goTmp = trans.gameObject;
            // Each time the matching child is shown, it is reset to local offset (0, 0, 0.1) and
            // unit scale.
            goTmp.transform.localPosition = new Vector3(0, 0, 0.1f);
            goTmp.SetActiveExt(true);
            goTmp.transform.localScale = new Vector3(1, 1, 1);
        }
        //显示身体特效
        int buffid;
        // Only names that parse as integers are treated as buff ids and load a body effect; names
        // such as "ally" or "enemy" do not.
        if (int.TryParse(effectId, out buffid )) LoadBodyEffect(buffid);
        return true;
    }

    public bool HideEffect(string effectId = null, bool hideFoot = true)
    {
        if (m_dicFootTrans == null || m_kFootGO == null) return false;
        // A null or empty id means the current effect, and an unknown name returns false before
        // the body effect is touched.
        if (string.IsNullOrEmpty(effectId)) effectId = m_strCurEffectName;

        if(!m_dicFootTrans.ContainsKey(effectId)) return false;
        // With hideFoot false the foot child stays visible, but the body effect is still reclaimed
        // and its reference dropped.
        if (hideFoot) m_dicFootTrans[effectId].gameObject.SetActiveExt(false);
            
        IzModelCache.ms_kSig.ReclaimModel(m_strBodyURL, m_kBodyGO);
        m_kBodyGO = null;
        return true;
    }

    public void ShowFootGO()
    {
        if (m_kFootGO == null) return;
        m_kFootGO.SetActiveExt(true);
    }

    public void HideFootGO()
    {
        if (m_kFootGO == null) return;
        m_kFootGO.SetActiveExt(false);
    }

    public void Release(bool bCache = true)
    {
        m_kBodyGO.Destroy();
        m_kBodyGO = null;
        m_kFootGO.Destroy();
        m_kFootGO = null;

        m_kBodyGO = null;
        m_kFootGO = null;
    }
}

/*
 * A monster entity driven by config data and an AI. UpdateDataModel sets the prototype, level 1
 * stats and prefab, then starts loading; OnResLoaded, once the model is in, builds the AI from the
 * level's config, scales the model, sets the HUD name and level, plays a birth window when near
 * the main role and caches the renderer's shader and rim values. Hits swap in the ShineOnHit
 * shader and hook OnShowHitEffect onto the global timer, which pulses the rim brightness and
 * restores the cached shader and values once EffectTime has passed.
 */
using UnityEngine;
using UnityEngine.AI;

using Debug = UnityEngine.Debug;
using System.Collections.Generic;

using BehaviorDesigner.Runtime;

public class EntityMonster : EntityMoveable
{
    private Shader m_shaderDefault;

    /// <summary>
    /// Seconds since the last hit flash began; ShowHitEffect resets it to 0.
    /// </summary>
    private float m_fEffectLastTime;
    private float m_fHalfEffectTime;

	public Color RimColor = Color.white;
	public Color AmbientColor = Color.white;
    public float EffectTime = 0.1f;
    
    public float MinRimBrightness;
	public float MaxRimBrightness = 5.0f;
	public float AmbientBrightness = 1f;
    public float RimPow = 0.83f;

    private float m_fOriginAmbientBrightness;
    private float m_fOriginRimPow;
    private float m_fOriginRimBrightness;
    private Color m_kOriginRimColor;
    private Color m_kOriginAmbientColor;
    private bool m_bOriginShaderIsSpecRim;

    /// <summary>
    /// Rim brightness change per second, computed once in OnResLoaded: with the defaults, minimum
    /// 0, maximum 5 and EffectTime 0.1, it is 5 / 0.05 = 100.
    /// </summary>
    private float m_fRimChangeRate;
    private float m_fRimBrightness;

    MonsterVo m_kMonsterVo;
    MonsterProtoVo m_kMonsterProtoVo;

    bool isShowWaring;
    bool m_isBoss;
    bool isShowBossHp;
    bool isWaringEffectShowing;
    
    float m_BorningTime;
    float m_BorningCounter;
    bool isBorning;

    int m_bornActionID = 351000;

    public EntityMonster(int gid)
    {
        m_gid = gid;
        m_entityType = 4;
        // Every monster registers with the buff manager as it is constructed.
        Buff.BuffMgr.Instance.LoadObj(this);
    }

    public static EntityBase Creator(int gid)
    {
        return new EntityMonster(gid);
    }

    public override void ChangeLevel(int newLevel)
    {
        // The new level's stats are loaded before the base call, so m_kMonsterVo already matches
        // newLevel when the base and UpdateLevel run.
        m_kMonsterVo = DataEntry.monsterModel.GetMonsterVo(ProtoId, newLevel);
        base.ChangeLevel(newLevel);
        UpdateLevel(newLevel);
    }
    /// <summary>
    /// The level is reset to 1 here with its stats; ChangeLevel loads those of a new level, and
    /// InitConfigAttrs and StrengthMainAttribute read them.
    /// </summary>
    public void UpdateDataModel(MonsterProtoVo monsterVo, bool isWaringEffectShowing)
    {
        camp = Camp.NPC;
        showShadow = false;
        m_kMonsterProtoVo = monsterVo;
        this.isWaringEffectShowing = isWaringEffectShowing;
        isBorning = false;
        bodyType = BODY_TYPE.FLESH;
                        
        m_protoId = monsterVo.GetKey();
        m_lev = 1;
        m_kMonsterVo = DataEntry.monsterModel.GetMonsterVo(m_protoId, m_lev);
        m_prefabId = monsterVo.prefabid;
        m_moveSpeed = 2f;

        m_isBoss = monsterVo.IsBoss();
        CreateDefaultModel();
        LoadRes();

        ActionBegin_Const(ActionId.AttackIdle);
        ActionBegin_Const(ActionId.Idle);
        ActionBegin_Const(ActionId.Run);
        if (m_isBoss)
        {
            SetETBStatus(ENTITY_TREE_BEHAVIOR_STATUE.BOSS_NO_BORN);
        }
    }
    public override void InitConfigAttrs()
    {
        // Current life starts equal to max life, and spell and physical defense both take the same
        // armor value.
        InitAttr(BaseAttrType.CUR_LIFE, m_kMonsterVo.life, 0);
        InitAttr(BaseAttrType.MAX_LIFE, m_kMonsterVo.life, 0);
        InitAttr(BaseAttrType.ATT, m_kMonsterVo.att, 0);
        InitAttr(BaseAttrType.DEF, m_kMonsterVo.def, 0);
        InitAttr(BaseAttrType.SPELL_DEF, m_kMonsterVo.armor, 0);
        InitAttr(BaseAttrType.PHY_DEF, m_kMonsterVo.armor, 0);
        InitAttr(BaseAttrType.CRIT, m_kMonsterVo.crit, 0);
        InitAttr(BaseAttrType.CRIT_RESIST, m_kMonsterVo.anticrit, 0);
        InitAttr(BaseAttrType.POJI, m_kMonsterVo.poji, 0);
        InitAttr(BaseAttrType.POJI_RESIST, m_kMonsterVo.antipoji, 0);
        InitAttr(BaseAttrType.BLOCK, m_kMonsterVo.block, 0);
        InitAttr(BaseAttrType.BLOCK_RESIST, m_kMonsterVo.antiblock, 0);
        InitAttr(BaseAttrType.DMG_ADDITION, m_kMonsterVo.damadd, 0);
        InitAttr(BaseAttrType.DMG_RDCTION, m_kMonsterVo.daminc, 0);
        InitAttr(BaseAttrType.DMG_DCTION, m_kMonsterVo.damdec, 0);
        InitAttr(BaseAttrType.MOVE_SPEED, m_kMonsterVo.speed, 0);
    }

    private void StrengthMainAttribute(float rate)
    {
        // Scales only these six stats from the level's base values, so repeated calls don't
        // compound: rate 1.5 on life 1000 gives 1500 for both current and max life, whatever rate
        // came before.
        InitAttr(BaseAttrType.CUR_LIFE, rate * m_kMonsterVo.life, 0);
        InitAttr(BaseAttrType.MAX_LIFE, rate * m_kMonsterVo.life, 0);
        InitAttr(BaseAttrType.ATT, rate * m_kMonsterVo.att, 0);
        InitAttr(BaseAttrType.DEF, rate * m_kMonsterVo.def, 0);
        InitAttr(BaseAttrType.SPELL_DEF, rate * m_kMonsterVo.armor, 0);
        InitAttr(BaseAttrType.PHY_DEF, rate * m_kMonsterVo.armor, 0);
    }

    public override bool ImBoss()
    {
        return isBoss;
    }

    public bool isBoss
    {
        get{
            return m_isBoss;
        }
    }

    private void CreateAI()
    {
        m_IsInAIStatus = true;

        AI.AIBase kAIBase = AIMgr.Instance.CreateAI(m_kMonsterVo.ai, m_kMonsterVo.GetAIParamList());
        PushAI(kAIBase);
    }

    protected override void OnResLoaded()
    {
        base.OnResLoaded();
        // The AI is created only after the model loads, using the AI id and parameters of the
        // current level's config.
        CreateAI();

        m_kMyTransform.localScale = Vector3.one * m_kMonsterProtoVo.scale;

        if (m_kBody != null)
        {
            m_kRenderer = m_kBody.GetComponent<Renderer>();
        }

        ShowHp(true);

        UpdateName("<color=#fc0ffc>" + GetMonsterName() + "</color>");
        UpdateLevel(m_lev);

        // The one-second birth window plays only when TooFarToMainRole(15f) reports false.
        if (!TooFarToMainRole(15f))
        {
            PlayBorning(1f);
        }

        // Without a renderer no shader state is cached, so ShowHitEffect later logs an error and
        // skips the flash; the navmesh setting and actions below are skipped too.
        if (m_kRenderer == null)
        {
            return;
        }

        m_shaderDefault = m_kRenderer.material.shader;
        
        m_fHalfEffectTime = EffectTime / 2;
        m_fRimChangeRate = (MaxRimBrightness - MinRimBrightness) / m_fHalfEffectTime;
        m_fRimBrightness = MinRimBrightness;

         // Only for this shader are the original ambient and rim values saved, so that
         // OnShowHitEffect can put them back after the flash.
         if (string.Compare(m_shaderDefault.name, "Custom/XDiffSpecRim_SpecRimPerPixel") == 0)
         {
             m_bOriginShaderIsSpecRim = true;
             m_fOriginAmbientBrightness = m_kRenderer.material.GetFloat("_AmbientBrightness");
             m_fOriginRimBrightness = m_kRenderer.material.GetFloat("_RimColorBrightness");
             m_fOriginRimPow = m_kRenderer.material.GetFloat("_RimPow");
             m_kOriginRimColor = m_kRenderer.material.GetColor("_RimColor");
             m_kOriginAmbientColor = m_kRenderer.material.GetColor("_AmbientColor");
         }

        m_kNavMeshAgent.obstacleAvoidanceType = ObstacleAvoidanceType.NoObstacleAvoidance;
        
        ActionBegin_Const(ActionId.AttackIdle);
        ActionBegin_Const(ActionId.Idle);
        ActionBegin_Const(ActionId.Run);
    }

    private string GetMonsterName()
    {
        // The prototype name may hold several names split by '|'; one is picked at random, so
        // 'A|B' gives either A or B.
        string[] strNames = m_kMonsterProtoVo.name.Split('|');
        int r = UnityEngine.Random.Range(0, strNames.Length);

        string temp = strNames[r];

        return temp;
    }

    public void SyncMoveDirection(float dirX, float dirZ, float px, float py, float pz, int tick)
    {
        Vector3 curPostion = new Vector3(px, py, pz);
        // The direction is flattened to the XZ plane, with y left at 0, and passed with the
        // reported position and tick to the move module.
        Vector3 pathPos = Vector3.zero;
        pathPos.x = dirX;
        pathPos.z = dirZ;
        m_ModMove.SyncDirTo(curPostion, pathPos, tick);
    }

    public void PlayDieEffect(ushort effectId)
    {
        // An effect id of 0 means no death effect.
        if (effectId > 0)
        {
            IzCommonEffect.ON_END onEnd = (IzCommonEffect kEffect, string strAniName, object kArg) =>
            {
                if (kEffect != null)
                {
                    kEffect.Stop();
                    kEffect.Release();

                    kEffect.m_kTRS.parent = null;
                }
            };

            IzCommonEffect.ON_LOAD_RES_FINISH onReleaseBind = (IzCommonEffect kEffect, bool bSucceed, object kArg) =>
            {
                if (bSucceed)
                {
                    // On a successful load the effect is given a three-second end time, parented
                    // to this monster, reset and played; the end callback stops, releases and
                    // detaches it.
                    kEffect.SetNotCacheEffectEndTime(3.0f);
                    UtilsExtends.SetParentExt(kEffect.m_kTRS, transform, false);
                    UtilsExtends.ResetAll(kEffect.m_kGO);
                    kEffect.Play();
                }
            };

            IzCommonEffect kDieEffect = IzCommonEffectManager.ms_kSig.CreateEffect(effectId);
            kDieEffect.SetEndCallback(onEnd);
            kDieEffect.LoadResByType(onReleaseBind);
        }

    }

    public override void ShowHitEffect()
    {
        base.ShowHitEffect();

        if (m_kRenderer == null)
        {
            Logger.LogError("m_kRenderer == null");
            return;
        }
        // A repeat hit during the flash keeps the current shader values and brightness; only the
        // timer restarts below.
        if (m_kRenderer.material.shader != Shaders.ShineOnHit)
        {
            m_kRenderer.material.shader = Shaders.ShineOnHit;
            m_kRenderer.material.SetColor("_AmbientColor", AmbientColor);
            m_kRenderer.material.SetFloat("_AmbientBrightness", AmbientBrightness);
            m_kRenderer.material.SetFloat("_RimColorBrightness", MinRimBrightness);
            m_kRenderer.material.SetColor("_RimColor", RimColor);
            m_kRenderer.material.SetFloat("_RimPow", RimPow);

            m_fRimBrightness = MinRimBrightness;
        }

        m_fEffectLastTime = 0;
        
        // OnShowHitEffect unhooks itself when the flash ends or the renderer is gone.
        GlobalTimer.Instance.update += OnShowHitEffect;
    }

    public override void ShowHitSound()
    {
        // Machine bodies get one hit sound, and all other body types get the other.
        Engine.SoundManager.Instance.PlaySoundId((bodyType== BODY_TYPE.MACHINE)?"sound_66":"sound_65", 1, gameObject);
    }

    private void OnShowHitEffect(float dt)
    {
        if (m_kRenderer == null || m_kRenderer.material == null)
        {
            GlobalTimer.Instance.update -= OnShowHitEffect;
            return;
        }
        m_fEffectLastTime += dt;

        if (m_fEffectLastTime > EffectTime)
        {
            if (m_kRenderer != null && m_kRenderer.material != null && m_shaderDefault != null)
            {
                m_kRenderer.material.shader = m_shaderDefault;
            }

            if (m_bOriginShaderIsSpecRim)
            {
                RevertSpecRimParams();
            }

            GlobalTimer.Instance.update -= OnShowHitEffect;
            return;
        }

        // Brightness rises in the first half and falls in the second: with rate 100 and dt 0.02 it
        // goes 0, 2, 4, then 2, 0, and any further step is clamped at the minimum until EffectTime
        // passes.
        if (m_fEffectLastTime <= m_fHalfEffectTime)
        {
            //bright
            if (m_fRimBrightness <= MaxRimBrightness)
            {
                m_fRimBrightness += dt * m_fRimChangeRate;   
            }
        }
        else
        {
            m_fRimBrightness -= dt * m_fRimChangeRate;
            if (m_fRimBrightness - MinRimBrightness <= Mathf.Epsilon)
            {
                m_fRimBrightness = MinRimBrightness;
            }
        }
        
        m_kRenderer.material.SetFloat("_RimColorBrightness", m_fRimBrightness);
    }

    private void RevertSpecRimParams()
    {
        m_kRenderer.material.SetColor("_AmbientColor", m_kOriginAmbientColor);
        m_kRenderer.material.SetFloat("_AmbientBrightness", m_fOriginAmbientBrightness);
        m_kRenderer.material.SetFloat("_RimColorBrightness", m_fOriginRimBrightness);
        m_kRenderer.material.SetColor("_RimColor", m_kOriginRimColor);
        m_kRenderer.material.SetFloat("_RimPow", m_fOriginRimPow);
    }

    public override void OnUpdate(float dt)
    {
        // While the monster is unavailable or the warning effect shows, the whole update is
        // skipped, base and birth timer included.
        if (IsUnAvailable())
        {
            return;
        }

        if (isWaringEffectShowing)
        {
            return;
        }
        
        base.OnUpdate(dt);

        OnBorning(dt);
    }

    public override void Release(bool bCache = true)
    {
        base.Release(bCache);

        isShowBossHp = false;
    }

    public override void GetDefaultSkillInfo(out int skillId, out int skillLv, out float range)
    {
        AIMemory kAIMemory = GetAIMemory();
        
        if (kAIMemory == null)
        {
            // No AI memory gives no skill and a range of 1.
            skillId = 0;
            skillLv = 0;
            range = 1f;
        }
        else if (kAIMemory.master != null)
        {
            kAIMemory.master.GetDefaultSkillInfo(out skillId, out skillLv, out range);
        }
        else
        {
            //monster AI的技能ID已经带等级了
            var kSkillEnumerator = kAIMemory.availableSkillDic.GetEnumerator();
            // The first entry in the dictionary's enumeration order is used; an empty dictionary
            // yields the default pair 0 and 0, which falls through to range 1.
            KeyValuePair<int, int> kAISkillInfo = kSkillEnumerator.MoveNext() ? kSkillEnumerator.Current : default(KeyValuePair<int, int>);
            skillId = kAISkillInfo.Key;
            skillLv = kAISkillInfo.Value;
            
            if (skillId > 0)
            {
                range = DataEntry.skillsModel.GetSkillRange(skillId, skillLv);
            }
            else
            {
                range = 1f;
            }
        }
    }


    public override void AniDie(EntityBase killer = null, bool isDoDieAction = true)
    { 
        PlayDieEffect((ushort)m_kMonsterProtoVo.effectDie);

        UGUIHUDManager.GetInstance().RemoveHud(this.gameObject);
        // The death action always plays here, whatever isDoDieAction the caller passed.
        base.AniDie(killer, true);
    }

    public void MovingUpdate(float dt)
    {
        // An agent off the navmesh is put back on it first; movement stops once the remaining
        // distance is exactly 0.
        if (!IsOnNavmesh())
        {
            InitNavPos();
        }
        if (m_kNavMeshAgent.remainingDistance == 0)
        {
            MoveStop(true);
        }
    }

    public float GetSkillHoldTime()
    {
        return m_kMonsterVo.skillholdtime;
    }

    public override string soundDie
    {
        get
        {
            // Id 0 means no sound and maps to an empty string; any other id is returned as its
            // decimal text.
            if (m_kMonsterProtoVo.soundDie == 0)
            {
                return string.Empty;
            }
            return m_kMonsterProtoVo.soundDie.ToString();
        }
    }

    public override string effectDie
    {
        get
        {
            if (m_kMonsterProtoVo.effectDie == 0)
            {
                return string.Empty;
            }
            return m_kMonsterProtoVo.effectDie.ToString();
        }
    }


    #region Borning
    void PlayBorning(float borningTime)
    {
        // A call while the window is already running is ignored and does not extend it.
        if (!isBorning)
        {
            m_BorningCounter = 0f;
            m_BorningTime = borningTime;
            isBorning = true;
            IsBorning = true;
        }
    }

    void OnBorning(float dt)
    {
        if (!isBorning)
        {
            return;
        }
        m_BorningCounter += dt;
        // With a one-second window and dt of 0.25, the fourth update ends it, clearing both the
        // private flag and IsBorning.
        if (m_BorningCounter >= m_BorningTime)
        {
            isBorning = false;
            IsBorning = false;
        }
    }
    #endregion

    public override void BeHit(EntityBase attacker, int skillId = 0, int skillLv = 0)
    {
        base.BeHit(attacker, skillId, skillLv);

        ShowHurtEffect();
    }
}

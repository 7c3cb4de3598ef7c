/*
 * Attaches the visual effects and gameplay side effects of buffs to entities. AddBuffEffect either
 * caches a request for an entity that has not finished loading, for AddCachedEffect to replay, or
 * resolves a BuffVo, finds or creates the entity's BuffEffects group, starts an asynchronous model
 * load and applies the buff's event at once. OnEffectLoaded later parents the loaded object at a
 * BuffPoint node and adds it to the group. Configured buffs and raw effect ids live in separate
 * maps, and m_kPendingLoads tracks ids still loading per group, so duplicates are refused and
 * removals made mid-load discard the arriving model.
 */
using System.Collections.Generic;
using UnityEngine;
using Buff;

public class BuffEffectMgr : Singleton<BuffEffectMgr> 
{
    /// <summary>
    /// Effect groups for configured buffs, keyed by entity; both RemoveBuffEffect overloads work on
    /// this map only.
    /// </summary>
    private Dictionary<EntityBase, BuffEffects> m_kBuffMap;
    /// <summary>
    /// Groups for raw effect ids added through AddEffectWithEffectId; only RemoveEffect takes
    /// entries out.
    /// </summary>
    private Dictionary<EntityBase, BuffEffects> m_kEffectMap;
    /// <summary>
    /// Requests made while an entity was still loading, kept in arrival order. AddCachedEffect
    /// replays them, and RemoveCachedEffect sets the entry to null.
    /// </summary>
    private Dictionary<EntityBase, List<CacheInfo>> m_kBuffDelayCache;
    private Dictionary<EntityBase, SpecialEffect> m_kSpecialEffectMap;
    /// <summary>
    /// For each group, the ids whose model load has started but whose OnEffectLoaded has not yet
    /// run. A group leaves this map as soon as its set empties, so ContainsKey means at least one
    /// load is outstanding.
    /// </summary>
    private Dictionary<BuffEffects, HashSet<int>> m_kPendingLoads;
    private Updater m_kUpdater;

    public enum BUFF_EFFECT_TYPE
    {
        BUFF_EFFECT = 0,
        NON_BUFF_EFFECT = 1,
    }
    
    /// <summary>
    /// Holds the arguments of a deferred AddBuffEffect call so it can be replayed unchanged.
    /// </summary>
    public struct CacheInfo
    {
        public int id;
        public int pivotId;
        public BUFF_EFFECT_TYPE type;
    }

    public BuffEffectMgr()
    {
        m_kBuffMap = new Dictionary<EntityBase, BuffEffects>();
        m_kEffectMap = new Dictionary<EntityBase, BuffEffects>();
        m_kBuffDelayCache = new Dictionary<EntityBase, List<CacheInfo>>();
        m_kSpecialEffectMap = new Dictionary<EntityBase, SpecialEffect>();
        m_kPendingLoads = new Dictionary<BuffEffects, HashSet<int>>();

        // The updater lives on its own GameObject marked DontDestroyOnLoad, so it survives scene
        // loads.
        GameObject kObj = new GameObject();
        kObj.name = "BuffEffectUpdater";
        m_kUpdater = kObj.AddComponent<Updater>() as Updater;
        GameObject.DontDestroyOnLoad(kObj);
    }

    public Updater UpdateComp
    {
        get { return m_kUpdater; }
    }

    public void Reset()
    {
    }

    /// <summary>
    /// Only a buffEvent of 3 is handled here: it unhides the entity found by id. Unlike
    /// RemoveBuffEvent, this leaves other events alone and touches no effect groups.
    /// </summary>
    public void ForceResetBuff(int targetId, int buffId)
    {
        EntityBase pkTarget = EntityManager.Instance.GetEntity(targetId);
        if (pkTarget == null)
        {
            return;
        }
        BuffVo pkB = DataEntry.buffModel.GetConfig(buffId);
        if (pkB == null)
        {
            return;
        }
        switch(pkB.buffEvent)
        {
            case 3:
                pkTarget.HideMe(false);
                break;
        }
    }

    /// <summary>
    /// Applies the gameplay side of a buff according to its configured buffEvent value, and
    /// RemoveBuffEvent reverses each case. Values not listed, including 0, do nothing.
    /// </summary>
    public void AddBuffEvent(EntityBase target, int buffId)
    {
        BuffVo pkB = DataEntry.buffModel.GetConfig(buffId);
        if (pkB == null)
        {
            return;
        }
        switch (pkB.buffEvent)
        {
            case 3:
                // For event 3, the main role is hidden with HideMe(true), while any other entity
                // goes through HidingMe.
                if (target.gid == EntityMainRole.Instance.gid)
                {
                    target.HideMe(true);
                }
                else
                {
                    target.HidingMe();
                }
                break;
            case 1:
                // Event 1 hides the model, attaches effect 1409 at the buff point and sets
                // animalMode, and for the main role it also blocks skill use.
                target.visible = false;
                target.AddEffectAtBuffPoint(1409);
                target.animalMode = true;
                if (target.gid == EntityMainRole.Instance.gid)
                {
                    EntityMainRole.Instance.canUseSkill = false;
                }
                break;
            case 4:
                target.visible = false;
                break;
            case 2:
                if (target.gid == EntityMainRole.Instance.gid)
                {
                    EntityMainRole.Instance.SetFingerBackControl(true);
                }
                break;
        }
    }

    public void RemoveBuffEvent(EntityBase target, int buffId)
    {
        BuffVo pkB = DataEntry.buffModel.GetConfig(buffId);
        if (pkB == null)
        {
            return;
        }
        // The target is looked up again by gid, so an entity no longer registered in EntityManager
        // gets no reversal.
        EntityBase pkTarget = EntityManager.Instance.GetEntity(target.gid);
        if (pkTarget == null)
        {
            return;
        }
        switch (pkB.buffEvent)
        {
            case 3:
                pkTarget.HideMe(false);
                break;
            case 1:
                pkTarget.visible = true;
                target.animalMode = false;
                if (pkTarget.gid == EntityMainRole.Instance.gid)
                {
                    EntityMainRole.Instance.canUseSkill = true;
                }
                break;
            case 4:
                pkTarget.visible = true;
                break;
            case 2:
                if (pkTarget.gid == EntityMainRole.Instance.gid)
                {
                    EntityMainRole.Instance.SetFingerBackControl(false);
                }
                break;
        }
    }
    
    /// <summary>
    /// Steps run in this order: distance check (raw effects only), re-fetch by gid, dead check,
    /// deferral if not loaded, then attachment. Deferred requests come back through this same method, so every
    /// check runs again on replay. pivotPoint is used only for NON_BUFF_EFFECT, because configured
    /// buffs carry their own pivotId.
    /// </summary>
    public void AddBuffEffect(EntityBase target, int buffId, BUFF_EFFECT_TYPE type = BUFF_EFFECT_TYPE.BUFF_EFFECT, int pivotPoint = 1)
    {
        // 距离主角15M之外的只显示，不播放特效
        if (type == BUFF_EFFECT_TYPE.NON_BUFF_EFFECT && target.TooFarToMainRole(15)) {
            return;
        }
        // Re-fetching by gid turns a removed entity into an early return and makes the registered
        // instance the key for every map below.
        EntityBase target2 = EntityManager.Instance.GetEntity(target.gid);

        if (target2 == null)
        {
            return;
        }
        target = target2;
        
        if (target2.isDead)
        {
            return;
        }

        // For an entity still loading, the call is recorded with its type and pivot; nothing loads
        // and no buff event fires until AddCachedEffect replays it.
        if (!target2.m_isLoaded)
        {
            List<CacheInfo> kList;
            m_kBuffDelayCache.TryGetValue(target, out kList);
            CacheInfo stCache;
            stCache.id = buffId;
            stCache.type = type;
            stCache.pivotId = pivotPoint;
            // The first deferral for an entity creates its list, and later ones append to it, so
            // requests replay in their original order.
            if (kList == null)
            {
                kList = new List<CacheInfo>();
                kList.Add(stCache);
                m_kBuffDelayCache[target] = kList;
            }
            else
            {
                kList.Add(stCache);
            }
            return;
        }
        
        PropsProxy kPropsProxy = target.propsProxy;
        if (kPropsProxy == null)
        {
            Logger.LogError("Target doesnt have PropsProxy Component!!");
            return;
        }
        BuffVo pkB;
        Dictionary<EntityBase, BuffEffects> infomap;
        // A configured buff takes its effect id and pivot from the buff table. A raw effect gets a
        // throwaway BuffVo whose buffid and buffEffectId both equal the passed id, so the same
        // number serves as the group key and as the model to load.
        switch (type)
        {
            case BUFF_EFFECT_TYPE.BUFF_EFFECT:
                infomap = m_kBuffMap;
                pkB = DataEntry.buffModel.GetConfig(buffId);
                break;
            case BUFF_EFFECT_TYPE.NON_BUFF_EFFECT:
                infomap = m_kEffectMap;
                pkB = new BuffVo();
                pkB.buffid = buffId;
                pkB.buffEffectId = buffId;
                pkB.pivotId = pivotPoint;
                break;
            default:
                infomap = m_kBuffMap;
                pkB = DataEntry.buffModel.GetConfig(buffId);
                break;
        }

        BuffEffects kGroup;
        // Each map holds one group per entity, created on first use with the entity's PropsProxy,
        // which later supplies the attach points.
        infomap.TryGetValue(target, out kGroup);
        if (kGroup == null)
        {
            kGroup = new BuffEffects(target, kPropsProxy);
            infomap.Add(target, kGroup);
        }

        // 添加过的特效不能重复加
        if (kGroup.Effects.ContainsKey(pkB.buffid) || IsPending(kGroup, pkB.buffid))
        {
            // Checking the pending set as well refuses a second request that arrives while the
            // first model is still loading; the buff event below is then not applied again either.
            return;
        }
        
        BuffEffectInfoWrapper stInfo;
        stInfo.attachTarget = target;
        stInfo.buffVo = pkB;
        stInfo.effectGroup = kGroup;
        // A config with buffEffectId 0 or below, or an entity farther than 15 from the main role,
        // attaches no model but still applies its event below.
        if (pkB.buffEffectId > 0 && !target.TooFarToMainRole(15))
        {
            LoadEffect(stInfo);
        }        
        // A buff's event is applied now (raw effects have none), while the model loads
        // asynchronously and is added to the group only in OnEffectLoaded.
        if (type != BUFF_EFFECT_TYPE.NON_BUFF_EFFECT)
        {
            AddBuffEvent(target, buffId);
        }
    }

    /// <summary>
    /// Shortcut for raw effects, where the effect id serves both as the key and as the model id,
    /// and the 15-unit distance check applies.
    /// </summary>
    public void AddEffectWithEffectId(EntityBase target, int effectId, int pivotPoint)
    {
        AddBuffEffect(target, effectId, BUFF_EFFECT_TYPE.NON_BUFF_EFFECT, pivotPoint);
    }

    // 添加因为动态加载而延迟的特效
    public void AddCachedEffect(EntityBase target)
    {
        List<CacheInfo> kList;
        m_kBuffDelayCache.TryGetValue(target, out kList);
        if (kList != null)
        {
            // Each entry goes back through AddBuffEffect with its stored type and pivot, so every
            // check runs again, and entries already attached or loading are refused there as
            // duplicates. The list itself stays in the cache.
            for (int i = 0; i < kList.Count; ++i)
            {
                AddBuffEffect(target, kList[i].id, kList[i].type, kList[i].pivotId);
            }
        }
    }

    public void RemoveCachedEffect(EntityBase target)
    {
        // Sets the entry to null instead of removing the key. AddCachedEffect and AddBuffEffect
        // both treat a null list as empty, so the next deferral starts a new list.
        m_kBuffDelayCache[target] = null;
    }
    
    /// <summary>
    /// Removes a configured buff. Its event is reversed first, even when the entity has no effect
    /// group, because a buff whose model never loaded has still applied its event. Then its
    /// attached effect and any load in flight for that id are dropped, so a model arriving later is
    /// destroyed in OnEffectLoaded.
    /// </summary>
    public void RemoveBuffEffect(EntityBase target, int buffId)
    {
        if (target == null)
        {
            return;
        }
        EntityBase target2 = EntityManager.Instance.GetEntity(target.gid);

        if (target2 == null)
        {
            return;
        }
        target = target2;
        RemoveBuffEvent(target, buffId);
        BuffEffects kGroup;
        m_kBuffMap.TryGetValue(target, out kGroup);
        if (kGroup == null)
        {
            return;
        }
        kGroup.RemoveEffect(buffId);
        CancelPending(kGroup, buffId);
        // An empty group with no pending loads is dropped, so the next AddBuffEffect builds a fresh one.
        if (kGroup.Effects.Count == 0 && !m_kPendingLoads.ContainsKey(kGroup))
        {
            m_kBuffMap.Remove(target);
        }
    }
    
    /// <summary>
    /// Counterpart for raw effects in m_kEffectMap. It reverses no event and does not re-fetch the
    /// entity by gid, so the instance passed in must be the one used as the key when the effect was
    /// added.
    /// </summary>
    public void RemoveEffect(EntityBase target, int effectId)
    {
        if (target == null)
        {
            return;
        }
        BuffEffects kGroup;
        m_kEffectMap.TryGetValue(target, out kGroup);
        if (kGroup == null)
        {
            return;
        }

        kGroup.RemoveEffect(effectId);
        CancelPending(kGroup, effectId);
        if (kGroup.Effects.Count == 0 && !m_kPendingLoads.ContainsKey(kGroup))
        {
            m_kEffectMap.Remove(target);
        }
    }

    /// <summary>
    /// Clears every configured-buff effect of an entity at once. Dropping the group's pending set
    /// means each model still loading for it is destroyed on arrival. Buff events are not reversed
    /// here, and raw effects in m_kEffectMap are untouched.
    /// </summary>
    public void RemoveBuffEffect(EntityBase target)
    {
        if (target == null)
        {
            return;
        }
        if (!m_kBuffMap.ContainsKey(target))
        {
            return;
        }

        BuffEffects kEffects = m_kBuffMap[target];
        kEffects.RemoveAllEffect();
        m_kPendingLoads.Remove(kEffects);
        m_kBuffMap.Remove(target);
    }

    public void AddGhostEffect(EntityBase target, float freq, float aliveTime, float radius)
    {
        GhostEffectParam stEffectParam;
        stEffectParam.Freq = freq;
        stEffectParam.AliveTime = aliveTime;
        stEffectParam.Radius = radius;
        stEffectParam.TargetEntity = target;
        // A ghost is created only when the frame rate is not flagged low, the entity is rendered
        // and the scene type is not 54; otherwise the call does nothing. A new ghost takes the
        // entity's slot in the map.
        if (!FPS.isLowFps && target.isRenderVisible && SceneController.Instance.SceneType != 54)
        {
            Ghost kGhost = new Ghost();
            kGhost.InitEffect(stEffectParam);
            m_kSpecialEffectMap[target] = kGhost;
        }
    }

    public void RemoveSpecialEffect(EntityBase target)
    {
        SpecialEffect effect;
        m_kSpecialEffectMap.TryGetValue(target, out effect);
        // An entity with no special effect makes this a no-op; otherwise the entry leaves the map
        // and both Clear and ForceClear run on the effect.
        if (effect != null)
        {
            m_kSpecialEffectMap.Remove(target);
            effect.Clear();
            effect.ForceClear();
            effect = null;
        }
    }

    public void RemoveSpecialEffectAll()
    {
        // The map is cleared only after the loop, because removing entries while enumerating would
        // invalidate the enumerator.
        Dictionary<EntityBase, SpecialEffect>.Enumerator iter = m_kSpecialEffectMap.GetEnumerator();
        while (iter.MoveNext())
        {
            iter.Current.Value.Clear();
            iter.Current.Value.ForceClear();
        }
        m_kSpecialEffectMap.Clear();
    }

    public void PauseBuffEffect(EntityBase target, int buffId)
    {
    }

    public void NextStep(EntityBase target, int buffId)
    {
    }

    /// <summary>
    /// The id is marked pending before the model is requested, so a repeated AddBuffEffect, or a
    /// removal before the callback, can see it. The URL comes from buffEffectId, while the pending
    /// and group keys use buffid; for raw effects the two are equal. The wrapper is handed to the
    /// cache as userdata and comes back in OnEffectLoaded.
    /// </summary>
    private void LoadEffect(BuffEffectInfoWrapper info)
    {
        HashSet<int> kPending;
        if (!m_kPendingLoads.TryGetValue(info.effectGroup, out kPending))
        {
            kPending = new HashSet<int>();
            m_kPendingLoads[info.effectGroup] = kPending;
        }
        kPending.Add(info.buffVo.buffid);
        string effectUrl = URLConst.GetEffect(info.buffVo.buffEffectId.ToString());
        IzModelCache.ms_kSig.GetModel(effectUrl, OnEffectLoaded, info, 100, false);
    }
    
    private void OnEffectLoaded(GameObject kGO, object userdata)
    {
        BuffEffectInfoWrapper kInfo = (BuffEffectInfoWrapper)userdata;
        HashSet<int> kPending;
        // A result whose id is no longer pending, because the effect was removed or its group
        // cleared in the meantime, is destroyed at once and never attached.
        if (!m_kPendingLoads.TryGetValue(kInfo.effectGroup, out kPending) || !kPending.Remove(kInfo.buffVo.buffid))
        {
            UtilsExtends.Destroy(kGO);
            return;
        }
        // The last outstanding load for a group removes the group's entry, keeping the rule that
        // every group in m_kPendingLoads has a non-empty set.
        if (kPending.Count == 0)
        {
            m_kPendingLoads.Remove(kInfo.effectGroup);
        }
        // A failed load with a null object has still cleared its pending mark above, so the same
        // id can be requested again.
        if (kGO == null)
        {
            return;
        }

        string effectUrl = URLConst.GetEffect(kInfo.buffVo.buffEffectId.ToString());

        int iPivot = kInfo.buffVo.pivotId;
        // The pivot selects a child named BuffPoint_ followed by the number; for example, pivot 1
        // looks for "BuffPoint_1". Without such a child, the effect is parented to the
        // PropsProxy's own object.
        GameObject pkAttachObj = kInfo.effectGroup.Props.GetGameObject("BuffPoint_" + iPivot);
        if (pkAttachObj == null)
        {
            pkAttachObj = kInfo.effectGroup.Props.gameObject;
        }
        Transform pkAttachPoint = pkAttachObj.transform;
        UtilsExtends.SetParentExt(kGO.transform, pkAttachPoint, false);
        Buff.NormalEffect kNormalEffect = new Buff.NormalEffect();
        kNormalEffect.Target = kGO;
        kNormalEffect.AttachTarget = pkAttachObj;
        kNormalEffect.InitEffect(null);

        kInfo.effectGroup.AddEffect(kInfo.buffVo.buffid, kNormalEffect);
        // The object is made active only as the last step, after it has been parented and
        // registered in the group.
        UtilsExtends.SetActiveExt(kGO, true);
    }

    private bool IsPending(BuffEffects group, int id)
    {
        HashSet<int> kPending;
        return m_kPendingLoads.TryGetValue(group, out kPending) && kPending.Contains(id);
    }

    private void CancelPending(BuffEffects group, int id)
    {
        HashSet<int> kPending;
        if (m_kPendingLoads.TryGetValue(group, out kPending) && kPending.Remove(id) && kPending.Count == 0)
        {
            m_kPendingLoads.Remove(group);
        }
    }

    /// <summary>
    /// Swaps a shader onto the entity's Body object as a group effect, unless the group already has
    /// one. For shader ids 3 and 4, the first child of each weapon holder is included as well, and
    /// a holder with no children contributes null. The weapon check uses the configured id, while
    /// ShaderIdSpecialProcess may rewrite the id passed to InitEffect.
    /// </summary>
    private void SetShaderEffect(BuffEffectInfoWrapper info)
    {
        if (info.effectGroup.HasShader)
            return;
        Buff.ShaderEffect kShader = new Buff.ShaderEffect();
        kShader.AttachTarget = info.effectGroup.Props.GetGameObject("Body");
        if (WeaponNeedToSwapShader(info.buffVo.shaderId))
        {
            var weaponR = info.effectGroup.Props.GetGameObject("Weapon_R");
            var weaponL = info.effectGroup.Props.GetGameObject("Weapon_L");

            if (weaponR != null) {
                Transform weaponRTrans = null;
                if (weaponR.transform.childCount >= 1) {
                    weaponRTrans = weaponR.transform.GetChild(0);
                }
                kShader.TargetRightHandWeapon = (weaponRTrans != null) ? weaponRTrans.gameObject : null;
            }

            if (weaponL != null) {
                Transform weaponLTrans = null;
                if (weaponL.transform.childCount >= 1) {
                    weaponLTrans = weaponL.transform.GetChild(0);
                }
                kShader.TargetLeftHandWeapon = (weaponLTrans != null) ? weaponLTrans.gameObject : null;
            }
        }
        // 记录药水喝下时的默认Shader，后面buff效果结束时需要切回
        EntityBase entity = EntityManager.GetInstance().GetEntityByGameObject(info.effectGroup.Props.gameObject);
        kShader.OriginTargetShader = entity.DefaultBodyShader;

        int shaderID = info.buffVo.shaderId;
        ShaderIdSpecialProcess(ref shaderID, info.attachTarget);
        kShader.InitEffect(shaderID);
        info.effectGroup.AddEffect(info.buffVo.buffid, kShader);
    }

    // 判断附加Shader的物体是否需要替换角色持有的武器）
    private bool WeaponNeedToSwapShader(int shaderId)
    {
        switch (shaderId)
        {
            case 3: return true;
            case 4: return true;
            default: return false;
        }
    }

    /// <summary>
    /// Only id 3 can change. It stays 3 for the main role, for entities that are not players and
    /// for players in the main role's camp, and it becomes 4 for players of another camp; for
    /// example, an enemy-camp EntityPlayer entering with 3 leaves with 4.
    /// </summary>
    private void ShaderIdSpecialProcess(ref int shaderId, EntityBase target)
    {
        if (shaderId == 3)
        {
            if (target is EntityMainRole)
            {
                return;
            }
            var _target = target as EntityPlayer;
            if (_target != null)
            {
                if (_target.camp == EntityMainRole.Instance.camp)
                {
                    return;
                }
                else
                {
                    shaderId = 4;
                    return;
                }             
            }
        }
    }

}

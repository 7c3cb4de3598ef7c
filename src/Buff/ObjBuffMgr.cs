/*
 * Keeps the buffs of one entity in three indexes: buff by ID, listening IDs per event, and one
 * buff ID per buff type. AddBuff settles a clash with the current buff of the same type through
 * the config's resettype and priority, applies BATI clearing, registers the new buff for its
 * events, runs its Init event at once and reports BuffOn. HandleEvent runs each listening buff on
 * an event and drops those whose lifetime or trigger count is used up. RemoveBuff fires BuffOff,
 * calls On_Quit and frees the ID and type slot, syncing only under ExactSync when the main role is
 * the judge.
 */
namespace Buff
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public class ObjBuffMgr
    {
        public EntityBase m_owner;
        public Dictionary<int, BuffBase> m_buffById = new Dictionary<int, BuffBase>();
        /// <summary>
        /// Event lists hold IDs, not buffs, and RemoveBuff leaves them alone, so stale IDs are
        /// purged when their event next fires in HandleEvent.
        /// </summary>
        public Dictionary<BuffEvent, List<int>> m_buffsByEvent = new Dictionary<BuffEvent, List<int>>();
        public Dictionary<int, int> m_buffIdByType = new Dictionary<int, int>();
        /// <summary>
        /// Scratch list reused by HandleEvent to snapshot an event's IDs without allocating each
        /// time.
        /// </summary>
        private List<int> copyBuffIdList = new List<int>();

        public ObjBuffMgr(EntityBase owner)
        {
            this.m_owner = owner;
        }

        public void AddBuff(BuffBase newBuff, bool bSync = true)
        {
            int buffId = newBuff.buffId;
            BuffVo config = DataEntry.buffModel.GetConfig(buffId);
            int bufftype = config.bufftype;
            int buffIdByType = this.GetBuffIdByType(bufftype);
            if (buffIdByType != 0)
            {
                BuffBase existingBuff = this.GetBuffById(buffIdByType);
                if (existingBuff != null)
                {
                    BuffVo existingConfig = DataEntry.buffModel.GetConfig(buffIdByType);
                    // resettype 0 keeps the current buff and drops the new one. 2 drops the new
                    // one only when the current priority is strictly higher, so equal priority
                    // replaces. Any other value always replaces.
                    if (existingConfig.resettype == 0)
                    {
                        return;
                    }
                    if (existingConfig.resettype == 2)
                    {
                        if (existingConfig.priority > config.priority)
                        {
                            return;
                        }
                    }
                }
                // Also reached when the slot names an ID no longer held, which clears the stale
                // slot; no BuffOff sync is sent for the replaced buff.
                this.RemoveBuff(buffIdByType, false);
            }
            // A BATI buff strips every current buff whose type CanClearByBATI accepts. The keys are
            // copied first because RemoveBuff changes the dictionary.
            if (BuffMgr.Instance.GetBuffType(buffId) == BuffType.BATI)
            {
                List<int> buffIds = new List<int>(this.m_buffById.Keys);
                for (int i = 0; i < buffIds.Count; i++)
                {
                    if (BuffMgr.Instance.CanClearByBATI(BuffMgr.Instance.GetBuffType(buffIds[i])))
                    {
                        this.RemoveBuff(buffIds[i], false);
                    }
                }
            }
            Singleton<BuffEffectMgr>.Instance.AddBuffEffect(this.m_owner, buffId, BuffEffectMgr.BUFF_EFFECT_TYPE.BUFF_EFFECT, 1);
            // Re-adding an ID already held replaces the stored instance.
            this.m_buffById.Remove(buffId);
            this.m_buffById.Add(buffId, newBuff);
            // Dictionary.Add throws if the type slot is still taken, so the replacement step above
            // must have freed it.
            this.m_buffIdByType.Add(bufftype, buffId);
            this.m_owner.Remember_Attacked(newBuff.caster, 0);
            foreach (KeyValuePair<BuffEvent, bool> careEvent in newBuff.GetCareEventDic())
            {
                BuffEvent buffEvent = careEvent.Key;
                List<int> buffIdListByEvent = this.GetBuffIdListByEvent(buffEvent);
                // Dropping any earlier entry first keeps one entry per buff per event, placed at
                // the end so it runs last.
                buffIdListByEvent.RemoveAll(X => X == buffId);
                buffIdListByEvent.Add(buffId);
                // Init runs immediately with no trigger; Timer only registers this manager with
                // BuffMgr to receive ticks.
                if (buffEvent == BuffEvent.Init)
                {
                    BuffEventContext context = new BuffEventContext();
                    context.buffEvent = BuffEvent.Init;
                    context.caster = newBuff.caster;
                    context.owner = newBuff.owner;
                    context.trigger = null;
                    context.buff = newBuff;
                    newBuff.Run(context);
                }
                else if (buffEvent == BuffEvent.Timer)
                {
                    BuffMgr.Instance.AddTimerListener(newBuff.owner, this);
                }
            }
            // BuffOn goes through BuffMgr to the owner, with the new ID under the key buffId.
            BuffEventContext context2 = new BuffEventContext();
            context2.paramList.Add("buffId", buffId);
            BuffMgr.Instance.HandleBuffEvent(newBuff.owner, BuffEvent.BuffOn, context2);
            SceneBase scene = EntityMainRole.Instance.Scene;
            // Sent only when the caller asked for sync, a scene exists, it uses exact sync and the
            // main role is the judge.
            if ((bSync && (scene != null)) && (scene.ExactSync && EntityMainRole.Instance.IsJudge))
            {
                Proto_C2S_Scene_Player_buff_on proto = new Proto_C2S_Scene_Player_buff_on();
                proto.casterId = newBuff.caster.gid;
                proto.victimId = newBuff.owner.gid;
                proto.buffId = newBuff.buffId;
                proto.t = Time.time;
                proto.paramStr = newBuff.paramStr;
                Engine.NetManager.Instance.SendMessage(proto);
            }
        }

        /// <summary>
        /// Creates the list on first use, so HandleEvent allocates nothing when no buff is removed.
        /// </summary>
        private void AddInt(ref List<int> list, int v)
        {
            if (null == list)
            {
                list = new List<int>();
            }
            list.Add(v);
        }

        /// <summary>
        /// nice -1 removes every buff; any other value removes only buffs whose config nice equals
        /// it. Keys are copied first because RemoveBuff edits m_buffById, and each removal is
        /// synced.
        /// </summary>
        public void ClearBuff(int nice)
        {
            List<int> list = new List<int>(this.m_buffById.Keys);
            for (int i = 0; i < list.Count; i++)
            {
                if ((nice == -1) || (DataEntry.buffModel.GetConfig(list[i]).nice == nice))
                {
                    this.RemoveBuff(list[i], true);
                }
            }
        }

        /// <summary>
        /// Returns the live stored list, creating and storing an empty one on a miss, so a caller's
        /// edits change the index.
        /// </summary>
        public List<int> GetBuffIdListByEvent(BuffEvent buffEvent)
        {
            List<int> list = null;
            if (!this.m_buffsByEvent.TryGetValue(buffEvent, out list))
            {
                list = new List<int>();
                this.m_buffsByEvent.Add(buffEvent, list);
            }
            return list;
        }

        /// <summary>
        /// Returns 0 when no buff holds the type.
        /// </summary>
        public int GetBuffIdByType(int buffType)
        {
            int buffId = 0;
            this.m_buffIdByType.TryGetValue(buffType, out buffId);
            return buffId;
        }

        public BuffBase GetBuffById(int buffId)
        {
            BuffBase buff = null;
            this.m_buffById.TryGetValue(buffId, out buff);
            return buff;
        }

        public void HandleEvent(BuffEventContext context)
        {
            List<int> tobeRemovedBuffIdList;
            BuffEvent buffEvent = context.buffEvent;
            List<int> buffIdListByEvent = this.GetBuffIdListByEvent(buffEvent);
            // A timer tick with no listening buffs unregisters this manager from BuffMgr and does
            // nothing else.
            if ((buffEvent == BuffEvent.Timer) && (buffIdListByEvent.Count == 0))
            {
                BuffMgr.Instance.RemoveTimerListener(this.m_owner);
            }
            else
            {
                // Iterates a snapshot because Run or RemoveBuff can change the live event list
                // during the loop.
                this.copyBuffIdList.Clear();
                for (int i = 0; i < buffIdListByEvent.Count; i++)
                {
                    this.copyBuffIdList.Add(buffIdListByEvent[i]);
                }
                tobeRemovedBuffIdList = null;
                for (int j = 0; j < this.copyBuffIdList.Count; j++)
                {
                    int buffId = this.copyBuffIdList[j];
                    BuffBase buffById = this.GetBuffById(buffId);
                    if (buffById != null)
                    {
                        // One context is shared by all buffs of this event; buff, caster and owner
                        // are overwritten for each.
                        context.buff = buffById;
                        context.caster = buffById.caster;
                        context.owner = buffById.owner;
                        buffById.Run(context);
                        // A buff ends when a Timer event's time reaches its positive lifetime, or
                        // when maxTriggerCount is positive and triggerCount has reached it. For
                        // example, with maxTriggerCount 3 the Run that brings triggerCount to 3 is
                        // its last. A lifetime of 0 or less never ends by time.
                        if (((buffEvent == BuffEvent.Timer) && ((buffById.GetLifeTime() > 0f) && (context.time >= buffById.GetLifeTime()))) || ((buffById.maxTriggerCount > 0) && (buffById.triggerCount >= buffById.maxTriggerCount)))
                        {
                            this.RemoveBuff(buffId, true);
                            this.AddInt(ref tobeRemovedBuffIdList, buffId);
                        }
                    }
                    else
                    {
                        // An ID whose buff is no longer held is left over from an earlier removal
                        // and is cleaned up here.
                        this.RemoveBuff(buffId, true);
                        this.AddInt(ref tobeRemovedBuffIdList, buffId);
                    }
                }
                if (tobeRemovedBuffIdList != null)
                {
                    // Only this event's list is pruned, since RemoveBuff does not touch the event
                    // index.
                    buffIdListByEvent.RemoveAll(buffId => tobeRemovedBuffIdList.Contains(buffId));
                }
                if ((buffEvent == BuffEvent.Timer) && (buffIdListByEvent.Count == 0))
                {
                    BuffMgr.Instance.RemoveTimerListener(this.m_owner);
                }
            }
        }

        /// <summary>
        /// BuffOff fires while the buff is still stored, then On_Quit runs, then the ID leaves
        /// m_buffById.
        /// </summary>
        public void RemoveBuff(int buffId, bool bSync = true)
        {
            // Buff ID 31 is never removed by this method; a call with it does nothing.
            if (buffId != 31)
            {
                BuffBase buffById = this.GetBuffById(buffId);
                int buffType = 0;
                if (buffById != null)
                {
                    BuffEventContext context = new BuffEventContext();
                    context.paramList.Add("buffId", buffId);
                    BuffMgr.Instance.HandleBuffEvent(buffById.owner, BuffEvent.BuffOff, context);
                    buffType = buffById.buffType;
                    buffById.On_Quit();
                    this.m_buffById.Remove(buffId);
                }
                else
                {
                    // For an ID that is not held, the type comes from config so the type slot is
                    // still released when it maps to this ID. An unknown ID returns with no sync
                    // and no effect removal.
                    BuffVo config = DataEntry.buffModel.GetConfig(buffId);
                    if (config == null)
                    {
                        return;
                    }
                    buffType = config.bufftype;
                }
                // The type slot is freed only for a held buff or when the slot points at this ID,
                // so a slot held by another buff of the same type is kept.
                if ((buffById != null) || (this.GetBuffIdByType(buffType) == buffId))
                {
                    this.m_buffIdByType.Remove(buffType);
                }
                if ((bSync && SceneController.Instance.CurrentScene.ExactSync) && EntityMainRole.Instance.IsJudge)
                {
                    Proto_C2S_Scene_Player_buff_off proto = new Proto_C2S_Scene_Player_buff_off();
                    proto.roleId = this.m_owner.gid;
                    proto.buffId = buffId;
                    Engine.NetManager.Instance.SendMessage(proto);
                }
                // Effect removal runs both for held IDs and for configured IDs that are not held.
                Singleton<BuffEffectMgr>.Instance.RemoveBuffEffect(this.m_owner, buffId);
            }
        }
    }
}

/*
 * Keeps a buff manager for each registered entity. LoadObj must run for an entity first, because
 * every other call goes through GetObj and does nothing for an unknown entity. CreateBuff builds
 * and fills a buff from its table row. AddBuff and RemoveBuff pass it to the entity's ObjBuffMgr
 * with a sync flag, which the server paths set to false. Timed buffs rely on the timer-listener
 * map, which OnUpdate walks every frame through HandleBuffEvent. RemoveObj drops the entity from
 * both maps.
 */
namespace Buff
{
    using System.Collections.Generic;
    using UnityEngine;

    /// <summary>
    /// Makes buffs from buff_conf_n and keeps one ObjBuffMgr per entity. Buffs from the server come
    /// in through SyncBuffOn/SyncBuffOff and are not reported back. OnUpdate sends the Timer event to
    /// every entity with a buff that has a lifetime, which takes off the buffs whose time is up.
    /// </summary>
    public class BuffMgr : Singleton<BuffMgr>
    {
        /// <summary>
        /// Holds only entities added by LoadObj. GetObj looks only here, so adding, removing,
        /// clearing and event handling are ignored for any other entity.
        /// </summary>
        private Dictionary<EntityBase, ObjBuffMgr> m_kObjs = new Dictionary<EntityBase, ObjBuffMgr>();
        /// <summary>
        /// Entities that get the Timer event in OnUpdate. The indexer in AddTimerListener means an
        /// entity is listed at most once.
        /// </summary>
        private Dictionary<EntityBase, ObjBuffMgr> m_kTimerListeners = new Dictionary<EntityBase, ObjBuffMgr>();
        /// <summary>
        /// Scratch list, reused each frame, that copies the listener values. A Timer handler can
        /// then add or remove listeners without changing the dictionary being read.
        /// </summary>
        private List<ObjBuffMgr> m_kRunning = new List<ObjBuffMgr>();

        /// <summary>
        /// Null for an id without a row. list goes to the buff's SetParams.
        /// </summary>
        public BuffBase CreateBuff(int id, EntityBase caster, string paramStr = "", params object[] list)
        {
            BuffVo vo = DataEntry.buffModel.GetConfig(id);
            if (vo == null)
            {
                return null;
            }
            BuffBase buff;
            // bufftype picks the subclass. Any type without a case here becomes a plain BuffBase.
            switch ((BuffType)vo.bufftype)
            {
                case BuffType.CONTINUE_DAMAGE_FIRE: buff = new Buff_ContinueDamage_Fire(); break;
                case BuffType.ETB_STATUS_SIGHT: buff = new Buff_ETBStatus_SIGHT(); break;
                default: buff = new BuffBase(); break;
            }
            buff.buffId = id;
            buff.buffType = vo.bufftype;
            buff.nice = vo.nice;
            buff.caster = caster;
            buff.paramStr = paramStr;
            // SetParams runs only when extra arguments were passed. Refresh comes last, so it sees
            // buffId, caster, paramStr and any params already set.
            if (list.Length > 0)
            {
                buff.SetParams(list);
            }
            buff.Refresh();
            return buff;
        }

        public void LoadObj(EntityBase entity)
        {
            // A second LoadObj for the same entity keeps the existing ObjBuffMgr and its buffs.
            if (!m_kObjs.ContainsKey(entity))
            {
                m_kObjs.Add(entity, new ObjBuffMgr(entity));
            }
        }

        public void RemoveObj(EntityBase entity)
        {
            // Both maps are cleared, so a removed entity gets no more Timer events. Removing a
            // missing key is a no-op.
            m_kObjs.Remove(entity);
            m_kTimerListeners.Remove(entity);
        }

        private ObjBuffMgr GetObj(EntityBase entity)
        {
            ObjBuffMgr obj = null;
            // A null entity yields null here instead of making the dictionary throw.
            if (entity != null)
            {
                m_kObjs.TryGetValue(entity, out obj);
            }
            return obj;
        }

        /// <summary>
        /// A buff whose nice the entity denies (Action_DenyBuff) is not put on.
        /// </summary>
        public void AddBuff(EntityBase entity, BuffBase buff, bool bSync = true)
        {
            ObjBuffMgr obj = GetObj(entity);
            // GetObj returns null for a null entity, so entity is never null when GetBuffDenyType
            // is read. A deny type of 0 denies nothing. With a deny type of 2, a buff with nice 2
            // is dropped and one with nice 1 is added.
            if (obj == null || buff == null || (entity.GetBuffDenyType() != 0 && entity.GetBuffDenyType() == buff.nice))
            {
                return;
            }
            // The owner is set before the entity's manager receives the buff.
            buff.owner = entity;
            obj.AddBuff(buff, bSync);
        }

        public void RemoveBuff(EntityBase entity, int buffId, bool bSync = true)
        {
            ObjBuffMgr obj = GetObj(entity);
            if (obj != null)
            {
                obj.RemoveBuff(buffId, bSync);
            }
        }

        public void ClearBuff(EntityBase entity, int nice)
        {
            ObjBuffMgr obj = GetObj(entity);
            if (obj != null)
            {
                obj.ClearBuff(nice);
            }
        }

        public bool HasBuff(EntityBase entity, int buffId)
        {
            ObjBuffMgr obj = GetObj(entity);
            // False both for an unregistered entity and for a buff id it does not carry.
            return obj != null && obj.GetBuffById(buffId) != null;
        }

        /// <summary>
        /// time: seconds the buff lasts, 0 until the server takes it off.
        /// </summary>
        public void SyncBuffOn(int casterId, int ownerId, int buffId, float time, string paramStr)
        {
            EntityBase owner = EntityManager.Instance.GetEntity(ownerId);
            if (owner == null)
            {
                return;
            }
            BuffBase buff = CreateBuff(buffId, EntityManager.Instance.GetEntity(casterId), paramStr);
            if (buff != null)
            {
                if (time > 0)
                {
                    // SetLifeTime gets an absolute expiry on the Time.time clock. For example,
                    // time 5 at Time.time 100 gives 105. Zero or negative time sets no lifetime.
                    buff.SetLifeTime(time + Time.time);
                }
                // bSync false, so a buff that came from the server is applied without being
                // reported back.
                AddBuff(owner, buff, false);
            }
        }

        public void SyncBuffOff(int ownerId, int buffId)
        {
            EntityBase owner = EntityManager.Instance.GetEntity(ownerId);
            if (owner != null)
            {
                RemoveBuff(owner, buffId, false);
            }
        }

        public void AddTimerListener(EntityBase entity, ObjBuffMgr obj)
        {
            // Assigning through the indexer replaces any earlier entry for the entity rather than
            // adding a second one.
            m_kTimerListeners[entity] = obj;
        }

        public void RemoveTimerListener(EntityBase entity)
        {
            m_kTimerListeners.Remove(entity);
        }

        public void HandleBuffEvent(EntityBase entity, BuffEvent buffEvent, BuffEventContext context)
        {
            ObjBuffMgr obj = GetObj(entity);
            if (obj != null)
            {
                // The caller's context is overwritten with the event and the current time before
                // the entity's manager sees it.
                context.buffEvent = buffEvent;
                context.time = Time.time;
                obj.HandleEvent(context);
            }
        }

        public BuffType GetBuffType(int buffId)
        {
            BuffVo vo = DataEntry.buffModel.GetConfig(buffId);
            // A missing row gives 0 cast to BuffType.
            return (vo != null) ? (BuffType)vo.bufftype : 0;
        }

        /// <summary>
        /// The control types that super armour takes off.
        /// </summary>
        public bool CanClearByBATI(BuffType type)
        {
            switch (type)
            {
                case BuffType.MOVE_SPEED:
                case BuffType.CHANGE_PUSH_BACK_DISTANCE:
                case BuffType.CHANGE_PUSH_BACK_TIME:
                case BuffType.CHANGE_PUSH_BACK_SPEED:
                case BuffType.STONE:
                    return true;
            }
            return false;
        }

        public void OnUpdate()
        {
            // Takes a snapshot first, so listeners added or removed during this pass only take
            // effect next frame.
            m_kRunning.Clear();
            m_kRunning.AddRange(m_kTimerListeners.Values);
            for (int i = 0; i < m_kRunning.Count; ++i)
            {
                // Each listener gets its own new context, addressed by the ObjBuffMgr's m_owner
                // through the normal HandleBuffEvent path.
                HandleBuffEvent(m_kRunning[i].m_owner, BuffEvent.Timer, new BuffEventContext());
            }
        }
    }
}

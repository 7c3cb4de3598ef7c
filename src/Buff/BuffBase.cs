/*
 * Base for a buff that holds caster, owner, trigger counts and lifetime; its behaviour tree comes
 * from the virtual BT method, which subclasses override using the Selector, Sequence, Parallel,
 * Leaf and Leaf_Not helpers. Refresh builds a fresh tree, Run passes a context to its root, and
 * On_Quit sends the root a new context with only caster and owner assigned. The set of events the
 * buff listens for starts with Init and gains Timer once a lifetime is set.
 */
using System.Collections.Generic;
using Engine;


namespace Buff
{
    public class BuffBase
    {
        public int buffId = 0;
        public int buffType = 0; // 效果类型
        public int nice = 0; // 是否正负面
        /// <summary>
        /// Raised by Action_TriggerCount leaves in the tree.
        /// </summary>
        public int triggerCount;
        public int maxTriggerCount;
        public EntityBase caster; // 施加者
        public EntityBase owner; // 持有者
        public string paramStr;

        private float m_lifeTime;
        protected BTNode<BuffEventContext> m_Buff;
        /// <summary>
        /// Used as a set: only the keys matter, and every value is true.
        /// </summary>
        Dictionary<BuffEvent, bool> m_CareEventDic;
        public BuffBase()
        {
            caster = null;
            owner = null;
            m_lifeTime = 0;
            m_CareEventDic = new Dictionary<BuffEvent, bool>();
            AddEvent(BuffEvent.Init);
        }

        public float GetLifeTime()
        {
            return m_lifeTime;
        }
        public void SetLifeTime(float t)
        {
            m_lifeTime = t;
            AddEvent(BuffEvent.Timer);
        }
        public Dictionary<BuffEvent, bool> GetCareEventDic()
        {
            return m_CareEventDic;
        }
        public void Run(BuffEventContext context)
        {
            // The root's bool result is dropped, and m_Buff must already be set by Refresh or a
            // subclass.
            m_Buff.Run(context);
        }
        public void Refresh()
        {
            // Each call builds new leaf instances, so counters kept in leaves start again at zero.
            m_Buff = BT();
        }
        public void On_Quit()
        {
            // Only caster and owner are assigned; other context fields keep whatever the
            // constructor gives them.
            var context = new BuffEventContext()
            {
                caster = caster,
                owner = owner,

            };
            m_Buff.On_Quit(context);
        }

        #region Switch
        public virtual void SetParams(params object[] list)
        {
        }
        #endregion 

        #region Node
        protected virtual BTNode<BuffEventContext> BT()
        {
            // The base version returns a plain node; subclasses override it to return their own
            // tree.
            return new BTNode<BuffEventContext>();
        }

        /// <summary>
        /// 记录当前buff关心的事件
        /// </summary>
        /// <param name="buffEvent"></param>
        protected void AddEvent(BuffEvent buffEvent)
        {
            // Duplicates are ignored, so calling SetLifeTime twice leaves a single Timer entry.
            if (!m_CareEventDic.ContainsKey(buffEvent))
            {
                m_CareEventDic.Add(buffEvent, true);
            }
        }

        /// <summary>
        /// 生成一个选择器节点，为从下层节点列表中选择一个满足执行条件的节点执行
        /// </summary>
        /// <param name="list"></param>
        protected Selector<BuffEventContext>  Selector(params BTNode<BuffEventContext>[] list)
        {
            var select = new Selector<BuffEventContext>();
            select.Init(list);
            return select;
        }
        /// <summary>
        /// 生成一个序列节点，为从下层节点列表中一一执行
        /// </summary>
        /// <param name="list"></param>
        protected Sequence<BuffEventContext> Sequence(params BTNode<BuffEventContext>[] list)
        {
            var sequence = new Sequence<BuffEventContext>();
            sequence.Init(list);
            return sequence;
        }
        /// <summary>
        /// 生成一个并列节点，为从下层节点列表中一起执行
        /// </summary>
        /// <param name="list"></param>
        protected Parallel<BuffEventContext> Parallel(params BTNode<BuffEventContext>[] list)
        {
            var parallel = new Parallel<BuffEventContext>();
            parallel.Init(list);
            return parallel;
        }
        /// <summary>
        /// 生成一个叶子节点，为行为节点
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="list"></param>
        protected T Leaf<T>(params object[] list) where T : BTNode<BuffEventContext>, new()
        {
            // Init runs right after construction, so each leaf has read its list before the tree
            // is used.
            var action = new T();
            action.Init(list);
            return action;
        }

        /// <summary>
        /// 生成一个叶子节点，为行为节点
        /// 将运行结果取反
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="list"></param>
        protected T Leaf_Not<T>(params object[] list) where T : BTNode<BuffEventContext>, new()
        {
            var action = new T();
            action.Init(list);
            action.Not();
            return action;
        }
        #endregion
    }

}

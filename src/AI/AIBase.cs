/*
 * Runs a behaviour tree of BTNode<EntityBase> nodes for one entity. Subclasses override BT to
 * build the tree with the Selector, Sequence, Parallel and Leaf helpers; each helper creates a
 * node and passes its arguments to Init. Refresh must run before Run, because m_AI starts as null.
 * The first Run records the owner and fires the tree's On_Enter once, and every Run then ticks the
 * tree with the owner passed in.
 */
using UnityEngine;

namespace AI
{
    public class AIBase
    {
        protected BTNode<EntityBase> m_AI = null;
        private float m_lifeTime;
        public EntityBase m_owner = null;
        public AIBase()
        {
            m_lifeTime = 0;
        }
        /// <summary>
        /// m_owner is never reset here, so a later call with a different owner ticks the tree for
        /// that owner without a new On_Enter.
        /// </summary>
        public void Run(EntityBase owner)
        {
            if (m_owner == null)
            {
                m_owner = owner;
                On_Enter();
            }
            m_AI.Run(owner);
        }

        public void Refresh()
        {
            m_AI = BT();
        }

        public void SetLifeTime(float t)
        {
            m_lifeTime = t;
        }

        /// <summary>
        /// m_lifeTime is an absolute time to compare with now. Zero or a negative value means no
        /// limit, so IsDead stays false.
        /// </summary>
        public bool IsDead(float now)
        {
            if (m_lifeTime > 0)
            {
                return now >= m_lifeTime;
            }
            return false;
        }

        public virtual void SetParams(object[] list) { }

        protected virtual BTNode<EntityBase> BT()
        {
            return new BTNode<EntityBase>();
        }

        protected Selector<EntityBase> Selector(params BTNode<EntityBase>[] list)
        {
            Selector<EntityBase> s = new Selector<EntityBase>();
            s.Init(list);
            return s;
        }

        protected Sequence <EntityBase> Sequence(params BTNode<EntityBase>[] list)
        {
            Sequence<EntityBase> s = new Sequence<EntityBase>();
            s.Init(list);
            return s;
        }

        protected Parallel<EntityBase> Parallel(params BTNode<EntityBase>[] list)
        {
            Parallel<EntityBase> s = new Parallel<EntityBase>();
            s.Init(list);
            return s;
        }

        protected T Leaf<T>(params object[] list) where T : BTNode<EntityBase>,new()
        {
            T s = new T();
            s.Init(list);
            return s;
        }

        protected T Leaf_Not<T>(params object[] list) where T : BTNode<EntityBase>, new()
        {
            T s = new T();
            s.Init(list);
            s.Not();
            return s;
        }

        public void On_Enter()
        { 
            if(m_owner != null)
            {
                m_AI.On_Enter(m_owner);
            }
        }
    }
}

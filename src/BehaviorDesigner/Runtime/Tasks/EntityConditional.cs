/*
 * Base class for behavior-tree conditionals that test an entity, which is the base of every Robot
 * check here. It finds the owning EntityBase through EntityManager on first use, caches it, and
 * reads AI memory and the NavMeshAgent through it.
 */
using UnityEngine;
using UnityEngine.AI;

namespace BehaviorDesigner.Runtime.Tasks
{
    /// <summary>
    /// 实体条件检测
    /// </summary>
    public class EntityConditional : Conditional
    {
        private EntityBase m_entity;

        public EntityBase entity
        {
            get
            {
                if (m_entity == null)
                {
                    m_entity = EntityManager.Instance.GetEntityByGameObject(gameObject);
                }
                return m_entity;
            }
        }

        /// <summary>
        /// GetAIMemory is called again on each access, so subclasses always get the memory the
        /// entity holds at that moment.
        /// </summary>
        public AIMemory mem
        {
            get {return entity.GetAIMemory();}
        }
        
        public NavMeshAgent navMeshAgent
        {
            get
            {
                return entity.navMeshAgent;
            }
        }
    }
}

/*
 * Base class for behavior-tree actions that control an entity. It finds the EntityBase for this
 * task's gameObject through EntityManager and gives subclasses that entity's AI memory and
 * NavMeshAgent.
 */
using UnityEngine;
using UnityEngine.AI;

namespace BehaviorDesigner.Runtime.Tasks
{
    public class EntityAction : Action
    {
        private EntityBase m_entity;

        public EntityBase entity
        {
            get
            {
                // The entity is looked up only while nothing is cached. A lookup that finds
                // nothing is tried again on the next access.
                if (m_entity == null)
                {
                    m_entity = EntityManager.Instance.GetEntityByGameObject(gameObject);
                }
                return m_entity;
            }
        }

        public AIMemory mem
        {
            get { return entity.GetAIMemory(); }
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

/*
 * Base class for general behavior-tree tasks that work on an entity. It resolves the EntityBase
 * owning this gameObject through EntityManager, caches it, and passes through its AI memory and
 * NavMeshAgent.
 */
using UnityEngine;
using UnityEngine.AI;

namespace BehaviorDesigner.Runtime.Tasks
{
    public class EntityTask : Task
    {
        private EntityBase _entity;

        public EntityBase entity
        {
            get
            {
                // A null result is not cached, so a failed lookup is tried again on each access.
                if (_entity == null)
                {
                    _entity = EntityManager.Instance.GetEntityByGameObject(gameObject);
                }
                return _entity;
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

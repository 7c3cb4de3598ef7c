/*
 * Adds NavMesh movement and buff status visuals on top of EntityCombat. The constructor creates
 * the path buffer and the BuffStatusEffect. OnResLoaded fits a NavMeshAgent to the loaded object,
 * and the update, release and buff show and hide calls are forwarded to the BuffStatusEffect.
 */
using UnityEngine;
using UnityEngine.AI;

using Debug = UnityEngine.Debug;

//移动操作类，理论上到了这一层，不应再有数据层的概念。所以有寻路细节，但不该有属性。
public class EntityMoveable : EntityCombat
{
    protected Vector3 m_tmpTargetPos;
    protected NavMeshPath m_tmpPath;

    protected BuffStatusEffect m_kBuffStatusEffect;

    public EntityMoveable()
        : base()
    {
        m_tmpPath = new NavMeshPath();
        m_kBuffStatusEffect = new BuffStatusEffect(this);
    }

    public override void OnUpdate(float dt)
    {
        base.OnUpdate(dt);
        if (m_kBuffStatusEffect != null)
        {
            m_kBuffStatusEffect.OnUpdate(dt);
        }
    }

    protected override void OnResLoaded()
    {
        base.OnResLoaded();

        m_kNavMeshAgent = gameObject.GetComponent<NavMeshAgent>();
        if (m_kNavMeshAgent == null)
        {
            m_kNavMeshAgent = gameObject.AddComponent<NavMeshAgent>();
        }
        // Acceleration and turn rate of 999 let the agent reach its speed and face its direction
        // almost at once.
        m_kNavMeshAgent.acceleration = 999;
        m_kNavMeshAgent.angularSpeed = 999;

        m_kNavMeshAgent.updatePosition = true;
        m_kNavMeshAgent.speed = m_moveSpeed;
        // A mask of -1 sets every bit, so all NavMesh areas are walkable.
        m_kNavMeshAgent.areaMask = -1;
        m_kNavMeshAgent.obstacleAvoidanceType = ObstacleAvoidanceType.NoObstacleAvoidance;

        if (!m_kNavMeshAgent.enabled)
        {
            m_kNavMeshAgent.enabled = true;
        }

        if (showShadow && m_kBuffStatusEffect!= null)
        {
            m_kBuffStatusEffect.LoadFootEffect("FootEffect");
        }
    }

    public override void Release(bool bCache = true)
    {
        base.Release(bCache);
        if (m_kBuffStatusEffect != null)
        {
            m_kBuffStatusEffect.Release();
        }
    }

    public override void ShowBuffStatusEffect(string buffId = null)
    {
        if (m_kBuffStatusEffect != null)
        {
            int tmp;
            bool isShowing = m_kBuffStatusEffect.ShowEffect(buffId);
            if (isShowing)
            {
                // The flag is set only when the effect shows and buffId parses as an integer; a
                // null id leaves it false.
                showBuffStatusEffect = int.TryParse(buffId, out tmp);
            }
        }
    }

    public override void HideBuffStatusEffect(string buffId = null,bool hideFoot = true)
    {
        if (m_kBuffStatusEffect != null)
        {
            bool isShowing = m_kBuffStatusEffect.HideEffect(buffId,hideFoot);
            if (isShowing)
            {
                showBuffStatusEffect = false;
                // The foot effect counts as still shown only when hideFoot was false.
                showBuffFootStatusEffect = !hideFoot;
            }
        }
    }

    public override Vector3 localPosition
    {
        // Only the setter is overridden and it forwards to the base, so the getter stays the base
        // one.
        set
        {
            base.localPosition = value;
        }
    }
}

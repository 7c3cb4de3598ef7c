/*
 * Drives the main role's attacks. Run(true) caches EntityMainRole.Instance into m_kOwnEntity,
 * which Attack needs, and registers the controller with TickManager. Run(false) unregisters it,
 * and the tick itself does nothing.
 */
using UnityEngine;
using Engine;
public class FightController : Singleton<FightController>, ITick
{
    private EntityMainRole m_kOwnEntity;
    public FightController()
    {
    }

    public void Attack()
    {
        EntityBase target = EntityManager.Instance.FindNearestEntity(m_kOwnEntity);
        if (target != null)
            m_kOwnEntity.Attack(target);
        else
        {
            // When no entity is found, the attack is aimed at a point 9 units along the role's
            // forward direction.
            m_kOwnEntity.Attack(m_kOwnEntity.position + m_kOwnEntity.transform.forward * 9);
        }
    }

    public void OnTick(float dt)
    {
    }
    public void Run(bool isRun = true)
    {
        if (isRun)
        {
            m_kOwnEntity = EntityMainRole.Instance;
            TickManager.instance.AddTick(this);
        }
        else
        {
            TickManager.instance.RemoveTick(this);
        }
    }
}

/*
 * Rock grid entity: after its model loads it sits on the hinder layer with a solid, non-trigger
 * collider, and it is never found out.
 */
using UnityEngine;

public class EntityRock : EntityGirdObject
{
    public EntityRock(int gid)
    {
        m_gid = gid;
        m_entityType = EntityInfo.EntityType_Rock;//13;
    }

    public static EntityRock Creator(int gid)
    {
        return new EntityRock(gid);
    }

    protected override void OnResLoaded()
    {
        base.OnResLoaded();
        UnGfx.SetLayerRecursively(gameObject, LayerName.iHinderLayer);
        if (m_kMyCollider != null)
        {
            m_kMyCollider.isTrigger = false;
        }
    }
    public override bool CanFindOut()
    {
        return false;
    }

    public override bool CanBeAttacked()
    {
        // Attackable only once spawning has ended and before death.
        return !isDead && !m_IsBorning;
    }
}

/*
 * Grass cell entity. It sits on the hinder layer, and all its colliders are triggers.
 * EntityFovManager calls SetEntityIn to fade the grass while a user-team entity is seen in it.
 */
using UnityEngine;
using DG.Tweening;



public class EntityGrass : EntityGirdObject
{
    public EntityGrass(int gid)
    {
        m_gid = gid;
        m_entityType = EntityConst.ENTITY_TYPE_GRASS;
    }

    public static EntityGrass Creator(int gid)
    {
        return new EntityGrass(gid);
    }

    public Vector3 Scale;

    protected override void OnResLoaded()
    {
        base.OnResLoaded();
        if (normalGo)
        {
            render = normalGo.GetComponentInChildren<Renderer>();
            if (render)
            {
                render.material.color = Color.white;
            }
        }
        
        UnGfx.SetLayerRecursively(gameObject, LayerName.iHinderLayer);

        if (m_kMyCollider != null)
        {
            m_kMyCollider.isTrigger = true;
        }
        var cols = transform.GetComponentsInChildren<Collider>();
        for (int i = 0;i < cols.Length;i++)
        {
            cols[i].isTrigger = true;
        }

        IsEntityIn = false;
    }

    public override bool CanFindOut()
    {
        return false;
    }

    public override bool CanBeAttacked()
    {
        // Unlike the base class, grass can be attacked while alive and not being born.
        return !isDead && !m_IsBorning;
    }

    private Renderer render;
    private bool IsEntityIn;
    public virtual void SetEntityIn(bool yes)
    {
        // Unavailable grass is never marked as occupied, whatever the caller passed.
        yes &= !IsUnAvailable();
        // Unchanged state returns early, so the per-update calls do not restart the fade tween.
        if (IsEntityIn == yes)
        {
            return;
        }

        IsEntityIn = yes;
        if (render)
        {
            // Fades to alpha 0.4 over 0.7 seconds when occupied and back to 1 when empty.
            render.material.DOFade(yes ? 0.4f : 1f, 0.7f);
        }
    }    
}

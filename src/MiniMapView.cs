/*
 * Decides which minimap items are shown. UpdateView rebuilds the inview list from scratch. It
 * first collects the 敌方 entities within radius of the main role. Then, for each 友方 entity found
 * with no distance limit, it adds that mate and the 敌方 entities within radius of it. IsInView
 * accepts the main role, any item whose target is an NPC entity, and any item whose transform
 * matches an entry in inview, so its answer is only as current as the last UpdateView call.
 */
using UnityEngine;
using System.Collections.Generic;
using Engine;
using LuaFramework;

public class MiniMapView : IMiniMapView
{

    public float radius = 15;

    List<EntityBase> inview = new List<EntityBase>();
    List<EntityBase> mates = new List<EntityBase>();      
    List<EntityBase> enemys = new List<EntityBase>();

    public MiniMapView()
    {
        
    }

    public bool IsInView(bl_MiniMapItem item)
    {
        if (EntityMainRole.Instance.transform == item.transform)
        {
            return true;
        }
        if (item.Target != null)
        {
            EntityBase entity = EntityManager.Instance.GetEntityByGameObject(item.Target.gameObject);
            if ( entity != null && entity.entityType == (int)ENTITY_TYPE.ENTITY_TYPE_NPC)
            {
                return true;
            }
        }
        for (int i = 0; i < inview.Count; i++ )
        {
            if (inview[i].transform == item.transform)
            {
                return true;
            }
        }
        return false;
    }

    public bool UpdateView()
    {
        inview.Clear();
        mates.Clear();
        enemys.Clear();
        // Returns false when the main role has no transform, leaving all three lists empty because
        // they were just cleared.
        if (!EntityMainRole.Instance.transform)
        {
            return false;
        }
        // Passing float.MaxValue as the radius removes the distance limit, so every mate is found
        // wherever it is on the map.
        EntityManager.Instance.FindEntityInSkillCircle(EntityMainRole.Instance.transform.position, float.MaxValue, 100, ref mates,
                                                       SKILL_HIT_TYPE.友方, AppConst.USERTEAM, true, false);

        EntityManager.Instance.FindEntityInSkillCircle(EntityMainRole.Instance.transform.position, radius, 100, ref inview, 
                                                       SKILL_HIT_TYPE.敌方, AppConst.USERTEAM, true, false);
        for (int i = 0; i < mates.Count; i++)
        {
            var item = mates[i];
            inview.Add(item);

            // Each mate acts as a second centre, so enemies near any teammate reach the minimap as
            // well as those near the main role.
            EntityManager.Instance.FindEntityInSkillCircle(item.transform.position, radius, 100, ref inview,
                                                           SKILL_HIT_TYPE.敌方, AppConst.USERTEAM, true, false);
        }
        return true;
    }

}

/*
 * Decides, per camp, which grass cells are seen and drives the grass fade for the user team. Each
 * OnUpdate calls UpdateAllView, which calls UpdateVisibleGrass once for each distinct camp among
 * the roles. That method rebuilds the camp's gid-keyed grass set from its roles and, for the user
 * team, pushes the result to every grass cell. IsInVisibleGrass reads those sets, so its answers
 * reflect the last update.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using LuaFramework;

//单元格视野管理器
public class EntityFovManager : Singleton<EntityFovManager>
{
    public static float CellSize = 2;
    public static int Cols = 16;
    public static int Rows = 16;

    /// <summary>
    /// Keyed by camp, then by grass gid; each inner dictionary is kept and cleared on every rebuild
    /// rather than replaced.
    /// </summary>
    public Dictionary<int, Dictionary<int, EntityGrass>> visibleGrassDict = new Dictionary<int, Dictionary<int, EntityGrass>>();
    public EntityFovManager()
    {
    }

    private HashSet<int> camps = new HashSet<int>();

    public void Clear()
    {
        visibleGrassDict.Clear();
    }

    public void OnUpdate()
    {
        // The grass grid is not built yet, and UpdateVisibleGrass would index it for the user
        // team.
        if (EntityManager.Instance.grasses == null)
        {
            return;
        }

        UpdateAllView();
    }

    public void UpdateAllView()
    {
        camps.Clear();
        var list = EntityManager.Instance.GetEntityListByType(EntityConst.ENTITY_TYPE_ROLE);
        list.Add(EntityMainRole.Instance);
        for (int i = 0; i < list.Count; i++)
        {
            EntityBase entity = list[i];
            // The main role added above may be null, so null entries are skipped.
            if (entity == null)
            {
                continue;
            }

            // Only the first role of a camp triggers a rebuild, because the rebuild gathers all
            // roles of that camp itself.
            if (!camps.Contains(entity.camp))
            {
                camps.Add(entity.camp);
                UpdateVisibleGrass(entity.camp);
            }
        }
    }

    public virtual void UpdateVisibleGrass(int camp)
    {
        var dict = visibleGrassDict.GetValue(camp);
        if (dict == null)
        {
            dict = new Dictionary<int, EntityGrass>();
            visibleGrassDict.Add(camp, dict);
        }

        dict.Clear();

        var list = EntityManager.Instance.GetAllByCampAndType(camp, EntityConst.ENTITY_TYPE_ROLE);
        if (AppConst.USERTEAM == camp)
        {
            list.Add(EntityMainRole.Instance);
        }
        foreach (var entity in list)
        {
            entity.GetVisibleGrass(ref dict);
        }
        if (AppConst.USERTEAM == camp)
        {
            EntityGrass grass;
            var grasses = EntityManager.Instance.grasses;
            int xlen = grasses.GetLength(0);
            int ylen = grasses.GetLength(1);
            for (int x = 0; x < xlen; x++)
            {
                for (int y = 0; y < ylen; y++)
                {
                    grass = grasses[x, y];
                    if (grass == null)
                    {
                        continue;
                    }
                    grass.SetEntityIn(dict.ContainsKey(grass.gid) && !grass.IsUnAvailable());
                }
            }
        }
    }

    public virtual bool IsInVisibleGrass(EntityBase entity, int camp)
    {
        int col = -1;
        int row = -1;
        entity.GetColAndRow(ref col, ref row);

        EntityGrass grass = EntityManager.Instance.GetGrass(col, row);
        if (grass != null)
        {
            if (grass.IsUnAvailable())
            {
                return true;
            }

            var visibleGrassDict = this.visibleGrassDict.GetValue(camp);
            if (visibleGrassDict != null && visibleGrassDict.ContainsKey(grass.gid))
            {
                return true;
            }

            if (entity.IsHitShow())
            {
                return true;
            }

            // Reached only when the entity stands on available grass that the camp's set lacks and
            // IsHitShow is false.
            return false;
        }

        return true;
    }
}

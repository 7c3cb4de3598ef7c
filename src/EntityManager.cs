/*
 * Keeps the client-side registry of game entities: a factory table and per-type reuse pools for
 * creating them, a gid-keyed map of live entities with a subset that is ticked each frame, and a
 * GameObject-to-entity lookup. Creation goes through CreateEntity, which pops a pooled instance or
 * calls the registered creator and then registers the result. Removal is queued with Reclaim and
 * drained one entity per OnTick. OnTick also drains one queued addition and one queued
 * collectible, and drives field-of-view, buff and skill-object updates. Two grids indexed by
 * column and row hold grass entities and GameObjects placed by world position. The remaining
 * methods scan the live map to answer queries by type, camp, group or shape, and build a sync
 * message of non-player entities.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Engine;
using Engine.Utility;
using LuaFramework;

/// <summary>
/// A lazily created singleton that TickManager drives through OnTick once Run(true) registers it.
/// The constructor fills the creator and pool tables, so they exist before any CreateEntity call.
/// The grid methods need InitGridGo first, and after Destruct the object can no longer create or
/// reclaim entities.
/// </summary>
public class EntityManager : ITick
{
    const float MAX_DIS = 5f;
    /// <summary>
    /// Indexed [col, row] and allocated by InitGrass. ReleaseAll and Destruct set it to null, after
    /// which the grass setters do nothing and GetGrass returns null until the grid is initialised
    /// again.
    /// </summary>
    public EntityGrass[,] grasses;
    /// <summary>
    /// Same [col, row] layout as grasses, allocated only by InitGridGo and set to null by
    /// ReleaseAll; while null, SetGridGo returns early and GetGridGo returns null.
    /// </summary>
    public GameObject[,] girdGo;
    /// <summary>
    /// Allocates both grids with the same dimensions, so InitGrass does not need a separate call.
    /// Any previous contents are discarded.
    /// </summary>
    public void InitGridGo(int cols, int rols)
    {
        girdGo = new GameObject[cols, rols];

        InitGrass(cols, rols);
    }

    /// <summary>
    /// Unlike the position overload this does no range check, so indices outside the array throw
    /// IndexOutOfRangeException.
    /// </summary>
    public void SetGridGo(GameObject go, int col, int row)
    {
        if (girdGo == null)
        {
            return;
        }
        girdGo[col, row] = go;
    }

    public void SetGridGo(GameObject go, Vector3 pos)
    {
        if (girdGo == null)
        {
            return;
        }
        // The grid is centred on the world origin: adding half the grid's width shifts x so that
        // the left edge maps to column 0. With Cols 100 and CellSize 2 (example numbers), x = -3
        // gives (-3 + 100) / 2 = 48.5, which truncates to 48. The cast truncates toward zero, so x
        // slightly left of the edge, such as -101, gives -0.5, which becomes column 0 rather than
        // -1.
        int col = (int)((pos.x + EntityFovManager.Cols * EntityFovManager.CellSize / 2f) / EntityFovManager.CellSize);
        int row = (int)((pos.z + EntityFovManager.Rows * EntityFovManager.CellSize / 2f) / EntityFovManager.CellSize);
        // The bounds come from the array itself, not from EntityFovManager.Cols and Rows, so a
        // position outside the allocated grid is logged and dropped instead of throwing.
        if (col < 0 || row < 0 || col >= girdGo.GetLength(0) || row >= girdGo.GetLength(1))
        {
            Debug.LogWarningFormat("SetGrass >>> Index out bounds: gid {0}, col {1}, row {2}", col, row, go.name);
            return;
        }
        girdGo[col, row] = go;
    }

    /// <summary>
    /// Returns null both when the grid is not allocated and when the indices fall outside it, so
    /// callers cannot tell those cases from an empty cell.
    /// </summary>
    public GameObject GetGridGo(int col, int row)
    {
        if (girdGo == null)
        {
            return null;
        }
        if (col < 0 || row < 0 || col >= girdGo.GetLength(0) || row >= girdGo.GetLength(1))
        {
            return null;
        }
        return girdGo[col, row];
    }

    /// <summary>
    /// Replaces the grass grid with an empty one of the given size; grass entities placed earlier
    /// are no longer referenced from it.
    /// </summary>
    public void InitGrass(int cols, int rols)
    {
        grasses = new EntityGrass[cols, rols];
    }

    /// <summary>
    /// No range check, so out-of-range indices throw; use the position overload for bounds-checked
    /// placement.
    /// </summary>
    public void SetGrass(EntityGrass e, int col, int row)
    {
        if (grasses == null)
        {
            return;
        }
        grasses[col, row] = e;
    }

    public void SetGrass(EntityGrass e, Vector3 pos)
    {

        if (grasses == null)
        {
            return;
        }
        // Uses the same origin-centred mapping as SetGridGo, so a grass entity and a GameObject at
        // one position land in the same cell.
        int col = (int)((pos.x + EntityFovManager.Cols * EntityFovManager.CellSize / 2f) / EntityFovManager.CellSize);
        int row = (int)((pos.z + EntityFovManager.Rows * EntityFovManager.CellSize / 2f) / EntityFovManager.CellSize);
        if (col < 0 || row < 0 || col >= grasses.GetLength(0) || row >= grasses.GetLength(1))
        {
            Debug.LogWarningFormat("SetGrass >>> Index out bounds: gid {0}, col {1}, row {2}", col, row, e.gid);
            return;
        }
        grasses[col, row] = e;
    }

    /// <summary>
    /// Null for an unallocated grid, out-of-range indices or an empty cell.
    /// </summary>
    public EntityGrass GetGrass(int col, int row)
    {
        if (grasses == null)
        {
            return null;
        }
        if (col < 0 || row < 0 || col >= grasses.GetLength(0) || row >= grasses.GetLength(1))
        {
            return null;
        }
        return grasses[col, row];
    }

    //注册所有生成器
    public void RegsiterAllCreator()
    {
        // Twelve entity types get a creator. CreateEntity can build a new instance only for these;
        // for any other type it can only hand out pooled instances.
        m_dicEntityCreator[(int)EntityType.EntityType_MainPlayer] = EntityMainRole.Creator;
        m_dicEntityCreator[(int)EntityType.EntityType_Player] = EntityPlayer.Creator;
        m_dicEntityCreator[(int)EntityType.EntityType_Collection] = EntityCollect.Creator;
        m_dicEntityCreator[(int)EntityType.EntityType_Block] = EntityBlock.Creator;
        m_dicEntityCreator[(int)EntityType.EntityType_Grass] = EntityGrass.Creator;
        m_dicEntityCreator[(int)EntityType.EntityType_Rock] = EntityRock.Creator;
        m_dicEntityCreator[(int)EntityType.EntityType_Flag] = EntityFlagTower.Creator;
        m_dicEntityCreator[(int)EntityType.EntityType_Monster] = EntityMonster.Creator;
        m_dicEntityCreator[(int)EntityType.EntityType_Robot] = EntityRobotPlayer5V5.Creator;
        m_dicEntityCreator[(int)EntityType.EntityType_BaseTower] = Entity5v5BaseTower.Creator;
        m_dicEntityCreator[(int)EntityType.EntityType_Mines] = EntityMines.Creator;
        m_dicEntityCreator[(int)EntityType.EntityType_Summon] = EntitySkillSummon.Creator;

        // Pre-creates pools for 24 types; any other type in 0..67 gets its list on first use in
        // CreateEntity. The numbers passed in are only initial capacities, not limits.
        m_dicEntityCache[(int)EntityType.EntityType_MainPlayer] = new List<EntityBase>(1);
        m_dicEntityCache[(int)EntityType.EntityType_Player] = new List<EntityBase>();
        m_dicEntityCache[(int)EntityType.EntityType_Monster] = new List<EntityBase>();
        m_dicEntityCache[(int)EntityType.EntityType_Carrier1] = new List<EntityBase>();
        m_dicEntityCache[(int)EntityType.EntityType_Collection] = new List<EntityBase>(4);
        m_dicEntityCache[(int)EntityType.EntityType_DeadPlayer] = new List<EntityBase>(2);
        m_dicEntityCache[(int)EntityType.EntityType_Block] = new List<EntityBase>();
        m_dicEntityCache[(int)EntityType.EntityType_Grass_AlphaTest] = new List<EntityBase>();
        m_dicEntityCache[(int)EntityType.EntityType_Grass_Transparent] = new List<EntityBase>(4);
        m_dicEntityCache[(int)EntityType.Entity_NavPoint] = new List<EntityBase>(4);
        m_dicEntityCache[(int)EntityType.EntityType_CarrierBase] = new List<EntityBase>();
        m_dicEntityCache[(int)EntityType.EntityType_Flag] = new List<EntityBase>();
        m_dicEntityCache[(int)EntityType.EntityType_FX_Bomb] = new List<EntityBase>();
        m_dicEntityCache[(int)EntityType.EntityType_Emoji] = new List<EntityBase>();
        m_dicEntityCache[(int)EntityType.EntityType_BirthPoint] = new List<EntityBase>();
        m_dicEntityCache[(int)EntityType.EntityType_PatrolPoint] = new List<EntityBase>();
        m_dicEntityCache[(int)EntityType.EntityType_GuardPoint] = new List<EntityBase>();
        m_dicEntityCache[(int)EntityType.EntityType_CarrierEnd] = new List<EntityBase>();
        m_dicEntityCache[(int)EntityType.EntityType_Robot] = new List<EntityBase>();
        m_dicEntityCache[(int)EntityType.EntityType_Trap] = new List<EntityBase>();
        m_dicEntityCache[(int)EntityType.EntityType_Collection_Effect] = new List<EntityBase>();
        m_dicEntityCache[(int)EntityType.EntityType__5v5PlayerBirthPoint] = new List<EntityBase>();
        m_dicEntityCache[(int)EntityType.EntityType_BaseTower] = new List<EntityBase>();
        m_dicEntityCache[(int)EntityType.EntityType_Pet] = new List<EntityBase>();
    }
    //杀死除了Player 之外的所有
    public void KillAllButPlayers()
    {
        // Victims are gathered into a separate list first, so the enumeration of m_dicEntityAll
        // does not depend on what AniDie changes. The `is` test also spares any subclass of
        // EntityPlayer.
        Dictionary<int, EntityBase>.Enumerator e = m_dicEntityAll.GetEnumerator();
        List<EntityBase> killList = new List<EntityBase>();
        while (e.MoveNext())
        {
            var kv = e.Current;
            if (kv.Value is EntityPlayer) { continue; }
            killList.Add(kv.Value);
        }
        for (int i = 0; i < killList.Count; i++)
        {
            killList[i].AniDie(null, true);
        }
        killList.Clear();
    }
    /// <summary>
    /// Kills every entity whose entityType is not in types and that is not already DEAD. With no
    /// arguments the array is empty, so every live entity is killed.
    /// </summary>
    public void KillAllButSomething(params int[] types)
    {
        List<EntityBase> result = new List<EntityBase>();

        var itor = m_dicEntityAll.GetEnumerator();
        while (itor.MoveNext())
        {
            var kv = itor.Current;
            var entity = kv.Value;

            // Array.IndexOf returns -1 when the type is absent, which marks the entity for
            // killing.
            if (Array.IndexOf(types, entity.entityType) == -1 && entity.GetETBStatus() != ETBEntityStatus.DEAD)
            {
                result.Add(entity);
            }
        }

        // Killing happens after the scan for the same reason as in KillAllButPlayers.
        for (int i = 0; i < result.Count; i++)
            result[i].AniDie(null, true);

        result.Clear();
    }

    /// <summary>
    /// Factory signature: builds a new entity already carrying the given gid.
    /// </summary>
    public delegate EntityBase ENTITY_CREATOR(int gid);

    Dictionary<int, ENTITY_CREATOR> m_dicEntityCreator = new Dictionary<int, ENTITY_CREATOR>();
    /// <summary>
    /// Indexed directly by entity type, so only types 0..67 can be created; each slot is a stack of
    /// released entities waiting for reuse.
    /// </summary>
    List<EntityBase>[] m_dicEntityCache = new List<EntityBase>[68];                            //创建过后每一个类型的实体,缓存起来以备回收使用
    Dictionary<int, EntityBase> m_dicEntityAll = new Dictionary<int, EntityBase>();             //所有实体
    /// <summary>
    /// A subset of m_dicEntityAll, filled only through AddToUpdate; entities not added here are
    /// registered but never get OnUpdate.
    /// </summary>
    Dictionary<int, EntityBase> m_dicEntityUpdate = new Dictionary<int, EntityBase>();          //需要每桢更新的实体
    /// <summary>
    /// Holds the first entity mapped to each GameObject; later mappings for the same object are
    /// refused.
    /// </summary>
    Dictionary<GameObject, EntityBase> m_dicEntityGO = new Dictionary<GameObject, EntityBase>(); //GO 和实体的对应关系
    /// <summary>
    /// Drained from the front, one entry per OnTick; may hold the same entity more than once.
    /// </summary>
    List<EntityBase> m_delEntityList = new List<EntityBase>();                                  //将删除的实体，每一帧只删除1个
    /// <summary>
    /// SceneInit registers every queued entity at once. OnTick registers and removes one entry per
    /// tick. SendSyncEntityMsg reports whatever is still queued. A gid already queued is
    /// ignored, so the first value queued for it wins.
    /// </summary>
    Dictionary<int, EntityBase> m_addEntityMap = new Dictionary<int, EntityBase>();             //将添加的实体，每一帧只添加1个
    /// <summary>
    /// Shared result buffer for GetEntityListByType. It is cleared and refilled on each call, so a
    /// caller must copy it before calling again.
    /// </summary>
    List<EntityBase> m_EntityTypeList = new List<EntityBase>();

    /// <summary>
    /// Pending collectibles, created one per OnTick by CreateCollect.
    /// </summary>
    public Queue<CollectParam> m_CollectList = new Queue<CollectParam>();

    /// <summary>
    /// Gids of collectibles that must not be created; entries stay until ResetDelCollectMap.
    /// </summary>
    public Dictionary<int, bool> m_delCollectMap = new Dictionary<int, bool>();
    /// <summary>
    /// Gids already queued once, so PushCollect ignores repeats until ResetDelCollectMap clears it.
    /// </summary>
    public Dictionary<int, bool> m_createCollectMap = new Dictionary<int, bool>();

    static EntityManager instance;
    /// <summary>
    /// Created on first access; because the constructor registers creators and pools, the first
    /// access also fills those tables.
    /// </summary>
    public static EntityManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new EntityManager();
            }
            return instance;
        }
    }
    /// <summary>
    /// Same object as the Instance property.
    /// </summary>
    public static EntityManager GetInstance()
    {
        return Instance;
    }
    public EntityManager()
    {
        RegsiterAllCreator();
    }
    //创建一个Entity
    public EntityBase CreateEntity(int uiEntityType, int gid = 0)
    {
        // A live entity already holding this gid is logged and immediately pooled, and dropped
        // from the pending-delete list so a later tick does not reclaim it a second time. If the
        // requested type matches the old one, that same object can come straight back from its
        // pool below under the same gid.
        EntityBase old = GetEntity(gid);
        if (old != null)
        {
            if (old.entityType == (int)EntityType.EntityType_Player)
            {
                var player = old as EntityPlayer;
                Debug.LogError("Entity ID Exist = " + uiEntityType + " gid = " + gid + " oldType = " + old.entityType + "  oldID = " + old.gid + "  name = " + player.Name);
            }
            else
            {
                Debug.LogError("Entity ID Exist = " + uiEntityType + " gid = " + gid + " oldType = " + old.entityType + "  oldID = " + old.gid);
            }

            //先释放
            m_delEntityList.RemoveAll(x => x == old);
            RealReclaim(old);
        }

        // Zero means the caller wants a fresh id; GameTools.GUID supplies it.
        if (gid == 0)
        {
            gid = GameTools.GUID;
        }

        List<EntityBase> kCacheList = null;
        // The range check guards the fixed-size pool array; an out-of-range type is logged and
        // yields null.
        if (uiEntityType >= 0 && uiEntityType < 68)
        {
            kCacheList = m_dicEntityCache[uiEntityType];
            if (kCacheList == null)
            {
                kCacheList = new List<EntityBase>();
                m_dicEntityCache[uiEntityType] = kCacheList;
            }
        }
        else
        {
            Debug.LogError("没有注册此类 " + uiEntityType);
            return null;
        }
        EntityBase entity = null;
        // An empty pool falls back to the registered creator; without one, null is returned and
        // nothing is registered.
        if (kCacheList.Count <= 0)
        {
            ENTITY_CREATOR creator = null;
            m_dicEntityCreator.TryGetValue(uiEntityType, out creator);
            if (creator == null)
            {
                Logger.LogError("没有注册此类 " + uiEntityType);
                return null;
            }
            entity = creator(gid);
        }
        else
        {
            // Pools are used last-in first-out: with two entries, the one at index 1 is taken and
            // Reset to the new gid.
            entity = kCacheList[kCacheList.Count - 1];
            kCacheList.RemoveAt(kCacheList.Count - 1);
            entity.Reset(gid);
        }

        // The entity is only added to m_dicEntityAll; per-frame updates need AddToUpdate and
        // GameObject lookup needs SetEntityGameObject.
        RealAddEntity(entity);
        return entity;
    }

    /// <summary>
    /// Flushes the whole pending-add map at once instead of one per tick, and empties it
    /// afterwards. Gids already live are skipped with a warning by RealAddEntity.
    /// </summary>
    public void SceneInit()
    {
        if (m_addEntityMap.Count > 0)
        {
            var itor = m_addEntityMap.GetEnumerator();
            while (itor.MoveNext())
            {
                var kv = itor.Current;
                RealAddEntity(kv.Value);
            }
            m_addEntityMap.Clear();
        }
    }

    /// <summary>
    /// Counts Player and Robot entities only; the main player has its own type and is not included.
    /// </summary>
    public int GetTotalPlayerCount()
    {
        return GetPlayerList().Count;
    }

    /// <summary>
    /// Full scan of live entities, counting those of the Monster type.
    /// </summary>
    public int GetTotalMonsterCount()
    {
        List<EntityBase> TotalMonsterlist = new List<EntityBase>();
        Dictionary<int, EntityBase>.Enumerator e = m_dicEntityAll.GetEnumerator();
        while (e.MoveNext())
        {
            var kv = e.Current;
            if (kv.Value.entityType.Equals((int)EntityType.EntityType_Monster))
            {
                TotalMonsterlist.Add(kv.Value);
            }
        }
        return TotalMonsterlist.Count;
    }

    /// <summary>
    /// Returns a new list on each call holding Player and Robot entities, in dictionary enumeration
    /// order.
    /// </summary>
    public List<EntityBase> GetPlayerList()
    {
        List<EntityBase> kList = new List<EntityBase>();
        Dictionary<int, EntityBase>.Enumerator e = m_dicEntityAll.GetEnumerator();
        while (e.MoveNext())
        {
            var kv = e.Current;
            if (!kv.Value.entityType.Equals((int)EntityType.EntityType_Player) &&
                !kv.Value.entityType.Equals((int)EntityType.EntityType_Robot))
            {
                continue;
            }
            kList.Add(kv.Value);
        }
        return kList;
    }

    /// <summary>
    /// Returns the shared m_EntityTypeList, so the result is overwritten by the next call,
    /// including calls made while iterating it.
    /// </summary>
    public List<EntityBase> GetEntityListByType(int type)
    {

        m_EntityTypeList.Clear();
        Dictionary<int, EntityBase>.Enumerator e = m_dicEntityAll.GetEnumerator();
        while (e.MoveNext())
        {
            var kv = e.Current;

            if (kv.Value.entityType.Equals(type))
            {
                m_EntityTypeList.Add(kv.Value);
            }

        }
        return m_EntityTypeList;
    }

    //回收一个实体
    public void Reclaim(EntityBase kEntity)
    {
        // Only queues the entity; OnTick performs the real reclaim, one queued entity per tick in
        // queue order.
        AddWillDelEntity(kEntity);

    }
    /// <summary>
    /// Immediate removal: drops the entity from the live and update maps by gid, calls Release,
    /// then pools it. The GameObject map is left alone.
    /// </summary>
    public void RealReclaim(EntityBase kEntity)
    {
        m_dicEntityAll.Remove(kEntity.gid);
        m_dicEntityUpdate.Remove(kEntity.gid);

        kEntity.Release();

        //回收到缓冲池
        List<EntityBase> kCacheList = m_dicEntityCache[kEntity.entityType];
        // The pool for the entity's type must already exist, either pre-created or created by
        // CreateEntity. The Contains test keeps an entity queued twice from entering its pool
        // twice.
        if (!kCacheList.Contains(kEntity))
        {
            kCacheList.Add(kEntity);
        }
    }
    //添加实体
    void RealAddEntity(EntityBase kEntity)
    {
        // The first entity registered under a gid keeps it; a later one with the same gid is only
        // logged.
        if (!m_dicEntityAll.ContainsKey(kEntity.gid))
        {
            m_dicEntityAll.Add(kEntity.gid, kEntity);
        }
        else
        {
            Debug.LogWarning("要添加的Entity已存在" + kEntity.gid);
        }


    }
    //添加到每桢更新里面
    public void AddToUpdate(EntityBase kEntity)
    {
        // Must be called separately after creation for the entity to receive OnUpdate; adding a
        // gid twice only logs a warning.
        if (!m_dicEntityUpdate.ContainsKey(kEntity.gid))
        {
            m_dicEntityUpdate.Add(kEntity.gid, kEntity);
        }
        else
        {
            Debug.LogWarning("要添加的Entity已存在" + kEntity.gid);
        }

    }
    //从每桢更新里面移除
    public void RemoveFromUpdate(EntityBase kEntity)
    {
        // Removing a gid that is not present does nothing.
        m_dicEntityUpdate.Remove(kEntity.gid);
    }
    //根据ID获取实体
    public EntityBase GetEntity(int gid)
    {
        // Returns null when no live entity has this gid, including entities still waiting in the
        // add map.
        if (m_dicEntityAll.ContainsKey(gid))
        {
            return m_dicEntityAll[gid];

        }
        return null;

    }

    /// <summary>
    /// Releases and unregisters every live entity of the given type from the live and update maps.
    /// It does not pool them and does not touch the pool lists or the GameObject map.
    /// </summary>
    public void ClearCacheListByType(int type)
    {
        EntityBase kEntity;
        List<int> kListDel = new List<int>();
        Dictionary<int, EntityBase>.Enumerator e = m_dicEntityAll.GetEnumerator();
        //从所有实体中移除
        while (e.MoveNext())
        {
            kEntity = e.Current.Value;
            if (kEntity.entityType == type)
            {
                // Gids are collected first because removing from m_dicEntityAll while enumerating
                // it would throw.
                kListDel.Add(e.Current.Key);
            }
        }

        for (int i = 0; i < kListDel.Count; i++)
        {
            int gid = kListDel[i];
            kEntity = m_dicEntityAll[gid];
            kEntity.Release();
            m_dicEntityAll.Remove(gid);
            m_dicEntityUpdate.Remove(gid);
        }
        kListDel.Clear();
    }

    //添加底另一个队列中，下一帧要删除它
    //手动删除所有人时使用
    public void AddWillDelEntity(EntityBase value)
    {
        // No duplicate check; an entity queued twice is reclaimed twice, the pool Contains test
        // keeping it in its pool once.
        m_delEntityList.Add(value);

    }
    /// <summary>
    /// Pending entities are not visible to GetEntity until SceneInit or OnTick registers them.
    /// </summary>
    public void AddWillAddEntity(EntityBase value)
    {
        if (!m_addEntityMap.ContainsKey(value.gid))
        {
            m_addEntityMap.Add(value.gid, value);
        }
    }

    /// <summary>
    /// Counts registered entities only; pending adds and queued deletes that are still live affect
    /// it as expected.
    /// </summary>
    public int GetEntityCount()
    {
        return m_dicEntityAll.Count;
    }

    //release all no reclaim
    public void ReleaseAll()
    {
        // Release(false) is called on every live entity while the map is enumerated, before the
        // maps themselves are cleared.
        Dictionary<int, EntityBase>.Enumerator e = m_dicEntityAll.GetEnumerator();
        while (e.MoveNext())
        {
            var kv = e.Current;
            kv.Value.Release(false);
        }
        // Entities are released with Release(false) and dropped, not pooled. The pending deletes
        // go too: their entities are pooled and may come back under another gid. The add map is
        // left as it is.
        m_delEntityList.Clear();
        m_dicEntityAll.Clear();
        m_dicEntityUpdate.Clear();
        m_dicEntityGO.Clear();
        // Dropping the grids makes the grid setters no-ops until InitGridGo runs again. The pools
        // in m_dicEntityCache survive, so later CreateEntity calls can still reuse them.
        grasses = null;
        girdGo = null;
    }
    //每桢更新
    public void OnTick(float dt)
    {
        // Either early return skips everything below, so deletes, adds, entity updates and
        // collectible creation all wait until both conditions allow a tick.
        if (LuaFramework.AppConst.ROOMEXIST)
        {
            return;
        }

        if (!Singleton<MoveController>.Instance.isSendMoveProto)
        {
            return;
        }

        //删除实体
        if (m_delEntityList.Count > 0)
        {
            RealReclaim(m_delEntityList[0]);
            m_delEntityList.RemoveAt(0);
        }
        Singleton<EntityFovManager>.Instance.OnUpdate();
        // Entities updated here must not call AddToUpdate or RemoveFromUpdate on a different gid
        // during OnUpdate, since changing a Dictionary while enumerating it makes the next
        // MoveNext throw.
        Dictionary<int, EntityBase>.Enumerator e = m_dicEntityUpdate.GetEnumerator();
        while (e.MoveNext())
        {
            EntityBase entity = e.Current.Value;
            entity.OnUpdate(dt);
        }
        // One pending add per tick, whichever the enumerator yields first; Dictionary order is not
        // insertion order in general.
        if (m_addEntityMap.Count > 0)
        {
            e = m_addEntityMap.GetEnumerator();
            e.MoveNext();
            RealAddEntity(e.Current.Value);
            m_addEntityMap.Remove(e.Current.Key);
        }
        if (IzSprintManager.ms_kSig != null)
        {
            IzSprintManager.ms_kSig.Update(dt);
        }
        Buff.BuffMgr.Instance.OnUpdate();
        Singleton<SkillObjCtrl<AOE>>.Instance.Update();
        Singleton<SkillObjCtrl<Bullet>>.Instance.Update();
        Singleton<SkillObjCtrl<SkillEffect>>.Instance.Update();
        Singleton<SkillProgressCtrl>.Instance.Update();

        //创建掉落
        CreateCollect();
    }

    /// <summary>
    /// Among Player, Robot and MainPlayer entities, the gids given get rank icons 1, 2 and 3 and
    /// all others have theirs hidden. If two arguments share a gid, the earlier rank wins through
    /// the else-if order.
    /// </summary>
    public void UpdateRankIcon(int gid1, int gid2, int gid3)
    {
        Dictionary<int, EntityBase>.Enumerator e = m_dicEntityAll.GetEnumerator();
        EntityBase entity = null;
        while (e.MoveNext())
        {
            entity = e.Current.Value;
            if (entity.entityType == (int)EntityType.EntityType_Player ||
                entity.entityType == (int)EntityType.EntityType_Robot ||
                entity.entityType == (int)EntityType.EntityType_MainPlayer)
            {
                if (entity.gid == gid1)
                {
                    entity.ShowRankIcon(true, 1);
                }
                else if (entity.gid == gid2)
                {
                    entity.ShowRankIcon(true, 2);
                }
                else if (entity.gid == gid3)
                {
                    entity.ShowRankIcon(true, 3);
                }
                else
                {
                    entity.ShowRankIcon(false, 0);
                }
            }
        }
    }

    /// <summary>
    /// Counts are written through Debug.LogError so they show in error-level logs. An entity
    /// flagged isLocalAi is counted as a robot whatever its type, so it can also be counted as a
    /// player.
    /// </summary>
    public void ShowPlayerCount()
    {
        int player_count = 0;
        int Collection_count = 0;
        int robot_count = 0;

        Dictionary<int, EntityBase>.Enumerator e = m_dicEntityAll.GetEnumerator();
        EntityBase entity = null;
        while (e.MoveNext())
        {
            entity = e.Current.Value;
            if (entity.entityType == (int)EntityType.EntityType_Player)
            {
                player_count++;
            }
            if ((entity.entityType == (int)EntityType.EntityType_Robot) || entity.isLocalAi)
            {
                robot_count++;
            }
            if (entity.entityType == (int)EntityType.EntityType_Collection)
            {
                Collection_count++;
            }
        }
        Debug.LogError("player = " + player_count + "  robot = " + robot_count + "   collect = " + Collection_count);
    }

    //使中立运行 或不运行
    public void Run(bool bValue = true)
    {
        // TickManager calls OnTick only while this manager is registered with it.
        if (bValue)
        {
            Singleton<TickManager>.Instance.AddTick(this);
        }
        else
        {
            Singleton<TickManager>.Instance.RemoveTick(this);
        }
    }

    //找到最近的Entity
    public EntityBase FindNearestEntityInEntitys(EntityBase kOwnEntity, List<EntityBase> ls)
    {
        // Compares squared XZ distances, so height is ignored and no square root is taken. Ties
        // keep the earlier list entry, and an empty list returns null. No camp or death filter is
        // applied.
        EntityBase nearest = null;
        EntityBase temp = null;
        float minDistance = 0;
        float distance = 0;

        for (int i = 0; i < ls.Count; i++)
        {
            temp = ls[i];

            //检测哪个最近
            if (nearest == null)
            {
                nearest = temp;
                minDistance = UtilsExtends.DistanceOnXZSquare(kOwnEntity.position, temp.position);
            }
            else
            {
                distance = UtilsExtends.DistanceOnXZSquare(kOwnEntity.position, temp.position);
                if (distance < minDistance)
                {
                    nearest = temp;
                    minDistance = distance;
                }
            }
        }
        return nearest;
    }
    //找出最近的Entity
    public EntityBase FindNearestEntity(EntityBase kOwnEntity)
    {
        // Same search over all live entities, skipping same-camp, dead and non-attackable ones;
        // the caller's own entity is skipped by the camp test.
        EntityBase nearest = null;
        EntityBase temp = null;
        float minDistance = 0;
        float distance = 0;
        Dictionary<int, EntityBase>.Enumerator e = m_dicEntityAll.GetEnumerator();
        while (e.MoveNext())
        {
            temp = e.Current.Value;

            if (temp.camp == kOwnEntity.camp || temp.isDead || !temp.CanBeAttacked(kOwnEntity.camp))
            {
                continue;
            }
            //检测哪个最近
            if (nearest == null)
            {
                nearest = temp;
                minDistance = UtilsExtends.DistanceOnXZSquare(kOwnEntity.position, temp.position);
            }
            else
            {
                distance = UtilsExtends.DistanceOnXZSquare(kOwnEntity.position, temp.position);
                if (distance < minDistance)
                {
                    nearest = temp;
                    minDistance = distance;
                }
            }
        }
        return nearest;
    }
    /// <summary>
    /// Linear scan; returns the first match in dictionary order, or null.
    /// </summary>
    public EntityBase GetEntityByIndex(int index)
    {
        Dictionary<int, EntityBase>.Enumerator e = m_dicEntityAll.GetEnumerator();
        while (e.MoveNext())
        {
            var kv = e.Current;
            if (kv.Value.Index == index)
            {
                return kv.Value;
            }
        }
        return null;
    }

    /// <summary>
    /// Returns null, not an empty list, when no entity is in the group, so callers must null-check.
    /// </summary>
    public List<EntityBase> GetEntityByGroup(int group)
    {
        List<EntityBase> retVal = null;

        Dictionary<int, EntityBase>.Enumerator e = m_dicEntityAll.GetEnumerator();
        while (e.MoveNext())
        {
            var kv = e.Current;
            if (kv.Value.Group == group)
            {
                if (retVal == null)
                    retVal = new List<EntityBase>();
                retVal.Add(kv.Value);
            }
        }
        return retVal;
    }

    /// <summary>
    /// Same null-on-no-match rule as GetEntityByGroup, matching on visibleGroup instead.
    /// </summary>
    public List<EntityBase> GetEntityByVisibleGroup(int group)
    {
        List<EntityBase> retVal = null;

        Dictionary<int, EntityBase>.Enumerator e = m_dicEntityAll.GetEnumerator();
        while (e.MoveNext())
        {
            var kv = e.Current;
            if (kv.Value.visibleGroup == group)
            {
                if (retVal == null)
                    retVal = new List<EntityBase>();
                retVal.Add(kv.Value);
            }
        }
        return retVal;
    }

    public List<EntityBase> GetEntityByCamp(int camp)
    {
        // retVal starts as an empty list, so this method returns an empty list rather than null
        // when nothing matches.
        List<EntityBase> retVal = new List<EntityBase>();
        Dictionary<int, EntityBase>.Enumerator e = m_dicEntityAll.GetEnumerator();
        while (e.MoveNext())
        {
            var kv = e.Current;
            if (kv.Value.camp == camp)
            {
                if (retVal == null)
                    retVal = new List<EntityBase>();
                retVal.Add(kv.Value);
            }
        }
        return retVal;
    }
    /// <summary>
    /// Returns only the first match in dictionary order; GetAllByCampAndType returns all of them.
    /// </summary>
    public EntityBase GetEntityByCampAndType(int camp, int entityType)
    {
        List<EntityBase> retVal = new List<EntityBase>();
        Dictionary<int, EntityBase>.Enumerator e = m_dicEntityAll.GetEnumerator();
        while (e.MoveNext())
        {
            var kv = e.Current;
            if (kv.Value.camp == camp && kv.Value.entityType == entityType)
            {
                return kv.Value;
            }
        }
        return null;
    }
    /// <summary>
    /// Always returns a new list, empty when nothing matches.
    /// </summary>
    public List<EntityBase> GetAllByCampAndType(int camp, int entityType)
    {
        List<EntityBase> result = new List<EntityBase>();
        Dictionary<int, EntityBase>.Enumerator e = m_dicEntityAll.GetEnumerator();
        while (e.MoveNext())
        {
            var kv = e.Current;
            if (kv.Value.camp == camp && kv.Value.entityType == entityType)
            {
                result.Add(kv.Value);
            }
        }
        return result;
    }

    /// <summary>
    /// First live entity with this ProtoId, or null; several entities can share a ProtoId.
    /// </summary>
    public EntityBase GetEntityByProtoId(int protoId)
    {
        Dictionary<int, EntityBase>.Enumerator e = m_dicEntityAll.GetEnumerator();
        while (e.MoveNext())
        {
            var kv = e.Current;
            if (kv.Value.ProtoId == protoId)
            {
                return kv.Value;
            }
        }
        return null;
    }

    /// <summary>
    /// Null when the GameObject was never mapped or has been removed.
    /// </summary>
    public EntityBase GetEntityByGameObject(GameObject kGO)
    {
        if (m_dicEntityGO.ContainsKey(kGO))
        {
            return m_dicEntityGO[kGO];
        }
        return null;
    }

    /// <summary>
    /// A missing key is only logged.
    /// </summary>
    public void RemoveEntityGameObject(GameObject kGO)
    {
        if (m_dicEntityGO.ContainsKey(kGO))
        {
            m_dicEntityGO.Remove(kGO);
        }
        else
        {
            Logger.Log("没有可删除的GameObject:", kGO);
        }
    }

    /// <summary>
    /// An existing mapping is kept and the new one is logged and discarded; call
    /// RemoveEntityGameObject first to remap.
    /// </summary>
    public void SetEntityGameObject(GameObject kGO, EntityBase kEnt)
    {
        if (m_dicEntityGO.ContainsKey(kGO))
        {
            Logger.Log("有重复的GameObject:", kGO);
        }
        else
        {
            m_dicEntityGO[kGO] = kEnt;
        }
    }

    /// <summary>
    /// Builds the set of non-player entities to report: live ones, then pending adds, which
    /// override a live entity with the same gid, minus entities queued for deletion. Robots are
    /// included; Player and MainPlayer are not.
    /// </summary>
    public void SendSyncEntityMsg(int roleId)
    {
        Dictionary<int, EntityBase> dictTemp = new Dictionary<int, EntityBase>();
        var itor = m_dicEntityAll.GetEnumerator();

        while (itor.MoveNext())
        {
            var di = itor.Current;
            EntityBase entity = di.Value;
            int type = entity.entityType;
            if ((int)EntityType.EntityType_Player != type && (int)EntityType.EntityType_MainPlayer != type)
            {
                dictTemp[entity.gid] = entity;
            }
        }

        // add will in next frame
        itor = m_addEntityMap.GetEnumerator();
        while (itor.MoveNext())
        {
            var di = itor.Current;
            EntityBase entity = di.Value;
            int type = entity.entityType;
            if ((int)EntityType.EntityType_Player != type && (int)EntityType.EntityType_MainPlayer != type)
            {
                dictTemp[entity.gid] = entity;
            }
        }

        for (int i = 0; i < m_delEntityList.Count; ++i)
        {
            EntityBase entity = m_delEntityList[i];
            if (dictTemp.ContainsKey(entity.gid))
            {
                dictTemp.Remove(entity.gid);
            }
        }

        if (dictTemp.Count > 0)
        {
            Proto_C2S_Scene_Obj_sync prSync = new Proto_C2S_Scene_Obj_sync();
            prSync.roleId = roleId;
            itor = dictTemp.GetEnumerator();
            while (itor.MoveNext())
            {
                var di = itor.Current;
                EntityBase entity = di.Value;
                Proto_p_obj_viewin proObj = new Proto_p_obj_viewin();
                proObj.gid = entity.gid;
                // Type is narrowed to sbyte and, below, Index and Group to short, so values
                // outside those ranges do not survive the trip.
                proObj.otype = (sbyte)entity.entityType;
                proObj.protoid = entity.ProtoId;
                Vector3 vec3 = entity.position;
                // A zero position falls back to BornPos; if that is also zero the entity is left
                // out of the message.
                if (vec3 == Vector3.zero)
                {
                    vec3 = entity.BornPos;
                    if (vec3 == Vector3.zero)
                    {
                        continue;
                    }
                }
                proObj.posX = vec3.x;
                proObj.posY = vec3.y;
                proObj.posZ = vec3.z;
                proObj.index = (short)entity.Index;
                proObj.group = (short)entity.Group;
                proObj.face = entity.face;
                proObj.curhp = (int)entity.GetRealFinalAttr((int)FinalAttr.HP);

                // Entities with ProtoId 0 are logged and omitted.
                if (entity.ProtoId != 0)
                    prSync.objs.Add(proObj);
                else
                    UnityEngine.Debug.LogError(string.Format("仲裁机同步Entity报错：类型{0}，Id{1}", entity.entityType, entity.ProtoId));
            }

            // Sent whenever dictTemp had entries, even if every one was skipped above, in which
            // case objs is empty.
            NetManager.Instance.SendMessage(prSync);
        }
    }

    //保存球体范围内的实体
    //fMinRadius: 最小半径
    //fMaxRadius: 最大半径
    public void FindEntityInCircle(Vector3 vec3Center, float fMinRadius, float fMaxRadius, ref List<EntityBase> listEntity, bool checkFind = true)
    {
        // Selects entities whose XZ distance lies in the inclusive band from fMinRadius to
        // fMaxRadius; squaring both limits avoids square roots. With 2 and 5 the band is 4..25, so
        // an entity offset (3, 4) on XZ, squared 25, is included. Results are appended, and the
        // list is created if null.
        float distance = 0f;
        float minR = fMinRadius * fMinRadius;
        float maxR = fMaxRadius * fMaxRadius;
        EntityBase kEntity = null;
        Dictionary<int, EntityBase>.Enumerator e = m_dicEntityAll.GetEnumerator();
        while (e.MoveNext())
        {
            kEntity = e.Current.Value;
            if (kEntity != null && (kEntity.CanFindOut() || !checkFind) && !kEntity.isDead)
            {
                distance = UtilsExtends.DistanceOnXZSquare(kEntity.position, vec3Center);
                if (distance <= maxR && distance >= minR)
                {
                    if (listEntity == null)
                    {
                        listEntity = new List<EntityBase>();
                    }
                    listEntity.Add(kEntity);
                }
            }
        }
    }

    /// <summary>
    /// Like FindEntityInCircle but only hostile, attackable entities count, and it returns true on
    /// the first one found.
    /// </summary>
    public bool IsFindEntityInCircle(Vector3 vec3Center, float fMinRadius, float fMaxRadius, int iOwnCamp, bool checkFind = true)
    {
        float distance = 0f;
        float minR = fMinRadius * fMinRadius;
        float maxR = fMaxRadius * fMaxRadius;
        EntityBase kEntity = null;
        Dictionary<int, EntityBase>.Enumerator e = m_dicEntityAll.GetEnumerator();
        while (e.MoveNext())
        {
            kEntity = e.Current.Value;
            if (kEntity != null && (kEntity.CanFindOut() || !checkFind) && kEntity.camp != iOwnCamp && !kEntity.isDead &&
                        kEntity.CanBeAttacked(iOwnCamp))
            {
                distance = UtilsExtends.DistanceOnXZSquare(kEntity.position, vec3Center);
                if (distance <= maxR && distance >= minR)
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Appends attackable enemy monsters within fMaxRadius on XZ. listEntity must not be null. The
    /// cap is tested after each add, so findMaxCount 0 still adds one match before stopping.
    /// </summary>
    public void FindMonsterInCircle(Vector3 vec3Center, float fMaxRadius, ref List<EntityBase> listEntity, int iOwnCamp, int findMaxCount = 99)
    {
        float distance = 0f
        , maxR = fMaxRadius * fMaxRadius;
        EntityBase kEntity = null;
        int findCount = 0;
        Dictionary<int, EntityBase>.Enumerator e = m_dicEntityAll.GetEnumerator();
        while (e.MoveNext())
        {
            kEntity = e.Current.Value;
            if (kEntity != null && kEntity.camp != iOwnCamp && kEntity.entityType == (int)EntityType.EntityType_Monster && !kEntity.isDead &&
                        kEntity.CanBeAttacked(iOwnCamp))
            {
                distance = UtilsExtends.DistanceOnXZSquare(kEntity.position, vec3Center);
                if (distance <= maxR)
                {
                    listEntity.Add(kEntity);
                    ++findCount;
                    if (findCount >= findMaxCount)
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Any hit type other than the three handled members returns false.
    /// </summary>
    public static bool CompareHitType(SKILL_HIT_TYPE type, int camp, EntityBase target)
    {
        if (type == SKILL_HIT_TYPE.全部)
            return true;
        if (type == SKILL_HIT_TYPE.友方 && target.camp == camp)
            return true;
        if (type == SKILL_HIT_TYPE.敌方 && target.camp != camp)
            return true;
        return false;
    }

    /// <summary>
    /// The skill radius is widened by each entity's own radius. Height uses overlap of vertical
    /// ranges: centre y 0 and fHeight 4 give -2..2, so an entity spanning 1.5..3 is hit. With
    /// checkFov, entities not in visible grass for camp are dropped last.
    /// </summary>
    public void FindEntityInSkillCircle(Vector3 vec3Center, float fRadius, float fHeight, ref List<EntityBase> listEntity, SKILL_HIT_TYPE type, int camp, bool checkFind = true, bool checkFov = false)
    {
        EntityBase kEntity = null;
        float distance = 0f;
        float highHeight = vec3Center.y + fHeight / 2;
        float lowHeight = vec3Center.y - fHeight / 2;
        Dictionary<int, EntityBase>.Enumerator e = m_dicEntityAll.GetEnumerator();
        while (e.MoveNext())
        {
            kEntity = e.Current.Value;
            if (kEntity != null && (kEntity.CanFindOut() || !checkFind) && kEntity.CanBeAttacked() && CompareHitType(type, camp, kEntity))
            {
                distance = fRadius + kEntity.radius;
                if (UtilsExtends.DistanceOnXZSquare(vec3Center, kEntity.position) <= distance * distance && kEntity.highPosY >= lowHeight && kEntity.lowPosY <= highHeight)
                {
                    if (checkFov && !Singleton<EntityFovManager>.Instance.IsInVisibleGrass(kEntity, camp))
                    {
                        continue;
                    }
                    listEntity.Add(kEntity);
                }
            }
        }
    }

    /// <summary>
    /// A cone of fAngle total width, split evenly either side of vec3Dir, so 90 allows 45 either
    /// side; it uses the same widened radius and height-overlap test as the circle search.
    /// </summary>
    public void FindEntityInSkillSector(Vector3 vec3Center, Vector3 vec3Dir, float fAngle, float fRadius, float fHeight, ref List<EntityBase> listEntity, SKILL_HIT_TYPE type, int camp, bool checkFind = false)
    {
        EntityBase kEntity = null;
        float halfAngle = fAngle / 2;
        float heightUp = vec3Center.y + fHeight / 2;
        float heightDown = vec3Center.y - fHeight / 2;
        Dictionary<int, EntityBase>.Enumerator e = m_dicEntityAll.GetEnumerator();
        while (e.MoveNext())
        {
            kEntity = e.Current.Value;
            if (kEntity != null && kEntity.CanBeAttacked() && CompareHitType(type, camp, kEntity))
            {
                Vector3 kPosition = kEntity.position;
                Vector3 kDir = kPosition - vec3Center;
                float iMaxD = fRadius + kEntity.radius;
                if (UtilsExtends.DistanceOnXZSquare(vec3Center, kPosition) <= iMaxD * iMaxD)
                {
                    float angle = UtilsExtends.AngleOnXZ(vec3Dir, kDir);
                    if (angle <= halfAngle && kEntity.highPosY >= heightDown && kEntity.lowPosY <= heightUp)
                    {
                        listEntity.Add(kEntity);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Splits everything in the cone around Dir into enemys, those attackable by myself's camp, and
    /// mates, all others. Dead, hidden (when checkFind) and GameObject-less entities are skipped,
    /// and checkFov only filters enemys.
    /// </summary>
    public void FindEntityInSkillSector(Vector3 Dir, int angle, float radius, out List<EntityBase> mates, out List<EntityBase> enemys, EntityBase myself, bool checkFind = true, bool checkFov = false)
    {
        mates = new List<EntityBase>();
        enemys = new List<EntityBase>();

        int iOwnCamp = myself.camp;
        Vector3 pos = myself.position;
        Vector3 dir = Dir;
        float halfAngle = angle / 2;

        Dictionary<int, EntityBase>.Enumerator e = m_dicEntityAll.GetEnumerator();
        while (e.MoveNext())
        {
            var kv = e.Current;
            EntityBase entity = kv.Value;
            if (entity == null || entity.isDead || entity.gameObject == null || (!entity.CanFindOut() && checkFind))
            {
                continue;
            }

            Vector3 kPosition = entity.position;
            Vector3 kDir = kPosition - pos;
            float iMaxD = radius + entity.radius;

            if (UtilsExtends.DistanceOnXZSquare(pos, kPosition) <= iMaxD * iMaxD
            && UtilsExtends.AngleOnXZ(dir, kDir) <= halfAngle)
            {
                if (entity.CanBeAttacked(iOwnCamp))
                {
                    if (checkFov && !Singleton<EntityFovManager>.Instance.IsInVisibleGrass(entity, myself.camp))
                    {
                        continue;
                    }
                    enemys.Add(entity);
                }
                else
                {
                    mates.Add(entity);
                }
            }
        }
    }

    /// <summary>
    /// Keeps Rock entities within radius on XZ and not behind myself along Dir, that is with a
    /// non-negative XZ dot product. The count is logged on every call.
    /// </summary>
    public void FindEntityRockInSkillRect(Vector3 Dir, int angle, float radius, out List<EntityBase> rocks, EntityBase myself)
    {
        rocks = new List<EntityBase>();
        Vector3 pos = myself.position;
        Vector3 dir = Dir;
        float halfAngle = angle / 2;

        Dictionary<int, EntityBase>.Enumerator e = m_dicEntityAll.GetEnumerator();
        while (e.MoveNext())
        {
            var kv = e.Current;
            EntityBase entity = kv.Value;
            if (entity == null || entity.gameObject == null || entity.entityType != (int)EntityType.EntityType_Rock)
            {
                continue;
            }

            Vector3 kPosition = entity.position;
            Vector3 kDir = kPosition - pos;
            float iMaxD = radius;

            if (UtilsExtends.DistanceOnXZSquare(pos, kPosition) <= iMaxD * iMaxD
            && UtilsExtends.DotOnXZ(dir, kDir) >= 0)
            {
                //点到直线距离
                if ((kDir - Vector3.Project(kDir, dir)).sqrMagnitude <= iMaxD * iMaxD)
                {
                    rocks.Add(entity);
                }
            }
        }
        UnityEngine.Debug.LogWarning("rocks count:" + rocks.Count);

    }
    /// <summary>
    /// Same as the Dir overload but the cone points along myself.forward.
    /// </summary>
    public void FindEntityInSkillSector(int angle, float radius, out List<EntityBase> mates, out List<EntityBase> enemys, EntityBase myself, bool checkFind = true, bool checkFov = false)
    {
        mates = new List<EntityBase>();
        enemys = new List<EntityBase>();

        int iOwnCamp = myself.camp;
        Vector3 pos = myself.position;
        Vector3 dir = myself.forward;
        float halfAngle = angle / 2;

        Dictionary<int, EntityBase>.Enumerator e = m_dicEntityAll.GetEnumerator();
        while (e.MoveNext())
        {
            var kv = e.Current;
            EntityBase entity = kv.Value;
            if (entity == null || entity.isDead || entity.gameObject == null || (!entity.CanFindOut() && checkFind))
            {
                continue;
            }

            Vector3 kPosition = entity.position;
            Vector3 kDir = kPosition - pos;
            float iMaxD = radius + entity.radius;

            if (UtilsExtends.DistanceOnXZSquare(pos, kPosition) <= iMaxD * iMaxD
            && UtilsExtends.AngleOnXZ(dir, kDir) <= halfAngle)
            {
                if (entity.CanBeAttacked(iOwnCamp))
                {
                    if (checkFov && !Singleton<EntityFovManager>.Instance.IsInVisibleGrass(entity, myself.camp))
                    {
                        continue;
                    }
                    enemys.Add(entity);
                }
                else
                {
                    mates.Add(entity);
                }
            }
        }
    }

    /// <summary>
    /// Same split as FindEntityInSkillSector, with no visibility-in-grass filter.
    /// </summary>
    public void FindEntityInJoy(Vector3 dir, int angle, float radius, out List<EntityBase> mates, out List<EntityBase> enemys, EntityBase myself, bool checkFind = true)
    {
        mates = new List<EntityBase>();
        enemys = new List<EntityBase>();

        int iOwnCamp = myself.camp;
        Vector3 pos = myself.position;
        Vector3 jdir = dir;
        float halfAngle = angle / 2;

        Dictionary<int, EntityBase>.Enumerator e = m_dicEntityAll.GetEnumerator();
        while (e.MoveNext())
        {
            var kv = e.Current;
            EntityBase entity = kv.Value;
            if (entity == null || entity.isDead || entity.gameObject == null || (!entity.CanFindOut() && checkFind))
            {
                continue;
            }

            Vector3 kPosition = entity.position;
            Vector3 kDir = kPosition - pos;
            float iMaxD = radius + entity.radius;

            if (UtilsExtends.DistanceOnXZSquare(pos, kPosition) <= iMaxD * iMaxD
            && UtilsExtends.AngleOnXZ(jdir, kDir) <= halfAngle)
            {
                if (entity.CanBeAttacked(iOwnCamp))
                {
                    enemys.Add(entity);
                }
                else
                {
                    mates.Add(entity);
                }
            }
        }
    }

    //保存矩形内范围的实体
    //fWidth: 左右方向总范围（长方形宽）fWidth * 2
    //fHeight: 上下方向总范围
    public void FindEntityInSkillRect(Vector3 vec3Center, Vector3 vec3Dir, float fRadius, float fWidth, float fHeight, ref List<EntityBase> listEntity, SKILL_HIT_TYPE type, int camp, bool checkFind = true)
    {
        // A box in front of vec3Center: reach is tested as straight XZ distance up to fRadius plus
        // the entity radius, and the side offset from the centre line must be at most fWidth plus
        // the entity radius. With 6, 1 and 0.5 that is 6.5 ahead and 1.5 either side, plus the
        // same height overlap as the circle search.
        EntityBase kEntity = null;
        Dictionary<int, EntityBase>.Enumerator e = m_dicEntityAll.GetEnumerator();
        float highHeight = vec3Center.y + fHeight / 2;
        float lowHeight = vec3Center.y - fHeight / 2;
        while (e.MoveNext())
        {
            kEntity = e.Current.Value;
            if (kEntity != null && (kEntity.CanFindOut() || !checkFind) && kEntity.CanBeAttacked() && CompareHitType(type, camp, kEntity))
            {
                Vector3 vec3Pos = kEntity.position;
                float disTanceZ = fRadius + kEntity.radius;
                float disTanceX = fWidth + kEntity.radius;
                Vector3 diffVec = vec3Pos - vec3Center;
                if (UtilsExtends.DistanceOnXZSquare(vec3Center, vec3Pos) <= disTanceZ * disTanceZ && UtilsExtends.DotOnXZ(vec3Dir, diffVec) >= 0
                && kEntity.highPosY >= lowHeight && kEntity.lowPosY <= highHeight)
                {
                    //点到直线距离
                    if ((diffVec - Vector3.Project(diffVec, vec3Dir)).sqrMagnitude <= disTanceX * disTanceX)
                    {
                        listEntity.Add(kEntity);
                    }
                }
            }
        }
    }

    // 保存 射线范围内的实体
    public void FindEntityInSkillRay(Vector3 vec3Center, Vector3 vec3Dir, float fRadius, ref List<EntityBase> listEntity, SKILL_HIT_TYPE type, int camp, bool checkFind = true)
    {
        EntityBase kEntity = null;
        Dictionary<int, EntityBase>.Enumerator e = m_dicEntityAll.GetEnumerator();
        while (e.MoveNext())
        {
            var kv = e.Current;
            kEntity = kv.Value;

            // This test uses full 3D angle and distance, unlike the XZ-only searches above, so
            // height differences count. The cone is a fixed 10 degrees, measured between vec3Dir
            // and the vector from vec3Center to the entity. Entities are not checked for null or
            // death here.
            float Angel = Vector3.Angle(vec3Dir, kEntity.position - vec3Center);
            float distance = Vector3.Distance(vec3Center, kEntity.position);

            if (Angel <= 10 && distance <= fRadius && kEntity.CanBeAttacked() && CompareHitType(type, camp, kEntity))
            {
                listEntity.Add(kEntity);
            }
        }
    }

    /// <summary>
    /// Every available nav point overwrites the previous one, so the last in dictionary order wins.
    /// Vector3.zero means none was found, which cannot be told apart from a nav point at the
    /// origin.
    /// </summary>
    public Vector3 FindNavPoint()
    {
        EntityBase kEntity = null;
        EntityBase navEntity = null;
        Dictionary<int, EntityBase>.Enumerator e = m_dicEntityAll.GetEnumerator();
        while (e.MoveNext())
        {
            kEntity = e.Current.Value;
            if (kEntity != null && kEntity.entityType == (int)EntityType.Entity_NavPoint && !kEntity.IsUnAvailable())
            {
                navEntity = kEntity;
            }
        }
        return navEntity == null ? Vector3.zero : navEntity.position;
    }

    /// <summary>
    /// Uses full 3D distance, so height counts. The main role is checked first, then Player-type
    /// entities in order; robots are not considered. Returns null whenever there is no main role,
    /// even if other players are inside.
    /// </summary>
    public EntityBase FindFirstPlayerStepIntoCircle(Vector3 center, float radius)
    {
        if (EntityMainRole.Instance != null)
        {
            if ((EntityMainRole.Instance.position - center).magnitude <= radius)
            {
                return EntityMainRole.Instance;
            }
            // GetEntityListByType returns the shared buffer; it is only read here, before any
            // other call could refill it.
            List<EntityBase> list = Instance.GetEntityListByType((int)EntityType.EntityType_Player);
            for (int i = 0, count = list.Count; i < count; ++i)
            {
                if ((list[i].position - center).magnitude <= radius)
                {
                    return list[i];
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the first EntityPlayer, including subclasses, in dictionary order that is not on a
    /// carrier, is findable, attackable and able to move, and lies within radius on XZ.
    /// </summary>
    public bool FindAvailPlayerInCarrierTerritory(Vector3 center, float radius, out EntityPlayer player)
    {
        player = null;
        EntityBase kEntity = null;
        Dictionary<int, EntityBase>.Enumerator e = m_dicEntityAll.GetEnumerator();
        while (e.MoveNext())
        {
            kEntity = e.Current.Value;
            if (kEntity != null && kEntity is EntityPlayer && !(kEntity as EntityPlayer).isOnCarrier &&
                kEntity.CanFindOut() && kEntity.CanBeAttacked() && kEntity.CanMove())
            {
                if (UtilsExtends.DistanceOnXZSquare(center, kEntity.position) <= radius * radius)
                {
                    player = kEntity as EntityPlayer;
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Same search restricted to players of the given camp.
    /// </summary>
    public bool FindAvailPlayerInCarrierTerritory(Vector3 center, float radius, int camp, out EntityPlayer player)
    {
        player = null;
        EntityBase kEntity = null;
        Dictionary<int, EntityBase>.Enumerator e = m_dicEntityAll.GetEnumerator();
        while (e.MoveNext())
        {
            kEntity = e.Current.Value;
            if (kEntity != null && kEntity is EntityPlayer && !(kEntity as EntityPlayer).isOnCarrier && (kEntity as EntityPlayer).camp == camp &&
                kEntity.CanFindOut() && kEntity.CanBeAttacked() && kEntity.CanMove())
            {
                if (UtilsExtends.DistanceOnXZSquare(center, kEntity.position) <= radius * radius)
                {
                    player = kEntity as EntityPlayer;
                    return true;
                }
            }
        }
        return false;
    }

    #region Collect

    /// <summary>
    /// Dequeues at most one collectible per call. In scene 1 the whole queue is discarded instead.
    /// Gids marked by DelCollect are dropped without creation.
    /// </summary>
    public void CreateCollect()
    {
        if (m_CollectList.Count > 0)
        {
            if (SceneController.Instance.CurrSceneId == 1)
            {
                m_CollectList.Clear();
                return;
            }
            CollectParam collect = m_CollectList.Dequeue();
            if (!m_delCollectMap.ContainsKey(collect.proto.gid) && SceneController.Instance.CurrSceneId != 1)
            {
                SceneController.Instance.CurrentScene.CreateCollect(
                    collect.proto, collect.posX, collect.posY, collect.posZ);
            }
        }
    }

    /// <summary>
    /// Clears every collectible record, so gids that were deleted or already queued can be queued
    /// and created again. It also zeroes the current scene's player_count.
    /// </summary>
    public void ResetDelCollectMap()
    {
        m_delCollectMap.Clear();
        m_createCollectMap.Clear();
        m_CollectList.Clear();

        SceneController.Instance.CurrentScene.player_count = 0;
    }

    /// <summary>
    /// Marking is permanent until ResetDelCollectMap; it only stops creation from the queue and
    /// does not remove an existing collectible.
    /// </summary>
    public void DelCollect(int gid)
    {
        m_delCollectMap[gid] = true;
    }

    /// <summary>
    /// A gid is queued once; later pushes for it are ignored until ResetDelCollectMap, even after
    /// it has been created.
    /// </summary>
    public void PushCollect(Proto_p_object proto, float posX, float posY, float posZ)
    {
        if (!m_createCollectMap.ContainsKey(proto.gid))
        {
            m_createCollectMap[proto.gid] = true;
            m_CollectList.Enqueue(new CollectParam(proto, posX, posY, posZ));
        }
    }
    #endregion
    /// <summary>
    /// Clears the creator, live, GameObject and update maps and drops the pool array. After this,
    /// CreateEntity and RealReclaim cannot run because they index the pool array. The singleton
    /// itself stays, along with girdGo and the pending add and delete queues.
    /// </summary>
    public void Destruct()
    {
        if (m_dicEntityCreator != null)
        {
            m_dicEntityCreator.Clear();
            m_dicEntityCache = null;
            m_dicEntityAll.Clear();
            m_dicEntityGO.Clear();
        }
        m_dicEntityUpdate.Clear();
        grasses = null;
    }
}

/*
 * Runs one loaded game scene. It binds the scene config (SceneVo) and the scene's root GameObject,
 * creates and removes every kind of scene entity through the AddObj dispatcher, and keeps a live
 * count per entity group. Group deaths, counters, story touches and delayed actions become events
 * for the TriggerMgr. BuildSceneData must run before BuildSceneRes, because BuildSceneRes reads
 * m_sceneVo and registers the tick and network handlers that destory later removes. Server
 * messages come in as Sproto or ProtoBase handlers, which look entities up in EntityManager and
 * forward movement, buffs or broadcasts to them. OnTick drives the triggers, one pending
 * navigation move and the slow-motion timer used by the victory camera.
 */
using System;
using System.Collections.Generic;
using CameraManager;
using Engine;
using Mono.Xml;
using Object = UnityEngine.Object;
using Trigger;
using UnityEngine;
using LuaFramework;
using static Protocol;
using Sproto;
using Skill;
using Buff;

/// <summary>
/// Registered with TickManager as an ITick in AddListener, so OnTick runs only between
/// BuildSceneRes and destory. The virtual members are the points subclasses replace: AddObj, the
/// robot and base-tower creators, the message handlers and GetPlayerGidByRoleId.
/// </summary>
public class SceneBase : ITick
{
    /// <summary>
    /// Built in BuildSceneRes as the "scene/" prefix plus the sound name looked up by the config's
    /// soundId.
    /// </summary>
    public string sceneMusicName;
    /// <summary>
    /// Height given by AddCollect to a collect's born point, while its end point keeps the y it was
    /// given.
    /// </summary>
    public const float SCENE_BOARD_OFFSET = 2f;
    public const string DIALOGUE_NAME = "1030";
    /// <summary>
    /// Set by AddRole and cleared by destory; MoveToPositon and mainRole read it, so it is null
    /// until a main role has been added.
    /// </summary>
    protected EntityMainRole m_role = null;
    /// <summary>
    /// Exposed as ExactSync. RemoveObj reports a removal to the server only while this is true and
    /// the main role is the judge; destory sets it back to true.
    /// </summary>
    protected bool m_isExactSync = true;
    
    /// <summary>
    /// Live entities per group id. AddObj and AddCollects add one, and RecordObjDead takes one away
    /// and raises GroupDead once the count falls to zero or below.
    /// </summary>
    private Dictionary<int, int> m_dicGroupEntityCount = new Dictionary<int, int>();

    /// <summary>
    /// Scene config set in BuildSceneData. Id, SceneType and the config lookups in AddObjByIndex,
    /// AddObjByGroup, AddTrigger and PushToBeSpawnGroup all dereference it.
    /// </summary>
    public SceneVo m_sceneVo;
    /// <summary>
    /// May be null. OnTick, DelayAction and HandleEvent check for null before using it, but
    /// AddTrigger calls it directly, so it needs a manager in place first.
    /// </summary>
    protected TriggerMgr m_triggerMgr;
    protected int m_CreateTime;
    /// <summary>
    /// Copied from the config's tmlimit in BuildSceneData.
    /// </summary>
    protected int m_LifeTime;
    /// <summary>
    /// Exposed through isFinal; destory sets it back to false.
    /// </summary>
    protected bool m_isFinal = false;
    /// <summary>
    /// Set to true by the battle panel load callbacks in AddObserver and AddRole.
    /// </summary>
    public bool isLoadedBossHp = false;
    protected Camera m_kCamera3D = null;
    /// <summary>
    /// Must be assigned before updateCameraData, InitCamera, ChangeCamera or AddRole, since each of
    /// them calls it directly.
    /// </summary>
    public FbCamera fbCamera = null;
    /// <summary>
    /// Root object of the loaded scene, handed to BuildSceneRes. The Transform accessors below find
    /// or create their nodes under it.
    /// </summary>
    protected GameObject m_kSceneGO = null;
    /// <summary>
    /// Raised by AddObj for each player or robot request, before the creator runs.
    /// </summary>
    public int player_count;
    public SceneBase()
    {
    }

    public void updateCameraData(int newMagnitude)
    {
        fbCamera.updateCameraData(newMagnitude);
    }

    /// <summary>
    /// Tears the scene down in an order that matters. Listeners go first, so no tick or network
    /// handler runs against half-released state. Then the main role, all entities, the model
    /// caches, sound and the pooled AOE, bullet, effect and skill-progress objects are released,
    /// and only then is the scene root destroyed and the local state cleared.
    /// </summary>
    public virtual void destory()
    {         
        RemoveListener();
        // Guarded because EntityMainRole.Instance can be null when no main role was created.
        if (EntityMainRole.Instance != null)
            EntityMainRole.Instance.Release(false);
        EntityManager.Instance.ReleaseAll();
        IzModelCache.ms_kSig.ClearAllCache();            
        Engine.SoundManager.Instance.Destruct();

        // Returns every pooled skill object to its pool, so none of them outlives the scene.
        Engine.SkillObjCtrl<AOE>.Instance.ReclaimAll();
        Engine.SkillObjCtrl<Bullet>.Instance.ReclaimAll();
        Engine.SkillObjCtrl<SkillEffect>.Instance.ReclaimAll();
        Engine.SkillProgressCtrl.Instance.ReclaimAll();

        DefaultModelPools.ReleaseAll();

        m_role = null;
        m_isExactSync = true;
       
        m_isFinal = false;
        m_dicGroupEntityCount.Clear();
        DefaultModelPools.ReleaseAll();
        // Destroys the root that BuildSceneRes kept alive with DontDestroyOnLoad; without this it
        // would stay across scene loads.
        GameObjectExt.Destroy(m_kSceneGO);
        m_kSceneGO = null;
        m_triggerMgr = null;
        // Counter totals from UpdateCounter start again from zero in the next scene.
        m_CounterDic.Clear();
        // The getter already falls back to the main role when the field is null; this line drops
        // any entity still held from the finished scene.
        focusTarget = EntityMainRole.Instance;
    }
    
    /// <summary>
    /// Binds the config and clears per-run victory and slow-motion state. Afterwards the victory
    /// effect can play again, Time.timeScale is back at normal speed, and the victory camera starts
    /// its orbit over on its next call. BuildSceneRes reads m_sceneVo, so this must run before it.
    /// </summary>
    public virtual void BuildSceneData(SceneVo sceneVo)
    {
        m_sceneVo = sceneVo;
        m_LifeTime = sceneVo.tmlimit;
        m_isVictorEffPlayed = false;
        m_theLastOne = null;
        // Cancels any slow motion that OnTimeScale may have left running, together with its
        // countdown on the next line.
        Time.timeScale = 1;
        timeScaleRecoverTime = 0;
        focusTarget = EntityMainRole.Instance;
        // With both values at zero, VictorCameraPos and VictorFocusPos compute afresh on their
        // first call.
        m_specialFocusCount = 0;
        m_focusPos = Vector3.zero;
    }
    public virtual void InitCamera()
    {
        fbCamera.InitCamera();
    }

    /// <summary>
    /// Passes the camera config string on, with 0 as the second argument.
    /// </summary>
    public virtual void ChangeCamera(string cameraConf)
    {
        fbCamera.ChangeCameraData(cameraConf, 0);
    }

    /// <summary>
    /// Takes the loaded root object and prepares everything that depends on it. Config values come
    /// from m_sceneVo, which was set by BuildSceneData, rather than from the sceneVo argument.
    /// </summary>
    public virtual void BuildSceneRes(GameObject kSceneGO, SceneVo sceneVo)
    {
        string index = string.Format("{0:D3}", m_sceneVo.prefabid);   
        m_kSceneGO = kSceneGO;
        // Keeps the root alive across Unity scene loads; destory is where it gets destroyed.
        Object.DontDestroyOnLoad(m_kSceneGO);
        // Registers the tick and the network handlers; RemoveListener in destory removes exactly
        // these.
        AddListener();
        InitObjectInScene();
        sceneMusicName = "scene/" + DataEntry.soundModel.GetSoundName(m_sceneVo.soundId);
        //设置所有下级tag
        SetTag(m_kSceneGO.transform.Find("ground"), "Ground");
        SetTag(m_kSceneGO.transform.Find("wall"), "Wall");
        // The sine and cosine of half the angle build a rotation about the Y axis, since
        // angle·π/360 is half the angle in radians. For diffAngle 2.75 this gives y ≈ sin(0.024) ≈
        // 0.024 and w ≈ 0.9997, a 2.75° turn that VictorCameraPos applies on each call after the
        // first.
        m_quaY = (float)Math.Sin(diffAngle * Math.PI / 360.0);
        m_quaW = (float)Math.Cos(diffAngle * Math.PI / 360.0);
        rote = new Quaternion(0, m_quaY, 0, m_quaW);
        // Same construction for initAngle −240: a turn of −240° about Y, applied once to the first
        // victory camera offset.
        m_initquaY = (float)Math.Sin(initAngle * Math.PI / 360.0);
        m_initquaW = (float)Math.Cos(initAngle * Math.PI / 360.0);
        initrote = new Quaternion(0, m_initquaY, 0, m_initquaW);
        // The spawn lists are created here, so PushToBeSpawnGroup needs BuildSceneRes to have run
        // first. The four m_tobespawn lists grow together and share one index per pushed group.
        m_toberemovedSpawner = new List<int>();
        m_tobespawnGroupIntervals = new List<float>();
        m_tobespawnGroupCounters = new List<float>();
        m_tobespawnGroupPoses = new List<Vector3>();
        m_tobespawnGroup = new List<List<SceneObjVo>>();
    }
    /// <summary>
    /// Applies the tag to each direct child and then to the node itself. Unity throws if the tag is
    /// not defined in the project's tag list.
    /// </summary>
    private void SetTag(Transform kTran, string strTag)
    {        
       
        int total = kTran.childCount;
        for (int i = 0; i < total; i++)
        {
            kTran.GetChild(i).tag = strTag;           
        }

        kTran.tag = strTag;
        
    }
    /// <summary>
    /// Starts background music, but only in FIREBASE scenes; other scene types return at once.
    /// Called from BuildSceneRes after the handlers are registered.
    /// </summary>
    protected virtual void InitObjectInScene()
    {
        if (SceneType != SCENE_TYPE.FIREBASE)
            return;
        // In a logged-in game the config's sound plays on the main camera; otherwise the fixed id
        // "bgm1" is played.
        if(AppConst.isLoginGame)
        {
            SoundVo kSoundVo = DataEntry.soundModel.GetSoundVo(m_sceneVo.soundId);
            Engine.SoundManager.Instance.PlayMusic(kSoundVo, CameraManager.CameraMgr.Instance.MainCamera.gameObject, true, true);
        }
        else
        {
            Engine.SoundManager.Instance.PlayMusicId("bgm1");
        }
    }
    /// <summary>
    /// Runs only in non-FIREBASE scenes. It asks for the MiniMap2DStatic UI bundle, and inside the
    /// download callback it reads the resource, instantiates its main asset at the origin and
    /// activates it. The resource is read inside the callback, after the download has been
    /// requested.
    /// </summary>
    public virtual void InitMiniMap()
    {        
        
        if (SceneType != SCENE_TYPE.FIREBASE)
        {
            string perfab = URLConst.GetUI("MiniMap2DStatic");

            Engine.ResourceManager.Instance.DownLoadBundle(perfab, (object userData) =>
            {
                Resource res = Engine.ResourceManager.Instance.GetResource(perfab);
             
                GameObject go = res.MainAsset as GameObject;
                go = Object.Instantiate<GameObject>(go, Vector3.zero, Quaternion.identity);
                UtilsExtends.SetActiveExt(go, true);
                bl_MiniMap kMiniMap = go.GetComponentInChildren<bl_MiniMap>();
            }, (ushort)NEW_ROLE_MISSION);
        }
    }

    /// <summary>
    /// Per-step turn of the victory camera, built from diffAngle in BuildSceneRes.
    /// </summary>
    private Quaternion rote;

    private float m_quaY;
    private float m_quaW;

    /// <summary>
    /// First turn of the victory camera, built from initAngle in BuildSceneRes.
    /// </summary>
    private Quaternion initrote;

    private float m_initquaY;
    private float m_initquaW;

    /// <summary>
    /// Degrees about Y that VictorCameraPos turns on each call after the first.
    /// </summary>
    private double diffAngle = 2.75;

    /// <summary>
    /// Length of the first victory camera offset.
    /// </summary>
    private float cameraDis = 6.5f;
    /// <summary>
    /// Weight of the up vector against the target's forward direction when the first offset's
    /// direction is formed.
    /// </summary>
    private float cameraHeight = 1.25f;

    /// <summary>
    /// Degrees about Y applied to the first victory camera offset.
    /// </summary>
    private double initAngle = -240;

    /// <summary>
    /// Creates a player under the given gid, then sets its camp, a default model and the player
    /// parent node. The entity comes back through the out parameter and is null if EntityManager
    /// does not return an EntityPlayer, in which case AddObj skips all shared setup. Position and
    /// facing are set afterwards by AddObj.
    /// </summary>
    public void AddPlayer(int career, Vector3 pos, int forceId, int gid, out EntityBase entity)
    {
        entity = EntityManager.Instance.CreateEntity(EntityType.EntityType_Player, gid ) as EntityPlayer;
        // The "as" cast gives null on a type mismatch too, so this covers both failed creation and
        // the wrong entity type.
        if (entity == null)
            return;

        entity.camp = forceId;
        (entity as EntityPlayer).CreateDefaultModel(null);

        (entity as EntityPlayer).parent = PlayerTrans;
    }

    /// <summary>
    /// Creator for the Collection branch of AddObj. BornPos is lifted to SCENE_BOARD_OFFSET while
    /// EndPos keeps pos, so pos (3, 0, 5) gives BornPos (3, 2, 5). AddObj then assigns BornPos =
    /// pos again and places the transform at y = 1.
    /// </summary>
    public EntityBase AddCollect(int protoid, Vector3 pos, int forceId, int index, int groupId, int intype, int gid = 0)
    {
        EntityCollect entity = EntityManager.Instance.CreateEntity(EntityType.EntityType_Collection, gid) as EntityCollect;
        entity.Index = index;
        entity.Group = groupId;
        entity.BornPos = new Vector3(pos.x, SCENE_BOARD_OFFSET, pos.z);
        entity.EndPos = pos;
        entity.camp = forceId;
        return entity;
    }

    /// <summary>
    /// Variant used by CreateCollect for server objects: the born point is startPos at height 1 and
    /// the end point is endPos. It does its own group count, scene link and fixed 90° Y rotation.
    /// It skips the navigation, skill-tick and config-attribute setup that AddObj performs.
    /// </summary>
    public EntityBase AddCollects(Vector3 endPos, int protoid, Vector3 startPos, int forceId, int index, int groupId, int intype,
        float face = 0, int gid = 0, string buffids = "",
        int initAdd = 0,
        bool initConfigAttr = true)
    {
        EntityBase entity = null;
        EntityCollect collect = EntityManager.Instance.CreateEntity(EntityType.EntityType_Collection, gid) as EntityCollect;
        collect.Index = index;
        collect.Group = groupId;
        collect.BornPos = new Vector3(startPos.x, 1f, startPos.z);
        collect.EndPos = endPos;
        collect.camp = forceId;
        entity = collect;
        if (entity != null)
        {
            // Counted the same way AddObj counts, so RecordObjDead can later bring this group down
            // to zero.
            int count = m_dicGroupEntityCount.GetValue(groupId);
            m_dicGroupEntityCount[groupId] = count + 1;

            entity.camp = forceId;
            entity.Scene = this;

            if (entity.gameObject != null && entity.transform != null)
            {
                // The facing is a fixed 90° about Y; the face argument is only stored on the
                // entity.
                entity.transform.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
            }
            entity.face = face;
        }

        return entity;
    }

    /// <summary>
    /// Looks up the BlockVo by protoid, applies it with UpdateDataModel and parents the block under
    /// blockTrans. That needs a "block" child under the scene root. AddObj then copies the block's
    /// Scale into its localScale.
    /// </summary>
    private EntityBase AddBlock(int protoid, Vector3 pos, int forceId, int index, int groupId, int intype, int gid = 0)
    {

        BlockVo blockInfo = DataEntry.blockModel.GetBlockVo(protoid);
        EntityBlock entity = EntityManager.Instance.CreateEntity(EntityType.EntityType_Block, gid) as EntityBlock;
        entity.Index = index;
        entity.Group = groupId;
        entity.BornPos = pos;
        entity.camp = forceId;
        entity.UpdateDataModel(blockInfo);
        entity.parent = blockTrans;
        return entity;
    }


    /// <summary>
    /// Initialises a mine with its proto id and a caster id; AddObj passes its forceId argument
    /// into casterId.
    /// </summary>
    private EntityMines AddMines(int protoid, Vector3 pos, int casterId, int index, int groupId, int intype, int gid)
    {
        EntityMines entity = EntityManager.Instance.CreateEntity(EntityType.EntityType_Mines, gid) as EntityMines;
        MinesVo minesVo = DataEntry.minesModel.GetConfig(protoid);
        entity.Init(protoid, casterId);
        return entity;
    }

    /// <summary>
    /// Reads the flag tower config, whose entry must exist for protoid. Its prefab id, range and
    /// read time go to Init, then the default model is created and the model named by that prefab
    /// id is loaded.
    /// </summary>
    private EntityBase AddFlagTower(int protoid, Vector3 pos, int forceId, int index, int groupId, int intype, int gid)
    {
        EntityFlagTower entity = EntityManager.Instance.CreateEntity(EntityType.EntityType_Flag, gid) as EntityFlagTower;
        FlagTowerVo fTowerVo = DataEntry.flagTowerModel.GetConfig(protoid);
        entity.Init(protoid, fTowerVo.prefabid, fTowerVo.range, fTowerVo.readtime);
        entity.BornPos = pos;
        entity.camp = forceId;
        entity.Index = index;
        entity.Group = groupId;
        entity.CreateDefaultModel(null);
        entity.LoadRes(null, URLConst.GetModel(entity.prefabId.ToString()));

        return entity;
    }

    /// <summary>
    /// Fills only the base fields. AddObj later gives the grass a model from the FOV grid cell
    /// under pos and registers it with SetGrass.
    /// </summary>
    private EntityBase AddGrass(int protoid, Vector3 pos, int forceId, int index, int groupId, int intype, int gid)
    {
        EntityGrass entity = EntityManager.Instance.CreateEntity(EntityType.EntityType_Grass, gid) as EntityGrass;
        entity.BornPos = pos;
        entity.camp = forceId;
        entity.Index = index;
        entity.Group = groupId;

        return entity;
    }

    /// <summary>
    /// Same as AddGrass; AddObj also gives rocks a grid-cell model but does not register them with
    /// SetGrass.
    /// </summary>
    private EntityBase AddRock(int protoid, Vector3 pos, int forceId, int index, int groupId, int intype, int gid)
    {
        EntityRock entity = EntityManager.Instance.CreateEntity(EntityType.EntityType_Rock, gid) as EntityRock;
        entity.BornPos = pos;
        entity.camp = forceId;
        entity.Index = index;
        entity.Group = groupId;

        return entity;
    }

    /// <summary>
    /// Sets the born point, then hands protoid and the force id to Init.
    /// </summary>
    private EntityBase AddSkillSummon(int protoid, Vector3 pos, int forceId, int gid)
    {
        EntitySkillSummon entity = EntityManager.Instance.CreateEntity(EntityType.EntityType_Summon, gid) as EntitySkillSummon;
        entity.BornPos = pos;

        entity.Init(protoid, forceId);

        return entity;
    }

    /// <summary>
    /// Base robot creator for 5v5 play: sets the born point, camp, index and group, creates the
    /// default model and parents the robot under the player node.
    /// </summary>
    protected virtual void AddRobotPlayer5v5(int protoid, Vector3 pos, int forceId, int index, int groupId, int intype, int gid, out EntityBase entity)
    {
        entity = EntityManager.Instance.CreateEntity(EntityType.EntityType_Robot, gid) as EntityRobotPlayer5V5;
        entity.BornPos = pos;
        entity.camp = forceId;
        entity.Index = index;
        entity.Group = groupId;

        entity.CreateDefaultModel(null);

        entity.parent = PlayerTrans;
    }

    /// <summary>
    /// Builds a monster from its proto config with isBoss fixed to false and parents it under
    /// monsterTrans, which is created on demand.
    /// </summary>
    public EntityBase AddMonster(int protoid, Vector3 pos, int forceId, int index, int groupId, int intype, int gid = 0, int initAdd = 0)
    {
        MonsterProtoVo monsterInfo = DataEntry.monsterModel.GetMonsterProtoVo(protoid);
        EntityMonster entity = EntityManager.Instance.CreateEntity(EntityType.EntityType_Monster, gid) as EntityMonster;
        entity.Index = index;
        entity.Group = groupId;
        entity.BornPos = pos;
        entity.Intype = intype;
        entity.camp = NEW_ROLE_LUCKY_DRAW;

        bool isBoss = false;

        entity.UpdateDataModel(monsterInfo, isBoss);

        entity.parent = monsterTrans;

        return entity;
    }

    /// <summary>
    /// Base tower creator: sets position, camp, index and group, applies protoid through
    /// UpdateDataModel, and parents the tower under monsterTrans with the monsters.
    /// </summary>
    protected virtual void Add5v5BaseTower(int protoid, Vector3 pos, int forceId, int index, int groupId, int intype, int gid, out EntityBase entity)
    {
        entity = EntityManager.Instance.CreateEntity(EntityType.EntityType_BaseTower, gid) as Entity5v5BaseTower;
        (entity as Entity5v5BaseTower).BornPos = pos;
        (entity as Entity5v5BaseTower).camp = forceId;
        (entity as Entity5v5BaseTower).Index = index;
        (entity as Entity5v5BaseTower).Group = groupId;
        (entity as Entity5v5BaseTower).UpdateDataModel(protoid);
        (entity as Entity5v5BaseTower).parent = monsterTrans;
    }

    /// <summary>
    /// Turns a server summon into an entity. Face is the unsigned angle between dir and world
    /// forward, mirrored to 360 minus that angle when dir points toward negative x, which covers
    /// 0–360°. For dir (−1, 0, 0) the angle is 90 and face becomes 270. casterId goes to AddObj as
    /// the force id, and index and group are −1.
    /// </summary>
    public void DoSummonNew(int casterId, int type, int summonId, int gid, UnityEngine.Vector3 pos, UnityEngine.Vector3 dir)
    {
        float face = Vector3.Angle(dir, Vector3.forward);
        if (dir.x < 0)
        {
            face = 360.0f - face;
        }

        EntityBase entity = AddObj(type, summonId, pos, casterId, -1, -1, 0, face, (int)gid);
        if (entity != null)
        {
            // An unknown caster is only logged; the created summon stays in the scene.
            EntityBase caster = EntityManager.Instance.GetEntity(casterId);
            if (caster == null)
            {
                Debug.LogError("没有靠山的召唤物,id:" + gid);
                return;
            }



        }
    }

    /// <summary>
    /// Client-side summon. It takes the master's camp and intype and uses gid 0, and AddObj applies
    /// config attributes before InheritAttrs copies a share of the master's attributes by AttrRate.
    /// The summon's AI memory, when it has one, records the master. lifeTime replaces the entity's
    /// own lifetime only when it is positive, so 0 keeps the default.
    /// </summary>
    public void DoSummon(EntityBase master, int objtype, int protoId, Vector3 pos, Vector3 dir, float lifeTime, float AttrRate)
    {
        float face = Vector3.Angle(dir, Vector3.forward);
        if (dir.x < 0)
        {
            face = 360.0f - face;
        }

        EntityBase entity = AddObj(objtype, protoId, pos, master.camp, -1, -1, master.Intype, face, 0, string.Empty, 0, true);
        if (entity != null)
        {
            EntityUtils.InheritAttrs(entity, master, AttrRate);

            AIMemory memory = entity.GetAIMemory();
            if (memory != null)
            {
                memory.master = master;
            }

            if (lifeTime > 0)
            {
                entity.lifetime = lifeTime;
            }
        }
    }
	
    /// <summary>
    /// Wrapper that always requests a monster through AddObj and discards the result.
    /// </summary>
    public void AddMonsterCallBack(int protoid, Vector3 pos, int forceId, int index, int groupId, int intype, float face = 0, int gid = 0, string buffids = "")
    {
        AddObj(EntityType.EntityType_Monster, protoid, pos, forceId, index, groupId, intype, face, gid, buffids);
    }
    //增加场景运行过程中的对象的创建
    public virtual EntityBase AddObj(int otype, int protoid, Vector3 pos, int forceId, int index, int groupId, int intype,
        float face = 0, int gid = 0, string buffids = "",
        int initAdd = 0,
        bool initConfigAttr = true)
    {
        // The switch picks a creator by otype, and the shared setup after it runs only when an
        // entity came back. That setup counts the group, links the scene, places and turns the
        // transform by pos and face, stores BornPos and face, and initialises navigation, skill
        // ticks and, unless initConfigAttr is false, config attributes. An unknown otype is logged
        // and null is returned.
        EntityBase entity = null;
        switch (otype)
        {
            case EntityType.EntityType_Player:
                // Counted before creation, so a request whose creation fails is still counted.
                player_count++;
                AddPlayer(protoid, pos, forceId, gid, out entity);
                break;
            case EntityType.EntityType_Monster:

                entity = AddMonster(protoid, pos, forceId, index, groupId, intype, gid, initAdd);
                break;
            case EntityType.EntityType_Collection:

                // A missing collect config is logged and leaves entity null, so no shared setup
                // runs and null is returned.
                CollectVo collect = DataEntry.collectModel.GetCollectVo(protoid);
                if (collect == null)
                {
                    Logger.LogError("AddColect error, protoid not exist = " + protoid);
                    break;
                }

                entity = AddCollect(protoid, pos, forceId, index, groupId, intype, gid);

                break;
            case EntityType.EntityType_Block:
                entity = AddBlock(protoid, pos, forceId, index, groupId, intype, gid);
                // The block's configured Scale becomes its local scale right after creation.
                entity.transform.localScale = (entity as EntityBlock).Scale;
                break;
            case EntityType.EntityType_Flag:
                entity = AddFlagTower(protoid, pos, forceId, index, groupId, intype, gid);
                break;
            case EntityType.EntityType_Grass:
                entity = AddGrass(protoid, pos, forceId, index, groupId, intype, gid);
                break;
            case EntityType.EntityType_Rock:
                entity = AddRock(protoid, pos, forceId, index, groupId, intype, gid);
                break;
            case EntityType.EntityType_Summon:
                entity = AddSkillSummon(protoid, pos, forceId, gid);
                break;
            case EntityType.EntityType_Mines:
                entity = AddMines(protoid, pos, forceId, index, groupId, intype, gid);
                break;

            case EntityType.EntityType_Robot:
                player_count++;
                AddRobotPlayer5v5(protoid, pos, forceId, index, groupId, intype, gid, out entity);
                break;
            case EntityType.EntityType_BaseTower:
                Add5v5BaseTower(protoid, pos, forceId, index, groupId, intype, gid, out entity);
                break;
            
            default:
                Debug.LogFormat("AddObj >>> Unkown object: otype {0}, protoid {1} forceId {2} index {3}, gid {4}", otype, protoid, forceId, index, gid);
                break;
        }

        if (entity != null)
        {
            // Counts are keyed by group id, so summons, which are spawned with group −1, all share
            // the −1 entry.
            int count = m_dicGroupEntityCount.GetValue(groupId);
            m_dicGroupEntityCount[groupId] = count + 1;

            entity.Scene = this;
            // Transform placement is skipped for an entity without a GameObject or Transform yet;
            // BornPos, face and the initialisation below still run.
            if (entity.gameObject != null && entity.transform != null)
            {
                entity.transform.position = pos;
                entity.transform.rotation = Quaternion.Euler(new Vector3(0, face, 0));
                // Collects override both values: they sit at y = 1 and face 90° about Y, whatever
                // pos.y and face were.
                if (otype == EntityType.EntityType_Collection)
                {
                    entity.transform.position = new Vector3(pos.x, 1f, pos.z);
                    entity.transform.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
                }
            }
            entity.BornPos = pos;
            entity.face = face;
            entity.InitNavPos();
            entity.InitSkillTick();
            if (initConfigAttr) entity.InitConfigAttrs();

            if (otype == EntityType.EntityType_Grass || otype == EntityType.EntityType_Rock)
            {
                // Maps world x and z to a cell of the FOV grid, which is centred on the origin.
                // Adding half the grid's width shifts coordinates to start at 0, and dividing by
                // CellSize gives the index. With 10 columns of size 2, x = −3 gives (−3 + 10) / 2
                // = 3.5, cast to column 3.
                int col = (int)((pos.x + EntityFovManager.Cols * EntityFovManager.CellSize/2) / EntityFovManager.CellSize);
                int row = (int)((pos.z + EntityFovManager.Rows * EntityFovManager.CellSize/2) / EntityFovManager.CellSize);
                GameObject gridGo = EntityManager.Instance.GetGridGo(col, row);
                // When the cell has no grid object, InitModel and SetGrass are both skipped. Grass
                // with a grid object is registered at the grid object's position, not at pos.
                if (gridGo)
                {
                    EntityGirdObject giridObj = entity as EntityGirdObject;
                    giridObj.InitModel(gridGo);
                    if (otype == EntityType.EntityType_Grass)
                    {
                        EntityManager.Instance.SetGrass(giridObj as EntityGrass, gridGo.transform.position);
                    }
                }
            }
        }
        return entity;
    }

    /// <summary>
    /// Takes one from the entity's group count and raises GroupDead through OnGroupDead, with the
    /// entity's position, once the count reaches zero or below. The entity must still be findable
    /// by index, which is why RemoveObj calls this before releasing. An unknown index changes
    /// nothing.
    /// </summary>
    public void RecordObjDead(int index)
    {
        EntityBase entity = EntityManager.Instance.GetEntityByIndex(index);
        if (entity != null)
        {
            int count = m_dicGroupEntityCount.GetValue(entity.Group);
            count--;
            m_dicGroupEntityCount[entity.Group] = count;


            if (count <= 0)
            {
                OnGroupDead(entity.Group, entity.position);
            }
        }
    }

    /// <summary>
    /// With onDieEnd true, the death bookkeeping and the server notice are skipped and only the
    /// release happens, so a caller can release without counting the death again. With release
    /// false, the entity is counted and reported but kept.
    /// </summary>
    public void RemoveObj(int index, bool release = true, bool onDieEnd = false)
    {
        if (!onDieEnd)
        {
            RecordObjDead(index);

            // Only a judging client with exact sync on reports the removal, and the message
            // carries just the index.
            if (EntityMainRole.Instance.IsJudge && ExactSync)
            {
                Proto_C2S_Scene_Judge_removeobj proto = new Proto_C2S_Scene_Judge_removeobj();
                proto.index = index;

                NetManager.Instance.SendMessage(proto);
            }
        }


        if (release)
        {
            EntityBase entity = EntityManager.Instance.GetEntityByIndex(index);
            if (entity != null)
            {
                entity.Release();
            }
        }
    }
    /// <summary>
    /// Applies RemoveObj with the same flags to each entity EntityManager lists for the group; a
    /// null list is ignored.
    /// </summary>
    public void RemoveObjByGroup(int group, bool release = true, bool onDieEnd = false)
    {
        List<EntityBase> entitys = EntityManager.Instance.GetEntityByGroup(group);
        if (entitys != null)
        {
            for (int i = 0; i < entitys.Count; ++i)
            {
                RemoveObj(entitys[i].Index, release, onDieEnd);
            }
        }

    }

    /// <summary>
    /// Spawns one configured object of this scene by its config index, at its configured position,
    /// force, order, group, facing and buffs, with gid 0. Returns quietly when the scene has no
    /// object config or the index is absent.
    /// </summary>
    public void AddObjByIndex(int index)
    {
        SceneObjModelVo objVo = DataEntry.sceneObjModel.GetSceneObjDic(m_sceneVo.protoid);
        if (objVo == null)
            return;

        SceneObjVo info = objVo.GetObject(index);
        if (info != null)
        {
            AddObj(info.otype, info.protoid, info.pos.Value, info.force, info.order, info.group, info.intype, info.face, 0 , info.buffids);
        }
    }

    /// <summary>
    /// Spawns every configured object of the group at the single given pos instead of their
    /// configured positions, so they all start on the same spot.
    /// </summary>
    public void AddObjByGroup(int group, Vector3 pos)
    {
        SceneObjModelVo objVo = DataEntry.sceneObjModel.GetSceneObjDic(m_sceneVo.protoid);
        if (objVo == null)
            return;

        foreach (SceneObjVo info in objVo.objs)
        {
            if (info.group == group)
            {
                AddObj(info.otype, info.protoid, pos, info.force, info.order, info.group, info.intype, info.face,0,info.buffids);
            }
        }
    }

    /// <summary>
    /// Same as the overload above, except that each object uses its configured position.
    /// </summary>
    public void AddObjByGroup(int group)
    {
        SceneObjModelVo objVo = DataEntry.sceneObjModel.GetSceneObjDic(m_sceneVo.protoid);
        if (objVo == null)
            return;

        foreach (SceneObjVo info in objVo.objs)
        {
            if (info.group == group)
            {
                AddObj(info.otype, info.protoid, info.pos.Value, info.force, info.order, info.group, info.intype,
                    info.face,0,info.buffids);
            }
        }
    }
    /// <summary>
    /// Raises TriggerEvent.GroupDead with "group" and "pos" params; each call builds a fresh
    /// context.
    /// </summary>
    public void OnGroupDead(int groupId, Vector3 pos)
    {
        TriggerEventContext context = new TriggerEventContext();
        context.SetParam("group", groupId);
        context.SetParam("pos", pos);
        HandleEvent(TriggerEvent.GroupDead, context);

    }


    /// <summary>
    /// Registers the scene as a tick receiver and adds the three Sproto handlers. RemoveListener
    /// removes the same set, so an override of one needs a matching override of the other.
    /// </summary>
    protected virtual void AddListener()
    {
        Singleton<TickManager>.Instance.AddTick(this);
        NetReceiver.AddHandler<Protocol.sc_obj_move>(S2C_Move_Object_Sproto);
        NetReceiver.AddHandler<Protocol.sc_player_run_reply>(S2C_Special_Move_Player_Sproto);
        NetReceiver.AddHandler<sc_battle_achieve>(S2C_Battle_Achieve_Sproto);
    }

    protected virtual void RemoveListener()
    {
        Singleton<TickManager>.Instance.RemoveTick(this);
        NetReceiver.RemoveHandler<Protocol.sc_obj_move>();
        NetReceiver.RemoveHandler<Protocol.sc_player_run_reply>();
        NetReceiver.RemoveHandler<sc_battle_achieve>();
    }

    /// <summary>
    /// Identity mapping in the base class; subclasses can map a role id to a different gid for each
    /// object type.
    /// </summary>
    public virtual void GetPlayerGidByRoleId(int otype, int roleId, out int gid)
    {
        gid = roleId;
    }

    /// <summary>
    /// Handles a player that left view: the role id is mapped to a gid, and only an EntityPlayer is
    /// reclaimed through RealReclaim; any other entity type is logged.
    /// </summary>
    protected virtual void On_S2C_Scene_View_out(ProtoBase proto)
    {
        Proto_S2C_Scene_View_out msg = proto as Proto_S2C_Scene_View_out;
        int roleId = msg.roleId;
        int gid = 0;

        GetPlayerGidByRoleId(EntityType.EntityType_Player, roleId, out gid);

        EntityBase entity = EntityManager.Instance.GetEntity(gid);
        if (entity != null)
        {
            if (entity is EntityPlayer)
            {
                EntityManager.Instance.RealReclaim(entity);
            }
            else
            {
                Debug.LogError("【出现此Error，请上报程序组】==> gid对应Entity类型错误，来源：Proto_S2C_Scene_View_out");
            }
        }
    }
    /// <summary>
    /// Skips the local role, then passes the fixed and percentage attributes to the remote player's
    /// InitSyncAttrs with false. The role id is used directly as the gid, without
    /// GetPlayerGidByRoleId.
    /// </summary>
    protected void On_S2C_Scene_Player_attr(ProtoBase proto)
    {
        Debug.Log("On_S2C_Scene_Player_attr");
        Proto_S2C_Scene_Player_attr msg = proto as Proto_S2C_Scene_Player_attr;

        if (msg.roleId == DataEntry.roleModel.RoleId)
            return;

        int roleId = msg.roleId;
        EntityBase entity = EntityManager.Instance.GetEntity(roleId);
        if (entity != null)
        {
            if (entity is EntityPlayer)
            {
                (entity as EntityPlayer).InitSyncAttrs(msg.attrFixed, msg.attrPercent, false);
            }
            else
            {
                Debug.LogError("【出现此Error，请上报程序组】==> gid对应Entity类型错误，来源：Proto_S2C_Scene_Player_attr");
            }
        }
    }
    /// <summary>
    /// Applies a server move to an entity by index. Players get rotation, direction, position and
    /// tick; monsters get the same without rotation; any other type is logged. Every path returns
    /// null, so no reply is sent.
    /// </summary>
    protected virtual Sproto.SprotoTypeBase S2C_Move_Object_Sproto(Sproto.SprotoTypeBase _1)
    {
        var msg = _1 as SprotoType.sc_obj_move.request;
        // The local user's own moves are not applied back from the server.
        if (msg.index == AppConst.USERINDEX)
            return null;

        EntityBase e = EntityManager.Instance.GetEntity((int)msg.index);
        if (e == null)
		{
            Debug.LogErrorFormat("【出现此Error，请上报程序组】==> 错误：找不到gid={0}对应的Entity，来源：S2C_Move_Object_Sproto", msg.index);
            return null;
        }
		// Entities driven by local AI keep their own movement.
		if (e.isLocalAi)
        {
			return null;
        }
        SprotoType.Position pos = msg.pos;
        // Values arrive as integers scaled by 1000, so 12500 becomes 12.5.
        float moveDircX = ((float)msg.moveDircX)/1000f;
        float moveDircZ = ((float)msg.moveDircZ)/1000f;
        float rotation = ((float)msg.rotation) / 1000f;
        float posX = ((float)pos.x) / 1000f;
        float posY = ((float)pos.y) / 1000f;
        float posZ = ((float)pos.z) / 1000f;
        if (e is EntityPlayer)
        {
            (e as EntityPlayer).SyncMoveDirection(rotation, moveDircX, moveDircZ, posX, posY, posZ, (int)msg.tick);
        }
        else if (e is EntityMonster)
        {
            (e as EntityMonster).SyncMoveDirection(moveDircX, moveDircZ, posX, posY, posZ, (int)msg.tick);
        }
        else
        {
            Debug.LogErrorFormat("【出现此Error，请上报程序组】==> gid={0}对应Entity类型错误，来源：S2C_Move_Object_Sproto", msg.index);
        }

        return null;
    }
    /// <summary>
    /// Maps the role id to a gid and looks up the remote player only to log the received position
    /// and direction; the entity is not moved here.
    /// </summary>
    protected virtual void On_S2C_Scene_Player_move(ProtoBase proto)
    {
        Debug.LogWarning("====Proto_S2C_Scene_Player_move====");
        Proto_S2C_Scene_Player_move msg = proto as Proto_S2C_Scene_Player_move;

        if (msg.roleId == DataEntry.roleModel.RoleId)
            return;

        int gid = 0;
        GetPlayerGidByRoleId(EntityType.EntityType_Player, msg.roleId, out gid);
        EntityBase entity = EntityManager.Instance.GetEntity(gid);
        if (entity != null)
        {
            if (entity is EntityPlayer)
            {
                Debug.Log("On_S2C_Scene_Player_move" + msg.posX.ToString() + " " + msg.posY.ToString() + " " + msg.posZ.ToString() + "|" + msg.moveDircX.ToString() + "|" + msg.moveDircZ.ToString());
            }
            else
            {
                Debug.LogError("【出现此Error，请上报程序组】==> gid对应Entity类型错误，来源：Proto_S2C_Scene_Player_move");
            }
        }
    }

    /// <summary>
    /// Shows a battle achievement for the entity at the message's first index. The tip config's
    /// type picks the output. Types 2, 6 and 7 broadcast a line and, when that index is the local
    /// user, also show the achievement cell; 3 only broadcasts; 101 only shows the cell for the
    /// local user; 103 broadcasts in a single fixed color; 1, 4, 5 and 102 do nothing; any other
    /// type is logged. Except for 103, broadcast lines color the name by whether the entity shares
    /// the main role's camp.
    /// </summary>
    protected Sproto.SprotoTypeBase S2C_Battle_Achieve_Sproto(Sproto.SprotoTypeBase _1)
    {
        var msg = _1 as SprotoType.sc_battle_achieve.request;
        int achieveid = (int)msg.achieveid;
        List<long> indexs = msg.index;
        // The index list must hold at least one element; only the first is used.
        EntityBase entity = EntityManager.Instance.GetEntity((int)indexs[0]);
        if (entity == null)
        {
            Debug.LogError("【出现此Error，请上报程序组】==> 错误：找不到gid=" + (int)indexs[0] + "对应的Entity，来源：S2C_Battle_Achieve_Sproto");
            return null;
        }
        // An unknown achievement id ends the handler with no output.
        BattleAchieveTipVo vo = DataEntry.battleAchieveTipModel.GetValeForID(achieveid);
        if (vo == null)
        {
            return null;
        }
        int type = vo.type;
        string str = string.Empty;
        
        if (type == 1)//通用提示
        {

        }
        else if (type == 2)//连杀
        {
            if ((entity as EntityPlayer).camp == EntityMainRole.Instance.camp)
                str = "<color=#00B5FFFF>" + (entity as EntityPlayer).Name + "</color>获得了" + vo.name;
            else
                str = "<color=#FF4444FF>" + (entity as EntityPlayer).Name + "</color>获得了" + vo.name;
            Singleton<BattlePanelView>.Instance.ShowBroadcastMessage(str);
            if ((int)indexs[0] == AppConst.USERINDEX)
            {
                Singleton<BattlePanelView>.Instance.ShowAchieveCell(achieveid, vo.color, vo.sound);
            }
        }
        else if (type == 3)//广播
        {
            if ((entity as EntityPlayer).camp == EntityMainRole.Instance.camp)
                str = "<color=#00B5FFFF>" + (entity as EntityPlayer).Name + "</color>获得了" + vo.name;
            else
                str = "<color=#FF4444FF>" + (entity as EntityPlayer).Name + "</color>获得了" + vo.name;
            Singleton<BattlePanelView>.Instance.ShowBroadcastMessage(str);
        }
        else if (type == 4)//完美
        {

        }
        else if (type == 5)//单播
        {


        }
        else if (type == 6)//普通广播
        {
            if ((entity as EntityPlayer).camp == EntityMainRole.Instance.camp)
                str = "<color=#00B5FFFF>" + (entity as EntityPlayer).Name + "</color>获得了" + vo.name;
            else
                str = "<color=#FF4444FF>" + (entity as EntityPlayer).Name + "</color>获得了" + vo.name;
            Singleton<BattlePanelView>.Instance.ShowBroadcastMessage(str);
            if ((int)indexs[0] == AppConst.USERINDEX)
            {
                Singleton<BattlePanelView>.Instance.ShowAchieveCell(achieveid, vo.color, vo.sound);
            }
        }
        else if (type == 7)//单播广播
        {
            if ((entity as EntityPlayer).camp == EntityMainRole.Instance.camp)
                str = "<color=#00B5FFFF>" + (entity as EntityPlayer).Name + "</color>获得了" + vo.name;
            else
                str = "<color=#FF4444FF>" + (entity as EntityPlayer).Name + "</color>获得了" + vo.name;
            Singleton<BattlePanelView>.Instance.ShowBroadcastMessage(str);
            if ((int)indexs[0] == AppConst.USERINDEX)
            {
                Singleton<BattlePanelView>.Instance.ShowAchieveCell(achieveid, vo.color, vo.sound);
            }
        }
        else if(type == 101)//自己的特效
        {
            if ((int)indexs[0] == AppConst.USERINDEX)
            {
                Singleton<BattlePanelView>.Instance.ShowAchieveCell(achieveid, vo.color, vo.sound);
            }
        }
        else if (type == 102)//自己的声音
        {

        }
        else if (type == 103)//manager广播
        {
            str = "<color=#FF4444FF>" + (entity as EntityPlayer).Name + "</color>获得了" + vo.name;
            Singleton<BattlePanelView>.Instance.ShowBroadcastMessage(str);
        }
        else
        {
            Debug.Log(HtmlUtil.StringDebugColor("未知的战斗提示O(∩_∩)O~", Color.yellow));
        }
        return null;
    }

    /// <summary>
    /// Sets the entity's current-skill move-speed attribute to the message's energy, then acts on
    /// state: 1 adds buff 17, while 2 or 3 remove buff 17. Any other state changes only the speed,
    /// and an unknown gid is ignored.
    /// </summary>
    protected virtual Sproto.SprotoTypeBase S2C_Special_Move_Player_Sproto(Sproto.SprotoTypeBase _1)
    {
        var msg = _1 as SprotoType.sc_player_run_reply.request;
        int gid = (int)msg.index;
        int energy = (int)msg.energy;
        int state = (int)msg.state;
        EntityBase entity = EntityManager.Instance.GetEntity(gid);
        if (entity == null)
        {
            return null;
        }
        
        entity.SetAttr(EntityAttributes.eAttributeType.CurSkill_moveSpeed, energy);
        // 1开启奔跑 2冲刺消失 3奔跑消失
        if (state == 1)
        {
            BuffBase buff = Buff.BuffMgr.Instance.CreateBuff(17, entity);
            if (buff != null)
            {
                float lifeTime = 400;
                if (lifeTime > 0.0f)
                {
                    // SetLifeTime is given an absolute time, so the 400 is added to the current
                    // Time.time.
                    buff.SetLifeTime(lifeTime + Time.time);
                }
                Buff.BuffMgr.Instance.AddBuff(entity, buff);
            }
        }
        else if (state == 2 || state == 3)
        {
            Buff.BuffMgr.Instance.RemoveBuff(entity, 17);
        }
        return null;
    }

    /// <summary>
    /// Skips the local role, maps the role id to a gid and passes the movement type and position to
    /// SyncSpecialMove; a non-player entity is logged.
    /// </summary>
    protected virtual void On_S2C_Scene_Player_special_move(ProtoBase proto)
    {
        Proto_S2C_Scene_Player_special_move msg = proto as Proto_S2C_Scene_Player_special_move;

        if (msg.roleId == DataEntry.roleModel.RoleId)
            return;

        int gid = 0;
        GetPlayerGidByRoleId(EntityType.EntityType_Player, msg.roleId, out gid);
        EntityBase entity = EntityManager.Instance.GetEntity(gid);
        if (entity != null)
        {
            if (entity is EntityPlayer)
            {
                (entity as EntityPlayer).SyncSpecialMove(msg.mtype, msg.posX, msg.posY, msg.posZ);
            }
            else
            {
                Debug.LogError("【出现此Error，请上报程序组】==> gid对应Entity类型错误，来源：Proto_S2C_Scene_Player_special_move");
            }
        }
    }

    /// <summary>
    /// Same lookup as the special move; passes the stop position and tick to SyncMoveStop.
    /// </summary>
    protected virtual void On_S2C_Scene_Player_move_stop(ProtoBase proto)
    {
        Proto_S2C_Scene_Player_move_stop msg = proto as Proto_S2C_Scene_Player_move_stop;
        if (msg.roleId == DataEntry.roleModel.RoleId)
            return;

        int gid = 0;
        GetPlayerGidByRoleId(EntityType.EntityType_Player, msg.roleId, out gid);
        EntityBase entity = EntityManager.Instance.GetEntity(gid);
        if (entity != null)
        {
            if (entity is EntityPlayer)
            {
                (entity as EntityPlayer).SyncMoveStop(msg.posX, msg.posY, msg.posZ, msg.tick);
            }
            else
            {
                Debug.LogError("【出现此Error，请上报程序组】==> gid对应Entity类型错误，来源：Proto_S2C_Scene_Player_move_stop");
            }
        }
    }
    /// <summary>
    /// Moves an AI entity, found by object id, along the message's from and to positions with its
    /// tick; an unknown id is ignored.
    /// </summary>
    protected virtual void On_S2C_Scene_Ai_move(ProtoBase proto)
    {
        Proto_S2C_Scene_Ai_move msg = proto as Proto_S2C_Scene_Ai_move;

        EntityBase entity = EntityManager.Instance.GetEntity(msg.objId);
        if (entity == null)
            return;

        Vector3 toPos = Vector3.zero;

        toPos.Set(msg.toposX, msg.toposY, msg.toposZ);
        Vector3 fromPos = Vector3.zero;
        fromPos.Set(msg.fromposX, msg.fromposY, msg.fromposZ);
        entity.SyncMoveTo(fromPos, toPos, msg.tick);

        Debug.Log("S2C——AI_MOVE：" + msg.objId + "##" + fromPos + "##" + toPos);
    }
    /// <summary>
    /// Stops an AI entity at the message's from position and tick.
    /// </summary>
    protected virtual void On_S2C_Scene_Ai_move_stop(ProtoBase proto)
    {
        Proto_S2C_Scene_Ai_move_stop msg = proto as Proto_S2C_Scene_Ai_move_stop;

        EntityBase entity = EntityManager.Instance.GetEntity(msg.objId);
        if (entity == null)
            return;

        Vector3 fromPos = Vector3.zero;
        fromPos = new Vector3(msg.fromposX, msg.fromposY, msg.fromposZ);
        entity.SyncMoveStop(fromPos, msg.tick);
    }
    /// <summary>
    /// Empty hook for subclasses.
    /// </summary>
    protected virtual void On_S2C_Scene_On_carrier(ProtoBase proto)
    {
    }
    protected virtual void On_S2C_Scene_Trigger_story(ProtoBase proto)
    {
        Proto_S2C_Scene_Trigger_story msg = proto as Proto_S2C_Scene_Trigger_story;

    }

    #region 场景处理-子类实现
    /// <summary>
    /// 添加场景观察者 观察
    /// </summary>
    public void AddObserver(int observerID)
    {
        // The sound is read first but played last, on the main camera, whereas AddRole plays it on
        // the role's own object.
        SoundVo kSoundVo = DataEntry.soundModel.GetSoundVo(m_sceneVo.soundId);

        // Non-FIREBASE scenes load the battle panel; its callback marks the boss HP as loaded and
        // shows the observer UI.
        if (SceneController.Instance.CurrentScene.SceneType != SCENE_TYPE.FIREBASE)
        {
            BattlePanelView.CALLBACK Lunchback = delegate (object obj)
            {
                isLoadedBossHp = true;
                Singleton<BattlePanelView>.Instance.ShowObserverUI(true);
            };
            Singleton<BattlePanelView>.Instance.loadBattlePanelUI(true, Lunchback);
        }
        
        ObserverPanel.Instance.load();

        // A watcher's main role has no object here, but the watching code reaches this scene through it.
        EntityMainRole.Instance.Scene = this;
        // Focus moves to the observed entity; if observerID is unknown, focusTarget falls back to
        // the main role.
        EntityMainRole.Instance.Scene.focusTarget = EntityManager.Instance.GetEntity(observerID);

        Engine.SoundManager.Instance.PlayMusic(kSoundVo, CameraManager.CameraMgr.Instance.MainCamera.gameObject, true, true);
    }
    /// <summary>
    /// Fixed progress values. InitMiniMap passes NEW_ROLE_MISSION cast to ushort, and AddMonster
    /// uses NEW_ROLE_LUCKY_DRAW as a monster's camp.
    /// </summary>
    public const int NEW_ROLE_CREATE = 100;
    public const int NEW_ROLE_CREATE_SCENE = 200;
    public const int NEW_ROLE_ENTERGAME = 300;
    public const int NEW_ROLE_SCENE = 400;
    public const int NEW_ROLE_MISSION = 500;
    public const int NEW_ROLE_GET_MISSION = 600;
    public const int NEW_ROLE_ENTER_COPY = 700;
    public const int NEW_ROLE_WIN = 800;
    public const int NEW_ROLE_SUBMIT_MISSION = 900;
    public const int NEW_ROLE_LUCKY_DRAW = 1000;
    public const int NEW_ROLE_CLOSE_SHOP = 1100;
    public const int NEW_ROLE_SUBMIT_SHOP_MISSION = 1200;
    public const int NEW_ROLE_SKILL = 1300;
    public const int NEW_ROLE_SUBMIT_EQUIP = 1400;
    public const int NEW_ROLE_ENTER_SECOND_COPY = 1500;
    public const int NEW_ROLE_SUBMIT_SECOND_COPY = 1600;
    public const int NEW_ROLE_UPGRADE_EQUIP = 1700;
    public const int NEW_ROLE_SUBMIT_UPGRADE_EQUIP = 1800;
    public const int NEW_ROLE_1V1 = 1900;
    public const int NEW_ROLE_SUBMIT_1V1 = 2000;
    /// <summary>
    /// Creates the local main role and starts play around it, in this order: entity and default
    /// model, parenting under "born", proto id, position at the role model's enter point,
    /// attributes (the synced list if given, else the role's own), data model from info, then
    /// camera init and reset and the move controller. info must not be null, because its protoId
    /// and data are read without a check.
    /// </summary>
    protected void AddRole(int gid, int camp, Proto_p_attr syncAttr = null, List<SprotoType.Attr> syncAattrNew = null, SprotoType.PObject info = null)
    {
        EntityMainRole entity = EntityManager.Instance.CreateEntity(EntityType.EntityType_MainRole, gid) as EntityMainRole;
        entity.camp = camp;
        entity.BornPos = new Vector3(DataEntry.roleModel.EnterPosX, DataEntry.roleModel.EnterPosY, DataEntry.roleModel.EnterPosZ);
        entity.CreateDefaultModel();

        entity.transform.SetParentExt(bornTrans);
        entity.Scene = this;
        //记录proto_id
        entity.m_protoId = (int)info.protoId;

        entity.SetPosition(DataEntry.roleModel.EnterPosX, DataEntry.roleModel.EnterPosY, DataEntry.roleModel.EnterPosZ);

        if (syncAattrNew != null)
            entity.InitSyncAttrsNew(syncAattrNew, null);
        else
            entity.InitRoleAttrs();

        entity.UpdateDataModelNew(info);

        // Stored before InitCamera, and before any OnTick can call MoveToPositon, which moves
        // m_role.
        m_role = entity;

        InitCamera();
       
        fbCamera.Reset(null, 0f);
        Singleton<MoveController>.Instance.Run(true);
        // City scenes send the role's skill record and reset it.
        if (SCENE_TYPE.IsCityScene(m_sceneVo.stype))
        {
            entity.SendAndResetSkillRecord();
        }
        entity.gameObject.SetActiveExt(true);

        // Same panel load as in AddObserver, but with the observer UI hidden.
        if (SceneController.Instance.CurrentScene.SceneType != SCENE_TYPE.FIREBASE)
        {
            Debug.Log(HtmlUtil.StringDebugColor("!!!!!!!!!!!!!!!!!", Color.yellow));
            BattlePanelView.CALLBACK Lunchback = delegate (object obj)
            {
                isLoadedBossHp = true;
                Singleton<BattlePanelView>.Instance.ShowObserverUI(false);
            };
            Singleton<BattlePanelView>.Instance.loadBattlePanelUI(true, Lunchback);
        }
        DataEntry.skillRoleModel.ResetDefaultSkill();
        SoundVo kSoundVo = DataEntry.soundModel.GetSoundVo(m_sceneVo.soundId);
        // Music plays on the role's object here, while AddObserver plays it on the main camera.
        Engine.SoundManager.Instance.PlayMusic(kSoundVo, entity.gameObject, true, true);
    }
    #endregion

    /// <summary>
    /// Sets the main role's navigation target and moves m_role toward pos. OnTick makes one such
    /// call per request flagged by m_findingPosition.
    /// </summary>
    void MoveToPositon(Vector3 pos)
    {
        EntityMainRole.Instance.NavigationTargetPos = pos;
        m_role.MoveTo(pos);
    }

    /// <summary>
    /// Cached lookup of the "born" child. Unlike PlayerTrans it never creates the node, and it
    /// throws when the node is missing because .transform is read from Find's result.
    /// </summary>
    public Transform bornTrans
    {
        get
        {
            if (m_bornTrans == null)
            {
                m_bornTrans = m_kSceneGO.transform.Find("born").transform;
            }
            return m_bornTrans;
        }
    }

    /// <summary>
    /// Creates an "effect" child on first use and caches it, without searching for an existing one
    /// first.
    /// </summary>
    public Transform effectTrans
    {
        get
        {
            if (m_skillTrans == null)
            {
                GameObject go = new GameObject("effect");
                go.transform.parent = m_kSceneGO.transform;
                UtilsExtends.ResetAll(go);
                m_skillTrans = go.transform;
            }
            return m_skillTrans;
        }
    }
    /// <summary>
    /// Creates a "monster" node on first use; if there is no scene root yet, the node stays at the
    /// top of the hierarchy.
    /// </summary>
    public Transform monsterTrans
    {
        get
        {
            if (m_monsterTrans == null)
            {
                GameObject go = new GameObject("monster");
                if(m_kSceneGO != null)
                    go.transform.parent = m_kSceneGO.transform;
                m_monsterTrans = go.transform;
            }
            return m_monsterTrans;
        }
    }
    /// <summary>
    /// Created under the scene root on first use, without searching for an existing node.
    /// </summary>
    public Transform doorTrans
    {
        get
        {
            if (m_doorTrans == null)
            {
                GameObject go = new GameObject("doors");
                go.transform.parent = m_kSceneGO.transform;
                m_doorTrans = go.transform;
            }
            return m_doorTrans;
        }
    }

    /// <summary>
    /// Found but never created. It returns null when the root has no "block" child, and then tries
    /// the lookup again on each later call.
    /// </summary>
    public Transform blockTrans
    {
        get
        {
            if (m_blockTrans == null)
            {
                m_blockTrans = m_kSceneGO.transform.Find("block");
            }
            return m_blockTrans;
        }
    }

    /// <summary>
    /// Prefers an existing "npc" child and creates one only when none is found. PlayerTrans,
    /// TouchUpdater and MoveUpdater follow the same find-then-create pattern.
    /// </summary>
    public Transform NPCTrans
    {
        get
        {
            if (m_npcTrans == null)
            {
                m_npcTrans = m_kSceneGO.transform.Find("npc");
            }

            if (m_npcTrans == null)
            {
                GameObject go = new GameObject("npc");
                go.transform.parent = m_kSceneGO.transform;
                m_npcTrans = go.transform;
            }
            return m_npcTrans;
        }
    }

    /// <summary>
    /// Creates a "dropItem" node under the root on first use.
    /// </summary>
    public Transform DropTrans
    {
        get
        {
            if (m_dropTrans == null)
            {
                GameObject go = new GameObject("dropItem");
                go.transform.parent = m_kSceneGO.transform;
                m_dropTrans = go.transform;
            }
            return m_dropTrans;
        }
    }

    public Transform PlayerTrans
    {
        get
        {
            if (m_playerTrans == null)
            {
                m_playerTrans = m_kSceneGO.transform.Find("player");
            }
            if (m_playerTrans == null)
            {
                GameObject go = new GameObject("player");
                go.transform.parent = m_kSceneGO.transform;
                m_playerTrans = go.transform;
            }
            return m_playerTrans;
        }
    }

    public Transform TouchUpdater
    {
        get
        {
            if (m_TouchUpdater == null)
            {
                m_TouchUpdater = m_kSceneGO.transform.Find("TouchUpdater");
            }
            if (m_TouchUpdater == null)
            {
                GameObject go = new GameObject("TouchUpdater");
                go.transform.parent = m_kSceneGO.transform;
                m_TouchUpdater = go.transform;
            }
            return m_TouchUpdater;
        }
    }

    public Transform MoveUpdater
    {
        get
        {
            if (m_MoveUpdater == null)
            {
                m_MoveUpdater = m_kSceneGO.transform.Find("MoveUpdater");
            }
            if (m_MoveUpdater == null)
            {
                GameObject go = new GameObject("MoveUpdater");
                go.transform.parent = m_kSceneGO.transform;
                m_MoveUpdater = go.transform;
            }
            return m_MoveUpdater;
        }
    }

    /// <summary>
    /// The scene's proto id, used as the key for object, trigger and spawn-group config lookups.
    /// </summary>
    public int Id()
    {
        return m_sceneVo.protoid;
    }

    /// <summary>
    /// The config's scene type, compared with SCENE_TYPE.FIREBASE to choose the music, mini map and
    /// battle panel behaviour.
    /// </summary>
    public int SceneType
    {
        get
        {
            return m_sceneVo.stype;
        }
    }

    /// <summary>
    /// Called by TickManager while the listeners are registered. It updates the triggers, runs at
    /// most one pending navigation move, and counts the slow-motion timer down. When the timer
    /// drops below zero, the time scale goes back to 1 and the focus returns to the main role.
    /// </summary>
    public virtual void OnTick(float dt)
    {
        if (m_triggerMgr != null)
            m_triggerMgr.OnUpdate(dt);

        if (m_findingPosition)
        {
            MoveToPositon(m_findPosition);
            m_findingPosition = false;
        }
        
        // dt is subtracted as given. After OnTimeScale("0.35,4.0") the timer holds 1.4, and it
        // goes below zero once the dt values summed since then exceed 1.4.
        if (timeScaleRecoverTime > 0)
        {
            timeScaleRecoverTime -= dt;
        }
        if (timeScaleRecoverTime < 0)
        {
            Time.timeScale = 1;
            timeScaleRecoverTime = 0;
            focusTarget = EntityMainRole.Instance;
        }
    }

    int m_findNpcId;
    /// <summary>
    /// Target of the pending move, used together with m_findingPosition, which OnTick clears after
    /// a single MoveToPositon call.
    /// </summary>
    Vector3 m_findPosition;
    bool m_findingPosition = false;
    private List<int> m_toberemovedSpawner;
    private List<float> m_tobespawnGroupIntervals;//each rate
    private List<float> m_tobespawnGroupCounters;//each counter
    private List<Vector3> m_tobespawnGroupPoses;//each pos
    private List<List<SceneObjVo>> m_tobespawnGroup;//each config
    /// <summary>
    /// Appends a group's configured objects, pos and timing to the four parallel lists. The
    /// interval is t divided by the object count, so t = 3 with 6 objects gives 0.5, and the
    /// counter starts at that interval. A group with no config entries is not added.
    /// </summary>
    public void PushToBeSpawnGroup(int groupId, float t, Vector3 pos)
    {
        List<SceneObjVo> list = DataEntry.sceneObjModel.GetCfgsByGroupId(Id(), groupId);
        if (list.Count > 0)
        {
            m_tobespawnGroup.Add(list);
            m_tobespawnGroupPoses.Add(pos);
            float time = t / list.Count;
            m_tobespawnGroupIntervals.Add(time);
            m_tobespawnGroupCounters.Add(time);
        }
    }

    /// <summary>
    /// Slow-motion countdown: positive while a slowdown from OnTimeScale is running, zero
    /// otherwise.
    /// </summary>
    float timeScaleRecoverTime;
    /// <summary>
    /// Parses "scale,seconds", sets Time.timeScale to scale and stores seconds times scale as the
    /// countdown, so "0.35,4.0" gives scale 0.35 and a countdown of 1.4. The string must hold at
    /// least two numbers.
    /// </summary>
    public virtual void OnTimeScale(string paramStr)
    {
        var paramList = BTTool.Instance.StrToList(paramStr);
        var scale = (float)paramList[0];
        var seconds = (float)paramList[1];
        Time.timeScale = (scale);
        timeScaleRecoverTime = ((seconds) * (scale));
    }

    /// <summary>
    /// Registers this scene's trigger config for the given order, with its condition, action, their
    /// parameter lists, delay and order. Both the config and m_triggerMgr must exist.
    /// </summary>
    public void AddTrigger(int order)
    {
        TriggerVo config = DataEntry.triggerModel.GetConfig(Id(), order);
        m_triggerMgr.AddTrigger(config.condition, config.GetConditionParamList(), config.action, config.GetActionParamList(), config.delay, config.order);
    }

    /// <summary>
    /// Wraps the action in a timer condition built with the delay and tagged with the Timer event
    /// id, then adds it under order. Without a trigger manager nothing happens.
    /// </summary>
    public void DelayAction(float delay, TriggerNode action, int order)
    {
        if (m_triggerMgr != null)
        {
            TriggerNode node = new Condition_Timer();
            node.Init(delay, 1, (float)0);
            node.m_id = (int)TriggerEvent.Timer;
            m_triggerMgr.AddTrigger(node, action, order);
        }
    }

    /// <summary>
    /// Stamps the event type on the context before dispatch, so one context object can serve
    /// different events. With no trigger manager the event is dropped.
    /// </summary>
    public void HandleEvent(TriggerEvent evt, TriggerEventContext context)
    {
        context.triggerEvent = evt;
        if (m_triggerMgr != null)
            m_triggerMgr.HandleEvent(context);
    }

    /// <summary>
    /// Running totals per counter id, cleared by destory.
    /// </summary>
    Dictionary<int, int> m_CounterDic = new Dictionary<int, int>();
    /// <summary>
    /// A single context reused for every counter event; its params are set again on each call.
    /// </summary>
    TriggerEventContext m_counterEventContext = new TriggerEventContext();
    /// <summary>
    /// Adds num, which may be negative, to the counter, starting from 0 for a new id, and raises
    /// Counter with the new total. A counter at 2 updated by 3 reports counter_num 5.
    /// </summary>
    public void UpdateCounter(int id, int num)
    {
        int val = 0;
        m_CounterDic.TryGetValue(id, out val);

        int newVal = val + num;
        m_CounterDic[id] = newVal;

        m_counterEventContext.SetParam("counter_id", id);
        m_counterEventContext.SetParam("counter_num", newVal);
        HandleEvent(TriggerEvent.Counter, m_counterEventContext);
    }

    public bool m_isVictorEffPlayed;

    /// <summary>
    /// Handed to the camera manager's MissionComplete; BuildSceneData clears it.
    /// </summary>
    public EntityBase m_theLastOne = null;
    /// <summary>
    /// Runs once per BuildSceneData. It slows time to 0.35 with a 1.4 countdown and hands
    /// m_theLastOne to the camera manager's MissionComplete.
    /// </summary>
    public void PlayVictorEff()
    {
        if (m_isVictorEffPlayed)
            return;

        m_isVictorEffPlayed = true;
        OnTimeScale("0.35,4.0");

        Singleton<CameraManager.CameraMgr>.Instance.MissionComplete(m_theLastOne);
    }

    /// <summary>
    /// Taken from EntityMainRole.Instance at construction; the getter substitutes the current main
    /// role whenever this field is null.
    /// </summary>
    private EntityBase m_focusTarget = EntityMainRole.Instance;
    public EntityBase focusTarget
    {
        get
        {
            return m_focusTarget == null ? EntityMainRole.Instance as EntityBase : m_focusTarget;
        }
        set
        {
            m_focusTarget = value;
        }
    }

    /// <summary>
    /// Calls to VictorCameraPos since BuildSceneData; at zero, the next call computes the starting
    /// offset.
    /// </summary>
    private int m_specialFocusCount = 0;

    /// <summary>
    /// Returns a camera vector that turns a little on each call. The first call adds the target's
    /// normalised forward to up scaled by cameraHeight (1.25), normalises the sum, scales it to
    /// cameraDis (6.5) and turns it by initrote. Each later call turns the previous vector by rote,
    /// 2.75° about Y. It is built from directions only, without the target's position.
    /// </summary>
    public Vector3 VictorCameraPos()
    {
        if (m_specialFocusCount++ == 0)
        {
            m_lastCameraPos = (initrote) * (((focusTarget.forward.normalized + Vector3.up.normalized * cameraHeight).normalized) * cameraDis);
        }
        else
        {
            m_lastCameraPos = rote * m_lastCameraPos;
        }
        return m_lastCameraPos;
    }

    private Vector3 m_focusPos = Vector3.zero;

    /// <summary>
    /// Caches the focus target's position on the first call after BuildSceneData and returns it
    /// from then on. A zero vector counts as not cached, so a target standing at the origin is read
    /// again on every call.
    /// </summary>
    public Vector3 VictorFocusPos()
    {
        if (m_focusPos == Vector3.zero)
        {
            m_focusPos = focusTarget.position;
        }
        return m_focusPos;
    }

    /// <summary>
    /// Vector from the previous VictorCameraPos call, which the next call turns further.
    /// </summary>
    private Vector3 m_lastCameraPos;

    /// <summary>
    /// Null until AddRole runs, and again after destory.
    /// </summary>
    public EntityMainRole mainRole
    {
        get
        {
            return m_role;
        }
    }

    public int CreateTime
    {
        get
        {
            return m_CreateTime;
        }
        set
        {
            m_CreateTime = value;
        }
    }

    public bool isFinal
    {
        get
        {
            return m_isFinal;
        }
        set
        {
            m_isFinal = value;
        }
    }


    /// <summary>
    /// Empty hook for subclasses.
    /// </summary>
    public virtual void StartRecordTime(int StartTime)
    {
    }

    public bool ExactSync
    {
        get { return m_isExactSync; }
        set { m_isExactSync = value; }
    }

    /// <summary>
    /// A single context reused for every story touch.
    /// </summary>
    private TriggerEventContext m_storytouched_context = new TriggerEventContext();
    /// <summary>
    /// Raises StoryTouched with storyId; when a toucher is given, its position and the toucher
    /// itself are also set as "pos" and "trigger".
    /// </summary>
    public void TouchStory(EntityBase toucher, int storyId)
    {
        m_storytouched_context.SetParam("storyId", storyId);
        if (toucher != null)
        {
            m_storytouched_context.SetParam("pos", toucher.position);
            m_storytouched_context.SetParam("trigger", toucher);
        }
        HandleEvent(TriggerEvent.StoryTouched, m_storytouched_context);
    }

    /// <summary>
    /// Empty hook for subclasses.
    /// </summary>
    public virtual void SceneLoaded()
    {

    }

    /// <summary>
    /// Caches behind the Transform properties above; each stays set after its first successful
    /// lookup or creation.
    /// </summary>
    protected Transform m_bornTrans = null;
    protected Transform m_skillTrans = null;

    protected Transform m_monsterTrans = null;
    protected Transform m_doorTrans = null;
    protected Transform m_blockTrans = null;
    protected Transform m_npcTrans = null;
    protected Transform m_dropTrans = null;

    protected Transform m_playerTrans = null;

    protected Transform m_TouchUpdater = null;
    protected Transform m_MoveUpdater = null;

    #region 创建棋童

    /// <summary>
    /// Creates a collect from a server object. It starts at (x, y, z), with the height replaced by
    /// 1 in AddCollects, and ends at the object's own position. It uses the object's gid, force and
    /// face, index and group −1, and no config attributes. The object's type, proto id and gid are
    /// logged when creation returns null.
    /// </summary>
    public void CreateCollect(Proto_p_object obj, float x, float y, float z)
    {
        EntityBase kEntity = AddCollects(new Vector3(obj.posx, obj.posy, obj.posz), obj.protoid, new Vector3(x, y, z), obj.forceId, -1, -1, 0, obj.face, obj.gid, string.Empty, 0, false);
        if (kEntity == null)
        {
            Logger.LogError("初始化服务器Object异常：type=" + obj.otype + "，protoid=" + obj.protoid + "，gid=" + obj.gid + "");
            return;
        }
        return;
    }
    #endregion
}

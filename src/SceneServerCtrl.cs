/*
 * Turns server object packets into local entities for a fight scene. AddListener registers
 * handlers for object-info and object-delete sproto packets, and RemoveListener drops them again.
 * The add handler passes each object list to SyncServerObjNew. That method builds the main role
 * once, creates or reuses every other entity, applies its attributes and records gids in allUnit.
 * The delete handler reclaims entities, except the main role, and sends dropped items picked up
 * near the main role through EatCollect. Robot members only get their data when an
 * EntityRobotPlayer5V5 already exists for their gid.
 */
using System.Collections.Generic;
using Engine;
using Engine.Utility;
using UnityEngine;
using LuaFramework;
using Sproto;


public class SceneServerCtrl : SceneFight
{
    /// <summary>
    /// Maps an object type to its own roleId-to-gid table; GetPlayerGidByRoleId reads it and
    /// destory empties it.
    /// </summary>
    protected Dictionary<int, Dictionary<int, int>> m_dicEntityGids = new Dictionary<int, Dictionary<int, int>>();
    /// <summary>
    /// Gids of synced objects, with no duplicates. Objects of otype 65, 66 or 67 are left out, and
    /// so are otype 4 objects on the main role's camp.
    /// </summary>
    public List<int> allUnit = new List<int>();
    public SceneServerCtrl()
    {
    }

    protected override void InitObjectInScene()
    {
        base.InitObjectInScene();
    }
    /// <summary>
    /// Only machineInfo[0] of each member is used, so a member with an empty machineInfo throws.
    /// </summary>
    public void SyncRobObj(List<Proto_p_5v5_member> list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            Proto_p_5v5_member fi = list[i];
            SetRobotPlayerInfo(fi.machineInfo[0], fi.gid);
        }
    }
    /// <summary>
    /// CallType appears only in log messages; the add-object handler passes 2. The list is emptied
    /// at the end, so the caller cannot reuse its contents.
    /// </summary>
    public void SyncServerObjNew(List<SprotoType.PObject> list , int CallType)
    {
        // Local to one call, so duplicate gids are caught only within a single list. A duplicate
        // is logged but still goes through creation and update.
        Dictionary<int, int> dicExistGid = new Dictionary<int, int>();

        string str = string.Empty;
        int i1 = 0;
        for (int i = 0; i < list.Count; i++)
        {
            SprotoType.PObject kPlace = list[i];
            EntityBase kEntity = null;
            SprotoType.Position pos = kPlace.pos;


            // The main role is built only on the first matching packet. Once ROLEISEXIST is set,
            // later packets for that index skip this whole branch and also skip the attribute code
            // in the else branch.
            if (kPlace.index == AppConst.USERINDEX && kPlace.otype == 1)
            {
                if (!AppConst.ROLEISEXIST)
                {
                    AppConst.ROLEISEXIST = true;

                    Debug.Log(HtmlUtil.StringDebugColor("[" + System.DateTime.Now + "]@@@@@初始化服务器Player： otype=" + kPlace.otype.ToString() + "，protoid=" +
                            kPlace.protoId.ToString() + "，gid=" + kPlace.index.ToString() + "，roleid=" + kPlace.icon.ToString() + "，force=" +
                            kPlace.team.ToString() + "，pos=" + kPlace.pos.ToString() + "，name=" + kPlace.nickname, Color.yellow));
                    // The role model gets the spawn position and team before AddRole creates the
                    // main role entity.
                    DataEntry.roleModel.InitRoleInfoNew(pos, (int)kPlace.team);

                    AddRole((int)kPlace.index, (int)kPlace.team, null,kPlace.attrs,kPlace);
                    // The main role's weapon entry must exist, because its energy is read without
                    // a null check.
                    kEntity = EntityMainRole.Instance;
                    (kEntity as EntityMainRole).maxEnergy = DataEntry.roleModel.GetWeaponNewVo(EntityMainRole.Instance.ProtoId).energy;

                    (kEntity as EntityMainRole).ResetCurrentEnergy();
                    (kEntity as EntityMainRole).InitMagazine();

                    // Closes the loading UI through the Lua Network module, hides the mask and
                    // closes all panels. Only then is the battle-player event sent.
                    Util.CallMethod("Network", "LoadResourceClose");
                    DataEntry.roleModel.ShowLoadingMask(false);
                    PanelManager.Instance.CloseAllPanels();
                    Debug.LogError("obj.icon=============================::" + kPlace.icon);

                    Engine.GameDispatcher.Dispatch<int, int, int, string>(CSharpGameEvent.C2C_ADD_BATTLE_PLAYER, (int)kPlace.index, (int)kPlace.team, (int)kPlace.sex, kPlace.icon);

                }
            }
            else
            {
                if (dicExistGid.ContainsKey((int)kPlace.index))
                    Debug.LogError("GID重复：type=" + kPlace.otype.ToString() + "，gid=" + kPlace.index.ToString() + "   " + list.Count.ToString() + "    " +
                                    CallType);
                else
                    dicExistGid[(int)kPlace.index] = (int)kPlace.otype;

                int iProtoId = (int)kPlace.protoId;

                // Positions come as integers scaled by 1000: x = 12500 becomes 12.5f.
                float fX = (float)pos.x / 1000;
                float fY = (float)pos.y / 1000;
                float fZ = (float)pos.z / 1000;


                // An existing entity under this gid is reported but not recreated; it still
                // receives the attribute and player updates below.
                kEntity = EntityManager.Instance.GetEntity((int)kPlace.index);

                if (kEntity != null)
                {
                    Debug.LogError("SyncServerObj entity Exist：type=" + kPlace.otype.ToString() + "，gid=" + kPlace.index.ToString() + "  CallType = " + CallType);
                }
                else
                {
                    // The server gid is passed last, so the entity is registered under the
                    // packet's index.
                    kEntity = AddObj((int)kPlace.otype, iProtoId, new Vector3(fX, fY, fZ), (int)kPlace.team, -1, -1, 0, 0, (int)kPlace.index);
                    if (kEntity is EntityPlayer)
                    {
                        // Players are also queued into m_PlayerHead and announced with the same
                        // event the main role gets.
                        DataEntry.sceneModel.m_PlayerHead.Add(kPlace);
                        Debug.Log(HtmlUtil.StringDebugColor("[" + System.DateTime.Now + "]初始化服务器Object： otype=" + kPlace.otype.ToString() + "，protoid=" +
                               kPlace.protoId.ToString() + "，gid=" + kPlace.index.ToString() + "，iconid=" + kPlace.icon.ToString() + "，force=" +
                               kPlace.team.ToString() + "，pos=" + kPlace.pos.ToString()+",name="+kPlace.nickname, Color.blue));
                        Engine.GameDispatcher.Dispatch<int, int, int, string>(CSharpGameEvent.C2C_ADD_BATTLE_PLAYER, (int)kPlace.index, (int)kPlace.team, (int)kPlace.sex, kPlace.icon);
                        // A watcher watches once the room has sent the one the lobby's scene entry named.
                        if (EntityMainRole.Instance.IsObserverMode() && EntityMainRole.Instance.observerID == kPlace.index)
                        {
                            AddObserver(EntityMainRole.Instance.observerID);
                        }
                    }
                    // When AddObj returns null, the object gets no further setup. A warning is
                    // logged for every otype except 3.
                    if (kEntity == null)
                    {
                        if(kPlace.otype != 3)
                            Debug.Log("初始化服务器Object异常：type=" + kPlace.otype + "，protoid=" + iProtoId + "，gid=" + kPlace.index);
                        continue;
                    }
                }

                if (kPlace.attrs != null)
                {
                    // Attributes are first initialised and then set from the same array.
                    kEntity.InitSyncAttrsNew(kPlace.attrs, null, true);
                    kEntity.SetSyncAttrsNew(kPlace.attrs, null);
                }

                if (!allUnit.Contains((int)kPlace.index))
                {
                    // An otype 4 object is kept only if its team differs from the main role's
                    // camp. With camp 1, team 1 is skipped and team 0 is added.
                    if (kPlace.otype != 65 && kPlace.otype != 66 && kPlace.otype != 67 && (kPlace.otype != 4 || kPlace.team != EntityMainRole.Instance.camp))
                        allUnit.Add((int)kPlace.index);
                }

                if (kEntity is EntityCollect)
                {
                    (kEntity as EntityCollect).UpdateDataModel(iProtoId, false);
                }
                if (kEntity is EntityPlayer)
                {
                    // The energy cap comes from the main role's weapon entry and is applied to
                    // every player. When that entry is missing, the player's current cap stays as
                    // it is.
                    if (DataEntry.roleModel.GetWeaponNewVo(EntityMainRole.Instance.ProtoId) != null)
                    {
                        (kEntity as EntityPlayer).maxEnergy = DataEntry.roleModel.GetWeaponNewVo(EntityMainRole.Instance.ProtoId).energy;
                    }
                    
                    (kEntity as EntityPlayer).ResetCurrentEnergy();
                    (kEntity as EntityPlayer).UpdateDataModelNew(kPlace);
                    (kEntity as EntityPlayer).SetPosition(fX, fY, fZ);
                    (kEntity as EntityPlayer).PlayLeveupEffect(6811);

                    (kEntity as EntityPlayer).InitMagazine();
                }
            }
        }
        // Empties the caller's list, which here is the packet's info list.
        list.Clear();
    }

    /// <summary>
    /// Clears the tracking tables before the base teardown.
    /// </summary>
    public override void destory()
    {
        m_dicEntityGids.Clear();
        allUnit.Clear();
        base.destory();
    }

    protected override void AddListener()
    {
        base.AddListener();
        // Each handler added here has a matching RemoveHandler in RemoveListener.
        NetReceiver.AddHandler<Protocol.sc_object_info>(S2C_Add_Object_Sproto);
        NetReceiver.AddHandler<Protocol.sc_del_object>(S2C_Del_Object_Sproto);
    }
    protected override void RemoveListener()
    {
        base.RemoveListener();
        NetReceiver.RemoveHandler<Protocol.sc_object_info>();
        NetReceiver.RemoveHandler<Protocol.sc_del_object>();
    }

    /// <summary>
    /// Without a table for otype, the role id is returned as the gid: otype 2 with roleId 5 gives
    /// gid 5.
    /// </summary>
    public override void GetPlayerGidByRoleId(int otype, int roleId, out int gid)
    {
        Dictionary<int, int> dicTypeGids = m_dicEntityGids.GetValue(otype);
        if (dicTypeGids != null)
        {
            gid = dicTypeGids.GetValue(roleId);
        }
        else
        {
            gid = roleId;
        }
    }

    /// <summary>
    /// Drop objects are first removed from the collect store by index. After that the entity itself
    /// is handled: the main role is never removed. A drop picked up by the main role, or by a
    /// player that TooFarToMainRole(15) does not rule out, goes through EatCollect. Everything else
    /// is reclaimed. No reply package is returned.
    /// </summary>
    private SprotoTypeBase S2C_Del_Object_Sproto(SprotoTypeBase package)
    {
        var proto = package as SprotoType.sc_del_object.request;
        if(proto.otype == (int)entity_type.ET_DROP)
        {
            EntityManager.Instance.DelCollect((int)proto.index);
        }
        EntityBase entity = EntityManager.Instance.GetEntity((int)proto.index);
        if (entity != null)
        {
            if (entity.entityType == EntityConfig.TYPE_MAIN_ROLE)
            {
                return null;
            }
            if (proto.otype == (int)entity_type.ET_DROP)
            {
                if (proto.castIndex == EntityMainRole.Instance.gid)
                {
                    EatCollect(entity as EntityCollect, EntityMainRole.Instance);
                    return null;
                }
                var player = EntityManager.GetInstance().GetEntity((int)proto.castIndex);
                if (player != null && !player.TooFarToMainRole(15))
                {
                    EatCollect(entity as EntityCollect, player);
                    return null;
                }
            }
            EntityManager.Instance.RealReclaim(entity);
        }
        return null;
    }

    /// <summary>
    /// Follows the same rules as the sproto delete handler for ProtoBase packets. It also handles a
    /// removed player or copy player. If that was the watched role, a tip with message 1034 is
    /// shown, and the focus and observerID move to the first entry of the player list, when one
    /// exists.
    /// </summary>
    private void On_Scene_Del_object(ProtoBase proto)
    {
        Proto_S2C_Scene_Del_object kDelObject = proto as Proto_S2C_Scene_Del_object;
        EntityBase entity = EntityManager.Instance.GetEntity(kDelObject.gid);
        if (entity != null)
        {
            if (entity.entityType == EntityConfig.TYPE_MAIN_ROLE)
            {
                return;
            }
            if (kDelObject.type == (int)entity_type.ET_DROP)
            {
                if (kDelObject.castGid == EntityMainRole.Instance.gid)
                {
                    EatCollect(entity as EntityCollect, EntityMainRole.Instance);
                    return;
                }
                var player = EntityManager.GetInstance().GetEntity(kDelObject.castGid);
                if (player != null && !player.TooFarToMainRole(15))
                {
                    EatCollect(entity as EntityCollect, player);
                    return;
                }
            }
            EntityManager.Instance.RealReclaim(entity);
            if (entity.entityType == EntityConfig.TYPE_PLAYER
                || entity.entityType == EntityConfig.TYPE_COPYPLAYER)
            {
                Logger.LogError("DelObj player = " + entity.entityType + "   " + kDelObject.gid + " mainroleGid = " + EntityMainRole.Instance.gid + " type = " + kDelObject.type);
                if (EntityMainRole.Instance.observerID > 0 && EntityMainRole.Instance.observerID == (entity as EntityPlayer).RoleId)
                {                   
                    string content = StringFilterUtil.GetMsgByMessageID(1034);
                    QuickTips.ShowGreenQuickTips(content);
                    List<EntityBase> list = EntityManager.Instance.GetPlayerList();
                    if (list.Count > 0)
                    {
                        EntityMainRole.Instance.Scene.focusTarget = list[0];
                        EntityMainRole.Instance.observerID = (list[0] as EntityPlayer).RoleId;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Fills robot data for the machine list and stores the packet time as CreateTime.
    /// </summary>
    void On_Scene_Init_objects(ProtoBase proto)
    {
        Proto_S2C_Scene_Init_objects kInitObjects = proto as Proto_S2C_Scene_Init_objects;

        SyncRobObj(kInitObjects.machine_list);
        CreateTime = kInitObjects.time;
    }

    public void CreatMainRole()
    {
        //模拟测试数据
        //创建主角
        AddRole(1, 11,null);

        EntityBase kEntityBase = null;

        // Places the second player at the origin. The fields set below then move it to (4, 5, 6)
        // through SetPosition.
        AddPlayer(1, new Vector3(0, 0, 0), 2, 3, out kEntityBase);
        //模拟设置创建的属性
        Proto_p_human_obj_view_info human = new Proto_p_human_obj_view_info();
        human.career = (int)PlayerCareers.PC_Zhanshi;
        human.posX = 4;
        human.posY = 5;
        human.posZ = 6;
        human.roleId = 5;
        human.roleName = "测试其他玩家";
        human.lv = 6;
        human.speed = 2;

        if (kEntityBase is EntityPlayer)
        {
            (kEntityBase as EntityPlayer).UpdateDataModel(human);
            (kEntityBase as EntityPlayer).SetPosition(human.posX,human.posY,human.posZ);
        }
    }

    private void On_Scene_Add_object(ProtoBase proto)
    {
    }
    /// <summary>
    /// A packet with no info list is logged and dropped.
    /// </summary>
    private SprotoTypeBase S2C_Add_Object_Sproto(SprotoTypeBase package)
    {
        var proto = package as SprotoType.sc_object_info.request;
        if(proto.info == null)
        {
            Debug.Log("req.info is null....");
            return null;
        }
        SyncServerObjNew(proto.info ,2);
        return null;
    }
    /// <summary>
    /// Every dropped object is pushed at the same packet position.
    /// </summary>
    void On_Scene_Drop_object(ProtoBase proto)
    {
        Proto_S2C_Scene_Drop_exp kInitObjects = proto as Proto_S2C_Scene_Drop_exp;
        List<CollectParam> tempList = new List<CollectParam>();
        for(int i=0;i< kInitObjects.objects.Count;i++)
        {
            EntityManager.Instance.PushCollect(kInitObjects.objects[i], kInitObjects.posX, kInitObjects.posY, kInitObjects.posZ);
        }
    }


    /// <summary>
    /// Does nothing unless the gid already maps to an EntityRobotPlayer5V5. Attributes, skills and
    /// model data are applied before OnDataInitiated is called last.
    /// </summary>
    private void SetRobotPlayerInfo(Proto_p_machine_info machineInfo, int gid)
    {
        var entity = EntityManager.Instance.GetEntity(gid) as EntityRobotPlayer5V5;
        if (entity != null)
        {
            entity.InitSyncAttrs(machineInfo.attrFixed, machineInfo.attrPercent);
            entity.SetSkillInfoList(machineInfo.skill_info);
            entity.UpdateDataModel(machineInfo.human_obj);
            entity.OnDataInitiated();
        }
    }

    /// <summary>
    /// Handles a single robot member the same way SyncRobObj handles a list.
    /// </summary>
    private void OnSingleRobInfo(ProtoBase proto)
    {
        Proto_S2C_Robbase_Single_rob_info kPb = proto as Proto_S2C_Robbase_Single_rob_info;
        Proto_p_5v5_member member = kPb.rob_info;
        SetRobotPlayerInfo(member.machineInfo[0], member.gid);
    }

    private void On_S2C_Scene_Sync_status(ProtoBase proto)
    {
    }

    /// <summary>
    /// The collect entity is reclaimed whatever its getEvent value is.
    /// </summary>
    public void EatCollect(EntityCollect entity, EntityBase entityRole)
    {
        Vector3 curPos = entityRole.position;
        if (entity.getEvent == CollectGetEvent.CGE_HP || entity.getEvent == CollectGetEvent.CGE_EXP)
        {
            EntityManager.Instance.RealReclaim(entity);
        }
        else
        {
            EntityManager.Instance.RealReclaim(entity);
        }
    }
}

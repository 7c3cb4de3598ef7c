/*
 * Sets up and tracks a two-camp 5v5 tower scene on top of SceneServerCtrl. InitObjectInScene
 * creates both camp records, runs the base setup, places fixed scene objects with negative ids,
 * and spawns four client-built robots. Network handlers then update team resources and flag-tower
 * control and dispatch C2C_TEAM_RES_CHANGE for listeners. Team info fills _dictMembers and each
 * team's member list, and those two must stay in step because kill and death totals are summed
 * through them. destory clears all of the state before the base teardown.
 */
using UnityEngine;
using System.Collections.Generic;
using LuaFramework;
using Sproto;

public class SceneTower5V5 : SceneServerCtrl {
    /// <summary>
    /// Keyed by camp; only RED and BLUE are ever added, both in InitObjectInScene.
    /// </summary>
    public Dictionary<int,Tower5v5TeamData> _dictTeams = new Dictionary<int,Tower5v5TeamData>();
    /// <summary>
    /// Keyed by scene gid; a gid appears at most once, which InitTeamInfo enforces before adding.
    /// </summary>
    public Dictionary<int,Tower5v5MemberData> _dictMembers = new Dictionary<int,Tower5v5MemberData>();
    public Dictionary<int,Tower5v5CarrierTowerData> _dictCarrierTowers = new Dictionary<int,Tower5v5CarrierTowerData>();
    /// <summary>
    /// Gives the ordered walk used by GetCarrierTowerIdByCarrier; the carrier-tower dictionary
    /// alone has no order.
    /// </summary>
    private List<int> _listCarrierTowers = new List<int>();
    private int _frame;

    /// <summary>
    /// Static, so robot indices keep rising across scene instances instead of restarting at 100000.
    /// </summary>
    private static int guid = 100000;

    private void InitTower5v5Teams(int camp) {
        Tower5v5TeamData tower5v5TeamData = new Tower5v5TeamData();
        tower5v5TeamData.camp = camp;
        tower5v5TeamData.kills = 0;
        tower5v5TeamData.dies = 0;
        tower5v5TeamData.members = new List<int>();
        tower5v5TeamData.guardTowers = new List<int>();
        tower5v5TeamData.baseTowers = new List<int>();
        // Add throws on a duplicate camp, so this must run once per camp per scene lifetime;
        // destory clears the dictionary.
        _dictTeams.Add(camp,tower5v5TeamData);
    }
    
    protected override void InitObjectInScene() {
        // Both camps are created before the base setup runs because Add5v5BaseTower only records a
        // tower whose camp is already in _dictTeams.
        this.InitTower5v5Teams(Tower5v5TeamType.RED);
        this.InitTower5v5Teams(Tower5v5TeamType.BLUE);
        base.InitObjectInScene();

        // Each object below gets the negated running id, so the three flag towers are -10001,
        // -10002 and -10003, the pair below are -10004 and -10005, and sc_sync_res_area finds area
        // 1 at -10000 - 1 = -10001.
        int RESMINEBASEID = 10001;

        FlagTowerVo flagTowerVo = DataEntry.flagTowerModel.GetConfig(1);
        AddObj(11,flagTowerVo.protoid,flagTowerVo.pos,-100,-RESMINEBASEID,0,0,0f,-RESMINEBASEID,string.Empty,0,true);
        RESMINEBASEID++;
        flagTowerVo = DataEntry.flagTowerModel.GetConfig(2);
        AddObj(11,flagTowerVo.protoid,flagTowerVo.pos,-100,-RESMINEBASEID,0,0,0f,-RESMINEBASEID,string.Empty,0,true);
        RESMINEBASEID++;
        flagTowerVo = DataEntry.flagTowerModel.GetConfig(3);
        AddObj(11,flagTowerVo.protoid,flagTowerVo.pos,-100,-RESMINEBASEID,0,0,0f,-RESMINEBASEID,string.Empty,0,true);
        RESMINEBASEID++;

        // With either USERTEAM value, team 1 ends at (13.61, 0, 13.61) facing 45 and team 0 at the
        // mirror point facing 225; only the creation order changes, so -10004 always goes to the
        // side other than USERTEAM and -10005 to USERTEAM's side.
        AddObj(53,0,AppConst.USERTEAM == 0 ? new Vector3(13.61f,0f,13.61f) : new Vector3(-13.61f,0f,-13.61f),AppConst.USERTEAM == 0 ? 1 : 0,-RESMINEBASEID,0,0,AppConst.USERTEAM == 0 ? 45 : 225,-RESMINEBASEID,string.Empty,0,true);
        RESMINEBASEID++;
        this.AddObj(53,0,AppConst.USERTEAM == 0 ? new Vector3(-13.61f,0f,-13.61f) : new Vector3(13.61f,0f,13.61f),AppConst.USERTEAM == 0 ? 0 : 1,-RESMINEBASEID,0,0,AppConst.USERTEAM == 0 ? 225 : 45,-RESMINEBASEID,string.Empty,0,true);
        // The arena's robots, two a side, run by this client.
        TestAI();
    }

    private void TestAI() {
        // Positions are sent scaled by 1000 and cast to long, so an enter X of 1.2345 becomes 1234
        // with the remainder dropped.
        Vector3 pos = new Vector3(DataEntry.roleModel.EnterPosX,DataEntry.roleModel.EnterPosY,DataEntry.roleModel.EnterPosZ) * 1000f;

        // Bumped once before the loop and once per robot, so a first run uses indices 100002 to
        // 100005.
        guid++;
        List<SprotoType.PObject> syncInfo = new List<SprotoType.PObject>();
        for (int i = 0;i < 4;i++) {
            guid++;
            SprotoType.PObject pObject = new SprotoType.PObject();
            // With i from 0 to 3, protoId runs 201, 202, 203, 201, team alternates 0, 1, 0, 1, and
            // the avatar set alternates 1, 2.
            pObject.protoId = i % 3 + 201;
            pObject.nickname = "机器人" + i + "号";
            pObject.icon = string.Empty;   // no head icon; the object list logs and hands it on
            pObject.sex = 1;
            pObject.index = guid;
            pObject.team = i % 2;
            pObject.otype = 32;
            pObject.pos = new SprotoType.Position
            {
                x = (long) pos.x,
                y = (long) pos.y,
                z = (long) pos.z
            };
            pObject.user_skin = new List<SprotoType.PRole_skin>();
            DB_CreateRole info = AvatarTable.Instance.GetDefaultAvatarEquiqs(i % 2 + 1);
            foreach (int equip in info.Equips) {
                DB_Item equipInfo = AvatarTable.Instance.GetItem(equip);
                SprotoType.PRole_skin pRoleSkin = new SprotoType.PRole_skin();
                pRoleSkin.position = equipInfo.Type;
                pRoleSkin.skin_id = equipInfo.ID;
                pObject.user_skin.Add(pRoleSkin);
            }
            // Attribute ids 0 to 28 are all sent; ids without a case below get 0.
            int attrNum = 29;
            pObject.attrs = new List<SprotoType.Attr>();
            for (int j = 0;j < attrNum;j++) {
                SprotoType.Attr attr = new SprotoType.Attr();
                attr.id = j;
                switch (attr.id) {
                    case 1:
                    case 2:
                        attr.val = 300;
                        break;
                    case 5:
                    case 6:
                        attr.val = 100;
                        break;
                    case 7:
                        attr.val = 30;
                        break;
                    case 8:
                        attr.val = 1;
                        break;
                    default:
                        attr.val = 0;
                        break;
                }
                pObject.attrs.Add(attr);
            }
            syncInfo.Add(pObject);
        }
        this.SyncServerObjNew(syncInfo,1);
    }

    protected override void AddListener() {
        base.AddListener();
        NetReceiver.AddHandler<Protocol.sc_sync_team_res>(this.sc_sync_team_res);
        NetReceiver.AddHandler<Protocol.sc_sync_res_area>(this.sc_sync_res_area);
        NetReceiver.AddHandler<Protocol.sc_seize_res_area>(this.sc_seize_res_area);
    }

    protected override void RemoveListener() {
        base.RemoveListener();
        NetReceiver.RemoveHandler<Protocol.sc_sync_team_res>();
        NetReceiver.RemoveHandler<Protocol.sc_sync_res_area>();
        NetReceiver.RemoveHandler<Protocol.sc_seize_res_area>();
    }

    private SprotoTypeBase sc_sync_team_res(SprotoTypeBase _request) {
        SprotoType.sc_sync_team_res.request response = _request as SprotoType.sc_sync_team_res.request;
        // The list position is taken as the camp id, both for the team lookup and for the USERTEAM
        // comparison.
        for (int i = 0;i < response.res.Count;i++) {
            Tower5v5TeamData teamData = GetTeamData(i);
            int rsCnt = (int) response.res[i];
            // The sound plays only when a value crosses a threshold in this message, e.g. an old
            // 9500 and a new 10200 plays UI001 for the user's team and UI003 for the other; a
            // second message at 10500 plays nothing.
            if (LuaFramework.AppConst.USERTEAM == i) {
                if (teamData.res < 10000) {
                    if (rsCnt >= 10000) {
                        Engine.SoundManager.Instance.PlaySoundId("UI001");
                    }
                } else if (teamData.res > 10000 && teamData.res < 18000 && rsCnt >= 18000) {
                    Engine.SoundManager.Instance.PlaySoundId("UI004");
                }
            }
            else {
                if (teamData.res < 10000) {
                    if (rsCnt >= 10000) {
                        Engine.SoundManager.Instance.PlaySoundId("UI003");
                    }
                } else if (teamData.res > 10000 && teamData.res < 18000 && rsCnt >= 18000) {
                    Engine.SoundManager.Instance.PlaySoundId("UI005");
                }
            }
                
            // Stored after the comparison because the old value is needed to detect the crossing.
            teamData.res = rsCnt;
        }
        Engine.GameDispatcher.Dispatch(Engine.CSharpGameEvent.C2C_TEAM_RES_CHANGE);
        return null;
    }
    private SprotoTypeBase sc_seize_res_area(SprotoTypeBase _request) {
        SprotoType.sc_seize_res_area.request request = _request as SprotoType.sc_seize_res_area.request;
        int areaId = (int) request.area_id;
        // The area id and the list of user indexes are passed on to listeners unchanged.
        Engine.GameDispatcher.Dispatch<int,List<long>>(Engine.CSharpGameEvent.C2C_SEIZE_RES_AREA,areaId,request.userindexs);
        return null;
    }
    private SprotoTypeBase sc_sync_res_area(SprotoTypeBase _request) {
        SprotoType.sc_sync_res_area.request response = _request as SprotoType.sc_sync_res_area.request;
        // Flag towers were created with ids -10001 and down, so area_id maps back to them by this
        // offset; an unknown area finds no entity and the message is dropped without dispatch.
        EntityFlagTower entityFlagTower = EntityManager.Instance.GetEntity(-10000 - (int)response.area_id) as EntityFlagTower;
        if (entityFlagTower != null) {
            entityFlagTower.camp = (int) response.cur_team;
            // Replaced on every message, so counts for teams missing from this message do not
            // carry over.
            entityFlagTower.team_mem_count = new Dictionary<int,int>();
            for (int i = 0;i < response.team_mem_count.Count;i++) {
                if (entityFlagTower.team_mem_count.ContainsKey(i)) {
                    entityFlagTower.team_mem_count[i] = (int) response.team_mem_count[i];
                }
                else {
                    entityFlagTower.team_mem_count.Add(i,(int) response.team_mem_count[i]);
                }
            }
            entityFlagTower.ChangeTeamSeize(response.team_seize);
            Engine.GameDispatcher.Dispatch(Engine.CSharpGameEvent.C2C_TEAM_RES_CHANGE);
        }
        return null;
    }
    
    private void On_S2C_Robbase_Rob_info(ProtoBase proto) {
        //接受战场信息
        Proto_S2C_Robbase_Rob_info info = proto as Proto_S2C_Robbase_Rob_info;
        InitTeamInfo(info.sideA);
        InitTeamInfo(info.sideB);
    }

    private void InitTeamInfo(Proto_p_5v5_team teamInfo) {
        // An oversized team is only logged; every member is still processed below.
        if (teamInfo.members.Count > 5) {
            Debug.LogError("5v5队伍人数大于5！");
        }
        Tower5v5TeamData teamData;
        // A force that is neither RED nor BLUE has no team record, so its whole member list is
        // ignored.
        if (_dictTeams.TryGetValue((int) teamInfo.force,out teamData)) {
            for (int i = 0;i < teamInfo.members.Count;i++) {
                Proto_p_5v5_member member = teamInfo.members[i];
                Tower5v5MemberData p5V5MemberData = new Tower5v5MemberData();
                p5V5MemberData.camp = teamInfo.force;
                p5V5MemberData.roleId = member.roleId;
                p5V5MemberData.roleLv = member.lv;
                p5V5MemberData.roleName = member.roleName;
                p5V5MemberData.btscore = member.btscore;
                // Members with machine info are given type 32 and handled as robots; all others
                // get type 1.
                p5V5MemberData.type = member.machineInfo.Count > 0 ? 32 : 1;
                this.GetPlayerGidByRoleId(p5V5MemberData.type,p5V5MemberData.roleId,out p5V5MemberData.gid);
                // Only gids below 10000 are recorded, and a gid already present is skipped, so
                // receiving the same team info twice does not add members twice.
                if (p5V5MemberData.gid < 10000) {
                    if (!_dictMembers.ContainsKey(p5V5MemberData.gid)) {
                        teamData.members.Add(p5V5MemberData.gid);
                        _dictMembers.Add(p5V5MemberData.gid,p5V5MemberData);
                        // Robot attributes, skills and model data are applied once, when the
                        // member is first recorded.
                        if (p5V5MemberData.type == 32) {
                            SetTower5v5RobotPlayerInfo(member.machineInfo[0],p5V5MemberData.gid);
                        }
                    }
                }
            }
        }
    }

    private void SetTower5v5RobotPlayerInfo(Proto_p_machine_info machineInfo,int gid) {
        EntityRobotPlayer5V5 robotPlayer = EntityManager.Instance.GetEntity(gid) as EntityRobotPlayer5V5;
        // Nothing happens if the gid does not resolve to an EntityRobotPlayer5V5.
        if (robotPlayer != null) {
            robotPlayer.InitSyncAttrs(machineInfo.attrFixed,machineInfo.attrPercent,false);
            robotPlayer.SetSkillInfoList(machineInfo.skill_info);
            robotPlayer.UpdateDataModel(machineInfo.human_obj);
            robotPlayer.OnDataInitiated();
        }
    }

    protected override void Add5v5BaseTower(int protoid,Vector3 pos,int forceId,int index,int groupId,int intype,int gid,out EntityBase entity) {
        // A tower of any other force is not created at all, and the caller gets a null entity.
        if (forceId != Tower5v5TeamType.RED && forceId != Tower5v5TeamType.BLUE) {
            entity = null;
            return;
        }
        base.Add5v5BaseTower(protoid,pos,forceId,index,groupId,intype,gid,out entity);
        Tower5v5TeamData teamData;
        // The tower is filed under the camp the created entity reports, not directly under
        // forceId.
        if (_dictTeams.TryGetValue(entity.camp,out teamData)) {
            teamData.baseTowers.Add(entity.gid);
        }
    }

    public override void OnTick(float dt) {
        base.OnTick(dt);
        // Frame counting stops once the scene is final.
        if (m_isFinal) {
            return;
        }
        this._frame++;
    }

    /// <summary>
    /// Totals are rebuilt from zero each call, so repeated calls do not accumulate; a member gid
    /// without member data adds nothing.
    /// </summary>
    private void UpdateTeamKillAndDieInfo(int camp) { //用于计算更新队伍杀戮和死亡数
        Tower5v5TeamData teamData;
        if (_dictTeams.TryGetValue(camp,out teamData)) {
            teamData.kills = 0;
            teamData.dies = 0;
            for (int i = 0;i < teamData.members.Count;i++) {
                int gid = teamData.members[i];
                Tower5v5MemberData memberData;
                if (this._dictMembers.TryGetValue(gid,out memberData)) {
                    teamData.kills += memberData.killNum;
                    teamData.dies += memberData.dieNum;
                }
            }
        }
    }
    
    private void UpdateUIInfo_Victory(Proto_S2C_Robbase_Victory info) {

    }

    private int GetEnemyCamp(int camp) {
        if (camp == Tower5v5TeamType.RED) {
            return Tower5v5TeamType.BLUE;
        }
        else if (camp == Tower5v5TeamType.BLUE) {
            return Tower5v5TeamType.RED;
        }
        // Any camp other than RED or BLUE yields 0.
        return 0;
    }

    public int GetResurRatio() {
        return m_sceneVo.resurRatio;
    }

    public float GetResurMaxTime() {
        return m_sceneVo.resurMaxTime;
    }

    public float GetResurTime() {
        return m_sceneVo.resurTime;
    }

    public override void destory() {
        // Cleared before the base teardown, so a following InitObjectInScene can add both camps
        // again without a duplicate-key error.
        _dictTeams.Clear();
        _dictMembers.Clear();
        _dictCarrierTowers.Clear();
        _listCarrierTowers.Clear();
        base.destory();
    }

    public Tower5v5TeamData GetTeamData(int camp) {
        return _dictTeams.GetValue(camp);
    }

    public Tower5v5MemberData GetMemberData(int gid) {
        return _dictMembers.GetValue(gid);
    }

    public Tower5v5CarrierTowerData GetCarrierTowerData(int gid) {
        return _dictCarrierTowers.GetValue(gid);
    }

    public List<int> GetCarrierTowerList() {
        return _listCarrierTowers;
    }

    public int GetCarrierTowerIdByCarrier(int gid) {
        // Returns the first carrier tower in list order whose carriers include gid; listed ids
        // without data are skipped, and -1 means no tower carries it.
        for (int i = 0;i < _listCarrierTowers.Count;i++) {
            Tower5v5CarrierTowerData carrierTowerData;
            if (_dictCarrierTowers.TryGetValue(_listCarrierTowers[i],out carrierTowerData)) {
                if (carrierTowerData.carriers.Contains(gid)) {
                    return carrierTowerData.id;
                }
            }
        }
        return -1;
    }
}

/*
 * Runs the client side of a battle scene on top of SceneBase. AddListener subscribes to local
 * battle events and to Sproto server messages, and RemoveListener unsubscribes the same set, so
 * the two lists must be kept in step. Each tick drives a timed sequence of guide tips for
 * low-level roles and refreshes the battle countdown once per second. The server handlers look up
 * entities by index through EntityManager and turn scaled integer positions into world vectors.
 * They then forward skills, buffs, attribute changes, deaths and revivals to those entities and to
 * BattlePanelView. A second set of ProtoBase handlers does the same work with float fields, while
 * the handlers registered in AddListener are the Sproto ones.
 */
using UnityEngine;
using LuaFramework;
using BehaviorDesigner.Runtime;
using System;
using Engine;
using Engine.Utility;
using UnityEngine.UI;
using System.Diagnostics;
using UnityEngine.Events;
using SprotoType;
using Sproto;
using Logger = Engine.Utility.Logger;
using CameraManager;

public class SceneFight : SceneBase
{
    /// <summary>
    /// 人物出现表现隐藏技能
    /// </summary>
    private const int CONST_BUFF_ID_ROOKIEAPPEA = 9990;
    /// <summary>
    /// 新手1关卡ID
    /// </summary>
    private const int ROOKIE_APPEA_SCENE_ID = 1000;
    /// <summary>
    /// Newbie group number, starting at 1.
    /// </summary>
    private int m_NewbieGroup = 1;
    private int[] RESET_CD_SKILL_IDS = new int[] { 20202 };
    /// <summary>
    /// Interval value of 0.1 seconds kept for checks.
    /// </summary>
    protected float m_CheckTime = 0.1f;
    /// <summary>
    /// Seconds gathered by OnDeathTime toward its next one-second revival countdown step.
    /// </summary>
    protected float m_UpdateDe;
    /// <summary>
    /// Seconds gathered by OnSurvivalTime toward its next one-second battle countdown refresh.
    /// </summary>
    protected float m_UpdateDt;
    float m_PreTime = 0.0f;
    /// <summary>
    /// Revival seconds left for the main role. On_Scene_Relive_countdown sets it and OnDeathTime
    /// counts it down; any negative value stops the display updates.
    /// </summary>
    public int m_StayDeTime = 0;

    /// <summary>
    /// Tears the scene down after the base class has finished. It stops the movement controller,
    /// hides the battle panel, closes any open alert and clears the boss HP loaded flag so the next
    /// scene starts without them.
    /// </summary>
    public override void destory()
    {
        base.destory();

        Singleton<MoveController>.Instance.Run(false);
        Singleton<BattlePanelView>.Instance.SetActive(false);

        AlertManager.GetInstance().close();
        isLoadedBossHp = false;
    }

    protected override void InitObjectInScene()
    {
        // Cleared before base initialization runs, so the scene never begins in its final state.
        m_isFinal = false;

        base.InitObjectInScene();

        // The horizontal camera angle is reset to 0 only when the role's Force is anything other
        // than 11.
        if (DataEntry.roleModel.Force != 11)
        {
            fbCamera.HorizontalAngle = 0.0f;
        }

        DataEntry.roleModel.Epos = 1;
        m_isSceneTimeOver = false;
        m_StayDeTime = 0;
        // The event system is found by object name. If none exists the drag threshold is left
        // unchanged.
        GameObject eventSys = GameObject.Find("EventSystem");
        if (eventSys != null)
        {
            UnityEngine.EventSystems.EventSystem uiEvent = eventSys.GetComponent<UnityEngine.EventSystems.EventSystem>();
            // Per Unity's EventSystem, a drag begins once the pointer moves 1 pixel, so
            // joystick-style drags respond at once.
            uiEvent.pixelDragThreshold = 1;
        }
    }

    /// <summary>
    /// Builds a fully transparent, sliced UI Image with a Button on a new GameObject, so it can
    /// catch clicks without being seen.
    /// </summary>
    void CreateGuideMask()
    {
        GameObject mask = new GameObject("GuideMask");
        UnityEngine.UI.Image image = mask.AddComponent<UnityEngine.UI.Image>();
        image.color = new Color() { a = 0 };
        image.type = Image.Type.Sliced;
        mask.AddComponent<UnityEngine.UI.Button>();
    }

    private Vector3 m_role_vect;
    /// <summary>
    /// Starts constant action 35 on the main role and moves the camera focus to the role's bone
    /// transform. The callback parameter is ignored.
    /// </summary>
    void CameraSetCallback(object param)
    {
        EntityMainRole.Instance.ActionBegin_Const(35, true);
        Singleton<CameraManager.CameraMgr>.Instance.CameraCtrl.CurrentCameraFocusPoint = EntityMainRole.Instance.BoneTrans.position;
    }

    /// <summary>
    /// Every subscription here has a matching removal in RemoveListener. Network handlers are keyed
    /// by message type, so each type can hold one handler at a time.
    /// </summary>
    protected override void AddListener()
    {
        base.AddListener();
        GameDispatcher.AddEventListener<int>(CSharpGameEvent.C2C_BATTLE_SKILL_INDEX, UseSkill);
        GameDispatcher.AddEventListener(CSharpGameEvent.C2C_BATTLE_WEAPON_SWAP_REQUEST, ChangeWeapon);
        GameDispatcher.AddEventListener(CSharpGameEvent.C2C_ENTITY_MAIN_PLAYER_DIE, On_Entity_Main_Player_Die);

        NetReceiver.AddHandler<Protocol.sc_aim>(new RpcReqHandler(S2C_Aim_Sproto));
        NetReceiver.AddHandler<Protocol.sc_obj_skill_use>(new RpcReqHandler(S2C_Object_Skill_Use_Sproto));
        NetReceiver.AddHandler<Protocol.sc_object_attr_change>(new RpcReqHandler(S2C_Object_Attr_Change_Sproto));
        NetReceiver.AddHandler<Protocol.sc_object_die>(new RpcReqHandler(S2C_Object_Die_Sproto));
        NetReceiver.AddHandler<Protocol.sc_obj_relive>(new RpcReqHandler(S2C_Object_Relive_Sproto));
        NetReceiver.AddHandler<Protocol.sc_obj_buff_on>(new RpcReqHandler(S2C_Scene_Object_Buff_On_Sproto));
        NetReceiver.AddHandler<Protocol.sc_obj_buff_off>(new RpcReqHandler(S2C_Scene_Object_Buff_Off_Sproto));
        NetReceiver.AddHandler<Protocol.sc_update_assists>(new RpcReqHandler(S2C_Scene_Object_Update_Assist_Sproto));
        NetReceiver.AddHandler<Protocol.sc_obj_born>(new RpcReqHandler(S2C_Scene_Object_Born_Sproto));
    }

    /// <summary>
    /// Mirrors AddListener. Local events are removed with the same delegate, and network handlers
    /// are removed by message type only.
    /// </summary>
    protected override void RemoveListener()
    {
        base.RemoveListener();
        GameDispatcher.RemoveEventListener<int>(CSharpGameEvent.C2C_BATTLE_SKILL_INDEX, UseSkill);
        GameDispatcher.RemoveEventListener(CSharpGameEvent.C2C_BATTLE_WEAPON_SWAP_REQUEST, ChangeWeapon);
        GameDispatcher.RemoveEventListener(CSharpGameEvent.C2C_ENTITY_MAIN_PLAYER_DIE, On_Entity_Main_Player_Die);

        NetReceiver.RemoveHandler<Protocol.sc_aim>();
        NetReceiver.RemoveHandler<Protocol.sc_obj_skill_use>();
        NetReceiver.RemoveHandler<Protocol.sc_object_attr_change>();
        NetReceiver.RemoveHandler<Protocol.sc_object_die>();
        NetReceiver.RemoveHandler<Protocol.sc_obj_relive>();
        NetReceiver.RemoveHandler<Protocol.sc_obj_buff_on>();
        NetReceiver.RemoveHandler<Protocol.sc_obj_buff_off>();
        NetReceiver.RemoveHandler<Protocol.sc_update_assists>();
        NetReceiver.RemoveHandler<Protocol.sc_obj_born>();
    }

    /// <summary>
    /// Base ticking runs first, then the guide tip sequence, then the battle countdown refresh,
    /// each with the same frame delta.
    /// </summary>
    public override void OnTick(float dt)
    {
        base.OnTick(dt);
        OnBeginTime(dt);
        OnSurvivalTime(dt);
    }

    /// <summary>
    /// Sends the attacker and target indices to the server with no reply callback.
    /// </summary>
    public void C2S_Aim(int attacker, int attackered)
    {
        SprotoType.cs_aim.request request = new SprotoType.cs_aim.request();
        request.attacker = attacker;
        request.attacked = attackered;

        NetSender.Send<Protocol.cs_aim>(request, null, 0);
    }


    /// <summary>
    /// Seconds since the scene began or since StartRecordTime last reset it. Every tip's start and
    /// end time is compared against this one running clock.
    /// </summary>
    float timeForSceneBegin = 0;
    /// <summary>
    /// Display state of the current tip: 0 means not yet shown and 1 means shown and waiting for
    /// its end time.
    /// </summary>
    int battleGuideTipType = 0;

    UnityEngine.Vector3 role_curVect;
    bool m_isSceneTimeOver = false;

    /// <summary>
    /// Steps through the configured guide tips, but only while the role level is below 3 and the
    /// battle panel is initialized. Example: tip 1 has start 2 and end 5. At step 0,
    /// UpBattleGuideTip loads tip 1. Once the clock passes 2 the tip is shown and the state becomes
    /// 1. Once it passes 5 the tip is closed and tip 2 is loaded. Because all times share one
    /// clock, a tip whose start has already passed shows on the next tick.
    /// </summary>
    void OnBeginTime(float dt)
    {
        timeForSceneBegin += dt;
        if (DataEntry.roleModel.Lv >= 3)
        {
            return;
        }
        if (!Singleton<BattlePanelView>.Instance.isInit)
        {
            return;
        }


        // Once the step has moved past the last tip, the whole sequence stops.
        if (battleGuideTipStep > DataEntry.battleGuideTipModel.GetTipsNum())
        {
            return;
        }
        // Steps at or below zero are advanced before the timing checks. This covers the field's
        // initial 0 and the 0 set by StartRecordTime.
        if (battleGuideTipStep <= 0)
        {
            UpBattleGuideTip();
        }
        // Requires state 0, so each tip is shown once, not on every frame after its start.
        if (timeForSceneBegin > mBGT.start && battleGuideTipType == 0)
        {
            Singleton<BattlePanelView>.Instance.ShowBattleGuideTip(mBGT.desc);
            battleGuideTipType = battleGuideTipType + 1;
        }
        // Requires state 1, so a tip is never closed before it was shown.
        if (timeForSceneBegin > mBGT.end && battleGuideTipType == 1)
        {
            Singleton<BattlePanelView>.Instance.CloseBattleGuideTip();
            UpBattleGuideTip();
        }
    }

    /// <summary>
    /// One-based index of the current tip. 0 means nothing has been loaded yet.
    /// </summary>
    int battleGuideTipStep = 0;
    /// <summary>
    /// Current tip data. It keeps the last loaded tip after the step moves past the end.
    /// </summary>
    BattleGuideTipVo mBGT;
    /// <summary>
    /// Moves to the next step and loads that tip with its state reset to 0. When the step passes
    /// the tip count, mBGT is left unchanged and OnBeginTime stops on its next call.
    /// </summary>
    private void UpBattleGuideTip()
    {
        battleGuideTipStep++;
        if (battleGuideTipStep > DataEntry.battleGuideTipModel.GetTipsNum())
        {
            return;
        }
        mBGT = DataEntry.battleGuideTipModel.GetTipForID(battleGuideTipStep);
        battleGuideTipType = 0;
    }

    public static int m_NewbieLevelUp = 0;
    public static bool m_FingerFlag = false;
    static int m_IsContinue = 0; // 暂停擂台赛成就统计
    private bool m_SetPanel = false;
    /// <summary>
    /// Refreshes the battle countdown on the panel once per gathered second. The end time comes
    /// from the battle client's shortOfS2C and endTimeForBattle values.
    /// </summary>
    void OnSurvivalTime(float dt)
    {
        m_UpdateDt += dt;
        if (m_UpdateDt >= 1.0f)
        {
            // The accumulator is reset to zero rather than lowered by one, so the fraction over a
            // second is dropped. With 0.3-second frames the update fires at 1.2 and then 0.2
            // starts counting again.
            m_UpdateDt = 0.0f;
            int dtime = TimeManager.Instance.ServerSec - m_CreateTime;
            int lftime = m_LifeTime - dtime;
            // Remaining life is clamped at 0, so 90 seconds of life and 100 seconds elapsed give
            // 0, not -10.
            lftime = lftime < 0 ? 0 : lftime;

            // No refresh happens after the scene has timed out, when server time is before the
            // creation time, or when the room state is anything other than "play".
            if (lftime >= 0 && !m_isSceneTimeOver && dtime >= 0 && AppConst.ROOMSTATE == "play")
            {
                Singleton<BattlePanelView>.Instance.UpdateBattleDownTime(GameTools.GetEndTime(LuaHelper.GetNetManager().NetBattleClient.shortOfS2C, LuaHelper.GetNetManager().NetBattleClient.endTimeForBattle));
            }
        }
    }

    private int m_FindGroupId;
    /// <summary>
    /// Points the attacking entity's sight at the attacked entity. A target index of 0 makes the
    /// message do nothing. When the attacker is the main role nothing is changed.
    /// </summary>
    Sproto.SprotoTypeBase S2C_Aim_Sproto(Sproto.SprotoTypeBase _1)
    {
        SprotoType.sc_aim.request objSkill = _1 as SprotoType.sc_aim.request;
        int attacker = (int)objSkill.attacker;
        int attacked = (int)objSkill.attacked;

        if (attacked == 0)
        {
            return null;
        }

        EntityBase targetEntity = EntityManager.Instance.GetEntity(attacker);

        if (targetEntity is EntityMainRole)
        {
        }
        else if (targetEntity != null)
        {
            targetEntity.SetSightEntity(EntityManager.Instance.GetEntity(attacked));
        }

        return null;
    }

    /// <summary>
    /// Shows the revival countdown once per gathered second and then decrements it. Example: a
    /// countdown of 3 shows 3, 2, 1 and 0 over four seconds, then -1 stops further displays.
    /// </summary>
    void OnDeathTime(float dt)
    {
        m_UpdateDe += dt;
        if (m_UpdateDe >= 1.0f)
        {
            m_UpdateDe = 0.0f;
            if (m_StayDeTime >= 0)
                Singleton<BattlePanelView>.Instance.UpateResurTime(m_StayDeTime);
            m_StayDeTime--;
        }
    }

    /// <summary>
    /// Role IDs are used directly as gids in this scene.
    /// </summary>
    public override void GetPlayerGidByRoleId(int otype, int roleId, out int gid)
    {
        gid = roleId;
    }

    private void On_Entity_Main_Player_Die()
    {
    }

    /// <summary>
    /// buff添加
    /// </summary>
    protected virtual Sproto.SprotoTypeBase S2C_Scene_Object_Buff_On_Sproto(Sproto.SprotoTypeBase _1)
    {
        // Each buff is always recorded in BuffMgr. The player event with the buff ID and its t
        // value is dispatched only when the buff's target is the local user index.
        SprotoType.sc_obj_buff_on.request objSkill = _1 as SprotoType.sc_obj_buff_on.request;
        PBuff buff = objSkill.buff;
        Buff.BuffMgr.Instance.SyncBuffOn((int)buff.attacker, (int)buff.attacked, (int)buff.buffId, buff.t, buff.paramStr);

        if (AppConst.USERINDEX == (int)buff.attacked)
        {
            GameDispatcher.Dispatch<int, long>(CSharpGameEvent.C2C_ADD_BUFF_PLAYER, (int)buff.buffId, buff.t);
        }

        return null;
    }

    protected virtual Sproto.SprotoTypeBase S2C_Scene_Object_Buff_Off_Sproto(Sproto.SprotoTypeBase _1)
    {
        // Removes the buff in BuffMgr by target index and buff ID. The local player is told only
        // when the target is the local user index.
        SprotoType.sc_obj_buff_off.request objSkill = _1 as SprotoType.sc_obj_buff_off.request;

        Buff.BuffMgr.Instance.SyncBuffOff((int)objSkill.index, (int)objSkill.buffId);
        if (AppConst.USERINDEX == (int)objSkill.index)
        {
            GameDispatcher.Dispatch<int>(CSharpGameEvent.C2C_DEL_BUFF_PLAYER, (int)objSkill.buffId);
        }
        return null;
    }
    /// <summary>
    /// Float-field counterpart of the Sproto buff-on handler. It syncs the buff without the local
    /// player event.
    /// </summary>
    protected virtual void On_S2C_Scene_Player_buff_on(ProtoBase proto)
    {
        Proto_S2C_Scene_Player_buff_on protocol = proto as Proto_S2C_Scene_Player_buff_on;

        Buff.BuffMgr.Instance.SyncBuffOn(protocol.casterId, protocol.victimId, protocol.buffId, protocol.t, protocol.paramStr);
    }

    protected virtual void On_S2C_Scene_Player_buff_off(ProtoBase proto)
    {
        Proto_S2C_Scene_Player_buff_off protocol = proto as Proto_S2C_Scene_Player_buff_off;

        Buff.BuffMgr.Instance.SyncBuffOff(protocol.roleId, protocol.buffId);
    }

    /// <summary>
    /// Removes the indexed object through the base scene's RemoveObj, passing true and then false.
    /// </summary>
    protected virtual void On_S2C_Scene_Judge_removeobj(ProtoBase proto)
    {
        Proto_S2C_Scene_Judge_removeobj protocol = proto as Proto_S2C_Scene_Judge_removeobj;

        RemoveObj(protocol.index, true, false);
    }

    /// <summary>
    /// 岛屿争夺记录场景经过的时间
    /// </summary>
    /// <param name="StartTime">开始时的UTC时间</param>
    public override void StartRecordTime(int StartTime)
    {

        // The values derived from the start time do not affect the resets below.
        int secTime = TimeManager.Instance.ServerSec - StartTime;

        float sceneTime = m_sceneVo.countDownTime;
        float remainTime = sceneTime - secTime;

        // Restarts the guide tip sequence from step 0, so OnBeginTime loads tip 1 again on its
        // next tick.
        timeForSceneBegin = 0;
        battleGuideTipStep = 0;
        battleGuideTipType = 0;
    }

    static bool m_Isweapon = true;

    /// <summary>
    /// 场景技能使用
    /// </summary>
    protected Sproto.SprotoTypeBase S2C_Object_Skill_Use_Sproto(Sproto.SprotoTypeBase _1)
    {
        SprotoType.sc_obj_skill_use.request objSkill = _1 as SprotoType.sc_obj_skill_use.request;

        if (objSkill.index == EntityMainRole.Instance.gid)
        {
            return null;
        }

        EntityBase entityBase = EntityManager.Instance.GetEntity((int)objSkill.index);
        if (entityBase != null)
        {
            if (entityBase.isLocalAi)
            {
                return null;
            }

            UnityEngine.Vector3? skillPos = null;
            UnityEngine.Vector3? skillDircPos = null;
            UnityEngine.Vector3? endPos = null;

            // The server sends coordinates as integers scaled by 1000. A forwardX of 707 becomes
            // 0.707. The direction is kept flat with y set to 0.
            float x = ((float)objSkill.forwardX) / 1000;
            float z = ((float)objSkill.forwardZ) / 1000;
            UnityEngine.Vector3 skillDirc = new UnityEngine.Vector3(x, 0f, z);

            Position skillPosInfo = objSkill.pos;
            // The three optional positions are filled only when their Has flags are set. Otherwise
            // null is passed on to SyncSkill.
            if (objSkill.HasPos)
            {
                float sx = ((float)skillPosInfo.x) / 1000;
                float sy = ((float)skillPosInfo.y) / 1000;
                float sz = ((float)skillPosInfo.z) / 1000;
                skillPos = new UnityEngine.Vector3(sx, sy, sz);
            }

            Position skillDircPosInfo = objSkill.dircPos;
            if (objSkill.HasDircPos)
            {
                float dx = ((float)skillDircPosInfo.x) / 1000;
                float dy = ((float)skillDircPosInfo.y) / 1000;
                float dz = ((float)skillDircPosInfo.z) / 1000;
                skillDircPos = new UnityEngine.Vector3(dx, dy, dz);
            }

            Position endPosInfo = objSkill.endPos;
            if (objSkill.HasEndPos)
            {
                float ex = ((float)endPosInfo.x) / 1000;
                float ey = ((float)endPosInfo.y) / 1000;
                float ez = ((float)endPosInfo.z) / 1000;
                endPos = new UnityEngine.Vector3(ex, ey, ez);
            }

            EntityBase target = EntityManager.Instance.GetEntity((int)objSkill.targetIndex);

            // The flag is set before SyncSkill is called, and SyncSkill is given a fixed 1 as its
            // second argument.
            entityBase.isUsingSkill = true;
            entityBase.SyncSkill((int)objSkill.skillId, 1, (int)objSkill.team, skillDirc, target, skillPos, skillDircPos, endPos, objSkill.tick, 0);
        }

        return null;
    }

    /// <summary>
    /// Spawns a summoned object through the current scene's DoSummonNew, but only when the owner
    /// entity exists. Position and direction are scaled down by 1000, so a pos.x of 12500 gives
    /// 12.5.
    /// </summary>
    protected Sproto.SprotoTypeBase S2C_Scene_Object_Born_Sproto(Sproto.SprotoTypeBase _1)
    {
        SprotoType.sc_obj_born.request objSkill = _1 as SprotoType.sc_obj_born.request;

        EntityBase attaker = EntityManager.Instance.GetEntity((int)objSkill.ownerindex);
        if (attaker != null)
        {
            Position dpos = objSkill.dircPos;
            float dx = ((float)dpos.x) / 1000;
            float dy = ((float)dpos.y) / 1000;
            float dz = ((float)dpos.z) / 1000;
            Position pos = objSkill.pos;
            float px = ((float)pos.x) / 1000;
            float py = ((float)pos.y) / 1000;
            float pz = ((float)pos.z) / 1000;
            UnityEngine.Vector3 pDir = new UnityEngine.Vector3(dx, dy, dz);
            UnityEngine.Vector3 pPos = new UnityEngine.Vector3(px, py, pz);
            SceneController.Instance.CurrentScene.DoSummonNew((int)objSkill.ownerindex, (int)objSkill.otype, (int)objSkill.protoId, (int)objSkill.index, pPos, pDir);
        }

        return null;
    }

    protected void On_S2C_Scene_Skill_summon(ProtoBase proto)
    {
        Proto_S2C_Scene_Skill_summon protocol = proto as Proto_S2C_Scene_Skill_summon;

        if (protocol.gid == EntityMainRole.Instance.gid)
        {
            return;
        }

        EntityBase targetEntity = EntityManager.Instance.GetEntity(protocol.gid);

        if (targetEntity != null)
        {
            UnityEngine.Vector3 skillDirc = new UnityEngine.Vector3(protocol.dircX, protocol.dircY, protocol.dircZ);
            UnityEngine.Vector3 skillPos = new UnityEngine.Vector3(protocol.endX, protocol.endY, protocol.endZ);
        }
    }

    /// <summary>
    /// 技能射击
    /// </summary>
    /// <param name="proto"></param>
    protected void On_S2C_Scene_Skill_shoot(ProtoBase proto)
    {
        Proto_S2C_Scene_Skill_shoot protocol = proto as Proto_S2C_Scene_Skill_shoot;

        if (protocol.gid == EntityMainRole.Instance.gid)
        {
            return;
        }

        EntityBase targetEntity = EntityManager.Instance.GetEntity(protocol.gid);

        if (targetEntity != null)
        {
            UnityEngine.Vector3 skillPos = new UnityEngine.Vector3(protocol.posX, protocol.posY, protocol.posZ);
            UnityEngine.Vector3 skillDirc = new UnityEngine.Vector3(protocol.dircX, protocol.dircY, protocol.dircZ);
            EntityBase target = EntityManager.Instance.GetEntity(protocol.targetId);
            targetEntity.SkillCtrl.SyncBullet(protocol.skillId, protocol.skillLv, protocol.groupId, protocol.camp, target, skillPos, skillDirc, protocol.range, protocol.tick);
        }
    }

    /// <summary>
    /// 场景技能位移
    /// </summary>
    /// <param name="proto"></param>
    protected void On_S2C_Scene_Skill_move(ProtoBase proto)
    {
        Proto_S2C_Scene_Skill_move protocol = proto as Proto_S2C_Scene_Skill_move;

        if (protocol.gid == EntityMainRole.Instance.gid)
        {
            return;
        }

        EntityBase targetEntity = EntityManager.Instance.GetEntity(protocol.gid);

        if (targetEntity != null)
        {
            UnityEngine.Vector3 skillPos = new UnityEngine.Vector3(protocol.endX, protocol.endY, protocol.endZ);
            UnityEngine.Vector3 skillDirc = new UnityEngine.Vector3(protocol.dircX, protocol.dircY, protocol.dircZ);
            targetEntity.SkillCtrl.SyncBlink(protocol.skillId, protocol.skillLv, protocol.groupId, protocol.camp, skillDirc, skillPos, protocol.tick);
        }
    }

    /// <summary>
    /// 主将属性更新
    /// </summary>
    protected Sproto.SprotoTypeBase S2C_Object_Attr_Change_Sproto(Sproto.SprotoTypeBase _1)
    {
        SprotoType.sc_object_attr_change.request ObjAttrChange = _1 as SprotoType.sc_object_attr_change.request;
        int attrId = 0;
        float attrVal = 0.0f;
        int diffHp = 0;
        int itype = 0;
        for (int i = 0; i < ObjAttrChange.index.Count; i++)
        {
            EntityBase entity = EntityManager.Instance.GetEntity((int)ObjAttrChange.index[i]);
            attrId = 0;
            attrVal = 0.0f;
            diffHp = 0;
            itype = 0;

            if (entity != null)
            {
                for (int j = 0; j < ObjAttrChange.attrId.Count; j++)
                {
                    attrId = (int)ObjAttrChange.attrId[j];
                    attrVal = ObjAttrChange.attrVal[j];
                    entity.SetAttr(attrId, attrVal);
                }

                // A missing diffHP list means only the attributes change.
                if (ObjAttrChange.diffHP != null)
                {
                    for (int k = 0; k < ObjAttrChange.diffHP.Count; k++)
                    {
                        diffHp = (int)ObjAttrChange.diffHP[k];

                        if (diffHp != 0)
                        {
                            if (diffHp == -100 || diffHp == 100)
                            {
                                if (entity.gid == EntityMainRole.Instance.gid)
                                {
                                    UnityEngine.Debug.Log("SSSSSSSSSSSS");
                                }
                            }
                            entity.ChangeHpHud(diffHp, itype);
                        }
                    }
                }
            }
        }

        return null;
    }

    /// <summary>
    /// 主将属性更新
    /// </summary>
    /// <param name="proto"></param>
    protected void On_S2C_Scene_Judge_attr_change(ProtoBase proto)
    {
        Proto_S2C_Scene_Judge_attr_change protocol = proto as Proto_S2C_Scene_Judge_attr_change;
        int attrId = 0;
        float attrVal = 0.0f;
        int diffHp = 0;
        int itype = 0;
        for (int i = 0; i < protocol.gid.Count; i++)
        {
            EntityBase entity = EntityManager.Instance.GetEntity(protocol.gid[i]);
            attrId = 0;
            attrVal = 0.0f;
            diffHp = 0;
            itype = 0;

            if (entity != null)
            {
                for (int j = 0; j < protocol.attrId.Count; j++)
                {
                    attrId = protocol.attrId[j];
                    attrVal = protocol.attrVal[j];
                    entity.SetAttr(attrId, attrVal);
                }

                for (int k = 0; k < protocol.diffHP.Count; k++)
                {
                    diffHp = protocol.diffHP[k];
                    itype = protocol.itype[k];

                    if (diffHp != 0)
                    {
                        if (diffHp == -100 || diffHp == 100)
                        {
                            if (entity.gid == EntityMainRole.Instance.gid)
                            {
                                UnityEngine.Debug.Log("SSSSSSSSSSSS");
                            }
                        }
                        entity.ChangeHpHud(diffHp, itype);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Forwards the server's total assist count as a local event.
    /// </summary>
    protected Sproto.SprotoTypeBase S2C_Scene_Object_Update_Assist_Sproto(Sproto.SprotoTypeBase _1)
    {
        SprotoType.sc_update_assists.request ObjAttrChange = _1 as SprotoType.sc_update_assists.request;

        GameDispatcher.Dispatch<int>(CSharpGameEvent.C2C_ASSIST_COUNT_CHANGE, (int)ObjAttrChange.total_assists);

        return null;
    }
    /// <summary>
    /// Handles a death. The killer's name defaults to the killer index as text, becomes the player
    /// name for player killers, and becomes "BOSS" for any other known killer. For a player killing
    /// a player, both scores are updated, the kill is broadcast, and kills by the main role also
    /// add energy and count. The victim side then updates the main role's UI or announces another
    /// player's death. If the victim entity exists, it plays the death presentation.
    /// </summary>
    protected Sproto.SprotoTypeBase S2C_Object_Die_Sproto(Sproto.SprotoTypeBase _1)
    {
        SprotoType.sc_object_die.request ObjAttrChange = _1 as SprotoType.sc_object_die.request;

        EntityBase entityBase = EntityManager.Instance.GetEntity((int)ObjAttrChange.index);
        EntityBase Killer = EntityManager.Instance.GetEntity((int)ObjAttrChange.killer);
        string killName = ObjAttrChange.killer.ToString();
        if (Killer != null)
        {
            if (Killer is EntityPlayer)
            {
                EntityPlayer entityplayer = Killer as EntityPlayer;
                killName = entityplayer.Name;

                if (entityBase is EntityPlayer)
                {
                    (Killer as EntityPlayer).UpdateCurrentPoint(1, false);

                    string LeftName = string.Empty;
                    string RightName = string.Empty;

                    // The color tags depend on whether the killer is in the main role's camp, so
                    // friendly and enemy names keep the same tags on either side of the broadcast.
                    if (Killer.camp == EntityMainRole.Instance.camp)
                    {
                        LeftName = "<color=#00B5FFFF>" + (Killer as EntityPlayer).Name + "</color>";
                        RightName = "<color=#FF4444FF>" + (entityBase as EntityPlayer).Name + "</color>";
                    }
                    else
                    {
                        RightName = "<color=#00B5FFFF>" + (entityBase as EntityPlayer).Name + "</color>";
                        LeftName = "<color=#FF4444FF>" + (Killer as EntityPlayer).Name + "</color>";
                    }


                    Singleton<BattlePanelView>.Instance.ShowBroadcastKill(LeftName, RightName);
                    (entityBase as EntityPlayer).UpdateCurrentPoint(1, true);
                }


                if (entityplayer.gid == EntityMainRole.Instance.gid)
                {
                    entityplayer.PlayKillSound();

                    if (entityBase is EntityPlayer)
                    {
                        (Killer as EntityPlayer).AddCurrentEnergy(DataEntry.roleModel.GetWeaponNewVo(EntityMainRole.Instance.ProtoId).deadenergy);
                        GameDispatcher.Dispatch<int>(CSharpGameEvent.C2C_KILL_COUNT_CHANGE, 1);
                    }
                }
            }
            else
            {
                killName = "BOSS";
            }
        }

        // When the main role dies, its skill state is reset, finger control is given back, any
        // running skill is broken off, and the counter panel shows the server's relive time.
        if (ObjAttrChange.index == EntityMainRole.Instance.gid)
        {
            GameDispatcher.Dispatch<int>(CSharpGameEvent.C2C_DIE_COUNT_CHANGE, 1);

            Singleton<CameraManager.CameraMgr>.Instance.SetHpEffect(false);
            EntityMainRole.Instance.canUseSkill = true;
            EntityMainRole.Instance.SetFingerBackControl(false);
            EntityMainRole.Instance.BreakSkill();
            Singleton<BattlePanelView>.Instance.ShowCounterPanel((int)ObjAttrChange.reliveTime, killName);
        }
        else
        {
            // Only player victims other than the main role are announced, with their index and
            // relive time.
            if (entityBase is EntityPlayer)
            {
                int reliveTime = (int)ObjAttrChange.reliveTime;
                GameDispatcher.Dispatch<int, int>(CSharpGameEvent.C2C_DIE_BATTLE_PLAYER, (int)ObjAttrChange.index, reliveTime);
            }
        }

        // The entity is made visible, returned to scale 1 and taken out of animal mode, so it
        // plays its death animation in its normal form.
        if (entityBase != null)
        {
            entityBase.PlayDieSound();
            entityBase.HideMe(false);
            entityBase.visible = true;
            entityBase.AniDie();
            entityBase.UpdateBodyScale(1);
            entityBase.animalMode = false;
        }

        return null;
    }

    /// <summary>
    /// Float-field counterpart of the Sproto death handler. It has no scores, broadcast or
    /// counters; the name and sound are used only for player killers.
    /// </summary>
    protected virtual void On_S2C_Scene_Obj_die(ProtoBase param)
    {
        Proto_S2C_Scene_Obj_die protocol = param as Proto_S2C_Scene_Obj_die;
        EntityBase entityBase = EntityManager.Instance.GetEntity(protocol.gid);
        EntityBase Killer = EntityManager.Instance.GetEntity(protocol.killer);
        string killName = protocol.killer.ToString();

        if (Killer is EntityPlayer)
        {
            EntityPlayer entityplayer = Killer as EntityPlayer;
            killName = entityplayer.Name;
            if (entityplayer.gid == EntityMainRole.Instance.gid)
            {
                entityplayer.PlayKillSound();
            }
        }

        if (protocol.gid == EntityMainRole.Instance.gid)
        {
            EntityMainRole.Instance.canUseSkill = true;
            EntityMainRole.Instance.SetFingerBackControl(false);
            EntityMainRole.Instance.BreakSkill();
            Singleton<BattlePanelView>.Instance.ShowCounterPanel(protocol.reliveTime, killName);
        }
        if (entityBase != null)
        {
            entityBase.PlayDieSound();
            entityBase.HideMe(false);
            entityBase.AniDie();
            entityBase.UpdateBodyScale(1);
            entityBase.visible = true;
            entityBase.animalMode = false;
        }
    }

    /// <summary>
    /// 角色复活
    /// </summary>
    private Sproto.SprotoTypeBase S2C_Object_Relive_Sproto(Sproto.SprotoTypeBase _1)
    {
        SprotoType.sc_obj_relive.request ObjAttrChange = _1 as SprotoType.sc_obj_relive.request;
        EntityBase entity = EntityManager.Instance.GetEntity((int)ObjAttrChange.index);

        if (entity != null)
        {
            if (entity is EntityPlayer)
            {
                if (ObjAttrChange.index == EntityMainRole.Instance.gid)
                {
                    Singleton<BattlePanelView>.Instance.SetActive(true);

                    GlobalStateManager.PlayerState = GlobalState.PlayerState.NORMAL;
                    DataEntry.skillRoleModel.ResetDefaultSkill();
                    EntityMainRole.Instance.UpdateName(string.Empty);
                    EntityMainRole.Instance.UpdateName(DataEntry.roleModel.Name);
                    EntityMainRole.Instance.PlayerAimAt(UnityEngine.Vector3.zero);
                    Singleton<MoveController>.GetInstance().ResetRightJoyPos();
                    Singleton<BattlePanelView>.Instance.HideCounterPanel();
                    Singleton<CameraManager.CameraMgr>.Instance.SetHpEffect(false);
                }

                Position iBirthPos = ObjAttrChange.pos;
                float fX = (float)(iBirthPos.x / 1000.0f);
                float fY = (float)(iBirthPos.y / 1000.0f);
                float fZ = (float)(iBirthPos.z / 1000.0f);

                entity.SetPosition(fX, fY, fZ);
            }

            entity.ReLife();
        }
        return null;
    }

    /// <summary>
    /// 角色复活
    /// </summary>
    /// <param name="proto"></param>
    private void On_S2C_Scene_Player_relive(ProtoBase proto)
    {
        Proto_S2C_Scene_Player_relive protocol = proto as Proto_S2C_Scene_Player_relive;

        EntityPlayer entity = EntityManager.Instance.GetEntity(protocol.roleId) as EntityPlayer;

        if (entity != null)
        {
            if (protocol.roleId == EntityMainRole.Instance.gid)
            {
                Singleton<BattlePanelView>.Instance.SetActive(true);

                GlobalStateManager.PlayerState = GlobalState.PlayerState.NORMAL;
                DataEntry.skillRoleModel.ResetDefaultSkill();
                EntityMainRole.Instance.UpdateName(string.Empty);
                EntityMainRole.Instance.UpdateName(DataEntry.roleModel.Name);
                EntityMainRole.Instance.PlayerAimAt(UnityEngine.Vector3.zero);
                Singleton<MoveController>.GetInstance().ResetRightJoyPos();
                Singleton<BattlePanelView>.Instance.HideCounterPanel();
            }

            entity.SetPosition(protocol.posX, protocol.posY, protocol.posZ);
            entity.ReLife();
        }
    }

    /// <summary>
    /// 场景复活倒计时
    /// </summary>
    /// <param name="proto"></param>
    protected void On_Scene_Relive_countDown(ProtoBase proto)
    {
        Proto_S2C_Scene_Relive_countdown protocol = proto as Proto_S2C_Scene_Relive_countdown;
        if (protocol.roleId == EntityMainRole.Instance.gid)
        {
            m_StayDeTime = protocol.countdown;
        }
    }

    /// <summary>
    /// Triggers an interaction between an object and a role, but only when both entities are found.
    /// </summary>
    private void On_S2C_Scene_Obj_interactive(ProtoBase proto)
    {
        Proto_S2C_Scene_Obj_interactive protocol = proto as Proto_S2C_Scene_Obj_interactive;
        EntityBase entityBase = EntityManager.Instance.GetEntity(protocol.gid);
        EntityBase dropRole = EntityManager.Instance.GetEntity(protocol.roleId);

        if (entityBase != null && dropRole != null)
        {
            entityBase.OnInteractive(dropRole, false);
        }
    }

    /// <summary>
    /// Any isAuto value outside 0 to 2 becomes DISABLE. Values inside that range are cast straight
    /// to the auto fight enum.
    /// </summary>
    private void On_S2C_Scene_Player_autofight(ProtoBase proto)
    {
        Proto_S2C_Scene_Player_autofight protocol = proto as Proto_S2C_Scene_Player_autofight;

        EntityBase entityBase = EntityManager.Instance.GetEntity(protocol.roleId);
        if (entityBase != null)
        {
            if (protocol.isAuto < 0 || protocol.isAuto > 2)
            {
                entityBase.AutoFight = RoleConst.AUTO_FIGHT_STATE.DISABLE;
            }
            else
            {
                entityBase.AutoFight = (RoleConst.AUTO_FIGHT_STATE)protocol.isAuto;
            }
        }
    }

    /// <summary>
    /// Bound to the skill index event; the index is passed through to the main role unchanged.
    /// </summary>
    private void UseSkill(int iSkillIndex)
    {
        EntityMainRole.Instance.RoleUseSkill(iSkillIndex);
    }

    private void UseBuff(int buffId, float time = 0)
    {
        EntityMainRole.Instance.RoleUseBuff(buffId, time);
    }

    /// <summary>
    /// Ignored while the main role is unavailable. Otherwise it starts constant action 5 locally
    /// before asking the server to begin the swap for the role's gid.
    /// </summary>
    private void ChangeWeapon()
    {
        if (EntityMainRole.Instance.IsUnAvailable())
        {
            return;
        }
        EntityMainRole.Instance.ActionBegin_Const(5, true);
        Proto_C2S_Scene_Changeweapon_begin protoChangeWeapon = new Proto_C2S_Scene_Changeweapon_begin();
        protoChangeWeapon.gid = EntityMainRole.Instance.gid;
        Engine.NetManager.Instance.SendMessage(protoChangeWeapon);
    }

    /// <summary>
    /// Loads an effect model asynchronously by name. In the callback a failed load is logged and
    /// dropped. A loaded effect is renamed, attached under the main role's BuffPoint_4 and
    /// activated.
    /// </summary>
    private void AddEffectAtBuffPoint(string effectName)
    {
        string m_strURL = URLConst.GetEffect(effectName);

        IzModelCache.ON_MODEL_LOADED _on_model = delegate (GameObject kGO, object kArg)
        {
            if (kGO == null)
            {
                Logger.LogError("模型加载失败:" + m_strURL);
                return;
            }
            kGO.name = effectName;
            UtilsForLua.SetParents(EntityMainRole.Instance.BuffPoint_4.gameObject, kGO);
            kGO.SetActiveExt(true);
        };
        IzModelCache.ms_kSig.GetModel(m_strURL, _on_model, null, 100, false);
    }

    public void PlayMisssionCompleteMusic(bool v)
    {
    }
}

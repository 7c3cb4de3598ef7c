/*
 * Drives a client-side fight scene. It adds the local role, creates the trigger manager, then
 * spawns the configured initadd objects unless exact sync is on and the player is not the judge.
 * Every AddObj call raises an ObjAdd trigger event and marks the entity that matches the trigger
 * manager's end order or end group. When the judge runs under exact sync, AddObj also reports each
 * spawned object to the server.
 */
using Engine;
using UnityEngine;

public class SceneClientCtrl : SceneFight
{

    protected override void InitObjectInScene()
    {
        base.InitObjectInScene();

        // 添加主角
        // The role's object is the one the role model holds (its weapon as the room was entered with).
        AddRole(DataEntry.roleModel.RoleId, DataEntry.roleModel.Force, null, null, new SprotoType.PObject
        {
            index = DataEntry.roleModel.RoleId, team = DataEntry.roleModel.Force, protoId = LuaFramework.AppConst.WEAPONTYPE,
            nickname = DataEntry.roleModel.Name, sex = DataEntry.roleModel.Sex, icon = "", user_skin = new System.Collections.Generic.List<SprotoType.PRole_skin>(),
        });


        // Trigger
        m_triggerMgr = new Trigger.TriggerMgr(this);
        // Any AddObj call made before this assignment skips the end-object check, because
        // m_triggerMgr is still null there.
        m_triggerMgr.Init();

        // 根据协议objadd场景中的物件
        SceneObjModelVo objModel = DataEntry.sceneObjModel.GetSceneObjDic(m_sceneVo.protoid);

        // A non-judge client under exact sync spawns none of the configured objects here.
        if (!ExactSync || EntityMainRole.Instance.IsJudge)
        {
            // 非精确同步或裁判，执行所有initadd=1的物件
            foreach (var obj in objModel.objs)
            {
                if (obj.initadd == 1 && obj.otype != 54) // Role不执行这个
                {
                    // A gid of 0 is passed, so the base AddObj picks the entity's gid.
                    AddObj(obj.otype, obj.protoid, obj.pos.Value, obj.force, obj.order, obj.group, obj.intype, obj.face, 0, obj.buffids, obj.initadd);
                }
            }
        }
    }

    /// <summary>
    /// One context is reused for every ObjAdd event, and its "order" value is overwritten on each
    /// call.
    /// </summary>
    private Trigger.TriggerEventContext m_objaddEventContext = new Trigger.TriggerEventContext();
    public override EntityBase AddObj(int otype, int protoid, Vector3 pos, int forceId, int index, int groupId, int intype, float face = 0.0f, int gid = 0, string buffids = "", int initAdd = 0, bool initConfigAttr = true)
    {
        EntityBase objE = base.AddObj(otype, protoid, pos, forceId, index, groupId, intype, face, gid, buffids, initAdd, initConfigAttr);
        m_objaddEventContext.SetParam("order", index);
        // HandleEvent runs before m_isTheEndOne is set below.
        HandleEvent(Trigger.TriggerEvent.ObjAdd, m_objaddEventContext);

        if (m_triggerMgr != null)
        {
            // Trigger
            if (m_triggerMgr.theEndOrder == index || m_triggerMgr.theEndGroup == groupId)
            {
                objE.m_isTheEndOne = true;
            }
        }

        // 将裁判运行起来的物件发送给服务器，为同步做准备
        if (EntityMainRole.Instance.IsJudge && ExactSync)
        {
            // The message mirrors the AddObj arguments plus the gid the base call assigned.
            // Buffids and initAdd are not sent.
            var proto = new Proto_C2S_Scene_Judge_addobj();
            proto.gid = objE.gid;
            proto.otype = otype;
            proto.protoid = protoid;
            proto.posx = pos.x;
            proto.posy = pos.y;
            proto.posz = pos.z;
            proto.index = index;
            proto.forceId = forceId;
            proto.groupId = groupId;
            proto.intype = intype;
            proto.face = face;
            Engine.NetManager.Instance.SendMessage(proto);
        }

        return objE;
    }

    protected override void AddListener()
    {
        base.AddListener();
    }

    protected override void RemoveListener()
    {
        base.RemoveListener();
    }

    public override void GetPlayerGidByRoleId(int otype, int roleId, out int gid)
    {
        // Same identity mapping as the city scene: the gid equals the role id.
        gid = roleId;
    }

    protected void On_S2C_Scene_Skill_impact(ProtoBase proto)
    {
    }
}

/*
 * Runs the city scene on top of SceneBase. When scene objects load, it sets the EventSystem drag
 * threshold, raising it for one device name. Role ids serve directly as entity gids, so the
 * handlers find other players in EntityManager and apply server position or avatar updates to
 * them. An avatar update for the main role is also stored in the role model and announced to Lua.
 * Each tick drains the queued server error strings into red tips, and teardown stops the move
 * controller after the base cleanup.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using Engine;


public class SceneCity : SceneBase
{
    public override void destory()
    {
        base.destory();
        //设置玩家控制层
        Singleton<MoveController>.Instance.Run(false);
    }
    //自定义场景物件加载
    protected override void InitObjectInScene()
    {
        base.InitObjectInScene();

        InitGameObjectInCity();
        GameObject obj = GameObject.Find("EventSystem");
        if (obj != null)
        {
            EventSystem controller = obj.GetComponent<EventSystem>();
            // The pointer must travel this many pixels before the EventSystem treats a press as a
            // drag.
            controller.pixelDragThreshold = 5;
            // Lowercasing the device name makes the match ignore case, so the needle below is
            // written in lowercase.
            string ttt = DataEntry.loginModel.deviceName.ToLower();
            // IndexOf >= 0 is a substring test, so any device name containing this text gets the
            // larger threshold of 10.
            if (ttt.IndexOf("huaweinxt-al10") >= 0)
            {
                controller.pixelDragThreshold = 10;
            }
        }
    }
    public void InitGameObjectInCity()
    {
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
        // In the city a player's gid is its role id and otype is ignored, so role 1234 is looked
        // up as entity 1234.
        gid = roleId;
    }
    private void On_S2C_Scene_Sync_city(ProtoBase proto)
    {
        Proto_S2C_Scene_Sync_city protoinprogress = proto as Proto_S2C_Scene_Sync_city;

        //判断是否在同一地图
        if (protoinprogress.sceneProto != DataEntry.roleModel.SceneId)
        {
            return;
        }
        //忽略自身数据


        if (protoinprogress.roleId == DataEntry.roleModel.RoleId)
        {
            return;
        }

        int gid = 0;
        GetPlayerGidByRoleId(1, protoinprogress.roleId, out gid);
        // If no entity exists for this gid yet, the sync message is dropped without any log.
        EntityBase objEntity = EntityManager.Instance.GetEntity(gid);
        if (objEntity != null)
        {
            if (objEntity is EntityPlayer)
            {
                (objEntity as EntityPlayer).SyncCityPosition(protoinprogress.endX, protoinprogress.endY, protoinprogress.endZ);
            }
            else
            {
                Debug.LogError("【出现此Error，请上报程序组】==> gid对应Entity类型错误，来源：Proto_S2C_Scene_Sync_city");
            }
        }
    }

    /// <summary>
    /// Applies the new avatar to any player entity. Only when the role id is the local main role's
    /// does it also update roleModel.Avatar and dispatch C2L_UPDATE_AVATOR to Lua.
    /// </summary>
    private void On_Scene_Update_avatar(ProtoBase proto)
    {
        Proto_S2C_Scene_Update_avatar protoinprogress = proto as Proto_S2C_Scene_Update_avatar;

        int gid = 0;
        GetPlayerGidByRoleId(1, protoinprogress.roleId, out gid);
        EntityBase objEntity = EntityManager.Instance.GetEntity(gid);
        if (objEntity != null)
        {
            EntityPlayer player = EntityManager.Instance.GetEntity(gid) as EntityPlayer;
            if (objEntity is EntityPlayer)
            {
                (objEntity as EntityPlayer).ChangeAvatar(protoinprogress.avatar);
                var roleModel = DataEntry.roleModel;
                if (protoinprogress.roleId == EntityMainRole.Instance.RoleId)
                {
                    roleModel.Avatar = protoinprogress.avatar;
                    GameDispatcher.DispatchToLua(CSharpGameEvent.C2L_UPDATE_AVATOR, null, null, null);
                }

            }
            else
            {
                Debug.LogError("【出现此Error，请上报程序组】==> gid对应Entity类型错误，来源：Proto_S2C_Scene_Update_avatar");
            }
        }
    }


    public override void BuildSceneData(SceneVo sceneVo)
    {
        // The player state is reset to NORMAL before the base class builds the scene data.
        GlobalStateManager.PlayerState = GlobalState.PlayerState.NORMAL;


        base.BuildSceneData(sceneVo);
    }
    public override void BuildSceneRes(GameObject kSceneGO, SceneVo sceneVo)
    {
        base.BuildSceneRes(kSceneGO, sceneVo);
    }

    public override void OnTick(float dt)
    {
        base.OnTick(dt);

        // All queued errors are shown in a single tick, so a burst of three errors gives three
        // tips in the same frame, and an empty queue does nothing.
        while (DataEntry.roleModel.fromServerError.Count > 0)
        {
            string error = DataEntry.roleModel.fromServerError.Dequeue();
            QuickTips.ShowRedQuickTips(error);

        }
    }
}

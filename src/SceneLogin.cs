/*
 * Sets up the login scene's character display. BuildSceneRes keeps the scene object alive across
 * scene loads, finds the role slot group and its four slot children, and adds a rotation component
 * to the group. InitObjectInScene adds a LoginSceneCamera to the main camera and creates three
 * player entities under the slots. It reads the cached slots, so BuildSceneRes must run first.
 * destory removes that camera component and drops both entity lists.
 */
using System.Collections.Generic;
using Engine;
using UnityEngine;

public class SceneLogin : SceneBase
{
    private GameObject m_kRolePlaneGroup;
    private GameObject m_kRoleSlot0;
    private GameObject m_kRoleSlot1;
    private GameObject m_kRoleSlot2;
    private GameObject m_kRoleSlot3;
    private List<EntityBase> m_lRoleCreateGroup;
    private List<EntityBase> m_lRoleExistGroup;

    public SceneLogin()
    {

    }
    /// <summary>
    /// Removes the LoginSceneCamera that InitObjectInScene added; GetComponent gives null when it
    /// is absent, so the check avoids destroying nothing.
    /// </summary>
    public override void destory()
    {
        base.destory();
        LoginSceneCamera camera = GameTools.mainCamera.gameObject.GetComponent<LoginSceneCamera>();
        if (camera != null)
        {
            Object.Destroy(camera);
        }
        m_lRoleCreateGroup = null;
        m_lRoleExistGroup = null;
    }

    public virtual void BuildSceneData(SceneVo sceneVo)
    {
        base.BuildSceneData(sceneVo);
    }
    public override void BuildSceneRes(GameObject kSceneGO, SceneVo sceneVo)
    {
        // Formats the prefab id from m_sceneVo, not from the sceneVo argument, as three digits: 7
        // becomes "007".
        string prefabid = string.Format("{0:D3}", m_sceneVo.prefabid);

        m_kSceneGO = kSceneGO;
        // Unity would otherwise destroy the scene object on the next scene load.
        Object.DontDestroyOnLoad(m_kSceneGO);

        // Transform.Find returns null for a missing child, so reading .gameObject throws if the
        // prefab lacks Group_RoleSlot; the same holds for each roleslot lookup below.
        m_kRolePlaneGroup = m_kSceneGO.transform.Find("Group_RoleSlot").gameObject;

        // Detaches the group and then reattaches it under the same scene root transform.
        m_kRolePlaneGroup.transform.SetParentExt(null);
        m_kRolePlaneGroup.transform.SetParentExt(m_kSceneGO.GetComponent<Transform>());

        // Rotate fetches this component later, so it must be added before Rotate is called.
        m_kRolePlaneGroup.AddComponent<Scene000_CharaterRotate>();

        m_kRoleSlot0 = m_kRolePlaneGroup.transform.Find("roleslot0").gameObject;
        m_kRoleSlot1 = m_kRolePlaneGroup.transform.Find("roleslot1").gameObject;
        m_kRoleSlot2 = m_kRolePlaneGroup.transform.Find("roleslot2").gameObject;
        m_kRoleSlot3 = m_kRolePlaneGroup.transform.Find("roleslot3").gameObject;

        m_kRolePlaneGroup.SetActiveExt(true);

    }
    protected override void InitObjectInScene()
    {
        base.InitObjectInScene();
        //addComponent方式增加场景镜头
        GameTools.mainCamera.gameObject.AddComponent<LoginSceneCamera>();
        //创建场景角色
        m_lRoleCreateGroup = new List<EntityBase>();
        m_lRoleExistGroup = new List<EntityBase>();

        Proto_p_human_obj_view_info kHumanInfo = new Proto_p_human_obj_view_info();
        kHumanInfo.m_ProtoId = 1;
        // Proto id 1 goes into the exist group and is attached through the parent property. The
        // create-group entities below are attached with SetParentExt instead.
        EntityPlayer kEntityPlayer = EntityManager.Instance.CreateEntity(1) as EntityPlayer;
        kEntityPlayer.UpdateDataModel(kHumanInfo);
        kEntityPlayer.parent = m_kRoleSlot0.transform;
        m_lRoleExistGroup.Add(kEntityPlayer);

        kHumanInfo = new Proto_p_human_obj_view_info();
        kHumanInfo.m_ProtoId = 2;
        kEntityPlayer = EntityManager.Instance.CreateEntity(1) as EntityPlayer;
        kEntityPlayer.UpdateDataModel(kHumanInfo);
        kEntityPlayer.transform.SetParentExt(m_kRoleSlot0.transform);
        // Both constant actions start with true; each create-group entity gets the same pair.
        kEntityPlayer.ActionBegin_Const((int)PlayerAction.PA_ConstPlaneCoo, true);
        kEntityPlayer.ActionBegin_Const((int)PlayerAction.PA_ConstRotateCircle, true);
        m_lRoleCreateGroup.Add(kEntityPlayer);
        kEntityPlayer.transform.gameObject.SetActiveExt(false);

        kHumanInfo = new Proto_p_human_obj_view_info();
        kHumanInfo.m_ProtoId = 3;
        kEntityPlayer = EntityManager.Instance.CreateEntity(1) as EntityPlayer;
        kEntityPlayer.UpdateDataModel(kHumanInfo);
        kEntityPlayer.transform.SetParentExt(m_kRoleSlot1.transform);
        kEntityPlayer.ActionBegin_Const((int)PlayerAction.PA_ConstPlaneCoo, true);
        kEntityPlayer.ActionBegin_Const((int)PlayerAction.PA_ConstRotateCircle, true);
        m_lRoleCreateGroup.Add(kEntityPlayer);
        kEntityPlayer.transform.gameObject.SetActiveExt(false);

        // Both create-group entities end up active, although each was hidden right after creation;
        // the exist-group entity is not toggled here.
        m_lRoleCreateGroup[0].gameObject.SetActiveExt(true);
        m_lRoleCreateGroup[1].gameObject.SetActiveExt(true);

    }
    protected override void AddListener()
    {
        base.AddListener();
    }
    protected override void RemoveListener()
    {
        base.RemoveListener();
    }

    public void Rotate()
    {
        // Turns the slot group by 90 through the component added in BuildSceneRes.
        m_kRolePlaneGroup.GetComponent<Scene000_CharaterRotate>().Rotate(90);
    }
}

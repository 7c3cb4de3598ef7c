/*
 * Summoned skill entity: Init looks up the summon's prefab id and starts loading its model, and
 * OnResLoaded then wires up the loaded object, registers updates and AI state, and starts looping
 * stand, run and idle actions. It is never found out or attacked.
 */
using System;
using System.Collections.Generic;
using AI;
using UnityEngine;

/// <summary>
/// Summon Entity
/// </summary>
public class EntitySkillSummon : EntityBase
{
    public EntitySkillSummon(int gid)
    {
        m_gid = gid;
        m_entityType = 50;
        camp = -101;
    }

    public static EntitySkillSummon Creator(int gid)
    {
        return new EntitySkillSummon(gid);
    }

    public void Init(int summonID, int casterId)
    {
        var vo = DataEntry.skillSummonModel.GetSkillSummonVo(summonID);
        m_prefabId = vo.prefabId;

        LoadRes(null, URLConst.GetModel(m_prefabId.ToString()));
    }

    protected override void OnResLoaded()
    {
        m_isLoaded = true;
        // Parts are joined with '#', e.g. group 1, index 2, prefab 300, type 50, gid 7 gives
        // 1#2#300#50#7.
        m_kMyGameObject.name = Group + "#" + Index + "#" + prefabId + "#" + entityType + "#" + gid;
        m_kMyTransform = gameObject.transform;

        m_kMyCollider = gameObject.GetComponent<Collider>();
        m_kSMRs = gameObject.GetComponentsInChildren<SkinnedMeshRenderer>(true);

        // Re-applies a hidden state requested before the model existed; visible objects need no
        // change.
        if (_visible != true)
        {
            visible = _visible;
        }
        if (gameObject.layer != LayerName.iModelLayer)
        {
            gameObject.layer = LayerName.iModelLayer;
        }

        m_kPropsProxy = gameObject.GetComponent<PropsProxy>();
        // A missing proxy is logged but added, so the Body lookup below still has a component to
        // query.
        if (m_kPropsProxy == null)
        {
            m_kPropsProxy = gameObject.AddComponent<PropsProxy>();
            Logger.LogError("m_kPropsProxy = null OnResLoaded ,entityType = " + entityType);
        }
        m_kBody = m_kPropsProxy.GetGameObject("Body");

        CheckRigidbody();
        CheckAnimator();
        CheckRenndererShader();

        ReleaseDefaultModel();

        if (m_kMyCollider)
        {
            m_kMyCollider.isTrigger = false;
        }

        AddUpdate(false);

        m_AIStack = new Stack<AIBase>();
        m_IsInAIStatus = false;

        // AI memory is created outside the main scene, or in it when checkRender is false.
        if (!Singleton<SceneLoaderMgr>.Instance.IsMainScene() || !checkRender)
        {
            m_AIMemory = new AIMemory(this);
        }

        AddModAction();

        ActionBegin_Const(FrameActionType.Stand, true);
        ActionBegin_Const(FrameActionType.Run, true);
        ActionBegin_Const(FrameActionType.Idle, true);
    }

    public override bool CanFindOut()
    {
        return false;
    }

    public override bool CanBeAttacked()
    {
        return false;
    }
}

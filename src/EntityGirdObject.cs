/*
 * Neutral grid entity with normal and ruined looks, built on an existing GameObject through
 * InitModel. OnResLoaded wires colliders, props, AI and effects, then picks the Normal and Ruin
 * children. OnDieEnd switches to the ruin and plays the death effect; ReLife switches back. Hits
 * shake the normal model and play the hit particles.
 */
using System;
using AI;
using System.Collections.Generic;
using DG.Tweening;

using UnityEngine;

public class EntityGirdObject : EntityBase
{
    public int state = 0;

    protected GameObject normalGo = null;
    protected GameObject deadGo = null;
    protected Transform hitEffect = null;
    protected Transform deadEffect = null;

    public EntityGirdObject() : base()
    {
    }

    public virtual void InitModel(GameObject go)
    {
        m_kMyGameObject = go;
        camp = (int)EntityCamp.ENTITY_CAMP_NEUTRAL;
        OnResLoaded();
    }

    public override void BeHit(EntityBase attacker, int skillId = 0, int skillLv = 0)
    {
        if (normalGo && normalGo.activeSelf)
        {
            // Completing any running tween first keeps repeated hits from stacking shakes on the
            // scale.
            normalGo.transform.DOKill(true);
            normalGo.transform.DOShakeScale(0.3f, 0.01f, 10, 90f);
        }
        if (hitEffect)
        {
            hitEffect.gameObject.SetActive(true);
            var particleSystem = hitEffect.GetComponent<ParticleSystem>();
            particleSystem.Play();
        }
    }

    protected override void OnResLoaded()
    {
        camp = (int)EntityCamp.ENTITY_CAMP_NEUTRAL;
        m_isLoaded = true;
        // Joins five fields with '#': for example, Group 1, Index 2, prefabId 30, entityType 4 and
        // gid 5 give "1#2#30#4#5".
        m_kMyGameObject.name = Group + "#" + Index + "#" + prefabId + "#" + entityType + "#" + gid;
        m_kMyTransform = gameObject.transform;
        m_kMyCollider = gameObject.GetComponent<Collider>();
        if (!_visible)
        {
            visible = _visible;
        }

        // Pipelines keep whatever collider they have; other types get a BoxCollider if none
        // exists, and grass colliders become triggers.
        if (m_entityType != EntityConst.ENTITY_TYPE_PIPELINE)
        {
            if (m_kMyCollider == null)
            {
                m_kMyCollider = gameObject.AddComponent<BoxCollider>();
            }

            if (m_entityType == EntityConst.ENTITY_TYPE_GRASS)
            {
                m_kMyCollider.isTrigger = true;
            }
        }
        m_kPropsProxy = gameObject.GetComponent<PropsProxy>();
        if (m_kPropsProxy == null)
        {
            m_kPropsProxy = gameObject.AddComponent<PropsProxy>();
        }

        m_kBody = m_kPropsProxy.GetGameObject("Body");

        CheckRigidbody();
        CheckAnimator();
        CheckRenndererShader();
        ReleaseDefaultModel();

        EntityManager.Instance.SetEntityGameObject(gameObject, this);
        AddUpdate();
        m_AIStack = new Stack<AIBase>();
        m_IsInAIStatus = false;

        Singleton<BuffEffectMgr>.Instance.AddCachedEffect(this);

        //添加默认行为驱动模式
        AddModAction();

        ActionBegin_Const(7);
        ActionBegin_Const(2);
        ActionBegin_Const(3);

        // Both looks default to the root object and are replaced by the Normal and Ruin children
        // when those exist.
        normalGo = m_kMyGameObject;
        deadGo = m_kMyGameObject;
        Transform trans = transform.Find("Normal");
        if (trans)
        {
            normalGo = trans.gameObject;
        }
        trans = transform.Find("Ruin");
        if (trans)
        {
            deadGo = trans.gameObject;
        }
        // Either effect may be missing; BeHit and OnDieEnd check for null before using it.
        hitEffect = transform.Find("Effect/Hit");
        deadEffect = transform.Find("Effect/Dead");
        if (normalGo)
        {
            normalGo.SetActive(true);
        }
        if (deadGo)
        {
            deadGo.SetActive(false);
        }
    }

    public override void OnDieEnd(EntityBase killer = null, bool isDelay = true, uint delayTime = 200, bool isRelease = false)
    {
        // isRelease is always passed as false, whatever the caller gave.
        base.OnDieEnd(killer, isDelay, delayTime, false);
        // A dead object stops colliding until ReLife enables the collider again.
        m_kMyCollider.enabled = false;
        if (normalGo)
        {
            normalGo.SetActive(false);
        }
        if (deadGo)
        {
            deadGo.SetActive(true);
        }
        if (deadEffect)
        {
            deadEffect.gameObject.SetActive(true);
            var particleSystem = deadEffect.GetComponent<ParticleSystem>();
            particleSystem.Play();
        }
    }

    public override void ReLife()
    {
        base.ReLife();
        m_kMyCollider.enabled = true;
        if (normalGo)
        {
            normalGo.SetActive(true);
        }
        if (deadGo)
        {
            deadGo.SetActive(false);
        }
    }

    /// <summary>
    /// Empty override, so grid objects do no per-frame work here.
    /// </summary>
    public override void OnUpdate(float dt)
    {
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

using Engine;
using Engine.Utility;
using CameraManager;
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Holds per-layer pending and current event ids plus hash caches; the action entry points return
/// early through IsUnavailible when the GameObject has no Animator component.
/// </summary>
public class ModAction : MonoBehaviour
{
    private bool m_canChangeActionSpeed = true;

    /// <summary>
    /// Used both as an effect id and, as a string, as the child name that OnBorn_Effect_End_Air
    /// looks for under BuffPoint_4.
    /// </summary>
    private const int CONST_BORN_EFFECT_ID_AIR = 9990;
    /// <summary>
    /// Effect id loaded by OnBorn_Effect_Begin_Land, whose spawned object is renamed to this value
    /// as a string.
    /// </summary>
    private const int CONST_BORN_EFFECT_ID_LAND = 9991;
    /// <summary>
    /// Prefix of Animator state tags: a state for full id 106000 is expected to carry the tag
    /// "tt_106000", compared by hash in IsCurStateInUnity and IsCallBackEventValid.
    /// </summary>
    private const string CONST_TAG_FMT = "tt_";

    // Short action ids: 2 and 3 are the upper and lower layers' defaults, 6 the upper body's
    // reload; the rest are whole-body actions.
    public const int ACT_STANDBY = 2;
    public const int ACT_MOVE_BY_DIR = 3;
    public const int ACT_MAGZINE_CHANGE = 6;
    public const int ACT_DIE = 21;
    public const int ACT_DIE_FLASH = 22;
    public const int ACT_SHOCK_BACK = 23;
    public const int ACT_HIT_BY_BACK = 24;
    public const int ACT_HIT_BY_DOWN = 25;
    public const int ACT_RIDYIL = 26;
    public const int ACT_DIZZY = 30;
    public const int ACT_FLOATING = 31;
    public const int ACT_END_ROLE_BY_BACK = 60;
    public const int ACT_END_ROLE_BY_FLY = 61;
    public const int ACT_END_ROLE_BY_DOWN = 62;

    /// <summary>
    /// Queried for movement, shooting, buff points and born callbacks; several handlers dereference
    /// it directly, so SetOwner must be called before those events fire.
    /// </summary>
    private EntityBase m_owner;
    /// <summary>
    /// Filled lazily by GetAnimator; IsUnavailible queries the component itself on each call
    /// instead.
    /// </summary>
    private Animator m_animator;

    /// <summary>
    /// Pending request per layer, mirroring what was last written to the Animator parameter, with
    /// -1 meaning none. Requesting a whole-body event clears the two partial ones, and requesting a
    /// partial one clears the whole-body one.
    /// </summary>
    private int m_todoEventId_up;
    private int m_todoEventId_down;
    private int m_todoEventId_all;

    private int m_curEventId_up;
    private int m_curEventId_down;
    private int m_curEventId_all;

    /// <summary>
    /// Seconds left before GameUpdate restores speed 1; a value of 0 leaves the current speed in
    /// place indefinitely.
    /// </summary>
    private float m_aniSpeedRecoverTime;
    /// <summary>
    /// Maps a short const id to the full id it resolved to in ActionBegin_Const, so ActionEnd_Const
    /// ends that same state even if resolution would now give a different id.
    /// </summary>
    private Dictionary<int, int> m_constevent_id_dic;

    /// <summary>
    /// Caches of Animator.StringToHash results, keyed by full event id and by parameter name.
    /// </summary>
    private Dictionary<int, int> m_eventId2tagHashCode_dic;
    private Dictionary<string, int> m_layerName2HashCode_dic;

    /// <summary>
    /// Builds the containers at construction so they exist before Awake or SetOwner runs.
    /// </summary>
    public ModAction()
    {
        Init();
    }

    /// <summary>
    /// Resets all pending and current ids to -1 and replaces all three dictionaries, dropping
    /// recorded const mappings and cached hashes.
    /// </summary>
    public void Init()
    {
        m_todoEventId_up = -1;
        m_todoEventId_down = -1;
        m_todoEventId_all = -1;

        m_curEventId_up = -1;
        m_curEventId_down = -1;
        m_curEventId_all = -1;

        m_constevent_id_dic = new Dictionary<int, int>();

        m_eventId2tagHashCode_dic = new Dictionary<int, int>();
        m_layerName2HashCode_dic = new Dictionary<string, int>();
    }

    /// <summary>
    /// 设置逻辑组件的owner
    /// </summary>
    /// <param name="owner">Owner.</param>
    public void SetOwner(EntityBase owner)
    {
        m_owner = owner;
    }

    /// <summary>
    /// Requests a full event id. Nothing happens for -1, for an id with no config entry for this
    /// controller, or, when restart is false, for an id already current on its layer; with restart
    /// true the same id is written again.
    /// </summary>
    public void ActionBegin(int eventId, bool restart = true)
    {
        if (IsUnavailible()) { return; }

        if (eventId == -1) { return; }
        if (restart == false && IsCurState(EventID2Layer(eventId), eventId) == true) { return; }
        if (IsEventIdExistInController(eventId) == false) { return; }

        TodoEvent(eventId);
    }

    /// <summary>
    /// 动作继续
    /// </summary>
    /// <param name="eventId"></param>
    public void ActionBegin(int fromEventId, int toEventId, bool restart = true)
    {
        if (IsUnavailible()) { return; }

        int layer = EventID2Layer(fromEventId);
        if (IsCurState(layer, fromEventId) == false) { return; }

        ActionBegin(toEventId, restart);
    }

    /// <summary>
    /// 动作结束
    /// </summary>
    /// <param name="eventId"></param>
    public void ActionEnd(int eventId)
    {
        if (IsUnavailible()) { Debug.LogError("动作组件为空"); return; }

        int layer = EventID2Layer(eventId);
        if (IsCurState(layer, eventId) == false)
        {
            //不处理，因为该事件不是当前正被处理的事件
            return;
        }

        if (m_owner != null && m_owner.IsMoving() == true)
        {
            ActionBegin_Const(8, false);
        }
        else
        {
            LayerBackToDefault(layer);
        }
    }

    //运动的动作被暂停
    public void ActionContinue(int eventId)
    {
        if (IsUnavailible()) { return; }

        m_canChangeActionSpeed = false;

        int layer = EventID2Layer(eventId);
        if (IsCurState(layer, eventId) == true)
        {
            SetActionSpeed(1.0f, 0f);
        }
    }

    /// <summary>
    /// Actions the begin_ const.上下身的常量动作，如换武器，闲置，抖动受击
    /// </summary>
    /// <param name="eventId">Event identifier.</param>
    /// <param name="restart">If set to <c>true</c> restart.</param>
    public void ActionBegin_Const(int eventId, bool restart = true)
    {
        if (IsUnavailible()) { return; }

        int fullEventId = GetFullEventId(eventId);
        m_constevent_id_dic[eventId] = fullEventId;

        ActionBegin(fullEventId, restart);
    }

    /// <summary>
    /// 常量动作结束
    /// </summary>
    /// <param name="eventId"></param>
    public void ActionEnd_Const(int eventId)
    {
        if (IsUnavailible()) { return; }

        int fullEventId = 0;
        m_constevent_id_dic.TryGetValue(eventId, out fullEventId);
        this.ActionEnd(fullEventId);
    }

    #region 通过状态获得完全的eventId的接口
    /// <summary>
    /// Short ids 2, 4, 5, 6, 8 and 20 resolve on layer 1, ids 1, 3 and 27 on layer 2, and the
    /// listed whole-body ids on layer 3. Ids 7 and 9 come back as 307000 and 309000 without a
    /// config check. Any unlisted id, including one that is already full, is returned unchanged,
    /// and -1 is returned without an Animator.
    /// </summary>
    public int GetFullEventId(int eventId)
    {
        if (IsUnavailible()) { return -1; }

        switch (eventId)
        {
            case 2: return GetFullEventId(1, eventId, GetSituation(), GetWeaponType());
            case 4: return GetFullEventId(1, eventId, GetSituation(), GetWeaponType());
            case 5: return GetFullEventId(1, eventId, GetSituation(), GetWeaponType());
            case 6: return GetFullEventId(1, eventId, GetSituation(), GetWeaponType());
            case 20: return GetFullEventId(1, eventId, GetSituation(), GetWeaponType());
            case 1: return GetFullEventId(2, eventId, GetSituation(), GetWeaponType());
            case 8: return GetFullEventId(1, eventId, GetSituation(), GetWeaponType());
            case 27: return GetFullEventId(2, eventId, GetSituation(), GetWeaponType());
            case 3: return GetFullEventId(2, eventId, GetSituation(), GetWeaponType());
            case 7:
                {
                    return 3 * 100000 + 7 * 1000;
                }
            case 9:
                {
                    return 3 * 100000 + 9 * 1000;
                }
            case 21: return GetFullEventId(3, eventId, GetSituation(), GetWeaponType());
            case 22: return GetFullEventId(3, eventId, GetSituation(), GetWeaponType());
            case 23: return GetFullEventId(3, eventId, GetSituation(), GetWeaponType());
            case 24: return GetFullEventId(3, eventId, GetSituation(), GetWeaponType());
            case 25: return GetFullEventId(3, eventId, GetSituation(), GetWeaponType());
            case 26: return GetFullEventId(3, eventId, GetSituation(), GetWeaponType());
            case 30: return GetFullEventId(3, eventId, GetSituation(), GetWeaponType());
            case 31: return GetFullEventId(3, eventId, GetSituation(), GetWeaponType());
            case 60: return GetFullEventId(3, eventId, GetSituation(), GetWeaponType());
            case 61: return GetFullEventId(3, eventId, GetSituation(), GetWeaponType());
            case 62: return GetFullEventId(3, eventId, GetSituation(), GetWeaponType());
            case 72: return GetFullEventId(3, eventId, GetSituation(), GetWeaponType());
            case 73: return GetFullEventId(3, eventId, GetSituation(), GetWeaponType());
            case 74: return GetFullEventId(3, eventId, GetSituation(), GetWeaponType());
            case 66: return GetFullEventId(3, eventId, GetSituation(), GetWeaponType());
            case 67: return GetFullEventId(3, eventId, GetSituation(), GetWeaponType());
            case 68: return GetFullEventId(3, eventId, GetSituation(), GetWeaponType());
            case 78: return GetFullEventId(3, eventId, GetSituation(), GetWeaponType());
            case 79: return GetFullEventId(3, eventId, GetSituation(), GetWeaponType());
            case 80: return GetFullEventId(3, eventId, GetSituation(), GetWeaponType());
            case 63: return GetFullEventId(3, eventId, GetSituation(), GetWeaponType());
            case 64: return GetFullEventId(3, eventId, GetSituation(), GetWeaponType());
            case 65: return GetFullEventId(3, eventId, GetSituation(), GetWeaponType());
            case 75: return GetFullEventId(3, eventId, GetSituation(), GetWeaponType());
            case 76: return GetFullEventId(3, eventId, GetSituation(), GetWeaponType());
            case 77: return GetFullEventId(3, eventId, GetSituation(), GetWeaponType());
            case 69: return GetFullEventId(3, eventId, GetSituation(), GetWeaponType());
            case 70: return GetFullEventId(3, eventId, GetSituation(), GetWeaponType());
            case 71: return GetFullEventId(3, eventId, GetSituation(), GetWeaponType());
            case 81: return GetFullEventId(3, eventId, GetSituation(), GetWeaponType());
            case 82: return GetFullEventId(3, eventId, GetSituation(), GetWeaponType());
            case 83: return GetFullEventId(3, eventId, GetSituation(), GetWeaponType());
            case 35: return GetFullEventId(3, eventId, GetSituation(), GetWeaponType());
            case 36: return GetFullEventId(3, eventId, GetSituation(), GetWeaponType());
            default:
                break;
        }

        return eventId;
    }

    /// <summary>
    /// 获得eventId的全编码
    /// </summary>
    /// <param name="layer">具体的layer</param>
    /// <param name="eventId">事件ID</param>
    /// <param name="situation">具体的情况</param>
    /// <param name="weapontype">武器类型</param>
    /// <returns></returns>
    private int GetFullEventId(int layer, int eventId, int situation, int weapontype)
    {
        // Example with situation 2 and weapon 1: layer 1 and action 6 give 100000 + 6000 + 20 + 1
        // = 106021.
        int result = layer * 100000 + eventId * 1000 + situation * 10 + weapontype;
        if (IsEventIdExistInController(result) == true) { return result; }

        result = layer * 100000 + eventId * 1000 + weapontype;
        if (IsEventIdExistInController(result) == true) { return result; }

        result = layer * 100000 + eventId * 1000 + situation * 10;
        if (IsEventIdExistInController(result) == true) { return result; }

        result = layer * 100000 + eventId * 1000;
        if (IsEventIdExistInController(result) == true) { return result; }

        return -1;
    }
    #endregion

    /// <summary>
    /// 设置面朝方向
    /// </summary>
    /// <param name="dirx">Dirx.</param>
    /// <param name="diry">Diry.</param>
    public void SetFootDir(float dirx, float diry)
    {
        if (IsUnavailible()) { return; }

        GetAnimator().SetFloat("FOOT_DIR_X", dirx * (m_owner.IsShooting() == true ? 0.9f : 1.0f));
        GetAnimator().SetFloat("FOOT_DIR_Y", diry * (m_owner.IsShooting() == true ? 0.9f : 1.0f));
    }

    public void Hit()
    {
        if (IsUnavailible()) { return; }

        GetAnimator().SetTrigger("EVENT_HIT");
    }

    /// <summary>
    /// 设置动作播放速度
    /// </summary>
    /// <param name="speed">Speed.</param>
    /// <param name="t">T.</param>
    public void SetActionSpeed(string paramStr)
    {
        if (GetAnimator() == null)
        {
            return;
        }

        object[] array = BTTool.Instance.StrToList(paramStr);
        float speed = float.Parse(array[0].ToString());
        float t = float.Parse(array[1].ToString());

        SetActionSpeed(speed, t);
    }

    /// <summary>
    /// 设置动作播放速度
    /// </summary>
    /// <param name="speed">Speed.</param>
    /// <param name="t">T.</param>
    public void SetActionSpeed(float speed, float t)
    {
        if (IsUnavailible()) { return; }

        GetAnimator().speed = speed;
        m_aniSpeedRecoverTime = t;
    }

    /// <summary>
    /// 逻辑帧
    /// </summary>
    public void GameUpdate(float dt)
    {
        if (m_aniSpeedRecoverTime > 0)
        {
            m_aniSpeedRecoverTime -= dt;
        }
        if (m_aniSpeedRecoverTime < 0)
        {
            SetActionSpeed(1.0f, 0f);
        }
    }

    /// <summary>
    /// 重载方法，在激活脚本时启用
    /// </summary>
    private void Awake()
    {
        //当外部没有调用init的时候，认为是一个新实例，执行初始化工作
        if (m_owner == null)
        {
            m_todoEventId_up = -1;
            m_todoEventId_down = -1;
            m_todoEventId_all = -1;

            m_curEventId_up = -1;
            m_curEventId_down = -1;
            m_curEventId_all = -1;

            m_constevent_id_dic = new Dictionary<int, int>();
        }
    }

    private void Update()
    {
        if (IsUnavailible()) { return; }
    }

    /// <summary>
    /// 以下是动画状态机回调接口
    /// </summary>
    /// <param name="evt"></param>
    private void OnAction(AnimationEvent evt)
    {
        if (IsUnavailible()) { return; }
        if (!IsCallBackEventValid(evt)) { return; }

        int eventId = evt.intParameter;

        object[] array = BTTool.Instance.StrToList(evt.stringParameter);
        int targetEventId = (int)array[0];

        int layer = EventID2Layer(targetEventId);
        bool busy = IsLayerBusy(layer);

        if (busy == false)
        {
            ActionBegin(eventId, targetEventId);
        }
    }

    /// <summary>
    /// Applies a speed string from a clip through SetActionSpeed, except after ActionContinue and
    /// before a different event starts.
    /// </summary>
    private void OnActionSpeed(AnimationEvent evt)
    {
        if (IsUnavailible()) { return; }
        if (!IsCallBackEventValid(evt)) { return; }
        if (!m_canChangeActionSpeed) { return; }

        SetActionSpeed(evt.stringParameter);
    }

    /// <summary>
    /// Passes the string parameter to the current scene's OnTimeScale when a scene is loaded.
    /// </summary>
    private void OnTimeScale(AnimationEvent evt)
    {
        if (IsUnavailible()) { return; }
        if (!IsCallBackEventValid(evt)) { return; }

        if (SceneController.Instance.CurrentScene != null)
        {
            SceneController.Instance.CurrentScene.OnTimeScale(evt.stringParameter);
        }
    }

    /// <summary>
    /// Returns the event's own layer to its default when that event is still current and nothing is
    /// pending on the layer.
    /// </summary>
    private void OnEnd(AnimationEvent evt)
    {
        if (IsUnavailible()) { return; }
        if (!IsCallBackEventValid(evt)) { return; }

        int eventId = evt.intParameter;
        int layer = EventID2Layer(eventId);

        bool busy = IsLayerBusy(layer);

        if (busy == false && IsCurState(layer, eventId) == true)
        {
            LayerBackToDefault(layer);
        }
    }

    //动画全部结束，用来处理将layer3置-1
    private void OnAllEnd(AnimationEvent evt)
    {
        if (IsUnavailible()) { return; }
        if (!IsCallBackEventValid(evt)) { return; }

        int eventId = evt.intParameter;
        int layer = EventID2Layer(eventId);

        if (IsLayerBusy(3) == false && IsCurState(layer, eventId) == true)
        {
            LayerBackToDefault(3);
        }
    }

    private void OnChangeWeapon_Hide(AnimationEvent evt)
    {
    }

    /// <summary>
    /// After the validity checks, logs an error with the GameObject name when no owner is set.
    /// </summary>
    private void OnDead(AnimationEvent evt)
    {
        if (IsUnavailible()) { return; }
        if (!IsCallBackEventValid(evt)) { return; }

        if (m_owner != null)
        {
        }
        else
        {
            Logger.LogError("entity die" + gameObject.name);
        }
    }

    //eventid,挂载点,x,y,z偏移,走氛围时间,是否循环(1或者0)
    private void OnPlayEffect(AnimationEvent evt)
    {
        string[] arr = evt.stringParameter.Split(',');

        if (arr.Length >= 7)
        {
            int effectId = int.Parse(arr[0]);
            string point = arr[1];
            Vector3 offset = new Vector3(float.Parse(arr[2]), float.Parse(arr[3]), float.Parse(arr[4]));
            float time = float.Parse(arr[5]);
            EFFECT_PLAY_MODE loopFlag = int.Parse(arr[6]) == 1 ? EFFECT_PLAY_MODE.EPM_LOOP : EFFECT_PLAY_MODE.EPM_NORMAL;

            // The buff point is looked up now, but its position is read inside the load callback,
            // so the effect appears where the point is when loading finishes.
            Transform parent = m_owner.propsProxy.Get<Transform>("BuffPoint_" + point);

            //具体加载特效流程
            IzCommonEffect.ON_LOAD_RES_FINISH callback_load = delegate (IzCommonEffect kEffect, bool bSucceed, System.Object kArg)
            {
                if (bSucceed)
                {
                    kEffect.m_kGO.transform.position = parent.position + offset;

                    kEffect.SetNotCacheEffectEndTime(time);
                    kEffect.Play(null, loopFlag);
                }
            };

            IzCommonEffect effect = IzCommonEffectManager.ms_kSig.CreateEffect((uint)effectId);
            effect.LoadResByType(callback_load, null, false);
        }
        else
        {
            Logger.LogError("OnPlayEffect的参数数量不对");
        }
    }

    ///播放MMD落地出场表现开始
    private void OnBorn_Begin(AnimationEvent evt)
    {
        // Enables the main camera and sets its field of view to 30.
        CameraManager.CameraMgr.Instance.MainCamera.enabled = true;
        CameraManager.CameraMgr.Instance.MainCamera.fieldOfView = 30;
    }

    ///落地出场摄像机恢复跟随时机
    private void OnBorn_CameraReset(AnimationEvent evt)
    {
        // Switches the camera back to following the entity and starts a reset; the remaining
        // cleanup runs in the callback once the reset reports back.
        CameraManager.CameraMgr.Instance.CameraCtrl.followingType = FOLLOWING_TYPE.ENTITY;
        FbCamera.STATE_TWEENING_CALLBACK _callback = delegate ( System.Object kArg)
        {
            // Removes the child of BuffPoint_1 whose name matches the owner's ToString, then shows
            // the HUD and loads the battle panel. Finally it destroys GuideMask under
            // UGUIRootCanvas, which expects both objects to exist.
            if (m_owner != null && m_owner.BuffPoint_1.Find(m_owner.ToString()) != null)
            {
                (m_owner.BuffPoint_1.Find(m_owner.ToString ())).gameObject.Destroy();
            }

            UGUIHUDManager.GetInstance().SetActive(true);
            Singleton<BattlePanelView>.Instance.loadBattlePanelUI();
            GameObject go = GameObject.Find("UGUIRootCanvas") as GameObject;
            GameObject.Destroy((go.transform.Find("GuideMask")).gameObject);
        };

        CameraManager.CameraMgr.Instance.CameraCtrl.Reset(_callback, 2);
    }

    /// 摄像机震动1
    private void OnBorn_Shake(AnimationEvent evt)
    {
        // Adds a damped oscillation to the camera towards a random vertical offset between -1 and
        // 1; the completion callback does nothing.
        FbCamera.STATE_TWEENING_CALLBACK callback = delegate (System.Object param) 
        {
        };
        Vector3 _vTarget = new Vector3(0.0f, UnityEngine.Random.Range(-1.0f, 1.0f), 0.0f);

        CameraManager.CameraMgr.Instance.CameraCtrl.AddAttenuationSimpleHarmonicMotion(_vTarget
            , 0.5f, 1f, 0.15f, 0
            , callback);
    }

    private void OnBorn_Blur_Begin(AnimationEvent evt)
    {
        // Blur stays on until OnBorn_Blur_End turns it off.
        CameraManager.CameraMgr.Instance.MotionBlurOn = true;
    }

    private void OnBorn_Blur_End(AnimationEvent evt)
    {
        CameraManager.CameraMgr.Instance.MotionBlurOn = false;
    }

    private void OnBorn_Effect_Begin_Land(AnimationEvent evt)
    {
        // Once loaded, the effect object is named after its id and parented to the main role's
        // BuffPoint_1, not to m_owner.
        IzCommonEffect.ON_LOAD_RES_FINISH callback_load = delegate (IzCommonEffect kEffect, bool bSucceed, System.Object kArg)
        {
            if (bSucceed)
            {
                kEffect.m_kGO.name = CONST_BORN_EFFECT_ID_LAND.ToString();
                UtilsForLua.SetParents(EntityMainRole.Instance.BuffPoint_1.gameObject, kEffect.m_kGO);

                kEffect.Play(null, EFFECT_PLAY_MODE.EPM_NORMAL);
            }
        };

        IzCommonEffect effect = IzCommonEffectManager.ms_kSig.CreateEffect((uint)CONST_BORN_EFFECT_ID_LAND);
        effect.LoadResByType(callback_load, null, false);
    }

    ///销毁MMD的空中出场特效
    private void OnBorn_Effect_End_Air(AnimationEvent evt)
    {
        // Finds the air effect by the name derived from its id and destroys it if present; without
        // an owner nothing happens.
        if (m_owner != null)
        {
            Transform trans = m_owner.BuffPoint_4.Find(CONST_BORN_EFFECT_ID_AIR.ToString());
            if (trans != null)
            {
                GameObjectExt.Destroy(trans.gameObject);
            }
        }
    }
     
    public void OnShow_End(AnimationEvent evt)
    {
        // Notifies Lua that the show action has finished; no availability or event checks run
        // first.
        GameDispatcher.DispatchToLua(CSharpGameEvent.C2L_SHOW_ACTION_END);
    }

    //Monster播放开始和结束的接口
    public void OnMonsterBorn_Begin(AnimationEvent evt)
    {
        // Forwards intParameter to the owner without validity checks, as OnMonsterBorn_End does;
        // m_owner must be set.
        m_owner.BornActionBegin(evt.intParameter);
    }

    public void OnMonsterBorn_End(AnimationEvent evt)
    {
        m_owner.BornActionEnd(evt.intParameter);
    }

    /// <summary>
    /// 以下是具体的控制动画状态机的接口
    /// </summary>
    /// <param name="eventId"></param>
    private void TodoEvent(int eventId)
    {
        if (IsUnavailible()) { return; }

        int layer = EventID2Layer(eventId);

        if (eventId != -1 && IsCurState(layer, eventId) == false)
        {
            SetActionSpeed(1.0f, 0f);
            m_canChangeActionSpeed = true;
        }
        switch (layer)
        {
            case 1:
                {
                    m_todoEventId_up = eventId;
                    m_todoEventId_all = -1;

                    if (eventId != -1) { m_curEventId_up = eventId; }

                    WriteEventToUnity(1, m_todoEventId_up);
                }
                break;
            case 2:
                {
                    m_todoEventId_down = eventId;
                    m_todoEventId_all = -1;

                    if (eventId != -1) { m_curEventId_down = eventId; }

                    WriteEventToUnity(2, m_todoEventId_down);
                }
                break;
            case 3:
                {
                    m_todoEventId_all = eventId;
                    m_todoEventId_up = -1;
                    m_todoEventId_down = -1;

                    if (eventId != -1) { m_curEventId_all = eventId; }

                    WriteEventToUnity(3, m_todoEventId_all);
                }
                break;
            default:
                Debug.Log("unckown layer1 " + layer);
                break;
        }
    }

    /// <summary>
    /// Rewrites all three pending ids to the Animator, including any -1 values.
    /// </summary>
    private void SetEvent()
    {
        WriteEventToUnity(1, m_todoEventId_up);
        WriteEventToUnity(2, m_todoEventId_down);
        WriteEventToUnity(3, m_todoEventId_all);
    }

    /// <summary>
    /// Layers 1, 2 and 3 map to the EVENT_ID_UP, EVENT_ID_DOWN and EVENT_ID_ALL integer parameters;
    /// any other layer is only logged.
    /// </summary>
    private void WriteEventToUnity(int layer, int eventId)
    {
        switch (layer)
        {
            case 1:
                SetAnimatorInt(EventName2HashCode("EVENT_ID_UP"), eventId);
                break;
            case 2:
                SetAnimatorInt(EventName2HashCode("EVENT_ID_DOWN"), eventId);
                break;
            case 3:
                SetAnimatorInt(EventName2HashCode("EVENT_ID_ALL"), eventId);
                break;
            default:
                Debug.Log("unknown layer2 " + layer);
                break;
        }
    }

    /// <summary>
    /// While a player is in a vehicle, the value is also written to the vehicle's Animator so both
    /// state machines get the same request; that vehicle must have an Animator component.
    /// </summary>
    private void SetAnimatorInt(int id, int eventId)
    {
        GetAnimator().SetInteger(id, eventId);
        if (m_owner is EntityPlayer)
        {
            EntityPlayer player = m_owner as EntityPlayer;
            if (player.IsInVehicles && player.vehicles)
            {
                Animator ani = player.vehicles.GetComponent<Animator>();
                ani.SetInteger(id, eventId);
            }
        }
    }

    /// <summary>
    /// Reconciles each layer with its current event. If the Animator is not yet in the state tagged
    /// for that event, the request is written again; once it is, the parameter is set to -1 so the
    /// request is not taken a second time. Layers with no current event are skipped.
    /// </summary>
    private void EnsureEvent()
    {
        if (m_curEventId_up != -1)
        {
            if (IsCurStateInUnity(1, m_curEventId_up) == false)
            {
                WriteEventToUnity(1, m_curEventId_up);
            }
            else
            {
                WriteEventToUnity(1, -1);
            }
        }

        if (m_curEventId_down != -1)
        {
            // A lower-layer default (action 3) is resolved again first, so a different resolved id
            // replaces the stored one.
            if (FullEventId2ActionID(m_curEventId_down) == 3)
            {
                m_curEventId_down = GetFullEventId(3);
            }

            if (IsCurStateInUnity(2, m_curEventId_down) == false)
            {
                WriteEventToUnity(2, m_curEventId_down);
            }
            else
            {
                WriteEventToUnity(2, -1);
            }
        }

        if (m_curEventId_all != -1)
        {
            if (IsCurStateInUnity(3, m_curEventId_all) == false)
            {
                WriteEventToUnity(3, m_curEventId_all);
            }
            else
            {
                WriteEventToUnity(3, -1);
            }
        }
    }

    /// <summary>
    /// Extracts the action digits: 203000 % 100000 = 3000, and 3000 / 1000 = 3. Situation and
    /// weapon digits are lost to integer division, so 106021 gives 6.
    /// </summary>
    private int FullEventId2ActionID(int fullEventId)
    {
        return (fullEventId % 100000) / 1000;
    }

    private Animator GetAnimator()
    {
        if (m_animator == null)
        {
            m_animator = gameObject.GetComponent<Animator>();
        }

        return m_animator;
    }

    /// <summary>
    /// Compares eventId with the recorded current id. On layer 3 the id one above the current also
    /// counts, so an event tagged current+1 passes. Unknown layers are logged and count as not
    /// current.
    /// </summary>
    private bool IsCurState(int layer, int eventId)
    {
        switch (layer)
        {
            case 1:
                {
                    if (eventId == m_curEventId_up) { return true; }
                    return false;
                }
            case 2:
                {
                    if (eventId == m_curEventId_down) { return true; }
                    return false;
                }
            case 3:
                {
                    if (eventId == m_curEventId_all) { return true; }
                    if (eventId == m_curEventId_all + 1) { return true; }
                    return false;
                }
            default:
                Debug.Log("unknown layer6 " + layer);
                return false;
        }
    }

    /// <summary>
    /// Compares the active state's tag hash on the mapped Animator layer with the tag for eventId.
    /// For layer 2 with the literal id 3, it reports true whenever the recorded whole-body current
    /// id is neither -1 nor -2.
    /// </summary>
    private bool IsCurStateInUnity(int layer, int eventId)
    {
        AnimatorStateInfo info = GetCurrentAnimatorState(layer);
        if (layer == 2)
        {
            if (eventId == 3)
            {
                if (IsCurState(3, -1) == false)
                {
                    return true;
                }
            }
        }
        return info.tagHash == EventId2TagHashCode(eventId);
    }

    /// <summary>
    /// A layer is busy while its Animator parameter holds anything other than -1, meaning a written
    /// request has not been cleared yet.
    /// </summary>
    private bool IsLayerBusy(int layer)
    {
        Animator ani = GetAnimator();
        switch (layer)
        {
            case 1:
                {
                    if (ani.GetInteger(EventName2HashCode("EVENT_ID_UP")) == -1) { return false; }
                    return true;
                }
            case 2:
                {
                    if (ani.GetInteger(EventName2HashCode("EVENT_ID_DOWN")) == -1) { return false; }
                    return true;
                }
            case 3:
                {
                    if (ani.GetInteger(EventName2HashCode("EVENT_ID_ALL")) == -1) { return false; }
                    return true;
                }
            default:
                Debug.Log("unknown layer3 " + layer);
                return false;
        }
    }

    /// <summary>
    /// Reads the layer from the hundred-thousands part: 1xxxxx is layer 1 and 2xxxxx is layer 2.
    /// Anything below 100000 or from 300000 up, including -1 and 0, is layer 3.
    /// </summary>
    public static int EventID2Layer(int eventId)
    {
        if (eventId < 100000)
        {
            return 3;
        }
        else if (eventId < 200000)
        {
            return 1;
        }
        else if (eventId < 300000)
        {
            return 2;
        }
        return 3;
    }

    /// <summary>
    /// Builds the same tag string that EventId2TagHashCode hashes.
    /// </summary>
    public static string EventID2Tag(int eventId)
    {
        return CONST_TAG_FMT + eventId;
    }

    //unity动画状态机设置了上下两层，上下两层虽然是独立的，但是切换动作时的过渡片段是重合的，所以就做成了虚假的上下两层，实质只有一个动画层的AnimatorStateInfo表现形式
    public static int Layer2LayerIndex(int layer)
    {
        int layerCount = 2;

        if (layerCount >= 3) { return layer; }
        else if (layerCount == 1) { return 0; }
        else if (layerCount == 2)
        {
            if (layer == 1) { return 1; }

            return 0;
        }

        Debug.Log("no layer~~~~~~~");
        return 0;
    }

    /// <summary>
    /// Unknown layers are logged and fall back to EVENT_ID_ALL.
    /// </summary>
    public static string Layer2EventName(int layer)
    {
        switch (layer)
        {
            case 1:
                return "EVENT_ID_UP";
            case 2:
                return "EVENT_ID_DOWN";
            case 3:
                return "EVENT_ID_ALL";
            default:
                Debug.Log("unknown layer9 " + layer);
                return "EVENT_ID_ALL";
        }
    }

    /// <summary>
    /// 是否正在切换武器
    /// </summary>
    /// <returns></returns>
    public bool IsSwapingWeapon()
    {
        int actionId = FullEventId2ActionID(m_curEventId_up);
        return actionId == 4 || actionId == 5;
    }

    /// <summary>
    /// Looks up the Animator component on every call rather than using the cached field.
    /// </summary>
    private bool IsUnavailible()
    {
        return this.gameObject.GetComponent<Animator>() == null;
    }

    /// <summary>
    /// Example: layer 1 maps to index 1, which drops to 0 on an Animator that has only one layer.
    /// </summary>
    private AnimatorStateInfo GetCurrentAnimatorState(int layer)
    {
        int layerIndex = Layer2LayerIndex(layer);
        int animLayerCount = GetAnimator().layerCount;
        //这里要加保护机制。原来的角色有3个动画层，但是有的角色只有一层，但是动作挂上下层的动作，就会报错
        if (layerIndex >= animLayerCount)
        {

            layerIndex = 0;
        }
        return GetAnimator().GetCurrentAnimatorStateInfo(layerIndex);
    }

    /// <summary>
    /// 回调动画状态机的回调函数，判断回调事件是否有效
    /// </summary>
    /// <param name="evt"></param>
    /// <returns></returns>
    private bool IsCallBackEventValid(AnimationEvent evt)
    {
        int eventId = evt.intParameter;
        int layer = EventID2Layer(eventId);

        if (IsCurState(layer, eventId) == false) { return false; }

        int layerIndex = Layer2LayerIndex(layer);

        AnimatorStateInfo targetStateInfo = GetCurrentAnimatorState(layerIndex);

        float animEventTime = evt.time;
        // For a looping clip this is the position reached in the current loop: length times the
        // fractional part of normalizedTime. A 2 s clip at normalizedTime 1.25 is at 0.5 s, so an
        // event stamped at 0.8 s is rejected as not yet reached. A non-looping clip uses the whole
        // normalizedTime.
        float animMaxTime = targetStateInfo.length * (targetStateInfo.loop ? targetStateInfo.normalizedTime % 1f : targetStateInfo.normalizedTime);
        Animator ani = GetAnimator();
        if (ani.IsInTransition(layerIndex))
        {
            if (targetStateInfo.tagHash != EventId2TagHashCode(eventId)) { return true; }

            float percent = evt.time / targetStateInfo.length;
            // Example: an event at 0.1 s in a 2 s clip gives 0.05. With the transition half done
            // and a duration of 0.07, the limit is 0.035, so the event is rejected.
            if (percent <= ani.GetAnimatorTransitionInfo(layerIndex).normalizedTime * GetEventDuration(eventId)) { return true; }

            return false;
        }

        if (animEventTime > animMaxTime) { return false; }

        return true;
    }

    /// <summary>
    /// Defaults are short action 2 for layer 1, 3 for layer 2 and 7 for layer 3 (resolved as
    /// 307000); an unknown layer restarts all three.
    /// </summary>
    private void LayerBackToDefault(int layer)
    {
        switch (layer)
        {
            case 1:
                {
                    ActionBegin_Const(2);
                }
                break;
            case 2:
                {
                    ActionBegin_Const(3);
                }
                break;
            case 3:
                {
                    ActionBegin_Const(7);
                }
                break;
            default:
                Debug.Log("unknown layer10 " + layer);
                ActionBegin_Const(2);
                ActionBegin_Const(3);
                ActionBegin_Const(7);
                break;
        }
    }

    /// <summary>
    /// 获得人身体朝向和方向矢量的夹角，用来判断情况
    /// </summary>
    /// <returns></returns>
    private int GetSituationOfDownLayer()
    {
        Vector3 v = m_owner.transform.eulerAngles;
        float myAngle = Utils.FixAngle(v.y);
        Vector3 m_director_dir = m_owner.modMove.m_director_dir;
        double dAngle = Math.Atan2(m_director_dir.x, m_director_dir.z) * 180 / Math.PI;
        float faceAngle = Utils.FixAngle((float)dAngle);

        float fAngle = faceAngle - myAngle;
        fAngle = Utils.FixAngle(fAngle);
        if (fAngle <= 45 || fAngle > 315)
        {
            return 0;
        }
        if (fAngle > 45 && fAngle <= 135)
        {
            return 1;
        }
        if (fAngle > 135 && fAngle <= 225)
        {
            return 2;
        }
        if (fAngle > 225 && fAngle <= 315)
        {
            return 3;
        }

        return 0;
    }

    /// <summary>
    /// 获得瞄准情况
    /// </summary>
    /// <returns></returns>
    private int GetSituation()
    {
        return 0;
    }

    //获得武器类型
    private int GetWeaponType()
    {
        return 0;
    }

    //判断动画系统中是否有这个有格式的完整eventId
    private bool IsEventIdExistInController(int eventId)
    {
        RuntimeAnimatorController runtimeAnimatorController = GetAnimator().runtimeAnimatorController;
        if (runtimeAnimatorController == null) { return false; }

        if (eventId == 102000) { return true; }

        return DataEntry.stateModel.GetConfig(Engine.GameTools.GetRuntimeAnimatorControllerName(runtimeAnimatorController), eventId) != null;
    }

    //获得动作持续时间
    private float GetEventDuration(int eventId)
    {
        RuntimeAnimatorController runtimeAnimatorController = GetAnimator().runtimeAnimatorController;
        if (runtimeAnimatorController == null) { return 0.07f; }

        if (eventId == 102000) { return 0.07f; }

        ModelStateVo stateVo = DataEntry.stateModel.GetConfig(Engine.GameTools.GetRuntimeAnimatorControllerName(runtimeAnimatorController), eventId);
        if (stateVo == null) { return 0.07f; }

        return stateVo.duration;
    }

    //获得eventId的tag的hashcode
    private int EventId2TagHashCode(int id)
    {
        int hashCode = 0;
        if (m_eventId2tagHashCode_dic.TryGetValue(id, out hashCode) == false)
        {
            hashCode = Animator.StringToHash(CONST_TAG_FMT + id);
            m_eventId2tagHashCode_dic[id] = hashCode;
        }

        return hashCode;
    }

    //获得参数名的hashcode
    private int EventName2HashCode(string name)
    {
        int hashCode = 0;
        if (m_layerName2HashCode_dic.TryGetValue(name, out hashCode) == false)
        {
            hashCode = Animator.StringToHash(name);
            m_layerName2HashCode_dic[name] = hashCode;
        }

        return hashCode;
    }
}

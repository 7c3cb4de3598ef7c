/*
 * Turns touch input into movement, facing and skill aiming for the main role, and is ticked every
 * frame. Run(true) subscribes the touch handlers and the tick, and Run(false) removes them. A left
 * touch places a floating joystick where the finger lands. Its offset is rotated by the camera yaw
 * into m_moveVec, which is passed to the role through m_deleDirTo once AddDeleDirTo has set it.
 * Right touches go to the battle panel's joystick components, and the skill buttons show effect
 * objects loaded by the DoEffect methods, then dispatch a skill index on release. The joystick UI
 * loads asynchronously, so the left-stick handlers and OnTick do nothing until it arrives.
 */
using UnityEngine;
using System;
using Engine;
using Engine.Utility;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Collections.Generic;

public class MoveController : Singleton<MoveController>, ITick
{

    private EntityMainRole m_role;
    private CharacterController m_kCC = null;
    private EventSystem m_kEvtSystem;
    private deleDirTo m_deleDirTo;

    private readonly float m_fscale;
    private bool m_bIsMouseDown;
    private const float ROTATION_SPEED = 25f;
    private const float WALK_SPEED = 3f;

    public MoveController()
    {
        // Ratio of the real screen width to the design width. LeftJoystick divides raw touch
        // pixels by it to get back to design units.
        this.m_fscale = UnityEngine.Screen.width / GameTools.DEFAULT_SCREEN_WIDTH;
        // Before any touch, the left stick's center is its resting position. The right center is
        // fixed relative to the right screen edge, which is why RightJoyMoving measures x from
        // that edge.
        m_joystickCenterPos = tempJoystickLeftDefPos;
        m_rightJoystickCenterPos = new Vector2(-168, 159);
        // The download finishes later, in downLoadFingerUIComplete. Until then m_joystick is null,
        // and leftTouch, OnTick and SetActiveJoyStick return early.
        loadFingerUI();
    }

    /// <summary>
    /// Passes through to the role's aim mode. With no role it reads false and ignores writes.
    /// </summary>
    private bool IsPlayerAim
    {
        get
        {
            if (m_role != null)
            {
                return m_role.IsPlayerAimMode;
            }
            return false;
        }
        set
        {
            if (m_role != null)
            {
                m_role.IsPlayerAimMode = value;
            }
        }
    }
    /// <summary>
    /// With isRun true this binds to the current EntityMainRole and registers input handlers. With
    /// false it unregisters them and ends any right-stick use. The TouchManager callbacks use +=,
    /// so calling Run(true) twice without Run(false) in between adds each handler a second time.
    /// </summary>
    public void Run(bool isRun = true)
    {

        if (isRun)
        {
            m_role = EntityMainRole.Instance;
            TickManager.Instance.AddTick(this);
            TouchManager.Instance.leftTouchCallBack += this.leftTouch;
            TouchManager.Instance.rightTouchCallBack += this.rightTouch;
            TouchManager.Instance.SkillLineCallBack += TouchLine;
            // Plain assignment, so this replaces whatever KeyManager held before. The off branch
            // clears it to null rather than removing one handler.
            KeyManager.Instance.leftTouchCallBack = this.leftTouch;
            SetActiveJoyStick(true);
        }
        else
        {
            TickManager.Instance.RemoveTick(this);
            TouchManager.Instance.leftTouchCallBack -= leftTouch;
            TouchManager.Instance.SkillLineCallBack -= TouchLine;
            TouchManager.Instance.rightTouchCallBack -= this.rightTouch;
            TouchManager.Instance.rightJoystickCallBack -= RightJoystickTouch;
            KeyManager.Instance.leftTouchCallBack = null;
            // Passing true makes RightJoyEnd call ResetTickCount, so the delayed-shot window in
            // OnTick does not open after shutdown. The call still fires one RoleShoot if a role is
            // set.
            RightJoyEnd(true);
        }
    }

    #region 右摇杆Y轴阈值

    /// <summary>
    /// Right-stick radius kept in PlayerPrefs under "YG". A missing key or a stored 0 is
    /// overwritten with 70. Either way the value is also cached in JOYSTICK_RIGHT_MAX_RADIUS.
    /// RightJoyMoving reads this getter on every move event.
    /// </summary>
    public float YG
    {
        get
        {
            if (PlayerPrefs.HasKey("YG") && PlayerPrefs.GetFloat("YG") != 0)
            {
                JOYSTICK_RIGHT_MAX_RADIUS = PlayerPrefs.GetFloat("YG");
            }
            else
            {
                PlayerPrefs.SetFloat("YG", 70F);
                JOYSTICK_RIGHT_MAX_RADIUS = PlayerPrefs.GetFloat("YG");
            }
            return JOYSTICK_RIGHT_MAX_RADIUS;
        }
        set
        {
            JOYSTICK_RIGHT_MAX_RADIUS = value;
            PlayerPrefs.SetFloat("YG", value);
        }
    }

    #endregion

    /// <summary>
    /// Signature shared by RoleDirTo. doSync is true for live joystick directions and false for the
    /// stop sent on release.
    /// </summary>
    private delegate void deleDirTo(Vector3 v3, bool doSync = true);
    /// <summary>
    /// Points the direction delegate at RoleDirTo and marks move sync as on. Because the delegate
    /// is assigned, not combined, repeated calls never stack calls to RoleDirTo.
    /// </summary>
    public void AddDeleDirTo()
    {
        isSendMoveProto = true;
        if (m_deleDirTo != null)
        {
            m_deleDirTo = null;
        }
        m_deleDirTo = this.RoleDirTo;
    }

    /// <summary>
    /// After this, LeftJoystick and RightJoyMoving still compute directions but pass none to the
    /// role.
    /// </summary>
    public void RemoveDeleDirTo()
    {
        isSendMoveProto = false;
        m_deleDirTo = null;
    }

    private Vector3 m_lastMouseDirection = Vector3.zero;
    /// <summary>
    /// Default matches the 70 that YG writes when nothing is stored.
    /// </summary>
    private float JOYSTICK_RIGHT_MAX_RADIUS = 70f;
    /// <summary>
    /// Offsets shorter than this in RightJoyMoving only move the thumb and do not rotate the role.
    /// </summary>
    public float JOYSTICK_RIGHT_MIN_RADIUS = 1f;
    private Vector2 lastLeftClickV2 = Vector2.zero;
    /// <summary>
    /// Starts the async load of the finger joystick prefab. downLoadFingerUIComplete is the
    /// completion callback.
    /// </summary>
    private void loadFingerUI()
    {
        string m_strURL = URLConst.GetUI("UGUIFinger");

        ResourceManager.Instance.DownLoadBundle(m_strURL, downLoadFingerUIComplete, 500);
    }

    public float tempJoystickMaxRaduis = 80;
    public float tempJoystickLeftClickRadius = 80;
    /// <summary>
    /// A Vector3 assigned to a Vector2 field, so z is dropped. Used as the left stick's resting
    /// anchored position and its initial center.
    /// </summary>
    public Vector2 tempJoystickLeftDefPos = new Vector3(180, 160);

    public const float JOYSTICK_LEFT_CLICK_RADIUS = 80;
    public const float JOYSTICK_LEFT_MAX_RADIUS = 80;
    /// <summary>
    /// Used as the clamp radius in SkillJoyMoving.
    /// </summary>
    public const float JOYSTICK_SKILL_MAX_RADIUS = 80;

    /// <summary>
    /// Holds the right-stick offset from the last move in which auto-aim found no target.
    /// </summary>
    public Vector2 offSetPos;

    /// <summary>
    /// These three work together in OnTick. While rightIsUsing is false, rightTickCount grows by
    /// one per tick. It sets rightRelex when it reaches DELAY_TIME, and the delayed-shot window
    /// stays open while it is below 40. A value of 100 puts it past both checks.
    /// </summary>
    public bool rightIsUsing = false;
    public int rightTickCount = 100;
    public bool rightRelex = true;
    public bool skillIsUsing = false;
    public bool isEffect =true;
    /// <summary>
    /// m_effect, m_effectA and m_effectBg stay null until DoEffect, DoEffectSkillA and
    /// DoEffectSkillABg finish loading them.
    /// </summary>
    public GameObject m_effect;
    public GameObject m_effectA;
    public GameObject m_effectBg;
    /// <summary>
    /// World point the role turns to face in SkillBtnUp when a skill button is released.
    /// </summary>
    public Vector3 m_rotate;
    public bool skillVect;
    public bool isRightMove = false;
    private float rightDownTime;
    /// <summary>
    /// Counted in OnTick calls, not in seconds.
    /// </summary>
    public const int DELAY_TIME = 60;
    public Vector3 skillPos=Vector3.zero;
    private bool isAuto;
    /// <summary>
    /// Multiplies both joystick axes before the camera rotation, so -1 mirrors the stick direction.
    /// </summary>
    public int m_backDirection =1;
    /// <summary>
    /// One-shot flags. Each one lets its step tip show only on the first touch of that control.
    /// </summary>
    public bool hasTouchLeftOnce = false;
    public bool hasTouchRightOnce = false;
    public bool hasTouchSkillOnce = false;


    /// <summary>
    /// 是否正在移动屏幕
    /// </summary>
    public bool isSysMove = false;
    /// <summary>
    /// Toggled by AddDeleDirTo and RemoveDeleDirTo alongside the direction delegate.
    /// </summary>
    public bool isSendMoveProto = false;

    /// <summary>
    /// When false, OnTick fires RoleShoot during the delayed window if the right stick was pressed
    /// more than 2 seconds earlier.
    /// </summary>
    public bool breakDelayShot= true;

    /// <summary>
    /// World XZ point offset from the role by the clamped left-stick vector, refreshed by
    /// LeftJoystick.
    /// </summary>
    public Vector3 m_lookPos;
    public Vector3 nowSkillDir;


    //技能连线
    public bool IsActiveBigSkill;

    #region 控件接收相关函数
    private bool m_bIsButtonRollDown = false;
    private GameObject m_joystick = null;
    private RectTransform m_joystickTransform = null;
    private RectTransform m_joystickBgTransform = null;
    private RectTransform m_joystickThumbTransform = null;
    private Image m_joystickBgCP = null;
    private Image m_joystickThumbCP = null;


    //右边
    private GameObject m_joystickRight = null;
    private RectTransform m_joystickRightThumbTransform = null;
    private Vector2 m_rightJoystickCenterPos;
    private RectTransform m_rightFingerTransform = null;


    //技能
    private GameObject m_joystickSkill = null;
    private RectTransform m_joystickSkillThumbTransform = null;
    private Vector2 m_joySkillDownPos;

    public static readonly Vector2 JOYSTICK_LEFT_DEFAULT_POSITION = new Vector2(180f, 160f);
    /// <summary>
    /// Fetched lazily from the right finger widget in RightJoystick.
    /// </summary>
    private DynamicSkillJoystick rightDynamicJoystick;

    #endregion
    /// <summary>
    /// Realtime timestamp of the left press. leftTouch waits 0.05 s after it before stationary
    /// frames move the role.
    /// </summary>
    private float m_fFirstDownTime = 0.0F;

    public bool m_isAddSpeed = false;
    private float m_LeftDownTime = 0.0F;
    private float tmp_time;
    /// <summary>
    /// Holds the last touch position that passed the throttle in leftTouch. The angle test compares
    /// two position vectors measured from the screen origin.
    /// </summary>
    private Vector2 lastDir;
    private Vector2 lineBeginPoint;
    private Vector2 lineEndPoint;
    private SkillLine currentSkillLine;
    private float m_RecordPosY;
    public float m_DoubleTime = 1f;
    /// <summary>
    /// Y value at which OnTick last nudged the controller down. -1 means no nudge since the last
    /// left-stick move.
    /// </summary>
    private float m_groundL = -1f;

    /// <summary>
    /// Instantiates the joystick prefab under UGUIRootCanvas and caches its thumb and background.
    /// It sets the idle look (0.55 alpha, 1.05 scale) and parks it at the default position. Lookups
    /// are by name, so the scene must contain UGUIRootCanvas and EventSystem objects.
    /// </summary>
    private void downLoadFingerUIComplete(object userData)
    {
        m_joystick = ResourceManager.GetGameObject(URLConst.GetUI("UGUIFinger"), false);
        m_joystickTransform = m_joystick.GetComponent<RectTransform>();

        GameObject cc = GameObject.Find("UGUIRootCanvas");
        UtilsForLua.SetParent(cc, m_joystick);

        // Sibling index 1 places the joystick just after the canvas's first child in draw order.
        m_joystickTransform.SetSiblingIndex(1);

        GameObject a = UtilsForLua.GetChildObject(m_joystick, "thumb");
        m_joystickThumbTransform = (RectTransform)a.GetComponent<RectTransform>();
        m_joystickThumbCP = (Image)a.GetComponent<Image>();
        m_joystickThumbCP.color = new Color(1, 1, 1, 0.55f);
        m_joystickThumbTransform.localScale = new Vector3(1.05f, 1.05f, 1.05f);
        GameObject b = UtilsForLua.GetChildObject(m_joystick, "bg");
        m_joystickBgTransform = (RectTransform)b.GetComponent<RectTransform>();
        m_joystickBgTransform.localScale = new Vector3(1.05f, 1.05f, 1.05f);
        UtilsExtends.SetActiveExt(m_joystick, true);
        LeftJoyReposition();

        m_kEvtSystem = GameObject.Find("EventSystem").GetComponent<EventSystem>();

        // The canvas reference resolution replaces the 1280x720 default. leftTouch and
        // RightJoystickTouch use it to turn touch pixels into canvas units.
        canversResolution = cc.GetComponent<CanvasScaler>().referenceResolution;
    }

    /// <summary>
    /// Does nothing before the prefab has loaded.
    /// </summary>
    public void SetActiveJoyStick(bool bo)
    {
        if (m_joystick == null)
            return;
        UtilsExtends.SetActiveExt(m_joystick, bo);
    }

    /// <summary>
    /// Always returns true, so any left touch counts. Its side effects are recording the press time
    /// and the press point in design units.
    /// </summary>
    bool IsClickLeftJoystickArea(TouchExt kTouch)
    {
        float x = (kTouch.position.x) / Screen.width * GameTools.DEFAULT_SCREEN_WIDTH;
        float y = (kTouch.position.y) / Screen.height * GameTools.DEFAULT_SCREEN_HEIGHT;

        Vector2 localPos = new Vector2(x, y);
        m_LeftDownTime = Time.time;

        lastLeftClickV2 = localPos;

        return true;
    }

    Vector2 canversResolution = new Vector2(1280f, 720f);
    float lastMoveTime = -1;
    Vector2 fixTouchPosition = new Vector2(0, 0);
    Vector2 fixRightTouchPosition = new Vector2(0, 0);

    Vector3 tmpRightFingerAnchoredPosition = new Vector3(0, 0);
    /// <summary>
    /// Left-stick state machine. Began moves the stick under the finger and starts input.
    /// Stationary and Moved re-aim the role while the press is held. Ended or Canceled resets the
    /// stick.
    /// </summary>
    private void leftTouch(TouchExt kTouch, GameObject kGO)
    {
        if (m_role == null || m_joystick == null || GlobalStateManager.IsGamePause())
            return;

        if (kTouch.phase == TouchPhase.Began)
        {
            isSysMove = true;
            if (IsClickLeftJoystickArea(kTouch))
            {
                LeftTouchDownHandle();
                // Converts pixels to canvas reference units. With a 1280x720 screen and reference,
                // a touch at (50, 300) stays (50, 300) and is then clamped to (125, 300), keeping
                // the stick off the left and bottom edges.
                fixTouchPosition = new Vector2(kTouch.position.x / Screen.width * canversResolution.x, kTouch.position.y / Screen.height * canversResolution.y);
                if (fixTouchPosition.x < 125)
                {
                    fixTouchPosition.x = 125;
                }
                if (fixTouchPosition.y < 125)
                {
                    fixTouchPosition.y = 125;
                }
                m_joystickCenterPos = fixTouchPosition;
                m_joystickTransform.anchoredPosition = fixTouchPosition;
                m_joystickThumbTransform.localScale = new Vector3(1.05f, 1.05f, 1.05f);
                m_joystickBgTransform.localScale = new Vector3(1.05f, 1.05f, 1.05f);
                m_joystickThumbCP.color = new Color(1, 1, 1, 1f);
                if(!hasTouchLeftOnce){
                    hasTouchLeftOnce = true;
                    BattlePanelView.Instance.ShowStepTips(3);
                }
            }
        }
        else if (kTouch.phase == TouchPhase.Stationary)
        {
            if (!m_bIsMouseDown)
            {
                return;
            }
            // A still finger starts steering only 50 ms after the press. After that it re-applies
            // the same direction every stationary frame.
            if (Time.realtimeSinceStartup - m_fFirstDownTime > 0.05F)
            {
                LeftJoystick(kTouch.position);
            }
        }
        else if (kTouch.phase == TouchPhase.Moved)
        {
            if (!m_bIsMouseDown)
            {
                return;
            }
            // Throttles move events. It updates when 80 ms have passed since the last update, or
            // when the angle between the new and stored positions exceeds 1 degree.
            if (Time.realtimeSinceStartup - lastMoveTime > 0.08f || Vector2.Angle(kTouch.position, lastDir) > 1)
            {
                lastMoveTime = Time.realtimeSinceStartup;
                lastDir = kTouch.position;
                LeftJoystick(kTouch.position);
            }
        }
        else if (kTouch.phase == TouchPhase.Ended || kTouch.phase == TouchPhase.Canceled)
        {
            isSysMove = false;
            LeftTouchUpHandle();
            m_joystickThumbTransform.localScale = new Vector3(1.05f, 1.05f, 1.05f);
            m_joystickBgTransform.localScale = new Vector3(1.05f, 1.05f, 1.05f);
            m_joystickThumbCP.color = new Color(1, 1, 1, 0.55f);
        }
    }

    /// <summary>
    /// Same reset as the Ended branch of leftTouch, for callers outside touch events. It writes the
    /// thumb transforms directly, so it needs the joystick prefab loaded.
    /// </summary>
    public void LeftTouchUp()
    {
        isSysMove = false;
        LeftTouchUpHandle();
        m_joystickThumbTransform.localScale = new Vector3(1.05f, 1.05f, 1.05f);
        m_joystickBgTransform.localScale = new Vector3(1.05f, 1.05f, 1.05f);
        m_joystickThumbCP.color = new Color(1, 1, 1, 0.55f);
    }

    /// <summary>
    /// Sets the flag and sends the run-start request.
    /// </summary>
    private void AddSpeed(bool isAddSpeed)
    {
        m_isAddSpeed = isAddSpeed;
        ProtoRequest.ReqPlayerRunStart(LuaFramework.AppConst.USERINDEX);
    }

    /// <summary>
    /// Also reached through LeftJoyReposition, so every left-stick release or reposition sends a
    /// run-stop request.
    /// </summary>
    public void StopSpeed(bool isAddSpeed)
    {
        m_isAddSpeed = isAddSpeed;
        ProtoRequest.ReqPlayerRunStop(LuaFramework.AppConst.USERINDEX);
    }

    /// <summary>
    /// Only handles touches that did not land on a UI object. Began moves the right finger widget
    /// under the touch, remembering its old spot, and enables its SkillJoystick. End restores the
    /// spot and disables it.
    /// </summary>
    private void RightJoystickTouch(TouchExt kTouch, GameObject kGO)
    {
        if (kGO != null)
        {
            return;
        }
        if (kTouch.phase == TouchPhase.Began)
        {
            fixRightTouchPosition = new Vector2(kTouch.position.x / Screen.width * canversResolution.x, kTouch.position.y / Screen.height * canversResolution.y);

            if (BattlePanelView.Instance.RightFingerRectTransform != null)
            {
                tmpRightFingerAnchoredPosition = BattlePanelView.Instance.RightFingerRectTransform.anchoredPosition;
                BattlePanelView.Instance.RightFingerRectTransform.anchoredPosition = fixRightTouchPosition;
                BattlePanelView.Instance.RightFingerRectTransform.gameObject.GetComponent<SkillJoystick>().enabled = true;
            }
        }
        else if (kTouch.phase == TouchPhase.Ended || kTouch.phase == TouchPhase.Canceled)
        {
            if (BattlePanelView.Instance.RightFingerRectTransform != null)
            {
                BattlePanelView.Instance.RightFingerRectTransform.anchoredPosition = tmpRightFingerAnchoredPosition;
                BattlePanelView.Instance.RightFingerRectTransform.gameObject.GetComponent<SkillJoystick>().enabled = false;
            }
        }
    }

    /// <summary>
    /// 右点控制事件处理，主角方向移动
    /// </summary>
    /// <param name="kTouch"></param>
    /// <param name="kGO"></param>
    private void rightTouch(TouchExt kTouch, GameObject kGO)
    {
        if (m_role == null || GlobalStateManager.IsGamePause())
            return;

        if (DataEntry.roleModel.isGameEnd) { return; }
        RightJoystick(kTouch, kGO);
    }

    /// <summary>
    /// 处理右边摇杆的事件
    /// </summary>
    /// <param name="kTouch"></param>
    private void RightJoystick(TouchExt kTouch, GameObject kGO)
    {

        if (rightDynamicJoystick == null && BattlePanelView.Instance.RightFingerRectTransform)
        {
            rightDynamicJoystick = BattlePanelView.Instance.RightFingerRectTransform.GetComponent<DynamicSkillJoystick>();
        }

        if (rightDynamicJoystick && rightDynamicJoystick.skillPos > 0)
        {
            rightDynamicJoystick.OnTouch(kTouch);
        }


        if (kTouch.phase == TouchPhase.Began)
        {
            if (!hasTouchRightOnce)
            {
                hasTouchRightOnce = true;
                BattlePanelView.Instance.ShowStepTips(2);
            }
        }
    }

    /// <summary>
    /// Loads the normal-skill line once and keeps it. It then maps touch phases to pointer events:
    /// Began becomes down plus begin-drag, Moved or Stationary becomes drag, and Ended or Canceled
    /// becomes pointer-up. If the battle UI has no line, the touch is dropped.
    /// </summary>
    void TouchLine(TouchExt kTouch, GameObject kGo)
    {
        
        UnityEngine.Debug.Log("TouchLine");
        if (currentSkillLine == null)
        {
            currentSkillLine = BattlePanelView.Instance.BattleSkillUI.sl_NormalSkill;
            if(currentSkillLine == null)
            {
                return;
            }
            currentSkillLine.Load();
        }
        
        
        if (kTouch.phase == TouchPhase.Began)
        {
            currentSkillLine.OnPointerDown(kTouch);
            currentSkillLine.OnBeginDrag(kTouch);
        }
        else if (kTouch.phase == TouchPhase.Moved ||
            kTouch.phase == TouchPhase.Stationary)
        {
            currentSkillLine.OnDrag(kTouch);
        }
        else if (kTouch.phase == TouchPhase.Ended ||
            kTouch.phase == TouchPhase.Canceled)
        {
            currentSkillLine.OnPointerUp(kTouch);
        }
        

    }

    /// <summary>
    /// 处理右边摇杆的事件
    /// </summary>
    /// <param name="kTouch"></param>
    private void RightJoystick_o(TouchExt kTouch, GameObject kGO)
    {
        if (m_joystickRight == null || m_joystickRight != kGO)
        {
            InitRightJoystick(kGO);
        }

        if (kTouch.phase == TouchPhase.Began)
        {
            RightJoyBegin(kTouch);
            if (!hasTouchRightOnce)
            {
                hasTouchRightOnce = true;
                BattlePanelView.Instance.ShowStepTips(2);
            }
        }
        else if (kTouch.phase == TouchPhase.Moved ||
            kTouch.phase == TouchPhase.Stationary)
        {
            RightJoyMoving(kTouch);
        }
        else if (kTouch.phase == TouchPhase.Ended ||
            kTouch.phase == TouchPhase.Canceled)
        {
            RightJoyEnd();
        }
    }

    private void InitRightJoystick(GameObject kGO)
    {
        m_joystickRight = kGO;
        GameObject a = UtilsForLua.GetChildObject(m_joystickRight, "thumb");
        m_joystickRightThumbTransform = (RectTransform)a.GetComponent<RectTransform>();
    }

    /// <summary>
    /// ResetTickCount runs first, then rightIsUsing is set, which stops OnTick counting while the
    /// stick is held. The first move is applied at once so the role turns on touch-down.
    /// </summary>
    private void RightJoyBegin(TouchExt kTouch)
    {
        ResetTickCount();
        EntityMainRole.Instance.m_isAutoAim = false;
        rightIsUsing = true;
        IsPlayerAim = false;
        isRightMove = true;
        rightRelex = false;
        rightDownTime = Time.time;
        RightJoyMoving(kTouch);

        if (AimConst.isAutoShootHelper&&m_role!=null)
            m_role.BeginShowShootHelp();
    }

    /// <summary>
    /// x is measured from the right screen edge, so a touch at that edge gives x = 0 and localPos.x
    /// = 168. At design y 159, localPos is (168, 0), which is clamped to YG (70 by default) as (70,
    /// 0). Only the clamped offset is used after the clamp.
    /// </summary>
    private void RightJoyMoving(TouchExt kTouch)
    {
        float x = (kTouch.position.x - Screen.width) / Screen.width * GameTools.DEFAULT_SCREEN_WIDTH;
        float y = (kTouch.position.y) / Screen.height * GameTools.DEFAULT_SCREEN_HEIGHT;
        Vector2 localPos = new Vector2(x - m_rightJoystickCenterPos.x, y - m_rightJoystickCenterPos.y);
        Vector3 dirPos = new Vector3(localPos.x, 0, localPos.y).normalized;
        localPos = Vector2.ClampMagnitude(localPos, YG);
        m_joystickRightThumbTransform.anchoredPosition = (Vector2)localPos;
        if (localPos.magnitude < JOYSTICK_RIGHT_MIN_RADIUS)
        {
            return;
        }
        if (RoleStopRespond())
        {
            return;
        }

        if (!EntityMainRole.Instance.CanCtrlRotation())
        {
            return;
        }

        // Turns the stick offset into a world direction. Stick-up becomes the camera's forward on
        // the ground plane.
        Vector3 vector3 = new Vector3(m_backDirection * localPos.x, 0, m_backDirection * localPos.y);
        float roleY = GameTools.mainCamera.transform.rotation.eulerAngles.y;
        vector3 = Quaternion.AngleAxis(roleY, Vector3.up) * vector3;

        EntityMainRole.Instance.JoyDir_RightRoll = vector3;

        // If auto-aim locks a target, JoyDir takes the stick direction. Otherwise the role turns
        // to the stick direction and JoyDir follows the role's forward.
        if (AimConst.isAutoShootHelper)
        {
            if (EntityMainRole.Instance.AutoAim(vector3,true))
            {
                EntityMainRole.Instance.JoyDir = vector3;
            }
            else
            {
                m_role.RotateDir(vector3);
                offSetPos = localPos;
                EntityMainRole.Instance.JoyDir = EntityMainRole.Instance.transform.forward;
            }
        }
        else
        {
            m_role.RotateDir(vector3);
        }

        if (m_deleDirTo != null)
        {
            // Passes m_moveVec, the vector last set by LeftJoystick, not the aiming vector built
            // in this method.
            m_deleDirTo(m_moveVec, true);
        }
    }

    /// <summary>
    /// 方向同步
    /// </summary>
    /// <param name="m_moveVec"></param>
    /// <param name="doSync"></param>
    private void RoleDirTo(Vector3 m_moveVec, bool doSync)
    {
        m_role.DirTo(m_moveVec, doSync);
    }



    public void DisableRightJoy()
    {
        isRightMove = false;

        if (m_joystickRightThumbTransform != null)
        {
            m_joystickRightThumbTransform.anchoredPosition = Vector2.zero;
        }
    }

    /// <summary>
    /// While the stick is held it only marks it unrelaxed. Otherwise it restarts the tick count at
    /// 0 in the relaxed state. Either way rightDownTime restarts, so OnTick's 2-second test
    /// measures from now.
    /// </summary>
    public void ResetRightJoyPos()
    {
        if (rightIsUsing)
        {
            rightRelex = false;
        }
        else
        {
            rightTickCount = 0;
            rightRelex = true;
        }
        rightDownTime = Time.time;

        if (m_joystickRightThumbTransform != null)
        {
            m_joystickRightThumbTransform.anchoredPosition = Vector2.zero;
        }
    }
    /// <summary>
    /// Fires a shot, records the release time and clears aim state. With resetTick false the count
    /// restarts at 0, which reopens OnTick's delayed window for 40 ticks and sets rightRelex again
    /// at 60. With true it jumps to 100 and skips both.
    /// </summary>
    public void RightJoyEnd(bool resetTick = false)
    {
        if (m_role != null)
        {
            m_role.RoleShoot();
        }
        EntityMainRole.Instance.m_isAutoAim = false;
        EntityMainRole.Instance.RightJoyEndTime = Time.time;


        isRightMove = false;
        IsPlayerAim = false;
        if(AimConst.isAutoShootHelper&&m_role!=null)
        m_role.EndShowShootHelp();
        rightIsUsing = false;
        if (!resetTick)
        {
            rightTickCount = 0;
           
        }
        else
        {
            ResetTickCount();
        }


        if (m_joystickRightThumbTransform != null)
        {
            m_joystickRightThumbTransform.anchoredPosition = Vector3.zero;
        }
    }

    /// <summary>
    /// Ignores touches while the role cannot respond, off any object, or while the button's
    /// cooldown image is active. The path looks for a child named like the button itself holding
    /// "imageCD". Find returns null when that path is absent.
    /// </summary>
    public void skillTouch(TouchExt kTouch, GameObject kGO)
    {
        if (m_role == null || GlobalStateManager.IsGamePause())
            return;

        if (RoleStopRespond())
        {
            return;
        }

        if (kGO==null)
        {
            return;
        }


        if (kGO.transform.Find(kGO.name + "/imageCD").gameObject.activeSelf)
        {
            return ;
        }
        
        if (kGO.name.Contains("Btn_Skill"))
        {
            SkillJoyTick(kTouch, kGO);
        }
    }

    /// <summary>
    /// 处理 技能摇杆的事件
    /// </summary>
    /// <param name="kTouch"></param>
    private void SkillJoyTick(TouchExt kTouch, GameObject kGO)
    {
        InitSkillJoyStick(kGO);

        if (kTouch.phase == TouchPhase.Began)
        {
            SkillJoyBegion(kTouch);
        }
        else if (kTouch.phase == TouchPhase.Moved ||
            kTouch.phase == TouchPhase.Stationary)
        {
            SkillJoyMoving(kTouch);
        }
        else if (kTouch.phase == TouchPhase.Ended ||
            kTouch.phase == TouchPhase.Canceled)
        {
            SkillJoyEnd();
        }
    }


    private void InitSkillJoyStick(GameObject kGO)
    {
        m_joystickSkill = kGO;
        GameObject thumb = m_joystickSkill.transform.Find("thumb").gameObject;
        m_joystickSkillThumbTransform = (RectTransform)thumb.GetComponent<RectTransform>();
    }

    /// <summary>
    /// Needs m_effect already loaded by DoEffect. The press point is stored in the same right-edge
    /// design units that SkillJoyMoving uses.
    /// </summary>
    private void SkillJoyBegion(TouchExt kTouch)
    {
        skillIsUsing = true;
        UtilsExtends.SetActiveExt(m_effect, true);
        m_effect.transform.position = m_role.transform.position;
        m_joySkillDownPos.x = (kTouch.position.x - Screen.width) / Screen.width * GameTools.DEFAULT_SCREEN_WIDTH;
        m_joySkillDownPos.y = (kTouch.position.y) / Screen.height * GameTools.DEFAULT_SCREEN_HEIGHT;
    }

    /// <summary>
    /// Offset from the press point is clamped to 80, rotated by camera yaw, and used to turn the
    /// effect. m_rotate becomes a point up to 80 units from the role, which SkillBtnUp only uses as
    /// a look target.
    /// </summary>
    private void SkillJoyMoving(TouchExt kTouch)
    {
        float x = (kTouch.position.x - Screen.width) / Screen.width * GameTools.DEFAULT_SCREEN_WIDTH;
        float y = (kTouch.position.y) / Screen.height * GameTools.DEFAULT_SCREEN_HEIGHT;
        Vector2 localPos = new Vector2(x - m_joySkillDownPos.x, y - m_joySkillDownPos.y);
        localPos = Vector2.ClampMagnitude(localPos, JOYSTICK_SKILL_MAX_RADIUS);
        m_joystickSkillThumbTransform.anchoredPosition = (Vector2)localPos;

        Vector3 vector3 = new Vector3(localPos.x, 0, localPos.y);
        float roleY = GameTools.mainCamera.transform.rotation.eulerAngles.y;
        vector3 = Quaternion.AngleAxis(roleY, Vector3.up) * vector3;

        m_effect.transform.LookAt(m_effect.transform.position + vector3);
        m_rotate = m_role.transform.position + vector3;
        m_effect.transform.position = m_role.transform.position;
 
    }

    /// <summary>
    /// SkillBtnUp runs only if a skill thumb was ever cached.
    /// </summary>
    public void SkillJoyEnd()
    {
        skillIsUsing = false;
        if (m_joystickSkillThumbTransform != null)
        {
            m_joystickSkillThumbTransform.anchoredPosition = Vector2.zero;
            SkillBtnUp();
        }
    }

    public void skillATouch(TouchExt kTouch, GameObject kGO)
    {
        if (m_role == null || GlobalStateManager.IsGamePause())
            return;

        if (RoleStopRespond())
        {
            return;
        }

        if (kGO == null)
        {
            return;
        }


        if (kGO.transform.Find(kGO.name + "/imageCD").gameObject.activeSelf)
        {
            return;
        }
        
        if (kGO.name.Contains("Btn_Skill"))
        {
            SkillAJoyTick(kTouch, kGO);
        }
    }

    /// <summary>
    /// 处理 技能摇杆的事件
    /// </summary>
    /// <param name="kTouch"></param>
    private void SkillAJoyTick(TouchExt kTouch, GameObject kGO)
    {
        InitSkillAJoyStick(kGO);

        if (kTouch.phase == TouchPhase.Began)
        {
            SkillAJoyBegion(kTouch);
        }
        else if (kTouch.phase == TouchPhase.Moved ||
            kTouch.phase == TouchPhase.Stationary)
        {
            SkillAJoyMoving(kTouch);
        }
        else if (kTouch.phase == TouchPhase.Ended ||
            kTouch.phase == TouchPhase.Canceled)
        {
            SkillAJoyEnd();
        }
    }


    /// <summary>
    /// Sets the range circle from the skill config at range / 10. A range of 50 gives scale 5.
    /// rangeB is 0, so m_effectA's scale becomes zero. Buttons other than Btn_Skill_1 and
    /// Btn_Skill_2 keep the previous scales.
    /// </summary>
    private void InitSkillAJoyStick(GameObject kGO)
    {
        m_joystickSkill = kGO;
        GameObject thumb = m_joystickSkill.transform.Find("thumb").gameObject;
        m_joystickSkillThumbTransform = (RectTransform)thumb.GetComponent<RectTransform>();

        if (kGO.name.Equals("Btn_Skill_1"))
        {
            int skillID = DataEntry.skillRoleModel.GetCurrentSkillID(1);
            float rangeA = DataEntry.skillModel.GetSkillConfig(skillID, 1).range;
            float rangeB = 0;

            m_effectBg.transform.localScale = new Vector3(rangeA / 10.0f, rangeA / 10.0f, rangeA / 10.0f);
            m_effectA.transform.localScale = new Vector3(rangeB / 2.0f, rangeB / 2.0f, rangeB / 2.0f);
        }
        else if (kGO.name.Equals("Btn_Skill_2"))
        {
            int skillID = DataEntry.skillRoleModel.GetCurrentSkillID(2);
            float rangeA = DataEntry.skillModel.GetSkillConfig(skillID, 1).range;
            float rangeB = 0;

            m_effectBg.transform.localScale = new Vector3(rangeA / 10.0f, rangeA / 10.0f, rangeA / 10.0f);
            m_effectA.transform.localScale = new Vector3(rangeB / 2.0f, rangeB / 2.0f, rangeB / 2.0f);
        }
    }

    /// <summary>
    /// Needs m_effectA and m_effectBg loaded. Both are shown at the role before the press point is
    /// recorded.
    /// </summary>
    private void SkillAJoyBegion(TouchExt kTouch)
    {
        skillIsUsing = true;
        UtilsExtends.SetActiveExt(m_effectA, true);
        UtilsExtends.SetActiveExt(m_effectBg, true);
        m_effectA.transform.position = m_role.transform.position;
        m_effectBg.transform.position = m_role.transform.position;

        m_joySkillDownPos.x = (kTouch.position.x - Screen.width) / Screen.width * GameTools.DEFAULT_SCREEN_WIDTH;
        m_joySkillDownPos.y = (kTouch.position.y) / Screen.height * GameTools.DEFAULT_SCREEN_HEIGHT;
    }

    /// <summary>
    /// The clamped offset is rotated counter-clockwise by 0.7 radians (about 40 degrees) with the
    /// standard 2D rotation. It is then scaled by 0.12, giving at most 9.6 local units, and placed
    /// on the effect's first child in the XZ plane. That child's world position becomes both
    /// skillPos and the look target.
    /// </summary>
    private void SkillAJoyMoving(TouchExt kTouch)
    {
        float x = (kTouch.position.x - Screen.width) / Screen.width * GameTools.DEFAULT_SCREEN_WIDTH;
        float y = (kTouch.position.y) / Screen.height * GameTools.DEFAULT_SCREEN_HEIGHT;
        Vector2 localPos = new Vector2(x - m_joySkillDownPos.x, y - m_joySkillDownPos.y);
        localPos = Vector2.ClampMagnitude(localPos, 80);
        m_joystickSkillThumbTransform.anchoredPosition = (Vector2)localPos;


        float a = 0.7f;
        Vector3 dirPos1 = new Vector3(localPos.x * Mathf.Cos(a) - localPos.y * Mathf.Sin(a), localPos.y * Mathf.Cos(a) + localPos.x * Mathf.Sin(a));

        m_effectA.transform.GetChild(0).transform.localPosition = new Vector3(dirPos1.x * 0.12f, 0, dirPos1.y * 0.12f);
        skillPos = m_effectA.transform.GetChild(0).transform.position;
        m_rotate = skillPos;

        // Re-centers both effects on the role after the marker has moved, since the role may have
        // moved since the press.
        if (m_effectA)
            m_effectA.transform.position = m_role.transform.position;
        if (m_effectBg)
            m_effectBg.transform.position = m_role.transform.position;
    }

    public void SkillAJoyEnd()
    {
        skillIsUsing = false;
        if (m_joystickSkillThumbTransform != null)
        {
            m_joystickSkillThumbTransform.anchoredPosition = Vector2.zero;
            SkillBtnUp();
        }
    }
    #region tick
    /// <summary>
    /// Does nothing before the UI loads, while paused, or while the role cannot respond. Otherwise
    /// it advances the right-stick timers, then applies a small downward nudge in scene type 1.
    /// </summary>
    public void OnTick(float dt)
    {
        if (m_role == null || m_joystick == null || GlobalStateManager.IsGamePause())
            return;

        if (RoleStopRespond())
        {
            return;
        }

        if (!rightIsUsing)
        {
            rightTickCount += 1;
            if (rightTickCount == DELAY_TIME)
            {
                rightRelex = true;
            }
            if (rightTickCount < 40)
            {

                // Measured from the last RightJoyBegin or ResetRightJoyPos. Within 2 seconds
                // auto-aim is switched off. After that a shot fires each tick of the window when
                // breakDelayShot is false.
                float delataTime = Time.time - rightDownTime;


                if (delataTime > 2f)
                {
                    if (!this.breakDelayShot)
                    {
                        m_role.RoleShoot();
                    }

                }
                else
                {
                    EntityMainRole.Instance.m_isAutoAim = false;
                }
            }

        }

        Vector3 vector3_1 = m_role.position;
        if (m_kCC == null)
        {
            m_kCC = m_role.characterController;
        }
        if (m_kCC != null)
        {
            // Nudges down only when airborne and at a different height from the last nudge. At y
            // 2.0 it moves 0.1 down and stores 2.0. If the move is blocked and y stays 2.0, it
            // waits. At 1.9 it nudges again.
            if (!m_kCC.isGrounded && !m_groundL.Equals(vector3_1.y))
            {
                if (SceneController.Instance.CurrentScene.SceneType == 1)
                {
                    m_groundL = vector3_1.y;
                    m_kCC.Move(Vector3.up * -0.1f);
                }
            }
        }
    }

    /// <summary>
    /// 100 is above both 40 and 60, so the delayed-shot window and the relax step are skipped until
    /// something resets the count to 0.
    /// </summary>
    public void ResetTickCount()
    {
        rightTickCount = 100;
        rightRelex = true;
    }
    #endregion


    /// <summary>
    /// Set in canvas units by leftTouch and in m_fscale-scaled units by AdjustJoystickLeftPos.
    /// </summary>
    private Vector2 m_joystickCenterPos = default(Vector2);
    private Vector3 m_vRollDirection = Vector3.zero;
    /// <summary>
    /// Normalized world move direction. It is zero while the left stick is idle or centered.
    /// </summary>
    public Vector3 m_moveVec = Vector3.zero;

    /// <summary>
    /// Clearing isPath lets joystick input take over from path following. The move sound is skipped
    /// in scene type 1.
    /// </summary>
    private void LeftTouchDownHandle()
    {
        m_role.isPath = false;

        m_fFirstDownTime = Time.realtimeSinceStartup;
        m_bIsMouseDown = true;
        if (SceneController.Instance.CurrentScene.SceneType != 1)
        {
            EntityMainRole.Instance.PlayMoveSound();
        }
    }
    /// <summary>
    /// 左摇记弹起，玩家停止移动
    /// </summary>
    public void LeftTouchUpHandle()
    {
        if (m_role != null && m_role.isPath)
        {
            return;
        }

        m_fFirstDownTime = 0f;
        m_bIsMouseDown = false;
        m_lastMouseDirection = Vector3.zero;
        if (m_role != null && m_deleDirTo != null)
        {
            m_deleDirTo(Vector3.zero, false);
        }
        LeftJoyReposition();

        m_moveVec = Vector3.zero;
    }
    /// <summary>
    /// 左摇杆滑动，玩家移动
    /// </summary>
    /// <param name="touchPosition"></param>
    private void LeftJoystick(Vector2 touchPosition)
    {
        m_groundL = -1f;
        m_moveVec.Set(0, 0, 0);

        float x = (touchPosition.x);
        float y = (touchPosition.y);
        UtilsExtends.SetActiveExt(m_joystick, true);
        Vector2 localPos = new Vector2();
        localPos.x = x / m_fscale - m_joystickCenterPos.x;
        localPos.y = y / m_fscale - m_joystickCenterPos.y;

        Vector2 clampPos = Vector2.ClampMagnitude(localPos, tempJoystickMaxRaduis);
        m_lookPos = new Vector3(clampPos.x + EntityMainRole.Instance.position.x, 0, clampPos.y + EntityMainRole.Instance.position.z);//此向量为摇杆的朝向
        m_joystickThumbTransform.anchoredPosition = clampPos;

        if (localPos != Vector2.zero)
        {
            m_lastMouseDirection.x = m_backDirection * localPos.x;//与显示坐标恒定
            m_lastMouseDirection.y = 0;
            m_lastMouseDirection.z = m_backDirection * localPos.y;
            float roleY = GameTools.mainCamera.transform.rotation.eulerAngles.y;
            Vector3 v3 = Quaternion.AngleAxis(roleY, Vector3.up) * m_lastMouseDirection;
            v3.Normalize();
            m_moveVec = v3;

            if (m_deleDirTo != null)
            {
                m_deleDirTo(m_moveVec, true);
            }
        }
    }

    public int backDirection
    {
        get { return m_backDirection; }
        set { m_backDirection = value; }
    }
    /// <summary>
    /// 终止PlayerMove类无目标移动
    /// </summary>
    public void InterruptPath()
    {
        this.LeftTouchUpHandle();
        m_role.isPath = true;
    }

    /// <summary>
    /// StopSpeed runs before the null check, so the run-stop request is sent even before the
    /// joystick UI exists.
    /// </summary>
    public void LeftJoyReposition()
    {
        StopSpeed(false);
        if (m_joystickTransform == null || m_joystickBgTransform == null || m_joystickThumbTransform == null)
        {
            return;
        }
        m_joystickTransform.anchoredPosition = tempJoystickLeftDefPos;
        m_joystickBgTransform.anchoredPosition = Vector2.zero;
        m_joystickThumbTransform.anchoredPosition = Vector2.zero;
    }

    /// <summary>
    /// Also asks KeyManager to re-center its thumb. It returns early if the UI has not loaded.
    /// </summary>
    public void AdjustJoystickLeftPos()
    {
        if (m_joystickTransform == null || m_joystickBgTransform == null || m_joystickThumbTransform == null)
        {
            return;
        }
        m_joystickCenterPos = tempJoystickLeftDefPos * m_fscale;
        m_joystickTransform.anchoredPosition = tempJoystickLeftDefPos;
        KeyManager.Instance.AdjustThumbCenter();
    }

    /// <summary>
    /// Dereferences m_role, so callers need a non-null role.
    /// </summary>
    private bool RoleStopRespond()
    {
        if (m_role.IsUnAvailable())
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Loads effect "1350" asynchronously. The callback parents it beside the role, hides it and
    /// stores it in m_effect. On a failed load it logs and leaves m_effect as it was.
    /// </summary>
    public void DoEffect()
    {
        string m_strURL = URLConst.GetEffect("1350"); ;
        GameObject obj = null;
        IzModelCache.ON_MODEL_LOADED m_MethodMainRoleModel = delegate(GameObject kGO, object kArg)
        {
            if (kGO == null) { Logger.LogError("模型加载失败:" + m_strURL); return; }

            kGO.name = "1350";

            obj = kGO;

            UtilsForLua.SetParents(EntityMainRole.Instance.parent.gameObject, kGO);
            kGO.transform.localScale = new Vector3(1, 1, 1);
            kGO.transform.localRotation = new Quaternion(0, 0, 0, 0);
            UtilsExtends.SetActiveExt(kGO, false);
            m_effect = obj;
            return;

        };
        IzModelCache.ms_kSig.GetModel(m_strURL, m_MethodMainRoleModel, null, 100, false);
    }

    /// <summary>
    /// Same pattern for m_effectA, loaded at 0.15 scale. SkillAJoyMoving positions its first child.
    /// </summary>
    public void DoEffectSkillA()
    {
        string m_strURL = URLConst.GetEffect("1301");
        GameObject obj = null;
        IzModelCache.ON_MODEL_LOADED m_MethodMainRoleModel = delegate(GameObject kGO, object kArg)
        {
            if (kGO == null) { Logger.LogError("模型加载失败:" + m_strURL); return; }

            kGO.name = "1301";

            obj = kGO;

            UtilsForLua.SetParents(EntityMainRole.Instance.parent.gameObject, kGO);
            kGO.transform.localScale = new Vector3(0.15f, 0.15f, 0.15f);
            kGO.transform.localRotation = new Quaternion(0, 0, 0, 0);
            UtilsExtends.SetActiveExt(kGO, false);
            m_effectA = obj;
            return;

        };
        IzModelCache.ms_kSig.GetModel(m_strURL, m_MethodMainRoleModel, null, 100, false);
    }

    /// <summary>
    /// 范围圈
    /// </summary>
    public void DoEffectSkillABg()
    {
        GameObject obj = null;
        GameObject obj1 = null;
        string m_strURL = URLConst.GetEffect("1300");
        string m_strURLA = URLConst.GetEffect("1301");
        IzModelCache.ON_MODEL_LOADED m_MethodMainRoleModel = delegate(GameObject kGO, object kArg)
        {
            if (kGO == null) { Logger.LogError("模型加载失败:" + m_strURL); return; }

            kGO.name = "1300";

            obj = kGO;

            UtilsForLua.SetParents(EntityMainRole.Instance.parent.gameObject, kGO);
            kGO.transform.localScale = new Vector3(1, 1, 1);
            kGO.transform.localRotation = new Quaternion(0, 0, 0, 0);
            UtilsExtends.SetActiveExt(kGO, false);
            m_effectBg = obj;
            return;

        };
        IzModelCache.ms_kSig.GetModel(m_strURL, m_MethodMainRoleModel, null, 100, false);
    }

    #region 右边技能按钮按下
    /// <summary>
    /// Acts only when the event system has a selected object. It hides all three effects, then for
    /// "jineng1" to "jineng3" turns the role to m_rotate and dispatches skill index 1 to 3. Any
    /// other name just hides the effects.
    /// </summary>
    void SkillBtnUp()
    {
        Dictionary<int, int> skillDic = DataEntry.skillRoleModel.GetRoleEposSkillList(DataEntry.roleModel.ProtoId, DataEntry.roleModel.Epos);
        GameObject touchObj = EventSystem.current.currentSelectedGameObject;
        if (touchObj == null) { return; }
        string name = touchObj.name;
        List<int> skillList = new List<int>();
        Vector3 v3 = SceneController.Instance.CurrentScene.mainRole.position;
        if (m_effect)
            UtilsExtends.SetActiveExt(m_effect, false);
        if (m_effectA)
            UtilsExtends.SetActiveExt(m_effectA, false);

        if (m_effectBg)
            UtilsExtends.SetActiveExt(m_effectBg, false);
        Vector3 dir = EntityMainRole.Instance.forward;

        switch (name)
        {
            case "jineng1":
                m_role.transform.LookAt(m_rotate);
                GameDispatcher.Dispatch<int>(CSharpGameEvent.C2C_BATTLE_SKILL_INDEX, 1);
                break;
            case "jineng2":
                m_role.transform.LookAt(m_rotate);
                GameDispatcher.Dispatch<int>(CSharpGameEvent.C2C_BATTLE_SKILL_INDEX, 2);
                break;


            case "jineng3":
                m_role.transform.LookAt(m_rotate);
                GameDispatcher.Dispatch<int>(CSharpGameEvent.C2C_BATTLE_SKILL_INDEX, 3);
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Hides the three effects, but only when a UI object is currently selected. With no selection
    /// they stay visible.
    /// </summary>
    public void ClearEffect()
    {
        Dictionary<int, int> skillDic = DataEntry.skillRoleModel.GetRoleEposSkillList(DataEntry.roleModel.ProtoId, DataEntry.roleModel.Epos);
        GameObject touchObj = EventSystem.current.currentSelectedGameObject;
        if (touchObj == null) { return; }
        string name = touchObj.name;
        List<int> skillList = new List<int>();
        Vector3 v3 = SceneController.Instance.CurrentScene.mainRole.position;
        if (m_effect)
            UtilsExtends.SetActiveExt(m_effect, false);
        if (m_effectA)
            UtilsExtends.SetActiveExt(m_effectA, false);

        if (m_effectBg)
            UtilsExtends.SetActiveExt(m_effectBg, false);
        Vector3 dir = EntityMainRole.Instance.forward;
    }
    #endregion
}

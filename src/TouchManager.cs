/*
 * Turns raw input into left-side and right-side touch events for gameplay callbacks. On the
 * Windows editor and player and the macOS editor it emulates one touch from mouse events in OnGUI;
 * elsewhere it reads Input.touches in OnUpdate. Run must be called first so that an Updater on the
 * current scene's TouchUpdater is found and the matching handler is subscribed; Pause and Resume
 * then toggle that subscription. A press that starts in the lower-left area becomes the left touch
 * and any other press the right touch, which is matched against registered button circles.
 * TouchExt objects go back to a pool once their phase is Ended or Canceled.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class TouchManager : Singleton<TouchManager>
{
    public delegate void TouchCallBack(TouchExt kTouch, GameObject kGO);
    public TouchCallBack leftTouchCallBack;
    public TouchCallBack rightTouchCallBack;
    public TouchCallBack rightJoystickCallBack;
    public TouchCallBack SkillLineCallBack;
    public TouchCallBack skillTouchCallBack1;
    public TouchCallBack skillTouchCallBack2;
    public TouchCallBack skillTouchCallBack3;


    /// <summary>
    /// Ratio of the current screen width to the design width; button centres are stored multiplied
    /// by it.
    /// </summary>
    private readonly float m_fScale;

    //a pool for recycle touches
    private Queue<TouchExt> m_kTouchExtPools;

    /// <summary>
    /// Each side tracks at most one touch; null means that side is free for the next Began touch.
    /// </summary>
    private TouchExt m_kLeftTouch;
    private TouchExt m_kRightTouch;
    private TouchExt m_kSkillTouch;

    /// <summary>
    /// Holds temporary TouchExt copies of mouse down, drag and up events. This class only enqueues
    /// to it, and it clears the queue on each mouse down.
    /// </summary>
    public Queue<TouchExt> m_kTouchExtQueue;
    private TouchExt kTempTouchExt;

    List<ButtonInfo> m_rightBtnList;
    /// <summary>
    /// m_bIsOn means a handler is currently subscribed; m_bShouldBeRunning records the last Run
    /// request and gates both Pause and Resume.
    /// </summary>
    private bool m_bIsOn;
    private bool m_bShouldBeRunning;

    private GameObject m_kRightGO;
    private GameObject m_kLeftGO;
    private Updater m_updater;


    /// <summary>
    /// State for the mouse path: m_kCurTouchExt is the emulated touch, m_bIsFirstMouseDown defers
    /// its Began dispatch to the next Repaint, and m_bPreframeWasMouseDrag makes the Repaint after
    /// a drag skip once.
    /// </summary>
    private TouchExt m_kCurTouchExt;
    public bool m_bIsMouseDown;
    private bool m_bIsFirstMouseDown;
    private bool m_bPreframeWasMouseDrag;
    /// <summary>
    /// Reference point for drag direction: the left joystick's default position scaled to this
    /// screen.
    /// </summary>
    private Vector2 m_FirstPostion = Vector2.zero;

    public TouchManager()
    {

        m_fScale = Screen.width / Engine.GameTools.DEFAULT_SCREEN_WIDTH;
        m_kTouchExtPools = new Queue<TouchExt>();
        m_rightBtnList = new List<ButtonInfo>();
        m_kTouchExtQueue = new Queue<TouchExt>();
        m_FirstPostion = MoveController.JOYSTICK_LEFT_DEFAULT_POSITION * m_fScale;
    }

    /// <summary>
    /// Forgets the left touch without pooling it, so that finger is no longer matched and the next
    /// Began in the left area claims the left side.
    /// </summary>
    public void ChangeLeftTouch()
    {
        Debug.Log("ChangeLeftTouch");
        m_kLeftTouch = null;
    }

    /// <summary>
    /// A button that is already registered is ignored. The centre is stored scaled by m_fScale,
    /// while the hit radius is the smaller half-size, unscaled: a 120 by 80 button gives radius 40
    /// and radiusSquare 1600.
    /// </summary>
    public void RegisterRightButton(GameObject btnGameObject, Vector2 btnCenterPos, float btnWidth, float btnHeight)
    {
        for (int i = m_rightBtnList.Count, j = 0; j < i; j++)
        {
            if (m_rightBtnList[j].gameObject == btnGameObject)
            {
                return;
            }
        }

        ButtonInfo t = new ButtonInfo();
        t.gameObject = btnGameObject;
        t.centerPos = btnCenterPos * m_fScale;
        t.halfWidth = btnWidth * 0.5f;
        t.halfHeight = btnHeight * 0.5f;

        float rad = Mathf.Min(t.halfWidth, t.halfHeight);

        t.radiusSquare = rad * rad;

        m_rightBtnList.Add(t);
    }

    /// <summary>
    /// Finds or adds the Updater the first time; with no current scene it returns before any flag
    /// changes. Run(false) calls Pause before clearing m_bShouldBeRunning, because Pause does
    /// nothing once that flag is false; Clear then drops the updater and the callbacks.
    /// </summary>
    public void Run(bool bRun = true)
    {
        if (m_updater == null)
        {
            if (SceneController.Instance.CurrentScene == null)
            {
                return;
            }

            Transform tranform = SceneController.Instance.CurrentScene.TouchUpdater;
            m_updater = tranform.gameObject.GetComponent<Updater>();

            if (m_updater == null)
            {
                m_updater = tranform.gameObject.AddComponent<Updater>();
            }
        }

        if (bRun)
        {
            m_bShouldBeRunning = bRun;

            Resume();
        }
        else
        {
            Pause();

            m_bShouldBeRunning = bRun;
            Clear();
        }
    }

    /// <summary>
    /// Acts only while running was requested and a handler is subscribed. It unsubscribes the
    /// handler chosen by the same platform test as Resume, then tells MoveController to end the
    /// right joystick and the left touch.
    /// </summary>
    public void Pause()
    {
        if (!m_bShouldBeRunning || !m_bIsOn)
        {
            return;
        }

        m_bIsOn = false;

        if (Application.platform == RuntimePlatform.WindowsEditor
            || Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.OSXEditor)
        {
            m_updater.onGUI -= OnGUI;
        }
        else
        {
            m_updater.onUpdate -= OnUpdate;
        }
        Singleton<MoveController>.Instance.RightJoyEnd(true);
        Singleton<MoveController>.Instance.LeftTouchUpHandle();
    }

    /// <summary>
    /// Needs m_bShouldBeRunning set by Run; the m_bIsOn check keeps the handler from being added
    /// twice.
    /// </summary>
    public void Resume()
    {
        if (!m_bShouldBeRunning || m_bIsOn)
        {
            return;
        }

        m_bIsOn = true;

        if (Application.platform == RuntimePlatform.WindowsEditor ||
            Application.platform == RuntimePlatform.OSXEditor
            || Application.platform == RuntimePlatform.WindowsPlayer)
        {
            m_updater.onGUI += OnGUI;
        }
        else
        {
            m_updater.onUpdate += OnUpdate;
        }
    }

    /// <summary>
    /// Handles at most two touches per frame. The finger that already owns the left or right side
    /// is updated and dispatched; other fingers count only when they are Began.
    /// </summary>
    public void OnUpdate(float dt)
    {
        GameObject kSelectedGameObject = EventSystem.current.currentSelectedGameObject;

        int touchCount = 0;

        for (int i = 0; i < Input.touches.Length; i++)
        {
            Touch touch = Input.touches[i];

            if (touchCount >= 2)
            {
                continue;
            }

            if ((object)m_kLeftTouch != null && m_kLeftTouch.fingerId == touch.fingerId)
            {
                m_kLeftTouch.SetTouch(touch);
                CallLeftTouch(m_kLeftTouch, m_kLeftGO);
                touchCount++;
            }
            else if ((object)m_kRightTouch != null && m_kRightTouch.fingerId == touch.fingerId)
            {
                // A Began phase on the stored right finger is not dispatched again, because
                // AddFingerTouch dispatches the right Began itself.
                if (touch.phase != TouchPhase.Began)
                {
                    m_kRightTouch.SetTouch(touch);
                    CallRightTouch(m_kRightTouch, m_kRightGO);
                }
                touchCount++;
            }
            else if (touch.phase == TouchPhase.Began)
            {
                touchCount += AddFingerTouch(touch, kSelectedGameObject) ? 1 : 0;
            }
        }

        // Runs after dispatch, so callbacks see the Ended or Canceled phase once before the touch
        // goes back to the pool.
        DeleteTouch();
    }

    /// <summary>
    /// Forwards only when kGO is null or named UGUIFinger. The callback receives the stored left
    /// object, not kGO.
    /// </summary>
    private void CallLeftTouch(TouchExt kTouch, GameObject kGO)
    {
        if (kGO != null && kGO.name.Equals("UGUIFinger") == false)
        {
            return;
        }

        if ((object)leftTouchCallBack != null)
        {
            leftTouchCallBack(kTouch, m_kLeftGO);
        }
    }

    /// <summary>
    /// Does nothing in city scenes. Touches on the named skill buttons go to their own callback
    /// when one is set, and all others go to rightTouchCallBack. The joystick callback runs as
    /// well, even when rightTouchCallBack is null.
    /// </summary>
    private void CallRightTouch(TouchExt kTouch, GameObject kGO)
    {
        if (SCENE_TYPE.IsCityScene(DataEntry.roleModel.SceneType) == true)
        {
            return;
        }

        if ((object)rightTouchCallBack != null)
        {
            if (kGO)
            {
                if (kGO.name.Equals("Btn_Skill_1") && skillTouchCallBack1 != null)
                {
                    skillTouchCallBack1(kTouch, kGO);
                }
                else if (kGO.name.Equals("Btn_Skill_2") && skillTouchCallBack2 != null)
                {
                    skillTouchCallBack2(kTouch, kGO);
                }
                else if (kGO.name.Equals("jineng3") && skillTouchCallBack3 != null)
                {
                    skillTouchCallBack3(kTouch, kGO);
                }
                else
                {
                    rightTouchCallBack(kTouch, kGO);
                }
            }    
            else
            {
                rightTouchCallBack(kTouch, kGO);
            }
        }

        if (rightJoystickCallBack != null)
        {
            rightJoystickCallBack(kTouch, kGO);
        }
    }

    /// <summary>
    /// The left-area test integer-divides Screen.width by 3: on a 1920 by 1080 screen, x below 640
    /// and y below 720 from the bottom claims the left side if it is free. Anywhere else the touch
    /// goes to SelectManager first, then claims the right side if it is free, with its button found
    /// by position. Returns false when the side is taken, and the touch is dropped.
    /// </summary>
    private bool AddFingerTouch(Touch kTouch, GameObject kGO)
    {
        if (kTouch.position.x < Screen.width / 3 && kTouch.position.y < Screen.height / 1.5f)
        {
            if ((object)m_kLeftTouch == null)
            {
                m_kLeftTouch = GetTouchExt(kTouch);
                m_kLeftGO = kGO;
                CallLeftTouch(m_kLeftTouch, kGO);
                return true;
            }
        }
        else
        {
            //add select new object
            SelectManager.instance.SelectPlayer(kTouch);

            if ((object)m_kRightTouch == null)
            {
                m_kRightGO = FindTouchObject(kTouch.position);
                m_kRightTouch = GetTouchExt(kTouch);
                CallRightTouch(m_kRightTouch, m_kRightGO);
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Converts the touch to design coordinates on each axis and compares it with each unscaled
    /// centre. The first active button whose circle contains the touch wins, so registration order
    /// decides overlaps.
    /// </summary>
    private GameObject FindTouchObject(Vector2 pos)
    {
        int i = m_rightBtnList.Count;

        if (i == 0)
        {
            return null;
        }

        float scaleX = Screen.width / Engine.GameTools.DEFAULT_SCREEN_WIDTH;
        float scaleY = Screen.height / Engine.GameTools.DEFAULT_SCREEN_HEIGHT;

        float posX = pos.x / scaleX;
        float posY = pos.y / scaleY;

        for (int j = 0; j < i; j++)
        {
            ButtonInfo info = m_rightBtnList[j];

            Vector2 center = info.centerPos / m_fScale;

            float disX = center.x - posX;
            float disY = center.y - posY;

            if (disX * disX + disY * disY < info.radiusSquare
                && info.gameObject != null
                && info.gameObject.activeSelf)
            {
                return info.gameObject;
            }
        }

        return null;
    }

    /// <summary>
    /// MouseDown only queues a Began entry. The side is chosen and Began dispatched on the next
    /// Repaint, later Repaints dispatch Stationary while the button is held, drags dispatch Moved,
    /// and MouseUp dispatches Ended with a zero direction.
    /// </summary>
    private void OnGUI(float dt)
    {
        Event kCurrentEvent = Event.current;

        // Non-mouse events are ignored unless the button is held or the event is a Repaint.
        if (kCurrentEvent.isMouse == false && m_bIsMouseDown == false && kCurrentEvent.type != EventType.Repaint)
        {
            return;
        }

        Vector2 kCurPos = Input.mousePosition;

        GameObject kSelectedGameObject = EventSystem.current.currentSelectedGameObject;

        TouchExt kTouchExt = null;

        switch (kCurrentEvent.type)
        {
            case EventType.MouseDown:
                {
                    m_bIsFirstMouseDown = true;
                    m_bIsMouseDown = true;
                    m_kTouchExtQueue.Clear();
                    kTempTouchExt = GetTouchExt();
                    kTempTouchExt.phase = TouchPhase.Began;
                    kTempTouchExt.position = kCurPos;
                    m_kTouchExtQueue.Enqueue(kTempTouchExt);
                    return;
                }
            case EventType.Repaint:
                {
                    //mousedown up手势受影响的，通过 Repaint 构造临时的点击事件进行问题规避。
                    if (m_bPreframeWasMouseDrag)
                    {
                        // Skips exactly one Repaint after a drag, so it is not dispatched as
                        // Stationary.
                        m_bPreframeWasMouseDrag = false;
                        return;
                    }
                    if (m_bIsFirstMouseDown)
                    {
                        // left 
                        if (kCurPos.x < Screen.width / 3 && kCurPos.y < Screen.height / 1.5f)
                        {
                            // The new touch is stored on its side, and m_kCurTouchExt keeps
                            // tracking it for later drag and up events.
                            m_kLeftTouch = GetTouchExt();
                            kTouchExt = m_kLeftTouch;
                        }
                        else//right
                        {
                            m_kRightTouch = GetTouchExt();
                            kTouchExt = m_kRightTouch;
                        }
                        m_kCurTouchExt = kTouchExt;
                        kTouchExt.phase = TouchPhase.Began;
                        m_bIsFirstMouseDown = false;
                    }
                    else if (m_bIsMouseDown)
                    {
                        m_kCurTouchExt.phase = TouchPhase.Stationary;
                        kTouchExt = m_kCurTouchExt;
                    }
                    else
                    {
                        return;
                    }
                    break;
                }
            case EventType.MouseDrag:
                {
                    m_bPreframeWasMouseDrag = true;
                    if ((object)m_kCurTouchExt != null)
                    {
                        kTouchExt = m_kCurTouchExt;
                        kTouchExt.phase = TouchPhase.Moved;
                        kTouchExt.position = kCurPos;
                        // Unit vector from the scaled joystick default position to the cursor; a
                        // cursor straight to its right gives (1, 0).
                        kTouchExt.direction = (kCurPos - m_FirstPostion).normalized;
                        kTempTouchExt = GetTouchExt();
                        kTempTouchExt.phase = TouchPhase.Moved;
                        kTempTouchExt.position = kCurPos;
                        m_kTouchExtQueue.Enqueue(kTempTouchExt);
                    }
                    break;
                }
            case EventType.MouseUp:
                {
                    m_bIsFirstMouseDown = false;
                    m_bIsMouseDown = false;
                    m_bPreframeWasMouseDrag = false;

                    if ((object)m_kCurTouchExt != null)
                    {
                        kTouchExt = m_kCurTouchExt;
                        kTouchExt.phase = TouchPhase.Ended;
                        kTouchExt.position = kCurPos;
                        kTempTouchExt = GetTouchExt();
                        kTempTouchExt.phase = TouchPhase.Moved;
                        kTempTouchExt.position = kCurPos;
                        m_kTouchExtQueue.Enqueue(kTempTouchExt);
                        kTouchExt.direction = Vector2.zero;
                    }
                    break;
                }
        }
        // Dispatches first and then pools, so an Ended touch is seen once before it is recycled.
        if ((object)kTouchExt != null)
        {
            kTouchExt.tapCount = kCurrentEvent.clickCount;
            kTouchExt.position = kCurPos;
            AnalysisTouch(kTouchExt, kSelectedGameObject);
            DeleteTouch();
        }
    }

    /// <summary>
    /// Inside the left area, the right touch still goes to the right callback, so a right drag into
    /// that area stays right. Outside the area, a Began touch that is on neither side becomes the
    /// right touch when that side is free. Dispatch then follows identity, so a left drag that
    /// leaves the area stays left.
    /// </summary>
    private void AnalysisTouch(TouchExt kTouchExt, GameObject kGO)
    {
        if (kTouchExt.position.x < Screen.width / 3 && kTouchExt.position.y < Screen.height / 1.5f)
        {
            if ((object)m_kRightTouch != null && (object)m_kRightTouch == kTouchExt)
            {
                CallRightTouch(kTouchExt, kGO);
            }
            else
            {
                CallLeftTouch(kTouchExt, kGO);
            }
        }
        else
        {
            if (kTouchExt.phase == TouchPhase.Began
                && (object)m_kLeftTouch != kTouchExt && (object)m_kRightTouch == null)
            {
                m_kRightTouch = kTouchExt;
            }

            if ((object)m_kRightTouch == kTouchExt)
            {
                CallRightTouch(kTouchExt, kGO);
            }
            else if ((object)m_kLeftTouch == kTouchExt)
            {
                CallLeftTouch(kTouchExt, kGO);
            }
        }
    }

    /// <summary>
    /// Pools each side whose phase is Ended or Canceled and frees that side and its object.
    /// </summary>
    private void DeleteTouch()
    {

        if ((object)m_kLeftTouch != null && (m_kLeftTouch.phase == TouchPhase.Ended || m_kLeftTouch.phase == TouchPhase.Canceled))
        {
            m_kTouchExtPools.Enqueue(m_kLeftTouch);
            m_kLeftTouch = null;
            m_kLeftGO = null;
        }

        if ((object)m_kRightTouch != null && (m_kRightTouch.phase == TouchPhase.Ended || m_kRightTouch.phase == TouchPhase.Canceled))
        {
            m_kTouchExtPools.Enqueue(m_kRightTouch);
            m_kRightTouch = null;
            m_kRightGO = null;
        }
    }

    /// <summary>
    /// Pooled objects are not reset: fields the caller does not set keep the values from their
    /// earlier use.
    /// </summary>
    private TouchExt GetTouchExt()
    {
        if (m_kTouchExtPools.Count > 0)
        {
            TouchExt t = m_kTouchExtPools.Dequeue();
            return t;
        }

        return new TouchExt();
    }

    /// <summary>
    /// A pooled object is refilled from kTouch through SetTouch.
    /// </summary>
    private TouchExt GetTouchExt(Touch kTouch)
    {
        if (m_kTouchExtPools.Count > 0)
        {
            TouchExt t = m_kTouchExtPools.Dequeue();
            t.SetTouch(kTouch);

            return t;
        }

        return new TouchExt(kTouch);
    }

    /// <summary>
    /// Dropping m_updater makes the next Run look it up again. The three skill callbacks are left
    /// as they are.
    /// </summary>
    void Clear()
    {
        m_updater = null;
        m_kRightGO = null;
        m_kLeftGO = null;
        m_kLeftTouch = null;
        m_kRightTouch = null;

        leftTouchCallBack = null;
        rightTouchCallBack = null;
        rightJoystickCallBack = null;
        SkillLineCallBack = null;
    }
}

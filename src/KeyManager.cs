/*
 * Turns W, A, S and D presses read from IMGUI events into a simulated left-joystick touch passed
 * to leftTouchCallBack. Each key's latest press time is stored, and the more recently pressed key
 * of each opposing pair decides the direction. The touch is placed 20 units from the scaled thumb
 * center. The first direction sends a Began touch at the center, every key change while a
 * direction is held sends a Moved touch, and releasing all keys sends Ended; Run hooks OnGUI into
 * GlobalTimer.
 */
using UnityEngine;
using System.Collections.Generic;
using Engine;
public class KeyManager
{
    public TouchManager.TouchCallBack leftTouchCallBack;

    private TouchExt m_kLeftTouch;
    /// <summary>
    /// Press time per key, 0 when released; the constructor seeds all four keys because
    /// ChangeKeysToType reads them directly.
    /// </summary>
    private Dictionary<KeyCode, float> KeyCodeTimer;
    private Vector2 m_thumbCenter = new Vector2(100, 100);
    private bool m_isFirstDown = true;
    private bool m_isMoving = false;
    private static KeyManager instance;
    public KeyManager()
    {
        m_kLeftTouch = new TouchExt();
        m_kLeftTouch.position = new Vector2();

        KeyCodeTimer = new Dictionary<KeyCode, float>();
        KeyCodeTimer[KeyCode.W] = 0;
        KeyCodeTimer[KeyCode.A] = 0;
        KeyCodeTimer[KeyCode.S] = 0;
        KeyCodeTimer[KeyCode.D] = 0;

        // The joystick default position is scaled by screen width; AdjustThumbCenter recomputes it
        // from the MoveController's current default.
        m_thumbCenter = MoveController.JOYSTICK_LEFT_DEFAULT_POSITION * (Screen.width / GameTools.DEFAULT_SCREEN_WIDTH);
    }
    
    public static KeyManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new KeyManager();
            }
            return instance;
        }
    }

    public static KeyManager GetInstance()
    {
        return Instance;
    }

    public void AdjustThumbCenter()
    {
        m_thumbCenter = Singleton<MoveController>.Instance.tempJoystickLeftDefPos * (Screen.width / GameTools.DEFAULT_SCREEN_WIDTH);
    }

	public void Run(bool bRun = true)
	{
        if (bRun)
        {
            SingletonMonoBehaviour<GlobalTimer>.Instance.onGUI += OnGUI;
        }
        else
        {
            SingletonMonoBehaviour<GlobalTimer>.Instance.onGUI -= OnGUI;
        }
	}

    void OnGUI(float dt)
    {
        Event _event = Event.current;

        // Without a callback, events are dropped and key state is not recorded.
        if (leftTouchCallBack == null)
        {
            return;
        }

        if (_event.type == EventType.KeyDown)
        {
            KeyDownHandle(_event.keyCode);
        }
        else if (_event.type == EventType.KeyUp)
        {
            KeyUpHandle(_event.keyCode);
        }
    }

    void KeyDownHandle(KeyCode keyCode)
    {
        if (KeyCodeTimer.ContainsKey(keyCode))
        {
            WASDKeyStateChange(keyCode, true);
        }
    }

    void KeyUpHandle(KeyCode keyCode)
    {
        if (KeyCodeTimer.ContainsKey(keyCode))
        {
            WASDKeyStateChange(keyCode, false);
        }
    }

    void WASDKeyStateChange(KeyCode keyCode, bool state)
    {
        KeyCodeTimer[keyCode] = state ? Time.time : 0;

        int dx;
        int dy;
        ChangeKeysToType(KeyCodeTimer, out dx, out dy);
        
        if (dx != 0 || dy != 0)
        {
            int DISTANCE = 20;
            
            if (!m_isMoving)
            {
                // A Began touch at the center is sent before the first Moved touch.
                FirstKeyDown();
            }
            
            m_kLeftTouch.phase = TouchPhase.Moved;
            
            // With the center at (100, 100), dx 1 and dy -1 place the touch at (120, 80).
            m_kLeftTouch.position.x = m_thumbCenter.x + DISTANCE * dx;
            m_kLeftTouch.position.y = m_thumbCenter.y + DISTANCE * dy;
            
            leftTouchCallBack(m_kLeftTouch, null);
        }
        else if (m_isMoving)
        {
            LastKeyUp();
        }
    }

    ///第一次按下触发
    void FirstKeyDown()
    {
        m_isMoving = true;

        m_kLeftTouch.phase = TouchPhase.Began;
        
        m_kLeftTouch.position.x = m_thumbCenter.x;
        m_kLeftTouch.position.y = m_thumbCenter.y;
        leftTouchCallBack(m_kLeftTouch, null);
    }

    ///最后一个按键弹出触发
    void LastKeyUp()
    {
        m_isMoving = false;
        m_kLeftTouch.phase = TouchPhase.Ended;
        leftTouchCallBack(m_kLeftTouch, null);
    }

    private void ChangeKeysToType(Dictionary<KeyCode, float> keyMap, out int dx, out int dy)
    {
        dx = 0;
        dy = 0;

        float up = keyMap[KeyCode.W];
        float left = keyMap[KeyCode.A];
        float down = keyMap[KeyCode.S];
        float right = keyMap[KeyCode.D];

        // The later press wins: A at 2.0 s and D at 3.5 s give dx 1; releasing D sets it to 0, so
        // A wins and dx becomes -1. Equal values, as when both keys are up, give 0.
        if (right > left)
        {
            dx = 1;

            if (down > up)
            {
                dy = -1;
            }
            else if (down < up)
            {
                dy = 1;
            }
        }
        else if (right < left)
        {
            dx = -1;

            if (down > up)
            {
                dy = -1;
            }
            else if (down < up)
            {
                dy = 1;
            }
        }
        else
        {
            if (down > up)
            {
                dy = -1;
            }
            else if (down < up)
            {
                dy = 1;
            }
        }
    }

}

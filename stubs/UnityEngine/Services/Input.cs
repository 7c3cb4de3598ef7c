// Stand-in for Unity's Input (UnityEngine): key state and the mouse set by the host (SetKey, SetMouse), one-frame Down/Up edges, no touches.
using System;
using System.Collections.Generic;

namespace UnityEngine;

public enum KeyCode
{
    None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
    Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
    A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
    Delete = 127, UpArrow = 273, DownArrow, RightArrow, LeftArrow,
    F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
    RightShift = 303, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt,
    Mouse0 = 323, Mouse1, Mouse2,
}

public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

public struct Touch
{
    public int fingerId { get; set; }
    public Vector2 position { get; set; }
    public Vector2 deltaPosition { get; set; }
    public TouchPhase phase { get; set; }
}

public static class Input
{
    static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();

    public static bool GetKey(KeyCode key) => held.Contains(key);
    public static bool GetKeyDown(KeyCode key) => down.Contains(key);
    public static bool GetKeyUp(KeyCode key) => up.Contains(key);

    // In screen pixels from the bottom left, as Unity gives it.
    public static Vector3 mousePosition { get; private set; }
    static bool mouseHeld;
    public static Touch[] touches => Array.Empty<Touch>();
    public static int touchCount => 0;

    // Stand-in only: the host presses or releases a key; this also posts the IMGUI KeyDown/KeyUp event (Event.current).
    public static void SetKey(KeyCode key, bool isDown)
    {
        if (isDown ? !held.Add(key) : !held.Remove(key)) return;
        (isDown ? down : up).Add(key);
        Event.Post(new Event { type = isDown ? EventType.KeyDown : EventType.KeyUp, keyCode = key });
    }

    // Stand-in only: the host moves the mouse and holds or releases its button; this posts the IMGUI MouseDown or
    // MouseUp event, or MouseDrag for a move while it is held.
    public static void SetMouse(Vector2 position, bool pressed)
    {
        EventType? type = pressed != mouseHeld ? (pressed ? EventType.MouseDown : EventType.MouseUp) : pressed && position != (Vector2)mousePosition ? EventType.MouseDrag : null;
        mousePosition = position;
        mouseHeld = pressed;
        if (type != null) Event.Post(new Event { type = type.Value, clickCount = 1 });
    }

    // Called by EngineLoop at the end of each frame: Down/Up edges and an OnGUI button's press last one frame.
    internal static void EndFrame()
    {
        down.Clear();
        up.Clear();
        GUI.pressed = null;
    }

    // Clears all key and mouse state (for a fresh run).
    internal static void Reset()
    {
        held.Clear();
        mousePosition = Vector3.zero;
        mouseHeld = false;
        EndFrame();
        Event.Clear();
    }
}

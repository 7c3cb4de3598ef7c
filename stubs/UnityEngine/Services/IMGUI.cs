// Stand-in for Unity's immediate-mode GUI types (UnityEngine GUI, Event, EventType): nothing is drawn; Event.current is the frame's pending input event, then Repaint; a button is pressed by its label.
using System.Collections.Generic;

namespace UnityEngine;

public enum EventType { MouseDown = 0, MouseUp = 1, MouseDrag = 3, KeyDown = 4, KeyUp = 5, Repaint = 7 }

public static class GUI
{
    internal static string pressed;

    // True once, in the frame the host pressed the button of this label.
    public static bool Button(Rect position, string text)
    {
        if (text != pressed) return false;
        pressed = null;
        return true;
    }

    // Stand-in only: the host presses the OnGUI button labelled text (it answers in the next frame's OnGUI).
    public static void Press(string text) => pressed = text;
}

public class Event
{
    static readonly Queue<Event> pending = new Queue<Event>();

    public EventType type { get; set; }
    public KeyCode keyCode { get; set; }
    public int clickCount { get; set; }
    public bool isMouse => type == EventType.MouseDown || type == EventType.MouseUp || type == EventType.MouseDrag;

    // One queued event per frame (posted by Input.SetKey and SetMouse); a Repaint event when none is pending.
    public static Event current => pending.Count > 0 ? pending.Peek() : new Event { type = EventType.Repaint };

    internal static bool Pending => pending.Count > 0;
    internal static void Post(Event e) => pending.Enqueue(e);
    internal static void Consume() { if (pending.Count > 0) pending.Dequeue(); }
    internal static void Clear() => pending.Clear();
}

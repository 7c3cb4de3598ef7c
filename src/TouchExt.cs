using UnityEngine;

/// <summary>
/// A touch the input code can build and change itself: copied from an engine Touch, or made up by
/// TouchManager's mouse path and KeyManager's W, A, S, D keys.
/// </summary>
public class TouchExt
{
    public int fingerId;
    public TouchPhase phase;
    public Vector2 position;
    public Vector2 direction;
    public int tapCount;

    public TouchExt()
    {
    }

    public TouchExt(Touch kTouch)
    {
        SetTouch(kTouch);
    }

    public void SetTouch(Touch kTouch)
    {
        fingerId = kTouch.fingerId;
        phase = kTouch.phase;
        position = kTouch.position;
        direction = kTouch.deltaPosition.normalized;
    }
}

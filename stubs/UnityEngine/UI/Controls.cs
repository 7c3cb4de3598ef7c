// Stand-in for Unity's uGUI controls (Selectable, Button, Toggle, Slider, InputField, ScrollRect, Dropdown): values kept, listeners called on change.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI;

public class Selectable : UIBehaviour, IPointerDownHandler
{
    private bool m_Interactable = true;
    public bool interactable { get => m_Interactable; set => m_Interactable = value; }
    /// <summary>
    /// Unity also requires every parent CanvasGroup to allow interaction; this stub checks only the
    /// control's own flag.
    /// </summary>
    public virtual bool IsInteractable() => m_Interactable;

    // Pressing an interactable control selects it in the current EventSystem.
    public virtual void OnPointerDown(PointerEventData eventData)
    {
        EventSystem es = EventSystem.current;
        if (IsInteractable() && es != null) es.SetSelectedGameObject(gameObject, eventData);
    }
}

public class Button : Selectable, IPointerClickHandler
{
    public class ButtonClickedEvent : UnityEvent { }

    private ButtonClickedEvent m_OnClick = new ButtonClickedEvent();
    public ButtonClickedEvent onClick { get => m_OnClick; set => m_OnClick = value; }

    /// <summary>
    /// Any pointer button clicks here, while Unity's Button ignores every button but the left one.
    /// </summary>
    public virtual void OnPointerClick(PointerEventData eventData)
    {
        if (IsActive() && IsInteractable()) m_OnClick.Invoke();
    }
}

public class Toggle : Selectable, IPointerClickHandler
{
    public class ToggleEvent : UnityEvent<bool> { }

    private bool m_IsOn;
    private ToggleEvent m_OnValueChanged = new ToggleEvent();
    public ToggleEvent onValueChanged { get => m_OnValueChanged; set => m_OnValueChanged = value; }

    public bool isOn
    {
        get => m_IsOn;
        set { if (m_IsOn == value) return; m_IsOn = value; m_OnValueChanged.Invoke(value); }
    }

    /// <summary>
    /// Every pointer button flips the toggle here; Unity's Toggle reacts only to the left button
    /// and also honours a ToggleGroup, which this stub does not have.
    /// </summary>
    public virtual void OnPointerClick(PointerEventData eventData)
    {
        if (IsActive() && IsInteractable()) isOn = !isOn;
    }
}

public class Slider : Selectable
{
    public class SliderEvent : UnityEvent<float> { }

    private RectTransform m_FillRect;
    private float m_MinValue;
    private float m_MaxValue = 1f;
    private bool m_WholeNumbers;
    private float m_Value;
    private SliderEvent m_OnValueChanged = new SliderEvent();

    /// <summary>
    /// The fill rect is only stored; Unity resizes it to show the value.
    /// </summary>
    public RectTransform fillRect { get => m_FillRect; set => m_FillRect = value; }
    public SliderEvent onValueChanged { get => m_OnValueChanged; set => m_OnValueChanged = value; }
    public float minValue { get => m_MinValue; set { m_MinValue = value; Set(m_Value); } }
    public float maxValue { get => m_MaxValue; set { m_MaxValue = value; Set(m_Value); } }
    public bool wholeNumbers { get => m_WholeNumbers; set { m_WholeNumbers = value; Set(m_Value); } }
    public float value { get => m_Value; set => Set(value); }

    // Clamped to [minValue, maxValue] (rounded with wholeNumbers); listeners run only when the value changes.
    private void Set(float input)
    {
        float v = Math.Max(m_MinValue, Math.Min(m_MaxValue, input));
        if (m_WholeNumbers) v = MathF.Round(v);
        if (v == m_Value) return;
        m_Value = v;
        m_OnValueChanged.Invoke(v);
    }
}

public class InputField : Selectable
{
    public class OnChangeEvent : UnityEvent<string> { }

    private string m_Text = "";
    private OnChangeEvent m_OnValueChanged = new OnChangeEvent();
    public OnChangeEvent onValueChanged { get => m_OnValueChanged; set => m_OnValueChanged = value; }

    public string text
    {
        get => m_Text;
        // Unity's InputField also cuts the text to its character limit before storing it; this
        // stub keeps any text as given.
        set { value ??= ""; if (m_Text == value) return; m_Text = value; m_OnValueChanged.Invoke(value); }
    }
}

/// <summary>
/// Only OptionData is defined; Unity's Dropdown also holds the option list, the selected value and
/// its change event.
/// </summary>
public class Dropdown : Selectable
{
    public class OptionData
    {
        public string text { get; set; }
    }
}

// Dragging moves the content inside the viewport (clamped, no inertia or elasticity).
// Normalized positions: 0 = content's left/bottom edge at the viewport's, 1 = right/top edge at the viewport's.
public class ScrollRect : UIBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    public class ScrollRectEvent : UnityEvent<Vector2> { }

    private RectTransform m_Content;
    private RectTransform m_Viewport;
    private bool m_Horizontal = true;
    private bool m_Vertical = true;
    private ScrollRectEvent m_OnValueChanged = new ScrollRectEvent();
    private bool m_Dragging;
    private Vector2 m_PointerStart;
    private Vector2 m_ContentStart;

    public RectTransform content { get => m_Content; set => m_Content = value; }
    public RectTransform viewport { get => m_Viewport; set => m_Viewport = value; }
    public bool horizontal { get => m_Horizontal; set => m_Horizontal = value; }
    public bool vertical { get => m_Vertical; set => m_Vertical = value; }
    public ScrollRectEvent onValueChanged { get => m_OnValueChanged; set => m_OnValueChanged = value; }

    public float horizontalNormalizedPosition { get => GetNormalized(0); set => SetNormalized(0, value); }
    public float verticalNormalizedPosition { get => GetNormalized(1); set => SetNormalized(1, value); }

    public virtual void OnBeginDrag(PointerEventData eventData)
    {
        if (eventData == null || !IsActive() || m_Content == null) return;
        m_Dragging = true;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(ViewRect, eventData.position, null, out m_PointerStart);
        m_ContentStart = m_Content.anchoredPosition;
    }

    public virtual void OnDrag(PointerEventData eventData)
    {
        if (eventData == null || !m_Dragging || !IsActive() || m_Content == null) return;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(ViewRect, eventData.position, null, out Vector2 pointer);
        float x = m_Horizontal ? ClampAxis(0, m_ContentStart.x + pointer.x - m_PointerStart.x) : m_ContentStart.x;
        float y = m_Vertical ? ClampAxis(1, m_ContentStart.y + pointer.y - m_PointerStart.y) : m_ContentStart.y;
        SetContentPosition(new Vector2(x, y));
    }

    public virtual void OnEndDrag(PointerEventData eventData) => m_Dragging = false;

    private RectTransform ViewRect => m_Viewport != null ? m_Viewport : transform as RectTransform;

    private static float Axis(Vector2 v, int axis) => axis == 0 ? v.x : v.y;

    // Offset of the content's min edge from the viewport's min edge when anchoredPosition is 0 on this axis,
    // and how much of the content is hidden (content size - viewport size).
    private void Measure(int axis, out float offset, out float hidden)
    {
        offset = 0f; hidden = 0f;
        RectTransform view = ViewRect;
        if (m_Content == null || view == null) return;
        Rect c = m_Content.rect, v = view.rect;
        float viewSize = axis == 0 ? v.width : v.height;
        float aMin = Axis(m_Content.anchorMin, axis), aMax = Axis(m_Content.anchorMax, axis), pivot = Axis(m_Content.pivot, axis);
        offset = (aMin + (aMax - aMin) * pivot) * viewSize + (axis == 0 ? c.x : c.y);
        hidden = (axis == 0 ? c.width : c.height) - viewSize;
    }

    private float GetNormalized(int axis)
    {
        if (m_Content == null) return 0f;
        Measure(axis, out float offset, out float hidden);
        float contentMin = offset + Axis(m_Content.anchoredPosition, axis);
        if (hidden <= 0f) return contentMin < 0f ? 1f : 0f;
        return -contentMin / hidden;
    }

    private void SetNormalized(int axis, float value)
    {
        if (m_Content == null) return;
        Measure(axis, out float offset, out float hidden);
        float pos = -value * Math.Max(hidden, 0f) - offset;
        Vector2 ap = m_Content.anchoredPosition;
        SetContentPosition(axis == 0 ? new Vector2(pos, ap.y) : new Vector2(ap.x, pos));
    }

    private float ClampAxis(int axis, float pos)
    {
        Measure(axis, out float offset, out float hidden);
        float hi = -offset, lo = -Math.Max(hidden, 0f) - offset;
        return Math.Max(lo, Math.Min(hi, pos));
    }

    private void SetContentPosition(Vector2 pos)
    {
        Vector2 old = m_Content.anchoredPosition;
        if (old.x == pos.x && old.y == pos.y) return;
        m_Content.anchoredPosition = pos;
        m_OnValueChanged.Invoke(new Vector2(GetNormalized(0), GetNormalized(1)));
    }
}

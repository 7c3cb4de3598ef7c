// Stand-in for Unity's UnityEngine.EventSystems: EventSystem (current, selection), event data, handler interfaces, input modules; no raycasting.
using System;
using System.Collections.Generic;

namespace UnityEngine.EventSystems;

public abstract class UIBehaviour : MonoBehaviour
{
    protected virtual void OnEnable() { }
    protected virtual void OnDisable() { }
    public virtual bool IsActive() => isActiveAndEnabled;
}

public class EventSystem : UIBehaviour
{
    private static readonly List<EventSystem> s_Enabled = new List<EventSystem>();
    private GameObject m_CurrentSelected;
    private int m_DragThreshold = 10;

    // The most recently enabled EventSystem that is still alive and enabled.
    public static EventSystem current
    {
        get
        {
            for (int i = s_Enabled.Count - 1; i >= 0; i--)
            {
                if (s_Enabled[i] == null) { s_Enabled.RemoveAt(i); continue; }
                return s_Enabled[i];
            }
            return null;
        }
    }

    public GameObject currentSelectedGameObject => m_CurrentSelected;
    public int pixelDragThreshold { get => m_DragThreshold; set => m_DragThreshold = value; }

    public void SetSelectedGameObject(GameObject selected) => SetSelectedGameObject(selected, new BaseEventData(this));

    // Sends OnDeselect to the old selection and OnSelect to the new one.
    public void SetSelectedGameObject(GameObject selected, BaseEventData pointer)
    {
        // Unity refuses, with an error, a selection change that starts while another is still
        // running; this stub has no such guard, so a handler that selects again runs nested.
        if (m_CurrentSelected == selected) return;
        GameObject old = m_CurrentSelected;
        m_CurrentSelected = selected;
        Execute<IDeselectHandler>(old, h => h.OnDeselect(pointer));
        Execute<ISelectHandler>(selected, h => h.OnSelect(pointer));
    }

    // Nothing is rendered, so no UI element is ever hit.
    public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults) => raycastResults.Clear();

    protected override void OnEnable() { s_Enabled.Remove(this); s_Enabled.Add(this); }
    protected override void OnDisable() { s_Enabled.Remove(this); }

    // Calls the handler on every active and enabled component of go that implements T.
    internal static void Execute<T>(GameObject go, Action<T> call) where T : class
    {
        if (go == null) return;
        foreach (Component c in go.GetComponentsInChildren<Component>(true))
        {
            if (c.gameObject != go || c is not T handler) continue;
            if (c is Behaviour b && !b.isActiveAndEnabled) continue;
            call(handler);
        }
    }
}

public class BaseEventData
{
    private readonly EventSystem m_EventSystem;
    public BaseEventData(EventSystem eventSystem) { m_EventSystem = eventSystem; }
}

public class PointerEventData : BaseEventData
{
    /// <summary>
    /// Unity's PointerEventData also carries the pressed button and the press, drag and hover
    /// targets; only these fields exist here, so handlers cannot tell buttons apart.
    /// </summary>
    public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
    public Vector2 position { get; set; }
    public Vector2 delta { get; set; }
    public int pointerId { get; set; }
    // Read-only in Unity (taken from the press raycast); settable here since nothing raycasts.
    public Camera pressEventCamera { get; set; }
}

public class AxisEventData : BaseEventData
{
    public AxisEventData(EventSystem eventSystem) : base(eventSystem) { }
}

public struct RaycastResult
{
    public GameObject gameObject { get; set; }
}

public abstract class BaseInputModule : UIBehaviour { }
public class StandaloneInputModule : BaseInputModule { }
public class TouchInputModule : BaseInputModule { }

public interface IEventSystemHandler { }
public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
public interface IInitializePotentialDragHandler : IEventSystemHandler { void OnInitializePotentialDrag(PointerEventData eventData); }
public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
public interface IDropHandler : IEventSystemHandler { void OnDrop(PointerEventData eventData); }
public interface IScrollHandler : IEventSystemHandler { void OnScroll(PointerEventData eventData); }
public interface IUpdateSelectedHandler : IEventSystemHandler { void OnUpdateSelected(BaseEventData eventData); }
public interface ISelectHandler : IEventSystemHandler { void OnSelect(BaseEventData eventData); }
public interface IDeselectHandler : IEventSystemHandler { void OnDeselect(BaseEventData eventData); }
public interface IMoveHandler : IEventSystemHandler { void OnMove(AxisEventData eventData); }
public interface ISubmitHandler : IEventSystemHandler { void OnSubmit(BaseEventData eventData); }
public interface ICancelHandler : IEventSystemHandler { void OnCancel(BaseEventData eventData); }

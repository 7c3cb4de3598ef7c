/*
 * Relays a GameObject's UGUI events to delegates added from code. AddListener, either the static
 * method or the GameObject extension, finds the object's UGUIEventHandlerBase or adds one, then
 * appends the listener to the delegate field matching the event type. When the EventSystem calls
 * one of the handler interface methods, the method passes that field to Call, which invokes it
 * with this component's GameObject and the event data. Seven event types have a delegate field;
 * the other types register nothing.
 */
using System;
using UGUIExtend;
using UnityEngine;
using UnityEngine.EventSystems;

namespace UGUIExtend
{
    /// <summary>
    /// UGUI events a listener can be added for. Names of the same event (PointerClick,
    /// POINTER_CLICK, UGUI_OnClick, ON_POINTER_CLICK) share its value.
    /// </summary>
    public enum UGUIEventType
    {
        ON_POINTER_ENTER,
        ON_POINTER_EXIT,
        ON_POINTER_DOWN,
        ON_POINTER_UP,
        ON_POINTER_CLICK,
        ON_BEGIN_DRAG,
        ON_DRAG,
        ON_END_DRAG,
        ON_SCROLL,
        ON_UPDATE_SELECTED,
        ON_DESELECT,
        ON_MOVE,
        ON_SUBMIT,
        ON_CANCEL,
        ON_END_EDIT,
        ON_VALUE_CHANGE,
        DEFAULT,
        /// <summary>
        /// OnSelect takes the value after DEFAULT (17) and is the only name AddListener matches for
        /// select events.
        /// </summary>
        OnSelect,
        /// <summary>
        /// Each alias equals its ON_ value, so AddListener's switch treats PointerClick,
        /// POINTER_CLICK and UGUI_OnClick exactly like ON_POINTER_CLICK.
        /// </summary>
        PointerDown = ON_POINTER_DOWN,
        PointerUp = ON_POINTER_UP,
        PointerClick = ON_POINTER_CLICK,
        POINTER_CLICK = ON_POINTER_CLICK,
        UGUI_OnClick = ON_POINTER_CLICK,
        OnBeginDrag = ON_BEGIN_DRAG,
        BEGIN_DRAG = ON_BEGIN_DRAG,
        DRAG = ON_DRAG,
        OnEndDrag = ON_END_DRAG,
        END_DRAG = ON_END_DRAG,
    }
}

/// <summary>
/// Relays the UGUI pointer, drag and select events of its GameObject to listeners, each called
/// with the GameObject and the event data.
/// </summary>
public class UGUIEventHandlerBase : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerClickHandler,
    IBeginDragHandler, IDragHandler, IEndDragHandler, ISelectHandler
{
    public Action<GameObject, BaseEventData> onPointerDown;
    public Action<GameObject, BaseEventData> onPointerUp;
    public Action<GameObject, BaseEventData> onPointerClick;
    public Action<GameObject, BaseEventData> onBeginDrag;
    public Action<GameObject, BaseEventData> onDrag;
    public Action<GameObject, BaseEventData> onEndDrag;
    public Action<GameObject, BaseEventData> onSelect;

    /// <summary>
    /// Adds the relay to go if it has none, then the listener for the event of that type.
    /// </summary>
    public static void AddListener(GameObject go, UGUIEventType type, Action<GameObject, BaseEventData> listener)
    {
        UGUIEventHandlerBase handler = go.GetComponent<UGUIEventHandlerBase>();
        // A GameObject gets one relay, reused by later calls, so listeners add up; adding the same
        // listener twice makes it run twice per event.
        if (handler == null)
        {
            handler = go.AddComponent<UGUIEventHandlerBase>();
        }
        // Types with no case, such as ON_SCROLL or ON_POINTER_ENTER, still add the component but
        // no listener.
        switch (type)
        {
            case UGUIEventType.ON_POINTER_DOWN: handler.onPointerDown += listener; break;
            case UGUIEventType.ON_POINTER_UP: handler.onPointerUp += listener; break;
            case UGUIEventType.ON_POINTER_CLICK: handler.onPointerClick += listener; break;
            case UGUIEventType.ON_BEGIN_DRAG: handler.onBeginDrag += listener; break;
            case UGUIEventType.ON_DRAG: handler.onDrag += listener; break;
            case UGUIEventType.ON_END_DRAG: handler.onEndDrag += listener; break;
            case UGUIEventType.OnSelect: handler.onSelect += listener; break;
        }
    }

    public void OnPointerDown(PointerEventData eventData) { Call(onPointerDown, eventData); }
    public void OnPointerUp(PointerEventData eventData) { Call(onPointerUp, eventData); }
    public void OnPointerClick(PointerEventData eventData) { Call(onPointerClick, eventData); }
    public void OnBeginDrag(PointerEventData eventData) { Call(onBeginDrag, eventData); }
    public void OnDrag(PointerEventData eventData) { Call(onDrag, eventData); }
    public void OnEndDrag(PointerEventData eventData) { Call(onEndDrag, eventData); }
    public void OnSelect(BaseEventData eventData) { Call(onSelect, eventData); }

    private void Call(Action<GameObject, BaseEventData> listener, BaseEventData eventData)
    {
        // A field stays null until a listener is added for its event, and events for it are then
        // dropped here.
        if (listener != null)
        {
            listener(gameObject, eventData);
        }
    }
}

public static class UGUIEventHandlerExtends
{
    /// <summary>
    /// Lets callers write go.AddListener(type, listener).
    /// </summary>
    public static void AddListener(this GameObject go, UGUIEventType type, Action<GameObject, BaseEventData> listener)
    {
        UGUIEventHandlerBase.AddListener(go, type, listener);
    }
}

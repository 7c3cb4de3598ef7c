/*
 * Translates IMGUI mouse down, up and drag events into MouseEventType callbacks, passing the
 * EventSystem's currently selected GameObject. A click count of 2 raises MouseDBClick after the
 * matching event.
 */
using UnityEngine;
using UnityEngine.EventSystems;
public class MouseManager : Singleton<MouseManager>
{
	public enum MouseEventType
	{  
		MouseDown,
		MouseUp,
		MouseDrag,
		MouseClick,
		MouseDBClick,
	}

	
	public delegate void MouseCallBack(MouseEventType kEvt, GameObject kGO);
	public MouseCallBack mouseCallBack;

	public MouseManager()
	{
	}
	
	public void Run(bool bRun = true)
	{
	}
	
	private void OnGUI(float dt)
	{
        if (mouseCallBack == null)
            return;

	    // The GameObject comes from the UI selection, not from a raycast at the mouse position.
	    GameObject guiSelectedGo = EventSystem.current.currentSelectedGameObject;

		Event _event = Event.current; 

		if (_event.isMouse)
		{
			switch (_event.type)
			{
			case EventType.MouseDown:
                mouseCallBack(MouseEventType.MouseDown, guiSelectedGo);
				break;
			case EventType.MouseUp:
                mouseCallBack(MouseEventType.MouseUp, guiSelectedGo);
				break;
			case EventType.MouseDrag:
                mouseCallBack(MouseEventType.MouseDrag, guiSelectedGo);
				break;
			}

			if (_event.clickCount == 2)
			{
                mouseCallBack(MouseEventType.MouseDBClick, guiSelectedGo);
			}
		}
	}
}

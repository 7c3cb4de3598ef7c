/*
 * Turns touches into skill casts for the main role. OnTouch routes each phase to press, drag or
 * release, which share the IsPointDown and isDrag flags. A press inside the joystick arms it and
 * starts a drag. If IsDynamic, a press elsewhere moves the joystick under the finger, unless it
 * lands on a Selectable under the same UI root. Drags clamp the thumb to the joystick radius and
 * pass a normalized direction to the SkillCursor if one has loaded. On release, a drag either
 * cancels over cancelRect or turns the role and calls RoleUseSkill.
 */
using Engine;
using Engine.Utility;
using LuaFramework;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class DynamicSkillJoystick : MonoBehaviour
{
	/// <summary>
	/// FixedDir never loads a cursor prefab. Together with Squre and FixedFan, it also casts
	/// without a target position.
	/// </summary>
	public SkillCursor.CursorType cursorType = SkillCursor.CursorType.FixedDir;

	/// <summary>
	/// The world distance a full-radius drag maps to when the target position is computed in OnEnd.
	/// </summary>
	public float SkillRadius = 6f;

	public float SkillHurtRadius = 3f;

	public float SkillAngle = 60f;

	public bool IsDynamic = true;

	protected RectTransform cachedRectTransform;

	protected Canvas cachedRootCanvas;

	protected Vector2 origPos;

	public GameObject root;

	public RectTransform thumb;

	public RectTransform joystick;

	public SkillCursor cursor;

	public RectTransform cancelRect;

	public Vector2 startPos;

	/// <summary>
	/// Half the joystick width, set in Awake. It is the clamp length for the thumb and the divisor
	/// that normalizes drag vectors.
	/// </summary>
	protected float radius;

	protected bool isDrag;

	protected bool IsPointDown;

	/// <summary>
	/// Reused for every raycast so each press does not allocate a new list.
	/// </summary>
	private List<RaycastResult> uiRaycastResultCache = new List<RaycastResult>();

	public int skillPos
	{
		get;
		set;
	}

	private void Awake()
	{
		// A joystick 200 wide gives a radius of 100.
		this.radius = this.joystick.rect.width * 0.5f;
		this.isDrag = false;
		this.IsPointDown = false;
		this.cachedRectTransform = (base.transform as RectTransform);
		// The parent must carry a Canvas, whose worldCamera drives every screen-to-local
		// conversion here.
		this.cachedRootCanvas = base.transform.parent.GetComponent<Canvas>();
		// Hide restores this position, undoing any move made by a dynamic press.
		this.origPos = this.cachedRectTransform.anchoredPosition;
	}

	protected virtual void Start()
	{
		this.Hide();
	}

	public virtual void Load()
	{
		// A cursor that already exists is kept, so a later Load does not instantiate a second one.
		if (this.cursor != null)
		{
			return;
		}
		if (this.cursorType != SkillCursor.CursorType.FixedDir)
		{
			// The prefab name is built from the enum name, so a type named X asks for
			// "SkillXCursor".
			string perfab = URLConst.GetUI(string.Format("Skill{0}Cursor", this.cursorType));
			Engine.ResourceManager.Instance.DownLoadBundle(perfab, delegate(object userData)
			{
				Resource resource = Engine.ResourceManager.Instance.GetResource(perfab, false);
				GameObject gameObject = resource.MainAsset as GameObject;
				gameObject = UnityEngine.Object.Instantiate<GameObject>(gameObject);
				this.cursor = gameObject.GetComponent<SkillCursor>();
				this.cursor.target = EntityMainRole.Instance.transform;
				this.cursor.radius = this.SkillRadius;
				this.cursor.hurtRadius = this.SkillHurtRadius;
				this.cursor.angle = this.SkillAngle;
				this.cursor.Hide();
				this.cursor.skillPos = this.skillPos;
			}, 500);
		}
		this.Hide();
	}

	public void OnTouch(TouchExt e)
	{
		// Touches are ignored while skillPos is zero or negative or the object is inactive.
		if (this.skillPos <= 0 || !base.gameObject.activeSelf)
		{
			return;
		}
		if (e.phase == TouchPhase.Began)
		{
			this.OnPointerDown(e);
		}
		else if (e.phase == TouchPhase.Moved)
		{
			this.OnDrag(e);
		}
		else if (e.phase == TouchPhase.Ended || e.phase == TouchPhase.Canceled)
		{
			this.OnPointerUp(e);
		}
	}

	public void OnPointerDown(TouchExt e)
	{
		// Slot 2 accepts a press only at full energy, a percent of 1.
		if (this.skillPos == 2 && EntityMainRole.Instance.m_currentEnergyPercent < 1f)
		{
			return;
		}
		this.isDrag = false;
		Vector2 vector;
		// This point is in the joystick parent's space and is only used when the joystick is moved
		// to the finger.
		RectTransformUtility.ScreenPointToLocalPointInRectangle(this.joystick.parent as RectTransform, e.position, this.cachedRootCanvas.worldCamera, out vector);
		if (RectTransformUtility.RectangleContainsScreenPoint(this.joystick, e.position, this.cachedRootCanvas.worldCamera))
		{
			this.IsPointDown = true;
			this.DelayShowRange();
			this.OnBeginDrag(e);
		}
		else if (this.IsDynamic)
		{
			GameObject firstUIElement = this.GetFirstUIElement(e.position);
			// A press on a Selectable under the same root is left to that control and does not arm
			// the joystick.
			if (firstUIElement != null && firstUIElement.transform.root == base.transform.root && firstUIElement.transform.GetComponentInParent<UnityEngine.UI.Selectable>() != null)
			{
				Debug.LogWarning("OnPointerDown: " + firstUIElement);
			}
			else
			{
				this.cachedRectTransform.localPosition = new Vector2(vector.x, vector.y);
				this.IsPointDown = true;
				// The thumb is centered, so the first OnDrag sets its offset.
				this.thumb.localPosition = Vector3.zero;
				this.DelayShowRange();
			}
		}
	}

	protected GameObject GetFirstUIElement(Vector2 position)
	{
		EventSystem current = EventSystem.current;
		if (current != null)
		{
			PointerEventData eventData = new PointerEventData(current);
			eventData.position = position;
			this.uiRaycastResultCache.Clear();
			current.RaycastAll(eventData, this.uiRaycastResultCache);
			if (this.uiRaycastResultCache.Count > 0)
			{
				return this.uiRaycastResultCache[0].gameObject;
			}
			return null;
		}
		return null;
	}

	protected virtual void DelayShowRange()
	{
		if (this.cursor != null)
		{
			this.cursor.OnPointDown2(EntityMainRole.Instance.forward);
			this.cursor.Update();
		}
		this.Show();
	}

	public void OnBeginDrag(TouchExt e)
	{
		if (this.skillPos == 2 && EntityMainRole.Instance.m_currentEnergyPercent < 1f)
		{
			return;
		}
		if (this.IsPointDown)
		{
			this.isDrag = true;
			this.startPos = e.position;
			Vector2 vector;
			RectTransformUtility.ScreenPointToLocalPointInRectangle(this.joystick, e.position, this.cachedRootCanvas.worldCamera, out vector);
			// With a radius of 100, a local point (150,0) becomes (100,0), and the cursor receives
			// (1,0).
			if (vector.magnitude > this.radius)
			{
				vector = vector.normalized * this.radius;
			}
			// Mirroring flips only the displayed thumb. The cursor still gets the unflipped
			// vector.
			if (AppConst.IsMirror())
			{
				this.thumb.localPosition = new Vector2(-vector.x, -vector.y);
			}
			else
			{
				this.thumb.localPosition = new Vector2(vector.x, vector.y);
			}
			if (this.cursor != null)
			{
				this.cursor.OnBeginDrag(vector / this.radius);
			}
			this.Show();
		}
	}

	public void OnDrag(TouchExt e)
	{
		if (this.IsPointDown)
		{
			this.isDrag = true;
			Vector2 vector;
			RectTransformUtility.ScreenPointToLocalPointInRectangle(this.joystick, e.position, this.cachedRootCanvas.worldCamera, out vector);
			if (vector.magnitude > this.radius)
			{
				vector = vector.normalized * this.radius;
			}
			if (AppConst.IsMirror())
			{
				this.thumb.localPosition = new Vector2(-vector.x, -vector.y);
			}
			else
			{
				this.thumb.localPosition = new Vector2(vector.x, vector.y);
			}
			if (this.cursor != null)
			{
				this.cursor.OnDrag(vector / this.radius);
			}
		}
	}

	public void OnEndDrag(TouchExt e)
	{
	}

	public void OnEnd(TouchExt e)
	{
		if (this.isDrag && this.IsPointDown)
		{
			base.CancelInvoke("DelayShowRange");
			Vector2 vector;
			RectTransformUtility.ScreenPointToLocalPointInRectangle(this.joystick, e.position, this.cachedRootCanvas.worldCamera, out vector);
			// Unlike OnDrag, this vector is not clamped, so the value passed to the cursor can
			// exceed length 1.
			this.thumb.localPosition = vector;
			if (this.cursor != null)
			{
				this.cursor.OnEndDrag(vector / this.radius);
			}
			if (this.cancelRect)
			{
				Vector2 point;
				RectTransformUtility.ScreenPointToLocalPointInRectangle(this.cancelRect, e.position, this.cachedRootCanvas.worldCamera, out point);
				// Releasing inside cancelRect hides the joystick without casting.
				if (this.cancelRect.rect.Contains(point))
				{
					this.isDrag = false;
					this.Hide();
					return;
				}
			}
			this.Hide();
			Vector3 instruction_dir = new Vector3(vector.x, 0f, vector.y);
			EntityMainRole.Instance.RotateDir(instruction_dir);
			// With a radius of 100, a release at (50,0) and a SkillRadius of 6, the target is 3
			// units along world x from the role.
			Vector3 tar_pos = EntityMainRole.Instance.transform.position + instruction_dir / this.radius * this.SkillRadius;
			if (this.cursorType == SkillCursor.CursorType.FixedDir || this.cursorType == SkillCursor.CursorType.Squre || this.cursorType == SkillCursor.CursorType.FixedFan)
			{
				EntityMainRole.Instance.RoleUseSkill(this.skillPos, null, new Vector3?(EntityMainRole.Instance.transform.position), new Vector3?(instruction_dir), null);
			}
			else
			{
				EntityMainRole.Instance.RoleUseSkill(this.skillPos, null, new Vector3?(EntityMainRole.Instance.transform.position), new Vector3?(instruction_dir), new Vector3?(tar_pos));
			}
		}
	}

	public void OnPointerUp(TouchExt e)
	{
		if (this.IsPointDown)
		{
			if (this.isDrag)
			{
				this.OnEnd(e);
			}
			else if (this.cursorType == SkillCursor.CursorType.FixedCircle)
			{
				EntityMainRole.Instance.RoleUseSkill(this.skillPos);
			}
			// Both flags are cleared after any armed release, so the next touch starts fresh.
			this.isDrag = false;
			this.IsPointDown = false;
			base.CancelInvoke("DelayShowRange");
			this.Hide();
		}
	}

	protected virtual void Show()
	{
		if (this.cancelRect)
		{
			this.cancelRect.gameObject.SetActive(true);
		}
		if (this.root)
		{
			this.root.SetActive(true);
		}
	}

	protected virtual void Hide()
	{
		if (this.root)
		{
			this.root.SetActive(false);
		}
		if (this.cancelRect)
		{
			this.cancelRect.gameObject.SetActive(false);
		}
		if (this.cursor)
		{
			this.cursor.Hide();
		}
		// The joystick returns to its original anchor and the thumb to center.
		this.cachedRectTransform.anchoredPosition = this.origPos;
		this.thumb.localPosition = Vector3.zero;
	}
}

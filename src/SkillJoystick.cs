/*
 * Handles touch input on a skill button and relays it to a SkillCursor that is loaded on demand. A
 * press claims the pointer and shows the cursor after 0.1 s; a drag moves the thumb inside the
 * joystick circle and sends the normalized offset to the cursor. Releasing after a drag casts the
 * skill in the dragged direction unless the finger is inside cancelRect, while a release without a
 * drag casts only for FixedCircle. A pointerId of -100 marks the button as free, and slot 2
 * ignores input until energy is full.
 */
using LuaFramework;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SkillJoystick : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler, IPointerDownHandler, IPointerUpHandler
{
	public GameObject root;
	public RectTransform thumb;
	public RectTransform joystick;
	public SkillCursor.CursorType cursorType = SkillCursor.CursorType.FixedDir;
	/// <summary>
	/// Negative means no finger owns the joystick; it is reset to -100 after a release or cancel.
	/// </summary>
	public int pointerId = -100;

	/// <summary>
	/// These three values are copied onto the cursor when it loads; SkillRadius also scales the
	/// cast target point in OnEnd.
	/// </summary>
	public float SkillRadius = 6f;
	public float SkillHurtRadius = 3f;
	public float SkillAngle = 60f;
	public SkillCursor cursor;
	public RectTransform cancelRect;
	public Vector2 startPos;

	public int skillPos { get; set; }

	/// <summary>
	/// Half the joystick's rect width, taken in Awake; drag offsets are clamped to it and divided
	/// by it, so the cursor receives a vector no longer than 1.
	/// </summary>
	protected float radius ;
	protected bool isDrag;

	protected virtual void Awake()
	{
		radius = joystick.rect.width / 2f;
		isDrag = false;
	}

	protected virtual void Start()
	{
        Hide();
	}

    /// <summary>
    /// Returns early once a cursor exists. The prefab name comes from the enum name, e.g. FixedDir
    /// gives SkillFixedDirCursor, and the cursor is only created in the download callback, so it
    /// stays null until the bundle arrives.
    /// </summary>
    public virtual void Load()
	{
		if (cursor != null)
		{
			return;
		}
		if (cursorType != SkillCursor.CursorType.None)
		{
		    string perfab = URLConst.GetUI(string.Format("Skill{0}Cursor",cursorType));
		    Engine.ResourceManager.Instance.DownLoadBundle(perfab, delegate(object userData)
		    {
		        Engine.Resource r = Engine.ResourceManager.Instance.GetResource(perfab);
		        GameObject asset = r.MainAsset as GameObject;
		        asset = GameObject.Instantiate(asset);
		        cursor = asset.GetComponent<SkillCursor>();
		        cursor.target = EntityMainRole.Instance.transform;

		        cursor.radius = SkillRadius;
		        cursor.hurtRadius = SkillHurtRadius;
		        cursor.angle = SkillAngle;

		        cursor.skillPos = skillPos;

		        cursor.Hide();

		    }, 500);
		}
		Hide();
	}

	/// <summary>
	/// Slot 2 ignores presses below full energy. Only a free joystick takes the pointer, and the
	/// cursor appears 0.1 s later through DelayShowRange, so a drag that starts sooner cancels it.
	/// </summary>
	public void OnPointerDown(PointerEventData e)
	{
	    if (skillPos == 2)
	    {
	        if (EntityMainRole.Instance.m_currentEnergyPercent < 1)
	        {
	            return;
	        }
	    }
		if (pointerId < 0)
		{
			isDrag = false;
			pointerId = e.pointerId;
			CancelInvoke("DelayShowRange");
			Invoke("DelayShowRange", 0.1f);
		
		}
	}

	protected virtual void DelayShowRange()
	{
		// Aims along the role's facing and runs one Update so the cursor is in place before it is
		// shown.
		cursor.OnPointDown2(EntityMainRole.Instance.forward);
		cursor.Update();
		this.Show();
	}

	public void OnBeginDrag(PointerEventData e)
	{

	    if (skillPos == 2)
	    {
	        if (EntityMainRole.Instance.m_currentEnergyPercent < 1)
	        {
	            return;
	        }
	    }
		// The drag is accepted from the owning finger, or claims the joystick if it is free, so a
		// drag still works without a prior press.
		if (pointerId < 0 || pointerId == e.pointerId)
		{
			isDrag = true;
			CancelInvoke("DelayShowRange");
			pointerId = e.pointerId;
			this.startPos = e.position;
			Vector2 pos;
			RectTransformUtility.ScreenPointToLocalPointInRectangle(joystick, e.position, e.pressEventCamera, out pos);
			// Clamps to the joystick circle: with radius 100, a point at (150,0) becomes (100,0)
			// and reaches the cursor as (1,0).
			if (pos.magnitude > radius) {
				pos = pos.normalized * radius;
			}

		    // Mirror mode flips only the thumb; the cursor still receives the unflipped vector.
		    if (AppConst.IsMirror())
		    {
                thumb.localPosition = new Vector2(-pos.x, -pos.y);
            }
		    else
		    {
                thumb.localPosition = new Vector2(pos.x, pos.y);
            }
			if (cursor != null)
			{
				cursor.OnBeginDrag(pos / radius);
			}
			Show();

		}
	}

	public void OnDrag(PointerEventData e)
	{
		if (pointerId == e.pointerId)
		{
			isDrag = true;
			Vector2 pos;
			RectTransformUtility.ScreenPointToLocalPointInRectangle(joystick, e.position, e.pressEventCamera, out pos);
			if (pos.magnitude > radius) {
				pos = pos.normalized * radius;
			}
		    if (AppConst.IsMirror())
		    {
                thumb.localPosition = new Vector2(-pos.x, -pos.y);
            }
		    else
		    {
                thumb.localPosition = new Vector2(pos.x, pos.y);
            }

			if (cursor != null)
			{
				cursor.OnDrag(pos / radius);
			}
		}
	}

	public void OnEndDrag(PointerEventData e)
	{
		
	}

	public void OnEnd(PointerEventData e)
	{
		
		// Unlike the drag handlers, the release point is not clamped here, so pos / radius can
		// exceed 1. The cancel test converts the same screen point into cancelRect's local space.
		if (isDrag && pointerId == e.pointerId)
		{
			CancelInvoke("DelayShowRange");
			Vector2 pos;
			RectTransformUtility.ScreenPointToLocalPointInRectangle(joystick, e.position, e.pressEventCamera, out pos);
			thumb.localPosition = pos;
			
			if (cursor != null )
			{
				
				cursor.OnEndDrag(pos / radius);
			}
			Vector2 cancelReaclive;
			RectTransformUtility.ScreenPointToLocalPointInRectangle(cancelRect, e.position, e.pressEventCamera, out cancelReaclive);
			if (cancelRect.rect.Contains(cancelReaclive))
			{
				pointerId = -100;
				isDrag = false;
				this.Hide();
			}
			else
			{

             
			    this.Hide();

			    Vector3 dir = new Vector3(pos.x, 0, pos.y);

			    EntityMainRole.Instance.RotateDir(dir);
			    
				// The target is the role's position plus the stick offset rescaled from joystick
				// units to skill range, e.g. a 50 offset with radius 100 and SkillRadius 6 lands 3
				// units away.
				Vector3 relativePos = EntityMainRole.Instance.transform.position + (dir / radius * SkillRadius);

				bool s = (cursorType == SkillCursor.CursorType.FixedDir
				         || cursorType == SkillCursor.CursorType.Squre
				         ||cursorType==SkillCursor.CursorType.FixedFan); 
				if (s)//固定方向不用这个参数
				{
					//固定方向Squre就算有目标也不改变，Fan攻击是不可移动的
				  EntityMainRole.Instance.RoleUseSkill(skillPos, null, EntityMainRole.Instance.transform.position, dir, null);
				}
				else
				{
					EntityMainRole.Instance.RoleUseSkill(skillPos, null, EntityMainRole.Instance.transform.position, dir, relativePos);
				}
			}
		}
	}

	/// <summary>
	/// After the owning finger lifts, the pointer is always freed and the button hidden, whether
	/// the skill was cast, cancelled or not cast.
	/// </summary>
	public void OnPointerUp(PointerEventData e)
	{

		if (pointerId == e.pointerId)
		{


			if (isDrag)
			{
				OnEnd(e);
            }
			else
			{
                //释放消除
			    if (cursorType == SkillCursor.CursorType.FixedCircle)
			    {
                    int skillPos = this.skillPos;
			        EntityMainRole.Instance.RoleUseSkill((int)skillPos);
                }
			}
			isDrag = false;
			pointerId = -100;
			CancelInvoke("DelayShowRange");
			Hide();
		}
	}

	protected virtual void Show()
	{
		cancelRect.gameObject.SetActive(true);
	    root.SetActive(true);
	}

	protected virtual void Hide()
	{
	    root.SetActive(false);
		cancelRect.gameObject.SetActive(false);
		if (cursor != null)
		{
			cursor.Hide();
		}
	}

}

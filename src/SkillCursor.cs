/*
 * Draws a ground indicator around the main role for an aimed skill. Each frame it is moved onto
 * the role, and it turns red when skill slot 1 has an empty magazine. A joystick drives it: the
 * pointer-down methods show it, the drag methods pass a normalized 2D stick vector that SetPos
 * maps onto the XZ plane, and the end-drag methods hide it. SetDir does the layout work: it
 * recomputes the reach from the skill config and the role's distance bonuses, then positions the
 * arrow, circle, rectangle or fan according to cursorType. While IsPointDown is true, Update keeps
 * the indicator aimed along the role's facing.
 */
using System.Collections.Generic;
using DG.Tweening;
using LuaFramework;
using UnityEngine;
using UnityEngine.UI;

public class SkillCursor : MonoBehaviour
{
   
    /// <summary>
    /// Picks the layout branch in SetDir and the child renderers that NoMagazineChangeCursorColor
    /// recolours; None has no branch in SetDir, so only the range ring is rescaled for it.
    /// </summary>
    public enum CursorType
    {
        None,
        FixedDir,
        Dir,
        Circle,
        FixedCircle,
        Fan,
        FanSight,
        /// <summary>
        /// Squre is a rectangle whose length is cut short by the nearest blocking wall or
        /// qualifying enemy found by two raycasts in SetDir.
        /// </summary>
        Squre,
        FixedFan,
    }

    public Transform target;
    public GameObject root;
    public CursorType cursorType;
	public Transform range;
    public Transform arrawPivot;
    public RectTransform arraw;

    /// <summary>
    /// Frame renderer for Squre and Circle, fetched from arraw's Cursor_Frame child only inside
    /// NoMagazineChangeCursorColor, so SetCrossFadeColor relies on that method having run first.
    /// </summary>
    private AdvancedSpriteRenderer asr;
    /// <summary>
    /// Last direction given to the Squre layout; while it is non-zero, Update reapplies it every
    /// frame so the raycast length follows walls and enemies as the role moves.
    /// </summary>
    private Vector3 squreV3;
    private AdvancedSpriteRenderer fan;
    /// <summary>
    /// r1 and r2 are the fan's two edge-line renderers, found by path under pivot/local and
    /// recoloured together with the fan sprite.
    /// </summary>
    private AdvancedSpriteRenderer r2;
    private AdvancedSpriteRenderer r1;

    public int skillPos { get; set; }
    /// <summary>
    /// Copied from the joystick's SkillRadius on load; Start uses it to size the fan before SetDir
    /// replaces that size with addRadius.
    /// </summary>
    public float radius = 6.0f;
    /// <summary>
    /// Target-circle radius; for FixedCircle, SetDir overwrites it with the reach computed from
    /// config.
    /// </summary>
    public float hurtRadius = 3.0f;
    /// <summary>
    /// Fan angle in degrees; for Squre it also sets the rectangle width and the sideways offset of
    /// its edge rays.
    /// </summary>
    public float angle = 60f;
    public float initRadius;
    /// <summary>
    /// True while pressed without dragging, which makes Update re-aim along the role's facing each
    /// frame; the drag methods clear it so the stick direction is not overwritten.
    /// </summary>
    private bool IsPointDown = true;
    private Color red = new Color(255,0,0);
    private Color green= new Color(0,255,139);
    
    /// <summary>
    /// Filled by FindEntityInSkillSector for FanSight; only the second list is used to pick a sight
    /// target.
    /// </summary>
    private List<EntityBase> liObs= new List<EntityBase>();
    private List<EntityBase> liEns = new List<EntityBase>();
    private EntityBase tmpTargetEB;

    /// <summary>
    /// Reach set in SetDir as (range + flat bonus) * (1 + percent bonus); e.g. range 5, bonus 1 and
    /// percent 0.2 give 6 * 1.2 = 7.2. It keeps its previous value when skillPos is neither 1 nor
    /// 2.
    /// </summary>
    private float addRadius;
    
    /// <summary>
    /// Resets world forward; for fan types it sizes the sprite to the inspector radius, fills it to
    /// angle/360 (60 degrees gives 1/6) and turns pivot/local by half the angle so the sector is
    /// centred on the aim.
    /// </summary>
    void Start()
    {
        this.transform.forward = Vector3.forward;

        IsPointDown = true;
        if (cursorType == CursorType.Fan ||cursorType==CursorType.FixedFan)
        {
            fan = arraw.GetComponent<AdvancedSpriteRenderer>();
            fan.SetSize(radius * 2, radius * 2);
            fan.fillAmount = angle / 360f;
            transform.Find("pivot/local").localEulerAngles = new Vector3(0f, angle / 2f, 0);
        }
    }

    public void SetCrossFadeColor(Color color)
    {
        asr.color = color;
    }

   
    public void Update()
    {
        // Follows the role's position but keeps its own rotation fixed to world forward, so
        // children take their orientation only from arrawPivot.
        transform.position = EntityMainRole.Instance.position;
        transform.forward = Vector3.forward;

        if (IsPointDown)
        {
        SetDir(EntityMainRole.Instance.forward);
        } 
        
        // Runs after the facing update so that, for Squre, the stored direction wins and the
        // raycasts are redone every frame while the pivot is visible.
        if (squreV3 != Vector3.zero && cursorType == CursorType.Squre && arrawPivot.gameObject.activeSelf)
        {
            SetDir(squreV3);
        }
        NoMagazineChangeCursorColor();
    }

    //激活显示指示器
    private void Show()
    {
        // Only Circle turns the range ring on here; other types leave it as it was. The pivot is
        // aligned with the role's facing before it is activated.
        arraw.gameObject.SetActive(true);
        if (cursorType==CursorType.Circle)
        {
            range.gameObject.SetActive(true);  
        }
        NoMagazineChangeCursorColor();
        arrawPivot.forward = EntityMainRole.Instance.forward;
        arrawPivot.gameObject.SetActive(true);
        root.SetActive(true);
        this.gameObject.SetActive(true);

    }

    /// <summary>
    /// Red when slot 1 has magazine &lt;= 0, green otherwise; slot 2 always stays green. Renderers
    /// are looked up once and cached, and the fan branch refetches all three if any of them is
    /// missing.
    /// </summary>
    public void NoMagazineChangeCursorColor()
    {
       if ( cursorType==CursorType.Squre||cursorType==CursorType.Circle)
       {
           if(asr==null)
             asr = arraw.transform.Find("Cursor_Frame").GetComponent<AdvancedSpriteRenderer>();
             if (EntityMainRole.Instance.magazine <= 0 &&skillPos == 1)
             {
                 asr.color = red;
             }
             else
             {
                 asr.color =green;
             }
       }

       if (cursorType == CursorType.Fan ||cursorType==CursorType.FixedFan||cursorType==CursorType.FanSight )
       {
           if (fan==null || r1==null || r2==null)
           {
               fan = arraw.GetComponent<AdvancedSpriteRenderer>();
               r2 = transform.Find("pivot/local/SideEnd/Radius_2").GetComponent<AdvancedSpriteRenderer>();
               r1 = transform.Find("pivot/local/SideStart/Radius_1").GetComponent<AdvancedSpriteRenderer>();
           }
           if (EntityMainRole.Instance.magazine <= 0 &&skillPos == 1)
           {
               fan.color = red;
               r1.color = red;
               r2.color = red;
           }
           else
           {
               fan.color = green;
               r1.color = green;
               r2.color = green;
           }
       }
           
       
    }
    /// <summary>
    /// 隐藏射击指示器
    /// </summary>
    public void Hide()
    {
        // Deactivating this object also stops Update, so the indicator stops following the role
        // until it is shown again.
        this.gameObject.SetActive(false);
       
    }

    /// <summary>
    /// Takes a 3D world direction and aims with it directly, whereas OnPointDown treats its
    /// argument as a 2D stick vector. Pivot and arrow are switched off first so that Show
    /// re-enables them from an inactive state.
    /// </summary>
    public void OnPointDown2(Vector3 dir)
    {
        IsPointDown = true;
        root.SetActive(true);
        gameObject.SetActive(true);
        arrawPivot.gameObject.SetActive(false);
        arraw.gameObject.SetActive(false);
        Show();
        SetDir(dir);
    }
    /// <summary>
    /// //当技能瞬发的时候只显示方向
    /// </summary>
    public void OnPointDown(Vector3 dir)
    {
        IsPointDown = true;
        root.SetActive(true);
        gameObject.SetActive(true);
        arrawPivot.gameObject.SetActive(false);
        arraw.gameObject.SetActive(false);
        Show();
        SetPos(dir);
    }

    //拖动指示器
    public void OnBeginDrag(Vector3 dir)
    {
        // Clearing IsPointDown stops Update from replacing the stick direction with the role's
        // facing.
        IsPointDown = false;
        Show();
        SetPos(dir);
    }

    //拖动指示器
    public void OnDrag(Vector3 dir)
    {
        IsPointDown = false;
        SetPos(dir);
    }

    /// <summary>
    /// Applies the release direction before hiding, so the last layout, and for FanSight the last
    /// aim request, matches where the stick was let go.
    /// </summary>
    public void OnEndDrag(Vector3 dir)
    {
        IsPointDown = false;
        SetPos(dir);
        Hide();
    }

    /// <summary>
    /// Hides without applying a final direction.
    /// </summary>
    public void OnEndDrag()
    {
        IsPointDown = false;
        Hide();
    }


    //设置朝向
    void SetDir(Vector3 pos)
    {
        // Slot 1 reads the first weapon skill with attack-distance bonuses, and slot 2 reads the
        // second with skill-distance bonuses. FixedCircle stores the result in hurtRadius; the
        // other types store it in addRadius.
        if (skillPos == 1)
        {
            SkillVo s = DataEntry.skillModel.GetSkillConfig(AppConst.WEAPONSKILL1, 1);
            if (cursorType == CursorType.FixedCircle)
            {
               hurtRadius =(s.range +DataEntry.roleModel.AtkDisNum) * (1+DataEntry.roleModel.AtkDisPer);
            }
            else
            {
                addRadius =(s.range +DataEntry.roleModel.AtkDisNum) * (1+DataEntry.roleModel.AtkDisPer);
            }
        }
        else if (skillPos == 2)
        {
            SkillVo s = DataEntry.skillModel.GetSkillConfig(AppConst.WEAPONSKILL2, 1);
            if (cursorType == CursorType.FixedCircle)
            {
                hurtRadius = (s.range +DataEntry.roleModel.SkillDisNum) * (1+DataEntry.roleModel.SkillDisPer);
            }
            else
            {
                addRadius =(s.range +DataEntry.roleModel.SkillDisNum) * (1+DataEntry.roleModel.SkillDisPer);
            }
        }
        
        // The ring's scale is the reach as a diameter, e.g. addRadius 7.2 gives 14.4; Squre has no
        // ring to scale.
        if (cursorType != CursorType.Squre)
        {
           range.localScale =new Vector3(addRadius * 2, 1, addRadius * 2); 
        }

		switch (cursorType)
		{
		    // FixedDir always draws at full length, ignoring how far the stick is pushed: the
		    // arrow is centred at half the reach and stretched along Z to the reach.
		    case CursorType.FixedDir:
			    arraw.localPosition = new Vector3(0, 0.1f, addRadius/2);
			    arraw.localScale = new Vector3(1, 1, addRadius);
			    arrawPivot.forward = pos;
			    break;
			// Dir scales with stick deflection: magnitude 0.5 with reach 6 gives a Z offset of 1.5
			// and an X scale of 3.
			case CursorType.Dir:
				arraw.localPosition = new Vector3(0, 0.1f, (pos * addRadius / 2).magnitude);
				arraw.localScale = new Vector3((pos *addRadius).magnitude, 1, 1);
				arrawPivot.forward = pos;
				break;
		    case CursorType.Squre:
			{
			    // A zero input falls back to the role's facing, so the rectangle always has a
			    // direction and Update keeps refreshing it.
			    squreV3 = pos;
			    if (squreV3 == Vector3.zero)
			    {
			        pos = EntityMainRole.Instance.forward;
			        squreV3 = EntityMainRole.Instance.forward;
			    }
			    // Two parallel rays, offset angle/4 to each side along world X and raised by 0.3,
			    // sample the rectangle's edges; the offset stays along X whatever the aim
			    // direction is.
			    Vector3 posLeft = EntityMainRole.Instance.position;
			    posLeft.x += -angle / 4f;
			    posLeft.y += 0.3f;

			    Vector3 posRight = EntityMainRole.Instance.position;
			    posRight.x += angle / 4f;
			    posRight.y += 0.3f;


			    float distanceLeft = 0f;
			    float distanceRight = 0f;
			    RaycastHit[] raycastLeftHits = Physics.RaycastAll(posLeft, pos, addRadius);
			    RaycastHit[] raycastRightHits = Physics.RaycastAll(posRight, pos, addRadius);

                // The config is fetched again here for rangepierce; any slot other than 1 uses the
                // second weapon skill.
                SkillVo s;
			    if (skillPos == 1)
			    {
                    s = DataEntry.skillModel.GetSkillConfig(LuaFramework.AppConst.WEAPONSKILL1, 1);
                }
                else
			    {
                    s = DataEntry.skillModel.GetSkillConfig(LuaFramework.AppConst.WEAPONSKILL2, 1);
                }

			    if (s == null)
			    {
			        Debug.Log("指示器的技能id = " + AppConst.WEAPONSKILL1 + "不存在");
			        return;
			    }

                
                // Hits are sorted by distance. The first wall stops the ray when rangepierce is 0;
                // otherwise the first living player of another camp that passes the
                // grass-visibility check stops it, unless rangepierce is 2. Colliders without an
                // entity are skipped.
                if (raycastLeftHits.Length > 0)
                {
                    //进行排序按距离
                    UtilsExtends.RaycastHitArraySortOnDis(raycastLeftHits);
                    for (int i = 0; i < raycastLeftHits.Length; i++)
                    {
                        RaycastHit hitinfo = raycastLeftHits[i];
                        GameObject go = hitinfo.collider.gameObject;
                        EntityBase hitEntity = EntityManager.Instance.GetEntityByGameObject(go);
                        if (hitEntity != null)
                        {
                            if (hitEntity.entityType == (int) EntityType.ENTITY_TYPE_WALL && s.rangepierce == 0)
                            {
                                distanceLeft = hitinfo.distance;
                                break;
                            }
                            else if (hitEntity.entityType == (int) EntityType.ENTITY_TYPE_PLAYER &&
                                     s.rangepierce != 2 && Singleton<EntityFovManager>.Instance.IsInVisibleGrass(
                                         hitEntity, AppConst.USERTEAM) &&
                                     (hitEntity as EntityPlayer).isDead == false &&
                                     (hitEntity as EntityPlayer).camp != AppConst.USERTEAM)
                            {
                                distanceLeft = hitinfo.distance;
                                break;
                            }
                        }
                    }
                }

                // Same scan for the right edge ray.
                if (raycastRightHits.Length > 0)
			    {
                    //进行排序按距离
                    UtilsExtends.RaycastHitArraySortOnDis(raycastRightHits);
                    for (int i = 0; i < raycastRightHits.Length; i++)
			        {
			            RaycastHit hitinfo = raycastRightHits[i];
			            GameObject go = hitinfo.collider.gameObject;
			            EntityBase hitEntity = EntityManager.Instance.GetEntityByGameObject(go);
			            if (hitEntity != null)
			            {
                            if (hitEntity.entityType == (int) EntityType.ENTITY_TYPE_WALL && s.rangepierce == 0)
                            {
                                distanceRight = hitinfo.distance;
                                break;
                            }
                            else if (hitEntity.entityType == (int) EntityType.ENTITY_TYPE_PLAYER &&
                                     s.rangepierce != 2 && Singleton<EntityFovManager>.Instance.IsInVisibleGrass(
                                         hitEntity, AppConst.USERTEAM) &&
                                     (hitEntity as EntityPlayer).isDead == false &&
                                     (hitEntity as EntityPlayer).camp != AppConst.USERTEAM)
                            {
                                distanceRight = hitinfo.distance;
                                break;
                            }
                        }
			        }
			    }

			    // The length is the nearer of the two stopping hits, or the full reach if neither
			    // ray stopped; a hit at distance 0 is treated as no hit.
			    float maxDis = addRadius;
			    if (distanceLeft > 0 && distanceRight > 0)
			    {
			        if (distanceLeft > distanceRight)
			        {
			            maxDis = distanceRight;
			        }
			        else if (distanceLeft < distanceRight)
			        {
			            maxDis = distanceLeft;
			        }
			        else if (distanceLeft == distanceRight)
			        {
			            maxDis = distanceLeft;
			        }
			    }
			    else if (distanceLeft > 0)
			    {
			        maxDis = distanceLeft;
			    }
			    else if (distanceRight > 0)
			    {
			        maxDis = distanceRight;
			    }

			    // n grows as the rectangle is shortened and is capped at 1.5: reach 6 cut to 3
			    // gives n = 2, which is clamped, so the pivot's X scale becomes angle * 1.5.
			    float n = addRadius/maxDis;
			    if (n > 1.5)
			    {
			        n = 1.5f;
			    }
			    arrawPivot.localScale = new Vector3(angle*n, 1,1);
				// Width is twice the angle and height is twice the computed length.
				arraw.sizeDelta = new Vector2(angle*2, maxDis * 2); //重新计算 width/height的值
                arrawPivot.forward = pos;

			}
				break;
			// The target circle sits at the stick vector times the reach, so a full push places
			// its centre on the range ring; its scale is the hurt diameter.
			case CursorType.Circle:
				arraw.localPosition = new Vector3(pos.x * addRadius, 0, pos.z * addRadius);
				arraw.localScale = new Vector3(hurtRadius * 2, 1, hurtRadius * 2);

                range.localScale = new Vector3(addRadius * 2, 1, addRadius * 2);
                break;
			// Centred on the role, with the circle and the ring both sized to the hurtRadius taken
			// from config.
			case CursorType.FixedCircle:
				arrawPivot.localPosition = Vector3.zero;
				
				arraw.localScale = new Vector3(hurtRadius * 2, 1, hurtRadius * 2);
				range.localScale = new Vector3(hurtRadius * 2, 1, hurtRadius * 2);
				break;

			// The sector sprite is sized to the reach and filled to angle/360. The start edge is
			// stretched to the reach at -90 degrees and the end edge at -angle-90, so together
			// they frame the sector, which is rotated by angle/2.
			case CursorType.Fan:
            case CursorType.FixedFan:
                arrawPivot.localPosition = Vector3.zero;
				arrawPivot.localScale = Vector3.one;
				arrawPivot.forward = pos;
			    fan = arraw.GetComponent<AdvancedSpriteRenderer>();
			    fan.SetSize(addRadius * 2, addRadius * 2);
			    fan.fillAmount = angle / 360f;
			    transform.Find("pivot/local").localEulerAngles = new Vector3(0f, angle / 2f, 0);
			    transform.Find("pivot/local/SideStart").localScale = new Vector3(addRadius, 1, 1);
			    transform.Find("pivot/local/SideStart").localEulerAngles = new Vector3(0,-90, 0);
			    transform.Find("pivot/local/SideEnd").localScale = new Vector3(addRadius, 1, 1);
			    transform.Find("pivot/local/SideEnd").localEulerAngles = new Vector3(0, -angle-90, 0);
                break;
            // FanSight repeats the fan layout, then finds entities in the sector, makes the
            // nearest one from the second list the role's sight target, and sends an aim request
            // with its gid, or 0 when there is none. Because Update calls SetDir, this runs every
            // frame while pressed.
            case CursorType.FanSight:
                arrawPivot.localPosition = Vector3.zero;
                arrawPivot.localScale = Vector3.one;
                arrawPivot.forward = pos;
                fan = arraw.GetComponent<AdvancedSpriteRenderer>();
                fan.SetSize(addRadius * 2, addRadius * 2);
                fan.fillAmount = angle / 360f;
                transform.Find("pivot/local").localEulerAngles = new Vector3(0f, angle / 2f, 0);
                transform.Find("pivot/local/SideStart").localScale = new Vector3(addRadius, 1, 1);
                transform.Find("pivot/local/SideStart").localEulerAngles = new Vector3(0, -90, 0);
                transform.Find("pivot/local/SideEnd").localScale = new Vector3(addRadius, 1, 1);
                transform.Find("pivot/local/SideEnd").localEulerAngles = new Vector3(0, -angle - 90, 0);
                liObs.Clear();
                liEns.Clear();
                EntityManager.Instance.FindEntityInSkillSector(pos, (int) angle, addRadius, out liObs, out liEns,
                    EntityMainRole.Instance);
                tmpTargetEB = EntityManager.Instance.FindNearestEntityInEntitys(EntityMainRole.Instance, liEns);
                EntityMainRole.Instance.SetSightEntity(tmpTargetEB);
                SceneFight scene = SceneController.Instance.CurrentScene as SceneFight;
                if (tmpTargetEB != null)
                {
                    scene.C2S_Aim(EntityMainRole.Instance.gid, tmpTargetEB.gid);
                }
                else
                {
                    scene.C2S_Aim(EntityMainRole.Instance.gid, 0);
                }
                break;
        }
    }

	void SetPos(Vector3 dir)
	{
		// Maps a 2D stick vector onto the ground plane, with stick Y becoming world Z, so (0,1)
		// aims along +Z.
		Vector3 pos = new Vector3(dir.x, 0, dir.y);
		SetDir(pos);
	}
	
}

/*
 * Draws screen-space HUD on a canvas loaded from a UI bundle: bars that follow entities, floating
 * damage numbers, pooled text roots, arrows toward off-screen monsters and a tip pointing toward a
 * navigation point. InitHud stores the main camera and starts the asynchronous load. OnHudLoaded
 * then resolves the templates and the HUD camera, attaches an Updater and calls SetActive, which
 * hooks UpdateHudPosition and UpdateFlyNumber onto its late update. World points go through the
 * main camera's WorldToScreenPoint and then ScreenToAnchroed to become anchored canvas positions.
 * Huds live in a map keyed by target object, a list walked every frame, an in-use list and a reuse
 * queue, and RemoveAllHud resets all of them.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using Engine;
using UGUIHud;
using CameraManager;

/// <summary>
/// Meant to have one instance: the constructor stores only the first instance in m_kInstance, and
/// only that instance creates m_listHPBarList and m_dictObjectHudMap.
/// </summary>
public class UGUIHUDManager
{
    /// <summary>
    /// Set by the constructor, not by GetInstance, so GetInstance can discard the object it creates
    /// and still return it.
    /// </summary>
    private static UGUIHUDManager m_kInstance = null;
    
    ////用于存储Hud
    private LinkedList<Hud> m_listHPBarList;
	
    /// <summary>
    /// Static so that the static ScreenToAnchroed can project points. InitHud assigns it, and every
    /// projection needs InitHud to have run first.
    /// </summary>
    public static Camera MainCamera;
	/// <summary>
	/// Taken from the first child of the loaded canvas and enabled or disabled together with the
	/// late-update hooks in SetActive.
	/// </summary>
	private Camera m_camHudCamera;
    private GameObject m_kHudRoot = null;
    private RectTransform m_kHudRootTrans = null;

    private GameObject m_kNormalHudTemplate;
    private GameObject m_kItemHudTemplate;

    private GameObject m_kHudMonster;
    private GameObject m_kHudGoTips;
    private GameObject m_kArrowTips;
    /// <summary>
    /// Component added to the HUD root. Its onLateUpdate event drives the per-frame HUD updates
    /// while the manager is active.
    /// </summary>
    private Updater m_kUpdater;
    /// <summary>
    /// False while SetHudGrey(true) is in effect, so huds added after that call also start grey.
    /// </summary>
    private bool m_bHitEffectOn = true;

    /// <summary>
    /// Distance in canvas units from the canvas origin at which SetGoPosition places the go tip.
    /// </summary>
    private float m_fCircleR = 150f;
    /// <summary>
    /// Whether the late-update handlers are currently subscribed. SetActive compares against it so
    /// each handler is added at most once.
    /// </summary>
    private bool m_bCurrentState;
    /// <summary>
    /// Active state requested in InitHud, applied only once the bundle has loaded.
    /// </summary>
    private bool m_bInitState;
    /// <summary>
    /// Half of the main camera's pixel size, cached by InitHud and used to centre screen
    /// coordinates in ScreenToAnchroed.
    /// </summary>
    public static float HalfPixelWidth;
    public static float HalfPixelHeight;
    private List<Vector2> m_lMonsterViewPos;
    private List<Vector2> m_lMonsterScreenPos;
    /// <summary>
    /// Corners of a rectangle inset by 10% inside the viewport, listed top-left, top-right,
    /// bottom-right, bottom-left. Monster arrows are placed on its edges.
    /// </summary>
    private List<Vector2> m_lScreenPos;
    private List<EntityBase> m_lMonsterEntity;
    private Vector2 m_lCenter;
    private Vector3 m_kDirectionPos;
    /// <summary>
    /// One hud per target GameObject. AddHud and AddItemHud refuse to add a second hud for the same
    /// object.
    /// </summary>
    private Dictionary<GameObject, Hud> m_dictObjectHudMap;
    /// <summary>
    /// Huds returned by RecycleHud, reused by the private GetHud before it constructs new ones.
    /// </summary>
    private Queue<Hud> m_QueueHud = new Queue<Hud>();
    
    private List<Hud> m_listUseHud = new List<Hud>();
	
	private List<ImageTextComponent.TextRoot> m_listUseTextRoot = new List<ImageTextComponent.TextRoot>();
	/// <summary>
	/// Recycled text roots grouped by their ImageCount, so GetTextRoot can return one whose image
	/// count is as close as possible to the requested one.
	/// </summary>
	private Dictionary<int, List<ImageTextComponent.TextRoot>> m_dicListTextRootByType = new Dictionary<int,List<ImageTextComponent.TextRoot>>();
	
	/// <summary>
	/// Set while at least one monster arrow is shown. HudGoTips hides the go tip while it is set.
	/// </summary>
	private bool m_ArrowFlag = false;
    private bool m_FightScene = false;
    private bool m_DepthOn = false;

    private LinkedList<FlyingNumberObj> m_kFlyingNumbers;
    /// <summary>
    /// Seconds each flying number has been alive, keyed by the instance ID of its GameObject,
    /// together with the world hit point in m_kHitWorldPos.
    /// </summary>
    private Dictionary<int, float> m_kFlyingImgTxtAliveTime;
    private Dictionary<int, Vector3> m_kHitWorldPos;

    /// <summary>
    /// Upward speed in canvas units per second. At FLY_TIME (0.4 s) a number has risen 0.4 × 157 =
    /// 62.8 units above its projected hit point.
    /// </summary>
    private static readonly float JUMP_SPD = 157f;
    private static readonly float MAX_SCALE = 2f;
    private static readonly float MIN_SCALE = 1f;
    /// <summary>
    /// The zoom and fade curve is zero at SCALE_START_TIME and SCALE_END_TIME, so the number's
    /// scale starts and ends at its base size.
    /// </summary>
    private static readonly float SCALE_START_TIME = 0.1f;
    private static readonly float SCALE_END_TIME = 0.5f;
    private static readonly float FLY_TIME = 0.4f;

    public enum HIT_RESULT
    {
        BLOCK,
        MISS
    }

    public struct FlyingNumberObj
    {
        public GameObject gameObject;
        public RectTransform transform;
        public Image[] imageHurt;
    }

    // DamageValue Move
    private float m_fFormularScaleFactor;
    private LinkedList<FlyingNumberObj> m_listFlyingNumberDestroyList;
    /// <summary>
    /// Horizontal drift speed for each flying number, chosen once when the number is first updated.
    /// </summary>
    private Dictionary<FlyingNumberObj, float> m_kHudPosX;

    public UGUIHUDManager()
    {
        m_lMonsterEntity = new List<EntityBase>();
        m_lMonsterViewPos = new List<Vector2>();
        m_lScreenPos = new List<Vector2>();
        m_lMonsterScreenPos = new List<Vector2>();
        // Viewport coordinates run from 0 to 1, so these corners sit 0.1 inside every screen edge.
        m_lScreenPos.Add(new Vector2(0.1f, 0.9f));
        m_lScreenPos.Add(new Vector2(0.9f, 0.9f));
        m_lScreenPos.Add(new Vector2(0.9f, 0.1f));
        m_lScreenPos.Add(new Vector2(0.1f, 0.1f));
        m_lCenter = new Vector2(0.5f, 0.5f);
        m_ArrowFlag = false;

        m_kFlyingNumbers = new LinkedList<FlyingNumberObj>();
        m_kFlyingImgTxtAliveTime = new Dictionary<int, float>();
        m_kHitWorldPos = new Dictionary<int, Vector3>();

        m_listFlyingNumberDestroyList = new LinkedList<FlyingNumberObj>();
        m_kHudPosX = new Dictionary<FlyingNumberObj, float>();

        // Division binds first, so b = 0.1 + 0.25 = 0.35. b2 = -(0.25)(-0.15) = 0.0375, which
        // gives a factor of about -26.67. The curve factor·(t−0.1)(t−0.5) therefore equals 1 at t
        // = 0.35 and peaks at about 1.067 at t = 0.3.
        float b = SCALE_START_TIME + SCALE_END_TIME / 2f;
        float b2 = -(b - SCALE_START_TIME) * (b - SCALE_END_TIME);
        m_fFormularScaleFactor = -(MAX_SCALE - MIN_SCALE) / b2;
		// Only the first construction registers itself and builds the shared collections. A later
		// construction logs an error and keeps them null.
		if (m_kInstance == null)
		{
			m_listHPBarList = new LinkedList<Hud>();
			m_dictObjectHudMap = new Dictionary<GameObject, Hud>();
			m_kInstance = this;
			return;
		}

		Logger.LogError("UGUIHUDManager is a singlton!");
	}

    public bool DepthOn
    {
        get
        {
            return this.m_DepthOn;
        }
        set
        {
            this.m_DepthOn = value;
        }
    }

    //Use singleton mode, HUDManager is unique in a whole application
    public static UGUIHUDManager GetInstance()
    {
		if (m_kInstance == null)
		{
		    // The constructor assigns m_kInstance itself, so the object created here does not need
		    // to be kept.
		    new UGUIHUDManager();
		}

        return m_kInstance;
    }

	//Initialize hudManager
	public void InitHud(Camera cam, bool active =  true)
	{
		MainCamera = cam;
        // The half sizes are taken from the camera here only. They are not refreshed if the
        // camera's pixel size changes later.
        HalfPixelWidth = UGUIHUDManager.MainCamera.pixelWidth / 2f;
        HalfPixelHeight = UGUIHUDManager.MainCamera.pixelHeight / 2f;

        m_bInitState = active;
        // The bundle is requested only while no root exists, so repeated InitHud calls only update
        // the camera and the requested state.
        if (m_kHudRoot == null)
        {   
            ResourceManager.Instance.DownLoadBundle(URLConst.GetUI("UGUIHudCanvas"), OnHudLoaded, 100); // 暂设优先级 100
        }
    }

    public void SetActive(bool value)
    {
        // Returns early when the state is unchanged, so the handlers are never subscribed twice.
        // The method needs OnHudLoaded to have run, because m_kUpdater and m_camHudCamera are
        // assigned there.
        if (value != m_bCurrentState)
        {
            if (value)
            {
                m_kUpdater.onLateUpdate += UpdateHudPosition;
                m_kUpdater.onLateUpdate += UpdateFlyNumber;
            }
            else
            {
                m_kUpdater.onLateUpdate -= UpdateHudPosition;
                m_kUpdater.onLateUpdate -= UpdateFlyNumber;
            }
            m_bCurrentState = value;
            if (m_camHudCamera.enabled != value)
            {
                m_camHudCamera.enabled = value;
            }
        }
    }

    public bool IsActive
    {
        get { return m_bCurrentState; }
    }

	private void OnHudLoaded(object userdata)
	{
		m_kHudRoot = ResourceManager.GetGameObject(URLConst.GetUI("UGUIHudCanvas"));
        m_kHudRootTrans = m_kHudRoot.GetComponent<RectTransform>();
        // The HUD camera is expected to be the first child of the canvas prefab.
        m_camHudCamera = m_kHudRoot.transform.GetChild(0).gameObject.GetComponent<Camera>();

        UGUICameraMgr.Instance.HudCamera = m_camHudCamera;

        m_kUpdater = m_kHudRoot.AddComponent<Updater>();

        m_kNormalHudTemplate = m_kHudRoot.transform.Find("NormalHudTemplate").gameObject;
        m_kItemHudTemplate = m_kHudRoot.transform.Find("ItemHudTemplate").gameObject;
        m_kHudMonster = m_kHudRoot.transform.Find("HudMonsterTips").gameObject;
        m_kHudGoTips = m_kHudRoot.transform.Find("HudGoTips").gameObject;
        // The go tip starts at (0, 100, -10000). SetGoPosition later changes only its x and y and
        // keeps this z.
        m_kHudGoTips.gameObject.transform.localPosition = new Vector3(0,100,-10000);

        m_kArrowTips = m_kHudGoTips.transform.Find("arrow").gameObject;
        // Hides every arrow slot under the monster tips node. HudMonsterTips later shows them one
        // by one.
        for (int i = 0; i < m_kHudMonster.transform.childCount; i++)
        {
            m_kHudMonster.transform.GetChild(i).gameObject.SetActiveZExt(false);
        }
        m_kItemHudTemplate.SetActiveZExt(false);
        m_kHudGoTips.SetActiveZExt(false);
        // Keeps the HUD root alive across scene loads. RemoveAllHud clears its contents instead.
        GameObject.DontDestroyOnLoad(m_kHudRoot);

        // Forces m_bCurrentState to differ from the requested state, so the call below passes
        // SetActive's equality check. A true state then subscribes the handlers, and a false one
        // disables the camera.
        m_bCurrentState = !m_bInitState;
        SetActive(m_bInitState);

        m_kHudRoot.SetActiveZExt(true);

		ImageText.InitImageText(900);
	}

	public void ShowGoTip( bool active )
	{
        m_kHudGoTips.SetActiveZExt(active);
        // HudGoTips does nothing unless this flag is set, so the go tip follows ShowGoTip(true).
        m_FightScene = active;
	}

	public void SetHudGrey( bool value )
	{
		// Applies to huds created later as well as to the existing ones updated below.
		m_bHitEffectOn = !value;
		
		foreach(Hud kHud in m_listHPBarList)
		{
            kHud.Grey = value;
		}
	}

    //Add a 3D hud to an object
    public Hud AddHud(EntityBase ent, float altitude = 2, float restHp = 1f, HUD_TYPE type = HUD_TYPE.NORMAL, int gid = -1)
    {
        GameObject targetObj = ent.gameObject;
        // A null target or one that already has a hud returns null and creates nothing.
        if (targetObj != null && !m_dictObjectHudMap.ContainsKey(targetObj))
        {
            // Reuses a queued hud when one is available, otherwise builds a new one from the
            // normal template.
            Hud hud = GetHud(m_kNormalHudTemplate, ent, altitude, type, gid);
            hud.Value = ent.HpRate;
            hud.Grey = false;
            m_listHPBarList.AddLast(hud);
            m_dictObjectHudMap.Add(targetObj, hud);
            
            if(!m_bHitEffectOn)
            {
                hud.Grey = true;
            }
            return hud;
        }

        return null;
    }

    /// <summary>
    /// Moves a hud from the in-use list to the reuse queue. The Contains check keeps a hud from
    /// being queued twice and then handed to two entities. It does not touch the object map or the
    /// per-frame list; RemoveHud clears those.
    /// </summary>
    public void RecycleHud(Hud kHud)
    {
        if (!m_QueueHud.Contains(kHud))
        {
            m_QueueHud.Enqueue(kHud);
            m_listUseHud.Remove(kHud);
        }
    }

    /// <summary>
    /// Takes the oldest queued hud and reinitialises it for the new target, or constructs one, and
    /// records it as in use either way.
    /// </summary>
    Hud GetHud(GameObject template, EntityBase ent, float altitude, HUD_TYPE type, int id = -1)
    {
        GameObject targetObj = ent.gameObject;
        Hud kHud;
        if (m_QueueHud.Count > 0)
        {
            kHud = m_QueueHud.Dequeue();
            kHud.Init(template, ent, altitude, type, id);
        }
        else
        {
            kHud = new Hud(template, ent, altitude, type, id);
        }

        m_listUseHud.Add(kHud);
        return kHud;
    }

    //Add a 3D hud to an item
    public ItemHud AddItemHud(GameObject targetObj, int itemId, float altitude = 2)
    {
        if (targetObj != null && !m_dictObjectHudMap.ContainsKey(targetObj))
        {
            // Item huds are always constructed new from the item template rather than taken from
            // the reuse queue.
            ItemHud hud = new ItemHud(m_kItemHudTemplate, targetObj, altitude, itemId);
            m_listHPBarList.AddLast(hud);
            m_dictObjectHudMap.Add(targetObj, hud);

            if (!m_bHitEffectOn)
            {
                hud.Grey = true;
            }
            return hud;
        }

        return null;
    }

    //Get Hud
    public Hud GetHud(GameObject targetObj)
    {
        if(targetObj != null && m_dictObjectHudMap.ContainsKey(targetObj))
        {
            return m_dictObjectHudMap[targetObj];
        }

        return null;
    }

    //Remove Hud
    public void RemoveHud(GameObject targetObj)
    {
        // Removes the hud from the map and the per-frame list before recycling it, so
        // UpdateHudPosition stops positioning it.
        if (targetObj != null && m_dictObjectHudMap.ContainsKey(targetObj))
        {
            Hud hud = m_dictObjectHudMap[targetObj];
            m_dictObjectHudMap.Remove(targetObj);
            m_listHPBarList.Remove(hud);
            hud.Recycle();
            hud = null;
        }
    }

    /// <summary>
    /// "DO NOT" Call it from anywhere except Hud
    /// </summary>
    [System.Obsolete("\"DO NOT\" Call it from anywhere except Hud")]
    public void ApplyFlyNumberTween(GameObject target, Vector3 pos)
    {
        // Registers a number object for the rise, zoom and fade animation run by UpdateFlyNumber.
        // The world point pos is projected again every frame.
        if (target == null)
        {
            return;
        }

        FlyingNumberObj msg_to_send = new FlyingNumberObj();
        msg_to_send.gameObject = target;
        msg_to_send.transform = target.transform as RectTransform;

        // Images under the "LayOut" child are collected so that all of them can be faded together.
        Transform layout = msg_to_send.transform.Find("LayOut");
        msg_to_send.imageHurt = null;
        if (layout != null && layout.childCount > 0)
        {
            msg_to_send.imageHurt = new Image[layout.childCount];
            for (int i = 0; i < layout.childCount; i++)
            {
                Transform T = msg_to_send.transform.Find("LayOut").GetChild(i);
                if (T != null)
                {
                    msg_to_send.imageHurt[i] = T.GetComponent<Image>();
                }
            }
        }


        // Newest numbers go to the head of the list.
        m_kFlyingNumbers.AddFirst(msg_to_send);

        // Reparents under the HUD root so that anchoredPosition is measured in the same canvas
        // space that ScreenToAnchroed produces.
        msg_to_send.transform.SetParentExt(m_kHudRootTrans);
        msg_to_send.gameObject.SetActiveZExt(true);

        // If this object's instance ID already has a timer, its elapsed time and hit position are
        // kept rather than reset.
        if (!m_kFlyingImgTxtAliveTime.ContainsKey(target.GetInstanceID()))
        {
            m_kFlyingImgTxtAliveTime.Add(target.GetInstanceID(), 0);
            m_kHitWorldPos.Add(target.GetInstanceID(), pos);
        }
    }

    /// <summary>
    /// Advances every flying number by dt. Numbers older than FLY_TIME are gathered first, then
    /// reset and recycled after the walk, so the list being walked is not changed during it.
    /// </summary>
    private void UpdateFlyNumber(float dt)
    {
        if (m_kFlyingNumbers.Count >= 1)
        {
            LinkedListNode<FlyingNumberObj> node = m_kFlyingNumbers.First;
            float alive_time = 0;
            while (node != null)
            {
                alive_time = m_kFlyingImgTxtAliveTime[node.Value.gameObject.GetInstanceID()];
                Vector3 hitWorldPos = m_kHitWorldPos[node.Value.gameObject.GetInstanceID()];
                // Projecting the stored world point every frame keeps the number attached to the
                // hit spot while the camera moves.
                Vector3 pos_In_Screen = MainCamera.WorldToScreenPoint(hitWorldPos);
                Vector2 pos_In_Anchor = ScreenToAnchroed(pos_In_Screen);
                alive_time += dt;

                if (alive_time > FLY_TIME)
                {
                    m_listFlyingNumberDestroyList.AddLast(node.Value);
                }
                else
                {
                    // Drift is chosen once per number: left (−120 to −80) when the total number in
                    // flight is even, right (80 to 120) when odd, so numbers tend to split to both
                    // sides.
                    if (!m_kHudPosX.ContainsKey(node.Value))
                    {
                        if (m_kFlyingNumbers.Count % 2 == 0)
                        {
                            m_kHudPosX[node.Value] = UnityEngine.Random.Range(-120f, -80);
                        }
                        else
                        {
                            m_kHudPosX[node.Value] = UnityEngine.Random.Range(80, 120f);
                        }
                    }

                    // Zoom runs only after 0.1 s. At t = 0.3 the factor is −26.67 × 0.2 × (−0.2) ≈
                    // 1.067, giving a scale of 0.6 × 2.067 ≈ 1.24. At t = 0.4 it is 0.8, giving a
                    // scale of 1.08.
                    if ((alive_time - SCALE_START_TIME) > Mathf.Epsilon && (alive_time - SCALE_END_TIME) < Mathf.Epsilon)
                    {
                        // zoom
                        float scaleFactor = m_fFormularScaleFactor * (alive_time - SCALE_START_TIME) * (alive_time - SCALE_END_TIME);
                        node.Value.transform.localScale = 0.6f * new Vector3(1, 1, 1) * (1 + scaleFactor);
                    }

                    // Fading starts after 0.3 s and reuses the zoom curve as alpha. At t = 0.4
                    // alpha is about 0.8. A value of 0.2 or less is forced to 0.
                    if ((alive_time - 0.3f) > Mathf.Epsilon && (alive_time - SCALE_END_TIME) < Mathf.Epsilon)
                    {
                        // Image Alpha
                        if (node.Value.imageHurt != null)
                        {
                            float alpha = m_fFormularScaleFactor * (alive_time - SCALE_START_TIME) * (alive_time - SCALE_END_TIME);

                            Color tempcolor = node.Value.imageHurt[0].color;
                            tempcolor.a = alpha;
                            if (tempcolor.a <= 0.2f)
                            {
                                tempcolor.a = 0;
                            }
                            for (int i = 0; i < node.Value.imageHurt.Length; i++)
                            {
                                if (node.Value.imageHurt[i] != null)
                                {
                                    if (node.Value.imageHurt[i].color != tempcolor)
                                    {
                                        node.Value.imageHurt[i].color = tempcolor;
                                    }
                                }
                            }
                        }
                    }

                    // The offset grows linearly with age. At t = 0.2 with a drift of 100, the
                    // number sits (20, 31.4) canvas units from the projected hit point.
                    node.Value.transform.anchoredPosition = pos_In_Anchor + new Vector2(alive_time * m_kHudPosX[node.Value],
                                                                                                  alive_time * JUMP_SPD);
                    m_kFlyingImgTxtAliveTime[node.Value.gameObject.GetInstanceID()] = alive_time;
                }

                node = node.Next;
            }

            // Each expired number gets its alpha restored to 1 before being handed back to
            // ImageText, so a reused object starts opaque.
            node = m_listFlyingNumberDestroyList.First;
            while (node != null)
            {
                // sure to reset
                if (node.Value.imageHurt != null && node.Value.imageHurt[0] != null)
                {
                    Color tempcolorNor = node.Value.imageHurt[0].color;
                    tempcolorNor.a = 1;
                    for (int i = 0; i < node.Value.imageHurt.Length; i++)
                    {
                        if (node.Value.imageHurt[i] != null)
                        {
                            if (node.Value.imageHurt[i].color != tempcolorNor)
                            {
                                node.Value.imageHurt[i].color = tempcolorNor;
                            }
                        }
                    }
                }

                // Removes the first node that holds this value, then drops the timer, hit position
                // and drift stored for it.
                m_kFlyingNumbers.Remove(node.Value);

                m_kFlyingImgTxtAliveTime.Remove(node.Value.gameObject.GetInstanceID());
                m_kHitWorldPos.Remove(node.Value.gameObject.GetInstanceID());
                m_kHudPosX.Remove(node.Value);

                ImageText.Recycle(node.Value.gameObject);

                node = node.Next;
            }

            m_listFlyingNumberDestroyList.Clear();
        }
    }
	
	/// <summary>
	/// Clears a text root and files it under its ImageCount for reuse. A null argument is ignored,
	/// and a root already in its bucket is not added again.
	/// </summary>
	public void RecycleTextRoot(ImageTextComponent.TextRoot kTR)
	{
        if (kTR != null)
        {
            kTR.Clear();
            if (m_listUseTextRoot.Contains(kTR))
            {
                m_listUseTextRoot.Remove(kTR);
            }
            int imageCount = kTR.ImageCount;

            if (!m_dicListTextRootByType.ContainsKey(imageCount))
                m_dicListTextRootByType[imageCount] = new List<ImageTextComponent.TextRoot>();

            if (!m_dicListTextRootByType[imageCount].Contains(kTR))
            {
                m_dicListTextRootByType[imageCount].Add(kTR);
            }
        }
	}
	
	/// <summary>
	/// Searches the recycled buckets, starting with the requested count, then higher counts up to
	/// 4, then lower counts down to -1. Only if all are empty does it fetch from the pool. For len
	/// = 2 the order is 2, 3, 4, 1, 0, -1.
	/// </summary>
	public ImageTextComponent.TextRoot GetTextRoot(IzObjectPool<ImageTextComponent.TextRoot> pool, int len = -1)
	{
		int newLen = len;
		ImageTextComponent.TextRoot kTR = null;
		
		kTR = GetTextRootByType(newLen);
		
		//MAX COUNT IS  4
		while (kTR == null && newLen < 4)
		{
			kTR = GetTextRootByType(++newLen);
		}
		
		newLen = len;
		//Min Count is 0
		while (kTR == null && newLen > -1)
		{
			kTR = GetTextRootByType(--newLen);
		}
		
		if( kTR == null )
		{
			kTR = pool.FetchObject(null);
		}

		// Tracked as in use so that RemoveAllHud can recycle it.
		m_listUseTextRoot.Add(kTR);
		
		return kTR;
	}
	
	/// <summary>
	/// Takes the first root in the bucket for this image count, or returns null if the bucket is
	/// missing or empty.
	/// </summary>
	private ImageTextComponent.TextRoot GetTextRootByType( int type )
	{
		ImageTextComponent.TextRoot kTR = null;
		
		List<ImageTextComponent.TextRoot> listTR;
		if(m_dicListTextRootByType.TryGetValue(type, out listTR)
		&& listTR.Count > 0)
		{
			kTR = listTR[0];
			listTR.RemoveAt(0);
		}
		
		return kTR;
	}

	/// <summary>
	/// Returns the HUD to an empty state. It recycles listed huds and text roots, hides the monster
	/// arrows and the go tip, destroys queued huds, and then clears every map, list and queue along
	/// with ImageText's object map.
	/// </summary>
	public void RemoveAllHud()
	{
        foreach (Hud kHud in m_listHPBarList)
        {
            if (kHud != null)
            {
                kHud.Recycle();
            }
        }

        if(m_kHudMonster != null)
        {
            for (int i = 0; i < m_kHudMonster.transform.childCount; i++)
            {
                m_kHudMonster.transform.GetChild(i).gameObject.SetActiveZExt(false);
            }
        }
        
		for(int i=0; i<m_listUseTextRoot.Count; ++i)
        {
            m_listUseTextRoot[i].Recycle();
        }

        foreach (KeyValuePair<int, List<ImageTextComponent.TextRoot>> kPair in m_dicListTextRootByType)
        {
            List<ImageTextComponent.TextRoot> listTR = kPair.Value;
            for (int i = 0; i < listTR.Count; ++i)
            {
                listTR[i].Recycle();
            }
            listTR.Clear();
        }

      
        // Queued huds are destroyed here rather than kept for reuse.
        while(m_QueueHud.Count > 0)
        {
            m_QueueHud.Dequeue().Destory();
        }

        for (int i = 0; i < m_listUseHud.Count; i++)
        {
            m_listUseHud[i].Recycle();
        }

        if (m_kHudGoTips != null)
        {
            m_kHudGoTips.SetActiveZExt(false);
        }
		
        m_dictObjectHudMap.Clear();
		m_listHPBarList.Clear();
		m_listUseTextRoot.Clear();
		m_QueueHud.Clear();
		m_dicListTextRootByType.Clear();
		ImageText.ClearAllObjectMap();
	}

    /// <summary>
    /// Runs each late update while active. Bars whose entity is more than 15 units from the main
    /// role are hidden and skipped. The rest are placed at their target's position raised by
    /// Altitude.
    /// </summary>
    public void UpdateHudPosition(float dt)
    {
        foreach (Hud bar in m_listHPBarList)
        {
            if (bar.TargetEntity != null)
            {
                if (bar.TargetEntity.TooFarToMainRole(15f))
                {
                    bar.ShowHpBar(false);
                    continue;
                }
                else
                {
                    bar.ShowHpBar(true);
                }
            }

            // Bars are positioned only while the scene has a focus target, because their scale is
            // measured against it.
            EntityBase kEntFocus = SceneController.Instance.CurrentScene.focusTarget;
            if (kEntFocus != null)
            {
                float dis1 = Vector3.Distance(UGUIHUDManager.MainCamera.transform.position, kEntFocus.position);
                float height1 = UGUIHUDManager.MainCamera.transform.position.y - kEntFocus.position.y;
                // Elevation angle in degrees from the camera down to the focus target. asin(height
                // / distance) gives 30° when the camera is 5 units above a target 10 units away.
                float ang1 = Mathf.Asin(height1 / dis1) / Mathf.PI * 180;

                if (bar.TargetTrans != null)
                {
                    Vector3 pos2 = bar.TargetTrans.position;
                    float dis2 = Vector3.Distance(UGUIHUDManager.MainCamera.transform.position, pos2);
                    float height2 = UGUIHUDManager.MainCamera.transform.position.y - pos2.y;
                    float ang2 = Mathf.Asin(height2 / dis2) / Mathf.PI * 180;
                    float scaleFactor = ang2 / ang1;
                    // Scale is half fixed and half the ratio of elevation angles. A bar seen at
                    // 20° against a focus at 30° gets 0.5 + 0.5 × 0.667 ≈ 0.83.
                    scaleFactor = 0.5f + scaleFactor * 0.5f;
                    pos2 = pos2 + new Vector3(0, bar.Altitude, 0);

                    Vector3 pos_In_Screen = MainCamera.WorldToScreenPoint(pos2);
                    Vector2 pos_In_Anchor = ScreenToAnchroed(pos_In_Screen);
                    bar.HudBarTrans.anchoredPosition = pos_In_Anchor;

                    // The scale is applied only while the focus target is available. Otherwise the
                    // bar keeps its previous scale.
                    if (!kEntFocus.IsUnAvailable())
                    {
                        bar.HudBarTrans.localScale = new Vector3(scaleFactor, scaleFactor, 1);
                    }
                }
            }
        }
    }

    /// <summary>
    /// The z component of the 2D cross product. Its sign tells which side of one vector the other
    /// lies on.
    /// </summary>
    private float CrossMul(Vector2 pt1, Vector2 pt2)
    {
        return pt1.x * pt2.y - pt1.y * pt2.x;
    }

    /// <summary>
    /// True when line2's endpoints lie on opposite sides of the line through line1, or on it. A
    /// product of 0 counts as touching.
    /// </summary>
    private bool CheckCrose(Vector2 line1Start, Vector2 line1End, Vector2 line2Start, Vector2 line2End)
    {
        Vector2 pt1;
        pt1.x = line2Start.x - line1End.x;
        pt1.y = line2Start.y - line1End.y;

        Vector2 pt2;
        pt2.x = line2End.x - line1End.x;
        pt2.y = line2End.y - line1End.y;

        Vector2 pt3;
        pt3.x = line1Start.x - line1End.x;
        pt3.y = line1Start.y - line1End.y;

        float re = CrossMul(pt1, pt3) * CrossMul(pt2, pt3);
        if(re <= 0)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Two segments intersect when each one straddles the line of the other. Collinear segments
    /// make both products zero and also return true.
    /// </summary>
    private bool CheckTwoLineCrose(Vector2 line1Start, Vector2 line1End, Vector2 line2Start, Vector2 line2End)
    {
        if(CheckCrose(line1Start, line1End, line2Start, line2End) &&
            CheckCrose(line2Start, line2End, line1Start, line1End))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Intersection of the line through u1 and u2 with the line through v1 and v2, found as a
    /// parameter t along u1→u2. For parallel lines the denominator is zero, and float division
    /// gives infinity or NaN rather than an exception.
    /// </summary>
    private Vector2 Intersection(Vector2 u1, Vector2 u2, Vector2 v1, Vector2 v2) 
    {
        Vector2 point = u1;
        float t = ((u1.x - v1.x) * (v1.y - v2.y) - (u1.y - v1.y) * (v1.x - v2.x)) /
                  ((u1.x - u2.x) * (v1.y - v2.y) - (u1.y - u2.y) * (v1.x - v2.x)) ;
                  
        point.x += (u2.x - u1.x) * t;
        point.y += (u2.y - u1.y) * t;
        
        return point;
    }

    /// <summary>
    /// Moves the origin to the screen centre and rescales to the design resolution, so the right
    /// edge of the screen maps to +DEFAULT_SCREEN_WIDTH/2 on any device. The y result is raised by
    /// 9 units.
    /// </summary>
    public static Vector2 ScreenToAnchroed(Vector3 screenPoint)
    {
        float nodeX = (screenPoint.x - HalfPixelWidth) / MainCamera.pixelWidth * Engine.GameTools.DEFAULT_SCREEN_WIDTH;
        float nodeY = (screenPoint.y - HalfPixelHeight) / MainCamera.pixelHeight * Engine.GameTools.DEFAULT_SCREEN_HEIGHT;
        return new Vector2(nodeX, nodeY + 9f);
    }

    /// <summary>
    /// Viewport x = 0.9 maps to 0.4 × DEFAULT_SCREEN_WIDTH, the right edge of the inset rectangle.
    /// </summary>
    public static Vector2 ViewToAnchroed(Vector3 viewPoint)
    {
        float nodeX = (viewPoint.x - 0.5f) * Engine.GameTools.DEFAULT_SCREEN_WIDTH;
        float nodeY = (viewPoint.y - 0.5f) * Engine.GameTools.DEFAULT_SCREEN_HEIGHT;
        return new Vector2(nodeX , nodeY);
    }

    /// <summary>
    /// Places up to five arrows toward monsters that are off-viewport. Each monster's viewport
    /// point is joined to the viewport centre, and the segment is intersected with the edges of the
    /// inset rectangle. Each hit is converted to canvas units and becomes an arrow position.
    /// </summary>
    public void HudMonsterTips()
    {
        m_lMonsterEntity.Clear();
        m_lMonsterViewPos.Clear();
        m_lMonsterScreenPos.Clear();

        EntityManager.Instance.FindMonsterInCircle(EntityMainRole.Instance.position, 500f, ref m_lMonsterEntity, EntityMainRole.Instance.camp, 5);
        for (int i = 0; i < m_lMonsterEntity.Count; i++)
        {
            Vector3 viewPoint = MainCamera.WorldToViewportPoint(m_lMonsterEntity[i].position);
            if (viewPoint.x > 1 || viewPoint.x < 0 ||
                viewPoint.y > 1 || viewPoint.y < 0)
            {
                // Points behind the camera (z < 0) come out mirrored, so they are reflected
                // through the centre to keep the arrow on the monster's actual side.
                if (viewPoint.z >= 0)
                {
                    m_lMonsterViewPos.Add(viewPoint);
                }
                else
                {
                    Vector3 reverse = new Vector3(1, 1, 0) - viewPoint;
                    m_lMonsterViewPos.Add(reverse);
                }
            }
        }

        for (int i = 0; i < m_lMonsterViewPos.Count; i++)
        {
            // Each edge is tested only for points on its half of the screen. A monster beyond a
            // corner can cross two edges and add two arrow positions.
            if (m_lMonsterViewPos[i].y >= 0.5 && CheckTwoLineCrose(m_lScreenPos[0], m_lScreenPos[1], m_lCenter, m_lMonsterViewPos[i]))
            {
                Vector2 screenViewPos = Intersection(m_lScreenPos[0], m_lScreenPos[1], m_lCenter, m_lMonsterViewPos[i]);
                Vector2 screenPos = ViewToAnchroed(screenViewPos);
                m_lMonsterScreenPos.Add(screenPos);
            }

            if (m_lMonsterViewPos[i].y < 0.5 && CheckTwoLineCrose(m_lScreenPos[2], m_lScreenPos[3], m_lCenter, m_lMonsterViewPos[i]))
            {
                Vector2 screenViewPos = Intersection(m_lScreenPos[2], m_lScreenPos[3], m_lCenter, m_lMonsterViewPos[i]);
                Vector2 screenPos = ViewToAnchroed(screenViewPos);
                m_lMonsterScreenPos.Add(screenPos);
            }

            if (m_lMonsterViewPos[i].x >= 0.5 && CheckTwoLineCrose(m_lScreenPos[1], m_lScreenPos[2], m_lCenter, m_lMonsterViewPos[i]))
            {
                Vector2 screenViewPos = Intersection(m_lScreenPos[1], m_lScreenPos[2], m_lCenter, m_lMonsterViewPos[i]);
                Vector2 screenPos = ViewToAnchroed(screenViewPos);
                m_lMonsterScreenPos.Add(screenPos);
            }

            if (m_lMonsterViewPos[i].x < 0.5 && CheckTwoLineCrose(m_lScreenPos[3], m_lScreenPos[0], m_lCenter, m_lMonsterViewPos[i]))
            {
                Vector2 screenViewPos = Intersection(m_lScreenPos[3], m_lScreenPos[0], m_lCenter, m_lMonsterViewPos[i]);
                Vector2 screenPos = ViewToAnchroed(screenViewPos);
                m_lMonsterScreenPos.Add(screenPos);
            }
        }

        // Every arrow slot is hidden and the flag cleared before this call's arrows are shown.
        for (int i = 0; i < m_kHudMonster.transform.childCount; i++)
        {
            m_kHudMonster.transform.GetChild(i).gameObject.SetActiveZExt(false);
            m_ArrowFlag = false;
        }
        if (m_lMonsterScreenPos.Count > 0)
        {
            m_kHudMonster.SetActiveZExt(true);
        }
        for (int i = 0; i < m_lMonsterScreenPos.Count; i++)
        {
            if (i < 5)
            {
                m_ArrowFlag = true;
                GameObject goArrow = m_kHudMonster.transform.GetChild(i).gameObject;
                goArrow.SetActiveZExt(true);
                // Inset rectangle x runs to ±0.4 × DEFAULT_SCREEN_WIDTH, so rot goes from 90 at x
                // = 0 down to 0 at the side edges. The lines below mirror it into the other
                // quadrants; for example x = 0.2W below centre gives 45, then −45.
                float rot = 90 - Mathf.Abs((m_lMonsterScreenPos[i].x * 2f / (Engine.GameTools.DEFAULT_SCREEN_WIDTH*0.8f)) * 90f);

                if (m_lMonsterScreenPos[i].x > 0 && m_lMonsterScreenPos[i].y < 0)
                {
                    rot = 0 - rot;
                }

                if (m_lMonsterScreenPos[i].x < 0 && m_lMonsterScreenPos[i].y > 0)
                {
                    rot = 180 - Mathf.Abs(rot);
                }
                if (m_lMonsterScreenPos[i].x < 0 && m_lMonsterScreenPos[i].y < 0)
                {
                    rot = -180 + Mathf.Abs(rot);
                }
                goArrow.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, rot));
                goArrow.transform.localPosition = new Vector3(m_lMonsterScreenPos[i].x, m_lMonsterScreenPos[i].y, goArrow.transform.localPosition.z);
            }
            else
            {
                // Stops after five arrows, the number of slots this loop fills.
                return;
            }
        }
    }

    public RectTransform hudRootRectTrans
    {
        get
        {
            if ( m_kHudRoot == null)
            {
                return null;
            }
            return m_kHudRoot.transform as RectTransform;
        }
    }

    /// <summary>
    /// Converts the screen-space offset from the main role to m_kDirectionPos into an angle. radius
    /// holds that angle in degrees, and zone picks the quadrant. For zone 1 with equal offsets the
    /// angle is 45°, placing the tip at about (106.1, 106.1) with the arrow turned 45°. Any other
    /// zone leaves the angle at 0.
    /// </summary>
    private void SetGoPosition(int zone)
    {
        Vector3 dPosition = MainCamera.WorldToScreenPoint(m_kDirectionPos);
        Vector3 pPosition = MainCamera.WorldToScreenPoint(EntityMainRole.Instance.position);
        float dis_x = Mathf.Abs(pPosition.x - dPosition.x);
        float dis_y = Mathf.Abs(pPosition.y - dPosition.y);
        float radius = 0f;
        if (zone==1)
        {
            radius = Mathf.Atan2(dis_y, dis_x) * Mathf.Rad2Deg;
        }
        else if (zone==2)
        {
            radius = 180f - Mathf.Atan2(dis_y, dis_x) * Mathf.Rad2Deg;
        }
        else if (zone==3)
        {
            radius = Mathf.Atan2(dis_y, dis_x) * Mathf.Rad2Deg + 180;
        }
        else if (zone==4)
        {
            radius = 360f - Mathf.Atan2(dis_y, dis_x) * Mathf.Rad2Deg;
        }
        float radian = radius * Mathf.PI / 180;
        float l_x = m_fCircleR * Mathf.Cos(radian);
        float l_y = m_fCircleR * Mathf.Sin(radian);
        m_kHudGoTips.transform.localPosition = new Vector3(l_x, l_y, m_kHudGoTips.transform.localPosition.z);
        m_kArrowTips.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, radius));
    }

    /// <summary>
    /// Runs only in fight scenes, and hides the tip while monster arrows are shown. A zero nav
    /// point is treated as none, and a goal closer than 5 units hides the tip.
    /// </summary>
    public void HudGoTips()
    {
        if (m_FightScene == false)
        {
            return;
        }
        if (m_ArrowFlag == true)
        {
            m_kHudGoTips.SetActiveZExt(false);
            return;
        }
        Vector3 gotoPoint = EntityManager.Instance.FindNavPoint();
        Vector3 mylocation = EntityMainRole.Instance.position;
        float distance = Vector3.Distance(gotoPoint, mylocation);
        if (gotoPoint.magnitude != 0 && distance >= 5)
        {
            // A point one unit toward the goal along the world direction. Its screen offset from
            // the role gives the quadrant.
            m_kDirectionPos = mylocation + (gotoPoint - mylocation).normalized;
            Vector3 vector1 = MainCamera.WorldToViewportPoint(EntityMainRole.Instance.position);
            Vector3 vector = MainCamera.WorldToScreenPoint(m_kDirectionPos);
            Vector3 vector2 = MainCamera.WorldToScreenPoint(EntityMainRole.Instance.position);
            m_kHudGoTips.SetActiveZExt(true);
            m_kHudGoTips.SetActiveZExt(true);
            // Offsets exactly equal on either axis match no branch, so the tip keeps its previous
            // position.
            if (vector.x > vector2.x && vector.y > vector2.y)
            {
                SetGoPosition(1);
            }
            else if (vector.x < vector2.x && vector.y > vector2.y)
            {
                SetGoPosition(2);
            }
            else if (vector.x < vector2.x && vector.y < vector2.y)
            {
                SetGoPosition(3);
            }
            else if (vector.x > vector2.x && vector.y < vector2.y)
            {
                SetGoPosition(4);
            }
        }
        else
        {
            m_kDirectionPos = Vector3.zero;
            m_kHudGoTips.SetActiveZExt(false);
        }
    }
}

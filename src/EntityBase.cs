/*
 * Holds the shared runtime state of a scene entity and runs its lifecycle. The constructor builds
 * helpers that are kept across pooling, and Reset(gid) readies a pooled instance for its next
 * life. CreateDefaultModel supplies a placeholder object; LoadRes fetches the real model, and
 * OnResLoaded wires its components, swaps out the placeholder and registers for updates. Release
 * hands the entity and its model back to their caches. OnUpdate advances movement, actions, skills
 * and AI, then flag-guarded displacements, sight, deferred death and magazine refill. Control
 * statuses stack in m_ETBStatusDic, and attribute writes go through AttrEle before fanning out to
 * virtual Change* hooks.
 */
using UnityEngine;
using UnityEngine.AI;
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Buff;
using Skill;
using Engine;
using AI;

/// <summary>
/// Subclasses specialise the entity by overriding the virtual hooks (Change*, ShowHp, HideMe,
/// HitShow, SetFade, BroadcastSkil and others); the base keeps the shared fields and helper modules
/// those hooks read.
/// </summary>
public class EntityBase : EventDispatcher
{
	/// <summary>
	/// Invoked by LoadRes once the model request resolves. bSucceed is false when the cache hands
	/// back no GameObject. The callback is not invoked at all when the entity was released before
	/// the model arrived.
	/// </summary>
	public delegate void ON_MODEL_LOAD_FINISH( EntityBase kEntity, bool bSucceed );

	/// <summary>
	/// Largest step in degrees that RotateOneFrame turns in one call; a remaining difference of 25
	/// degrees or less snaps straight to the target angle.
	/// </summary>
	public const float ROTATION_SPEED = 25f;
	public const int TYPE_PLAYER = EntityType.EntityType_Player;
	public const float TIME_INTERVAL_TO_ADD_ENERGY = 1f;	// seconds between energy refills

	public enum BODY_TYPE
	{
		MACHINE = 1,
		FLESH = 2
	}

	public bool isAction1 = true;
	/// <summary>
	/// HP fractions that ChangeHpHud compares for the main role: above 0.5 shows the normal bar,
	/// from 0.3 (exclusive) up to 0.5 the yellow warning, and 0.3 or below the red one.
	/// </summary>
	public float showYellowWarningRate = 0.5f;
	public float showRedWarningRate = 0.3f;
	public BODY_TYPE bodyType = BODY_TYPE.MACHINE;

	float m_aiTimerCounter = 0;
	private const float CONST_AI_TIMER = 0.025f;

	public float face;
	public float lifetime;
	public bool m_isReleased;	// true 为被释放
	public bool m_isLoaded;	// true 为模型加载完成
	protected int m_index;
	protected int m_group;
	public int m_protoId;
	protected Vector3 m_bornPos;
	/// <summary>
	/// While true, both CanBeAttacked overloads and CanDoAI return false; Reset clears it.
	/// </summary>
	protected bool m_IsBorning;
	/// <summary>
	/// Passed to BornEffect.Active; ShowBornEffect sets it to 1 before activating.
	/// </summary>
	protected int m_Intype = 0 ;

	int m_moveCount;
	/// <summary>
	/// Set by ChangeSpeed to the speed attribute divided by 10, or raw by the Speed setter, and
	/// copied to the NavMeshAgent speed when an agent exists.
	/// </summary>
	protected float m_moveSpeed;

	protected CharacterController m_kCC;
	/// <summary>
	/// The object the entity currently drives: the placeholder after CreateDefaultModel, the loaded
	/// model after LoadRes succeeds, and null after Release. The gameObject property returns this
	/// field.
	/// </summary>
	protected GameObject m_kMyGameObject;
	protected Transform m_kMyTransform;
	protected Collider m_kMyCollider;
	/// <summary>
	/// Placeholder taken from DefaultModelPools; it goes back to that pool either in
	/// ReleaseDefaultModel once the real model is in place, or in Release.
	/// </summary>
	protected GameObject m_kDefaultGO;
	protected AnimatorWrap m_kAnimatorWrap;

	protected int m_entityType;
    protected string m_strURL;

	public int m_lev;

	protected int m_gid; // 存储到IDPool的id
	protected int m_prefabId;
	protected int m_camp;
	protected bool m_hitJudge;

	//攻击目标
	protected object m_objTarget;

	/// <summary>
	/// Current sight target. SetSightEntity keeps the sight marker effect on this entity only,
	/// removing it from the previous target before attaching it to a new one.
	/// </summary>
	public EntityBase targetEntity;															//瞄准目标
	public bool animalMode =false;
	//MonoRenderer
	private MonoRenderer m_kMonoRenderer;
	//导航网格
	protected NavMeshAgent m_kNavMeshAgent;
	//武器节点，挂载子弹
	protected Transform m_kWeaponTrans;
	protected Transform m_kWeaponCopyTrans;
	//武器上的激光瞄准器
	protected Transform m_kLaserScopeTrans;
	//头上的对话框
	protected Transform m_kDiaLogueTrans;
	//头的位置
	protected Transform m_kHeadTrans;

	public float RightJoyEndTime;
	//属性管理
	protected PropsProxy m_kPropsProxy;
	//颜色渲染
	protected Renderer m_kRenderer;
	//身体
	public GameObject m_kBody;
	//场景类
	protected SceneBase m_scene;
	//单次弹体提供数量
	protected int m_BulletMax;
	//每次弹体提供数量
	protected int m_BulletNum;
	//AI 堆栈
	protected Stack<AIBase> m_AIStack;
	/// <summary>
	/// One of the four conditions that let DoAI run; entities that are not the main role, a dummy
	/// or local AI need this flag set.
	/// </summary>
	protected bool m_IsInAIStatus;
	/// <summary>
	/// Created only in OnResLoaded, and only outside the main scene or when checkRender is off;
	/// otherwise GetAIMemory returns null, so every caller here checks it first except HitFly with
	/// distype other than 1, AIUseSkill_ and GetPursuitPos.
	/// </summary>
	protected AIMemory m_AIMemory;
	public bool m_isAutoAim = false;
	public float fatradius = 0;
	//ETB系统
	protected Dictionary<int, bool> m_ETBStatusDic;
	/// <summary>
	/// Current control status. SetETBStatus writes it directly; RemoveETBStatus sets it to the
	/// highest key left in m_ETBStatusDic, or 0 when none remain.
	/// </summary>
	protected int m_ETBStatus;
	/// <summary>
	/// Reference counts per skill type. DenySkillType increments and UnDenySkillType decrements.
	/// Keys -1 and -2 are checked by CanUseSkill for every skill, and key -1 also blocks CanMove
	/// and CanCtrlRotation.
	/// </summary>
	protected Dictionary<int, int> m_denySkillType;
	protected int m_denyBuffType;
	//技能系统
	public SkillCtrl SkillCtrl;
	public bool skillVect = false;
	protected Vector3 m_autoAimDirection;
	//属性系统
	public AttrEle AttrEle;
	// 默认BodyShader
	protected ShaderWrapper m_defaultBodyShader;
	protected ShaderWrapper m_defaultHeadShader;
	//hud系统
	public UGUIHud.Hud m_kHud;
	//击飞
	public bool isFlyMove;
	/// <summary>
	/// Time.time of the last AI aim; IsAIAiming treats aiming as active for one second after it.
	/// </summary>
	protected float m_lastAutoAimTime = 0;
	public Vector3 JoyDir;
	protected bool m_isPlayerAimMode = false;
	//等级系统
	public int m_Level;
	public int m_Exp;

	/// <summary>
	/// When set, DoAI runs for this entity and BroadcastSkil sends its skills as a player skill.
	/// </summary>
	public bool isLocalAi { get; set;}
	public bool m_isHiding = false;
	private EntityBornEffect BornEffect;

	public Vector3 m_TargetFlyVec;
	public Vector3 m_SrcFlyVec;

	public int photoID;  //头像ID

	public bool isUsingSkill=false;

	public string headIcon = "";
	public int titleID;
	//技能皮肤id
	public int skillSpreadType=0;

	/// <summary>
	/// Scratch vectors reused by SetFootDir on every call instead of allocating new ones.
	/// </summary>
	Vector3 m_footStepFaceDir;
	Vector3 m_footStepMoveDir;
	Vector3 m_footStepCross;

	/// <summary>
	/// Direction, not a point; when non-zero, RotationUpdate turns toward it ahead of any other
	/// source.
	/// </summary>
	Vector3 m_player_aim_dir;

	/// <summary>
	/// Server tick of the last used or synced skill. RotationUpdate keeps the main role from
	/// following its move direction for 333 ticks after it while the AI memory has a target.
	/// </summary>
	int m_lastSkillTick;

	/// <summary>
	/// Running sum of absolute damage shown through ChangeHpHud's damage branch; it is not reset in
	/// the shown code.
	/// </summary>
	protected int m_damageCount;

	public int m_ownerID = 0;
	public int m_observerID = 0;

	public bl_MiniMapItem miniMapItem;

	public UnityEngine.Animator m_kAnimator;

	protected SkinnedMeshRenderer[] m_kSMRs;

	/// <summary>
	/// SetActive compares against this flag and returns early when the requested state already
	/// holds.
	/// </summary>
	public bool isAcitve = true;
	public bool useRendererCheckMode = true;
	public bool showShadow = true;
	public float flySpeed = 10f;
	public int shakeCount = 1;
	/// <summary>
	/// RotationUpdate lerps toward the desired facing by 0.03 times this value, about 0.2466 of the
	/// remaining rotation per frame.
	/// </summary>
	protected float m_rotation_spd = 8.218407f;
	public bool checkRender = true;

	public bool showBuffStatusEffect;
	public bool showBuffFootStatusEffect;

	float aniSpeedRecoverTime;

	/// <summary>
	/// Builds the helpers that persist across pooled lives: attributes, skill controller, movement
	/// module, status and deny dictionaries, the formation book and the born effect. Reset only
	/// clears these, so they must all exist from construction on.
	/// </summary>
	public EntityBase()
	{
		RightJoyEndTime = Time.time;
		m_isReleased = false;
		AttrEle = new AttrEle();
		AttrEle.Initialize( this );
		m_moveSpeed = 0.5f;

		m_aiTimerCounter = 0;
		m_ETBStatusDic = new Dictionary<int, bool>();
		m_denySkillType = new Dictionary<int, int>();
		m_ETBStatus = 0;

		m_lastAutoAimTime = 0;

		m_isPlayerAimMode = false;
		m_IsBorning = false;

		SkillCtrl = new SkillCtrl();
		SkillCtrl.Init( this );

		lifetime = 0;

		m_denyBuffType = 0;

		this.skillSpreadType = 0;
		this.m_rotation_deny_by_skill = false;

		// Registers the entity with BuffMgr; Reset and ReLife register again, and ObjDeadClear_TT
		// and Release remove it.
		BuffMgr.Instance.LoadObj( this );

		m_skillCDRateDic = new Dictionary<int, float>();

		m_ModMove = new ModMove();

		m_fomatPosBook = new Dictionary<KeyValuePair<float, float>, Dictionary<int, int>>();
		BornEffect = new EntityBornEffect( this );
		JoyDir = Vector3.zero;

		m_Level = 0;
		m_Exp = 0;

	}

	#region 弹体操作
	public int BulletMax
	{
		get { return m_BulletMax; }
		set { m_BulletMax = value; }
	}

	public int BulletNum
	{
		get { return m_BulletNum; }
		set { m_BulletNum = value; }
	}
	public bool IsPlayerAimMode
	{
		get { return m_isPlayerAimMode; }
		set { 
			m_isPlayerAimMode=value;
		}
	}

	public delegate void SkillCallBack1();
	public delegate void SkillCallBack2( int t );

	public ShaderWrapper DefaultBodyShader
	{
		get { return m_defaultBodyShader; }
		set { m_defaultBodyShader = value; }
	}
	public ShaderWrapper DefaultHeadShader
	{
		get { return m_defaultHeadShader; }
		set { m_defaultHeadShader = value; }
	}
	#endregion


	public CharacterController GetCharacterController()
	{
		return m_kCC;
	}

	#region 场景操作
	public SceneBase Scene
	{
		get { return m_scene; }
		set { m_scene = value; }
	}
	#endregion

	#region 提供外部操作的接口
	/// <summary>
	/// Prepares a pooled instance for a new life under the given gid. It clears the release flag,
	/// attributes, statuses, displacement flags, CD rates, skill denials and formation slots, but
	/// leaves the model, AI stack and HUD as they are.
	/// </summary>
	public virtual void Reset( int gid )
	{
		m_gid = gid;

		m_isReleased = false;
		ResetAttrs();
		m_ETBStatus = 0;
		m_ETBStatusDic.Clear();

		m_objTarget = null;
		m_isNavMoing = false;

		// Release with caching disables the agent, so it is re-enabled here, but only when its
		// path status is not PathInvalid.
		if( m_kNavMeshAgent != null && !m_kNavMeshAgent.enabled && m_kNavMeshAgent.pathStatus != NavMeshPathStatus.PathInvalid )
		{
			m_kNavMeshAgent.enabled = true;
		}
		inAir = false;
		inHitBack = false;
		inFloating = false;
		ingravity = false;
		inHitFly = false;
		m_IsBorning = false;
		lifetime = 0;
		BuffMgr.Instance.LoadObj( this );
		m_inVisibleCount = 0;

		m_skillCDRateDic.Clear();
		m_denySkillType.Clear();
		m_fomatPosBook.Clear();
		if( m_ModMove != null )
		{
			m_ModMove.Reset();
		}

		this.skillSpreadType = 0;
		this.m_rotation_deny_by_skill = false;
	}

	public virtual void Attack( object objTarget )
	{
		m_objTarget = objTarget;
	}

	/// <summary>
	/// Gives the entity a placeholder object so transform, position and collider queries work
	/// before the real model arrives. The object is named after type and gid, gets a trigger
	/// collider, is placed at BornPos facing +Z, is mapped to this entity in EntityManager, and is
	/// reparented when a parent is given.
	/// </summary>
	public virtual void CreateDefaultModel( Transform parent = null )
	{
		m_kDefaultGO = DefaultModelPools.GetGameObject();
		// The pool can be empty; a bare GameObject is created instead.
		if( m_kDefaultGO == null ) {
			m_kDefaultGO = new GameObject();
		}
		m_kDefaultGO.name = "Default Model#" + entityType + "|" + gid;
		m_kMyGameObject = m_kDefaultGO;
		m_kMyTransform = m_kDefaultGO.transform;
		m_kMyCollider = m_kDefaultGO.GetComponent<Collider>();

		// A new bare GameObject carries no collider, so a BoxCollider is added.
		if( m_kMyCollider == null ) {
			m_kMyCollider = m_kDefaultGO.AddComponent<BoxCollider>();
		}

		m_kMyCollider.isTrigger = true;

		m_kMyTransform.position = BornPos;

		SetFace( new Vector3( 0, 0, 1 ) );

		EntityManager.Instance.SetEntityGameObject( m_kDefaultGO, this );

		if( parent != null )
			this.parent = parent;
	}

	/// <summary>
	/// Runs from OnResLoaded after the loaded model replaced the placeholder. It copies the parent,
	/// local position and facing across, switches the EntityManager mapping to the loaded object,
	/// and recycles the placeholder. It does nothing when there is no placeholder or when the
	/// placeholder is still the current object.
	/// </summary>
	protected virtual void ReleaseDefaultModel()
	{
		if( m_kDefaultGO != null && m_kDefaultGO != m_kMyGameObject ) {
			// SetParent comes first so the copied local position is interpreted under the same
			// parent as the placeholder.
			m_kMyTransform.SetParent( m_kDefaultGO.transform.parent );
			m_kMyTransform.localPosition = m_kDefaultGO.transform.localPosition;
			m_kMyTransform.forward = m_kDefaultGO.transform.forward;

			EntityManager.Instance.RemoveEntityGameObject( m_kDefaultGO );

			EntityManager.Instance.SetEntityGameObject( gameObject, this );
			DefaultModelPools.RecycleGameObject( m_kDefaultGO );
			m_kDefaultGO = null;
		}
	}

	public void ChangeMagazine()
	{
		ActionBegin_Const(ModAction.ACT_MAGZINE_CHANGE, true);
	}


	/// <summary>
	/// Y is zeroed before normalising, so the facing stays horizontal; for example (3, 5, 4)
	/// becomes (0.6, 0, 0.8).
	/// </summary>
	public virtual void SetFace( Vector3 vec3Dir )
	{
		vec3Dir.y = 0;
		vec3Dir.Normalize();
		m_kMyTransform.forward = vec3Dir;
	}

	/// <summary>
	/// Asks IzModelCache for the model by URL, built from m_prefabId unless ResURL is given. A
	/// prefab id of 0 or below only logs an error and returns without invoking the callback.
	/// </summary>
	public virtual void LoadRes( ON_MODEL_LOAD_FINISH fnResLoadFinish = null, string ResURL = null )
	{
		if( m_prefabId <= 0 ) {
			Logger.LogError( "modeID == 0" );
			return;
		}
		m_strURL = ResURL == null ? URLConst.GetModel( m_prefabId.ToString() ) : ResURL;

		IzModelCache.ON_MODEL_LOADED kOnLoaded = delegate( GameObject kGO, object kArg )
		{
			if( kGO == null ) {
				Logger.LogError( "模型加载失败:" + m_strURL );
				if( fnResLoadFinish != null ) {
					fnResLoadFinish( this, false );
				}
				return;
			}

			// The entity was released while the model was loading; the model goes straight back to
			// the cache and the callback is skipped.
			if( m_isReleased ) {
				IzModelCache.ms_kSig.ReclaimModel( m_strURL, kGO );
				return;
			}
			// Assigned before OnResLoaded because that method reads everything through gameObject.
			m_kMyGameObject = kGO;
			OnResLoaded();
			if( fnResLoadFinish != null ) {
				fnResLoadFinish( this, true );
			}
		};


		IzModelCache.ms_kSig.GetModel( m_strURL, kOnLoaded, null );
	}
	/// <summary>
	/// Finishes loading in a fixed order: it flags the entity loaded, names the object, caches
	/// components, sets the layer and collider, finds PropsProxy and Body, and prepares rigidbody,
	/// animator and renderers. Then it drops the placeholder, registers for updates, creates AI
	/// state, and initialises movement, the action module and the minimap.
	/// </summary>
	protected virtual void OnResLoaded()
	{
		m_isLoaded = true;
		// The name joins Group, Index, prefabId, entityType and gid with '#'; for example group 2,
		// index 5, prefab 1001, type 3 and gid 77 give "2#5#1001#3#77".
		m_kMyGameObject.name = Group + "#" + Index + "#" + prefabId + "#" + entityType + "#" + gid;
		m_kMyTransform = gameObject.transform;
		m_kMyCollider = gameObject.GetComponent<Collider>();
		m_kSMRs = gameObject.GetComponentsInChildren<SkinnedMeshRenderer>( true );
		// Reapplies a hidden state requested before the model existed, so the loaded model's
		// children get deactivated too.
		if( !_visible ) {
			visible = _visible;
		}
		if( this.gameObject.layer != LayerName.iModelLayer ) {
			this.gameObject.layer = LayerName.iModelLayer;
		}

		// The main role keeps its collider as it is. Other types get a BoxCollider when none
		// exists and are made triggers, unless the collider is a CharacterController.
		if( m_entityType != EntityType.MAINROLE ) {
			if( m_kMyCollider == null ) {
				m_kMyCollider = gameObject.AddComponent<BoxCollider>();
			}

			if( !( m_kMyCollider is CharacterController ) ) {
				m_kMyCollider.isTrigger = true;
			}
		}

		// A model without PropsProxy gets a fresh one, logged as an error; Body and the bone and
		// buff-point lookups then depend on what that component returns.
		m_kPropsProxy = gameObject.GetComponent<PropsProxy>();
		if( m_kPropsProxy == null ) {
			m_kPropsProxy = gameObject.AddComponent<PropsProxy>();
			Logger.LogError( "m_kPropsProxy = null OnResLoaded ,entityType = " + entityType );
		}

		m_kBody = m_kPropsProxy.GetGameObject( "Body" );

		CheckRigidbody();

		CheckAnimator();

		CheckRenndererShader();

		ReleaseDefaultModel();

		AddUpdate( true );


		// A new AI stack on every load; Release sets it to null, and PushAI and PopAI dereference
		// it, so they belong between load and Release.
		m_AIStack = new Stack<AIBase>();
		m_IsInAIStatus = false;

		// In the main scene with checkRender on, no AI memory is created, so AI-driven code paths
		// see null there.
		if( !SceneLoaderMgr.Instance.IsMainScene() || !checkRender)
		{
			m_AIMemory = new AIMemory( this );
		}
        Singleton<BuffEffectMgr>.Instance.AddCachedEffect(this);
        m_ModMove.Init( this );
		AddModAction();
		// Starts three constant actions; ReLife restarts the same three, in a different order.
		ActionBegin_Const(7, true);
		ActionBegin_Const(ModAction.ACT_MOVE_BY_DIR, true);
		ActionBegin_Const(ModAction.ACT_STANDBY, true);

		InitMiniMap();
	}

	/// <summary>
	/// Does nothing in scene type 1. Otherwise it asks the main role's minimap item to reorder,
	/// when the main role and that item exist.
	/// </summary>
	protected virtual void InitMiniMap()
	{
		if( SceneController.Instance.CurrentScene.SceneType == 1 )
			return;

		if (EntityMainRole.Instance != null && EntityMainRole.Instance.miniMapItem)
		{
			EntityMainRole.Instance.miniMapItem.DelayReOrder();
		}
	}
	#region shader wrapper
	/// <summary>
	/// Reuses the existing wrapper when there is one and points it at Body's renderer material; the
	/// Body object is expected to carry a Renderer.
	/// </summary>
	protected virtual void SetDefaultBodyShader()
	{
		GameObject kBody = m_kPropsProxy.GetGameObject( "Body" );
		if( kBody != null ) {
			if( m_defaultBodyShader == null ) {
				m_defaultBodyShader = new ShaderWrapper();
			}

			m_defaultBodyShader.SetShader( kBody.GetComponent<Renderer>().material );
		}
	}

	/// <summary>
	/// ModAction is only kept when the model has an Animator, so CheckAnimator must run before this
	/// method. The component is added or re-enabled when missing or disabled, then bound to this
	/// entity through SetOwner.
	/// </summary>
	protected virtual void AddModAction()
	{
		m_ModAction = this.gameObject.GetComponent<ModAction>();
		// Without an Animator, any ModAction on the model is destroyed and SetOwner is skipped.
		if (m_kAnimator == null)
		{
			GameObjectExt.Destroy(m_ModAction);
			return;
		}
		if( m_ModAction == null ) {
			m_ModAction = this.gameObject.AddComponent<ModAction>();
		}
		if( !m_ModAction.enabled )
		{
			m_ModAction.enabled = true;
		}
		m_ModAction.SetOwner( this );
	}

	/// <summary>
	/// Refills allRendererObj with every Renderer under the model, inactive ones included;
	/// ShowHurtEffect iterates this list.
	/// </summary>
	protected virtual void CheckRenndererShader()
	{
		if (gameObject == null)
		{
			return;
		}
		allRendererObj.Clear ();
		gameObject.GetComponentsInChildren<Renderer>(true, allRendererObj);
	}

	/// <summary>
	/// Ensures a Rigidbody exists and is kinematic, so physics never moves the entity and only code
	/// sets its position.
	/// </summary>
	protected virtual void CheckRigidbody()
	{
		Rigidbody kBody = this.gameObject.GetComponent<Rigidbody>();
		if( null == kBody ) {
			kBody = gameObject.AddComponent<Rigidbody>();
		}
		kBody.isKinematic = true;
	}

    /// <summary>
    /// Caches the model's Animator and re-enables it when disabled; AddModAction reads m_kAnimator
    /// next.
    /// </summary>
    protected virtual void CheckAnimator()
    {
        m_kAnimator = this.gameObject.GetComponent<Animator>();
        if (m_kAnimator != null && !m_kAnimator.enabled)
        {
            m_kAnimator.enabled = true;
        }
    }
    #endregion shader wrapper

	public List<Renderer> allRendererObj = new List<Renderer>();

	/// <summary>
	/// Warp places the agent at the transform's position without computing a path.
	/// </summary>
	public void InitNavPos()
	{
		if( m_kNavMeshAgent != null ) {
			m_kNavMeshAgent.Warp( position );
		}
	}
    #region AI
    /// <summary>
    /// A null AI is ignored; the pushed AI becomes the top, which is the one DoAI runs.
    /// </summary>
    public void PushAI( AIBase ai )
	{
		if( ai != null ) {
			m_AIStack.Push( ai );
		}
	}

	/// <summary>
	/// Popping an empty stack is ignored.
	/// </summary>
	public void PopAI()
	{
		if( m_AIStack.Count > 0 ) {
			m_AIStack.Pop();
		}
	}

	/// <summary>
	/// AI runs only for the main role, dummies, local AI and entities put in AI status (monsters). An
	/// expired AI is popped and nothing runs that frame.
	/// </summary>
	public void DoAI()
	{
		if( entityType != EntityType.MAINROLE && entityType != EntityType.DUMMY && !isLocalAi && !m_IsInAIStatus ) {
			return;
		}

		// The stack is null before the model loads and after Release, so DoAI then does nothing.
		if( m_AIStack != null ) {
			if( m_AIStack.Count > 0 ) {
				var nowAI = m_AIStack.Peek();
				// An expired AI is dropped and nothing runs this frame; the AI beneath it runs
				// from the next frame on.
				if( nowAI.IsDead( Time.time ) ) {
					m_AIStack.Pop();
					return;
				}
				nowAI.Run( this );
			}
		}
	}

	public AIMemory GetAIMemory()
	{
		return m_AIMemory;
	}
	#endregion

	/// <summary>
	/// True when the status equals 56, when released, or before the scene has been entered.
	/// OnUpdate and SetStatus bail out on true.
	/// </summary>
	public bool IsUnAvailable()
	{
		return m_ETBStatus == 56 || m_isReleased || SceneLoaderMgr.hasEnterScene == false;
	}
    public bool IsStraight()
    {
        return m_ETBStatus == 55 || m_ETBStatus == 53 || m_ETBStatus == 54;
    }

    public bool IsHouYang()
    {
        return m_ETBStatus == 50;
    }
    #region vision
    /// <summary>
    /// Invisibility counter; AddInvisibleCount clamps it at zero, and SetVisible, Reset and
    /// ObjDeadClear_TT clear it.
    /// </summary>
    int m_inVisibleCount;

    public virtual int visibleGroup { get; set; }

	public virtual bool IsVisible( int group )
	{
		return visibleGroup == group;
	}

	public virtual void SetVisibleGroup( int group )
	{
		visibleGroup = group;
	}
	//视野控制
	public void AddInvisibleCount( int val )
	{
		// The counter never drops below zero: at 1, adding -3 leaves 0, not -2.
		m_inVisibleCount += val;
		if( m_inVisibleCount < 0 ) {
			m_inVisibleCount = 0;
		}
	}

	public void SetVisible()
	{
		m_inVisibleCount = 0;
	}

	/// <summary>
	/// Sector search around this entity; EntityManager splits the result into allies and enemies.
	/// </summary>
	public void GetObjsInView( int angle, float radius, out List<EntityBase> mates, out List<EntityBase> enemys )
	{
		//两个list里只包含需要被选择的单位
		EntityManager.Instance.FindEntityInSkillSector( angle, radius, out mates, out enemys, this, true, false);
	}

	public void GetObjsInJoy( Vector3 dir, int angle, float radius, out List<EntityBase> mates, out List<EntityBase> enemys )
	{
		//两个list里只包含需要被选择的单位
		EntityManager.Instance.FindEntityInJoy( dir, angle, radius, out mates, out enemys, this, true );
	}
	/// <summary>
	/// Circle search from this entity's position with inner radius 0; the list starts null and is
	/// filled by EntityManager.FindEntityInCircle.
	/// </summary>
	public List<EntityBase> GetObjsInView( float radius, bool checkFov = false )
	{
		List<EntityBase> lstEntity = null;
		EntityManager.Instance.FindEntityInCircle(position, 0f, radius, ref lstEntity, true);
		return lstEntity;
	}
	#endregion
	public bool activedAI
	{
		set {
		}
	}
	/// <summary>
	/// OnResLoaded registers and Release unregisters, so OnUpdate is driven only between a load and
	/// a release.
	/// </summary>
	protected virtual void AddUpdate( bool isAdd = true )
	{
		if( isAdd ) {
			EntityManager.Instance.AddToUpdate( this );
		}
		else {
			EntityManager.Instance.RemoveFromUpdate( this );
		}
	}

	public virtual void OnInteractive( EntityBase entity, bool isDelay = true )
	{

	}

	#region ETB相关定义
	/// <summary>
	/// In the base class only availability decides: false when IsUnAvailable holds, true otherwise;
	/// eState and the other arguments are left to overrides.
	/// </summary>
	public virtual bool SetStatus( int eState, bool checkIfCanChange = true, int newStateActId = -1 )
	{
		// 如果被销毁，则不允许播放动会
		if( IsUnAvailable() ) {
			return false;
		}
		return true;
	}
	#endregion

	/// <summary>
	/// Tears the entity down. It clears displacement flags, transforms, attributes, the renderer
	/// shader, the fade timer, HUD, skills and born effect, then unregisters updates. With bCache
	/// it disables the agent, controller and ModAction and returns the entity and model to their
	/// caches; without it the model is destroyed. Cached references are nulled at the end.
	/// </summary>
	public virtual void Release( bool bCache = true )
	{
		m_isLoaded = false;
		// A repeated call only clears m_isLoaded; the rest of the teardown runs once per life.
		if( m_isReleased ) return;

		m_isReleased = true;
		inAir = false;
		inHitBack = false;
		inFloating = false;
		ingravity = false;
		inHitFly = false;
		isFlyMove = false;
		checkRender = true;
		_visible = true;
		ClearTransform();
		ReleaseAttrs();
		ResetMeshRenderer();
		// Cancels a pending fade-out timer from OnDieEnd so it cannot call Release again.
		GlobalTimer.Instance.ClearTimer( timeOutId );
		UGUIHUDManager.GetInstance().RemoveHud( gameObject );
		SkillCtrl.Dispose();
		BornEffect.Deactive();
		AddUpdate( false );

		// Components are disabled before EntityManager.Reclaim so a pooled entity stays inert
		// until Reset and a new load.
		if( bCache ) {

			if( m_kNavMeshAgent != null ) {
				m_kNavMeshAgent.enabled = false;
			}

			if( m_kCC != null ) {
				m_kCC.enabled = false;
			}
			if( m_ModAction != null ) {
				//防止org pooled时再调用
				m_ModAction.enabled = false;
			}

			this.HideBuffStatusEffect(null, true);
			EntityManager.Instance.Reclaim( this );
		}
		// The placeholder is recycled here as well, covering an entity released before its real
		// model ever arrived.
		m_ModMove.Clear();
		if( m_kDefaultGO != null ) {
			DefaultModelPools.RecycleGameObject( m_kDefaultGO );
			m_kDefaultGO = null;
		}

		if( gameObject != null ) {
			EntityManager.Instance.RemoveEntityGameObject( gameObject );
		}


		// Without caching the model is destroyed; with caching it goes back to IzModelCache under
		// m_strURL, the same key LoadRes fetched it with.
		if( false == bCache ) {
			if( null != gameObject ) {
				GameObjectExt.Destroy( gameObject );
			}
		}
		else {
			if( gameObject != null ) {
				if( m_kCC != null ) {
					m_kCC.enabled = false;
				}
				if( m_kNavMeshAgent != null ) {
					m_kNavMeshAgent.enabled = false;
				}
				IzModelCache.ms_kSig.ReclaimModel( m_strURL, gameObject );
			}
		}
        Singleton<BuffEffectMgr>.Instance.RemoveCachedEffect(this);
        Buff.BuffMgr.Instance.RemoveObj( this );
		// The references are nulled so a released entity can no longer reach its old model; the
		// bone and buff-point caches were already cleared by ClearTransform.
		m_kRenderer = null;
		m_kMyGameObject = null;
		if( m_kAnimatorWrap != null )
		{
			m_kAnimatorWrap.Stop();
		}
		m_kAnimatorWrap = null;
		m_kMyTransform = null;
		m_kMyCollider = null;
		m_AIStack = null;
		m_IsInAIStatus = false;
		m_AIMemory = null;
		m_kWeaponTrans = null;
		m_kWeaponCopyTrans = null;
		m_kLaserScopeTrans = null;
		m_defaultBodyShader = null;
		m_defaultHeadShader = null;
		lifetime = 0;
		m_kCC = null;
		m_kNavMeshAgent = null;
		m_ModAction = null;
		m_kPropsProxy = null;
		m_kSMRs = null;
	}

	/// <summary>
	/// Base defaults are skill 0 at level 1 with range 1.
	/// </summary>
	public virtual void GetDefaultSkillInfo( out int skillId, out int skillLv, out float range )
	{
		skillId = 0;
		skillLv = 1;
		range = 1.0f;
	}

	public virtual void FaceTo( Vector3 vec3TargetPos )
	{

	}
	#region 播死亡动画



	/// <summary>
	/// An empty string means ReLife plays no sound.
	/// </summary>
	public virtual string soundReLife
	{
		get
		{
			return string.Empty;
		}
	}
	//复活
	public virtual void ReLife()
	{
		// Revives the entity: it refills the magazine, plays the revive sound, resets movement,
		// reinitialises the camera when focused on this entity, clears the dead status, restarts
		// the default actions, restores initial attributes and speed, fills the HUD bar, rejoins
		// BuffMgr, and refreshes the minimap red mask.
		m_magazine=max_magazine;
		if( soundReLife != null && !soundReLife.Equals( string.Empty ) ) {
			SoundManager.Instance.PlaySoundId( this.soundReLife, 1u, this.gameObject, true, false );
		}

		if( m_ModMove != null ) {
			m_ModMove.Reset();
		}

		if( EntityMainRole.Instance.Scene.focusTarget == this ) {
			CameraManager.CameraMgr.Instance.CameraCtrl.InitCamera();
		}
		// Removing DEAD continues the die action and picks the highest remaining status;
		// SetETBStatus(NULL) then forces NULL as current, and its reaction does nothing.
		RemoveETBStatus( ETBStatus.ETBS_DEAD );
		SetETBStatus( ETBStatus.ETBS_NULL );
		ActionBegin_Const(ModAction.ACT_MOVE_BY_DIR, true);
		ActionBegin_Const(ModAction.ACT_STANDBY, true);
		ActionBegin_Const(7, true);

		// Attributes are restored first so ChangeSpeed reads the restored speed rather than the
		// one from the previous life.
		ResumeAttrs();
		// The move speed is applied from the speed attribute through ChangeSpeed.
		ChangeSpeed( GetRealFinalAttr( RoleAttr.ATTR_SPEED ) );


		if( m_kHud != null ) {
			m_kHud.Value = 1.0f;
		}
		BuffMgr.Instance.LoadObj( this );

		// A ratio of 0.2 or below shows the red mask; for example 150 of 1000 HP gives 0.15, so
		// the mask shows.
		float hpRate = GetRealFinalAttr(RoleAttr.ATTR_HP) / GetRealFinalAttr(RoleAttr.ATTR_HP_MAX);
		if (miniMapItem && miniMapItem.iconItem)
			miniMapItem.iconItem.ShowRedMask(hpRate <= 0.2f);
	}

	//眩晕致死
	public void Dizzy()
	{
		// Reaction for the dizzy status: it interrupts the skill, stops moving and starts the
		// dizzy action.
		BreakSkill();
		MoveStop(true);

		ActionBegin_Const(ModAction.ACT_DIZZY, true);
	}

	//俯冲致死
	public void HitDown( float impluseX, float impluseZ )
	{
		// Reaction for HIT_DOWN, called from ActiveETBStatus with two impulse components; it
		// interrupts the skill, stops moving and starts the hit-down action.
		BreakSkill();
		MoveStop(true);


		ActionBegin_Const(ModAction.ACT_HIT_BY_DOWN, true);
		this.transform.forward.Set(-impluseX, 0, -impluseZ);
	}

	//僵直致死
	public void YingZhi()
	{
		// Reaction for RIDYIL: it interrupts the skill, stops moving and starts the matching
		// action.
		BreakSkill();
		MoveStop(true);

		ActionBegin_Const(ModAction.ACT_RIDYIL, true);
	}

	//后仰致死
	public void HouYang()
	{
		// Reaction for HOU_YANG; unlike the other reactions it interrupts the skill but does not
		// stop movement.
		BreakSkill();

		ActionBegin_Const(ModAction.ACT_HIT_BY_BACK, true);
	}

	/// <summary>
	/// Knock-up arc state, advanced by HitFlyUpdate while inHitFly is set.
	/// </summary>
	bool inHitFly;
	float hitflyTimeCount;
	float hitflyTime;
	Vector3 hitflyToDir;
	Vector3 hitflyFromPos;
	Vector3 hitflyVx;
	Vector3 hitflyVy;
	Vector3 hitflyGx;
	Vector3 hitflyGy;

	//击飞
	public void HitFly( float dis, float height, Vector3 dir, float t, int distype )
	{
		// Builds a knock-up arc over t seconds. The horizontal part moves at constant speed to the
		// landing point, and the vertical part is a parabola reaching height at t/2 and back to
		// zero at t. distype 1 measures the distance from this entity's position; any other value
		// measures from the AI memory's last hit source.
		BreakSkill();
		MoveStop(true);

		inHitFly = true;
		hitflyTime = t;
		hitflyTimeCount = 0;
		hitflyFromPos = this.position;
		dir.y = 0;
		Vector3 dis_pos = new Vector3();
		hitflyToDir = dir.normalized * dis;
		// The landing point is probed 0.5 beyond the target along dir; when the path is clear, the
		// entity lands on that extended point.
		var dir_correct = dir.normalized * 0.5f;
		if (distype == 1)
		{
			dis_pos = hitflyToDir + hitflyFromPos + dir_correct;

		} else
		{
			dis_pos = hitflyToDir + this.GetAIMemory().lastHitFromPos + dir_correct;
		}

		// When the nav raycast is blocked, the hit point is pulled back 0.5 along dir (the sign
		// follows dis) and raised by height.
		if (!CanSee(dis_pos, out dis_pos))
		{
			dis_pos -= (dis > 0 ? 1 : -1) *dir.normalized * 0.5f;
			dis_pos.y += height;
		}
		// The final offset is taken from the start position, so later updates add it to
		// hitflyFromPos.
		hitflyToDir = dis_pos - hitflyFromPos;

		
		// Rising time is half the total, so the apex falls midway.
		var rising = hitflyTime * 0.5f;

		// With t = 1 and height 2, rising is 0.5, gravity is -16 up and the start speed is 8 up:
		// at 0.5 s y = 4 - 2 = 2, and at 1 s y = 8 - 8 = 0.
		hitflyGy = -2.0f * Vector3.up * height / (rising * rising);
		hitflyVy = -hitflyGy * rising;

		var dline = hitflyTime;

		hitflyGx = Vector3.zero;
		// No horizontal gravity, so the horizontal speed is the offset divided by t; a 4-unit
		// offset over 1 s moves 4 units per second.
		hitflyVx = hitflyToDir / dline;

		// The entity faces against the push direction.
		Vector3 back = new Vector3(-dir.x, 0, -dir.z);

		this.transform.forward = back;

		ActionBegin_Const(ModAction.ACT_SHOCK_BACK, true);

		// Clears the other displacement flags so only this arc moves the entity in OnUpdate.
		inAir = false;
		inHitBack = false;
		inFloating = false;
	}

	/// <summary>
	/// Positions the entity from the stored start plus the horizontal and vertical terms. Once t
	/// has passed it snaps to the final offset, starts a ground fix with the arc's downward speed
	/// and gravity, and ends the shock-back action.
	/// </summary>
	void HitFlyUpdate( float dt )
	{
		if( !inHitFly ) return;

		hitflyTimeCount += dt;
		if( hitflyTimeCount <= hitflyTime ) {

			Vector3 x = hitflyVx * hitflyTimeCount + 0.5f * hitflyGx * hitflyTimeCount * hitflyTimeCount;
			Vector3 y = hitflyVy * hitflyTimeCount + 0.5f * hitflyGy * hitflyTimeCount * hitflyTimeCount;
			this.SetPosition( hitflyFromPos + x + y );
		}
		else {
			this.SetPosition( hitflyFromPos + hitflyToDir );
			inHitFly = false;
			TryFixAir( -hitflyVy, hitflyGy );
			ActionEnd( ModAction.ACT_SHOCK_BACK );
		}
	}


	public void Shake( float width, float depth, float height, float shakeT, float shakeN )
	{
	}

	/// <summary>
	/// Hit-back state, advanced by HitBackUpdate while inHitBack is set.
	/// </summary>
	bool inHitBack = false;
	int hitbackCount = 0;
	float hitbackTime = 0;
	float hitbackTimeCount = 0;
	Vector3 hitbackToDir;
	Vector3 hitbackFromPos;
	Vector3 hitbackV0;
	Vector3 hitbackG;

	//击退
	public void HitBack( float dis, Vector3 dir, float t )
	{
		// Pushes the entity over t seconds with constant deceleration, so speed reaches zero
		// exactly at the landing point. It interrupts the skill, stops movement, clamps the
		// landing to the nav mesh, and triggers ModAction.Hit.
		BreakSkill();
		MoveStop(true);

		inHitBack = true;

		transform.forward.Set(-dir.x, 0, -dir.z);

		hitbackTimeCount = 0;
		hitbackTime = t;


		dir.y = 0;

		hitbackFromPos = position;

		hitbackToDir = dir.normalized * dis;

		// The landing is probed 0.5 beyond the pushed point; when blocked, it is pulled 0.5 back
		// from the nav hit.
		var dis_pos = hitbackToDir + hitbackFromPos + dir.normalized * 0.5f;
		if (!CanSee(dis_pos, out dis_pos))
		{
			dis_pos -= dir.normalized * 0.5f;
		}

		hitbackToDir = dis_pos - hitbackFromPos;

		// Gravity is -2/t² times the offset and the start speed is 2/t times it, so the position
		// at t equals the offset. With a 3-unit push over 0.5 s: start speed 12, deceleration 24,
		// position 2.25 at 0.25 s and 3 at 0.5 s.
		float g = -2.0f / (hitbackTime * hitbackTime);
		hitbackG = g * hitbackToDir;
		hitbackV0 = -hitbackG * hitbackTime;

		Vector3 back = new Vector3(-dir.x, 0, -dir.z);

		this.transform.forward = back;

		// ModAction.Hit only runs when the action module exists.
		if( m_ModAction != null ) {
			m_ModAction.Hit();
		}

		inAir = false;
		inHitFly = false;
		inFloating = false;
	}


	/// <summary>
	/// Advances the push until hitbackTime has passed. After that it clears the flag and, unless
	/// floating took over, starts a ground fix and continues the straight-by-back action. The
	/// end-role-by-back action is ended in every case.
	/// </summary>
	void HitBackUpdate( float dt )
	{
		if( !inHitBack ) return;

		hitbackTimeCount += dt;
		if( hitbackTimeCount <= hitbackTime ) {
			SetPosition( hitbackFromPos + hitbackV0 * hitbackTimeCount + 0.5f * hitbackG * hitbackTimeCount * hitbackTimeCount );
		}
		else {
			inHitBack = false;
			if( !inFloating ) {
				TryFixAir();
				ActionContinue( ETBStatus2ActionID( ETBStatus.ETBS_STRAIGHT_BY_BACK ) );
			}
			ActionEnd( ModAction.ACT_END_ROLE_BY_BACK );
		}
	}

	//浮空
	bool inFloating;
	/// <summary>
	/// Floating state: flight and hold durations, the start and end points, and the motion
	/// coefficients used by FloatingUpdate.
	/// </summary>
	float floatingCountTime = 0;
	float floatingFlyTime;
	float floatingHoldTime;
	Vector3 floatingToDir;
	Vector3 floatingFromPos;
	Vector3 floatingToPos;
	Vector3 floatingV0;
	Vector3 floatingG;
	Vector3 calcPos;
	/// <summary>
	/// Lifts the entity by the offset dir (vertical part included) over flyT with the same
	/// decelerating profile as HitBack, then holds it in place for holdT. It interrupts the skill,
	/// stops movement and starts the floating action.
	/// </summary>
	public void Floating( Vector3 dir, float flyT, float holdT )
	{
		BreakSkill();
		MoveStop(true);

		transform.forward.Set(-dir.x, 0, -dir.z);

		floatingFromPos = position;
		floatingToDir = dir;
		// A horizontal probe 0.35 past the target; subtracting it afterwards ends a blocked path
		// 0.35 short of the nav hit, and a clear one exactly at the target.
		Vector3 z_delta = dir.normalized * 0.35f;
		z_delta.y = 0;
		floatingToPos = floatingToDir + floatingFromPos + z_delta;
		Vector3 dis_pos = new Vector3();
		if (!CanSee(floatingFromPos + floatingToDir + z_delta, out dis_pos))
		{
			if (floatingToPos.y > dis_pos.y)
			{
				dis_pos.y = floatingToPos.y;
			}
		}
		// The end point is rebuilt from the probe result, and the offset is recomputed from it.
		floatingToPos = dis_pos - z_delta;
		floatingToDir = floatingToPos - floatingFromPos;

		// Same scheme as HitBack: an offset reached at flyT with zero final speed.
		float g = -2.0f / (flyT * flyT);
		floatingG = g * floatingToDir;
		floatingV0 = -floatingG * flyT;

		Vector3 back = new Vector3(-dir.x, 0, -dir.z);
		// A dir with no horizontal part leaves the facing unchanged.
		if (back != Vector3.zero) 
			transform.forward = back;

		ActionBegin_Const(ModAction.ACT_FLOATING, true);

		// Clears the other displacement flags and starts the shake, which ShakeUpdate plays in
		// later frames.
		inFloating = true;

		floatingFlyTime = flyT;
		floatingHoldTime = holdT;
		floatingCountTime = 0;

		inAir = false;
		inHitFly = false;
		inHitBack = false;
        //震动
        bShake = true;
    }

	/// <summary>
	/// Moves the entity during the flight window, then leaves it still. Once flight plus hold has
	/// passed it starts a ground fix and ends the floating action; with flyT 0.3 and holdT 0.5 it
	/// moves until 0.3 s and lands at 0.8 s.
	/// </summary>
	void FloatingUpdate( float dt )
	{
		if( !inFloating ) return;

		floatingCountTime += dt;
		if( floatingCountTime >= floatingFlyTime + floatingHoldTime ) {
			inFloating = false;
			TryFixAir();
			ActionEnd( ModAction.ACT_FLOATING );
		}
		else if( floatingCountTime <= floatingFlyTime ) {
			// Same decelerating formula as HitBack, applied from the floating start point.
			calcPos = floatingFromPos + floatingV0 * floatingCountTime + 0.5f * floatingG * floatingCountTime * floatingCountTime;
			this.SetPosition( calcPos );
		}
	}
	#endregion

	//这个变量用于记录死亡(当最后一击打断技能时）
	public bool m_isTheEndOne = false;
	/// <summary>
	/// Set when AniDie runs under status 58. OnUpdate calls AniDie again with the stored killer
	/// once no displacement is active, and that call only goes through when the status has changed.
	/// </summary>
	bool m_isDeadDelay;
	EntityBase m_delayKiller;

	public virtual string effectDie
	{
		get
		{
			return string.Empty;
		}
	}
	/// <summary>
	/// An empty string means AniDie plays no death sound.
	/// </summary>
	public virtual string soundDie
	{
		get
		{
			return string.Empty;
		}
	}
	/// <summary>
	/// Runs a death. It clears displacement flags, plays the sound, reports the death to the
	/// server, and may defer under status 58. Otherwise it cleans up, sets DEAD, raises the ObjDead
	/// trigger with order and position, records the death, plays the die actions, schedules removal
	/// and strips buff children.
	/// </summary>
	public virtual void AniDie( EntityBase killer = null, bool isDoDieAction = true )
	{
		inAir = false;
		inHitBack = false;
		inFloating = false;
		ingravity = false;
		inHitFly = false;
		if( soundDie != null && !soundDie.Equals( string.Empty ) ) {
			SoundManager.Instance.PlaySoundId( this.soundDie, 1u, this.gameObject, true, false );
		}

		// Sent when the scene is not exact-synced or this client is the judge, outside scene type
		// 1. It runs before the deferral check, so each AniDie call, deferred or not, sends it.
		if (Scene != null && (!Scene.ExactSync || EntityMainRole.Instance.IsJudge) && Scene.SceneType != 1)
		{
			ProtoRequest.ReqObjDie(m_gid, m_index, position, ((killer == null) ? 0 : killer.gid));
		}

		// Only the first deferral stores the killer; later calls under the same status keep it.
		if( GetETBStatus() == 58 ) {
			if( !m_isDeadDelay ) {
				m_isDeadDelay = true;
				m_delayKiller = killer;
			}
			return;
		}

		// From here on the death is final, so the deferral state is cleared.
		m_isDeadDelay = false;
		m_delayKiller = null;

		ObjDeadClear_TT();
		SetETBStatus( ETBStatus.ETBS_DEAD );

		if( m_isTheEndOne ) {
			Scene.m_theLastOne = this;
		}
		Trigger.TriggerEventContext args = new Trigger.TriggerEventContext();
		args.SetParam( "order", Index );
		args.SetParam( "pos", position );
		Scene.HandleEvent( Trigger.TriggerEvent.ObjDead, args );

		Scene.RecordObjDead( m_index );

		// The die actions play only when the action module has an event for ACT_DIE
		// (GetFullEventId returns -1 otherwise); both branches schedule OnDieEnd with the same
		// arguments.
		if( isDoDieAction && m_ModAction != null && m_ModAction.GetFullEventId( ModAction.ACT_DIE ) != -1) {
			ActionBegin_Const(ModAction.ACT_DIE, true);
			ActionBegin_Const(ModAction.ACT_DIE_FLASH, true);
			OnDieEnd(killer, true, 200u, true);
		}
		else {
			OnDieEnd( killer, true,200u, true );
		}

        m_ModMove.Clear();

		// 删除所有buff, 暂时如此处理
		ForceRemoveBuff();
    }

	/// <summary>
	/// Clears combat state at death, before DEAD is set: the sight line and marker, movement,
	/// action speed, air and gravity flags, formation slots, AI target, buffs and BuffMgr
	/// registration, the invisibility count and skill denials.
	/// </summary>
	public void ObjDeadClear_TT()
	{
		RemoveSightLine();
		if (targetEntity != null)
		{
			targetEntity.RemoveEffectAtBuffPointForSight("204030103", 2u);
		}

		MoveStop( true );
		// Sets action speed back to 1, in case a slow or speed-up was active.
		SetActionSpeed( 1f, 0f );
		inAir = false;
		ingravity = false;
		// Frees this entity's formation slot in its master's book, which is keyed by gid, and
		// drops the AI target.
		if( m_AIMemory != null ) {
			if( m_AIMemory.master != null ) {
				m_AIMemory.master.RemoveFormatPos( this.gid );
			}
			m_AIMemory.ClearTarget();
		}

		// The -1 argument is passed to ClearBuff before the entity leaves BuffMgr and the buff
		// effect cache.
		BuffMgr.Instance.ClearBuff( this, -1 );
		BuffMgr.Instance.RemoveObj( this );
		Singleton<BuffEffectMgr>.Instance.RemoveCachedEffect( this );
		m_inVisibleCount = 0;
		m_denySkillType.Clear();
	}

	public virtual void AniRoll()
	{
	}

	/// <summary>
	/// GlobalTimer id of the pending fade-out; OnDieEnd and Release clear it.
	/// </summary>
	int timeOutId;

	/// <summary>
	/// Removes the entity from the scene and releases it with caching, either at once or through a
	/// timer. isRelease false does nothing but cancel an earlier timer.
	/// </summary>
	public virtual void OnDieEnd( EntityBase killer = null, bool isDelay = true, uint delayTime = 200, bool isRelease = true )
	{
		// Only counted inside the closure and not applied to any material here; it reaches 30
		// after 15 timer calls, at 2 per call.
		float rimPower = 0f;

		GlobalTimer.Instance.ClearTimer( timeOutId );
		if( isRelease ) {
			// The timer path needs a delay request, a frame rate not marked low, and a
			// render-visible entity; otherwise removal happens at once.
			if( isDelay && !FPS.isLowFps && isRenderVisible ) {
				timeOutId = GlobalTimer.Instance.AddTimer( delayTime, () =>
				  {
					  rimPower += 2f;
					  if( rimPower >= 30f )
					  {
						  Scene.RemoveObj( Index, false, true );
						  GlobalTimer.Instance.ClearTimer( timeOutId );
						  this.Release(true);
					  }
				  } );
			}
			else {
				// Immediate path: the entity leaves the scene and is released with caching in the
				// same call.
				Scene.RemoveObj( Index, false, true );
				this.Release( true );
			}
		}
	}

	public virtual void OnAniOther( string strArg )
	{

	}
	#region 渲染相关

	/// <summary>
	/// Switches the cached renderer's material to the alpha shader and sets _DissPower;
	/// SetActive(false) passes 100. It does nothing while m_kRenderer is null.
	/// </summary>
	protected virtual void SetMeshRenderer( float fRimPower )
	{
		if( m_kRenderer == null ) {
			return;
		}
		Material kMat = m_kRenderer.material;
		kMat.shader = Shaders.ModelAlphaShader;
		kMat.SetFloat( "_DissPower", fRimPower );
	}

	void SetActiveModelFalse()
	{
		if( m_kRenderer == null ) {
			return;
		}
		Material kMat = m_kRenderer.material;
		kMat.shader = Shaders.ModelDisappearShader;
	}

	/// <summary>
	/// Restores oldShader, or ModelShader when none is stored; it does nothing without a cached
	/// renderer.
	/// </summary>
	protected virtual void ResetMeshRenderer()
	{
		if( m_kRenderer != null ) {
			Material kMat = m_kRenderer.material;
			kMat.shader = ( oldShader == null ) ? Shaders.ModelShader : oldShader;

		}
	}
	#endregion

	//判断是否在战斗场景中
	public bool IsInBattleScene()
	{
		// Uses the role model's current scene id, not this entity's Scene.
		return DataEntry.sceneModel.IsBattleSceneById( DataEntry.roleModel.SceneId );
	}

	/// <summary>
	/// When null, ResetMeshRenderer falls back to Shaders.ModelShader.
	/// </summary>
	Shader oldShader = null;
	//判断是否满足AI条件
	public bool CanDoAI()
	{
		// Every check must pass: no room may exist, move protocols must be sent, the entity must
		// not be spawning, the scene must not be final, and it must be a battle scene. Any one
		// failing returns false.
		if( LuaFramework.AppConst.ROOMEXIST ) {
			return false;
		}
		if( !Singleton<MoveController>.Instance.isSendMoveProto ) {
			return false;
		}
		if( this.m_IsBorning ) {
			return false;
		}
		if( Scene != null && Scene.isFinal ) {
			return false;
		}
		if( !this.IsInBattleScene() ) {
			return false;
		}
		return true;
	}

	/// <summary>
	/// Shake state: Floating sets bShake, and ShakeUpdate plays and then clears it.
	/// </summary>
	public bool bShake = false;
	public int curShakeCount = 0;
	public Vector3 shakePos = new Vector3();

	/// <summary>
	/// The first frame stores the current position. While the post-incremented counter is at most
	/// shakeCount, the entity sits 0.1 from that spot along normalized(up - forward); then it is
	/// restored. With shakeCount 1 there are two offset frames and the restore comes on the third.
	/// It runs after FloatingUpdate, so on shake frames its position is the one that stays.
	/// </summary>
	void ShakeUpdate( float dt )
	{
		if( bShake ) {
			if( curShakeCount == 0 ) {
				shakePos = position;
			}
			// Post-increment: the comparison uses the counter before it is raised.
			if( curShakeCount++ <= shakeCount ) {
				Vector3 pos = shakePos + (Vector3.up-forward).normalized * 0.1f;
				SetPosition( pos );

			}
			else {
				SetPosition( shakePos );
				curShakeCount = 0;
				bShake = false;
			}
		}
	}

	bool isMonster()
	{
		return entityType == EntityType.MONSTER;
	}

	/// <summary>
	/// Per-frame driver called while registered through AddUpdate. It skips everything while
	/// unavailable and otherwise runs the subsystems in a fixed order. The displacement updates
	/// come after RotationUpdate, and only one of hit fly, hit back and floating is normally active
	/// because each clears the others' flags.
	/// </summary>
	public virtual void OnUpdate( float dt )
	{
		// Released, unentered or status-56 entities stop here and log every frame.
		if ( IsUnAvailable() )
		{
			Debug.Log("IsUnAvailable");
			return;
		}
		
		// Movement, born effect and action module update first, so skills and AI see this frame's
		// movement state.
		m_ModMove.MovingUpdate( dt );
		this.BornEffect.Update( dt );
		if( m_ModAction != null ) {
			m_ModAction.GameUpdate( dt );
		}
		if( m_isAutoAim ) {
			this.AutoAim( JoyDir, false );
		}
		SkillCtrl.Update();
		DoAI();
		UpdateGravity( dt );
		UpdateFixToGround( dt );
		RotationUpdate( dt );
		LifeTimeOut( dt );

		// These only act while their own flag is set; the later ones win when several write the
		// position in one frame.
		HitFlyUpdate( dt );
		HitBackUpdate( dt );
		FloatingUpdate( dt );
		ShakeUpdate( dt );
        //for buff 
        SightUpdate( dt );

        //如果延时死亡，source被清空时死亡
        if ( m_isDeadDelay && !inAir && !inHitBack && !inHitFly && !ingravity )
		{
			AniDie( m_delayKiller, true );
		}

		UpdateMagazineTime( dt );
	}

	/// <summary>
	/// Sight timing: BeginSight sets the end time, and SightUpdate counts up until it reaches it.
	/// </summary>
	bool isSighting;
	float normalSightingTime;
	float SightingCountTime;

	/// <summary>
	/// The counter starts at Time.time and the end at Time.time + length; for example length 3 at
	/// time 10 runs until the summed dt reaches 13.
	/// </summary>
	protected void BeginSight( float length, int angle, float range )
	{
		SightingCountTime = Time.time + length;
		normalSightingTime = Time.time;
		isSighting = true;
	}

    GameObject firePointForSight;
    LineRenderer lineRenderForSight;
    Transform effectGOForSight;

    /// <summary>
    /// Finds the fire point through PropsProxy and, under it, a child named by effect with a
    /// LineRenderer; both are cached until RemoveSightLine. Any missing piece returns without
    /// drawing.
    /// </summary>
    private void UpForFightEffect( string point,string effect )
    {
        if( firePointForSight == null) {
            firePointForSight = propsProxy.GetGameObject( point );
        }
		if(firePointForSight == null) {
			return;
		}
		if( lineRenderForSight == null ) {
			effectGOForSight = firePointForSight.transform.Find(effect);
			if( effectGOForSight == null ) {
				return;
			}
			lineRenderForSight = effectGOForSight.gameObject.GetComponent<LineRenderer>();
			if( lineRenderForSight == null ) {
				return;
			}
		}

        //other postion;
		if (targetEntity == null)
		{
			// Without a target, a local-space line of 4.5 units points straight ahead from the
			// fire point.
			lineRenderForSight.useWorldSpace = false;
			var firepointY = firePointForSight.transform.position.y;
			lineRenderForSight.SetPosition(0, Vector3.zero);
			lineRenderForSight.SetPosition(1, new Vector3(0, 0, 4.5f));
		}
		else
		{
			// With a target, a world-space line runs from the fire point to the target, flattened
			// to the fire point's height.
			lineRenderForSight.useWorldSpace = true;
            var firepointY = firePointForSight.transform.position.y;
			lineRenderForSight.SetPosition(0, firePointForSight.transform.position);
			lineRenderForSight.SetPosition(1, new Vector3(targetEntity.transform.position.x, firepointY, targetEntity.transform.position.z));
		}
    }
	private void AddLineRender( string point, string effect )
	{
		if( firePointForSight == null ) {
			firePointForSight = propsProxy.GetGameObject( point );
		}
		if( firePointForSight == null ) {
			Debug.LogError("无法获取" + point);
			return;
		}
		if( lineRenderForSight == null ) {
			effectGOForSight = firePointForSight.transform.Find( effect );
			if( effectGOForSight == null ) {
				return;
			}
			lineRenderForSight = effectGOForSight.gameObject.GetComponent<LineRenderer>();
			if( lineRenderForSight == null ) {
				return;
			}
			lineRenderForSight.useWorldSpace = true;
		}
	}

	/// <summary>
	/// Null removes the marker from the current target and clears it. The same entity again changes
	/// nothing, and a new entity moves the marker from the old target to the new one. The removal
	/// and the add name the same effect id, as a string and as a number.
	/// </summary>
	public void SetSightEntity(EntityBase eb)
	{
		if (eb == null)
		{
			if (targetEntity != null)
			{
				targetEntity.RemoveEffectAtBuffPointForSight("204030103", 2u);
			}
			targetEntity = null;		
		}
		else
		{
			if (targetEntity == null)
			{
				targetEntity = eb;
				targetEntity.AddEffectAtBuffPointForSight(204030103u, 2u, 99f);
			}
			else
			{
				if (targetEntity != eb)
				{
					targetEntity.RemoveEffectAtBuffPointForSight("204030103", 2u);
					targetEntity = eb;
					targetEntity.AddEffectAtBuffPointForSight(204030103u, 2u, 99f);
				}
			}
		}
	}

	/// <summary>
	/// Counts the sight time and ends it once the end time is reached. While it runs, it draws the
	/// line and turns the entity to look at the target.
	/// </summary>
	protected void SightUpdate( float dt )
	{
		if( !isSighting ) {
			return;
		}
		normalSightingTime += dt;
		// The line is removed once the end time is reached, but the rest of the method still runs
		// in that frame.
		if( normalSightingTime >= SightingCountTime ) {
			RemoveSightLine();
		}
		UpForFightEffect( "BuffPoint_4", "204030102" );

		if (targetEntity == null) return;
		// LookAt turns toward the target, then DirTo with a zero vector goes to the movement
		// module.
		this.transform.LookAt(targetEntity.transform);
		DirTo(Vector3.zero, true);
	}
	IzCommonEffect effectForSight;
	/// <summary>
	/// Ends sight: it clears the flag and cached line parts, parks the effect object far away,
	/// removes the marker from the target and removes buff type 26 from this entity.
	/// </summary>
	void RemoveSightLine()
	{
		this.isSighting = false;
		firePointForSight = null;
		if( lineRenderForSight != null ) {
			lineRenderForSight.enabled = false;
			lineRenderForSight = null;
		}
		if (effectGOForSight != null)
		{
			effectGOForSight.transform.SetParent(null);
			// The effect is detached and parked at a distant point rather than destroyed.
			effectGOForSight.transform.position = new Vector3(100000, 100000, 100000);
		}
		if (targetEntity != null)
		{
			targetEntity.RemoveEffectAtBuffPointForSight("204030103", 2u);
		}
		// The true argument is passed to RemoveBuff along with buff type 26.
		BuffMgr.Instance.RemoveBuff( this, 26, true );
	}

	/// <summary>
	/// Counts down a positive lifetime and runs AniDie with no killer once it reaches zero. A
	/// lifetime of 0 means no limit; with 5 s and dt 0.02 the death comes after 250 frames.
	/// </summary>
	protected void LifeTimeOut( float dt )
	{
		if( lifetime > 0 ) {
			// Precedence is (scene present and not exact-synced) or judge, so the judge counts
			// down even in exact-sync scenes.
			if( ( this.Scene != null && !this.Scene.ExactSync || EntityMainRole.Instance.IsJudge ) ) {
				lifetime -= dt;
				if( lifetime <= 0 ) {
					lifetime = 0;
					this.AniDie( null, true );
				}
			}
		}
	}

	/// <summary>
	/// 返回敌人的阵营
	/// </summary>
	public int enemyCamp
	{
		// CAMP_A maps to CAMP_B, and any other camp maps to CAMP_A.
		get
		{
			return camp == RoleCamp.CAMP_A ? RoleCamp.CAMP_B : RoleCamp.CAMP_A;
		}
	}
	/// <summary>
	///  true 为被释放,要么被释放，要么就是在 idle
	/// </summary>
	public bool IsReleased
	{
		get { return m_isReleased; }
	}
	/// <summary>
	/// true 为模型加载完成
	/// </summary>
	public bool IsLoaded
	{
		get { return m_isLoaded; }
	}

	public GameObject gameObject
	{
		get { return m_kMyGameObject; }
	}

	public Collider collider
	{
		get
		{
			return m_kMyCollider;
		}
	}

	/// <summary>
	/// X and Z come from the position and Y from the collider bounds' center; without a collider
	/// this is just the position.
	/// </summary>
	public Vector3 centerPos
	{
		get
		{
			if( m_kMyCollider != null ) {
				return new Vector3( position.x, m_kMyCollider.bounds.center.y, position.z );
			}
			return position;
		}
	}

	/// <summary>
	/// The average of the X and Z half-extents: extents 0.4 and 0.6 give 0.5. Without a collider
	/// the value is 0.5.
	/// </summary>
	public float radius
	{
		get
		{
			if( m_kMyCollider != null ) {
				return ( m_kMyCollider.bounds.extents.x + m_kMyCollider.bounds.extents.z ) * 0.5f;
			}
			return 0.5f;
		}
	}

	public float lowPosY
	{
		get { return position.y; }
	}

	/// <summary>
	/// The position's height plus the full collider height (twice the Y half-extent); without a
	/// collider, 2 units above the position.
	/// </summary>
	public float highPosY
	{
		get
		{
			if( m_kMyCollider != null ) {
				return position.y + m_kMyCollider.bounds.extents.y * 2.0f;
			}
			return position.y + 2f;
		}
	}

	/// <summary>
	/// 会被resetProp覆盖
	/// </summary>
	public int gid
	{
		get { return m_gid; }
		set { m_gid = value; }
	}
	/// <summary>
	/// 会被resetProp覆盖
	/// </summary>
	public int prefabId
	{
		get { return m_prefabId; }
	}

	public int entityType
	{
		get { return m_entityType; }
	}
	public bool IsObserverMode()
	{
		return this.observerID > 0;
	}
	public int observerID
	{
		get { return m_observerID; }
		set { m_observerID = value; }
	}
	/// <summary>
	/// 会被resetProp覆盖
	/// </summary>
	public int camp
	{
		get { return m_camp; }
		set { m_camp = value; }
	}

	public bool hitJudge
	{
		get { return m_hitJudge; }
		set { m_hitJudge = value; }
	}

	/// <summary>
	/// Based on the status alone, not on HP; isHpZero checks HP.
	/// </summary>
	public virtual bool isDead
	{
		get { return m_ETBStatus == ETBStatus.ETBS_DEAD; }
	}

	public virtual bool isHpZero
	{
		get { return GetRealFinalAttr(RoleAttr.ATTR_HP) <= 0; }
	}

	/// <summary>
	/// Attackable only by another camp, and only while not dead and not spawning.
	/// </summary>
	public bool CanBeAttacked( int otherCamp )
	{
		return otherCamp != m_camp && !isDead && !m_IsBorning;
	}

	public virtual bool CanBeAttacked()
	{
		return !isDead && !m_IsBorning;
	}
	public bool CanBeTracked(int EnemyCamp)
	{
		return camp != EnemyCamp;
	}
	public AnimatorWrap wrapAni
	{
		get { return m_kAnimatorWrap; }
	}

	public Transform transform
	{
		get { return m_kMyTransform; }
	}

	/// <summary>
	/// Both accessors go through m_kMyTransform, so they need a created or loaded object.
	/// </summary>
	public Transform parent
	{
		get { return m_kMyTransform.parent; }
		set { m_kMyTransform.SetParent( value ); }
	}
	public bool IsBorning
	{
		get { return m_IsBorning; }
		set { m_IsBorning = value; }
	}

	#region position

	/// <summary>
	/// Disables the NavMeshAgent around the write so the transform change is not overridden by the
	/// agent, then restores its previous enabled state. Nothing is written without a transform.
	/// </summary>
	public void SetPosition( float px, float py, float pz )
	{
		bool isNavEnable= false ;

		if( m_kNavMeshAgent != null ) {
			isNavEnable = m_kNavMeshAgent.enabled ;
			m_kNavMeshAgent.enabled= false ;
		}

		Vector3 vec3Pos = new Vector3( px, py, pz );
		if( m_kMyTransform != null ) {
			m_kMyTransform.position = vec3Pos;
		}
		if( m_kNavMeshAgent != null ) {
			m_kNavMeshAgent.enabled = isNavEnable ;
		}
	}

	/// <summary>
	/// Writes the transform directly without touching the agent; HitFly, HitBack, Floating, gravity
	/// and shake all use this overload.
	/// </summary>
	public void SetPosition( Vector3 pos )
	{
		if( m_kMyTransform != null ) {
			m_kMyTransform.position = pos;
		}
	}
	/// <summary>
	/// 取角色位置
	/// </summary>
	/// <returns>The position.</returns>
	public Vector3 position
	{
		// Reads return Vector3.zero and writes are ignored while no transform exists.
		get
		{
			if( null != m_kMyTransform ) {
				return m_kMyTransform.position;
			}
			return Vector3.zero;
		}
		set
		{
			if( null != m_kMyTransform ) {
				m_kMyTransform.position = value;
			}
		}
	}

	public virtual Vector3 localPosition
	{
		set
		{
			m_kMyTransform.localPosition = value;
		}
	}
	/// <summary>
	/// 取角色朝向
	/// </summary>
	/// <value>The forward.</value>
	public Vector3 forward
	{
		// Without a transform this returns Vector3.one, not zero.
		get
		{
			if( null == m_kMyTransform ) return Vector3.one;
			return m_kMyTransform.forward;
		}
	}
	#endregion

	public Transform weaponTrans
	{
		get { return m_kWeaponTrans; }
	}

	Transform m_Back1Trans;
	Transform m_Back2Trans;
	Transform m_Back3Trans;
	/// <summary>
	/// Bone lookups through PropsProxy are cached until ClearTransform; a null result is looked up
	/// again on the next access. These getters expect m_kPropsProxy to be set.
	/// </summary>
	public Transform back1Trans {
		get {
			if (m_Back1Trans == null) {
				m_Back1Trans = m_kPropsProxy.Get<Transform> ("Back1");
			}
			return m_Back1Trans;
		}
	}
	public Transform back2Trans {
		get {
			if (m_Back2Trans == null) {
				m_Back2Trans = m_kPropsProxy.Get<Transform> ("Back2");
			}
			return m_Back2Trans;
		}
	}
	public Transform back3Trans {
		get {
			if (m_Back3Trans == null) {
				m_Back3Trans = m_kPropsProxy.Get<Transform> ("Back3");
			}
			return m_Back3Trans;
		}
	}

	Transform m_rightWeaponTrans;
	Transform m_leftWeaponTrans;
	public Transform rightWeaponTrans {
		get {
			if (m_rightWeaponTrans == null) {
				m_rightWeaponTrans = m_kPropsProxy.Get<Transform> ("Weapon_R");
			}
			return m_rightWeaponTrans;
		}
	}
	public Transform leftWeaponTrans {
		get {
			if (m_leftWeaponTrans == null) {
				m_leftWeaponTrans = m_kPropsProxy.Get<Transform> ("Weapon_L");
			}
			return m_leftWeaponTrans;
		}
	}

	Transform m_HeadTrans;
	public Transform HeadTrans{
		get {
			if (m_HeadTrans == null) {
				m_HeadTrans = m_kPropsProxy.Get<Transform> ("Head_C");
			}
			return m_HeadTrans;

		}
	}
	Transform m_BodyTrans;
	public Transform BodyTrans{
		get {
			if (m_BodyTrans == null) {
				m_BodyTrans = m_kPropsProxy.Get<Transform> ("Body");
			}
			return m_BodyTrans;
		}
	}

	Transform m_BoneTrans;
	public Transform BoneTrans{
		get {
			if (m_BoneTrans == null) {
				m_BoneTrans = m_kPropsProxy.Get<Transform> ("BoneRoot");
			}
			return m_BoneTrans;
		}
	}

	Transform m_BuffPoint_4;
	public Transform BuffPoint_4{
		get {
			if (m_BuffPoint_4 == null) {
				m_BuffPoint_4 = m_kPropsProxy.Get<Transform> ("BuffPoint_4");
			}
			return m_BuffPoint_4;
		}
	}

	Transform m_BuffPoint_1;
	/// <summary>
	/// Unlike the other lookups, the buff points log an error and return null when PropsProxy is
	/// missing, such as before a load or after Release.
	/// </summary>
	public Transform BuffPoint_1
	{
		get
		{
			if( m_kPropsProxy == null ) {
				Logger.LogError( "m_kPropsProxy = null, entityType = " + entityType + "isLoaded = " + m_isLoaded );
				return null;
			}
			if( m_BuffPoint_1 == null ) {
				m_BuffPoint_1 = m_kPropsProxy.Get<Transform>( "BuffPoint_1" );
			}
			return m_BuffPoint_1;
		}
	}

	Transform m_BuffPoint_2;
	public Transform BuffPoint_2
	{
		get
		{
			if( m_kPropsProxy == null ) {
				Logger.LogError( "m_kPropsProxy = null, entityType = " + entityType + "isLoaded = " + m_isLoaded );
				return null;
			}
			if( m_BuffPoint_2 == null ) {
				m_BuffPoint_2 = m_kPropsProxy.Get<Transform>( "BuffPoint_2" );
			}
			return m_BuffPoint_2;
		}
	}

	Transform m_BuffPoint_3;
	public Transform BuffPoint_3
	{
		get
		{
			if( m_kPropsProxy == null ) {
				Logger.LogError( "m_kPropsProxy = null, entityType = " + entityType + "isLoaded = " + m_isLoaded );
				return null;
			}
			if( m_BuffPoint_3 == null ) {
				m_BuffPoint_3 = m_kPropsProxy.Get<Transform>( "BuffPoint_3" );
			}
			return m_BuffPoint_3;
		}
	}

	/// <summary>
	/// Called by Release so a reused entity with a different model does not keep transforms from
	/// the old one.
	/// </summary>
	protected virtual void ClearTransform()
	{
		m_Back1Trans = null;
		m_Back2Trans = null;
		m_Back3Trans = null;
		m_rightWeaponTrans = null;
		m_leftWeaponTrans = null;
		m_HeadTrans = null;
		m_BodyTrans = null;
		m_BoneTrans = null;
		m_BuffPoint_4 = null;
		m_BuffPoint_1 = null;
		m_BuffPoint_2 = null;
		m_BuffPoint_3 = null;
	}

	int m_lastTrySkillId;
	float m_lastTrySkillTime;

	/// <summary>
	/// Returns the result of AIUseSkill_ unchanged.
	/// </summary>
	public bool AIUseSkill( bool bMoveStop )
	{
		bool dummy = AIUseSkill_( bMoveStop );
		return dummy ;
	}

	/// <summary>
	/// AI skill attempt with checks in order: flee window, target visibility, target availability,
	/// range, ammo and cooldown. Only a successful UseSkill spends a bullet and records the cast
	/// time. It needs AI memory to exist.
	/// </summary>
	public virtual bool AIUseSkill_( bool bMoveStop )
	{
		float nTime = Time.time;
		AIMemory memory = GetAIMemory();
		if( nTime < memory.fleeEndTime ) {
			return false;
		}

		// Past the flee window, the flee data is cleared so later calls skip this wait.
		memory.fleeToPos = Vector3.zero;
		memory.fleeEndTime = 0.0f;

		// Random.Range with ints excludes the upper bound, so 1 to 9999 is drawn and 5000 of those
		// values skip; an unseen target is attempted about half the time.
		if( !memory.canSeeTarget && UnityEngine.Random.Range( 1, 10000 ) <= 5000 ) {
			return false;
		}

		// The target is chosen with the fit radius of the current skill and level from the skills
		// model.
		EntityBase target = memory.GetCurTarget( DataEntry.skillsModel.GetSkillFitRadius( memory.curSkillId, memory.curSkillLv ) );
		if( null == target || target.IsUnAvailable() ) {
			return false;
		}
	
		float dis = GetShootingDisToTarget( target );
		// Distance is measured to the target's edge (see GetShootingDisToTarget). A range of 0
		// means unlimited; out of range, only the main role also gives up the target.
		if( memory.curSkillRange > 0 && dis > memory.curSkillRange ) {
			//如果技能curSkillRange不为0，且不在技能范围内则为目标放弃跟随目标
            if (entityType == EntityType.MAINROLE)
			{
                memory.GiveUpCurTaregt();
			}
			return false;
		}
		// The magazine getter never goes below 0, so an empty magazine refuses the skill.
		if( magazine <= 0 ) {
			return false;
		}

		int skillId = memory.curSkillId;
		int skillLv = memory.curSkillLv;
	
		float spd = memory.curSkillSpeed;
		// Energy skills check energy here and the others their cooldown; see SkillCDCoolDown.
		if( !SkillCDCoolDown( skillId ) ) {
			return false;
		}

		if( bMoveStop ) {
			MoveStop( true );
		}
		if( skillId > 0 ) {
			bool dummy= UseSkill( skillId, skillLv, camp, null, position, transform.forward, null );
			// UseSkill runs CanUseSkill again, so a refusal there also returns false here without
			// spending ammo.
			if( dummy ) {
				magazine -= 1;
				memory.skillTimeDic[skillId] = nTime;
				return true;

			}

		}
		return false;
	}

	/// <summary>
	/// Refill state: replenishMagazineTime is seconds per bullet, m_RechargeValue is the fill
	/// fraction including partial progress, and max_magazine and m_magazine are the capacity and
	/// current count.
	/// </summary>
	public float replenishMagazineTime = 0.9999f;
	public float m_RechargeValue = 1;
	public int max_magazine = 3;
	protected int m_magazine = 3;
	public float magazineTime;

	/// <summary>
	/// Refills one bullet per replenishMagazineTime while below capacity; at capacity neither the
	/// timer nor m_RechargeValue changes.
	/// </summary>
	void UpdateMagazineTime( float dt )
	{
		if ( magazine < max_magazine )
		{
			float cd =1f / max_magazine;
			this.magazineTime += dt;
			// Fill fraction with partial progress: capacity 3, magazine 1 and half a refill done
			// give (1 + 0.5) / 3 = 0.5.
			m_RechargeValue = cd *(magazine+ (magazineTime / replenishMagazineTime));
			// Time beyond the refill period is discarded when the counter resets, so a large dt
			// still adds one bullet only.
			if( magazineTime > replenishMagazineTime ) {
				magazineTime = 0;
				this.magazine += 1;

			}
		}
        
	}

	public virtual Vector3 GetAimedPos( bool bForcast = false )
	{
		return position;
	}

	/// <summary>
	/// Estimates travel time as XZ distance over the target's Speed and asks this entity's movement
	/// module for its predicted position after that time. A target with speed 0 passes 0; distance
	/// 6 at speed 3 passes 2 seconds. Without a movement module it returns the current position.
	/// </summary>
	public virtual Vector3 GetForcastPos( EntityBase target )
	{
		if( m_ModMove != null ) {
			float dis = UtilsExtends.DistanceOnXZ( target.position, position );
			if( target.Speed == 0 ) {
				return m_ModMove.GetForcastPos( 0f );
			}
			else {
				// Division happens only when the speed is non-zero, which the previous branch
				// guarantees.
				float timeToArriveTarget = dis / target.Speed;
				return m_ModMove.GetForcastPos( timeToArriveTarget );
			}

		}
		return position;
	}

	/// <summary>
	/// Stores the direction from this entity to pos and stamps the aim time; RotationUpdate turns
	/// toward it for the next second. The callback is not invoked here.
	/// </summary>
	public virtual void AIAimAt( Vector3 pos, SkillCallBack1 callback )
	{
		m_autoAimDirection = pos - position;
		SetAutoAimTime( Time.time );
	}

	public virtual void AIAimAt( EntityBase obj, SkillCallBack1 callback )
	{
		if( null == obj ) {
			return;
		}
			
		// Aims at the target's GetAimedPos(true), which in the base class is its current position.
		AIAimAt( obj.GetAimedPos( true ), callback );
	}

	/// <summary>
	/// The value is stored as it is and read by RotationUpdate as a direction.
	/// </summary>
	public virtual void PlayerAimAt( Vector3 pos )
	{
		m_player_aim_dir= pos;
	}
		
	protected void ShowBornEffect()
	{

		m_Intype = 1;
		BornEffect.Active( m_Intype );
	}
	/// <summary>
	/// Flashes each cached renderer red and then white, keeping its alpha, 0.1 s per step, with the
	/// pair looped twice for 0.4 s in total. The flash ends on white with the original alpha rather
	/// than on the material's original tint.
	/// </summary>
	public virtual void ShowHurtEffect()
	{

		for (int i = 0; i < allRendererObj.Count; i++)
		{
			if (allRendererObj[i] == null) continue;
			var mat = allRendererObj[i].GetComponent<Renderer>();
			var originColor = mat.material.color;
			var originAlpha = originColor.a;
			Color color = originColor;
			color.r = 1.0f;
			color.g = 0.0f;
			color.b = 0.0f;
			// DOKill(true) is called on the Renderer before a new sequence is built.
			mat.DOKill(true);
			Sequence sequence = DOTween.Sequence();
			// The sequence holds two color tweens, looped twice with InOutBounce easing.
			sequence.Append(mat.material.DOColor(color, 0.1f)).Append(mat.material.DOColor(new Color(1, 1, 1, originAlpha), 0.1f)).SetLoops(2).SetEase(Ease.InOutBounce);
			sequence.Play();
		}
	}


	public void BornActionBegin( int actionId )
	{
		if ( BornEffect.isActive == true )
		{
			BornEffect.ActionBegin( actionId );
		}		
	}

	public void BornActionEnd( int actionId )
	{
		if ( BornEffect.isActive == true )
		{
			BornEffect.ActionEnd( actionId );
		}
	}


	#region skill operation
	public void InitSkillTick()
	{
		SkillCtrl.InitTick();
	}
	/// <summary>
	/// Local skill use: allowed only in room state "play" with a config that passes CanUseSkill. It
	/// removes the hit buff, stamps the tick, runs SkillCtrl, marks engagement, broadcasts, and
	/// raises an event for the roll skill.
	/// </summary>
	public virtual bool UseSkill( int id, int lv, int camp, EntityBase target, Vector3? preBeginPos, Vector3? preBeginDir, Vector3? preEndPos, int comboId = 0 )
	{
		// Outside this room state no skill is used, and false is returned.
		if( LuaFramework.AppConst.ROOMSTATE != "play" ) {
			return false;
		}
		SkillVo skill = DataEntry.skillModel.GetSkillConfig( id, lv );

		// CanUseSkill has already interrupted any running skill by the time it returns true.
		if( skill != null && CanUseSkill( skill ) ) {
			BuffMgr.Instance.RemoveBuff( this, Skill.BufferType.HIT, true );

			HitShow(skill.cd);
			// The tick is read by RotationUpdate's 333-tick window.
			SetLastSkillTick( TimeManager.Instance.ServerTick );
			SkillCtrl.UseSkill( id, lv, camp, target, preBeginPos, preBeginDir, preEndPos, comboId );


			Remember_Attack();

			BroadcastSkil( gid, id, lv, camp, target, forward, preBeginPos, preBeginDir, preEndPos, comboId );
			// Roll-skill use is announced to other C# systems through GameDispatcher.
			if( id == DataEntry.skillRoleModel.GetRollSkillId() ) {
				GameDispatcher.Dispatch( CSharpGameEvent.C2C_ROLLSKILL_USE );
			}

			return true;
		}

		return false;
	}

	/// <summary>
	/// Sends a skill to the server only in exact-sync scenes. The main role or local AI sends it as
	/// a player skill, and other entities send it only when this client is the judge. Entity type 1
	/// without local AI never sends.
	/// </summary>
	protected virtual void BroadcastSkil( int gid, int id, int lv, int camp, EntityBase target, Vector3 forward, Vector3? preBeginPos, Vector3? preBeginDir, Vector3? preEndPos, int comboId = 0 )
	{
		// Compared as the literal 1, not through an EntityType name.
		if( entityType == 1 && !isLocalAi ) {
			return;
		}
        // Scene is dereferenced here without a null check.
        if (this.Scene.ExactSync)
        {
			if( entityType == EntityType.MAINROLE || isLocalAi ) {
                // Skill 1102 sends MoveController's current skill direction instead of this
                // entity's forward.
                if(id==1102)
                {
                    ProtoRequest.BroadcastPlayerSkill(gid, id, lv, camp, target, MoveController.Instance.nowSkillDir, preBeginPos, preBeginDir, preEndPos, comboId);
                }
                else
                {
                    ProtoRequest.BroadcastPlayerSkill(gid, id, lv, camp, target, this.forward, preBeginPos, preBeginDir, preEndPos, comboId);
                }
				
			}
			else if( EntityMainRole.Instance.IsJudge ) {
				// Non-player entities are broadcast only by the judge client.
				ProtoRequest.BroadcastOBJSkill( gid, id, lv, camp, target, this.forward, preBeginPos, preBeginDir, preEndPos, comboId );
			}
		}
	}

	/// <summary>
	/// Replays a skill received from the network without CanUseSkill and without broadcasting. It
	/// is ignored until the model is loaded.
	/// </summary>
	public virtual void SyncSkill( int id, int lv, int camp, Vector3 forward, EntityBase target, Vector3? preBeginPos, Vector3? preBeginDir, Vector3? preEndPos, float time, int comboId = 0 )
	{
		// 模型已销毁或未加载
		if( !IsLoaded ) return;

		// Turns only when the facings differ by more than about 2.6 degrees on XZ (dot at most
		// 0.999) and the given forward is not zero.
		if( forward != Vector3.zero && UtilsExtends.DotOnXZ( forward, transform.forward ) <= 0.999 ) {
			transform.forward = forward;
		}

		// An unknown id or level leaves everything except the facing unchanged.
		SkillVo skill = DataEntry.skillModel.GetSkillConfig( id, lv );
		if( skill != null ) {
			HitShow( skill.cd );
			HitShowFlash();
			SetLastSkillTick( TimeManager.Instance.ServerTick );
			SkillCtrl.SyncSkill( id, lv, camp, target, preBeginPos, preBeginDir, preEndPos, time, comboId );


			Remember_Attack();

		}
	}

	public virtual Transform GetSkillFireTrans( int id )
	{
		return null;
	}

	public void BreakSkill()
	{
		SkillCtrl.BreakSkill();
	}
	#endregion

	#region machine gun + big skill
	/// <summary>
	/// Negative stored values read as 0; the setter stores any value as given.
	/// </summary>
	public int magazine
	{
		get
		{
			if( m_magazine >= 0 )
				return m_magazine;
			return 0;
		}
		set
		{
			m_magazine = value;
		}
	}


	/// <summary>
	/// maxEnergy reports 999999 while m_maxEnergy is 0, so an unset maximum needs 999999 energy.
	/// </summary>
	public bool CanUseBigSkill
	{
		get
		{
			return ( currentEnergy >= maxEnergy );
		}
	}

	/// <summary>
	/// Capacity and refill time come from level 1 of the skill in WEAPONSKILL1, and the magazine
	/// starts full. The config is expected to exist.
	/// </summary>
	public virtual void InitMagazine()
	{
		int id = LuaFramework.AppConst.WEAPONSKILL1;
		SkillVo skillvo = DataEntry.skillModel.GetSkillConfig( id, 1 );
		max_magazine = (int)skillvo.bullet;
		m_magazine = max_magazine;
		replenishMagazineTime =  skillvo.bulletspd;
		if (entityType == EntityType.MAINROLE)
		{
			// The main role adds a flat bonus, then scales: base 1.0, bonus 0.2 and percent -0.1
			// give 1.2 × 0.9 = 1.08 s per bullet.
			replenishMagazineTime = (replenishMagazineTime + DataEntry.roleModel.BolletTimeNum) * (1f + DataEntry.roleModel.BolletTimePer);
		}
        Debug.Log("normalSkill" + id + "replenishMagazineTime:" + this.replenishMagazineTime);
    }

	float tmpTimeForEnergy;
	float m_currentEnergy;
	float m_maxEnergy;

	protected float m_tmpTimeForEnergy
	{
		get { return tmpTimeForEnergy; }
		set
		{

			tmpTimeForEnergy = value;
		}
	}
	/// <summary>
	/// 当前能量值
	/// </summary>
	/// <value>The current energy.</value>
	public float currentEnergy
	{
		// The setter clamps to maxEnergy; values at or above it store maxEnergy.
		get { return m_currentEnergy; }
		set
		{

			if( value < maxEnergy ) {
				m_currentEnergy = value;
			}
			else {
				m_currentEnergy = maxEnergy;
			}
		}
	}

	/// <summary>
	/// 能量积攒
	/// </summary>
	/// <param name="energy">Energy.</param>
	public void AddCurrentEnergy( float energy )
	{
		// Adds only while not above the maximum; the setter clamps the sum, so 90 + 30 with a
		// maximum of 100 stores 100.
		if( currentEnergy <= maxEnergy ) {
			this.currentEnergy = currentEnergy + energy;
		}
	}
	/// <summary>
	/// 重置能量值和当前能量百分比
	/// </summary>
	public void ResetCurrentEnergy()
	{
		currentEnergy = 0;
	}
	/// <summary>
	/// 能量条最大值
	/// </summary>
	/// <value>The max energy.</value>
	public float maxEnergy
	{
		get
		{
			// 0 is treated as 999999.
			return m_maxEnergy == 0 ? 999999 : m_maxEnergy;
		}
		set { m_maxEnergy = value; }
	}
	/// <summary>
	/// 当前能量百分比
	/// </summary>
	/// <value>The current energy percent.</value>
	public float m_currentEnergyPercent
	{
		get
		{
			float percent = currentEnergy / this.maxEnergy;
			return percent;
		}
	}
	#endregion


	#region skill-gun-exchange
	/// <summary>
	/// Set while a weapon swap is in progress; CanUseSkill refuses skills until 0.1 s after the
	/// last time it saw the swap.
	/// </summary>
	float m_lastSwapingT = 0;
	#endregion

	#region use skill judge
	/// <summary>
	/// Checks run in order, and any refusal returns false: skill-type denials, weapon swap and its
	/// 0.1 s tail, displacement flags, blocking statuses, the big-skill energy rule, then cooldown
	/// and SkillCtrl. A true result has already interrupted the skill being cast.
	/// </summary>
	protected virtual bool CanUseSkill( SkillVo skillVo, bool checkCD = true )
	{
		// Denial keys -1 and -2 block every skill type; the skill's own type blocks only that
		// type.
		if( IsSkillTypeDeny( -1 ) || IsSkillTypeDeny( -2 ) || IsSkillTypeDeny( skillVo.skillType ) ) {
			return false;
		}
		// The time is stamped on each call during the swap, so the 0.1 s tail counts from the last
		// call that saw it.
		if( m_ModAction != null && m_ModAction.IsSwapingWeapon() ) {
			m_lastSwapingT = Time.time;
			return false;
		}
		// Inside the tail it refuses without clearing the stamp.
		if( m_lastSwapingT + 0.1f > Time.time ) {
			return false;
		}
		// The stamp is cleared once the tail has passed.
		m_lastSwapingT = 0f;

		// No skill while any scripted displacement or gravity pull is moving the entity.
		if( inAir || inFloating || inHitBack || inHitFly || ingravity ) {
			return false;
		}

		// These statuses, plus 57 and 58, refuse every skill; every other status falls through to
		// the default checks.
		switch( m_ETBStatus ) {
			case ETBStatus.ETBS_DEAD:
			case ETBStatus.ETBS_DIZZY:
			case ETBStatus.ETBS_HIT_DOWN:
			case ETBStatus.ETBS_HIT_FLY:
			case ETBStatus.ETBS_RIDYIL:
			case 57:
			case 58:
				return false;

			default:
				//exact big skill use condition
				if( skillVo.id % 10 == 3 && !CanUseBigSkill ) {
					// Skill ids whose last digit is 3 also need a full energy bar.
					return false;
				}
                // Skill 1102 skips the cooldown and energy check and asks SkillCtrl alone.
                if (skillVo.id == 1102)
                {
                    if (SkillCtrl.CanUseSkill(skillVo))
                    {
                        //打断释放中的技能
                        BreakSkill();
                        return true;
                    }
                }
                else if (!checkCD || SkillCDCoolDown(skillVo.id))
                {
					// With checkCD false, only SkillCtrl decides.
					if( SkillCtrl.CanUseSkill( skillVo ) ) {
						//打断释放中的技能
						BreakSkill();
						return true;
					}
				}
				break;
		}
		return false;
	}

	/// <summary>
	/// A non-zero energyneed on the level-1 config marks an energy skill; the config is expected to
	/// exist.
	/// </summary>
	public bool SkillIsEnergy( int id )
	{ 
		if (DataEntry.skillModel.GetSkillConfig(id, 1).energyneed == 0)
			return false;
		else
			return true;
	}

    /// <summary>
    /// Energy skills are gated by the energy bar, the others by SkillCtrl's cooldown.
    /// </summary>
    public bool SkillCDCoolDown( int id )
	{ //used for : big skill
		if( SkillIsEnergy( id ) ) {
			return CanUseBigSkill;
		}

		return SkillCtrl.IsSkillCDCoolDown( id );
	}
	#endregion


	#region 伤害
	/// <summary>
	/// Applies an attribute change and, when this client is the judge in an exact-sync scene,
	/// pushes the new value. For HP it records the attacker with damage as the negated delta (-120
	/// becomes 120) and updates the HUD, even when delta is 0.
	/// </summary>
	public virtual void Damage(int attrId, float delta, int type = 0, EntityBase caster = null)
	{
		Debug.LogErrorFormat("EntityBase >>> Damage: attrId {0}, delta {1}, type {2}, caster {3}", attrId, delta, type, caster);
		// A zero delta changes nothing and broadcasts nothing.
		if (delta != 0)
		{
			UpdateAttr(attrId, delta);
			BroadcastAttr(attrId, GetRealFinalAttr(attrId), delta, type);
		}

		// HP bookkeeping runs after the attribute update, so the HUD reads the new HP.
		if (attrId == RoleAttr.ATTR_HP)
		{
			Remember_Attacked(caster, (int)(-1 * delta));

			ChangeHpHud((int)delta, type);
		}
  	}

	/// <summary>
	/// Updates the minimap mask, the floating number and the main role's warning bar from the
	/// current HP ratio. hp is the change: positive heals, zero or negative is damage. type is a
	/// bit set: 0x01 blocked, 0x02 and 0x08 choose the damage prefix.
	/// </summary>
	public virtual void ChangeHpHud(int hp, int type)
	{
		float hpRate = GetRealFinalAttr(RoleAttr.ATTR_HP) / GetRealFinalAttr(RoleAttr.ATTR_HP_MAX);
		if (miniMapItem && miniMapItem.iconItem)
			miniMapItem.iconItem.ShowRedMask(hpRate <= 0.2f);
		if( m_kHud != null )
		{
			// The number is marked as a miss when the entity is more than 15 units from the main
			// role or not in visible grass for the main role's camp.
			bool isMiss = TooFarToMainRole() || !EntityFovManager.Instance.IsInVisibleGrass( this, EntityMainRole.Instance.camp );
			// A blocked hit shows only the block result, with no number.
			if( (type & 0x01) == 1 ) {
				m_kHud.ApplyHitResult( UGUIHUDManager.HIT_RESULT.BLOCK );
			}
			else {
				// A heal adds the HIT buff and shows a green number.
				if( hp > 0 ) {
					BuffBase buy = BuffMgr.Instance.CreateBuff( Skill.BufferType.HIT, this, string.Empty );
					BuffMgr.Instance.AddBuff( this, buy, true );
					m_kHud.ApplyDamage( (int)hp, hpRate, FONT_STYLE.GREEN_NUMBER, FONT_PREFIX_STYLE.NONE, isMiss );
				}
				else {
					BuffMgr.Instance.RemoveBuff( this, Skill.BufferType.HIT, true );

					// Damage removes the HIT buff, adds to the damage total and shows a number,
					// big yellow for the main role and white for others.
					m_damageCount += Mathf.Abs( (int)hp );
					bool bMainRole = this.m_entityType == EntityType.MAINROLE;
					
					FONT_STYLE font_style = bMainRole ? FONT_STYLE.YELLOW_BIGNUMBER : FONT_STYLE.WHITE_NUMBER;
					FONT_PREFIX_STYLE prefix_style = FONT_PREFIX_STYLE.NONE;
					// Both bits give ZHIMINGYIJI, 0x02 alone CRIT and 0x08 alone POJI; type 0x0A
					// (2|8) therefore shows ZHIMINGYIJI.
					if( ( type & 0x02 ) == 2 && ( type & 0x08 ) == 8 ) {
						prefix_style = FONT_PREFIX_STYLE.ZHIMINGYIJI;
					}
					else if( ( type & 0x02 ) == 2 ) {
						prefix_style = FONT_PREFIX_STYLE.CRIT;
					}
					else if( ( type & 0x08 ) == 8 ) {
						prefix_style = FONT_PREFIX_STYLE.POJI;
					}
					m_kHud.ApplyDamage( -(int)hp, hpRate, font_style, prefix_style, isMiss );
				}
			}

			// Main-role bar by ratio against showYellowWarningRate and showRedWarningRate: 0.6
			// normal, 0.4 yellow, 0.25 red with the default rates.
			if( entityType == EntityType.MAINROLE ) {
				if( hpRate > showYellowWarningRate )
				{
					m_kHud.SetMainRoleHpBar();
				}
				else if( hpRate <= showYellowWarningRate && hpRate > showRedWarningRate ){
					m_kHud.ShowBloodYellowWarning();
				}
				else if( hpRate <= showRedWarningRate ) {
					m_kHud.ShowBloodRedWarning();
				}
			}
		}

		// At 99 % HP or more the HIT buff is removed, whatever type was passed.
		if( hpRate >= 0.99f ) {
			BuffMgr.Instance.RemoveBuff( this, Skill.BufferType.HIT, true );
		}
	}

	/// <summary>
	/// Queues the attribute for sync only when this client is the judge in an exact-sync scene. The
	/// delta is sent only for HP; other attributes send 0.
	/// </summary>
	protected virtual void BroadcastAttr( int attrId, float value, float deltaHp, int type )
	{
		if( EntityMainRole.Instance.IsJudge == true && SceneController.Instance.ExactSync ) {
			if( attrId == RoleAttr.ATTR_HP ) {
				AttrSyncMgr.Instance.Push( gid, attrId, value, (int)deltaHp, type );
			}
			else {
				AttrSyncMgr.Instance.Push( gid, attrId, value, 0, type );
			}
		}
	}
	#endregion

	public virtual void InitConfigAttrs()
	{

	}

	/// <summary>
	/// Initialises attributes from a server list: fixed values with 0 percent, then percent values
	/// on top of each attribute's current final value. A null fixed list returns at once. On a
	/// first init the level hook is skipped, while the experience hook always runs.
	/// </summary>
	public virtual void InitSyncAttrsNew(List<SprotoType.Attr> attrFixed, List<SprotoType.Attr> attrPercent, bool firstInit = false)
	{
		if (attrFixed == null)
		{
			return;
		}
		SprotoType.Attr attr;
		for (int i = 0; i < attrFixed.Count; i++)
		{
			attr = attrFixed[i];
			this.InitAttr((int)attr.id, attr.val, 0f);
			// Level changes reach ChangeLevel only after the first init.
			if (!firstInit && attr.id == RoleAttr.ATTR_LEVEL)
			{
				ChangeLevel((int)GetRealFinalAttr(RoleAttr.ATTR_LEVEL));
			}

			if (attr.id == RoleAttr.ATTR_EXP)
			{
				ChangeExp((int)GetRealFinalAttr(RoleAttr.ATTR_EXP));
			}
		}
		// Percent entries reuse the current final value as the fixed part, so fixed entries must
		// be applied before them.
		if (attrPercent != null && attrPercent.Count > 0)
		{
			for (int i = 0; i < attrPercent.Count; i++)
			{
				attr = attrPercent[i];
				InitAttr((int)attr.id, AttrEle.GetRealFinalAttr((int)attr.id), attr.val);
			}
		}

		if (m_kHud != null)
		{
			m_kHud.Value = this.HpRate;
		}
	}

	//通过proto_attr初始化属性
	public virtual void InitSyncAttrs(List<Proto_attr> attrFixed, List<Proto_attr> attrPercent, bool firstInit = false)
	{
		// Same as InitSyncAttrsNew for Proto_attr lists, but neither list may be null.
		Proto_attr attr;
		for (int i = 0; i < attrFixed.Count; i++)
		{
			attr = attrFixed[i];
			this.InitAttr(attr.id, attr.val, 0f);
			if (!firstInit && attr.id == RoleAttr.ATTR_LEVEL)
			{
				ChangeLevel((int)GetRealFinalAttr(RoleAttr.ATTR_LEVEL));
			}

			if (attr.id == RoleAttr.ATTR_EXP)
			{
				ChangeExp((int)GetRealFinalAttr(RoleAttr.ATTR_EXP));
			}
		}
		// Percent entries keep the current final value as the fixed part, so they come after the
		// fixed loop.
		for (int i = 0; i < attrPercent.Count; i++)
		{
			attr = attrPercent[i];
			//在此进行百分比加成初始化
			InitAttr(attr.id, AttrEle.GetRealFinalAttr(attr.id), attr.val);
		}

		if (m_kHud != null)
		{
			m_kHud.Value = this.HpRate;
		}
	}

	//默认初始化属性
	public virtual void InitAttr( int attrId, float fixVal, float perVal )
	{
		// Ignored while AttrEle is null.
		if( AttrEle != null ) {
			this.AttrEle.InitAttr( attrId, fixVal, perVal);
		}
	}

	protected virtual void ResumeAttrs()
	{
		if( AttrEle != null ) {
			// Reapplies the initial fixed and percent value of every attribute id from ATTR_BEGIN
			// through ATTR_END inclusive.
			for( int index = RoleAttr.ATTR_BEGIN; index <= RoleAttr.ATTR_END; ++index ) {
				AttrEle.InitAttr( index, AttrEle.GetInitFixAttr( index ), AttrEle.GetInitPerAttr( index ) );
			}
		}
	}

	protected virtual void ResetAttrs()
	{
		if( AttrEle != null ) {
			AttrEle.Reset();
		}
	}

	protected virtual void ReleaseAttrs()
	{
		if( AttrEle != null ) {
			AttrEle.Release();
		}
	}

	//默认修改属性
	public virtual void UpdateAttr(int attrId, float delta)
	{
		// Only a non-zero delta is applied, and only to an existing AttrEle. The hook then called
		// reads the resulting final values, not the delta.
		if (delta != 0 && AttrEle != null)
		{
			AttrEle.UpdateAttr(attrId, delta);

			// Ids at or above AttrEle.D are reduced by D before dispatch, so the offset id fires
			// the same hook as the base id.
			if (attrId >= AttrEle.D)
			{
				attrId -= AttrEle.D;
			}

			switch (attrId)
			{
				case RoleAttr.ATTR_HP:
					this.ChangeHp( GetRealFinalAttr( RoleAttr.ATTR_HP ), GetRealFinalAttr( RoleAttr.ATTR_HP_MAX ) );
					break;
				case RoleAttr.ATTR_HP_MAX:
					this.ChangeMaxHp( GetRealFinalAttr( RoleAttr.ATTR_HP ), GetRealFinalAttr( RoleAttr.ATTR_HP_MAX ) );
					break;
				case RoleAttr.ATTR_ARMOR:
					this.ChangeArmor( GetRealFinalAttr( RoleAttr.ATTR_ARMOR ), GetRealFinalAttr( RoleAttr.ATTR_ARMOR_MAX ) );
					break;
				case RoleAttr.ATTR_ARMOR_MAX:
					this.ChangeMaxArmor( GetRealFinalAttr( RoleAttr.ATTR_ARMOR ), GetRealFinalAttr( RoleAttr.ATTR_ARMOR_MAX ) );
					break;
				case RoleAttr.ATTR_SPEED:
					this.ChangeSpeed( GetRealFinalAttr( RoleAttr.ATTR_SPEED ) );
					break;
				case RoleAttr.ATTR_LEVEL:
					this.ChangeLevel( (int)GetRealFinalAttr( RoleAttr.ATTR_LEVEL ) );
					break;
				case RoleAttr.ATTR_EXP:
					this.ChangeExp( (int)GetRealFinalAttr( RoleAttr.ATTR_EXP ) );
					break;
				case RoleAttr.ATTR_TILI:
					this.ChangeTili(GetRealFinalAttr(RoleAttr.ATTR_TILI), GetRealFinalAttr(RoleAttr.ATTR_MAX_TILI));
					break;
				case RoleAttr.ATTR_POWER:
					ChangePower( GetRealFinalAttr( RoleAttr.ATTR_POWER ), GetRealFinalAttr( RoleAttr.ATTR_MAX_POWER ) );
					break;
			}
		}
	}

	/// <summary>
	/// Fires the Change* hooks for the ids in the fixed list using values already stored in
	/// AttrEle; it writes no values itself, so the store must be updated first. A null fixed list
	/// returns; the percent list is not read.
	/// </summary>
	public virtual void SetSyncAttrsNew(List<SprotoType.Attr> attrFixed, List<SprotoType.Attr> attrPercent)
	{
		if (attrFixed == null)
		{
			return;
		}
		for (int i = 0; i < attrFixed.Count; i++)
		{
			SprotoType.Attr attr = attrFixed[i];
			// Ids without a case are skipped; each hook receives current final values.
			switch (attr.id)
			{
				case RoleAttr.ATTR_HP:
					this.ChangeHp(GetRealFinalAttr(RoleAttr.ATTR_HP), GetRealFinalAttr(RoleAttr.ATTR_HP_MAX));
					break;
				case RoleAttr.ATTR_HP_MAX:
					this.ChangeMaxHp(GetRealFinalAttr(RoleAttr.ATTR_HP), GetRealFinalAttr(RoleAttr.ATTR_HP_MAX));
					break;
				case RoleAttr.ATTR_ARMOR:
					this.ChangeArmor(GetRealFinalAttr(RoleAttr.ATTR_ARMOR), GetRealFinalAttr(RoleAttr.ATTR_ARMOR_MAX));
					break;
				case RoleAttr.ATTR_ARMOR_MAX:
					this.ChangeMaxArmor(GetRealFinalAttr(RoleAttr.ATTR_ARMOR), GetRealFinalAttr(RoleAttr.ATTR_ARMOR_MAX));
					break;
				case RoleAttr.ATTR_SPEED:
					this.ChangeSpeed(GetRealFinalAttr(RoleAttr.ATTR_SPEED));
					break;
				case RoleAttr.ATTR_LEVEL:
					this.ChangeLevel((int)GetRealFinalAttr( RoleAttr.ATTR_LEVEL ));
					break;
				case RoleAttr.ATTR_EXP:
					this.ChangeExp((int)GetRealFinalAttr( RoleAttr.ATTR_EXP ));
					break;
				case RoleAttr.ATTR_TILI:
					this.ChangeTili(GetRealFinalAttr(RoleAttr.ATTR_TILI), GetRealFinalAttr(RoleAttr.ATTR_MAX_TILI));
					break;
				case RoleAttr.ATTR_POWER:
					ChangePower( GetRealFinalAttr( RoleAttr.ATTR_POWER ), GetRealFinalAttr( RoleAttr.ATTR_MAX_POWER ) );
					break;
			}
		}
	}

	//同步属性，该方法只能调用LogicManager和Charging的SyncAttr相关的地方
	public virtual void SetSyncAttrs(List<Proto_attr> attrFixed, List<Proto_attr> attrPercent)
	{
		// Same dispatch as SetSyncAttrsNew for Proto_attr lists, with no null check on attrFixed.
		Proto_attr attr;
		for (int i = 0; i < attrFixed.Count; i++)
		{
			attr = attrFixed[i];
			switch (attr.id)
			{
				case RoleAttr.ATTR_HP:
					this.ChangeHp(GetRealFinalAttr(RoleAttr.ATTR_HP), GetRealFinalAttr(RoleAttr.ATTR_HP_MAX));
					break;
				case RoleAttr.ATTR_HP_MAX:
					this.ChangeMaxHp(GetRealFinalAttr(RoleAttr.ATTR_HP), GetRealFinalAttr(RoleAttr.ATTR_HP_MAX));
					break;
				case RoleAttr.ATTR_ARMOR:
					this.ChangeArmor(GetRealFinalAttr(RoleAttr.ATTR_ARMOR), GetRealFinalAttr(RoleAttr.ATTR_ARMOR_MAX));
					break;
				case RoleAttr.ATTR_ARMOR_MAX:
					this.ChangeMaxArmor(GetRealFinalAttr(RoleAttr.ATTR_ARMOR), GetRealFinalAttr(RoleAttr.ATTR_ARMOR_MAX));
					break;
				case RoleAttr.ATTR_SPEED:
					this.ChangeSpeed(GetRealFinalAttr(RoleAttr.ATTR_SPEED));
					break;
				case RoleAttr.ATTR_LEVEL:
					this.ChangeLevel((int)GetRealFinalAttr( RoleAttr.ATTR_LEVEL ));
					break;
				case RoleAttr.ATTR_EXP:
					this.ChangeExp((int)GetRealFinalAttr( RoleAttr.ATTR_EXP ));
					break;
				case RoleAttr.ATTR_TILI:
					this.ChangeTili(GetRealFinalAttr(RoleAttr.ATTR_TILI), GetRealFinalAttr(RoleAttr.ATTR_MAX_TILI));
					break;
				case RoleAttr.ATTR_POWER:
					ChangePower( GetRealFinalAttr( RoleAttr.ATTR_POWER ), GetRealFinalAttr( RoleAttr.ATTR_MAX_POWER ) );
					break;
			}
		}
	}
	/// <summary>
	/// 属性对象都不保存属性值的 数据只保存在 AttrEle里面
	/// </summary>
	/// <param name="attrId">Attr identifier.</param>
	/// <param name="value">Value.</param>
	public virtual void SetAttr( int attrId, float value )
	{
		// Stores the value, then runs the hook for the attribute. Ignored while AttrEle is null.
		if( AttrEle != null ) {
			AttrEle.SetAttr( attrId, value );
			switch( attrId ) {
				case RoleAttr.ATTR_OFF_CAMP:
					break;
				case RoleAttr.ATTR_HP:
					this.ChangeHp( GetRealFinalAttr( RoleAttr.ATTR_HP ), GetRealFinalAttr( RoleAttr.ATTR_HP_MAX ) );
					break;
				case RoleAttr.ATTR_HP_MAX:
					this.ChangeMaxHp( GetRealFinalAttr( RoleAttr.ATTR_HP ), GetRealFinalAttr( RoleAttr.ATTR_HP_MAX ) );
					break;
				case RoleAttr.ATTR_ARMOR:
					this.ChangeArmor( GetRealFinalAttr( RoleAttr.ATTR_ARMOR ), GetRealFinalAttr( RoleAttr.ATTR_ARMOR_MAX ) );
					break;
				case RoleAttr.ATTR_ARMOR_MAX:
					this.ChangeMaxArmor( GetRealFinalAttr( RoleAttr.ATTR_ARMOR ), GetRealFinalAttr( RoleAttr.ATTR_ARMOR_MAX ) );
					break;
				case RoleAttr.ATTR_SPEED:
					this.ChangeSpeed( GetRealFinalAttr( RoleAttr.ATTR_SPEED ) );
					break;
				case RoleAttr.ATTR_INVISIBLE:
					// A rate below 1.0 unhides the entity; 1.0 or more leaves the hidden state
					// unchanged.
					float invisibleRate = GetRealFinalAttr( RoleAttr.ATTR_INVISIBLE );
					if( invisibleRate < 1.0f ) {
						HideMe( false );
					}
					break;

				case RoleAttr.ATTR_LEVEL:
					// Level and experience use the raw value passed in, while the other hooks read
					// final values.
					this.ChangeLevel( (int)value );
					break;
				case RoleAttr.ATTR_EXP:
					this.ChangeExp( (int)value );
					break;
				case RoleAttr.ATTR_TILI:
					this.ChangeTili(GetRealFinalAttr(RoleAttr.ATTR_TILI), GetRealFinalAttr(RoleAttr.ATTR_MAX_TILI));
					break;
				case RoleAttr.ATTR_POWER:
					ChangePower( GetRealFinalAttr( RoleAttr.ATTR_POWER ), GetRealFinalAttr( RoleAttr.ATTR_MAX_POWER ) );
					break;
			}
		}
	}


	/// <summary>
	/// Hook for movement an entity's own AI drives on each move tick; an entity without one stays
	/// put.
	/// </summary>
	public virtual void AIMoving( float dt )
	{
	}

	public virtual int UpdateBodyScale( int level )
	{
		return 0;
	}

	/// <summary>
	/// Values of 0 or below are ignored; a valid level is stored and passed to UpdateBodyScale.
	/// </summary>
	public virtual void ChangeLevel( int newLevel )
	{
		if( newLevel > 0 ) {
			m_Level = newLevel;
			UpdateBodyScale( m_Level );
		}
	}

	protected virtual void ChangePower( float value, float max )
	{

	}

	/// <summary>
	/// Sends the stamina fraction to the HUD when one exists.
	/// </summary>
	protected virtual void ChangeTili(float value, float max)
	{
        if (m_kHud != null)
        {
            m_kHud.UpdateTili(value / max);
        }
	}

	protected virtual void ChangeExp( int newExp )
	{
		m_Exp = newExp;
	}

	/// <summary>
	/// Shows the minimap red mask at 20 % HP or below; the arguments are not used, and the ratio is
	/// read again from attributes.
	/// </summary>
	protected virtual void ChangeHp( float hp, float maxHp )
	{
		if (miniMapItem && miniMapItem.iconItem)
		{
			var hpRate = GetRealFinalAttr(RoleAttr.ATTR_HP) / GetRealFinalAttr(RoleAttr.ATTR_HP_MAX);
			miniMapItem.iconItem.ShowRedMask(hpRate <= 0.2f);
		}
	}

	protected virtual void ChangeMaxHp( float hp, float maxHp )
	{
		if (miniMapItem && miniMapItem.iconItem)
		{
			var hpRate = GetRealFinalAttr(RoleAttr.ATTR_HP) / GetRealFinalAttr(RoleAttr.ATTR_HP_MAX);
			miniMapItem.iconItem.ShowRedMask(hpRate <= 0.2f);
		}
	}

	protected virtual void ChangeArmor( float armor, float maxArmor )
	{
	}

	protected virtual void ChangeMaxArmor( float armor, float maxArmor )
	{
	}

	/// <summary>
	/// The attribute is divided by 10: a speed attribute of 35 becomes 3.5, which also goes to the
	/// NavMeshAgent.
	/// </summary>
	protected virtual void ChangeSpeed( float speed )
	{
		m_moveSpeed = speed / 10;
		if( m_kNavMeshAgent != null ) {
			m_kNavMeshAgent.speed = m_moveSpeed;
		}
	}

	/// <summary>
	/// These attribute getters return 0 while AttrEle is null.
	/// </summary>
	public float GetInitFixAttr( int attrId )
	{
		if( AttrEle != null ) {
			return AttrEle.GetInitFixAttr( attrId );
		}
		return 0;
	}

	public float GetInitPerAttr( int attrId )
	{
		if( AttrEle != null ) {
			return AttrEle.GetInitPerAttr( attrId );
		}
		return 0;
	}

	public float GetRealFinalAttr( int attrId )
	{
		if( AttrEle != null ) {
			return this.AttrEle.GetRealFinalAttr( attrId );
		}
		return 0;
	}

	public float GetRealFixAttr( int attrId )
	{
		if( AttrEle != null ) {
			return this.AttrEle.GetRealFixAttr( attrId );
		}
		return 0;
	}

	public float GetRealPerAttr( int attrId )
	{
		if( AttrEle != null ) {
			return this.AttrEle.GetRealPerAttr( attrId );
		}
		return 0;
	}

	/// <summary>
	/// Truncates toward zero: 99.9 HP reads as 99.
	/// </summary>
	public int GetRealFinalAttrAsInt( int attrId )
	{
		return (int)GetRealFinalAttr( attrId );
	}

	public int Hp
	{
		get
		{
			return GetRealFinalAttrAsInt( RoleAttr.ATTR_HP );
		}
	}

	public int HpMax
	{
		get
		{
			return GetRealFinalAttrAsInt( RoleAttr.ATTR_HP_MAX );
		}
	}

	/// <summary>
	/// 0 when AttrEle is missing, the maximum is 0 or below, or HP is negative; otherwise HP
	/// divided by max HP.
	/// </summary>
	public float HpRate
	{
		get
		{
			if( AttrEle != null ) {
				float hp = AttrEle.GetRealFinalAttr( RoleAttr.ATTR_HP );
				float hpMax = AttrEle.GetRealFinalAttr( RoleAttr.ATTR_HP_MAX );
				if( hpMax > 0 && hp >= 0 ) {
					return hp / hpMax;
				}
			}
			return 0;
		}
	}

	public bool IsFullHp
	{
		get
		{
			float hp = AttrEle.GetRealFinalAttr( RoleAttr.ATTR_HP );
			float hpMax = AttrEle.GetRealFinalAttr( RoleAttr.ATTR_HP_MAX );
			// Needs positive HP exactly equal to the maximum; 999.5 of 1000 is not full.
			return ( hp > 0 && hp == hpMax );
		}
	}

	/// <summary>
	/// 取角色移动速度
	/// </summary>
	public virtual float Speed
	{
		get { return m_moveSpeed; }
		// Stores the value as given, without the divide by 10 that ChangeSpeed applies, and passes
		// it to the agent.
		set
		{
			m_moveSpeed = value;
			if( m_kNavMeshAgent != null ) {
				m_kNavMeshAgent.speed = m_moveSpeed;
			}
		}
	}

	/// <summary>
	/// 会被resetProp覆盖
	/// </summary>
	public int Index
	{
		set { m_index = value; }
		get { return m_index; }
	}
	/// <summary>
	/// 会被resetProp覆盖
	/// </summary>
	public int Group
	{
		get { return m_group; }
		set { m_group = value; }
	}

	public int Intype
	{
		get
		{
			return m_Intype;
		}
		set
		{
			m_Intype = value;
		}
	}

	public NavMeshAgent navMeshAgent
	{
		get { return m_kNavMeshAgent; }
	}

	/// <summary>
	/// -1 when there is no agent; as a nav mesh area mask, -1 sets every bit and so includes every
	/// area.
	/// </summary>
	public int navMeshAreaMask
	{
		get
		{
			return m_kNavMeshAgent == null ? -1 : m_kNavMeshAgent.areaMask;
		}
	}

	public virtual bool ImBoss()
	{
		return false;
	}

	/// <summary>
	/// Creates a HUD with a type chosen by scene type and by what the entity is, or removes it by
	/// gameObject. Scene type 1 distinguishes only main role, player and others. Other scenes also
	/// separate teammates from enemies, own-camp non-players, bosses and the rest, and show the
	/// player title.
	/// </summary>
	public virtual void ShowHp( bool isShow )
	{
		if( isShow ) 
		{
			// Reads the role model's scene type, not this entity's Scene.
			if (DataEntry.roleModel.SceneType == 1) {
				if( this is EntityMainRole) {
					m_kHud = UGUIHUDManager.GetInstance().AddHud( this, m_kPropsProxy.nameHeight, 1f, UGUIHud.HUD_TYPE.MAINROLE_IN_CITY, gid );
				}
				else if( this is EntityPlayer) {
					m_kHud = UGUIHUDManager.GetInstance().AddHud( this, m_kPropsProxy.nameHeight, 1f, UGUIHud.HUD_TYPE.PLAYER_IN_CITY, gid );
				}
				else {
					m_kHud = UGUIHUDManager.GetInstance().AddHud( this, m_kPropsProxy.nameHeight, 1f, UGUIHud.HUD_TYPE.NORMAL, gid );
				}
			}
			else {
				// Outside scene type 1 the main role's HUD starts with an empty experience bar.
				if( this is EntityMainRole) {
					m_kHud = UGUIHUDManager.GetInstance().AddHud( this, m_kPropsProxy.nameHeight, 1f, UGUIHud.HUD_TYPE.MAINROLE_IN_DUNGEON, gid );
					m_kHud.ShowExp( 0f );
				}
				else if( this is EntityPlayer) {
					// Players on USERTEAM get the teammate HUD; any other camp gets the enemy HUD.
					if (((EntityPlayer) this).camp == LuaFramework.AppConst.USERTEAM) {
						m_kHud = UGUIHUDManager.GetInstance ().AddHud (this, m_kPropsProxy.nameHeight, 1f, UGUIHud.HUD_TYPE.TEAMMATE, gid);
					} else {
						m_kHud = UGUIHUDManager.GetInstance ().AddHud (this, m_kPropsProxy.nameHeight, 1f, UGUIHud.HUD_TYPE.ENEMY, gid);
					}
					Debug.LogError ("titleID::" + titleID);
				}
				else if( this.camp == LuaFramework.AppConst.USERTEAM ) {
					m_kHud = UGUIHUDManager.GetInstance().AddHud( this, m_kPropsProxy.nameHeight, 1f, UGUIHud.HUD_TYPE.PET, gid );
				}
				else if( this.ImBoss() ) {
					m_kHud = UGUIHUDManager.GetInstance().AddHud( this, m_kPropsProxy.nameHeight, 1f, UGUIHud.HUD_TYPE.BOSS, gid );
				}
				else {
					m_kHud = UGUIHUDManager.GetInstance().AddHud( this, m_kPropsProxy.nameHeight, 1f, UGUIHud.HUD_TYPE.NORMAL, gid );
				}

				// The title is shown only outside scene type 1, and only once a HUD exists.
				if( m_kHud != null ) {
					this.m_kHud.ShowPlayerTitle( this.titleID );
				}
			}
		}
		else {
			//隔离会自动销毁掉
			UGUIHUDManager.GetInstance().RemoveHud( gameObject );
		}
	}

	/// <summary>
	/// 自动瞄准
	/// </summary>
	/// <value>The target direction.</value>

	public Vector3 AutoAimDirection
	{
		get
		{
			return m_autoAimDirection;
		}
	}

	public int ProtoId
	{
		get { return m_protoId; }
	}

	public virtual void SetGunHoldTypeOnSkilling( SKILL_GUN_HOLD_STATE type )	//技能对枪造型改变
	{
	}
	#region EtbStatus
	/// <summary>
	/// Forces a status as current regardless of priority, records it, and runs its reaction with
	/// the given arguments. DEAD clears every other recorded status first.
	/// </summary>
	public void SetETBStatus( int status, params object[] list )
	{
		// After a death only DEAD remains, so a later removal falls back to 0.
		if( status == ETBStatus.ETBS_DEAD ) {
			m_ETBStatusDic.Clear();
		}
		// Set directly, so a lower status can replace a higher current one until the next removal
		// recalculates it.
		m_ETBStatus = status;
		m_ETBStatusDic[ status ] = true;
		ActiveETBStatus( false, list );
	}

	/// <summary>
	/// Ends a status. Dizzy restarts movement and standby actions; the listed hit statuses, DEAD
	/// and 58 continue their own action. The current status then becomes the highest remaining key,
	/// and its reaction runs again without arguments.
	/// </summary>
	public void RemoveETBStatus( int status )
	{
		// Each case only chooses which actions run before the status leaves the dictionary.
		switch( status ) {
			case ETBStatus.ETBS_DIZZY:
				ActionBegin_Const(ModAction.ACT_MOVE_BY_DIR, true);
				ActionBegin_Const(ModAction.ACT_STANDBY, true);
				break;
			case ETBStatus.ETBS_HOU_YANG:
			case ETBStatus.ETBS_RIDYIL:
			case ETBStatus.ETBS_HIT_DOWN:
			case ETBStatus.ETBS_HIT_FLY:
            case ETBStatus.ETBS_DEAD:
			case 58:
				ActionContinue( ETBStatus2ActionID( status ) );
				break;
			default:
				break;
		}
		// Removing an absent status is harmless; the pick and reaction still run.
		m_ETBStatusDic.Remove( status );
		// The reaction runs with an empty argument list, so statuses that need arguments (push,
		// down, fly, sight, 58) do not replay their motion on resume.
		m_ETBStatus = this.PickETBStatus();
		ActiveETBStatus( true );
	}

	/// <summary>
	/// Maps a status to the action event that ModAction uses for it; -1 when no action module
	/// exists.
	/// </summary>
	private int ETBStatus2ActionID( int status )
	{
		if( m_ModAction == null ) {
			return -1;
		}
		switch( status ) {
			case ETBStatus.ETBS_HOU_YANG:
				return m_ModAction.GetFullEventId( ModAction.ACT_HIT_BY_BACK );
			case ETBStatus.ETBS_RIDYIL:
				return m_ModAction.GetFullEventId( ModAction.ACT_RIDYIL );
			case ETBStatus.ETBS_STRAIGHT_BY_BACK:
				return m_ModAction.GetFullEventId( ModAction.ACT_END_ROLE_BY_BACK );
			case ETBStatus.ETBS_HIT_DOWN:
				return m_ModAction.GetFullEventId( ModAction.ACT_END_ROLE_BY_DOWN );
			case ETBStatus.ETBS_HIT_FLY:
				return m_ModAction.GetFullEventId( ModAction.ACT_END_ROLE_BY_FLY );
			case ETBStatus.ETBS_DIZZY:
				return m_ModAction.GetFullEventId( ModAction.ACT_DIZZY );
			case ETBStatus.ETBS_DEAD:
                return m_ModAction.GetFullEventId(ModAction.ACT_DIE);
			default:
				return m_ModAction.GetFullEventId( -1 );
		}
	}

	public int GetETBStatus()
	{
		return m_ETBStatus;
	}

	/// <summary>
	/// Returns the largest key, or 0 when empty; keys 4 and 9 give 9.
	/// </summary>
	private int PickETBStatus()
	{
		int status = 0;
		foreach( var key in m_ETBStatusDic.Keys ) {
			if( key > status ) {
				status = key;
			}
		}
		return status;
	}

	/// <summary>
	/// Runs the reaction for the current status using the argument list. The elements are unboxed,
	/// so each must be a boxed float or int exactly as the case reads it, or the cast throws.
	/// </summary>
	private void ActiveETBStatus( bool bResume, params object[] list )
	{
		switch( m_ETBStatus ) {
			case ETBStatus.ETBS_HOU_YANG:
				HouYang();
				break;

			case ETBStatus.ETBS_RIDYIL:
				YingZhi();
				break;

			// Expects five floats: distance, duration, then the direction's x, y and z.
			case ETBStatus.ETBS_STRAIGHT_BY_BACK:
				if( list.Length == 5 ) {
					Vector3 dir = new Vector3();
					dir.Set( (float)list[2], (float)list[3], (float)list[4] );
					HitBack( (float)list[0], dir, (float)list[1] );
				}
				break;

			// Expects two floats, the impulse x and z.
			case ETBStatus.ETBS_HIT_DOWN:
				if( list.Length == 2 ) {
					HitDown( (float)list[0], (float)list[1] );
				}
				break;
			// Expects six floats (distance, height, duration, direction x, y, z) and a boxed int
			// distype last.
			case ETBStatus.ETBS_HIT_FLY:
				if( list.Length == 7 ) {
					Vector3 dir = new Vector3();
					dir.Set( (float)list[3], (float)list[4], (float)list[5] );
					HitFly( (float)list[0], (float)list[1], dir, (float)list[2], (int)list[6] );
				}
				break;
			case ETBStatus.ETBS_SIGHT:
				// SIGHT expects three values: length, angle, range.
				if( list.Length == 3 ) {
					BeginSight( (float)list[0], (int)list[1], (float)list[2] );
				}
				break;
			case ETBStatus.ETBS_DIZZY:
				Dizzy();
				break;
			case ETBStatus.ETBS_NULL:
				break;
			// Expects five floats: flight time, hold time and an aim point's x, y and z. A zero
			// aim point gives a zero offset, so the entity floats in place.
			case 58:
				if( list.Length == 5 ) {
					float delay = (float)list[ 0 ];
					float delIn = ( float )list[ 1 ];
					float x = ( float )list[ 2 ];
					float y = ( float )list[ 3 ];
					float z = ( float )list[ 4 ];
					Vector3 aimPos = new Vector3( x, y, z );
					Vector3 aimDir = Vector3.zero;
					// The offset runs from this entity to the aim point, so its length sets the
					// lift distance.
					if( aimPos != Vector3.zero ) {
						aimDir = aimPos - position;
					}
					Floating( aimDir, delay, delIn);
				}
				break;
			// Status 49 and NULL do nothing.
			case 49:
				break;
            // Any other status stops movement and restarts the move-by-direction and standby
            // actions.
            default:
				MoveStop( true );
				ActionBegin_Const(ModAction.ACT_MOVE_BY_DIR, true);
				ActionBegin_Const(ModAction.ACT_STANDBY, true);
				break;
		}
	}

	/// <summary>
	/// Counts denials per type: two calls leave 2, and one non-forced UnDeny then leaves 1, still
	/// denied.
	/// </summary>
	public void DenySkillType( int type )
	{
		int t = 0;
		m_denySkillType.TryGetValue( type, out t );
		m_denySkillType[ type ] = t + 1;
	}

	/// <summary>
	/// force removes the type whatever its count; otherwise the count drops by one and the entry
	/// goes at 1 or below.
	/// </summary>
	public void UnDenySkillType( int type, bool force )
	{
		if( force ) {
			m_denySkillType.Remove( type );
		}
		else {
			int t;
			if( m_denySkillType.TryGetValue( type, out t ) ) {
				if( t <= 1 ) {
					m_denySkillType.Remove( type );
				}
				else {
					m_denySkillType[ type ] = t - 1;
				}
			}
		}

	}

	/// <summary>
	/// A stored count of 0 or less is removed here and treated as allowed.
	/// </summary>
	public bool IsSkillTypeDeny( int type )
	{
		int t;
		if( m_denySkillType.TryGetValue( type, out t ) ) {
			if( t <= 0 ) {
				m_denySkillType.Remove( type );
				return false;
			}
			return true;
		}
		return false;
	}

	private int BuffStatus2ActionId( int buffStatusId )
	{
		switch( m_ETBStatus ) {
			case ETBStatus.ETBS_STRAIGHT_BY_BACK:
				return 0;
			case ETBStatus.ETBS_HIT_DOWN:
				return 0;
			case ETBStatus.ETBS_DIZZY:
				return 0;
			case ETBStatus.ETBS_HIT_FLY:
				return 0;
			default:
				return 0;
		}
	}
	#endregion

	#region AutoAim

	/// <summary>
	/// IsAIAiming measures one second from this time.
	/// </summary>
	public void SetAutoAimTime( float t )
	{
		m_lastAutoAimTime = t;
	}

	public float GetLastAutoAimTime()
	{
		return m_lastAutoAimTime;
	}
	#endregion

	public Vector3 BornPos
	{
		get { return m_bornPos; }
		set
		{
			m_bornPos = value;
		}
	}

	/// <summary>
	/// Movement needs no displacement or gravity pull, no -1 denial, positive speed, the movement
	/// module not in event mode, and none of the blocking statuses.
	/// </summary>
	public bool CanMove()
	{
		if( inAir || inFloating || inHitBack || inHitFly ) {
			return false;
		}

		if (ingravity)
		{
			return false;
		}

		// Denial key -1 blocks movement as well as every skill.
		if( IsSkillTypeDeny( -1 ) )
		{
			return false;
		}

		if( Speed <= 0 ) {
			return false;
		}
		// While ModMove is driven by events, direct movement is refused.
		if( m_ModMove.GetMoveEventMode() == ModMove.MOVE_MODE_BY_EVENT ) {
			return false;
		}
		switch( m_ETBStatus ) {
			case ETBStatus.ETBS_DEAD:
			case ETBStatus.ETBS_DIZZY:
            case ETBStatus.ETBS_HIT_DOWN:
			case ETBStatus.ETBS_HIT_FLY:
			case ETBStatus.ETBS_RIDYIL:
			case 57:
			case 58:
				return false;
		}
		return true;
	}

	/// <summary>
	/// Needs an enabled agent on an active object and a nav mesh point within 0.2 of the position,
	/// using the agent's area mask.
	/// </summary>
	public bool IsOnNavmesh()
	{
		if( m_kNavMeshAgent == null || !m_kNavMeshAgent.enabled || !m_kNavMeshAgent.gameObject.activeSelf ) {
			return false;
		}
		bool ret = NavMesh.SamplePosition( position, out m_tmphit, 0.2f, this.navMeshAreaMask );
		return ret;
	}

	/// <summary>
	/// Shared scratch result for IsOnNavmesh and GetVerticalPos.
	/// </summary>
	NavMeshHit m_tmphit;
	// 副本中原地巡逻得判断是否为巡逻状态
	public bool m_isNavMoing = false;
	public bool IsNavMoving()
	{
		return m_isNavMoing;
	}

	public float GetRemainDistance()
	{
		return m_kNavMeshAgent.remainingDistance;
	}

	public void UpdateLevel( int lv )
	{
		if (this.m_kHud != null)
		{
			this.m_kHud.ShowLevel(lv);
		}
	}

	public void UpdateExp( float amount )
	{
		if (this.m_kHud != null)
		{
			this.m_kHud.ShowExp(amount);
		}
	}

	public void UpdateName( string name )
	{
		if (this.m_kHud != null)
		{
			this.m_kHud.UpdateName(name);
		}
	}

	/// <summary>
	/// Requires an agent and exactly 0 remaining distance.
	/// </summary>
	public bool IsNavArrive()
	{
		return m_kNavMeshAgent != null && m_kNavMeshAgent.remainingDistance == 0f;
	}

	/// <summary>
	/// Acts only when IsOnNavmesh holds; it stops the agent and clears its path.
	/// </summary>
	public void StopNav()
	{
		if( IsOnNavmesh() && m_kNavMeshAgent.enabled) {
			m_kNavMeshAgent.Stop( true );
			m_kNavMeshAgent.ResetPath();
		}
	}

	/// <summary>
	/// Nav mesh raycast from this entity's projected ground point to pos at the same height. It
	/// returns true when the path is clear; endPos is the hit point when blocked, or pos when
	/// clear, and its height is always replaced by pos.y.
	/// </summary>
	public bool CanSee( Vector3 pos, out Vector3 endPos )
	{
		NavMeshHit _hit = new NavMeshHit();
		bool hasHit = false;
		// The start is this entity's position projected onto the nav mesh; see GetVerticalPos.
		Vector3 srcPos = GetVerticalPos( position );
		Vector3 dstPos = pos;
		// The ray is kept level so only horizontal blocking counts.
		dstPos.y = srcPos.y;
		hasHit = NavMesh.Raycast( srcPos, dstPos, out _hit, this.navMeshAreaMask );

		if( hasHit ) {
			endPos = _hit.position;
		}
		else {
			endPos = dstPos;
		}
		// Callers get the requested height back, whatever the nav height at the end point.
		endPos.y = pos.y;
		return !hasHit;
	}

	/// <summary>
	/// Moves to the closest nav mesh edge when one is found and returns whether one was; it needs
	/// an agent.
	/// </summary>
	public bool TakeCover()
	{
		NavMeshHit _hit = new NavMeshHit();
		bool hasHit = m_kNavMeshAgent.FindClosestEdge( out _hit );
		if( hasHit ) {
			modMove.MoveTo( _hit.position );
		}
		return hasHit;
	}

	/// <summary>
	/// Set through RotationDenyBySkill and cleared by Reset; while true, CanCtrlRotation refuses.
	/// </summary>
	bool m_rotation_deny_by_skill = false;
	/// <summary>
	/// Rotation is refused while in the air, during a gravity pull, when blocked by a skill, under
	/// denial key -1, and under the same blocking statuses as CanMove. Unlike CanMove, hit back,
	/// floating and hit fly are not checked.
	/// </summary>
	public bool CanCtrlRotation()
	{
		if( inAir ) {
			return false;
		}

		if (ingravity)
		{
			return false;
		}

		if( m_rotation_deny_by_skill ) {
			return false;
		}

		if( IsSkillTypeDeny( -1 ) )
		{
			return false;
		}
		switch( m_ETBStatus ) {
			case ETBStatus.ETBS_DEAD:
			case ETBStatus.ETBS_DIZZY:
            case ETBStatus.ETBS_HIT_DOWN:
			case ETBStatus.ETBS_HIT_FLY:
			case ETBStatus.ETBS_RIDYIL:
			case 57:
			case 58:
				return false;
		}
		return true;
	}

	public void RotationDenyBySkill( bool b )
	{
		m_rotation_deny_by_skill = b;
	}

	public float m_last_player_self_use_skill_tick = 0;
	public float m_last_shoot_tick = 0;
	/// <summary>
	/// Counts as shooting for 333 server ticks after m_last_shoot_tick.
	/// </summary>
	public bool IsShooting()
	{
		if( TimeManager.Instance.ServerTick <= m_last_shoot_tick + 333) {
			return true;
		}
		return false;
	}

	public bool IsShootingForLook()
	{
		if ( isUsingSkill == true )
		{
			return true ;
		}
		return false ;
	}

	/// <summary>
	/// Returns the next yaw, at most ROTATION_SPEED degrees away along the shorter direction.
	/// </summary>
	float RotateOneFrame( float fromEulerAnglesY, float toEulerAnglesY )
	{
		float deltaEuler = toEulerAnglesY - fromEulerAnglesY;
		// Wraps the difference into [-180, 180]: from 350 to 10 the raw -340 becomes +20.
		while( Mathf.Abs( deltaEuler ) > 180 ) {
			deltaEuler -= Mathf.Sign( deltaEuler ) * 360;
		}
		// A difference of 20 is within one step, so 10 is returned; from 0 to 90 the result is 25.
		if( Mathf.Abs( deltaEuler ) <= ROTATION_SPEED ) {
			return toEulerAnglesY;
		}
		return fromEulerAnglesY + Mathf.Sign( deltaEuler ) * ROTATION_SPEED;
	}

	private void SetLaserScope( bool value )
	{
		if( m_kLaserScopeTrans != null && m_bIsLaserScopeOn ) {
			if( value ) {
				m_kLaserScopeTrans.gameObject.SetActiveExt( value );
			}
			else {
				m_kLaserScopeTrans.gameObject.SetActiveExt( false);
			}
		}

	}

	protected bool m_bIsLaserScopeOn = true;
	public bool LaserScopeOn
	{
		get
		{
			return m_bIsLaserScopeOn;
		}
		set
		{
			m_bIsLaserScopeOn = value;
			SetLaserScope( value );
		}
	}

	public virtual void BeHit( EntityBase attacker, int skillId = 0, int skillLv = 0 )
	{

	}

	public virtual void ShowHitEffect()
	{
	}

	public virtual void ShowHitSound()
	{

	}

	bool m_inAir;
	/// <summary>
	/// Setting true marks the entity airborne only when its height differs from the nav ground
	/// projection by 0.4 or more; the from and to points are stored for UpdateFixToGround. For
	/// example 5.0 over ground at 4.7 differs by 0.3 and stays grounded.
	/// </summary>
	public bool inAir {
		get {
			return m_inAir;
		}
		set {
			if (value) {
				fixGroundFromPos = position;
				fixGroundToPos = GetVerticalPos (fixGroundFromPos);
				// The check goes both ways, so being 0.4 or more below the projection also counts
				// as airborne.
				if (position.y - fixGroundToPos.y >= 0.4f || position.y - fixGroundToPos.y <= -0.4f) {
					m_inAir = true;
				} 
				else {
					m_inAir = false;
				}
			} 
			else {
				m_inAir = false;
			}

		}
	}

	public Vector3 fixGroundV0;
	public Vector3 fixGroundG;

	/// <summary>
	/// Default ground fix: zero start speed and 27.33 units per second squared downward.
	/// </summary>
	public void TryFixAir()
	{
		TryFixAir( Vector3.zero, Vector3.down * 27.33f );
	}

	/// <summary>
	/// Also resets the check counter, so UpdateFixToGround snaps the entity only after another full
	/// second of accumulated time.
	/// </summary>
	public void TryFixAir( Vector3 v0, Vector3 g )
	{
		fixGroundG = g;
		fixGroundV0 = v0;
		fixGroundTimeCount = 0;
		inAir = true;
	}

	Vector3 fixGroundToPos;
	Vector3 fixGroundFromPos;
	float fixGroundTimeCount = 0;
	/// <summary>
	/// Uses the fix toground.
	/// 东北西南不要飘空
	/// </summary>
	public void UpdateFixToGround( float dt )
	{
        // Checks once per second of accumulated dt; in between it only counts.
        if ( fixGroundTimeCount < 1.0f ) {
			fixGroundTimeCount += dt;
			return;
		}
		else {
			// Reevaluates the air state against the current nav ground projection.
			fixGroundTimeCount = 0;
			inAir = true;
		}
        // An airborne entity is placed straight on the stored ground point, and the flag is
        // cleared.
        if (m_inAir)
        {
			var calcPos = fixGroundFromPos + fixGroundV0 * fixGroundTimeCount + fixGroundG * fixGroundTimeCount * fixGroundTimeCount * 0.5f;

			inAir = false;
			calcPos = fixGroundToPos;
			this.SetPosition( calcPos );
		}
	}

	bool ingravity = false;
	float gravityTime = 0;
	float gravityTimeCount = 0;
	Vector3 gravityToDir;
	Vector3 gravityFromPos;
	Vector3 gravityToPos;
	Vector3 gravityV0;
	Vector3 gravityG;
	/// <summary>
	/// Pulls the entity toward toPos at speed v along a straight, constant-speed line clamped to
	/// the nav mesh. Already within radius of toPos, it stays put.
	/// </summary>
	public void BeginGravity( Vector3 toPos, float v, float radius = 0)
	{
		ingravity = true;
		inAir = false;

		// Within radius on XZ, the start and end are both the current position, so UpdateGravity
		// pins the entity in place until EndGravity.
		if ( UtilsExtends.DistanceOnXZ(toPos,position) <= radius )
		{
			gravityFromPos = position;
			gravityToPos = position;
			gravityV0 = Vector3.zero;
			gravityTime = 0;
			return;
		}


		// The target is replaced by a random point within radius of toPos.
		toPos = UtilsExtends.RandomPos( toPos, radius);
		gravityFromPos = position;
		gravityToDir = toPos - gravityFromPos;
		// A probe 0.5 past the target; after CanSee clamps it, the point is pulled 0.5 back toward
		// the start.
		var to_pos = toPos + gravityToDir.normalized * 0.5f;
		CanSee(to_pos, out to_pos);
		to_pos -= gravityToDir.normalized * 0.5f;
		gravityToPos = to_pos;
		gravityToDir = to_pos - gravityFromPos;
		// Constant velocity with no gravity term: the speed v along the clamped direction.
		gravityV0 = gravityToDir.normalized * v;
		float d = Vector3.Distance(to_pos, gravityFromPos);
		// Travel time is distance over speed; 6 units at v 12 take 0.5 s.
		float t = d / v;
		
		gravityTime = t;
		gravityTimeCount = 0;
		gravityG = Vector3.zero;
	}

	/// <summary>
	/// Ends the pull and starts the default ground fix.
	/// </summary>
	public void EndGravity()
	{
		ingravity = false;
		TryFixAir();
	}

	/// <summary>
	/// Moves along the pull while its time lasts, then keeps the entity pinned at the end point
	/// every frame until EndGravity.
	/// </summary>
	public void UpdateGravity( float dt )
	{
		if( ingravity ) {
			gravityTimeCount += dt;
			if( gravityTimeCount <= gravityTime ) {
				this.SetPosition( gravityFromPos + gravityV0 * gravityTimeCount + 0.5f * gravityG * gravityTimeCount * gravityTimeCount );
			}
			else {
				// After the travel time the entity stays on the end point, overriding other
				// position changes made earlier in the frame.
				this.SetPosition( gravityToPos );
			}
		}
	}


	/// <summary>
	/// Monsters always accept, players on a carrier never do, the listed entity type numbers never
	/// do, and every other type does.
	/// </summary>
	public bool CanAddLogicType( int buffLogicType )
	{
		if( m_entityType == EntityType.MONSTER ) {
			return true;
		}
		else if( this is EntityPlayer && ( this as EntityPlayer).isOnCarrier ) {
			return false;
		}
		else if( entityType == 42
			|| entityType == 23
			|| entityType == 30
			|| entityType == 50
			|| entityType == 3
			|| entityType == 52
			|| entityType == 53
			|| entityType == 55
			|| entityType == 56
			|| entityType == 57
			|| entityType == 58
			|| entityType == 59
			|| entityType == 11
			|| entityType == 61
			|| entityType == 62
			|| entityType == 63
			|| entityType == 64
			|| entityType == 65
			|| entityType == 66 ) {
			return false;
		}
		return true;
	}
	//3 算上boss
	public Vector3 GetVerticalPos( Vector3 pos, int recN = 3 )
	{
		// Samples the nav mesh within 30 units. When the sample is within 0.05 on x or on height,
		// or the recursion depth reaches 0, the sample is returned; otherwise the height is
		// adjusted and the sample retried, at most recN more times.
		if( NavMesh.SamplePosition( pos, out m_tmphit, 30f, this.navMeshAreaMask ) ) {
			var pos_on_navmesh = m_tmphit.position;
			var delta_pos_x = pos.x - pos_on_navmesh.x;
			var delta_pos_y = pos.y - pos_on_navmesh.y;
			// The offsets are signed, so any sample to the +x side of pos or above it returns at
			// once.
			if( delta_pos_x <= 0.05f || delta_pos_y <= 0.05f || recN == 0) {
				return pos_on_navmesh;
			}
			// Adjusted height: nav height minus dx²/dy; with dx 1 and dy 2 the next probe is 0.5
			// below the sampled height.
			pos.y = pos_on_navmesh.y - delta_pos_x * delta_pos_x / delta_pos_y;
			return GetVerticalPos(pos, recN - 1);
		}
		// No nav mesh within 30 units gives Vector3.zero, which callers receive as a point.
		return Vector3.zero;
	}

	/// <summary>
	/// Shows or hides the entity by shader and HUD bar rather than by deactivating the object; no
	/// change means no work.
	/// </summary>
	public void SetActive( bool value )
	{
		if (isAcitve == value) {
			return;
		}
		isAcitve = value;
		if( gameObject != null ) {
			if( isAcitve ) {
				ResetMeshRenderer();
			}
			else {
				// Hidden entities get the alpha shader with _DissPower 100; showing again restores
				// the earlier shader.
				SetMeshRenderer( 100.0f );
			}
		}
		if ( m_kHud != null)
			m_kHud.HudBar.SetActiveExt( value );
	}

	#region 属性动作组件
	public PropsProxy propsProxy {
		get { return m_kPropsProxy; }
	}
	#endregion


	public virtual bool IsPlayerControlMove()
	{
		return false;
	}

	/// <summary>
	/// 用来显示技能的抬手动作
	/// </summary>
	/// <returns><c>true</c>, if player self using skill was ised, <c>false</c> otherwise.</returns>
	public virtual bool IsPlayerSelfUsingSkill()
	{
		return false;
	}

	public virtual bool CanFindOut()
	{
		return true;
	}

	public int GetBuffDenyType()
	{
		return m_denyBuffType;
	}

	public void SetBuffDenyType( int type )
	{
		m_denyBuffType = type;
	}

	public virtual RoleConst.AUTO_FIGHT_STATE AutoFight{
		get {
			return RoleConst.AUTO_FIGHT_STATE.DISABLE;
		}
		set{}
	}

	/// <summary>
	/// Moves toward the pursuit point snapped to the nav mesh; the debug lines show the snapped
	/// point in red and the raw point in blue.
	/// </summary>
	public void Pursuit( EntityBase target, bool bRefreshDir = false )
	{
		var pos = GetPursuitPos( target, bRefreshDir );
		Vector3 posOnNavMesh;
		// The snapped point is used whatever IsPosAvailable returns.
		UtilsExtends.IsPosAvailable( pos, out posOnNavMesh, this.navMeshAreaMask );
		Debug.DrawLine( this.position, posOnNavMesh, Color.red ); // 寻路点

		Debug.DrawLine( this.position, pos, Color.blue ); // 目标点

		MoveTo( posOnNavMesh );
	}

	/// <summary>
	/// Moves to a random point within radius, snapped to the nav mesh.
	/// </summary>
	public void Wander( float radius = 3.0f )
	{
		Vector3 pos = UtilsExtends.RandomPos( position, radius );
		Vector3 posOnNavMesh;
		UtilsExtends.IsPosAvailable( pos, out posOnNavMesh, this.navMeshAreaMask );

		MoveTo( posOnNavMesh );
	}

	/// <summary>
	/// Moves along a direction mixed from the expected one and a random one; see GetWanderPos.
	/// </summary>
	public void WanderTo( Vector3 expectPos, float radius = 3.0f )
	{
		MoveTo( GetWanderPos( expectPos, radius ) );
	}

	/// <summary>
	/// Random point within radius, snapped to the nav mesh, without moving.
	/// </summary>
	public Vector3 GetWanderPos( float radius = 3.0f )
	{
		Vector3 pos = UtilsExtends.RandomPos( position, radius );
		Vector3 posOnNavMesh;
		UtilsExtends.IsPosAvailable( pos, out posOnNavMesh, this.navMeshAreaMask );
		return posOnNavMesh;
	}
	/// <summary>
	/// Averages the unit direction to expectPos with a random unit direction, then goes radius
	/// along the mix at this entity's height, snapped to the nav mesh. Expected (1,0,0) and random
	/// (0,0,1) give about (2.12, 0, 2.12) from the position at radius 3.
	/// </summary>
	public Vector3 GetWanderPos( Vector3 expectPos, float radius = 3.0f )
	{
		var dir_expect = (expectPos - position).normalized;
		var dir_ramdon = (UtilsExtends.RandomPos(position, 3.0f) - position).normalized;
		var mixed_dir = (dir_ramdon + dir_expect).normalized;
		// Opposite directions cancel to zero; the expected direction is used alone then.
		if (mixed_dir == Vector3.zero)
		{
			mixed_dir = dir_expect;
		}
		var target_point = position + mixed_dir * radius;
		target_point.y = position.y;
		Vector3 posOnNavMesh;
		UtilsExtends.IsPosAvailable(target_point, out posOnNavMesh, this.navMeshAreaMask);
		return posOnNavMesh;
	}

	/// <summary>
	/// Starts from a formation slot around this entity, using world forward and the current skill
	/// range. It returns that slot when this entity lies more than 90 degrees away from the target
	/// as seen from the slot. Otherwise it moves the slot by twice this entity's offset projected
	/// onto the slot-to-target line. Needs AI memory.
	/// </summary>
	public Vector3 GetPursuitPos( EntityBase target, bool bRefreshDir = false )
	{
		// Angle 777 is positive, so the slot sits on the front side; the book entry is keyed by
		// (777, range).
		Vector3 formatPos = GetFormatPos( target, 777.0f, GetAIMemory().curSkillRange, false );

		// 由于追击点 没有预测导致叼不到在移动的target(墙上的王神射手)
		Vector3 v1 = position - formatPos;
		Vector3 v2 = target.position - formatPos;
		// Angle between the directions from the slot to this entity and from the slot to the
		// target.
		float angle = Vector3.Angle( v1, v2 );
		if( angle > 90.0f) {
			return formatPos;
		}else{
			v2 = Vector3.Project (v1, v2);
			return formatPos + v2 * 2;
		}
	}

	public Vector3 GetPursuePos( EntityBase target )
	{
		return target.position;
	}

	/// <summary>
	/// Calls AniDie only when the status is already DEAD.
	/// </summary>
	public void TryDie( EntityBase killer )
	{
		if ( this.isDead ) {
			this.AniDie( killer, true );
		}
	}

	Dictionary<int, float> m_skillCDRateDic;
	/// <summary>
	/// Combines a per-type rate and the rate stored under key -2, which applies to every type.
	/// Missing entries count as 1, and the result is never negative. Type rate 0.8 with the shared
	/// rate 0.9 gives 0.8 + 0.9 - 1 = 0.7.
	/// </summary>
	public float GetSkillCDRate( int skillType )
	{
		float rate = 1;
		if( !m_skillCDRateDic.TryGetValue( skillType, out rate ) ) {
			rate = 1;
		}
		float cd_for_every_type = 1f;
		if( !m_skillCDRateDic.TryGetValue( -2, out cd_for_every_type))
		{
			cd_for_every_type = 1f;
		}

		// The shared rate adds its difference from 1 to the type rate.
		return Mathf.Max(0, rate + cd_for_every_type -1f);
	}

	/// <summary>
	/// An unknown config gives rate 1; otherwise the rate for the skill's type.
	/// </summary>
	public float GetSkillCDRate( int skillId, int skillLv )
	{
		SkillVo config = DataEntry.skillModel.GetSkillConfig( skillId, skillLv );
		if( config == null ) return 1;

		return GetSkillCDRate( config.skillType );

	}

	/// <summary>
	/// Rates add to a base of 1: adding -0.2 to a new type stores 0.8, and adding it again stores
	/// 0.6.
	/// </summary>
	public void AddSkillCDRate( int skillType, float rate )
	{
		float orgRate = 1;
		if( !m_skillCDRateDic.TryGetValue( skillType, out orgRate ) ) {
			orgRate = 1;
		}
		float newRate = orgRate + rate;
		m_skillCDRateDic[ skillType ] = newRate;

	}
		
	public virtual int CurrentWeaponType{ get{ return EntityType.WEAPON_TYPE_CLUB; } } // 根据当前武器类型（近战、远程），选择不同的AI。

	/// <summary>
	/// Records the hit in this entity's AI memory when present, and stamps the attacker's
	/// engagement time.
	/// </summary>
	public void Remember_Attacked( EntityBase attacker, int damage )
	{
		var memory = GetAIMemory();
		if( memory != null ) {
			memory.Remember_Attacked( attacker, damage );
		}
		if( attacker != null ) {
			attacker.Remember_Attack();
		}
	}

	/// <summary>
	/// Engaged for 7 seconds after the last engagement, or while the AI memory has a current
	/// target; never without AI memory.
	/// </summary>
	public bool IsEngage()
	{
		if( m_AIMemory == null ) return false;
		return m_AIMemory.lastEngageTime + 7 >= Time.time || m_AIMemory.GetCurTarget( 0 ) != null;
	}

	/// <summary>
	/// Stamps Time.time as the engagement time when AI memory exists.
	/// </summary>
	public void Remember_Attack()
	{
		var memory = GetAIMemory();
		if( memory != null ) memory.lastEngageTime = Time.time;
	}

	/// <summary>
	/// XZ distance from this entity's position to the target's edge; a null target reports 999999.
	/// </summary>
	public float GetShootingDisToTarget( EntityBase target )
	{
		if( target == null ) {
			return 999999;
		}
		// fatradius overrides the collider radius when non-zero: distance 5 with radius 0.5 gives
		// 4.5.
		var dis = target.fatradius == 0 ? target.radius : target.fatradius;
		return UtilsExtends.DistanceOnXZ( position, target.position ) - dis;
	}
	#region ModMove

	/// <summary>
	/// Created in the constructor and initialised in OnResLoaded; the wrappers below call into it
	/// without null checks.
	/// </summary>
	protected ModMove m_ModMove;//移动
	public ModMove modMove{
		get { return m_ModMove; }
	}
	public void MoveTo( Vector3 targetPos )
	{
		m_ModMove.MoveTo( targetPos );
	}

	public void MoveStop( bool bToIdle = true )
	{
		m_ModMove.MoveStop();
	}

	public void DirTo( Vector3 vDirection, bool doSync = true )
	{
		m_ModMove.DirTo( vDirection );
	}

	public void HandleMoveEnd( bool isNav = false)
	{
	}
	/// <summary>
	/// Only under full auto-fight does bumping a trap make the AI rethink its skill and target.
	/// </summary>
	public void HandleMoveTrap()
	{
		if( AutoFight == RoleConst.AUTO_FIGHT_STATE.AUTO_FULL ) {
			var aiMemory = GetAIMemory();
			if( aiMemory != null ) {
				aiMemory.ThinkAboutSkillAndTarget( null, true );	//暗雷撞墙时直接选择被击技能
			}
		}
	}

	public void SyncMoveStop( Vector3 pos, int begintime )
	{
		m_ModMove.SyncMoveStop( pos, begintime );
	}

	/// <summary>
	/// Network movement: the move from fromPos to toPos and its begin time go to the movement
	/// module.
	/// </summary>
	public void SyncMoveTo( Vector3 fromPos, Vector3 toPos, int begintime )
	{
		m_ModMove.SyncMoveTo( fromPos, toPos, begintime );
	}

	public bool IsMoving()
	{
		return m_ModMove.IsMoving();
	}
	#endregion

	#region ModAction

	protected ModAction m_ModAction;

	/// <summary>
	/// The action wrappers do nothing while no action module exists; ActionEnd also logs an error
	/// then.
	/// </summary>
	public void ActionBegin( int eventId, bool restart = true )
	{
		if( m_ModAction == null ) {
			return;
		}

		m_ModAction.ActionBegin( eventId, restart );
	}

	public void ActionBegin( int fromEventId, int toEventId, bool restart = true )
	{
		if( m_ModAction == null ) {
			return;
		}

		m_ModAction.ActionBegin( fromEventId, toEventId, restart );
	}

	public void ActionEnd( int eventId )
	{
		if( m_ModAction == null ) {
			Debug.LogError("m_ModAction==null");
			return;
		}
		m_ModAction.ActionEnd( eventId );
	}

	public void ActionContinue( int eventId )
	{
		if( m_ModAction == null ) {
			return;
		}

		m_ModAction.ActionContinue( eventId );
	}

	/// <summary>
	/// 设置下半身方向
	/// </summary>
	/// <param name="moveDir">Move dir.</param>
	public void SetFootDir( Vector3 moveDir )
	{
		// Tells the action module the angle between facing and movement as a signed sine and a
		// cosine on XZ; a zero move sends (0, 0).
		if( m_ModAction == null )
		{ return; }
		if( moveDir == Vector3.zero ) {
			m_ModAction.SetFootDir( 0, 0 );
			return;
		}
		m_footStepFaceDir = this.transform.forward;
		m_footStepMoveDir = moveDir;

		m_footStepFaceDir.y = 0;
		m_footStepMoveDir.y = 0;
		float fDot = Vector3.Dot( m_footStepFaceDir, m_footStepMoveDir );
		// Min with 1 keeps floating error from pushing the cosine past 1 before the square root.
		float fCos = Mathf.Min( fDot / ( m_footStepFaceDir.magnitude * m_footStepMoveDir.magnitude ), 1f );
		float fSin = Mathf.Sqrt( 1 - fCos * fCos );
		m_footStepCross = Vector3.Cross( m_footStepFaceDir, m_footStepMoveDir );

		// The sign comes from the cross product's Y: facing (0,0,1) with move (1,0,0) gives cross
		// (0,1,0), so the sine is +1 and the cosine 0.
		if( m_footStepCross.y > 0 ) {
			m_ModAction.SetFootDir( fSin, fCos );
		}
		else {
			m_ModAction.SetFootDir( -fSin, fCos );
		}
	}
	#endregion

	#region Not used bool value

	public Renderer reander
	{
		get { return m_kRenderer; }
	}
	#endregion

	/// <summary>
	/// Snaps to face targetDir at once when rotation is allowed; an identical rotation is skipped.
	/// </summary>
	public void RotateDir( Vector3 targetDir )
    {
        if (!CanCtrlRotation()) return;

        var targetRotation = Quaternion.LookRotation(targetDir);
        
        if (targetRotation == transform.rotation) return;

        transform.rotation = targetRotation;
    }

    /// <summary>
    /// 自动瞄准
    /// </summary>
    /// <param name="dir">Dir.</param>
    public bool AutoAim( Vector3 dir, bool isAuto )
	{
		// Only the main role auto-aims, and only with AI memory. The view sector follows the
		// joystick direction; on a target it tweens to face it over 0.5 s, optionally aims, and
		// with isAuto stores the target's position in JoyDir.
		if( entityType == EntityType.MAINROLE ) {
			var aiMemory = GetAIMemory();
			if( aiMemory != null ) {
				aiMemory.UpdateViewJoy( dir, AimConst.ANGLE, AimConst.DISTANCE, 2f );
				// The target is chosen by ChooseTarget(2, 1, 1, true); null means no aim and a
				// false result.
				EntityBase target = aiMemory.ChooseTarget( 2, 1, 1, true );
				if( target != null ) {
					transform.DOLookAt( target.transform.position, 0.5f, AxisConstraint.None );
					if( DataEntry.roleModel.autoAimMode ) {
						AIAimAt( target, null );
					}
					// With isAuto, JoyDir receives the target's position rather than a direction.
					if( isAuto ) {
						JoyDir = target.position;
					}
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Chooses a desired facing and lerps toward it. The direction comes from the player aim first,
	/// from none for a moving monster, from the AI aim within a second, and otherwise from the main
	/// role's move direction. A zero direction hands rotation back to the NavMeshAgent.
	/// </summary>
	public virtual void RotationUpdate( float dt )
	{
        // The main role with auto-aim mode returns while an AI aim is active, leaving the facing
        // to AIAimAt's aim.
        if (EntityMainRole.Instance.gid == gid)
        {
            if ( DataEntry.roleModel.autoAimMode )
            {
                if ( IsAIAiming() )
                {
                    return ; 
                }
            }else if ( !MoveController.Instance.rightRelex )
            {
                Debug.DrawLine( EntityMainRole.Instance.position, MoveController.Instance.m_lookPos, Color.green);
            }
       
        }

		// Blocked rotation exits before any agent setting changes.
		if (!CanCtrlRotation()) return;

		// While the right joystick is in use, the main role's rotation is left to that input.
		if( EntityMainRole.Instance.gid == gid && MoveController.Instance.rightIsUsing )
			return;

		Vector3 forward = Vector3.zero;

		// A non-zero player aim overrides every other source, for any entity.
		if( m_player_aim_dir != Vector3.zero ) {
			forward = m_player_aim_dir;
		}
		else if( this.entityType == EntityType.MONSTER && this.IsMoving() ) {
			// A moving monster gets no desired facing, so its agent rotates it.
			forward = Vector3.zero;
		}
		else if( IsAIAiming() ) {
			forward = m_autoAimDirection;
		}
		else {
			AIMemory m = GetAIMemory();
			// The main role follows its move direction unless it cast within 333 ticks while the
			// AI has a target; other entities get no direction from this branch.
			if( m == null || m.GetCurTarget( 0f ) == null || TimeManager.Instance.ServerTick >= this.GetLastSkillTick() + 333 ) {
				if( gid == EntityMainRole.Instance.gid ) {
					forward = m_ModMove.GetDirectorDir();
				}
			}
		}

		forward.y = 0;

		// No direction: the agent's own rotation is switched on and nothing else changes.
		if( forward == Vector3.zero ) {
			if( this.navMeshAgent != null && !this.navMeshAgent.updateRotation ) {
				navMeshAgent.updateRotation = true;
			}
			return;
		}
		else {
			// With a direction, the agent's rotation is switched off so it does not fight the
			// lerp.
			if( this.navMeshAgent != null && this.navMeshAgent.updateRotation ) {
				navMeshAgent.updateRotation = false;
			}
		}

		Quaternion ro = Quaternion.LookRotation( forward );
		// Each frame covers about 24.7 % of the remaining rotation (0.03 × 8.218407).
		ro = Quaternion.Lerp( transform.rotation, ro, 0.03f*this.m_rotation_spd );
		if( ro == transform.rotation ) {
			// Monsters end constant action 1 once they face the target and begin it while still
			// turning.
			if( entityType == EntityType.MONSTER ) {
				ActionEnd_Const( 1 );
			}
			return;
		}

		if( entityType == EntityType.MONSTER ) {
			ActionBegin_Const( 1, false );
		}
		transform.rotation = ro;

	}

	/// <summary>
	/// Stores the server tick; RotationUpdate compares it against the current tick.
	/// </summary>
	public void SetLastSkillTick( int tick )
	{
		m_lastSkillTick = tick;
	}

	public int GetLastSkillTick()
	{
		return m_lastSkillTick;
	}



	/// <summary>
	/// True within one second of the last SetAutoAimTime.
	/// </summary>
	public bool IsAIAiming()
	{
		return Time.time - GetLastAutoAimTime() <= 1f;
	}
	public Vector3 GetDirectorDir()
	{
		return m_ModMove.GetDirectorDir();
	}

	public void SetMoveEventMode( int mode )
	{
		m_ModMove.SetMoveEventMode( mode );
	}

	/// <summary>
	/// The constant-action wrappers do nothing while no action module exists.
	/// </summary>
	public void ActionBegin_Const( int eventId, bool restart = true)
	{
		if( m_ModAction == null ) {
			return;
		}

		m_ModAction.ActionBegin_Const( eventId, restart );
	}

	public void ActionEnd_Const( int eventId )
	{
		if( m_ModAction == null ) {
			return;
		}

		m_ModAction.ActionEnd_Const( eventId );
	}

	/// <summary>
	/// 0 without a current scene; city only in scene type 1 with checkRender on; then engaged or
	/// battle.
	/// </summary>
	public int GetSituation()
	{
		SceneBase scene = SceneController.Instance.CurrentScene;

		if( scene == null ) { return 0; }

		if( scene.SceneType == 1 && checkRender ) { return AISituation.SITUATION_IN_CITY; }

		if( IsEngage() ) { return AISituation.SITUATION_IN_ENGAGE; }

		return AISituation.SITUATION_IN_BATTLE;
	}

	/// <summary>
	/// Forwarded to ModAction when it exists.
	/// </summary>
	public void SetActionSpeed( float speed, float t)
	{
		if( m_ModAction == null ) {
			return;
		}

		m_ModAction.SetActionSpeed( speed, t );
	}

	public void SetExtraSpeed( float spd )
	{
		m_ModMove.SetExtraSpeed( spd );
	}
	#endregion

	#region FormatPosition

	/// <summary>
	/// Formation book: for each (angle, distance) pair, maps a target gid to its slot number in the
	/// order targets joined.
	/// </summary>
	Dictionary<KeyValuePair<float, float>, Dictionary<int, int>> m_fomatPosBook;

	/// <summary>
	/// 返回一个相对于target.pos向左右采样的点
	/// 一些机制：保持队形、记住同一个target的队形、同一个target的步兵不会重复
	/// </summary>
	/// <returns>The format position.</returns>
	/// <param name="target">Target.</param>
	/// <param name="angle">Angle.</param>
	/// <param name="dis">Dis.</param>
	public Vector3 GetFormatPos( EntityBase target, float angle, float dis, bool bBaseOnForward = true )
	{
		// 基础信息
		int targetGid = target.gid;
		// A negative angle puts the slots on the back side, with the magnitude used for the
		// spread.
		int lr = 1;
		if( angle < 0 ) {
			lr = 2;
			angle = -angle;
		}
		// Each (angle, distance) pair keeps its own book, so different formations do not share
		// slots.
		var pair = new KeyValuePair<float, float>(angle, dis);
		Dictionary<int, int> target_monster_book;
		if( m_fomatPosBook.TryGetValue( pair, out target_monster_book ) == false ) {
			target_monster_book = new Dictionary<int, int>();
			m_fomatPosBook[ pair ] = target_monster_book;
		}
		// 对于该target，该step属于第几名
		int pid = 0;
		// A new target gid gets the next slot number, equal to the book's size before it is added.
		if( target_monster_book.TryGetValue( targetGid, out pid ) == false ) {
			pid = target_monster_book.Count;
			target_monster_book[ targetGid ] = pid;
		}

		float step_angle = angle;
		// Slots spread evenly from -angle/2 to +angle/2: with angle 60 and three targets they sit
		// at -30, 0 and +30. A lone target sits at -angle/2, and slot angles shift as more targets
		// join.
		if( target_monster_book.Count <= 1 ) {
			step_angle = 0;
		}
		else {
			step_angle = angle / ( target_monster_book.Count - 1 );
		}

		// 计算所需的位置
		var quaternion = Quaternion.Euler( 0, -0.5f * angle + pid * step_angle, 0 );

		// Uses this entity's facing, or world forward when bBaseOnForward is false.
		Vector3 forward = this.forward;
		if( !bBaseOnForward ) forward = Vector3.forward;
		// Back-side slots mirror the base direction.
		if( lr != 1 ) {
			forward = -1 * forward;
		}
		// The slot lies dis away from this entity's position after rotating the base direction.
		return quaternion * ( forward.normalized * dis ) + position;
	}

	/// <summary>
	/// Drops the gid from every book; the remaining targets keep their slot numbers.
	/// </summary>
	public void RemoveFormatPos( int gid )
	{
		foreach( var dic in this.m_fomatPosBook.Values ) {
			dic.Remove( gid );
		}
	}
	#endregion

	/// <summary>
	/// Overrides can report not rendered; OnDieEnd then removes the entity without the timer.
	/// </summary>
	public virtual bool isRenderVisible
	{
		get
		{
			return true;
		}
	}
	/// <summary>
	/// Requested visibility, stored even before a model exists and reapplied in OnResLoaded.
	/// </summary>
	protected bool _visible = true;


	//外部的显示隐藏只表示
	public bool IsCanVisible()
	{
		return _visible;
	}
	/// <summary>
	/// Stores the flag, then shows or hides the weapon and every direct child of the transform; the
	/// root object itself stays active.
	/// </summary>
	public bool visible
	{
		set
		{

			// The flag is kept even when the object is missing, so a later load can reapply it.
			this._visible = value;
			if( gameObject == null ) {
				return;
			}
			if( m_kMyTransform == null ) {
				return;
			}
			if( null != m_kWeaponTrans ) {
				m_kWeaponTrans.gameObject.SetActiveExt( value );
			}
			// Only direct children are toggled; deeper objects follow their parent's active state.
			if( m_kMyTransform.childCount > 0 ) {
				for( int i = 0; i < m_kMyTransform.childCount; i++ ) {
					Transform trans = m_kMyTransform.GetChild( i );
					if( trans != null ) {
						trans.gameObject.SetActiveExt( value );
					}

				}
			}

		}
	}
	int preVgCol = -1;
	int preVgRow = -1;
	/// <summary>
	/// Grid cell of this entity on a grid centred on the origin: with Cols 100 and CellSize 2, x =
	/// 3 gives (3 + 100) / 2 = 51.5, truncated to column 51.
	/// </summary>
	public void GetColAndRow( ref int col, ref int row )
	{
		Vector3 pos = this.position;
		// The int cast truncates toward zero, so positions slightly beyond the negative edge also
		// map to cell 0.
		col = (int)( ( pos.x + ( EntityFovManager.Cols * EntityFovManager.CellSize ) / 2f ) / EntityFovManager.CellSize );
		row = (int)( ( pos.z + ( EntityFovManager.Rows * EntityFovManager.CellSize ) / 2f ) / EntityFovManager.CellSize );
	}


	/// <summary>
	/// Same cell formula as GetColAndRow for any position.
	/// </summary>
	public static void GetColRow( ref int col, ref int row, Vector3 pos )
	{
		col = (int)( ( pos.x + ( EntityFovManager.Cols * EntityFovManager.CellSize ) / 2f ) / EntityFovManager.CellSize );
		row = (int)( ( pos.z + ( EntityFovManager.Rows * EntityFovManager.CellSize ) / 2f ) / EntityFovManager.CellSize );
	}

	//检查和自己周围3*3一共9格草
	protected int lastFovCol = -32768;
	protected int lastFovRow = -32768;


	/// <summary>
	/// Scans the 5×5 cells around this entity's cell and keeps grass within 2.5 cells on XZ. Only
	/// gids not yet in the dictionary are added, so the caller's dictionary accumulates across
	/// calls.
	/// </summary>
	public virtual void GetVisibleGrass( ref Dictionary<int, EntityGrass> list )
	{
		int myCol = -1000;
		int myRow = -1000;
		GetColAndRow( ref myCol, ref myRow );
		int minCol = myCol - 2;
		int maxCol = myCol + 2;
		int minRow = myRow - 2;
		int maxRow = myRow + 2;
		EntityGrass entityGrass = null;
		for( int c = minCol; c <= maxCol; c++ ) {
			for( int r = minRow; r <= maxRow; r++ ) {
				entityGrass = EntityManager.Instance.GetGrass( c, r );
				// The distance check trims the corner cells, which lie more than 2.5 cells away.
				if( entityGrass != null && UtilsExtends.DistanceOnXZ( entityGrass.position, position ) <= ( 2.5f * EntityFovManager.CellSize ) ) {
					if( list.ContainsKey( entityGrass.gid ) == false ) {
						list.Add( entityGrass.gid, entityGrass );
					}
				}
			}
		}
	}

	/// <summary>
	/// The grass in this entity's own cell, or null; whether it is available is left to the caller.
	/// </summary>
	public virtual EntityGrass GetInGrass()
	{
		int col = -1;
		int row = -1;
		GetColAndRow( ref col, ref row );

		EntityGrass entityGrass = EntityManager.Instance.GetGrass( col, row );
		return entityGrass;
	}

	/// <summary>
	/// Counts only grass that is present and available.
	/// </summary>
	public virtual bool IsInGrass()
	{
		int col = -1;
		int row = -1;
		GetColAndRow( ref col, ref row );

		EntityGrass entityGrass = EntityManager.Instance.GetGrass( col, row );
		return entityGrass != null && !entityGrass.IsUnAvailable();
	}
	/// <summary>
	/// Empty hooks: HitShow, HitShowFlash, IsHitShow and SetFade do nothing in the base class.
	/// </summary>
	public virtual void HitShow( float time ) { }
	public virtual void HitShowFlash( ) { }
	public virtual bool IsHitShow() { return false; }
	public virtual void SetFade( bool isFade ) { }

	/// <summary>
	/// Last fade state passed to SetFade; UpdateSelfView calls SetFade only when it changes.
	/// </summary>
	protected bool IsFade;
	//调整自己的显示状态
	public virtual void UpdateSelfView()
	{
		// Runs only in scene types 52 and 53.
		if( Scene == null || ( Scene.SceneType != 52 && Scene.SceneType != 53 ) ) {
			return;
		}

		EntityGrass eg = GetInGrass();
		bool inEG = eg != null && !eg.IsUnAvailable();

		// Outside grass the entity is shown.
		if( eg == null ) {
			HideMe( false );
		}
		else if( this.entityType == EntityType.MAINROLE ) {
			// The main role hides in available grass, and is shown in grass that is not available.
			if( eg != null && !eg.IsUnAvailable() ) {
				HideMe( true );
			}
			else {
				HideMe( false );
			}
		}
		else if( camp == LuaFramework.AppConst.USERTEAM ) {
			// Other own-team entities stay visible in grass.
			HideMe( false );
		}
		else if( EntityFovManager.Instance.IsInVisibleGrass( this, LuaFramework.AppConst.USERTEAM ) ) {
			// Enemies in grass are shown only when that grass is visible to the user's team;
			// otherwise they hide.
			HideMe( false );
		}
		else {
			HideMe( true );
		}

		// Fade follows whether the entity stands in available grass, for every entity in these
		// scenes.
		if( inEG != IsFade ) {
			this.IsFade = inEG;
			this.SetFade( inEG );
		}
	}

	protected float visibleGrassTime = 0f;
	public virtual void UpdateVisibleGrass()
	{
	}
	public virtual void ShowBuffStatusEffect( string buffId = null ) { }
	public virtual void HideBuffStatusEffect( string buffid = null, bool hideFoot = true) { }

	/// <summary>
	/// Sets the active state of the root object itself, unlike the visible setter, which toggles
	/// its children.
	/// </summary>
	public void ShowModle(bool value)
	{
		m_kMyTransform.gameObject.SetActive(value);
	}

	public void ResetMoveMode()
	{
		if( m_ModMove != null ) {
			m_ModMove.ResetMoveMode();
		}
	}

	/// <summary>
	/// 皮皮虾碰撞炸弹))
	/// </summary>
	public void PlayBombEffect()
	{
		if( m_entityType == 3 && this.ProtoId == 4 ) {
			UtilsForLua.PlayEffect( 2133, position.x, position.y, position.z, false, Vector3.zero);
		}
	}


	/// <summary>
	/// PointID 1 to 4 selects a buff point, and any other value keeps point 3. A child named
	/// effectName is detached and parked at a distant position. The chosen point must exist.
	/// </summary>
	public void RemoveEffectAtBuffPoint( string effectName, uint PointID)
	{
		Debug.Log("Remove:" + effectName);
		Transform point = BuffPoint_3;
		switch( PointID ) {
			case 1:
				point = BuffPoint_1;
				break;

			case 2:
				point = BuffPoint_2;
				break;

			case 3:
				point = BuffPoint_3;
				break;

			case 4:
				point = BuffPoint_4;
				break;
		}

		var effTrans = point.Find( effectName );
		if( effTrans != null ) {
            GameObject effect = effTrans.gameObject;
			effect.transform.SetParent(null);
			effect.transform.position = new Vector3( 9999, 9999, 9999 );

        }
	}

	/// <summary>
	/// Same removal for the sight marker, except that a missing point returns early and the last
	/// created sight effect is also released.
	/// </summary>
	public void RemoveEffectAtBuffPointForSight( string effectName, uint PointID )
	{
		Debug.Log( "Remove:" + effectName );
		Transform point = BuffPoint_3;
		switch( PointID ) {
			case 1:
				point = BuffPoint_1;
				break;

			case 2:
				point = BuffPoint_2;
				break;

			case 3:
				point = BuffPoint_3;
				break;

			case 4:
				point = BuffPoint_4;
				break;
		}
		if (point == null) return;
		var effTrans = point.Find( effectName );
		if( effTrans != null ) {
			GameObject effect = effTrans.gameObject;
			effect.transform.SetParent(null);
			effect.transform.position = new Vector3(9999, 9999, 9999);
			// Releases effectForSight, the effect stored by the last AddEffectAtBuffPointForSight
			// on this entity.
			this.effectForSight.Release(true);
		}
	}

	/// <summary>
	/// Parks the named child of buff point 3 without detaching it.
	/// </summary>
	public void RemoveEffectAtBuffPoint( string effectName )
	{
		var effTrans = BuffPoint_3.Find( effectName );
		if( effTrans != null ) {
			GameObject effect = effTrans.gameObject;
			effect.transform.position = new Vector3( 9999, 9999, 9999 );
		}
	}

	/// <summary>
	/// Replaces the sight marker on a buff point: it removes any same-named effect, then creates
	/// the effect and keeps it in effectForSight so the removal can release it. When loaded it is
	/// parented to the point and played with cacheTime; when it ends it is stopped, released and
	/// detached.
	/// </summary>
	public void AddEffectAtBuffPointForSight( uint effectId, uint PointID, float cacheTime)
	{
		// The effect id as a string is the child name that the removal searches for.
		RemoveEffectAtBuffPointForSight( effectId.ToString(), PointID );
		Transform BuffPoint = BuffPoint_3;
		switch( PointID ) {
			case 1:
				BuffPoint = BuffPoint_1;
				break;

			case 2:
				BuffPoint = BuffPoint_2;
				break;

			case 3:
				BuffPoint = BuffPoint_3;
				break;

			case 4:
				BuffPoint = BuffPoint_4;
				break;
		}

		// Id 0 creates nothing; only the earlier removal takes place.
		if( effectId > 0 ) {

			IzCommonEffect.ON_END kOnEnd = delegate( IzCommonEffect kEffect, string strAniName, object kArg )
			{
				if( kEffect != null ) {
					kEffect.Stop();
					kEffect.Release();
					kEffect.m_kTRS.parent = null ;
				}
			};

			// Parenting waits for the resource, so the effect joins the buff point only after a
			// successful load.
			IzCommonEffect.ON_LOAD_RES_FINISH kOnResFinish = delegate( IzCommonEffect kEffect, bool bSucceed, object kArg )
			{
				if( bSucceed ) {
					kEffect.SetNotCacheEffectEndTime(cacheTime);
					kEffect.m_kTRS.SetParentExt( BuffPoint, false );
					kEffect.m_kGO.ResetAll();
					kEffect.Play();

				}
			};
			// Each call overwrites effectForSight, so only the newest sight effect can be released
			// through it.
			effectForSight = IzCommonEffectManager.ms_kSig.CreateEffect( effectId );
			effectForSight.SetEndCallback( kOnEnd );
			effectForSight.LoadResByType( kOnResFinish );
		}
	}
	/// <summary>
	/// Same as the sight version, but the created effect is not stored, so nothing in the base
	/// class releases it early.
	/// </summary>
	public void AddEffectAtBuffPoint( uint effectId, uint PointID, float cacheTime)
	{
		RemoveEffectAtBuffPoint( effectId.ToString(), PointID );
		Transform BuffPoint = BuffPoint_3;
		switch( PointID ) {
			case 1:
				BuffPoint = BuffPoint_1;
				break;

			case 2:
				BuffPoint = BuffPoint_2;
				break;

			case 3:
				BuffPoint = BuffPoint_3;
				break;

			case 4:
				BuffPoint = BuffPoint_4;
				break;
		}

		if( effectId > 0 ) {

			IzCommonEffect.ON_END kOnEnd = delegate( IzCommonEffect kEffect, string strAniName, object kArg )
			{
				if( kEffect != null ) {
					kEffect.Stop();
					kEffect.Release();
					kEffect.m_kTRS.parent = null;
				}
			};

			IzCommonEffect.ON_LOAD_RES_FINISH kOnResFinish = delegate( IzCommonEffect kEffect, bool bSucceed, object kArg )
			{
				if( bSucceed ) {
					kEffect.SetNotCacheEffectEndTime(cacheTime);
					kEffect.m_kTRS.SetParentExt( BuffPoint, false);
					kEffect.m_kGO.ResetAll();
					kEffect.Play();

				}
			};
			IzCommonEffect vEffect;
			vEffect = IzCommonEffectManager.ms_kSig.CreateEffect(effectId);
			vEffect.SetEndCallback( kOnEnd );
			vEffect.LoadResByType( kOnResFinish );
		}
	}
	/// <summary>
	/// Plays the effect on buff point 3 with a fixed 2-second cache time; no earlier copy is
	/// removed first.
	/// </summary>
	public void AddEffectAtBuffPoint( uint effectId )
	{
		if( effectId > 0 ) {

			IzCommonEffect.ON_END kOnEnd = delegate( IzCommonEffect kEffect, string strAniName, object kArg )
			{
				if( kEffect != null ) {
					kEffect.Stop();
					kEffect.Release();
					kEffect.m_kTRS.parent = null ;
				}
			};

			IzCommonEffect.ON_LOAD_RES_FINISH kOnResFinish = delegate( IzCommonEffect kEffect, bool bSucceed, object kArg )
			{
				if( bSucceed ) {
					kEffect.SetNotCacheEffectEndTime( 2.0f );
					kEffect.m_kTRS.SetParentExt( BuffPoint_3, false );
					kEffect.m_kGO.ResetAll();
					kEffect.Play();

				}
			};
			IzCommonEffect vEffect = IzCommonEffectManager.ms_kSig.CreateEffect( effectId );
			vEffect.SetEndCallback( kOnEnd );
			vEffect.LoadResByType( kOnResFinish );
		}
	}
	public virtual void ChangeBody( int effectID )
	{

	}

	/// <summary>
	/// Activates the born effect with type 1, through ShowBornEffect.
	/// </summary>
	public void HidingMe()
	{
		ShowBornEffect();

	}

	public virtual void PlayDieSound()
	{

	}
	public virtual void HideMe( bool yes )
	{

	}
	public virtual void ResetHideMe()
	{

	}
	public virtual void ResetHideTimeOut()
	{

	}

	/// <summary>
	/// Shows or hides the rank icon on the HUD when one exists.
	/// </summary>
	public void ShowRankIcon( bool yes, int rank )
	{
		if( m_kHud != null ) {
			m_kHud.ShowRankIcon( yes, rank );
		}
	}

	/// <summary>
	/// Full 3D distance to the main role against dist, 15 by default; ChangeHpHud uses it to mark
	/// numbers as misses.
	/// </summary>
	public bool TooFarToMainRole( float dist = 15 )
	{
		return ( Vector3.Distance( EntityMainRole.Instance.position, position ) > dist );
	}

	/// <summary>
	/// Destroys every child under buff points 1, 2 and 3, skipping points that do not resolve;
	/// point 4 is left alone.
	/// </summary>
	public void ForceRemoveBuff()
	{
		if( BuffPoint_1 != null ) {
			UtilsExtends.DestoryChild( BuffPoint_1.gameObject );
		}
		if( BuffPoint_2 != null ) {
			UtilsExtends.DestoryChild( BuffPoint_2.gameObject );
		}
		if( BuffPoint_3 != null ) {
			UtilsExtends.DestoryChild( BuffPoint_3.gameObject );
		}
	}
}

/*
 * Represents a player character, whether the local main role, a remote player or a locally driven
 * robot, on top of the moveable entity base. Identity, camp, skins and weapon data come from one
 * of two server packet shapes (UpdateDataModel or UpdateDataModelNew), and both end in
 * SetHumanModel. SetHumanModel records the weapon, rebuilds weapon heat and calls LoadRes. LoadRes
 * assembles the avatar, requests the animator controller bundle, calls OnResLoaded to set up the
 * collider, HUD bounty score and AI, and then loads any vehicle. The rest of the class handles
 * attribute snapshots, weapon and head models, death reporting, revival and hiding in grass with a
 * timed reveal after hits.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using Engine;

/// <summary>
/// Player entity. Much of its state lives in fields shared with the moveable base, such as m_kCC,
/// m_kHud, allRendererObj and the weapon transforms.
/// </summary>
public class EntityPlayer : EntityMoveable
{
	protected int m_roleId;				//角色Id
	protected string m_RoleName;		//角色名
	protected int m_RoleDan;			//角色段位
	protected int m_RoleNick;			//角色称号
	protected float m_rollSpeed;			//翻滚速度
	protected int m_WeaponType;		//武器类型
	protected int m_WeaponId;			//武器Id
	/// <summary>
	/// Set from WeaponNewVo.type in UpdateDataModelNew; it is the prefix of the animator controller
	/// bundle name built in LoadRes.
	/// </summary>
	protected int m_WeaponTypeNew;     //武器新类型
	protected int m_WeaponSkinId;      //武器皮肤(同时设置为受击特效)
	public int m_gunId;				//武器skeletonId(用于TA判断bodyFighter受击效果是否可以存在)
	protected string m_strGuildName = string.Empty;//联盟名称
	protected Engine.WeaponHeat m_WeaponHeat;//武器热量
	protected bool _isInCarrier;
	protected int _carrierId;		// 0不在座驾中
	// 机甲
	protected bool isInVehicles = false;
	protected int vehiclesId = 0; // 0无机甲
	protected GameObject vehiclesGo;

	protected Proto_p_human_avatar_info _avatar;
	private string m_strWeaponUrl;
	public int headPoint;
	private Engine.EntityBornEffect _appearEffect;
	protected float[] _PlayerInitAttrFix;
	protected float[] _PlayerInitAttrPer;

	/// <summary>
	/// Copied from m_moveSpeed when the entity is constructed, before any packet has set the speed.
	/// </summary>
	private float m_ReviseSpeed;
	protected RoleConst.AUTO_FIGHT_STATE m_AutoFight = RoleConst.AUTO_FIGHT_STATE.DISABLE;

	protected Vector3 m_vRollDirection = Vector3.zero;	// 翻滚方向
	public Vector3 m_vMoveDirection = Vector3.zero;	// 后端移动方向

	public List<int> robotSkill = new List<int>();
	public List<long> weaponComponents = new List<long>();

	private UnityEngine.AI.NavMeshPath m_guessPath = new UnityEngine.AI.NavMeshPath();

	protected Engine.SKILL_GUN_HOLD_STATE m_skillGunHoldType;
	public int m_weaponSkill = SkillRoleModel.DEFAULT_WEAPON_ID;
	protected Renderer m_kWeaponRenderer;
	/// <summary>
	/// Handle of the reveal timer started by ResetHideMe, kept so it can be cancelled by
	/// ResetHideTimeOut or by a later ResetHideMe.
	/// </summary>
	private int m_ResetHideTimeOut;
	/// <summary>
	/// Set to 5 when hiding starts and to -10000 when the player is shown again.
	/// </summary>
	private float m_lastHidingTime;
	public int robotProto;
	private float m_lastHidingTimeCounter;
	/// <summary>
	/// Seconds left in a forced reveal after being hit in grass; UpdateHitTime counts it down and
	/// IsHitShow is true while it is positive.
	/// </summary>
	private float hitShowTime = 0;
	/// <summary>
	/// Body scale reapplied to the root transform each time a weapon model finishes loading.
	/// </summary>
	private float m_myBodyScale = 1;

	//换装容器
	public AvatarInfo avatarInfo = new AvatarInfo();

	/// <summary>
	/// Parameterless construction only sets the entity type; unlike the gid overload it does not
	/// reset energy or register with the buff manager.
	/// </summary>
	public EntityPlayer()
	{
		m_entityType = TYPE_PLAYER;
		m_ReviseSpeed = m_moveSpeed;
	}

	/// <summary>
	/// Registers the entity with BuffMgr; ResetInfo removes it again.
	/// </summary>
	public EntityPlayer(int gid)
	{		
		ResetCurrentEnergy();
		m_gid = gid;
		m_entityType = TYPE_PLAYER;
		m_ReviseSpeed = m_moveSpeed;
		Buff.BuffMgr.Instance.LoadObj(this);
		m_damageCount = 0;
		photoID = 0;
	}

	/// <summary>
	/// Factory with the signature expected for creating an entity by gid.
	/// </summary>
	public static EntityBase Creator(int gid)
	{
		return new EntityPlayer(gid);
	}


	public override void Reset(int gid)
	{
		base.Reset(gid);
	}

	public int DamageCount
	{
		get{ return m_damageCount; }
	}


	/// <summary>
	/// Older packet path. It resets the shared battle damage counters, copies identity fields and
	/// sends a guild update before the model is built.
	/// </summary>
	public virtual void UpdateDataModel(Proto_p_human_obj_view_info info)
	{
		m_isReleased = false;
		m_damageCount = 0;

		RoleProtoVo roleProtoVo = DataEntry.roleModel.GetRoleProtoVo(info.career);

		DataEntry.battleTypeModel.MineDamage = 0;
		DataEntry.battleTypeModel.EnemyDamage = 0;
		m_roleId = info.roleId;
		m_lev = info.lv;
		m_camp = info.force;
		m_RoleName = info.roleName;
		m_RoleDan = info.grade_lv;
		m_RoleNick = info.title;		
		m_protoId = info.career;
		m_strGuildName = info.guildName;
		m_gunId = info.gun1;

		GameDispatcher.Dispatch(CSharpGameEvent.PLAYER_GUILD_INFO_UPDATE, this);
		if (info.gun1 == 0)
		{
			//有可能少了技能配置，会导致模型无法加载
			Logger.LogError(string.Format("Proto_p_human_obj_view_info协议包gun1为{0}", info.gun1));
		}
		// The weapon type is stored as text in config; int.Parse throws if it is not a number.
		int type = int.Parse(DataEntry.roleModel.GetWeaponProtoVo(info.gun1).WeaponType);

		// The speed is fixed here: SetModelSpeed turns 3 into 0.3, or 0.45 in a city scene.
		float speed = 3;
		SetModelSpeed(speed);
		SetHumanModel(info.avatar, info.gun1, type);
	}

	/// <summary>
	/// Newer packet path. A robot entry found for info.index marks the player as local AI and
	/// copies its proto and skill list for ResetAISkill and GetDefaultSkillInfo.
	/// </summary>
	public virtual void UpdateDataModelNew(SprotoType.PObject info)
	{
		var robotinfo = Singleton<RobotManager>.Instance.GetRobotInfo(info.index);
		isLocalAi = robotinfo == null ? false : true;

		if (robotinfo != null)
		{
			robotProto = robotinfo.protoId;
			robotSkill = robotinfo.robotVo.skill;
		}

		m_isReleased = false;
		m_damageCount = 0;

		int protoId = (int)info.protoId;
		RoleProtoVo roleProtoVo = DataEntry.roleModel.GetRoleProtoVo(protoId);

		DataEntry.battleTypeModel.MineDamage = 0;
		DataEntry.battleTypeModel.EnemyDamage = 0;
		// The packet index serves as role id, the same key used for the robot lookup above.
		m_roleId = (int)info.index;
		m_lev = m_Level;
		m_camp = (int)info.team;
		m_RoleName = info.nickname;
		// Bounty score is kill combo plus one, e.g. killcombo 2 gives headPoint 3, which
		// OnResLoaded pushes to the HUD.
		headPoint = (int)info.killcombo + 1;
		m_protoId = protoId;
		// The weapon config is keyed by protoId, not by a weapon id; its type selects the animator
		// controller in LoadRes.
		WeaponNewVo vo = DataEntry.roleModel.GetWeaponNewVo(m_protoId);
		m_WeaponTypeNew = vo.type;

		int m_weaponType = 1001;
		int m_weaponSkinType = 0;
		// 属性在这里初始化
		float m_speed = GetRealFinalAttr(RoleAttrType.speed);
		SetModelSpeed(GetRealFinalAttr(RoleAttrType.speed));

		Proto_p_human_avatar_info avatar = new Proto_p_human_avatar_info();

		// 主角有默认配置
		if (this is EntityMainRole)
		{
			avatarInfo = MyAvatar.Info;
			// 主角无形象就赋值为默认
			avatarInfo.ResetAvatar(DataEntry.roleModel.GetAvatar());
		}
		// 非主角由后端发
		else
		{
			// Other players get a fresh AvatarInfo whose roleID is the gid, the key later passed
			// to DestroyAvata.
			avatarInfo = new AvatarInfo 
			{
				sex = (int)info.sex,
				roleID = gid
			};
		}

		this.photoID = (int)info.sex;
		this.headIcon = info.icon;

		this.titleID = (int)info.title;
		// The proto id doubles as weapon skin id; it leads the skin list and is passed to
		// ItemUtils.ChangeItem in LoadRes.
		m_WeaponSkinId = (int)info.protoId;

		// 形象
		List<int> avatarSkins = new List<int>();
		// mySkins keeps every slot including zeros, while avatarSkins drops zeros and starts with
		// the weapon skin: slots [5,0,7] with proto 12 give mySkins [5,0,7] and avatarSkins
		// [12,5,7].
		List<int> mySkins = new List<int>();

		// 传入皮肤 ID 列表，自动解析配饰、动作、特效
		avatarSkins.Add(m_WeaponSkinId);

		if (this is EntityMainRole)
		{
			List<int> defaultAvatar = DataEntry.roleModel.GetAvatar();
			foreach (var r in defaultAvatar)
			{
				if (r != 0)
				{
					avatarSkins.Add(r);
				}

				mySkins.Add(r);

			}

		}
		else
		{
			foreach (SprotoType.PRole_skin r in info.user_skin)
			{
				if (r.skin_id != 0)
				{
					avatarSkins.Add((int)r.skin_id);
				}

				mySkins.Add((int)r.skin_id);
			}

		}


		avatarInfo.SetMyAvatarSkins(mySkins);

		avatarInfo.ResetAvatar(avatarSkins);

		Debug.LogWarningFormat("Player >>>> InitAvatar: {0}, Sex {1}, {2}, weapon_skin_id {3}", info.nickname, avatarInfo.sex, Utility.IntList2str(avatarSkins), info.protoId);

		// The avatar packet passed here is empty and the weapon id and type are the fixed 1001 and
		// 0; the look comes from avatarInfo instead.
		SetHumanModel(avatar, m_weaponType, m_weaponSkinType);
	}

	/// <summary>
	/// Reuses an existing CharacterController or adds one. Only an added controller gets its center
	/// raised to half its height. The radius and enable are applied after base.OnResLoaded runs.
	/// </summary>
	protected override void OnResLoaded()
	{

		m_kCC = gameObject.GetComponent<CharacterController>();
		if (m_kCC == null)
		{
			m_kCC = gameObject.AddComponent<CharacterController>();
			m_kCC.center = new Vector3(0, m_kCC.height / 2, 0);
		}
		base.OnResLoaded();
		m_kCC.radius = 0.6f;
		m_kCC.enabled = true;
		m_kMyCollider = m_kCC;

		// Any BoxCollider is switched off so the CharacterController, stored as m_kMyCollider, is
		// the only collider.
		BoxCollider kBoxCollider = gameObject.GetComponent<BoxCollider>();
		if (kBoxCollider != null)
		{
			kBoxCollider.enabled = false;
			kBoxCollider.isTrigger = false;
		}
		activedAI = false;
		ShowHp(true);
		InitAI();
		if (m_kHud != null)
		{
			// Both branches show the bounty score for living players; only the red-blue scene
			// passes true as the flag.
			if(DataEntry.roleModel.SceneType == SceneConst.TYPE_REDBLUE)
			{
				if (!isDead)
					m_kHud.UpBounyScore(headPoint, true);
			}
			else
			{
				if (!isDead)
					m_kHud.UpBounyScore(headPoint, false);
			}
		}
	}

	/// <summary>
	/// Only the red-blue scene uses bounty points; the stored value is one above the given point,
	/// as in UpdateDataModelNew.
	/// </summary>
	public void InitCurrentPoint(int point)
	{
		if(DataEntry.roleModel.SceneType == SceneConst.TYPE_REDBLUE)
		{
			headPoint = point + 1;
			if (!isDead)
				m_kHud.UpBounyScore(headPoint,true );
		}
	}

	/// <summary>
	/// isClear replaces the score, otherwise it is added: headPoint 3 with point 2 gives 5.
	/// </summary>
	public void UpdateCurrentPoint(int point, bool isClear)
	{
		if (DataEntry.roleModel.SceneType == SceneConst.TYPE_REDBLUE)
		{
			if(isClear)
				headPoint = point;
			else
				headPoint = headPoint + point;
			if(!isDead)
				m_kHud.UpBounyScore(headPoint,true );
		}
	}

	/// <summary>
	/// Creates the body shader wrapper lazily, only if none exists yet.
	/// </summary>
	void OnChangeAvatarComplete()
	{
		if (m_defaultBodyShader == null)
			m_defaultBodyShader = new Buff.ShaderWrapper();
	}
	/// <summary>
	/// The base default body shader is applied only while in a carrier; otherwise the call does
	/// nothing.
	/// </summary>
	protected override void SetDefaultBodyShader()
	{
		if (_isInCarrier == true)
			base.SetDefaultBodyShader();
	}
	/// <summary>
	/// Config speeds are divided by ten, and city scenes add 50%: 3 gives 0.3, then 0.45 in a city.
	/// </summary>
	protected void SetModelSpeed(float speed)
	{
		m_moveSpeed = speed / 10f;

		if (DataEntry.sceneModel.IsCitySceneByType(DataEntry.roleModel.SceneType))
		{
			m_moveSpeed *= 1.5f;
		}
	}

	/// <summary>
	/// Falls back to prefab 201 when the proto has no role config.
	/// </summary>
	protected void SetHumanModel(Proto_p_human_avatar_info avatar, int weaponId, int weaponType)
	{
		_avatar = avatar;

		RoleProtoVo roleVo = DataEntry.roleModel.GetRoleProtoVo(m_protoId);
		if(roleVo==null)
			m_prefabId = 201;
		else
			m_prefabId = roleVo.prefabid;

		m_WeaponId = weaponId;
		m_WeaponType = weaponType;

		// Each call clears the previous weapon heat tracker and replaces it with one for the new
		// weapon.
		if(m_WeaponHeat != null)
			m_WeaponHeat.Clear();
		
		m_WeaponHeat = new Engine.WeaponHeat(weaponId, this);
		// Once loaded, only the weapon fields and heat change here; the model is not rebuilt.
		if(m_isLoaded == true)
			return;
		
		if (m_kDefaultGO == null)
			CreateDefaultModel(SceneController.Instance.CurrentScene.PlayerTrans);

		LoadRes();
	}

	/// <summary>
	/// Rebuilds allRendererObj from the renderers under "Parts" and "Bip001", inactive ones
	/// included. SetFade later walks this list.
	/// </summary>
	protected override void CheckRenndererShader()
	{

		if (gameObject == null)
		{
			return;
		}

		allRendererObj.Clear();

		Transform trans = transform.Find("Parts");
		List<Renderer> meshList = new List<Renderer>();
		trans.GetComponentsInChildren<Renderer>(true, meshList);
		allRendererObj.AddRange(meshList);

		trans = transform.Find("Bip001");
		meshList.Clear();
		trans.GetComponentsInChildren<Renderer>(true, meshList);
		allRendererObj.AddRange(meshList);

		for (int i = 0; i < allRendererObj.Count; i++)
		{
			GameObject childGO = allRendererObj[i].gameObject;
			if (childGO == null)
			{
				continue;
			}

			// Reads the shared material to test the shader. Writing through .material gives each
			// renderer its own material instance before the shader is swapped to the transparent
			// toon shader.
			string shaderName = allRendererObj[i].sharedMaterial.shader.name;
			if (this != null)
			{
				if (shaderName == "Toon/Basic" || shaderName == "Toon/Basic Cutoff")
				{
					allRendererObj[i].material.shader = Shaders.ToonTransparent;
				}
			}
		}
	}

    /// <summary>
    /// Delay before the assembled avatar is shown; LoadRes sets it to 0.2 seconds.
    /// </summary>
    float showAvatarTime;
	/// <summary>
	/// Runs on each late update until the delay runs out or the entity is released. It then
	/// unsubscribes, activates the model and freezes dynamic bones: they are enabled only on the
	/// main role and only if they were already enabled.
	/// </summary>
	void OnShowAvatar(float dt)
	{	
		if(showAvatarTime <=0 || m_isReleased)
		{
			SingletonMonoBehaviour<GlobalTimer>.Instance.lateUpdate -= OnShowAvatar;
			if (m_kMyGameObject)
			{
				m_kMyGameObject.SetActive(true);

				DynamicBone[] dynamicBone = m_kMyGameObject.GetComponentsInChildren<DynamicBone>(true);
				for (int i = 0; i < dynamicBone.Length; i++)
				{
					dynamicBone[i].m_UpdateRate = 0;
					dynamicBone[i].enabled = (dynamicBone[i].enabled == true && (this is EntityMainRole)); //只在主角身上激活骨骼
				}
			}
		}
		showAvatarTime-=dt;
	}

	/// <summary>
	/// The controller name is the new weapon type, "_controller_" and the sex, plus "_1" inside a
	/// vehicle. Type 3, sex 1 in a vehicle gives "3_controller_1_1".
	/// </summary>
	public override void LoadRes(ON_MODEL_LOAD_FINISH fnResLoadFinish = null, string ResURL = null)
	{
		showAvatarTime = 0.2f;
		AvatarInfo info = this.avatarInfo;
		m_strURL = URLConst.GetAvatar(m_WeaponTypeNew + "_controller_" + (info.sex + (isInVehicles ? "_1" : string.Empty)));
		Debug.LogFormat("Player >>> LoadRes: name {0}, prefabId {1}, m_WeaponTypeNew {2}, {3}", Name, prefabId, m_WeaponTypeNew, m_strURL);
		var av = AvatarManager.Instance.CreateAvatar(info);
		// On a failed avatar build the caller's callback gets false and nothing else is set up.
		if (av == null || av.gameObject == null)
		{
			Logger.LogError("模型加载失败:" + m_strURL);
			if (fnResLoadFinish != null) fnResLoadFinish(this, false);
			return;
		}
		
		// If the entity was released meanwhile, the just-created avatar is destroyed by its roleID
		// instead of being kept.
		if (m_isReleased)
		{
			AvatarManager.Instance.DestroyAvata(info.roleID);
			return;
		}
		
		m_kMyGameObject = av.gameObject;
		CheckAnimator();
		AddModAction();

		m_kMyGameObject.SetActive(true);

		// When the bundle arrives, the controller is assigned only if the model still exists. RUN,
		// NORMAL and GUN_HOLD are then ended and begun again so they play on the new controller.
		ResourceManager.Instance.DownLoadBundle(m_strURL, (object a) =>
		{
			var resource = ResourceManager.Instance.GetResource(m_strURL, false);
			if (m_kMyGameObject)
			{
				m_kMyGameObject.GetComponent<Animator>().runtimeAnimatorController = resource.MainAsset as RuntimeAnimatorController;
				if (m_kMyGameObject.GetComponent<Animator>().runtimeAnimatorController)
				{
					m_kMyGameObject.GetComponent<Animator>().runtimeAnimatorController.name = m_WeaponTypeNew + "_controller_" + info.sex;
				}

				ActionEnd_Const(ANIM_CONST.RUN);
				ActionEnd_Const(ANIM_CONST.NORMAL);
				ActionEnd_Const(ANIM_CONST.GUN_HOLD);
				ActionBegin_Const(ANIM_CONST.RUN, true);
				ActionBegin_Const(ANIM_CONST.NORMAL, true);
				ActionBegin_Const(ANIM_CONST.GUN_HOLD, true);
			}
		}, 500);

		// The handler removes itself first so it runs once per assembly, then restarts the base
		// actions, swaps shaders and starts the delayed show.
		Action<Avatar> onAssembled = null;
		onAssembled = avp =>
		{
			av.OnAssembled -= onAssembled;
			
			ActionBegin_Const(ANIM_CONST.RUN, true);
			ActionBegin_Const(ANIM_CONST.NORMAL, true);
			ActionBegin_Const(ANIM_CONST.GUN_HOLD, true);
			CheckRenndererShader();
			if (av.beAssembled)
			{
				SingletonMonoBehaviour<GlobalTimer>.Instance.lateUpdate += OnShowAvatar;
			}
		};

		av.OnAssembled += onAssembled;
		ItemUtils.ChangeItem(av, this.m_WeaponSkinId);
		
		// Covers an avatar that is already assembled, so the delayed show also starts without the
		// event.
		if (av.beAssembled)
		{
			SingletonMonoBehaviour<GlobalTimer>.Instance.lateUpdate += OnShowAvatar;
		}
		
		ActionBegin_Const(ANIM_CONST.RUN, true);
		ActionBegin_Const(ANIM_CONST.NORMAL, true);
		ActionBegin_Const(ANIM_CONST.GUN_HOLD, true);
		OnResLoaded();
		
		// Success is reported once OnResLoaded has run; the vehicle load comes afterwards.
		if (fnResLoadFinish != null) fnResLoadFinish(this, true);

		LoadVehicles();
	}

	// 是否有机甲
	public bool IsInVehicles
	{
		get
		{
			return isInVehicles;
		}
	}

	// 获取机甲 id
	public int VehiclesId
	{
		get 
		{
			return vehiclesId;
		}
		set 
		{
			vehiclesId = value;	
		}
	}

	// 获取机甲对象
	public GameObject vehicles
	{
		get 
		{
			return vehiclesGo;	
		}
	}

	// 加载机甲模型
	public virtual void LoadVehicles(ON_MODEL_LOAD_FINISH fnResLoadFinish = null, string ResURL = null)
	{
		if (vehiclesId == 0) return;

		string m_strURL = ResURL == null ? URLConst.GetModel("vehicles_" + vehiclesId.ToString()) : ResURL;

		IzModelCache.ON_MODEL_LOADED callback = (kGO, kArg) =>
		{
			if (kGO == null)
			{
				Logger.LogError("载具模型加载失败:" + m_strURL);
				
				if (fnResLoadFinish != null)
					fnResLoadFinish(this, false);
				return;
			}
			
			// A vehicle model that arrives after release goes back to the model cache rather than
			// being attached.
			if (m_isReleased)
			{
				IzModelCache.ms_kSig.ReclaimModel(m_strURL, kGO);
				return;
			}
			
			// 缓存
			vehiclesGo = kGO;
			// Attached with worldPositionStays false, so the vehicle keeps its prefab-local offset
			// under the player.
			vehiclesGo.transform.SetParent(this.transform, false);
			
			// 加载完成
			if (fnResLoadFinish != null)
				fnResLoadFinish(this, true);
		};
		IzModelCache.ms_kSig.GetModel(m_strURL, callback, null, 100, false);
	}

	/// <summary>
	/// Carrier config sets the born effect, prefab, attributes and speed before a default model is
	/// created and loaded.
	/// </summary>
	private void SetCarrierModel(int id)
	{
		CarrierVo cv = DataEntry.roleModel.GetCarrierVo(id);
		IsBorning = true;
		Intype = cv.effect;
		m_prefabId = cv.modelId;
		InitCarrierAttrs(cv);
		SetModelSpeed(cv.speed);

		CreateDefaultModel(null);
		LoadRes(null);
	}

	/// <summary>
	/// Clears and re-inits attributes through the base. Outside a carrier it also snapshots fixed
	/// and percent values into arrays indexed by attribute id; ids outside the array are skipped
	/// and repeated ids keep the last value.
	/// </summary>
	public override void InitSyncAttrsNew(List<SprotoType.Attr> attrFixed, List<SprotoType.Attr> attrPercent, bool firstInit = false)
	{
		ReleaseAttrs();
		ResetAttrs();
		base.InitSyncAttrsNew(attrFixed, attrPercent, firstInit);

		if (_isInCarrier == false)
		{
			_PlayerInitAttrFix = new float[RoleAttrType.FinalAttrMaxCount];
			_PlayerInitAttrPer = new float[RoleAttrType.FinalAttrMaxCount];

			if (attrPercent != null && attrPercent.Count > 0)
			{
				for (int i = 0; i < attrPercent.Count; i++)
				{
					SprotoType.Attr attr = attrPercent[i];

					if (attr.id >= 0 && attr.id < _PlayerInitAttrPer.Length)
						_PlayerInitAttrPer[attr.id] = attr.val;
				}
			}

			for (int i = 0; i < attrFixed.Count; i++)
			{
				SprotoType.Attr attr = attrFixed[i];
				if (attr.id >= 0 && attr.id < _PlayerInitAttrFix.Length)
					_PlayerInitAttrFix[attr.id] = attr.val;
			}

			// A missing fixed HP falls back to the maxHP entry from the percent list: fixed HP 0
			// and percent maxHP 500 give 500.
			if (_PlayerInitAttrFix[RoleAttrType.HP] <= 0)
				_PlayerInitAttrFix[RoleAttrType.HP] = _PlayerInitAttrPer[RoleAttrType.maxHP];
		}
	}

	/// <summary>
	/// Same snapshot for the older protocol, except that both lists are read without a null check,
	/// whereas the New variant accepts a null or empty percent list.
	/// </summary>
	public override void InitSyncAttrs(List<Proto_attr> attrFixed, List<Proto_attr> attrPercent, bool firstInit = false)
	{
		ReleaseAttrs();
		ResetAttrs();
		base.InitSyncAttrs(attrFixed, attrPercent, firstInit);

		if (_isInCarrier == false)
		{
			_PlayerInitAttrFix = new float[RoleAttrType.FinalAttrMaxCount];
			_PlayerInitAttrPer = new float[RoleAttrType.FinalAttrMaxCount];

			for (int i = 0; i < attrPercent.Count; i++)
			{
				Proto_attr attr = attrPercent[i];
				if (attr.id >= 0 && attr.id < _PlayerInitAttrPer.Length)
					_PlayerInitAttrPer[attr.id] = attr.val;
			}

			for (int i = 0; i < attrFixed.Count; i++)
			{
				Proto_attr attr = attrFixed[i];
				if (attr.id >= 0 && attr.id < _PlayerInitAttrFix.Length)
					_PlayerInitAttrFix[attr.id] = attr.val;
			}

			if (_PlayerInitAttrFix[RoleAttrType.HP] <= 0)
				_PlayerInitAttrFix[RoleAttrType.HP] = _PlayerInitAttrPer[RoleAttrType.maxHP];
		}
	}

	/// <summary>
	/// Without a battle level config for the current level the attributes are left as they are.
	/// Otherwise max HP, attack and defence scale with level and the level's carrier factor, HP
	/// starts full and speed is taken straight from config.
	/// </summary>
	void InitCarrierAttrs(CarrierVo carrierVo)
	{
		BattleLevelVo blv = DataEntry.roleModel.GetBattleLevelVo(m_lev);
		if (blv != null)
		{
			//==base
			float maxhp = RoleAttrUtils.GetBattleLevelAttr(carrierVo.maxhp, carrierVo.maxhpFactor, blv.carrierNumb, m_lev);
			float hp = maxhp;
			//==att
			float att = RoleAttrUtils.GetBattleLevelAttr(carrierVo.att, carrierVo.attFactor, blv.carrierNumb, m_lev);
			//==def
			float def = RoleAttrUtils.GetBattleLevelAttr(carrierVo.def, carrierVo.defFactor, blv.carrierNumb, m_lev);
			ReleaseAttrs();
			ResetAttrs();
			InitAttr(RoleAttrType.maxHP, maxhp,	0);
			InitAttr(RoleAttrType.HP, hp, 0);
			InitAttr(RoleAttrType.att, att, 0);
			InitAttr(RoleAttrType.def, def, 0);
			InitAttr(RoleAttrType.speed, carrierVo.speed, 0);
		}
	}

	/// <summary>
	/// Empty virtual hook; ReLife calls it with false to leave a carrier.
	/// </summary>
	public virtual void GetOnCarrier(bool b, int id = 0)
	{
	}
	
	/// <summary>
	/// Disposes the skill controller and reverses the constructor's buff registration.
	/// </summary>
	void ResetInfo()
	{
		SkillCtrl.Dispose();
		Singleton<BuffEffectMgr>.Instance.RemoveCachedEffect(this);
		Buff.BuffMgr.Instance.RemoveObj(this);
	}

	/// <summary>
	/// Needs _avatar set by SetHumanModel first. The weapon reloads only when the gun changes
	/// outside a carrier, with the current weapon id as callback argument.
	/// </summary>
	public void ChangeAvatar(Proto_p_human_avatar_info info)
	{
		// player arm 就是gun...
		if (info.gun != _avatar.gun && _isInCarrier == false)
		{
			LoadWeapon(info.gun, m_WeaponId);
		}
		_avatar = info;
	}

	/// <summary>
	/// Loads the head model by id, wraps its material for shader changes and parents it under
	/// HeadTrans.
	/// </summary>
	protected virtual void LoadHead(int headId)
	{
		int headModelId = headId;
		string url = URLConst.GetModel(headModelId.ToString());
		IzModelCache.ON_MODEL_LOADED callback = (kGO, kArg) =>
		{
			m_defaultHeadShader = new Buff.ShaderWrapper();
			m_defaultHeadShader.SetShader(kGO.GetComponent<Renderer>().material);
			kGO.transform.SetParentExt(HeadTrans, false);
			m_kHeadTrans = kGO.transform;
			kGO.SetActiveExt(true);
		};
		IzModelCache.ms_kSig.GetModel(url, callback, null, 100, false);
	}

	protected virtual void ReclaimHead()
	{
	}

	/// <summary>
	/// Records the URL at once, while the model arrives through the cache callback. The callback
	/// drops models that arrive after release, reclaims the old weapon before attaching the new one
	/// and reapplies body scale.
	/// </summary>
	protected virtual void LoadWeapon(int prefabId, object callbackparam = null)
	{
		string url = URLConst.GetModel(prefabId.ToString());
		IzModelCache.ON_MODEL_LOADED callback = (kGO, kArg) =>
		{
			if (m_isReleased || kGO == null)
				return;
			ReclaimWeapon();
			kGO.ResetLocalPosition();
			kGO.transform.SetParentExt(rightWeaponTrans, false);
			m_kWeaponTrans = kGO.transform;
			kGO.SetActiveExt(true);
			if (m_kWeaponTrans != null)
			{
				m_kLaserScopeTrans = m_kWeaponTrans.Find("LaserScope");
			}
			CheckWeaponRendererShader();
			m_kMyTransform.localScale = Vector3.one * this.m_myBodyScale;
		};
		IzModelCache.ms_kSig.GetModel(url, callback, callbackparam, 100, false);

		m_strWeaponUrl = url;
	}

	/// <summary>
	/// For the main role, two heat bar events are sent: one for the primary weapon and one with
	/// IsPrimary inverted for the secondary slot. A weapon of type 3 is cloned into the left hand.
	/// </summary>
	protected virtual void OnWeaponLoaded(GameObject weaponObj, object weaponId)
	{
		if (weaponId == null)
			return;
		WeaponVo wv = DataEntry.weaponModel.GetWeaponConfig((int)weaponId);
		m_WeaponHeat.WeaponObj = weaponObj;
		weaponObj.transform.SetAsFirstSibling();
		if (this is EntityMainRole)
		{
			WeaponHeatInfo whi;
			whi.IsOverHeat =m_WeaponHeat.OverHeat;
			whi.CurrentHeatRate = m_WeaponHeat.HeatRate;
			if (m_WeaponHeat.WeaponObj != null)
			{
				whi.IsPrimary = true;
			}
			else
			{
				whi.IsPrimary = false;
			}
			GameDispatcher.Dispatch(CSharpGameEvent.C2C_BATTLE_WEAPON_HEAT_BAR_STATE, whi);
            //更新副武
			whi.IsOverHeat = m_WeaponHeat.OverHeat;
			whi.CurrentHeatRate = m_WeaponHeat.HeatRate;
			whi.IsPrimary = !whi.IsPrimary;
			GameDispatcher.Dispatch(CSharpGameEvent.C2C_BATTLE_WEAPON_HEAT_BAR_STATE, whi);
		}

		if (wv.weaponType == 3) //=== IH_DoubleGun ==========
			if (leftWeaponTrans != null)
			{
				GameObject objCopy = GameObjectExt.Instantiate(weaponObj, true) as GameObject;
				m_kWeaponCopyTrans = objCopy.transform;
				objCopy.transform.SetParentExt(leftWeaponTrans, false);
				objCopy.SetActiveExt(true);
			}

		if (this is EntityMainRole)
		{
			GameDispatcher.Dispatch(CSharpGameEvent.C2C_BATTLE_WEAPON_SWAP_COMPLETE);
		}

		CheckWeaponRendererShader();
	}

	/// <summary>
	/// Destroys the weapon only when a URL was recorded and a transform exists, and always clears
	/// the reference.
	/// </summary>
	protected virtual void ReclaimWeapon()
	{
		if (!string.IsNullOrEmpty(m_strWeaponUrl) && m_kWeaponTrans != null)
		{
			Vector3 v = m_kWeaponTrans.localRotation.eulerAngles;
			m_kWeaponTrans.parent = null;
			m_kWeaponTrans.gameObject.ResetAll();
			m_kWeaponTrans.localRotation = Quaternion.Euler(v);

			m_kWeaponTrans.gameObject.Destroy();
		}

		m_kWeaponTrans = null;
	}

	/// <summary>
	/// Defaults to skill 0, level 1, range 1. In the hunt game the skill id is proto times 100 plus
	/// 1 (proto 12 gives 1201). A local robot uses its first configured skill, and an empty list is
	/// logged as a config error.
	/// </summary>
	public override void GetDefaultSkillInfo(out int skillId, out int skillLv, out float range)
	{
		skillId = 0;
		skillLv = 1;
		range = 1;

		// 猎杀游戏 攻击技能
		if (DataEntry.roleModel.SceneType == SceneConst.TYPE_HUNTGAME)
		{
			skillId = m_protoId * 100 + 1;
			skillLv = 1;
			range = 1; // fixed for 球
			SkillVo vo = DataEntry.skillModel.GetSkillConfig(skillId, 1);
			range = vo.range;// 战斗中设置攻击技能为默认技能
		}
		else if (this.isLocalAi)
		{
			RobotProtoVo robot = DataEntry.robotModel.GetRobotProtoVo(this.robotProto);

			if (robot.skill == null || robot.skill.Count == 0)
			{
				Debug.LogError("机器人技能配置错误！！！！！！！！");
			}

			skillId   = robot.skill[0];
			skillLv   = 1;
			range     = 1; // fixed for 球

			SkillVo vo = DataEntry.skillModel.GetSkillConfig(skillId, 1);
			range = vo.range;// 战斗中设置攻击技能为默认技能
		}
	}

	public override void AniDie(EntityBase killer = null, bool isDoDieAction = true)
	{
		base.AniDie(killer, isDoDieAction);
		
		// Death is reported when the scene is not exact-synced or the main role is the judge. The
		// killer id stays 0 unless another player made the kill.
		if (Scene != null && (!Scene.ExactSync || EntityMainRole.Instance.IsJudge))
		{
			Proto_C2S_Robbase_Player_dead cmdData = new Proto_C2S_Robbase_Player_dead();
			cmdData.deadRoleId = this.gid;
			cmdData.killRoleId = 0;
			if (killer is EntityPlayer && this.gid != killer.gid)
			{
				cmdData.killRoleId = killer.gid;	
			}
			NetManager.Instance.SendMessage(cmdData);
		}
	}

	/// <summary>
	/// Leaves any carrier first and cancels the pending reveal timer. It then revives through the
	/// base, unhides and unfades, recomputes speed from attributes and adds the relive shield buff.
	/// </summary>
	public override void ReLife()
	{
		if (_isInCarrier == true)
		{
			GetOnCarrier(false);
		}
		
		ResetHideTimeOut();
		base.ReLife();
		HideMe(false);
		SetFade(false);
		SetModelSpeed(GetRealFinalAttr(RoleAttrType.speed));
		PlayLeveupEffect(6811);

		// 重生时赋予无敌状态
		Buff.BuffBase buff = Buff.BuffMgr.Instance.CreateBuff((int)BuffConst.ReliveSheild, this);
		Buff.BuffMgr.Instance.AddBuff(this,buff, true);


		if(m_kHud != null && DataEntry.roleModel.SceneType == SceneConst.TYPE_REDBLUE)
		{
			m_kHud.AddMySelfStar();
		}
	}

	/// <summary>
	/// Clears AI skills for every player, but only local robots get a behaviour tree. The tree path
	/// is "RobotPlayer_&lt;scene id&gt;_" plus the config tree id, or 1 when the AI config is
	/// missing.
	/// </summary>
	protected virtual void InitAI()
	{
		ResetAISkill();
		if (isLocalAi)
		{
			var info = Singleton<RobotManager>.Instance.GetRobotInfo(this.gid);
			RobotAIVo vo = DataEntry.robotModel.GetAI(info.ai_degree);
			string btPath = URLConst.GetPath("AI/", "RobotPlayer_" + Scene.Id() + "_1");

			if (vo != null)
			{
				btPath = URLConst.GetPath("AI/", "RobotPlayer_" + Scene.Id() + "_" + vo.treeId);
			}

			Engine.ResourceManager.Instance.DownLoadBundle(btPath, (object args) =>
			{
				var resource = Engine.ResourceManager.Instance.GetResource(btPath, false);

				var behavior = this.gameObject.GetComponent<BehaviorDesigner.Runtime.BehaviorTree>(); // AI tree 行为树

				if (behavior == null)
				{
					behavior = this.gameObject.AddComponent<BehaviorDesigner.Runtime.BehaviorTree>();
				}

				behavior.StartWhenEnabled = true;
				behavior.RestartWhenComplete = true;
				behavior.ExternalBehavior = resource.MainAsset as BehaviorDesigner.Runtime.ExternalBehavior;

				// hook param
				if (vo != null && vo.param != null)
				{
					var vars = behavior.GetAllVariables();
					for (int i = 0; i < vo.param.Count && i < vars.Count; i++)
					{
						vars[i].SetValue(vo.param[i]);
					}
				}

				behavior.Start();
			}, 300);
		}
	}

	/// <summary>
	/// Applies the server yaw directly and hands the server position, flattened direction and tick
	/// to the move module.
	/// </summary>
	public void SyncMoveDirection(float rotaY, float dirX, float dirZ, float px, float py, float pz, int tick)
	{
		Vector3 serverPosition = new Vector3(px, py, pz);

		Vector3 dir = new Vector3(dirX, 0, 0) + new Vector3(0, 0, dirZ);

		transform.localEulerAngles = new Vector3(0, rotaY, 0);
		Vector3 serverDir = Vector3.zero;

		serverDir.x = dirX;
		serverDir.z = dirZ;

		m_ModMove.SyncDirTo(serverPosition, serverDir, tick);
	}

	public void SyncMoveStop(float px, float py, float pz, int tick)
	{
	}

	public void SyncCityPosition(float px, float py, float pz)
	{
	}

	/// <summary>
	/// Moves by Time.deltaTime rather than the dt argument, at m_rollSpeed along the roll
	/// direction.
	/// </summary>
	public virtual void MoveRolling(float dt)
	{
		this.transform.forward = m_vRollDirection;
		m_kCC.Move(m_vRollDirection * Time.deltaTime * m_rollSpeed);
	}

	/// <summary>
	/// The hit timer counts down even while the entity is unavailable. Inactive entities still
	/// refresh their view but skip the base update.
	/// </summary>
	public override void OnUpdate(float dt)
	{
		UpdateHitTime(dt);
		if (IsUnAvailable())
		{
			return;
		}
		UpdateSelfView();
		
		if(isAcitve == false)
			return;
		
		BaseOnUpdate(dt);
	}

	/// <summary>
	/// Adds one tick of energy, taken from the weapon config's per-second value, once the interval
	/// has passed, then restarts the interval from now.
	/// </summary>
	protected void BaseOnUpdate(float dt)
	{
		if (Time.time - m_tmpTimeForEnergy > TIME_INTERVAL_TO_ADD_ENERGY)
		{
			var energy = DataEntry.roleModel.GetWeaponNewVo(m_protoId).persecond;
			AddCurrentEnergy(energy);
			m_tmpTimeForEnergy = Time.time;
		}

		base.OnUpdate(dt);
	}

	public CharacterController characterController
	{
		get{ return m_kCC; }
	}

	public Engine.WeaponHeat CurrentWeaponHeat
	{
		get { return m_WeaponHeat; }
	}

	public override int CurrentWeaponType
	{
		get{
            return m_WeaponType;
		}
	}
	
	public bool isOnCarrier
	{
		get{ return _isInCarrier; }
	}

	public int CarrierId
	{
		get{ return _carrierId; }
	}

	public int weaponId
	{
		get{ return m_WeaponId; }
	}

	public string LeagueName
	{
		get{ return m_strGuildName; }
	}

	public string Name
	{
		get{ return m_RoleName; }
	}

	public int Dan
	{
		get{ return m_RoleDan; }
		set { m_RoleDan = value; }
	}

	public int Nick
	{
		get{ return m_RoleNick; }
		set { m_RoleNick = value; }
	}

	public int RoleId
	{
		get{ return m_roleId; }
	}
	
	public override void SetGunHoldTypeOnSkilling(Engine.SKILL_GUN_HOLD_STATE type)
	{
		m_skillGunHoldType = type;
	}

	/// <summary>
	/// Inside a carrier every skill counts as a shot. Otherwise only the weapon's configured skill
	/// counts, and a missing config gives false.
	/// </summary>
	public bool IsShootSkill(int skillId)
	{
		// 蜘蛛车不生成普攻 - 战车没武器
		if(_isInCarrier)
			return true;

		var weaponVo = DataEntry.weaponModel.GetWeaponConfig(m_WeaponId);
		return weaponVo != null && weaponVo.skillId == skillId;
	}

	public override void SyncSkill(int id, int lv, int camp, Vector3 forward, EntityBase target, Vector3? preBeginPos, Vector3? preBeginDir, Vector3? preEndPos, float time, int comboId = 0)
	{
		base.SyncSkill(id, lv, camp, forward, target, preBeginPos, preBeginDir, preEndPos, time, comboId);
		m_last_player_self_use_skill_tick = time;

		if (IsShootSkill(id))
		{
			m_last_shoot_tick = time;
		}
	}

	public virtual void SyncSpecialMove(sbyte type, float x, float y, float z)
	{

	}

	/// <summary>
	/// True while the move director has any non-zero direction.
	/// </summary>
	public override bool IsPlayerControlMove()
	{
		return m_ModMove.GetDirectorDir() != Vector3.zero;
	}

	/// <summary>
	/// Compares against the server tick: a last skill at 1000 still counts at 1300 but not at 1333.
	/// </summary>
	public override bool IsPlayerSelfUsingSkill()
	{
		return TimeManager.Instance.ServerTick < m_last_player_self_use_skill_tick + 333; // 圆环技能 333ms
	}

	public override RoleConst.AUTO_FIGHT_STATE AutoFight
	{
		get { return m_AutoFight; }
		// Disabling auto fight also stops movement and clears the AI's target.
		set
		{
			m_AutoFight = value;
			if (m_AutoFight == RoleConst.AUTO_FIGHT_STATE.DISABLE)
			{
				MoveStop(true);
				m_AIMemory.ClearTarget();
			}
		}
	}


	/// <summary>
	/// Without AI memory nothing changes. In the hunt game the circle skill is added and made
	/// default before the attack through skill3 ids are added. Local robots get all their
	/// configured skills, then the default is set.
	/// </summary>
	public virtual void ResetAISkill()
	{
		AIMemory mem = GetAIMemory();
		if (mem == null)
		{
			return;
		}
		mem.ClearAvailibleSkill();

		// 猎杀游戏 圆环技能
		if (Scene.SceneType == SceneConst.TYPE_HUNTGAME)
		{
			mem.AddAvailibleSkill((int) (ProtoId)*100 + (int) SkillConst.CIRCULATE_ATTACK, 1);
			mem.SetToDefaultSkill();

			for (var skill  = (int) SkillConst.ATTACK; skill <= (int) SkillConst.SKILL3; skill++)
			{
				mem.AddAvailibleSkill((ProtoId * 100 + skill), 1);
			}
		}
		else if (this.isLocalAi) // create from local
		{
			RobotProtoVo robot = DataEntry.robotModel.GetRobotProtoVo(this.robotProto);

			if (robot.skill != null && robot.skill.Count > 0)
			{
				for (int i = 0; i < robot.skill.Count; i++)
				{
					mem.AddAvailibleSkill(robot.skill[i], 1);
				}
			}
			mem.SetToDefaultSkill();
		}
	}

	/// <summary>
	/// Always passes isRelease false to the base, whatever the caller asked.
	/// </summary>
	public override void OnDieEnd(EntityBase killer = null, bool isDelay = true, uint delayTime = 200u,
		bool isRelease = true)
	{
		base.OnDieEnd(killer, isDelay, delayTime, false);
	}

	/// <summary>
	/// Clears carrier state and reclaims head and weapon before the avatar, keyed by gid, is
	/// destroyed and the base releases.
	/// </summary>
	public override void Release(bool bCache = true)
	{
		_isInCarrier = false;
		_carrierId = 0;
		ReclaimHead();
		ReclaimWeapon();
		AvatarManager.Instance.DestroyAvata(gid);
		base.Release(bCache);
	}

	/// <summary>
	/// prob is a percent against a roll of 0 to 99, so 30 plays on rolls 0 to 29 and 100 or more
	/// always plays. The string "0" means no sound; otherwise one '|'-separated id is picked
	/// uniformly.
	/// </summary>
	public void PlayActionSound(int prob, System.String actionSoundStr)
	{
		if (prob <= 0)
		{
			return;
		}
		
		if (actionSoundStr == "0")
		{
			return;
		}

		var random = UnityEngine.Random.Range(0, 100);
		if (random < prob) // 随机概率播放声音
		{
			var actionSound = actionSoundStr.Split('|');
			var index = UnityEngine.Random.Range(0, actionSound.Length);
			var soundId = actionSound[index];
			Engine.SoundManager.Instance.PlaySoundId(soundId, 1, gameObject);
		}
	}

	/// <summary>
	/// The three sound helpers below look up the role's sound config and do nothing when it is
	/// missing.
	/// </summary>
	public void PlayPickSound()
	{
		var soundVo = DataEntry.roleModel.GetRoleSoundVo(m_protoId);
		if (soundVo == null)
		{
			return;
		}

		// 出生音效
		PlayActionSound(soundVo.pickProb, soundVo.pickSound);
	}
	
	public void PlayMoveSound()
	{
		var soundVo = DataEntry.roleModel.GetRoleSoundVo(m_protoId);
		if (soundVo == null)
		{
			return;
		}
		
		// 移动音效
		PlayActionSound(soundVo.moveProb, soundVo.moveSound);
	}
	
	public void PlayKillSound()
	{
		var soundVo = DataEntry.roleModel.GetRoleSoundVo(m_protoId);
		if (soundVo == null)
		{
			return;
		}
		
		// 击杀音效
		PlayActionSound(soundVo.killProb, soundVo.killSound);
	}

	/// <summary>
	/// The red-blue score fly-out happens even without sound config; the death sound plays without
	/// a probability roll.
	/// </summary>
	public override void PlayDieSound()
	{
		if(m_kHud != null)
		{
			if(DataEntry.roleModel.SceneType == SceneConst.TYPE_REDBLUE)
			{		
				m_kHud.DeadFlyScore(camp);
			}
		}

		var soundVo = DataEntry.roleModel.GetRoleSoundVo(m_protoId);
		if (soundVo == null)
		{
			return;
		}
		
		// 死亡音效
		Engine.SoundManager.Instance.PlaySoundId(soundVo.dieSound, 1, gameObject);
	}

	public override bool isRenderVisible
	{
		get
		{
			return true;
		}
	}

	public void SetWeaponSkill(int weaponSkill)
	{
		m_weaponSkill = weaponSkill;
	}

	/// <summary>
	/// Reads the game object through m_kWeaponTrans, which ReclaimWeapon sets to null.
	/// </summary>
	public GameObject weaponGo
	{
		get{ return m_kWeaponTrans.gameObject; }
	}

	public Renderer weaponReander
	{
		get{ return m_kWeaponRenderer; }
	}
		
	/// <summary>
	/// Caches the first renderer under the weapon for the weaponReander property.
	/// </summary>
	protected virtual void CheckWeaponRendererShader()
	{
		if (weaponGo == null)
		{
			return;
		}
		m_kWeaponRenderer = weaponGo.GetComponentInChildren<Renderer>();
	}

	/// <summary>
	/// Adds the buff's visual effect and hides the player's own body.
	/// </summary>
	public override void ChangeBody(int buffID)
	{
		Singleton<BuffEffectMgr>.Instance.AddBuffEffect(this, buffID,  BuffEffectMgr.BUFF_EFFECT_TYPE.BUFF_EFFECT, 1);
		visible = false;
	}

	public void ResetBody(int buffID)
	{
    }
	public override void ResetHideTimeOut()
	{
		SingletonMonoBehaviour<GlobalTimer>.Instance.ClearTimer(m_ResetHideTimeOut);
	}
	/// <summary>
	/// Restarts a 5000 ms timer that unhides the player and clears its own handle.
	/// </summary>
	public override void ResetHideMe()
	{
		SingletonMonoBehaviour<GlobalTimer>.Instance.ClearTimer(m_ResetHideTimeOut);
		m_ResetHideTimeOut = SingletonMonoBehaviour<GlobalTimer>.Instance.AddTimer(5000, () =>
		{
			HideMe(false);
			SingletonMonoBehaviour<GlobalTimer>.Instance.ClearTimer(m_ResetHideTimeOut);
		});
	}

	/// <summary>
	/// Level 5 gives "(5)" followed by the name.
	/// </summary>
	public virtual string GetNameAndLevel()
	{
		return "(" + m_Level + ")" + Name;
	}

    public override void ChangeLevel(int newLevel)
    {
        base.ChangeLevel(newLevel);
        UpdateLevel(newLevel);
    }

	public void ShowAddCollect(string value, Color color)
	{
		if (m_kHud != null)
			m_kHud.UpdateTips(value, color);
	}

    /// <summary>
    /// Ignores the level and always reports 0.
    /// </summary>
    public override int UpdateBodyScale(int level)
    {
		return 0;
    }

	public void PlayLeveupEffect(uint effectId)
	{
		// An effect id of 0 plays nothing. The loaded effect is attached to BuffPoint_1, played
		// once with a 1 second end time, then stopped, released and detached when it ends.
		if (effectId > 0)
		{
            IzCommonEffect.ON_END kOnEndCallback_ = (kEffect, strAniName, kArg) =>
            {
                if (kEffect != null)
                {
                    kEffect.Stop();
                    kEffect.Release();
                    kEffect.m_kTRS.parent = null;
                }
            };

            IzCommonEffect.ON_LOAD_RES_FINISH onLoadResFinishCallback = (kEffect, bSucceed, kArg) =>
            {
                if (bSucceed)
                {
                    kEffect.SetNotCacheEffectEndTime(1f);
                    kEffect.m_kTRS.SetParentExt(BuffPoint_1, false);
                    kEffect.m_kGO.ResetAll();
                    kEffect.Play(null, EFFECT_PLAY_MODE.SINGLE);
                }
            };

            IzCommonEffect effect = IzCommonEffectManager.ms_kSig.CreateEffect(effectId);			
            
			effect.SetEndCallback(kOnEndCallback_, null);
            effect.LoadResByType(onLoadResFinishCallback, null, false);
		}
	}

	public override void BeHit(EntityBase attacker, int skillId = 0, int skillLv = 0)
	{
		base.BeHit(attacker, skillId, skillLv);
		HitShow(1f);
		HitShowFlash();
		// The hit animation plays only when no skill is executing (negative id) or the skill id is
		// a multiple of ten: 1200 plays it, 1201 does not.
		if (SkillCtrl.GetExeSkillId() < 0 || SkillCtrl.GetExeSkillId() % 10 == 0)
		{
			m_ModAction.Hit();
		}
		ShowHurtEffect();
	}

	/// <summary>
	/// Has effect only in grass: the player is shown for at least one second, so 0.5 becomes 1.
	/// </summary>
	public override void HitShow(float cd)
	{
		if (IsInGrass())
		{
			HideMe(false);
			if (cd < 1f)
			{
				cd = 1f;
			}
			hitShowTime = cd;
		}
	}
	public override bool IsHitShow()
	{
		return hitShowTime > 0;
	}

	/// <summary>
	/// Leaving the grass ends the reveal early; -1000 marks it as finished so hiding is allowed
	/// again.
	/// </summary>
	public virtual void UpdateHitTime(float dt)
	{
		if (hitShowTime > 0)
		{
			hitShowTime -= dt;
			if (hitShowTime <= 0 || !IsInGrass())
			{
				hitShowTime = -1000; //恢复到隐藏
			}
		}
	}
	public override void HideMe(bool yes)
	{
		// Dead players are always shown, with foot effect and HP bar restored.
		if (this.isDead) {
			this.m_isHiding = false;
			this.visible = true;
			if(m_kBuffStatusEffect != null)
			{
				m_kBuffStatusEffect.ShowFootGO();
			}

			if (null != m_kHud && null != m_kHud.HudBarTrans) {
				m_kHud.HudBarTrans.gameObject.SetActive(true);
			}
			return;
		}
		
		if (yes)
		{
			// Each hide request refreshes this value, even one that is then refused because the
			// player is already hidden or revealed by a hit.
			m_lastHidingTime = 5f;

            if (m_isHiding) return;

			// 中木桩、攻击、被攻击时不隐藏
            if (IsHitShow()) return;
            
			m_isHiding = true;
			visible = false;
			if(m_kBuffStatusEffect != null)
			{
				m_kBuffStatusEffect.HideFootGO();
			}

            if (null != m_kHud && null != m_kHud.HudBarTrans)
			{
                m_kHud.HudBarTrans.gameObject.SetActive(false);
            }
		}
		else
		{
            if (!m_isHiding) return;

			m_lastHidingTime = -10000;
			m_isHiding = false;
			visible = true;
			if(m_kBuffStatusEffect != null)
			{
				m_kBuffStatusEffect.ShowFootGO();
			}

            if (null != m_kHud && null != m_kHud.HudBarTrans)
			{
                m_kHud.HudBarTrans.gameObject.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Tweens every collected renderer's alpha to 0.5 or back to 1 over 0.3 seconds, skipping
	/// destroyed entries.
	/// </summary>
	public override void SetFade(bool isFade)
	{
		for (int i = 0; i < allRendererObj.Count; i++)
		{
			if (allRendererObj[i] == null)
			{
				continue;
			}

			Renderer renderer = allRendererObj[i].GetComponent<Renderer>();

			renderer.material.DOFade(isFade ? 0.5f : 1f, 0.3f);
		}
	}

	/// <summary>
	/// True when the player is visible or in animal mode.
	/// </summary>
	public override bool CanFindOut()
	{
		if (IsCanVisible())
		{
			return true;
		}
		if (animalMode == true)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Broadcasts an experience change event after the base updates experience.
	/// </summary>
	protected override void ChangeExp(int newExp)
	{
		base.ChangeExp(newExp);
		GameDispatcher.Dispatch(CSharpGameEvent.C2C_EXP_CHANGE);
	}
}

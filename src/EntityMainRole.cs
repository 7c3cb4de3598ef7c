/*
 * Drives the locally controlled player as a lazily created singleton that extends EntityPlayer and
 * is reused across scenes by resetting its gid rather than allocating a new object. Firing and
 * skill entry points resolve a skill id and target, then funnel into the UseSkill override, which
 * blocks skills while the weapon is overheated and records shot and self-use ticks. Magazine
 * rounds are spent only by successful shots. Attribute, HP, level, power and cooldown changes are
 * turned into GameDispatcher events for the UI. Position and special moves are sent to the server
 * as protocol messages. Score pop-ups are queued and released to the HUD one at a time from
 * OnUpdate.
 */
using UnityEngine;
using System.Collections;
using Engine;
using Engine.Utility;
using System.Collections.Generic;
using CameraManager;
using Buff;

using AppDefine = LuaFramework.AppConst;

public class EntityMainRole : EntityPlayer
{
    /// <summary>
    /// Runs once, on the first access to Instance. It registers the role with BuffMgr and routes
    /// SkillCtrl cooldown starts through RoleSkillCDTick, so every cooldown start becomes a
    /// C2C_BATTLE_SKILL_CD event. It also builds the semi-transparent effect that HideMe toggles.
    /// </summary>
    private EntityMainRole(int gid)
    {
        m_gid = gid;
        m_entityType = (int)SceneObjType.MAINPLAYER;
        
        Buff.BuffMgr.Instance.LoadObj(this);

        SkillCtrl.SetCDBeginCallBack(RoleSkillCDTick);
        m_damageCount = 0;

        SemiTransEffect = new ModleSemiTransparentEffect(this);
    }
    
	//随机移动时的目标位置
    private Vector3 m_vec3NavigationTargetPos;
    /// <summary>
    /// Target point read by IsNavReallyArrive, which pushes it far upward once it has been reached.
    /// </summary>
    public Vector3 NavigationTargetPos {
        get { return m_vec3NavigationTargetPos; }
        set { m_vec3NavigationTargetPos = value; }
    }
    //消抖操作
    float m_fTimeLimit = 0;


    //////////////////////////
    //  Singleton
    private static EntityMainRole m_Instance;
    /// <summary>
    /// The first read constructs the role with gid 0. Later reads return that same object, so the
    /// constructor's registrations happen only once.
    /// </summary>
    public static EntityMainRole Instance {
        get {
            if (m_Instance == null) {
                m_Instance = new EntityMainRole(0);
            }
            return m_Instance;
        }
    }

	ModleSemiTransparentEffect SemiTransEffect;
    /// <summary>
    /// Returns the shared instance after Reset, so each call reuses and reinitialises the same
    /// object under the new gid instead of creating an entity.
    /// </summary>
    public static EntityBase Creator(int gid)
    {
        Instance.Reset(gid);
        m_Instance.m_gid = gid;
		
        return Instance;
    }
	public int judgeId = 0;
	
	bool m_isPath;

	public bool isPath
	{
		set{m_isPath = value;}
		get{return m_isPath;}
	}
	AudioListener m_kAudioListener;

    public bool isOpenDebug;
    public int DamageCount{ get{ return m_damageCount;}}

    float m_sysTime = 0;

    public bool hasChangeExp = false;

    /// <summary>
    /// Faces the chosen entity and fires. With no big skill active it shoots WEAPONSKILL1 with a
    /// null target. Otherwise it uses skill slot 1 through RoleUseSkill(int), which picks its own
    /// target.
    /// </summary>
    public void SelectEntityAction(EntityBase eb)
    {
        targetEntity = eb;
        this.transform.LookAt(eb.transform);

        if (!Singleton<MoveController>.Instance.IsActiveBigSkill)
        {
            RoleShoot();
        }
        else
        {
            RoleUseSkill(1);
        }
    }

    ////////////////技能相关/////////////////////////

    private Dictionary<int, short> m_SkillUseRecord = new Dictionary<int, short>(6);//记录用户使用技能的情况
    private bool m_IsJudge = false;

	/// <summary>
	/// Pulls level, proto, weapon and avatar from DataEntry.roleModel and zeroes both damage
	/// counters. The weapon type is parsed from the weapon proto's WeaponType string with
	/// int.Parse, which throws FormatException on a non-numeric value. Move speed comes from the
	/// final moveSpeed attribute, so attributes should already be initialised.
	/// </summary>
	public void UpdateDataModel(int roleId)
	{
		m_roleId = roleId;
		m_damageCount = 0;
		DataEntry.battleTypeModel.MineDamage = 0;
	    RoleModel roleModel = DataEntry.roleModel;
		m_lev = roleModel.Lv;
		m_protoId = roleModel.ProtoId;
	    RoleProtoVo roleProto = roleModel.GetRoleProtoVo(roleModel.ProtoId);
		int weaponID = roleModel.Weapon;
        int weaponType = int.Parse(DataEntry.roleModel.GetWeaponProtoVo(weaponID).WeaponType);
		m_weaponSkill = DataEntry.skillRoleModel.GetDefaultSkillId();
		SetModelSpeed(GetRealFinalAttr((int)PropertyDefine.moveSpeed));
		SetHumanModel(roleModel.Avatar, weaponID, weaponType);
	 }

    public bool IsJudge
    {
        get { return m_IsJudge; }
        set { m_IsJudge = value; }
    }

    public bool canUseSkill = true;

    /// <summary>
    /// Arrays are sized Number + 1 so attribute ids 1..Number index them directly and slot 0 is
    /// unused. Each attribute is applied through InitAttr and also cached in the two arrays.
    /// </summary>
    public void InitRoleAttrs()
    {
        _PlayerInitAttrFix = new float[(int)PropertyDefine.Number + 1];
        _PlayerInitAttrPer = new float[(int)PropertyDefine.Number + 1];
        for (int i = 1; i <= (int)PropertyDefine.Number; i++)
        {
            float fx = DataEntry.roleModel.GetAttrFix(i);
            float per = DataEntry.roleModel.GetAttrPer(i);
            InitAttr(i, fx, per);
            _PlayerInitAttrFix[i] = fx;
            _PlayerInitAttrPer[i] = per;
        }
        // This fallback writes only into the cached array; InitAttr is not called, so the live
        // attribute is left unchanged.
        if (_PlayerInitAttrFix[(int)PropertyDefine.DAMAGE_AVERAGE] <= 0)
        {
            _PlayerInitAttrFix[(int)PropertyDefine.DAMAGE_AVERAGE] = _PlayerInitAttrPer[(int)PropertyDefine.DAMAGE_MIN];
        }
        // Raises the minimum damage to the average when the final average is larger. For example,
        // average 50 and minimum 30 gives the minimum the average's fixed and percent values, both
        // live and in the cache.
        if (AttrEle.GetRealFinalAttr((int)PropertyDefine.DAMAGE_AVERAGE) > AttrEle.GetRealFinalAttr((int)PropertyDefine.DAMAGE_MIN))
        {
            InitAttr((int)PropertyDefine.DAMAGE_MIN, _PlayerInitAttrFix[(int)PropertyDefine.DAMAGE_AVERAGE], _PlayerInitAttrPer[(int)PropertyDefine.DAMAGE_AVERAGE]);
            _PlayerInitAttrFix[(int)PropertyDefine.DAMAGE_MIN] = _PlayerInitAttrFix[(int)PropertyDefine.DAMAGE_AVERAGE];
            _PlayerInitAttrPer[(int)PropertyDefine.DAMAGE_MIN] = _PlayerInitAttrPer[(int)PropertyDefine.DAMAGE_AVERAGE];
        }
        GameDispatcher.Dispatch(CSharpGameEvent.C2C_BATTLE_UPDATE_ROLE_HP);
    }

    ///////////////////////////////////////////////
    //重载
    public override void InitSyncAttrs(List<Proto_attr> attrFixed, List<Proto_attr> attrPercent, bool firstInit = false)
    {
        // Both sync overrides let the base apply server attributes first, then notify the HP UI so
        // it reads the new values.
        base.InitSyncAttrs(attrFixed, attrPercent,firstInit);

        GameDispatcher.Dispatch(CSharpGameEvent.C2C_BATTLE_UPDATE_ROLE_HP);        
    }

    public override void InitSyncAttrsNew(List<SprotoType.Attr> attrFixed, List<SprotoType.Attr> attrPercent, bool firstInit = false)
    {
        base.InitSyncAttrsNew(attrFixed, attrPercent, firstInit);
        GameDispatcher.Dispatch(CSharpGameEvent.C2C_BATTLE_UPDATE_ROLE_HP);
    }


    /// <summary>
    /// Attribute values filled by InitRoleAttrs, indexed by PropertyDefine id.
    /// </summary>
    public float[] _PlayerInitAttrFix;
    public float[] _PlayerInitAttrPer;

    /////////////////////////////////////

    
    public override void HitShowFlash()
    {
        base.HitShowFlash();
        CameraManager.CameraMgr.Instance.BeingShot();
        // The HP screen effect is shown only while HpRate is above zero.
        if (HpRate > 0) CameraManager.CameraMgr.Instance.SetHpEffect( true, HpRate);
    }

    protected override void ChangeHp(float hp, float maxHp)
    {
        base.ChangeHp(hp, maxHp);
        GameDispatcher.Dispatch(CSharpGameEvent.C2C_BATTLE_UPDATE_ROLE_HP);        
    }
    
    protected override void ChangeMaxHp(float hp, float maxHp)
    {
        base.ChangeMaxHp(hp, maxHp);
        GameDispatcher.Dispatch(CSharpGameEvent.C2C_BATTLE_UPDATE_ROLE_HP);
    }

    public override void SetAttr(int attrId, float val)
    {
        base.SetAttr(attrId, val);
        // Only HP changes raise the HP event; other attributes update silently.
        if (attrId == (int)PropertyDefine.HP)
        {
            GameDispatcher.Dispatch(CSharpGameEvent.C2C_BATTLE_UPDATE_ROLE_HP);
        }
    }

    //重载
    /////////////////////////////////////////////

    public bool IsNavReallyArrive()
    {
        // Arrival means being closer than 0.1 units. On arrival the target is moved 100000 units
        // straight up, so later calls return false until a new target is set. For example,
        // position (0,0,0) and target (0,0,0.05) returns true once.
        if ((Instance.position - m_vec3NavigationTargetPos).magnitude < 0.1f)
        {
            m_vec3NavigationTargetPos = Instance.position + Vector3.up * 100000;
            return true;
        }
        else return false;
    }

    Vector3 m_VectPos = Vector3.zero;
    public Vector3 JoyDir_RightRoll = Vector3.zero;
    Vector3 m_lastSyncPos = Vector3.zero;

    /// <summary>
    /// Sends the position only in SINGLE_ARENA scenes, and only when it differs from the last
    /// position sent, so a stationary role sends nothing.
    /// </summary>
    public void C2S_Sync_city()
    {
        if (m_scene.SceneType == (int)TargetMode.SINGLE_ARENA)
        {
            Vector3 pos = position;
            if (pos == m_lastSyncPos)
            {
                
            }
            else
            {
                Proto_C2S_Scene_Sync_city msg1 = new Proto_C2S_Scene_Sync_city();
                msg1.sceneProto = (short)DataEntry.roleModel.SceneId;
                msg1.endX = pos.x;
                msg1.endY = pos.y;
                msg1.endZ = pos.z;
                m_lastSyncPos = pos;
                NetManager.Instance.SendMessage(msg1);
            }
        }
    }

	/// <summary>
	/// Hit timing, system movement and score pop-ups run before the availability checks, so they
	/// keep ticking while the role is unavailable or inactive. The view, grass, base update and
	/// magazine HUD run only for an available, active role.
	/// </summary>
	public override  void OnUpdate(float dt)
	{
        UpdateHitTime(dt);

	    DoSysMove(dt);

        OnShowAddScore(dt);

		if (IsUnAvailable()) return;

        UpdateSelfView();

		if (!isAcitve) return;

        UpdateVisibleGrass();

        BaseOnUpdate(dt);    
        
		if (m_kHud != null)
		{
			m_kHud.UpMagazine(this.magazine,this.m_RechargeValue);
		}
	}
		
	
	public override void Reset( int gid )
	{
        base.Reset(gid);
        // Returns the global player state to NORMAL, undoing the DEAD set in AniDie.
        GlobalStateManager.PlayerState = GlobalState.PlayerState.NORMAL;
        m_gid = gid;
	}


    public void ResetSkillCD()
    {
        SkillCtrl.ResetAllCD();
    }

    public void ResetSpecifySkillCD(int skillid)
    {
        SkillCtrl.ResetSpecifySkillCD(skillid);
    }

    
    /// <summary>
    /// Detaches avatar -1 back under AvatarManager at the origin before release. The base is always
    /// called with false, whatever bCache is.
    /// </summary>
    public override void Release(bool bCache = true)
    {
        var avatar = AvatarManager.Instance.GetAvatar(-1);
        if (avatar)
        {
            avatar.transform.SetParent(AvatarManager.Instance.transform, false);
            avatar.transform.position = Vector3.zero;
        }
        base.Release(false);
    }

    //////////////////////////////////////////////////////

    
	void BroadcastMoveStop()
	{
		// Sent only when a scene exists and it uses exact sync or has type 1. A position of
		// exactly Vector3.zero sends nothing.
		if (m_scene != null && (m_scene.ExactSync || m_scene.SceneType == 1/*jingji*/))
		{
		    Vector3 vec = position;
			if( vec == Vector3.zero )  { return; }
			Proto_C2S_Scene_Player_move_stop msg = new Proto_C2S_Scene_Player_move_stop();
			msg.mapId = m_scene.Id();
			msg.posX = position.x;
			msg.posY = position.y;
			msg.posZ = position.z;
			msg.tick = TimeManager.Instance.ServerTick;
			NetManager.Instance.SendMessage(msg);
		}
	}
    
	
	/// <summary>
	/// The move is sent only while the role is available. moveDircX/Z carry the current position
	/// x/z, while posX/Y/Z carry vDirection. The local SyncSpecialMove runs even without a scene.
	/// </summary>
	public void BroadcastSpecialMove(sbyte moveType, Vector3 vDirection)
	{
	    if (IsUnAvailable()) return;

		if (m_scene != null)
		{
            Proto_C2S_Scene_Player_special_move msg = new Proto_C2S_Scene_Player_special_move();
	        msg.mapId = m_scene.Id();
	        msg.mtype = moveType;
	        msg.moveDircX = position.x;
            msg.moveDircZ = position.z;
	        msg.posX = vDirection.x;
	        msg.posY = vDirection.y;
	        msg.posZ = vDirection.z;
	        msg.tick = TimeManager.Instance.ServerTick;
			NetManager.Instance.SendMessage(msg);
		}

		SyncSpecialMove(moveType, vDirection.x, vDirection.y, vDirection.z);
	}






    #region show hit effect and buff effect

    /// <summary>
    /// Empty override, so the base hit effect never plays for this role.
    /// </summary>
    public override void ShowHitEffect()
    {
    }
    #endregion

    ////////////////////////////////////////////////

    //重载
    public override void  ReLife()
    {
        // The magazine timer is cleared before the base revive. The HUD HP bar and HP event are
        // refreshed afterward.
        magazineTime = 0;
        base.ReLife();
        if (m_kHud != null)
        {
            m_kHud.SetMainRoleHpBar();
        }
        GameDispatcher.Dispatch(CSharpGameEvent.C2C_BATTLE_UPDATE_ROLE_HP);
        
    }
	

    /// <summary>
    /// Computes t1 = t + (|a1| - |a|) / |a| * (t - o). For example, from (0,0,0), o (10,0,0) and t
    /// (12,0,0) give 12 + 0.2 * 2 = 12.4 on x. When oPos equals fromPos, |a| is zero and the result
    /// is not finite.
    /// </summary>
    private Vector3 AjustForcastPos(Vector3 fromPos, Vector3 oPos, Vector3 tPos)
    {
        //a = (o - f).mag
        //a1 = (t - f).mag
        //dir = t - o
        //t1 = t + (a1 - a) / a * dir
        //t1会增大,导致误差变大
        Vector3 a = oPos - fromPos;
        Vector3 a1 = tPos - fromPos;
        Vector3 dir = (tPos - oPos);
        Vector3 t1 = tPos + (a1.magnitude - a.magnitude) / a.magnitude * dir * 1f;
        return t1;
    }


    //////////////////////////////////////////////////////
    //技能相关
	public bool IsTestRole()
	{
		string platformUserName = DataEntry.loginModel.platformUserName;
        return false;
	}

    /// <summary>
    /// Ignores ids of zero or below. A positive time becomes an absolute expiry; for example, 5
    /// seconds at Time.time 100 gives 105. Otherwise the buff keeps the lifetime CreateBuff gave
    /// it.
    /// </summary>
    public void RoleUseBuff(int buffId, float time)
    {
        if (buffId <= 0) return;
        BuffBase buff = BuffMgr.Instance.CreateBuff(buffId, this);
        if (buff != null)
        {
            if (time > 0)
            {
                buff.SetLifeTime(time + Time.time);
            }
            BuffMgr.Instance.AddBuff(this, buff, true);
        }
	}


    /// <summary>
    /// The public canUseSkill flag vetoes every skill before the base cooldown and state checks;
    /// ResetXXX sets it back to true.
    /// </summary>
    protected override bool CanUseSkill(SkillVo skillVo, bool checkCD = true)
    {
        if (!canUseSkill)
        {
            return false;
        }
        return base.CanUseSkill(skillVo, checkCD);
    }


	/// <summary>
	/// use 99000, 99001,  special mode skill
	/// </summary>
	/// <param name="skillID"></param>
	public  void UseSpecialSkill(int skillID)
	{
		Vector3 pos = SceneController.Instance.CurrentScene.mainRole.position;
	 
		SkillVo skillVo = DataEntry.skillModel.GetSkillConfig(skillID,1);
		if (skillVo == null) {
			Debug.Log("UseSpecialSkill 技能id = "+skillID +"不存在");
			return;		
		}
	    if (!CanUseSkill(skillVo))
	    {
	        return;
	    }
		
		//更新冷却
		GameDispatcher.Dispatch<int, int, float>(CSharpGameEvent.C2C_BATTLE_SKILL_CD, skillID, 3, skillVo.cd);
		if (skillID == 99000) {
			ProtoRequest.ReqUseSpecialSkill(1,pos.x,pos.y,pos.z);
			return;
		}
		if (skillID == 99001) {
			ProtoRequest.ReqUseSpecialSkill(2,pos.x,pos.y,pos.z);
			return;
		}
	}

	/// <summary>
	/// Level 1 against the AI memory's current target, with no magazine check.
	/// </summary>
	public void UseItemSkill(int skillId)
	{
		int lv =  1;
		EntityBase target = GetAIMemory().GetCurTarget();
		if (UseSkill(skillId, lv, camp, target, null, null, null))
		{
			m_last_player_self_use_skill_tick = TimeManager.Instance.ServerTick;
		}
	}

    /// <summary>
    /// The empty-magazine check runs before the slot check and applies only when the slot resolves
    /// to WEAPONSKILL1. Only slots below 4 fire, and a round is spent only when slot 1 succeeds.
    /// </summary>
    public void RoleUseSkill(int skillPos, EntityBase target,
     Vector3? preBeginPos, Vector3? preBeginDir, Vector3? preEndPos)
    {

       

        int id = 0;
        int lv = 1;
        id = DataEntry.skillRoleModel.GetCurrentSkillID(skillPos);

        if (magazine <= 0 && id == AppDefine.WEAPONSKILL1)
        {
            NoMagazineMessage();
            return;
        }

        if (skillPos < 4)//1,2,3,武器左中右键
        {
            Singleton<MoveController>.Instance.breakDelayShot = true;

            if (UseSkill(id, lv, camp, target, preBeginPos, preBeginDir, preEndPos))
            {
                if (skillPos == 1)
                    magazine--;

                m_last_player_self_use_skill_tick = TimeManager.Instance.ServerTick;
                Singleton<BattlePanelView>.Instance.BattleSkillUI.CallBackForUseSkill(id);
            }
        }
    }

    public void NoMagazineMessage()
    {
        Singleton<BattlePanelView>.Instance.OnShowMagazineMsg();
    }


    /// <summary>
    /// For skills that need a target, it rescans a full 360 degrees within the skill's range in PVP
    /// mode and faces the chosen entity, auto-aiming when that mode is on. If no entity is found,
    /// or there is no AI memory, it falls back to the current AI target. Skills with target NONE
    /// use that target directly.
    /// </summary>
    public void RoleUseSkill(int skillPos)    
	{
        int id = 0;
        int lv = 1;

        if (skillPos < 4)
        {
            Singleton<MoveController>.Instance.breakDelayShot = true;
            id = DataEntry.skillRoleModel.GetCurrentSkillID(skillPos);

            if (magazine <= 0 && id == AppDefine.WEAPONSKILL1)
            {
                NoMagazineMessage();
                return;
            }

            EntityBase target = GetAIMemory().GetCurTarget();
            Debug.Log("skillID:" + id);
            SkillVo skillVo = DataEntry.skillModel.GetSkillConfig(id,lv);
            if (skillVo == null)
            {
                return;
            }
            if (skillVo.target != (int)SkillTargetDef.SKILL_TARGET_NONE)
            {                
                AIMemory pAIMemory = GetAIMemory();
                if (pAIMemory != null)
                {
                    pAIMemory.UpdateView(360, skillVo.range, (int)TargetMode.PVP, 1);
                    EntityBase targetEntity = pAIMemory.ChooseTarget(skillVo.target, 1, 1, true);
                    
                    if (targetEntity != null)
                    {
                        transform.LookAt(targetEntity.position);
                        if (DataEntry.roleModel.autoAimMode)
                        {
                            AIAimAt(targetEntity, null);
                        }                        
                        if (UseSkill(id, lv, camp, targetEntity, null, null, null))
                        {
                            m_last_player_self_use_skill_tick = TimeManager.Instance.ServerTick;
                            Singleton<BattlePanelView>.Instance.BattleSkillUI.CallBackForUseSkill(id);
                        }                       

                    }
                    else
                    {
                      
                        if (UseSkill(id, lv, camp, target, null, null, null))
                        {
                            m_last_player_self_use_skill_tick = TimeManager.Instance.ServerTick;
                            Singleton<BattlePanelView>.Instance.BattleSkillUI.CallBackForUseSkill(id);
                        }
                    }
                }
                else
                {
                    if (UseSkill(id, lv, camp, target, null, null, null))
                    {
                        m_last_player_self_use_skill_tick = TimeManager.Instance.ServerTick;
                        Singleton<BattlePanelView>.Instance.BattleSkillUI.CallBackForUseSkill(id);
                    }
                }
            }
            else
            {
               if (UseSkill(id, lv, camp, target, null, null, null))
               {
                   m_last_player_self_use_skill_tick = TimeManager.Instance.ServerTick;
                   Singleton<BattlePanelView>.Instance.BattleSkillUI.CallBackForUseSkill(id);
               }
            }
        }
    }

    /// <summary>
    /// useRpcSkill is fixed at true, so an overheated weapon refuses the skill and a successful one
    /// stamps m_last_shoot_tick.
    /// </summary>
    public override bool UseSkill(int id, int lv, int camp, EntityBase target, 
        Vector3? preBeginPos, Vector3? preBeginDir, Vector3? preEndPos, int comboId = 0)
	{
        bool flag = false;
        
        bool useRpcSkill = true;

        if (useRpcSkill)
        {
            if (m_WeaponHeat.OverHeat)
            {
                return false;
            }

            flag = base.UseSkill(id, lv, camp, target, preBeginPos, preBeginDir, preEndPos, comboId);
            if (flag)
            {
                m_last_shoot_tick = TimeManager.Instance.ServerTick;
            }
        }
       else
        {
            flag = base.UseSkill(id, lv, camp, target, preBeginPos, preBeginDir, preEndPos, comboId);
            if (flag)
            {
                Engine.Skill skill = SkillCtrl.GetSkill(id);
                if (skill != null && comboId == 0)
                {
                    AddUseSkillCount(skill.id);
                }
            }
        }

		return flag;
	}

	/// <summary>
	/// Counts are shorts; a skill's first use stores 1.
	/// </summary>
	private void AddUseSkillCount(int skillId)
	{
		if (m_SkillUseRecord.ContainsKey(skillId))
		{
			short num = m_SkillUseRecord[skillId];
			m_SkillUseRecord[skillId] = (short)(num + 1);
		}
		else
		{
			m_SkillUseRecord[skillId] = (short)1;
		}
	}

	/// <summary>
	/// Does nothing when empty. With more than 8 distinct skills the record is cleared without
	/// sending. Otherwise it sends one log per skill, e.g. {101:3, 102:1} gives two entries, then
	/// clears.
	/// </summary>
	public void SendAndResetSkillRecord()
	{
		if (m_SkillUseRecord.Count <= 0)
		{
			return;
		}
		
		if(m_SkillUseRecord.Count > 8){//number overflow throw away
			m_SkillUseRecord.Clear();
			return;
		}
		Proto_C2S_Scene_Skill_use_log msg = new Proto_C2S_Scene_Skill_use_log();
		Dictionary<int, short>.Enumerator enumerator = m_SkillUseRecord.GetEnumerator();
		while (enumerator.MoveNext())
		{
			KeyValuePair<int, short> item = enumerator.Current;
			Proto_p_skill_log skillLog = new Proto_p_skill_log();
			skillLog.skillId = item.Key;
			skillLog.count = item.Value;
			
			msg.logs.Add(skillLog);
		}
		NetManager.Instance.SendMessage(msg);
		m_SkillUseRecord.Clear();
	}
    
    
	public void RoleSkillCDTick(int id, int pos, float time)
	{
        GameDispatcher.Dispatch<int, int, float>(CSharpGameEvent.C2C_BATTLE_SKILL_CD, id, pos, time);
	}

    /// <summary>
    /// On an empty magazine it returns silently, unlike RoleUseSkill, which shows a message.
    /// </summary>
    public void RoleShoot()
    {
        if (magazine <= 0)
        {
            return;
        }
        int skillID = AppDefine.WEAPONSKILL1;
        int lv = 1;
        EntityBase target = null;

        if (UseSkill(skillID, lv, camp, target, null, null, null))
        {
            Debug.Log("shoot:" + AppDefine.WEAPONSKILL1);
            magazine--;
            m_last_player_self_use_skill_tick = TimeManager.Instance.ServerTick;
        }
    }

    /// <summary>
    /// Disposes the skill controller and clears weapon heat; the singleton itself stays alive.
    /// </summary>
    public void Destruct()
    {
        SkillCtrl.Dispose();
        if (m_WeaponHeat != null)
        {
            m_WeaponHeat.Clear();
        }
    }

    public override bool IsPlayerControlMove()
    {
        // True while the joystick move vector is nonzero.
        return Singleton<MoveController>.Instance.m_moveVec != Vector3.zero;
    }
    public override bool IsPlayerSelfUsingSkill()
    {
        // Counts as using a skill for 333 server-tick units after the last self use. For example,
        // last use at 1000 means true at 1300 and false at 1333.
        return (TimeManager.Instance.ServerTick) < (m_last_player_self_use_skill_tick + 333f);
    }

    /// <summary>
    /// Setting the same state does nothing. Enabling resets AI skills; disabling stops movement and
    /// clears the AI target.
    /// </summary>
    public override RoleConst.AUTO_FIGHT_STATE AutoFight
    {
        get
        {
            return m_AutoFight;
        }
        set
        {
            if (value == m_AutoFight)
            {
                return;
            }
            m_AutoFight = value;
            if (m_AutoFight != RoleConst.AUTO_FIGHT_STATE.DISABLE)
            {
                //重置技能cd
                ResetAISkill();
            }
            else
            {
                MoveStop(true);
                if (null != m_AIMemory)
                {
                    m_AIMemory.ClearTarget();
                }
            }
        }
    }
	/// <summary>
	/// The nav point is snapped to the ground first. A zero result is treated as no point, and no
	/// move is issued.
	/// </summary>
	public  void MoveToNavPos()
	{
		Vector3 pos = EntityManager.Instance.FindNavPoint();
		pos = GetVerticalPos(pos, 3);//修正，使目标落在地面上
		if (pos != Vector3.zero)
		{
			MoveTo(pos);
		}
	}

	/// <summary>
	/// Shows the "line" and "cursor" status effects; EndShowShootHelp hides the same two.
	/// </summary>
	public void BeginShowShootHelp() {
		m_kBuffStatusEffect.ShowEffect("line");
		m_kBuffStatusEffect.ShowEffect("cursor");
	}
	public void EndShowShootHelp() {
		m_kBuffStatusEffect.HideEffect("line", true);
		m_kBuffStatusEffect.HideEffect("cursor", true);
	}

	//播放死亡动作
	public override void AniDie(EntityBase killer = null, bool isDoDieAction = true)
	{
		base.AniDie (killer,isDoDieAction);
		GlobalStateManager.PlayerState = GlobalState.PlayerState.DEAD;
		hasChangeExp = false;
		//死亡执行取消技能打断处理
		Singleton<MoveController>.GetInstance().SkillJoyEnd();

        //////////////////////////////////////////////////////////
        Singleton<MoveController>.GetInstance().LeftJoyReposition();
	}
	
    public void SetListenerEnabled(bool yes)
    {
	}

	/// <summary>
	/// Requests the listener on in every scene type except SINGLE_ARENA.
	/// </summary>
	protected override void OnResLoaded()
	{
		base.OnResLoaded();
		if (SceneController.Instance.CurrentScene.SceneType != (int)TargetMode.SINGLE_ARENA)
		{
			SetListenerEnabled(true);
		}
			else
		{
			SetListenerEnabled(false);
		}
	}
	
	
	//单人竞技中隐身效果
    public override void HideMe(bool yes)
    {
        if (yes) //隐身打开
        {
			SemiTransEffect.Active ();
			
			if (m_kHud != null && m_kHud.m_ImgEye != null)
			{
				m_kHud.m_ImgEye.SetActive(true);
			}
        }else
		{
			SemiTransEffect.Deactive ();
			
			if (m_kHud != null && m_kHud.m_ImgEye != null)
			{
				m_kHud.m_ImgEye.SetActive(false);
			}
		}
    }
	
	public void SetCanAttack()
	{
	}
	
	
	
	/// <summary>
	/// true sets the controller's backDirection to -1, false sets it to 1.
	/// </summary>
	public void SetFingerBackControl(bool yes)
	{
		if(yes)
		{
			Singleton<MoveController>.Instance.backDirection = -1;
		}
		else
		{
			Singleton<MoveController>.Instance.backDirection = 1;
		}
	}
	
	public bool endPlayAddScore = true;
	/// <summary>
	/// Pending score values waiting for the HUD.
	/// </summary>
	Queue<AddScoreMsg> m_queueMsg = new Queue<AddScoreMsg>();
	/// <summary>
	/// Zero values are dropped; others are queued with type 1 and an empty message.
	/// </summary>
	public void ShowAddScore( int value)
	{
		if (value == 0)
		{
			return;
		}
		AddScoreMsg score = new AddScoreMsg();
		score.type = 1;
		score.msg = string.Empty;
		score.value = value;
		m_queueMsg.Enqueue(score);
	}

	/// <summary>
	/// Releases one score only while endPlayAddScore is true and a HUD exists, then clears the
	/// flag. The next score waits until the public flag is set back to true, and the queue keeps
	/// growing while there is no HUD.
	/// </summary>
	public void OnShowAddScore(float dt)
	{
		if (endPlayAddScore && m_queueMsg.Count > 0 && m_kHud != null)
		{
			endPlayAddScore = false;
			
			AddScoreMsg score =  m_queueMsg.Dequeue();
			m_kHud.UpdateScore(score.value);
		}
	}
	
	
	/// <summary>
	/// Restores skill use, visibility, the unhidden look and the normal back direction.
	/// </summary>
	public void ResetXXX()
	{
		canUseSkill = true;
		HideMe(false);
		
		visible = true;
		SetFingerBackControl(false);
	}

    public override string GetNameAndLevel()
    {
        // Formats as "(level)Name", e.g. "(5)" followed by the role name.
        return '('+m_Level.ToString()+')'+DataEntry.roleModel.Name;
    }

    //改变等级
    public override void ChangeLevel(int newLevel)
    {
        // Only a rise in level plays effect 6809, resets the exp bar to 0 and plays sound UI007.
        // The base change and C2C_LV_CHANGE run for every call.
        if (newLevel > m_Level)
        { 
            PlayLeveupEffect(6809);
            UpdateExp(0);
            Engine.SoundManager.Instance.PlaySoundId("UI007");
        }
        base.ChangeLevel(newLevel);
        GameDispatcher.Dispatch(CSharpGameEvent.C2C_LV_CHANGE);
    }

    protected override void ChangePower(float value, float max)
    {
        base.ChangePower(value, max);
        GameDispatcher.Dispatch(CSharpGameEvent.C2C_POWER_CHANGE);
    }

    //改变经验值
	protected override void ChangeExp(int newExp)
    {
        base.ChangeExp(newExp);

        // Row keys are protoId * 100 + level. For proto 2 at level 5, key 206 holds the level 6
        // requirement and key 205 the level 5 one.
        int lvexpById = m_protoId * 100 + m_Level + 1;

        RoleLevelAttrVo lvVo = DataEntry.roleModel.GetRoleLvAttributeVo(lvexpById, m_Level + 1);
        int nowNeedExp = newExp;
        int totalNeedExp = 0;
        if (lvVo != null)
        {
			int needExp = lvVo.expneed; 
            totalNeedExp = needExp;

            // Above level 1 the bar shows progress within the current level. For example, needs of
            // 600 and 1000 with newExp 800 give 200 / 400 = 0.5. At level 1, newExp is divided by
            // the full requirement, and a missing next-level row leaves the bar unchanged.
            if(m_Level > 1)
			{
				int lvexpById2 = m_protoId * 100 + m_Level; 
				RoleLevelAttrVo lvVo2 = DataEntry.roleModel.GetRoleLvAttributeVo(lvexpById2, m_Level);
				nowNeedExp = newExp - lvVo2.expneed;
				
				totalNeedExp = needExp - lvVo2.expneed;
			}
			float newValue = ((float)nowNeedExp) / ((float)totalNeedExp);

            UpdateExp( newValue);
        }
    }
	
    
	//根据等级修改体型
    public override int UpdateBodyScale(int level)
    {
		int bodyScale = base.UpdateBodyScale(level);
		return bodyScale;
    }
    
    
    private void DoSysMove(float dt)
    {
    }

    public void PlayAddHpEffect(uint effectId)
    {
    }
    #region 玩家特殊的播放效果

    /// <summary>
    /// A zero id is ignored. Once loaded, the effect is parented to BuffPoint_2 with end time 1 and
    /// played, and at its end it is stopped, released and detached. PlayLeveupEffect follows the
    /// same flow on BuffPoint_1.
    /// </summary>
    public void PlayerEatBallEffect(uint effectId)
    {
        if (effectId > 0)
        {
            //播放回调
            IzCommonEffect.ON_END onEndCallback = (IzCommonEffect kEffect, string strAniName, object kArg) =>
            {
                if (null != kEffect)
                {
                    kEffect.Stop();
                    kEffect.Release(true);
                    kEffect.m_kTRS.parent = null;
                }
            };

            IzCommonEffect.ON_LOAD_RES_FINISH onloadFinish = (IzCommonEffect kEffect, bool bSucceed, object kArg) =>
            {
                if (bSucceed)
                {
                    kEffect.SetNotCacheEffectEndTime(1);
                    kEffect.m_kTRS.SetParentExt(BuffPoint_2);
                    kEffect.m_kGO.ResetAll();
                    kEffect.Play();
                }
            };
            IzCommonEffect kNewEffect = IzCommonEffectManager.ms_kSig.CreateEffect(effectId);
            kNewEffect.SetEndCallback(onEndCallback);
            kNewEffect.LoadResByType(onloadFinish);
        }
    }
    /// <summary>
    /// 播放升级效果
    /// </summary>
    public void PlayLeveupEffect(uint effectId)
    {
        if (effectId > 0)
        {
            //播放回调
            IzCommonEffect.ON_END onEndCallback = (IzCommonEffect kEffect, string strAniName, object kArg) =>
            {
                if (null != kEffect)
                {
                    kEffect.Stop();
                    kEffect.Release(true);
                    kEffect.m_kTRS.parent = null;
                }
            };

            IzCommonEffect.ON_LOAD_RES_FINISH onloadFinish = (IzCommonEffect kEffect, bool bSucceed, object kArg) =>
            {
                if (bSucceed)
                {
                    kEffect.SetNotCacheEffectEndTime(1);
                    kEffect.m_kTRS.SetParentExt(BuffPoint_1);
                    kEffect.m_kGO.ResetAll();
                    kEffect.Play();
                }
            };
            IzCommonEffect kNewEffect = IzCommonEffectManager.ms_kSig.CreateEffect(effectId);
            kNewEffect.SetEndCallback(onEndCallback);
            kNewEffect.LoadResByType(onloadFinish);
        }
	}
	
    #endregion


    /// <summary>
    /// The same text is shown as a green quick tip and logged as an error.
    /// </summary>
    public void LogAndTips(int eid, string msg, string position)
    {
        string str = "LogAndTips = " + eid.ToString() + "   dir =" + msg + "  pos="+position;
        QuickTips.ShowGreenQuickTips(str);
        Logger.LogError(str);
    }
    
}

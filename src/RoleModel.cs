/*
 * Keeps the local player's role state in one model. Profile values come from the login and
 * scene-entry initializers. Live updates come from server protocol handlers registered in the
 * constructor and in InitRoleAttr. Read-only configuration tables are loaded by the Parse methods
 * and queried by the Get methods. Owned costume skins are kept per body position, each with an
 * expiry timestamp compared against the server clock, and the avatar helpers read that map to
 * choose what to wear and rebuild the displayed avatar. Attribute notices fill parallel flat and
 * percent arrays from which final values are derived, and handlers dispatch GameDispatcher events
 * only after the state is updated.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using SprotoType;
using Newtonsoft;
using LuaInterface;
using LuaFramework;
using Engine;
using Engine.Utility;
using System.Collections;
using DG.Tweening;
using System.IO;


public class RoleModel : BaseModel {
    /// <summary>
    /// Attribute rows grouped first by role proto id, then by level; filled by ParseConfig and read
    /// through GetAttributeVo, which returns null when either key is absent.
    /// </summary>
    private Dictionary<int, Dictionary<int, RoleAttributeVo>> m_roleAttrDic;
    private Dictionary<int, RoleProtoVo> m_roleProtoDic;

    private Dictionary<int, RoleProtoVo> m_weaponProtoDic;//武器信息
    private Dictionary<int, WeaponNewVo> m_weaponNewDic;//武器信息

    private Dictionary<int, RoleExpVo> m_roleExpDic;

    private Dictionary<int, RoleAttrFactorVo> m_roleAttrFactor;
    private Dictionary<int, CarrierVo> m_carrierDic;
    private Dictionary<int, BattleLevelVo> m_battleLevelDic;
    private Dictionary<int, RoleSoundVo> m_roleSoundDic;
    private Dictionary<int, RoleLvVo> m_roleLvDic;
    /// <summary>
    /// Older level-attribute table, keyed first by a row id that callers build as protoId * 100 +
    /// level, then by level. GetRoleLvAttributeVo and GetRoleLevAttrSkill read it only when
    /// SceneType is 54, and GetAllRoleSkill walks all of it.
    /// </summary>
    private Dictionary<int, Dictionary<int, RoleLevelAttrVo>> m_roleLvAttrDic;
    /// <summary>
    /// Same two-level layout as m_roleLvAttrDic, loaded by ParseRoleLvAttrNew; used for every other
    /// scene type and always by the methods ending in New.
    /// </summary>
    private Dictionary<int, Dictionary<int, RoleLevelAttrVo>> m_roleLvAttrDicNew;

    private Dictionary<int, RolePreLoadVo> m_rolePreLoadDic;//角色预加载

    private int m_iRoleId;

    public int RoleId
    {
        get { return m_iRoleId; }
        set { m_iRoleId = value; }
    }

    private int m_iProtoId;
    private int m_iGunId;

    private int m_iLv = 1;
    private int m_skill_id;
    private int m_photoId;
    private string m_Name;
    private string m_NickName;
    private string m_QianMing;

    private string m_Pos;//角色位置
    private int m_Dan;
    private int m_Star;
    private int m_Cup;
    private int m_MaxCup;
    private int m_Coin;
    private int m_Fensi;
    private int m_Guanzhu;
    private int m_Fight;
    private int m_Dianzan;
    private int m_Zan;
    private List<Proto_p_role_brief_info> m_Zanlist;

    private int m_Rongyu;
    private int m_CurGun;
    private List<global::Proto_p_item> m_GunList;
    private int m_Label1;
    private int m_Label2;
    private int m_Label3;
    private int m_Label7;
    private int m_Label8;
    private int m_Label9;

    private int m_Nick;

    private int m_iSceneId;
    private int m_iSceneType;
    public float m_EnterPosX;
    public float m_EnterPosY;
    public float m_EnterPosZ;

    //联盟
    private int m_LeagueID;
    private string m_LeagueName;
    private sbyte m_LeagueLv;//联盟等级
    private sbyte m_LeaguePost;//职务
    private sbyte m_Epos;//见习弟子0：初始 1:弟子 2:精英弟子 3:小队长 4:分队长 5:大队长 6:思过崖 7:长老 8:叛逆

    private int m_Vigour;//体力值
    private int m_VigourBuy;//购买体力次数
    private int m_VigourCount;//战斗次数

    /// <summary>
    /// Vip等级
    /// </summary>
    private int m_iVipLv;
    private int m_iPveTowerLevel;
    private RoleConst.AUTO_FIGHT_STATE m_enumAutoFightState;

    //形象
    private Proto_p_human_avatar_info m_Avatar;
    private int m_BodyPrefabId;
    private int m_HeadPrefabId;
    private int m_gunPrefabId;
    private int m_wingPrefabId;
    private int m_iBtscore;
    private int m_force;

    /// <summary>
    /// Battle score before and after the latest change, set together in OnAttrNotice so the
    /// power-up popup can show the transition.
    /// </summary>
    private int m_iBeforBtScore;
    private int m_iAfterBtScore;

    /// <summary>
    /// Equipped items keyed by slot position; GetEquip and GetEquipItemNumById read it and Destruct
    /// clears it.
    /// </summary>
    private Dictionary<int, Proto_detailItemInfo> m_dicEquip;
    /// <summary>
    /// Bag items; lookups by item proto id scan every value, because the dictionary is not keyed by
    /// proto id.
    /// </summary>
    private Dictionary<int, Proto_detailItemInfo> m_dicBagDetail;
    private Dictionary<int, int> m_dicMoney;
    private List<int> m_PraiseList;
    private int m_remainPraiseNum;

    // 是否处在5v5房间中
    private bool m_isIn5v5State = false;
    private Dictionary<int, float> m_dicItemDetail;
    private Dictionary<int, float> m_dicSuitAttr;

    /// <summary>
    /// Root UI canvas found by name in the constructor. It can still be null at that point, so
    /// every loading-mask user looks it up again before use.
    /// </summary>
    private GameObject m_uiCanvas;

    //签名
    private string m_sign;

    private bool m_canPlayWorldVoice;
    private bool m_canPlayTeamVoice;
    private bool m_canRevMessage = true;
    private bool m_canRevFrdInvite = true;
    private bool m_canPlayLianMengVoice = true;

    public Queue<Proto_detailItemInfo> getItemIdQuench;
    public Queue<string> fromServerError = new Queue<string>();

    private int m_oldLevel;
    public bool openFuncPanelActive=false;

    //************************************
    public int m_guideParamLv = 0;  //引导参数，获取前多少位玩家
    public bool isPlayingStory;
    public int upLoadID;
    public bool isFirstDay;
    public bool isGameEnd = false;
    public int needShowGetSkill = 0;    //-1 需要显示 0 默认 >0 显示第几个

    public bool autoAimMode;
    //*******************************

    private int m_Sex;
    private int m_iExp;
    private int m_iGold;
    /// <summary>
    /// Owned costume skins per body position (the DB item Type). Each entry holds the worn skin_id,
    /// where 0 means nothing is worn, and the owned skins with expiry timestamps, where an expire
    /// of 0 marks a permanent skin.
    /// </summary>
    private Dictionary<int, RoleSkinInfo> m_RoleSkinList;
    private List<WeaponInfo> m_WeaponList;
    private int m_Title;
    private string m_HeadIcon;
    private float m_BolletTimeNum;
    private float m_BolletTimePer;
    private float m_AtkDisNum;
    private float m_AtkDisPer;
    private float m_SkillDisNum;
    private float m_SkillDisPer;
    private float m_AtkEnergyUpNum;
    private float m_AtkEnergyUpPer;
    private float m_SkillEnergyUpNum;
    private float m_SkillEnergyUpPer;
    private int m_RunsIndex;
    private int m_TeamID;
    private int m_TeamTotal;
    private int m_ActionTimer;

    public bool IsAutoShoot = true;
    /// <summary>
    /// Used as sets, with key and value always the same id; filled by OnUpdateProtoSkill and
    /// checked by IsSkillOpen and IsCharOpen.
    /// </summary>
    private Dictionary<int, int> m_mySkillDic = new Dictionary<int, int>();
    private Dictionary<int, int> m_myProtoDic = new Dictionary<int, int>();

    /// <summary>
    /// The collections are created before AddEventListener runs, so handlers that arrive afterwards
    /// find them allocated.
    /// </summary>
    public RoleModel() {
        m_Zanlist = new List<Proto_p_role_brief_info>();
        getItemIdQuench = new Queue<Proto_detailItemInfo>();
        m_dicEquip = new Dictionary<int, Proto_detailItemInfo>();
        m_dicBagDetail = new Dictionary<int, Proto_detailItemInfo>();
        m_dicSuitAttr = new Dictionary<int, float>();
        m_roleAttrFactor = new Dictionary<int, RoleAttrFactorVo>();
        m_GunList = new List<global::Proto_p_item>();
        m_RoleSkinList = new Dictionary<int, RoleSkinInfo>();
        m_WeaponList = new List<WeaponInfo>();
        m_PraiseList = new List<int>();

        AddEventListener();
        m_uiCanvas = GameObject.Find("UGUIRootCanvas");
    }

    /// <summary>
    /// Registers the live-update handlers for this instance. Each handler casts the incoming
    /// message to its concrete protocol type before reading it.
    /// </summary>
    private void AddEventListener() {
        ProtocolMediator.Instance.AddCmdListener(ProtoMap.ID_S2C_Role_MoneyUpdate, onMoneyUpdate);
        ProtocolMediator.Instance.AddCmdListener(ProtoMap.ID_S2C_Role_Change_photo_id, OnChangePhoto);
        ProtocolMediator.Instance.AddCmdListener(ProtoMap.ID_S2C_Scene_Human_view_change, OnViewChange);
        ProtocolMediator.Instance.AddCmdListener(ProtoMap.ID_S2C_Role_RetRoleChangeSign, OnSignChange);
        ProtocolMediator.Instance.AddCmdListener(ProtoMap.ID_S2C_Role_AttrNotice, OnAttrNotice);
        ProtocolMediator.Instance.AddCmdListener(ProtoMap.ID_S2C_Role_Update_proto_skill, OnUpdateProtoSkill);
    }

    //已开启的角色与技能
    private void OnUpdateProtoSkill(ProtoBase protocalData) {
        Proto_S2C_Role_Update_proto_skill proto = protocalData as Proto_S2C_Role_Update_proto_skill;
        // Ids are only added and never removed, so the open sets grow across messages; the
        // existing and newly opened lists are merged the same way.
        foreach (int id in proto.proto_list) m_myProtoDic[id] = id;
        foreach (int id in proto.new_proto_list) m_myProtoDic[id] = id;
        foreach (int id in proto.skill_list) m_mySkillDic[id] = id;
        foreach (int id in proto.new_skill_list) m_mySkillDic[id] = id;
        isFirstDay = proto.is_first_day == 1;
        // Dispatched after isFirstDay is written, so listeners that read it see the new value.
        GameDispatcher.Dispatch(CSharpGameEvent.C2C_FIRSTDAY_BACK);
    }

    //金钱更新
    private void onMoneyUpdate(ProtoBase protocalData) {
        Proto_S2C_Role_MoneyUpdate proto = protocalData as Proto_S2C_Role_MoneyUpdate;
        // The server value replaces the stored coin total rather than being added to it.
        m_Coin = proto.value;
        GameDispatcher.Dispatch(CSharpGameEvent.C2C_MONEY_UPDATE_STORE);
    }

    //修改头像
    private void OnChangePhoto(ProtoBase protocalData) {
        Proto_S2C_Role_Change_photo_id proto = protocalData as Proto_S2C_Role_Change_photo_id;
        // A photo id of 0 is treated as a failed change: only the error tip is shown and the
        // stored photo id stays as it was.
        if (proto.photo_id == 0) {
            string msg = StringFilterUtil.GetMsgByMessageID(1086);
            QuickTips.ShowRedQuickTips(msg);
        } else {
            m_photoId = proto.photo_id;
            GameDispatcher.Dispatch(CSharpGameEvent.C2C_PHOTO_CHANGE_LOGIN);
            GameDispatcher.Dispatch(CSharpGameEvent.C2C_PHOTO_CHANGE_KONGJIAN);
        }
    }

    private void OnPicUploadResult(ProtoBase protocalData) {
    }

    private void OnUploadPic(ProtoBase protocalData) {
    }

    //外观变化
    private void OnViewChange(ProtoBase protocalData) {
        Proto_S2C_Scene_Human_view_change proto = protocalData as Proto_S2C_Scene_Human_view_change;
        // Only property type 1 is handled, and its value is written as the Nick field. Other
        // property types are ignored.
        if (proto.property_type == 1) {
            if (proto.role_id == DataEntry.roleModel.RoleId) {
                DataEntry.roleModel.Nick = proto.property;
                GameDispatcher.Dispatch(CSharpGameEvent.C2C_MAIN_NICK_UPDATE);
            } else {
                // The entity for role_id must already exist in EntityManager, because the cast
                // result is used without a null check.
                EntityPlayer player = EntityManager.Instance.GetEntity(proto.role_id) as EntityPlayer;
                player.Nick = proto.property;
                GameDispatcher.Dispatch<object>(CSharpGameEvent.C2C_OTHER_NICK_UPDATE, player);
            }
        }
    }

    //修改签名
    private void OnSignChange(ProtoBase protoData) {
        Proto_S2C_Role_RetRoleChangeSign proto = protoData as Proto_S2C_Role_RetRoleChangeSign;
        m_sign = proto.sign;
        string msg = StringFilterUtil.GetMsgByMessageID(1040);
        QuickTips.ShowGreenQuickTips(msg);
    }

    //属性变化
    private void OnAttrNotice(ProtoBase protoData) {
        Proto_S2C_Role_AttrNotice proto = protoData as Proto_S2C_Role_AttrNotice;
        // Ids below 100 carry flat values, and ids from 100 up carry the percent for id - 100.
        // Example: id 5 = 200 and id 105 = 0.1 give m_AttrFixed[5] = 200 and m_AttrPercent[5] =
        // 0.1. Indexes must fit the 29-entry arrays, so valid ids are 0-28 and 100-128.
        for (int i = 0; i < proto.attrChange.Count; i++) {
            int attrId = proto.attrChange[i].id;
            float attrVal = proto.attrChange[i].val;
            if (attrId < 100) {
                m_AttrFixed[attrId] = attrVal;
            } else {
                attrId -= 100;
                m_AttrPercent[attrId] = attrVal;
            }
            // Recomputed after each entry, so the final value reflects both parts whatever their
            // arrival order; in the example above m_AttrFinal[5] = 200 * 1.1 = 220.
            m_AttrFinal[attrId] = m_AttrFixed[attrId] * (1f + m_AttrPercent[attrId]);
        }
        GameDispatcher.DispatchToLua(CSharpGameEvent.C2L_ROLE_ATTR_UPDATE, null, null, null);
        // Score events fire only when the score actually changes. The popup is skipped when the
        // previous score was 0, as before the first notice or after Destruct.
        if (m_iBtscore != proto.btscore) {
            m_iBeforBtScore = m_iBtscore;
            m_iBtscore = proto.btscore;
            m_iAfterBtScore = m_iBtscore;
            GameDispatcher.Dispatch<object>(CSharpGameEvent.C2C_ROLE_EVENT_UPDATE_BTSCORE, proto);
            GameDispatcher.DispatchToLua(CSharpGameEvent.C2L_ROLE_EVENT_UPDATE_BTSCORE, proto, null, null);
            GameDispatcher.DispatchToLua(CSharpGameEvent.C2L_ROLE_BTSCORE_UPDATE_ONCE, null, null, null);
            if (m_iBeforBtScore != 0) {
                PowerUpImage.ShowPowerUp(m_iBeforBtScore, m_iAfterBtScore);
            }
        }
    }

    #region 成员属性

    public Proto_p_human_avatar_info Avatar {
        get { return m_Avatar; }
        set { m_Avatar = value; }
    }

    public int BodyPrefabId {
        get { return m_BodyPrefabId; }
        set { m_BodyPrefabId = value; }
    }

    public int HeadPrefabId {
        get { return m_HeadPrefabId; }
        set { m_HeadPrefabId = value; }
    }

    public int GunPrefabId {
        get { return m_gunPrefabId; }
        set { m_gunPrefabId = value; }
    }

    public int WingPrefabId {
        get { return m_wingPrefabId; }
        set { m_wingPrefabId = value; }
    }

    public int GunId {
        get { return m_iGunId; }
        set { m_iGunId = value; }
    }

    public int SkillID {
        get { return m_skill_id; }
        set { m_skill_id = value; }
    }

    public int ProtoId {
        // An unset proto id of 0 reads back as 1, so callers always receive a usable proto id.
        get { return m_iProtoId == 0 ? 1 : m_iProtoId; }
        set { m_iProtoId = value; }
    }

    public string SignStr {
        get { return m_sign; }
    }

    public int SceneId {
        get { return m_iSceneId; }
        set { m_iSceneId = value; }
    }

    public int SceneType
    {
        get { return m_iSceneType; }
        set { m_iSceneType = value; }
    }

    public int Force {
        get { return m_force; }
    }

    public float EnterPosX {
        get { return m_EnterPosX; }
    }

    public float EnterPosY {
        get { return m_EnterPosY; }
    }
    public float EnterPosZ {
        get { return m_EnterPosZ; }
    }

    public int Btscore {
        get { return m_iBtscore; }
    }

    public string Name
    {
        get { return m_Name; }
        set { m_Name = value; }
    }
    public string NickName
    {
        get { return m_NickName; }
        set { m_NickName = value; }
    }
    public string QianMing
    {
        get { return m_QianMing; }
        set { m_QianMing = value; }
    }
    public int Dan {
        get { return m_Dan; }
        set { m_Dan = value; }
    }

    public int Cup
    {
        get { return m_Cup; }
        set { m_Cup = value; }
    }

    public int MaxCup {
        get { return m_MaxCup; }
        set { m_MaxCup = value; }
    }

    public int Nick {
        get { return m_Nick; }
        set { m_Nick = value; }
    }

    public int Lv {
        get { return m_iLv; }
        set { m_iLv = value; }
    }

    public int Title {
        get { return m_Title; }
        set { m_Title = value; }
    }

    public int OldLv {
        get { return m_oldLevel; }
        set { m_oldLevel = value; }
    }

    public string HeadIcon
    {
        get { return m_HeadIcon; }
        set { m_HeadIcon = value; }
    }

    public int Vigour {
        get { return m_Vigour; }
    }

    public int GuideParam {
        get { return m_guideParamLv; }
        set { m_guideParamLv = value; }
    }

    public int VigourBuy {
        get { return m_VigourBuy; }
    }

    public int VigourCount {
        get { return m_VigourCount; }
    }

    public int VipLv {
        get { return m_iVipLv; }
    }

    public int Exp {
        get { return m_iExp; }
    }

    public float BolletTimeNum
    {
        get { return m_BolletTimeNum; }
    }

    public float BolletTimePer
    {
        get { return m_BolletTimePer; }
    }

    public float AtkDisNum
    {
        get { return m_AtkDisNum; }
    }

    public float AtkDisPer
    {
        get { return m_AtkDisPer; }
    }

    public float SkillDisNum
    {
        get { return m_SkillDisNum; }
    }

    public float SkillDisPer
    {
        get { return m_SkillDisPer; }
    }

    public float AtkEnergyUpNum
    {
        get { return m_AtkEnergyUpNum; }
    }

    public float AtkEnergyUpPer
    {
        get { return m_AtkEnergyUpPer; }
    }

    public float SkillEnergyUpNum
    {
        get { return m_SkillEnergyUpNum; }
    }

    public float SkillEnergyUpPer
    {
        get { return m_SkillEnergyUpPer; }
    }

    public int RunesIndex
    {
        get { return m_RunsIndex; }
        set { m_RunsIndex = value; }
    }

    public int TeamID
    {
        get { return m_TeamID; }
        set { m_TeamID = value; }
    }

    public int TeamTotal
    {
        get { return m_TeamTotal; }
        set { m_TeamTotal = value; }
    }

    public bool CanRevMessage
    {
        get { return m_canRevMessage; }
        set { m_canRevMessage = value; }
    }
    public bool CanRevFrdInvite
    {
        get { return m_canRevFrdInvite; }
        set { m_canRevFrdInvite = value; }
    }

    public bool CanPlayWorldVoice
    {
        get {
            // A saved preference, when present, overrides the cached field and is stored as 1 for
            // on and 0 for off. Without a saved value, world and team voice start off and league
            // voice starts on.
            if (PlayerPrefs.HasKey("PlayWorldVoice")) {
                m_canPlayWorldVoice = PlayerPrefs.GetInt("PlayWorldVoice") == 0 ? false : true;
            }
            return m_canPlayWorldVoice;
        }
        set
        {
            // The setter writes through to PlayerPrefs so the choice persists; the getters for
            // team and league voice follow the same pattern.
            m_canPlayWorldVoice = value;
            if (m_canPlayWorldVoice) {
                PlayerPrefs.SetInt("PlayWorldVoice", 1);
            } else {
                PlayerPrefs.SetInt("PlayWorldVoice", 0);
            }
        }
    }
    public bool CanPlayTeamVoice
    {
        get {
            if (PlayerPrefs.HasKey("PlayTeamVoice")) {
                m_canPlayTeamVoice = PlayerPrefs.GetInt("PlayTeamVoice") == 0 ? false : true;
            }
            return m_canPlayTeamVoice;
        }
        set
        {
            m_canPlayTeamVoice = value;
            if (m_canPlayTeamVoice) {
                PlayerPrefs.SetInt("PlayTeamVoice", 1);
            } else {
                PlayerPrefs.SetInt("PlayTeamVoice", 0);
            }
        }
    }

    public bool CanPlayLianMengVoice
    {
        get {
            if (PlayerPrefs.HasKey("PlayLianMengVoice")) {
                m_canPlayLianMengVoice = PlayerPrefs.GetInt("PlayLianMengVoice") == 0 ? false : true;
            }
            return m_canPlayLianMengVoice;
        }
        set
        {
            m_canPlayLianMengVoice = value;
            if (m_canPlayLianMengVoice) {
                PlayerPrefs.SetInt("PlayLianMengVoice", 1);
            } else {
                PlayerPrefs.SetInt("PlayLianMengVoice", 0);
            }
        }
    }
    public int Weapon {
        get { return 1601; }
    }

    public int LeagueID {
        get { return m_LeagueID; }
        set { m_LeagueID = value; }
    }

    public string LeagueName {
        get { return m_LeagueName; }
        set { m_LeagueName = value; }
    }

    public int PhotoID {
        get { return m_photoId; }
        set { m_photoId = value; }
    }

    public sbyte LeagueLv {
        get { return m_LeagueLv; }
        set { m_LeagueLv = value; }
    }

    public sbyte LeaguePost {
        get { return m_LeaguePost; }
        set { m_LeaguePost = value; }
    }

    public sbyte Epos {
        get { return m_Epos; }
        set { m_Epos = value; }
    }

    public bool IsIn5v5State {
        get { return m_isIn5v5State; }
        set { m_isIn5v5State = value; }
    }

    public int PveTowerLevel {
        get { return m_iPveTowerLevel; }
        set { m_iPveTowerLevel = value; }
    }

    public int Star
    {
        get { return m_Star; }
        set { m_Star = value; }
    }

    public int Fensi
    {
        get { return m_Fensi; }
        set { m_Fensi = value; }
    }

    public int Guanzhu
    {
        get { return m_Guanzhu; }
        set { m_Guanzhu = value; }
    }

    public int Fight
    {
        get { return m_Fight; }
        set { m_Fight = value; }
    }

    public int Dianzan
    {
        get { return m_Dianzan; }
        set { m_Dianzan = value; }
    }

    public int Zan
    {
        get { return m_Zan; }
        set { m_Zan = value; }
    }

    public int Sex
    {
        get { return m_Sex; }
        set { m_Sex = value; }
    }

    public string Pos
    {
        get { return m_Pos; }
        set { m_Pos = value; }
    }

    public int Coin
    {
        get { return m_Coin; }
        set { m_Coin = value; }
    }

    public int Gold
    {
        get { return m_iGold; }
        set { m_iGold = value; }
    }
    public int Rongyu
    {
        get { return m_Rongyu; }
        set { m_Rongyu = value; }
    }

    public int CurGun
    {
        get { return m_CurGun; }
        // The setter also copies the gun id into the main role entity so the two stay in step.
        set { m_CurGun = value;EntityMainRole.Instance.m_gunId = value; }
    }

    public List<global::Proto_p_item> GunList
    {
        get { return m_GunList; }
        set { m_GunList = value; }
    }

    public List<WeaponInfo> WeaponList
    {
        get { return m_WeaponList; }
        set { m_WeaponList = value; }
    }

    public Dictionary<int,RoleSkinInfo> SkinList
    {
        get { return m_RoleSkinList; }
        set { m_RoleSkinList = value; }
    }

    public int Label1
    {
        get { return m_Label1; }
        set { m_Label1 = value; }
    }

    public int Label2
    {
        get { return m_Label2; }
        set { m_Label2 = value; }
    }

    public int Label3
    {
        get { return m_Label3; }
        set { m_Label3 = value; }
    }

    public int Label7
    {
        get { return m_Label7; }
        set { m_Label7 = value; }
    }

    public int Label8
    {
        get { return m_Label8; }
        set { m_Label8 = value; }
    }
    public int Label9
    {
        get { return m_Label9; }
        set { m_Label9 = value; }
    }

    //赞记录
    public List<Proto_p_role_brief_info> Zanlist
    {
        get { return m_Zanlist; }
        set { m_Zanlist = value; }
    }

    public RoleConst.AUTO_FIGHT_STATE AutoFightState
    {
        get { return m_enumAutoFightState; }
        set { m_enumAutoFightState = value; }
    }

    #endregion

    #region 配置表解析


    public void ParseRoleCarrierConfig(string tableName, string errorTips) {
        // Each Parse method replaces its whole table with a freshly read one. A lookup made before
        // the matching Parse call dereferences a null table.
        m_carrierDic = TextReader.ReadConfigs<int, CarrierVo>(tableName, errorTips);
    }

    public void ParseRoleBattleLevelConfig(string tableName, string errorTips) {
        m_battleLevelDic = TextReader.ReadConfigs<int, BattleLevelVo>(tableName, errorTips);
    }

    public void ParseRoleAttrFactor(string tableName, string errorTips) {
        m_roleAttrFactor = TextReader.ReadConfigs<int, RoleAttrFactorVo>(tableName, errorTips);
        // Touches DamSettle.Instance after the factor table is loaded; the returned instance is
        // not kept.
        DamSettle st = DamSettle.Instance;
    }

    public void ParseRoleLv(string tableName, string errorTips) {
        m_roleLvDic = TextReader.ReadConfigs<int, RoleLvVo>(tableName, errorTips);
    }

    //解析角色新的升级属性
    public void ParseRoleLvAttrNew(string tableName, string errorTips) {
        // Rows are read keyed by string, then regrouped into a two-level map on the fields id and
        // lv, so that lookups take a row id and a level.
        Dictionary<string, RoleLevelAttrVo> dic = JSONReader.ReadConfigs<string, RoleLevelAttrVo>(tableName, errorTips);
        //新的解析方式
        List<RoleLevelAttrVo> list = new List<RoleLevelAttrVo>(dic.Values);
        m_roleLvAttrDicNew = GameTools.List2Dictionary<int, int, RoleLevelAttrVo>(list, "id", "lv");
    }

    //解析预加载
    public void ParsePreloadConfig(string tableName, string errorTips) {
        m_rolePreLoadDic = JSONReader.ReadConfigs<int, RolePreLoadVo>(tableName, errorTips);
    }
    //解析角色的升级属性
    public void ParseRoleLvAttr(string tableName, string errorTips)
    {
        Dictionary<string, RoleLevelAttrVo> dic = JSONReader.ReadConfigs<string, RoleLevelAttrVo>(tableName, errorTips);
        //新的解析方式
        List<RoleLevelAttrVo> list = new List<RoleLevelAttrVo>(dic.Values);
        m_roleLvAttrDic = GameTools.List2Dictionary<int, int, RoleLevelAttrVo>(list, "id", "lv");
    }

    //解析角色的Sound
    public void ParseRoleSound(string tableName, string errorTips)  {
        m_roleSoundDic = TextReader.ReadConfigs<int, RoleSoundVo>(tableName, errorTips);
    }

    //将角色配置文件解析到m_roleProtoDic中
    public void ParseRoleProto(string tableName, string errorTips) {
        var itemFileDic = JSONReader.ReadConfigs<int, RoleProtoVo>(tableName, errorTips);
        m_roleProtoDic = itemFileDic;
    }

    public void ParseWeaponProto(string tableName, string errorTips) {
        m_weaponProtoDic = JSONReader.ReadConfigs<int, RoleProtoVo>(tableName, errorTips);
    }

    public void ParseWeaponConfig(string tableName, string errorTips) {
        m_weaponNewDic = JSONReader.ReadConfigs<int, WeaponNewVo>(tableName, errorTips);
    }

    //解析角色的属性
    public void ParseConfig(string tableName, string errorTips) {
        List<RoleAttributeVo> list = TextReader.ReadConfigList<RoleAttributeVo>(tableName, errorTips);
        // Groups the flat row list by protoId, then by lv, for GetAttributeVo.
        m_roleAttrDic = GameTools.List2Dictionary<int, int, RoleAttributeVo>(list, "protoId", "lv");
    }

    //解析角色经验表
    public void ParseExpConfig(string tableName, string errorTips) {
        m_roleExpDic = TextReader.ReadConfigs<int, RoleExpVo>(tableName, errorTips);
        //解析名字
        using (var enumerator = m_roleExpDic.GetEnumerator()) {
            while (enumerator.MoveNext()) {
                RoleExpVo item = enumerator.Current.Value;
                ParsStr(item.sysName, out item.sysNameList);
            }
        }
    }

    //解析系统名称
    void ParsStr(string srcStr, out List<string> StrList) {
        // Null input gives an empty list; otherwise the parts are kept in order, so "a|b" becomes
        // ["a", "b"].
        StrList = new List<string>();
        if (srcStr == null) return;
        var arry = srcStr.Split('|');
        for (int i = 0; i < arry.Length; i++) {
            StrList.Add(arry[i]);
        }
    }

    public void InitUserInfo(int sex, int level, int exp, int gold, int first)
    {
        m_Sex = sex;
        // The new level is compared before m_iLv is overwritten, so the SDK level log fires only
        // on a real increase, and never when first is 1.
        if (level > m_iLv && first != 1) {
            if (GameConfig.isPlatformSDK)
            {
                PluginTool.GetInstance().LogRoleLevel(level.ToString(), "1");
            }
        }
        m_iLv = level;
        m_iExp = exp;
        m_iGold = gold;

        MyAvatar.Info.sex = sex;

        Debug.LogWarningFormat("InitUserInfo >>>> sex {0}, lv {1}, exp {2}, gold {3}", sex, level, exp, gold);
        // Platform SDK builds ask the SDK for the city, while other builds send an empty position
        // instead.
        if (GameConfig.isPlatformSDK) {
            PluginTool.GetInstance().GetCity();
        } else {
            PluginCBTool.Instance.sendPosition(string.Empty);
        }
    }

    public void UpdatePlayerTitle(int title)
    {
        m_Title = title;
    }

    public void UpdateBolletTime(float number, int type)
    {
        // type 0 stores the flat value and type 1 stores the percent; any other type is ignored.
        // The next four Update methods use the same scheme.
        if (type == 0) {
            m_BolletTimeNum = number;
        } else if (type == 1) {
            m_BolletTimePer = number;
        }
    }
    public void UpdateATKDis(float number, int type)
    {
        if (type == 0) {
            m_AtkDisNum = number;
        } else if (type == 1) {
            m_AtkDisPer = number;
        }
    }

    public void UpdateSkillDis(float number, int type)
    {
        if (type == 0) {
            m_SkillDisNum = number;
        } else if (type == 1) {
            m_SkillDisPer = number;
        }
    }

    /// <summary>
    /// type is a float here but is compared with 0 and 1 the same way.
    /// </summary>
    public void UpdateAtkEnergyUp(float number, float type)
    {
        if (type == 0) {
            m_AtkEnergyUpNum = number;
        } else if (type == 1) {
            m_AtkEnergyUpPer = number;
        }
    }

    public void UpdateSkillEnergyUp(float number, float type)
    {
        if (type == 0) {
            m_SkillEnergyUpNum = number;
        } else if (type == 1) {
            m_SkillEnergyUpPer = number;
        }
    }

    public void InitWeaponData(int protoid, int skinid, string skins)
    {
        WeaponInfo weapon = new WeaponInfo();
        weapon.proto_id = protoid;
        weapon.skin_id = skinid;
        // skins is a comma-separated list kept as the split strings. Each call appends an entry,
        // so calling twice for one proto adds two entries.
        string[] strs = skins.Split(',');
        weapon.skins = strs;

        m_WeaponList.Add(weapon);

        Debug.LogWarningFormat("InitWeaponData >>>> protoid {0}, skinid {1}, skins: {2}", protoid, skinid, skins);
    }

    public void InitSkinData(int pos, int skinid, string skins)
    {
        RoleSkinInfo info = new RoleSkinInfo();
        info.position = pos;
        info.skin_id = skinid;
        // skins is JSON for a list of ExpireSkin. An existing entry for the same position is
        // replaced as a whole.
        info.skins = Newtonsoft.Json.JsonConvert.DeserializeObject<List<ExpireSkin>>(skins);
        if (m_RoleSkinList.ContainsKey(pos)) {
            m_RoleSkinList[pos] = info;
        } else {
            m_RoleSkinList.Add(pos, info);
        }

        Debug.LogWarningFormat("InitSkinData >>>> type {0}, id {1}, skins: {2}", pos, skinid, (skins as string));
    }

    public void InitAvatar()
    {
        // The old avatar objects are destroyed before MyAvatar is reset, so InitMyAvatar builds
        // from the new item list; the items come from GetAvatar, with expired skins swapped.
        AvatarManager.Instance.DestroyAvata(-1);
        AvatarManager.Instance.DestroyAvata(MyAvatar.Info.roleID);

        MyAvatar.Info.ResetAvatar(GetAvatar());

        AvatarManager.Instance.InitMyAvatar(false);
    }

    public void InitAvatarForShop()
    {
        AvatarManager.Instance.DestroyAvata(-1);
        AvatarManager.Instance.DestroyAvata(MyAvatar.Info.roleID);

        // Uses the raw worn ids from GetFittingAvatarItem, expired ones included, unlike
        // InitAvatar.
        MyAvatar.Info.ResetAvatar(GetFittingAvatarItem());

        AvatarManager.Instance.InitMyAvatar(false);
    }

    /// <summary>
    /// Adds an owned skin at the position given by item.Type without wearing it. A skin already
    /// owned at that position is rejected with an error log.
    /// </summary>
    public void AddAvatarItem(DB_Item item)
    {
        RoleSkinInfo info = null;
        if (m_RoleSkinList.TryGetValue(item.Type, out info)) {
            if (info.skins == null) {
                info.skins = new List<ExpireSkin>();
            }
            for (int i = 0; i < info.skins.Count; i++) {
                if (info.skins[i].id == item.ID) {
                    Debug.LogErrorFormat("AddAvatarItem >>>>>> 增加时装失败，时装{0}已存在，有效期：{1}", item.ID, info.skins[i].expire);
                    return;
                }
            }
            ExpireSkin ex = new ExpireSkin();
            ex.id = item.ID;
            // An initialDays of 0 means permanent (expire 0). Otherwise expiry is server time plus
            // the days in seconds: 7 days at timestamp 1000 gives 1000 + 604800 = 605800.
            ex.expire = item.initialDays == 0 ? 0 : (long)TimeManager.Instance.ServerTimestamp + item.initialDays * 3600 * 24;

            info.skins.Add(ex);
        } else {
            // For a new position entry, skin_id is left at its default, so nothing is worn there
            // until ChangeAvatarItem selects a skin.
            info = new RoleSkinInfo();
            info.position = item.Type;
            info.skins = new List<ExpireSkin>();
            ExpireSkin ex = new ExpireSkin();
            ex.id = item.ID;
            ex.expire = item.initialDays == 0 ? 0 : (long)TimeManager.Instance.ServerTimestamp + item.initialDays * 3600 * 24;

            info.skins.Add(ex);

            m_RoleSkinList.Add(item.Type, info);
        }
    }

    public void RenewAvatarItem(int id, int time)
    {
        // Unknown ids, positions with no entry, and skins not owned only log an error and change
        // nothing.
        var item = AvatarTable.Instance.GetItem(id);
        if (item == null) {
            Debug.LogErrorFormat("RenewAvatarItem >>> 不存在id为{0}的AvatarItem", id);
            return;
        }
        RoleSkinInfo info = null;
        if (m_RoleSkinList.TryGetValue(item.Type, out info)) {
            if (info.skins == null) {
                Debug.LogErrorFormat("RenewAvatarItem >>> 续费失败，时装{0}未购买！！！", id);
                return;
            }
            ExpireSkin es = null;
            for (int i = 0; i < info.skins.Count; i++) {
                if (info.skins[i].id == item.ID) {
                    es = info.skins[i];
                    break;
                }
            }
            if (es == null) {
                Debug.LogErrorFormat("RenewAvatarItem >>> 续费失败，时装{0}未购买！！！", id);
                return;
            }
            // time is added in the same seconds unit as expire. A skin that is still valid is
            // extended from its current expiry, and a lapsed one restarts from now. With expire
            // 5000 and time 3600, a server time of 4000 gives 8600 and a server time of 6000 gives
            // 9600. Permanent skins are left untouched.
            if (es.expire > 0) {
                es.expire = (es.expire - TimeManager.Instance.ServerTimestamp) > 0 ? es.expire + time : (long)TimeManager.Instance.ServerTimestamp + time;
            } else {
                Debug.LogErrorFormat("RenewAvatarItem >>> 续费失败，永久时装{0}不需要续费！！！", id);
            }
        } else {
            Debug.LogErrorFormat("RenewAvatarItem >>> 续费失败，时装{0}未购买！！！", id);
        }
    }

    public long GetAvatarItemExpire(int id)
    {
        // Returns -2 for an unknown or unowned item, 0 for a permanent skin, -1 once the skin has
        // expired, and otherwise the seconds left.
        var item = AvatarTable.Instance.GetItem(id);
        if (item == null) {
            Debug.LogErrorFormat("GetAvatarItemExpire >>> 不存在id为{0}的AvatarItem", id);
            return -2;
        }
        RoleSkinInfo info = null;
        if (m_RoleSkinList.TryGetValue(item.Type, out info)) {
            if (info.skins == null) {
                Debug.LogErrorFormat("GetAvatarItemExpire >>> 时装{0}未购买！！！", id);
                return -2;
            }
            ExpireSkin es = null;
            for (int i = 0; i < info.skins.Count; i++) {
                if (info.skins[i].id == item.ID) {
                    es = info.skins[i];
                    // With expire 5000 and server time 4200 this gives 800; at server time 5000 or
                    // later the result is -1.
                    long leaveTime = es.expire - (long)TimeManager.Instance.ServerTimestamp;
                    return es.expire <= 0 ? 0 : leaveTime <= 0 ? -1 : leaveTime;//-1过期了，0永久，>0剩余时间
                }
            }
            Debug.LogErrorFormat("GetAvatarItemExpire >>> 时装{0}未购买！！！", id);
            return -2;
        } else {
            Debug.LogErrorFormat("GetAvatarItemExpire >>> 时装{0}未购买！！！", id);
            return -2;
        }
    }

    public void AddAvatarItemByID(int id)
    {
        // Resolves the id through AvatarTable first; unknown ids are logged and ignored.
        var item = AvatarTable.Instance.GetItem(id);
        if (item == null) {
            Debug.LogErrorFormat("AddAvatarItemByID >>> 不存在id为{0}的AvatarItem", id);
            return;
        }
        AddAvatarItem(item);
    }

    /// <summary>
    /// Checks ownership at an explicit position. The overload taking only an id finds the position
    /// from AvatarTable and returns false for unknown ids.
    /// </summary>
    public bool HasAvatarItem(int pos, int id)
    {
        RoleSkinInfo info = null;
        if (m_RoleSkinList.TryGetValue(pos, out info)) {
            if (info == null) return false;
            if (info.skins == null) return false;
            for (int i = 0; i < info.skins.Count; i++) {
                if (info.skins[i].id == id) {
                    return true;
                }
            }
        }
        return false;
    }

    public bool ChangeAvatarItem(int pos, int id)
    {
        DB_Item dbItem = AvatarTable.Instance.GetItem(id);
        // A known item must belong to pos. An id missing from AvatarTable skips this check and is
        // then treated as unowned below.
        if (dbItem != null && dbItem.Type != pos) {
            Debug.LogErrorFormat("ChangeAvatarItem >>> 换装，新装备{0}的部位与部位{1}不一致！！！", id, pos);
            return false;
        }
        RoleSkinInfo info = null;
        if (m_RoleSkinList.TryGetValue(pos, out info)) {
            if (info == null) return false;
            if (info.skins == null) return false;

            // For id 0 the call returns true whenever the position has an entry with a skin list.
            if (id == 0) {//要取下装备
                if (ItemUtils.IsRemovable(pos)) {//可取下的部分，取下
                    info.skin_id = 0;
                } else {//不可取下的部位，穿上同部位其他未过期装备
                    info.skin_id = GetInitAvatarItem(pos);
                }
                return true;
            }

            // An owned id becomes the worn skin and the call reports success.
            for (int i = 0; i < info.skins.Count; i++) {
                if (info.skins[i].id == id) {
                    info.skin_id = id;
                    return true;//换装成功
                }
            }
            //未拥有
            if (info.skin_id == 0 || !HasAvatarItem(info.skin_id)) {
                //换上未拥有的装备（会选上默认，去上默认）
                if (ItemUtils.IsRemovable(pos)) {//可取下的部分，取下
                    info.skin_id = 0;
                } else {//不可取下的部位，穿上同部位其他未过期装备
                    info.skin_id = GetInitAvatarItem(pos);

                }
            }
        }
        // Reached for unowned ids and for positions with no entry. An unowned id may still have
        // reset the worn skin above, but the call reports false.
        return false;
    }

    public bool HasAvatarItem(int id)
    {
        DB_Item item = AvatarTable.Instance.GetItem(id);
        if (item == null) return false;

        RoleSkinInfo info = null;
        if (m_RoleSkinList.TryGetValue(item.Type, out info)) {
            if (info == null) return false;
            if (info.skins == null) return false;
            for (int i = 0; i < info.skins.Count; i++) {
                if (info.skins[i].id == id) {
                    return true;
                }
            }

        }
        return false;
    }

    /// <summary>
    /// A permanent skin is chosen at once and ends the search. At positions that cannot be removed,
    /// a timed skin that is still valid also qualifies, and a later one replaces an earlier one.
    /// Example at a fixed position: [A valid, B valid] gives B, and [A valid, C permanent] gives C.
    /// At a removable position only permanent skins count, otherwise the result is 0.
    /// </summary>
    public int GetInitAvatarItem(int pos)
    {
        RoleSkinInfo info = null;
        int id = 0;
        if (m_RoleSkinList.TryGetValue(pos, out info)) {
            if (info == null) return 0;
            if (info.skins == null) return 0;
            for (int i = 0; i < info.skins.Count; i++) {
                if (info.skins[i].expire == 0) {//永久在上面
                    id = info.skins[i].id;
                    break;
                } else if (!ItemUtils.IsRemovable(pos) && info.skins[i].expire > TimeManager.Instance.ServerTimestamp) {//头盔必须穿，不穿默认其余的头盔，但都过期则不穿，是雾。
                    id = info.skins[i].id;
                }
            }
        }
        return id;
    }

    public bool IsExpiredItem(int id)
    {
        DB_Item item = AvatarTable.Instance.GetItem(id);
        if (item == null) return false;

        RoleSkinInfo info = null;
        if (m_RoleSkinList.TryGetValue(item.Type, out info)) {
            if (info == null) return false;
            if (info.skins == null) return false;
            for (int i = 0; i < info.skins.Count; i++) {
                if (info.skins[i].id == id) {
                    // An item counts as expired only when it is timed and its expiry is strictly
                    // before server time. Permanent and unowned items never count as expired.
                    if (info.skins[i].expire > 0 && info.skins[i].expire < TimeManager.Instance.ServerTimestamp) {
                        return true;
                    }
                }
            }

        }
        return false;
    }

    public bool IsRenewItem(int id)
    {
        DB_Item item = AvatarTable.Instance.GetItem(id);
        if (item == null) return false;

        RoleSkinInfo info = null;
        if (m_RoleSkinList.TryGetValue(item.Type, out info)) {
            if (info == null) return false;
            if (info.skins == null) return false;
            for (int i = 0; i < info.skins.Count; i++) {
                if (info.skins[i].id == id) {
                    // Any timed skin counts as renewable, whether or not it has already lapsed.
                    if (info.skins[i].expire > 0) {
                        return true;
                    }
                }
            }

        }
        return false;
    }
    public List<int> GetExpiredFittingItems()
    {
        // Lists the worn skins that have lapsed, at most one per position.
        List<int> list = new List<int>();
        foreach (var item in m_RoleSkinList) {
            if (item.Value.skin_id != 0 && IsExpiredItem(item.Value.skin_id))
                list.Add(item.Value.skin_id);
        }
        return list;
    }
    public List<int> GetAvatar() {
        // Builds the list to wear. At each position with a worn skin, an expired skin is swapped
        // for GetInitAvatarItem's choice, and a resulting 0 is dropped. Positions with nothing
        // worn add nothing.
        List<int> linst = new List<int>();
        foreach (var item in m_RoleSkinList) {
            if (item.Value.skin_id != 0) {
                int skinID = item.Value.skin_id;
                if (IsExpiredItem(item.Value.skin_id)) {//过期了，换默认
                    skinID = GetInitAvatarItem(item.Value.position);
                }
                if (skinID != 0) {
                    linst.Add(skinID);
                }
            }
        }
        return linst;
    }

    public List<int> GetFittingAvatarItem()
    {
        // Raw worn ids, one per position that has one, with expired skins included.
        List<int> list = new List<int>();
        foreach (var item in m_RoleSkinList) {
            if (item.Value.skin_id != 0) {
                list.Add(item.Value.skin_id);
            }
        }
        return list;
    }

    public List<int> GetRenewFittingAvatarItem()
    {
        // Worn skins that are timed, and so can be renewed.
        List<int> list = new List<int>();
        foreach (var item in m_RoleSkinList) {
            if (item.Value.skin_id != 0 && IsRenewItem(item.Value.skin_id)) {
                list.Add(item.Value.skin_id);
            }
        }
        return list;
    }

    public List<DB_Item> GetPurchasedItems(List<DB_Item> items, int type)
    {
        // The passed list is reused and cleared, and a new list is made only for null. A type of 0
        // collects every position, otherwise only items of that Type are collected. Ids missing
        // from AvatarTable are logged and skipped.
        if (items == null) items = new List<DB_Item>();
        items.Clear();

        using (var enumerator = m_RoleSkinList.Values.GetEnumerator()) {
            while (enumerator.MoveNext()) {
                RoleSkinInfo info = enumerator.Current;
                if (info == null) {
                    continue;
                }
                if (info.skins == null) {
                    continue;
                }
                for (int i = 0; i < info.skins.Count; i++) {
                    int dbId = info.skins[i].id;
                    DB_Item item = AvatarTable.Instance.GetItem(dbId);

                    if (item != null) {
                        if (type == 0 || item.Type == type) {
                            items.Add(item);
                        }
                    } else {
                        Debug.LogError("DB_Item不存在id = " + dbId);
                    }
                }
            }
        }
        return items;
    }

    //角色等级经验值
    public RoleLvVo GetRoleLvVo(int level) {
        return m_roleLvDic.GetValue(level);
    }

    //获取角色的sound表
    public RoleSoundVo GetRoleSoundVo(int protoId) {
        return m_roleSoundDic.GetValue(protoId);
    }

    public RoleProtoVo GetRoleProtoVo(int protoId) {
        return m_roleProtoDic.GetValue(protoId);
    }
    public RoleProtoVo GetWeaponProtoVo(int protoId) {
        return m_weaponProtoDic.GetValue(protoId);
    }
    public WeaponNewVo GetWeaponNewVo(int protoId) {
        return m_weaponNewDic.GetValue(protoId);
    }
    public List<RoleProtoVo> GetProtoList() {
        // Copies the proto rows into a new list in dictionary enumeration order.
        List<RoleProtoVo> list = new List<RoleProtoVo>();
        using (var enumerator = m_roleProtoDic.GetEnumerator()) {
            while (enumerator.MoveNext()) {
                list.Add(enumerator.Current.Value);
            }

        }
        return list;
    }

    public RoleProtoVo GetRoleProtoVoByOrderId(int orderId) {
        // Linear scan that returns the first row with a matching orderid in enumeration order, or
        // null when none matches.
        using (var enumerator = m_roleProtoDic.GetEnumerator()) {
            while (enumerator.MoveNext()) {
                RoleProtoVo protoVo = enumerator.Current.Value;
                if (protoVo.orderid == orderId) return protoVo;
            }
        }
        return null;
    }
    //获得角色的avatar信息
    public Proto_p_human_avatar_info GetAvatarInfoById(int protoId) {
        Proto_p_human_avatar_info avatar = new Proto_p_human_avatar_info();

        using (var enumerator = m_roleProtoDic.GetEnumerator()) {
            while (enumerator.MoveNext()) {
                RoleProtoVo protoVo = enumerator.Current.Value;
                if (protoVo.protoId == protoId) {
                    return avatar;
                }
            }
        }
        return avatar;
    }

    public Proto_p_human_avatar_info SetAvatarInfo(int head_avatarid, int body_avatarid, int hand_avatarid, int shoe_avatarid, int gun_avatarid, int wing = 0, int fashion = 0) {
        // Only builds a new avatar record; nothing in the model is changed.
        return new Proto_p_human_avatar_info {
            head = head_avatarid,
            body = body_avatarid,
            hand = hand_avatarid,
            shoe = shoe_avatarid,
            gun = gun_avatarid,
            wing = wing,
            fashion = fashion
        };
    }

    //根据protoId和等级获得角色OrderAttributeVo(升级加的属性
    public RoleAttributeVo GetAttributeVo(int iProtoId, int iLv) {
        // Two-level lookup that returns null when either the proto id or the level is absent.
        RoleAttributeVo vo = null;
        Dictionary<int, RoleAttributeVo> roleLvDic = null;
        m_roleAttrDic.TryGetValue(iProtoId, out roleLvDic);
        if (roleLvDic != null) {
            roleLvDic.TryGetValue(iLv, out vo);
        }
        return vo;
    }

    //根据protoId和等级获得角色RoleLevelAttrVo
    public RoleLevelAttrVo GetRoleLvAttributeVoNew(int iProtoId, int iLv) {
        RoleLevelAttrVo vo = null;
        Dictionary<int, RoleLevelAttrVo> roleLvDic = null;
        m_roleLvAttrDicNew.TryGetValue(iProtoId, out roleLvDic);
        if (roleLvDic != null) {
            roleLvDic.TryGetValue(iLv, out vo);
        }
        return vo;
    }
    //根据protoId和等级获得角色RoleLevelAttrVo
    public RoleLevelAttrVo GetRoleLvAttributeVo(int iProtoId, int iLv)
    {
        // Returns null when the row id or the level is missing in whichever table the scene type
        // selects.
        RoleLevelAttrVo vo = null;
        Dictionary<int, RoleLevelAttrVo> roleLvDic = null;
        // 第一关使用旧的数据
        if (DataEntry.roleModel.SceneType == 54)
        {
            m_roleLvAttrDic.TryGetValue(iProtoId, out roleLvDic);
        }
        else
        {
            m_roleLvAttrDicNew.TryGetValue(iProtoId, out roleLvDic);
        }
        if (roleLvDic != null)
        {
            roleLvDic.TryGetValue(iLv, out vo);
        }
        return vo;
    }
    /// <summary>
    /// 根据武器Id，等级和技能索引,获取武器等级技能.
    /// </summary>
    /// <returns>技能Id.</returns>
    /// <param name="iWeaponId">武器Id</param>
    /// <param name="iLv">等级</param>
    /// <param name="skillIndex">技能索引</param>
    public int GetWeaponLevSkill(int iWeaponId,int iLv,int skillIndex)
    {
        // Row ids combine weapon and level: weapon 16 at level 3 gives 1603, and the inner map is
        // then looked up by level 3. The row must exist and skillIndex must fall inside its skill
        // array, or the call throws.
        int iProtoId=iWeaponId*100+iLv;
        RoleLevelAttrVo vo=GetRoleLvAttributeVo(iProtoId, iLv);
        int[] skills=vo.skill;
        return skills[skillIndex];
    }

    //新的武器方式解析
    public int GetWeaponLevSkillNew(int iWeaponId, int iLv, int skillIndex) {
        // Same key scheme, but always reads the newer table whatever the scene type.
        int iProtoId = iWeaponId * 100 + iLv;
        RoleLevelAttrVo vo = GetRoleLvAttributeVoNew(iProtoId, iLv);
        int[] skills = vo.skill;
        return skills[skillIndex];
    }


    /// <summary>
    /// 根据角色Protoid,等级和技能索引,获取武器等级技能.
    /// </summary>
    /// <returns>技能Id.</returns>
    /// <param name="iProtoId">角色Protoid</param>
    /// <param name="iLv">等级</param>
    /// <param name="skillIndex">技能索引</param>
    public int GetRoleLevAttrSkill(int iProtoId, int iLv, int skillIndex) {
        // Same composite key as GetWeaponLevSkill. Scene type 54 goes through
        // GetRoleLvAttributeVo, which also picks the older table for that scene type, and the same
        // preconditions on the row and index apply.
        int iSkillProtoId= iProtoId * 100 + iLv;
        RoleLevelAttrVo vo = null;
        if(DataEntry.roleModel.SceneType==54)
        {
             vo = GetRoleLvAttributeVo(iSkillProtoId, iLv);
        }
        else
        {
            vo = GetRoleLvAttributeVoNew(iSkillProtoId, iLv);
        }
        int[] skills = vo.skill;
        return skills[skillIndex];
    }
    //新的解析方式
    public int GetRoleLevAttrSkillNew(int iProtoId, int iLv, int skillIndex) {

        // Always uses the newer table, with the same preconditions on the row and skillIndex.
        int iSkillProtoId = iProtoId * 100 + iLv;

        RoleLevelAttrVo vo = GetRoleLvAttributeVoNew(iSkillProtoId, iLv);
        int[] skills = vo.skill;
        return skills[skillIndex];
    }

    /// <summary>
    /// 获取旧配置的所有角色的技能
    /// </summary>
    /// <returns></returns>
    public List<int> GetAllRoleSkill() {
        // Concatenates the skill arrays of every row in the older table. Duplicates are kept and
        // rows without skills are skipped.
        List<int> list = new List<int>();
        using (var enumerator = m_roleLvAttrDic.GetEnumerator()) {
            while (enumerator.MoveNext()) {
                var dic = enumerator.Current;
                using (var enumerator1 = dic.Value.GetEnumerator()) {
                    while (enumerator1.MoveNext()) {
                        RoleLevelAttrVo lvAttrVo = enumerator1.Current.Value;
                        if (lvAttrVo.skill != null) list.AddRange(lvAttrVo.skill);
                    }

                }
            }
        }
        return list;
    }
    /// <summary>
    /// 获取新配置的所有角色的技能
    /// </summary>
    /// <returns></returns>
    public List<int> GetAllRoleSkillNew() {
        // Same walk as GetAllRoleSkill over the newer table.
        List<int> list = new List<int>();
        using (var enumerator = m_roleLvAttrDicNew.GetEnumerator()) {
            while (enumerator.MoveNext()) {
                var dic = enumerator.Current;
                using (var enumerator1 = dic.Value.GetEnumerator()) {
                    while (enumerator1.MoveNext()) {
                        RoleLevelAttrVo lvAttrVo = enumerator1.Current.Value;
                        if (lvAttrVo.skill != null) list.AddRange(lvAttrVo.skill);
                    }

                }
            }
        }
        return list;
    }

    /// <summary>
    /// 获取需要预加载的技能预设
    /// </summary>
    /// <returns></returns>
    public List<int> GetPreLoadRoleSkill() {
        // Rows with an effectid of 0 are skipped.
        List<int> list = new List<int>();

        using (var enumerator = m_rolePreLoadDic.GetEnumerator()) {
            while (enumerator.MoveNext()) {
                RolePreLoadVo lvAttrVo = enumerator.Current.Value;
                if (lvAttrVo.effectid != 0) list.Add(lvAttrVo.effectid);
            }
        }

        return list;
    }

    public RoleExpVo GetRoleExpConfig(int lv) {
        // Returns null for a level that has no row.
        if (m_roleExpDic.ContainsKey(lv)) {
            return m_roleExpDic[lv];
        }
        return null;
    }

    
    /// <summary>
    /// Returns the skill id unchanged; ShowGetSkill turns it into the icon name string.
    /// </summary>
    public int GetIconById(int skillID) {
        return skillID;
    }

    #endregion

    public CarrierVo GetCarrierVo(int id) {
        return m_carrierDic.GetValue(id);
    }

    public BattleLevelVo GetBattleLevelVo(int level) {
        return m_battleLevelDic.GetValue(level);
    }

    public void InitRoleInfo(Proto_S2C_Login_RoleBaseInfo roleInfo)
    {
        // The role id is stored before ReqZan, which is sent with RoleId.
        Engine.GameTools.RoleId = roleInfo.roleId;
        m_iRoleId = roleInfo.roleId;
        ProtoRequest.ReqZan(RoleId);

        // A non-positive proto id falls back to 1, and a non-positive skill id falls back to the
        // skill model's initial skill.
        m_iProtoId = roleInfo.roleProto;
        // 初始化类型
        if (m_iProtoId <= 0)
        {
            m_iProtoId = 1;
        }

        m_skill_id = roleInfo.skill_id;
        if (m_skill_id <= 0) {
            m_skill_id = DataEntry.skillRoleModel.GetInitSkillID();
        }
        m_Pos = roleInfo.position;
        Engine.PluginTool.GetInstance().GetCity();
        m_Coin = roleInfo.gold;
        m_Name = roleInfo.roleName;
        m_Nick = roleInfo.title;
        m_iLv = roleInfo.lv;
        m_oldLevel = roleInfo.lv;
        m_iExp = roleInfo.expr;
        m_Avatar = roleInfo.avatar;
        m_BodyPrefabId = roleInfo.avatar.body;
        m_HeadPrefabId = roleInfo.avatar.head;
        m_gunPrefabId = roleInfo.avatar.gun;
        m_wingPrefabId = roleInfo.avatar.wing;
        m_iSceneId = roleInfo.mapId;
        m_EnterPosX = roleInfo.posX;
        m_EnterPosY = roleInfo.posY;
        m_EnterPosZ = roleInfo.posZ;
        m_photoId = roleInfo.photoId;
        // With no photo set, a change is requested to 10000 plus a random 1-5 (Next excludes its
        // upper bound), giving 10001-10005. The stored id stays 0 until OnChangePhoto accepts the
        // reply.
        if(m_photoId==0)
        {
            ProtoRequest.ReqChangePhoto(10000 + new System.Random().Next(1, 6));
        }
        upLoadID = roleInfo.upPhotoId;
        // upLoadID keeps the uploaded photo id; when it is nonzero it also replaces the photo id
        // that is read back through PhotoID.
        if (roleInfo.upPhotoId != 0)
        {
            m_photoId = roleInfo.upPhotoId;
        }
        m_enumAutoFightState = (RoleConst.AUTO_FIGHT_STATE)roleInfo.is_auto_fight;
        m_force = 11;
        m_Epos = 1;
        m_sign = roleInfo.sign;
        m_CurGun = roleInfo.gunCur;
        // The current gun is copied into the main role entity, as the CurGun setter does.
        EntityMainRole.Instance.m_gunId = m_CurGun;

        m_GunList = roleInfo.gunList;
        // The session token from guid is handed to NetManager.
        NetManager.Instance.Token = roleInfo.guid;
    }

    //初始化玩家数据(5v5内场使用)
    public void InitRoleInfo(int userindex, int roleType, int skillid, SprotoType.Position pos, int sceneid, string rolename, int team)
    {
        // Sets identity, proto and skill with the same fallbacks as the login overload, but uses a
        // fixed level 2, old level 1 and the auto-fire state.
        Engine.GameTools.RoleId = userindex;
        m_iRoleId = userindex;

        m_iProtoId = roleType;
        // 初始化类型
        if (m_iProtoId <= 0)
        {
            m_iProtoId = 1;
        }

        m_skill_id = skillid;
        if (m_skill_id <= 0)
        {
            m_skill_id = DataEntry.skillRoleModel.GetInitSkillID();
        }

        // Positions arrive in thousandths, so x = 12500 becomes 12.5.
        float x = pos.x / 1000f;
        float y = pos.y / 1000f;
        float z = pos.z / 1000f;

        m_EnterPosX = x;
        m_EnterPosY = y;
        m_EnterPosZ = z;

        m_iSceneId = sceneid;
        m_iLv = 2;
        m_oldLevel = 1;
        m_Name = rolename;
        m_enumAutoFightState = RoleConst.AUTO_FIGHT_STATE.AUTO_FIRE;
        m_force = 11;
        m_Epos = 1;

        // team becomes the main role's camp.
        EntityMainRole.Instance.camp = team;
    }

    //HD初始化玩家数据
    public void InitRoleInfoNew(SprotoType.Position pos, int team)
    {
        // Identity, proto id and name come from AppConst values. The skill id always ends up as
        // the initial skill, because it starts at 0.
        Engine.GameTools.RoleId = LuaFramework.AppConst.USERINDEX;
        m_iRoleId = LuaFramework.AppConst.USERINDEX;

        m_iProtoId = LuaFramework.AppConst.WEAPONTYPE;
        // 初始化类型
        if (m_iProtoId <= 0) {
            m_iProtoId = 1;
        }

        m_skill_id = 0;
        if (m_skill_id <= 0) {
            m_skill_id = DataEntry.skillRoleModel.GetInitSkillID();
        }

        float x = pos.x / 1000f;
        float y = pos.y / 1000f;
        float z = pos.z / 1000f;

        m_EnterPosX = x;
        m_EnterPosY = y;
        m_EnterPosZ = z;

        m_iSceneId = SceneId;
        m_oldLevel = 1;
        m_Name = LuaFramework.AppConst.USERNAME;
        m_enumAutoFightState = RoleConst.AUTO_FIGHT_STATE.AUTO_FIRE;
        m_force = 11;
        m_Epos = 1;
        EntityMainRole.Instance.camp = team;
    }


    //进入场景成功初始化
    public void EnterSceneInfo(Proto_S2C_Scene_Enter_scene proto) {
        // Scene entry overwrites the spawn point, force and scene id, then copies force into the
        // main role's camp.
        m_EnterPosX = proto.posX;
        m_EnterPosY = proto.posY;
        m_EnterPosZ = proto.posZ;
        m_force = proto.force;
        m_iSceneId = proto.sceneProto;

        EntityMainRole.Instance.camp = m_force;
        EntityMainRole.Instance.observerID = proto.observeredId;
        // Any nonzero judger value marks the role as a judge.
        EntityMainRole.Instance.IsJudge = proto.judger != 0;
    }

    private void CreateDefaultWeapon(int pos)
    {
    }

    //初始人物数据
    public void InitRoleAttr() {
        // Registers the error and info handlers, which are separate from the constructor's
        // handlers and only active after this call.
        InitSocketListener();
    }

    private void InitSocketListener() {
        ProtocolMediator.Instance.AddCmdListener(ProtoMap.ID_S2C_Login_ServError, On_ID_S2C_Login_ServError);
        ProtocolMediator.Instance.AddCmdListener(ProtoMap.ID_S2C_Common_Send_info, On_ID_S2C_Common_Send_info);
    }

    //战斗中检查技能是否开启
    public bool IsSkillOpen(int skillID)
    {
        if (m_mySkillDic.ContainsKey(skillID))
            return true;

        return false;
    }

    //战斗中检查角色是否开启
    public bool IsCharOpen(int protoId)
    {
        // Protos below 3 count as open without being in the set.
        if (protoId < 3) return true;

        if (m_myProtoDic.ContainsKey(protoId))
            return true;

        return false;
    }

    public void TryGetNewToken()
    {
        Logger.LogError("TryGetNewToken called");
        // Resets the login model's FlagTime to the smallest DateTime.
        DataEntry.loginModel.FlagTime = new DateTime(0);
    }

    //错误提示信息
    private void On_ID_S2C_Login_ServError(ProtoBase protocalData) {
        Proto_S2C_Login_ServError proto = protocalData as Proto_S2C_Login_ServError;
        // Code 117 returns right after the tip and the token reset, and code 100 returns after its
        // alert and hiding the mask; neither code reaches the broadcast below.
        if (proto.code == 117) {//token过期
            string errorMsg = ProtoErrorMap.GetInstance().GetErrorMsg(proto.code, proto.param_list);
            QuickTips.ShowRedQuickTips(errorMsg + "!");

            TryGetNewToken();
            return;
        }
        else if (proto.code == 100)
        {
            AlertManager.GetInstance().showAlert(ProtoErrorMap.GetInstance().GetErrorMsg(proto.code, proto.param_list), (kObject) => {
            }, null, null, null, 0,"确定","取消");

            if (m_uiCanvas == null) {
                m_uiCanvas = GameObject.Find("UGUIRootCanvas");
            }
            m_uiCanvas.transform.Find("LoadingMask").gameObject.SetActiveExt(false);
            return;
        }
        // Codes 522 and 319 get no red tip but are still broadcast. When the message lookup
        // returns an empty text, the handler returns before broadcasting and leaves the mask as it
        // is.
        if (proto.code != 522  && proto.code != 319) {
            string errMsg = ProtoErrorMap.GetInstance().GetErrorMsg(proto.code, proto.param_list);
			if (errMsg == string.Empty) {
				return;
			}
            QuickTips.ShowRedQuickTips(errMsg + "!");
        }
        GameDispatcher.Dispatch<Proto_S2C_Login_ServError>(CSharpGameEvent.GLOBAL_ERROR_CODE_BROADCAST, proto);

        // 登陆验证失败，断开gate，用户需要重新登陆
        if (proto.code == 130 || proto.code == 131) {
            // Codes 130 and 131 also show a confirm alert whose callback does nothing.
            string errorTip = ProtoErrorMap.GetInstance().GetErrorMsg(proto.code, proto.param_list);
            AlertManager.GetInstance().showAlert(string.Format("{0},是否重新登陆？", errorTip),(kObject) => {
            },null,null,null,0,"确定","取消");
        }


        // 关掉加载画面
        if (m_uiCanvas == null) {
            m_uiCanvas = GameObject.Find("UGUIRootCanvas");
        }
        // Every path that reaches this point hides the loading mask.
        m_uiCanvas.transform.Find("LoadingMask").gameObject.SetActiveExt(false);
    }

    //显示加载画面canvas
    public void ShowLoadingMask(bool yes, string msg = "") {
        // Showing the mask starts a timer with interval 100 whose callback subtracts 100 from
        // 30000 and hides the mask when the count reaches 0, after 300 runs. Any earlier timer is
        // cleared first, so repeated calls restart the countdown instead of stacking. Hiding
        // clears the timer.
        if (m_uiCanvas == null) {
            m_uiCanvas = GameObject.Find("UGUIRootCanvas");
        }
        m_uiCanvas.transform.Find("LoadingMask").gameObject.SetActiveExt(yes);
        if (yes) {
            // 加载超时自动关闭
            int elapsedTime = 30000;
            GlobalTimer.GetInstance().ClearTimer(m_ActionTimer);
            m_ActionTimer = GlobalTimer.GetInstance().AddTimer(100, () => {
                if ((elapsedTime -= 100) == 0) {
                    GlobalTimer.GetInstance().ClearTimer(m_ActionTimer);
                    m_uiCanvas.transform.Find("LoadingMask").gameObject.SetActiveExt(false);
                }
            });
        } else {
            GlobalTimer.GetInstance().ClearTimer(m_ActionTimer);
            m_uiCanvas.transform.Find("LoadingMask").gameObject.SetActiveExt(false);
        }
    }

    private void On_ID_S2C_Common_Send_info(ProtoBase protocolData) {
        Proto_S2C_Common_Send_info proto = protocolData as Proto_S2C_Common_Send_info;
    }

    //处理保存洗练属性
    private void OnRetBaptiseLock(ProtoBase protoData) {
    }

    //处理洗练属性
    private void OnRetBaptise(ProtoBase protoData) {
    }

    //处理强化
    private void OnItemStrength(ProtoBase protoData) {
    }

    public void UpdateRoleAttr(int attrId, float attrVal) {

    }

    /// <summary>
    /// Flat attribute values indexed by attribute id 0-28, written by OnAttrNotice.
    /// </summary>
    float[] m_AttrFixed = new float[29];

    /// <summary>
    /// Percent bonuses for the same ids, stored as fractions, so 0.1 adds 10%.
    /// </summary>
    float[] m_AttrPercent = new float[29];

    /// <summary>
    /// Derived value fixed * (1 + percent) per id; AttrValClear does not reset it.
    /// </summary>
    float[] m_AttrFinal = new float[29];

    public float GetAttrFinal(int id) {
        // Out-of-range ids return 0 instead of throwing, and GetAttrFix and GetAttrPer do the
        // same.
        if (id >= 0 && id < m_AttrFinal.Length) {
            return m_AttrFinal[id];
        }
        return 0;
    }

    public float GetAttrFix(int id) {
        if (id >= 0 && id < m_AttrFixed.Length) {
            return m_AttrFixed[id];
        }
        return 0;
    }

    public float GetAttrPer(int id) {
        if (id >= 0 && id < m_AttrPercent.Length) {
            return m_AttrPercent[id];
        }
        return 0;
    }

    public float GetAttrFactor(int id) {
        // Returns the factor's attrval, or 0 for an id missing from the table.
        if (m_roleAttrFactor.ContainsKey(id)) {
            return m_roleAttrFactor[id].attrval;
        }
        return 0;
    }

    //根据物品ID获取背包合规则的第一个道具id
    public List<Proto_detailItemInfo> GetBagItemsById(int iId)
    {
        // Collects every bag entry whose protoId matches, or an empty list when none matches.
        List<Proto_detailItemInfo> itemList = new List<Proto_detailItemInfo>();
        using (var enumerator = m_dicBagDetail.GetEnumerator()) {
            while (enumerator.MoveNext()) {
                Proto_detailItemInfo item = enumerator.Current.Value;
                if (item.protoId == iId) {
                    itemList.Add(item);
                }
            }
        }
        return itemList;
    }

    //根据物品ID获取背包某物品数量
    public int GetBagItemNumById(int iId)
    {
        // Sums the stack counts of all matching bag entries, so stacks of 5 and 3 give 8.
        int num = 0;
        using (var enumerator = m_dicBagDetail.GetEnumerator()) {
            while (enumerator.MoveNext()) {
                Proto_detailItemInfo item = enumerator.Current.Value;
                if (item.protoId == iId) {
                    num += item.stack;
                }
            }
        }
        return num;
    }

    //获取装备列表
    public Dictionary<int, Proto_detailItemInfo> Equips {
        get {
            return m_dicEquip;
        }
    }

    public Proto_detailItemInfo GetEquip(int iPos) {
        // Returns null when the slot is empty.
        if (m_dicEquip.ContainsKey(iPos)) {
            return m_dicEquip[iPos];
        }
        return null;
    }

    public int GetEquipItemNumById(int iId)
    {
        int num = 0;
        using (var enumerator = m_dicEquip.GetEnumerator()) {
            while (enumerator.MoveNext()) {
                var kv = enumerator.Current;
                if (kv.Value.protoId == iId) {
                    num += kv.Value.stack;
                }
            }
        }
        return num;
    }

    public List<int> GetMyPraiseList() {
        return m_PraiseList;
    }

    public bool isInMyPraiseList(int roleId) {
        return m_PraiseList.Contains(roleId);
    }

    public int RemainPraiseNum {
        get {
            return m_remainPraiseNum;
        }
    }

    //清理角色对象
    public void Destruct()
    {
        // Clears item, equipment, suit and bag data, the fixed and percent attribute tables, and
        // the battle score. With the score reset to 0, the next score notice shows no power-up
        // popup.
        for (int i = 1; i <= 29; i++) {
            if (m_dicItemDetail != null)
                m_dicItemDetail.Clear();
        }
        if (m_dicEquip != null)
            m_dicEquip.Clear();
        if (m_dicSuitAttr != null)
            m_dicSuitAttr.Clear();
        if (m_dicBagDetail != null)
            m_dicBagDetail.Clear();

        if (m_AttrFixed != null)
            AttrValClear();

        m_iBtscore = 0;
    }

    //角色能力值初始化
    void AttrValClear() {
        // Zeroes the stored fixed and percent values; final values are recomputed per id on the
        // next attribute notice.
        Array.Clear(m_AttrFixed, 0, m_AttrFixed.Length);
        Array.Clear(m_AttrPercent, 0, m_AttrPercent.Length);
    }
    public void ShowBulletNextDay(int protoWarn = 3)
    {
        // Runs only on the first day. protoWarn must name an existing role proto, because its name
        // is read without a null check.
        if (isFirstDay)
        {
            string nickname = DataEntry.roleModel.GetRoleProtoVo(protoWarn).name;
            BulletinBoard.EnqueueMessage("明天继续来玩我们游戏系统会赠送萌妹角色<color=red>[" + nickname + "]</color>哦！", 1);
        }
    }

    public void ShowGetSkill(int skillId)
    {
        // Shows the alert only for skills already in the open set.
        if (IsSkillOpen(skillId))
        {
            string skillName = DataEntry.skillModel.GetSkillConfig(skillId, 1).name;
            AlertManager.GetInstance().showAlertCharater(GetIconById(skillId).ToString(), "技能[" + skillName + "]开启", 1);
        }
    }

    public void ShowGetChar(int protoId)
    {
        // Uses "head" + protoId as the icon, so proto 4 shows "head4"; protos below 3 always pass
        // the check.
        if (IsCharOpen(protoId))
        {
            string nickName = DataEntry.roleModel.GetRoleProtoVo(protoId).name;
            AlertManager.GetInstance().showAlertCharater("head" + protoId.ToString(), "恭喜你获得角色" + nickName, 0);
        }
    }

    public void ShowWarningNextDay(int protoWarn = 3)
    {
        if (isFirstDay)
        {
            string nickname = DataEntry.roleModel.GetRoleProtoVo(protoWarn).name;
            AlertManager.GetInstance().showAlertCharater("head3", "明天继续来游戏会获得萌妹" + nickname + "哦！", 0);
        }
    }

    /// <summary>
    /// 设置自动瞄准模式
    /// </summary>
    /// <param name="yes"></param>
    public void SetAutoAimMode(bool yes)
    {
        autoAimMode = yes;
    }

    static AlertManager.ALERT_CALLBACK pickCallBack;
    static AlertManager.ALERT_CALLBACK takePhotoCallBack;

    /// <summary>
    /// 回调从相机取得图片
    /// </summary>
    /// <param name="lt"></param>
    public void SetCameraCallBack(KongjianPanel.CALLBACK lt)
    {
        // Replaces any previous photo callback with one that forwards the value to lt when lt is
        // not null.
        PluginCBTool.Instance.photoCallBack = (value) => {
            if (lt != null)
            {
                lt(value);
            }
        };
    }
}

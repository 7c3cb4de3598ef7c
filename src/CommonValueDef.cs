using UnityEngine;

//聊天
public enum CHAT_TYPE {
	/// <summary>
	/// Non-private is 0, the default for an unset field; MSG_TYPE also uses 0 for it but splits
	/// private into received and sent.
	/// </summary>
	NONPRIVATE = 0, //非私聊
	PRIVATE = 1, //私聊
	SYS_PRIVATE = 2, //系统消息
}

public enum MSG_TYPE {
	NON_PRIVATE = 0, // "非私聊"
	/// <summary>
	/// Private messages are split by side: 1 is received (left), 2 is sent (right).
	/// </summary>
	PRIVATE_LEFT = 1, // "接收"
	PRIVATE_RIGHT = 2, // "发送"
}

public enum MSG_ADD_TYPE {
	/// <summary>
	/// FRONT is 0, so an unset add type means front.
	/// </summary>
	FRONT = 0,
	BACK = 1
}

public enum Sex{
	/// <summary>
	/// None is 0, so an unset Sex field reads as None rather than a sex.
	/// </summary>
	None = 0, 
	Male = 1,
	Female = 2,
}

/// <summary>
/// As a struct, a default instance has id 0 and a null name.
/// </summary>
public struct PlayerInfoWrapper
{
	public int id;
	public string name;
}

/// <summary>
/// 玩家所处位置
/// </summary>
public enum PlayerPostion
{
	/// <summary>
	/// Values are sparse and must stay fixed; an int cast to this enum that matches none of them
	/// still converts, just with no named state.
	/// </summary>
	Default = 0, //战斗初始状态
    CreateRole = 5, //选角
	Lobby = 10,         //大厅
	Login = 11,          //登录状态
	Play = 14,        //战斗中
	Room = 16,  // 房间里
    Tutorial = 22, // 新手教程
    Hut = 23,      //小黑屋
}

/// <summary>
/// 服务器连接类型
/// </summary>
public enum ConnectType{
    /// <summary>
    /// Login is 0, so a default value selects the login connection.
    /// </summary>
    Login = 0,          //登录服务器连接
    GameMain = 1        //主要服务器连接
}

/// <summary>
/// 震动类型
/// </summary>
public enum ShakeType
{
    /// <summary>
    /// Values are implicit (0, 1, 2); inserting a member renumbers every one after it.
    /// </summary>
    X,
    Y,
    Rand
}

/// <summary>
/// 文字特殊前缀样式
/// </summary>
public enum FONT_PREFIX_STYLE {
    /// <summary>
    /// Sequential values, not bit flags: CRIT | PLUS gives 3, which is POJI, so only one prefix can
    /// be held at a time.
    /// </summary>
    NONE = 0,
    CRIT = 1, //暴击
    PLUS = 2, //加成
    POJI = 3, //破击
    ZHIMINGYIJI = 4, //"致命一击"
}

/// <summary>
/// 文字样式
/// </summary>
public enum FONT_STYLE {
	DEFAULT = 0, // 默认样式
	RED_NUMBER = 1, // 红色数字
	GREEN_NUMBER = 2, // 绿色数字
	BLUE_NUMBER = 3, // 蓝色数字
	SILVER_NUMBER = 4, // 银色数字
	ORANGE_NUMBER = 5, // 橙色数字
	YELLOW_NUMBER = 6, // 黄色数字
    A_NUMBER = 7,       //A数字
    YELLOW_BIGNUMBER = 8,
    WHITE_NUMBER = 9,
}

//通用的按钮序号
public static class ButtonType {
    /// <summary>
    /// Ids start at 100; each must stay distinct from the others here.
    /// </summary>
    public const int BTN_TEAM_PLAYER = 100;
    public const int BTN_TEAM_ADD = 101;
    public const int BTN_PVP_AWARD = 102;
    public const int BTN_ENTER_GAME = 103;
    public const int BTN_SELECT_ROLE = 104;
}

/// <summary>
/// 宝箱类型
/// </summary>
public enum ChestType {
	/// <summary>
	/// FIXED is 0, so an unset chest type reads as fixed.
	/// </summary>
	FIXED = 0, //固定的
	RANDOM = 1, //随机的
}
/// <summary>
/// Matched by value, not by order: CGE_RANDOM is 10 though listed before 6 to 8, and 9 is unused.
/// </summary>
public enum CollectGetEvent {
    CGE_WEAPON = 1, //武器
    CGE_BUFF = 2, //buff
    CGE_SCORE = 3, //道具积分
    CGE_SKILL = 4, //技能
    CGE_SCORE_DROPED = 5, //道具积分（掉落的）
    CGE_RANDOM = 10, //随机收集
    CGE_EXP = 6, //经验道具
    CGE_HP = 7, //血道具
    CGE_POWER = 8, //怒气道具
}

/// <summary>
/// The delegate passes no data, so handlers cannot learn from it which connection finished.
/// </summary>
public delegate void SocketConnected();

/// <summary>
/// The hundreds digit groups the kinds: 101-103, 201-207 and 301-307; integer division by 100 gives
/// the group, e.g. 305 / 100 = 3.
/// </summary>
public struct TYPE_TRAJECTORY {
    public const int IMMEDIATE = 101;
    public const int IMMEDIATE_MULTI = 102;
    public const int IMMEDIATE_SELF = 103;
            
    public const int CIRCLE = 201;
    public const int SECTOR = 202;
    public const int RECT = 203;
    public const int BLACK_HOLE = 204;
    public const int CAGE = 205;
    public const int HINDER = 206;
    public const int PARABOLA = 207;

    public const int STUTTERER = 301;
    public const int PISTOL = 302;
    public const int MISSILE = 303;
    public const int SHELL = 304;
    public const int TRACK = 305;
    public const int CURRENT = 306;
    public const int SPUTTER = 307;
}

/// <summary>
/// Function ids form their own space: TASK_PANEL here is 11004 while ModuleType.TASK_PANEL is
/// 10007, so the two classes cannot be swapped.
/// </summary>
internal static class FuncType {
	public const int TASK_PANEL = 11004;
	public const int CHAT_PANEL = 11020;
	public const int GUILD_RING_TASK = 11041;
	/// <summary>
	/// Not sorted: 11040 follows 11041, so check the whole list for clashes before adding an id.
	/// </summary>
	public const int PATA_ENTRANCE = 11040;
	public const int DAILYTASK_PANEL = 11007;
	public const int SIGNIN_PANEL = 11008;
	public const int BAG_PANEL = 11019;
	public const int TEAM = 11017;
	public const int EQUIP_CUL = 11047;
	public const int SKILL_PANEL = 11039;
	public const int FRIEND_PANEL = 11016;
	public const int FIVEVSFIVE_PANEL = 11055;
    public const int WELFARE_PANEL = 11103;
}

/// <summary>
/// 数字滚动数据
/// </summary>
internal struct ScrollNumData {
	public int oldValue;
	public int newValue;
}

// <!---------------------------------面板配置ID开始----------------------------->
// 所有UI面板类型ID
internal static class ModuleType {
	/// <summary>
	/// This is 100000, six digits, distinct from the five-digit ids that follow.
	/// </summary>
	public const int COMMON_BG_PANEL	= 100000;	// 背景框
	public const int LOGIN_PANEL		= 10001;	// 登录界面
	public const int SERVERSELECT_PANEL	= 10002;	// 服务器选择界面
	public const int ROLESELECT_PANEL	= 10003;	// 角色选择界面
	public const int ROLECREATE_PANEL	= 10004;	// 角色创建界面
	
    public const int FIGHT_VIEW         = 10005;    //战斗界面
    public const int SERVERLIST_PANEL   = 10006;    //服务器列表界面
    public const int TASK_PANEL         = 10007;    //任务界面
    public const int ROLEINFO_PANEL     = 10008;    //角色信息界面
    public const int NPCDIALOG_PANEL    = 10010;    //NPC对话框
	public const int BAG_PANEL			= 10011;	// 背包界面
    public const int CHECK_PROP_PANEL   = 10012;    //查看道具
    public const int EQUIP_COMPARE_PANEL = 10013;   //装备对比
    public const int FRDCOM_PANEL       = 10015;    //血战好朋友
    public const int MAIL_PANEL         = 10020;    //邮箱
    public const int FIND_PANEL         = 10021;    //查找
    public const int MENU_PANEL         = 10022;    //菜单
    public const int SEARCHFRD_PANEL    = 10023;    //查找好友
    public const int CHAT_PANEL         = 10024;    //聊天界面 range(10024,10025)
    public const int COPYRESULT_PANEL   = 10026;    //副本结算
    public const int CHAPTER_MAIN_PANEL = 10027;    //章节主界面 range(10027)
    public const int STAGE_ENTRY_PANEL  = 10028;    //章节副本入口 range(10028,10029)
    public const int INLAY_MENU_PANEL   = 10030;    //镶嵌菜单界面 range(10030,10200)
    public const int STAR_AWARD_PANEL   = 10031;    //星级奖励 range(10031)
    public const int GEMSTONE_PANEL     = 10032;    //宝石 range(10032)
    public const int CARD_TURN_AWARD    = 10033;    //翻牌获得奖励 range(10033)
    public const int STAR_UP_PANEL      = 10035;    //升星界面 range(10035)
    public const int STAR_UP_FULL_PANEL = 10036;    //升星满星界面 range(10036)
    public const int BATTLE_MODEL_SELECT_PANEL= 10037;    //战斗模式选择 range(10037)
    public const int BATTLE_SINGLE_PANEL      = 10038;    //单兵作战 range(10038)
    public const int SYSTEM_SETTING_PANEL      = 10039;    //游戏内系统设置 range(10039)
    public const int ITEM_SHOW_PANEL      = 10040;    //通用道具显示界面 range(10040)
    public const int SELL_COMMON_PANEL      = 10041;    //出售二级界面 range(10041)
    public const int CONSIGNMENT_PANEL      = 10044;    //寄售 range(10044)
    public const int LEAGUE_MAIN_PANEL      = 10045;    //公会主界面 range(10045)
    public const int LEAGUE_ACTIVITY_PANEL      = 10046;    //公会活动页面 range(10046)
    public const int LEAGUE_SUPPLY_PANEL      = 10047;    //公会补给 range(10047)
    public const int LEAGUE_UPGRADE_PANEL      = 10049;    //公会升级 range(10049)
    public const int LEAGUE_TEAM_PANEL      = 10050;    //公会战车队 range(10050)
    public const int LEAGUE_LIST_PANEL      = 10070;    //公会列表 range(10070)
    public const int LEAGUE_MEMBERLIST_PANEL      = 10071;    //公会成员列表 range(10071)
    public const int LEAGUE_WAR_PANEL      = 10072;    //公会战界面 range(10072)
    public const int LEAGUE_WAR_RESULT    = 10075;   // 公会战结果界面
    /// <summary>
    /// Out of numeric order: 10051 sits after 10075; search the whole class before adding a value,
    /// since duplicate const values compile without error.
    /// </summary>
    public const int LEAGUE_RANK_PANEL      = 10051;    //公会积分榜 range(10051)
    public const int LEAGUE_IMPEACH_PANEL   = 10077;    // 公会弹劾界面
    public const int BATTLE_SETTING_PANEL   = 10076;    //战斗设置 range(10076)
    public const int TEAM_COMMON_PANEL      = 10048;    //组队通用界面 range(10048)
    public const int CREATE_TEAM_PANEL      = 10052;    //创建队伍 range(10052)
    public const int CHECKPOINT_PANEL      = 10053;    //boss挑战 range(10053)
    public const int BOSS_WARING      = 10054;    //boss预警 range(10054)
    public const int SKILL_PANEL      = 10055;    //技能设置 range(10055)
    public const int NPC_FUNC_PANEL      = 10057;    //NPC二级功能面板 range(10057)
    public const int PVP_TOWER_DETAILE_PANEL      = 10058;    //PVP通天塔详情 range(10058)
    public const int PVP_TOWER_CALU_AWARD_PANEL      = 10059;    //PVP通天塔积分奖励 range(10059)
    public const int GUILD_RING_TASK      = 10060;    //公会环任务 range(10060)
    public const int DAILY_TASK_PANEL      = 10081;    //每日环任务 range(10081)
    public const int BATTLE_MATCH_PANEL      = 10061;    //1v1匹配 range(10061)
    public const int TOWER_ENTRANCE_PANEL      = 10062;    //爬塔入口 range(10062)
    public const int TOWER_PANEL      = 10063;    //爬塔副本 range(10063)
    public const int TOWER_EXCHANGE      = 10064;    //爬塔 兑换 range(10064)
    public const int DISASSEMBLE_PANEL      = 10090;    //装备分解 range(10090)
    public const int NOTICE_PANEL         = 10065;   // 公告信息
    public const int SOCIETY_FETE_PANEL   = 10091;   // 社稷祭坛界面
    public const int ALCHEMY_PANEL        = 10092;   // 炼金炉界面
    public const int RANK_PANEL           = 10093;   // 排行榜界面
    public const int NEWBIE_PANEL         = 10100;   // 新手引导界面
    /// <summary>
    /// 100101 has six digits and is unrelated to 10101; from here on ids mix six- and seven-digit
    /// values.
    /// </summary>
    public const int WELFARE_PANEL         = 100101;   // 福利界面
    public const int INTRODUCTION_PANEL    = 100102;   // 玩法介绍界面
    public const int EQUIP_CULTIVATION_PANEL   = 100103;   // 装备修炼界面
    public const int SUIT_INFO_PANEL    = 100104;   // 套装信息界面
    public const int EXCHANGE_SHOP    = 100105;   // 兑换商店
    public const int REFRESH_SHOP     = 100106;   // 刷新商店
    public const int USESELECT_PANEL     = 100110;   // 道具使用选择界面
    public const int ARENA_PANEL    = 100111;   // 竞技场界面
    public const int FRIEND_PANEL    = 100112;   // 好友面板
    public const int ROLE_PANEL    = 100113;   // 角色面板
    public const int OTHER_ROLE_PANEL    = 100114;   // 他人角色面板
    public const int EQUIP_COMPOSE_PANEL    = 100115;   // 装备生成界面
    public const int GENE_PANEL    = 100116;   // 天赋界面
    public const int STRONGER_PANEL    = 100120;   // 更强界面
    public const int DUNGEON_SELECT    = 100121;   // 副本选择界面
    public const int ACTIVITY_PANEL    = 100122;   // 活动面板
    public const int PATA_PANEL    = 100123;   // 爬塔界面
    public const int STORE_PANEL    = 100124;   // 商店界面
    public const int CLDUNGEON_PANEL    = 100125;   // 橙色装备界面
    public const int COMPETITIVE_PANEL    = 100126;   // 竞争界面
    public const int SELL_ITEM_LIST_PANEL    = 100127;   // 出售选择界面
    public const int PROP_INDICATE_PANEL    = 100128;   // 道具详情界面
    public const int THREE_VS_THREE_PANEL    = 100129;   // 3v3界面
    public const int DIALOG_PANEL    = 100130;   // 对话界面
    public const int THREE_VS_THREE_FINISH_PANEL    = 100131;   // 3v3结算面板
    public const int BATTLE_1V1_PANEL    = 100132;   // 1v1界面
    public const int BATTLE_1V1_VICTORY_PANEL    = 100133;   // 1v1胜利界面
    public const int FIVEVSFIVE_ENTRANCE_PANEL    = 100134;   // 5v5入口界面
    public const int STORY_REVIEW    = 100140;   // 故事回顾
    public const int TALK_GUID    = 100150;   // 教学界面
    public const int EXCHANGE_CODE_PANEL    = 100151;   // 兑换码界面
    public const int UPGRADE_PANEL          = 100152;   // 强化界面
    public const int STONE_COMPOSE_PANEL          = 100153;   // 宝石合成界面
    public const int SUIT_PANEL          = 100154;   // 套装界面
    public const int MATRIAL_COMPOSE_PANEL          = 100155;   // 材料合成界面
    public const int ITEM_UP_QUALITY_PANEL          = 100156;   // 装备升品界面
    public const int DAN_PANEL          = 100160;   // 丹界面
    public const int QUENCH_PANEL          = 100161;   // 淬炼界面
    public const int EQUIP_INLAY_PANEL          = 100162;   // 镶嵌界面
    public const int LEAGUE_LOG_PANEL          = 100164;   // 公会日志界面
    public const int LEAGUE_DONATE_PANEL          = 100165;   // 公会捐献界面
    public const int VITALITY_PANEL          = 100163;   // 活力界面
    public const int SEVEN_PANEL          = 100777;   // 777界面
    public const int NICK_PANEL          = 100172;   // 修改昵称界面
    /// <summary>
    /// Seven digits, 1000180, not the six-digit pattern used by neighbouring ids.
    /// </summary>
    public const int ROLE_DETAILINFO_PANEL = 1000180;   // 角色详细信息界面
    public const int ROLE_SUITANDSTAR_PANEL = 1000181;   // 角色套装和星图界面
    public const int TOSTRONGER_PANEL      = 1000182;   // 去变强界面
    public const int ACHIEVEMENT_PANEL     = 1000183;   // 成就界面
    public const int GVE_WIN_PANEL     = 1000184;   // GVE结算界面
    public const int ROLE_FASHION_PANEL    = 1000185;   // 角色时装界面
    /// <summary>
    /// 100200 sits between seven-digit ids; position in the list does not reflect value.
    /// </summary>
    public const int TIPS_PANEL    = 100200;   // 飘字界面
    public const int ROLE_WING_PANEL       = 1000186;   // 角色翅膀界面
    public const int TOPIC_PANEL    = 100190;   // 专题界面
    public const int FIRST_PAY_PANEL    = 100191;   // 首充福利界面
    public const int SPACE_HUNT_PANEL    = 100300;   // 遗迹寻宝界面
    public const int EXCHANGE_GOLD_PANEL    = 100301;   // 金币兑换界面
    public const int STORY_MASK_PANEL    = 100302;   // 过场遮罩界面
    public const int BATTLERESULT_PANEL     = 100303;   // 对战结算界面
    public const int FUNC_OPEN_PANEL     = 100304;   // 功能开启界面
   
}

/// <summary>
/// TIP元素类型(放在UI中是因为很多时候都要引用UnityEngine.GameObject
/// </summary>
internal interface TipsElementInterface {
	/// <summary>
	/// Implementers return the tip object and its RectTransform; SetAlpha takes the opacity to
	/// apply.
	/// </summary>
	GameObject GetTarget();
	RectTransform GetTargetTrans();
	void SetAlpha (float value);
}

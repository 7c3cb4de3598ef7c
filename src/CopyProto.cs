/*
 * Decoders for instance and combat messages: mission failure and victory with reward lists, wave
 * refresh, object death and interaction, object sync, observing, carriers, kill scores, player
 * attributes, auto-fight, buffs, movement, relive and the card list. Each class sets its module,
 * message and proto ids in the constructor and overrides read to call base.read. It then pulls its
 * fields from the shared Engine.ByteArray in a fixed order. Variable-length parts are a short
 * count followed by elements, which are either nested records that read themselves or plain
 * scalars.
 */
using System.Collections.Generic;
/// <summary>
/// Its read takes a single short after base.read.
/// </summary>
public class Proto_S2C_Scene_Mission_fail:ProtoBase
{
    //世界线全 局 ID
    public short sceneProto;

    /// <summary>
    /// m_ProtoId follows the same rule as elsewhere: 2 * 256 + 16 = 528.
    /// </summary>
    public Proto_S2C_Scene_Mission_fail()
    {
        m_ModId = 2;
        m_MsgId = 16;
        m_ProtoId = 528;
    }

    public override void read(Engine.ByteArray kByte)
    {
        base.read (kByte);

	

	    sceneProto = kByte.ReadShort();

    }
    public static string FULL_NAME = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
}

public class Proto_S2C_Scene_Monsters_refresh_info:ProtoBase
{
    public sbyte cur_wave;

    public Proto_S2C_Scene_Monsters_refresh_info()
    {
        m_ModId = 2;
        m_MsgId = 113;
        m_ProtoId = 625;
    }

    public override void read(Engine.ByteArray kByte)
    {
        base.read (kByte);

	

	    // cur_wave is read as one signed byte, so it holds -128 to 127.
	    cur_wave = kByte.ReadByte();

    }
    public static string FULL_NAME = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
}

public class Proto_S2C_Scene_Obj_die:ProtoBase
{
    //阵亡的对象的游 戏全局唯一标记
    public int gid;
    //在阵亡对象所 在场景线对象列表 中的对象索引
    public short index;
    public float posX;
    public float posY;
    public float posZ;
    public int killer;
    //复活倒计时
    public int reliveTime;

    public Proto_S2C_Scene_Obj_die()
    {
        m_ModId = 2;
        m_MsgId = 20;
        m_ProtoId = 532;
    }

    /// <summary>
    /// Reads gid as an int but index as a short, then three position floats, killer and reliveTime.
    /// With these mixed widths, each call must match the sender's field type exactly.
    /// </summary>
    public override void read(Engine.ByteArray kByte)
    {
        base.read (kByte);

	

	    gid = kByte.ReadInt();

	

	    index = kByte.ReadShort();

	

	    posX = kByte.ReadFloat();

	

	    posY = kByte.ReadFloat();

	

	    posZ = kByte.ReadFloat();

	

	    killer = kByte.ReadInt();

	

	    reliveTime = kByte.ReadInt();

    }
    public static string FULL_NAME = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
}

public class Proto_S2C_Scene_Obj_interactive:ProtoBase
{
    public int roleId;
    public int gid;

    public Proto_S2C_Scene_Obj_interactive()
    {
        m_ModId = 2;
        m_MsgId = 68;
        m_ProtoId = 580;
    }

    public override void read(Engine.ByteArray kByte)
    {
        base.read (kByte);

	

	    roleId = kByte.ReadInt();

	

	    gid = kByte.ReadInt();

    }
    public static string FULL_NAME = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
}

public class Proto_S2C_Scene_Obj_sync:ProtoBase
{
    public List<Proto_p_obj_viewin> objs = new List<Proto_p_obj_viewin>();

    public Proto_S2C_Scene_Obj_sync()
    {
        m_ModId = 2;
        m_MsgId = 80;
        m_ProtoId = 592;
    }

    /// <summary>
    /// Fills objs with one nested record per count; each record's read advances the shared buffer
    /// before the next one starts.
    /// </summary>
    public override void read(Engine.ByteArray kByte)
    {
        base.read (kByte);

	    short objs_count = 0;
	    int objs_i = 0;

	    objs_count = kByte.ReadShort();
	    for (objs_i = 0; objs_i < objs_count; objs_i++)
	    {
		    Proto_p_obj_viewin objs_vo=new Proto_p_obj_viewin();
		    objs_vo.read(kByte);
		    objs.Add(objs_vo);
	    }

    }
    public static string FULL_NAME = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
}

/// <summary>
/// result is read as a plain int; this class gives it no named values.
/// </summary>
public class Proto_S2C_Scene_Observe:ProtoBase
{
    public int roleId;
    public int result;

    public Proto_S2C_Scene_Observe()
    {
        m_ModId = 2;
        m_MsgId = 134;
        m_ProtoId = 646;
    }

    public override void read(Engine.ByteArray kByte)
    {
        base.read (kByte);

	

	    roleId = kByte.ReadInt();

	

	    result = kByte.ReadInt();

    }
    public static string FULL_NAME = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
}

public class Proto_S2C_Scene_On_carrier:ProtoBase
{
    public int roleId;
    public Proto_p_carrier_info carrierInfo = new Proto_p_carrier_info();

    public Proto_S2C_Scene_On_carrier()
    {
        m_ModId = 2;
        m_MsgId = 84;
        m_ProtoId = 596;
    }

    /// <summary>
    /// carrierInfo is created with the message and filled in place after roleId, not replaced by a
    /// new object.
    /// </summary>
    public override void read(Engine.ByteArray kByte)
    {
        base.read (kByte);

	

	    roleId = kByte.ReadInt();

	    carrierInfo.read(kByte);

    }
    public static string FULL_NAME = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
}

/// <summary>
/// Same layout as Proto_S2C_Scene_One_time_kill_num and Proto_S2C_Scene_Shut_down: four ints for
/// attacker, defender, kill count and points. Only the ids set in the constructors tell the three
/// apart.
/// </summary>
public class Proto_S2C_Scene_One_life_kill_num:ProtoBase
{
    public int atkGid;
    public int defGid;
    public int oneLifeKillNum;
    public int point;

    public Proto_S2C_Scene_One_life_kill_num()
    {
        m_ModId = 2;
        m_MsgId = 128;
        m_ProtoId = 640;
    }

    public override void read(Engine.ByteArray kByte)
    {
        base.read (kByte);

	

	    atkGid = kByte.ReadInt();

	

	    defGid = kByte.ReadInt();

	

	    oneLifeKillNum = kByte.ReadInt();

	

	    point = kByte.ReadInt();

    }
    public static string FULL_NAME = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
}

public class Proto_S2C_Scene_One_time_kill_num:ProtoBase
{
    //攻击方
    public int atkGid;
    //防守方
    public int defGid;
    //击杀数
    public int oneTimeKillNum;
    //得分
    public int point;

    /// <summary>
    /// Message id 127 gives m_ProtoId 2 * 256 + 127 = 639, between the shut-down (638) and one-life
    /// (640) variants.
    /// </summary>
    public Proto_S2C_Scene_One_time_kill_num()
    {
        m_ModId = 2;
        m_MsgId = 127;
        m_ProtoId = 639;
    }

    public override void read(Engine.ByteArray kByte)
    {
        base.read (kByte);

	

	    atkGid = kByte.ReadInt();

	

	    defGid = kByte.ReadInt();

	

	    oneTimeKillNum = kByte.ReadInt();

	

	    point = kByte.ReadInt();

    }
    public static string FULL_NAME = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
}

public class Proto_S2C_Scene_Player_attr:ProtoBase
{
    public int roleId;
    public List<Proto_attr> attrFixed = new List<Proto_attr>();
    public List<Proto_attr> attrPercent = new List<Proto_attr>();

    public Proto_S2C_Scene_Player_attr()
    {
        m_ModId = 2;
        m_MsgId = 42;
        m_ProtoId = 554;
    }

    /// <summary>
    /// The first list's counters are declared before roleId is read, but the wire order is roleId,
    /// then the fixed-value list, then the percent list.
    /// </summary>
    public override void read(Engine.ByteArray kByte)
    {
        base.read (kByte);

	    short attrFixed_count = 0;
	    int attrFixed_i = 0;

	    roleId = kByte.ReadInt();

	    attrFixed_count = kByte.ReadShort();
	    for (attrFixed_i = 0; attrFixed_i < attrFixed_count; attrFixed_i++)
	    {
		    Proto_attr attrFixed_vo=new Proto_attr();
		    attrFixed_vo.read(kByte);
		    attrFixed.Add(attrFixed_vo);
	    }

	    short attrPercent_count = 0;
	    int attrPercent_i = 0;

	    attrPercent_count = kByte.ReadShort();
	    for (attrPercent_i = 0; attrPercent_i < attrPercent_count; attrPercent_i++)
	    {
		    // Both lists hold the same record type; which list an entry lands in depends only on
		    // its position in the stream.
		    Proto_attr attrPercent_vo=new Proto_attr();
		    attrPercent_vo.read(kByte);
		    attrPercent.Add(attrPercent_vo);
	    }

    }
    public static string FULL_NAME = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
}

public class Proto_S2C_Scene_Player_autofight:ProtoBase
{
    public int roleId;
    public sbyte isAuto;

    public Proto_S2C_Scene_Player_autofight()
    {
        m_ModId = 2;
        m_MsgId = 75;
        m_ProtoId = 587;
    }

    public override void read(Engine.ByteArray kByte)
    {
        base.read (kByte);

	

	    roleId = kByte.ReadInt();

	

	    // isAuto arrives as one signed byte; read does not restrict it to 0 or 1.
	    isAuto = kByte.ReadByte();

    }
    public static string FULL_NAME = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
}

public class Proto_S2C_Scene_Player_buff_off:ProtoBase
{
    public int roleId;
    public int buffId;

    public Proto_S2C_Scene_Player_buff_off()
    {
        m_ModId = 2;
        m_MsgId = 48;
        m_ProtoId = 560;
    }

    public override void read(Engine.ByteArray kByte)
    {
        base.read (kByte);

	

	    roleId = kByte.ReadInt();

	

	    buffId = kByte.ReadInt();

    }
    public static string FULL_NAME = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
}

public class Proto_S2C_Scene_Player_buff_on:ProtoBase
{
    public int casterId;
    public int victimId;
    public int buffId;
    public float t;
    public string paramStr;

    public Proto_S2C_Scene_Player_buff_on()
    {
        m_ModId = 2;
        m_MsgId = 46;
        m_ProtoId = 558;
    }

    public override void read(Engine.ByteArray kByte)
    {
        base.read (kByte);

	

	    // casterId and victimId are both read before buffId, while the buff-off message carries
	    // only roleId and buffId.
	    casterId = kByte.ReadInt();

	

	    victimId = kByte.ReadInt();

	

	    buffId = kByte.ReadInt();

	

	    t = kByte.ReadFloat();

	

	    // The string comes after all fixed-width fields; its encoding is whatever
	    // Engine.ByteArray.ReadString expects.
	    paramStr = kByte.ReadString();

    }
    public static string FULL_NAME = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
}

public class Proto_S2C_Scene_Player_move:ProtoBase
{
    public int roleId;
    //移动方向的向量
    public float moveDircX;
    public float moveDircZ;
    //移动起始点的坐标
    public float posX;
    public float posY;
    public float posZ;
    //发包时间戳
    public int tick;

    public Proto_S2C_Scene_Player_move()
    {
        m_ModId = 2;
        m_MsgId = 23;
        m_ProtoId = 535;
    }

    /// <summary>
    /// Only the X and Z direction components are sent, while the start point carries all three
    /// coordinates, and tick comes last.
    /// </summary>
    public override void read(Engine.ByteArray kByte)
    {
        base.read (kByte);

	

	    roleId = kByte.ReadInt();

	

	    moveDircX = kByte.ReadFloat();

	

	    moveDircZ = kByte.ReadFloat();

	

	    posX = kByte.ReadFloat();

	

	    posY = kByte.ReadFloat();

	

	    posZ = kByte.ReadFloat();

	

	    tick = kByte.ReadInt();

    }
    public static string FULL_NAME = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
}

public class Proto_S2C_Scene_Player_move_stop:ProtoBase
{
    public int roleId;
    //移动停止的坐标
    public float posX;
    public float posY;
    public float posZ;
    //发包时间戳
    public int tick;

    public Proto_S2C_Scene_Player_move_stop()
    {
        m_ModId = 2;
        m_MsgId = 25;
        m_ProtoId = 537;
    }

    /// <summary>
    /// Same as the move message without the direction: role id, stop position and tick.
    /// </summary>
    public override void read(Engine.ByteArray kByte)
    {
        base.read (kByte);

	

	    roleId = kByte.ReadInt();

	

	    posX = kByte.ReadFloat();

	

	    posY = kByte.ReadFloat();

	

	    posZ = kByte.ReadFloat();

	

	    tick = kByte.ReadInt();

    }
    public static string FULL_NAME = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
}

public class Proto_S2C_Scene_Player_relive:ProtoBase
{
    public int roleId;
    //或者 SELF_POINT 场景节点坐标
    public float posX;
    public float posY;
    public float posZ;

    public Proto_S2C_Scene_Player_relive()
    {
        m_ModId = 2;
        m_MsgId = 30;
        m_ProtoId = 542;
    }

    /// <summary>
    /// Reads the role id and a three-float position; no direction or tick follows.
    /// </summary>
    public override void read(Engine.ByteArray kByte)
    {
        base.read (kByte);

	

	    roleId = kByte.ReadInt();

	

	    posX = kByte.ReadFloat();

	

	    posY = kByte.ReadFloat();

	

	    posZ = kByte.ReadFloat();

    }
    public static string FULL_NAME = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
}

/// <summary>
/// Starts like the move message but inserts the one-byte mtype right after roleId.
/// </summary>
public class Proto_S2C_Scene_Player_special_move:ProtoBase
{
    public int roleId;
    //类型
    public sbyte mtype;
    //移动目标方向
    public float moveDircX;
    public float moveDircZ;
    //移动起始点坐标
    public float posX;
    public float posY;
    public float posZ;
    //时间戳
    public int tick;

    public Proto_S2C_Scene_Player_special_move()
    {
        m_ModId = 2;
        m_MsgId = 37;
        m_ProtoId = 549;
    }

    public override void read(Engine.ByteArray kByte)
    {
        base.read (kByte);

	

	    roleId = kByte.ReadInt();

	

	    // mtype sits between roleId and the direction floats, so it must stay a single byte read
	    // for the floats after it to line up.
	    mtype = kByte.ReadByte();

	

	    moveDircX = kByte.ReadFloat();

	

	    moveDircZ = kByte.ReadFloat();

	

	    posX = kByte.ReadFloat();

	

	    posY = kByte.ReadFloat();

	

	    posZ = kByte.ReadFloat();

	

	    tick = kByte.ReadInt();

    }
    public static string FULL_NAME = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
}

public class Proto_S2C_Scene_Relive_countdown:ProtoBase
{
    public int roleId;
    public int countdown;

    public Proto_S2C_Scene_Relive_countdown()
    {
        m_ModId = 2;
        m_MsgId = 85;
        m_ProtoId = 597;
    }

    public override void read(Engine.ByteArray kByte)
    {
        base.read (kByte);

	

	    roleId = kByte.ReadInt();

	

	    // countdown is an int taken as sent; read does not check its sign.
	    countdown = kByte.ReadInt();

    }
    public static string FULL_NAME = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
}

public class Proto_S2C_Scene_Send_all_card_list:ProtoBase
{
    //角色技能卡牌信心
    public List<Proto_p_role_card> role_card_list = new List<Proto_p_role_card>();

    public Proto_S2C_Scene_Send_all_card_list()
    {
        m_ModId = 2;
        m_MsgId = 31;
        m_ProtoId = 543;
    }

    public override void read(Engine.ByteArray kByte)
    {
        base.read (kByte);

	    short role_card_list_count = 0;
	    int role_card_list_i = 0;

	    // Each card record reads itself from the buffer; a count of zero or below leaves
	    // role_card_list empty.
	    role_card_list_count = kByte.ReadShort();
	    for (role_card_list_i = 0; role_card_list_i < role_card_list_count; role_card_list_i++)
	    {
		    Proto_p_role_card role_card_list_vo=new Proto_p_role_card();
		    role_card_list_vo.read(kByte);
		    // Appends to the list created with the message, so an instance is filled by one read.
		    role_card_list.Add(role_card_list_vo);
	    }

    }
    public static string FULL_NAME = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
}

public class Proto_S2C_Scene_Shut_down:ProtoBase
{
    //攻击方
    public int atkGid;
    //防守方
    public int defGid;
    //击杀数
    public int oneLifeKillNum;
    //得分
    public int point;

    public Proto_S2C_Scene_Shut_down()
    {
        m_ModId = 2;
        m_MsgId = 126;
        m_ProtoId = 638;
    }

    public override void read(Engine.ByteArray kByte)
    {
        base.read (kByte);

	

	    atkGid = kByte.ReadInt();

	

	    defGid = kByte.ReadInt();

	

	    oneLifeKillNum = kByte.ReadInt();

	

	    point = kByte.ReadInt();

    }
    public static string FULL_NAME = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
}

public class Proto_S2C_Scene_Single_victory:ProtoBase
{
    //世界线全 局 ID
    public short sceneProto;
    //通过的评价等级
    public sbyte vicLv;
    //本次成就状态
    public sbyte condition;
    public List<Proto_p_award_info> awards = new List<Proto_p_award_info>();
    public List<Proto_p_award_info> drops = new List<Proto_p_award_info>();
    public List<Proto_p_award_info> vicLvAwards = new List<Proto_p_award_info>();

    public Proto_S2C_Scene_Single_victory()
    {
        m_ModId = 2;
        m_MsgId = 15;
        m_ProtoId = 527;
    }

    public override void read(Engine.ByteArray kByte)
    {
        base.read (kByte);

	    // All counters are declared up front, but each count is read from the stream just before
	    // its own loop.
	    short awards_count = 0;
	    int awards_i = 0;
	    short drops_count = 0;
	    int drops_i = 0;
	    short vicLvAwards_count = 0;
	    int vicLvAwards_i = 0;

	    // sceneProto, vicLv and condition come before the three reward lists, in the declaration
	    // order.
	    sceneProto = kByte.ReadShort();

	    // vicLv and condition are single signed bytes, each holding -128 to 127.
	    vicLv = kByte.ReadByte();

	    condition = kByte.ReadByte();

	    // awards, drops and vicLvAwards share one record type and appear in that fixed order;
	    // swapping the loops would put entries in the wrong list without any error.
	    awards_count = kByte.ReadShort();
	    for (awards_i = 0; awards_i < awards_count; awards_i++)
	    {
		    Proto_p_award_info awards_vo=new Proto_p_award_info();
		    awards_vo.read(kByte);
		    awards.Add(awards_vo);
	    }

	    drops_count = kByte.ReadShort();
	    for (drops_i = 0; drops_i < drops_count; drops_i++)
	    {
		    Proto_p_award_info drops_vo=new Proto_p_award_info();
		    drops_vo.read(kByte);
		    drops.Add(drops_vo);
	    }

	    // A non-positive count for any of the three lists leaves that list empty, and reading
	    // moves on to the next count.
	    vicLvAwards_count = kByte.ReadShort();
	    for (vicLvAwards_i = 0; vicLvAwards_i < vicLvAwards_count; vicLvAwards_i++)
	    {
		    Proto_p_award_info vicLvAwards_vo=new Proto_p_award_info();
		    vicLvAwards_vo.read(kByte);
		    vicLvAwards.Add(vicLvAwards_vo);
	    }

    }
    public static string FULL_NAME = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
}

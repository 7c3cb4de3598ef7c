/// <summary>
/// Decoders for skill events. The impact message names attacker, target, skill and effect serial,
/// while the move, shoot and summon messages share a leading block of gid, skill id, one-byte
/// level, group id and serial string. After that block they differ: move and shoot add a one-byte
/// camp, and all three then take direction and position floats. Move and summon end with tick,
/// while shoot appends targetId, tick and range. Every read calls base.read first and then takes
/// fields strictly in this order from the shared Engine.ByteArray.
/// </summary>
public class Proto_S2C_Scene_Skill_impact:ProtoBase
{
    //释放技能的对象的游戏全局唯一标记
    public int atk_gid;
    //目标的游戏全局唯一标记
    public int gid;
    //技能 ID
    public int skillId;
    //此效果的唯一标记值
    public string serialId;

    public Proto_S2C_Scene_Skill_impact()
    {
        m_ModId = 2;
        m_MsgId = 54;
        m_ProtoId = 566;
    }

    /// <summary>
    /// Unlike the other skill messages, impact carries no level, group id or camp: just two gids,
    /// the skill id and the serial string.
    /// </summary>
    public override void read(Engine.ByteArray kByte)
    {
        base.read (kByte);

	

	    atk_gid = kByte.ReadInt();

	

	    gid = kByte.ReadInt();

	

	    skillId = kByte.ReadInt();

	

	    serialId = kByte.ReadString();

    }
    public static string FULL_NAME = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
}

public class Proto_S2C_Scene_Skill_move:ProtoBase
{
    //对象的游戏全局唯一标记
    public int gid;
    //技能 ID
    public int skillId;
    //技能等级
    public sbyte skillLv;
    //这次技能施放的唯一标记值
    public int groupId;
    //此效果的唯一标记值
    public string serialId;
    //阵营
    public sbyte camp;
    //移动方向
    public float dircX;
    public float dircY;
    public float dircZ;
    //移动结束时人物的坐标
    public float endX;
    public float endY;
    public float endZ;
    //时间戳
    public int tick;

    public Proto_S2C_Scene_Skill_move()
    {
        m_ModId = 2;
        m_MsgId = 72;
        m_ProtoId = 584;
    }

    public override void read(Engine.ByteArray kByte)
    {
        base.read (kByte);

	

	    gid = kByte.ReadInt();

	

	    skillId = kByte.ReadInt();

	

	    // skillLv is read as a signed byte, so levels range from -128 to 127.
	    skillLv = kByte.ReadByte();

	

	    groupId = kByte.ReadInt();

	

	    serialId = kByte.ReadString();

	

	    // camp sits right after serialId; summon has no camp, so its direction floats follow
	    // serialId directly.
	    camp = kByte.ReadByte();

	

	    dircX = kByte.ReadFloat();

	

	    dircY = kByte.ReadFloat();

	

	    dircZ = kByte.ReadFloat();

	

	    endX = kByte.ReadFloat();

	

	    endY = kByte.ReadFloat();

	

	    endZ = kByte.ReadFloat();

	

	    tick = kByte.ReadInt();

    }
    public static string FULL_NAME = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
}

public class Proto_S2C_Scene_Skill_shoot:ProtoBase
{
    //对象的游戏全局唯一标记
    public int gid;
    //技能 ID
    public int skillId;
    //技能等级
    public sbyte skillLv;
    //这次技能施放的唯一标记值
    public int groupId;
    //此效果的唯一标记值
    public string serialId;
    //阵营
    public sbyte camp;
    //施放技能的方向的矢量
    public float dircX;
    public float dircY;
    public float dircZ;
    //技能发射起点的坐标
    public float posX;
    public float posY;
    public float posZ;
    //如果是瞬间技能. 同时目标是玩家, 则代表目标玩家的唯一标记值
    public int targetId;
    //时间戳
    public int tick;
    //技能釋放距離
    public float range;

    /// <summary>
    /// m_ProtoId here is 2 * 256 + 39 = 551.
    /// </summary>
    public Proto_S2C_Scene_Skill_shoot()
    {
        m_ModId = 2;
        m_MsgId = 39;
        m_ProtoId = 551;
    }

    public override void read(Engine.ByteArray kByte)
    {
        base.read (kByte);

	

	    gid = kByte.ReadInt();

	

	    skillId = kByte.ReadInt();

	

	    skillLv = kByte.ReadByte();

	

	    groupId = kByte.ReadInt();

	

	    serialId = kByte.ReadString();

	

	    camp = kByte.ReadByte();

	

	    dircX = kByte.ReadFloat();

	

	    dircY = kByte.ReadFloat();

	

	    dircZ = kByte.ReadFloat();

	

	    posX = kByte.ReadFloat();

	

	    posY = kByte.ReadFloat();

	

	    posZ = kByte.ReadFloat();

	

	    targetId = kByte.ReadInt();

	

	    tick = kByte.ReadInt();

	

	    // range is read after tick, making shoot the only skill message here whose final value is
	    // not the time stamp.
	    range = kByte.ReadFloat();

    }
    public static string FULL_NAME = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
}

public class Proto_S2C_Scene_Skill_summon:ProtoBase
{
    //对象的游戏全局唯一标记
    public int gid;
    //技能 ID
    public int skillId;
    //技能等级
    public sbyte skillLv;
    //这次技能施放的唯一标记值
    public int groupId;
    //此效果的唯一标记值
    public string serialId;
    //目标位置方向
    public float dircX;
    public float dircY;
    public float dircZ;
    //目标位置的初始坐标
    public float endX;
    public float endY;
    public float endZ;
    //时间戳
    public int tick;

    public Proto_S2C_Scene_Skill_summon()
    {
        m_ModId = 2;
        m_MsgId = 70;
        m_ProtoId = 582;
    }

    public override void read(Engine.ByteArray kByte)
    {
        base.read (kByte);

	

	    gid = kByte.ReadInt();

	

	    skillId = kByte.ReadInt();

	

	    skillLv = kByte.ReadByte();

	

	    groupId = kByte.ReadInt();

	

	    serialId = kByte.ReadString();

	

	    // With no camp byte in this message, the direction starts straight after serialId.
	    dircX = kByte.ReadFloat();

	

	    dircY = kByte.ReadFloat();

	

	    dircZ = kByte.ReadFloat();

	

	    endX = kByte.ReadFloat();

	

	    endY = kByte.ReadFloat();

	

	    endZ = kByte.ReadFloat();

	

	    // tick ends the summon message, as it does for move.
	    tick = kByte.ReadInt();

    }
    public static string FULL_NAME = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
}

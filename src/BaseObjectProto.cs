/*
 * Decoders for scene messages sent from server to client, covering the initial object lists, item
 * drops and pickups, and object add, remove, attribute change and judger change. Each class fixes
 * its module, message and proto ids in its constructor. Its read override first lets
 * ProtoBase.read consume its share of the Engine.ByteArray, then pulls its own fields in a fixed
 * order. Lists arrive as a short count followed by that many elements, and nested records read
 * themselves from the same buffer, continuing where the previous read stopped.
 */
using System.Collections.Generic;
public class Proto_S2C_Scene_Init_objects:ProtoBase
{
    //系统时间
    public int time;
    //玩家对象及 NPC 对象
    public List<Proto_p_object> objects = new List<Proto_p_object>();
    //机器人对象
    public List<Proto_p_5v5_member> machine_list = new List<Proto_p_5v5_member>();

    /// <summary>
    /// In every class shown, m_ProtoId equals m_ModId * 256 + m_MsgId; here 2 * 256 + 100 = 612.
    /// </summary>
    public Proto_S2C_Scene_Init_objects()
    {
        m_ModId = 2;
        m_MsgId = 100;
        m_ProtoId = 612;
    }

    /// <summary>
    /// Wire order differs from declaration order: the object list comes first, then time, then the
    /// second list. Reordering these calls would misread every later byte.
    /// </summary>
    public override void read(Engine.ByteArray kByte)
    {
        base.read (kByte);

	    short objects_count = 0;
	    int objects_i = 0;

	    // A count of zero or below skips the loop and leaves the list empty; being a short, the
	    // count cannot exceed 32767.
	    objects_count = kByte.ReadShort();
	    for (objects_i = 0; objects_i < objects_count; objects_i++)
	    {
		    Proto_p_object objects_vo=new Proto_p_object();
		    objects_vo.read(kByte);
		    // Entries are appended to the list created with the message, so a second read on the
		    // same instance would add to what is already there.
		    objects.Add(objects_vo);
	    }

	

	    time = kByte.ReadInt();

	    short machine_list_count = 0;
	    int machine_list_i = 0;

	    machine_list_count = kByte.ReadShort();
	    for (machine_list_i = 0; machine_list_i < machine_list_count; machine_list_i++)
	    {
		    Proto_p_5v5_member machine_list_vo=new Proto_p_5v5_member();
		    machine_list_vo.read(kByte);
		    machine_list.Add(machine_list_vo);
	    }

    }
    /// <summary>
    /// This initializer runs during the type's static initialization, so GetCurrentMethod's
    /// declaring type is this class and FULL_NAME holds its full name; the identical line in each
    /// class yields that class's own name.
    /// </summary>
    public static string FULL_NAME = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
}

public class Proto_S2C_Scene_Item_drop:ProtoBase
{
    //掉落出来的道具列表
    public List<Proto_p_drop_info> drops = new List<Proto_p_drop_info>();
    //掉落道具的意向坐标 x
    public float posX;
    //掉落道具的意向坐标 y
    public float posY;
    //掉落道具的意向坐标 z
    public float posZ;

    public Proto_S2C_Scene_Item_drop()
    {
        m_ModId = 2;
        m_MsgId = 10;
        m_ProtoId = 522;
    }

    /// <summary>
    /// Reads the drop list, then one position as three floats; the floats are reached only after
    /// every drop record has consumed its bytes.
    /// </summary>
    public override void read(Engine.ByteArray kByte)
    {
        base.read (kByte);

	    short drops_count = 0;
	    int drops_i = 0;

	    drops_count = kByte.ReadShort();
	    for (drops_i = 0; drops_i < drops_count; drops_i++)
	    {
		    Proto_p_drop_info drops_vo=new Proto_p_drop_info();
		    drops_vo.read(kByte);
		    drops.Add(drops_vo);
	    }

	

	    posX = kByte.ReadFloat();

	

	    posY = kByte.ReadFloat();

	

	    posZ = kByte.ReadFloat();

    }
    public static string FULL_NAME = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
}

public class Proto_S2C_Scene_Item_pick:ProtoBase
{
    //要拾取的道具的全局唯一 ID 索引
    public short objTag;

    public Proto_S2C_Scene_Item_pick()
    {
        m_ModId = 2;
        m_MsgId = 11;
        m_ProtoId = 523;
    }

    public override void read(Engine.ByteArray kByte)
    {
        base.read (kByte);

	

	    // objTag is a short, so the tag here lies between -32768 and 32767.
	    objTag = kByte.ReadShort();

    }
    public static string FULL_NAME = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
}

public class Proto_S2C_Scene_Judge_addobj:ProtoBase
{
    //全局唯一标记
    public int gid;
    //对象类型
    public int otype;
    public int protoid;
    //坐标
    public float posx;
    public float posy;
    public float posz;
    //阵营
    public int forceId;
    //分组
    public int groupId;
    //放置类型
    public int intype;
    //服务器序列
    public int index;
    public float face;

    public Proto_S2C_Scene_Judge_addobj()
    {
        m_ModId = 2;
        m_MsgId = 60;
        m_ProtoId = 572;
    }

    /// <summary>
    /// Reads eleven scalars in declaration order: three ints, three position floats, four ints and
    /// a closing float for face.
    /// </summary>
    public override void read(Engine.ByteArray kByte)
    {
        base.read (kByte);

	

	    gid = kByte.ReadInt();

	

	    otype = kByte.ReadInt();

	

	    protoid = kByte.ReadInt();

	

	    posx = kByte.ReadFloat();

	

	    posy = kByte.ReadFloat();

	

	    posz = kByte.ReadFloat();

	

	    forceId = kByte.ReadInt();

	

	    groupId = kByte.ReadInt();

	

	    intype = kByte.ReadInt();

	

	    index = kByte.ReadInt();

	

	    face = kByte.ReadFloat();

    }
    public static string FULL_NAME = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
}

public class Proto_S2C_Scene_Judge_attr_change:ProtoBase
{
    public List<int> gid = new List<int>();
    public List<int> diffHP = new List<int>();
    public List<short> itype = new List<short>();
    public List<sbyte> attrId = new List<sbyte>();
    public List<float> attrVal = new List<float>();

    public Proto_S2C_Scene_Judge_attr_change()
    {
        m_ModId = 2;
        m_MsgId = 56;
        m_ProtoId = 568;
    }

    /// <summary>
    /// Reads five independent arrays, each prefixed by its own short count. read takes each count
    /// as sent and does not compare them, so the lists can come out with different lengths.
    /// </summary>
    public override void read(Engine.ByteArray kByte)
    {
        base.read (kByte);

	    short gid_count = 0;
	    int gid_i = 0;

	    gid_count = kByte.ReadShort();
	    for (gid_i = 0; gid_i < gid_count; gid_i++)
	    {
		    int gid_temp = 0;

		    gid_temp = kByte.ReadInt();
		    gid.Add(gid_temp);
	    }

	    short diffHP_count = 0;
	    int diffHP_i = 0;

	    diffHP_count = kByte.ReadShort();
	    for (diffHP_i = 0; diffHP_i < diffHP_count; diffHP_i++)
	    {
		    int diffHP_temp = 0;

		    diffHP_temp = kByte.ReadInt();
		    diffHP.Add(diffHP_temp);
	    }

	    short itype_count = 0;
	    int itype_i = 0;

	    itype_count = kByte.ReadShort();
	    for (itype_i = 0; itype_i < itype_count; itype_i++)
	    {
		    short itype_temp = 0;

		    itype_temp = kByte.ReadShort();
		    itype.Add(itype_temp);
	    }

	    short attrId_count = 0;
	    int attrId_i = 0;

	    attrId_count = kByte.ReadShort();
	    for (attrId_i = 0; attrId_i < attrId_count; attrId_i++)
	    {
		    sbyte attrId_temp = 0;

		    // ReadByte yields an sbyte here, so each attribute id lies in -128 to 127.
		    attrId_temp = kByte.ReadByte();
		    attrId.Add(attrId_temp);
	    }

	    short attrVal_count = 0;
	    int attrVal_i = 0;

	    attrVal_count = kByte.ReadShort();
	    for (attrVal_i = 0; attrVal_i < attrVal_count; attrVal_i++)
	    {
		    float attrVal_temp = 0;

		    attrVal_temp = kByte.ReadFloat();
		    attrVal.Add(attrVal_temp);
	    }

    }
    public static string FULL_NAME = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
}

public class Proto_S2C_Scene_Judge_removeobj:ProtoBase
{
    public int index;

    public Proto_S2C_Scene_Judge_removeobj()
    {
        m_ModId = 2;
        m_MsgId = 77;
        m_ProtoId = 589;
    }

    public override void read(Engine.ByteArray kByte)
    {
        base.read (kByte);

	

	    index = kByte.ReadInt();

    }
    public static string FULL_NAME = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
}

public class Proto_S2C_Scene_Judger_change:ProtoBase
{
    public int roleId;

    public Proto_S2C_Scene_Judger_change()
    {
        m_ModId = 2;
        m_MsgId = 28;
        m_ProtoId = 540;
    }

    public override void read(Engine.ByteArray kByte)
    {
        base.read (kByte);

	

	    roleId = kByte.ReadInt();

    }
    public static string FULL_NAME = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
}

/*
 * Decoders for two scene messages about other players. One carries a single attribute value for
 * one role, and the other carries a list of view records. Both set fixed ids in the constructor
 * and read their fields after base.read.
 */
using System.Collections.Generic;
public class Proto_S2C_Scene_Human_view_change:ProtoBase
{
    //只是看得到的玩家
    public int role_id;
    //属性类型:Proto_CONST_SYS role_attr_type
    public sbyte property_type;
    //属性值
    public int property;

    public Proto_S2C_Scene_Human_view_change()
    {
        m_ModId = 2;
        m_MsgId = 104;
        m_ProtoId = 616;
    }

    /// <summary>
    /// Reads the role id, a one-byte attribute type and an int value, in that order.
    /// </summary>
    public override void read(Engine.ByteArray kByte)
    {
        base.read (kByte);

	

	    role_id = kByte.ReadInt();

	

	    property_type = kByte.ReadByte();

	

	    property = kByte.ReadInt();

    }
    public static string FULL_NAME = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
}

public class Proto_S2C_Scene_Human_viewin:ProtoBase
{
    //看得到的玩家
    public List<Proto_p_human_obj_view_info> humanObjView = new List<Proto_p_human_obj_view_info>();

    public Proto_S2C_Scene_Human_viewin()
    {
        m_ModId = 2;
        m_MsgId = 4;
        m_ProtoId = 516;
    }

    public override void read(Engine.ByteArray kByte)
    {
        base.read (kByte);

	    short humanObjView_count = 0;
	    int humanObjView_i = 0;

	    // A count of zero or below leaves humanObjView empty.
	    humanObjView_count = kByte.ReadShort();
	    for (humanObjView_i = 0; humanObjView_i < humanObjView_count; humanObjView_i++)
	    {
		    Proto_p_human_obj_view_info humanObjView_vo=new Proto_p_human_obj_view_info();
		    humanObjView_vo.read(kByte);
		    humanObjView.Add(humanObjView_vo);
	    }

    }
    public static string FULL_NAME = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
}

/*
 * Delivers a list of team member records. read calls base.read, then a short count, then that many
 * Proto_p_5v5_member records decoded one after another.
 */
using System.Collections.Generic;
public class Proto_S2C_Scene_League_protect_machine_info:ProtoBase
{
    //大乱斗机器人信息:Proto_p_5v5_member team_member
    public List<Proto_p_5v5_member> machines = new List<Proto_p_5v5_member>();

    public Proto_S2C_Scene_League_protect_machine_info()
    {
        m_ModId = 2;
        m_MsgId = 108;
        m_ProtoId = 620;
    }

    public override void read(Engine.ByteArray kByte)
    {
        base.read (kByte);

	    short machines_count = 0;
	    int machines_i = 0;

	    machines_count = kByte.ReadShort();
	    for (machines_i = 0; machines_i < machines_count; machines_i++)
	    {
		    Proto_p_5v5_member machines_vo=new Proto_p_5v5_member();
		    // Same record type as machine_list in Proto_S2C_Scene_Init_objects, so both lists are
		    // decoded by that type's read.
		    machines_vo.read(kByte);
		    machines.Add(machines_vo);
	    }

    }
    public static string FULL_NAME = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
}

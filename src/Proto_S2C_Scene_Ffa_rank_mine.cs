/*
 * Decodes a short-counted list of Proto_p_self_rank_info records into rankList, the same shape as
 * Proto_S2C_Scene_Ffa_rank_list but with a different record type and message id 125.
 */
using System;
using System.Collections.Generic;
using Engine;

public class Proto_S2C_Scene_Ffa_rank_mine : ProtoBase
{
	public static string FULL_NAME = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName;
	public List<Proto_p_self_rank_info> rankList = new List<Proto_p_self_rank_info>();

	public Proto_S2C_Scene_Ffa_rank_mine()
				{
								m_ModId = 2;
								m_MsgId = 125;
								// 2 * 256 + 125 = 637.
								m_ProtoId = 637;
				}

    public override void read(ByteArray kByte)
    {
        base.read(kByte);

				Int16 _utf16rankList = 0;
        int i = 0;
		_utf16rankList = kByte.ReadShort();

        for (i = 0; i < _utf16rankList; i++) {
            Proto_p_self_rank_info e = new Proto_p_self_rank_info();
            e.read(kByte);
            rankList.Add(e);
        }

    }
}

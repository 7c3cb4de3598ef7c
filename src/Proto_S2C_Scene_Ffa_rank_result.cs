/*
 * Carries a score ranking. read calls base.read, then takes a short count and that many nested
 * rank records, each reading itself from the shared buffer; a count of zero or below leaves
 * rankList empty.
 */
using System.Collections.Generic;
public class Proto_S2C_Scene_Ffa_rank_result:ProtoBase
{
    //玩法积分排名:Proto_p_rank_info p_rank_info
    public List<Proto_p_rank_info> rankList = new List<Proto_p_rank_info>();

    public Proto_S2C_Scene_Ffa_rank_result()
    {
        m_ModId = 2;
        m_MsgId = 124;
        m_ProtoId = 636;
    }

    public override void read(Engine.ByteArray kByte)
    {
        base.read (kByte);

	    short rankList_count = 0;
	    int rankList_i = 0;

	    rankList_count = kByte.ReadShort();
	    for (rankList_i = 0; rankList_i < rankList_count; rankList_i++)
	    {
		    Proto_p_rank_info rankList_vo=new Proto_p_rank_info();
		    rankList_vo.read(kByte);
		    rankList.Add(rankList_vo);
	    }

    }
    public static string FULL_NAME = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
}

/*
 * Writes rankID as a single int after base.write; m_ProtoId 6145 follows m_ModId * 256 + m_MsgId =
 * 24 * 256 + 1.
 */
using Engine;

public class Proto_C2S_Rank_ReqRankInfo : ProtoBase
{
    
    	public Proto_C2S_Rank_ReqRankInfo()
    	{
    		m_ModId = 24;
    		m_MsgId = 1;
    		m_ProtoId = 6145;
    	}
    	public int rankID;
    
        public override void write(ByteArray kByte)
                {
                	base.write(kByte);
                	kByte.WriteInt(rankID);
        	}
}

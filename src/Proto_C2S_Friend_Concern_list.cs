/*
 * Writes page as a single int after base.write; m_ProtoId 1560 follows m_ModId * 256 + m_MsgId = 6
 * * 256 + 24.
 */
using Engine;

public class Proto_C2S_Friend_Concern_list : ProtoBase
{
    
    	public Proto_C2S_Friend_Concern_list()
    	{
    		m_ModId = 6;
    		m_MsgId = 24;
    		m_ProtoId = 1560;
    	}
    	public int page;
    
        public override void write(ByteArray kByte)
                {
                	base.write(kByte);
                	kByte.WriteInt(page);
        	}
}

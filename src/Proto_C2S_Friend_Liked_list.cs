/*
 * Writes page as a single int after base.write; m_ProtoId 1562 follows m_ModId * 256 + m_MsgId = 6
 * * 256 + 26.
 */
using Engine;

public class Proto_C2S_Friend_Liked_list : ProtoBase
{
    
    	public Proto_C2S_Friend_Liked_list()
    	{
    		m_ModId = 6;
    		m_MsgId = 26;
    		m_ProtoId = 1562;
    	}
    	public int page;
    
        public override void write(ByteArray kByte)
                {
                	base.write(kByte);
                	kByte.WriteInt(page);
        	}
}

/*
 * Request with no fields, whose write adds nothing after base.write; m_ProtoId 1542 equals 6 * 256
 * + 6.
 */
using Engine;

public class Proto_C2S_Friend_Suggest_friend : ProtoBase
{
    
    	public Proto_C2S_Friend_Suggest_friend()
    	{
    		m_ModId = 6;
    		m_MsgId = 6;
    		m_ProtoId = 1542;
    	}
    
        public override void write(ByteArray kByte)
                {
                	base.write(kByte);
        	}
}

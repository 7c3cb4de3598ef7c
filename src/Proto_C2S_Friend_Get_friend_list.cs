/*
 * Request with no fields, whose write adds nothing after base.write; m_ProtoId 1537 equals 6 * 256
 * + 1.
 */
using Engine;

public class Proto_C2S_Friend_Get_friend_list : ProtoBase
{
    
    	public Proto_C2S_Friend_Get_friend_list()
    	{
    		m_ModId = 6;
    		m_MsgId = 1;
    		m_ProtoId = 1537;
    	}
    
        public override void write(ByteArray kByte)
                {
                	base.write(kByte);
        	}
}

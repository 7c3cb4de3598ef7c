/*
 * Request with no fields, whose write adds nothing after base.write; m_ProtoId 1538 equals 6 * 256
 * + 2.
 */
using Engine;

public class Proto_C2S_Friend_Get_friend_apply_list : ProtoBase
{
    
    	public Proto_C2S_Friend_Get_friend_apply_list()
    	{
    		m_ModId = 6;
    		m_MsgId = 2;
    		m_ProtoId = 1538;
    	}
    
        public override void write(ByteArray kByte)
                {
                	base.write(kByte);
        	}
}

/*
 * Request with no fields, since write adds nothing after base.write; m_ProtoId 2823 equals m_ModId
 * * 256 + m_MsgId = 11 * 256 + 7.
 */
using Engine;

public class Proto_C2S_Common_Client_finish_login_loading : ProtoBase
{
    
    	public Proto_C2S_Common_Client_finish_login_loading()
    	{
    		m_ModId = 11;
    		m_MsgId = 7;
    		m_ProtoId = 2823;
    	}
    
        public override void write(ByteArray kByte)
                {
                	base.write(kByte);
        	}
}

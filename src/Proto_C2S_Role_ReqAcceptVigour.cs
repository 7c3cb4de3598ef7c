/*
 * Request with no fields, whose write adds nothing after base.write; m_ProtoId 1300 equals 5 * 256
 * + 20.
 */
using Engine;

public class Proto_C2S_Role_ReqAcceptVigour : ProtoBase
{
    
    	public Proto_C2S_Role_ReqAcceptVigour()
    	{
    		m_ModId = 5;
    		m_MsgId = 20;
    		m_ProtoId = 1300;
    	}
    
        public override void write(ByteArray kByte)
                {
                	base.write(kByte);
        	}
}

/*
 * Request with no fields, since write adds nothing; m_ProtoId 1307 equals 5 * 256 + 27.
 */
using Engine;

public class Proto_C2S_Role_ReqPayPanle : ProtoBase
{
    
    	public Proto_C2S_Role_ReqPayPanle()
    	{
    		m_ModId = 5;
    		m_MsgId = 27;
    		m_ProtoId = 1307;
    	}
    
        public override void write(ByteArray kByte)
                {
                	base.write(kByte);
        	}
}

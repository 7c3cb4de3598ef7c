/*
 * Request with no fields, whose write adds nothing past base.write; m_ProtoId 2315 is 9 * 256 +
 * 11.
 */
using Engine;

public class Proto_C2S_Chat_Get_contrct : ProtoBase
{
    
    	public Proto_C2S_Chat_Get_contrct()
    	{
    		m_ModId = 9;
    		m_MsgId = 11;
    		m_ProtoId = 2315;
    	}
    
        public override void write(ByteArray kByte)
                {
                	base.write(kByte);
        	}
}

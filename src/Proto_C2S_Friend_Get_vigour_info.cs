/*
 * Request with no fields, whose write adds nothing after base.write; m_ProtoId 1544 equals 6 * 256
 * + 8.
 */
using Engine;

public class Proto_C2S_Friend_Get_vigour_info : ProtoBase
{
    
    	public Proto_C2S_Friend_Get_vigour_info()
    	{
    		m_ModId = 6;
    		m_MsgId = 8;
    		m_ProtoId = 1544;
    	}
    
        public override void write(ByteArray kByte)
                {
                	base.write(kByte);
        	}
}

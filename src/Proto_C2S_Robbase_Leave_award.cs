/*
 * Request with no fields, whose write adds nothing after base.write; m_ProtoId 4615 equals 18 *
 * 256 + 7.
 */
using Engine;

public class Proto_C2S_Robbase_Leave_award : ProtoBase
{
    
    	public Proto_C2S_Robbase_Leave_award()
    	{
    		m_ModId = 18;
    		m_MsgId = 7;
    		m_ProtoId = 4615;
    	}
    
        public override void write(ByteArray kByte)
                {
                	base.write(kByte);
        	}
}

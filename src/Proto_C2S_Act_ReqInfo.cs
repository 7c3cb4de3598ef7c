/*
 * Request with no fields, whose write adds nothing after base.write; m_ProtoId 6913 equals 27 *
 * 256 + 1.
 */
using Engine;

public class Proto_C2S_Act_ReqInfo : ProtoBase
{
    
    	public Proto_C2S_Act_ReqInfo()
    	{
    		m_ModId = 27;
    		m_MsgId = 1;
    		m_ProtoId = 6913;
    	}
    
        public override void write(ByteArray kByte)
                {
                	base.write(kByte);
        	}
}

/*
 * Request with no fields of its own; m_ProtoId 6919 equals m_ModId * 256 + m_MsgId, here 27 * 256
 * + 7.
 */
using Engine;

public class Proto_C2S_Act_ReqFreezeDoublePoint : ProtoBase
{
    
    	public Proto_C2S_Act_ReqFreezeDoublePoint()
    	{
    		m_ModId = 27;
    		m_MsgId = 7;
    		m_ProtoId = 6919;
    	}
    
        public override void write(ByteArray kByte)
                {
                	base.write(kByte);
        	}
}

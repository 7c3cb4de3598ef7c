/*
 * Request with no fields, since write adds nothing after base.write; m_ProtoId 6917 is 27 * 256 +
 * 5.
 */
using Engine;

public class Proto_C2S_Act_ReqGetDoublePoint : ProtoBase
{
    
    	public Proto_C2S_Act_ReqGetDoublePoint()
    	{
    		m_ModId = 27;
    		m_MsgId = 5;
    		m_ProtoId = 6917;
    	}
    
        public override void write(ByteArray kByte)
                {
                	base.write(kByte);
        	}
}

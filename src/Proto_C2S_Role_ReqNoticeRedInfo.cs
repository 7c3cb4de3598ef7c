/*
 * Request with no fields, whose write adds nothing after base.write; m_ProtoId 1380 equals 5 * 256
 * + 100.
 */
using Engine;

public class Proto_C2S_Role_ReqNoticeRedInfo : ProtoBase
{
    
    	public Proto_C2S_Role_ReqNoticeRedInfo()
    	{
    		m_ModId = 5;
    		m_MsgId = 100;
    		m_ProtoId = 1380;
    	}
    
        public override void write(ByteArray kByte)
                {
                	base.write(kByte);
        	}
}

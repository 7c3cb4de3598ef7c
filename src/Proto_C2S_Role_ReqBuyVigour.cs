/*
 * Request with no fields, since write adds nothing; m_ProtoId 1297 equals 5 * 256 + 17.
 */
using Engine;

public class Proto_C2S_Role_ReqBuyVigour : ProtoBase
{
    
    	public Proto_C2S_Role_ReqBuyVigour()
    	{
    		m_ModId = 5;
    		m_MsgId = 17;
    		m_ProtoId = 1297;
    	}
    
        public override void write(ByteArray kByte)
                {
                	base.write(kByte);
        	}
}

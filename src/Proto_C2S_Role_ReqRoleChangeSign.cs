/*
 * Writes sign as a single string after base.write; m_ProtoId 1305 follows m_ModId * 256 + m_MsgId,
 * that is 5 * 256 + 25.
 */
using Engine;

public class Proto_C2S_Role_ReqRoleChangeSign : ProtoBase
{
    
    	public Proto_C2S_Role_ReqRoleChangeSign()
    	{
    		m_ModId = 5;
    		m_MsgId = 25;
    		m_ProtoId = 1305;
    	}
    	public string sign;
    
        public override void write(ByteArray kByte)
                {
                	base.write(kByte);
                	kByte.WriteString(sign);
        	}
}

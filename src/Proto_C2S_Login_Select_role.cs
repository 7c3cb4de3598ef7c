/*
 * Writes one int, roleId, after base.write; m_ProtoId 259 follows m_ModId * 256 + m_MsgId = 1 *
 * 256 + 3.
 */
using Engine;

public class Proto_C2S_Login_Select_role : ProtoBase
{
    
    	public Proto_C2S_Login_Select_role()
    	{
    		m_ModId = 1;
    		m_MsgId = 3;
    		m_ProtoId = 259;
    	}
    	public int roleId;
    
        public override void write(ByteArray kByte)
                {
                	base.write(kByte);
                	kByte.WriteInt(roleId);
        	}
}

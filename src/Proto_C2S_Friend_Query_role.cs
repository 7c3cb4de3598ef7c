/*
 * Writes one int, roleId, after base.write; m_ProtoId 1568 follows m_ModId * 256 + m_MsgId = 6 *
 * 256 + 32.
 */
using Engine;

public class Proto_C2S_Friend_Query_role : ProtoBase
{
    
    	public Proto_C2S_Friend_Query_role()
    	{
    		m_ModId = 6;
    		m_MsgId = 32;
    		m_ProtoId = 1568;
    	}
    	public int roleId;
    
        public override void write(ByteArray kByte)
                {
                	base.write(kByte);
                	kByte.WriteInt(roleId);
        	}
}

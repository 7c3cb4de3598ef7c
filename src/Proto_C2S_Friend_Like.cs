/*
 * Writes one int, roleId, after base.write; m_ProtoId 1559 follows m_ModId * 256 + m_MsgId = 6 *
 * 256 + 23.
 */
using Engine;

public class Proto_C2S_Friend_Like : ProtoBase
{
    
    	public Proto_C2S_Friend_Like()
    	{
    		m_ModId = 6;
    		m_MsgId = 23;
    		m_ProtoId = 1559;
    	}
    	public int roleId;
    
        public override void write(ByteArray kByte)
                {
                	base.write(kByte);
                	kByte.WriteInt(roleId);
        	}
}

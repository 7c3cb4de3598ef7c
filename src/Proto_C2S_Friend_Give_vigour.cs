/*
 * Writes one int, roleId, after base.write; m_ProtoId 1546 follows m_ModId * 256 + m_MsgId = 6 *
 * 256 + 10.
 */
using Engine;

public class Proto_C2S_Friend_Give_vigour : ProtoBase
{
    
    	public Proto_C2S_Friend_Give_vigour()
    	{
    		m_ModId = 6;
    		m_MsgId = 10;
    		m_ProtoId = 1546;
    	}
    	public int roleId;
    
        public override void write(ByteArray kByte)
                {
                	base.write(kByte);
                	kByte.WriteInt(roleId);
        	}
}

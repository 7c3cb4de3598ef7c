/*
 * Writes one int, roleId, after base.write; m_ProtoId 1557 follows m_ModId * 256 + m_MsgId = 6 *
 * 256 + 21.
 */
using Engine;

public class Proto_C2S_Friend_Concern : ProtoBase
{
    
    	public Proto_C2S_Friend_Concern()
    	{
    		m_ModId = 6;
    		m_MsgId = 21;
    		m_ProtoId = 1557;
    	}
    	public int roleId;
    
        public override void write(ByteArray kByte)
                {
                	base.write(kByte);
                	kByte.WriteInt(roleId);
        	}
}

/*
 * Writes one int, roleId, after base.write; m_ProtoId 1555 follows m_ModId * 256 + m_MsgId = 6 *
 * 256 + 19.
 */
using Engine;

public class Proto_C2S_Friend_Detail_num : ProtoBase
{
    
    	public Proto_C2S_Friend_Detail_num()
    	{
    		m_ModId = 6;
    		m_MsgId = 19;
    		m_ProtoId = 1555;
    	}
    	public int roleId;
    
        public override void write(ByteArray kByte)
                {
                	base.write(kByte);
                	kByte.WriteInt(roleId);
        	}
}

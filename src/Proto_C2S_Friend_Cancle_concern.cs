/*
 * Writes one int, roleId, after base.write; m_ProtoId 1558 follows m_ModId * 256 + m_MsgId = 6 *
 * 256 + 22.
 */
using Engine;

public class Proto_C2S_Friend_Cancle_concern : ProtoBase
{
    
    	public Proto_C2S_Friend_Cancle_concern()
    	{
    		m_ModId = 6;
    		m_MsgId = 22;
    		m_ProtoId = 1558;
    	}
    	public int roleId;
    
        public override void write(ByteArray kByte)
                {
                	base.write(kByte);
                	kByte.WriteInt(roleId);
        	}
}

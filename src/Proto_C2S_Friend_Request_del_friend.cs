/*
 * Writes one int, roleId, after base.write; m_ProtoId 1543 follows m_ModId * 256 + m_MsgId, that
 * is 6 * 256 + 7.
 */
using Engine;

public class Proto_C2S_Friend_Request_del_friend : ProtoBase
{
    
    	public Proto_C2S_Friend_Request_del_friend()
    	{
    		m_ModId = 6;
    		m_MsgId = 7;
    		m_ProtoId = 1543;
    	}
    	public int roleId;
    
        public override void write(ByteArray kByte)
                {
                	base.write(kByte);
                	kByte.WriteInt(roleId);
        	}
}

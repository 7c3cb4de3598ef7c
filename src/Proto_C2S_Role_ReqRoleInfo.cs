/*
 * Writes one int, roleId, after base.write; m_ProtoId 1283 follows m_ModId * 256 + m_MsgId = 5 *
 * 256 + 3.
 */
using Engine;

public class Proto_C2S_Role_ReqRoleInfo : ProtoBase
{
    
    	public Proto_C2S_Role_ReqRoleInfo()
    	{
    		m_ModId = 5;
    		m_MsgId = 3;
    		m_ProtoId = 1283;
    	}
    	public int roleId;
    
        public override void write(ByteArray kByte)
                {
                	base.write(kByte);
                	kByte.WriteInt(roleId);
        	}
}

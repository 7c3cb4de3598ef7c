/*
 * Writes one int, roleId, after base.write; m_ProtoId 1281 follows m_ModId * 256 + m_MsgId = 5 *
 * 256 + 1.
 */
using Engine;

public class Proto_C2S_Role_ReqRolePanel : ProtoBase
{
    
    	public Proto_C2S_Role_ReqRolePanel()
    	{
    		m_ModId = 5;
    		m_MsgId = 1;
    		m_ProtoId = 1281;
    	}
    	public int roleId;
    
        public override void write(ByteArray kByte)
                {
                	base.write(kByte);
                	kByte.WriteInt(roleId);
        	}
}

/*
 * Writes one int, roleId, after base.write; m_ProtoId 1382 follows m_ModId * 256 + m_MsgId = 5 *
 * 256 + 102.
 */
using Engine;

public class Proto_C2S_Role_Grade_req : ProtoBase
{
    
    	public Proto_C2S_Role_Grade_req()
    	{
    		m_ModId = 5;
    		m_MsgId = 102;
    		m_ProtoId = 1382;
    	}
    	public int roleId;
    
        public override void write(ByteArray kByte)
                {
                	base.write(kByte);
                	kByte.WriteInt(roleId);
        	}
}

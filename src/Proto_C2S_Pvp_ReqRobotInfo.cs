/*
 * Writes one int, roleId, after base.write; m_ProtoId 2568 follows m_ModId * 256 + m_MsgId = 10 *
 * 256 + 8.
 */
using Engine;

public class Proto_C2S_Pvp_ReqRobotInfo : ProtoBase
{
    
    	public Proto_C2S_Pvp_ReqRobotInfo()
    	{
    		m_ModId = 10;
    		m_MsgId = 8;
    		m_ProtoId = 2568;
    	}
    	public int roleId;
    
        public override void write(ByteArray kByte)
                {
                	base.write(kByte);
                	kByte.WriteInt(roleId);
        	}
}

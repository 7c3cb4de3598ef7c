/*
 * Request with no fields, since write adds nothing; m_ProtoId 1291 equals 5 * 256 + 11.
 */
using Engine;

public class Proto_C2S_Role_ReqRoleSkill : ProtoBase
{
    
    	public Proto_C2S_Role_ReqRoleSkill()
    	{
    		m_ModId = 5;
    		m_MsgId = 11;
    		m_ProtoId = 1291;
    	}
    
        public override void write(ByteArray kByte)
                {
                	base.write(kByte);
        	}
}

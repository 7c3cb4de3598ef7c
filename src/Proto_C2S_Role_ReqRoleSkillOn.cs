/*
 * After base.write, writes skillId and then pos, both as ints, in that order; m_ProtoId 1303
 * follows m_ModId * 256 + m_MsgId = 5 * 256 + 23.
 */
using Engine;

public class Proto_C2S_Role_ReqRoleSkillOn : ProtoBase
{
    
    	public Proto_C2S_Role_ReqRoleSkillOn()
    	{
    		m_ModId = 5;
    		m_MsgId = 23;
    		m_ProtoId = 1303;
    	}
    	public int skillId;
    	public int pos;
    
        public override void write(ByteArray kByte)
                {
                	base.write(kByte);
                	kByte.WriteInt(skillId);
                	kByte.WriteInt(pos);
        	}
}

/*
 * After base.write, writes skill_id as an int, name as a string and role_proto as one signed byte,
 * in that order; m_ProtoId 268 equals 1 * 256 + 12.
 */
using Engine;

public class Proto_C2S_Login_Enter_game_ffa : ProtoBase
{
    
    	public Proto_C2S_Login_Enter_game_ffa()
    	{
    		m_ModId = 1;
    		m_MsgId = 12;
    		m_ProtoId = 268;
    	}
    	public int skill_id;
    	public string name;
    	public sbyte role_proto;
    
        public override void write(ByteArray kByte)
                {
                	base.write(kByte);
                	kByte.WriteInt(skill_id);
                	kByte.WriteString(name);
                	kByte.WriteByte(role_proto);
        	}
}

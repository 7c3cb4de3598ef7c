/*
 * After base.write, writes deadRoleId and then killRoleId, both as ints; swapping them swaps their
 * payload positions, and m_ProtoId 4620 equals 18 * 256 + 12.
 */
using Engine;

public class Proto_C2S_Robbase_Player_dead : ProtoBase
{
    
    	public Proto_C2S_Robbase_Player_dead()
    	{
    		m_ModId = 18;
    		m_MsgId = 12;
    		m_ProtoId = 4620;
    	}
    	public int deadRoleId;
    	public int killRoleId;
    
        public override void write(ByteArray kByte)
                {
                	base.write(kByte);
                	kByte.WriteInt(deadRoleId);
                	kByte.WriteInt(killRoleId);
        	}
}

/*
 * After base.write, writes gid and then base_gid, both as ints, in that order; m_ProtoId 4629
 * follows m_ModId * 256 + m_MsgId = 18 * 256 + 21.
 */
using Engine;

public class Proto_C2S_Robbase_Read_begin : ProtoBase
{
    
    	public Proto_C2S_Robbase_Read_begin()
    	{
    		m_ModId = 18;
    		m_MsgId = 21;
    		m_ProtoId = 4629;
    	}
    	public int gid;
    	public int base_gid;
    
        public override void write(ByteArray kByte)
                {
                	base.write(kByte);
                	kByte.WriteInt(gid);
                	kByte.WriteInt(base_gid);
        	}
}

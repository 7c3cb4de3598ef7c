/*
 * Writes forceId as a single int after base.write; m_ProtoId 4618 follows m_ModId * 256 + m_MsgId,
 * that is 18 * 256 + 10.
 */
using Engine;

public class Proto_C2S_Robbase_Destroy_base : ProtoBase
{
    
    	public Proto_C2S_Robbase_Destroy_base()
    	{
    		m_ModId = 18;
    		m_MsgId = 10;
    		m_ProtoId = 4618;
    	}
    	public int forceId;
    
        public override void write(ByteArray kByte)
                {
                	base.write(kByte);
                	kByte.WriteInt(forceId);
        	}
}

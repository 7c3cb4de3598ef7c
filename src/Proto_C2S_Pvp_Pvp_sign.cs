/*
 * Writes pvpType as a single int after base.write; m_ProtoId 2561 follows m_ModId * 256 + m_MsgId
 * = 10 * 256 + 1.
 */
using Engine;

public class Proto_C2S_Pvp_Pvp_sign : ProtoBase
{
    
    	public Proto_C2S_Pvp_Pvp_sign()
    	{
    		m_ModId = 10;
    		m_MsgId = 1;
    		m_ProtoId = 2561;
    	}
    	public int pvpType;
    
        public override void write(ByteArray kByte)
                {
                	base.write(kByte);
                	kByte.WriteInt(pvpType);
        	}
}

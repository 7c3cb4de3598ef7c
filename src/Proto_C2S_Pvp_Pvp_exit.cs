/*
 * Writes pvpType as a single int after base.write; m_ProtoId 2565 follows m_ModId * 256 + m_MsgId
 * = 10 * 256 + 5.
 */
using Engine;

public class Proto_C2S_Pvp_Pvp_exit : ProtoBase
{
    
    	public Proto_C2S_Pvp_Pvp_exit()
    	{
    		m_ModId = 10;
    		m_MsgId = 5;
    		m_ProtoId = 2565;
    	}
    	public int pvpType;
    
        public override void write(ByteArray kByte)
                {
                	base.write(kByte);
                	kByte.WriteInt(pvpType);
        	}
}

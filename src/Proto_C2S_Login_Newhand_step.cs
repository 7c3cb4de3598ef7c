/*
 * Writes step as a single short after base.write; m_ProtoId 354 follows m_ModId * 256 + m_MsgId =
 * 1 * 256 + 98.
 */
using Engine;

public class Proto_C2S_Login_Newhand_step : ProtoBase
{
    
    	public Proto_C2S_Login_Newhand_step()
    	{
    		m_ModId = 1;
    		m_MsgId = 98;
    		m_ProtoId = 354;
    	}
    	public short step;
    
        public override void write(ByteArray kByte)
                {
                	base.write(kByte);
                	kByte.WriteShort(step);
        	}
}

/*
 * Request with no fields, since write adds nothing; m_ProtoId 2571 equals 10 * 256 + 11.
 */
using Engine;

public class Proto_C2S_Pvp_ReqPanelInfo : ProtoBase
{
    
    	public Proto_C2S_Pvp_ReqPanelInfo()
    	{
    		m_ModId = 10;
    		m_MsgId = 11;
    		m_ProtoId = 2571;
    	}
    
        public override void write(ByteArray kByte)
                {
                	base.write(kByte);
        	}
}

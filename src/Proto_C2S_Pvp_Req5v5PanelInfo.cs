/*
 * Request with no fields, whose write adds nothing after base.write; m_ProtoId 2573 equals 10 *
 * 256 + 13.
 */
using Engine;

public class Proto_C2S_Pvp_Req5v5PanelInfo : ProtoBase
{
    
    	public Proto_C2S_Pvp_Req5v5PanelInfo()
    	{
    		m_ModId = 10;
    		m_MsgId = 13;
    		m_ProtoId = 2573;
    	}
    
        public override void write(ByteArray kByte)
                {
                	base.write(kByte);
        	}
}

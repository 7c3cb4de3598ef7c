/*
 * Request with no fields, since write adds nothing; m_ProtoId 1548 equals 6 * 256 + 12.
 */
using Engine;

public class Proto_C2S_Friend_Onekey_get : ProtoBase
{
    
    	public Proto_C2S_Friend_Onekey_get()
    	{
    		m_ModId = 6;
    		m_MsgId = 12;
    		m_ProtoId = 1548;
    	}
    
        public override void write(ByteArray kByte)
                {
                	base.write(kByte);
        	}
}

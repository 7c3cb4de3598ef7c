/*
 * Request with no fields, since write adds nothing; m_ProtoId 1547 equals 6 * 256 + 11.
 */
using Engine;

public class Proto_C2S_Friend_Onekey_give : ProtoBase
{
    
    	public Proto_C2S_Friend_Onekey_give()
    	{
    		m_ModId = 6;
    		m_MsgId = 11;
    		m_ProtoId = 1547;
    	}
    
        public override void write(ByteArray kByte)
                {
                	base.write(kByte);
        	}
}

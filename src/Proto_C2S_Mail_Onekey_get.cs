/*
 * Request with no fields, since write adds nothing; m_ProtoId 2052 equals 8 * 256 + 4.
 */
using Engine;

public class Proto_C2S_Mail_Onekey_get : ProtoBase
{
    
    	public Proto_C2S_Mail_Onekey_get()
    	{
    		m_ModId = 8;
    		m_MsgId = 4;
    		m_ProtoId = 2052;
    	}
    
        public override void write(ByteArray kByte)
                {
                	base.write(kByte);
        	}
}

/*
 * Request with no fields, since write adds nothing; m_ProtoId 2053 equals 8 * 256 + 5.
 */
using Engine;

public class Proto_C2S_Mail_Onekey_delete : ProtoBase
{
    
    	public Proto_C2S_Mail_Onekey_delete()
    	{
    		m_ModId = 8;
    		m_MsgId = 5;
    		m_ProtoId = 2053;
    	}
    
        public override void write(ByteArray kByte)
                {
                	base.write(kByte);
        	}
}

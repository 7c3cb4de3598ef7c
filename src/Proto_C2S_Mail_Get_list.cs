/*
 * Request with no fields, since write adds nothing; m_ProtoId 2049 equals 8 * 256 + 1.
 */
using Engine;

public class Proto_C2S_Mail_Get_list : ProtoBase
{
    
    	public Proto_C2S_Mail_Get_list()
    	{
    		m_ModId = 8;
    		m_MsgId = 1;
    		m_ProtoId = 2049;
    	}
    
        public override void write(ByteArray kByte)
                {
                	base.write(kByte);
        	}
}

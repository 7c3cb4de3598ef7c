/*
 * Request with no fields, since write adds nothing; m_ProtoId 4616 equals 18 * 256 + 8.
 */
using Engine;

public class Proto_C2S_Robbase_Get_info : ProtoBase
{
    
    	public Proto_C2S_Robbase_Get_info()
    	{
    		m_ModId = 18;
    		m_MsgId = 8;
    		m_ProtoId = 4616;
    	}
    
        public override void write(ByteArray kByte)
                {
                	base.write(kByte);
        	}
}

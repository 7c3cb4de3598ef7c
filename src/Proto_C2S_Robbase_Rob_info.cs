/*
 * Request with no fields, since write adds nothing; m_ProtoId 4609 equals 18 * 256 + 1.
 */
using Engine;

public class Proto_C2S_Robbase_Rob_info : ProtoBase
{
    
    	public Proto_C2S_Robbase_Rob_info()
    	{
    		m_ModId = 18;
    		m_MsgId = 1;
    		m_ProtoId = 4609;
    	}
    
        public override void write(ByteArray kByte)
                {
                	base.write(kByte);
        	}
}

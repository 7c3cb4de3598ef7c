/*
 * Writes msg as a single string after base.write; m_ProtoId 355 follows m_ModId * 256 + m_MsgId =
 * 1 * 256 + 99.
 */
using Engine;

public class Proto_C2S_Login_Client_error : ProtoBase
{
    
    	public Proto_C2S_Login_Client_error()
    	{
    		m_ModId = 1;
    		m_MsgId = 99;
    		m_ProtoId = 355;
    	}
    	public string msg;

    
        public override void write(ByteArray kByte)
                {
                	base.write(kByte);
                	kByte.WriteString(msg);
        	}
}

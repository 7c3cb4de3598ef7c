/*
 * Writes recvId as a single int after base.write; m_ProtoId 2313 follows m_ModId * 256 + m_MsgId =
 * 9 * 256 + 9.
 */
using Engine;

public class Proto_C2S_Chat_Clear_chat_logger : ProtoBase
{
    
    	public Proto_C2S_Chat_Clear_chat_logger()
    	{
    		m_ModId = 9;
    		m_MsgId = 9;
    		m_ProtoId = 2313;
    	}
    	public int recvId;
    
        public override void write(ByteArray kByte)
                {
                	base.write(kByte);
                	kByte.WriteInt(recvId);
        	}
}

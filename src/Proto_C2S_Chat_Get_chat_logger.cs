/*
 * Writes recvId as a single int after base.write; m_ProtoId 2311 follows m_ModId * 256 + m_MsgId =
 * 9 * 256 + 7.
 */
using Engine;

public class Proto_C2S_Chat_Get_chat_logger : ProtoBase
{
    
    	public Proto_C2S_Chat_Get_chat_logger()
    	{
    		m_ModId = 9;
    		m_MsgId = 7;
    		m_ProtoId = 2311;
    	}
    	public int recvId;
    
        public override void write(ByteArray kByte)
                {
                	base.write(kByte);
                	kByte.WriteInt(recvId);
        	}
}

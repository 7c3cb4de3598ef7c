/*
 * Writes mailId as a single int after base.write; m_ProtoId 2051 follows m_ModId * 256 + m_MsgId =
 * 8 * 256 + 3.
 */
using Engine;

public class Proto_C2S_Mail_Delete : ProtoBase
{
    
    	public Proto_C2S_Mail_Delete()
    	{
    		m_ModId = 8;
    		m_MsgId = 3;
    		m_ProtoId = 2051;
    	}
    	public int mailId;
    
        public override void write(ByteArray kByte)
                {
                	base.write(kByte);
                	kByte.WriteInt(mailId);
        	}
}

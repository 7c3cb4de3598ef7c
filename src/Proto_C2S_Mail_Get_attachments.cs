/*
 * Writes mailId as a single int after base.write; m_ProtoId 2050 follows m_ModId * 256 + m_MsgId,
 * that is 8 * 256 + 2.
 */
using Engine;

public class Proto_C2S_Mail_Get_attachments : ProtoBase
{
    
    	public Proto_C2S_Mail_Get_attachments()
    	{
    		m_ModId = 8;
    		m_MsgId = 2;
    		m_ProtoId = 2050;
    	}
    	public int mailId;
    
        public override void write(ByteArray kByte)
                {
                	base.write(kByte);
                	kByte.WriteInt(mailId);
        	}
}

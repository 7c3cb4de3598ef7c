/*
 * Writes mailId as a single int after base.write; m_ProtoId 2054 follows m_ModId * 256 + m_MsgId =
 * 8 * 256 + 6.
 */
using Engine;

public class Proto_C2S_Mail_Read : ProtoBase
{
    
    	public Proto_C2S_Mail_Read()
    	{
    		m_ModId = 8;
    		m_MsgId = 6;
    		m_ProtoId = 2054;
    	}
    	public int mailId;
    
        public override void write(ByteArray kByte)
                {
                	base.write(kByte);
                	kByte.WriteInt(mailId);
        	}
}

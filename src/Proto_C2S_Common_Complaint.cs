/*
 * After base.write, writes type as one signed byte and then title and content as two strings, in
 * that order; m_ProtoId 2817 follows m_ModId * 256 + m_MsgId = 11 * 256 + 1.
 */
using Engine;

public class Proto_C2S_Common_Complaint : ProtoBase
{
    
    	public Proto_C2S_Common_Complaint()
    	{
    		m_ModId = 11;
    		m_MsgId = 1;
    		m_ProtoId = 2817;
    	}
    	public sbyte type;
    	public string title;
    	public string content;
    
        public override void write(ByteArray kByte)
                {
                	base.write(kByte);
                	kByte.WriteByte(type);
                	kByte.WriteString(title);
                	kByte.WriteString(content);
        	}
}

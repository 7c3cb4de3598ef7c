/*
 * After base.write, writes roleId as an int and then remarkName as a string, in that order;
 * m_ProtoId 1570 follows m_ModId * 256 + m_MsgId = 6 * 256 + 34.
 */
using Engine;

public class Proto_C2S_Friend_Remark : ProtoBase
{
    
    	public Proto_C2S_Friend_Remark()
    	{
    		m_ModId = 6;
    		m_MsgId = 34;
    		m_ProtoId = 1570;
    	}
    	public int roleId;
    	public string remarkName;
    
        public override void write(ByteArray kByte)
                {
                	base.write(kByte);
                	kByte.WriteInt(roleId);
                	kByte.WriteString(remarkName);
        	}
}

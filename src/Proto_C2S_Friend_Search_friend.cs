/*
 * Writes roleName as a single string after base.write; m_ProtoId 1541 follows m_ModId * 256 +
 * m_MsgId = 6 * 256 + 5.
 */
using Engine;

public class Proto_C2S_Friend_Search_friend : ProtoBase
{
    
    	public Proto_C2S_Friend_Search_friend()
    	{
    		m_ModId = 6;
    		m_MsgId = 5;
    		m_ProtoId = 1541;
    	}
    	public string roleName;
    
        public override void write(ByteArray kByte)
                {
                	base.write(kByte);
                	kByte.WriteString(roleName);
        	}
}

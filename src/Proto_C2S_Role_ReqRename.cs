/*
 * Writes roleName as a single string after base.write; m_ProtoId 1313 follows m_ModId * 256 +
 * m_MsgId = 5 * 256 + 33.
 */
using Engine;

public class Proto_C2S_Role_ReqRename : ProtoBase
{
    
    	public Proto_C2S_Role_ReqRename()
    	{
    		m_ModId = 5;
    		m_MsgId = 33;
    		m_ProtoId = 1313;
    	}
    	public string roleName;
    
        public override void write(ByteArray kByte)
                {
                	base.write(kByte);
                	kByte.WriteString(roleName);
        	}
}

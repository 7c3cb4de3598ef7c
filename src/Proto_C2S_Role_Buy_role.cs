/*
 * Writes roleProto as one signed byte after base.write; m_ProtoId 1391 follows m_ModId * 256 +
 * m_MsgId = 5 * 256 + 111.
 */
using Engine;

public class Proto_C2S_Role_Buy_role : ProtoBase
{
    
    	public Proto_C2S_Role_Buy_role()
    	{
    		m_ModId = 5;
    		m_MsgId = 111;
    		m_ProtoId = 1391;
    	}
    	public sbyte roleProto;
    
        public override void write(ByteArray kByte)
                {
                	base.write(kByte);
                	kByte.WriteByte(roleProto);
        	}
}

/*
 * After base.write, writes roleId as an int and then op as one signed byte, in that order;
 * m_ProtoId 1540 follows m_ModId * 256 + m_MsgId = 6 * 256 + 4.
 */
using Engine;

public class Proto_C2S_Friend_Response_add_friend : ProtoBase
{
    
    	public Proto_C2S_Friend_Response_add_friend()
    	{
    		m_ModId = 6;
    		m_MsgId = 4;
    		m_ProtoId = 1540;
    	}
    	public int roleId;
    	public sbyte op;
    
        public override void write(ByteArray kByte)
                {
                	base.write(kByte);
                	kByte.WriteInt(roleId);
                	kByte.WriteByte(op);
        	}
}

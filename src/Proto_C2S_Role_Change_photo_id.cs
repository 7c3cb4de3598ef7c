/*
 * Writes photo_id as a single int after base.write; m_ProtoId 1387 follows m_ModId * 256 +
 * m_MsgId, that is 5 * 256 + 107.
 */
using Engine;

public class Proto_C2S_Role_Change_photo_id : ProtoBase
{
    
    	public Proto_C2S_Role_Change_photo_id()
    	{
    		m_ModId = 5;
    		m_MsgId = 107;
    		m_ProtoId = 1387;
    	}
    	public int photo_id;
    
        public override void write(ByteArray kByte)
                {
                	base.write(kByte);
                	kByte.WriteInt(photo_id);
        	}
}

/*
 * Writes id as a single int after base.write; m_ProtoId 1309 follows m_ModId * 256 + m_MsgId = 5 *
 * 256 + 29.
 */
using Engine;

public class Proto_C2S_Role_ReqPayRebate : ProtoBase
{
    
    	public Proto_C2S_Role_ReqPayRebate()
    	{
    		m_ModId = 5;
    		m_MsgId = 29;
    		m_ProtoId = 1309;
    	}
    	public int id;
    
        public override void write(ByteArray kByte)
                {
                	base.write(kByte);
                	kByte.WriteInt(id);
        	}
}

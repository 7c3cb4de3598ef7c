/*
 * After base.write, writes id and then clientTime, both as ints, in that order; m_ProtoId 358
 * follows m_ModId * 256 + m_MsgId = 1 * 256 + 102.
 */
using Engine;

public class Proto_C2S_Login_Client_heart_test : ProtoBase
{
    
    	public Proto_C2S_Login_Client_heart_test()
    	{
    		m_ModId = 1;
    		m_MsgId = 102;
    		m_ProtoId = 358;
    	}
    	public int id;
    	public int clientTime;
    
        public override void write(ByteArray kByte)
                {
                	base.write(kByte);
                	kByte.WriteInt(id);
                	kByte.WriteInt(clientTime);
        	}
}

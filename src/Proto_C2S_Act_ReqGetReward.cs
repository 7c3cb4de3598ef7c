/*
 * Writes one int, reward_id, after base.write; m_ProtoId 6915 follows m_ModId * 256 + m_MsgId = 27
 * * 256 + 3.
 */
using Engine;

public class Proto_C2S_Act_ReqGetReward : ProtoBase
{
    
    	public Proto_C2S_Act_ReqGetReward()
    	{
    		m_ModId = 27;
    		m_MsgId = 3;
    		m_ProtoId = 6915;
    	}
    	public int reward_id;
    
        public override void write(ByteArray kByte)
                {
                	base.write(kByte);
                	kByte.WriteInt(reward_id);
        	}
}

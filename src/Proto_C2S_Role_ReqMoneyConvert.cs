/*
 * Writes num as a single int after base.write; m_ProtoId 1311 follows m_ModId * 256 + m_MsgId = 5
 * * 256 + 31.
 */
using Engine;

public class Proto_C2S_Role_ReqMoneyConvert : ProtoBase
{
    
    	public Proto_C2S_Role_ReqMoneyConvert()
    	{
    		m_ModId = 5;
    		m_MsgId = 31;
    		m_ProtoId = 1311;
    	}
    	public int num;
    
        public override void write(ByteArray kByte)
                {
                	base.write(kByte);
                	kByte.WriteInt(num);
        	}
}

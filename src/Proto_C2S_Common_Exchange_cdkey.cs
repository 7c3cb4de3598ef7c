/*
 * Writes cdkey as a single string after base.write; m_ProtoId 2821 follows m_ModId * 256 + m_MsgId
 * = 11 * 256 + 5.
 */
using Engine;

public class Proto_C2S_Common_Exchange_cdkey : ProtoBase
{
    
    	public Proto_C2S_Common_Exchange_cdkey()
    	{
    		m_ModId = 11;
    		m_MsgId = 5;
    		m_ProtoId = 2821;
    	}
    	public string cdkey;
    
        public override void write(ByteArray kByte)
                {
                	base.write(kByte);
                	kByte.WriteString(cdkey);
        	}
}

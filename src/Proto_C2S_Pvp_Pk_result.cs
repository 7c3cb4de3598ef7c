/*
 * Writes isWin as one signed byte after base.write; m_ProtoId 2570 follows m_ModId * 256 + m_MsgId
 * = 10 * 256 + 10.
 */
using Engine;

public class Proto_C2S_Pvp_Pk_result : ProtoBase
{
    
    	public Proto_C2S_Pvp_Pk_result()
    	{
    		m_ModId = 10;
    		m_MsgId = 10;
    		m_ProtoId = 2570;
    	}
    	public sbyte isWin;
    
        public override void write(ByteArray kByte)
                {
                	base.write(kByte);
                	kByte.WriteByte(isWin);
        	}
}

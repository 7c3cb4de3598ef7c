/*
 * Writes msgPos and msgId as shorts, then strParam as a short count followed by each string in
 * list order; m_ProtoId 2818 is 11 * 256 + 2.
 */
using Engine;
using System.Collections.Generic;

public class Proto_C2S_Common_Sysmsg_brocast : ProtoBase
{
    
    	public Proto_C2S_Common_Sysmsg_brocast()
    	{
    		m_ModId = 11;
    		m_MsgId = 2;
    		m_ProtoId = 2818;
    	}
    	public short msgPos;
    	public short msgId;
    	public List<string> strParam = new List<string>();

    
        public override void write(ByteArray kByte)
                {
                	base.write(kByte);
				
					// temp val define
					short len = 0;
					int i = 0;
										
					kByte.WriteShort(msgPos);
					kByte.WriteShort(msgId);
			
					// The short cast feeds both the prefix and the loop, so two parameters write 2
					// and then two strings, and an empty list writes 0 only.
					len = (short)strParam.Count;
					kByte.WriteShort(len);
					for(i = 0; i < len; i++)
					{
						kByte.WriteString(strParam[i]);
					}
					
        	}
}

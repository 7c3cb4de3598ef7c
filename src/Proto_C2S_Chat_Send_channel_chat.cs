/*
 * Writes channel_type as one byte and msg_content as a string, then voice_msg as a short count
 * followed by one byte per element in list order; m_ProtoId 2307 is 9 * 256 + 3.
 */
using Engine;
using System.Collections.Generic;

public class Proto_C2S_Chat_Send_channel_chat : ProtoBase
{
    
    	public Proto_C2S_Chat_Send_channel_chat()
    	{
    		m_ModId = 9;
    		m_MsgId = 3;
    		m_ProtoId = 2307;
    	}
    	public sbyte channel_type;
    	public string msg_content;
    	public List<sbyte> voice_msg = new List<sbyte>();

    
        public override void write(ByteArray kByte)
                {
                	base.write(kByte);
				
					// temp val define
					short len = 0;
					int i = 0;
										
					kByte.WriteByte(channel_type);
					kByte.WriteString(msg_content);
			
					// The count is cast to short, and that short is used as both the prefix and
					// the loop bound, so a 3-item list writes 3 and then three bytes, and an empty
					// list writes only 0.
					len = (short)voice_msg.Count;
					kByte.WriteShort(len);
					for(i = 0; i < len; i++)
					{
						kByte.WriteByte(voice_msg[i]);
					}
					
        	}
}

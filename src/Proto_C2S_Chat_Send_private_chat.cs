/*
 * Writes recvId as an int and msg_content as a string, then voice_msg as a short count followed by
 * one byte per element in list order; m_ProtoId 2305 is 9 * 256 + 1.
 */
using Engine;
using System.Collections.Generic;

public class Proto_C2S_Chat_Send_private_chat : ProtoBase
{
    
    	public Proto_C2S_Chat_Send_private_chat()
    	{
    		m_ModId = 9;
    		m_MsgId = 1;
    		m_ProtoId = 2305;
    	}
    	public int recvId;
    	public string msg_content;
    	public List<sbyte> voice_msg = new List<sbyte>();

    
        public override void write(ByteArray kByte)
                {
                	base.write(kByte);
				
					// temp val define
					short len = 0;
					int i = 0;
										
					kByte.WriteInt(recvId);
					kByte.WriteString(msg_content);
			
					// The short cast of Count is used as both the prefix and the loop bound, so
					// two voice bytes write 2 and then both bytes, and an empty list writes only
					// 0.
					len = (short)voice_msg.Count;
					kByte.WriteShort(len);
					for(i = 0; i < len; i++)
					{
						kByte.WriteByte(voice_msg[i]);
					}
					
        	}
}

/*
 * After base.write, the fields are written in declaration order: int roleId, then roleName and
 * nick as strings, then channel_type as one byte, then int voice_id. Reordering the Write calls
 * changes the payload layout; m_ProtoId 2309 is 9 * 256 + 5.
 */
using Engine;

public class Proto_C2S_Chat_Get_voice_msg : ProtoBase
{
    
    	public Proto_C2S_Chat_Get_voice_msg()
    	{
    		m_ModId = 9;
    		m_MsgId = 5;
    		m_ProtoId = 2309;
    	}
    	public int roleId;
    	public string roleName;
    	public string nick;
    	public sbyte channel_type;
    	public int voice_id;
    
        public override void write(ByteArray kByte)
                {
                	base.write(kByte);
                	kByte.WriteInt(roleId);
                	kByte.WriteString(roleName);
                	kByte.WriteString(nick);
                	kByte.WriteByte(channel_type);
                	kByte.WriteInt(voice_id);
        	}
}

/*
 * After base.write, writes nick and sign as strings and then sex as one signed byte, in that
 * order; m_ProtoId 1384 follows m_ModId * 256 + m_MsgId = 5 * 256 + 104.
 */
using Engine;

public class Proto_C2S_Role_Change_nick_sign_sex : ProtoBase
{
    
    	public Proto_C2S_Role_Change_nick_sign_sex()
    	{
    		m_ModId = 5;
    		m_MsgId = 104;
    		m_ProtoId = 1384;
    	}
    	public string nick;
    	public string sign;
    	public sbyte sex;
    
        public override void write(ByteArray kByte)
                {
                	base.write(kByte);
                	kByte.WriteString(nick);
                	kByte.WriteString(sign);
                	kByte.WriteByte(sex);
        	}
}

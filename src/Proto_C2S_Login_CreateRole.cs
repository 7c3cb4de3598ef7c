/*
 * After base.write, writes platform and acc as strings, roleProto as one signed byte, then
 * roleName as a string; the call order is the payload layout, and m_ProtoId 262 equals 1 * 256 +
 * 6.
 */
using Engine;

public class Proto_C2S_Login_CreateRole : ProtoBase
{
    
    	public Proto_C2S_Login_CreateRole()
    	{
    		m_ModId = 1;
    		m_MsgId = 6;
    		m_ProtoId = 262;
    	}
    	public string platform;
    	public string acc;
    	public sbyte roleProto;
    	public string roleName;
    
        public override void write(ByteArray kByte)
                {
                	base.write(kByte);
                	kByte.WriteString(platform);
                	kByte.WriteString(acc);
                	kByte.WriteByte(roleProto);
                	kByte.WriteString(roleName);
        	}
}

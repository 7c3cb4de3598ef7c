/*
 * Writes sixteen strings after base.write, strictly in the order the fields are declared, from
 * platform first to channel_id last. This class writes no count or type marker between them, so
 * each value's position in the payload is fixed only by the order of the calls.
 */
using Engine;

public class Proto_C2S_Login_Login : ProtoBase
{
    
    	public Proto_C2S_Login_Login()
    	{
    		m_ModId = 1;
    		m_MsgId = 1;
    		// 257 equals m_ModId * 256 + m_MsgId, that is 1 * 256 + 1.
    		m_ProtoId = 257;
    	}
    	public string platform;
    	public string acc;
    	public string uid;
    	public string ext;
    	public string did;
    	public string game_version;
    	public string os;
    	public string os_version;
    	public string device;
    	public string device_type;
    	public string screen;
    	public string mno;
    	public string nm;
    	public string fn_platformId;
    	public string fn_platformTag;
    	public string channel_id;
    
        /// <summary>
        /// Adding, removing or moving one WriteString call shifts every later string in the
        /// payload, so this sequence and the field list have to change together.
        /// </summary>
        public override void write(ByteArray kByte)
                {
                	base.write(kByte);
                	kByte.WriteString(platform);
                	kByte.WriteString(acc);
                	kByte.WriteString(uid);
                	kByte.WriteString(ext);
                	kByte.WriteString(did);
                	kByte.WriteString(game_version);
                	kByte.WriteString(os);
                	kByte.WriteString(os_version);
                	kByte.WriteString(device);
                	kByte.WriteString(device_type);
                	kByte.WriteString(screen);
                	kByte.WriteString(mno);
                	kByte.WriteString(nm);
                	kByte.WriteString(fn_platformId);
                	kByte.WriteString(fn_platformTag);
                	kByte.WriteString(channel_id);
        	}
}

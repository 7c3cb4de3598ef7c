/*
 * After base.write, writes csid, ceid and sid as three ints and then guid as a string, in that
 * fixed order; m_ProtoId 265 equals 1 * 256 + 9.
 */
using Engine;

public class Proto_C2S_Login_Reconnect : ProtoBase
{
    
    	public Proto_C2S_Login_Reconnect()
    	{
    		m_ModId = 1;
    		m_MsgId = 9;
    		m_ProtoId = 265;
    	}
    	public int csid;
    	public int ceid;
    	public int sid;
    	public string guid;
    
        public override void write(ByteArray kByte)
                {
                	base.write(kByte);
                	kByte.WriteInt(csid);
                	kByte.WriteInt(ceid);
                	kByte.WriteInt(sid);
                	kByte.WriteString(guid);
        	}
}

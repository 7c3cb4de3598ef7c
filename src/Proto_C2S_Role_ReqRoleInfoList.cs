/*
 * Writes roleIdList as a short count followed by each int in list order; m_ProtoId 1295 is 5 * 256
 * + 15.
 */
using Engine;
using System.Collections.Generic;

public class Proto_C2S_Role_ReqRoleInfoList : ProtoBase
{
    
    	public Proto_C2S_Role_ReqRoleInfoList()
    	{
    		m_ModId = 5;
    		m_MsgId = 15;
    		m_ProtoId = 1295;
    	}
    	public List<int> roleIdList = new List<int>();

    
        public override void write(ByteArray kByte)
                {
                	base.write(kByte);
				
					// temp val define
					short len = 0;
					int i = 0;

					// The short cast supplies both the prefix and the loop bound, so two ids write
					// 2 and then two ints, and an empty list writes only 0.
					len = (short)roleIdList.Count;
					kByte.WriteShort(len);
					for(i = 0; i < len; i++)
					{
						kByte.WriteInt(roleIdList[i]);
					}
					
        	}
}

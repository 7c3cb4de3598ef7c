/*
 * Decodes a broadcast system message: three shorts, a short-counted list of strings, then an
 * embedded Proto_p_sysmsg_role_info. The class overrides only read.
 */
using UnityEngine;
using System.Reflection;
using System.Collections.Generic;
using Engine;
using Engine.Utility;
public class Proto_S2C_Sysmsg_Brocast : ProtoBase
{
	
	public short msgType ;
	public short msgPos ;
	public short msgId ;
	public List<string> strParam = new List<string>();
	public Proto_p_sysmsg_role_info role_info = new Proto_p_sysmsg_role_info();
		
	public Proto_S2C_Sysmsg_Brocast()
	{
                m_ModId = 16;//ModuleDefine.MOD_SYSMSG
                m_MsgId = 1;//SysmsgMsgId
                m_ProtoId = 4097;//ProtoDefine
	}
	
	public	override void	read( ByteArray kByte )
	{
		base.read( kByte );
		
		int __index_PG_0 = 0;
		int __index_PG_1 = 0;
		msgType = kByte.ReadShort();
		msgPos = kByte.ReadShort();
		msgId = kByte.ReadShort();
		__index_PG_0 = kByte.ReadShort();
		for( __index_PG_1 = 0; __index_PG_1 < __index_PG_0; __index_PG_1++ )
		{
			strParam.Add(kByte.ReadString());
		}
		// role_info is created with the message and filled in place by its own read, last, because
		// it follows the strings.
		role_info.read(kByte);
		
	}
	
	public static string FULL_NAME = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
}

/*
 * Decodes two shop replies from the server. Each constructor sets the module, message and proto
 * ids, and read calls ProtoBase.read before filling the fields in order. Proto_S2C_Shop_Exchange
 * ends with a short-counted list of Proto_p_item records, each decoded by its own read and
 * appended to gunList.
 */
using UnityEngine;
using System.Reflection;
using System.Collections.Generic;
using Engine;
using Engine.Utility;
public class Proto_S2C_Shop_Change_gun : ProtoBase
{
	
	public int gunId ;
	public int result ;
		
	public Proto_S2C_Shop_Change_gun()
	{
                m_ModId = 21;//ModuleDefine.MOD_SHOP
                m_MsgId = 4;//ShopMsgId
                m_ProtoId = 5380;//ProtoDefine
	}
	
	public	override void	read( ByteArray kByte )
	{
		base.read( kByte );
		
		gunId = kByte.ReadInt();
		result = kByte.ReadInt();
		
	}
	
	public static string FULL_NAME = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
}
public class Proto_S2C_Shop_Exchange : ProtoBase
{
	
	public int shopId ;
	public int result ;
	public List<Proto_p_item> gunList = new List<Proto_p_item>();
		
	public Proto_S2C_Shop_Exchange()
	{
                m_ModId = 21;//ModuleDefine.MOD_SHOP
                m_MsgId = 2;//ShopMsgId
                m_ProtoId = 5378;//ProtoDefine
	}
	
	public	override void	read( ByteArray kByte )
	{
		base.read( kByte );
		
		// These are the count and loop index for gunList. A count of zero or less leaves the list
		// unchanged.
		int __index_8 = 0;
		int __index_9 = 0;
		shopId = kByte.ReadInt();
		result = kByte.ReadInt();
		__index_8 = kByte.ReadShort();
		for( __index_9 = 0; __index_9 < __index_8; __index_9++ )
		{
			Proto_p_item data = new Proto_p_item();
			data.read( kByte );
			gunList.Add(data);
		}
	}
	
	public static string FULL_NAME = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
}

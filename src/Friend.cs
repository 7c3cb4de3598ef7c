/*
 * Decodes module 6 server-to-client messages, each class filling its public fields from an
 * Engine.ByteArray. Every read calls base.read first, then pulls fields in the exact order they
 * are sent, and nested records and list elements consume their own bytes through their own read
 * methods. Each constructor sets the module, message and protocol ids, and the protocol id always
 * equals module times 256 plus message, for example 6*256+33=1569.
 */
using UnityEngine;
using System.Collections.Generic;

public class Proto_S2C_Friend_Query_role : ProtoBase
{
	public sbyte result;
	/// <summary>
	/// roleInfo is created with the instance so that read can fill it in place between the two
	/// single-byte fields.
	/// </summary>
	public Proto_p_role_brief_info roleInfo = new Proto_p_role_brief_info();
	public sbyte concern;
	public Proto_S2C_Friend_Query_role()
	{
		m_ModId = 6;
		m_MsgId = 33;
		m_ProtoId = 1569;
	}
	
	public override void read(Engine.ByteArray kByte)
	{
		base.read(kByte);
		result = kByte.ReadByte();
		roleInfo.read(kByte);
		concern = kByte.ReadByte();
	}
	
	/// <summary>
	/// A static field initializer runs inside the type initializer, so DeclaringType is this class
	/// and FULL_NAME holds its full name, here Proto_S2C_Friend_Query_role.
	/// </summary>
	public static string FULL_NAME = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName;
}

public class Proto_S2C_Friend_Remark : ProtoBase
{
	public int roleId;
	public string remarkName;
	public sbyte result;
	public Proto_S2C_Friend_Remark()
	{
		m_ModId = 6;
		m_MsgId = 35;
		m_ProtoId = 1571;
	}
	
	public override void read(Engine.ByteArray kByte)
	{
		base.read(kByte);
		roleId = kByte.ReadInt();
		remarkName = kByte.ReadString();
		result = kByte.ReadByte();
	}
	
	public static string FULL_NAME = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName;
}

public class Proto_S2C_Friend_RetSysMsg : ProtoBase
{
	public sbyte type;
	public int value1;
	public int value2;
	public string str1;
	public int time;
	public Proto_S2C_Friend_RetSysMsg()
	{
		m_ModId = 6;
		m_MsgId = 13;
		m_ProtoId = 1549;
	}
	
	public override void read(Engine.ByteArray kByte)
	{
		base.read(kByte);
		type = kByte.ReadByte();
		value1 = kByte.ReadInt();
		value2 = kByte.ReadInt();
		str1 = kByte.ReadString();
		time = kByte.ReadInt();
	}
	
	public static string FULL_NAME = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName;
}

public class Proto_S2C_Friend_Search_friend : ProtoBase
{
	public List<Proto_p_friend_info> friendList = new List<Proto_p_friend_info>();
	public Proto_S2C_Friend_Search_friend()
	{
		m_ModId = 6;
		m_MsgId = 105;
		m_ProtoId = 1641;
	}
	
	public override void read(Engine.ByteArray kByte)
	{
		base.read(kByte);
		short _friendListLen = 0;
		int indexFriendList = 0;
		// A signed 16-bit count precedes the records. A count of zero or below leaves friendList
		// empty, and each record finishes reading its bytes before the next one is created.
		_friendListLen = kByte.ReadShort();
		for(indexFriendList = 0; indexFriendList < _friendListLen; indexFriendList++)
		{
			Proto_p_friend_info data = new Proto_p_friend_info();
			data.read(kByte);
			friendList.Add(data);
		};
	}
	
	public static string FULL_NAME = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName;
}

public class Proto_S2C_Friend_Suggest_friend : ProtoBase
{
	public List<Proto_p_friend_info> friendList = new List<Proto_p_friend_info>();
	public Proto_S2C_Friend_Suggest_friend()
	{
		m_ModId = 6;
		m_MsgId = 106;
		m_ProtoId = 1642;
	}
	
	public override void read(Engine.ByteArray kByte)
	{
		base.read(kByte);
		short _friendListLen = 0;
		int indexFriendList = 0;
		_friendListLen = kByte.ReadShort();
		// This uses the same layout as the search reply: a count, then records appended to the
		// list made at construction.
		for(indexFriendList = 0; indexFriendList < _friendListLen; indexFriendList++)
		{
			Proto_p_friend_info data = new Proto_p_friend_info();
			data.read(kByte);
			friendList.Add(data);
		};
	}
	
	public static string FULL_NAME = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName;
}

/*
 * Decodes module 1 server-to-client messages. Each read calls base.read and then consumes scalars,
 * strings, nested records and 16-bit-counted lists strictly in declared order, so every field
 * depends on all earlier reads taking exactly their share of the buffer. Constructors set module,
 * message and protocol ids with protocol = module*256 + message, for example 1*256+14=270. Lists
 * are created with the instance and only appended to, so each message is expected to be decoded
 * into a new object.
 */
using UnityEngine;
using System.Collections.Generic;

public class Proto_S2C_Login_Ban_function : ProtoBase
{
	/// <summary>
	/// read adds to this list without clearing it, so it holds only one message's ids when the
	/// instance is fresh.
	/// </summary>
	public List<int> banList = new List<int>();
	public Proto_S2C_Login_Ban_function()
	{
		m_ModId = 1;
		m_MsgId = 14;
		m_ProtoId = 270;
	}
	
	public override void read(Engine.ByteArray kByte)
	{
		base.read(kByte);
		short _banListLen = 0;
		int indexBanList = 0;
		// The count is a signed short, so at most 32767 ints follow, and each one is appended in
		// the order received.
		_banListLen = kByte.ReadShort();
		for(indexBanList = 0; indexBanList < _banListLen; indexBanList++)
		{
			banList.Add(kByte.ReadInt());
		};
	}
	
	public static string FULL_NAME = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName;
}

public class Proto_S2C_Login_Client_heart_test : ProtoBase
{
	public int id;
	public int clientTime;
	public int serverTime;
	public Proto_S2C_Login_Client_heart_test()
	{
		m_ModId = 1;
		m_MsgId = 103;
		// 1*256+103=359, which matches the id rule used by every class here.
		m_ProtoId = 359;
	}
	
	public override void read(Engine.ByteArray kByte)
	{
		base.read(kByte);
		id = kByte.ReadInt();
		clientTime = kByte.ReadInt();
		serverTime = kByte.ReadInt();
	}
	
	public static string FULL_NAME = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName;
}

public class Proto_S2C_Login_Enter_game_ffa : ProtoBase
{
	public int skill_id;
	public string name;
	public sbyte role_proto;
	public Proto_S2C_Login_Enter_game_ffa()
	{
		m_ModId = 1;
		m_MsgId = 13;
		m_ProtoId = 269;
	}
	
	public override void read(Engine.ByteArray kByte)
	{
		base.read(kByte);
		// The fields come as an int, then a string, then a byte. Reordering these reads would
		// misalign every field after them.
		skill_id = kByte.ReadInt();
		name = kByte.ReadString();
		role_proto = kByte.ReadByte();
	}
	
	public static string FULL_NAME = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName;
}

public class Proto_S2C_Login_Heart : ProtoBase
{
	public int serverTime;
	public Proto_S2C_Login_Heart()
	{
		m_ModId = 1;
		m_MsgId = 101;
		m_ProtoId = 357;
	}
	
	public override void read(Engine.ByteArray kByte)
	{
		base.read(kByte);
		serverTime = kByte.ReadInt();
	}
	
	public static string FULL_NAME = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName;
}

public class Proto_S2C_Login_Login : ProtoBase
{
	public List<Proto_p_login_info> login_info = new List<Proto_p_login_info>();
	public int unixtime;
	public sbyte create_role_flag;
	public List<string> ban_list = new List<string>();
	public Proto_S2C_Login_Login()
	{
		m_ModId = 1;
		m_MsgId = 2;
		m_ProtoId = 258;
	}
	
	public override void read(Engine.ByteArray kByte)
	{
		base.read(kByte);
		short _login_infoLen = 0;
		int indexLogin_info = 0;
		// Two counted lists frame two fixed fields: login records first, then unixtime and
		// create_role_flag, then strings for ban_list. Each count is read only after everything
		// before it has been consumed.
		_login_infoLen = kByte.ReadShort();
		for(indexLogin_info = 0; indexLogin_info < _login_infoLen; indexLogin_info++)
		{
			Proto_p_login_info data = new Proto_p_login_info();
			data.read(kByte);
			login_info.Add(data);
		};
		unixtime = kByte.ReadInt();
		create_role_flag = kByte.ReadByte();
		short _ban_listLen = 0;
		int indexBan_list = 0;
		_ban_listLen = kByte.ReadShort();
		for(indexBan_list = 0; indexBan_list < _ban_listLen; indexBan_list++)
		{
			ban_list.Add(kByte.ReadString());
		};
	}
	
	public static string FULL_NAME = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName;
}

public class Proto_S2C_Login_LoginNotice : ProtoBase
{
	public int ifSucc;
	public string info;
	public Proto_S2C_Login_LoginNotice()
	{
		m_ModId = 1;
		m_MsgId = 11;
		m_ProtoId = 267;
	}
	
	public override void read(Engine.ByteArray kByte)
	{
		base.read(kByte);
		// ifSucc is read with ReadInt as a full int, unlike the single-byte success flags in other
		// messages.
		ifSucc = kByte.ReadInt();
		info = kByte.ReadString();
	}
	
	public static string FULL_NAME = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName;
}

public class Proto_S2C_Login_RetCreateRole : ProtoBase
{
	public sbyte succ;
	public string reason;
	public Proto_S2C_Login_RetCreateRole()
	{
		m_ModId = 1;
		m_MsgId = 8;
		m_ProtoId = 264;
	}
	
	public override void read(Engine.ByteArray kByte)
	{
		base.read(kByte);
		succ = kByte.ReadByte();
		// succ is one signed byte, so it ranges from -128 to 127, and reason follows it directly.
		reason = kByte.ReadString();
	}
	
	public static string FULL_NAME = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName;
}

public class Proto_S2C_Login_RetReconnect : ProtoBase
{
	public int ifSucc;
	public int cid;
	public Proto_S2C_Login_RetReconnect()
	{
		m_ModId = 1;
		m_MsgId = 10;
		m_ProtoId = 266;
	}
	
	public override void read(Engine.ByteArray kByte)
	{
		base.read(kByte);
		ifSucc = kByte.ReadInt();
		cid = kByte.ReadInt();
	}
	
	public static string FULL_NAME = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName;
}

public class Proto_S2C_Login_RoleBaseInfo : ProtoBase
{
	public int roleId;
	public sbyte roleProto;
	public string roleName;
	public sbyte lv;
	public short mapId;
	public float posX;
	public float posY;
	public float posZ;
	public Proto_p_human_avatar_info avatar = new Proto_p_human_avatar_info();
	public int expr;
	public int is_auto_fight;
	public string guid;
	public int chivalry;
	public Proto_p_world_lv world_lv_info = new Proto_p_world_lv();
	public int title;
	public string sign;
	public int photoId;
	public int upPhotoId;
	public int skill_id;
	public int gold;
	public string position;
	public List<Proto_p_item> gunList = new List<Proto_p_item>();
	public int gunCur;
	public Proto_S2C_Login_RoleBaseInfo()
	{
		m_ModId = 1;
		m_MsgId = 4;
		m_ProtoId = 260;
	}
	
	public override void read(Engine.ByteArray kByte)
	{
		base.read(kByte);
		// The gun list counter is declared up front, but its count is read only after position,
		// far down the layout.
		short _gunListLen = 0;
		int indexGunList = 0;
		roleId = kByte.ReadInt();
		roleProto = kByte.ReadByte();
		roleName = kByte.ReadString();
		lv = kByte.ReadByte();
		mapId = kByte.ReadShort();
		posX = kByte.ReadFloat();
		posY = kByte.ReadFloat();
		posZ = kByte.ReadFloat();
		// avatar and later world_lv_info are nested records that read themselves from the same
		// buffer. Every field after them relies on those read methods consuming exactly what was
		// sent.
		avatar.read(kByte);
		expr = kByte.ReadInt();
		is_auto_fight = kByte.ReadInt();
		guid = kByte.ReadString();
		chivalry = kByte.ReadInt();
		world_lv_info.read(kByte);
		title = kByte.ReadInt();
		sign = kByte.ReadString();
		photoId = kByte.ReadInt();
		upPhotoId = kByte.ReadInt();
		skill_id = kByte.ReadInt();
		gold = kByte.ReadInt();
		position = kByte.ReadString();
		_gunListLen = kByte.ReadShort();
		for(indexGunList = 0; indexGunList < _gunListLen; indexGunList++)
		{
			Proto_p_item data = new Proto_p_item();
			data.read(kByte);
			gunList.Add(data);
		};
		// gunCur is the last field and follows the whole gun list. If an item read takes too few
		// or too many bytes, this value comes out wrong.
		gunCur = kByte.ReadInt();
	}
	
	public static string FULL_NAME = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName;
}

public class Proto_S2C_Login_Send_notice : ProtoBase
{
	public string notice;
	public Proto_S2C_Login_Send_notice()
	{
		m_ModId = 1;
		m_MsgId = 7;
		m_ProtoId = 263;
	}
	
	public override void read(Engine.ByteArray kByte)
	{
		base.read(kByte);
		notice = kByte.ReadString();
	}
	
	public static string FULL_NAME = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName;
}

public class Proto_S2C_Login_ServError : ProtoBase
{
	public int protoCode;
	public ushort code;
	public List<string> param_list = new List<string>();
	public Proto_S2C_Login_ServError()
	{
		m_ModId = 1;
		m_MsgId = 5;
		m_ProtoId = 261;
	}
	
	public override void read(Engine.ByteArray kByte)
	{
		base.read(kByte);
		short _param_listLen = 0;
		int indexParam_list = 0;
		protoCode = kByte.ReadInt();
		// code is read as an unsigned 16-bit value (0 to 65535). It sits between the int protoCode
		// and the string list's count.
		code = kByte.ReadUShort();
		_param_listLen = kByte.ReadShort();
		for(indexParam_list = 0; indexParam_list < _param_listLen; indexParam_list++)
		{
			param_list.Add(kByte.ReadString());
		};
	}
	
	public static string FULL_NAME = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName;
}

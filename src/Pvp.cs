/*
 * Decodes module 10 server-to-client messages, from flat results with a few scalars to bodies made
 * of nested records and up to three counted lists. Each read calls base.read, then consumes fields
 * strictly in declared order, mixing byte, short, int, string and nested reads, so one wrong width
 * shifts everything after it. Constructors set ids with protocol = module*256 + message, for
 * example 10*256+6=2566. Lists grow by appending to the instance created with the object.
 */
using UnityEngine;
using System.Collections.Generic;

public class Proto_S2C_Pvp_Pvp_exit : ProtoBase
{
	public int pvpType;
	public sbyte isSucc;
	public string roleName;
	public Proto_S2C_Pvp_Pvp_exit()
	{
		m_ModId = 10;
		m_MsgId = 6;
		m_ProtoId = 2566;
	}
	
	public override void read(Engine.ByteArray kByte)
	{
		base.read(kByte);
		pvpType = kByte.ReadInt();
		isSucc = kByte.ReadByte();
		roleName = kByte.ReadString();
	}
	
	public static string FULL_NAME = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName;
}

public class Proto_S2C_Pvp_Pvp_sign : ProtoBase
{
	public int pvpType;
	public sbyte isSucc;
	/// <summary>
	/// isCaptain follows isSucc as a second single byte, and the int pvpType comes before both.
	/// </summary>
	public sbyte isCaptain;
	public Proto_S2C_Pvp_Pvp_sign()
	{
		m_ModId = 10;
		m_MsgId = 2;
		m_ProtoId = 2562;
	}
	
	public override void read(Engine.ByteArray kByte)
	{
		base.read(kByte);
		pvpType = kByte.ReadInt();
		isSucc = kByte.ReadByte();
		isCaptain = kByte.ReadByte();
	}
	
	public static string FULL_NAME = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName;
}

public class Proto_S2C_Pvp_Ret5v5PanelInfo : ProtoBase
{
	public int honour;
	public short today_join;
	public int history_join;
	public int conf_win_num;
	public int conf_lose_num;
	public int day_limit_num;
	public int rank;
	public short can_get_rank_box_num;
	public Proto_S2C_Pvp_Ret5v5PanelInfo()
	{
		m_ModId = 10;
		m_MsgId = 14;
		m_ProtoId = 2574;
	}
	
	public override void read(Engine.ByteArray kByte)
	{
		base.read(kByte);
		honour = kByte.ReadInt();
		// today_join is read as a short while history_join beside it is an int. The reads
		// alternate ReadShort and ReadInt to match, and swapping one would shift every later
		// field.
		today_join = kByte.ReadShort();
		history_join = kByte.ReadInt();
		conf_win_num = kByte.ReadInt();
		conf_lose_num = kByte.ReadInt();
		day_limit_num = kByte.ReadInt();
		rank = kByte.ReadInt();
		can_get_rank_box_num = kByte.ReadShort();
	}
	
	public static string FULL_NAME = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName;
}

public class Proto_S2C_Pvp_RetPanelInfo : ProtoBase
{
	public int score;
	public short rank;
	public int win_num;
	public int lose_num;
	public short award_num;
	public Proto_S2C_Pvp_RetPanelInfo()
	{
		m_ModId = 10;
		m_MsgId = 12;
		m_ProtoId = 2572;
	}
	
	public override void read(Engine.ByteArray kByte)
	{
		base.read(kByte);
		score = kByte.ReadInt();
		// rank is a short between the ints score and win_num, and award_num closes the message as
		// another short.
		rank = kByte.ReadShort();
		win_num = kByte.ReadInt();
		lose_num = kByte.ReadInt();
		award_num = kByte.ReadShort();
	}
	
	public static string FULL_NAME = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName;
}

public class Proto_S2C_Pvp_RetRobotInfo : ProtoBase
{
	public Proto_p_human_obj_view_info human_obj = new Proto_p_human_obj_view_info();
	public List<Proto_skillInfo> skill_info = new List<Proto_skillInfo>();
	public List<Proto_attr> attrFixed = new List<Proto_attr>();
	public List<Proto_attr> attrPercent = new List<Proto_attr>();
	public Proto_S2C_Pvp_RetRobotInfo()
	{
		m_ModId = 10;
		m_MsgId = 9;
		// 10*256+9 gives protocol id 2569.
		m_ProtoId = 2569;
	}
	
	public override void read(Engine.ByteArray kByte)
	{
		base.read(kByte);
		// All three counters are declared before any read. The body is one human_obj record
		// followed by three lists, each with its own 16-bit count read just before its elements.
		short _skill_infoLen = 0;
		int indexSkill_info = 0;
		short _attrFixedLen = 0;
		int indexAttrFixed = 0;
		short _attrPercentLen = 0;
		int indexAttrPercent = 0;
		human_obj.read(kByte);
		_skill_infoLen = kByte.ReadShort();
		for(indexSkill_info = 0; indexSkill_info < _skill_infoLen; indexSkill_info++)
		{
			Proto_skillInfo data = new Proto_skillInfo();
			data.read(kByte);
			skill_info.Add(data);
		};
		_attrFixedLen = kByte.ReadShort();
		for(indexAttrFixed = 0; indexAttrFixed < _attrFixedLen; indexAttrFixed++)
		{
			// attrFixed and attrPercent share the element type Proto_attr but are separate lists
			// in a fixed order, so fixed entries are always read before percent ones.
			Proto_attr data = new Proto_attr();
			data.read(kByte);
			attrFixed.Add(data);
		};
		_attrPercentLen = kByte.ReadShort();
		for(indexAttrPercent = 0; indexAttrPercent < _attrPercentLen; indexAttrPercent++)
		{
			Proto_attr data = new Proto_attr();
			data.read(kByte);
			attrPercent.Add(data);
		};
	}
	
	public static string FULL_NAME = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName;
}

public class Proto_S2C_Pvp_RetRoleInfo : ProtoBase
{
	public sbyte isRobot;
	public Proto_p_role_brief_info roleBriefInfo = new Proto_p_role_brief_info();
	public short gun1;
	public short gun2;
	public Proto_p_human_avatar_info avatar = new Proto_p_human_avatar_info();
	public int maxhp;
	public Proto_S2C_Pvp_RetRoleInfo()
	{
		m_ModId = 10;
		m_MsgId = 7;
		m_ProtoId = 2567;
	}
	
	public override void read(Engine.ByteArray kByte)
	{
		base.read(kByte);
		// isRobot is a single byte read before the brief-info record. gun1 and gun2 are shorts
		// placed between the two nested records.
		isRobot = kByte.ReadByte();
		roleBriefInfo.read(kByte);
		gun1 = kByte.ReadShort();
		gun2 = kByte.ReadShort();
		avatar.read(kByte);
		// maxhp is read only after the avatar record has consumed its bytes.
		maxhp = kByte.ReadInt();
	}
	
	public static string FULL_NAME = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName;
}

public class Proto_S2C_Pvp_Victory_1v1 : ProtoBase
{
	public sbyte isWin;
	public List<Proto_p_award_info> awards = new List<Proto_p_award_info>();
	public Proto_S2C_Pvp_Victory_1v1()
	{
		m_ModId = 10;
		m_MsgId = 3;
		m_ProtoId = 2563;
	}
	
	public override void read(Engine.ByteArray kByte)
	{
		base.read(kByte);
		short _awardsLen = 0;
		int indexAwards = 0;
		// The 1v1 result is one byte followed by a counted award list. A count of zero leaves
		// awards empty.
		isWin = kByte.ReadByte();
		_awardsLen = kByte.ReadShort();
		for(indexAwards = 0; indexAwards < _awardsLen; indexAwards++)
		{
			Proto_p_award_info data = new Proto_p_award_info();
			data.read(kByte);
			awards.Add(data);
		};
	}
	
	public static string FULL_NAME = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName;
}

public class Proto_S2C_Pvp_Victory_3v3 : ProtoBase
{
	public sbyte isWin;
	public short weKill;
	public short theyKill;
	public List<Proto_p_award_info> awards = new List<Proto_p_award_info>();
	public Proto_S2C_Pvp_Victory_3v3()
	{
		m_ModId = 10;
		m_MsgId = 4;
		m_ProtoId = 2564;
	}
	
	public override void read(Engine.ByteArray kByte)
	{
		base.read(kByte);
		short _awardsLen = 0;
		int indexAwards = 0;
		// The 3v3 layout adds two short kill counters between isWin and the award count. This is
		// the only place where it differs from the 1v1 message.
		isWin = kByte.ReadByte();
		weKill = kByte.ReadShort();
		theyKill = kByte.ReadShort();
		_awardsLen = kByte.ReadShort();
		for(indexAwards = 0; indexAwards < _awardsLen; indexAwards++)
		{
			Proto_p_award_info data = new Proto_p_award_info();
			data.read(kByte);
			awards.Add(data);
		};
	}
	
	public static string FULL_NAME = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName;
}

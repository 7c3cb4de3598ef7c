/*
 * Decodes module 18 server-to-client messages, ranging from single ids to team records and result
 * bodies with two counted lists. Each read calls base.read, then takes fields in declared order,
 * delegating nested records and list elements to their own read methods on the shared buffer.
 * Constructors set ids following protocol = module*256 + message, for example 18*256+9=4617. Each
 * list is appended to rather than cleared, so every message needs a new instance.
 */
using UnityEngine;
using System.Collections.Generic;

public class Proto_S2C_Robbase_Base_info : ProtoBase
{
	public List<Proto_p_5v5_info> bases = new List<Proto_p_5v5_info>();
	public Proto_S2C_Robbase_Base_info()
	{
		m_ModId = 18;
		m_MsgId = 9;
		m_ProtoId = 4617;
	}
	
	public override void read(Engine.ByteArray kByte)
	{
		base.read(kByte);
		short _basesLen = 0;
		int indexBases = 0;
		// This signed 16-bit count sets how many Proto_p_5v5_info records follow. A count of zero
		// or below leaves bases empty.
		_basesLen = kByte.ReadShort();
		for(indexBases = 0; indexBases < _basesLen; indexBases++)
		{
			Proto_p_5v5_info data = new Proto_p_5v5_info();
			data.read(kByte);
			bases.Add(data);
		};
	}
	
	public static string FULL_NAME = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName;
}

public class Proto_S2C_Robbase_Kill_change : ProtoBase
{
	public int roleId;
	public short kill;
	public int deadId;
	public short dead;
	public List<int> assists = new List<int>();
	public Proto_S2C_Robbase_Kill_change()
	{
		m_ModId = 18;
		m_MsgId = 4;
		m_ProtoId = 4612;
	}
	
	public override void read(Engine.ByteArray kByte)
	{
		base.read(kByte);
		short _assistsLen = 0;
		int indexAssists = 0;
		roleId = kByte.ReadInt();
		// kill and dead are shorts while roleId and deadId are ints. The assist ids come last as a
		// counted list of ints.
		kill = kByte.ReadShort();
		deadId = kByte.ReadInt();
		dead = kByte.ReadShort();
		_assistsLen = kByte.ReadShort();
		for(indexAssists = 0; indexAssists < _assistsLen; indexAssists++)
		{
			assists.Add(kByte.ReadInt());
		};
	}
	
	public static string FULL_NAME = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName;
}

public class Proto_S2C_Robbase_Leave_award : ProtoBase
{
	public List<Proto_p_award_info> awards = new List<Proto_p_award_info>();
	public Proto_S2C_Robbase_Leave_award()
	{
		m_ModId = 18;
		m_MsgId = 6;
		m_ProtoId = 4614;
	}
	
	public override void read(Engine.ByteArray kByte)
	{
		base.read(kByte);
		short _awardsLen = 0;
		int indexAwards = 0;
		// The award list is the whole body: a count, then one Proto_p_award_info per entry.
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

public class Proto_S2C_Robbase_Read_begin : ProtoBase
{
	public sbyte if_succ;
	public int gid;
	public int base_gid;
	public Proto_S2C_Robbase_Read_begin()
	{
		m_ModId = 18;
		m_MsgId = 22;
		m_ProtoId = 4630;
	}
	
	public override void read(Engine.ByteArray kByte)
	{
		base.read(kByte);
		// if_succ is a single byte, followed by two ints in order, gid and then base_gid.
		if_succ = kByte.ReadByte();
		gid = kByte.ReadInt();
		base_gid = kByte.ReadInt();
	}
	
	public static string FULL_NAME = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName;
}

public class Proto_S2C_Robbase_Read_break : ProtoBase
{
	public int gid;
	public Proto_S2C_Robbase_Read_break()
	{
		m_ModId = 18;
		m_MsgId = 24;
		m_ProtoId = 4632;
	}
	
	public override void read(Engine.ByteArray kByte)
	{
		base.read(kByte);
		// The body is a single int.
		gid = kByte.ReadInt();
	}
	
	public static string FULL_NAME = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName;
}

public class Proto_S2C_Robbase_Refresh_carrier : ProtoBase
{
	public List<Proto_p_carrier_info> carrierInfo = new List<Proto_p_carrier_info>();
	public Proto_S2C_Robbase_Refresh_carrier()
	{
		m_ModId = 18;
		m_MsgId = 11;
		m_ProtoId = 4619;
	}
	
	public override void read(Engine.ByteArray kByte)
	{
		base.read(kByte);
		short _carrierInfoLen = 0;
		int indexCarrierInfo = 0;
		// This count gives the number of carrier records. Each record is read fully before the
		// next one is created.
		_carrierInfoLen = kByte.ReadShort();
		for(indexCarrierInfo = 0; indexCarrierInfo < _carrierInfoLen; indexCarrierInfo++)
		{
			Proto_p_carrier_info data = new Proto_p_carrier_info();
			data.read(kByte);
			carrierInfo.Add(data);
		};
	}
	
	public static string FULL_NAME = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName;
}

public class Proto_S2C_Robbase_Rob_info : ProtoBase
{
	public Proto_p_5v5_team sideA = new Proto_p_5v5_team();
	public Proto_p_5v5_team sideB = new Proto_p_5v5_team();
	public Proto_S2C_Robbase_Rob_info()
	{
		m_ModId = 18;
		m_MsgId = 2;
		m_ProtoId = 4610;
	}
	
	public override void read(Engine.ByteArray kByte)
	{
		base.read(kByte);
		// sideA is read in full before sideB. Both use the same record type, so only their order
		// tells them apart.
		sideA.read(kByte);
		sideB.read(kByte);
	}
	
	public static string FULL_NAME = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName;
}

public class Proto_S2C_Robbase_Score_change : ProtoBase
{
	public int baseId;
	public short forceId;
	public short score;
	public Proto_S2C_Robbase_Score_change()
	{
		m_ModId = 18;
		m_MsgId = 3;
		m_ProtoId = 4611;
	}
	
	public override void read(Engine.ByteArray kByte)
	{
		base.read(kByte);
		// baseId is an int, followed by forceId and score as shorts, so both range from -32768 to
		// 32767.
		baseId = kByte.ReadInt();
		forceId = kByte.ReadShort();
		score = kByte.ReadShort();
	}
	
	public static string FULL_NAME = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName;
}

public class Proto_S2C_Robbase_Single_rob_info : ProtoBase
{
	public Proto_p_5v5_member rob_info = new Proto_p_5v5_member();
	public Proto_S2C_Robbase_Single_rob_info()
	{
		m_ModId = 18;
		m_MsgId = 25;
		m_ProtoId = 4633;
	}
	
	public override void read(Engine.ByteArray kByte)
	{
		base.read(kByte);
		// The whole body is one member record, read into the instance created with the message.
		rob_info.read(kByte);
	}
	
	public static string FULL_NAME = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName;
}

public class Proto_S2C_Robbase_Victory : ProtoBase
{
	public sbyte isWin;
	public List<Proto_p_award_info> awards = new List<Proto_p_award_info>();
	public int mvp;
	public List<Proto_p_member_fight_info> members = new List<Proto_p_member_fight_info>();
	public Proto_S2C_Robbase_Victory()
	{
		m_ModId = 18;
		m_MsgId = 5;
		m_ProtoId = 4613;
	}
	
	public override void read(Engine.ByteArray kByte)
	{
		base.read(kByte);
		// Two lists bracket mvp: an award count and its records, then the int mvp, then a member
		// count and its records. mvp is read only after every award record has been consumed.
		short _awardsLen = 0;
		int indexAwards = 0;
		short _membersLen = 0;
		int indexMembers = 0;
		isWin = kByte.ReadByte();
		_awardsLen = kByte.ReadShort();
		for(indexAwards = 0; indexAwards < _awardsLen; indexAwards++)
		{
			Proto_p_award_info data = new Proto_p_award_info();
			data.read(kByte);
			awards.Add(data);
		};
		mvp = kByte.ReadInt();
		_membersLen = kByte.ReadShort();
		for(indexMembers = 0; indexMembers < _membersLen; indexMembers++)
		{
			// Each iteration creates a new element, so no member record shares state with the
			// previous one.
			Proto_p_member_fight_info data = new Proto_p_member_fight_info();
			data.read(kByte);
			members.Add(data);
		};
	}
	
	public static string FULL_NAME = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName;
}

/*
 * Decodes team-module replies sent from server to client. Each constructor fixes the module,
 * message and proto ids; here the proto id always equals module × 256 + message, for example 14 ×
 * 256 + 3 = 3587. Each read calls ProtoBase.read and then takes the fields in declaration order.
 * Lists arrive as a short count followed by elements, and nested Proto_p_role_brief_info and
 * Proto_p_team_role_info records decode themselves through their own read. No class here overrides
 * write.
 */
using UnityEngine;
using System.Reflection;
using System.Collections.Generic;
using Engine;
using Engine.Utility;
/// <summary>
/// The message holds three ints in the order matchId, skillId, protoId. The protoId field is a
/// payload value, separate from the m_ProtoId set in the constructor.
/// </summary>
public class Proto_S2C_Team_Choose_skill_proto : ProtoBase
{
	
	public int matchId ;
	public int skillId ;
	public int protoId ;
		
	public Proto_S2C_Team_Choose_skill_proto()
	{
                m_ModId = 14;//ModuleDefine.MOD_TEAM
                m_MsgId = 18;//TeamMsgId
                m_ProtoId = 3602;//ProtoDefine
	}
	
	public	override void	read( ByteArray kByte )
	{
		base.read( kByte );
		
		matchId = kByte.ReadInt();
		skillId = kByte.ReadInt();
		protoId = kByte.ReadInt();
		
	}
	
	public static string FULL_NAME = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
}
public class Proto_S2C_Team_Create_result : ProtoBase
{
	
	public int team_id ;
		
	public Proto_S2C_Team_Create_result()
	{
                m_ModId = 14;//ModuleDefine.MOD_TEAM
                m_MsgId = 3;//TeamMsgId
                m_ProtoId = 3587;//ProtoDefine
	}
	
	public	override void	read( ByteArray kByte )
	{
		base.read( kByte );
		
		team_id = kByte.ReadInt();
		
	}
	
	public static string FULL_NAME = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
}
/// <summary>
/// The message holds only a counted list of Proto_p_role_brief_info, each created fresh and
/// appended.
/// </summary>
public class Proto_S2C_Team_Friend_list : ProtoBase
{
	
	public List<Proto_p_role_brief_info> friend_list = new List<Proto_p_role_brief_info>();
		
	public Proto_S2C_Team_Friend_list()
	{
                m_ModId = 14;//ModuleDefine.MOD_TEAM
                m_MsgId = 5;//TeamMsgId
                m_ProtoId = 3589;//ProtoDefine
	}
	
	public	override void	read( ByteArray kByte )
	{
		base.read( kByte );
		
		int __index_PG_2 = 0;
		int __index_PG_3 = 0;
		__index_PG_2 = kByte.ReadShort();
		for( __index_PG_3 = 0; __index_PG_3 < __index_PG_2; __index_PG_3++ )
		{
			Proto_p_role_brief_info data = new Proto_p_role_brief_info();
			data.read( kByte );
			friend_list.Add(data);
		}
	}
	
	public static string FULL_NAME = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
}
/// <summary>
/// The message holds a single sbyte result.
/// </summary>
public class Proto_S2C_Team_Join_result : ProtoBase
{
	
	public sbyte result ;
		
	public Proto_S2C_Team_Join_result()
	{
                m_ModId = 14;//ModuleDefine.MOD_TEAM
                m_MsgId = 7;//TeamMsgId
                m_ProtoId = 3591;//ProtoDefine
	}
	
	public	override void	read( ByteArray kByte )
	{
		base.read( kByte );
		
		result = kByte.ReadByte();
		
	}
	
	public static string FULL_NAME = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
}
/// <summary>
/// The message holds an int type followed by an sbyte result.
/// </summary>
public class Proto_S2C_Team_Match : ProtoBase
{
	
	public int type ;
	public sbyte result ;
		
	public Proto_S2C_Team_Match()
	{
                m_ModId = 14;//ModuleDefine.MOD_TEAM
                m_MsgId = 15;//TeamMsgId
                m_ProtoId = 3599;//ProtoDefine
	}
	
	public	override void	read( ByteArray kByte )
	{
		base.read( kByte );
		
		type = kByte.ReadInt();
		result = kByte.ReadByte();
		
	}
	
	public static string FULL_NAME = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
}
/// <summary>
/// The message holds five counted lists in a fixed order: an int list, then four lists of
/// Proto_p_role_brief_info told apart only by position. Reading force1, machine1, force2 and
/// machine2 in any other order would put records into the wrong list.
/// </summary>
public class Proto_S2C_Team_Match_sucess : ProtoBase
{
	
	public List<int> match_id = new List<int>();
	public List<Proto_p_role_brief_info> force1 = new List<Proto_p_role_brief_info>();
	public List<Proto_p_role_brief_info> machine1 = new List<Proto_p_role_brief_info>();
	public List<Proto_p_role_brief_info> force2 = new List<Proto_p_role_brief_info>();
	public List<Proto_p_role_brief_info> machine2 = new List<Proto_p_role_brief_info>();
		
	public Proto_S2C_Team_Match_sucess()
	{
                m_ModId = 14;//ModuleDefine.MOD_TEAM
                m_MsgId = 16;//TeamMsgId
                m_ProtoId = 3600;//ProtoDefine
	}
	
	public	override void	read( ByteArray kByte )
	{
		base.read( kByte );
		
		int __index_PG_4 = 0;
		int __index_PG_5 = 0;
		// Each list's count is read right after the previous list's last element. The count
		// variable is overwritten before each loop and the index is reset by each for.
		__index_PG_4 = kByte.ReadShort();
		for( __index_PG_5 = 0; __index_PG_5 < __index_PG_4; __index_PG_5++ )
		{
			match_id.Add(kByte.ReadInt());
		}
		__index_PG_4 = kByte.ReadShort();
		for( __index_PG_5 = 0; __index_PG_5 < __index_PG_4; __index_PG_5++ )
		{
			Proto_p_role_brief_info data = new Proto_p_role_brief_info();
			data.read( kByte );
			force1.Add(data);
		}
		__index_PG_4 = kByte.ReadShort();
		for( __index_PG_5 = 0; __index_PG_5 < __index_PG_4; __index_PG_5++ )
		{
			Proto_p_role_brief_info data = new Proto_p_role_brief_info();
			data.read( kByte );
			machine1.Add(data);
		}
		__index_PG_4 = kByte.ReadShort();
		for( __index_PG_5 = 0; __index_PG_5 < __index_PG_4; __index_PG_5++ )
		{
			Proto_p_role_brief_info data = new Proto_p_role_brief_info();
			data.read( kByte );
			force2.Add(data);
		}
		__index_PG_4 = kByte.ReadShort();
		for( __index_PG_5 = 0; __index_PG_5 < __index_PG_4; __index_PG_5++ )
		{
			Proto_p_role_brief_info data = new Proto_p_role_brief_info();
			data.read( kByte );
			machine2.Add(data);
		}
	}
	
	public static string FULL_NAME = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
}
/// <summary>
/// The message holds two ints, role_id then team_id.
/// </summary>
public class Proto_S2C_Team_Ret_team_id : ProtoBase
{
	
	public int role_id ;
	public int team_id ;
		
	public Proto_S2C_Team_Ret_team_id()
	{
                m_ModId = 14;//ModuleDefine.MOD_TEAM
                m_MsgId = 21;//TeamMsgId
                m_ProtoId = 3605;//ProtoDefine
	}
	
	public	override void	read( ByteArray kByte )
	{
		base.read( kByte );
		
		role_id = kByte.ReadInt();
		team_id = kByte.ReadInt();
		
	}
	
	public static string FULL_NAME = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
}
/// <summary>
/// role_name is a string between ints, so the reads of team_id and type depend on ReadString
/// consuming exactly that string.
/// </summary>
public class Proto_S2C_Team_Send_invite : ProtoBase
{
	
	public int role_id ;
	public string role_name ;
	public int team_id ;
	public int type ;
		
	public Proto_S2C_Team_Send_invite()
	{
                m_ModId = 14;//ModuleDefine.MOD_TEAM
                m_MsgId = 13;//TeamMsgId
                m_ProtoId = 3597;//ProtoDefine
	}
	
	public	override void	read( ByteArray kByte )
	{
		base.read( kByte );
		
		role_id = kByte.ReadInt();
		role_name = kByte.ReadString();
		team_id = kByte.ReadInt();
		type = kByte.ReadInt();
		
	}
	
	public static string FULL_NAME = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
}
/// <summary>
/// team_id and captain are read before the counted role_list. Members are appended and the list is
/// never cleared.
/// </summary>
public class Proto_S2C_Team_Team_info : ProtoBase
{
	
	public int team_id ;
	public int captain ;
	public List<Proto_p_team_role_info> role_list = new List<Proto_p_team_role_info>();
		
	public Proto_S2C_Team_Team_info()
	{
                m_ModId = 14;//ModuleDefine.MOD_TEAM
                m_MsgId = 1;//TeamMsgId
                m_ProtoId = 3585;//ProtoDefine
	}
	
	public	override void	read( ByteArray kByte )
	{
		base.read( kByte );
		
		int __index_PG_6 = 0;
		int __index_PG_7 = 0;
		team_id = kByte.ReadInt();
		captain = kByte.ReadInt();
		__index_PG_6 = kByte.ReadShort();
		for( __index_PG_7 = 0; __index_PG_7 < __index_PG_6; __index_PG_7++ )
		{
			Proto_p_team_role_info data = new Proto_p_team_role_info();
			data.read( kByte );
			role_list.Add(data);
		}
	}
	
	public static string FULL_NAME = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
}

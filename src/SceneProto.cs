/*
 * Decodes scene-module messages sent from server to client. Each constructor sets the module,
 * message and proto ids, and each read calls ProtoBase.read and then fills the fields in
 * declaration order from the ByteArray. No class here overrides write. Lists arrive as a short
 * count followed by elements, and nested records such as Proto_p_player or
 * Proto_p_human_avatar_info fill themselves through their own read. In every constructor in this
 * file the ids satisfy m_ProtoId = m_ModId × 256 + m_MsgId, for example 2 × 256 + 41 = 553.
 */
using UnityEngine;
using System.Reflection;
using System.Collections.Generic;
using Engine;
using Engine.Utility;
/// <summary>
/// The message carries a position, a direction and an end point as three floats each. The forward
/// vector has only X and Z, so no forward Y is read. tick and targetId come last.
/// </summary>
public class Proto_S2C_Scene_Skill_use : ProtoBase
{
	
	public int gid ;
	public int skillId ;
	public sbyte camp ;
	public float posX ;
	public float posY ;
	public float posZ ;
	public float dircX ;
	public float dircY ;
	public float dircZ ;
	public float forwardX ;
	public float forwardZ ;
	public float endX ;
	public float endY ;
	public float endZ ;
	public int tick ;
	public int targetId ;
		
	public Proto_S2C_Scene_Skill_use()
	{
                m_ModId = 2;//ModuleDefine.MOD_SCENE
                m_MsgId = 41;//SceneMsgId
                m_ProtoId = 553;//ProtoDefine
	}
	
	/// <summary>
	/// Twelve consecutive floats follow gid, skillId and camp. Their order cannot be checked from
	/// the data, so reordering any of them swaps coordinates without any error.
	/// </summary>
	public	override void	read( ByteArray kByte )
	{
		base.read( kByte );
		
		gid = kByte.ReadInt();
		skillId = kByte.ReadInt();
		camp = kByte.ReadByte();
		posX = kByte.ReadFloat();
		posY = kByte.ReadFloat();
		posZ = kByte.ReadFloat();
		dircX = kByte.ReadFloat();
		dircY = kByte.ReadFloat();
		dircZ = kByte.ReadFloat();
		forwardX = kByte.ReadFloat();
		forwardZ = kByte.ReadFloat();
		endX = kByte.ReadFloat();
		endY = kByte.ReadFloat();
		endZ = kByte.ReadFloat();
		tick = kByte.ReadInt();
		targetId = kByte.ReadInt();
		
	}
	
	public static string FULL_NAME = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
}
/// <summary>
/// The message has a role id, a short sceneProto, then an end point as three floats.
/// </summary>
public class Proto_S2C_Scene_Sync_city : ProtoBase
{
	
	public int roleId ;
	public short sceneProto ;
	public float endX ;
	public float endY ;
	public float endZ ;
		
	public Proto_S2C_Scene_Sync_city()
	{
                m_ModId = 2;//ModuleDefine.MOD_SCENE
                m_MsgId = 6;//SceneMsgId
                m_ProtoId = 518;//ProtoDefine
	}
	
	public	override void	read( ByteArray kByte )
	{
		base.read( kByte );
		
		roleId = kByte.ReadInt();
		sceneProto = kByte.ReadShort();
		endX = kByte.ReadFloat();
		endY = kByte.ReadFloat();
		endZ = kByte.ReadFloat();
		
	}
	
	public static string FULL_NAME = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
}
/// <summary>
/// autoIncID is read before the player list. Each Proto_p_player is created fresh and appended.
/// </summary>
public class Proto_S2C_Scene_Sync_status : ProtoBase
{
	
	public int autoIncID ;
	public List<Proto_p_player> roleStatus = new List<Proto_p_player>();
		
	public Proto_S2C_Scene_Sync_status()
	{
                m_ModId = 2;//ModuleDefine.MOD_SCENE
                m_MsgId = 101;//SceneMsgId
                m_ProtoId = 613;//ProtoDefine
	}
	
	public	override void	read( ByteArray kByte )
	{
		base.read( kByte );
		
		int __index_3 = 0;
		int __index_4 = 0;
		autoIncID = kByte.ReadInt();
		// A count of zero or less leaves roleStatus unchanged. The list is never cleared, so a
		// reused instance keeps earlier players.
		__index_3 = kByte.ReadShort();
		for( __index_4 = 0; __index_4 < __index_3; __index_4++ )
		{
			Proto_p_player data = new Proto_p_player();
			data.read( kByte );
			roleStatus.Add(data);
		}
	}
	
	public static string FULL_NAME = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
}
public class Proto_S2C_Scene_Team_result : ProtoBase
{
	
	public sbyte result ;
		
	public Proto_S2C_Scene_Team_result()
	{
                m_ModId = 2;//ModuleDefine.MOD_SCENE
                m_MsgId = 137;//SceneMsgId
                m_ProtoId = 649;//ProtoDefine
	}
	
	public	override void	read( ByteArray kByte )
	{
		base.read( kByte );
		
		result = kByte.ReadByte();
		
	}
	
	public static string FULL_NAME = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
}
/// <summary>
/// The message holds two force/score pairs in the fixed order force1, score1, force2, score2. Each
/// force is one sbyte and each score an int.
/// </summary>
public class Proto_S2C_Scene_Team_score : ProtoBase
{
	
	public sbyte force1 ;
	public int score1 ;
	public sbyte force2 ;
	public int score2 ;
		
	public Proto_S2C_Scene_Team_score()
	{
                m_ModId = 2;//ModuleDefine.MOD_SCENE
                m_MsgId = 136;//SceneMsgId
                m_ProtoId = 648;//ProtoDefine
	}
	
	public	override void	read( ByteArray kByte )
	{
		base.read( kByte );
		
		force1 = kByte.ReadByte();
		score1 = kByte.ReadInt();
		force2 = kByte.ReadByte();
		score2 = kByte.ReadInt();
		
	}
	
	public static string FULL_NAME = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
}
/// <summary>
/// The message holds two ints, csend then ssend. They share a type, so swapping the reads would
/// swap the values with no error.
/// </summary>
public class Proto_S2C_Scene_Tick_check : ProtoBase
{
	
	public int csend ;
	public int ssend ;
		
	public Proto_S2C_Scene_Tick_check()
	{
                m_ModId = 2;//ModuleDefine.MOD_SCENE
                m_MsgId = 27;//SceneMsgId
                m_ProtoId = 539;//ProtoDefine
	}
	
	public	override void	read( ByteArray kByte )
	{
		base.read( kByte );
		
		csend = kByte.ReadInt();
		ssend = kByte.ReadInt();
		
	}
	
	public static string FULL_NAME = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
}
/// <summary>
/// Unlike Proto_S2C_Scene_Tick_check, this message carries only ssend.
/// </summary>
public class Proto_S2C_Scene_Tick_check_cmd : ProtoBase
{
	
	public int ssend ;
		
	public Proto_S2C_Scene_Tick_check_cmd()
	{
                m_ModId = 2;//ModuleDefine.MOD_SCENE
                m_MsgId = 34;//SceneMsgId
                m_ProtoId = 546;//ProtoDefine
	}
	
	public	override void	read( ByteArray kByte )
	{
		base.read( kByte );
		
		ssend = kByte.ReadInt();
		
	}
	
	public static string FULL_NAME = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
}
/// <summary>
/// The message holds a single int id after the base header.
/// </summary>
public class Proto_S2C_Scene_Trigger_story : ProtoBase
{
	
	public int id ;
		
	public Proto_S2C_Scene_Trigger_story()
	{
                m_ModId = 2;//ModuleDefine.MOD_SCENE
                m_MsgId = 109;//SceneMsgId
                m_ProtoId = 621;//ProtoDefine
	}
	
	public	override void	read( ByteArray kByte )
	{
		base.read( kByte );
		
		id = kByte.ReadInt();
		
	}
	
	public static string FULL_NAME = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
}
/// <summary>
/// The message holds three counted lists read one after another, each with its own short count.
/// Nothing here makes the counts equal, so the lists can differ in length.
/// </summary>
public class Proto_S2C_Scene_Trigger_sync : ProtoBase
{
	
	public List<int> idlist = new List<int>();
	public List<string> conditionlist = new List<string>();
	public List<string> actionlist = new List<string>();
		
	public Proto_S2C_Scene_Trigger_sync()
	{
                m_ModId = 2;//ModuleDefine.MOD_SCENE
                m_MsgId = 66;//SceneMsgId
                m_ProtoId = 578;//ProtoDefine
	}
	
	public	override void	read( ByteArray kByte )
	{
		base.read( kByte );
		
		int __index_5 = 0;
		int __index_6 = 0;
		// The count variable is overwritten before each loop and the index is reset by each for,
		// so the two variables serve all three lists.
		__index_5 = kByte.ReadShort();
		for( __index_6 = 0; __index_6 < __index_5; __index_6++ )
		{
			idlist.Add(kByte.ReadInt());
		}
		__index_5 = kByte.ReadShort();
		for( __index_6 = 0; __index_6 < __index_5; __index_6++ )
		{
			conditionlist.Add(kByte.ReadString());
		}
		__index_5 = kByte.ReadShort();
		for( __index_6 = 0; __index_6 < __index_5; __index_6++ )
		{
			actionlist.Add(kByte.ReadString());
		}
	}
	
	public static string FULL_NAME = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
}
/// <summary>
/// The message holds only a counted list of Proto_p_ui_member_info, each decoded by its own read
/// and appended.
/// </summary>
public class Proto_S2C_Scene_Ui_info : ProtoBase
{
	
	public List<Proto_p_ui_member_info> ui_info = new List<Proto_p_ui_member_info>();
		
	public Proto_S2C_Scene_Ui_info()
	{
                m_ModId = 2;//ModuleDefine.MOD_SCENE
                m_MsgId = 111;//SceneMsgId
                m_ProtoId = 623;//ProtoDefine
	}
	
	public	override void	read( ByteArray kByte )
	{
		base.read( kByte );
		
		int __index_7 = 0;
		int __index_8 = 0;
		__index_7 = kByte.ReadShort();
		for( __index_8 = 0; __index_8 < __index_7; __index_8++ )
		{
			Proto_p_ui_member_info data = new Proto_p_ui_member_info();
			data.read( kByte );
			ui_info.Add(data);
		}
	}
	
	public static string FULL_NAME = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
}
/// <summary>
/// avatar is allocated with the message and decoded in place after roleId by its own read.
/// </summary>
public class Proto_S2C_Scene_Update_avatar : ProtoBase
{
	
	public int roleId ;
	public Proto_p_human_avatar_info avatar = new Proto_p_human_avatar_info();
		
	public Proto_S2C_Scene_Update_avatar()
	{
                m_ModId = 2;//ModuleDefine.MOD_SCENE
                m_MsgId = 35;//SceneMsgId
                m_ProtoId = 547;//ProtoDefine
	}
	
	public	override void	read( ByteArray kByte )
	{
		base.read( kByte );
		
		roleId = kByte.ReadInt();
		avatar.read(kByte);
		
	}
	
	public static string FULL_NAME = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
}
/// <summary>
/// The message holds three ints, c_water, c_food, c_gold, in that order.
/// </summary>
public class Proto_S2C_Scene_Update_collections_info : ProtoBase
{
	
	public int c_water ;
	public int c_food ;
	public int c_gold ;
		
	public Proto_S2C_Scene_Update_collections_info()
	{
                m_ModId = 2;//ModuleDefine.MOD_SCENE
                m_MsgId = 118;//SceneMsgId
                m_ProtoId = 630;//ProtoDefine
	}
	
	public	override void	read( ByteArray kByte )
	{
		base.read( kByte );
		
		c_water = kByte.ReadInt();
		c_food = kByte.ReadInt();
		c_gold = kByte.ReadInt();
		
	}
	
	public static string FULL_NAME = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
}
public class Proto_S2C_Scene_Update_score : ProtoBase
{
	
	public int total_score ;
		
	public Proto_S2C_Scene_Update_score()
	{
                m_ModId = 2;//ModuleDefine.MOD_SCENE
                m_MsgId = 119;//SceneMsgId
                m_ProtoId = 631;//ProtoDefine
	}
	
	public	override void	read( ByteArray kByte )
	{
		base.read( kByte );
		
		total_score = kByte.ReadInt();
		
	}
	
	public static string FULL_NAME = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
}
/// <summary>
/// The message holds two shorts, skill_id then code.
/// </summary>
public class Proto_S2C_Scene_Use_specal_skill_result : ProtoBase
{
	
	public short skill_id ;
	public short code ;
		
	public Proto_S2C_Scene_Use_specal_skill_result()
	{
                m_ModId = 2;//ModuleDefine.MOD_SCENE
                m_MsgId = 121;//SceneMsgId
                m_ProtoId = 633;//ProtoDefine
	}
	
	public	override void	read( ByteArray kByte )
	{
		base.read( kByte );
		
		skill_id = kByte.ReadShort();
		code = kByte.ReadShort();
		
	}
	
	public static string FULL_NAME = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
}
/// <summary>
/// The message holds a single role id.
/// </summary>
public class Proto_S2C_Scene_View_out : ProtoBase
{
	
	public int roleId ;
		
	public Proto_S2C_Scene_View_out()
	{
                m_ModId = 2;//ModuleDefine.MOD_SCENE
                m_MsgId = 7;//SceneMsgId
                m_ProtoId = 519;//ProtoDefine
	}
	
	public	override void	read( ByteArray kByte )
	{
		base.read( kByte );
		
		roleId = kByte.ReadInt();
		
	}
	
	public static string FULL_NAME = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
}

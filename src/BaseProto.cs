/*
 * Defines nested records that move between a ByteArray and public fields. Each read first runs
 * ProtoBase.read, then takes every field in declaration order, and write puts the same fields back
 * in the same order. Larger records embed smaller ones: Proto_detailItemInfo holds lists of
 * Proto_attr and Proto_baptise_attr, and Proto_p_5v5_team holds Proto_p_5v5_member, which holds
 * Proto_p_machine_info. Every list is sent as a short count followed by that many elements. There
 * are no tags or separators, so read and write of a type must list the same fields with the same
 * types in the same order, or every later value in the stream is misread.
 */
using UnityEngine;
using System.Reflection;
using System.Collections.Generic;
using Engine;
using Engine.Utility;
															/// <summary>
															/// The smallest building block is one sbyte followed
															/// by one float. Proto_detailItemInfo carries these
															/// in its enchantAttr list.
															/// </summary>
															public class Proto_attr : ProtoBase
	{
	
	public sbyte id ;
	public float val ;
		public Proto_attr()
	{
	}
	
	/// <summary>
	/// base.read runs before the fields, so whatever ProtoBase consumes comes first in the stream.
	/// After it come id and then val, the same order write uses.
	/// </summary>
	public	override void	read( ByteArray kByte )
	{
		base.read( kByte );
		
		id = kByte.ReadByte();
		val = kByte.ReadFloat();
		
	}
	
	public override void write( ByteArray kByte )
	{
		kByte.WriteByte(id);
		kByte.WriteFloat(val);
	}
	
	/// <summary>
	/// This is a static field initializer, so GetCurrentMethod runs inside the type's static
	/// initialization and DeclaringType is this class. No namespace is declared, so the value is
	/// just "Proto_attr". Every class below repeats this line and gets its own name the same way.
	/// </summary>
	public static string FULL_NAME = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
	}
		/// <summary>
		/// The layout is Proto_attr's with a leading pos and a trailing lock_stat added. Every
		/// field is a single sbyte except the float val.
		/// </summary>
		public class Proto_baptise_attr : ProtoBase
	{
	
	public sbyte pos ;
	public sbyte id ;
	public float val ;
	public sbyte lock_stat ;
		public Proto_baptise_attr()
	{
	}
	
	/// <summary>
	/// The fields are read as pos, id, val, lock_stat, matching write. Moving id before pos would
	/// swap their values without any error, because both are sbytes.
	/// </summary>
	public	override void	read( ByteArray kByte )
	{
		base.read( kByte );
		
		pos = kByte.ReadByte();
		id = kByte.ReadByte();
		val = kByte.ReadFloat();
		lock_stat = kByte.ReadByte();
		
	}
	
	public override void write( ByteArray kByte )
	{
		kByte.WriteByte(pos);
		kByte.WriteByte(id);
		kByte.WriteFloat(val);
		kByte.WriteByte(lock_stat);
	}
	
	public static string FULL_NAME = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
	}
		/// <summary>
		/// Ints, strings and single bytes are mixed here. Strings go through ReadString and
		/// WriteString, so their length encoding belongs to ByteArray, and every field after
		/// send_role_name depends on it.
		/// </summary>
		public class Proto_chat_logger_info : ProtoBase
	{
	
	public int send_roleid ;
	public string send_role_name ;
	public sbyte send_role_viplv ;
	public sbyte send_role_lv ;
	public sbyte send_proto_id ;
	public string msg_content ;
	public int voice_id ;
	public int time ;
		public Proto_chat_logger_info()
	{
	}
	
	public	override void	read( ByteArray kByte )
	{
		base.read( kByte );
		
		send_roleid = kByte.ReadInt();
		send_role_name = kByte.ReadString();
		send_role_viplv = kByte.ReadByte();
		send_role_lv = kByte.ReadByte();
		send_proto_id = kByte.ReadByte();
		msg_content = kByte.ReadString();
		voice_id = kByte.ReadInt();
		time = kByte.ReadInt();
		
	}
	
	public override void write( ByteArray kByte )
	{
		kByte.WriteInt(send_roleid);
		kByte.WriteString(send_role_name);
		kByte.WriteByte(send_role_viplv);
		kByte.WriteByte(send_role_lv);
		kByte.WriteByte(send_proto_id);
		kByte.WriteString(msg_content);
		kByte.WriteInt(voice_id);
		kByte.WriteInt(time);
	}
	
	public static string FULL_NAME = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
	}
		public class Proto_detailItemInfo : ProtoBase
	{
	
	public short pos ;
	public sbyte isBrief ;
	public int protoId ;
	public short stack ;
	public int roleId ;
	public sbyte bind ;
	public short slv ;
	public int upgradeExp ;
	public int slot1 ;
	public int slot2 ;
	public int slot3 ;
	public int slot4 ;
	public int slot5 ;
	public int star ;
	/// <summary>
	/// Both lists are created with the object so read can Add into them at once. read never clears
	/// them, so reading a second message into the same instance appends its elements after the
	/// first message's.
	/// </summary>
	public List<Proto_attr> enchantAttr = new List<Proto_attr>();
	public List<Proto_baptise_attr> baptiseAttr = new List<Proto_baptise_attr>();
		public Proto_detailItemInfo()
	{
	}
	
	public	override void	read( ByteArray kByte )
	{
		base.read( kByte );
		
		// These two variables serve both lists: the first holds the count just read and the second
		// is the loop index, reset by each for.
		int __index_PG_12 = 0;
		int __index_PG_13 = 0;
		pos = kByte.ReadShort();
		isBrief = kByte.ReadByte();
		protoId = kByte.ReadInt();
		stack = kByte.ReadShort();
		roleId = kByte.ReadInt();
		bind = kByte.ReadByte();
		slv = kByte.ReadShort();
		upgradeExp = kByte.ReadInt();
		slot1 = kByte.ReadInt();
		slot2 = kByte.ReadInt();
		slot3 = kByte.ReadInt();
		slot4 = kByte.ReadInt();
		slot5 = kByte.ReadInt();
		star = kByte.ReadInt();
		// The count is read as a short. A count of zero or less skips the loop and leaves the list
		// unchanged.
		__index_PG_12 = kByte.ReadShort();
		for( __index_PG_13 = 0; __index_PG_13 < __index_PG_12; __index_PG_13++ )
		{
			// Each element is a new Proto_attr whose own read runs base.read and then its two
			// fields. Elements therefore sit back to back with nothing between them.
			Proto_attr data = new Proto_attr();
			data.read( kByte );
			enchantAttr.Add(data);
		}
		// The baptise count follows directly after the last enchant element. The enchant loop must
		// consume exactly its elements, or this count is read from the wrong place.
		__index_PG_12 = kByte.ReadShort();
		for( __index_PG_13 = 0; __index_PG_13 < __index_PG_12; __index_PG_13++ )
		{
			Proto_baptise_attr data = new Proto_baptise_attr();
			data.read( kByte );
			baptiseAttr.Add(data);
		}
	}
	
	public override void write( ByteArray kByte )
	{
		short __index_PG_14 = 0;
		int __index_PG_15 = 0;
		kByte.WriteShort(pos);
		kByte.WriteByte(isBrief);
		kByte.WriteInt(protoId);
		kByte.WriteShort(stack);
		kByte.WriteInt(roleId);
		kByte.WriteByte(bind);
		kByte.WriteShort(slv);
		kByte.WriteInt(upgradeExp);
		kByte.WriteInt(slot1);
		kByte.WriteInt(slot2);
		kByte.WriteInt(slot3);
		kByte.WriteInt(slot4);
		kByte.WriteInt(slot5);
		kByte.WriteInt(star);
		// The count is cast to short before it is written, so it must stay within 0 to 32767. For
		// example, 40000 would wrap to -25536, the loop would write no elements, and the reader
		// would see a negative count.
		__index_PG_14 = (short)(enchantAttr.Count - 0);
		kByte.WriteShort(__index_PG_14);
		for( __index_PG_15 = 0; __index_PG_15 < __index_PG_14; __index_PG_15++ )
		{
			// Each element is written by its own write in list order, matching the order read
			// rebuilds them.
			enchantAttr[__index_PG_15].write(kByte);
		}
		__index_PG_14 = (short)(baptiseAttr.Count - 0);
		kByte.WriteShort(__index_PG_14);
		for( __index_PG_15 = 0; __index_PG_15 < __index_PG_14; __index_PG_15++ )
		{
			baptiseAttr[__index_PG_15].write(kByte);
		}
	}
	
	public static string FULL_NAME = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
	}
		public class Proto_fashion : ProtoBase
	{
	
	public int id ;
	public int time ;
		public Proto_fashion()
	{
	}
	
	public	override void	read( ByteArray kByte )
	{
		base.read( kByte );
		
		id = kByte.ReadInt();
		time = kByte.ReadInt();
		
	}
	
	public override void write( ByteArray kByte )
	{
		kByte.WriteInt(id);
		kByte.WriteInt(time);
	}
	
	public static string FULL_NAME = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
	}
		/// <summary>
		/// owners is a counted list of plain ints. progress comes after the list, so it can only be
		/// read once all owners are consumed.
		/// </summary>
		public class Proto_p_5v5_info : ProtoBase
	{
	
	public int gid ;
	public sbyte force ;
	public List<int> owners = new List<int>();
	public short progress ;
		public Proto_p_5v5_info()
	{
	}
	
	public	override void	read( ByteArray kByte )
	{
		base.read( kByte );
		
		int __index_PG_16 = 0;
		int __index_PG_17 = 0;
		gid = kByte.ReadInt();
		force = kByte.ReadByte();
		__index_PG_16 = kByte.ReadShort();
		for( __index_PG_17 = 0; __index_PG_17 < __index_PG_16; __index_PG_17++ )
		{
			owners.Add(kByte.ReadInt());
		}
		progress = kByte.ReadShort();
		
	}
	
	public override void write( ByteArray kByte )
	{
		short __index_PG_18 = 0;
		int __index_PG_19 = 0;
		kByte.WriteInt(gid);
		kByte.WriteByte(force);
		// The owner count is cast to short here exactly as in Proto_detailItemInfo.write, so it
		// must stay within 0 to 32767.
		__index_PG_18 = (short)(owners.Count - 0);
		kByte.WriteShort(__index_PG_18);
		for( __index_PG_19 = 0; __index_PG_19 < __index_PG_18; __index_PG_19++ )
		{
			kByte.WriteInt(owners[__index_PG_19]);
		}
		kByte.WriteShort(progress);
	}
	
	public static string FULL_NAME = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
	}
		/// <summary>
		/// The member's scalars come first, then a counted list of Proto_p_machine_info records,
		/// each decoded by that type's own read.
		/// </summary>
		public class Proto_p_5v5_member : ProtoBase
	{
	
	public int roleId ;
	public int gid ;
	public string roleName ;
	public sbyte lv ;
	public int btscore ;
	public List<Proto_p_machine_info> machineInfo = new List<Proto_p_machine_info>();
		public Proto_p_5v5_member()
	{
	}
	
	public	override void	read( ByteArray kByte )
	{
		base.read( kByte );
		
		int __index_PG_20 = 0;
		int __index_PG_21 = 0;
		roleId = kByte.ReadInt();
		gid = kByte.ReadInt();
		roleName = kByte.ReadString();
		lv = kByte.ReadByte();
		btscore = kByte.ReadInt();
		__index_PG_20 = kByte.ReadShort();
		for( __index_PG_21 = 0; __index_PG_21 < __index_PG_20; __index_PG_21++ )
		{
			Proto_p_machine_info data = new Proto_p_machine_info();
			data.read( kByte );
			machineInfo.Add(data);
		}
	}
	
	public override void write( ByteArray kByte )
	{
		short __index_PG_22 = 0;
		int __index_PG_23 = 0;
		kByte.WriteInt(roleId);
		kByte.WriteInt(gid);
		kByte.WriteString(roleName);
		kByte.WriteByte(lv);
		kByte.WriteInt(btscore);
		__index_PG_22 = (short)(machineInfo.Count - 0);
		kByte.WriteShort(__index_PG_22);
		for( __index_PG_23 = 0; __index_PG_23 < __index_PG_22; __index_PG_23++ )
		{
			machineInfo[__index_PG_23].write(kByte);
		}
	}
	
	public static string FULL_NAME = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
	}
		/// <summary>
		/// A team is a force byte plus counted members, and each member carries its own counted
		/// machineInfo list. One team therefore decodes three levels of nesting from a single
		/// stream.
		/// </summary>
		public class Proto_p_5v5_team : ProtoBase
	{
	
	public sbyte force ;
	public List<Proto_p_5v5_member> members = new List<Proto_p_5v5_member>();
		public Proto_p_5v5_team()
	{
	}
	
	public	override void	read( ByteArray kByte )
	{
		base.read( kByte );
		
		int __index_PG_24 = 0;
		int __index_PG_25 = 0;
		force = kByte.ReadByte();
		__index_PG_24 = kByte.ReadShort();
		for( __index_PG_25 = 0; __index_PG_25 < __index_PG_24; __index_PG_25++ )
		{
			Proto_p_5v5_member data = new Proto_p_5v5_member();
			data.read( kByte );
			members.Add(data);
		}
	}
	
	public override void write( ByteArray kByte )
	{
		short __index_PG_26 = 0;
		int __index_PG_27 = 0;
		kByte.WriteByte(force);
		// Members are written through their own write, which also writes each member's machineInfo
		// list. The whole team is emitted in one pass.
		__index_PG_26 = (short)(members.Count - 0);
		kByte.WriteShort(__index_PG_26);
		for( __index_PG_27 = 0; __index_PG_27 < __index_PG_26; __index_PG_27++ )
		{
			members[__index_PG_27].write(kByte);
		}
	}
	
	public static string FULL_NAME = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
	}
		/// <summary>
		/// actid is an int and progress a short, read and written in that order.
		/// </summary>
		public class Proto_p_act_info : ProtoBase
	{
	
	public int actid ;
	public short progress ;
		public Proto_p_act_info()
	{
	}
	
	public	override void	read( ByteArray kByte )
	{
		base.read( kByte );
		
		actid = kByte.ReadInt();
		progress = kByte.ReadShort();
		
	}
	
	public override void write( ByteArray kByte )
	{
		kByte.WriteInt(actid);
		kByte.WriteShort(progress);
	}
	
	public static string FULL_NAME = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
	}

/*
 * Decodes four short-counted int lists, proto_list, skill_list, new_proto_list and new_skill_list,
 * in that order from a ByteArray, then a final signed byte is_first_day. Each count is read right
 * before its own values, so the lists cannot be read independently.
 */
using System;
using System.Collections.Generic;
using Engine;

public class Proto_S2C_Role_Update_proto_skill : ProtoBase
{
	public static string FULL_NAME = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName;
	/// <summary>
	/// Declared first but read last, after all four lists.
	/// </summary>
	public sbyte is_first_day;
	public List<int> proto_list = new List<int>();
	public List<int> skill_list = new List<int>();
	public List<int> new_proto_list = new List<int>();
	public List<int> new_skill_list = new List<int>();

	public Proto_S2C_Role_Update_proto_skill()
				{
								m_ModId = 5;
								m_MsgId = 106;
								m_ProtoId = 1386;
				}

    public override void read(ByteArray kByte)
    {
        base.read(kByte);

				Int16 _utf16proto_list = 0;
				Int16 _utf16skill_list = 0;
				Int16 _utf16new_proto_list = 0;
				Int16 _utf16new_skill_list = 0;
        // One index shared by all four loops; each for resets it to 0.
        int i = 0;
		_utf16proto_list = kByte.ReadShort();

        for (i = 0; i < _utf16proto_list; i++) {
			proto_list.Add(kByte.ReadInt());
	    }

		_utf16skill_list = kByte.ReadShort();

        for (i = 0; i < _utf16skill_list; i++) {
			skill_list.Add(kByte.ReadInt());
	    }

		_utf16new_proto_list = kByte.ReadShort();

        for (i = 0; i < _utf16new_proto_list; i++) {
			new_proto_list.Add(kByte.ReadInt());
	    }

		_utf16new_skill_list = kByte.ReadShort();

        for (i = 0; i < _utf16new_skill_list; i++) {
			new_skill_list.Add(kByte.ReadInt());
	    }

		is_first_day = kByte.ReadByte();

    }
}

/*
 * Decodes a role description from a ByteArray: after the base fields it reads roleId, roleProto
 * and lv, lets avatar read its own bytes, fills itemList and attrList from two short-counted runs
 * of nested records, then reads the remaining scalars and strings down to photoId. Every nested
 * read consumes its bytes from the same buffer, so the order of steps is the wire layout.
 */
using System;
using System.Collections.Generic;
using Engine;

public class Proto_S2C_Role_RetRoleInfo : ProtoBase
{
	public static string FULL_NAME = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName;
	public int roleId;
	public sbyte roleProto;
	public sbyte lv;
	/// <summary>
	/// Created up front so read can fill it in place instead of replacing it.
	/// </summary>
	public Proto_p_human_avatar_info avatar = new Proto_p_human_avatar_info();
	public List<Proto_detailItemInfo> itemList = new List<Proto_detailItemInfo>();
	public List<Proto_attr> attrList = new List<Proto_attr>();
	public int btscore;
	public sbyte vipLv;
	public string roleName;
	public Int16 grade_lv;
	public int praise;
	public string sign;
	public int title;
	public int leagueId;
	public string leagueName;
	public int photoId;

	public Proto_S2C_Role_RetRoleInfo()
				{
								m_ModId = 5;
								m_MsgId = 4;
								m_ProtoId = 1284;
				}

    public override void read(ByteArray kByte)
    {
        base.read(kByte);

				Int16 _utf16itemList = 0;
				Int16 _utf16attrList = 0;
        int i = 0;
		roleId = kByte.ReadInt();
		roleProto = kByte.ReadByte();
		lv = kByte.ReadByte();
		avatar.read(kByte);
		_utf16itemList = kByte.ReadShort();

        // Shares i with the attrList loop below; each loop resets it to 0.
        for (i = 0; i < _utf16itemList; i++) {
            Proto_detailItemInfo e = new Proto_detailItemInfo();
            e.read(kByte);
            itemList.Add(e);
        }

		_utf16attrList = kByte.ReadShort();

        for (i = 0; i < _utf16attrList; i++) {
            Proto_attr e = new Proto_attr();
            e.read(kByte);
            attrList.Add(e);
        }

		btscore = kByte.ReadInt();
		vipLv = kByte.ReadByte();
		roleName = kByte.ReadString();
		grade_lv = kByte.ReadShort();
		praise = kByte.ReadInt();
		sign = kByte.ReadString();
		title = kByte.ReadInt();
		leagueId = kByte.ReadInt();
		leagueName = kByte.ReadString();
		photoId = kByte.ReadInt();

    } 
}

/*
 * Decodes roleId, roleProto and lv, then the nested avatar, then a short-counted list of
 * Proto_detailItemInfo into itemList, all from one ByteArray after the base fields.
 */
using System;
using System.Collections.Generic;
using Engine;

public class Proto_S2C_Role_RetRolePanel : ProtoBase
{
	public static string FULL_NAME = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName;
	public int roleId;
	public sbyte roleProto;
	public sbyte lv;
	public Proto_p_human_avatar_info avatar = new Proto_p_human_avatar_info();
	public List<Proto_detailItemInfo> itemList = new List<Proto_detailItemInfo>();

	public Proto_S2C_Role_RetRolePanel()
				{
								m_ModId = 5;
								m_MsgId = 2;
								// 5 * 256 + 2 = 1282.
								m_ProtoId = 1282;
				}

    public override void read(ByteArray kByte)
    {
        base.read(kByte);

				Int16 _utf16itemList = 0;
        int i = 0;
		roleId = kByte.ReadInt();
		roleProto = kByte.ReadByte();
		lv = kByte.ReadByte();
		// avatar consumes its own bytes from the buffer, and the item count is read from where it
		// stops.
		avatar.read(kByte);
		_utf16itemList = kByte.ReadShort();

        for (i = 0; i < _utf16itemList; i++) {
            Proto_detailItemInfo e = new Proto_detailItemInfo();
            e.read(kByte);
            itemList.Add(e);
        }

    }
}

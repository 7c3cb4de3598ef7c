/*
 * Decodes a short-counted list of Proto_p_player_kill_info records into player_kill_info, then an
 * int scene_time, from a ByteArray after the base fields.
 */
using System;
using System.Collections.Generic;
using Engine;

public class Proto_S2C_Scene_All_kill_info : ProtoBase
{
	public static string FULL_NAME = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName;
	public List<Proto_p_player_kill_info> player_kill_info = new List<Proto_p_player_kill_info>();
	public int scene_time;

	public Proto_S2C_Scene_All_kill_info()
				{
								m_ModId = 2;
								m_MsgId = 116;
								m_ProtoId = 628;
				}

    public override void read(ByteArray kByte)
    {
        base.read(kByte);

				Int16 _utf16player_kill_info = 0;
        int i = 0;
		// Zero or a negative count reads no records, and scene_time is then read straight after
		// this count.
		_utf16player_kill_info = kByte.ReadShort();

        for (i = 0; i < _utf16player_kill_info; i++) {
            Proto_p_player_kill_info e = new Proto_p_player_kill_info();
            e.read(kByte);
            player_kill_info.Add(e);
        }

		scene_time = kByte.ReadInt();

    }
}

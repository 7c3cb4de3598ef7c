/*
 * Decodes a short-counted list of Proto_p_object records into objects, then an int time, from a
 * ByteArray after the base fields.
 */
using System;
using System.Collections.Generic;
using Engine;

public class Proto_S2C_Scene_Add_objects : ProtoBase
{
	public static string FULL_NAME = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName;
	public List<Proto_p_object> objects = new List<Proto_p_object>();
	public int time;

	public Proto_S2C_Scene_Add_objects()
				{
								m_ModId = 2;
								m_MsgId = 103;
								m_ProtoId = 615;
				}

    public override void read(ByteArray kByte)
    {
        base.read(kByte);

				Int16 _utf16objects = 0;
        int i = 0;
		_utf16objects = kByte.ReadShort();

        for (i = 0; i < _utf16objects; i++) {
            Proto_p_object e = new Proto_p_object();
            e.read(kByte);
            objects.Add(e);
        }

		// time follows the last object, so it is only reachable after every object has consumed
		// its bytes.
		time = kByte.ReadInt();

    }
}

/*
 * Decodes a position as three floats, then a short-counted list of Proto_p_object records into
 * objects, from a ByteArray after the base fields.
 */
using System;
using System.Collections.Generic;
using Engine;

public class Proto_S2C_Scene_Drop_exp : ProtoBase
{
	public static string FULL_NAME = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName;
	public float posX;
	public float posY;
	public float posZ;
	public List<Proto_p_object> objects = new List<Proto_p_object>();

	public Proto_S2C_Scene_Drop_exp()
				{
								m_ModId = 2;
								m_MsgId = 150;
								m_ProtoId = 662;
				}

    public override void read(ByteArray kByte)
    {
        base.read(kByte);

				Int16 _utf16objects = 0;
        int i = 0;
		posX = kByte.ReadFloat();
		posY = kByte.ReadFloat();
		posZ = kByte.ReadFloat();
		// The count follows posZ; each object reads its own bytes, and zero or a negative count
		// leaves objects as it was.
		_utf16objects = kByte.ReadShort();

        for (i = 0; i < _utf16objects; i++) {
            Proto_p_object e = new Proto_p_object();
            e.read(kByte);
            objects.Add(e);
        }

    }
}

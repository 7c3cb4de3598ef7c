/*
 * Sends position as one string through WriteString after base.write; the string's content format
 * is left to the caller.
 */
using Engine;
using Engine.Utility;
using UnityEngine;

public class Proto_C2S_Role_Send_position : ProtoBase {
    public string position;

    public Proto_C2S_Role_Send_position()  {
        m_ModId = 5;
        m_MsgId = 109;
        m_ProtoId = 1389;
    }

    public override void write(ByteArray kByte) {
        base.write(kByte);
        kByte.WriteString(position);
    }

}

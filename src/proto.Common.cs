/*
 * Decodes two module-11 server messages: a one-byte result for a code exchange and an int message
 * id. Each read takes its single field right after ProtoBase.read.
 */
using System.Reflection;

public class Proto_S2C_Common_Exchange_cdkey : ProtoBase
{
    public static string FULL_NAME = MethodInfo.GetCurrentMethod().DeclaringType.FullName;
    public sbyte result;

    public Proto_S2C_Common_Exchange_cdkey()
    {
        m_ModId = 11;
        m_MsgId = 6;
        m_ProtoId = 2822;
    }

    public override void read(Engine.ByteArray kByte)
    {
        base.read(kByte);
        // result is a signed byte, so it ranges from -128 to 127.
        this.result = kByte.ReadByte();
    }
}

public class Proto_S2C_Common_Send_info : ProtoBase
{
    public static string FULL_NAME = MethodInfo.GetCurrentMethod().DeclaringType.FullName;
    public int msg_id;

    public Proto_S2C_Common_Send_info()
    {
        m_ModId = 11;
        m_MsgId = 4;
        m_ProtoId = 2820;
    }

    public override void read(Engine.ByteArray kByte)
    {
        base.read(kByte);
        // msg_id is one int, and it is the whole body.
        this.msg_id = kByte.ReadInt();
    }
}

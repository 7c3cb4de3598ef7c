/*
 * Decodes one module-15 server message whose body, after ProtoBase.read, is a single short btype;
 * its protocol number is 15 * 256 + 1 = 3841.
 */
using System.Reflection;

public class Proto_S2C_Bubble_Ret_bubble : ProtoBase
{
    public static string FULL_NAME = MethodInfo.GetCurrentMethod().DeclaringType.FullName;
    public short btype;

    public Proto_S2C_Bubble_Ret_bubble()
    {
        m_ModId = 15;
        m_MsgId = 1;
        m_ProtoId = 3841;
    }

    public override void read(Engine.ByteArray kByte)
    {
        base.read(kByte);
        this.btype = kByte.ReadShort();
    }
}

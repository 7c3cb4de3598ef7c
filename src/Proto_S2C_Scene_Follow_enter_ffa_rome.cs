/// <summary>
/// Carries two ints, roleId then result, read in that order after base.read; m_ProtoId is 2 * 256 +
/// 130 = 642.
/// </summary>
public class Proto_S2C_Scene_Follow_enter_ffa_rome:ProtoBase
{
    public int roleId;
    //结果
    public int result;

    public Proto_S2C_Scene_Follow_enter_ffa_rome()
    {
        m_ModId = 2;
        m_MsgId = 130;
        m_ProtoId = 642;
    }

    public override void read(Engine.ByteArray kByte)
    {
        base.read (kByte);

	

	    roleId = kByte.ReadInt();

	

	    result = kByte.ReadInt();

    }
    public static string FULL_NAME = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
}

/// <summary>
/// Encodes two module-21 requests from the client. Each writes one int after ProtoBase.write: a gun
/// id for a change or a shop id for an exchange. Protocol numbers are 21 * 256 + m_MsgId, e.g.
/// 5379.
/// </summary>
public class Proto_C2S_Shop_Change_gun : ProtoBase
{
    public int gunId;

    public Proto_C2S_Shop_Change_gun()
    {
        m_ModId = 21;
        m_MsgId = 3;
        m_ProtoId = 5379;
    }

    public override void write(Engine.ByteArray kByte)
    {
        base.write(kByte);
        kByte.WriteInt(this.gunId);
    }
}

public class Proto_C2S_Shop_Exchange : ProtoBase
{
    public int shopId;

    public Proto_C2S_Shop_Exchange()
    {
        m_ModId = 21;
        m_MsgId = 1;
        m_ProtoId = 5377;
    }

    public override void write(Engine.ByteArray kByte)
    {
        base.write(kByte);
        kByte.WriteInt(this.shopId);
    }
}

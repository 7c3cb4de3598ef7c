using Engine;

/// <summary>
/// Base of the lobby messages. m_ProtoId = m_ModId * 256 + m_MsgId is the message id on the wire,
/// the key of ProtoMap and ProtocolMediator. The records inside messages (Proto_p_*) set no ids.
/// </summary>
public abstract class ProtoBase
{
	public int m_ModId;
	public int m_MsgId;
	public int m_ProtoId;

	/// <summary>
	/// The head of a sent message: length and index are left 0 here, ByteArray.WriteIndex fills them.
	/// </summary>
	public virtual void write(ByteArray kByte)
	{
		kByte.WriteShort(0);
		kByte.WriteByte((sbyte)m_ModId);
		kByte.WriteByte((sbyte)m_MsgId);
		kByte.WriteInt(0);
	}

	/// <summary>
	/// The head of a received message is read by NetSocketManager before this, so nothing is left for the base.
	/// </summary>
	public virtual void read(ByteArray kByte)
	{
	}
}

/// <summary>
/// The lobby socket's own state (connected, connect failed, disconnected), dispatched through
/// ProtocolMediator like a message from the server; module 0 is never sent by the server.
/// </summary>
public class Proto_C2C_Msg : ProtoBase
{
	public static readonly int ID_Proto_C2C_Connected = 1;
	public static readonly int ID_Proto_C2C_Connect_Failed = 2;
	public static readonly int ID_Proto_C2C_DisConnect = 3;

	public string msg;

	public Proto_C2C_Msg(int protoId, string msg)
	{
		m_ModId = 0;
		m_MsgId = protoId;
		m_ProtoId = protoId;
		this.msg = msg;
	}
}

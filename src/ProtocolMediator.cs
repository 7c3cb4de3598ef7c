using System.Collections.Generic;

/// <summary>
/// Hands each decoded lobby message to the listeners of its id (ProtoMap.ID_S2C_*, Proto_C2C_Msg ids),
/// in the order they were added.
/// </summary>
public class ProtocolMediator : Singleton<ProtocolMediator>
{
	private Dictionary<int, EventCallback<ProtoBase>> m_kListeners = new Dictionary<int, EventCallback<ProtoBase>>();

	public void AddCmdListener(int protoId, EventCallback<ProtoBase> callBack)
	{
		EventCallback<ProtoBase> listeners;
		m_kListeners.TryGetValue(protoId, out listeners);
		m_kListeners[protoId] = listeners + callBack;
	}

	/// <summary>
	/// Removes every listener of the id.
	/// </summary>
	public void RemoveCmdListener(int protoId)
	{
		m_kListeners.Remove(protoId);
	}

	public void DispatchCmdEvent(int protoId, ProtoBase proto)
	{
		EventCallback<ProtoBase> listeners;
		if (m_kListeners.TryGetValue(protoId, out listeners))
		{
			listeners(proto);
		}
	}
}

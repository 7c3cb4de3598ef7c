using System.Collections.Generic;

/// <summary>
/// Handlers of the messages the battle server pushes, by protocol tag. NetCore.Dispatch calls the
/// handler of a pushed message and, when the push carries a session, sends back what it returns.
/// </summary>
public static class NetReceiver
{
    private static readonly Dictionary<int, RpcReqHandler> m_kHandlers = new Dictionary<int, RpcReqHandler>();

    /// <summary>
    /// T is the Protocol class of the message; a later handler replaces an earlier one.
    /// </summary>
    public static void AddHandler<T>(RpcReqHandler handler)
    {
        lock (m_kHandlers)
            m_kHandlers[Protocol.Instance.Protocol[typeof(T)]] = handler;
    }

    public static void RemoveHandler<T>()
    {
        lock (m_kHandlers)
            m_kHandlers.Remove(Protocol.Instance.Protocol[typeof(T)]);
    }

    public static RpcReqHandler GetHandler(int tag)
    {
        lock (m_kHandlers)
        {
            RpcReqHandler handler;
            m_kHandlers.TryGetValue(tag, out handler);
            return handler;
        }
    }
}

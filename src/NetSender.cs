using System.Collections.Generic;
using LuaFramework;
using Sproto;

/// <summary>
/// Sends battle requests through the NetBattleClient (NetCore). A request with a response handler
/// goes out with a new session; NetCore.Dispatch hands the reply of that session to the handler.
/// </summary>
public static class NetSender
{
    private static long m_lSession;
    private static readonly Dictionary<long, RpcRspHandler> m_kHandlers = new Dictionary<long, RpcRspHandler>();

    /// <summary>
    /// T is the Protocol class of the message. session 0 takes the next session when a handler is
    /// given and sends none without one.
    /// </summary>
    public static void Send<T>(SprotoTypeBase request, RpcRspHandler onResponse = null, long session = 0)
    {
        NetCore client = LuaHelper.GetNetManager().NetBattleClient;
        if (onResponse == null && session == 0)
        {
            client.Send<T>(request);
            return;
        }
        lock (m_kHandlers)
        {
            if (session == 0)
                session = ++m_lSession;
            if (onResponse != null)
                m_kHandlers[session] = onResponse;
        }
        client.Send<T>(request, session);
    }

    /// <summary>
    /// The handler waiting for the reply of this session; it is forgotten, as a reply comes once.
    /// </summary>
    public static RpcRspHandler GetHandler(long session)
    {
        lock (m_kHandlers)
        {
            RpcRspHandler handler;
            if (m_kHandlers.TryGetValue(session, out handler))
                m_kHandlers.Remove(session);
            return handler;
        }
    }
}

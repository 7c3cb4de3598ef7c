using System.Collections.Generic;

namespace Game
{
    /// <summary>
    /// Game-wide state set at start: the lobby server list (server.xml) by index.
    /// </summary>
    public static class Global
    {
        public static Dictionary<uint, ServerConfig> serverConfig = new Dictionary<uint, ServerConfig>();
    }
}

/// <summary>
/// One server of server.xml (Game.Global.serverConfig).
/// </summary>
public class ServerConfig
{
    public string ip;
    public uint port;
    /// <summary>
    /// Backup line.
    /// </summary>
    public string ip2;
    public uint port2;
    /// <summary>
    /// 1 smooth, 2 busy, 3 full, 4 maintenance.
    /// </summary>
    public string state;
    public string news;
    public string version;
}

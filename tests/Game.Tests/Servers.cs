/*
 * Starts the lobby and battle servers once per process, on ports the OS reports free, and builds
 * the command-line settings that point each program start at them.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

/// <summary>
/// The server stand-in for the whole test run, on free loopback ports; the start's setting points
/// the client at it.
/// </summary>
static class Servers
{
    public static LobbyServer Lobby;
    public static BattleServer Battle;
    public static int LobbyPort, BattlePort;

    public static string[] Args
    {
        get
        {
            // Only the first read starts the servers. Later reads reuse the same ports, so every
            // start in one process talks to the same lobby and battle server.
            if (Lobby == null)
            {
                LobbyPort = FreePort();
                BattlePort = FreePort();
                Lobby = new LobbyServer();
                Battle = new BattleServer { RobotFillSeconds = 0.3, ReadySeconds = 0.3, MatchSeconds = 3 };
                GameServer.Start(Lobby, LobbyPort, Battle, BattlePort, CancellationToken.None);
                Thread.Sleep(200);
            }
            // The account name carries the lobby port, so each test process logs in with its own
            // account.
            return new[] { "--lobby-port", LobbyPort.ToString(), "--battle-port", BattlePort.ToString(), "--account", "tester" + LobbyPort };
        }
    }

    static int FreePort()
    {
        // Port 0 lets the OS pick a free loopback port. The listener is stopped again at once, and
        // only the number is kept.
        var l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }
}

// Stand-in for the game's lobby and battle servers: listens on 127.0.0.1 and answers the client's
// requests with the replies and pushes its handlers wait for, computed from the requests.
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;

public static class GameServer
{
    public const int DefaultLobbyPort = 10026;
    public const int DefaultBattlePort = 16128;

    public static int Main(string[] args)
    {
        int lobbyPort = DefaultLobbyPort, battlePort = DefaultBattlePort;
        var battle = new BattleServer();
        for (int i = 0; i + 1 < args.Length; i++)
        {
            if (args[i] == "--lobby-port") lobbyPort = int.Parse(args[i + 1]);
            if (args[i] == "--battle-port") battlePort = int.Parse(args[i + 1]);
            if (args[i] == "--room-size") battle.RoomSize = int.Parse(args[i + 1]);
            if (args[i] == "--scene") battle.SceneProto = long.Parse(args[i + 1]);
            if (args[i] == "--match-seconds") battle.MatchSeconds = int.Parse(args[i + 1]);
        }
        var stop = new CancellationTokenSource();
        Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Cancel(); };
        Start(new LobbyServer(), lobbyPort, battle, battlePort, stop.Token).Wait();
        return 0;
    }

    /// <summary>Runs both servers until stop is cancelled.</summary>
    public static Task Start(LobbyServer lobby, int lobbyPort, BattleServer battle, int battlePort, CancellationToken stop)
    {
        // The lobby answers watch and follow from the battle's rooms; the battle's results change the lobby's cups.
        lobby.Battle = battle;
        battle.Ended = lobby.Result;
        var ticks = Task.Run(async () =>
        {
            while (!stop.IsCancellationRequested)
            {
                battle.Tick();
                try { await Task.Delay(100, stop); } catch (OperationCanceledException) { }
            }
        });
        return Task.WhenAll(Listen("lobby", lobbyPort, lobby.Serve, stop), Listen("battle", battlePort, battle.Serve, stop), ticks);
    }

    static async Task Listen(string name, int port, Action<TcpClient> serve, CancellationToken stop)
    {
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine(name + " server on 127.0.0.1:" + port);
        try
        {
            while (!stop.IsCancellationRequested)
            {
                TcpClient client = await listener.AcceptTcpClientAsync(stop);
                client.NoDelay = true;
                _ = Task.Run(() => serve(client));
            }
        }
        catch (OperationCanceledException) { }
        finally { listener.Stop(); }
    }
}

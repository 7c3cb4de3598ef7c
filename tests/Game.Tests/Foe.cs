using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using LuaFramework;
using Sproto;
using SprotoType;

/// <summary>
/// A second player on the battle server for the fight tests: a plain socket speaking the battle
/// protocol, which matches, enters the room and the scene, fires skills and keeps what is pushed to it.
/// </summary>
public class Foe : System.IDisposable
{
    readonly TcpClient tcp = new TcpClient("127.0.0.1", Servers.BattlePort);
    readonly ConcurrentDictionary<long, int> pending = new ConcurrentDictionary<long, int>();
    readonly ConcurrentDictionary<long, SprotoTypeBase> replies = new ConcurrentDictionary<long, SprotoTypeBase>();
    public readonly ConcurrentQueue<SprotoTypeBase> pushes = new ConcurrentQueue<SprotoTypeBase>();
    long session;
    public long index;
    public readonly string name;

    public Foe(string name)
    {
        this.name = name;
        new Thread(Read) { IsBackground = true }.Start();
        Call(Protocol.cs_login.Tag, new cs_login.request { userid = name, version = "1111" });
        Call(Protocol.cs_match.Tag, new cs_match.request { roommode = AppConst.ROOMMODE, weapon = 202, teamid = 0 });
    }

    /// <summary>Once matched: enters the room and then, unless told not to, the scene as the client does.</summary>
    public void Enter(bool scene = true)
    {
        if (index == 0) index = ((cs_enter_room.response)Call(Protocol.cs_enter_room.Tag, new cs_enter_room.request { nickname = name, userid = name, weapon_proto = 202, icon = "" })).userindex;
        if (scene) Call(Protocol.cs_enter_scene.Tag, new cs_enter_scene.request { userindex = index });
    }

    public void Skill(long skillId, long target)
    {
        Send(Protocol.sc_obj_skill_use.Tag, new sc_obj_skill_use.request { index = index, skillId = skillId, team = 0, forwardX = 0, forwardZ = 1000, tick = 0, targetIndex = target }, null);
    }

    /// <summary>Walks from the origin along +z from the server's tick now, as a client's move gives it.</summary>
    public void Walk() => Send(Protocol.cs_player_move.Tag, new cs_player_move.request { userindex = index, moveDircX = 0, moveDircZ = 1000, rotation = 0, pos = new Position { x = 0, y = 0, z = 0 }, tick = LobbyServer.Tick }, null);

    public List<T> Got<T>() => pushes.OfType<T>().ToList();

    SprotoTypeBase Call(int tag, SprotoTypeBase body)
    {
        long id = Interlocked.Increment(ref session);
        pending[id] = tag;
        Send(tag, body, id);
        SprotoTypeBase reply = null;
        SpinWait.SpinUntil(() => replies.TryRemove(id, out reply), 5000);
        return reply;
    }

    void Send(int tag, SprotoTypeBase body, long? id)
    {
        var head = new package { type = tag };
        if (id.HasValue) head.session = id.Value;
        var stream = new SprotoStream(1024);
        int len = head.encode(stream) + body.encode(stream);
        byte[] packed = new SprotoPack().pack(stream.Buffer, len);
        lock (tcp) tcp.GetStream().Write(new[] { (byte)(packed.Length >> 8), (byte)packed.Length }.Concat(packed).ToArray());
    }

    void Read()
    {
        var net = tcp.GetStream();
        var head = new byte[2];
        try
        {
            while (net.ReadAtLeast(head, 2, false) == 2)
            {
                var frame = new byte[(head[0] << 8) | head[1]];
                net.ReadExactly(frame);
                byte[] data = new SprotoPack().unpack(frame, 0);
                var pkg = new package();
                int size = pkg.init(data, 0);
                if (pkg.HasType) pushes.Enqueue(Protocol.Instance.Protocol.GenRequest((int)pkg.type, data, size));
                else if (pending.TryRemove(pkg.session, out int tag)) replies[pkg.session] = Protocol.Instance.Protocol[tag].Response.Value.Decode(data, size);
            }
        }
        catch (System.IO.IOException) { }
        catch (System.ObjectDisposedException) { }
    }

    public void Dispose() => tcp.Close();

}

/// <summary>A match test: quick relives, no robots, and the server's settings back as they were.</summary>
public class MatchTest : System.IDisposable
{
    protected Foe[] foes = new Foe[0];

    public MatchTest()
    {
        _ = Servers.Args;
        Servers.Battle.RobotFillSeconds = 60;
        Servers.Battle.ReliveSeconds = 1;
        Servers.Battle.MatchSeconds = 60;
    }

    /// <summary>
    /// The program (started as the Player starts it, with the weapon skills the lobby sets) in a room
    /// with the foes, which enter after it in order (index 1 team 1, index 2 team 0, index 3 team 1).
    /// </summary>
    protected Foe[] Match(int count, bool enterScene = true)
    {
        Play.Start();
        Xunit.Assert.True(Play.Until(() => Engine.GameTools.hasEnterGame));
        AppConst.WEAPONSKILL1 = 20201;
        AppConst.WEAPONSKILL2 = 20202;
        Servers.Battle.RoomSize = count + 1;
        LuaHelper.GetNetManager().NetBattleClient.Connect(AppConst.SocketBattleAddress, AppConst.SocketBattlePort);
        foes = Enumerable.Range(0, count).Select(i => new Foe(new[] { "foe", "ally" }[i % 2] + i)).ToArray();
        Xunit.Assert.True(Play.Until(() => AppConst.USERINDEX != 0 && foes.All(f => f.Got<sc_room_match.request>().Count > 0)));
        foreach (var foe in foes) foe.Enter(enterScene);
        // The battle panel loads after the role is added: the tests use its controls.
        if (enterScene) Xunit.Assert.True(Play.Until(() => AppConst.ROOMSTATE == "play" && foes.All(f => EntityManager.Instance.GetEntity((int)f.index) != null)
            && UnityEngine.GameObject.Find("UGUIRootCanvas/UGUIBattlePanel(Clone)") != null, 15));
        return foes;
    }

    public virtual void Dispose()
    {
        Servers.Battle.RoomSize = 2;
        Servers.Battle.RobotFillSeconds = 0.3;
        Servers.Battle.ReliveSeconds = null;
        Servers.Battle.MatchSeconds = 3;
        Servers.Battle.ScoreLimit = 10;
        Servers.Battle.SceneProto = 6301;
        foreach (var foe in foes) foe.Dispose();
        // The program leaves the battle as its quit button does, so no scene of this match ticks on into the next start.
        if (SceneController.Instance.CurrentScene != null)
        {
            LuaHelper.GetNetManager().RoomLoginOut();
            Play.Until(() => SceneController.Instance.CurrentScene == null, 5);
        }
    }
}

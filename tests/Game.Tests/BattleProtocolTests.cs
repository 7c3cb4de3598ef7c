/*
 * Exercises the battle connection's sproto messages and its NetCore client. The first test
 * round-trips generated message types through encode, pack and unpack with no socket at all. The
 * others start the game with Play.Start and drive the battle client from
 * LuaHelper.GetNetManager().NetBattleClient, against either the configured battle server or a
 * loopback TcpListener that the test owns. On that loopback socket, each frame is a two-byte
 * big-endian length followed by a packed sproto package header and its body, and the test writes
 * and parses these frames by hand.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using LuaFramework;
using Sproto;
using SprotoType;
using Xunit;

public class BattleProtocolTests
{
    [Fact]
    public void GeneratedMessagesKeepTheirFieldsThroughTheWireFormat()
    {
        // The values cover negative numbers, a zero, a value past the 32-bit range, non-ASCII
        // text, an unsorted list and an empty list, so each kind of field is checked.
        var sent = new PObject
        {
            index = 3, team = 1, sex = 0, icon = "7", nickname = "名字", protoId = 202, otype = 1, killcombo = -5, title = 123456789012,
            pos = new Position { x = -1500, y = 0, z = 2500 },
            attrs = new List<Attr> { new Attr { id = 2, val = 900 }, new Attr { id = 1, val = 1000 } },
            user_skin = new List<PRole_skin>(),
        };
        var stream = new SprotoStream(1024);
        // encode returns how many bytes it wrote, and only that many bytes of stream.Buffer are
        // packed.
        int len = sent.encode(stream);
        byte[] packed = new SprotoPack().pack(stream.Buffer, len);
        // unpack at offset 0 reverses pack, and the constructor decodes the fields from the
        // unpacked bytes.
        var got = new PObject(new SprotoPack().unpack(packed, 0));
        // Comparing tuples checks several fields in one assertion; title, 123456789012, would not
        // survive a 32-bit round trip.
        Assert.Equal((3L, 1L, "名字", -5L, 123456789012L), (got.index, got.team, got.nickname, got.killcombo, got.title));
        Assert.Equal((-1500L, 2500L), (got.pos.x, got.pos.z));
        // The attrs keep their sent order (id 2 before id 1), so the list is not sorted on the way
        // through.
        Assert.Equal(new long[] { 2, 900, 1, 1000 }, new[] { got.attrs[0].id, got.attrs[0].val, got.attrs[1].id, got.attrs[1].val });
        // sex was set to 0 and still reads as present, so presence is tracked apart from the
        // value.
        Assert.True(got.HasSex);

        var enter = new cs_enter_room.request { nickname = "bot", isbot = true, robotproto = 9001 };
        stream = new SprotoStream(256);
        len = enter.encode(stream);
        var back = new cs_enter_room.request(new SprotoPack().unpack(new SprotoPack().pack(stream.Buffer, len), 0));
        Assert.True(back.isbot);
        // userid was never set, and HasUserid stays false after the round trip.
        Assert.False(back.HasUserid);
    }

    [Fact]
    public void TheMatchPushesAndTheSessionRepliesReachTheClient()
    {
        Play.Start();
        Assert.True(Play.Until(() => Engine.GameTools.hasEnterGame));
        NetCore client = LuaHelper.GetNetManager().NetBattleClient;
        client.Connect(AppConst.SocketBattleAddress, AppConst.SocketBattlePort);
        // sc_room_match, pushed when the room fills, is handled by NetCore's own handler.
        Assert.True(Play.Until(() => AppConst.ROOMID != 0 && AppConst.USERINDEX != 0));
        long servertime = 0;
        // servertime stays 0 until the reply callback runs; the reply is cast to cs_ping.response
        // to read it.
        NetSender.Send<Protocol.cs_ping>(new cs_ping.request(), reply => servertime = ((cs_ping.response)reply).servertime);
        Assert.True(Play.Until(() => servertime > 0));
        // The room's scene loads and the room goes from prepare through ready to play.
        Assert.True(Play.Until(() => AppConst.ROOMSTATE == "play"));
    }

    [Fact]
    public void AServerRequestCarryingASessionIsAnsweredByAReplyOfThatSession()
    {
        Play.Start();
        // A battle server of this test: it asks the client something that wants an answer.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        NetCore client = LuaHelper.GetNetManager().NetBattleClient;
        // The connect comes before AcceptTcpClient, which blocks until this client's connection is
        // accepted.
        client.Connect("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
        using TcpClient server = listener.AcceptTcpClient();
        // Stopping the listener only ends new accepts; the accepted server socket stays open.
        listener.Stop();
        var stream = new SprotoStream(256);
        // A header carrying session 99 marks this push as one that expects an answer with the same
        // session.
        int len = new package { type = Protocol.sc_match_progress.Tag, session = 99 }.encode(stream);
        // The body is encoded into the same stream right after the header, so len adds up both
        // parts.
        len += new sc_match_progress.request { count = 1, max = 2 }.encode(stream);
        byte[] packed = new SprotoPack().pack(stream.Buffer, len);
        // The length goes high byte first: a 300-byte frame is prefixed with 0x01 and 0x2C.
        server.GetStream().Write(new[] { (byte)(packed.Length >> 8), (byte)packed.Length }.Concat(packed).ToArray());
        // What the client sends: its login, then the answer.
        var sent = new ConcurrentQueue<package>();
        // This reader runs on its own thread, so it collects whatever the client sends without
        // blocking the game loop that Play.Until drives. It is a background thread, and any
        // exception when the socket closes just ends it.
        new Thread(() =>
        {
            var head = new byte[2];
            try
            {
                // With throwOnEndOfStream false, a closed stream returns fewer than 2 bytes and
                // the loop ends.
                while (server.GetStream().ReadAtLeast(head, 2, false) == 2)
                {
                    var frame = new byte[(head[0] << 8) | head[1]];
                    server.GetStream().ReadExactly(frame);
                    var pkg = new package();
                    // init decodes only the package header at offset 0; the body after it is not
                    // read.
                    pkg.init(new SprotoPack().unpack(frame, 0), 0);
                    sent.Enqueue(pkg);
                }
            }
            catch (System.Exception) { }
        }) { IsBackground = true }.Start();
        package answer = null;
        // The client's login is also queued, so the match is made on session 99. The queue is
        // concurrent because the reader thread fills it while this lambda enumerates it.
        Assert.True(Play.Until(() => (answer = sent.FirstOrDefault(p => p.HasSession && p.session == 99)) != null, 5));
        // A reply carries the session but no type, and that is what sets it apart from a request.
        Assert.False(answer.HasType);
    }

    [Fact]
    public void AfterATimedOutConnectOrADisconnectTheBattleClientConnectsAgain()
    {
        Play.Start();
        Assert.True(Play.Until(() => Engine.GameTools.hasEnterGame));
        NetCore client = LuaHelper.GetNetManager().NetBattleClient;
        // A server whose backlog of 0 is taken by one connection leaves the next handshake pending.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        // A backlog of 0 admits one pending connection, which the client named first takes.
        listener.Start(0);
        using var first = new TcpClient("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
        client.Connect("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
        // By the time Connect returns, the stalled attempt is no longer reported as connecting.
        Assert.False(client.IsConnecting());
        listener.Stop();
        // After the failed attempt, a second Connect on the same client must still reach the real
        // server.
        client.Connect(AppConst.SocketBattleAddress, AppConst.SocketBattlePort);
        // The login's reply sends the match request.
        Assert.True(Play.Until(() => AppConst.ROOMMATCHIMG, 5));
        client.Disconnect();
        Assert.False(client.IsConnected());
        // The flags are cleared so that the wait below sees only what the new connection produces.
        AppConst.ROOMMATCHIMG = false;
        AppConst.ROOMEXIST = true;
        // At once, as a reconnect does: the closed socket's last receive callback comes meanwhile.
        client.Connect(AppConst.SocketBattleAddress, AppConst.SocketBattlePort);
        Assert.True(Play.Until(() => AppConst.ROOMMATCHIMG, 5));
        Assert.True(client.IsConnected());
    }
}

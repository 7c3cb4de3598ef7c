/*
 * Two checks on the lobby protocol. The ByteArray codec writes each type and a generated rank
 * record, then reads them back in the same order. A live client runs behind DropProxy: it asks for
 * money, loses its connection, and must come back with a Reconnect as its first packet. The
 * resumed session must serve new requests without the earlier add_money running twice.
 */
using System.Collections.Generic;
using Engine;
using Xunit;

public class LobbyProtocolTests
{
    [Fact]
    public void TheByteArrayCodecKeepsEveryType()
    {
        var b = new ByteArray();
        b.WriteInt(-123456);
        b.WriteShort(-2);
        b.WriteByte(-7);
        b.WriteFloat(1.5f);
        b.WriteString("名字 name");
        var sent = new Proto_rankplayerinfo { roleID = 42, nick = "nick", grade = 3, ranking = 1, cup = 99, position = "here", sex = 1, photo_id = 5, fans = 7 };
        // A short is written before the record and read back ahead of it.
        b.WriteShort(1);
        sent.write(b);
        // Rewinds to the start so the reads retrace the writes.
        b.Postion = 0;
        Assert.Equal(-123456, b.ReadInt());
        Assert.Equal(-2, b.ReadShort());
        Assert.Equal(-7, b.ReadByte());
        Assert.Equal(1.5f, b.ReadFloat());
        Assert.Equal("名字 name", b.ReadString());
        Assert.Equal(1, b.ReadShort());
        var got = new Proto_rankplayerinfo();
        got.read(b);
        Assert.Equal((42, "nick", 3, 99, "here", (sbyte)1, 5, 7), (got.roleID, got.nick, got.grade, got.cup, got.position, got.sex, got.photo_id, got.fans));
    }

    [Fact]
    public void ADroppedConnectionResumesThePlayerWithoutAReplay()
    {
        // Evaluated only for its effect; the value is discarded before the proxy uses
        // Servers.LobbyPort.
        _ = Servers.Args;
        var proxy = new DropProxy(Servers.LobbyPort);
        // The client is pointed at the proxy, so every lobby connection passes through it.
        Play.Start("--lobby-port", proxy.Port.ToString(), "--account", "dropped");
        Assert.True(Play.Until(() => GameTools.hasEnterGame && DataEntry.roleModel.PhotoID != 0));
        int coins = DataEntry.roleModel.Coin;
        var console = new UnityEngine.GameObject("GM").AddComponent<TestClientExeCmd>();
        Play.Frames(1);
        console.Cmd = "$$add_money 1 100";
        console.RunNow = true;
        Assert.True(Play.Until(() => DataEntry.roleModel.Coin == coins + 100));
        // The number of connections so far, so the first packet of the next one can be found.
        int connections = proxy.firstPackets.Count;
        proxy.DropAll();
        // The client notices at its next heartbeat and resumes the session with Reconnect (265).
        Assert.True(Play.Until(() => proxy.firstPackets.Count == connections + 1, 20));
        // The new connection opens with id 265, not with a fresh login.
        Assert.Equal(265, proxy.firstPackets[connections]);
        bool resumed = false;
        ProtocolMediator.Instance.AddCmdListener(ProtoMap.ID_S2C_Login_RetReconnect, _ => resumed = true);
        Assert.True(Play.Until(() => resumed));
        // The new connection answers for the player, and the money asked before the drop is not asked again.
        int photo = DataEntry.roleModel.PhotoID == 10003 ? 10004 : 10003;
        ProtoRequest.ReqChangePhoto(photo);
        Assert.True(Play.Until(() => DataEntry.roleModel.PhotoID == photo));
        // Coins are up by 100, not 200: the request sent before the drop was not sent again.
        Assert.Equal(coins + 100, DataEntry.roleModel.Coin);
    }
}

// Lobby part of the server stand-in: the game's ByteArray messages (big-endian; head: short length,
// byte module, byte command; a client packet then has an int index). Players are kept in memory by account.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using Engine;

public partial class LobbyServer
{
    public class Player
    {
        public int roleId;
        public string acc, name = "", sign = "", position = "";
        public sbyte proto = 1, lv = 1;
        public bool hasRole;
        public int created = Now;
        public int photoId, gold = 1000, skillId = StartSkill;
        public List<int> protos = new List<int>(), skills = new List<int> { StartSkill, 6103 };
    }

    /// <summary>The role skill a new role starts with (skill_conf_n 6102); it owns 6103 too, so the role
    /// select has a second skill to pick.</summary>
    public const int StartSkill = 6102;

    public class Session
    {
        public TcpClient tcp;
        public Player player;
        /// <summary>How many of the client's packets outside module 1 this session handled (the client numbers those).</summary>
        public int handled;
        readonly object sendLock = new object();

        /// <summary>Sends one packet; body writes the fields in the order the client's S2C class reads them.</summary>
        public void Send(int protoId, Action<ByteArray> body)
        {
            var b = new ByteArray();
            b.WriteShort(0);
            b.WriteByte((sbyte)(protoId >> 8));
            b.WriteByte((sbyte)(protoId & 0xff));
            body?.Invoke(b);
            int length = b.Length;
            b.Postion = 0;
            b.WriteShort((short)(length - 2));
            lock (sendLock)
            {
                try { tcp.GetStream().Write(b.Buff, 0, length); }
                catch (Exception) { }
            }
        }
    }

    readonly object gate = new object();
    readonly Dictionary<string, Player> players = new Dictionary<string, Player>();
    /// <summary>Each role's last session, by the guid its role info gave the client.</summary>
    readonly Dictionary<string, Session> sessions = new Dictionary<string, Session>();
    int nextRoleId = 10001;

    public static int Now => (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
    /// <summary>The server's millisecond tick, one clock for every player, under the 2,000,000,000 at which the client's ServerTick wraps.</summary>
    public static int Tick => (int)(BattleServer.NowMs % 2000000000);

    public void Serve(TcpClient tcp)
    {
        var session = new Session { tcp = tcp };
        var stream = tcp.GetStream();
        var head = new byte[2];
        try
        {
            while (Read(stream, head, 0, 2))
            {
                int len = (head[0] << 8) | head[1];
                var packet = new byte[len + 2];
                Array.Copy(head, packet, 2);
                if (!Read(stream, packet, 2, len)) break;
                var b = new ByteArray();
                if (!b.CreateFromSocketBuff(packet, (short)len)) break;
                b.Postion = 2;
                int id = b.ReadUByte() * 256 + b.ReadUByte();
                b.ReadInt();
                lock (gate) Handle(session, id, b);
            }
        }
        catch (IOException) { }
        catch (ObjectDisposedException) { }
        tcp.Close();
    }

    static bool Read(Stream stream, byte[] buffer, int offset, int count)
    {
        while (count > 0)
        {
            int n = stream.Read(buffer, offset, count);
            if (n <= 0) return false;
            offset += n;
            count -= n;
        }
        return true;
    }

    void Handle(Session s, int id, ByteArray b)
    {
        if (id >> 8 != 1) s.handled++;
        switch (id)
        {
            case 257: Login(s, b); break;
            case 259: if (s.player != null && s.player.hasRole) SendRoleBaseInfo(s); break;
            case 262: CreateRole(s, b); break;
            case 268:
                int skill = b.ReadInt();
                string name = b.ReadString();
                sbyte proto = b.ReadByte();
                s.Send(269, o => { o.WriteInt(skill); o.WriteString(name); o.WriteByte(proto); });
                break;
            case 356: s.Send(357, o => o.WriteInt(Now)); break;
            case 538: int csend = b.ReadInt(); s.Send(539, o => { o.WriteInt(csend); o.WriteInt(Tick); }); break;
            case 265: Resume(s, b); break;
            case 1387: ChangePhoto(s, b); break;
            case 1389: if (s.player != null) s.player.position = b.ReadString(); break;
            case 567: case 571: case 588: break;    // the judge's reports (attribute change, object added, removed): no answer
            default:
                if (!HandleGM(s, id, b) && !HandleSocial(s, id, b)) Console.WriteLine("lobby: no answer for message " + id);
                break;
        }
    }

    void Login(Session s, ByteArray b)
    {
        var strings = new string[16];
        for (int i = 0; i < strings.Length; i++) strings[i] = b.ReadString();
        string acc = string.IsNullOrEmpty(strings[1]) ? strings[2] : strings[1];
        if (!players.TryGetValue(acc, out var p))
        {
            p = new Player { roleId = nextRoleId++, acc = acc };
            players[acc] = p;
        }
        s.player = p;
        var info = new Proto_p_login_info { roleId = p.roleId, roleProto = p.proto, roleName = p.name, lv = p.lv };
        s.Send(258, o =>
        {
            o.WriteShort((short)(p.hasRole ? 1 : 0));
            if (p.hasRole) info.write(o);
            o.WriteInt(Now);
            o.WriteByte((sbyte)(p.hasRole ? 0 : 1));
            o.WriteShort(0);
        });
        // The client sets its server tick from the tick check this asks for (538, answered with 539).
        s.Send(546, o => o.WriteInt(Tick));
    }

    void CreateRole(Session s, ByteArray b)
    {
        b.ReadString();
        b.ReadString();
        sbyte proto = b.ReadByte();
        string name = b.ReadString();
        var p = s.player;
        if (p == null) return;
        bool taken = string.IsNullOrEmpty(name) || players.Values.Any(x => x != p && x.hasRole && x.name == name);
        s.Send(264, o => { o.WriteByte((sbyte)(taken ? 0 : 1)); o.WriteString(taken ? "name taken" : ""); });
        if (taken) return;
        p.hasRole = true;
        p.proto = proto;
        p.protos.Add(proto);
        p.name = name;
        SendRoleBaseInfo(s);
    }

    /// <summary>Reconnect (265): the new connection takes the session its guid names, with its player and
    /// the count of its packets handled, so the client resends only the rest; with none it is refused and
    /// the client logs in afresh.</summary>
    void Resume(Session s, ByteArray b)
    {
        b.ReadInt(); b.ReadInt(); b.ReadInt();
        bool found = sessions.TryGetValue(b.ReadString(), out var old);
        if (found)
        {
            (s.player, s.handled) = (old.player, old.handled);
            sessions[s.player.acc] = s;
            if (social.TryGetValue(s.player.roleId, out var x)) x.session = s;
        }
        s.Send(266, o => { o.WriteInt(found ? 1 : 0); o.WriteInt(s.handled); });
    }

    public void SendRoleBaseInfo(Session s)
    {
        var p = s.player;
        sessions[p.acc] = s;
        SendProtoSkill(s);
        s.Send(260, o =>
        {
            o.WriteInt(p.roleId);
            o.WriteByte(p.proto);
            o.WriteString(p.name);
            o.WriteByte(p.lv);
            o.WriteShort(0);
            o.WriteFloat(0); o.WriteFloat(0); o.WriteFloat(0);
            new Proto_p_human_avatar_info().write(o);
            o.WriteInt(0);          // expr
            o.WriteInt(0);          // is_auto_fight
            o.WriteString(p.acc);   // guid
            o.WriteInt(0);          // chivalry
            new Proto_p_world_lv().write(o);
            o.WriteInt(0);          // title
            o.WriteString(p.sign);
            o.WriteInt(p.photoId);
            o.WriteInt(0);          // upPhotoId
            o.WriteInt(p.skillId);
            o.WriteInt(p.gold);
            o.WriteString(p.position);
            o.WriteShort((short)Of(p).guns.Count);  // gunList
            Of(p).guns.ForEach(g => g.write(o));
            o.WriteInt(Of(p).gun);  // gunCur
        });
    }

    /// <summary>The roles and skills the role has opened (Update_proto_skill, 1386), sent before the role
    /// info that opens the lobby, which reads the first day: the 24 hours after the account was made.</summary>
    void SendProtoSkill(Session s)
    {
        var p = s.player;
        s.Send(1386, o =>
        {
            WriteInts(o, p.protos);
            WriteInts(o, p.skills);
            o.WriteShort(0);
            o.WriteShort(0);
            o.WriteByte((sbyte)(Now - p.created < 86400 ? 1 : 0));
        });
    }

    static void WriteInts(ByteArray o, List<int> list)
    {
        o.WriteShort((short)list.Count);
        foreach (int v in list) o.WriteInt(v);
    }

    /// <summary>The portrait change (Change_photo_id, 1388): the id kept, or 0 when refused.</summary>
    void ChangePhoto(Session s, ByteArray b)
    {
        int photo = b.ReadInt();
        if (s.player == null) return;
        if (photo > 0) s.player.photoId = photo;
        s.Send(1388, o => o.WriteInt(photo > 0 ? photo : 0));
    }
}

// Battle part of the server stand-in: sproto messages in 2-byte big-endian length frames (the game's
// NetCore format). Matches, rooms, scenes and moves are computed from the requests and kept in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using Sproto;
using SprotoType;

public class BattleServer
{
    public int RoomSize = 2;              // players and robots in a room
    public double RobotFillSeconds = 3;   // a match not full by then is filled with robots
    public double ReadySeconds = 2;       // from "ready" to "play"
    public int MatchSeconds = 180;
    public long SceneProto = 6301;        // the rooms' scene (the melee fight scene of the shipped scene table)

    readonly object gate = new object();
    readonly List<Session> waiting = new List<Session>();
    readonly List<Room> rooms = new List<Room>();
    int nextRoomId = 1;
    DateTime firstWaiting;
    static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

    public static long NowMs => (long)(DateTime.UtcNow - Epoch).TotalMilliseconds;

    public class Member
    {
        public long index, team, proto, sex = 1;
        public string userid, nickname, icon = "";
        public bool bot, entered;
        public Session owner;
        public Position pos = new Position { x = 0, y = 0, z = 0 };
    }

    public class Room
    {
        public int id;
        public long sceneProto;
        public string status = "prepare";
        public long endTime;
        public DateTime playAt;
        public List<Session> sessions = new List<Session>();
        public List<Member> members = new List<Member>();
    }

    public class Session
    {
        public TcpClient tcp;
        public string userid;
        public Room room;
        readonly object sendLock = new object();

        public void Send(package head, SprotoTypeBase body)
        {
            var stream = new SprotoStream(1024);
            int len = head.encode(stream);
            if (body != null) len += body.encode(stream);
            byte[] packed = new SprotoPack().pack(stream.Buffer, len);
            var frame = new byte[packed.Length + 2];
            frame[0] = (byte)(packed.Length >> 8);
            frame[1] = (byte)packed.Length;
            Buffer.BlockCopy(packed, 0, frame, 2, packed.Length);
            lock (sendLock)
            {
                try { tcp.GetStream().Write(frame, 0, frame.Length); }
                catch (Exception) { }
            }
        }

        public void Push(int tag, SprotoTypeBase body) => Send(new package { type = tag }, body);
    }

    public void Serve(TcpClient tcp)
    {
        var session = new Session { tcp = tcp };
        var stream = tcp.GetStream();
        var head = new byte[2];
        try
        {
            while (ReadFull(stream, head, 2))
            {
                int len = (head[0] << 8) | head[1];
                var packed = new byte[len];
                if (!ReadFull(stream, packed, len)) break;
                if (len == 0) continue;
                byte[] data = new SprotoPack().unpack(packed, 0);
                var pkg = new package();
                int size = pkg.init(data, 0);
                SprotoTypeBase request = Protocol.Instance.Protocol.GenRequest((int)pkg.type, data, size);
                SprotoTypeBase response;
                lock (gate) response = Handle(session, (int)pkg.type, request);
                if (pkg.HasSession) session.Send(new package { session = pkg.session }, response);
            }
        }
        catch (IOException) { }
        catch (ObjectDisposedException) { }
        lock (gate) Leave(session);
        tcp.Close();
    }

    static bool ReadFull(Stream stream, byte[] buffer, int count)
    {
        int read = 0;
        while (read < count)
        {
            int n = stream.Read(buffer, read, count - read);
            if (n <= 0) return false;
            read += n;
        }
        return true;
    }

    SprotoTypeBase Handle(Session s, int tag, SprotoTypeBase request)
    {
        switch (tag)
        {
            case Protocol.cs_login.Tag:
                s.userid = ((cs_login.request)request).userid;
                return new cs_login.response { code = 0 };
            case Protocol.cs_match.Tag:
                if (!waiting.Contains(s)) waiting.Add(s);
                if (waiting.Count == 1) firstWaiting = DateTime.UtcNow;
                foreach (var w in waiting) w.Push(Protocol.sc_match_progress.Tag, new sc_match_progress.request { count = waiting.Count, max = RoomSize });
                var matched = new cs_match.response { code = 0, count = waiting.Count, max = RoomSize };
                if (waiting.Count >= RoomSize) ThreadPool.QueueUserWorkItem(_ => { lock (gate) StartRoom(); });
                return matched;
            case Protocol.cs_cancel_match.Tag:
                waiting.Remove(s);
                return new cs_cancel_match.response { code = 0 };
            case Protocol.cs_enter_room.Tag:
                return EnterRoom(s, (cs_enter_room.request)request);
            case Protocol.cs_enter_scene.Tag:
                return EnterScene(s, (cs_enter_scene.request)request);
            case Protocol.cs_ping.Tag:
                return new cs_ping.response { servertime = NowMs };
            case Protocol.cs_tick_check.Tag:
                return new cs_tick_check.response { client_sec = ((cs_tick_check.request)request).client_sec, server_sec = NowMs };
            case Protocol.cs_player_move.Tag:
                Move(s, (cs_player_move.request)request);
                return null;
            case Protocol.cs_announce_action.Tag:
                var action = (cs_announce_action.request)request;
                if (s.room != null)
                    foreach (var other in s.room.sessions)
                        other.Push(Protocol.sc_announce_action.Tag, new sc_announce_action.request { userindex = action.userindex, actionid = action.actionid });
                return null;
            case Protocol.cs_logout.Tag:
                Leave(s);
                return new cs_logout.response { code = 0 };
            default:
                Console.WriteLine("battle: no answer for tag " + tag);
                return null;
        }
    }

    /// <summary>Called every 100 ms: robots fill a waiting match, rooms go from ready to play and end.</summary>
    public void Tick()
    {
        lock (gate)
        {
            if (waiting.Count > 0 && (DateTime.UtcNow - firstWaiting).TotalSeconds >= RobotFillSeconds) StartRoom();
            foreach (var room in rooms.ToList())
            {
                if (room.status == "ready" && DateTime.UtcNow >= room.playAt)
                {
                    room.status = "play";
                    room.endTime = NowMs / 1000 + MatchSeconds;
                    Status(room);
                }
                else if (room.status == "play" && NowMs / 1000 >= room.endTime)
                {
                    End(room);
                }
            }
        }
    }

    void StartRoom()
    {
        if (waiting.Count == 0) return;
        var room = new Room { id = nextRoomId++, sceneProto = SceneProto };
        room.sessions.AddRange(waiting.Take(RoomSize));
        waiting.RemoveRange(0, room.sessions.Count);
        rooms.Add(room);
        int robots = RoomSize - room.sessions.Count;
        foreach (var s in room.sessions) s.room = room;
        if (robots > 0)
        {
            // The first player's client runs the robots and enters them into the room.
            var make = new sc_make_robot.request { robots = new List<sc_make_robot.request.Robot>() };
            for (int i = 0; i < robots; i++)
                make.robots.Add(new sc_make_robot.request.Robot { userid = "robot" + room.id + "_" + (i + 1), proto = 101, ai_degree = 1 });
            room.sessions[0].Push(Protocol.sc_make_robot.Tag, make);
        }
        foreach (var s in room.sessions)
            s.Push(Protocol.sc_room_match.Tag, new sc_room_match.request { roomid = room.id, sceneProto = room.sceneProto });
    }

    cs_enter_room.response EnterRoom(Session s, cs_enter_room.request r)
    {
        var room = s.room;
        if (room == null) return new cs_enter_room.response { code = 1 };
        var m = room.members.FirstOrDefault(x => x.userid == r.userid);
        if (m == null)
        {
            m = new Member { index = room.members.Count + 1, userid = r.userid, nickname = r.nickname, icon = r.icon ?? "", bot = r.isbot, owner = s };
            m.team = m.index % 2;   // 1 red, 0 blue (PVP3v3TeamType)
            m.proto = r.isbot ? r.robotproto : r.weapon_proto;
            m.pos = new Position { x = (m.index - 1) * 2000, y = 0, z = 0 };
            room.members.Add(m);
        }
        return new cs_enter_room.response { code = 0, userindex = m.index, fd = m.index, battlecount = 0, team = m.team };
    }

    cs_enter_scene.response EnterScene(Session s, cs_enter_scene.request r)
    {
        var room = s.room;
        if (room == null) return new cs_enter_scene.response { room_status = "finish" };
        var me = room.members.FirstOrDefault(x => x.index == r.userindex);
        if (me != null) me.entered = true;
        // Every client gets the whole list; entities already known are skipped by the client.
        var info = new sc_object_info.request { info = room.members.Select(Object).ToList() };
        foreach (var other in room.sessions) other.Push(Protocol.sc_object_info.Tag, info);
        if (room.status == "prepare" && room.members.Where(x => !x.bot).All(x => x.entered)
            && room.members.Count(x => !x.bot) == room.sessions.Count)
        {
            room.status = "ready";
            room.playAt = DateTime.UtcNow.AddSeconds(ReadySeconds);
            Status(room);
        }
        var reply = new cs_enter_scene.response { room_status = room.status };
        if (room.status == "play") reply.end_time = room.endTime;
        return reply;
    }

    static PObject Object(Member m) => new PObject
    {
        index = m.index, team = m.team, sex = m.sex, icon = m.icon, nickname = m.nickname ?? m.userid,
        protoId = m.proto, otype = 1, killcombo = 0, title = 0, pos = m.pos,
        attrs = new List<Attr>(), user_skin = new List<PRole_skin>(),
    };

    void Move(Session s, cs_player_move.request r)
    {
        var room = s.room;
        var m = room?.members.FirstOrDefault(x => x.index == r.userindex);
        if (m == null) return;
        m.pos = r.pos;
        var move = new sc_obj_move.request { index = r.userindex, moveDircX = r.moveDircX, moveDircZ = r.moveDircZ, pos = r.pos, tick = r.tick, rotation = r.rotation };
        foreach (var other in room.sessions) if (other != s) other.Push(Protocol.sc_obj_move.Tag, move);
    }

    void Status(Room room)
    {
        var status = new sc_room_status.request { status = room.status, endtime = room.endTime };
        foreach (var s in room.sessions) s.Push(Protocol.sc_room_status.Tag, status);
    }

    void End(Room room)
    {
        room.status = "finish";
        var ranks = room.members.Select((m, i) => new sc_game_result.request.Rank { userindex = m.index, killcount = 0, score = 0, rank = i + 1 }).ToList();
        foreach (var s in room.sessions)
        {
            var mine = room.members.FirstOrDefault(m => m.owner == s && !m.bot);
            var result = new sc_game_result.request
            {
                win = mine != null && mine.team == 1 ? 1 : 0, best_list = new List<PBest_info>(), achieve = new List<long>(),
                add_gold = 0, add_exp = 0, newlv = 1, newexp = 0, maxexp = 100, extra_award = new List<sc_game_result.request.Extra>(),
                extra_count = 0, mvp = ranks.Count > 0 ? ranks[0].userindex : 0, ranklist = ranks,
            };
            s.Push(Protocol.sc_game_result.Tag, result);
        }
        Status(room);
        rooms.Remove(room);
    }

    void Leave(Session s)
    {
        waiting.Remove(s);
        var room = s.room;
        if (room == null) return;
        s.room = null;
        room.sessions.Remove(s);
        foreach (var m in room.members.Where(m => m.owner == s).ToList())
        {
            room.members.Remove(m);
            foreach (var other in room.sessions) other.Push(Protocol.sc_del_object.Tag, new sc_del_object.request { index = m.index, otype = 1 });
        }
        if (room.sessions.Count == 0) rooms.Remove(room);
    }
}

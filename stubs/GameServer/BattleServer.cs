// Battle part of the server stand-in: sproto messages in 2-byte big-endian length frames (the game's
// NetCore format). Matches, rooms, scenes, moves and fights are computed from the requests and kept in
// memory; fights are settled with the game's formula and the shipped tables (StreamingAssets/config).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text.Json;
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
    public int ScoreLimit = 10;           // a match ends when one member has this many kills
    public double? ReliveSeconds;         // time from death to relive; null: the scene table's resurTime
    public Action<List<(string userid, bool win)>> Ended;   // each player's result when a match ends
    const long ResPerSecond = 100;        // resources an owned area gives its team each second
    const double HitRadius = 1.0;         // a shot without a target hits an enemy this close to its line (m)

    readonly object gate = new object();
    readonly List<Session> waiting = new List<Session>();
    readonly List<Room> rooms = new List<Room>();
    readonly Dictionary<string, (Room room, bool watch)> joining = new Dictionary<string, (Room, bool)>();   // by user id: the room the lobby sent it into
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
        public Position spawn;
        public sc_obj_move.request move;   // its last move while it walks (direction not zero), for those who enter later
        public long weapon, maxHp, hp, att, kills, deaths, assists, combo;   // combo: kills since the last death
        public bool dead;
        public DateTime reliveAt;
        public HashSet<long> attackers = new HashSet<long>();         // who hit it since its last relive
        public Dictionary<long, DateTime> buffs = new Dictionary<long, DateTime>();   // buff id → end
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
        public List<PObject> objects = new List<PObject>();   // the scene's monsters and collectables, from its scene-object rows
        public long[] score = new long[2];     // by team: bounty points (scene type 52) or resources (54)
        public List<Area> areas;               // resource areas (54): the flag towers of flagtower_conf
        public DateTime nextRes;
    }

    /// <summary>A resource area: its owner (-1 none), each team's seize and members in range.</summary>
    public class Area
    {
        public long id, owner = -1, max, perTick;
        public Position pos;
        public double range;
        public long[] seize = new long[2], count = new long[2];
    }

    public class Session
    {
        public TcpClient tcp;
        public string userid;
        public Room room;
        public bool watching;      // in its room without a member of its own: it gets the pushes, its moves and skills are not taken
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
        if (s.watching && (tag == Protocol.cs_player_move.Tag || tag == Protocol.sc_obj_skill_use.Tag || tag == Protocol.cs_skill_move_start.Tag
            || tag == Protocol.cs_skill_move_stop.Tag || tag == Protocol.cs_collect.Tag)) return null;
        switch (tag)
        {
            case Protocol.cs_login.Tag:
                s.userid = ((cs_login.request)request).userid;
                return new cs_login.response { code = 0 };
            case Protocol.cs_match.Tag:
                if (joining.Remove(s.userid ?? "", out var join) && rooms.Contains(join.room)) return Seat(s, join.room, join.watch);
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
            case Protocol.sc_obj_skill_use.Tag:
                // The client sends the skill message itself; the others get it and the server settles it.
                UseSkill(s, (sc_obj_skill_use.request)request);
                return null;
            case Protocol.cs_skill_move_start.Tag:
                Run(s, ((cs_skill_move_start.request)request).userindex, null);
                return null;
            case Protocol.cs_skill_move_stop.Tag:
                var stop = (cs_skill_move_stop.request)request;
                Run(s, stop.userindex, stop.HasPos ? stop.pos : null);
                return null;
            case Protocol.cs_announce_action.Tag:
                var action = (cs_announce_action.request)request;
                if (s.room != null)
                    foreach (var other in s.room.sessions)
                        other.Push(Protocol.sc_announce_action.Tag, new sc_announce_action.request { userindex = action.userindex, actionid = action.actionid });
                return null;
            case Protocol.cs_collect.Tag:
                return Collect(s, (cs_collect.request)request);
            case Protocol.cs_logout.Tag:
                Leave(s);
                return new cs_logout.response { code = 0 };
            default:
                Console.WriteLine("battle: no answer for tag " + tag);
                return null;
        }
    }

    /// <summary>
    /// The lobby sends userid into the room not ended that friend plays in, to play in it or to watch it; its
    /// next match request is answered with that room. The follow-enter result: 0 it goes, 1 the friend plays
    /// in none, 3 the room has no place left (the scene's person_num).
    /// </summary>
    public int Join(string userid, string friend, bool watch)
    {
        lock (gate)
        {
            var room = rooms.FirstOrDefault(r => r.members.Any(m => m.userid == friend));
            if (room == null) return 1;
            if (!watch && room.members.Count >= Tables.Places(room.sceneProto)) return 3;
            joining[userid] = (room, watch);
            return 0;
        }
    }

    /// <summary>The room's scene and the member index of the user in a room not ended; null when it plays in none.</summary>
    public (long scene, long index)? Playing(string userid)
    {
        lock (gate) return rooms.SelectMany(r => r.members.Where(m => m.userid == userid).Select(m => ((long, long)?)(r.sceneProto, m.index))).FirstOrDefault();
    }

    /// <summary>A joining player or watcher is matched to the room at once; a player enters it as a member.</summary>
    cs_match.response Seat(Session s, Room room, bool watch)
    {
        s.room = room;
        s.watching = watch;
        room.sessions.Add(s);
        ThreadPool.QueueUserWorkItem(_ => { lock (gate) s.Push(Protocol.sc_room_match.Tag, new sc_room_match.request { roomid = room.id, sceneProto = room.sceneProto }); });
        return new cs_match.response { code = 0, count = room.members.Count, max = Tables.Places(room.sceneProto) };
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
                    Ranks(room);
                }
                else if (room.status == "play" && NowMs / 1000 >= room.endTime)
                {
                    End(room);
                }
                else if (room.status == "play")
                {
                    Timers(room);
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
        room.objects.AddRange(Tables.SceneObjects(room.sceneProto));
        int robots = RoomSize - room.sessions.Count;
        foreach (var s in room.sessions) s.room = room;
        if (robots > 0)
        {
            // The first player's client runs the robots and enters them into the room.
            var make = new sc_make_robot.request { robots = new List<sc_make_robot.request.Robot>() };
            for (int i = 0; i < robots; i++)
                make.robots.Add(new sc_make_robot.request.Robot { userid = "robot" + room.id + "_" + (i + 1), proto = 9001 + i % 4, ai_degree = 60 });
            room.sessions[0].Push(Protocol.sc_make_robot.Tag, make);
        }
        foreach (var s in room.sessions)
            s.Push(Protocol.sc_room_match.Tag, new sc_room_match.request { roomid = room.id, sceneProto = room.sceneProto });
    }

    cs_enter_room.response EnterRoom(Session s, cs_enter_room.request r)
    {
        var room = s.room;
        if (room == null) return new cs_enter_room.response { code = 1 };
        if (s.watching) return new cs_enter_room.response { code = 0, userindex = 0, fd = 0, battlecount = 0, team = 0 };
        var m = room.members.FirstOrDefault(x => x.userid == r.userid);
        if (m == null)
        {
            m = new Member { index = room.members.Count + 1, userid = r.userid, nickname = r.nickname, icon = r.icon ?? "", bot = r.isbot, owner = s };
            m.team = m.index % 2;   // 1 red, 0 blue (PVP3v3TeamType)
            m.proto = r.weapon_proto;   // the client looks the object up in the weapon table
            m.weapon = r.weapon_proto;
            m.pos = m.spawn = new Position { x = (m.index - 1) * 2000, y = 0, z = 0 };
            var level = Tables.Level(m.weapon);
            m.maxHp = m.hp = level.life;
            m.att = level.att;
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
        var info = new sc_object_info.request { info = room.members.Select(Object).Concat(room.objects).ToList() };
        foreach (var other in room.sessions) other.Push(Protocol.sc_object_info.Tag, info);
        // Who walks now walks on the entering screen too: its last move, with that move's own tick.
        foreach (var m in room.members) if (m.move != null && m.owner != s) s.Push(Protocol.sc_obj_move.Tag, m.move);
        if (room.status == "prepare" && room.members.Where(x => !x.bot).All(x => x.entered)
            && room.members.Count(x => !x.bot) == room.sessions.Count(x => !x.watching))
        {
            room.status = "ready";
            room.playAt = DateTime.UtcNow.AddSeconds(ReadySeconds);
            Status(room);
        }
        // A watcher comes into a match as it stands: the ranks so far.
        if (s.watching && room.status == "play") Ranks(room);
        var reply = new cs_enter_scene.response { room_status = room.status };
        if (room.status == "play") reply.end_time = room.endTime;
        return reply;
    }

    static PObject Object(Member m) => new PObject
    {
        index = m.index, team = m.team, sex = m.sex, icon = m.icon, nickname = m.nickname ?? m.userid,
        protoId = m.proto, otype = 1, killcombo = m.combo, title = 0, pos = m.pos,
        attrs = new List<Attr> { new Attr { id = AttrMaxHp, val = m.maxHp }, new Attr { id = AttrHp, val = m.hp }, new Attr { id = AttrAtt, val = m.att }, new Attr { id = AttrSpeed, val = SpeedAttr } },
        user_skin = new List<PRole_skin>(),
    };

    /// <summary>A collectable goes to the first who asks: everyone is told who took it, the taker gets its proto (0: gone).</summary>
    cs_collect.response Collect(Session s, cs_collect.request r)
    {
        var obj = s.room?.objects.FirstOrDefault(o => o.index == r.objindex && o.otype == 3);
        if (obj == null) return new cs_collect.response { protoId = 0 };
        s.room.objects.Remove(obj);
        PushAll(s.room, Protocol.sc_del_object.Tag, new sc_del_object.request { index = obj.index, otype = obj.otype, castIndex = r.userindex });
        return new cs_collect.response { protoId = obj.protoId };
    }

    void Move(Session s, cs_player_move.request r)
    {
        var room = s.room;
        var m = room?.members.FirstOrDefault(x => x.index == r.userindex);
        if (m == null) return;
        m.pos = r.pos;
        var move = new sc_obj_move.request { index = r.userindex, moveDircX = r.moveDircX, moveDircZ = r.moveDircZ, pos = r.pos, tick = r.tick, rotation = r.rotation };
        m.move = r.moveDircX != 0 || r.moveDircZ != 0 ? move : null;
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
        Ranks(room);
        var order = Ranked(room);
        var ranks = order.Select((m, i) => new sc_game_result.request.Rank { userindex = m.index, killcount = m.kills, score = m.kills, rank = i + 1 }).ToList();
        var best = order.Where(m => m.kills > 0).Take(1).Select(m => new PBest_info { index = m.index, best = "kill", best_value = m.kills }).ToList();
        foreach (var s in room.sessions)
        {
            var mine = room.members.FirstOrDefault(m => m.owner == s && !m.bot);
            var result = new sc_game_result.request
            {
                win = mine != null && order.IndexOf(mine) == 0 ? 1 : 0, best_list = best, achieve = new List<long>(),
                add_gold = 0, add_exp = 0, newlv = 1, newexp = 0, maxexp = 100, extra_award = new List<sc_game_result.request.Extra>(),
                extra_count = 0, mvp = ranks.Count > 0 ? ranks[0].userindex : 0, ranklist = ranks,
            };
            s.Push(Protocol.sc_game_result.Tag, result);
        }
        Status(room);
        rooms.Remove(room);
        var results = room.members.Where(m => !m.bot).Select(m => (m.userid, order.IndexOf(m) == 0)).ToList();
        ThreadPool.QueueUserWorkItem(_ => Ended?.Invoke(results));
    }

    // Attribute ids (RoleConst).
    const long AttrMaxHp = 1, AttrHp = 2, AttrSpeed = 7, AttrAtt = 10;
    /// <summary>The speed attribute is ten times the move speed (EntityBase.ChangeSpeed): 5 units a second.</summary>
    const long SpeedAttr = 50;

    static void PushAll(Room room, int tag, SprotoTypeBase body)
    {
        foreach (var s in room.sessions) s.Push(tag, body);
    }

    static double Distance(Position a, Position b) => Math.Sqrt(Math.Pow(a.x - b.x, 2) + Math.Pow(a.z - b.z, 2)) / 1000;

    /// <summary>
    /// A skill of the member r.index: sent on to everyone, then its "main" damage and buffs settle on
    /// the target it names, or on the nearest enemy its shot line passes within range.
    /// </summary>
    void UseSkill(Session s, sc_obj_skill_use.request r)
    {
        var room = s.room;
        var caster = room?.members.FirstOrDefault(x => x.index == r.index);
        if (caster == null || caster.dead || room.status != "play") return;
        PushAll(room, Protocol.sc_obj_skill_use.Tag, r);
        var skill = Tables.Skill(r.skillId);
        if (skill == null) return;
        Position from = r.HasPos ? r.pos : caster.pos;
        Member target = room.members.FirstOrDefault(x => x.index == r.targetIndex && r.targetIndex != 0);
        if (target == null)
        {
            double fx = r.forwardX / 1000.0, fz = r.forwardZ / 1000.0, len = Math.Sqrt(fx * fx + fz * fz);
            // No direction (the caster stands on its target, as after a dash to it): the nearest enemy this close is hit.
            if (len == 0) target = room.members.Where(x => x.team != caster.team && !x.dead && Distance(from, x.pos) <= HitRadius).OrderBy(x => Distance(from, x.pos)).FirstOrDefault();
            else target = room.members.Where(x => x.team != caster.team && !x.dead).Select(x =>
            {
                double dx = (x.pos.x - from.x) / 1000.0, dz = (x.pos.z - from.z) / 1000.0, along = (dx * fx + dz * fz) / len;
                return (x, along, off: Math.Abs(dx * fz - dz * fx) / len);
            }).Where(h => h.along >= 0 && h.along <= skill.range && h.off <= HitRadius).OrderBy(h => h.along).Select(h => h.x).FirstOrDefault();
        }
        if (target == null || target.team == caster.team || target.dead || Distance(from, target.pos) > skill.range + HitRadius) return;

        long damage = Tables.Damage(skill, caster.att, 0, target.maxHp);
        target.hp = Math.Max(0, target.hp - damage);
        target.attackers.Add(caster.index);
        PushAll(room, Protocol.sc_object_attr_change.Tag, new sc_object_attr_change.request
        {
            index = new List<long> { target.index }, attrId = new List<long> { AttrHp }, attrVal = new List<long> { target.hp }, diffHP = new List<long> { -damage },
        });
        if (target.hp == 0)
        {
            Die(room, target, caster);
            return;
        }
        foreach (var b in skill.buffs)
        {
            if (b.rate >= 1 || Random.Shared.NextDouble() < b.rate) BuffOn(room, caster, target, b.id, b.time);
        }
    }

    void BuffOn(Room room, Member caster, Member target, long buffId, double seconds)
    {
        target.buffs[buffId] = seconds > 0 ? DateTime.UtcNow.AddSeconds(seconds) : DateTime.MaxValue;
        PushAll(room, Protocol.sc_obj_buff_on.Tag, new sc_obj_buff_on.request
        {
            buff = new PBuff { attacker = caster.index, attacked = target.index, buffId = buffId, t = (long)Math.Ceiling(seconds), paramStr = "" },
        });
    }

    void BuffOff(Room room, Member m, long buffId)
    {
        m.buffs.Remove(buffId);
        PushAll(room, Protocol.sc_obj_buff_off.Tag, new sc_obj_buff_off.request { index = m.index, buffId = buffId });
    }

    /// <summary>
    /// The killer scores; the victim's other attackers of the killer's team get an assist, each told its new total.
    /// </summary>
    void Die(Room room, Member victim, Member killer)
    {
        victim.dead = true;
        victim.deaths++;
        killer.kills++;
        killer.combo++;
        long bounty = victim.combo + 1;
        victim.combo = 0;
        double relive = ReliveSeconds ?? Tables.ReliveSeconds(room.sceneProto);
        victim.reliveAt = DateTime.UtcNow.AddSeconds(relive);
        foreach (var buffId in victim.buffs.Keys.ToList()) BuffOff(room, victim, buffId);
        PushAll(room, Protocol.sc_object_die.Tag, new sc_object_die.request { index = victim.index, pos = victim.pos, killer = killer.index, reliveTime = (long)Math.Ceiling(relive) });
        foreach (var helper in room.members.Where(x => x != killer && x.team == killer.team && victim.attackers.Contains(x.index)))
        {
            helper.assists++;
            if (!helper.bot) helper.owner.Push(Protocol.sc_update_assists.Tag, new sc_update_assists.request { total_assists = helper.assists });
        }
        victim.attackers.Clear();
        Ranks(room);
        if (Tables.SceneType(room.sceneProto) == 52)
        {
            // Bounty: the killer's team takes the victim's bounty (its kill combo plus one).
            room.score[killer.team] += bounty;
            PushAll(room, Protocol.sc_bounty_data.Tag, new sc_bounty_data.request
            {
                scores = room.score.ToList(), stars = room.members.Select(m => new sc_bounty_data.request.UserStar { userindex = m.index, star = m.combo }).ToList(),
            });
        }
        if (killer.kills >= ScoreLimit) End(room);
    }

    /// <summary>Called each tick in play: the dead whose time has come relive at their spawn, ended buffs go off.</summary>
    void Timers(Room room)
    {
        var now = DateTime.UtcNow;
        if (Tables.SceneType(room.sceneProto) == 54) Areas(room);
        foreach (var m in room.members)
        {
            foreach (var buff in m.buffs.Where(b => b.Value <= now).Select(b => b.Key).ToList()) BuffOff(room, m, buff);
            if (!m.dead || now < m.reliveAt) continue;
            m.dead = false;
            m.hp = m.maxHp;
            m.pos = m.spawn;
            m.move = null;
            PushAll(room, Protocol.sc_obj_relive.Tag, new sc_obj_relive.request { index = m.index, pos = m.pos });
            PushAll(room, Protocol.sc_object_attr_change.Tag, new sc_object_attr_change.request
            {
                index = new List<long> { m.index }, attrId = new List<long> { AttrHp }, attrVal = new List<long> { m.hp },
            });
        }
    }

    /// <summary>
    /// Resource areas, each tick: a team alone in an area's range seizes it (maxSeize in readtime seconds)
    /// while the other's seize falls, and owns it at maxSeize; each second an owned area adds resources
    /// to its team. Every change is pushed.
    /// </summary>
    void Areas(Room room)
    {
        room.areas ??= Tables.Areas();
        foreach (var a in room.areas)
        {
            var inside = room.members.Where(m => !m.dead && Distance(m.pos, a.pos) <= a.range).ToList();
            long[] count = { inside.Count(m => m.team == 0), inside.Count(m => m.team == 1) }, seize = (long[])a.seize.Clone();
            if ((count[0] > 0) != (count[1] > 0))
            {
                int t = count[0] > 0 ? 0 : 1;
                a.seize[t] = Math.Min(a.max, a.seize[t] + a.perTick);
                a.seize[1 - t] = Math.Max(0, a.seize[1 - t] - a.perTick);
                if (a.seize[t] == a.max && a.owner != t)
                {
                    a.owner = t;
                    PushAll(room, Protocol.sc_seize_res_area.Tag, new sc_seize_res_area.request { area_id = a.id, userindexs = inside.Where(m => m.team == t).Select(m => m.index).ToList() });
                }
            }
            if (count.SequenceEqual(a.count) && seize.SequenceEqual(a.seize)) continue;
            a.count = count;
            PushAll(room, Protocol.sc_sync_res_area.Tag, new sc_sync_res_area.request { area_id = a.id, cur_team = a.owner, team_seize = a.seize.ToList(), team_mem_count = count.ToList() });
        }
        if (DateTime.UtcNow < room.nextRes || !room.areas.Any(a => a.owner >= 0)) return;
        room.nextRes = DateTime.UtcNow.AddSeconds(1);
        foreach (var a in room.areas.Where(a => a.owner >= 0)) room.score[a.owner] += ResPerSecond;
        PushAll(room, Protocol.sc_sync_team_res.Tag, new sc_sync_team_res.request { res = room.score.ToList() });
    }

    static List<Member> Ranked(Room room) => room.members.OrderByDescending(m => m.kills).ThenBy(m => m.deaths).ThenBy(m => m.index).ToList();

    void Ranks(Room room)
    {
        var list = Ranked(room).Select((m, i) => new sc_rank_list.request.Rank { userindex = m.index, score = m.kills, rank = i + 1 }).ToList();
        PushAll(room, Protocol.sc_rank_list.Tag, new sc_rank_list.request { ranklist = list });
    }

    /// <summary>A run starts (state 1) or ends where the member stands (state 3); everyone is told.</summary>
    void Run(Session s, long index, Position stopAt)
    {
        var room = s.room;
        var m = room?.members.FirstOrDefault(x => x.index == index);
        if (m == null) return;
        if (stopAt != null) m.pos = stopAt;
        PushAll(room, Protocol.sc_player_run_reply.Tag, new sc_player_run_reply.request { index = index, energy = Tables.Energy(m.weapon), state = stopAt == null ? 1 : 3 });
    }

    /// <summary>A watcher who stops watching (the lobby's leave-watch) is out of its room, and its session ends: the client's next watch or follow connects again.</summary>
    public void StopWatching(string userid)
    {
        lock (gate)
            foreach (var s in rooms.SelectMany(r => r.sessions).Where(x => x.watching && x.userid == userid).ToList())
            {
                Leave(s);
                s.tcp.Close();
            }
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

/// <summary>
/// The shipped tables the fights are settled with: weapon level attributes, skills (range, "main"
/// damage and buffs), the damage factors and the scenes' relive time.
/// </summary>
static class Tables
{
    public class SkillRow { public double range; public int damageType; public float value, fix; public List<(long id, double rate, double time)> buffs = new List<(long, double, double)>(); }

    static readonly Dictionary<long, JsonElement> levels = Read("weapon_level_attr_new.json"), skills = Read("skill_conf_new.json"),
        scenes = Read("scene_conf_n.json"), weapons = Read("weapon.json"), sceneObjects = Read("scene_object_conf_c.json");
    static readonly Dictionary<int, float> factors = File.ReadAllLines(Path.Combine(UnityEngine.Application.streamingAssetsPath, "config", "roleAttrFactor_conf.txt"))
        .Skip(1).Select(l => l.Split('\t')).Where(c => c.Length >= 2).ToDictionary(c => int.Parse(c[0]), c => float.Parse(c[1], System.Globalization.CultureInfo.InvariantCulture));

    static Dictionary<long, JsonElement> Read(string file)
    {
        using var doc = JsonDocument.Parse(File.ReadAllText(Path.Combine(UnityEngine.Application.streamingAssetsPath, "config", file)));
        return doc.RootElement.EnumerateObject().ToDictionary(p => long.Parse(p.Name), p => p.Value.Clone());
    }

    /// <summary>Level 1 of the weapon (row id weapon·100 + 1), else the first row.</summary>
    public static (long life, long att) Level(long weapon)
    {
        var row = levels.TryGetValue(weapon * 100 + 1, out var r) ? r : levels.Values.First();
        return (row.GetProperty("life").GetInt64(), row.GetProperty("norAtk").GetInt64());
    }

    public static long Energy(long weapon) => weapons.TryGetValue(weapon, out var w) ? w.GetProperty("energy").GetInt64() : 0;

    /// <summary>The scene's object rows as plain objects of their types (indexes from 1001), each in its row's force.</summary>
    public static IEnumerable<PObject> SceneObjects(long scene) => !sceneObjects.TryGetValue(scene, out var v) ? Enumerable.Empty<PObject>()
        : v.GetProperty("objs").EnumerateArray().Select((o, i) => new PObject
        {
            index = 1001 + i, otype = o.GetProperty("otype").GetInt64(), protoId = o.GetProperty("protoid").GetInt64(), team = o.GetProperty("force").GetInt64(),
            pos = Pos(o),
            sex = 0, icon = "", nickname = "", killcombo = 0, title = 0, attrs = new List<Attr>(), user_skin = new List<PRole_skin>(),
        });

    /// <summary>A row's "pos" (units) as the wire's position (thousandths).</summary>
    static Position Pos(JsonElement row)
    {
        JsonElement p = row.GetProperty("pos");
        return new Position { x = (long)(p.GetProperty("x").GetDouble() * 1000), y = (long)(p.GetProperty("y").GetDouble() * 1000), z = (long)(p.GetProperty("z").GetDouble() * 1000) };
    }

    public static long SceneType(long scene) => scenes.TryGetValue(scene, out var v) ? v.GetProperty("stype").GetInt64() : 0;

    /// <summary>The resource areas of flagtower_conf: position, range, maxSeize reached in readtime seconds of 100 ms ticks.</summary>
    public static List<BattleServer.Area> Areas() => Read("flagtower_conf.json").Select(t => new BattleServer.Area
    {
        id = t.Key, range = t.Value.GetProperty("range").GetDouble(), max = t.Value.GetProperty("maxSeize").GetInt64(),
        perTick = t.Value.GetProperty("maxSeize").GetInt64() / (t.Value.GetProperty("readtime").GetInt64() * 10),
        pos = Pos(t.Value),
    }).ToList();

    public static int Places(long scene) => scenes.TryGetValue(scene, out var v) ? v.GetProperty("person_num").GetInt32() : 0;

    public static double ReliveSeconds(long scene) => scenes.TryGetValue(scene, out var v) ? v.GetProperty("resurTime").GetDouble() : 5;

    public static SkillRow Skill(long id)
    {
        if (!skills.TryGetValue(id, out var v)) return null;
        var row = new SkillRow { range = v.GetProperty("range").GetDouble() };
        if (v.GetProperty("lv1").TryGetProperty("main", out var main))
        {
            row.damageType = main[0].GetInt32();
            row.value = main[1].GetSingle();
            row.fix = main[2].GetSingle();
        }
        if (v.GetProperty("buffs").ValueKind == JsonValueKind.Object && v.GetProperty("buffs").TryGetProperty("main", out var b))
            row.buffs.Add((b[0].GetInt64(), b[1].GetDouble(), b[2].GetDouble()));
        return row;
    }

    static float Factor(int id) => factors.TryGetValue(id, out var f) ? f : 0;

    /// <summary>
    /// DamSettle's damage with the members' attributes (no increase, decrease, addition or crit):
    /// basic f1·att²/(f2·att + f3·def) × value + fix, else value × the target's max hp + fix; rounded up.
    /// </summary>
    public static long Damage(SkillRow skill, float att, float def, float targetMaxHp)
    {
        float value = skill.damageType == 1 ? skill.value * (Factor(1001) * (att * att / (Factor(1002) * att + Factor(1003) * def))) + skill.fix
            : targetMaxHp * skill.value + skill.fix;
        return (long)Math.Ceiling(value);
    }
}

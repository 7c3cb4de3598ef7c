// Lobby part of the server stand-in for the social screens (player space, friends, chat, rank,
// shop, team and match): answers computed from the players kept in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Engine;

public partial class LobbyServer
{
    /// <summary>What the social screens keep of a player, by roleId.</summary>
    class Social
    {
        public Session session;
        public string nick;
        public sbyte sex = 1;
        public int cup, maxCup, champions, gun, teamId;
        public List<int> follows = new List<int>(), likes = new List<int>(), contacts = new List<int>();
        public Dictionary<int, string> remarks = new Dictionary<int, string>();
        public List<Proto_p_item> guns = new List<Proto_p_item>();
    }

    class Team
    {
        public int id;
        public List<int> members = new List<int>();
    }

    public const double TeamMatchSeconds = 1;   // a team's match is filled with robots after this
    public const int CupsPerWin = 10;           // cups a won match adds
    public const int LobbyScene = 1;            // the scene a watcher goes back to (scene_conf_n 1, the login scene)
    public BattleServer Battle;                 // the battle part of this process, whose rooms watch and follow look in

    readonly Dictionary<int, Social> social = new Dictionary<int, Social>();
    readonly Dictionary<int, Team> teams = new Dictionary<int, Team>();
    int nextTeamId = 1, nextVoiceId = 1, nextMatchId = 1;
    static List<StoreVo> shop;
    static Dictionary<int, DanVo> dans;

    /// <summary>Answers one social request; false when the message is not one of them.</summary>
    bool HandleSocial(Session s, int id, ByteArray b)
    {
        var me = s.player;
        if (me == null || !me.hasRole) return false;
        Of(me).session = s;
        switch (id)
        {
            case 1555: SendDetail(s, Find(b.ReadInt())); break;
            case 1382: SendGrade(s, Find(b.ReadInt())); break;
            case 1557: Follow(me, Find(b.ReadInt()), true); break;
            case 1558: Follow(me, Find(b.ReadInt()), false); break;
            case 1559: Like(me, Find(b.ReadInt())); break;
            case 1384: SetInfo(s, b.ReadString(), b.ReadString(), b.ReadByte()); break;
            case 1560: SendFriends(s, 1561, b.ReadInt(), Of(me).follows); break;
            case 1564: SendFriends(s, 1565, b.ReadInt(), Fans(me.roleId)); break;
            case 1568: Search(s, Find(b.ReadInt())); break;
            case 1570: Remark(s, b.ReadInt(), b.ReadString()); break;
            case 2315: s.Send(2316, o => WriteBriefs(o, Of(me).contacts)); break;
            case 2305: PrivateChat(s, Find(b.ReadInt()), b.ReadString(), ReadBytes(b)); break;
            case 6145: SendRank(s, b.ReadInt()); break;
            case 5377: Exchange(s, b.ReadInt()); break;
            case 5379: Equip(s, b.ReadInt()); break;
            case 3588: s.Send(3589, o => WriteBriefs(o, Of(me).follows.Where(f => Online(f) != null))); break;
            case 3596: Invite(s, Find(b.ReadInt())); break;
            case 3598: JoinTeam(me, b.ReadInt(), b.ReadByte()); break;
            case 3593: LeaveTeam(me); break;
            case 3595: MatchTeam(me, b.ReadInt()); break;
            case 641: Enter(s, b, 642, false); break;
            case 645: Enter(s, b, 646, true); break;
            case 647:
                Battle?.StopWatching(me.roleId.ToString());
                SendScene(s, LobbyScene, 0);
                break;
            default: return false;
        }
        return true;
    }

    /// <summary>
    /// Follow-enter (642) or watch (646) of the player roleId in the battle room it plays in: the result
    /// (BattleServer.Join), then, when it goes, for a watch the scene entry naming that player's member index
    /// as the one observed, and the enter answer (269) on which the client connects to the battle server,
    /// which seats it in that room.
    /// </summary>
    void Enter(Session s, ByteArray b, int reply, bool watch)
    {
        int roleId = b.ReadInt(), skill = s.player.skillId;
        string name = s.player.name;
        sbyte proto = s.player.proto;
        if (!watch)
        {
            skill = b.ReadInt();
            name = b.ReadString();
            proto = b.ReadByte();
        }
        int result = Battle?.Join(s.player.roleId.ToString(), roleId.ToString(), watch) ?? 1;
        s.Send(reply, o => { o.WriteInt(roleId); o.WriteInt(result); });
        if (result != 0) return;
        if (watch && Battle.Playing(roleId.ToString()) is { } at) SendScene(s, (int)at.scene, (int)at.index);
        s.Send(269, o => { o.WriteInt(skill); o.WriteString(name); o.WriteByte(proto); });
    }

    /// <summary>
    /// The scene entry (Enter_scene, 521) at the scene's origin, no force or sync. In a scene the client runs
    /// (PVE, type 11 to 50) the player is alone, so it is the judge.
    /// </summary>
    static void SendScene(Session s, int scene, int observed)
    {
        long type = Tables.SceneType(scene);
        sbyte judge = (sbyte)(type >= 11 && type <= 50 ? 1 : 0);
        s.Send(521, o => { o.WriteShort((short)scene); o.WriteFloat(0); o.WriteFloat(0); o.WriteFloat(0); o.WriteByte(0); o.WriteByte(judge); o.WriteByte(0); o.WriteInt(observed); });
    }

    /// <summary>
    /// A match's results (BattleServer.Ended, by user id, the role id): a win adds cups and a champion, and
    /// the winner, when online, gets its new grade (1383).
    /// </summary>
    public void Result(List<(string userid, bool win)> results)
    {
        lock (gate)
            foreach (var (userid, win) in results)
            {
                var p = players.Values.FirstOrDefault(x => x.hasRole && x.roleId.ToString() == userid);
                if (p == null || !win) continue;
                var x = Of(p);
                x.cup += CupsPerWin;
                x.maxCup = Math.Max(x.maxCup, x.cup);
                x.champions++;
                var online = Online(p.roleId);
                if (online != null) SendGrade(online, p);
            }
    }

    Social Of(Player p)
    {
        if (!social.TryGetValue(p.roleId, out var x)) social[p.roleId] = x = new Social { nick = p.name };
        return x;
    }

    Player Find(int roleId) => players.Values.FirstOrDefault(p => p.roleId == roleId && p.hasRole);

    Session Online(int roleId) => social.TryGetValue(roleId, out var x) && x.session != null && x.session.tcp.Connected ? x.session : null;

    List<int> Fans(int roleId) => social.Where(x => x.Value.follows.Contains(roleId)).Select(x => x.Key).ToList();

    List<int> Likers(int roleId) => social.Where(x => x.Value.likes.Contains(roleId)).Select(x => x.Key).ToList();

    static List<sbyte> ReadBytes(ByteArray b)
    {
        var list = new List<sbyte>();
        for (int i = b.ReadShort(); i > 0; i--) list.Add(b.ReadByte());
        return list;
    }

    /// <summary>The tier and star a cup count reaches (newsan_conf).</summary>
    static (int grade, int star) Grade(int cup)
    {
        dans ??= JSONReader.ReadConfigs<int, DanVo>("newsan_conf", "newsan_conf");
        var best = (grade: 1, star: 0);
        foreach (var d in dans.Values)
            for (int i = 0; i <= d.starNum; i++)
                if (cup >= d.score[i] && (d.id > best.grade || d.id == best.grade && i > best.star)) best = (d.id, i);
        return best;
    }

    Proto_p_role_brief_info Brief(Player p)
    {
        var x = Of(p);
        var g = Grade(x.cup);
        return new Proto_p_role_brief_info { roleId = p.roleId, roleProto = p.proto, roleName = p.name, nick = x.nick, sign = p.sign, sex = x.sex, photo_id = p.photoId, grade = g.grade, star = g.star, cup = x.cup, skill_id = p.skillId };
    }

    void WriteBriefs(ByteArray o, IEnumerable<int> roleIds)
    {
        var list = roleIds.Select(Find).Where(p => p != null).ToList();
        o.WriteShort((short)list.Count);
        foreach (var p in list) Brief(p).write(o);
    }

    // Player space

    void SendDetail(Session s, Player p)
    {
        if (p == null) return;
        var x = Of(p);
        var likers = Likers(p.roleId);
        s.Send(1556, o =>
        {
            o.WriteInt(p.roleId);
            o.WriteInt(Fans(p.roleId).Count);
            o.WriteInt(x.follows.Count);
            o.WriteInt(x.likes.Count);
            o.WriteInt(likers.Count);
            o.WriteInt(0);
            WriteBriefs(o, likers.AsEnumerable().Reverse().Take(10));
            o.WriteByte((sbyte)(Of(s.player).follows.Contains(p.roleId) ? 1 : 0));
            o.WriteByte((sbyte)(Of(s.player).likes.Contains(p.roleId) ? 1 : 0));
        });
    }

    void SendGrade(Session s, Player p)
    {
        if (p == null) return;
        var x = Of(p);
        var g = Grade(x.cup);
        s.Send(1383, o =>
        {
            o.WriteInt(p.roleId);
            o.WriteString(p.name);
            o.WriteInt(g.grade);
            o.WriteInt(g.star);
            o.WriteInt(x.cup);
            foreach (int v in new[] { 0, 0, 0, 0, Grade(x.maxCup).grade, x.champions, 0 }) o.WriteInt(v); // honorGold .. total_kill
            o.WriteString(x.nick);
            o.WriteString(p.sign);
            o.WriteByte(x.sex);
            o.WriteInt(p.photoId);
            o.WriteInt(x.maxCup);
        });
    }

    void Follow(Player me, Player p, bool on)
    {
        var list = Of(me).follows;
        if (p == null || p == me) return;
        list.Remove(p.roleId);
        if (on) list.Add(p.roleId);
    }

    void Like(Player me, Player p)
    {
        if (p != null && p != me && !Of(me).likes.Contains(p.roleId)) Of(me).likes.Add(p.roleId);
    }

    void SetInfo(Session s, string nick, string sign, sbyte sex)
    {
        var x = Of(s.player);
        bool ok = !string.IsNullOrEmpty(nick);
        if (ok)
        {
            x.nick = nick;
            s.player.sign = sign;
            x.sex = sex;
        }
        s.Send(1385, o => { o.WriteByte((sbyte)(ok ? 0 : 1)); o.WriteString(x.nick); o.WriteString(s.player.sign); o.WriteByte(x.sex); });
    }

    // Friends: pages of 8

    void SendFriends(Session s, int reply, int page, List<int> roleIds)
    {
        var me = Of(s.player);
        var list = roleIds.Select(Find).Where(p => p != null).ToList();
        var shown = list.Skip(Math.Max(page - 1, 0) * 8).Take(8).ToList();
        s.Send(reply, o =>
        {
            o.WriteInt(list.Count);
            o.WriteShort((short)shown.Count);
            foreach (var p in shown)
            {
                var x = Of(p);
                var g = Grade(x.cup);
                me.remarks.TryGetValue(p.roleId, out string remark);
                new Proto_p_concern_fan_info
                {
                    roleId = p.roleId, roleProto = p.proto, roleName = p.name, grade = g.grade, online = (sbyte)(Online(p.roleId) != null ? 1 : 0),
                    concern = (sbyte)(me.follows.Contains(p.roleId) ? 1 : 0), nick = x.nick, sign = p.sign, sex = x.sex, photo_id = p.photoId,
                    star = g.star, remarkName = remark ?? "", cup = x.cup
                }.write(o);
            }
        });
    }

    void Search(Session s, Player p)
    {
        var info = p != null ? Brief(p) : new Proto_p_role_brief_info();
        bool concern = p != null && Of(s.player).follows.Contains(p.roleId);
        s.Send(1569, o => { o.WriteByte((sbyte)(p != null ? 0 : 1)); info.write(o); o.WriteByte((sbyte)(concern ? 1 : 0)); });
    }

    void Remark(Session s, int roleId, string name)
    {
        bool ok = Find(roleId) != null && !string.IsNullOrEmpty(name);
        if (ok) Of(s.player).remarks[roleId] = name;
        s.Send(1571, o => { o.WriteInt(roleId); o.WriteString(name); o.WriteByte((sbyte)(ok ? 0 : 1)); });
    }

    // Private chat: delivered to the receiver when online; with voice also echoed to the sender

    void PrivateChat(Session s, Player to, string msg, List<sbyte> voice)
    {
        var from = s.player;
        if (to == null || to == from) return;
        foreach (var (a, c) in new[] { (from, to), (to, from) })
        {
            Of(a).contacts.Remove(c.roleId);
            Of(a).contacts.Insert(0, c.roleId);
        }
        int voiceId = voice.Count > 0 ? nextVoiceId++ : 0;
        Action<ByteArray> body = o =>
        {
            o.WriteInt(from.roleId);
            o.WriteString(from.name);
            o.WriteString(Of(from).nick);
            o.WriteByte(0);
            o.WriteByte(from.lv);
            o.WriteByte(from.proto);
            o.WriteString(msg);
            o.WriteInt(voiceId);
            o.WriteShort((short)voice.Count);
            foreach (sbyte v in voice) o.WriteByte(v);
            o.WriteInt(Now);
            o.WriteInt(from.photoId);
            o.WriteString("");
        };
        Online(to.roleId)?.Send(2306, body);
        if (voiceId != 0) s.Send(2306, body);
    }

    // Rank: 1001 cups, 1002 best cups, 1003 fans, 1004 champion count; the best 50

    void SendRank(Session s, int rankId)
    {
        var me = Of(s.player);
        Func<Player, int> key = rankId switch
        {
            1002 => p => Of(p).maxCup,
            1003 => p => Fans(p.roleId).Count,
            1004 => p => Of(p).champions,
            _ => p => Of(p).cup,
        };
        var top = players.Values.Where(p => p.hasRole).OrderByDescending(key).ThenBy(p => p.roleId).Take(50).ToList();
        var month = new DateTime(DateTime.UtcNow.Year, DateTime.UtcNow.Month, 1, 0, 0, 0, DateTimeKind.Utc);
        s.Send(6146, o =>
        {
            o.WriteInt(rankId);
            o.WriteInt(top.IndexOf(s.player) + 1);
            o.WriteShort((short)top.Count);
            for (int i = 0; i < top.Count; i++)
            {
                var p = top[i];
                var x = Of(p);
                var g = Grade(x.cup);
                new Proto_rankplayerinfo
                {
                    roleID = p.roleId, nick = x.nick, grade = g.grade, ranking = i + 1, cup = x.cup, max_cup = x.maxCup, star = g.star, position = p.position,
                    sex = x.sex, photo_id = p.photoId, isConcern = (sbyte)(me.follows.Contains(p.roleId) ? 1 : 0), fans = Fans(p.roleId).Count, champion_count = x.champions
                }.write(o);
            }
            o.WriteInt((int)new DateTimeOffset(month).ToUnixTimeSeconds());
            o.WriteInt((int)new DateTimeOffset(month.AddMonths(1).AddSeconds(-1)).ToUnixTimeSeconds());
            o.WriteInt(Now);
        });
    }

    // Shop: the stock of shop_conf, paid in the role's coins (gold)

    void Exchange(Session s, int shopId)
    {
        shop ??= TextReader.ReadConfigList<StoreVo>("shop_conf", "shop_conf");
        var vo = shop.FirstOrDefault(v => v.id == shopId);
        var x = Of(s.player);
        if (vo == null) return;
        int result = x.guns.Any(g => g.itemId == vo.itemId) ? 1 : s.player.gold < vo.money ? 2 : 0;
        if (result == 0)
        {
            s.player.gold -= vo.money;
            string[] use = vo.useTime.Split(new[] { '{', '}', ',' }, StringSplitOptions.RemoveEmptyEntries);
            int seconds = use.Length > 1 && use[0] == "2" ? int.Parse(use[1]) : 0;
            x.guns.Add(new Proto_p_item { itemId = vo.itemId, endTime = seconds > 0 ? Now + seconds : 0 });
            s.Send(1285, o => { o.WriteByte((sbyte)vo.itemType); o.WriteInt(s.player.gold); o.WriteShort((short)-vo.money); });
        }
        s.Send(5378, o =>
        {
            o.WriteInt(shopId);
            o.WriteInt(result);
            o.WriteShort((short)x.guns.Count);
            foreach (var g in x.guns) g.write(o);
        });
    }

    void Equip(Session s, int gunId)
    {
        var x = Of(s.player);
        bool ok = gunId == 0 || x.guns.Any(g => g.itemId == gunId);
        if (ok) x.gun = gunId;
        s.Send(5380, o => { o.WriteInt(gunId); o.WriteInt(ok ? 0 : 1); });
    }

    // Team and match: an invite makes the inviter's team; accepting joins it

    void SendTeam(Team t)
    {
        foreach (int m in t.members)
            Online(m)?.Send(3585, o =>
            {
                o.WriteInt(t.id);
                o.WriteInt(t.members[0]);
                o.WriteShort((short)t.members.Count);
                foreach (var p in t.members.Select(Find)) new Proto_p_team_role_info { nick = Of(p).nick, photo_id = p.photoId }.write(o);
            });
    }

    void Invite(Session s, Player to)
    {
        var me = Of(s.player);
        if (to == null || to == s.player) return;
        if (!teams.ContainsKey(me.teamId))
        {
            var t = new Team { id = nextTeamId++ };
            t.members.Add(s.player.roleId);
            teams[t.id] = t;
            me.teamId = t.id;
            s.Send(3587, o => o.WriteInt(t.id));
            SendTeam(t);
        }
        Online(to.roleId)?.Send(3597, o => { o.WriteInt(s.player.roleId); o.WriteString(me.nick); o.WriteInt(me.teamId); o.WriteInt(0); });
    }

    void JoinTeam(Player me, int teamId, sbyte result)
    {
        if (result != 0 || !teams.TryGetValue(teamId, out var t) || t.members.Count >= 5 || t.members.Contains(me.roleId)) return;
        LeaveTeam(me);
        t.members.Add(me.roleId);
        Of(me).teamId = t.id;
        SendTeam(t);
    }

    void LeaveTeam(Player me)
    {
        var x = Of(me);
        if (!teams.TryGetValue(x.teamId, out var t)) return;
        t.members.Remove(me.roleId);
        x.teamId = 0;
        if (t.members.Count == 0) teams.Remove(t.id);
        else SendTeam(t);
        Online(me.roleId)?.Send(3585, o => { o.WriteInt(0); o.WriteInt(0); o.WriteShort(0); });
    }

    /// <summary>The team (or the player alone) is red; robots fill both sides to five.</summary>
    void MatchTeam(Player me, int type)
    {
        var members = teams.TryGetValue(Of(me).teamId, out var t) ? t.members.ToList() : new List<int> { me.roleId };
        int matchId = nextMatchId++;
        foreach (int m in members) Online(m)?.Send(3599, o => { o.WriteInt(type); o.WriteByte(0); });
        Task.Delay(TimeSpan.FromSeconds(TeamMatchSeconds)).ContinueWith(_ =>
        {
            lock (gate)
            {
                var robot = new Proto_p_role_brief_info { roleName = "", nick = "", sign = "", grade = 1 };
                foreach (int m in members)
                    Online(m)?.Send(3600, o =>
                    {
                        o.WriteShort(1);
                        o.WriteInt(matchId);
                        WriteBriefs(o, members);
                        foreach (int n in new[] { 5 - members.Count, 0, 5 })
                        {
                            o.WriteShort((short)n);
                            for (int i = 0; i < n; i++) robot.write(o);
                        }
                    });
            }
        });
    }
}

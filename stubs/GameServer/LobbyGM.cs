// Lobby part of the server stand-in for the GM commands ("$$..." sent as chat): each changes the
// player's state kept in memory and sends the updates the client's handlers read.
using System;
using System.Collections.Generic;
using System.Linq;
using Engine;

public partial class LobbyServer
{
    /// <summary>What the GM commands change beyond Player: money by type (type 1 is Player.gold), items, tasks, scene.</summary>
    public class GMState
    {
        public Dictionary<int, int> money = new Dictionary<int, int>(), items = new Dictionary<int, int>();
        public HashSet<int> finishedTasks = new HashSet<int>();
        public int mainTask, sceneId, joyX, joyY;
        public bool pvpSigned;
    }

    public readonly Dictionary<Player, GMState> gm = new Dictionary<Player, GMState>();

    /// <summary>Answers a "$$" chat command; false (read position kept) when the message is not one.</summary>
    bool HandleGM(Session s, int id, ByteArray b)
    {
        if (id != 2307 || s.player == null) return false;
        int start = b.Postion;
        b.ReadByte();
        string text = b.ReadString();
        if (!text.StartsWith("$$"))
        {
            b.Postion = start;
            return false;
        }
        var p = s.player;
        if (!gm.TryGetValue(p, out var st)) gm[p] = st = new GMState();
        string[] words = text.Substring(2).Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        int[] n = new int[words.Length];
        for (int i = 1; i < words.Length; i++)
        {
            if (!int.TryParse(words[i], out n[i])) { ServError(s, 2053); return true; }
        }
        int need = words.Length == 0 ? -1 : words[0].ToLower() switch
        {
            "add_money" or "add_item" or "joy" => 2, "add_gold" or "finish_task" or "skip_task" or "scene" or "enter_scene" => 1, "pvp" => 0, _ => -1
        };
        if (need < 0) { ServError(s, 110); return true; }
        if (words.Length - 1 < need) { ServError(s, 2053); return true; }
        switch (words[0].ToLower())
        {
            case "add_gold": AddMoney(s, st, 1, n[1]); break;
            case "add_money": AddMoney(s, st, n[1], n[2]); break;
            case "add_item":
                st.items[n[1]] = st.items.GetValueOrDefault(n[1]) + n[2];
                var owned = st.items.Where(x => x.Value > 0).Select(x => new Proto_p_item { itemId = x.Key }).ToList();
                s.Send(5378, o => { o.WriteInt(0); o.WriteInt(1); o.WriteShort((short)owned.Count); owned.ForEach(x => x.write(o)); });
                break;
            case "joy": st.joyX = n[1]; st.joyY = n[2]; break;
            case "finish_task": st.finishedTasks.Add(n[1]); break;
            case "skip_task": st.mainTask = n[1]; break;
            case "pvp":
                st.pvpSigned = true;
                s.Send(2562, o => { o.WriteInt(1); o.WriteByte(1); o.WriteByte(1); });
                break;
            default:
                st.sceneId = n[1];
                SendScene(s, n[1], 0);
                break;
        }
        return true;
    }

    void AddMoney(Session s, GMState st, int type, int count)
    {
        int value = (type == 1 ? s.player.gold : st.money.GetValueOrDefault(type)) + count;
        if (type == 1) s.player.gold = value;
        else st.money[type] = value;
        s.Send(1285, o => { o.WriteByte((sbyte)type); o.WriteInt(value); o.WriteShort(0); });
    }

    /// <summary>The error reply the client shows as a tip: 110 unknown command, 2053 bad arguments.</summary>
    static void ServError(Session s, int code)
    {
        s.Send(261, o => { o.WriteInt(2307); o.WriteShort((short)code); o.WriteShort(0); });
    }
}

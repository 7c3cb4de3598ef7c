/*
 * Drives the lobby's social screens as a user would. Each test starts the program up to the lobby
 * and opens second clients over raw lobby sockets. It clicks buttons by their hierarchy path and
 * runs frames until text shows or a reply reaches the second client. Peer keeps every packet its
 * thread reads and hands out the first one with a given id. FriendRow and JoinATeam build the
 * follow and team states that several tests start from. InABattle seats a peer alone in a battle
 * room and puts the battle settings back afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using Engine;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The lobby's social screens, opened from their buttons, against the server stand-in; the second
/// player is a Peer.
/// </summary>
public class SocialTests
{
    /// <summary>A second client: a raw socket speaking the lobby protocol with the game's own messages.</summary>
    class Peer
    {
        /// <summary>
        /// Shared across all peers in the process, so every peer gets its own name: the first is
        /// 友人1号, the next 友人2号.
        /// </summary>
        static int count;
        readonly TcpClient tcp;
        readonly List<byte[]> packets = new List<byte[]>();
        public readonly string Name = "友人" + ++count + "号";
        public readonly int RoleId;

        public Peer()
        {
            // Each peer has its own connection and receiver thread. The background thread does not
            // keep the process alive after the tests.
            tcp = new TcpClient("127.0.0.1", Servers.LobbyPort);
            new Thread(Receive) { IsBackground = true }.Start();
            Send(new Proto_C2S_Login_Login { acc = "peer_" + Name });
            Send(new Proto_C2S_Login_CreateRole { roleProto = 1, roleName = Name });
            var info = new Proto_S2C_Login_RoleBaseInfo();
            // Waits up to five seconds for the role info reply, which holds the role id the server
            // gave this peer.
            Assert.True(SpinWait.SpinUntil(() => Got(260, info), 5000));
            RoleId = info.roleId;
            // As the game after its login: its own counts, which also tell the server it is online.
            Send(new Proto_C2S_Friend_Detail_num { roleId = RoleId });
            // The constructor only returns once the server has answered the counts request.
            Assert.True(SpinWait.SpinUntil(() => Got(1556, new Proto_S2C_Friend_Detail_num()), 5000));
        }

        public void Send(ProtoBase msg)
        {
            var b = new ByteArray();
            msg.write(b);
            // Writes the index back to 0 before the buffer goes out on the socket.
            b.WriteIndex(0);
            tcp.GetStream().Write(b.Buff, 0, b.Length);
        }

        void Receive()
        {
            try
            {
                while (true)
                {
                    // Each packet is a two-byte big-endian length followed by that many bytes. For
                    // example, the head bytes 0x01 0x04 give a body of 260 bytes.
                    byte[] head = Take(2), body = Take(head[0] << 8 | head[1]);
                    // Stores the head together with the body, so Got can read the message id at
                    // bytes 2 and 3 of the stored packet.
                    lock (packets) packets.Add(head.Concat(body).ToArray());
                }
            }
            catch (Exception) { }
        }

        byte[] Take(int n)
        {
            var b = new byte[n];
            // Read may return fewer bytes than asked, so it loops until n bytes have come. A
            // closed socket returns 0, which throws and quietly ends the receiver loop.
            for (int i = 0, r; i < n; i += r) if ((r = tcp.GetStream().Read(b, i, n - i)) <= 0) throw new EndOfStreamException();
            return b;
        }

        /// <summary>True when a packet with the id has come: the first is read into msg and dropped.</summary>
        public bool Got(int id, ProtoBase msg)
        {
            lock (packets)
            {
                // Packets are kept in arrival order, so the oldest one with this id is taken
                // first. Packets with other ids stay for later calls.
                byte[] p = packets.FirstOrDefault(x => (x[2] << 8 | x[3]) == id);
                if (p == null) return false;
                packets.Remove(p);
                var b = new ByteArray();
                // The buffer is built from the stored packet minus its two-byte length head.
                // Reading then starts past the head and the id.
                b.CreateFromSocketBuff(p, (short)(p.Length - 2));
                b.Postion = 4;
                msg.read(b);
                return true;
            }
        }
    }

    /// <summary>The start up to the lobby, with the own profile (the tier reply) shown.</summary>
    static void Lobby()
    {
        // Reaching the lobby means the own profile has been shown.
        Play.Start();
        // Clears the nickname so the wait only succeeds on a value this start has received.
        DataEntry.roleModel.NickName = null;
        Assert.True(Play.Until(() => DataEntry.roleModel.NickName != null));
    }

    /// <summary>
    /// Paths are taken from UGUIRootCanvas. A missing object gives null, which the callers test for
    /// before using it.
    /// </summary>
    static Transform At(string path) => GameObject.Find("UGUIRootCanvas").transform.Find(path);

    /// <summary>
    /// Calls the button's click handler directly, with no raycast. The button still has to be
    /// active and interactable for its onClick to run.
    /// </summary>
    static void Click(string path) => At(path).GetComponent<Button>().OnPointerClick(new PointerEventData(EventSystem.current));

    /// <summary>
    /// GetComponentsInChildren skips inactive objects, so only visible texts under the path can
    /// match.
    /// </summary>
    static bool Shows(string path, string text) => At(path) != null && At(path).GetComponentsInChildren<Text>().Any(t => t.text.Contains(text));

    /// <summary>
    /// The id is shown after an XOR with the panel constant, in upper-case hex. The search field
    /// expects that form.
    /// </summary>
    static string Hex(int roleId) => (roleId ^ PanelConst.DEFAUT_INT).ToString("X");

    [Fact]
    public void AFanOpensFromTheFriendListAndIsFollowedAndLikedBack()
    {
        Lobby();
        var peer = new Peer();
        int me = DataEntry.roleModel.RoleId;
        // The peer follows the player, which makes the player's role one of the peer's fans.
        peer.Send(new Proto_C2S_Friend_Concern { roleId = me });
        Click("UGUILoginPanel/info/guanxi");
        Assert.True(Play.Until(() => At("UGUIFriendPanel") != null));
        Click("UGUIFriendPanel/tab/2");
        Assert.True(Play.Until(() => Shows("UGUIFriendPanel/2/list/grid", peer.Name)));
        // Only the first eight rows are searched. First throws when the peer's name is in none of
        // them.
        int row = Enumerable.Range(1, 8).First(i => Shows("UGUIFriendPanel/2/list/grid/item" + i, peer.Name));
        Click("UGUIFriendPanel/2/list/grid/item" + row);
        Assert.True(Play.Until(() => Shows("UGUIKongjianPanel/1/name", peer.Name)));
        Click("UGUIKongjianPanel/1/guanzhuBtn/normal");
        Click("UGUIKongjianPanel/1/zanBtn/normal");
        Click("UGUIFriendPanel/tab/1");
        Assert.True(Play.Until(() => Shows("UGUIFriendPanel/1/list/grid", peer.Name)));

        var fans = new Proto_S2C_Friend_Fan_list();
        var detail = new Proto_S2C_Friend_Detail_num();
        peer.Send(new Proto_C2S_Friend_Fan_list { page = 1 });
        peer.Send(new Proto_C2S_Friend_Detail_num { roleId = peer.RoleId });
        // The && makes the two waits run in order: first for the fan list, then for the counts.
        Assert.True(Play.Until(() => peer.Got(1565, fans)) && Play.Until(() => peer.Got(1556, detail)));
        Assert.Contains(fans.fan_list, f => f.roleId == me);
        // After one follow and one like by the player, the peer has one fan and one like, and the
        // player is its only recent liker.
        Assert.Equal((1, 1, me), (detail.fans_num, detail.liked_num, detail.last_liked_list.Single().roleId));
    }

    /// <summary>A peer the player follows (tab 1) or that follows the player (tab 2), and the path of its row in that list of the friend screen.</summary>
    static string FriendRow(int tab, out Peer peer)
    {
        Lobby();
        var friend = peer = new Peer();
        // On tab 1 the player follows the peer. Otherwise the peer follows the player, so it shows
        // on the fans tab.
        if (tab == 1) ProtoRequest.ReqGuanzhu(friend.RoleId);
        else friend.Send(new Proto_C2S_Friend_Concern { roleId = DataEntry.roleModel.RoleId });
        return FriendRow(tab, friend);
    }

    static string FriendRow(int tab, Peer friend)
    {
        Click("UGUILoginPanel/info/guanxi");
        Assert.True(Play.Until(() => At("UGUIFriendPanel") != null));
        Click("UGUIFriendPanel/tab/" + tab);
        string grid = "UGUIFriendPanel/" + tab + "/list/grid";
        Assert.True(Play.Until(() => Shows(grid, friend.Name)));
        // Returns the path of the first of the eight rows that shows the friend's name.
        return grid + "/item" + Enumerable.Range(1, 8).First(i => Shows(grid + "/item" + i, friend.Name));
    }

    [Fact]
    public void WatchingAPlayerInABattleEntersItsRoomsSceneAsObserverOfIt()
    {
        // The peer follows the player, so its row is on tab 2.
        Click(FriendRow(2, out Peer peer));
        Assert.True(Play.Until(() => Shows("UGUIKongjianPanel/1/name", peer.Name)));
        Click("UGUIKongjianPanel/1/watch");
        Assert.True(Play.Until(() => Shows("UITipCanvas/tip/info", StringFilterUtil.GetMsgByMessageID(1044))));   // in no battle yet
        // The foe shares the peer's role id, so watching the peer finds the foe's battle.
        InABattle(peer, foe =>
        {
            foe.Walk();
            // Watches twice, to show that a second watch after leaving opens a new connection.
            for (int watch = 1; watch <= 2; watch++)
            {
                Click("UGUIKongjianPanel/1/watch");
                // The scene loads on the lobby's scene entry and again on the room's entry. Once that is loaded, over its
                // own battle connection, it sees the match as it stands, the one it watches in focus.
                var loads = new HashSet<SceneBase>();
                EntityBase fighter = null;
                Assert.True(Play.Until(() =>
                {
                    // Keeps every scene seen while waiting, so the two separate scene loads can be
                    // counted even though only the latest one is current.
                    loads.Add(SceneController.Instance.CurrentScene);
                    return loads.Count(s => s is ScenePVPMelee) == 2 && LuaFramework.AppConst.SCENELOADED && At("UGUIWatchPanel")?.gameObject.activeSelf == true
                        && (fighter = EntityManager.Instance.GetEntity((int)foe.index)) != null && LuaFramework.AppConst.ROOMSTATE == "play";
                }, 10), "watch " + watch);
                Assert.True(Shows("UITipCanvas/tip/info", StringFilterUtil.GetMsgByMessageID(1043)));
                // The scene is the battle server's scene, and the observed object is the foe's
                // index.
                Assert.Equal(((int)Servers.Battle.SceneProto, (int)foe.index), (SceneController.Instance.CurrSceneId, EntityMainRole.Instance.observerID));
                Assert.Same(fighter, SceneController.Instance.CurrentScene.focusTarget);
                // It walks there, as it walked on before the watcher came.
                Assert.True(Play.Until(() => fighter.position.z > 1, 5));
                // The second watch stays in the battle scene; InABattle's finally destroys it.
                if (watch == 2) break;
                // Leaving ends that connection: the next watch, from the friend's space again, connects anew.
                Click("UGUIWatchPanel/btnExist");
                Assert.True(Play.Until(() => At("UGUIAlert") != null && At("UGUIAlert").gameObject.activeSelf));
                Click("UGUIAlert/btnOk");
                // Waits until the battle scene is left before opening the friend's space again.
                Assert.True(Play.Until(() => SceneController.Instance.CurrSceneId != Servers.Battle.SceneProto));
                Click(FriendRow(2, peer));
                Assert.True(Play.Until(() => Shows("UGUIKongjianPanel/1/name", peer.Name)));
            }
        });
    }

    [Fact]
    public void FollowingAFriendIntoItsBattleSeatsTheFollowerInItsRoom()
    {
        // The player follows the peer, so the row with the play button is on tab 1.
        string row = FriendRow(1, out Peer peer);
        InABattle(peer, foe =>
        {
            Click(row + "/info/play");
            // The enter answer connects it to the battle server, which seats it in the friend's room: each sees the other.
            Assert.True(Play.Until(() => EntityMainRole.Instance.IsLoaded && EntityManager.Instance.GetEntity((int)foe.index) != null, 15));
            Assert.True(Play.Until(() => foe.Got<SprotoType.sc_object_info.request>().Any(m => m.info.Any(o => o.index == LuaFramework.AppConst.USERINDEX))));
            // Both entries of the battle server must match except for the index: the follower is
            // in the friend's room, in the same state.
            Assert.Equal(Servers.Battle.Playing(foe.name), Servers.Battle.Playing(LuaFramework.AppConst.USERID).Value with { index = foe.index });
        });
    }

    /// <summary>The peer plays alone in a room of the battle server (its user id is its role id) while the player acts.</summary>
    static void InABattle(Peer peer, Action<Foe> act)
    {
        // A room size of 1 lets the foe match alone. The long match time leaves the room open
        // while the player acts.
        Servers.Battle.RoomSize = 1;
        Servers.Battle.MatchSeconds = 60;
        try
        {
            // The battle user id is the peer's role id, so lobby actions aimed at the peer reach
            // this battle.
            using var foe = new Foe(peer.RoleId.ToString());
            Assert.True(Play.Until(() => foe.Got<SprotoType.sc_room_match.request>().Count > 0));
            foe.Enter();
            act(foe);
        }
        finally
        {
            // These are the battle server defaults the other tests expect. The scene is destroyed
            // even when act fails.
            Servers.Battle.RoomSize = 2;
            Servers.Battle.MatchSeconds = 3;
            SceneController.Instance.DestroyCurrentScene(true);
        }
    }

    [Fact]
    public void AMessageOpensTheChatFromTheLobbyMailAndTheAnswerReachesThePeer()
    {
        Lobby();
        var peer = new Peer();
        // Sends an empty voice list alongside the text.
        peer.Send(new Proto_C2S_Chat_Send_private_chat { recvId = DataEntry.roleModel.RoleId, msg_content = "你好", voice_msg = new List<sbyte>() });
        // The mail button becomes active once the private message has come.
        Assert.True(Play.Until(() => At("UGUILoginPanel/goBody/mail").gameObject.activeInHierarchy));
        Click("UGUILoginPanel/goBody/mail");
        Assert.True(Play.Until(() => Shows("UGUIChat/right/chat/grid", "你好") && Shows("UGUIChat/left/list/grid", peer.Name)));
        // Types the answer by setting the field's text directly.
        At("UGUIChat/right/InputField").GetComponent<InputField>().text = "回话";
        Click("UGUIChat/right/btn");
        var got = new Proto_S2C_Chat_Broadcast_private_chat_info();
        Assert.True(Play.Until(() => peer.Got(2306, got)));
        Assert.Equal((DataEntry.roleModel.RoleId, "回话"), (got.send_roleid, got.msg_content));
        Assert.True(Shows("UGUIChat/right/chat/grid", "回话"));
    }

    [Fact]
    public void AnEmptyChatMessageIsRefusedAndNotSent()
    {
        Lobby();
        var peer = new Peer();
        peer.Send(new Proto_C2S_Chat_Send_private_chat { recvId = DataEntry.roleModel.RoleId, msg_content = "在吗", voice_msg = new List<sbyte>() });
        Assert.True(Play.Until(() => At("UGUILoginPanel/goBody/mail").gameObject.activeInHierarchy));
        Click("UGUILoginPanel/goBody/mail");
        Assert.True(Play.Until(() => Shows("UGUIChat/right/chat/grid", "在吗")));
        Click("UGUIChat/right/btn");
        Assert.True(Shows("UITipCanvas/tip/info", "请输入聊天内容"));
        // Runs frames for half a second, so a message that had been sent would have reached the
        // peer before the check below.
        Play.Until(() => false, 0.5);
        Assert.False(peer.Got(2306, new Proto_S2C_Chat_Broadcast_private_chat_info()));
    }

    [Fact]
    public void SearchFindsAPlayerByTheShownIdAndRefusesAnUnknownOne()
    {
        Lobby();
        var peer = new Peer();
        Click("UGUILoginPanel/info/guanxi");
        Assert.True(Play.Until(() => At("UGUIFriendPanel") != null));
        At("UGUIFriendPanel/search/InputField").GetComponent<InputField>().text = Hex(peer.RoleId);
        Click("UGUIFriendPanel/search/btn");
        Assert.True(Play.Until(() => At("UGUIFriendPanel/roleTip").gameObject.activeSelf && Shows("UGUIFriendPanel/roleTip/name", peer.Name)));
        // An id no peer has, to trigger the not-found tip.
        At("UGUIFriendPanel/search/InputField").GetComponent<InputField>().text = Hex(999999);
        Click("UGUIFriendPanel/search/btn");
        Assert.True(Play.Until(() => Shows("UITipCanvas/tip/info", "没有找到该玩家")));
    }

    [Fact]
    public void TheRankBoardListsThePlayersTheServerHasSeen()
    {
        Lobby();
        var peer = new Peer();
        Click("UGUILoginPanel/info/kongjian");
        Assert.True(Play.Until(() => Shows("UGUIRankPanel/panel/list/grid", peer.Name)));
        // The rank list also holds the player's own role.
        Assert.Contains(DataEntry.rankModel.m_list1, r => r.roleID == DataEntry.roleModel.RoleId);
    }

    [Fact]
    public void AShopItemIsExchangedForCoinsAndEquipped()
    {
        Lobby();
        int coins = DataEntry.roleModel.Coin;
        Click("UGUILoginPanel/info/store");
        Assert.True(Play.Until(() => At("UGUIStorePanel/panel/list/grid/1") != null));
        Click("UGUIStorePanel/panel/list/grid/1/btn/duihuan");
        Assert.True(Play.Until(() => At("UGUIAlert/btnOk") != null));
        Click("UGUIAlert/btnOk");
        // The equip button only shows once the exchange has gone through.
        Assert.True(Play.Until(() => At("UGUIStorePanel/panel/list/grid/1/btn/zhuangbei").gameObject.activeSelf));
        // After the exchange, the shown coin count is 100 below the count read before it.
        Assert.True(Shows("UGUIStorePanel/panel/righTop/num", (coins - 100).ToString()));
        Click("UGUIStorePanel/panel/list/grid/1/btn/zhuangbei");
        Assert.True(Play.Until(() => At("UGUIStorePanel/panel/list/grid/1/equip").gameObject.activeSelf));
        Assert.Equal(1, DataEntry.roleModel.CurGun);
    }

    /// <summary>The role info of the next login brings the guns owned and the one equipped (gun list, then current gun).</summary>
    [Fact]
    public void TheGunsOwnedAndEquippedComeBackWithTheNextLogin()
    {
        // Uses its own account, so the guns bought here belong to that role alone.
        Play.Start("--account", "armourer");
        Assert.True(Play.Until(() => GameTools.hasEnterGame));
        ProtoRequest.ShopExchange(1);
        ProtoRequest.ItemEquip(1);
        // Waits for the equip reply before clearing anything.
        Assert.True(Play.Until(() => DataEntry.roleModel.CurGun == 1));
        // Clears both locally, so after the second start they can only come from the login's role
        // info.
        DataEntry.roleModel.CurGun = 0;
        DataEntry.roleModel.GunList = new List<Proto_p_item>();
        Play.Start("--account", "armourer");
        Assert.True(Play.Until(() => GameTools.hasEnterGame));
        Assert.Equal(1, DataEntry.roleModel.CurGun);
        Assert.Equal(1, DataEntry.roleModel.GunList.Single().itemId);
    }

    /// <summary>The peer invites the player, who accepts in the alert and sees the team screen.</summary>
    static Peer JoinATeam()
    {
        var peer = new Peer();
        peer.Send(new Proto_C2S_Team_Invite_role { role_id = DataEntry.roleModel.RoleId });
        // The invite alert names the inviting peer.
        Assert.True(Play.Until(() => Shows("UGUIAlert/text", peer.Name)));
        Click("UGUIAlert/btnOk");
        // The inviter is in the first slot and the player in the second.
        Assert.True(Play.Until(() => Shows("UGUIGroupPanel/panel/role1/name", peer.Name) && Shows("UGUIGroupPanel/panel/role2/name", DataEntry.roleModel.NickName)));
        return peer;
    }

    [Fact]
    public void AnInvitedPlayerJoinsTheTeamAndStartsAMatch()
    {
        Lobby();
        var peer = JoinATeam();
        Click("UGUIGroupPanel/panel/btnMatch");
        Assert.True(Play.Until(() => At("UGUIMatchPanel/panel") != null && At("UGUIMatchPanel/panel").gameObject.activeSelf));
        var m = DataEntry.matchModel;
        // The team's two players and three robots are on one side, and five robots on the other.
        Assert.Equal((2, 3, 0, 5), (m.Force1.Count, m.Robot1.Count, m.Force2.Count, m.Robot2.Count));
        // Checked at once, without waiting: by the time the match panel shows, the peer has its
        // match reply too.
        Assert.True(peer.Got(3600, new Proto_S2C_Team_Match_sucess()));
    }

    [Fact]
    public void TheTeamScreenInvitesAFollowedFriendWhoJoins()
    {
        Lobby();
        JoinATeam();
        var friend = new Peer();
        ProtoRequest.ReqGuanzhu(friend.RoleId);
        Click("UGUIGroupPanel/panel/role3/add");
        Assert.True(Play.Until(() => Shows("UGUITeamPanel/panel/list/grid", friend.Name)));
        // The team list names each row by the friend's role id.
        Click("UGUITeamPanel/panel/list/grid/" + friend.RoleId + "/check");
        Click("UGUITeamPanel/panel/btnInvite");
        var invite = new Proto_S2C_Team_Send_invite();
        Assert.True(Play.Until(() => friend.Got(3597, invite)));
        // Answers with result 0, which the test expects to seat the friend in the third slot.
        friend.Send(new Proto_C2S_Team_Invite_response { team_id = invite.team_id, result = 0 });
        Assert.True(Play.Until(() => Shows("UGUIGroupPanel/panel/role3/name", friend.Name)));
    }

    [Fact]
    public void TheOwnProfileShowsTheTierAndTakesANewNick()
    {
        Lobby();
        Click("UGUILoginPanel/info/leftTop/click");
        // A new role's tier text is 青铜0星.
        Assert.True(Play.Until(() => Shows("UGUIKongjianPanel/1/danName", "青铜0星")));
        Click("UGUIKongjianPanel/1/editBtn");
        At("UGUIKongjianPanel/tip/name").GetComponent<InputField>().text = "新名字";
        Click("UGUIKongjianPanel/tip/btnOk");
        Assert.True(Play.Until(() => Shows("UGUIKongjianPanel/1/name", "新名字") && Shows("UGUILoginPanel/info/leftTop/name", "新名字")));
        // After the nick is saved, the edit tip closes.
        Assert.False(At("UGUIKongjianPanel/tip").gameObject.activeSelf);
    }

    [Fact]
    public void TheRankTipOpensFromTheProfileWithTheOwnTier()
    {
        Lobby();
        Click("UGUILoginPanel/info/leftTop/click");
        Assert.True(Play.Until(() => Shows("UGUIKongjianPanel/1/danName", "青铜")));
        Click("UGUIKongjianPanel/1/wenhao");
        // The tier tip repeats the own tier after its label.
        Assert.True(Play.Until(() => Shows("UGUIDanTipPanel/panel/dan", "当前段位  青铜0星")));
    }
}

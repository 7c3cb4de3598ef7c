/*
 * Keeps one TCP connection to a sproto game server and links it to the match, room and battle
 * flow. Connect waits up to five seconds for the async connect. Its callback sets the connected
 * state, registers the server-push handlers and sends the login, whose reply leads on to either a
 * reconnect or a match request. Receive chains BeginReceive callbacks that cut length-prefixed
 * frames out of recvStream into recvQueue under a lock. Dispatch, run separately, drains that
 * queue and sends each message to a server-request handler or to the callback waiting on a
 * session. It decodes replies with the response decoders that Send stored in sessionDict.
 */
using Engine;
using LuaFramework;
using Sproto;
using SprotoType;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using System.Timers;
using UnityEngine;
using Util = LuaFramework.Util;

public class NetCore
{
    /// <summary>
    /// mState holds one of these int codes. Because it is an int, Disconnect can swap it with
    /// Interlocked.CompareExchange. CurrentStateName turns the codes into log text.
    /// </summary>
    private class State
    {
        public const int INIT = 0;
        public const int CONNECTING = 1;
        public const int CONNECTED = 2;
        public const int CONNECT_FAILED = 3;
        public const int SEND_ERROR = 4;
        public const int RECEIVE_ERROR = 5;
        public const int DECODE_ERROR = 6;
        public const int DISCONNECTED = 7;
        public const int CLOSED = 8;
        public const int TERMINATED = 9;
    }

    /// <summary>
    /// These are compared with exact string equality to the status from cs_enter_scene replies and
    /// sc_room_status pushes. A status not listed here raises no battle event.
    /// </summary>
    public class RoomState
    {
        public const string PLAY = "play";

        public const string READY = "ready";

        public const string PREPARE = "prepare";

        public const string FINISH = "finish";
    }

    /// <summary>
    /// Milliseconds that Connect passes to WaitOne.
    /// </summary>
    private const int CONNECT_TIMEOUT = 5000;

    /// <summary>
    /// Starts at 0, INIT. Disconnect changes it atomically, but other places assign it directly.
    /// </summary>
    private int mState;
    /// <summary>
    /// While false, Send drops every outgoing packet without logging, but receiving and Dispatch
    /// carry on.
    /// </summary>
    public bool enabled = true;
    /// <summary>
    /// Callbacks on pool threads read this and compare it with their AsyncState, so that callbacks
    /// of a replaced socket are ignored.
    /// </summary>
    private volatile Socket socket;
    /// <summary>
    /// Receive fills this on socket callback threads and Dispatch drains it; both take its lock.
    /// </summary>
    private Queue<byte[]> recvQueue = new Queue<byte[]>();
    private SprotoPack sendPack = new SprotoPack();
    private SprotoPack recvPack = new SprotoPack();
    /// <summary>
    /// Reused by every Send: it first holds the header and body to be packed, then is overwritten
    /// with the framed bytes that go to the socket.
    /// </summary>
    private SprotoStream sendStream = new SprotoStream(1024);
    /// <summary>
    /// Init sizes it to 65536 bytes. Socket data lands at receivePosition, and Position marks the
    /// start of the first frame not yet read.
    /// </summary>
    private SprotoStream recvStream = new SprotoStream(1024);
    public bool logined = false;
    private long SCFreamIndex;
    private long CSFreamIndex;
    /// <summary>
    /// Maps message types to tags and tags to request and response decoders; it is used in
    /// Send&lt;T&gt;, Send and Dispatch.
    /// </summary>
    private ProtocolFunctionDictionary protocol = Protocol.Instance.Protocol;
    /// <summary>
    /// Connected sets this after EndConnect succeeds, which releases the wait in Connect.
    /// </summary>
    private ManualResetEvent TimeoutObject;
    /// <summary>
    /// Maps a request's session to the decoder for its response. Send adds entries and Dispatch
    /// reads them when the reply arrives.
    /// </summary>
    private Dictionary<long, ProtocolFunctionDictionary.typeFunc> sessionDict;
    /// <summary>
    /// 0xFFFF, the largest length the two-byte frame prefix can hold.
    /// </summary>
    private const int MAX_PACK_LEN = 65535;
    /// <summary>
    /// Reused for every message in Dispatch; each init call overwrites the previous header.
    /// </summary>
    private package pkg = new package();
    private System.Timers.Timer timer;
    /// <summary>
    /// Seconds to add to Time.realtimeSinceStartup to estimate the server clock. Set by the ping
    /// reply.
    /// </summary>
    public double shortOfS2C = 0;
    /// <summary>
    /// Set from the server's end time whenever the room status is play.
    /// </summary>
    public long endTimeForBattle = 0;
    /// <summary>
    /// Number of valid bytes in recvStream.Buffer; the next BeginReceive writes from this offset.
    /// </summary>
    private int receivePosition;

    public NetCore()
    {
        Init();
    }

    /// <summary>
    /// Writing 65536 zero bytes makes the stream's buffer at least that large. Seeking back to 0
    /// makes Position the start of unread data. Each call also replaces sessionDict with an empty
    /// one.
    /// </summary>
    public void Init()
    {
        byte[] bufferz = new byte[65536];
        recvStream.Write(bufferz, 0, bufferz.Length);
        recvStream.Seek(0, SeekOrigin.Begin);
        sessionDict = new Dictionary<long, ProtocolFunctionDictionary.typeFunc>();
    }

    public void Connect(string host, int port)
    {
        // Any other state, including CONNECT_FAILED, CLOSED and DISCONNECTED, allows a new
        // connect.
        if (mState == State.CONNECTING || mState == State.CONNECTED)
        {
            Debug.LogWarning("Connect unexpect state [" + CurrentStateName() + "].");
            return;
        }
        Debug.Log("Connect [" + host + ":" + port + "] state [" + CurrentStateName() + "].");
        try
        {
            // IPv4 TCP only. NoDelay turns off Nagle batching, so small game messages go out at
            // once.
            Socket newsock = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            newsock.NoDelay = true;
          
            // The socket is stored before BeginConnect so the AsyncState check in Connected
            // matches this socket.
            socket = newsock;
            mState = State.CONNECTING;
            //设置阻塞
            TimeoutObject = new ManualResetEvent(false);
            TimeoutObject.Reset();
            newsock.BeginConnect(host, port, Connected, newsock);
            // The caller blocks here until the callback sets the event or the timeout passes. The
            // receive loop starts only if the connect was signalled in time; else the socket is
            // closed and the connect counts as failed, so a later Connect tries again.
            if (TimeoutObject.WaitOne(CONNECT_TIMEOUT, false))
            {
                // Called with no IAsyncResult, Receive skips the read step and only issues the
                // first BeginReceive, and only if the socket reports connected.
                Receive();
            }
            else
            {
                Debug.Log("Connect Timeout");
                mState = State.CONNECT_FAILED;
                newsock.Close();
                // Event code 110 and message 1025 are the timeout's notice to the rest of the
                // game.
                NetworkManager.AddEvent(110, new ByteBuffer());
                string errorMsg = StringFilterUtil.GetMsgByMessageID(1025);
                QuickTips.ShowYellowQuickTips(errorMsg);
            }
        }
        catch (Exception e)
        {
            Debug.LogException(e);
        }
    }

    /// <summary>
    /// Runs on a pool thread when the connect finishes. If EndConnect throws, Set is skipped, so
    /// Connect still waits out its timeout and then runs its own failure steps.
    /// </summary>
    private void Connected(IAsyncResult ar)
    {
        // The callback of a socket closed on its timeout ends here once a new Connect has made
        // another, so it does not fail that connect.
        if (ar.AsyncState != socket) return;
        try
        {
            Socket client = (Socket)ar.AsyncState;
            client.EndConnect(ar);
            TimeoutObject.Set();
            // A connect that completes after Connect has already timed out finds CONNECT_FAILED
            // here and closes its socket.
            if (mState == State.CONNECTING)
            {
                mState = State.CONNECTED;
                ConnectEvent(true);
                // 注册接收事件 
                NetReceiver.AddHandler<Protocol.sc_room_match>(S2C_Room_Match_Sproto);
                NetReceiver.AddHandler<Protocol.sc_room_status>(S2C_Room_Status_Sproto);
                NetReceiver.AddHandler<Protocol.sc_announce_action>(S2C_Announce_Action_Sproto);
                NetReceiver.AddHandler<Protocol.sc_cancel_match>(S2C_Cancel_Match_Sproto);
                NetReceiver.AddHandler<Protocol.sc_make_robot>(S2C_Make_Robot_Sproto);
                NetReceiver.AddHandler<Protocol.sc_reposition>(S2C_Reposition_Sproto);
                
                NetReceiver.AddHandler<Protocol.sc_match_progress>(S2C_Match_Progress_Sproto);
                // The login leaves from this callback thread. The Set above has already released
                // Connect, which starts the receive loop that will read the reply.
                C2S_Login_Sproto();
            }
            else
            {
                client.Close();
                Debug.LogError("ConnectCallback unexpect state [" + CurrentStateName() + "].");
            }
        }
        catch (Exception e)
        {
            if (mState == State.CONNECTING)
            {
                mState = State.CONNECT_FAILED;
                ConnectEvent(false);
                Debug.LogException(e);
            }
            else
            {
                Debug.LogError("ConnectCallback unexpect state [" + CurrentStateName() + "].");
            }
        }
    }

    /// <summary>
    /// All three results share one event id: 1 for success, 2 for failure here, and 3 from
    /// DisconnectEvent.
    /// </summary>
    private void ConnectEvent(bool success)
    {
        short result = success ? (short)1 : (short)2;
        GameDispatcher.Dispatch(CSharpGameEvent.N2N_SYSTEM_ID_CONNECT, result);
    }

    public bool IsConnected()
    {
        return mState == State.CONNECTED;
    }

    public bool IsConnecting()
    {
        return mState == State.CONNECTING;
    }

    public void Close()
    {
        Disconnect(State.CLOSED);
    }

    public bool IsClosed()
    {
        return mState == State.CLOSED;
    }

    public bool IsInit()
    {
        return mState == State.INIT;
    }

    /// <summary>
    /// Accepts only the failure and end states. The CompareExchange changes mState only when it is
    /// CONNECTED, so when send and receive fail together the event and the socket close happen
    /// once. For example, a receive error sets 5, and a following send error finds 5 and does
    /// nothing. From CONNECTING or INIT this has no effect.
    /// </summary>
    private void Disconnect(int state)
    {
        switch (state)
        {
            case State.SEND_ERROR:
            case State.RECEIVE_ERROR:
            case State.DECODE_ERROR:
            case State.DISCONNECTED:
            case State.CLOSED:
            case State.TERMINATED:
                if (Interlocked.CompareExchange(ref mState, state, State.CONNECTED) == State.CONNECTED)
                {
                    Debug.Log("Disconnect state[" + CurrentStateName() + "].");
                    DisconnectEvent();
                    if (socket != null)
                    {
                        socket.Close();
                    }
                }
                break;
            default:
                Debug.LogError("Disconnect unexpect state [" + CurrentStateName() + "].");
                break;
        }
    }

    private void DisconnectEvent()
    {
        short result = 3;
        GameDispatcher.Dispatch(CSharpGameEvent.N2N_SYSTEM_ID_CONNECT, result);
    }

    /// <summary>
    /// The login carries the user id and a fixed version string. On code 0 the reply goes on to
    /// reconnect or match and raises event 106. Any other code shows message 1075 with the code
    /// added and raises event 109.
    /// </summary>
    public void C2S_Login_Sproto()
    {
        cs_login.request request = new cs_login.request()
        {
            userid = AppConst.USERID,
            version = "1111"
        };
        NetSender.Send<Protocol.cs_login>(request, (stb) =>
        {
            cs_login.response response = stb as cs_login.response;
            if (response.code == 0)
            {
                AppConst.isReconnectTeam = false;
                //重连本场比赛
                if (AppConst.isReconnect)
                {
                    AppConst.isReconnect = false;
                    // This pauses whichever thread runs the reply callback for 100 ms before the
                    // reconnect request goes out.
                    Thread.Sleep(100);
                    C2S_Reconnect_Sproto();
                }
                else
                {
                    C2S_Match_Sproto();
                }
                NetworkManager.AddEvent(106, new ByteBuffer());
                AppConst.ROLEISEXIST = false;
            }
            else
            {
                string errorMsg = StringFilterUtil.GetMsgByMessageID(1075);
                QuickTips.ShowRedQuickTips(errorMsg + response.code);
                NetworkManager.AddEvent(109, new ByteBuffer());
            }
        });
    }

    /// <summary>
    /// Nothing is sent unless ROOMEXIST is true. Room-match pushes clear that flag and the cancel,
    /// finish and error paths set it again. The loading mask is hidden on every path.
    /// </summary>
    public void C2S_Match_Sproto()
    {    
        if (AppConst.ROOMEXIST)
        {
            cs_match.request request = new cs_match.request();
            request.roommode = AppConst.ROOMMODE;
            request.weapon = AppConst.WEAPONTYPE;
            //0代表没有组队，非0代表组队，客户端用当前角色表上的组队人数判断,<=1也代表没有组队
            if (DataEntry.roleModel.TeamTotal < 2)
            {
                //没有组队
                request.teamid = 0;
            }
            else
            {
                request.teamid = DataEntry.roleModel.TeamID;
            }
            // 发送当前是匹配
            AppConst.ROOMMATCHIMG = true;
            // On code 0, count and max go unchanged to the Lua panel, for example 3 and 10. Code
            // 303 and all other codes show different messages.
            NetSender.Send<Protocol.cs_match>(request, _1 =>
            {
                cs_match.response response = _1 as cs_match.response;
                int code = (int)response.code;
                if (code == 0)
                {
                    int count = (int)response.count;
                    int max = (int)response.max;
                    Util.CallMethod("Network", "OnOpenMatchPanel", count, max);
                }
                else if (code == 303)
                {
                    string errorMsg = StringFilterUtil.GetMsgByMessageID(1026);
                    QuickTips.ShowYellowQuickTips(errorMsg);
                }
                else
                {
                    string errorMsg = StringFilterUtil.GetMsgByMessageID(1027);
                    QuickTips.ShowYellowQuickTips(errorMsg);
                }
                DataEntry.roleModel.ShowLoadingMask(false, string.Empty);
            });
            // 清理机器人
            RobotManager.Instance.ClearRobot();
            NetworkManager.LogMatchStart(DataEntry.roleModel.Lv.ToString(), AppConst.ROOMMODE);
        }
        else
        {
            string errorMsg = StringFilterUtil.GetMsgByMessageID(1028);
            QuickTips.ShowYellowQuickTips(errorMsg);
            DataEntry.roleModel.ShowLoadingMask(false, string.Empty);
        }
    }

    public delegate void OnPingChangeDele(float shotTime);
    public event OnPingChangeDele OnPingChange;
    /// <summary>
    /// The round trip is timed from the moment the request is built. Halving it gives the one-way
    /// delay.
    /// </summary>
    public void C2S_Ping_Sproto()
    {
        cs_ping.request request = new cs_ping.request();
        float sendTime = Time.realtimeSinceStartup;
        NetSender.Send<Protocol.cs_ping>(request, _1 =>
        {
            cs_ping.response response = _1 as cs_ping.response;
            float receiveTime = Time.realtimeSinceStartup;
            //毫秒的
            float ping = ((receiveTime * 1000) - (sendTime * 1000)) / 2;
            //秒的
            double pings = (receiveTime - sendTime) / 2;
            // Example: sent at 10.0 s and received at 10.2 s gives ping 100 ms and pings 0.1 s. A
            // servertime of 500000, read as milliseconds, gives 500.0 + 0.1 - 10.2 = 489.9, so
            // realtimeSinceStartup plus 489.9 estimates server seconds.
            shortOfS2C = (response.servertime / 1000.0) + pings - Time.realtimeSinceStartup;
            if (OnPingChange != null)
            {
                OnPingChange((float)ping);
            }
        });
    }

    public void C2S_Reconnect_Sproto()
    {
        // Sends the room, user index and battle count stored by earlier enter-room replies. A
        // nonzero code sends the player back to the role scene and the main panel.
        NetSender.Send<Protocol.cs_reconnect>(new cs_reconnect.request()
        {
            roomid = AppConst.ROOMID,
            userid = AppConst.USERID,
            userindex = AppConst.USERINDEX,
            battlecount = AppConst.ROOMBATTLECOUNT
        }, _1 =>
        {
            cs_reconnect.response response = _1 as cs_reconnect.response;
            int code = (int)response.code;
            if (code == 0)
            {
                C2S_ReEnter_Room_Sproto();//重连成功的时候，重连进入房间，先修改isReconnectSuccess
                AppConst.isReConnectSuccess = false;
            }
            else
            {
                AppConst.isReConnectSuccess = true;//重连失败的时候，先修改回isReconnectSuccess，再重连进入房间
                EnterRoleScene();
                Util.CallMethod("Network", "OnOpenMainPanel");
            }
        });
    }

    /// <summary>
    /// Enters the scene stored in roleModel (also the lobby's scene entry).
    /// </summary>
    public static void EnterRoleScene()
    {
        //sceneid更换，重接进来，需要重置ROOMEXIST
        AppConst.ROOMEXIST = true;
        // The third argument is true only for scene ids above 1.
        SceneController.Instance.EnterMap(1, DataEntry.roleModel.SceneId, DataEntry.roleModel.SceneId > 1, false, false);
        AppConst.SCENELOADED = false;
        AppConst.ROLEISEXIST = false;
    }

    /// <summary>
    /// 战斗重连进入房间
    /// </summary>
    public void C2S_ReEnter_Room_Sproto()
    {
        cs_reenter_room.request request = new cs_reenter_room.request()
        {
            userid = AppConst.USERID,
            userindex = AppConst.USERINDEX
        };
        NetSender.Send<Protocol.cs_reenter_room>(request, _1 =>
        {
            cs_reenter_room.response response = _1 as cs_reenter_room.response;
            // ROOMBATTLECOUNT takes the reply's value before the map-enter event, so a later
            // reconnect sends the updated count.
            AppConst.ROOMBATTLECOUNT = (int)response.battlecount;
            AppConst.isReEnterMap = true;
            GameDispatcher.Dispatch(CSharpGameEvent.C2C_ENTER_GAME_MAP);
        });
    }

    /// <summary>
    /// 服务器没有此人就进入此房间
    /// </summary>
    private void C2S_Enter_Room_Sproto()
    {
        cs_enter_room.request request = new cs_enter_room.request();
        request.nickname = AppConst.USERNAME;
        request.userid = AppConst.USERID;
        request.weapon_proto = AppConst.WEAPONTYPE;
        Debug.LogWarning("DataEntry.roleModel.RunesIndex:" + DataEntry.roleModel.RunesIndex);
        request.runes_config = DataEntry.roleModel.RunesIndex;
        request.icon = DataEntry.roleModel.HeadIcon;
        Debug.LogError(request);
        NetSender.Send<Protocol.cs_enter_room>(request, ResponseEnterRoom);
    }

    /// <summary>
    /// Enters a robot into the room with isbot set. The weapon and icon come from the robot's proto
    /// table entry. On success the robot id is bound to the userindex the server returned.
    /// </summary>
    public static void C2S_Enter_Room_Sproto(string name, string userid, int robotProto)
    {
        cs_enter_room.request request = new cs_enter_room.request();
        request.nickname = name;
        request.userid = userid;
        request.isbot = true;
        request.robotproto = robotProto;
        RobotProtoVo vo = DataEntry.robotModel.GetRobotProtoVo(robotProto);
        request.weapon_proto = vo.wpEquip;
        request.icon = vo.icon.ToString();
        NetSender.Send<Protocol.cs_enter_room>(request,_1=> {
            cs_enter_room.response response = _1 as cs_enter_room.response;
            if (response.code != 0)
            {
                int code1 = (int)response.code;
                string errorMsg = StringFilterUtil.GetMsgByCode(code1);
                QuickTips.ShowRedQuickTips(errorMsg);
                // 重置房间状态
                AppConst.ROOMEXIST = true;
                return;
            }
            RobotManager.Instance.TrySetRobot(userid, (int)response.userindex);
        });
    }

    /// <summary>
    /// On failure the room flag is reset and the match panel closed. On success the server-assigned
    /// index, battle count and team are kept, then the scene that S2C_Room_Match_Sproto stored in
    /// SceneId is loaded.
    /// </summary>
    private static void ResponseEnterRoom(SprotoTypeBase stb)
    {
        cs_enter_room.response response = stb as cs_enter_room.response;
        Debug.LogError("ResponseEnterRoom >>>>>>  " + response);
        NetworkManager.LogEnterRoom();
        if (response.code != 0)
        {
            int code = (int)response.code;
            string errorMsg = StringFilterUtil.GetMsgByCode(code);
            QuickTips.ShowRedQuickTips(errorMsg);
            // 重置房间状态
            AppConst.ROOMEXIST = true;
            Util.CallMethod("Network", "MatchClosePanel");
        }
        else
        {
            AppConst.USERINDEX = (int)response.userindex;
            AppConst.ROOMBATTLECOUNT = (int)response.battlecount;
            AppConst.USERTEAM = (int)response.team;
            DataEntry.roleModel.ShowLoadingMask(true, string.Empty);
            Util.CallMethod("Network", "EnterLoadResourcePanel");
            SceneController.Instance.EnterMap(1, DataEntry.roleModel.SceneId, DataEntry.roleModel.SceneId > 1, false, false);
        }
    }

    public void C2S_Cancel_Match_Sproto(string roomType)
    {
        cs_cancel_match.request request = new cs_cancel_match.request();
        request.roomtype = AppConst.ROOMTYPE;
        // The match panel closes whether or not the cancel succeeds; a nonzero code also shows its
        // message.
        NetSender.Send<Protocol.cs_cancel_match>(request, (_1) =>
        {
            cs_cancel_match.response responses = _1 as cs_cancel_match.response;
            DataEntry.roleModel.ShowLoadingMask(false, string.Empty);
            int code = (int)responses.code;
            if (code == 0)
            {
                Util.CallMethod("Network", "MatchClosePanel");
            }
            else
            {
                string errorMsg = StringFilterUtil.GetMsgByCode(code);
                QuickTips.ShowRedQuickTips(errorMsg);
                Util.CallMethod("Network", "MatchClosePanel");
            }
        });
    }

    public void C2S_Announce_Action_Sproto(int actionid)
    {
        cs_announce_action.request request = new cs_announce_action.request()
        {
            actionid = actionid,
            userindex = AppConst.USERINDEX
        };
        // Sent without a callback, so no reply is handled for this action.
        NetSender.Send<Protocol.cs_announce_action>(request);
    }

    /// <summary>
    /// The server cancelled the match. Restoring ROOMEXIST and clearing the matching flag lets a
    /// new match request go out.
    /// </summary>
    private SprotoTypeBase S2C_Cancel_Match_Sproto(SprotoTypeBase _1)
    {
        sc_cancel_match.request response = _1 as sc_cancel_match.request;
        AppConst.ROOMEXIST = true;
        AppConst.ROOMMATCHIMG = false;
        DataEntry.roleModel.ShowLoadingMask(false, string.Empty);
        Util.CallMethod("Network", "MatchClosePanel");
        return null;
    }

    private SprotoTypeBase S2C_Announce_Action_Sproto(SprotoTypeBase _1)
    {
        sc_announce_action.request response = _1 as sc_announce_action.request;
        int actionid = (int)response.actionid;
        int userindex = (int)response.userindex;
        // Passes the action and the index of the acting user to game listeners.
        GameDispatcher.Dispatch(CSharpGameEvent.C2C_ANNOUNCE_ACTION, actionid, userindex);
        return null;
    }

    /// <summary>
    /// 进入游戏房间，和服务端进行战斗数据同步
    /// </summary>
    /// <param name="userindex"></param>
    public void C2S_Enter_Scene(int userindex)
    {
        cs_enter_scene.request request = new cs_enter_scene.request()
        {
            userindex = userindex
        };
        // AddDeleDirTo runs before the request is sent, not in the reply.
        MoveController.Instance.AddDeleDirTo();
        NetSender.Send<Protocol.cs_enter_scene>(request, (_1) =>
        {
            // Each reply first sends a ping, which refreshes shortOfS2C. The status strings
            // exclude each other, so at most one battle event is raised, and finish raises none.
            cs_enter_scene.response response = _1 as cs_enter_scene.response;
            //测试延迟
            C2S_Ping_Sproto();
            AppConst.ROOMSTATE = response.room_status;
            Debug.LogWarning("room status:" + response.room_status);
            if (response.room_status == RoomState.PREPARE)
            {
                GameDispatcher.Dispatch(CSharpGameEvent.C2C_PREPARE_BATTLE);
            }
            if (response.room_status == RoomState.READY)
            {
                // This passes 0 where the room-status push passes 3 for the same event; the
                // listeners decide what the number means.
                GameDispatcher.Dispatch(CSharpGameEvent.C2C_READY_BATTLE, 0);
            }
            if (response.room_status == RoomState.PLAY)
            {
                endTimeForBattle = response.end_time;//战斗中重连，修改服务器的结束时间，损失一轮，但是客户端显示是正常的
                GameDispatcher.Dispatch(CSharpGameEvent.C2C_START_BATTLE);
            }
        });
    }

    /// <summary>
    /// Server push that keeps AppConst.ROOMSTATE current and raises the ready or start event. On
    /// finish it sets ROOMEXIST so the player can enter a room again.
    /// </summary>
    private SprotoTypeBase S2C_Room_Status_Sproto(SprotoTypeBase _1)
    {
        sc_room_status.request response = _1 as sc_room_status.request;
        string status = response.status;
        Debug.Log("[" + DateTime.Now.ToString("HH:mm:ss.fff") + "] Reviece S2C_Room_Status_Sproto .... status :" + status + "");
        AppConst.ROOMSTATE = status;
        if (status == RoomState.READY)
        {
            long endTime = response.endtime;
            GameDispatcher.Dispatch(CSharpGameEvent.C2C_READY_BATTLE, 3);
        }
        if (status == RoomState.PLAY)
        {
            endTimeForBattle = response.endtime;
            GameDispatcher.Dispatch(CSharpGameEvent.C2C_START_BATTLE);
        }

        if(status == RoomState.FINISH)
        {
            //总决赛的时候如果被淘汰了，依然执行进入房间
            AppConst.ROOMEXIST = true;
        }

        return null;
    }

    /// <summary>
    /// Server positions are integers in thousandths of a unit; for example, x = 12500 becomes
    /// 12.5f. Indexes with no player entity are logged and skipped, and the rest are still applied.
    /// </summary>
    private SprotoTypeBase S2C_Reposition_Sproto(SprotoTypeBase _1)
    {
        sc_reposition.request response = _1 as sc_reposition.request;
        List<sc_reposition.request.ObjPos> list = response.obj_pos;
        int count = list.Count;
        for (int i = 0; i < count; i++)
        {
            sc_reposition.request.ObjPos objPos = list[i];
            EntityPlayer player = EntityManager.Instance.GetEntity((int)objPos.index) as EntityPlayer;
            if (player != null)
            {
                Position pos = objPos.pos;
                float posX = pos.x / 1000.0f;
                float posY = pos.y / 1000.0f;
                float posZ = pos.z / 1000.0f;
                player.SetPosition(posX, posY, posZ);
            }
            else
            {
                Debug.LogError("S2C_Reposition_Sproto entity null：gid=" + objPos.index);
            }
        }
        return null;
    }

    private SprotoTypeBase S2C_Match_Progress_Sproto(SprotoTypeBase _1)
    {
        sc_match_progress.request response = _1 as sc_match_progress.request;
        int count = (int)response.count;
        int max = (int)response.max;
        // Hands the current and maximum player counts to the Lua match panel.
        Util.CallMethod("Network", "SetMatchProgress", count, max);
        return null;
    }

    private SprotoTypeBase S2C_Room_Match_Sproto(SprotoTypeBase _1)
    {
        // ROOMEXIST is cleared first so a match request sent during room entry is refused. The
        // room and scene ids are stored before the enter-room request, whose reply loads that
        // scene.
        AppConst.ROOMEXIST = false;
        Debug.Log("[" + DateTime.Now.ToString("HH:mm:ss.fff") + "] Reviece S2C_Room_Match_Sproto .... ROOMEXIST :" + AppConst.ROOMEXIST + "");
        sc_room_match.request response = _1 as sc_room_match.request;
        AppConst.ROOMID = (int)response.roomid;
        DataEntry.roleModel.SceneId = (int)response.sceneProto;
        Debug.Log("Reviece S2C_Room_Match_Sproto ...." + "sceneid:" + DataEntry.roleModel.SceneId);
        NetworkManager.LogMatchResult();
        NetworkManager.ReadyEnterGame();
        C2S_Enter_Room_Sproto();
        return null;
    }

    private SprotoTypeBase S2C_Make_Robot_Sproto(SprotoTypeBase _1)
    {
        sc_make_robot.request response = _1 as sc_make_robot.request;
        List<sc_make_robot.request.Robot> robots = response.robots;
        // Logs -1 as the count when the push has no robot list; the list is passed on as it is.
        Debug.LogErrorFormat("S2C_Make_Robot_Sproto >>> {0}, {1}", robots != null ? robots.Count : -1, response);
        RobotManager.Instance.SetRobots(robots);
       
        return null;
    }

    /// <summary>
    /// Used only in log text. A value outside the ten codes gives "InvalidState".
    /// </summary>
    private string CurrentStateName()
    {
        if (mState == State.INIT)
        {
            return "Init";
        }
        else if (mState == State.CONNECTING)
        {
            return "Connecting";
        }
        else if (mState == State.CONNECTED)
        {
            return "Connected";
        }
        else if (mState == State.CONNECT_FAILED)
        {
            return "ConnectFailed";
        }
        else if (mState == State.SEND_ERROR)
        {
            return "SendError";
        }
        else if (mState == State.RECEIVE_ERROR)
        {
            return "ReceiveError";
        }
        else if (mState == State.DECODE_ERROR)
        {
            return "DecodeError";
        }
        else if (mState == State.DISCONNECTED)
        {
            return "Disconnected";
        }
        else if (mState == State.CLOSED)
        {
            return "Closed";
        }
        else if (mState == State.TERMINATED)
        {
            return "Terminated";
        }
        else
        {
            return "InvalidState";
        }
    }

    private void SendHeartbeatPing()
    {
    }

    public void Disconnect()
    {
        // Like Close, this has an effect only from CONNECTED: the state leaves it, the disconnect
        // event is raised and the socket closes, so a later Connect is accepted.
        Disconnect(State.DISCONNECTED);
    }

    /// <summary>
    /// Reflects Socket.Connected, the state after the socket's last operation, not mState. Send and
    /// Receive check this rather than the state code.
    /// </summary>
    public bool connected
    {
        get { return socket != null && socket.Connected; }
    }

    /// <summary>
    /// Resolves the message type to its tag through the protocol table before packing.
    /// </summary>
    public void Send<T>(SprotoTypeBase rpc = null, long? session = null)
    {
        Send(rpc, session, protocol[typeof(T)]);
    }

    /// <summary>
    /// 消息打包
    /// </summary>
    /// <param name="rpc"></param>
    /// <param name="session"></param>
    /// <param name="tag">null for a reply to a server request: its header carries only the session.</param>
    private void Send(SprotoTypeBase rpc, long? session, int? tag)
    {
        // A dropped packet adds no session entry and gives no callback.
        if (!connected || !enabled) return;
        package protocol1 = new package();
        if (tag.HasValue)
            protocol1.type = tag.Value;
        if (session.HasValue)
        {
            protocol1.session = session.Value;
            // A request's session must not already be pending, because Dictionary.Add throws on a
            // repeated key before anything is sent. Response.Value also throws if the tag has no
            // response type.
            if (tag.HasValue)
                sessionDict.Add(session.Value, protocol[tag.Value].Response.Value);
        }
        // The header is encoded at offset 0 and the body follows it. For example, a 3-byte header
        // and a 10-byte body give pos 13, which is passed to pack.
        sendStream.Seek(0, SeekOrigin.Begin);
        int pos = protocol1.encode(sendStream);

        if (rpc != null)
            pos += rpc.encode(sendStream);
        byte[] buff = sendPack.pack(sendStream.Buffer, pos);
        // A packet over 65535 bytes is logged and not sent.
        if (buff.Length > MAX_PACK_LEN)
        {
            Debug.Log("data.Length > " + MAX_PACK_LEN + " => " + buff.Length);
            return;
        }
        sendStream.Seek(0, SeekOrigin.Begin);
        // The length goes big-endian before the body. For example, 300 = 0x012C is written as 0x01
        // then 0x2C, and Position ends at 302.
        sendStream.WriteByte((byte)(buff.Length >> 8));
        sendStream.WriteByte((byte)buff.Length);
        sendStream.Write(buff, 0, buff.Length);
        try
        {
            if (GameConfig.NetLog)
            {
                Debug.Log("Send >>>  tag=" + tag + ", " + rpc);
            }
            socket.Send(sendStream.Buffer, sendStream.Position, SocketFlags.None);
        }
        catch (System.Exception e)
        {
            Debug.LogError(e.ToString());
            NetworkManager.AddEvent(111, new ByteBuffer());
            // Raises event 111. The state becomes SEND_ERROR only if it was still CONNECTED.
            Disconnect(State.SEND_ERROR);
        }
    }

    /// <summary>
    /// 开始接收消息
    /// </summary>
    /// <param name="ar"></param>
    public void Receive(IAsyncResult ar = null)
    {
        // A late callback of a socket that Disconnect or Close let go ends here, so it does not
        // end the receive on the socket a new Connect made.
        if (!connected || (ar != null && ar.AsyncState != socket)) return;
        if (ar != null)
        {
            try
            {
                // Zero bytes means the peer closed the connection.
                int n = socket.EndReceive(ar);
                if (n == 0) Disconnect(State.DISCONNECTED);
                receivePosition += n;
            }
            catch (Exception e)
            {
                // Socket closed ?
                Debug.LogWarning(e.ToString());
                NetworkManager.AddEvent(112, new ByteBuffer());
                Disconnect(State.RECEIVE_ERROR);
            }
        }
        // Frames are two big-endian length bytes and then the body. Example: with pos 0 and
        // receivePosition 7, bytes 00 05 give len 5 and max 7, so the frame is read and pos
        // becomes 7. With only 6 bytes the loop breaks until more data comes.
        var pos = recvStream.Position;
        while (receivePosition >= pos + 2)
        {
            var len = recvStream[pos] << 8 | recvStream[pos + 1];
            var max = len + 2;         
            if (receivePosition < pos + max) break;
            // Skipping the prefix and reading the body move Position to pos + max, so Position
            // always matches pos after each frame. An empty frame is skipped but still advances
            // the position.
            recvStream.Seek(2, SeekOrigin.Current);
            if (len > 0)
            {
                lock (recvQueue)
                {
                    byte[] bytes1 = new byte[len];
                    recvStream.Read(bytes1, 0, len);
                    recvQueue.Enqueue(bytes1);
                }
            }
            pos += max;
        }
        // Compaction happens only when the buffer is completely full. The unread bytes from pos
        // are moved up, receivePosition is taken from the Position that MoveUp leaves, and
        // Position goes back to 0 as the start of unread data.
        if (receivePosition == recvStream.Buffer.Length)
        {
            recvStream.Seek(0, SeekOrigin.End);
            recvStream.MoveUp(pos, pos);
            receivePosition = recvStream.Position;
            recvStream.Seek(0, SeekOrigin.Begin);
        }
        try
        {
            // Reads into the free space after receivePosition, with Receive as the callback and
            // the socket as its state for the check at the top.
            socket.BeginReceive(recvStream.Buffer, receivePosition, recvStream.Buffer.Length - receivePosition, SocketFlags.None, Receive, socket);
        }
        catch (System.Exception e)
        {
            // Socket closed ?
            Debug.LogWarning(e.ToString());
            NetworkManager.AddEvent(112, new ByteBuffer());
            Disconnect(State.RECEIVE_ERROR);
        }
    }

    ///分发接到的消息
    public bool Dispatch()
    {
        // Logs a warning when more than 20 messages are waiting.
        if (recvQueue.Count > 20)
        {
            Debug.Log("recvQueue.Count: " + recvQueue.Count);
        }
        // Returns true only when nothing was queued, and false after draining.
        if (recvQueue.Count == 0)
        {
            return true;
        }
        // Handlers run while the lock is held, so Receive cannot queue new frames until they
        // return.
        lock (recvQueue)
        {
            while (recvQueue.Count > 0)
            {
                byte[] data = recvPack.unpack(recvQueue.Dequeue(), 0);//数据解压
                // init decodes the header and returns its size; the message body is decoded from
                // data starting at that offset.
                int size = pkg.init(data, 0);
                int tag = (int)pkg.type;
                long session = pkg.session;
                // A packet with a type is a server request or push. One with only a session is a
                // reply to a client request.
                if (pkg.HasType)//判断标记，服务器=>客户端
                {
                    var cb = NetReceiver.GetHandler(tag);
                    if (cb != null)
                    {
                        SprotoTypeBase rpc = protocol.GenRequest(tag, data, size);
                        if (GameConfig.NetLog)
                        {
                            Debug.Log("Recv >>>  tag=" + tag + ", " + rpc);
                        }
                        SprotoTypeBase response = cb(rpc);
                        if (pkg.HasSession)
                        {
                            // The reply has no type, so the server reads it as the answer to its
                            // session. A null handler result still sends a header-only reply.
                            Send(response, session, null);
                        }
                    }
                }
                else
                {
                    // The decoder that Send stored for this session turns the body into the
                    // response before the callback gets it.
                    var cb = NetSender.GetHandler(session);//客户端=>服务器
                    if (cb != null)
                    {
                        ProtocolFunctionDictionary.typeFunc _func;
                        sessionDict.TryGetValue(session, out _func);
                        SprotoTypeBase response = _func(data, size);
                        if (GameConfig.NetLog)
                        {
                            Debug.Log("Response >>>  tag=" + tag + ", " + response);
                        }
                        cb(response);
                    }
                }
            }
        }
        return false;
    }
}

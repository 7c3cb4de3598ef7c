/*
 * Singleton that drives the NetSocket from the game tick. It starts asynchronous connects, reacts
 * to their results, sends periodic heartbeats, drains received packets and decodes each one into a
 * protocol object or hands it to Lua. ConnectedCall registers it with TickManager. From then on,
 * OnTick times heartbeats while connected; once disconnected, it removes itself and shows a
 * login-failure hint, retries while alternating between the main and backup addresses, or raises a
 * DISCONNECTED event with a hint dialog. A connect counts as a session resume when Token is set,
 * in which case the server's reply leads to Sync resending missed packets. Destruct clears the
 * session state.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

namespace Engine
{
	public class NetSocketManager : EventDispatcher,ITick
	{

		/// <summary>
		/// The single socket wrapper; it is created in the constructor and kept for the object's
		/// lifetime.
		/// </summary>
		public NetSocket mNetSocket;

		//Tcp断连等待超时
		private int m_timeId;
		//未知错误弹框等待超时
		private int _hintTimeOutId;
		private static NetSocketManager mInstance;
		//重试次数
		private const int RETRY_TIME = 3000;

		private Proto_C2S_Login_Heart kProto_C2S_Login_Heart;

        public static string CONNECTED = "connected";
        public static string CONNECTED_FAIL = "connectedFail";
        public static string DISCONNECTED = "disconnected";
		/// <summary>
		/// Shared with NetSocket.ParseMessage, which pops one buffer per received packet;
		/// DecodeByteArray pushes it back.
		/// </summary>
		public LockedPool<ByteArray> mByteArrayPool = new LockedPool<ByteArray>(16);

		Dictionary<string, Type> p_types = new Dictionary<string, Type>();

		//心跳总时间
		private double mHeartBeatTimer = 0;
        //连接成功标志
		public bool mConnectSign = false;
        //连接成功标志
        public bool loginSuccess = false;
		//心跳频率与心跳计数
		public static double HEART_BEAT_INTEVAL = 5;
		/// <summary>
		/// Counts heartbeat intervals and is reset only by the ShowHintDlg timer; reaching 2 before
		/// the game is entered makes OnTick call Destruct.
		/// </summary>
		public static int HeartBeatCount = 0;

        //服务器请求断开标志
        private bool mIsReturnDisconnect = true;
        /// <summary>
        /// Running totals of received packets and their header length values, sampled by
        /// NetSocketTools.
        /// </summary>
        public float ReceiveSize = 0;
        public float ReceiveNum = 0;

        /// <summary>
        /// Current address, stored by Connect so ReConnetSocket can retry it.
        /// </summary>
        public string mIP = null;
        public int mPort = 0;
        /// <summary>
        /// Backup address that ReConnetSocket swaps with the current one.
        /// </summary>
        private string mBGPIP = null;
        private int mBGPPort = 0;
        /// <summary>
        /// Retries since the last success; it counts against TRY_COUNT, which stays 0 until a
        /// connect succeeds (then 3) and is set back to 0 by Destruct, so retries only follow a
        /// connection that once succeeded.
        /// </summary>
        private int tryCount = 0;
        /// <summary>
        /// Counts drops handled inside a scene; once it exceeds 3, the next drop resets it.
        /// </summary>
        private int tryRepeatConnected = 0;
        private int TRY_COUNT = 0;

        /// <summary>
        /// Blocks repeated ShowHintDlg calls until its timer callback clears the flag.
        /// </summary>
        private bool isShowHintDlg = false;

		/// <summary>
		/// Private, so instances come only from Instance.
		/// </summary>
		private NetSocketManager()
		{			
			mNetSocket = new NetSocket();
            mHeartBeatTimer = 0;
		}

		public static NetSocketManager Instance
		{
			get
			{
				if (mInstance == null)
				{
					mInstance = new NetSocketManager();
				}
				return mInstance;
			}
		}

		public static NetSocketManager GetInstance()
		{
			return Instance;
		}

		/// <summary>
		/// 连接上一次登录的服务器
		/// </summary>
        public void Connect(string ip,int port)
		{
		    Logger.Log("开始连接服务器："+ip+" 端口："+port,Color.yellow);

            // Kept for ReConnetSocket, which retries this address or swaps it with the backup.
            mIP = ip;
            mPort = port;

            BeginConnectSocket(ip, port);
		}

        /// <summary>
        /// Backup line (ip2, port2 of the server list): each retry after a drop takes the other line.
        /// </summary>
        public void SetBGP(string ip, int port)
        {
            mBGPIP = ip;
            mBGPPort = port;
        }

        /// <summary>
        /// The session guid from the role info: once set, a connect after a drop resumes the session.
        /// </summary>
        public string Token
        {
            get { return mNetSocket.m_guid; }
            set { mNetSocket.m_guid = value; }
        }

        public void ReConnetSocket()
        {
            // With a backup set, every call swaps the two addresses: starting on A with backup B,
            // the first retry goes to B and the next to A.
            if (!string.IsNullOrEmpty(mBGPIP))
            {
                string ip = mIP;
                int port = mPort;
                mIP = mBGPIP;
                mPort = mBGPPort;
                mBGPIP = ip;
                mBGPPort = port;
            }
            Connect(mIP, mPort);
        }

		/// <summary>
		/// 异步连接服务器
		/// </summary>
		public void BeginConnectSocket(string ip, int port)
		{            
		    // Assigned before connecting, because BeginConnect may report false synchronously if
		    // starting the connect throws.
		    mNetSocket.connectedCall = this.ConnectedCall;

		    mNetSocket.BeginConnect(ip, port);
			
		}


		/// <summary>
		/// 连接结果回调
		/// </summary>
		/// <param name="succ"></param>
		private void ConnectedCall(bool succ)
		{		
			// Re-enables the dialog handling in OnTick's final branch, which Close or Destruct may
			// have turned off.
			mIsReturnDisconnect = true;
			Proto_C2C_Msg ProtoConnected;
			if(succ)
			{
			    tryCount = 0;
			    tryRepeatConnected = 0;
                // Allows up to 3 automatic retries after a later drop.
                TRY_COUNT = 3; 
                mConnectSign = true;
                loginSuccess = true;
				// With no session guid this is a fresh login: counters are cleared, protoCount is
				// reset and a first heartbeat is sent.
				if (mNetSocket.m_guid == null)
				{
					mNetSocket.ResetConnectType();
					GameTools.protoCount = 0;
					//发送心跳
					this.SendHeartBeat();
					Logger.Log("Socket连接成功！");
					ProtoConnected = new Proto_C2C_Msg(Proto_C2C_Msg.ID_Proto_C2C_Connected, "CONNECTED");
				}
				else
				{
					Logger.Log("Socket重连成功！");
					// Removing before adding keeps repeated resumes from registering
					// ReconnectResult more than once.
					ProtocolMediator.Instance.RemoveCmdListener(ProtoMap.ID_S2C_Login_RetReconnect);
					ProtocolMediator.Instance.AddCmdListener(ProtoMap.ID_S2C_Login_RetReconnect, ReconnectResult);

					GameTools.protoCount = 0;
					mNetSocket.SendReconnect();
					ProtoConnected = new Proto_C2C_Msg(Proto_C2C_Msg.ID_Proto_C2C_Connected, "RECONNECTED");
				}
				
				
			}
			else
			{
				Logger.LogError("Socket无法成功连接！请确认IP和端口是否正确");
				ProtoConnected = new Proto_C2C_Msg(Proto_C2C_Msg.ID_Proto_C2C_Connect_Failed, "CONNECTED_FAIL");

			}


			// Added even on failure, so OnTick sees the disconnected state and runs the retry or
			// hint logic.
			TickManager.Instance.AddTick(this);
		
			ProtocolMediator.GetInstance().DispatchCmdEvent(ProtoConnected.m_ProtoId, ProtoConnected);
		}
	


		/// <summary>
		/// 外部请求断开连接
		/// </summary>
		public void Close(bool isReturn = false)
		{
			// Acts only on a live socket; the flag it stores decides whether OnTick's final branch
			// may show a dialog, and the default false suppresses it.
			if (mNetSocket != null && mNetSocket.IsConnected())
			{
                mIsReturnDisconnect = isReturn;

				mNetSocket.DisConnect();
			}
        }
        /// <summary>
        /// 发送协议,派发消息至服务器
        /// </summary>
        /// <param name="msg"></param>
		public void SendByteArray(ByteArray kByte)
		{
		    // The result of the send is discarded.
		    mNetSocket.SendByteArray(kByte);
		}

        /// <summary>
        /// 发送协议,派发消息至服务器
        /// </summary>
        /// <param name="msg"></param>
		public void SendMessage(ProtoBase msg)
		{
			// Same path as SendMessageDirect, because NetSocket.Send calls SendDirect.
			mNetSocket.Send(msg);
		}

        public void SendMessageDirect(ProtoBase msg)
        {
            mNetSocket.SendDirect(msg);
        }

		/// <summary>
		/// 连接状态
		/// </summary>
		/// <returns></returns>
		public bool IsConnected()
		{
			return mNetSocket.IsConnected();
		}

		/// <summary>
		/// Tick
		/// </summary>
		/// <param name="dt"></param>
		public void OnTick(float dt)
		{
		    //如果网络不通，但是之前曾经通过，异常中断，自动重连
		   if(IsConnected())
		   {
               
                // loginSuccess is set by any successful connect, so heartbeats run from the first
                // connected tick.
                if (loginSuccess == true)
                {
                    mHeartBeatTimer += dt;

                    if (mHeartBeatTimer >= HEART_BEAT_INTEVAL)
                    {
                        //1.登录期间不需要通知服务器，仿真操作阶段要保证心跳
                        HeartBeatCount++;
                        // Counting starts at 1, so with the default 5-second interval the check
                        // trips at the second interval, about 10 seconds in, if the game has not
                        // been entered.
                        if (HeartBeatCount >= 2)
                        {
                            //2.可以完成插入的或者打断发包步骤,并不影响
                            if (GameTools.hasEnterGame == false)
                            {
                                // Returns before the packet drain, so any queued packets wait.
                                this.Destruct();
                                return;
                            }                            
                        }

                        this.SendHeartBeat();
                        mHeartBeatTimer = 0;
                    }
                }
            }
			else
			{
				//不在心跳操作中
                TickManager.Instance.RemoveTick(this);

                //登录期间点了登录菜单（处于创角界面），但网络异常未进入游戏
                if(null == mNetSocket.m_guid)
                {
                    //登录失败，
                    if (GameTools.isSelectServer == false)
                    {                        
                        // There is no guid to resume, so no retry happens: outside server
                        // selection the hint dialog leads back to login; otherwise a tip is shown
                        // unless the player is returning to login, and that flag is then cleared.
                        ShowHintDlg();
                    }
                    else if(DataEntry.loginModel.isReturnLogin == false)
                    {
                        QuickTips.ShowRedQuickTips("<color=blue>抱歉，当前无法链接服务器！</color>\n"+
                                                   "<color=red>服务器正在维护或网络异常</color>");
                    }

                    DataEntry.loginModel.isReturnLogin = false;
                }
                else if (tryCount < TRY_COUNT)
                {

                    Logger.Log("重试：" + tryCount);

                    // The tick was just removed, so this attempt's ConnectedCall adds it back, and
                    // the next disconnected tick drives the following retry; success sets tryCount
                    // back to 0.
                    this.ReConnetSocket();
                    tryCount++;
                }
				else
				{
					//是否抛出断开时间
					Proto_C2C_Msg ProtoDisConnect = new Proto_C2C_Msg(Proto_C2C_Msg.ID_Proto_C2C_DisConnect, "DISCONNECTED");
					// Retries are exhausted, so listeners are told the connection is gone.
					ProtocolMediator.GetInstance().DispatchCmdEvent(ProtoDisConnect.m_ProtoId, ProtoDisConnect);

                    Logger.Log("Socket断开连接",Color.red);

                    if (mIsReturnDisconnect == true)
                    {
                        // Before a scene is entered, or after more than 3 repeated in-scene drops,
                        // the counter resets and the hint dialog is shown; the other branches also
                        // end in the dialog.
                        if (SceneLoaderMgr.hasEnterScene == false || tryRepeatConnected > 3)
                        {
                            tryRepeatConnected = 0;
                            ShowHintDlg();
                        }
                        else
                        {
                            //是否需要相同连接重连
                            if (mConnectSign == true)
                            {

                                //NotReachable,可能是路由掉了！
                                if (Application.internetReachability == NetworkReachability.NotReachable)
                                {
                                    ShowHintDlg();

                                }
                                else
                                {
                                    //执行重试操作
                                    tryRepeatConnected++;

                                    ShowHintDlg();

                                }
                                
                            }

                        }
                    
                    }
					// Restarts heartbeat timing for the next connection.
					mHeartBeatTimer = 0;

				}
				
			}

			//接收数据处理
            int count = 0;
		    float fpsCount = FPS.fps *2;
            // Drains every queued packet in one tick; if the socket drops partway, the rest of the
            // queue is discarded.
            while (mNetSocket.MessageCount > 0)
			{
                if (!mNetSocket.IsConnected())
				{
					mNetSocket.Reset();
					break;
				}

				//读取并删除该条内容，保证不会被重复读取
				DecodeByteArray(mNetSocket.RecvMessage());
                count++;
			}//~while
		}


		/// <summary>
		/// 解码包头
		/// </summary>
		/// <param name="byteArray"></param>
		private void DecodeByteArray(ByteArray byteArray)
        {
	        if(null != byteArray)
            {
	            // Rewinds so the header is read again from the start.
	            byteArray.Postion = 0;
				short tLen = byteArray.ReadShort();

                ReceiveSize += System.Convert.ToInt64(tLen);
                ReceiveNum++;


                tLen = (short)System.Net.IPAddress.NetworkToHostOrder(tLen);

	            byte tModId = byteArray.ReadUByte();
	            byte tModAndCommand = byteArray.ReadUByte();

                // Module in the high byte and command in the low byte: module 3 with command 7
                // gives 0x0307, which is 775.
                int protoType = (tModId << 8) | tModAndCommand;
                ProtoBase proto = Singleton<ProtoMap>.Instance.GetProto(protoType);

                // Module-1 packets are not counted, mirroring SendDirect; the count is sent as sid
                // on reconnect.
                if (tModId != 1)
                {
                    mNetSocket.m_recvPackID++;
                }
                if (proto != null)
	            {
		            proto.read(byteArray);

					// The buffer returns to the pool before dispatch; listeners receive only the
					// decoded proto.
					mByteArrayPool.Push(byteArray);

		            Logger.Log("接收Socket数据包：模块:" + tModId + " 消息:" + tModAndCommand + " 协议:" + proto.GetType().Name + " 接收成功 ");
                    ProtocolMediator.Instance.DispatchCmdEvent(proto.m_ProtoId, proto);

	            }
	            else
	            {
		            // Unknown ids go to Lua with the header included and are pushed back to the
		            // pool as soon as the dispatch returns, so the Lua side has to read the buffer
		            // within that call.
		            byteArray.Postion = 0;
					GameDispatcher.DispatchToLua(CSharpGameEvent.C2L_PROTO_TO_LUA, byteArray);
					mByteArrayPool.Push(byteArray);
		            Logger.Log(("接收Socket数据包：模块:" + tModId), ("消息:" + tModAndCommand), ("接收成功! 派发至Lua层"));
	            }
            }
		}

        /// <summary>
        /// 发送心跳包
        /// </summary>
        public void SendHeartBeat()
        {
            // One heartbeat instance is created on demand and reused for every send.
            if(kProto_C2S_Login_Heart == null)
            {
                kProto_C2S_Login_Heart = new Proto_C2S_Login_Heart();
            }           

            SendMessage(kProto_C2S_Login_Heart);
        }

        //重连处理
        void ReconnectResult(ProtoBase proto)
        {
            Proto_S2C_Login_RetReconnect p = proto as Proto_S2C_Login_RetReconnect;
            // ifSucc 1 resends everything after the server's cid; any other value goes to the
            // relogin path.
            if(p.ifSucc == 1)
            {
                mNetSocket.Sync(p.cid);
            }
            else
            {
                Logger.LogError("由服务器发送网络断开消息，重新登录！");
                ReLoginDialog();
            }
        }

        /// <summary>
        /// 清空缓冲数据并断开网络
        /// </summary>
        public void Destruct()
        {
            //不要回调
            this.mIsReturnDisconnect = false;
            // With TRY_COUNT at 0 and the guid cleared, the next disconnected tick takes the
            // no-guid branch instead of retrying.
            TRY_COUNT = 0;
            mNetSocket.ResetConnectType();
            this.mNetSocket.Reset();
            this.Close(false);
            mConnectSign = false;
        }
        /// <summary>
        /// 打印登录状态，直接重新登录
        /// </summary>
        public void ReLoginDialog()
        {

            // Cleared so that the disconnected tick after Destruct goes through the no-guid branch
            // to ShowHintDlg.
            GameTools.isSelectServer = false;

            this.Destruct();
        }

        /// <summary>
        /// 弹框
        /// </summary>
        /// <param name="type"></param>
	    public void ShowHintDlg(string hint = "网络出问题")
        {
            // Drops calls made while an earlier one is still waiting for its timer.
            if (isShowHintDlg) return;

            isShowHintDlg = true;
            DataEntry.roleModel.ShowLoadingMask(true, "");
            SceneController.Instance.DestroyCurrentScene(true);
            GlobalTimer.Instance.ClearTimer(_hintTimeOutId);
            // Deferred through GlobalTimer; the callback resets the game-state flags and the
            // heartbeat count before returning to login.
            _hintTimeOutId = GlobalTimer.Instance.AddTimer(100, () =>
            {
                GlobalTimer.Instance.ClearTimer(_hintTimeOutId);                
                isShowHintDlg = false;
                GameTools.hasEnterGame = false;
                GameTools.hasEnterBattle = false;
                TimeManager.Instance.m_IsChecking = false;
                TimeManager.Instance.m_CurIndex = 0;
                HeartBeatCount = 0;
                SceneController.GetInstance().firstLogin = true;
                EntityMainRole.Instance.hitJudge = false;

                // On iPhone, if more than 15 minutes have passed since loginModel.FlagTime, login
                // goes through the platform plugin; otherwise the login panel loads.
                if (Application.platform == RuntimePlatform.IPhonePlayer && (DateTime.Now - DataEntry.loginModel.FlagTime).TotalMinutes > 15)
                {
                    PluginTool.GetInstance().Login();

                }
                else
                {
                    LoginPanel.Instance.load();
                }
            });


        }
    }
} //namespace Engine

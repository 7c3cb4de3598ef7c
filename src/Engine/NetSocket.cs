/*
 * Wraps one TCP socket that exchanges length-prefixed packets, where each packet starts with a
 * 2-byte big-endian body length. Connect or BeginConnect opens the socket and starts a receive
 * chain. In that chain RecvCallBack appends bytes to a buffer, ParseMessage cuts out each complete
 * packet into a pooled ByteArray, and the packets go onto a locked queue that a consumer drains
 * through MessageCount and RecvMessage. Each successful send of a counted packet increments
 * m_sendPackID and keeps a copy of the bytes in a bounded queue. After a reconnect, SendReconnect
 * reports the range it holds and Sync resends whatever the server has not acknowledged.
 */
#region Head

using System;
using System.Net.Sockets;
using System.Collections.Generic;

#endregion

namespace Engine
{
	/// <summary>
	/// Tcp Socket 类
	/// </summary>
public class NetSocket
{
	//默认允许最大堵塞情况下，有效保存消息数；防止队列数据过长，内存出现问题
	private const int MAX_QUEUE_LEN = 100;
	/// <summary>
	/// Because ParseMessage reads the header as a signed 16-bit value, a packet is at most 32767 +
	/// 2 bytes, which fits in buffers of this size.
	/// </summary>
	public static readonly int PACKAGE_SIZE = 65535;//包体大小
	/// <summary>
	/// The header holds the body length without counting itself, so a complete packet needs
	/// packetSize + PackHeadSize bytes in the buffer.
	/// </summary>
	public const int PackHeadSize = 2;//包头大小
	public const int PackVerifySize = 2;//校验码 
	#region Member

	/// <summary>
	/// RemoveRecvBuff copies leftover bytes into mRecvBuffSweep and then swaps the two arrays, so
	/// the copy never overlaps its own source.
	/// </summary>
	private byte[] mRecvBuff = new byte[PACKAGE_SIZE];
	private byte[] mRecvBuffSweep = new byte[PACKAGE_SIZE];
	private System.Net.Sockets.Socket mSocket = null;	//Socket
	//接受队列
	private QueueWithLock<ByteArray> mRecvQueue = new QueueWithLock<ByteArray>();
	/// <summary>
	/// Count of valid bytes at the start of mRecvBuff; the next receive writes from this offset so
	/// that a partial packet is kept.
	/// </summary>
	private int mRecvPosition = 0;
	/// <summary>
	/// Counter for GetMessageId; DisConnect sets it back to 0.
	/// </summary>
	private UInt16 id=0;
	
	/// <summary>
	/// Running totals of bytes and packets passed to Send, which NetSocketTools samples for its
	/// traffic history.
	/// </summary>
	public float SendSize = 0;
	public float SendNum = 0;

	//封包顺序控制并记录顺序ID,以及重连使用
	public string m_guid;//设置该字段表示可重连
	/// <summary>
	/// Id of the newest counted packet sent; the last element of m_sendPackQueue carries this id.
	/// </summary>
	private int m_sendPackID = 0;
	/// <summary>
	/// Incremented by NetSocketManager.DecodeByteArray for every received packet whose module id is
	/// not 1, and reported as sid in SendReconnect.
	/// </summary>
	public int m_recvPackID = 0;
	/// <summary>
	/// Oldest first and capped at MAX_QUEUE_LEN; element k has id m_sendPackID - Count + 1 + k.
	/// </summary>
	private Queue<byte[]> m_sendPackQueue = new Queue<byte[]>();

	#endregion

	#region Connect

	/// <summary>
	//同步连接
	/// </summary>
	/// <param name="ip"></param>
	/// <param name="port"></param>
	/// <returns></returns>
	public bool Connect( string ip, int port)
	{
		// Clears only the receive queue, so packets parsed on an earlier connection are not
		// delivered after this one.
		Reset();

		if ( mSocket != null )
		{	
			DisConnect();
		}

		mSocket = new System.Net.Sockets.Socket(System.Net.Sockets.AddressFamily.InterNetwork,
			System.Net.Sockets.SocketType.Stream,
			System.Net.Sockets.ProtocolType.Tcp);
	
		// Disables Nagle batching so small packets such as heartbeats go out at once.
		mSocket.NoDelay = true;
		if ( mSocket == null)
		{
			return false;
		}

		try
		{
			mSocket.Connect(ip,port);
		}
		catch (System.Exception ex)
		{
			Logger.LogError(ex.Message+"错误异常："+ex.StackTrace);
			return false;
		}

		//尝试接收一次数据
		mRecvPosition = 0;

		// A connect only counts as successful if the receive chain also starts; if it does not,
		// the socket is torn down.
		if (RecvMessageFromSocket() == false)
		{	
			DisConnect();
			return false;
		}

		return true;
	}

	/// <summary>
	/// Must be assigned before BeginConnect: ConnectCallBack invokes it with the result, and
	/// BeginConnect invokes it with false if starting the connect throws.
	/// </summary>
	public Action<bool> connectedCall;

	/// <summary>
	/// 异步连接
	/// </summary>
	public void BeginConnect(string ip, int port)
	{
		Reset();

		if ( mSocket != null )
		{	
			DisConnect();
		}
		
		mSocket = new System.Net.Sockets.Socket(System.Net.Sockets.AddressFamily.InterNetwork,
			System.Net.Sockets.SocketType.Stream,
			System.Net.Sockets.ProtocolType.Tcp);

		mSocket.NoDelay = true;
		try
		{
			mSocket.BeginConnect(ip, port, new AsyncCallback(ConnectCallBack), mSocket);
		}
		catch (System.Exception ex)
		{
			Logger.LogError(ex.Message+"错误异常："+ex.StackTrace);
			connectedCall(false);
		}
	}

	private void ConnectCallBack(IAsyncResult ar)
	{
		try
		{
			// Resets the fill offset so a new connection's bytes start at index 0.
			mRecvPosition = 0;
			
			// EndConnect runs only when the socket reports connected; a failed attempt still
			// reaches connectedCall with false.
			if (mSocket.Connected)
			{
				mSocket.EndConnect(ar);
				RecvMessageFromSocket();
			}
			connectedCall(mSocket.Connected);
		}
		catch(System.Exception ex)
		{
			Logger.LogError(ex.Message+"连接服务回调异常："+ex.StackTrace);
		}
	}

	//重连同步
	public void Sync(int scpId)
	{
		int i = 0;
		//队列中起始服务器ID
		int start = m_sendPackID-m_sendPackQueue.Count + 1;
		//重新发包
		byte[][] pack = m_sendPackQueue.ToArray();
		// Example: m_sendPackID 10 with 4 queued gives start 7, so ids 7..10 are held; scpId 8
		// gives first 9, which resends indexes 2 and 3; scpId 3 resends all four.
		int first = Math.Max(scpId + 1, start);
		for (i = first; i <= m_sendPackID; i++)
		{
			int index = i - start;
			// Stops once a requested id falls outside the held copies, for example ids already
			// dropped by the queue cap.
			if (index < 0 || index >= pack.Length)
			{
				break;
			}
			mSocket.Send(pack[index]);
		}
	}

	public void ResetConnectType()
	{
		// With no guid, the next successful connect is treated as a fresh login rather than a
		// resume, and both id counters start over.
		m_guid = null;
		m_sendPackID = m_recvPackID = 0;
		m_sendPackQueue.Clear();
	}

	//重连
	public void SendReconnect()
	{
		Proto_C2S_Login_Reconnect p = new Proto_C2S_Login_Reconnect();
		// Id just before the oldest held copy: with m_sendPackID 10 and 4 queued, csid is 6 and
		// ceid is 10.
		p.csid = m_sendPackID - m_sendPackQueue.Count;
		p.ceid = m_sendPackID;
		p.sid = m_recvPackID;
		p.guid = m_guid;

		Send(p);
	}	
	/// <summary>
	/// 关闭连接
	/// </summary>
	public void DisConnect()
	{
		try
		{
			id = 0;
			if( null != mSocket )
			{
				mSocket.Shutdown( System.Net.Sockets.SocketShutdown.Both );
			}
			mSocket.Disconnect(true);
			
		}
		catch (System.Exception ex)
		{
			Logger.LogError("断开网络连接发生错误："+ex.StackTrace);
		}
		finally
		{
			Logger.LogError("异常关闭了服务器!");
			if(null != mSocket)
			{
				mSocket.Close();
			}
		}
        // Nulling the socket makes IsConnected false and lets Connect or BeginConnect build a new
        // one.
        mSocket = null;
        mRecvPosition = 0;
	}
	#endregion
	#region IsConnected

	public bool IsConnected()
    {
		if (mSocket == null)
		{
			return false;
		}
		return mSocket.Connected;
    }

	#endregion
	#region Receive

	private bool RecvMessageFromSocket()
	{
		Logger.Log("RecvMessageFromSocket" + mSocket+IsConnected());
		if( mSocket != null && IsConnected() )
		{
			try
			{
				//每次接收的长度为数据缓冲区的长度减上本条缓冲中已经包含的数据长度
				SocketError err;
				// Receives into the free tail of the buffer, from mRecvPosition to the end, so
				// unparsed bytes stay in front.
				mSocket.BeginReceive(mRecvBuff,
					mRecvPosition,
					mRecvBuff.Length - mRecvPosition,
					SocketFlags.None,
					out err, RecvCallBack, mSocket);

				// err reports a failure to start the receive; completion is handled in
				// RecvCallBack.
				if( err != SocketError.Success )
				{
					Logger.LogError("socket Receive message failure "+err);
					return false;
				}
				
				return true;
				
			}
			catch (Exception ex)
			{
				Logger.LogError("接受Socket数据发生错误："+ex.StackTrace);
				return false;
			}
		}
		return false;
	}

	private void RecvCallBack(IAsyncResult ar)
	{
		Socket handle = ar.AsyncState as Socket;
        int size = 0;
        try
        {
			SocketError err;
            size = handle.EndReceive(ar,out err);
        }
        catch (System.Exception ex)
        {
            Logger.LogError(ex.Message+"接受Socket数据回调时发生错误：" + ex.StackTrace);
            return;
        }
		

		// A size of 0 means the peer closed the stream; nothing is re-armed, so the receive chain
		// ends here.
		if ( size > 0 )
		{
			mRecvPosition += size;

			// Extracts every complete packet in the buffer; ParseMessage returns null once fewer
			// bytes than a whole packet remain.
			while (true)
			{
				if (!IsConnected())
				{
					Reset();
					Logger.Log("与服务器没有连接！");
					break;
				}
				if (mRecvPosition <= 0)
				{
					break;
				}

				ByteArray byteArr = ParseMessage();
                if (null == byteArr)
                {
                    break;
                }
		        FPS.recPackageNum++;
				mRecvQueue.Enqueue(byteArr);
			}

			// Re-armed only after parsing, so the next read appends after any leftover partial
			// packet.
			RecvMessageFromSocket();
		}
	}

	private ByteArray ParseMessage()
	{
		// Needs the 2-byte header plus at least 2 body bytes before it tries to parse.
		if (mRecvPosition < 4)
		{
			Logger.Log("ParseMessage错误 len<4! mRecvPosition = "+ mRecvPosition);
			return null;
		}
        
		//包长度
		short packetSize = System.BitConverter.ToInt16( mRecvBuff, 0 );
        // The header is big-endian: bytes 0x00 0x05 give 5, so this packet needs 7 buffered bytes.
        packetSize = System.Net.IPAddress.NetworkToHostOrder((short)packetSize);
		if (packetSize < 3)  //不能太小，否则会死循环
		{
            DisConnect();
            Logger.Log("数据包大小过长或者较短导致断开连接size="+packetSize);
			return null;
		}

		// Incomplete packet; returns null and waits for the next receive to append more bytes.
		if(mRecvPosition < packetSize+NetSocket.PackHeadSize)
		{			
			Logger.Log("出现粘包! mRecvPosition:"+mRecvPosition+" packetSize:"+packetSize);
			return null;		
		}


        // The ByteArray goes to the receive queue; DecodeByteArray pushes it back to the pool
        // after reading it.
        ByteArray _byteArr = NetSocketManager.Instance.mByteArrayPool.Pop();
        //单协议出问题不应导致整个协议队列混乱
        if (!_byteArr.CreateFromSocketBuff(mRecvBuff, packetSize))
        {
            NetSocketManager.Instance.mByteArrayPool.Push(_byteArr);

            RemoveRecvBuff(packetSize+NetSocket.PackHeadSize);
            Logger.Log("出现SOcketError!");
            return null;
        }

        RemoveRecvBuff(packetSize+NetSocket.PackHeadSize);

 
			
		return _byteArr;
	}

    /// <summary>
    /// 从接受缓冲中移除已经处理过的缓冲数据
    /// </summary>
    /// <param name="removeSize"></param>
    bool RemoveRecvBuff(int removeSize)
    {
        // Example: 12 bytes held and 7 removed copies 5 bytes from index 7 to index 0 of the sweep
        // buffer, leaves mRecvPosition at 5 and swaps the buffers.
        if (removeSize <= mRecvPosition)
        {
            Array.Copy(mRecvBuff, removeSize, mRecvBuffSweep, 0, mRecvPosition - removeSize);  //把剩下的数据往前搬移
            mRecvPosition -= removeSize;  //现在只剩下了多少

            //交换指针
            byte[] _temp = mRecvBuff;
            mRecvBuff = mRecvBuffSweep;
            mRecvBuffSweep = _temp;

            return true;
        }
        else
        {
            Logger.LogError("出现收包错误！！");
            return false;
        }
    }
	UInt16 GetMessageId()
	{
		// Returns 0 through 29999 and then wraps: after returning 29999 the counter is 30000, so
		// the next call resets it and returns 0.
		if (id >= 30000)
		{
			id = 0;
		}
		return id++;
	}

    //内部重发机制，主要用于请求失败重发
    public bool SendByteArray(ByteArray body)
    {
        if (!IsConnected())
        {
            return false;
        }
        if (body == null)
        {
            return false;
        }
        
        //设置协议头gameId
        body.WriteIndex(GameTools.protoCount);
        
        SendSize += body.Length;
        SendNum++;
        try
        {
        	SocketError err;
            // A synchronous send; the packet is recorded for resending only when err is Success.
            mSocket.Send(body.Buff, 0, (int)body.Length, SocketFlags.None, out err);

	        if ( err == SocketError.Success )
            {
                m_sendPackID++;
                // Copies exactly Length bytes, because only that prefix of Buff belongs to the
                // packet.
                byte[] pack = new byte[body.Length];
                Array.Copy(body.Buff, pack, body.Length);
                m_sendPackQueue.Enqueue(pack);
                while (m_sendPackQueue.Count > MAX_QUEUE_LEN) m_sendPackQueue.Dequeue();
            }
        }
        catch (Exception ex)
        {
            Logger.LogError("发送Socket数据发生错误：" + ex.StackTrace);
            return false;
        }
        return true;
    }
    /// <summary>
    /// 直接发送：用于特殊协议，例如迷宫倒计时协议
    /// </summary>
    /// <param name="message"></param>
    /// <returns></returns>
	public bool SendDirect(ProtoBase message)
	{                 	
		if ( !IsConnected() || message == null )
		{
			return false;
		}

        FPS.senPackageNum++;
        // A single shared buffer is reset and refilled for every message, so each call has to
        // finish before the next one starts.
        m_kByteArray.Reset();
		message.write( m_kByteArray );
		
		//设置协议头gameId
		m_kByteArray.WriteIndex(GameTools.protoCount);
		
		SendSize += m_kByteArray.Length;
		SendNum++;
		try
		{
			SocketError err;
			mSocket.Send( m_kByteArray.Buff, 0, (int)m_kByteArray.Length, SocketFlags.None, out err);

	        if ( err == SocketError.Success )
            {
                // Module-1 packets are neither counted nor kept for resend, matching
                // DecodeByteArray, which skips module 1 when counting received packets.
                if (message.m_ModId != 1)
                {
                    m_sendPackID++;
                    // The copy is needed because m_kByteArray is overwritten by the next
                    // SendDirect.
                    byte[] pack = new byte[m_kByteArray.Length];
                    Array.Copy(m_kByteArray.Buff, pack, m_kByteArray.Length);
                    m_sendPackQueue.Enqueue(pack);
                    while (m_sendPackQueue.Count > MAX_QUEUE_LEN) m_sendPackQueue.Dequeue();
                }
            }
	        
		}
		catch (Exception ex)
		{
			Logger.LogError("发送Socket数据发生错误：" + ex.StackTrace);
			return false;
		}

		return true;
	}

	/// <summary>
	/// 外部发送, 加入发送队列，保证不丢包。用于协议重发使用
	/// </summary>
	public bool Send( ProtoBase message )
	{
		// Goes through the same path as SendDirect.
		return SendDirect(message);
	}

	/// <summary>
	/// Sums big-endian 16-bit words, pads an odd last byte into the high half, folds the carries
	/// and inverts: bytes 01 02 03 give 0x0102 + 0x0300 = 0x0402, returned as 0xFBFD.
	/// </summary>
	private UInt16 GetCheckSum(byte[] buff)
	{
		int PacketLen = buff.Length;
		uint tmpsum = 0;

		int p = 0;
		while (p < PacketLen - 1)
		{
			byte data1 = buff[0 + p];
			byte data2 = buff[0 + p + 1];

			tmpsum += ((uint)data1 << 8) | data2;

			p += 2;
		}
		if (p == PacketLen - 1)
		{
			byte data1 = buff[0 + p];
			tmpsum += (uint)data1 << 8;
		}
		while (tmpsum > 0xffff)
		{
			tmpsum = ((tmpsum >> 16) + (tmpsum & 0xffff));
		}

		tmpsum = ~tmpsum;
		return (UInt16)tmpsum;
	}

	/// <summary>
	/// 发送回调
	/// </summary>
	/// <param name="ar"></param>
	private void SendCallback(IAsyncResult ar)
	{
		// Completes an asynchronous send on mSocket; errors are only logged.
		try
		{
			SocketError err;
            mSocket.EndSend(ar,out err);
		}
		catch (Exception ex)
		{
			Logger.LogError("发送Socket数据回调发生错误："+ex.StackTrace);
		}
	}

	#endregion

	/// <summary>
	/// Filled on the receive callback thread and drained by NetSocketManager.OnTick through
	/// RecvMessage.
	/// </summary>
	public int MessageCount
	{
		get
		{
			return mRecvQueue.Count;
		}
	}

	public ByteArray RecvMessage()
    {
		// Returns null when there is no socket or nothing is queued.
		if (mSocket == null)
		{
			Logger.LogError("RecvMessage mSocket = null");
			return null;
		}

		if (mRecvQueue.Count == 0)
		{
			return null;
		}            

		ByteArray byteArr = mRecvQueue.Dequeue();
		return byteArr;
	}

	public void Reset()
	{
		// Leaves the socket, the buffer contents and the id counters untouched.
		mRecvQueue.Clear();
	}
	
    /// <summary>
    /// Serialization buffer reused by SendDirect for every outgoing message.
    /// </summary>
    ByteArray m_kByteArray = new ByteArray();
}//~NetSocket

} //namespace Engine

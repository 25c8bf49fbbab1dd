/*
 * Keeps a client TCP connection that frames messages with a 12-byte big-endian header, applies a
 * repeating XOR key to message bodies, and passes them through a send queue and a receive queue.
 * login resets state and starts a thread running loginProc, which connects, sends a 2-byte check
 * code and then starts one sender thread and one receiver thread. Callers queue outgoing messages
 * with writeSendMsgQueue, and sendDataProc drains that queue to the socket. recvDataProc feeds raw
 * bytes to recvResponse, whose state machine rebuilds messages across reads and queues them for
 * readRecvMsgQueue. Each session thread works on the TcpClient it saw when it started, so an older
 * thread failing does not disturb a newer login's connection.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ProtoBuf;
using Cmd;

public class TcpLcClient
{
    /// <summary>
    /// The sender polls its queue every 1 ms; the receiver sleeps 10 ms between reads.
    /// </summary>
    private const int SEND_DATA_SLEEP_DELAY = 1;
    private const int RECV_DATA_SLEEP_DELAY = 10;
    /// <summary>
    /// The wire header is a 4-byte length, a 2-byte sequence ID, a 2-byte type and a 4-byte time,
    /// all in network byte order. msgHeader is 16 bytes, but only the first 12 are filled.
    /// </summary>
    private const int MAX_HEADER_LEN = 12;
    private const int MAX_HEADER_BUF_LEN = 16;
    /// <summary>
    /// recvResponse returns false without reading any body whose declared length exceeds 2,097,152
    /// bytes.
    /// </summary>
    private const int MAX_MSG_POOL_LEN = 2097152; /*2M receive msg pool*/

    /// <summary>
    /// Last sequence ID handed out. writeSendMsgQueue advances it before each message, so the first
    /// message gets 1.
    /// </summary>
    private short seqID = 0;
    private string m_ip;
    private int m_port;
    private TcpClient lcClient = new TcpClient();
    /// <summary>
    /// True from a successful connect until a session thread ends or ForceToClose runs. login uses
    /// it to decide whether to close the previous connection first.
    /// </summary>
    private bool isLogin = false;
    private TcpLcClient.NetworkStatus networkState = TcpLcClient.NetworkStatus.E_LC_NETWORK_STATE_IDLE;
    private TcpLcQueue.Queue<MsgNode> sendMsgQueue = new TcpLcQueue.Queue<MsgNode>();
    private TcpLcQueue.Queue<MsgNode> recvMsgQueue = new TcpLcQueue.Queue<MsgNode>();
    /// <summary>
    /// Parser state is kept across reads. msgHeader and headerCount hold a partly received header,
    /// msgBody and bodyCount hold a partly received body, and parserState says which of the two is
    /// being filled.
    /// </summary>
    private byte[] msgHeader = new byte[MAX_HEADER_BUF_LEN];
    private TcpLcClient.MsgHeaderCntx msgHeaderCntx = new TcpLcClient.MsgHeaderCntx();
    private int headerCount = 0;
    private byte[] msgBody = null;
    private int bodyCount = 0;
    private TcpLcClient.ParserState parserState = TcpLcClient.ParserState.E_LC_PARSER_STATE_HEADER;
    /// <summary>
    /// Set by ForceToClose so the session threads leave their loops and do not report errors; login
    /// clears it for the next session.
    /// </summary>
    private bool forceToClose = false;
    private TcpLcClient.NetworkStateCB stateCB = null;
    /// <summary>
    /// Reused for each incoming heartbeat before its reply is built.
    /// </summary>
    Cmd.SystemServerHeartBeat mheartBeat = new Cmd.SystemServerHeartBeat();

    /// <summary>
    /// Notifications arrive on the login, sender or receiver thread, not on the thread that called
    /// login.
    /// </summary>
    public interface NetworkStateCB
    {
        void networkStateNotify(TcpLcClient.NetworkStatus state);
    };

    public 	enum NetworkStatus
    {
        E_LC_NETWORK_STATE_IDLE = 0,
        E_LC_NETWORK_STATE_CONNECTING,
        E_LC_NETWORK_STATE_CONNECTED,
        E_LC_NETWORK_STATE_ERROR,
        E_LC_NETWORK_STATE_LOGIN_FAILED,

        E_LC_NETWORK_STATE_MAX,
    };

    private enum ParserState
    {
        E_LC_PARSER_STATE_HEADER = 0,
        E_LC_PARSER_STATE_BODY,

        E_LC_PARSER_STATE_MAX,
    };

	/// <summary>
	/// Header fields of the message whose body is being assembled. The body state reads bodyLen
	/// from it and passes the other fields on when queuing.
	/// </summary>
	public class MsgHeaderCntx
	{
		public short msgType;
		public short seqID;
		public int time;
		public int bodyLen;
	};

	public TcpLcClient()
	{
	}

    public void setStateCB(TcpLcClient.NetworkStateCB cb)
    {
        this.stateCB = cb;
    }

    public TcpClient getLcClient()
    {
        return lcClient;
    }

    public int getSendMsgQueueLen()
    {
        return sendMsgQueue.Count;
    }

    public int getRecvMsgQueueLen()
    {
        return recvMsgQueue.Count;
    }

    /// <summary>
    /// msgLen counts the bytes that follow the length field; for example, a 100-byte body gives 100
    /// + 12 - 4 = 108.
    /// </summary>
    public void writeSendMsgQueue(short msgType, int time, int protobufLen, byte[] msg)
    {
        // A short wraps from 32767 to -32768; resetting to 1 keeps sequence IDs positive.
        seqID++;
        if (seqID < 0)
        {
            seqID = 1;
        }
        MsgNode node = new MsgNode();

        node.msgType = msgType;
        node.msgLen = protobufLen + MAX_HEADER_LEN - 4;
        node.msg = msg;
        node.time = time;
        node.seqID = seqID;

        // The key is applied in place on the caller's array and cycles from its start again: with
        // a 3-byte key, body byte 3 uses key byte 0. The same XOR on receive restores the original
        // bytes.
        int key_i = 0;
        if (DHAppManager.mStaNwEncodeKey != null && DHAppManager.mStaNwEncodeKey.Length > 0)
        {
            for (int i = 0; i < node.msg.Length; i++)
            {
                node.msg[i] = (byte)(node.msg[i] ^ DHAppManager.mStaNwEncodeKey[key_i++]);
                if (key_i >= DHAppManager.mStaNwEncodeKey.Length)
                {
                    key_i = 0;
                }
            }
        }
        try
        {
            writeSendMsgQueue(node);
        }
        catch (Exception e)
        {
            throw e;
        }

    }

    /// <summary>
    /// Null nodes are ignored.
    /// </summary>
    public void writeSendMsgQueue(MsgNode node)
    {
        if (node != null)
        {
            try
            {
                sendMsgQueue.Enqueue(node);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }

    public MsgNode readSendMsgQueue()
    {
        MsgNode node = null;
        try
        {
            node = sendMsgQueue.Dequeue();
        }
        catch (Exception e)
        {
            throw e;
        }
        return node;
    }

    /// <summary>
    /// Builds a node for an incoming message, undoes the XOR key on its body in place, and queues
    /// it. A null body, as from a zero-length message, becomes an empty array, so readers never see
    /// a null msg.
    /// </summary>
    public void writeRecvMsgQueue(short msgType, int time, int protobufLen, short seqID, byte[] msg)
    {
        MsgNode node = new MsgNode();

        node.msgType = msgType;
        node.msgLen = protobufLen;
        node.msg = msg;
        node.time = time;
        node.seqID = seqID;

        if (node.msg != null)
        {
            int key_i = 0;
            if (DHAppManager.mStaNwEncodeKey != null && DHAppManager.mStaNwEncodeKey.Length > 0)
            {
                for (int i = 0; i < node.msg.Length; i++)
                {
                    node.msg[i] ^= DHAppManager.mStaNwEncodeKey[key_i++];
                    if (key_i >= DHAppManager.mStaNwEncodeKey.Length)
                    {
                        key_i = 0;
                    }
                }
            }
        }
        else {
            node.msg = new byte[0];
        }
        
        try
        {
            writeRecvMsgQueue(node);

            // A type 9010 message is still queued for the reader. In addition, a
            // SystemRspForServerHeartBeat echoing its timeOffset is queued for sending as type
            // 9020; this runs on the receiver thread.
            if (node.msgType == 9010)
            {
                DHAppManager.ProtoBufDeserialize<Cmd.SystemServerHeartBeat>(mheartBeat, node.msg);

                Cmd.SystemRspForServerHeartBeat rspheartBeat = new Cmd.SystemRspForServerHeartBeat();
                rspheartBeat.timeOffset = mheartBeat.timeOffset;

                byte[] buf = DHAppManager.ProtoBufSerialize<Cmd.SystemRspForServerHeartBeat>(rspheartBeat);

                writeSendMsgQueue((short)9020, 1111, buf.Length, buf);
            }
        }
        catch (Exception e)
        {
            throw e;
        }
    }

    public void writeRecvMsgQueue(MsgNode node)
    {
        if (node != null)
        {
            try
            {
                recvMsgQueue.Enqueue(node);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }

    public MsgNode readRecvMsgQueue()
    {
        MsgNode node = null;

        try
        {
            node = recvMsgQueue.Dequeue();
        }
        catch (Exception e)
        {
            throw e;
        }
        return node;
    }

    /// <summary>
    /// Runs on its own thread for one connection. Each pass takes one node, writes its header
    /// fields and body in the order recvResponse reads them, then sleeps 1 ms.
    /// </summary>
    private void sendDataProc()
    {
        // Captured once so the error handling below can tell whether login has since replaced the
        // connection.
        TcpClient client = lcClient;
        if (networkState == TcpLcClient.NetworkStatus.E_LC_NETWORK_STATE_CONNECTED)
        {
            try
            {
                NetworkStream stream = client.GetStream();

                while (true)
                {
                    if (this.forceToClose == true || !client.Connected)
                    {
                        break;
                    }

                    MsgNode node = null;
                    bool bException = false;
                    try
                    {
                        node = readSendMsgQueue();
                    }
                    catch (Exception)
                    {
                        bException = true;
                    }

                    if (stream.CanWrite && node != null)
                    {
                        // HostToNetworkOrder makes each field big-endian before BitConverter turns
                        // it into bytes.
                        int header_len = IPAddress.HostToNetworkOrder(node.msgLen);
						byte[] bHeaderLen = BitConverter.GetBytes(header_len);
						stream.Write(bHeaderLen, 0, bHeaderLen.Length);

                        short header_seqId = IPAddress.HostToNetworkOrder(node.seqID);
                        byte[] bHeaderSeqId = BitConverter.GetBytes(header_seqId);
                        stream.Write(bHeaderSeqId, 0, bHeaderSeqId.Length);

                        short header_type = IPAddress.HostToNetworkOrder(node.msgType);
                        byte[] bHeaderType = BitConverter.GetBytes(header_type);
                        stream.Write(bHeaderType, 0, bHeaderType.Length);

                        int header_time = IPAddress.HostToNetworkOrder(node.time);
                        byte[] bHeaderTime = BitConverter.GetBytes(header_time);
                        stream.Write(bHeaderTime, 0, bHeaderTime.Length);

						stream.Write(node.msg, 0, node.msg.Length);
                        
                        stream.Flush();
                    }

                    Thread.Sleep(SEND_DATA_SLEEP_DELAY);
                }
            }
            catch (Exception)
            {
                // A thread of a session that login replaced leaves the new session's state alone.
                if (client != lcClient)
                {
                    return;
                }
                // ERROR is reported only when the loop was not stopped by ForceToClose.
                networkState = TcpLcClient.NetworkStatus.E_LC_NETWORK_STATE_ERROR;
                if (this.forceToClose == false)
                {
                    if (stateCB != null)
                    {
                        stateCB.networkStateNotify(TcpLcClient.NetworkStatus.E_LC_NETWORK_STATE_ERROR);
                    }
                }
            }

            // Leaving the loop through its break also ends the login for the current connection.
            if (client == lcClient)
            {
                isLogin = false;
            }
        }
    }
    
    /// <summary>
    /// Runs on its own thread, reading up to 2048 bytes at a time and handing each chunk to
    /// recvResponse. Parse results and parse exceptions are ignored, so one bad chunk does not stop
    /// the loop.
    /// </summary>
    private void recvDataProc()
    {
        Byte[] bytes = new Byte[2048];
        TcpClient client = lcClient;

         if (networkState == TcpLcClient.NetworkStatus.E_LC_NETWORK_STATE_CONNECTED)
        {
            try
            {
                NetworkStream stream = client.GetStream();

                while (true)
                {
                    if (this.forceToClose == true || !client.Connected)
                    {
                        break;
                    }

                    if (stream.CanRead)
                    {
                        int length = 0;

                        length = stream.Read(bytes, 0, 2048);
                        // Read returns 0 when the peer has closed the connection; throwing sends
                        // that case through the same error path as a socket failure.
                        if (length == 0)
                        {
                            throw new System.IO.IOException();
                        }
                        if (length > 0)
                        {
                            try
                            {
                                this.recvResponse(bytes, length);
                            }
                            catch (Exception)
                            {

                            }
                        }
                    }

                    Thread.Sleep(RECV_DATA_SLEEP_DELAY);
                }
            }
            catch (Exception)
            {
                // A thread of a session that login replaced leaves the new session's state alone.
                if (client != lcClient)
                {
                    return;
                }
                networkState = TcpLcClient.NetworkStatus.E_LC_NETWORK_STATE_ERROR;
                if (this.forceToClose == false)
                {
                    if (stateCB != null)
                    {
                        stateCB.networkStateNotify(TcpLcClient.NetworkStatus.E_LC_NETWORK_STATE_ERROR);
                    }
                }
            }

            if (client == lcClient)
            {
                isLogin = false;
            }
        }
    }

    /// <summary>
    /// Consumes length bytes from data, switching between filling the header and filling the body;
    /// i counts the bytes left and j is the read position. Partial pieces stay in the fields so the
    /// next call can continue them. Example: a message with a 30-byte body arrives in a 20-byte
    /// read. 12 bytes complete the header, the body state takes the other 8 and returns with
    /// bodyCount 8, and the next read supplies the remaining 22 and queues the message.
    /// </summary>
    private bool recvResponse(Byte[] data, int length)
    {
        int i = length;
		int j = 0;
        bool bRet = true;

		while (i > 0)
        {
            switch (parserState)
            {
                case TcpLcClient.ParserState.E_LC_PARSER_STATE_HEADER:
                    // Enough bytes remain to finish the header, counting any already held from an
                    // earlier read.
                    if (i >= (MAX_HEADER_LEN - headerCount))
                    {
                        Array.Copy((Array)data, j, (Array)msgHeader, headerCount, MAX_HEADER_LEN - headerCount);
                        j += MAX_HEADER_LEN - headerCount;
                        i -= MAX_HEADER_LEN - headerCount;

                        headerCount = 0;

                        int nHeaderLen = BitConverter.ToInt32(msgHeader, 0);
                        nHeaderLen = IPAddress.NetworkToHostOrder(nHeaderLen);
                        // The length field counts the 8 header bytes after it, so a value of 108
                        // gives a 100-byte body.
                        int nBodyLen = nHeaderLen - (MAX_HEADER_LEN - 4);

                        short nHeaderSeqId = BitConverter.ToInt16(msgHeader, 4);
                        nHeaderSeqId = IPAddress.NetworkToHostOrder(nHeaderSeqId);

                        short nHeaderType = BitConverter.ToInt16(msgHeader, 6);
                        nHeaderType = IPAddress.NetworkToHostOrder(nHeaderType);

                        int header_time = BitConverter.ToInt32(msgHeader, 8);
                        header_time = IPAddress.NetworkToHostOrder(header_time);

                        // Returning false here leaves the parser in the header state and discards
                        // the rest of this chunk.
                        if (nBodyLen > MAX_MSG_POOL_LEN)
                        {
                            return false;
                        }

                        msgHeaderCntx.bodyLen = nBodyLen;
                        msgHeaderCntx.msgType = nHeaderType;
                        msgHeaderCntx.seqID = nHeaderSeqId;
                        msgHeaderCntx.time = header_time;

                        if (nBodyLen > 0)
                        {
                            // msgBody is set to null after each complete message, so each body
                            // gets a new buffer of its own size.
                            if (msgBody == null)
                            {
                                msgBody = new byte[nBodyLen];
                                if (msgBody == null)
                                {
                                    return false;
                                }
                            }
                            
                            bodyCount = 0;

                            parserState = TcpLcClient.ParserState.E_LC_PARSER_STATE_BODY;
                        }
                        else if (nBodyLen == 0)
                        {
                            // A header with no body is queued at once with a null body.
                            try
                            {
                                writeRecvMsgQueue(msgHeaderCntx.msgType, msgHeaderCntx.time, msgHeaderCntx.bodyLen, msgHeaderCntx.seqID, null);
                            }
                            catch (Exception)
                            {
                            }

                            msgHeader.Initialize();

                            parserState = TcpLcClient.ParserState.E_LC_PARSER_STATE_HEADER;
                        }
                        else
                        {
                            // A length field below 8 gives a negative body length and ends parsing
                            // of this chunk.
                            return false;
                        }
                    }
                    else
                    {
                        // Too few bytes to finish the header: keep them and wait for the next
                        // read.
                        Array.Copy((Array)data, j, (Array)msgHeader, headerCount, i);

                        headerCount += i;
                        return true;
                    }
                    break;

                case TcpLcClient.ParserState.E_LC_PARSER_STATE_BODY:
                    // Enough bytes remain to finish the body, counting those already held in
                    // msgBody.
                    if (i >= (msgHeaderCntx.bodyLen - bodyCount))
                    {
                        Array.Copy((Array)data, j, (Array)msgBody, bodyCount, msgHeaderCntx.bodyLen - bodyCount);
                        j += msgHeaderCntx.bodyLen - bodyCount;
                        i -= msgHeaderCntx.bodyLen - bodyCount;
                        
                        try
                        {
                            writeRecvMsgQueue(msgHeaderCntx.msgType, msgHeaderCntx.time, msgHeaderCntx.bodyLen, msgHeaderCntx.seqID, msgBody);
                        }
                        catch (Exception)
                        {
                        }

                        // Resetting the buffers, counters and state readies the parser for the
                        // next header, which may follow in this same chunk.
                        msgHeader.Initialize();
                        msgBody = null;
                        headerCount = 0;
                        bodyCount = 0;

                        parserState = TcpLcClient.ParserState.E_LC_PARSER_STATE_HEADER;
                    }
                    else
                    {
                        // Too few bytes to finish the body: keep them and wait for the next read.
                        Array.Copy((Array)data, j, (Array)msgBody, bodyCount, i);

                        bodyCount += i;
                        return true;
                    }
                    break;

                default:
                    i = 0;
                    bRet = false;
                    break;
            }
        }

        return bRet;
    }

    /// <summary>
    /// Runs on the thread started by login. On success it reports CONNECTED, marks the login and
    /// sends the 2-byte check code ahead of any queued message, then starts the sender and receiver
    /// threads. On failure it reports LOGIN_FAILED unless ForceToClose is under way, closes the
    /// client and starts no threads.
    /// </summary>
    public void loginProc()
    {
        try
        {
            networkState = TcpLcClient.NetworkStatus.E_LC_NETWORK_STATE_CONNECTING;
            lcClient.Connect(IPAddress.Parse(m_ip), m_port);
            networkState = TcpLcClient.NetworkStatus.E_LC_NETWORK_STATE_CONNECTED;
            if (stateCB != null)
            {
                stateCB.networkStateNotify(networkState);
            }
            isLogin = true;

            NetworkStream stream = lcClient.GetStream();
            if (stream.CanWrite)
            {
                short code = IPAddress.HostToNetworkOrder(DHAppManager.m_staLcNwCheckCode);
                byte[] bcode = System.BitConverter.GetBytes(code);
                stream.Write(bcode, 0, bcode.Length);
                stream.Flush();
            }
        }
        catch (Exception)
        {
            networkState = TcpLcClient.NetworkStatus.E_LC_NETWORK_STATE_LOGIN_FAILED;
            if (this.forceToClose == false)
            {
                if (stateCB != null)
                {
                    stateCB.networkStateNotify(TcpLcClient.NetworkStatus.E_LC_NETWORK_STATE_LOGIN_FAILED);
                }
            }

            lcClient.Close();

            return;
        }

        ThreadStart sendDataThreadStart = new ThreadStart(this.sendDataProc);
        ThreadStart recvDataThreadStart = new ThreadStart(this.recvDataProc);

        Thread sndDataT = new Thread(sendDataThreadStart);
        Thread recvDataT = new Thread(recvDataThreadStart);

        sndDataT.Start();
        recvDataT.Start();
    }

    /// <summary>
    /// Closes any current session, then prepares a new TcpClient, clears both queues and connects
    /// on a separate thread, so it returns before the connection is made.
    /// </summary>
    public void login(string ip, int port)
    {
        if (isLogin == true)
        {
            ForceToClose();
        }

        lcClient = new TcpClient();
        // Cleared after the old session is closed so the new session threads run their loops.
        this.forceToClose = false;

        m_ip = ip;
        m_port = port;

        sendMsgQueue.Clear();
        recvMsgQueue.Clear();

        ThreadStart loginThreadStart = new ThreadStart(this.loginProc);
        Thread loginT = new Thread(loginThreadStart);
        loginT.Start();
    }

	/// <summary>
	/// Marks the close as intentional before closing the client, so the session threads' resulting
	/// failures are not reported. The queues are cleared even when no session is active.
	/// </summary>
	public void ForceToClose()
	{
		if (isLogin)
		{
			this.forceToClose = true;

			lcClient.Close();
			
			isLogin = false;

		}
		
		sendMsgQueue.Clear();
		recvMsgQueue.Clear();

	}
}

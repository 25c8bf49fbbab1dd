/*
 * Runs the client's network code against local listeners and checks what crosses the wire. Each
 * frame is a 12-byte header followed by a body XORed with a repeating key. The TCP tests play the
 * server side on a loopback socket, using ReadExactly, BE16, BE32 and Frame. They pump app.Update
 * until a Messenger "Network" listener fires, and they reset the shared static key and check code
 * around each run. The HTTP test answers two requests from a background HttpListener thread.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

/// <summary>
/// The client's network as DHAppManager and TcpLcClient run it: the TCP framing against a socket
/// on 127.0.0.1, the heartbeat answer, the Messenger clean-up and HTTP through HttpInterface.
/// </summary>
[Collection("engine")]
public class NetTests
{
    /// <summary>
    /// Loops because one NetworkStream.Read may return fewer bytes than asked. A return of 0 means
    /// the peer closed, so it throws instead of spinning; with ReadTimeout set, a stalled peer
    /// fails the read after 5 seconds instead of hanging the test.
    /// </summary>
    static byte[] ReadExactly(NetworkStream stream, int count)
    {
        byte[] buf = new byte[count];
        int got = 0;
        while (got < count)
        {
            int n = stream.Read(buf, got, count - got);
            if (n <= 0) throw new IOException("closed");
            got += n;
        }
        return buf;
    }

    /// <summary>
    /// Reads four bytes at offset o as a big-endian int, so bytes 00 00 00 12 give 18.
    /// </summary>
    static int BE32(byte[] b, int o) { return (b[o] << 24) | (b[o + 1] << 16) | (b[o + 2] << 8) | b[o + 3]; }
    /// <summary>
    /// Casts to short, so values above 32767 come back negative; the message ids used here (9010,
    /// 9020) fit.
    /// </summary>
    static short BE16(byte[] b, int o) { return (short)((b[o] << 8) | b[o + 1]); }

    /// <summary>
    /// Builds a frame the way the server sends one: the body XORed with the key, then a 12-byte
    /// header of length, two fixed bytes, the message type and four fixed bytes.
    /// </summary>
    static byte[] Frame(short msgType, byte[] body, byte[] key)
    {
        byte[] enc = (byte[])body.Clone();
        for (int i = 0; i < enc.Length; i++) enc[i] ^= key[i % key.Length];
        MemoryStream ms = new MemoryStream();
        // The length field counts the 8 header bytes after itself plus the body. A 10-byte body
        // gives len 18, and a reader takes 12 header bytes and then 18 - 8 = 10 body bytes.
        int len = enc.Length + 8;
        ms.Write(new byte[] { (byte)(len >> 24), (byte)(len >> 16), (byte)(len >> 8), (byte)len, 0, 7,
            (byte)(msgType >> 8), (byte)msgType, 0, 0, 0, 9 }, 0, 12);
        ms.Write(enc, 0, enc.Length);
        return ms.ToArray();
    }

    [Fact]
    public void MessagesAreFramedXoredAndDispatchedAndTheHeartbeatIsAnswered()
    {
        // The key and check code are static, so they must be set before launchLcNetwork for the
        // client to use them from its first byte.
        byte[] key = Encoding.ASCII.GetBytes("NW_KEY_SALT42NW_KEY_SALT");
        DHAppManager.mStaNwEncodeKey = key;
        DHAppManager.m_staLcNwCheckCode = 42;
        // Port 0 lets the OS choose a free port, which is read back from LocalEndpoint.
        TcpListener server = new TcpListener(IPAddress.Loopback, 0);
        server.Start();
        DHAppManager app = new DHAppManager();
        try
        {
            int port = ((IPEndPoint)server.LocalEndpoint).Port;
            app.launchLcNetwork("127.0.0.1", port, null);
            using (TcpClient conn = server.AcceptTcpClient())
            {
                NetworkStream stream = conn.GetStream();
                stream.ReadTimeout = 5000;
                // The first thing the client sends after connecting is the 2-byte big-endian check
                // code set above.
                Assert.Equal((short)42, BE16(ReadExactly(stream, 2), 0));

                Cmd.SystemServerHeartBeat beat = new Cmd.SystemServerHeartBeat { timeOffset = 77 };
                app.SendNetworkMsg(MsgNode.E_CMD.E_LC_MSG_SYSTEM_SERVER_HEART_BEAT, beat);
                byte[] header = ReadExactly(stream, 12);
                // Subtracts the 8 header bytes after the length field, as Frame adds them.
                int bodyLen = BE32(header, 0) - 8;
                Assert.Equal(9010, BE16(header, 6));
                Assert.Equal(1111, BE32(header, 8));
                byte[] body = ReadExactly(stream, bodyLen);
                // Only the first body byte is compared: the serialized message's first byte XORed
                // with key[0].
                Assert.Equal(DHAppManager.ProtoBufSerialize(beat)[0] ^ key[0], body[0]);

                // A server heartbeat is answered with 9020 carrying the same time offset.
                byte[] framed = Frame(9010, DHAppManager.ProtoBufSerialize(beat), key);
                stream.Write(framed, 0, framed.Length);
                byte[] rspHeader = ReadExactly(stream, 12);
                Assert.Equal(9020, BE16(rspHeader, 6));
                byte[] rspBody = ReadExactly(stream, BE32(rspHeader, 0) - 8);
                // XOR is its own inverse, so the same repeating-key loop that encodes also
                // decodes; byte i uses key[i % key.Length].
                for (int i = 0; i < rspBody.Length; i++) rspBody[i] ^= key[i % key.Length];
                Cmd.SystemRspForServerHeartBeat rsp = new Cmd.SystemRspForServerHeartBeat();
                DHAppManager.ProtoBufDeserialize(rsp, rspBody);
                Assert.Equal(77, rsp.timeOffset);

                // The received message reaches a "Network" listener as a MsgNode with its id.
                MsgNode received = null;
                Callback<MsgNode> listener = n => received = n;
                Messenger.AddListener("Network", listener);
                // The listener fires only while app.Update runs, so the loop polls up to 200 times
                // at 10 ms, about 2 seconds, and stops as soon as a message arrives.
                for (int i = 0; i < 200 && received == null; i++)
                {
                    Thread.Sleep(10);
                    app.Update();
                }
                Messenger.RemoveListener("Network", listener);
                Assert.NotNull(received);
                Assert.Equal(MsgNode.E_CMD.E_LC_MSG_SYSTEM_SERVER_HEART_BEAT, (MsgNode.E_CMD)received.msgType);
                Cmd.SystemServerHeartBeat decoded = new Cmd.SystemServerHeartBeat();
                DHAppManager.ProtoBufDeserialize(decoded, received.msg);
                Assert.Equal(77, decoded.timeOffset);
            }
        }
        finally
        {
            // Runs even when an assert fails, so the connection, the listener and the static key
            // do not leak into other tests of the "engine" collection.
            app.CloseLcNetwork();
            server.Stop();
            DHAppManager.mStaNwEncodeKey = null;
        }
    }

    [Fact]
    public void ALinkThatTheServerClosesIsReportedAsANetworkError()
    {
        DHAppManager.m_staLcNwCheckCode = 42;
        TcpListener server = new TcpListener(IPAddress.Loopback, 0);
        server.Start();
        DHAppManager app = new DHAppManager();
        MsgNode error = null;
        // Keeps only the network-error message, since other "Network" messages may also arrive on
        // this link.
        Callback<MsgNode> listener = n => { if ((MsgNode.E_CMD)n.msgType == MsgNode.E_CMD.E_LC_MSG_NETWORK_ERROR) error = n; };
        Messenger.AddListener("Network", listener);
        try
        {
            app.launchLcNetwork("127.0.0.1", ((IPEndPoint)server.LocalEndpoint).Port, null);
            // Leaving this using block closes the server's end right after it reads the check
            // code. The client then sees the closed link and reports it.
            using (TcpClient conn = server.AcceptTcpClient())
            {
                conn.GetStream().ReadTimeout = 5000;
                ReadExactly(conn.GetStream(), 2);
            }
            // The server's close (a read of 0 bytes) reaches the scene as the network error message.
            for (int i = 0; i < 300 && error == null; i++)
            {
                Thread.Sleep(10);
                app.Update();
            }
            Assert.NotNull(error);
        }
        finally
        {
            // Removed in finally, so a failed assert does not leave the listener in Messenger's
            // static table.
            Messenger.RemoveListener("Network", listener);
            app.CloseLcNetwork();
            server.Stop();
        }
    }

    [Fact]
    public void CleanupKeepsOnlyPermanentEvents()
    {
        int kept = 0, dropped = 0;
        Callback keep = () => kept++;
        Callback drop = () => dropped++;
        Messenger.AddListener("NetTestsKeep", keep);
        // Only events marked permanent keep their listeners through Cleanup, so after it only
        // "keep" is still called.
        Messenger.MarkAsPermanent("NetTestsKeep");
        Messenger.AddListener("NetTestsDrop", drop);

        Messenger.Cleanup();
        Messenger.Broadcast("NetTestsKeep");
        Messenger.Broadcast("NetTestsDrop");

        Assert.Equal(1, kept);
        Assert.Equal(0, dropped);
        // Only "keep" needs removing here; Cleanup already removed the listener of "NetTestsDrop".
        Messenger.RemoveListener("NetTestsKeep", keep);
    }

    [Fact]
    public void HttpGetAndPostComeBackThroughTheCallback()
    {
        HttpListener listener = new HttpListener();
        int port = FreePort();
        string prefix = "http://127.0.0.1:" + port + "/";
        listener.Prefixes.Add(prefix);
        listener.Start();
        // Serves exactly two requests and echoes each as the HTTP method, a colon and the posted
        // body, so a GET comes back as "GET:".
        Thread serve = new Thread(() =>
        {
            for (int i = 0; i < 2; i++)
            {
                HttpListenerContext ctx = listener.GetContext();
                string posted = new StreamReader(ctx.Request.InputStream).ReadToEnd();
                byte[] reply = Encoding.UTF8.GetBytes(ctx.Request.HttpMethod + ":" + posted);
                ctx.Response.OutputStream.Write(reply, 0, reply.Length);
                ctx.Response.Close();
            }
        });
        // Background, so a GetContext still waiting does not keep the test process alive.
        serve.IsBackground = true;
        serve.Start();
        try
        {
            DHAppManager app = new DHAppManager();
            string got = null, posted = null;
            // With no body the request goes out as GET. The callback receives the data and the
            // state, and the state's enum name is joined with a space.
            app.httpRequest(prefix + "get", (data, state) => got = state + " " + Encoding.UTF8.GetString(data));
            for (int i = 0; i < 500 && got == null; i++) { Thread.Sleep(10); app.Update(); }
            // Passing a body makes the request a POST. It is sent only after the GET returns, so
            // the serve loop meets the two requests in order.
            app.httpRequest(prefix + "post", (data, state) => posted = Encoding.UTF8.GetString(data), "{\"a\":1}");
            for (int i = 0; i < 500 && posted == null; i++) { Thread.Sleep(10); app.Update(); }

            Assert.Equal(Http.HttpState.E_HTTP_STATE_DOWNLOAD_FINISHED + " GET:", got);
            Assert.Equal("POST:{\"a\":1}", posted);
        }
        finally
        {
            listener.Stop();
        }
    }

    /// <summary>
    /// Binds to port 0 to learn a port the OS had free, then releases it for HttpListener, which
    /// takes prefixes rather than port 0.
    /// </summary>
    static int FreePort()
    {
        TcpListener l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }
}

// Stand-in for the game server's wire layer: the client's framing (TcpLcClient) seen from the server
// side - 2-byte check code after connect, 12-byte big-endian header, protobuf body from CmdSerializer
// XOR-ed with the key derived from the login server's tServer.
using System;
using System.Buffers.Binary;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace GameServer
{
    public static class Wire
    {
        public const int HEADER_LEN = 12;
        public const int MAX_BODY_LEN = 2097152;

        private static readonly CmdSerializer mModel = new CmdSerializer();

        public static byte[] Write(object msg)
        {
            MemoryStream ms = new MemoryStream();
            mModel.Serialize(ms, msg);
            return ms.ToArray();
        }

        public static object Read(Type type, byte[] body)
        {
            return mModel.Deserialize(new MemoryStream(body), null, type);
        }

        public static T Read<T>(byte[] body)
        {
            return (T)Read(typeof(T), body);
        }

        // The check code the client sends and keys its bodies with (DHLoginWindowMain.loginXmlParser).
        public static short CheckCode(long tServer)
        {
            return (short)(((tServer / 3600000) * (tServer / 3600000)) % 14471);
        }

        public static byte[] Key(short checkCode)
        {
            return Encoding.ASCII.GetBytes("NW_KEY_SALT" + checkCode.ToString() + "NW_KEY_SALT");
        }

        public static void Xor(byte[] body, byte[] key)
        {
            for (int i = 0; i < body.Length; i++)
            {
                body[i] ^= key[i % key.Length];
            }
        }

        public static bool ReadFully(NetworkStream stream, byte[] buffer)
        {
            int got = 0;
            while (got < buffer.Length)
            {
                int n = stream.Read(buffer, got, buffer.Length - got);
                if (n <= 0)
                {
                    return false;
                }
                got += n;
            }
            return true;
        }

        public static byte[] Frame(short msgType, short seqID, int time, byte[] body)
        {
            byte[] frame = new byte[HEADER_LEN + body.Length];
            BinaryPrimitives.WriteInt32BigEndian(frame.AsSpan(0), body.Length + HEADER_LEN - 4);
            BinaryPrimitives.WriteInt16BigEndian(frame.AsSpan(4), seqID);
            BinaryPrimitives.WriteInt16BigEndian(frame.AsSpan(6), msgType);
            BinaryPrimitives.WriteInt32BigEndian(frame.AsSpan(8), time);
            body.CopyTo(frame, HEADER_LEN);
            return frame;
        }
    }
}

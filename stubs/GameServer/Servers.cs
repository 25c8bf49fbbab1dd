// Stand-in for the game's server side as a whole: the login server and the game server share the
// player state and the sessions the login server hands out (user id, session id, check code).
using System;
using System.Collections.Generic;

namespace GameServer
{
    public class Servers
    {
        public readonly ServerState State;
        public readonly int HttpPort;
        public Action<string> Output = Console.WriteLine;
        // where the player state is kept between starts (the run folder's state.json); null: not kept
        public string SavePath;

        private readonly Dictionary<long, int> mSessions = new Dictionary<long, int>();
        private readonly HashSet<short> mCheckCodes = new HashSet<short>();
        private readonly Random mRandom = new Random();
        private LoginHttpServer mLogin;
        private GameTcpServer mGame;

        public Servers(ServerState state, int httpPort)
        {
            State = state;
            HttpPort = httpPort;
        }

        public void Start()
        {
            mLogin = new LoginHttpServer(this);
            mLogin.Start(HttpPort);
            mGame = new GameTcpServer(this);
            mGame.Start(State.server.port);
            Log("start", string.Format("login server on http://127.0.0.1:{0}/, game server \"{1}\" on 127.0.0.1:{2}", HttpPort, State.server.name, State.server.port));
        }

        public void WaitForShutdown()
        {
            mLogin.WaitForShutdown();
        }

        public void Stop()
        {
            mGame?.Stop();
            mLogin?.Stop();
        }

        public void Log(string who, string text)
        {
            lock (this)
            {
                Output("[" + who + "] " + text);
            }
        }

        // After each request: the player state as the next start finds it.
        public void Save()
        {
            if (SavePath != null)
            {
                State.Save(SavePath);
            }
        }

        public int OpenSession(long uid, short checkCode)
        {
            lock (this)
            {
                int sessionId = mRandom.Next(1, int.MaxValue);
                mSessions[uid] = sessionId;
                mCheckCodes.Add(checkCode);
                return sessionId;
            }
        }

        public bool IsSession(long uid, int sessionId)
        {
            lock (this)
            {
                int open;
                return mSessions.TryGetValue(uid, out open) && open == sessionId;
            }
        }

        public bool IsCheckCode(short checkCode)
        {
            lock (this)
            {
                return mCheckCodes.Contains(checkCode);
            }
        }

        public Random Random
        {
            get { return mRandom; }
        }
    }
}

// Stand-in for the game server: accepts the client's TCP link (check code, then framed, XOR-keyed
// protobuf messages) and answers each request of the start path with the reply its handler waits
// for, filled from the request and the player state.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Buffers.Binary;
using System.Threading;
using Cmd;

namespace GameServer
{
    public partial class GameTcpServer
    {
        public const int MAX_CHARACTERS = 3;

        private readonly Servers mServers;
        private TcpListener mListener;
        private readonly List<TcpClient> mClients = new List<TcpClient>();

        public GameTcpServer(Servers servers)
        {
            mServers = servers;
        }

        public void Start(int port)
        {
            mListener = new TcpListener(IPAddress.Loopback, port);
            mListener.Start();
            new Thread(AcceptLoop) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            mListener.Stop();
            lock (mClients)
            {
                foreach (TcpClient c in mClients)
                {
                    c.Close();
                }
            }
        }

        private void AcceptLoop()
        {
            try
            {
                while (true)
                {
                    TcpClient client = mListener.AcceptTcpClient();
                    lock (mClients)
                    {
                        mClients.Add(client);
                    }
                    new Thread(() => new Connection(mServers, client).Run()) { IsBackground = true }.Start();
                }
            }
            catch (SocketException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
        }

        private partial class Connection
        {
            // the linked clients, for the replies that reach another player (relays, notices)
            private static readonly List<Connection> Live = new List<Connection>();
            // the requests that the area files (Handlers*.cs) answer: methods (short seq, byte[] body) marked [Handles]
            private static readonly Dictionary<MsgNode.E_CMD, System.Reflection.MethodInfo> Handlers = typeof(Connection)
                .GetMethods(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public)
                .SelectMany(m => m.GetCustomAttributes(typeof(HandlesAttribute), false).Cast<HandlesAttribute>().SelectMany(a => a.Ids).Select(id => new KeyValuePair<MsgNode.E_CMD, System.Reflection.MethodInfo>(id, m)))
                .ToDictionary(p => p.Key, p => p.Value);

            private readonly Servers mServers;
            private readonly TcpClient mClient;
            private NetworkStream mStream;
            private byte[] mKey;
            private Account mAccount;
            private Character mCharacter;

            public Connection(Servers servers, TcpClient client)
            {
                mServers = servers;
                mClient = client;
            }

            private void Log(string text)
            {
                mServers.Log("game", text);
            }

            public void Run()
            {
                try
                {
                    mStream = mClient.GetStream();
                    byte[] code = new byte[2];
                    if (!Wire.ReadFully(mStream, code))
                    {
                        return;
                    }
                    short checkCode = BinaryPrimitives.ReadInt16BigEndian(code);
                    if (!mServers.IsCheckCode(checkCode))
                    {
                        Log("check code " + checkCode + " was not handed out by the login server: link closed");
                        return;
                    }
                    mKey = Wire.Key(checkCode);
                    Log("client linked, check code " + checkCode);
                    lock (Live)
                    {
                        Live.Add(this);
                    }
                    byte[] header = new byte[Wire.HEADER_LEN];
                    while (Wire.ReadFully(mStream, header))
                    {
                        int bodyLen = BinaryPrimitives.ReadInt32BigEndian(header) - (Wire.HEADER_LEN - 4);
                        short seqID = BinaryPrimitives.ReadInt16BigEndian(header.AsSpan(4));
                        short msgType = BinaryPrimitives.ReadInt16BigEndian(header.AsSpan(6));
                        if (bodyLen < 0 || bodyLen > Wire.MAX_BODY_LEN)
                        {
                            Log("bad body length " + bodyLen + ": link closed");
                            return;
                        }
                        byte[] body = new byte[bodyLen];
                        if (!Wire.ReadFully(mStream, body))
                        {
                            return;
                        }
                        Wire.Xor(body, mKey);
                        lock (mServers)
                        {
                            Handle((MsgNode.E_CMD)msgType, seqID, body);
                            mServers.Save();
                        }
                    }
                }
                catch (Exception e)
                {
                    if (!(e is System.IO.IOException || e is SocketException || e is ObjectDisposedException))
                    {
                        Log("error: " + e);
                    }
                }
                finally
                {
                    lock (mServers)
                    {
                        LeftScene();
                    }
                    lock (Live)
                    {
                        Live.Remove(this);
                    }
                    Log("client link closed");
                    mClient.Close();
                }
            }

            // The player's skills as a battle scene starts (BATTLE_SKILL_INIT).
            private void SendSkillInit()
            {
                BattleSkillInit skills = new BattleSkillInit();
                foreach (Skill s in mCharacter.player.skill)
                {
                    skills.skills.Add(new BattleSkill { id = s.id });
                }
                Send(MsgNode.E_CMD.E_LC_MESSAGE_TYPE_BATTLE_SKILL_INIT, skills, 0, skills.skills.Count + " skill(s)");
            }

            private void Send(MsgNode.E_CMD id, object msg, short seqID, string note)
            {
                byte[] body = msg == null ? new byte[0] : Wire.Write(msg);
                Wire.Xor(body, mKey);
                byte[] frame = Wire.Frame((short)id, seqID, 0, body);
                lock (this)
                {
                    mStream.Write(frame, 0, frame.Length);
                }
                Log("-> " + id + (note == null ? string.Empty : " " + note));
            }

            private void Handle(MsgNode.E_CMD id, short seq, byte[] body)
            {
                switch (id)
                {
                    case MsgNode.E_CMD.E_LC_MSG_GL_LOGIN_REQ:
                        Login(Wire.Read<GlLoginReq>(body), seq);
                        return;
                    case MsgNode.E_CMD.E_LC_MSG_SYSTEM_SERVER_HEART_BEAT:
                        SystemRspForServerHeartBeat beat = new SystemRspForServerHeartBeat();
                        beat.timeOffset = Wire.Read<SystemServerHeartBeat>(body).timeOffset;
                        Log("<- " + id);
                        Send(MsgNode.E_CMD.E_LC_MSG_SYSTEM_RSP_FOR_SERVER_HEART_BEAT, beat, seq, null);
                        return;
                    case MsgNode.E_CMD.E_LC_MSG_SYSTEM_RSP_FOR_SERVER_HEART_BEAT:
                        return;
                }
                if (mAccount == null)
                {
                    Log("<- " + id + " before login: ignored");
                    return;
                }
                switch (id)
                {
                    case MsgNode.E_CMD.E_LC_MESSAGE_TYPE_GL_REQ_FOR_GET_RAND_NAME:
                        GlRspForGetRandName rand = new GlRspForGetRandName();
                        rand.name = mServers.State.RandomName(mServers.Random);
                        Log("<- " + id);
                        Send(MsgNode.E_CMD.E_LC_MESSAGE_TYPE_GL_RSP_FOR_GET_RAND_NAME, rand, seq, rand.name);
                        return;
                    case MsgNode.E_CMD.E_LC_MESSAGE_TYPE_GL_REQ_FOR_CREATE_CHARACTER:
                        CreateCharacter(Wire.Read<GlCreateCharacter>(body), seq);
                        return;
                    case MsgNode.E_CMD.E_LC_MSG_GL_ENTER_GAME:
                        GlEnterGame enter = Wire.Read<GlEnterGame>(body);
                        Log("<- " + id + " cid " + enter.cid);
                        EnterGame(mAccount.characters.FirstOrDefault(c => c.player.cid == enter.cid), seq, 105);
                        return;
                    case MsgNode.E_CMD.E_LC_MESSAGE_TYPE_GL_REQ_FOR_DELETE_CHARACTER:
                        DeleteCharacter(Wire.Read<GlDeleteCharacter>(body), seq);
                        return;
                }
                if (mCharacter == null)
                {
                    Log("<- " + id + " before a character entered: ignored");
                    return;
                }
                switch (id)
                {
                    case MsgNode.E_CMD.E_LC_MSG_SYSTEM_ENTERED_SCENE:
                        EnteredScene(Wire.Read<SystemEnteredScene>(body), seq);
                        return;
                    default:
                        System.Reflection.MethodInfo handler;
                        if (Handlers.TryGetValue(id, out handler))
                        {
                            Log("<- " + id);
                            handler.Invoke(this, new object[] { seq, body });
                            return;
                        }
                        Log("<- " + id + " (" + body.Length + " bytes): the stand-in has no reply for it");
                        return;
                }
            }

            private void Login(GlLoginReq req, short seq)
            {
                ServerState state = mServers.State;
                Log("<- E_LC_MSG_GL_LOGIN_REQ uid " + req.uid + " version " + req.version);
                string refusal = null;
                if (req.version != state.version)
                {
                    refusal = "client version " + req.version + " is not " + state.version;
                }
                else if (!mServers.IsSession(req.uid, req.sessionId))
                {
                    refusal = "no such session";
                }
                else if (state.server.status == 4)
                {
                    refusal = "server under maintenance";
                }
                if (refusal != null)
                {
                    GlLoginFailed failed = new GlLoginFailed();
                    failed.state = 1;
                    failed.msg = new Message { code = 1, msg = refusal };
                    Send(MsgNode.E_CMD.E_LC_MESSAGE_TYPE_GL_LOGIN_FAILED, failed, seq, refusal);
                    Send(MsgNode.E_CMD.E_LC_MSG_SYSTEM_LOGIN_GAME_SERVER_FAILD, null, seq, null);
                    return;
                }
                mAccount = state.FindAccount(req.uid);
                GlLoginSuccess ok = new GlLoginSuccess();
                foreach (Character c in mAccount.characters)
                {
                    ok.character_arr.Add(c.Show());
                }
                Send(MsgNode.E_CMD.E_LC_MESSAGE_TYPE_GL_LOGIN_SUCCESS, ok, seq, ok.character_arr.Count + " character(s)");
            }

            private void CreateCharacter(GlCreateCharacter req, short seq)
            {
                ServerState state = mServers.State;
                Log("<- E_LC_MESSAGE_TYPE_GL_REQ_FOR_CREATE_CHARACTER pid " + req.pid + " name \"" + req.name + "\"");
                // 101: the name is empty or taken; 104: the account has no free character slot.
                int refusal = 0;
                if (string.IsNullOrWhiteSpace(req.name) || state.AllCharacters().Any(c => c.player.name == req.name))
                {
                    refusal = 101;
                }
                else if (mAccount.characters.Count >= MAX_CHARACTERS)
                {
                    refusal = 104;
                }
                EnterGame(refusal == 0 ? state.NewCharacter(mAccount, req.pid, req.name) : null, seq, refusal);
            }

            private void EnterGame(Character character, short seq, int refusal)
            {
                GlRspForFirstEnterScene rsp = new GlRspForFirstEnterScene();
                if (character == null)
                {
                    rsp.msg = new Message { code = refusal };
                    Send(MsgNode.E_CMD.E_LC_MSG_GL_RSP_FOR_FIRST_ENTER_SCENE, rsp, seq, "refused, code " + refusal);
                    return;
                }
                mCharacter = character;
                SceneInfo scene = mServers.State.FindScene(character.scene) ?? mServers.State.FindScene(mServers.State.homeScene);
                rsp.sceneId = scene.id;
                rsp.sceneType = scene.type;
                rsp.mapInfo = scene.MapInfo();
                rsp.player = character.player;
                rsp.firstRechargeStatus = character.rewards.firstRechargeStatus;
                rsp.disableRecharge = mServers.State.rewards.disableRecharge;
                FirstEnterScene(rsp);
                FirstEnterBag(rsp);
                FirstEnterGrowth(rsp, seq);
                FirstEnterBattle(rsp);
                Send(MsgNode.E_CMD.E_LC_MSG_GL_RSP_FOR_FIRST_ENTER_SCENE, rsp, seq,
                    string.Format("cid {0} \"{1}\" into scene {2} map {3}", character.player.cid, character.player.name, scene.id, scene.mapId));
            }

            private void DeleteCharacter(GlDeleteCharacter req, short seq)
            {
                Log("<- E_LC_MESSAGE_TYPE_GL_REQ_FOR_DELETE_CHARACTER cid " + req.cid);
                Character character = mAccount.characters.FirstOrDefault(c => c.player.cid == req.cid);
                GlRspForDeleteCharacter rsp = new GlRspForDeleteCharacter();
                if (character != null && req.userId == mAccount.uid)
                {
                    mAccount.characters.Remove(character);
                    rsp.result = 1;
                }
                else
                {
                    rsp.msg = new Message { code = 105, msg = "No such character." };
                }
                Send(MsgNode.E_CMD.E_LC_MESSAGE_TYPE_GL_RSP_FOR_DELETE_CHARACTER, rsp, seq, rsp.result > 0 ? "deleted" : "refused");
            }

            private void EnteredScene(SystemEnteredScene req, short seq)
            {
                Log("<- E_LC_MSG_SYSTEM_ENTERED_SCENE scene " + req.id + " type " + req.type);
                if (EnterStage(req, seq) || EnterArenaScene(req, seq))
                {
                    return;
                }
                SystemInitScene init = new SystemInitScene();
                SceneInfo scene = mServers.State.FindScene(req.id);
                if (scene == null)
                {
                    init.msg = new Message { code = 1122, msg = "Scene " + req.id + " is not open." };
                    Send(MsgNode.E_CMD.E_LC_MSG_SYSTEM_INIT_SCENE, init, seq, "refused: no scene " + req.id);
                    return;
                }
                if (mCharacter.player.p_lv < scene.level)
                {
                    init.msg = new Message { code = 856 };
                    Send(MsgNode.E_CMD.E_LC_MSG_SYSTEM_INIT_SCENE, init, seq, "refused: level " + mCharacter.player.p_lv + " < " + scene.level);
                    return;
                }
                mCharacter.scene = scene.id;
                scene.Describe(init, mCharacter.player);
                AddDifficulties(init);
                Send(MsgNode.E_CMD.E_LC_MSG_SYSTEM_INIT_SCENE, init, seq, string.Format("scene {0} map {1}", scene.id, scene.mapId));
                CountDownEggs();
                HallRspForOpenBag bag = new HallRspForOpenBag();
                bag.item_arr.AddRange(mCharacter.bag);
                Send(MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_OPEN_BAG, bag, 0, mCharacter.bag.Count + " item(s)");
                SendUnreadMail();
                SceneEntered(scene);
                WorldBossNews();
            }
        }
    }

    // Marks a Connection method (short seq, byte[] body) that answers these requests.
    [AttributeUsage(AttributeTargets.Method)]
    public class HandlesAttribute : Attribute
    {
        public readonly MsgNode.E_CMD[] Ids;

        public HandlesAttribute(params MsgNode.E_CMD[] ids)
        {
            Ids = ids;
        }
    }
}

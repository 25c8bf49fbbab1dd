extern alias server;
using System;
using System.Buffers.Binary;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using Cmd;
using UnityEngine;
using Xunit;
using Servers = server::GameServer.Servers;
using ServerState = server::GameServer.ServerState;
using Wire = server::GameServer.Wire;

// The jobs in town and of the account (moving, portals, NPCs, missions, settings, notices ...), on one client in
// town through the start program and the stand-in servers.
public class TownJobsTests : IClassFixture<Town>
{
    private readonly Town mTown;

    public TownJobsTests(Town town)
    {
        mTown = town;
    }

    private static DHPassiveRole OtherPlayer(string name)
    {
        return UnityEngine.Object.FindObjectsOfType(typeof(DHPassiveRole)).Cast<DHPassiveRole>()
            .FirstOrDefault(p => p.m_catchedShow != null && p.m_catchedShow.name == name);
    }

    // Job 12: another player comes into town, moves and leaves; the hall shows it where it is.
    [Fact]
    public void Another_player_in_town_is_seen_where_it_moves()
    {
        using (Peer peer = Peer.IntoTown("peer12", "Brisa"))
        {
            Assert.True(mTown.RunUntil(() => OtherPlayer("Brisa") != null), "the other player is not shown");
            peer.MoveTo(3, 1);
            Assert.True(mTown.RunUntil(() => OtherPlayer("Brisa").transform.position.x == 3 && OtherPlayer("Brisa").transform.position.z == 1));
        }
        Assert.True(mTown.WaitFor("\"Brisa\" left"));
    }

    // Job 14: the town's NPCs stand where the server put them, with their talk from NPCTalk; the storage button walks
    // the player to the storage's NPC before it asks for the storage.
    [Fact]
    public void The_NPCs_stand_in_town_and_the_storage_button_walks_to_the_Keeper()
    {
        Assert.True(mTown.RunUntil(() => DHNpcManager.getNPC(3) != null, 5));
        DHNpc keeper = (DHNpc)DHNpcManager.getNPC(3);
        Assert.Equal("Elder", DHNpcManager.getNPC(1).characterName);
        Assert.Equal("I keep what you leave with me.", keeper.talk[0].msg);
        Steps steps = mTown.PlayFile("town-14.steps");
        Assert.Null(steps.Failure);
        Assert.True(keeper.IsTouchPlayer);
    }

    // Job 15: the main task's talk with the Elder, reached by the task panel's go button, ends in FinishTalk; its gold
    // comes and the panel shows the next task.
    [Fact]
    public void The_first_task_is_talked_through_and_the_next_one_comes()
    {
        Assert.Equal("[ffff00]A word with the Elder", DHTaskPanel.Self.m_mainTask.text);
        long gold = DHMain.playerFunction.mGold;
        Steps steps = mTown.PlayFile("town-15.steps");
        Assert.Null(steps.Failure);
        Assert.True(mTown.RunUntil(() => DHTaskPanel.Self.m_mainTask.text == "[ffff00]To the harbor", 5));
        Assert.Equal("Talk to the Harbormaster.", DHTaskPanel.Self.m_mainTaskDes.text);
        Assert.Equal(gold + 100, DHMain.playerFunction.mGold);
    }

    // Job 72: sound effects, music and the joystick switched from the settings window, kept in the settings.
    [Fact]
    public void Sound_music_and_joystick_are_switched_in_the_settings()
    {
        Steps steps = mTown.PlayFile("town-72.steps");
        Assert.Null(steps.Failure);
        Assert.Equal(-1, PlayerPrefs.GetInt("SoundEffectSwitch"));
        Assert.Equal(-1, PlayerPrefs.GetInt("BgMusicSwitch"));
        Assert.Equal(-1, PlayerPrefs.GetInt("JoyStickSwitch"));
    }
}

// Job 10: the servers keep the player state in the run folder; a second start with the same account finds the
// character made before and enters with it.
public class TownSecondStartTests : IDisposable
{
    private readonly Client mClient = new Client("keeper");

    public void Dispose()
    {
        mClient.Dispose();
    }

    [Fact]
    public void A_second_start_enters_with_the_character_made_before()
    {
        string saved = Path.Combine(mClient.RunFolder, "state.json");
        mClient.StartServers();
        mClient.Servers.SavePath = saved;
        mClient.Launch("Dalia");
        Assert.True(mClient.RunUntil(() => PlayerLoop.HasQuit));
        mClient.Launch("Dalia");
        Assert.True(mClient.RunUntil(() => Steps.CanBegin, 60));
        mClient.Servers.Stop();

        mClient.Servers = new Servers(ServerState.Load(saved), 18081) { SavePath = saved, Output = RunOutput.Add };
        mClient.Servers.Start();
        mClient.Launch(string.Empty);
        Assert.True(mClient.RunUntil(() => Steps.CanBegin, 60));
        Assert.True(mClient.Logged("GL_LOGIN_SUCCESS 1 character(s)"));
        Assert.True(mClient.Logged("into scene 940200"));
        Assert.Equal("Dalia", DHMain.playerFunction.characterName);
    }
}

// Job 13: portals between the towns, and a portal's level check, each on a client of its own (they leave the town).
public class TownPortalTests
{
    private class PortalTown : Town
    {
        public PortalTown(string account, string name) : base(account, name)
        {
        }
    }

    // Fiora's task leads to the second town: the go button walks into the portal to it and its INIT_SCENE comes.
    [Fact]
    public void A_portal_takes_the_player_to_the_Harbor()
    {
        using (PortalTown town = new PortalTown("porter", string.Empty))
        {
            Steps steps = town.PlayFile("town-13.steps");
            Assert.Null(steps.Failure);
            Assert.True(town.Logged("<- SYSTEM_ENTER_PORTAL"));
            Assert.True(town.RunUntil(() => DHAppManager.m_isFinishLoading && DHMain.m_currentSceneInfo.sceneId == 940300, 10));
            Assert.True(town.RunUntil(() => DHPortalManager.getPortal(940200) != null && DHNpcManager.getNPC(4) != null, 5));
        }
    }

    // Helka (level 1) walks into the portal to the level-10 Shore: refused by the client, no portal request is sent.
    [Fact]
    public void A_portal_above_the_players_level_refuses()
    {
        using (PortalTown town = new PortalTown("shore", string.Empty))
        {
            Steps steps = town.PlayFile("town-13-level.steps");
            Assert.Null(steps.Failure);
            PopupWindow popup = (PopupWindow)UnityEngine.Object.FindObjectsOfType(typeof(PopupWindow)).FirstOrDefault();
            Assert.NotNull(popup);
            Assert.Equal("Your level is too low for this place.", popup.m_tipLabel.text);
            Assert.False(town.Logged("SYSTEM_ENTER_PORTAL"));
            Assert.Equal(940300, DHMain.m_currentSceneInfo.sceneId);
        }
    }
}

// Job 76: server notices. A server under maintenance (status 4) is shown so in the server list, and its game server
// refuses the login.
public class TownServerNoticeTests : IDisposable
{
    private readonly Client mClient = new Client();

    public void Dispose()
    {
        mClient.Dispose();
    }

    [Fact]
    public void A_server_under_maintenance_is_shown_so_and_refuses_the_login()
    {
        mClient.State.server.status = 4;
        mClient.LaunchPastExpansionFile("Evander");
        Assert.True(mClient.RunUntil(() => Client.InScene("serversWindow") && DHServersWindowMain.mServersWindowMainSelf != null
            && DHServersWindowMain.mServersWindowMainSelf.mServerItem1.mStateLabel.text == "Under maintenance"));
        Assert.True(mClient.WaitFor("-> E_LC_MESSAGE_TYPE_GL_LOGIN_FAILED server under maintenance"));
        Assert.False(Client.InScene("charSelectWindow"));
    }
}

// Job 76: a server notice that the account's entry into town gets (the state's accounts notice900, queue935).
public class TownShutDownTests
{
    private class NoticeTown : Town
    {
        public NoticeTown(string account, int cdTime) : base(account, "Garrick", s => s.FindAccount(account).notice.cdTime = cdTime)
        {
        }
    }

    // code 900: the countdown in prompts, then the link closes and the client says the server has closed.
    [Fact]
    public void Shut_down_counts_down_then_closes_the_link()
    {
        using (NoticeTown town = new NoticeTown("notice900", 2))
        {
            Assert.True(town.WaitFor("-> E_LC_MSG_SYSTEM_SERVER_SHUT_DOWN code 900"));
            Assert.True(town.RunUntil(() => DHUtils.mStaQueryWindowControl != null
                && DHUtils.mStaQueryWindowControl.m_tipLabel.text == "The server has closed. Log in again later.", 10));
            Assert.True(town.WaitFor("[game] client link closed"));
        }
    }

    // code 935: the link closes and the simulated queue counts the players ahead.
    [Fact]
    public void A_full_server_puts_the_player_in_a_queue()
    {
        using (NoticeTown town = new NoticeTown("queue935", 0))
        {
            ServerQueueWaitingWindow queue = null;
            Assert.True(town.RunUntil(() => (queue = (ServerQueueWaitingWindow)UnityEngine.Object.FindObjectOfType(typeof(ServerQueueWaitingWindow))) != null
                && queue.mTipLabel.text.Contains("players ahead of you"), 10));
            Assert.True(town.WaitFor("[game] client link closed"));
        }
    }
}

// Another player, as the game server sees one: signs in at the login server, links, makes a character, comes into
// town and reports where it walks. What the server sends it is read and dropped.
public class Peer : IDisposable
{
    private readonly TcpClient mClient = new TcpClient();
    private NetworkStream mStream;
    private byte[] mKey;
    private short mSeq;
    private long mCid;

    public static Peer IntoTown(string account, string name)
    {
        Peer peer = new Peer();
        peer.Enter(account, name);
        return peer;
    }

    private void Enter(string account, string name)
    {
        string xml;
        using (HttpClient http = new HttpClient())
        {
            xml = http.PostAsync("http://127.0.0.1:18081/game_login/login?act=peer&username=" + account + "&ver=1.8.0", new StringContent("{}")).Result
                .Content.ReadAsStringAsync().Result;
        }
        long uid = long.Parse(Regex.Match(xml, "<userId>(\\d+)</userId>").Groups[1].Value);
        long tServer = long.Parse(Regex.Match(xml, "<tServer>(\\d+)</tServer>").Groups[1].Value);
        int session = int.Parse(Regex.Match(xml, "<sessionId>(\\d+)</sessionId>").Groups[1].Value);
        short code = Wire.CheckCode(tServer);
        mKey = Wire.Key(code);
        mClient.Connect("127.0.0.1", 18090);
        mStream = mClient.GetStream();
        byte[] check = new byte[2];
        BinaryPrimitives.WriteInt16BigEndian(check, code);
        mStream.Write(check, 0, 2);
        Send(MsgNode.E_CMD.E_LC_MSG_GL_LOGIN_REQ, new GlLoginReq { uid = uid, sessionId = session, version = "1.8.0" });
        Receive(MsgNode.E_CMD.E_LC_MESSAGE_TYPE_GL_LOGIN_SUCCESS);
        Send(MsgNode.E_CMD.E_LC_MESSAGE_TYPE_GL_REQ_FOR_CREATE_CHARACTER, new GlCreateCharacter { pid = 11, name = name, uid = uid, version = "1.8.0" });
        GlRspForFirstEnterScene entered = Wire.Read<GlRspForFirstEnterScene>(Receive(MsgNode.E_CMD.E_LC_MSG_GL_RSP_FOR_FIRST_ENTER_SCENE));
        mCid = entered.player.cid;
        Send(MsgNode.E_CMD.E_LC_MSG_SYSTEM_ENTERED_SCENE, new SystemEnteredScene { id = entered.sceneId, type = entered.sceneType });
        Receive(MsgNode.E_CMD.E_LC_MSG_SYSTEM_INIT_SCENE);
        new Thread(() => { try { while (Next() != null) { } } catch (IOException) { } catch (ObjectDisposedException) { } }) { IsBackground = true }.Start();
    }

    public void MoveTo(float x, float y)
    {
        Send(MsgNode.E_CMD.E_LC_MESSAGE_TYPE_BATTLE_CHARACTER_POSITION, new BattleCharacterPosition { cid = mCid, pos = new Position { x = x, y = y } });
    }

    private void Send(MsgNode.E_CMD id, object msg)
    {
        byte[] body = Wire.Write(msg);
        Wire.Xor(body, mKey);
        byte[] frame = Wire.Frame((short)id, ++mSeq, 0, body);
        mStream.Write(frame, 0, frame.Length);
    }

    // The body of the next message of that id (the ones before it are dropped).
    private byte[] Receive(MsgNode.E_CMD id)
    {
        Tuple<MsgNode.E_CMD, byte[]> msg;
        while ((msg = Next()) != null && msg.Item1 != id)
        {
        }
        Assert.NotNull(msg);
        return msg.Item2;
    }

    private Tuple<MsgNode.E_CMD, byte[]> Next()
    {
        byte[] header = new byte[Wire.HEADER_LEN];
        if (!Wire.ReadFully(mStream, header))
        {
            return null;
        }
        byte[] body = new byte[BinaryPrimitives.ReadInt32BigEndian(header) - (Wire.HEADER_LEN - 4)];
        if (!Wire.ReadFully(mStream, body))
        {
            return null;
        }
        Wire.Xor(body, mKey);
        return Tuple.Create((MsgNode.E_CMD)BinaryPrimitives.ReadInt16BigEndian(header.AsSpan(6)), body);
    }

    public void Dispose()
    {
        mClient.Close();
    }
}

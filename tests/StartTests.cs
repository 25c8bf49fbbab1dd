extern alias server;
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The way in, one step per test: the start program's setup and its player, the client's own classes in the
// stand-in engine, the stand-in login and game servers on 127.0.0.1 (login.game.example needs the hosts entry).
public class StartTests : Client
{
    private string ExpansionFile
    {
        get { return Directory.GetFiles(Path.Combine(RunFolder, "external"), "*.obb", SearchOption.AllDirectories).Single(); }
    }

    [Fact]
    public void Launch_fetches_the_expansion_file_then_opens_the_login_window()
    {
        StartServers();
        Launch(string.Empty);
        Assert.True(RunUntil(() => PlayerLoop.HasQuit));
        Assert.Equal(State.obbSize, new FileInfo(ExpansionFile).Length);
        Launch(string.Empty);
        Assert.True(RunUntil(() => InScene("loginWindow")));
    }

    [Fact]
    public void Update_check_is_answered_and_sign_in_follows()
    {
        LaunchPastExpansionFile();
        Assert.True(RunUntil(() => Logged("POST /game_login/login")));
        Assert.Equal("http://login.game.example:18081/game_login/login", DHLoginWindowMain.mStaLoginServerUrl);
    }

    [Fact]
    public void Update_check_with_a_newer_version_opens_the_update_dialog_and_does_not_sign_in()
    {
        State.version = "1.9.0";
        LaunchPastExpansionFile();
        DHLoginWindowMain login = null;
        Assert.True(RunUntil(() => (login = (DHLoginWindowMain)UnityEngine.Object.FindObjectOfType(typeof(DHLoginWindowMain))) != null
            && login.mUpdateContentLabel.text == "Version 1.9.0 is out."));
        Assert.Equal(Localization.GetValue("UPDATE_VERSION_DESC"), login.mUpdateDescLabel.text);
        PlayerLoop.RunFrames(50);
        Assert.False(Logged("POST /game_login/login"));
    }

    [Fact]
    public void Sign_in_gives_the_server_list()
    {
        LaunchPastExpansionFile();
        Assert.True(RunUntil(() => InScene("serversWindow")));
        DHAppManager.DH_GameServerListInfo server = (DHAppManager.DH_GameServerListInfo)DHMain.App.getServerListInfosArr()[0];
        Assert.Equal("127.0.0.1", server.getIP());
        Assert.Equal(State.server.port, server.getPort());
    }

    [Fact]
    public void Server_login_gives_the_character_list()
    {
        server::GameServer.Account account = State.AddAccount("tester");
        State.NewCharacter(account, 11, "Brisa");
        LaunchPastExpansionFile();
        Assert.True(RunUntil(() => InScene("charSelectWindow")));
        Assert.Equal("Brisa", ((Cmd.CharacterShow)DHMain.App.getCharacterArr()[0]).name);
    }

    [Fact]
    public void Creating_a_character_with_the_typed_name_goes_to_town()
    {
        LaunchPastExpansionFile("Corvin");
        Assert.True(RunUntil(() => InScene("town")));
        Assert.Equal("Corvin", State.FindAccount("tester").characters.Single().player.name);
    }

    // Each press of the way in is a tap on a button that its window's view holds with its script; with no name
    // typed, the dice's random name (the server's) is the one the create button sends.
    [Fact]
    public void The_dice_gives_the_name_that_create_sends()
    {
        LaunchPastExpansionFile();
        Assert.True(RunUntil(() => InScene("town")));
        Assert.True(Logged("[player] presses DiceBtn in charSelectWindow"));
        Assert.True(Logged("[player] presses CreateBtn in charSelectWindow"));
        Assert.Contains(State.FindAccount("tester").characters.Single().player.name, State.names);
    }

    [Fact]
    public void An_empty_name_is_refused_without_a_request()
    {
        LaunchPastExpansionFile("Corvin");
        Assert.True(RunUntil(() => InScene("charSelectWindow")));
        DHCharSelectWindowMain select = (DHCharSelectWindowMain)UnityEngine.Object.FindObjectOfType(typeof(DHCharSelectWindowMain));
        Player.Type(select.m_characterNameInput, string.Empty);
        Player.Press(select.createBtn);
        PlayerLoop.RunFrames(100);
        Assert.False(Logged("GL_REQ_FOR_CREATE_CHARACTER"));
        Assert.True(InScene("charSelectWindow"));
    }

    // A name that another account's character bears is refused (101): the refusal's popup, and the waiting window that
    // the reply opened is closed, so another name can be typed.
    [Fact]
    public void A_taken_name_is_refused_and_the_waiting_window_closed()
    {
        State.NewCharacter(State.AddAccount("other"), 11, "Brisa");
        LaunchPastExpansionFile("Brisa");
        Assert.True(RunUntil(() => Logged("refused, code 101") && UnityEngine.Object.FindObjectOfType(typeof(PopupWindow)) != null));
        Assert.True(InScene("charSelectWindow"));
        Assert.Null(DHUtils.mStaHalfWaitingWindow);
    }

    [Fact]
    public void Entering_town_reaches_init_scene_handled_by_the_hall()
    {
        server::GameServer.Account account = State.AddAccount("tester");
        State.NewCharacter(account, 11, "Brisa");
        LaunchPastExpansionFile();
        Assert.True(RunUntil(() => InScene("town") && DHAppManager.m_isFinishLoading));
        Assert.True(Logged("-> E_LC_MSG_SYSTEM_INIT_SCENE"));
    }
}

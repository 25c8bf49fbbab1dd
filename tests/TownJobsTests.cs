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
// town through the start program and the stand-in servers, in the written order (the tasks are played in theirs).
[TestCaseOrderer("WrittenOrder", "Tests")]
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

    // Another player comes into town, moves and leaves; the hall shows it where it is. This one walks by its
    // joystick: the server keeps where it went and shows it to the other.
    [Fact]
    public void Another_player_in_town_is_seen_where_it_moves_and_sees_this_one_walk()
    {
        Steps steps = Steps.FromFile(Path.Combine(AppContext.BaseDirectory, "steps", "town-other-player.steps"));
        mTown.RunUntil(() => { steps.Act(); return true; });   // the steps begin: they wait for the other player
        float x = DHMain.playerFunction.transform.position.x;
        using (Peer peer = Peer.IntoTown("peer12", "Brisa"))
        {
            mTown.RunUntil(() => { steps.Act(); return steps.Finished; });
            Assert.Null(steps.Failure);
            Assert.True(DHMain.playerFunction.transform.position.x > x + 1);
            Assert.True(mTown.State.FindAccount("tester").characters.Single().player.pos.x > x);
            Assert.True(mTown.RunUntil(() => OtherPlayer("Brisa") != null), "the other player is not shown");
            peer.MoveTo(3, 1);
            Assert.True(mTown.RunUntil(() => OtherPlayer("Brisa").transform.position.x == 3 && OtherPlayer("Brisa").transform.position.z == 1));
        }
        Assert.True(mTown.WaitFor("\"Brisa\" left"));
    }

    // The town's NPCs stand where the server put them, with the talk it gives; the storage button walks
    // the player to the storage's NPC before it asks for the storage, and the store button to the store's, the Merchant
    // (his function 3); the talk button over each NPC gives its talk.
    [Fact]
    public void The_NPCs_stand_in_town_and_the_storage_and_store_buttons_walk_to_the_Keeper_and_the_Merchant()
    {
        Assert.True(mTown.RunUntil(() => DHNpcManager.getNPC(3) != null && DHNpcManager.getNPC(5) != null, 5));
        DHNpc keeper = (DHNpc)DHNpcManager.getNPC(3), merchant = (DHNpc)DHNpcManager.getNPC(5);
        // they stay where they stand: a village NPC's wander (BTNPCWalk), timed on the wall clock that runs ahead of the
        // hurried waits on a loaded machine, could take the Merchant out of the talk range while his store is open
        UnityEngine.Object.Destroy(keeper.GetComponent<BTNPCWalk>());
        UnityEngine.Object.Destroy(merchant.GetComponent<BTNPCWalk>());
        Assert.Equal("Elder", DHNpcManager.getNPC(1).characterName);
        Assert.Equal("I keep what you leave with me.", keeper.talk[0].msg);
        Assert.True(merchant.hasFunction(DHScripts.FuncBtnType.eStore));
        foreach ((string file, DHNpc npc, string talk) in new[] { ("town-npc-storage.steps", keeper, "I keep what you leave with me."),
            ("town-npc-store.steps", merchant, "Potions, scrolls and steel, at fair prices.") })
        {
            Assert.False(npc.IsTouchPlayer);
            Steps steps = mTown.PlayFile(file);
            Assert.Null(steps.Failure);
            Assert.True(npc.IsTouchPlayer);
            Assert.True(DHDialogPanel.isShow);
            Assert.Equal(talk, DHDialogPanel.Self.m_speech.text);
            Assert.Null(mTown.Play("press \"UI Root/MainPanel/DialogPanel(Clone)/Next\"", "wait 0.5").Failure);
            Assert.False(DHDialogPanel.isShow);
        }
    }

    // The main task's talk with the Elder, reached by the task panel's go button, then its last step,
    // the new character's first tutorial (DHTutorial03), played through to its end, which ends in FinishTalk; its gold
    // comes and the panel shows the next task.
    [Fact]
    public void The_first_task_is_talked_through_its_tutorial_played_and_the_next_one_comes()
    {
        Assert.Equal("[ffff00]A word with the Elder", DHTaskPanel.Self.m_mainTask.text);
        long gold = DHMain.playerFunction.mGold;
        Steps steps = mTown.PlayFile("town-task-talk.steps");
        Assert.Null(steps.Failure);
        Assert.IsType<DHTutorial03>(DHTutorialBase.currentShowTutorial);
        Assert.False(mTown.Logged("<- 9220"));
        steps = mTown.PlayFile("town-task-tutorial.steps");
        Assert.Null(steps.Failure);
        Assert.True(DHTutorialBase.currentShowTutorial == null);
        Assert.True(mTown.RunUntil(() => DHTaskPanel.Self.m_mainTask.text == "[ffff00]To the harbor", 5));
        Assert.Equal("Talk to the Harbormaster.", DHTaskPanel.Self.m_mainTaskDes.text);
        Assert.Equal(gold + 100, DHMain.playerFunction.mGold);
    }

    // The new character plays its next tasks in order (the Harbormaster's, then the Elder's again, which pays its
    // own gold); the Elder's talk ends with the refining's new fold button and its notice, then improving's tutorial with
    // its arrows (the window shows the weapon's next level), and from the task after it the refining button is in the
    // fold and opens the refining window.
    [Fact]
    public void The_tasks_played_in_order_open_the_refining_button_with_its_notice()
    {
        Assert.False(DHTaskManager.checkIfOpenRefining());
        long gold = DHMain.playerFunction.mGold;
        string notice = null, next = null;
        System.Collections.Generic.List<string> seen = new System.Collections.Generic.List<string>();
        Action improve = TownFeatureTests.TutorialsSeen(seen);
        Steps steps = mTown.PlayFile("town-task-fold.steps", () =>
        {
            DHTutorialNewFoldBtnEffect effect = DHTutorialRefiningOpen.instance != null ? DHTutorialRefiningOpen.instance.GetComponentInChildren<DHTutorialNewFoldBtnEffect>() : null;
            notice = effect != null ? effect.labelOfTitle.text : notice;
            GameObject name2 = GameObject.Find("UI Root/MainPanel/BagWindowPanel(Clone)/Improvement/Attrs/Name2");
            next = name2 != null && name2.GetComponent<UILabel>().text != "" ? name2.GetComponent<UILabel>().text : next;
            if (DHTutorialBase.currentShowTutorial is DHTutorial06)
            {
                improve();
            }
        });
        Assert.Null(steps.Failure);
        Assert.Equal("A new forge function is open.", notice);
        Assert.Equal(new[] { "DHTutorial06", "A new forge function is open: improving.", "Tap here to see your functions.", "Open improving.",
            "Tap your weapon.", "Put it in to improve it.", "Improve it.", "Back to town." }, seen);
        Assert.Equal("Training Sword [99FF33]+1", next);
        Assert.Equal(71000003, DHTaskManager.getTaskId(DHTaskManager.DHTaskKind.eMainTask));
        Assert.True(DHTaskManager.checkIfOpenRefining());
        Assert.Equal(gold + 100 + 300, DHMain.playerFunction.mGold);
        Assert.Equal(HallWindowMain.E_BagWindow.E_REFINING, HallWindowMain.m_staBagInWitchWindow);
        Assert.Null(mTown.Play("press \"UI Root/MainPanel/BagWindowPanel(Clone)/BackBtn\"", "press \"UI Root/MainPanel/MainUI/HallUI/foldBtn\"", "wait 0.5").Failure);
    }

    // The device's push registration reaches the server (DH_GoogleGCMMgr in town, CMD_REGISTER_GCM); the
    // game's push notices switched off from the settings window, on the server and kept by the client.
    [Fact]
    public void Game_push_notices_are_switched_off()
    {
        Assert.True(mTown.RunUntil(() => mTown.State.FindAccount("tester").gcmRegisterID == "gcm-" + SystemInfo.deviceUniqueIdentifier, 5));
        Assert.Equal(mTown.State.FindAccount("tester").gcmRegisterID, PlayerPrefs.GetString("gcmRegisterID"));
        Steps steps = mTown.PlayFile("town-push.steps");
        Assert.Null(steps.Failure);
        Assert.False(mTown.State.FindAccount("tester").gameGcm);
        Assert.Equal(-1, PlayerPrefs.GetInt(DHMain.App.getUid() + "GameGCMSwitch"));
    }

    // Another player's move that comes after a push switch's click, before its reply, is not the reply: each switch
    // still takes its own, closes the waiting window and flips the setting it keeps.
    [Fact]
    public void Push_switches_take_their_reply_after_another_players_move()
    {
        string W = "\"UI Root/MainPanel/SystemSetting(Clone)";
        using (Peer peer = Peer.IntoTown("peer14", "Corin"))
        {
            Assert.True(mTown.RunUntil(() => OtherPlayer("Corin") != null), "the other player is not shown");
            Assert.Null(mTown.Play("press \"UI Root/MainPanel/MainUI/HallUI/foldBtn\"", "wait 0.5", "press \"UI Root/MainPanel/MainUI/HallUI/settingBtn\"",
                "wait 0.2", "press " + W + "/MainButtons/GoogleGcmBtn\"", "wait 0.2").Failure);
            foreach (string push in new[] { "Game", "Auction" })
            {
                int was = PlayerPrefs.GetInt(DHMain.App.getUid() + push + "GCMSwitch");
                peer.MoveTo(3, 1);
                // the move waits in the client's link, taken in the frame after the click
                Assert.True(SpinWait.SpinUntil(() => DHMain.App.getTcpLc().getRecvMsgQueueLen() > 0, 5000));
                Assert.Null(mTown.Play("press " + W + "/GoogleGCM/" + push + "Push\"", "until -> E_LC_MSG_RSP_SET_GCM_SWITCH", "wait 0.2").Failure);
                Assert.Equal(was == 0 ? -1 : 0, PlayerPrefs.GetInt(DHMain.App.getUid() + push + "GCMSwitch"));
                Assert.Null(DHUtils.mStaHalfWaitingWindow);
            }
        }
        Assert.Null(mTown.Play("press " + W + "/GoogleGCM/CloseBtn\"", "press " + W + "/CloseBtn\"", "press \"UI Root/MainPanel/MainUI/HallUI/foldBtn\"", "wait 0.5").Failure);
    }

    // The battle's help from help.rc2, then a feedback sent from the settings window, kept with its answer.
    [Fact]
    public void Help_is_read_and_a_feedback_is_sent_and_listed()
    {
        Steps steps = mTown.PlayFile("town-help-feedback.steps");
        Assert.Null(steps.Failure);
        DHSSHelpXmlParser.HelpItem battle = DHSystemSettingWindow.mStaHelpXmlParser.mHelpItemList.Single(i => i.mId == 1);
        Assert.Equal("Battle", battle.mTitle);
        server::GameServer.FeedbackEntry sent = mTown.State.FindAccount("tester").feedback.First(f => f.q.StartsWith("The potion"));
        Assert.Equal("The potion button does nothing in town.", sent.q);
        Assert.Equal("Thank you, we will look into it.", sent.a);
    }

    // The feedback's limit: a feedback is cut to 200 characters where it is typed.
    [Fact]
    public void A_feedback_longer_than_200_characters_is_cut()
    {
        string W = "\"UI Root/MainPanel/SystemSetting(Clone)";
        Steps steps = mTown.Play("press \"UI Root/MainPanel/MainUI/HallUI/foldBtn\"", "wait 0.5", "press \"UI Root/MainPanel/MainUI/HallUI/settingBtn\"",
            "wait 0.2", "press " + W + "/MainButtons/BugReportBtn\"", "until 9330", "type " + W + "/BugReport/Input\" " + new string('x', 250),
            "press " + W + "/BugReport/SendBtn\"", "until 9350", "wait 0.2", "press " + W + "/CloseBtn\"", "press " + W + "/CloseBtn\"",
            "press \"UI Root/MainPanel/MainUI/HallUI/foldBtn\"", "wait 0.5");
        Assert.Null(steps.Failure);
        Assert.True(mTown.Logged("200 chars"));
        Assert.Equal(200, mTown.State.FindAccount("tester").feedback.Last().q.Length);
    }

    // The server's bulletins scroll through the town's bulletin bar.
    [Fact]
    public void The_servers_bulletins_scroll_in_the_bar()
    {
        DHNoticeManager bar = (DHNoticeManager)UnityEngine.Object.FindObjectOfType(typeof(DHNoticeManager));
        Assert.True(mTown.RunUntil(() => bar.m_label.text == "Welcome to the Local server." || bar.m_label.text == "Maintenance tonight at 02:00.", 15));
    }

    // Sound effects, music and the joystick switched from the settings window, kept in the settings.
    [Fact]
    public void Sound_music_and_joystick_are_switched_in_the_settings()
    {
        Steps steps = mTown.PlayFile("town-settings.steps");
        Assert.Null(steps.Failure);
        Assert.Equal(-1, PlayerPrefs.GetInt("SoundEffectSwitch"));
        Assert.Equal(-1, PlayerPrefs.GetInt("BgMusicSwitch"));
        Assert.Equal(-1, PlayerPrefs.GetInt("JoyStickSwitch"));
    }

    // The town's push registration is sent once, a second after the first town loads (DH_GoogleGCMMgr); a test that
    // leaves town lets it reach the server first, as the push registration's test reads it.
    private void LeaveTownAfterPushRegistration()
    {
        Assert.True(mTown.RunUntil(() => !string.IsNullOrEmpty(mTown.State.FindAccount(mTown.Account).gcmRegisterID), 5));
    }

    // From town, change character, then New makes a second character (Bryn) who goes into town; the first
    // (Arden) is selected again and enters; Bryn is deleted (its confirm). The state kept in the run folder holds Arden alone.
    [Fact]
    public void A_second_character_is_made_switched_from_and_deleted()
    {
        LeaveTownAfterPushRegistration();
        string saved = Path.Combine(mTown.RunFolder, "state.json");
        mTown.Servers.SavePath = saved;
        try
        {
            Steps steps = mTown.PlayFile("town-characters.steps");
            Assert.Null(steps.Failure);
            Assert.True(mTown.RunUntil(() => Steps.CanBegin));
            Assert.True(mTown.Logged("<- E_LC_MESSAGE_TYPE_GL_REQ_FOR_CREATE_CHARACTER pid 11 name \"Bryn\""));
            Assert.Equal("Arden", DHMain.playerFunction.characterName);
            Assert.Equal(new[] { "Arden" }, ServerState.Load(saved).FindAccount(mTown.Account).characters.Select(c => c.player.name));
        }
        finally
        {
            mTown.Servers.SavePath = null;
        }
    }

    // With three characters, New is refused by the window's own limit (TIP_MAX_CHARACTERS) and the new
    // character's panel stays shut; the first character enters again.
    [Fact]
    public void A_fourth_character_is_refused()
    {
        LeaveTownAfterPushRegistration();
        server::GameServer.Account account = mTown.State.FindAccount(mTown.Account);
        lock (mTown.Servers)
        {
            mTown.State.NewCharacter(account, 12, "Cato");
            mTown.State.NewCharacter(account, 13, "Dunya");
        }
        try
        {
            Steps steps = mTown.Play("press \"UI Root/MainPanel/MainUI/HallUI/foldBtn\"", "wait 0.5", "press \"UI Root/MainPanel/MainUI/HallUI/settingBtn\"",
                "wait 0.2", "press \"UI Root/MainPanel/SystemSetting(Clone)/MainButtons/ChangeCharBtn\"",
                "until -> E_LC_MESSAGE_TYPE_GL_LOGIN_SUCCESS 3 character(s)", "wait 1", "press \"UI Root/charSelectPanel/NewBtn\"", "wait 0.2");
            Assert.Null(steps.Failure);
            PopupWindow popup = (PopupWindow)UnityEngine.Object.FindObjectsOfType(typeof(PopupWindow)).FirstOrDefault();
            Assert.NotNull(popup);
            Assert.Equal("No more characters can be made on this server.", popup.m_tipLabel.text);
            Assert.Null(GameObject.Find("UI Root/charNewPanel"));
        }
        finally
        {
            lock (mTown.Servers)
            {
                account.characters.RemoveAll(c => c.player.name == "Cato" || c.player.name == "Dunya");
            }
        }
        Assert.Null(mTown.Play("press \"UI Root/charSelectPanel/EnterBtn\"", "until \"Arden\" into scene", "until -> E_LC_MSG_SYSTEM_INIT_SCENE").Failure);
        Assert.True(mTown.RunUntil(() => Steps.CanBegin));
    }

    // The Red Potions a new character starts with stand in the bag's first slot.
    [Fact]
    public void A_new_characters_potions_stand_in_the_bags_first_slot()
    {
        Steps steps = mTown.PlayFile("town-bag-potions.steps");
        Assert.Null(steps.Failure);
        DHUIBagSlot slot = DHUIBagPanel.mStaBagPanelSelf.FindBagItemBySerId(mTown.State.FindAccount(mTown.Account).characters[0].bag[0].ser_id);
        Assert.Equal("Red Potion", slot.Item.m_bagItem.name);
        Assert.Equal(DHBagUtils.mStaBagIndexStartOffset, slot.Index);
    }
}

// The change of password, on a client of its own: Evander of the account keyholder, whose password (abc123) the login server gives the
// client to keep. The refusal first, then the change.
[TestCaseOrderer("WrittenOrder", "Tests")]
public class TownPasswordTests : IClassFixture<TownPasswordTests.KeyTown>
{
    public class KeyTown : Town
    {
        public KeyTown() : base("keyholder", "Evander")
        {
        }
    }

    private readonly Town mTown;

    public TownPasswordTests(KeyTown town)
    {
        mTown = town;
    }

    // The change-password panel's own checks; it sends nothing. A confirmation that differs is refused.
    [Fact]
    public void A_new_password_and_a_confirmation_that_differ_are_refused()
    {
        Steps steps = mTown.PlayFile("town-password-mismatch.steps");
        Assert.Null(steps.Failure);
        Assert.Equal(DHUtils.GetMD5("abc123"), DHMain.App.getPassword());
        PopupWindow popup = (PopupWindow)UnityEngine.Object.FindObjectsOfType(typeof(PopupWindow)).FirstOrDefault();
        Assert.NotNull(popup);
        Assert.Equal("The new password and its confirmation differ.", popup.m_tipLabel.text);
        Assert.Null(mTown.Play("press \"UI Root/MainPanel/SystemSetting(Clone)/CloseBtn\"", "press \"UI Root/MainPanel/SystemSetting(Clone)/CloseBtn\"",
            "press \"UI Root/MainPanel/MainUI/HallUI/foldBtn\"", "wait 0.5").Failure);
    }

    // A wrong old password is refused by the panel, which sends nothing; the right one changes the password on
    // the login server (modify.jsp), and the client keeps the new one.
    [Fact]
    public void A_wrong_old_password_is_refused_and_the_right_one_changes_it()
    {
        bool refused = false;
        Steps steps = mTown.PlayFile("town-password.steps",
            () => refused |= UnityEngine.Object.FindObjectsOfType(typeof(PopupWindow)).Cast<PopupWindow>().Any(p => p.m_tipLabel.text == "The old password is wrong."));
        Assert.Null(steps.Failure);
        Assert.True(refused, "the wrong old password was not refused");
        Assert.False(mTown.Logged("Wrong account or password"));
        Assert.Equal(DHUtils.GetMD5("xyz789"), mTown.State.FindAccount("keyholder").password);
        Assert.Equal(DHUtils.GetMD5("xyz789"), DHMain.App.getPassword());
        Assert.Equal("The password is changed.", DHUtils.mStaQueryWindowControl.m_tipLabel.text);
        Assert.Null(mTown.Play("press \"QueryWindow(Clone)/OneBtn/ConfirmBtn\"", "press \"UI Root/MainPanel/SystemSetting(Clone)/CloseBtn\"",
            "press \"UI Root/MainPanel/SystemSetting(Clone)/CloseBtn\"", "press \"UI Root/MainPanel/MainUI/HallUI/foldBtn\"", "wait 0.5").Failure);
    }
}

// The servers keep the player state in the run folder; a second start with the same account finds the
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

// Resources newer than the client's (the player state's resourceVersions): launch.jsp lists their package, the
// login window's update panel downloads and unpacks it and keeps the new version before the sign-in goes on; the next
// start asks for nothing.
public class TownResourceUpdateTests : IDisposable
{
    private readonly Client mClient = new Client();
    private readonly string mResourceVer = DHAppManager.mStaResourceVer;

    public void Dispose()
    {
        mClient.Dispose();
        DHAppManager.mStaResourceVer = mResourceVer;
    }

    [Fact]
    public void Newer_resources_are_downloaded_once()
    {
        mClient.State.resourceVersions.Add("1.1.8");
        mClient.LaunchPastExpansionFile("Rowan");
        Assert.True(mClient.WaitFor("GET ires"));
        Assert.True(mClient.WaitFor("/game_login/login ->"), "the sign-in did not follow the update");
        Assert.Equal("1.1.8", PlayerPrefs.GetString("ResourceVer"));
        Assert.True(File.Exists(Path.Combine(DHAppManager.mStaDataPath, "ires.txt")));
        Assert.False(File.Exists(Path.Combine(DHAppManager.mStaDataPath, "ires1.1.8.zip")));

        int from = RunOutput.Count;
        mClient.Launch("Rowan");
        Assert.True(mClient.RunUntil(() => RunOutput.IndexOf("/game_login/login ->", from) >= 0));
        Assert.True(RunOutput.IndexOf("launch.jsp ->", from) >= 0);
        Assert.True(RunOutput.IndexOf("<resource>", from) < 0 && RunOutput.IndexOf("GET ires", from) < 0);
    }
}

// Portals between the towns, on a client of its own (it leaves the town).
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
            Steps steps = town.PlayFile("town-portal.steps");
            Assert.Null(steps.Failure);
            Assert.True(town.Logged("<- SYSTEM_ENTER_PORTAL"));
            Assert.True(town.RunUntil(() => DHAppManager.m_isFinishLoading && DHMain.m_currentSceneInfo.sceneId == 940300, 10));
            Assert.True(town.RunUntil(() => DHPortalManager.getPortal(940200) != null && DHNpcManager.getNPC(4) != null, 5));
        }
    }
}

// Helka (the account shore, level 5, in the Harbor on the task to the level-10 Shore) on one client, in the written
// order: the popup bulletins on entering, the level check at the portal to the Shore, then her walk back to
// town through the Harbor's other portal.
[TestCaseOrderer("WrittenOrder", "Tests")]
public class TownHarborTests : IClassFixture<TownHarborTests.ShoreTown>
{
    public class ShoreTown : Town
    {
        public ShoreTown() : base("shore", string.Empty)
        {
        }
    }

    private readonly Town mTown;

    public TownHarborTests(ShoreTown town)
    {
        mTown = town;
    }

    // The popup bulletins: a character of level 5 or more finds them on entering (Helka is level 5), a title row
    // each with its tag, the first shown; a tap on the second row shows its own.
    [Fact]
    public void The_popup_bulletins_show_from_level_5_a_row_each()
    {
        DHBulletinWindow window = null;
        Assert.True(mTown.RunUntil(() => (window = (DHBulletinWindow)UnityEngine.Object.FindObjectOfType(typeof(DHBulletinWindow))) != null
            && window.mTitleLabel.text == "Notice", 5));
        Assert.Equal("The harbor is open to all travellers.", window.mContentLabel.text);
        DHBulletTitleWindow[] rows = window.mTitleUIGrid.GetComponentsInChildren<DHBulletTitleWindow>();
        Assert.Equal(new[] { "Notice", "Server ..." }, rows.Select(r => r.mTitleLeftLabel.text));
        Assert.True(rows[0].mTitleActivity.activeSelf && rows[1].mTitleSystem.activeSelf);
        Steps steps = mTown.PlayFile("town-bulletins-popup.steps");
        Assert.Null(steps.Failure);
        Assert.Equal("Server maintenance", window.mTitleLabel.text);
        Assert.Equal("The server rests on Tuesday mornings.", window.mContentLabel.text);
        Assert.False(rows[0].mTitleStarts.isChecked);
    }

    // Helka walks into the portal to the level-10 Shore: refused by the client, no portal request is sent.
    [Fact]
    public void A_portal_above_the_players_level_refuses()
    {
        Steps steps = mTown.PlayFile("town-portal-level.steps");
        Assert.Null(steps.Failure);
        PopupWindow popup = (PopupWindow)UnityEngine.Object.FindObjectsOfType(typeof(PopupWindow)).FirstOrDefault();
        Assert.NotNull(popup);
        Assert.Equal("Your level is too low for this place.", popup.m_tipLabel.text);
        Assert.False(mTown.Logged("SYSTEM_ENTER_PORTAL"));
        Assert.Equal(940300, DHMain.m_currentSceneInfo.sceneId);
    }

    // After the refusal, her own walk by the joystick onto the Harbor's portal back to town takes her there.
    [Fact]
    public void After_the_refusal_the_walk_onto_the_portal_back_takes_the_player_to_town()
    {
        Steps steps = mTown.PlayFile("town-portal-back.steps");
        Assert.Null(steps.Failure);
        Assert.True(mTown.Logged("<- SYSTEM_ENTER_PORTAL"));
        Assert.True(mTown.RunUntil(() => DHAppManager.m_isFinishLoading && DHMain.m_currentSceneInfo.sceneId == 940200, 10));
    }
}

// The features that tasks open: Tamsin (the account pupil, on task 71000004) talks with the Elder
// for each task, whose last step begins the opening tutorial of the feature that the task's id opens; its end moves the
// task on. The line goes on after the battle tutorials' tasks (BattleGuidesTests).
public class TownFeatureTests : IClassFixture<TownFeatureTests.PupilTown>
{
    public class PupilTown : Town
    {
        public PupilTown() : base("pupil", string.Empty)
        {
        }
    }

    private readonly Town mTown;

    public TownFeatureTests(PupilTown town)
    {
        mTown = town;
    }

    // What the player sees of the tutorials on a walk, in the order it shows: each tutorial's script (its class) and the
    // texts under it (a new fold button's notice, the arrows' sentences).
    public static Action TutorialsSeen(System.Collections.Generic.List<string> seen)
    {
        return () =>
        {
            DHTutorialBase tutorial = DHTutorialBase.currentShowTutorial;
            if (tutorial == null)
            {
                return;
            }
            foreach (string text in new[] { tutorial.GetType().Name }.Concat(tutorial.GetComponentsInChildren<UILabel>().Select(l => l.text)))
            {
                if (text != string.Empty && !seen.Contains(text))
                {
                    seen.Add(text);
                }
            }
        };
    }

    [Fact]
    public void The_skills_and_the_social_window_open_by_their_tutorials_on_their_tasks()
    {
        int exceptions = PlayerLoop.Exceptions.Count;
        System.Collections.Generic.List<string> seen = new System.Collections.Generic.List<string>();
        Steps steps = mTown.PlayFile("town-task-features.steps", TutorialsSeen(seen));
        Assert.Null(steps.Failure);
        Assert.Equal(new[] { "DHTutorial04", "A new function is open: skills.", "Tap here to see your functions.", "Open your skills.",
            "Tap your first skill.", "Learn it.", "Drag it onto a skill key.", "Back to town.",
            "DHTutorialSocialOpen", "A new function is open: social." }, seen);
        Assert.Equal(71000010, DHTaskManager.getTaskId(DHTaskManager.DHTaskKind.eMainTask));
        Assert.True(DHTaskManager.checkIfOpenSkill() && DHTaskManager.checkIfOpenSocial());
        Assert.Equal(exceptions, PlayerLoop.Exceptions.Count);
    }
}

// Change character and log out, from the settings window, on a client of its own (they leave the town).
public class TownChangeTests
{
    private class ChangeTown : Town
    {
        public ChangeTown() : base("changer", "Dalia")
        {
        }
    }

    [Fact]
    public void Change_character_and_log_out_return_to_their_windows()
    {
        using (ChangeTown town = new ChangeTown())
        {
            // the steps press the character window's enter and the login window's Continue
            Steps steps = town.PlayFile("town-change-character-logout.steps");
            Assert.Null(steps.Failure);
            // the saved server is kept through both
            Assert.Equal(town.State.server.id, PlayerPrefs.GetInt("ServerId"));
        }
    }
}

// Server notices. A server under maintenance (status 4) is shown so in the server list, and its button takes
// no tap (the player's press is a tap), so no login is sent.
public class TownServerNoticeTests : IDisposable
{
    private readonly Client mClient = new Client();

    public void Dispose()
    {
        mClient.Dispose();
    }

    [Fact]
    public void A_server_under_maintenance_is_shown_so_and_its_button_takes_no_tap()
    {
        mClient.State.server.status = 4;
        mClient.LaunchPastExpansionFile("Evander");
        Assert.True(mClient.RunUntil(() => Client.InScene("serversWindow") && DHServersWindowMain.mServersWindowMainSelf != null
            && DHServersWindowMain.mServersWindowMainSelf.mServerItem1.mStateLabel.text == "Under maintenance"));
        Assert.True(mClient.WaitFor("[player] can't press Button in serversWindow"));
        PlayerLoop.RunFrames(50);
        Assert.False(mClient.Logged("E_LC_MSG_GL_LOGIN_REQ"));
        Assert.True(Client.InScene("serversWindow"));
    }
}

// A server notice that the account's entry into town gets (the state's accounts notice900, queue935,
// notice1122; the test takes the countdown's).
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
}

// The comment window the server offers (the account commenter) shows its reward's icon and amount and gives
// the reward for the comment.
public class TownCommentTests
{
    private class CommentTown : Town
    {
        public CommentTown() : base("commenter", "Corvin")
        {
        }
    }

    [Fact]
    public void The_comment_window_gives_its_reward()
    {
        using (CommentTown town = new CommentTown())
        {
            DHCommentsWindow window = null;
            Assert.True(town.RunUntil(() => (window = (DHCommentsWindow)UnityEngine.Object.FindObjectOfType(typeof(DHCommentsWindow))) != null, 5));
            Assert.Equal("3", window.numLabel.text);
            Assert.Equal("Blue Potion", window.slot.Item.m_bagItem.name);
            Assert.Equal("1002", window.slot.GetIconSprite().spriteName);
            Steps steps = town.PlayFile("town-comment.steps");
            Assert.Null(steps.Failure);
            Cmd.BagItem reward = town.State.FindAccount("commenter").characters.Single().bag.Single(b => b.name == "Blue Potion" && b.amount == 3);
            Assert.Null(UnityEngine.Object.FindObjectOfType(typeof(DHCommentsWindow)));
            Assert.Equal("Blue Potion", DHUIBagPanel.mStaBagPanelSelf.FindBagItemBySerId(reward.ser_id).Item.m_bagItem.name);
        }
    }

    private class HoarderTown : Town
    {
        public HoarderTown() : base("hoarder", string.Empty)
        {
        }
    }

    // With no room in the bag and no stack of its kind (the account hoarder) the reward is refused: the offer stays and
    // the window comes back with it.
    [Fact]
    public void With_a_full_bag_the_comment_reward_is_refused_and_kept()
    {
        using (HoarderTown town = new HoarderTown())
        {
            Assert.True(town.RunUntil(() => UnityEngine.Object.FindObjectOfType(typeof(DHCommentsWindow)) != null, 5));
            Steps steps = town.PlayFile("town-comment-bag-full.steps");
            Assert.Null(steps.Failure);
            var hoarder = town.State.FindAccount("hoarder");
            Assert.True(hoarder.commentOffer);
            Assert.Equal(5, hoarder.characters.Single().bag.Count);
            Assert.DoesNotContain(hoarder.characters.Single().bag, b => b.name == "Blue Potion");
            DHCommentsWindow window = (DHCommentsWindow)UnityEngine.Object.FindObjectOfType(typeof(DHCommentsWindow));
            Assert.Equal("Blue Potion", window.slot.Item.m_bagItem.name);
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

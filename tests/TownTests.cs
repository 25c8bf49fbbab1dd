extern alias server;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using SceneInfo = server::GameServer.SceneInfo;

// The town's client, with what had gone wrong by the time it was in town and initialised by the server's reply.
public class TownAtStart : Town
{
    private readonly int mOutputFrom = RunOutput.Count;
    public readonly List<Exception> ExceptionsAtStart;
    public readonly int ErrorLineAtStart;

    public TownAtStart()
    {
        ExceptionsAtStart = new List<Exception>(PlayerLoop.Exceptions);
        ErrorLineAtStart = RunOutput.IndexOf("Error: ", mOutputFrom);
    }
}

// The town's and battle's own objects: the UI root with MainPanel and its windows, the town's buttons and the
// windows they open, the close-all broadcast, and the battle scene's own start.
public class TownTests : IClassFixture<TownAtStart>
{
    private const string HALL = "UI Root/MainPanel/MainUI/HallUI/";

    private readonly TownAtStart mTown;

    public TownTests(TownAtStart town)
    {
        mTown = town;
    }

    // The windows that DHBattleMainPanel.Awake instantiates, each under MainPanel once.
    private static readonly Type[] WINDOWS =
    {
        typeof(DHSocialWindowController), typeof(DHSocialSelectionWindowController), typeof(DHCharInfoWindowController),
        typeof(DHSocialTradeWindowCtr), typeof(DHSocialPopupWindowCtr), typeof(DHStallWindowController),
        typeof(DHChatWindowController), typeof(DHFriendsWindow), typeof(DHJJCWindowCtrl), typeof(DHRankWindow),
        typeof(DHActivityCtrl), typeof(DHWorldBossWindow), typeof(DHHeroBattleWindowCtrl),
    };

    // Folds (false) or unfolds the function and the activity buttons as a player does (they take no tap while they move).
    private void Unfold(bool unfolded = true)
    {
        if (DHBattleHallUI.shared().foldBtn.isChecked != unfolded)
        {
            Assert.Null(mTown.Play("press \"" + HALL + "foldBtn\"").Failure);
        }
        if (DHActivityFoldBtn.Self.m_checkBox.isChecked != unfolded)
        {
            Assert.Null(mTown.Play("press \"" + HALL + "Activity/foldBtn\"").Failure);
        }
        mTown.Play("wait 0.5");
    }

    private void CloseAll()
    {
        Messenger.Broadcast("DELEGATE_NAME_CLOSE_ALL_WINDOW");
        mTown.Play("wait 0.2");
    }

    [Fact]
    public void Entering_town_wakes_and_starts_its_objects_and_MainPanels_windows_without_an_exception()
    {
        Assert.Empty(mTown.ExceptionsAtStart);
        Assert.Equal(-1, mTown.ErrorLineAtStart);
        Assert.Equal("UI Root", DHUIRootSingleton.instance.name);
        Assert.Same(DHBattleMainPanel.instance.gameObject, DHUIRootSingleton.instance.m_mainUIPanel);
        Assert.Equal(3, DHUIRootSingleton.instance.m_friendBtns.Length);
        Assert.False(DHBattleMainUI.Self.InBattle);
        Assert.NotNull(DHBattleHallUI.shared());
        foreach (Type window in WINDOWS)
        {
            MonoBehaviour[] found = UnityEngine.Object.FindObjectsOfType(window).Cast<MonoBehaviour>().ToArray();
            Assert.Single(found);
            Assert.Same(DHBattleMainPanel.instance.transform, found[0].transform.parent);
        }
        // the windows started (each sets its static handle in Start) and stay hidden
        Assert.NotNull(DHJJCWindowCtrl.Self);
        Assert.NotNull(DHChatWindowController.instance);
        Assert.False(DHChatWindowController.instance.root.gameObject.activeSelf);
    }

    [Fact]
    public void Each_window_a_new_character_opens_from_the_towns_buttons_opens_and_closes_without_an_exception()
    {
        Unfold(false);
        int exceptions = PlayerLoop.Exceptions.Count;
        Steps steps = mTown.PlayFile("town-windows.steps");
        Assert.Null(steps.Failure);
        Assert.Equal(exceptions, PlayerLoop.Exceptions.Count);
        Assert.Equal(HallWindowMain.E_BagWindow.HALL, HallWindowMain.m_staBagInWitchWindow);
    }

    // (the storage button walks the player to the storage keeper first, when the town has one: the town's walking)
    [Fact]
    public void The_towns_buttons_that_ask_the_server_first_send_their_request()
    {
        Unfold();
        int exceptions = PlayerLoop.Exceptions.Count;
        string[,] buttons =
        {
            { "pveBtn", "E_CL_MSG_BATTLE_GET_WORLD_RATING" },
            { "Activity/giftBtn", MsgNode.E_CMD.eCmdGetNormalRewardInfo.ToString() },
            { "Activity/follisBtn", MsgNode.E_CMD.eCmdGetNormalRewardInfo.ToString() },
            { "Activity/exchangeBtn", MsgNode.E_CMD.eCmdRqestExchangeList.ToString() },
        };
        for (int i = 0; i < buttons.GetLength(0); i++)
        {
            Steps steps = mTown.Play("press \"" + HALL + buttons[i, 0] + "\"", "until <- " + buttons[i, 1], "wait 0.3");
            Assert.Null(steps.Failure);
            CloseAll();
        }
        Assert.Equal(exceptions, PlayerLoop.Exceptions.Count);
    }

    // The carnival's switch (13108) that the town's start brings lays the activity buttons out again; one that comes
    // while they unfold leaves them unfolded, as their fold button says.
    [Fact]
    public void A_relayout_while_the_activity_buttons_unfold_leaves_them_unfolded()
    {
        Unfold(false);
        Assert.Null(mTown.Play("press \"" + HALL + "Activity/foldBtn\"").Failure);
        DHBattleHallUI.shared().OpenCarnivalBtn(true);
        Assert.Null(mTown.Play("wait 0.5", "press \"" + HALL + "Activity/rankBtn\"").Failure);
        CloseAll();
    }

    [Fact]
    public void The_close_all_broadcast_reaches_every_window()
    {
        Unfold();
        Assert.Null(mTown.Play("press \"" + HALL + "Activity/rankBtn\"").Failure);
        Assert.True(DHRankWindow.Self.root.gameObject.activeSelf);
        int exceptions = PlayerLoop.Exceptions.Count;
        Delegate listeners = (Delegate)((System.Collections.IDictionary)typeof(Messenger).GetField("eventTable",
            System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null))["DELEGATE_NAME_CLOSE_ALL_WINDOW"];
        HashSet<Type> listening = new HashSet<Type>(listeners.GetInvocationList().Select(d => d.Target.GetType()));
        Assert.Superset(new HashSet<Type>(WINDOWS.Where(t => t != typeof(DHSocialPopupWindowCtr) && t != typeof(DHFriendsWindow)
            && t != typeof(DHCharInfoWindowController)).Append(typeof(DHBattleMainPanel))), listening);
        CloseAll();
        Assert.Equal(exceptions, PlayerLoop.Exceptions.Count);
        Assert.False(DHRankWindow.Self.root.gameObject.activeSelf);
        Assert.Equal(HallWindowMain.E_BagWindow.HALL, HallWindowMain.m_staBagInWitchWindow);
    }
}

// The battle scene's own start: a character whose last scene is a battle goes there from character select (the
// code's path for it, DHCharSelectWindowMain), and BattleWindowMain's Start, on the battle's own objects, asks the
// server for the scene.
public class BattleStartTests
{
    [Fact]
    public void The_battle_scene_sends_entered_scene_from_its_own_start()
    {
        using (Client client = new Client())
        {
            client.State.scenes.Add(new SceneInfo { id = 930101, type = 2, title = "Outskirts", mapId = 95002001, level = 1 });
            client.State.NewCharacter(client.State.AddAccount(client.Account), 11, "Brisa").scene = 930101;
            client.LaunchPastExpansionFile();
            // the whole way in, as a town client's (Town) has
            Assert.True(client.RunUntil(() => client.Logged("<- E_LC_MSG_SYSTEM_ENTERED_SCENE scene 930101 type 2"), 60),
                "no entered scene; the client is in " + Application.loadedLevelName + ", its exceptions: " + string.Join("; ", PlayerLoop.Exceptions));
            Assert.Equal("battle", Application.loadedLevelName);
            Assert.Empty(PlayerLoop.Exceptions);
            Assert.True(DHBattleMainUI.Self.InBattle);
            Assert.NotNull(DHBattleHookBtn.Self);
            Assert.Same(DHBattleMainPanel.instance.gameObject, BattleWindowMain.Self.m_mainUiPanel);
        }
    }
}

extern alias server;
using System.Linq;
using UnityEngine;
using Xunit;

// The jobs with other players (issue 18) on one client in town: ranks, mail, friends, chat, guild, stall.
public class SocialTests : IClassFixture<SocialTown>
{
    private readonly SocialTown mTown;

    public SocialTests(SocialTown town)
    {
        mTown = town;
    }

    private server::GameServer.Character Character(string name)
    {
        return mTown.State.AllCharacters().Single(c => c.player.name == name);
    }

    // The steps of a test, then its window closed again (its close button) whatever came of them, so the next
    // test finds the town as it was.
    private void WithWindow(string closeButton, System.Action test)
    {
        try
        {
            test();
        }
        finally
        {
            if (GameObject.Find(closeButton) != null)
            {
                mTown.Play("press \"" + closeButton + "\"", "wait 0.2");
            }
        }
    }

    private static string[] Labels(string path)
    {
        GameObject go = GameObject.Find(path);
        return go == null ? new string[0] : go.GetComponentsInChildren<UILabel>().Where(l => l.enabled).Select(l => l.text).ToArray();
    }

    // The rank window's lists from the players and guilds of the state; it ends on the guild list.
    [Fact]
    public void Ranks_show_the_players_and_guilds_of_the_state()
    {
        WithWindow("UI Root/MainPanel/RankWindow(Clone)/Root/CloseBtn", () =>
        {
            Steps steps = mTown.PlayFile("social-ranks.steps");
            Assert.Null(steps.Failure);
            Assert.True(mTown.Logged("<- S_PKARENATOP") && mTown.Logged("<- S_TOP_ATTACKLIST") && mTown.Logged("<- S_TOP_AC") && mTown.Logged("<- S_TOP_LEVELLIST"));
            Assert.Equal(new[] { "Silver Hand", "840", "Ashen Road", "240" }, Labels("UI Root/MainPanel/RankWindow(Clone)/Root/List/Table"));
        });
    }

    // The mail window from the town's mail button: the welcome mail opened, its potion taken into the bag, the
    // mail deleted; the notice opens next.
    [Fact]
    public void Mail_opens_gives_its_attachment_and_is_deleted()
    {
        WithWindow("UI Root/MainPanel/EmailWindow(Clone)/Root/CloseBtn", () =>
        {
            Steps steps = mTown.PlayFile("social-mail.steps");
            Assert.Null(steps.Failure);
            Assert.True(mTown.Logged("-> E_LC_MSG_EMAIL_RECEIVE 1 item(s) into the bag"));
            Assert.Equal(2, DHMain.playerFunction.mBagItemList.Count(b => b.name == "Red Potion"));
            Assert.Equal(new[] { "Notice" }, Character("Orrin").mails.Select(m => m.title));
        });
    }

    // The bag has no room for the attachment: the server refuses and the mail window says so.
    [Fact]
    public void Mail_attachment_into_a_full_bag_is_refused()
    {
        server::GameServer.Character orrin = Character("Orrin");
        server::GameServer.MailState gift = new server::GameServer.MailState { id = 9, sendName = "System", title = "Gift" };
        gift.items.Add(new Cmd.BagItem { typeId = 1001, name = "Red Potion", amount = 1 });
        orrin.mails.Insert(0, gift);
        orrin.player.bag_capacity = orrin.bag.Count;
        WithWindow("UI Root/MainPanel/EmailWindow(Clone)/Root/CloseBtn", () =>
        {
            Steps steps = mTown.Play("press \"UI Root/MainPanel/MainUI/HallUI/CharArea/emailBtn\"", "until -> E_LC_MSG_EMAIL_OPEN", "wait 0.5",
                "press \"UI Root/MainPanel/EmailWindow(Clone)/Root/Content/Receive\"", "until -> E_LC_MSG_EMAIL_RECEIVE bag full", "wait 0.5");
            Assert.Null(steps.Failure);
            Assert.Equal("The bag is full.", ((PopupWindow)UnityEngine.Object.FindObjectOfType(typeof(PopupWindow))).m_tipLabel.text);
        });
        orrin.player.bag_capacity = 40;
        orrin.mails.Remove(gift);
    }

    // The chat window on the world channel: the line sent comes back from the server and shows.
    [Fact]
    public void Chat_world_line_is_sent_and_shown()
    {
        WithWindow("UI Root/MainPanel/ChatWindow(Clone)/Root/CloseBtn", () =>
        {
            Steps steps = mTown.PlayFile("social-chat.steps");
            Assert.Null(steps.Failure);
            Assert.Contains("Hello town", Labels("UI Root/MainPanel/ChatWindow(Clone)/Root/Content/List/Table"));
        });
    }

    // A second world line within 3 s of the first is held back by the window (no request); its text stays in the
    // input.
    [Fact]
    public void Chat_world_line_within_3_s_of_the_last_is_held_back()
    {
        string input = "UI Root/MainPanel/ChatWindow(Clone)/Root/Common/Input/Field";
        string send = "UI Root/MainPanel/ChatWindow(Clone)/Root/Common/Input/Send";
        WithWindow("UI Root/MainPanel/ChatWindow(Clone)/Root/CloseBtn", () =>
        {
            Steps steps = mTown.Play("press \"UI Root/MainPanel/MainUI/CommonUI/chatBtn\"", "wait 3",
                "type \"" + input + "\" First line", "press \"" + send + "\"", "until First line",
                "type \"" + input + "\" Too soon", "press \"" + send + "\"", "wait 1");
            Assert.Null(steps.Failure);
            Assert.False(mTown.Logged(": Too soon"));
            Assert.Equal("Too soon", GameObject.Find(input).GetComponent<UIInput>().text);
        });
    }

    // A private talk with a second player (Tamsin, another start process): her line reaches Orrin's private
    // channel, his answer reaches her.
    [Fact]
    public void Chat_private_talk_with_a_second_player()
    {
        WithWindow("UI Root/MainPanel/ChatWindow(Clone)/Root/CloseBtn", () =>
        {
            SocialTown.Other tamsin = mTown.StartOther("player2", "social-chat-private-other.steps");
            Steps steps = mTown.PlayFile("social-chat-private.steps");
            Assert.True(0 == mTown.End(tamsin), tamsin.Output);
            Assert.Null(steps.Failure);
            Assert.Equal(new[] { "Tamsin", "Hi Orrin", "Orrin", "Hi Tamsin" }, Labels("UI Root/MainPanel/ChatWindow(Clone)/Root/Content/List/Table"));
        });
    }
}

extern alias server;
using System.Linq;
using UnityEngine;
using Xunit;

// The jobs with other players on one client in town, Orrin (SocialTown), in the order of their names:
// ranks, mail, friends, chat, guild. A job with another side has a second player in another start process.
[TestCaseOrderer("SocialTests+ByName", "Tests")]
public class SocialTests : IClassFixture<SocialTown>
{
    private readonly SocialTown mTown;
    private const string GUILD = "UI Root/MainPanel/GuildWindow(Clone)/Root";

    // The tests of the class run in the order of their names: each goes on from where the one before left the
    // player (the guild's tests most of all).
    public class ByName : Xunit.Sdk.ITestCaseOrderer
    {
        public System.Collections.Generic.IEnumerable<TTestCase> OrderTestCases<TTestCase>(System.Collections.Generic.IEnumerable<TTestCase> testCases)
            where TTestCase : Xunit.Abstractions.ITestCase
        {
            return testCases.OrderBy(c => c.TestMethod.Method.Name, System.StringComparer.Ordinal);
        }
    }

    public SocialTests(SocialTown town)
    {
        mTown = town;
    }

    private server::GameServer.Character Character(string name)
    {
        return mTown.State.AllCharacters().Single(c => c.player.name == name);
    }

    private static readonly string[] FoldButtons = { "UI Root/MainPanel/MainUI/HallUI/foldBtn", "UI Root/MainPanel/MainUI/HallUI/Activity/foldBtn" };

    // The steps of a test, then its window closed again (its close button) and the town's fold buttons folded
    // again, whatever came of them, so the next test finds the town as it was.
    private void WithWindow(string closeButton, System.Action test)
    {
        bool[] folded = FoldButtons.Select(b => GameObject.Find(b).GetComponent<UICheckbox>().isChecked).ToArray();
        try
        {
            test();
        }
        finally
        {
            // a trade left open (a test that failed on its way) is left, so that the next trade can be asked
            if (GameObject.Find("UI Root/MainPanel/SocialTradeWindow(Clone)/Root/CloseBtn") != null)
            {
                mTown.Play("press \"UI Root/MainPanel/SocialTradeWindow(Clone)/Root/CloseBtn\"", "wait 0.2");
            }
            if (GameObject.Find(closeButton) != null)
            {
                mTown.Play("press \"" + closeButton + "\"", "wait 0.2");
            }
            for (int i = 0; i < FoldButtons.Length; i++)
            {
                // none out of town (a step failed in a battle): the test's own failure is the one shown
                GameObject fold = GameObject.Find(FoldButtons[i]);
                if (fold != null && fold.GetComponent<UICheckbox>().isChecked != folded[i])
                {
                    mTown.Play("press \"" + FoldButtons[i] + "\"", "wait 0.5");
                }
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
    public void T01_Ranks_show_the_players_and_guilds_of_the_state()
    {
        WithWindow("UI Root/MainPanel/RankWindow(Clone)/Root/CloseBtn", () =>
        {
            Steps steps = mTown.PlayFile("social-ranks.steps");
            Assert.Null(steps.Failure);
            Assert.True(mTown.Logged("<- S_PKARENATOP") && mTown.Logged("<- S_TOP_ATTACKLIST") && mTown.Logged("<- S_TOP_AC") && mTown.Logged("<- S_TOP_LEVELLIST"));
            Assert.Equal(new[] { "Silver Hand", "840", "Ashen Road", "240" }, Labels("UI Root/MainPanel/RankWindow(Clone)/Root/List/Table").Take(4));
        });
    }

    // The mail window from the town's mail button: the welcome mail opened, its five potions taken into the bag (onto
    // the stack of ten in its first slot), the mail deleted; the notice opens next and goes with the rapid delete.
    [Fact]
    public void T02_Mail_opens_gives_its_attachment_and_is_deleted()
    {
        WithWindow("UI Root/MainPanel/EmailWindow(Clone)/Root/CloseBtn", () =>
        {
            Steps steps = mTown.PlayFile("social-mail.steps");
            Assert.Null(steps.Failure);
            Assert.True(mTown.Logged("-> E_LC_MSG_EMAIL_RECEIVE 1 item(s) into the bag"));
            Assert.Equal(new[] { "100 x15" }, DHMain.playerFunction.mBagItemList.Where(b => b.name == "Red Potion").Select(b => b.bag_index + " x" + b.amount));
            Assert.Empty(Character("Orrin").mails);
        });
    }

    // The bag has no room for the attachment: the server refuses and the mail window says so.
    [Fact]
    public void T03_Mail_attachment_into_a_full_bag_is_refused()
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
    public void T06_Chat_world_line_is_sent_and_shown()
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
    public void T07_Chat_world_line_within_3_s_of_the_first_is_held_back()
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

    // A private talk with a second player (Maren, another start process): her line reaches Orrin's private
    // channel (the chat button's badge counts it), his answer reaches her.
    [Fact]
    public void T08_Chat_private_talk_with_a_second_player()
    {
        WithWindow("UI Root/MainPanel/ChatWindow(Clone)/Root/CloseBtn", () =>
        {
            SocialTown.Other tamsin = mTown.StartOther("player2", "social-chat-private-other.steps");
            // her line, unread, is counted on the town's chat button until his chat window shows it
            string badge = null;
            Steps steps = mTown.PlayBeside(tamsin, "social-chat-private.steps", () =>
            {
                GameObject amount = GameObject.Find("UI Root/MainPanel/MainUI/CommonUI/chatBtn/Amount");
                badge = amount != null ? amount.GetComponentInChildren<UILabel>().text : badge;
            });
            Assert.True(0 == mTown.End(tamsin), tamsin.Output);
            Assert.Null(steps.Failure);
            Assert.Equal("1", badge);
            Assert.Equal(new[] { "Maren", "Hi Orrin", "Orrin", "Hi Maren" }, Labels("UI Root/MainPanel/ChatWindow(Clone)/Root/Content/List/Table"));
        });
    }

    // Friends with a second player (Kestrel, another start process): Orrin adds him from the players on line,
    // Kestrel confirms the notice; Orrin deletes him, blacklists him and takes him off the blacklist; then Bram is
    // added by name. The friend list shows Orrin's friends.
    [Fact]
    public void T04_Friends_add_from_the_players_on_line_and_by_name()
    {
        WithWindow("UI Root/MainPanel/SocialWindow(Clone)/Root/CloseBtn", () =>
        {
            SocialTown.Other kestrel = mTown.StartOther("veteran2", "social-friends-other.steps");
            Steps steps = mTown.PlayBeside(kestrel, "social-friends.steps");
            Assert.True(0 == mTown.End(kestrel), kestrel.Output);
            Assert.Null(steps.Failure);
            Assert.Equal(new[] { "Bram", "Lv.28", "Town", "Maren", "Lv.12", "Town" },
                Labels("UI Root/MainPanel/SocialWindow(Clone)/Root/FriendTab/Friends/Table").Where(l => l.Length > 0));
            Assert.Equal(new long[] { 3000001, 3000005 }, Character("Orrin").friends);
            Assert.Empty(Character("Orrin").blacklist);
            Assert.Contains(3000002L, Character("Kestrel").friends);
        });
    }

    // Orrin adds himself by name: the server finds no such other player and the social window says so.
    [Fact]
    public void T05_Friends_adding_oneself_is_refused()
    {
        string social = "UI Root/MainPanel/SocialWindow(Clone)/Root";
        WithWindow(social + "/CloseBtn", () =>
        {
            Steps steps = mTown.Play("press \"UI Root/MainPanel/MainUI/HallUI/foldBtn\"", "wait 0.5",
                "press \"UI Root/MainPanel/MainUI/HallUI/socialBtn\"", "until -> E_LC_MSG_SOCIAL_RSP_GET_ATTENTION_LIST", "wait 0.5",
                "press \"" + social + "/FriendTab/Search\"", "type \"" + social + "/SearchPanel/Input\" Orrin",
                "press \"" + social + "/SearchPanel/Confirm\"", "until -> E_LC_MSG_SOCIAL_RSP_ADD_FRIEND code 1021", "wait 0.5");
            Assert.Null(steps.Failure);
            Assert.Contains("That player does not exist.", Labels(social + "/HallWarningPanel(Clone)"));
            Assert.DoesNotContain(3000002L, Character("Orrin").friends);
            mTown.Play("press \"" + social + "/SearchPanel/Close\"");
        });
    }

    // Bram's buttons from Orrin's friend list: History shows his PK record (the server's reply from the player
    // state's record of that character).
    [Fact]
    public void T05a_Friends_pk_history_of_another()
    {
        string selection = "UI Root/MainPanel/SocialSelectionWindow(Clone)/Root";
        WithWindow("UI Root/MainPanel/SocialWindow(Clone)/Root/CloseBtn", () =>
        {
            Steps steps = mTown.PlayFile("social-pk-history.steps");
            Assert.Null(steps.Failure);
            Assert.Equal(new[] { "Place 2", "Best place 1", "Challenges 8", "Won 75%", "Challenged 4", "Won 25%" }, Labels(selection + "/History"));
            mTown.Play("press \"" + selection + "/History/CloseBtn\"", "press \"" + selection + "/CloseBtn\"", "wait 0.2");
        });
    }

    // A guild name that is only NGUI colour codes is empty once they are stripped: the create panel refuses it
    // itself, no request.
    [Fact]
    public void T09_Guild_name_empty_once_stripped_is_refused()
    {
        WithWindow(GUILD + "/CloseBtn", () =>
        {
            Steps steps = mTown.Play("press \"UI Root/MainPanel/MainUI/HallUI/foldBtn\"", "wait 0.5",
                "press \"UI Root/MainPanel/MainUI/HallUI/guildBtn\"", "until -> E_LC_MSG_SOCIAL_RSP_GET_GUILD_LIST", "wait 0.5",
                "press \"" + GUILD + "/List/CreateBtn\"", "type \"" + GUILD + "/List/Create/Input\" [ff0000][-]",
                "press \"" + GUILD + "/List/Create/ConfirmBtn\"");
            Assert.Null(steps.Failure);
            Assert.Equal(Localization.GetValue("GUILD_CREATE_NAME_EMPTY"), ((PopupWindow)UnityEngine.Object.FindObjectOfType(typeof(PopupWindow))).m_tipLabel.text);
            Assert.Null(GameObject.Find("QueryWindow(Clone)"));
            Assert.False(mTown.Logged("<- GUILD_CREATE"));
            mTown.Play("press \"" + GUILD + "/List/Create/CancelBtn\"");
        });
    }

    // The guild list from the town's guild button (Orrin has reached the guild's level): an application to
    // Silver Hand, which its row shows.
    [Fact]
    public void T10_Guild_list_and_an_application()
    {
        WithWindow(GUILD + "/CloseBtn", () =>
        {
            Steps steps = mTown.PlayFile("social-guild.steps");
            Assert.Null(steps.Failure);
            Assert.Equal(new[] { "1", "Silver Hand", "2/30", "2", "Applied" }, Labels(GUILD + "/List/Scroll/Grid/Template(Clone)"));
            Assert.Contains(3000002L, mTown.State.FindGuild(1).applicants);
        });
    }

    // Silver Hand's master (Kestrel, another start process) agrees to Orrin's application; Orrin is told (the
    // social window's guild page, open, asks for the guild's members and shows them, its master first) and finds
    // himself among its members. Kestrel then appoints Orrin vice master, which Orrin's client takes, and
    // expels Ysolde.
    [Fact]
    public void T11_Guild_application_agreed_and_members_managed_by_its_master()
    {
        WithWindow(GUILD + "/CloseBtn", () =>
        {
            SocialTown.Other kestrel = mTown.StartOther("veteran2", "social-guild-agreed-other.steps");
            Steps steps = mTown.PlayBeside(kestrel, "social-guild-agreed.steps");
            Assert.True(0 == mTown.End(kestrel), kestrel.Output);
            Assert.Null(steps.Failure);
            Assert.True(DHPlayer.HasGuild());
            string[] members = Labels(GUILD + "/Main/Info/Members/Table");
            Assert.Contains("Orrin", members);
            Assert.Contains("Kestrel", members);
            Assert.Equal(1, DHPlayer.GuildPid());
            Assert.DoesNotContain(mTown.State.FindGuild(1).members, m => m.cid == 3000004);
            DHSocialWindowController social = DHSocialWindowController.instance;
            Assert.Equal("Silver Hand", social.labelOfMyUnionName.text);
            Assert.Equal("Kestrel", social.labelOfUnionMasterName.text);
            Assert.Equal(new[] { "Kestrel", "Orrin", "Ysolde" }.Select(n => Character(n).player.cid),
                    social.tableOfUnionPlayers.GetComponentsInChildren<DHSocialUnionPlayerItemCtr>(true).Select(r => r.CID));
        });
    }

    // Orrin, now vice master, taps the master's row: the options are by post, and the master's row has none.
    [Fact]
    public void T11a_Guild_master_s_row_has_no_options_for_a_vice_master()
    {
        WithWindow(GUILD + "/CloseBtn", () =>
        {
            Steps steps = mTown.Play("press \"UI Root/MainPanel/MainUI/HallUI/foldBtn\"", "wait 0.5",
                "press \"UI Root/MainPanel/MainUI/HallUI/guildBtn\"", "until -> E_LC_MSG_SOCIAL_RSP_GET_GUILD_INFO", "wait 0.5",
                "press \"" + GUILD + "/Main/Info/Members/Table/Template(Clone)[0]\"", "wait 0.2");
            Assert.Null(steps.Failure);
            Assert.Equal("Kestrel", GameObject.Find(GUILD + "/Main/Info/Members/Table").transform.GetChild(0).GetComponent<DHGuildInfoItem>().Info.cName);
            Assert.Null(GameObject.Find(GUILD + "/Main/Option"));
        });
    }

    // A donation (its token bought with crystals) raises the guild's funds; a guild skill learnt at the altar;
    // a good of the store bought for its gold.
    [Fact]
    public void T12_Guild_donation_altar_skill_and_store()
    {
        long fund = mTown.State.FindGuild(1).money;
        long gold = Character("Orrin").player.gold;
        WithWindow(GUILD + "/CloseBtn", () =>
        {
            Steps steps = mTown.PlayFile("social-guild-donate.steps");
            Assert.Null(steps.Failure);
            Assert.Equal(fund + 100, mTown.State.FindGuild(1).money);
            Assert.Equal(1, Character("Orrin").guildSkills.Single(s => s.id == 1).level);
            Assert.Contains("Great Red Potion", Labels(GUILD + "/Main/Store/Goods/Table"));
            Assert.Equal(gold - 20, DHMain.playerFunction.mGold);
            Assert.Contains(DHMain.playerFunction.mBagItemList, b => b.name == "Great Red Potion");
        });
    }

    // A good above the store's level (its slot locked) is refused by the store itself: a prompt, no request.
    [Fact]
    public void T12a_Guild_store_good_above_the_store_s_level_is_refused()
    {
        WithWindow(GUILD + "/CloseBtn", () =>
        {
            string banner = GUILD + "/Main/Store/Goods/Table/Template(Clone)[1]/Slot";
            Steps steps = mTown.Play("press \"UI Root/MainPanel/MainUI/HallUI/foldBtn\"", "wait 0.5",
                "press \"UI Root/MainPanel/MainUI/HallUI/guildBtn\"", "until -> E_LC_MSG_SOCIAL_RSP_GET_GUILD_INFO", "wait 0.5",
                "press \"" + GUILD + "/Main/Tabs/Store\"", "until -> E_LC_MSG_SOCIAL_GUILD_STORE_RSP", "wait 0.5",
                "press \"" + banner + "\"", "press \"" + banner + "\"", "wait 0.5");
            Assert.Null(steps.Failure);
            Assert.Contains(Localization.GetValue("GUILD_STORE_LEVEL_IS_LOW"),
                UnityEngine.Object.FindObjectsOfType(typeof(DHNewPromptItem)).Cast<DHNewPromptItem>().Select(p => p.m_textLabel.text));
            Assert.False(mTown.Logged("<- PLAYER_BUY"));
        });
    }

    // The guild's second boss picked, called for its price in crystals, then challenged: into its scene, hit, and
    // back to town, where the guild window opens again; its damage rank puts Orrin, who hit it, first.
    [Fact]
    public void T13_Guild_boss_called_challenged_and_its_damage_rank()
    {
        WithWindow(GUILD + "/CloseBtn", () =>
        {
            Steps steps = mTown.PlayFile("social-guild-boss.steps");
            Assert.Null(steps.Failure);
            Assert.Contains(95102, mTown.State.FindGuild(1).openBosses);
            long damage = Character("Orrin").bossDamage[95102];
            Assert.True(damage > 0);
            string[] rank = Labels(GUILD + "/Main/Hunting/Rank/Table");
            Assert.Equal(new[] { "Orrin", "1", damage.ToString() }, rank.Take(3));
            Assert.Equal(new[] { "Kestrel", "2", "0" }, rank.Skip(4).Take(3));
        });
    }

    // A member of Silver Hand talks on the guild channel: the server sends the line to the guild's members on line.
    [Fact]
    public void T13a_Chat_guild_line_reaches_the_guild()
    {
        string chat = "UI Root/MainPanel/ChatWindow(Clone)/Root";
        WithWindow(chat + "/CloseBtn", () =>
        {
            Steps steps = mTown.Play("press \"UI Root/MainPanel/MainUI/CommonUI/chatBtn\"", "wait 0.5",
                "press \"" + chat + "/Tabs/Guild\"", "wait 0.5", "type \"" + chat + "/Common/Input/Field\" For the Silver Hand",
                "press \"" + chat + "/Common/Input/Send\"", "until -> E_LC_MSG_CHAT_RECEIVE type 4 from Orrin: For the Silver Hand", "wait 0.5");
            Assert.Null(steps.Failure);
            Assert.Contains("For the Silver Hand", Labels(chat + "/Content/List/Table"));
        });
    }

    // The second boss picked, the hunting page left and opened again, and that boss called (its call undone first, its
    // price in crystals given): the call's reply is kept for the second boss, so the first still waits to be called.
    [Fact]
    public void T13b_Guild_boss_called_after_the_page_is_opened_again_leaves_the_first_boss()
    {
        string hunting = GUILD + "/Main/Hunting";
        mTown.State.FindGuild(1).openBosses.Remove(95102);
        Character("Orrin").player.money += 50;
        DHMain.playerFunction.mMoney = (int)Character("Orrin").player.money;
        WithWindow(GUILD + "/CloseBtn", () =>
        {
            Steps steps = mTown.Play("press \"UI Root/MainPanel/MainUI/HallUI/foldBtn\"", "wait 0.5",
                "press \"UI Root/MainPanel/MainUI/HallUI/guildBtn\"", "until -> E_LC_MSG_SOCIAL_RSP_GET_GUILD_INFO", "wait 0.5",
                "press \"" + GUILD + "/Main/Tabs/Hunting\"", "until -> E_LC_MSG_SOCIAL_GUILD_GETBOSS_RSP", "wait 0.5",
                "press \"" + hunting + "/Bosses/Boss2\"", "press \"" + GUILD + "/Main/Tabs/Info\"", "wait 0.2",
                "press \"" + GUILD + "/Main/Tabs/Hunting\"", "until -> E_LC_MSG_SOCIAL_GUILD_GETBOSS_RSP", "wait 0.5",
                "press \"" + hunting + "/FightBtn\"", "until -> E_LC_MSG_SOCIAL_GUILD_RESET_BOSS_RSP Cinder Wyrm awaits.", "wait 0.5",
                "press \"" + hunting + "/Bosses/Boss1\"", "wait 0.2");
            Assert.Null(steps.Failure);
            Assert.Equal(Localization.GetValue("GUILD_BOSS_RESET_LABEL"), GameObject.Find(hunting).GetComponent<DHGuildHuntingPanel>().FightButton.label.text);
        });
    }

    // Orrin leaves Silver Hand, founds Iron Oath (paying its price), sets its notice and disbands it.
    [Fact]
    public void T14_Guild_left_founded_noticed_and_disbanded()
    {
        long gold = Character("Orrin").player.gold;
        WithWindow(GUILD + "/CloseBtn", () =>
        {
            Steps steps = mTown.PlayFile("social-guild-found.steps");
            Assert.Null(steps.Failure);
            Assert.DoesNotContain(mTown.State.FindGuild(1).members, m => m.cid == 3000002);
            Assert.True(mTown.Logged("created Iron Oath") && mTown.Logged("-> E_LC_MSG_SOCIAL_RSP_SEND_NOTICE Meet at the gate.")
                && mTown.Logged("-> E_LC_MSG_SOCIAL_RSP_DELETE_GUILD disbanded"));
            Assert.Equal(gold - mTown.State.guildCreateGold, DHMain.playerFunction.mGold);
            Assert.False(DHPlayer.HasGuild());
        });
    }

    // Orrin, in no guild now, searches Ashen Road by its name from the social window's guild tab: his application
    // reaches it (the answer is the guild window's to show, which is closed).
    [Fact]
    public void T14a_Guild_searched_by_name_from_the_social_window()
    {
        WithWindow("UI Root/MainPanel/SocialWindow(Clone)/Root/CloseBtn", () =>
        {
            Steps steps = mTown.PlayFile("social-guild-search.steps");
            Assert.Null(steps.Failure);
            Assert.Contains(3000002L, mTown.State.FindGuild(2).applicants);
            Assert.True(GameObject.Find("UI Root/MainPanel/SocialWindow(Clone)/Root/FriendTab") != null);
        });
    }

    // A trade with a second player (Maren, another start process): asked from the social window, accepted from
    // her notice; Orrin's 1000 gold and her Bronze Sword offered (it shows in his slots of her side), both lock
    // and confirm, and the gold and the sword change hands.
    [Fact]
    public void T15_Trade_with_a_second_player()
    {
        long orrin = Character("Orrin").player.gold;
        long tamsin = Character("Maren").player.gold;
        WithWindow("UI Root/MainPanel/SocialWindow(Clone)/Root/CloseBtn", () =>
        {
            SocialTown.Other other = mTown.StartOther("player2", "social-trade-other.steps");
            // her offer is seen while the trade is open (the window clears its slots when it closes)
            string offered = null;
            Steps steps = mTown.PlayBeside(other, "social-trade.steps", () =>
            {
                GameObject slot = GameObject.Find("UI Root/MainPanel/SocialTradeWindow(Clone)/Root/Other/Slots/Slot0");
                DHBaseItem item = slot == null ? null : slot.GetComponent<DHSocialTradeItemSlot>().Item;
                offered = item != null && item.m_bagItem != null ? item.m_bagItem.name : offered;
            });
            Assert.True(0 == mTown.End(other), other.Output);
            Assert.Null(steps.Failure);
            Assert.Equal("Bronze Sword", offered);
            Assert.Equal(orrin - 1000, DHMain.playerFunction.mGold);
            Assert.Equal(tamsin + 1000, Character("Maren").player.gold);
            Assert.Contains(DHMain.playerFunction.mBagItemList, b => b.name == "Bronze Sword");
            Assert.DoesNotContain(Character("Maren").bag, b => b.name == "Bronze Sword");
            Assert.False(GameObject.Find("UI Root/MainPanel/SocialTradeWindow(Clone)/Root") != null);
        });
    }

    // Maren changes her offer twice (her Red Potion, then 500 gold beside it): Orrin's side of her offer shows each
    // change with no exception; he leaves the trade.
    [Fact]
    public void T15a_Trade_offer_changed_twice_by_the_other_side()
    {
        WithWindow("UI Root/MainPanel/SocialWindow(Clone)/Root/CloseBtn", () =>
        {
            SocialTown.Other other = mTown.StartOther("player2", "social-trade-change-other.steps");
            string offered = null, gold = null;
            Steps steps = mTown.PlayBeside(other, "social-trade-change.steps", () =>
            {
                GameObject slot = GameObject.Find("UI Root/MainPanel/SocialTradeWindow(Clone)/Root/Other/Slots/Slot0");
                DHBaseItem item = slot == null ? null : slot.GetComponent<DHSocialTradeItemSlot>().Item;
                offered = item != null && item.m_bagItem != null ? item.m_bagItem.name : offered;
                GameObject label = GameObject.Find("UI Root/MainPanel/SocialTradeWindow(Clone)/Root/Other/Gold");
                gold = label != null && label.GetComponent<UILabel>().text.Length > 0 ? label.GetComponent<UILabel>().text : gold;
            });
            Assert.True(0 == mTown.End(other), other.Output);
            Assert.Null(steps.Failure);
            Assert.False(mTown.Logged("NullReferenceException"));
            Assert.Equal("Red Potion", offered);
            Assert.Equal("500", gold);
        });
    }

    // Maren's bag is full: Orrin's Leather Vest is refused (721) and the trade stays open; he takes it out and
    // offers 100 gold, both lock and confirm again, and the gold changes hands.
    [Fact]
    public void T15b_Trade_refused_for_a_full_bag_is_changed_and_completed()
    {
        server::GameServer.Character maren = Character("Maren");
        long gold = maren.player.gold;
        maren.player.bag_capacity = maren.bag.Count;
        WithWindow("UI Root/MainPanel/SocialWindow(Clone)/Root/CloseBtn", () =>
        {
            SocialTown.Other other = mTown.StartOther("player2", "social-trade-bag-full-other.steps");
            // the refusal's warning is seen on the way (it fades before the steps end)
            string[] warned = new string[0];
            Steps steps = mTown.PlayBeside(other, "social-trade-bag-full.steps", () =>
            {
                warned = warned.Union(Labels("UI Root/MainPanel/HallWarningPanel(Clone)")).ToArray();
            });
            Assert.True(0 == mTown.End(other), other.Output);
            Assert.Null(steps.Failure);
            Assert.Contains("The trade failed: a bag has no room, or the gold is short.", warned);
            Assert.Equal(gold + 100, maren.player.gold);
            Assert.Contains(DHMain.playerFunction.mBagItemList, b => b.name == "Leather Vest");
        });
        maren.player.bag_capacity = 40;
    }

    // Maren turns the trade down: Orrin's waiting ends and the town says so; no trade window opens.
    [Fact]
    public void T16_Trade_refused_by_the_other_side()
    {
        string social = "UI Root/MainPanel/SocialWindow(Clone)/Root";
        WithWindow(social + "/CloseBtn", () =>
        {
            SocialTown.Other other = mTown.StartOther("player2", "social-trade-refused-other.steps");
            Steps steps = mTown.PlayBeside(other, new Steps("inline", new[] { "until \"Maren\" into scene", "wait 3", "press \"UI Root/MainPanel/MainUI/HallUI/foldBtn\"", "wait 0.5",
                "press \"UI Root/MainPanel/MainUI/HallUI/socialBtn\"", "until -> E_LC_MSG_SOCIAL_RSP_GET_ATTENTION_LIST", "wait 0.5",
                "press \"" + social + "/FriendTab/Friends/Table/0\"", "until -> E_LC_MSG_SOCIAL_RSP_GET_PC_INFO", "wait 0.5",
                "press \"UI Root/MainPanel/SocialSelectionWindow(Clone)/Root/Trade\"", "until -> E_LC_MSG_SOCIAL_RSP_TRADE_STATE code 709", "wait 0.5" }));
            Assert.True(0 == mTown.End(other), other.Output);
            Assert.Null(steps.Failure);
            Assert.Contains("The other player has ended the trade.", Labels("UI Root/MainPanel/HallWarningPanel(Clone)"));
            Assert.Null(GameObject.Find("UI Root/MainPanel/SocialTradeWindow(Clone)/Root"));
            mTown.Play("press \"UI Root/MainPanel/SocialSelectionWindow(Clone)/Root/CloseBtn\"", "wait 0.2");
        });
    }

    // The market from the town's stall button: Bram's stall and its goods; Orrin's own stall named.
    [Fact]
    public void T17_Stall_market_a_stall_s_goods_and_my_stall_named()
    {
        string stall = "UI Root/MainPanel/StallWindow(Clone)/Root";
        WithWindow(stall + "/CloseBtn", () =>
        {
            Steps steps = mTown.PlayFile("social-stall.steps");
            Assert.Null(steps.Failure);
            Assert.Equal(new[] { "Iron Sword", "Red Potion" }, DHSocialDataController.instance.allStallDetails[3000005].Items.Select(i => i.name));
            Assert.Equal("Orrin Shop", GameObject.Find(stall + "/Stall/My/Name").GetComponent<UILabel>().text);
            Assert.Equal("Orrin Shop", Character("Orrin").stallName);
        });
    }

    // A stall name of one letter is refused by the stall window itself (2 to 10): no request.
    [Fact]
    public void T18_Stall_name_too_short_is_refused()
    {
        string stall = "UI Root/MainPanel/StallWindow(Clone)/Root";
        WithWindow(stall + "/CloseBtn", () =>
        {
            Steps steps = mTown.Play("press \"UI Root/MainPanel/MainUI/HallUI/foldBtn\"", "wait 0.5",
                "press \"UI Root/MainPanel/MainUI/HallUI/stallBtn\"", "until -> E_LC_MSG_STALL_RSP_MARKET_LIST", "wait 0.5",
                "press \"" + stall + "/Tabs/Stall\"", "until -> E_LC_MSG_STALL_RSP_GET_STALL_DETAIL", "wait 0.5",
                "press \"" + stall + "/Stall/My/NameBtn\"", "type \"" + stall + "/Stall/My/ChangeName/Input\" A",
                "press \"" + stall + "/Stall/My/ChangeName/ConfirmBtn\"", "wait 0.2");
            Assert.Null(steps.Failure);
            Assert.Contains(Localization.instance.Get("Stall_Name_Length"), Labels("UI Root/MainPanel/HallWarningPanel(Clone)"));
            Assert.Equal("Orrin Shop", Character("Orrin").stallName);
            mTown.Play("press \"" + stall + "/Stall/My/ChangeName/CancelBtn\"");
        });
    }

    // Orrin buys Bram's Iron Sword (dragged from his stall onto the bag): the price goes to Bram less the tax, the
    // sword into Orrin's bag with the serial it had on the stall; then Bram's five Red Potions for the stack's price
    // that the buy window shows (350, not 350 each), onto the stack of the bag's first slot (20 with the mail's); then
    // his Leather Vest goes up on his own stall (a double tap in the bag): its slot empties; the stall cleared, it
    // comes back with its serial.
    [Fact]
    public void T19_Stall_item_bought_from_another_and_one_put_up()
    {
        long orrin = Character("Orrin").player.gold;
        long bram = Character("Bram").player.gold;
        long sword = Character("Bram").stall.Single(s => s.item.name == "Iron Sword").item.ser_id;
        WithWindow("UI Root/MainPanel/StallWindow(Clone)/Root/CloseBtn", () =>
        {
            Steps steps = mTown.PlayFile("social-stall-buy.steps");
            Assert.Null(steps.Failure);
            Assert.Equal(orrin - 800 - 350, DHMain.playerFunction.mGold);
            Assert.Equal(bram + 760 + 333, Character("Bram").player.gold);
            Assert.Empty(Character("Bram").stall);
            Assert.Contains(DHMain.playerFunction.mBagItemList, b => b.name == "Iron Sword" && b.ser_id == sword);
            DHBaseItem potions = DHUIBagPanel.mStaBagPanelSelf.FindBagItem(100).Item;
            Assert.Equal("Red Potion x20", potions.m_bagItem.name + " x" + potions.m_bagItem.amount);
            Assert.Equal(new[] { "Leather Vest" }, Character("Orrin").stall.Select(s => s.item.name));
            Assert.Equal(50, Character("Orrin").stall[0].item.price);
            Assert.DoesNotContain(Character("Orrin").bag, b => b.bag_index == 112);
            Assert.Null(DHUIBagPanel.mStaBagPanelSelf.FindBagItem(112).Item);
            long serial = Character("Orrin").stall[0].item.ser_id;
            Assert.Null(mTown.Play("press \"UI Root/MainPanel/StallWindow(Clone)/Root/Stall/My/ClearBtn\"", "wait 0.5",
                "press \"QueryWindow(Clone)/TwoBtn/ConfirmBtn\"", "until -> E_LC_MSG_STALL_RSP_CLEAR_STALL stall cleared", "wait 0.5").Failure);
            Assert.Contains(DHMain.playerFunction.mBagItemList, b => b.name == "Leather Vest" && b.ser_id == serial);
        });
    }

    // A unit price of 0 is refused by the put-up panel itself: no request, the item stays in the bag.
    [Fact]
    public void T20_Stall_item_put_up_at_no_price_is_refused()
    {
        string stall = "UI Root/MainPanel/StallWindow(Clone)";
        string slot = stall + "/Root/Bag/Pages/BagPage0/BagSlot2";
        WithWindow(stall + "/Root/CloseBtn", () =>
        {
            Steps steps = mTown.Play("press \"UI Root/MainPanel/MainUI/HallUI/foldBtn\"", "wait 0.5",
                "press \"UI Root/MainPanel/MainUI/HallUI/stallBtn\"", "wait 1", "press \"" + stall + "/Root/Tabs/Stall\"",
                "until -> E_LC_MSG_STALL_RSP_GET_STALL_DETAIL", "wait 0.5", "press \"" + slot + "\"", "press \"" + slot + "\"", "wait 0.5",
                "type \"" + stall + "/RootOfPut/Price\" 0", "press \"" + stall + "/RootOfPut/ConfirmBtn\"", "wait 0.2");
            Assert.Null(steps.Failure);
            Assert.Contains(Localization.instance.Get("Stall_Sell_Item_Price_Error"), Labels("UI Root/MainPanel/HallWarningPanel(Clone)"));
            Assert.False(mTown.Logged("<- E_CS_MSG_STALL_SWAP_ITEM"));
            Assert.Contains(Character("Orrin").bag, b => b.bag_index == 102);
            mTown.Play("press \"" + stall + "/RootOfPut/CancelBtn\"");
        });
    }

    // His own stall's item dragged onto the bag's Red Potions: the checks are the potions' (which would go up in its
    // place), so the stall refuses them with its hint and the put-up panel stays shut.
    [Fact]
    public void T21_Own_stall_item_dropped_on_potions_in_the_bag_is_refused()
    {
        string stall = "UI Root/MainPanel/StallWindow(Clone)";
        Character("Orrin").stall.Add(new server::GameServer.StallItemState { price = 40, item = new Cmd.BagItem { ser_id = 3000290,
            part = 3, typeId = 301, meshId = 1, matId = 1, name = "Cloth Vest", amount = 1, bag_index = 1, quality = 1, rqr_lv = 1, price = 40 } });
        WithWindow(stall + "/Root/CloseBtn", () =>
        {
            Steps steps = mTown.Play("press \"UI Root/MainPanel/MainUI/HallUI/foldBtn\"", "wait 0.5",
                "press \"UI Root/MainPanel/MainUI/HallUI/stallBtn\"", "wait 1", "press \"" + stall + "/Root/Tabs/Stall\"",
                "until -> E_LC_MSG_STALL_RSP_GET_STALL_DETAIL", "wait 0.5",
                "drag \"" + stall + "/Root/Stall/Items/Stall1\" \"" + stall + "/Root/Bag/Pages/BagPage0/BagSlot0\"", "wait 0.2");
            bool putUp = GameObject.Find(stall + "/RootOfPut") != null;
            if (putUp)
            {
                mTown.Play("press \"" + stall + "/RootOfPut/CancelBtn\"");
            }
            Character("Orrin").stall.Clear();
            Assert.Null(steps.Failure);
            Assert.False(putUp);
            Assert.Equal(Localization.GetValue("STALL_HINTS_4"), GameObject.Find("FadeOutPopupWindow(Clone)/m_tipLabel").GetComponent<UILabel>().text);
        });
    }
}

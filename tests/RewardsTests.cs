/*
 * Plays step files on running clients and checks that the server's player state (mTown.State) and
 * the client's DHMain.playerFunction agree on gold, crystals, bag and claimed rewards. Each class
 * shares one fixture client, so a character's state carries from test to test. A test that needs
 * an earlier one's effect calls it when that effect is missing. A test whose effect is already
 * present returns early, since the order of tests is not fixed. Play first folds the town to a
 * known start, then runs a file and fails on any exception the player loop recorded meanwhile. The
 * town subclasses choose the account and adjust the server state before the client starts.
 */
extern alias server;
using System.Linq;
using UnityEngine;
using Xunit;
using Character = server::GameServer.Character;

// Recharge, VIP and rewards: one client in town, the player's steps of each job (tests/steps/rewards-*).
public class RewardsTests : IClassFixture<Town>
{
    private readonly Town mTown;

    public RewardsTests(Town town)
    {
        mTown = town;
    }

    /// <summary>
    /// The state's character whose cid matches the client's logged-in player; First throws if the
    /// state has none.
    /// </summary>
    private Character Me
    {
        get { return mTown.State.AllCharacters().First(c => c.player.cid == DHMain.playerFunction.cid); }
    }

    // A step file begins in town with no window open and the town's buttons folded, as after the way in.
    internal static void Fold(Town town)
    {
        // Closes every window, then presses each fold button only if it is checked, since a press
        // toggles it. Pressing an unchecked one would unfold the town instead.
        Messenger.Broadcast("DELEGATE_NAME_CLOSE_ALL_WINDOW");
        if (DHBattleHallUI.shared().foldBtn.isChecked)
        {
            Assert.Null(town.Play("press \"UI Root/MainPanel/MainUI/HallUI/foldBtn\"").Failure);
        }
        if (DHActivityFoldBtn.Self.m_checkBox.isChecked)
        {
            Assert.Null(town.Play("press \"UI Root/MainPanel/MainUI/HallUI/Activity/foldBtn\"").Failure);
        }
        town.Play("wait 0.5");
    }

    private Steps Play(string file, bool toTheEnd = true)
    {
        Fold(mTown);
        // Counts PlayerLoop.Exceptions before and after the file, so any exception raised while
        // the steps ran fails the test, even if the steps themselves passed.
        int exceptions = PlayerLoop.Exceptions.Count;
        Steps steps = mTown.PlayFile(file);
        // With toTheEnd false, the caller expects the file to stop at a given step and asserts the
        // failure text itself.
        if (toTheEnd)
        {
            Assert.True(steps.Failure == null, steps.Failure);
        }
        Assert.Equal(exceptions, PlayerLoop.Exceptions.Count);
        return steps;
    }

    private static string[] Prompts()
    {
        // The texts of every DHNewPromptItem in the scene, the prompts shown to the player.
        return Object.FindObjectsOfType(typeof(DHNewPromptItem)).Cast<DHNewPromptItem>().Select(p => p.m_textLabel.text).ToArray();
    }

    [Fact]
    public void A_recharge_gets_an_order_number_and_is_refused_as_unpaid_with_no_crystals()
    {
        long crystals = Me.player.money;
        Play("rewards-recharge.steps");
        Assert.True(mTown.Logged("-> <billNo>"));
        Assert.False(OP_ADBaseRechargeMgr.LastRechargeWasPaid);
        Assert.False(string.IsNullOrEmpty(OP_ADBaseRechargeMgr.LastRechargeBillNo));
        Assert.True(mTown.Logged("bill " + OP_ADBaseRechargeMgr.LastRechargeBillNo + " item crystal_60 amount 60 unpaid"));
        Assert.False(mTown.Logged("E_LC_MSG_SYSTEM_RECHARGE_RESULT_9550"));
        // The character's crystals are unchanged on both the server and the client, because the
        // bill stays unpaid and no recharge result arrives.
        Assert.Equal(crystals, Me.player.money);
        Assert.Equal(crystals, DHMain.playerFunction.mMoney);
    }

    [Fact]
    public void Recharge_info_with_no_VIP_rows_opens_no_recharge_window()
    {
        var vip = mTown.State.rewards.vipLevels;
        // Take(0) gives an empty list of VIP rows. The original list is restored in finally, so
        // later tests see the VIP rows again.
        mTown.State.rewards.vipLevels = vip.Take(0).ToList();
        try
        {
            Play("rewards-recharge-novip.steps");
        }
        finally
        {
            mTown.State.rewards.vipLevels = vip;
        }
        Assert.Null(GameObject.Find("UI Root/MainPanel/NewRechargeWindow(Clone)"));
        QueryWindow query = (QueryWindow)Object.FindObjectOfType(typeof(QueryWindow));
        // The recharge window stays closed and a query shows the server's error text instead.
        Assert.Equal("ERROR 2008", query.m_tipLabel.text);
        Assert.Null(mTown.Play("press \"QueryWindow(Clone)/OneBtn/ConfirmBtn\"").Failure);
        DHFirstPayWindow.Self.OnClose();
    }

    [Fact]
    public void The_rewards_window_gives_the_first_login_day_the_level_1_reward_and_a_gift_codes_reward()
    {
        long gold = Me.player.gold;
        int items = Me.bag.Count;
        Cmd.BagItem own = Me.bag.First(b => b.bag_index == 100);    // the Red Potions a new character has, in the first slot
        int ownPotions = own.amount;
        Play("rewards-rewards.steps");
        // day 1: 500, level 1: 200, WELCOME: 2000 and 5 potions, which join the potions' stack
        Assert.Equal(gold + 2700, Me.player.gold);
        Assert.Equal(gold + 2700, DHMain.playerFunction.mGold);
        Assert.Equal(items, Me.bag.Count);
        Assert.Equal(ownPotions + 5, own.amount);
        // The client's bag panel still shows that stack in slot 100 with the new amount, found by
        // its server id.
        DHUIBagSlot slot = DHUIBagPanel.mStaBagPanelSelf.FindBagItemBySerId(own.ser_id);
        Assert.Equal(100, slot.Item.m_bagItem.bag_index);
        Assert.Equal(ownPotions + 5, slot.Item.m_bagItem.amount);
        // Intersect keeps the order of Me.rewards.claimed, so the three ids must all be claimed
        // and in this order.
        Assert.Equal(new[] { "login:1", "grow:1", "gift:WELCOME" }, Me.rewards.claimed.Intersect(new[] { "login:1", "grow:1", "gift:WELCOME" }));
    }

    [Fact]
    public void A_gift_code_that_is_not_valid_is_refused_with_the_servers_text()
    {
        Play("rewards-rewards-badcode.steps");
        Assert.Contains("The gift code NOPE is not valid.", Prompts());
    }

    // The rewards window: the guild reward (top 3 guilds) taken by a member of a guild of the player state; the rank reward (top 10
    // of the level list) refused to a level 1 character.
    [Fact]
    public void A_guild_reward_is_taken_by_a_top_3_guilds_member_and_a_rank_reward_refused_outside_the_top_10()
    {
        // The character is added to the first guild only for this file and removed in finally,
        // even if the steps throw.
        var guild = mTown.State.guilds[0];
        var member = new server::GameServer.GuildMemberState { cid = Me.player.cid };
        guild.members.Add(member);
        long gold = Me.player.gold;
        Steps steps;
        try
        {
            steps = Play("rewards-rewards-ranks.steps", false);
        }
        finally
        {
            guild.members.Remove(member);
        }
        // The file is expected to stop at step 17, where the rank reward's button takes no tap.
        Assert.Equal("rewards-rewards-ranks.steps:17: press \"UI Root/MainPanel/RewardWindow(Clone)/Main/Activity/Drag/00007/ReceiveBtn\": 'UI Root/MainPanel/"
            + "RewardWindow(Clone)/Main/Activity/Drag/00007/ReceiveBtn' takes no tap (its collider is off or its layer is outside the UI camera's mask)", steps.Failure);
        Assert.Contains("activity:4:3", Me.rewards.claimed);
        Assert.DoesNotContain("activity:2:10", Me.rewards.claimed);
        // The guild reward's 2000 gold reached the client, and the rank reward was never claimed.
        Assert.Equal(gold + 2000, DHMain.playerFunction.mGold);
        // Closes the rewards window, which the file left open when it stopped.
        Assert.Null(mTown.Play("press \"UI Root/MainPanel/RewardWindow(Clone)/CloseBtn\"").Failure);
    }

    [Fact]
    public void With_no_gift_code_typed_nothing_is_sent()
    {
        Play("rewards-rewards-nocode.steps");
        // With the gift-code field empty, the client shows a popup and sends no exchange request.
        Assert.Equal(Localization.GetValue("CDKEY_EMPTY_TIP"), DHUtils.mStaPopupWindow.m_tipLabel.text);
        Assert.False(mTown.Logged("<- NTH_HALL_EXCHANGE__REWARD"));
    }

    [Fact]
    public void The_liveness_window_takes_the_reward_that_the_login_task_reaches()
    {
        // Returns early if the reward for 10 liveness points is already taken, since it can be
        // taken only once.
        if (Me.rewards.livenessTaken.Contains(10))
        {
            return;    // the other liveness test took it first
        }
        long gold = Me.player.gold;
        Play("rewards-liveness.steps");
        Assert.Equal(10, DHMain.playerFunction.LivenessPoint);
        Assert.Equal(gold + 800, Me.player.gold);
        Assert.Equal(gold + 800, DHMain.playerFunction.mGold);
    }

    [Fact]
    public void With_no_liveness_reward_reached_the_get_button_takes_no_tap()
    {
        // Takes the reachable liveness reward first if it is still there, so the get button has
        // nothing left to give.
        if (!Me.rewards.livenessTaken.Contains(10))
        {
            The_liveness_window_takes_the_reward_that_the_login_task_reaches();
        }
        Steps steps = Play("rewards-liveness-none.steps", false);
        Assert.Equal("rewards-liveness-none.steps:11: press \"UI Root/MainPanel/LivenessWindow(Clone)/GetBtn\": 'UI Root/MainPanel/LivenessWindow(Clone)/GetBtn' takes no tap (its collider is off or its layer is outside the UI camera's mask)", steps.Failure);
        Assert.False(mTown.Logged("<- E_GW_MSG_LIVENESS_REQ_GET_REWARD"));
    }

    [Fact]
    public void The_first_pay_window_shows_the_first_recharges_reward()
    {
        Play("rewards-firstpay.steps");
        Assert.True(DHFirstPayWindow.Self.IsActive);
        Assert.Equal("First recharge gift", DHFirstPayWindow.Self.m_content1.text);
        // The grid holds two children, one per item of the first recharge's reward.
        Assert.Equal(2, DHFirstPayWindow.Self.grid.transform.childCount);
        DHFirstPayWindow.Self.OnClose();
    }

    [Fact]
    public void With_no_recharge_paid_the_first_pay_reward_takes_no_tap()
    {
        // With no recharge paid, the file stops at step 6, where the get button takes no tap.
        Steps steps = Play("rewards-firstpay-get.steps", false);
        Assert.Equal("rewards-firstpay-get.steps:6: press FirstPayWindow/Root/GetBtn: 'FirstPayWindow/Root/GetBtn' takes no tap (its collider is off or its layer is outside the UI camera's mask)", steps.Failure);
        Assert.False(mTown.Logged("<- E_CS_MSG_HALL_REQ_RECV_FIRST_RECHARGE_REWARD"));
        DHFirstPayWindow.Self.OnClose();
    }

    [Fact]
    public void The_carnival_gives_the_free_rolls_slot_and_a_refresh_turns_the_slots()
    {
        // Returns early once any roll has been made, since the free roll can be spent only once.
        if (Me.rewards.carnivalRolls > 0)
        {
            return;    // the other carnival test rolled first
        }
        long gold = Me.player.gold;
        int items = Me.bag.Count;
        Play("rewards-carnival.steps");
        Assert.Equal(items, Me.bag.Count);                      // slot 1: 5 potions, onto the potions' stack
        // The refresh costs 200 gold, and the turn counter moves to 1.
        Assert.Equal(gold - 200, Me.player.gold);               // the refresh
        Assert.Equal(gold - 200, DHMain.playerFunction.mGold);
        Assert.Equal(1, Me.rewards.carnivalTurn);
        Assert.Null(GameObject.Find("CarnivalWindow(Clone)"));
    }

    [Fact]
    public void With_no_free_roll_and_no_crystals_a_roll_is_not_sent()
    {
        // Runs the free roll first if it is still unused, so the roll that follows needs crystals
        // the character does not have.
        if (Me.rewards.carnivalRolls == 0)
        {
            The_carnival_gives_the_free_rolls_slot_and_a_refresh_turns_the_slots();
        }
        Play("rewards-carnival-short.steps");
        Assert.False(mTown.Logged("<- E_R_MSG_ROLL_ONE_TIME"));
        QueryWithCheckBoxWindow query = (QueryWithCheckBoxWindow)Object.FindObjectOfType(typeof(QueryWithCheckBoxWindow));
        Assert.NotNull(query);
        Assert.Equal(Localization.GetValue("CRYSTAL_NOT_ENOUGH_TIP_CHARGE"), query.m_tipLabel.text);
        // Both windows are destroyed so the next file starts in town without them.
        Object.Destroy(query.gameObject);
        Object.Destroy(GameObject.Find("CarnivalWindow(Clone)"));
    }

    [Fact]
    public void With_no_crystals_ten_rolls_are_not_sent()
    {
        Play("rewards-carnival-ten-short.steps");
        Assert.False(mTown.Logged("<- E_R_MSG_ROLL_TEN_TIME"));
        QueryWithCheckBoxWindow query = (QueryWithCheckBoxWindow)Object.FindObjectOfType(typeof(QueryWithCheckBoxWindow));
        Assert.Equal(Localization.GetValue("CRYSTAL_NOT_ENOUGH_TIP_CHARGE"), query.m_tipLabel.text);
        Object.Destroy(query.gameObject);
        Object.Destroy(GameObject.Find("CarnivalWindow(Clone)"));
    }

    private int Potions()
    {
        // Sums every stack of Red Potions (potion part, icon 1001, quality 1), not only the first
        // slot's stack.
        return Me.bag.Where(b => b.part == DHBagUtils.CST_POTION_PART && b.iconId == 1001 && b.quality == 1).Sum(b => b.amount);
    }

    [Fact]
    public void The_exchange_window_makes_a_festival_exchange_with_the_characters_own_potions()
    {
        long gold = Me.player.gold;
        int potions = Potions();
        Cmd.BagItem own = Me.bag.First(b => b.bag_index == 100);    // the Red Potions a new character has
        int ownPotions = own.amount;
        Play("rewards-exchange.steps");
        // The 3 potions come out of the stack in slot 100. The total over all stacks falls by the
        // same 3, and an item of type 1003 appears.
        Assert.Equal(ownPotions - 3, own.amount);
        Assert.Equal(potions - 3, Potions());
        Assert.Contains(Me.bag, b => b.typeId == 1003);
        Assert.Equal(gold + 1000, Me.player.gold);
        Assert.Equal(gold + 1000, DHMain.playerFunction.mGold);
        // The client's own count of these potions matches the server's total.
        Assert.Equal(potions - 3, DHMain.playerFunction.CalculateItemsAmount(DHBagUtils.CST_POTION_PART, 1001, 1));
    }

    [Fact]
    public void An_exchange_that_takes_more_than_the_bag_holds_takes_no_tap()
    {
        // The file is expected to stop at step 10 because the exchange needs more than the bag
        // holds.
        Steps steps = Play("rewards-exchange-short.steps", false);
        Assert.Equal("rewards-exchange-short.steps:10: press \"UI Root/MainPanel/ExchangeWindow(Clone)/Page/List/Table/1/Button\": 'UI Root/MainPanel/ExchangeWindow(Clone)/Page/List/Table/1/Button' takes no tap (its collider is off or its layer is outside the UI camera's mask)", steps.Failure);
        Assert.False(mTown.Logged("<- EXCHANGE"));
        DHBattleMainPanel.instance.DestroyExchangeWindow();
    }

    [Fact]
    public void The_activity_window_opens_on_the_mine_and_its_free_dig_gives_its_items()
    {
        // Returns early once the free dig is used, since it can be used only once.
        if (Me.rewards.mineFreeUsed > 0)
        {
            return;
        }
        long gold = Me.player.gold;
        int items = Me.bag.Count;
        Play("rewards-activity.steps");
        Assert.Equal(gold + 300, Me.player.gold);
        Assert.Equal(gold + 300, DHMain.playerFunction.mGold);
        // The dig gives 300 gold and one new bag item, and it marks the free dig used.
        Assert.Equal(items + 1, Me.bag.Count);
        Assert.Equal(1, Me.rewards.mineFreeUsed);
    }

    // The activities window: the list's buttons are one radio group: the mine's button after the luck card's shows the mine's page again.
    [Fact]
    public void The_mines_button_after_the_luck_cards_shows_the_mines_page_again()
    {
        Play("rewards-activity-pages.steps");
        Transform root = GameObject.Find("UI Root/MainPanel/ActivityWindow(Clone)/Root").transform;
        // The list's buttons form one radio group, so checking the mine's button unchecks the luck
        // card's. Only the mine's page is active.
        Assert.True(root.Find("Models/Grid/1/0").GetComponent<UICheckbox>().isChecked);
        Assert.False(root.Find("Models/Grid/1/1").GetComponent<UICheckbox>().isChecked);
        Assert.True(root.Find("Pages/Mine/Root").gameObject.activeSelf);
        Assert.False(root.Find("Pages/LuckCard/Root").gameObject.activeSelf);
        Assert.Null(mTown.Play("press \"UI Root/MainPanel/ActivityWindow(Clone)/Root/CloseBtn\"").Failure);
    }

    // The query that the client opens when crystals are short: its text, then it is closed with the activity window.
    private void CloseCrystalsShortQueryAndActivities()
    {
        QueryWithCheckBoxWindow query = (QueryWithCheckBoxWindow)Object.FindObjectOfType(typeof(QueryWithCheckBoxWindow));
        Assert.NotNull(query);
        Assert.Equal(Localization.GetValue("CRYSTAL_NOT_ENOUGH_TIP_CHARGE"), query.m_tipLabel.text);
        // Object.Destroy takes effect only at the end of the frame, so the 0.2 second wait lets
        // the query go before the close button is pressed.
        Object.Destroy(query.gameObject);
        Assert.Null(mTown.Play("wait 0.2", "press \"UI Root/MainPanel/ActivityWindow(Clone)/Root/CloseBtn\"").Failure);
    }

    [Fact]
    public void With_no_free_dig_and_no_crystals_a_dig_is_not_sent()
    {
        // Uses the free dig first if it is still there, so the next dig would need crystals.
        if (Me.rewards.mineFreeUsed == 0)
        {
            The_activity_window_opens_on_the_mine_and_its_free_dig_gives_its_items();
        }
        Play("rewards-mine-short.steps");
        Assert.Equal("Free tries left: 0", GameObject.Find("UI Root/MainPanel/ActivityWindow(Clone)/Root/Pages/Mine/Root/Content").GetComponent<UILabel>().text);
        Assert.False(mTown.Logged("-> E_LC_MSG_ACTIVITY_RSP_GET_MIND_RESULT"));
        CloseCrystalsShortQueryAndActivities();
    }

    // The activity button's count of free times (DHBattleHallUI.RefreshActivityAmount).
    private static string ActivityBadge()
    {
        Transform amount = DHBattleHallUI.shared().activityBtn.transform.Find("Amount");
        // A hidden Amount object means no free times are left, so it counts as "0".
        return amount.gameObject.activeSelf ? amount.Find("Label").GetComponent<UILabel>().text : "0";
    }

    [Fact]
    public void The_luck_cards_free_flip_gives_the_card_in_turn_and_the_free_times_count_it()
    {
        // Returns early once a card has been flipped, since the free flip can be used only once.
        if (Me.rewards.luckCardFlips > 0)
        {
            return;    // the other luck card test flipped first
        }
        int items = Me.bag.Count;
        Play("rewards-luckcard.steps");
        Assert.Equal(items + 1, Me.bag.Count);
        // Single fails unless exactly one item of type 4504 is in the bag.
        Cmd.BagItem egg = Me.bag.Single(b => b.typeId == 4504);
        Assert.Equal(1, DHMain.playerFunction.CalculateItemsAmount(DHBagUtils.CST_PET_EGG_PART, 45, 2));
        // With the luck card's free flip spent, the badge shows 1 while the mine's free dig is
        // unused and 0 after it.
        Assert.Equal(Me.rewards.mineFreeUsed == 0 ? "1" : "0", ActivityBadge());
        // the egg hatches from the bag by a double tap, as the bag's eggs do
        string slot = "press \"UI Root/MainPanel/BagWindowPanel(Clone)/BagPanel/Pages/BagPage0/BagSlot" + (egg.bag_index - 100) + "\"";
        Fold(mTown);
        // After Fold, the fold button is pressed once to unfold the town and reach the bag button.
        Assert.Null(mTown.Play("press \"UI Root/MainPanel/MainUI/HallUI/foldBtn\"", "wait 0.5", "press \"UI Root/MainPanel/MainUI/HallUI/bagBtn\"",
            "wait 0.3", slot, slot, "until Lucky Egg hatched free: Fox Kit", "wait 0.3").Failure);
        // The hatched pet takes the egg's bag index in the client's list.
        Assert.Contains(DHMain.playerFunction.mBagItemList, b => b.name == "Fox Kit" && b.bag_index == egg.bag_index);
        // Folds again so the next file starts from the folded town.
        Fold(mTown);
    }

    [Fact]
    public void With_no_free_flip_and_no_crystals_the_cards_are_not_washed()
    {
        // Uses the free flip first if it is still there, so the wash would need crystals.
        if (Me.rewards.luckCardFlips == 0)
        {
            The_luck_cards_free_flip_gives_the_card_in_turn_and_the_free_times_count_it();
        }
        Play("rewards-luckcard-short.steps");
        // The wash button is still shown, and no card result arrived, so no flip was made.
        Assert.True(GameObject.Find("UI Root/MainPanel/ActivityWindow(Clone)/Root/Pages/LuckCard/Root/WashBtn").activeSelf);
        Assert.False(mTown.Logged("-> E_LC_MSG_ACTIVITY_RSP_GET_CARD_RESULT"));
        CloseCrystalsShortQueryAndActivities();
    }

    [Fact]
    public void The_follis_part_gives_the_reward_of_a_day_in_town()
    {
        long gold = Me.player.gold;
        Play("rewards-follis.steps");
        Assert.Equal(gold + 600, Me.player.gold);
        Assert.Equal(gold + 600, DHMain.playerFunction.mGold);
        // The 600 gold and the claimed "folli:201" id come from the same reward.
        Assert.Contains("folli:201", Me.rewards.claimed);
    }

    [Fact]
    public void A_follis_reward_of_days_not_reached_takes_no_tap()
    {
        // The file is expected to stop at step 10 on the award of days not yet reached. The window
        // is then closed by hand.
        Steps steps = Play("rewards-follis-notreached.steps", false);
        Assert.Equal("rewards-follis-notreached.steps:10: press \"UI Root/MainPanel/RewardWindow(Clone)/Follis/Root/Page/List/Table/1/AwardBtn\": 'UI Root/MainPanel/"
            + "RewardWindow(Clone)/Follis/Root/Page/List/Table/1/AwardBtn' takes no tap (its collider is off or its layer is outside the UI camera's mask)", steps.Failure);
        Assert.False(mTown.Logged("<- CMD_FOLLI_REWARD"));
        Assert.Null(mTown.Play("press \"UI Root/MainPanel/RewardWindow(Clone)/CloseBtn\"").Failure);
    }

    [Fact]
    public void A_share_reward_for_friends_not_invited_takes_no_tap()
    {
        // The file is expected to stop at step 13 on the share reward's button, since no friends
        // were invited.
        Steps steps = Play("rewards-invite-notreached.steps", false);
        Assert.Equal("rewards-invite-notreached.steps:13: press \"UI Root/MainPanel/RewardWindow(Clone)/Main/Invite/Slots/1/2/GetBtn\": 'UI Root/MainPanel/"
            + "RewardWindow(Clone)/Main/Invite/Slots/1/2/GetBtn' takes no tap (its collider is off or its layer is outside the UI camera's mask)", steps.Failure);
        Assert.False(mTown.Logged("<- E_LH_MSG_HALL_REQUEST_FOR_HALL_REQUEST_INVITE_SHARE_REWARD_5744"));
        Assert.Null(mTown.Play("press \"UI Root/MainPanel/RewardWindow(Clone)/CloseBtn\"").Failure);
    }

    [Fact]
    public void The_invite_page_takes_another_players_code_gives_the_share_reward_and_shares()
    {
        long gold = Me.player.gold;
        Play("rewards-invite.steps");
        Assert.Equal(1000950, Me.rewards.inviter);
        // The gold is 1000 + 400 = 1400 more, from both rewards of the invite page.
        Assert.Equal(gold + 1000 + 400, Me.player.gold);
        Assert.Equal(gold + 1400, DHMain.playerFunction.mGold);
        Assert.True(mTown.Logged("OP_ADBaseRechargeMgr.ShareToFaceBook: http://login.game.example:18081/app Join me"));
    }
}

// The client of a character that has reached VIP 1 (the player state's account "vip"); its server hides the rewards
// window's gift-code tab (disableRecharge 2).
public class VipTown : Town
{
    /// <summary>
    /// The state callback runs on the server state, so this client's server hides the gift-code
    /// tab.
    /// </summary>
    public VipTown() : base("vip", string.Empty, state => state.rewards.disableRecharge = 2)
    {
    }
}

// VIP: the recharge window's VIP page, on a VIP 1 character.
public class VipTests : IClassFixture<VipTown>
{
    private const string VIP_PAGE = "UI Root/MainPanel/NewRechargeWindow(Clone)/VipPanel/Drag/";

    private readonly VipTown mTown;

    public VipTests(VipTown town)
    {
        mTown = town;
    }

    /// <summary>
    /// Unlike the rewards tests' Play, this checks only for new exceptions. Each caller asserts
    /// Failure itself, because several files are expected to stop.
    /// </summary>
    private Steps Play(string file)
    {
        RewardsTests.Fold(mTown);
        int exceptions = PlayerLoop.Exceptions.Count;
        Steps steps = mTown.PlayFile(file);
        Assert.Equal(exceptions, PlayerLoop.Exceptions.Count);
        return steps;
    }

    [Fact]
    public void A_VIP_1_character_takes_the_VIP_1_reward_from_the_VIP_page()
    {
        long gold = DHMain.playerFunction.mGold;
        Assert.Null(Play("rewards-vip.steps").Failure);
        Assert.Equal(gold + 1000, DHMain.playerFunction.mGold);
        DHRechargeVipItem vip1 = GameObject.Find(VIP_PAGE + "vipItem00").GetComponent<DHRechargeVipItem>();
        Assert.Equal(Localization.GetValue("HAVE_RECEIVED_REWARD"), vip1.mRecvBtnLabel.text);
        // Once taken, the VIP 1 button shows the received label and the UI camera no longer
        // reaches it.
        Assert.False(UICamera.Reaches(vip1.mReceiveBtn));
    }

    [Fact]
    public void The_reward_of_a_VIP_level_not_reached_takes_no_tap()
    {
        Steps steps = Play("rewards-vip-notreached.steps");
        // The file stops at step 9, on VIP 2's row (vipItem01), because that level has not been
        // reached.
        Assert.Equal("rewards-vip-notreached.steps:9: press \"" + VIP_PAGE + "vipItem01/Reward/ReceiveBtn\": '" + VIP_PAGE
            + "vipItem01/Reward/ReceiveBtn' takes no tap (its collider is off or its layer is outside the UI camera's mask)", steps.Failure);
        Assert.False(mTown.Logged("<- NTH_HALL_RECEIVE_GROW_UP_REWARD"));
    }

    // After the first-pay reward, the recharge window offers the day's recharge reward, which needs a recharge
    // that day (billing stays unpaid).
    [Fact]
    public void With_no_recharge_today_the_days_recharge_reward_takes_no_tap()
    {
        Steps steps = Play("rewards-dayrecharge.steps");
        // The file stops at step 7 on the day's recharge reward. The reward's title shows the
        // localized day-recharge text, and no request was sent.
        Assert.Equal("rewards-dayrecharge.steps:7: press \"UI Root/MainPanel/NewRechargeWindow(Clone)/RechargePanel/Reward/ReceiveBtn\": 'UI Root/MainPanel/"
            + "NewRechargeWindow(Clone)/RechargePanel/Reward/ReceiveBtn' takes no tap (its collider is off or its layer is outside the UI camera's mask)", steps.Failure);
        Assert.Equal(Localization.GetValue("DAY_FIRST_RECHARGE"), GameObject.Find("UI Root/MainPanel/NewRechargeWindow(Clone)/RechargePanel/Reward/Title").GetComponent<UILabel>().text);
        Assert.False(mTown.Logged("<- E_LC_MSG_RECV_DAY_RECHARGE_REWARD"));
    }

    // With a recharge today in the player state (billing stays unpaid), the day's recharge reward is taken.
    [Fact]
    public void With_a_recharge_today_the_days_recharge_reward_is_taken()
    {
        Character valen = mTown.State.FindAccount("vip").characters[0];
        // The day's recharge is set only for this file and reset to 0 in finally. Failure is
        // asserted after the reset so a failing file still leaves the state as it was.
        valen.rewards.dayRecharge = 60;
        long gold = valen.player.gold;
        Steps steps;
        try
        {
            steps = Play("rewards-dayrecharge-get.steps");
        }
        finally
        {
            valen.rewards.dayRecharge = 0;
        }
        Assert.Null(steps.Failure);
        Assert.Equal(gold + 1000, valen.player.gold);
        Assert.Equal(gold + 1000, DHMain.playerFunction.mGold);
    }

    // The carnival: ten rolls, paid with the character's bound crystals.
    [Fact]
    public void Ten_rolls_of_the_carnival_give_the_next_ten_slots_for_450_crystals()
    {
        long gold = DHMain.playerFunction.mGold;
        Assert.Null(Play("rewards-carnival-ten.steps").Failure);
        // 50 bound crystals remain after the ten rolls cost 450.
        Assert.Equal(50, DHPlayer.GetBoundCrystalAmount());
        // Of the ten slots, 2, 5 and 8 give gold: 2000 + 5000 + 10000 = 17000.
        Assert.Equal(gold + 2000 + 5000 + 10000, DHMain.playerFunction.mGold);    // slots 2, 5 and 8
        Object.Destroy(GameObject.Find("CarnivalWindow(Clone)"));
    }

    // With the server's disableRecharge 2 the rewards window has no gift-code tab.
    [Fact]
    public void With_disableRecharge_2_the_rewards_window_has_no_gift_code_tab()
    {
        Steps steps = Play("rewards-rewards-nogift.steps");
        // The file stops at step 10 because the gift-code tab is hidden rather than merely
        // disabled.
        Assert.Equal("rewards-rewards-nogift.steps:10: press \"UI Root/MainPanel/RewardWindow(Clone)/Main/Tabs/Gift\": 'UI Root/MainPanel/RewardWindow(Clone)/Main/Tabs/Gift' is hidden", steps.Failure);
    }

    // (on this client: its character has entered no invite code)
    [Fact]
    public void An_invite_code_too_short_is_not_sent()
    {
        Assert.Null(Play("rewards-invite-short.steps").Failure);
        Assert.False(mTown.Logged("<- E_LH_MSG_HALL_REQUEST_FOR_HALL_REQUEST_INVITE_CODE_5742"));
        // Closes whatever windows the file left open, since this file runs to its end without
        // closing them.
        Messenger.Broadcast("DELEGATE_NAME_CLOSE_ALL_WINDOW");
    }
}

// The client of the VIP 1 character of the player state (level 5, its login days and first-pay reward taken): the
// town offers it the sales promotion at the start (what the process has shown before is a new process's again); its
// server switches recharge off (disableRecharge 1).
public class PromotionTown : Town
{
    /// <summary>
    /// Besides switching recharge off on the server, the callback sets the client's static
    /// auto-show flags, so this client's start shows the login reward and the first-pay window
    /// again.
    /// </summary>
    public PromotionTown() : base("vip", string.Empty, state =>
    {
        state.rewards.disableRecharge = 1;
        DHAppManager.mStaAutoShowLoginReward = true;
        DHAppManager.mStaAutoShowFirstPay = true;
    })
    {
    }
}

// Sales promotion: the window that the town's start opens; its goods bought by a double tap.
public class PromotionTests : IClassFixture<PromotionTown>
{
    private readonly PromotionTown mTown;

    public PromotionTests(PromotionTown town)
    {
        mTown = town;
    }

    private Character Me
    {
        get { return mTown.State.AllCharacters().First(c => c.player.cid == DHMain.playerFunction.cid); }
    }

    /// <summary>
    /// Requires the file to run to its end and to raise no new exception in the player loop.
    /// </summary>
    private void Play(string file)
    {
        int exceptions = PlayerLoop.Exceptions.Count;
        Steps steps = mTown.PlayFile(file);
        Assert.True(steps.Failure == null, steps.Failure);
        Assert.Equal(exceptions, PlayerLoop.Exceptions.Count);
    }

    [Fact]
    public void The_town_offers_the_sale_and_a_double_tap_buys_its_goods()
    {
        // Returns early once anything has been bought, since the sale window this test needs is
        // the one the town's start opened.
        if (Me.rewards.promotionBought.Count > 0)
        {
            return;    // another promotion test bought first
        }
        long gold = Me.player.gold;
        int items = Me.bag.Count;
        Play("rewards-promotion.steps");
        Assert.Equal(gold - 250, Me.player.gold);
        Assert.Equal(gold - 250, DHMain.playerFunction.mGold);
        // The bag keeps its count because the bought Red Potions join the character's stack, while
        // the sale costs 250 gold.
        Assert.Equal(items, Me.bag.Count);                      // the Red Potions join the character's
        Assert.Equal("Weekend sale", DHSalesPromotionWindow.Self.m_titleLabel.text);
    }

    [Fact]
    public void Goods_of_a_sale_that_is_over_are_not_sold()
    {
        // Without the sale window, either the short-of-gold test already closed it or nothing has
        // been bought yet. In the latter case the buying test runs first.
        if (DHSalesPromotionWindow.Self == null)
        {
            if (Me.rewards.promotionBought.Count > 0)
            {
                return;    // the short-of-gold test ran it and closed the window
            }
            The_town_offers_the_sale_and_a_double_tap_buys_its_goods();
        }
        string ends = mTown.State.rewards.promotion.ends;
        long gold = Me.player.gold;
        // The sale's end is set to yesterday as an invariant "yyyy-MM-dd" date and restored in
        // finally, so later tests see the sale still running.
        mTown.State.rewards.promotion.ends = System.DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
        try
        {
            Play("rewards-promotion-over.steps");
        }
        finally
        {
            mTown.State.rewards.promotion.ends = ends;
        }
        Assert.Equal(gold, Me.player.gold);
        // The server refuses the purchase, the gold stays, and the client hides its sales button.
        Assert.False(DHMain.m_showSalesBtn);
        Assert.True(mTown.Logged("-> E_LC_MSG_SALESPROMOTION_BUY_RSP refused"));
    }

    // With recharge switched off by the server the recharge button asks for nothing.
    [Fact]
    public void With_recharge_switched_off_the_recharge_button_sends_no_query()
    {
        // Buys first if nothing was bought, so the sale the town's start offers is dealt with
        // before the recharge button is pressed.
        if (Me.rewards.promotionBought.Count == 0)
        {
            The_town_offers_the_sale_and_a_double_tap_buys_its_goods();    // the town's start offers the sale first
        }
        Play("rewards-recharge-disabled.steps");
        Assert.False(mTown.Logged("-> E_LC_MSG_SYSTEM_RSP_FOR_GET_RECHARGE_INFO_9510"));
        QueryWindow query = (QueryWindow)Object.FindObjectOfType(typeof(QueryWindow));
        Assert.Equal(Localization.GetValue("RECHARGE_DISABLE"), query.m_tipLabel.text);
        Assert.Null(mTown.Play("press \"QueryWindow(Clone)/OneBtn/ConfirmBtn\"").Failure);
    }

    // (the window that the town's start opened is closed by this test: the test of the sale that is over runs first)
    [Fact]
    public void With_too_little_gold_for_the_goods_the_window_closes_and_nothing_is_bought()
    {
        // Returns if the window is gone after a purchase, since there is then no sale window to
        // run out of gold in.
        if (DHSalesPromotionWindow.Self == null && Me.rewards.promotionBought.Count > 0)
        {
            return;
        }
        // Runs the expired-sale test first, then destroys the "expired" query it leaves behind.
        Goods_of_a_sale_that_is_over_are_not_sold();
        Object.Destroy(((QueryWindow)Object.FindObjectOfType(typeof(QueryWindow))).gameObject);    // "expired"
        long gold = Me.player.gold;
        Play("rewards-promotion-short.steps");
        // One more purchase of 250 gold goes through and brings the goods' count to 2. The next
        // one is short of gold, so the window closes.
        Assert.Equal(gold - 250, Me.player.gold);
        Assert.Equal(2, Me.rewards.promotionBought[1]);
        Assert.Null(DHSalesPromotionWindow.Self);
        QueryWithCheckBoxWindow query = (QueryWithCheckBoxWindow)Object.FindObjectOfType(typeof(QueryWithCheckBoxWindow));
        Assert.Equal(Localization.GetValue("GOLD_NOT_ENOUGH_TIP_CHARGE"), query.m_tipLabel.text);
        // The gold-short query offers OK and Cancel.
        Assert.Equal("OK Cancel", query.m_confirmBtn.GetComponentInChildren<UILabel>().text + " " + query.m_cancelBtn.GetComponentInChildren<UILabel>().text);
        Object.Destroy(query.gameObject);
    }
}

// Help others needs the social window, which a new character doesn't have yet (its task opens it): Wenna
// (account helper, past that task) helps her friend Aldric (account leader, a second client in his stage).
public class HelperTown : SocialTown
{
    /// <summary>
    /// The null callback leaves the server state as it is.
    /// </summary>
    public HelperTown() : base("helper", string.Empty, null)
    {
    }
}

public class LivenessHelpTests : IClassFixture<HelperTown>
{
    private readonly HelperTown mTown;

    public LivenessHelpTests(HelperTown town)
    {
        mTown = town;
    }

    // The liveness window's help-others task, then help given to Aldric from the social window: the start of his
    // stage's run confirms it (2523) and the task counts one.
    [Fact]
    public void Help_given_after_the_liveness_windows_help_others_task_is_counted()
    {
        // Starts the second client on the leader account playing its own steps, while this client
        // plays the helper's steps.
        SocialTown.Other aldric = mTown.StartOther("leader", "rewards-liveness-help-other.steps");
        Steps steps = mTown.PlayFile("rewards-liveness-help.steps");
        // Waits for the second client to end and requires exit code 0, showing its output
        // otherwise, before the helper's results are checked.
        Assert.True(0 == mTown.End(aldric), aldric.Output);
        Assert.Null(steps.Failure);
        // The help-others task's count in the server state is now 1, and the client has cleared
        // its help-others click flag.
        Assert.Equal(1, mTown.State.FindAccount("helper").characters[0].rewards.livenessCounts[4]);
        Assert.False(DHLivenessWindow.ClickHelpOtherButton);
    }
}

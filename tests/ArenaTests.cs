using System.Linq;
using UnityEngine;
using Xunit;

// The arena's jobs (the PK arena 56, the territory 59, the tower of Babel 55, the world boss 58, the hero battle 57) with
// the arena's account (a character of level 80 past the arena's task, at place 5 of the PK arena with one attempt left),
// one client in town; in name order, each test going on from where the one before left the player.
[TestCaseOrderer("SocialTests+ByName", "Tests")]
public class ArenaTests : IClassFixture<ArenaTests.Arena>
{
    public class Arena : Town
    {
        public Arena() : base("arena", string.Empty)
        {
        }
    }

    private readonly Arena mTown;

    public ArenaTests(Arena town)
    {
        mTown = town;
    }

    private static DHJJCWindowCtrl Jjc
    {
        get { return DHJJCWindowCtrl.Self; }
    }

    // The PK arena: the fight against the AI copy of the place above, its result reported and shown, the place taken.
    [Fact]
    public void A_the_arena_fight_is_won_and_the_place_taken()
    {
        string[] lines = System.IO.File.ReadAllLines(System.IO.Path.Combine(System.AppContext.BaseDirectory, "steps", "arena-pk.steps"));
        int result = System.Array.FindIndex(lines, l => l.StartsWith("until -> E_LC_MSG_JJC_RSP_PK_RESULT")) + 1;
        Steps steps = mTown.Play(lines.Take(result).ToArray());
        Assert.Null(steps.Failure);
        // the opponent was the AI copy, driven by the PlayerKill trees, and it reported the win
        Assert.True(mTown.Logged("<- PK_RESULT_REQUEST"));
        Assert.True(mTown.RunUntil(() => Jjc.rootOfResult.gameObject.activeSelf, 5));
        Assert.True(Jjc.result_Win_Title.activeSelf);
        Assert.Equal("battle", Application.loadedLevelName);
        Assert.Equal(4, DHMain.playerFunction.RankPk);
        steps = mTown.Play(lines.Skip(result).ToArray());
        Assert.Null(steps.Failure);
        Assert.True(mTown.RunUntil(() => Jjc.root.gameObject.activeSelf && Jjc.curPkInfoList != null && Jjc.curPkInfoList.arenaInfo.Any(a => a.characterShow.name == "Valka" && a.characterBilling == 4), 5));
        Assert.Equal(5, mTown.State.FindAccount("npc-osric").characters[0].player.currentPkBilling);
    }

    // The PK arena's own check: no attempts left - no challenge is sent, a purchase is offered; attempts bought.
    [Fact]
    public void B_with_no_attempts_left_a_challenge_offers_to_buy_them()
    {
        // the arena is open again after the fight (arena-pk.steps' end)
        string[] lines = System.IO.File.ReadAllLines(System.IO.Path.Combine(System.AppContext.BaseDirectory, "steps", "arena-pk-no-attempts.steps"));
        Steps steps = mTown.Play(lines.Skip(System.Array.FindIndex(lines, l => l.Contains("PkList/Table/3/PkBtn"))).ToArray());
        Assert.Null(steps.Failure);
        Assert.False(mTown.Logged("<- CMD_TRY_PK"));
        Assert.Equal(10, Jjc.curPkInfo.challengeLimit);
        // 5000, the win's 200, the purchase's 50
        Assert.Equal(5150, DHPlayer.GetGoldAmount());
    }

    // The PK arena: the honour tab (the arena's places best first, the honour chests), the chest of 100 honour taken into the
    // bag, the honour shop's good bought for exploit (the arena window still open after B); the chest opened from the bag.
    [Fact]
    public void C0_an_honour_chest_and_an_honour_shop_good_are_taken()
    {
        var me = mTown.State.FindAccount("arena").characters[0];
        long honor = me.player.honor;
        Assert.Null(mTown.Play(From("arena-honour.steps", "Tabs/Honour")).Failure);
        Assert.Equal(new[] { "Ysolde", "Bram", "Hild", "Valka", "Osric" }, Jjc.curHonourInfo.pkTopInfo.Select(a => a.characterShow.name));
        Assert.True(mTown.Logged("-> E_LC_MSG_JJC_RSP_GET_EXCHANGE_TBOX_LIST honour " + honor + ": 100 1, 1000 0"));
        Assert.Equal(honor - 100, DHMain.playerFunction.hv);
        Assert.Equal(70, me.player.exploit);
        Assert.Equal(0, DHMain.playerFunction.mBagItemList.Where(i => i.name == "Honour Chest").Sum(i => i.amount));
        Assert.Equal(8, DHMain.playerFunction.mBagItemList.Where(i => i.name == "Red Potion").Sum(i => i.amount));
        Assert.Equal(1, DHMain.playerFunction.mBagItemList.Where(i => i.name == "Great Red Potion").Sum(i => i.amount));
    }

    // The PK arena: a fight lost to a stronger copy: the arena opened again, place 1 (Ysolde) challenged, her copy's strikes
    // reported until the player falls; the loss reported and the places unchanged.
    [Fact]
    public void C1_the_arena_fight_against_a_stronger_copy_is_lost()
    {
        Assert.Null(mTown.Play(From("arena-pk-lost.steps", "Activity/pkBtn")).Failure);
        Assert.True(mTown.Logged("<- BATTLE_BEING_HIT"));
        Assert.True(mTown.Logged("-> E_LC_MSG_JJC_RSP_PK_RESULT lost against Ysolde: rank 4 -> 4"));
        Assert.Equal(1, mTown.State.FindCharacter(3000004).player.currentPkBilling);
        Assert.Equal(4, DHMain.playerFunction.RankPk);
    }

    // The PK arena: the fight against place 2 (Bram, whose copy walks up and strikes) won: place 4 -> 2.
    [Fact]
    public void C2_the_arena_fight_against_place_2_is_won()
    {
        Assert.Null(mTown.Play(From("arena-pk-place-2.steps", "PkList/Table/2/PkBtn")).Failure);
        Assert.True(mTown.Logged("-> E_LC_MESSAGE_TYPE_BATTLE_RSP_FOR_CLIENT_SKILL_HITTED Bram hp 0"));
        Assert.Equal(2, DHMain.playerFunction.RankPk);
        Assert.Equal(4, mTown.State.FindCharacter(3000005).player.currentPkBilling);
    }

    // The territory window with the price of a search; closed again (the arena window of the tests before
    // closed first).
    [Fact]
    public void C_the_territory_opens_with_the_price_of_a_search()
    {
        Assert.Null(mTown.Play("press \"UI Root/MainPanel/JJCWindow(Clone)/Root/CloseBtn\"", "wait 0.5").Failure);
        Steps steps = mTown.PlayFile("arena-territory.steps");
        Assert.Null(steps.Failure);
        DHLandLordWindow land = DHBattleMainPanel.instance.LandLordWindowCs;
        Assert.True(land.root.activeSelf);
        Assert.Equal("100", land.mFindGoldLabel.text);
        Assert.False(land.mHaveSearch);
        Assert.Null(mTown.Play("press \"UI Root/MainPanel/LandLord(Clone)/Root/CloseBtn\"", "wait 0.5").Failure);
        Assert.Null(DHBattleMainPanel.instance.LandLordWindowCs);
    }

    // The tower's floors, a reset, the dare of the next floor into its scene, its guard beaten, the result with
    // the floor's reward (its experience one level up, past the table of nextExp: level 81, whose next_exp is level 80's),
    // the next floor dared from there; back in town the record panel shows the floor won.
    [Fact]
    public void D_the_tower_is_reset_and_its_next_floor_dared()
    {
        string[] lines = From("arena-tower.steps", "Activity/towerBtn");
        int dare = System.Array.FindIndex(lines, l => l.Contains("DareBtn"));
        int next = System.Array.FindIndex(lines, l => l.Contains("NextBtn"));
        Steps steps = mTown.Play(lines.Take(dare).ToArray());
        Assert.Null(steps.Failure);
        Assert.Equal(0, DHTowerOfBabelMain.Self.TowerInfo.currLayer);
        Assert.Equal(0, DHTowerOfBabelMain.Self.TowerInfo.resetNumber);
        Assert.Equal("Resets left: 0", DHTowerOfBabelMain.Self.m_resetLabel.text);
        Assert.Equal(12, DHTowerOfBabelMain.Self.TowerInfo.highestRecord);
        long gold = DHPlayer.GetGoldAmount();
        steps = mTown.Play(lines.Skip(dare).Take(next - dare).ToArray());
        Assert.Null(steps.Failure);
        DHTowerChanllengeResult result = (DHTowerChanllengeResult)Object.FindObjectOfType(typeof(DHTowerChanllengeResult));
        Assert.True(result.m_winPanel.activeSelf);
        Assert.Equal("Reward: 500 exp, 100 gold", result.m_rewardInfo.text);
        Assert.Equal(81, DHMain.playerFunction.lv);
        Assert.Equal(900000, DHMain.playerFunction.m_nextExp);
        Assert.Equal(gold + 100, DHPlayer.GetGoldAmount());
        int again = System.Array.FindLastIndex(lines, l => l.Contains("Activity/towerBtn"));
        steps = mTown.Play(lines.Skip(next).Take(again - next).ToArray());
        Assert.Null(steps.Failure);
        Assert.True(mTown.Logged("-> E_LC_MSG_SYSTEM_INIT_SCENE tower floor 961002"));
        steps = mTown.Play(lines.Skip(again).ToArray());
        Assert.Null(steps.Failure);
        Assert.Equal(1, DHTowerOfBabelMain.Self.TowerInfo.currLayer);
        UILabel record = DHTowerOfBabelMain.Self.m_recordPanel.GetComponentsInChildren<UILabel>().Single(l => l.text.Contains("floor"));
        Assert.Equal("Valka cleared floor 1: 500 exp, 100 gold", record.text);
    }

    // The tower: with no reset left (D used it) one is bought; the auto dare passes a floor without a fight, the fast dare
    // the rest up to the best floor for its price; the bought reset takes the tower back to floor 0.
    [Fact]
    public void E0_the_tower_is_auto_and_fast_dared_and_a_bought_reset_used()
    {
        var me = mTown.State.FindAccount("arena").characters[0];
        long crystals = me.player.money;
        Assert.Null(mTown.Play(From("arena-tower-auto.steps", "BuyBtn")).Failure);
        Assert.True(mTown.Logged("-> E_LC_MSG_TOWER_QUICK_DARE_RSP_10205 floor 2 passed"));
        Assert.True(mTown.Logged("-> E_LC_MSG_TOWER_FAST_DARE_RSP_10210 floors 3-12 passed"));
        Assert.Equal(12, me.tower.records.Last().layer);
        Assert.Equal(0, DHTowerOfBabelMain.Self.TowerInfo.currLayer);
        Assert.Equal(0, DHTowerOfBabelMain.Self.TowerInfo.canBuyReset);
        // the reset's 20 crystals, the fast dare's 10
        Assert.Equal(crystals - 30, me.player.money);
    }

    // The world boss's page, its reward ranks, the challenge into the boss's scene (the tower window of the
    // tests before closed first), the boss fought with the fight's damage rank shown and killed, the rank's reward
    // claimed into the bag; back in town the boss's start pushed, the window opened again.
    [Fact]
    public void E_the_world_boss_is_challenged()
    {
        Assert.Null(mTown.Play("press \"UI Root/MainPanel/TowerOfBabel(Clone)/CloseBtn\"", "wait 0.5").Failure);
        string[] lines = System.IO.File.ReadAllLines(System.IO.Path.Combine(System.AppContext.BaseDirectory, "steps", "arena-world-boss.steps"));
        int boss = System.Array.FindIndex(lines, l => l.Contains("Activity/bossBtn"));
        int challenge = System.Array.FindIndex(lines, l => l.Contains("ChallengeBtn"));
        int claim = System.Array.FindIndex(lines, l => l.Contains("RewardBtn"));
        Steps steps = mTown.Play(lines.Skip(boss).Take(challenge - boss).ToArray());
        Assert.Null(steps.Failure);
        DHWorldBossWindow window = (DHWorldBossWindow)Object.FindObjectOfType(typeof(DHWorldBossWindow));
        Assert.True(window.root.activeSelf);
        Assert.Equal(970101, window.dragpanel.CurContent.activityId);
        Assert.Equal(2, window.rewardPanel.table.transform.childCount);
        steps = mTown.Play(lines.Skip(challenge).Take(claim - challenge).ToArray());
        Assert.Null(steps.Failure);
        BattleSceneHurtRankUI rank = DHUIRootSingleton.instance.m_rankUI;
        Assert.Equal(new[] { "Hild", "Valka" }, rank.infos.Take(2).Select(i => i.pName.text));
        Assert.Equal("3000", rank.infos[1].damage.text);
        Assert.False(rank.infos[2].go.activeSelf);
        Assert.Equal("2", ((TipBagItemPanel)Object.FindObjectOfType(typeof(TipBagItemPanel))).lblRank.text);
        steps = mTown.Play(lines.Skip(claim).ToArray());
        Assert.Null(steps.Failure);
        Assert.Equal(1, DHMain.playerFunction.mBagItemList.Where(i => i.name == "Small Chest").Sum(i => i.amount));
        Assert.Equal("town", Application.loadedLevelName);
        Assert.Equal("Now on!", DHBattleHallUI.shared().lblWorldBossTime.text);
        // the window shows once the client has taken the page's reply, which may come a few frames after the
        // server sent it (the steps' waits run faster than the wall clock); F goes on from it
        Assert.True(mTown.RunUntil(() => window.root.activeSelf, 5));
    }

    // The world boss's own check: within the cooling after the fight a challenge is refused (968) and the cooling window shows
    // the seconds left and the crystals that skip them.
    [Fact]
    public void F_a_challenge_while_cooling_opens_the_cooling_window()
    {
        string[] lines = From("arena-world-boss-cooling.steps", "ChallengeBtn");
        int close = System.Array.FindIndex(lines, l => l.Contains("CoolingWindow(Clone)/CloseBtn"));
        Steps steps = mTown.Play(lines.Take(close).ToArray());
        Assert.Null(steps.Failure);
        DHCoolingWindow cooling = (DHCoolingWindow)Object.FindObjectOfType(typeof(DHCoolingWindow));
        Assert.NotNull(cooling);
        Assert.Equal("10", cooling.mCrystalNum.text);
        Assert.Equal("town", Application.loadedLevelName);
        Assert.Null(mTown.Play(lines.Skip(close).ToArray()).Failure);
    }

    // The world boss: a reward kept for a full bag (the server's bag capacity set to the items held; no cooling for the test):
    // the next challenge is answered with the query (958), whose second confirm goes into the boss's scene; with room
    // made, the next challenge's query claims the reward into the bag (the client's too, in town), and what it gave is
    // shown.
    [Fact]
    public void G_a_reward_kept_for_a_full_bag_brings_the_query_at_the_next_challenge()
    {
        var me = mTown.State.FindAccount("arena").characters[0];
        me.player.bag_capacity = me.bag.Count;
        mTown.State.arena.bossCooling = 0;
        int chests = me.bag.Where(i => i.name == "Small Chest").Sum(i => i.amount);
        RewardsTests.Fold(mTown);
        string[] lines = From("arena-world-boss-kept-reward.steps", "Activity/foldBtn");
        int query = System.Array.FindIndex(lines, l => l.Contains("query 958")) + 1;
        Assert.Null(mTown.Play(lines.Take(query).ToArray()).Failure);
        Assert.True(mTown.RunUntil(() => Object.FindObjectOfType(typeof(QueryWithCheckBoxWindow)) != null, 2));
        int shown = System.Array.FindIndex(lines, l => l.Contains("Tips/Review"));
        Assert.Null(mTown.Play(lines.Skip(query).Take(shown - query).ToArray()).Failure);
        Assert.True(mTown.Logged("-> E_LC_MSG_HALL_RSP_WORLDBOSS_CHALLENGE into Ember Drake's scene 970101"));
        Assert.True(TipsController.controllerTips.rewardReviewPanel.mShowPanel.activeSelf);
        Assert.Empty(me.bossRewards);
        Assert.Equal(chests + 1, me.bag.Where(i => i.name == "Small Chest").Sum(i => i.amount));
        Assert.Equal(chests + 1, DHMain.playerFunction.mBagItemList.Where(i => i.name == "Small Chest").Sum(i => i.amount));
        Assert.Null(mTown.Play(lines.Skip(shown).ToArray()).Failure);
        me.player.bag_capacity = 40;
        mTown.State.arena.bossCooling = 60;
        // the function buttons unfolded again, as the tests after expect them
        Assert.Null(mTown.Play("press \"UI Root/MainPanel/MainUI/HallUI/foldBtn\"", "wait 0.5").Failure);
    }

    // The territory: a search finds Osric's land, its view, the rob: the fight against his AI copy won and the land taken,
    // back to town where the window opens again; the own land's output collected (after the tests before, the function
    // buttons are unfolded).
    [Fact]
    public void T1_the_territory_land_is_searched_robbed_taken_and_its_output_collected()
    {
        var me = mTown.State.FindAccount("arena").characters[0];
        long gold = me.player.gold;
        Steps steps = mTown.Play(From("arena-territory-rob.steps", "lordLandBtn"));
        Assert.Null(steps.Failure);
        Assert.True(mTown.Logged("<- PK_CORE_LAND_RANK_PK_RESULT_REQUEST"));
        Assert.Equal("town", Application.loadedLevelName);
        DHLandLordWindow land = DHBattleMainPanel.instance.LandLordWindowCs;
        Assert.True(land.root.activeSelf);
        Assert.True(land.mMyLandPanel.activeSelf);
        Assert.Equal(me.player.cid, mTown.State.arena.lands.Single(l => l.name == "Reed Isle").lordCid);
        // the search's 100, the view's 20, the rob's 100, the output's 300
        Assert.Equal(gold + 80, me.player.gold);
    }

    // The territory: a land without a lord needs no fight; not taken, it is given up.
    [Fact]
    public void T2_the_territory_land_without_a_lord_is_given_up()
    {
        Steps steps = mTown.Play(From("arena-territory-give-up.steps", "Rare41Btn"));
        Assert.Null(steps.Failure);
        Assert.Equal(0, mTown.State.arena.lands.Single(l => l.name == "Dragon Isle").lordCid);
    }

    // The territory's own check: a rob that can't be paid asks no server.
    [Fact]
    public void T3_the_territory_rob_that_cannot_be_paid_is_not_sent()
    {
        string[] lines = From("arena-territory-rob-no-gold.steps", "Rare42Btn");
        int tip = System.Array.FindIndex(lines, l => l.Contains("m_cancelBtn"));
        Steps steps = mTown.Play(lines.Take(tip).ToArray());
        Assert.Null(steps.Failure);
        Assert.False(mTown.Logged("<- E_LC_MSG_REQ_ROB_LANDLORD"));
        Assert.NotNull(Object.FindObjectOfType(typeof(QueryWithCheckBoxWindow)));
        Assert.Null(mTown.Play(lines.Skip(tip).ToArray()).Failure);
        Assert.Null(DHBattleMainPanel.instance.LandLordWindowCs);
    }

    // The territory: the rob of a searched land asks its own price (Reed Isle's 100 gold), not that of the listed land viewed
    // before (Storm Isle's 1000000); Reed Isle, left without a lord, is offered and given up.
    [Fact]
    public void T4_a_searched_land_is_robbed_at_its_own_price_after_a_listed_land_was_viewed()
    {
        const string LAND = "UI Root/MainPanel/LandLord(Clone)/Root/";
        mTown.State.arena.lands.Single(l => l.name == "Reed Isle").lordCid = 0;
        Steps steps = mTown.Play("press \"UI Root/MainPanel/MainUI/HallUI/lordLandBtn\"", "until -> E_LC_MSG_RSP_ENTER_UNIONLAND", "wait 0.5",
            "press \"" + LAND + "Rare42Btn\"", "wait 0.5", "press \"" + LAND + "OtherLand/CloseBtn\"", "wait 0.5",
            "press \"" + LAND + "FindBtn\"", "until -> E_LC_MSG_RSP_SEARCH_UNIONLAND found Reed Isle", "wait 2.5",
            "press \"" + LAND + "FoundLandBtn\"", "wait 0.5", "press \"" + LAND + "OtherLand/RobBtn\"",
            "until -> E_LC_MSG_RSP_ROB_LANDLORD Reed Isle has no lord", "wait 0.5", "press \"QueryWithCheckBoxWindow(Clone)/m_cancelBtn\"",
            "until -> E_LC_MSG_RSP_GIVEUP_TAKEN_LAND gave up Reed Isle", "wait 0.5", "press \"" + LAND + "CloseBtn\"", "wait 0.5");
        Assert.Null(steps.Failure);
        Assert.Null(DHBattleMainPanel.instance.LandLordWindowCs);
    }

    // The hero battle's refusal: a reward asked for before one is earned is refused (268) and said so; the window closed again
    // (after the tests before, the activity buttons are
    // unfolded).
    [Fact]
    public void U1_a_hero_battle_reward_not_earned_is_refused()
    {
        string[] lines = From("arena-hero-battle-no-reward.steps", "heroBattleBtn");
        int refused = System.Array.FindIndex(lines, l => l.Contains("refused 268")) + 1;
        Steps steps = mTown.Play(lines.Take(refused).ToArray());
        Assert.Null(steps.Failure);
        Assert.True(mTown.RunUntil(() => Object.FindObjectOfType(typeof(PopupWindow)) != null, 2));
        Assert.Equal(Localization.GetValue("268"), ((PopupWindow)Object.FindObjectOfType(typeof(PopupWindow))).m_tipLabel.text);
        Assert.Null(mTown.Play(lines.Skip(refused).ToArray()).Failure);
        Assert.False(DHHeroBattleWindowCtrl.Self.m_rootPanel.activeSelf);
    }

    // The hero battle joined, Osric met (his copy walks up), beaten: the game over shown with its reward, the
    // battle left; in town the reward taken into the bag, each chest in a slot of its own, and one of them opened.
    [Fact]
    public void U2_the_hero_battle_is_won_and_its_reward_taken()
    {
        string[] lines = From("arena-hero-battle.steps", "heroBattleBtn");
        var me = mTown.State.FindAccount("arena").characters[0];
        int chests = me.bag.Where(i => i.name == "Small Chest").Sum(i => i.amount);
        int over = System.Array.FindIndex(lines, l => l.StartsWith("until -> E_LC_MSG_HEROBATTLE_RSP_GAME_OVER")) + 2;
        Steps steps = mTown.Play(lines.Take(over).ToArray());
        Assert.Null(steps.Failure);
        Assert.True(mTown.Logged("<- HERO_BATTLE_READY"));
        Assert.True(mTown.Logged("-> E_LC_MSG_HEROBATTLE_RSP_NOTIFY_BEGIN"));
        // the result shows the KO's 2.3 s after the client took the game over, which may come after the server sent it
        Assert.True(mTown.RunUntil(() => Object.FindObjectOfType(typeof(TipBagItemPanel)) != null, 5));
        TipBagItemPanel result = (TipBagItemPanel)Object.FindObjectOfType(typeof(TipBagItemPanel));
        Assert.Equal("1", result.lblRank.text);
        steps = mTown.Play(lines.Skip(over).ToArray());
        Assert.Null(steps.Failure);
        Assert.Equal("town", Application.loadedLevelName);
        // each chest in a slot of its own (the client shows no count on a chest); one opened from the bag leaves the others
        Cmd.BagItem[] shown = DHMain.playerFunction.mBagItemList.Where(i => i.name == "Small Chest").ToArray();
        Assert.Equal(Enumerable.Repeat(1, chests + 3), shown.Select(i => i.amount));
        string slot = "press \"UI Root/MainPanel/BagWindowPanel(Clone)/BagPanel/Pages/BagPage0/BagSlot" + (shown[0].bag_index - 100) + "\"";
        RewardsTests.Fold(mTown);
        Assert.Null(mTown.Play("press \"UI Root/MainPanel/MainUI/HallUI/foldBtn\"", "wait 0.5", "press \"UI Root/MainPanel/MainUI/HallUI/bagBtn\"", "wait 0.3", slot, slot,
            "until Small Chest opened", "wait 0.3", "press \"UI Root/MainPanel/BagWindowPanel(Clone)/BackBtn\"").Failure);
        Assert.Equal(Enumerable.Repeat(1, chests + 2), DHMain.playerFunction.mBagItemList.Where(i => i.name == "Small Chest").Select(i => i.amount));
    }

    // The hero battle: the reward of a round won refused for a bag with two free slots (the server's capacity; 226, said so by
    // the window) and kept; taken whole once the Red Potions are sold.
    [Fact]
    public void U3_a_hero_battle_reward_is_refused_for_a_full_bag_and_taken_whole_once_there_is_room()
    {
        var me = mTown.State.FindAccount("arena").characters[0];
        me.player.bag_capacity = me.bag.Count + 2;
        int chests = me.bag.Where(i => i.name == "Small Chest").Sum(i => i.amount);
        RewardsTests.Fold(mTown);
        // the Red Potions sold are in the slot where the tests before left them (the step file's first slot in a fresh run)
        string potions = "BagSlot" + (me.bag.Single(i => i.name == "Red Potion").bag_index - 100) + "\"";
        string[] lines = From("arena-hero-battle-bag-full.steps", "Activity/foldBtn").Select(l => l.Replace("BagSlot0\"", potions)).ToArray();
        int refused = System.Array.FindIndex(lines, l => l.Contains("refused 226")) + 1;
        Assert.Null(mTown.Play(lines.Take(refused).ToArray()).Failure);
        Assert.True(mTown.RunUntil(() => Object.FindObjectOfType(typeof(PopupWindow)) != null, 2));
        Assert.Equal(Localization.GetValue("226"), ((PopupWindow)Object.FindObjectOfType(typeof(PopupWindow))).m_tipLabel.text);
        Assert.Equal(3, me.hero.reward.Sum(i => i.amount));
        Assert.Null(mTown.Play(lines.Skip(refused).ToArray()).Failure);
        Assert.Equal(Enumerable.Repeat(1, chests + 3), DHMain.playerFunction.mBagItemList.Where(i => i.name == "Small Chest").Select(i => i.amount));
        me.player.bag_capacity = 40;
    }

    // The hall's hero battle button counting down a status of 2 s to the battle's opening says it is open, as a
    // status that opens it does (the server's -1800 given back after).
    [Fact]
    public void U4_the_hero_battle_buttons_countdown_that_ends_says_it_is_open()
    {
        if (!DHActivityFoldBtn.Self.m_checkBox.isChecked)
        {
            Assert.Null(mTown.Play("press \"UI Root/MainPanel/MainUI/HallUI/Activity/foldBtn\"", "wait 0.5").Failure);
        }
        DHHeroBattleButton button = DHBattleHallUI.shared().heroBattleBtn.GetComponent<DHHeroBattleButton>();
        Messenger.Broadcast<int>("DLG_NAME_RECEIVED_HERO_BATTLE_STATUS", 2);
        mTown.Play("wait 3");
        Assert.Equal(Localization.GetValue("HERO_BATTLE_BTN_IN"), button.lb_tip.text);
        Messenger.Broadcast<int>("DLG_NAME_RECEIVED_HERO_BATTLE_STATUS", -1800);
    }

    // The hero battle's page opened 2 s before its bracket opens: its countdown that ends opens it (the start button
    // takes a tap and says so), as a page opened on an open bracket is; the window closed again (as is the one U3 left
    // on its rank page, first).
    [Fact]
    public void U5_the_hero_battle_pages_countdown_that_ends_opens_it()
    {
        while (DHHeroBattleWindowCtrl.Self != null && DHHeroBattleWindowCtrl.Self.m_rootPanel.activeSelf)
        {
            Assert.Null(mTown.Play("press \"UI Root/MainPanel/HeroBattleWindow(Clone)/Root/CloseBtn\"", "wait 0.5").Failure);
        }
        if (!DHActivityFoldBtn.Self.m_checkBox.isChecked)
        {
            Assert.Null(mTown.Play("press \"UI Root/MainPanel/MainUI/HallUI/Activity/foldBtn\"", "wait 0.5").Failure);
        }
        mTown.State.arena.heroBattles[0].remainTime = 2;
        Steps steps = mTown.Play("press \"UI Root/MainPanel/MainUI/HallUI/Activity/heroBattleBtn\"", "until -> E_LC_MSG_HEROBATTLE_RSP_GET_INFO level 20-100 closed", "wait 3");
        mTown.State.arena.heroBattles[0].remainTime = -1800;
        Assert.Null(steps.Failure);
        DHHeroBattlePage page = DHHeroBattleWindowCtrl.Self.mPages[0];
        Assert.True(page.m_startBtn.GetComponent<Collider>().enabled);
        Assert.Equal(Localization.GetValue("HERO_BATTLE_BTN_START"), page.lb_startBtn.text);
        Assert.Null(mTown.Play("press \"UI Root/MainPanel/HeroBattleWindow(Clone)/Root/CloseBtn\"", "wait 0.5").Failure);
        Messenger.Broadcast<int>("DLG_NAME_RECEIVED_HERO_BATTLE_STATUS", -1800);
    }

    // The lines of a step file from the one that holds a text (the activity buttons are unfolded by the tests before).
    internal static string[] From(string file, string text)
    {
        string[] lines = System.IO.File.ReadAllLines(System.IO.Path.Combine(System.AppContext.BaseDirectory, "steps", file));
        return lines.Skip(System.Array.FindIndex(lines, l => l.Contains(text))).ToArray();
    }
}

// The gates' own checks: a character of level 1 (the battle jobs' account, past the arena's task)
// finds the arena's button but not the tower's (80), the hero battle's and world boss's (20) or the territory's (30).
public class ArenaGateTests : IClassFixture<ArenaGateTests.Beginner>
{
    public class Beginner : Town
    {
        public Beginner() : base("fighter", string.Empty)
        {
        }
    }

    private readonly Beginner mTown;

    public ArenaGateTests(Beginner town)
    {
        mTown = town;
    }

    [Fact]
    public void A_level_below_the_gates_hides_their_buttons()
    {
        Steps steps = mTown.Play("press \"UI Root/MainPanel/MainUI/HallUI/Activity/foldBtn\"", "press \"UI Root/MainPanel/MainUI/HallUI/foldBtn\"", "wait 0.5",
            "press \"UI Root/MainPanel/MainUI/HallUI/Activity/towerBtn\"");
        Assert.Contains("is hidden", steps.Failure);
        DHBattleHallUI hall = DHBattleHallUI.shared();
        Assert.True(hall.pkBtn.gameObject.activeSelf);
        Assert.False(hall.towerBtn.gameObject.activeSelf);
        Assert.False(hall.bossBtn.gameObject.activeSelf);
        Assert.False(hall.heroBattleBtn.gameObject.activeSelf);
        Assert.False(hall.lordLandBtn.gameObject.activeSelf);
    }
}

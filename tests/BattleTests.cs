extern alias server;
using System.Linq;
using UnityEngine;
using Xunit;
using ServerState = server::GameServer.ServerState;

// The world map and its stages: the town's PvE button, the instance's panel, single mode, into a stage;
// there the potion button: nothing at full hp, then, hurt by the enemy, a potion drunk; then the skill
// button. In name order.
[TestCaseOrderer("SocialTests+ByName", "Tests")]
public class BattleStageTests : IClassFixture<BattleStageTests.InStage>
{
    // The client of the battle jobs' account after the stage steps, in the first stage.
    public class InStage : Town
    {
        public readonly Steps Steps;
        public readonly bool Rated, Described;
        public string Tip;    // the loading screen's tip on the way into the stage

        public InStage() : base("fighter", string.Empty)
        {
            Steps = PlayFile("battle-stage.steps", () => Tip = AsyncLoadingScene.m_instance ? AsyncLoadingScene.m_instance.mTipLabel.text : Tip);
            Rated = Logged("-> E_LC_MSG_BATTLE_GET_WORLD_RATING_INFO_RSP 3 instance(s)");
            Described = Logged("-> E_LC_MSG_BATTLE_GET_SENCE_INFO_RSP instance 930100");
        }
    }

    private readonly InStage mTown;

    public BattleStageTests(InStage town)
    {
        mTown = town;
    }

    [Fact]
    public void A_the_world_map_takes_the_player_into_a_stage()
    {
        Assert.Null(mTown.Steps.Failure);
        Assert.True(mTown.Rated);
        Assert.True(mTown.Described);
        Assert.DoesNotContain("LOADING_SCENE_TIP_", mTown.Tip);
        Assert.Contains(mTown.Tip, Enumerable.Range(1, 21).Select(i => Localization.GetValue("LOADING_SCENE_TIP_" + i)));
        Assert.True(mTown.RunUntil(() => DHAppManager.m_isFinishLoading && Object.FindObjectsOfType(typeof(DHEnemy)).Length > 0, 5));
        Assert.Equal("battle", Application.loadedLevelName);
        Assert.Equal(930101, DHMain.currentScene.m_sceneId);
        Assert.True(DHMain.player.activeInHierarchy);
    }

    [Fact]
    public void B_a_potion_at_full_hp_is_not_drunk()
    {
        Assert.Null(mTown.Steps.Failure);
        Assert.Equal(DHMain.playerFunction.HpMax, DHMain.playerFunction.hp);
        Steps steps = mTown.Play("press \"" + POTION + "\"", "wait 1");
        Assert.Null(steps.Failure);
        Assert.False(mTown.Logged("<- BATTLE_USE_POTION"));
        Assert.Equal(5, DHMain.playerFunction.mBagItemList.Where(i => i.name == "Red Potion").Sum(i => i.amount));
    }

    [Fact]
    public void C_a_potion_heals_the_hurt_player()
    {
        Steps steps = mTown.Play("wait 1", "press \"UI Root/MainPanel/MainUI/BattleUI/skill_base\"", "until strikes back, player hp 480", "wait 0.5");
        Assert.Null(steps.Failure);
        Assert.Equal(480, DHMain.playerFunction.hp);
        steps = mTown.Play("press \"" + POTION + "\"", "until -> E_LC_MSG_BATTLE_RSP_FOR_USE_POTION +20 hp, 4 left", "wait 0.5");
        Assert.Null(steps.Failure);
        Assert.Equal(DHMain.playerFunction.HpMax, DHMain.playerFunction.hp);
        Assert.Equal(4, DHMain.playerFunction.mBagItemList.Where(i => i.name == "Red Potion").Sum(i => i.amount));
    }

    // The character's skill set in the first slot (key 1) is the first skill button's; its hit reported.
    [Fact]
    public void D_the_skill_button_hits_with_its_skill()
    {
        Assert.Equal(11302001, DHMain.playerFunction.AdvancedActionAtIndex(0).Id);
        Steps steps = mTown.Play("wait 0.5", "press \"UI Root/MainPanel/MainUI/BattleUI/skill0\"", "until -> E_LC_MESSAGE_TYPE_BATTLE_RSP_FOR_CLIENT_SKILL_HITTED skill 11302001");
        Assert.Null(steps.Failure);
    }

    // The potion's cooldown: hurt again within the 30 s after the potion, the potion button takes no tap; nothing is sent.
    [Fact]
    public void E_a_potion_within_the_cooldown_is_not_drunk()
    {
        Steps steps = mTown.Play("wait 1", "press \"UI Root/MainPanel/MainUI/BattleUI/skill_base\"", "until strikes back, player hp 480", "wait 0.5");
        Assert.Null(steps.Failure);
        steps = mTown.Play("press \"" + POTION + "\"");
        Assert.Contains("takes no tap", steps.Failure);
        Assert.False(mTown.Logged("<- BATTLE_USE_POTION"));
        Assert.Equal(480, DHMain.playerFunction.hp);
    }

    private const string POTION = "UI Root/MainPanel/MainUI/BattleUI/potionBtn";
}

// A character who has cleared the first stage, so the second one is open to it, but whose level (1) is below that
// stage's (5): the server refuses the scene (856) and the client offers the way back to town.
public class BattleStageLevelTests : IClassFixture<BattleStageLevelTests.Veteran>
{
    public class Veteran : Town
    {
        public Veteran() : base("fighter", string.Empty, state => state.FindAccount("fighter").characters[0].battle.openStage.Add(930102))
        {
        }
    }

    private readonly Veteran mTown;

    public BattleStageLevelTests(Veteran town)
    {
        mTown = town;
    }

    [Fact]
    public void A_stage_above_the_players_level_is_refused()
    {
        Steps steps = mTown.Play(
            "press \"UI Root/MainPanel/MainUI/HallUI/foldBtn\"", "wait 0.5",
            "press \"UI Root/MainPanel/MainUI/HallUI/pveBtn\"", "until -> E_LC_MSG_BATTLE_GET_WORLD_RATING_INFO_RSP", "wait 0.5",
            "press \"UI Root/MainPanel/InstanceMap(Clone)/mapPanel/pages/MapPage(Clone)/drag/items/InstanceMapItem(Clone)/titleBtn\"",
            "until -> E_LC_MSG_BATTLE_GET_SENCE_INFO_RSP", "wait 0.5",
            "press \"UI Root/MainPanel/InstanceMap(Clone)/modePanel/singleBtn\"", "wait 0.5",
            "press \"UI Root/MainPanel/InstanceMap(Clone)/stagePanel/grid/Stage1/btn\"",
            "until -> E_LC_MSG_SYSTEM_INIT_SCENE refused: level 1 < 5", "wait 0.5");
        Assert.Null(steps.Failure);
        Assert.False(DHAppManager.m_isFinishLoading);
        QueryWindow query = (QueryWindow)Object.FindObjectOfType(typeof(QueryWindow));
        Assert.NotNull(query);
        Assert.Equal("Level not requied!", query.m_tipLabel.text);
        steps = mTown.Play("press \"" + PathOf(query.m_confirmBtn1.transform) + "\"", "until -> E_LC_MSG_SYSTEM_INIT_SCENE scene 940200");
        Assert.Null(steps.Failure);
        Assert.True(mTown.RunUntil(() => Steps.CanBegin, 10));
    }

    public static string PathOf(Transform t)
    {
        return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;
    }
}

// The world map's other instances, with the map resources' account (level 1, the third instance open, its
// updateVer newer than the client's): the Shore's instance (level 10) refused by the client's level check; then the
// map resources' update: the resource list from the login server's getMap, its package downloaded and unpacked, the
// new version kept; the instance then goes on to its own request and into its first stage, the last of the stage data,
// whose result opens the next difficulty. In name order.
[TestCaseOrderer("SocialTests+ByName", "Tests")]
public class BattleMapUpdateTests : IClassFixture<BattleMapUpdateTests.Traveller>
{
    public class Traveller : Town
    {
        public Traveller() : base("traveller", string.Empty)
        {
        }
    }

    private readonly Traveller mTown;

    public BattleMapUpdateTests(Traveller town)
    {
        mTown = town;
    }

    // The notice as the instance is pressed (it goes after a second) and no request sent, then the rest of the steps:
    // the map closed.
    [Fact]
    public void A_an_instance_above_the_players_level_is_refused()
    {
        string[] lines = System.IO.File.ReadAllLines(System.IO.Path.Combine(System.AppContext.BaseDirectory, "steps", "battle-instance-level.steps"));
        string[] upToPress = lines.TakeWhile(l => !l.Contains("mapPanel/closeBtn")).ToArray();
        Assert.Null(mTown.Play(upToPress).Failure);
        Assert.False(mTown.Logged("<- battleGetSenceInfo"));
        PopupWindow notice = (PopupWindow)Object.FindObjectOfType(typeof(PopupWindow));
        Assert.NotNull(notice);
        Assert.Equal("Your level is too low for this instance.", notice.m_tipLabel.text);
        Assert.Equal("Lv.10", Object.FindObjectsOfType(typeof(DHInstanceMapItem)).Cast<DHInstanceMapItem>().Single(i => i.mInstanceInfo.mId == 930200).mLevelLabel.text);
        Assert.Null(mTown.Play(lines.Skip(upToPress.Length).ToArray()).Failure);
    }

    [Fact]
    public void B_the_instance_updates_its_map_resources_first_and_enters_its_stage()
    {
        Steps steps = mTown.PlayFile("battle-map-update.steps");
        Assert.Null(steps.Failure);
        Assert.Equal("1.1.0", DHAppManager.mStaIMapResourceVer);
        Assert.Equal("1.1.0", PlayerPrefs.GetString("MapResourceVer1.2"));
        Assert.True(System.IO.File.Exists(System.IO.Path.Combine(DHAppManager.mStaDataPath, "imap.txt")));
        Assert.Null(Object.FindObjectOfType(typeof(DHInstanceMapUpdateWindow)));
        Assert.True(mTown.RunUntil(() => DHAppManager.m_isFinishLoading && Object.FindObjectsOfType(typeof(DHEnemy)).Length > 0, 5));
        Assert.Equal(930301, DHMain.currentScene.m_sceneId);
    }

    // Stage 930301, the last of the stage data, beaten: its result opens the next difficulty at the first stage (the
    // client's openStage list, one entry a difficulty, from the town's INIT_SCENE); the first instance's mode panel
    // offers Normal and Hard, and Hard's first stage is entered at that difficulty.
    [Fact]
    public void C_the_last_stage_opens_the_next_difficulty()
    {
        string hard = null;
        Steps steps = mTown.PlayFile("battle-difficulty.steps", () =>
        {
            GameObject item = GameObject.Find("UI Root/MainPanel/InstanceMap(Clone)/modePanel/difficulty/Difficulty1");
            hard = item != null ? item.GetComponentInChildren<UILabel>().text : hard;
        });
        Assert.Null(steps.Failure);
        Assert.Contains("Hard", hard);
        Assert.Equal(new[] { 930301, 930101 }, mTown.State.FindAccount("traveller").characters[0].battle.openStage);
        Assert.Equal(new[] { 930301, 930101 }, InstanceMapWindowMain.mStaOpenStage);
        Assert.Equal(2, DHMain.roomDefficulty);
        Assert.True(mTown.RunUntil(() => DHAppManager.m_isFinishLoading && Object.FindObjectsOfType(typeof(DHEnemy)).Length > 0, 5));
        Assert.Equal(930101, DHMain.currentScene.m_sceneId);
    }
}

// The fight with the first drop picked up, back to town; then the instance's star reward.
public class BattleFightTests : IClassFixture<BattleFightTests.Fought>
{
    // The client after the fight steps: the stage's waves beaten, its rating shown, the drop picked up.
    public class Fought : Town
    {
        public readonly Steps Steps;
        public readonly bool RatingShown, Answered, Rated, PickedUp;
        public readonly int[] Potions;

        public Fought() : base("fighter", string.Empty)
        {
            // the steps of the file, the rating seen as it shows (it closes itself after a few seconds); one run of
            // them, so that no line comes between two parts
            bool shown = false;
            Steps = PlayFile("battle-fight.steps", () => shown |= DHBattleRatingResultDialog.mSelf != null);
            RatingShown = shown;
            Rated = Logged("-> E_LC_MSG_BATTLE_RESULT_NOTITY stars 2,");
            Answered = Logged("-> E_LC_MESSAGE_TYPE_BATTLE_RSP_FOR_CLIENT_SKILL_HITTED");
            PickedUp = Logged("-> E_LC_MSG_BATTLE_RSP_ITEM_PICK_UP Red Potion into the bag");
            Potions = DHMain.playerFunction.mBagItemList.Where(i => i.name == "Red Potion").Select(i => i.amount).ToArray();
        }
    }

    private readonly Fought mTown;

    public BattleFightTests(Fought town)
    {
        mTown = town;
    }

    [Fact]
    public void The_attack_button_beats_the_stage()
    {
        Assert.Null(mTown.Steps.Failure);
        Assert.True(mTown.Answered);
        Assert.True(mTown.Rated);
        Assert.True(mTown.RatingShown);
        Assert.True(mTown.RunUntil(() => Steps.CanBegin, 10));
    }

    [Fact]
    public void A_star_reward_of_the_instance_goes_into_the_bag()
    {
        Assert.True(mTown.RunUntil(() => Steps.CanBegin, 10));
        if (!DHBattleHallUI.shared().foldBtn.isChecked)
        {
            Assert.Null(mTown.Play("press \"UI Root/MainPanel/MainUI/HallUI/foldBtn\"", "wait 0.5").Failure);
        }
        int items = DHMain.playerFunction.mBagItemList.Count;
        int potions = DHMain.playerFunction.mBagItemList.Where(i => i.name == "Red Potion").Sum(i => i.amount);
        Steps steps = mTown.Play(
            "press \"UI Root/MainPanel/MainUI/HallUI/pveBtn\"", "until -> E_LC_MSG_BATTLE_GET_WORLD_RATING_INFO_RSP", "wait 0.5",
            "press \"UI Root/MainPanel/InstanceMap(Clone)/mapPanel/pages/MapPage(Clone)/drag/items/InstanceMapItem(Clone)/titleBtn\"",
            "until -> E_LC_MSG_BATTLE_GET_SENCE_INFO_RSP instance 930100, 2 star(s)", "wait 0.5",
            "press \"UI Root/MainPanel/InstanceMap(Clone)/modePanel/rewards/template(Clone)\"",
            "until -> E_LC_MSG_BATTLE_REQ_REWARD_RSP reward of 2 star(s)", "wait 0.5");
        Assert.Null(steps.Failure);
        // its three potions join the fighter's stack
        Assert.Equal(items, DHMain.playerFunction.mBagItemList.Count);
        Assert.Equal(potions + 3, DHMain.playerFunction.mBagItemList.Single(i => i.name == "Red Potion").amount);
    }

    // The fighter's 80 experience and the two kills' 20 reach level 1's 100: level 2, with the table's 150 to the next,
    // as the kill's player update carries them.
    [Fact]
    public void The_kills_raise_the_level()
    {
        Assert.Null(mTown.Steps.Failure);
        Assert.Equal(2, DHMain.playerFunction.lv);
        Assert.Equal(0, DHMain.playerFunction.m_currExp);
        Assert.Equal(150, DHMain.playerFunction.m_nextExp);
    }

    [Fact]
    public void A_drop_picked_up_goes_into_the_bag()
    {
        Assert.Null(mTown.Steps.Failure);
        Assert.True(mTown.PickedUp);
        // the one picked up joins the fighter's stack of five
        Assert.Equal(new[] { 6 }, mTown.Potions);
    }
}

// Auto-attack: the battle's hook button starts BTPlayerOnhook, whose PlayerAI trees find each enemy and
// attack it through BLPlayerOnhook's handlers on the real player, until the stage's waves are beaten.
public class BattleHookTests : IClassFixture<BattleHookTests.Fighter>
{
    public class Fighter : Town
    {
        public Fighter() : base("fighter", string.Empty)
        {
        }
    }

    private readonly Fighter mTown;

    public BattleHookTests(Fighter town)
    {
        mTown = town;
    }

    [Fact]
    public void The_hook_button_lets_the_AI_beat_the_stage()
    {
        Steps steps = mTown.PlayFile("battle-hook.steps");
        Assert.Null(steps.Failure);
        // no attack was pressed: the hits are the AI's
        Assert.True(mTown.Logged("<- BATTLE_CLIENT_SKILL_HITTED"));
        Assert.True(mTown.Logged("-> E_LC_MESSAGE_TYPE_BATTLE_SHOW_NPC wave 2/2"));
        Assert.True(mTown.Logged("-> E_LC_MSG_BATTLE_RESULT_NOTITY"));
    }
}

// Death and revival, with the revival's account (two strikes fell it): struck down in the second wave,
// revived free by the death window once its countdown has run, the stage then beaten.
public class BattleReviveTests : IClassFixture<BattleReviveTests.Fragile>
{
    public class Fragile : Town
    {
        public Fragile() : base("fragile", string.Empty)
        {
        }

        protected Fragile(System.Action<ServerState> prepare) : base("fragile", string.Empty, prepare)
        {
        }
    }

    private readonly Fragile mTown;

    public BattleReviveTests(Fragile town)
    {
        mTown = town;
    }

    [Fact]
    public void The_death_window_revives_the_player()
    {
        Steps steps = mTown.PlayFile("battle-revive.steps");
        Assert.Null(steps.Failure);
        Assert.True(mTown.Logged("-> E_LC_MSG_BATTLE_RSP_FOR_REBORN revival 1 here"));
        Assert.True(mTown.Logged("-> E_LC_MSG_BATTLE_RESULT_NOTITY"));
        Assert.Equal(30, DHMain.playerFunction.hp);
        Assert.False(DHMain.playerFunction.PreDead);
        Assert.Equal(1, DHMain.playerFunction.m_rebornCount);
    }
}

// With no free revival left (the state's free revivals 0), the death window's revival costs 20 crystals, which the
// revival's account has not: the window's own check refuses it and nothing is sent.
public class BattleRevivePriceTests : IClassFixture<BattleRevivePriceTests.Broke>
{
    public class Broke : BattleReviveTests.Fragile
    {
        public Broke() : base(state => state.battle.freeReborn = 0)
        {
        }
    }

    private readonly Broke mTown;

    public BattleRevivePriceTests(Broke town)
    {
        mTown = town;
    }

    [Fact]
    public void A_revival_without_its_price_is_refused()
    {
        string[] lines = System.IO.File.ReadAllLines(System.IO.Path.Combine(System.AppContext.BaseDirectory, "steps", "battle-revive.steps"));
        int down = System.Array.FindIndex(lines, l => l.StartsWith("until strikes back, player hp 0")) + 1;
        Steps steps = mTown.Play(lines.Take(down).Concat(new[] { "wait 1", "press \"UI Root/MainPanel/RebornQueryWindow(Clone)/rebornBtn\"", "wait 1" }).ToArray());
        Assert.Null(steps.Failure);
        Assert.False(mTown.Logged("<- BattleReborn"));
        Assert.True(DHMain.playerFunction.PreDead || DHMain.playerFunction.state == DHScripts.DH_CHAR_STATE.kStateDead);
        Assert.Equal(0, DHMain.playerFunction.m_rebornCount);
        Assert.Equal("Revive yourself?\nCost: MONEY [ff0000]20", ((WinOrLostWindow)Object.FindObjectOfType(typeof(WinOrLostWindow))).m_currentRebornCostLabel.text);
    }
}

// Ten falls in one stage, each revived free (the state's free revivals 10; the first bandit takes the ten hits and
// fells the player with each strike back), bring the improve tip back in town (DHTutorialDeadImproveTips): its arrow
// over the improve button.
public class BattleFallsTests : IClassFixture<BattleFallsTests.Faller>
{
    public class Faller : BattleReviveTests.Fragile
    {
        public Faller() : base(state =>
        {
            state.battle.freeReborn = 10;
            state.battle.stages[0].waves[0][0].hp = 1000;
            state.battle.stages[0].waves[0][0].attack = 30;
        })
        {
        }
    }

    private readonly Faller mTown;

    public BattleFallsTests(Faller town)
    {
        mTown = town;
    }

    [Fact]
    public void Ten_falls_bring_the_improve_tip()
    {
        string[] revive = System.IO.File.ReadAllLines(System.IO.Path.Combine(System.AppContext.BaseDirectory, "steps", "battle-revive.steps"));
        string[] fight = System.IO.File.ReadAllLines(System.IO.Path.Combine(System.AppContext.BaseDirectory, "steps", "battle-fight.steps"));
        int inStage = System.Array.FindIndex(revive, l => l.StartsWith("until -> E_LC_MESSAGE_TYPE_BATTLE_SHOW_NPC wave 1")) + 1;
        int wave2 = System.Array.FindIndex(revive, l => l.StartsWith("until -> E_LC_MESSAGE_TYPE_BATTLE_SHOW_NPC wave 2")) + 1;
        int revived = System.Array.FindIndex(revive, l => l.StartsWith("until -> E_LC_MSG_BATTLE_RSP_FOR_REBORN")) + 1;
        int picked = System.Array.FindIndex(fight, l => l.StartsWith("until -> E_LC_MSG_BATTLE_RSP_ITEM_PICK_UP")) + 1;
        // the way in, ten times struck down and revived, back to town
        Steps steps = mTown.Play(revive.Take(inStage).Concat(Enumerable.Repeat(revive.Skip(wave2).Take(revived - wave2), 10).SelectMany(f => f))
            .Concat(fight.Skip(picked)).Concat(new[] { "wait 0.5" }).ToArray());
        Assert.Null(steps.Failure);
        Assert.True(mTown.Logged("-> E_LC_MSG_BATTLE_RSP_FOR_REBORN revival 10 here"));
        Assert.Equal("Falling often? Improve your equipment here.", Forge.Label("UI Root/MainPanel/MainUI/HallUI/Panel_Tutorial_Point_Top(Clone)/Label"));
    }
}

// A drop with the bag full: the fighter's bag of one place holds its potions, the first enemy drops a
// piece of equipment; the drop's own check keeps it on the ground and sends nothing.
public class BattlePickUpFullBagTests : IClassFixture<BattlePickUpFullBagTests.FullBag>
{
    public class FullBag : Town
    {
        public FullBag() : base("fighter", string.Empty, state =>
        {
            state.FindAccount("fighter").characters[0].player.bag_capacity = 1;
            state.battle.stages[0].waves[0][0].drops[0] = new Cmd.BagItem { typeId = 2001, part = 1, name = "Rusty Axe", amount = 1, quality = 1, rqr_lv = 1, meshId = 1, matId = 1 };
        })
        {
        }
    }

    private readonly FullBag mTown;

    public BattlePickUpFullBagTests(FullBag town)
    {
        mTown = town;
    }

    [Fact]
    public void A_drop_with_the_bag_full_stays_on_the_ground()
    {
        string[] lines = System.IO.File.ReadAllLines(System.IO.Path.Combine(System.AppContext.BaseDirectory, "steps", "battle-fight.steps"));
        int rated = System.Array.FindIndex(lines, l => l.StartsWith("until -> E_LC_MSG_BATTLE_RESULT_NOTITY")) + 1;
        Steps steps = mTown.Play(lines.Take(rated).Concat(new[] { "wait 2" }).ToArray());
        Assert.Null(steps.Failure);
        Assert.True(DHMain.playerFunction.BagIsFull());
        Assert.False(mTown.Logged("<- e_cs_battle_item_pick_up"));
        Assert.Single(BattleWindowMain.Self.DropList);
        Assert.True(BattleWindowMain.Self.DropList[0].mDropItemScript.HasEnter);
        Assert.Single(DHMain.playerFunction.mBagItemList);
    }
}

// A potion dropped with the bag full, with the full bag's account (packrat, 15 items in 15 places, five of
// them Red Potions): the client sends the pick-up, as the potion can stack, and it joins the potions' stack.
public class BattlePickUpStackTests : IClassFixture<BattlePickUpStackTests.Packrat>
{
    public class Packrat : Town
    {
        public Packrat() : base("packrat", string.Empty)
        {
        }
    }

    private readonly Packrat mTown;

    public BattlePickUpStackTests(Packrat town)
    {
        mTown = town;
    }

    [Fact]
    public void A_potion_picked_up_with_the_bag_full_joins_its_stack()
    {
        Steps steps = mTown.PlayFile("battle-fight.steps");
        Assert.Null(steps.Failure);
        Assert.True(mTown.Logged("-> E_LC_MSG_BATTLE_RSP_ITEM_PICK_UP Red Potion into the bag"));
        Assert.True(DHMain.playerFunction.BagIsFull());
        Assert.Equal(15, DHMain.playerFunction.mBagItemList.Count);
        Assert.Equal(6, DHMain.playerFunction.mBagItemList.Single(i => i.name == "Red Potion").amount);
    }
}

// The idle hook, with the idle hook's account (the first instance behind it): the hook settings' start
// button, the server's start with the time left, the loop fighting the stage, its status window's close stopping it;
// then, its time used up, the time packs bought. In name order.
[TestCaseOrderer("SocialTests+ByName", "Tests")]
public class BattleIdleHookTests : IClassFixture<BattleIdleHookTests.Seasoned>
{
    public class Seasoned : Town
    {
        public Seasoned() : base("seasoned", string.Empty)
        {
        }
    }

    private readonly Seasoned mTown;

    public BattleIdleHookTests(Seasoned town)
    {
        mTown = town;
    }

    [Fact]
    public void A_the_idle_hook_starts_fights_and_stops()
    {
        Steps steps = mTown.PlayFile("battle-idle-hook.steps");
        Assert.Null(steps.Failure);
        Assert.True(mTown.Logged("-> E_LC_MSG_RSP_UPDATE_HOOK_REMAIN_TIME hook started, 1800 s left"));
        Assert.True(mTown.Logged("<- BATTLE_CLIENT_SKILL_HITTED"));
        Assert.False(DHHookLoop.IsStarted);
        // each stop took its seconds off: the second start sent what the first left, more than the second left; the
        // client counted down from it (its hook loop, once a game second, may have taken one or two off by then)
        int left = mTown.State.FindAccount("seasoned").characters[0].battle.hookTime;
        int second = Enumerable.Range(left + 1, System.Math.Max(0, 1799 - left)).Single(s => mTown.Logged("hook started, " + s + " s left"));
        Assert.InRange(DHHookLoop.TimeRemain, second - 2, second);
    }

    // The dearer pack (100 crystals) with 50: the server's refusal shown, nothing paid.
    [Fact]
    public void B_a_time_pack_beyond_the_crystals_is_refused()
    {
        Steps steps = mTown.Play("press \"UI Root/MainPanel/MainUI/BattleUI/HookSettingBtn\"", "wait 0.5", "press \"HookSettingUI(Clone)/buyTimeBtn\"", "wait 0.5",
            "press \"BuyHookTimeDialag(Clone)/packs/pack2\"", "press \"BuyHookTimeDialag(Clone)/buyBtn\"",
            "until -> E_LC_MSG_RSP_UPDATE_HOOK_REMAIN_TIME refused: too few crystals", "wait 0.5");
        Assert.Null(steps.Failure);
        QueryWindow query = (QueryWindow)Object.FindObjectOfType(typeof(QueryWindow));
        Assert.NotNull(query);
        Assert.Equal("Not enough crystals.", query.m_tipLabel.text);
        Assert.Equal(50, DHPlayer.GetCrystalAmount());
        Assert.Null(mTown.Play("press \"" + BattleStageLevelTests.PathOf(query.m_confirmBtn1.transform) + "\"", "press \"BuyHookTimeDialag(Clone)/closeBtn\"", "wait 0.5").Failure);
    }

    // With no time left (as the idler account of battle-hook-time.steps), the start offers the time packs: the first
    // bought with 10 of the 50 crystals, then the hook starts with its hour.
    [Fact]
    public void C_with_no_time_left_a_time_pack_is_bought()
    {
        mTown.State.FindAccount("seasoned").characters[0].battle.hookTime = 0;
        string[] lines = System.IO.File.ReadAllLines(System.IO.Path.Combine(System.AppContext.BaseDirectory, "steps", "battle-hook-time.steps"));
        Steps steps = mTown.Play(lines.Skip(System.Array.FindIndex(lines, l => l.Contains("HookSettingBtn"))).ToArray());
        Assert.Null(steps.Failure);
        Assert.True(mTown.Logged("-> E_LC_MSG_RSP_UPDATE_HOOK_REMAIN_TIME refused: no hook time"));
        Assert.Equal(40, DHPlayer.GetCrystalAmount());
        Assert.Equal(1, DHHookLoop.HourRemain);
    }
}

// Team: Aldric (account leader) in the first stage invites his friend Wenna (account helper, a second
// client), who agrees from her notice and comes into his stage run: each is shown to the other (CREATE_PC); she stays
// for the stage's result. Then she calls for help from town and comes into his stage so; and his call for help to her in town is refused.
// Last, back to town with a guild teammate adds him as a friend. In name order.
[TestCaseOrderer("SocialTests+ByName", "Tests")]
public class BattleTeamTests : IClassFixture<BattleTeamTests.Leader>
{
    public class Leader : SocialTown
    {
        // Wenna's client of the first test, which stays in his stage for its result
        public Other Wenna;

        public Leader() : base("leader", string.Empty, null)
        {
        }
    }

    private readonly Leader mTown;

    public BattleTeamTests(Leader town)
    {
        mTown = town;
    }

    // Her steps go on to the stage's result (battle-team-result-other.steps), ended in the third test.
    [Fact]
    public void A_an_invited_friend_joins_the_stage()
    {
        mTown.Wenna = mTown.StartOther("helper", "battle-team-result-other.steps");
        Steps steps = mTown.PlayBeside(mTown.Wenna, "battle-team.steps");
        Assert.Null(steps.Failure);
        Assert.True(WennaIsTeammate());
        Assert.True(mTown.WaitFor("-> E_LC_MESSAGE_TYPE_BATTLE_CREATE_PC Aldric"));
    }

    // The stage beaten with Wenna in the run: the friendship after the result is a point for her, his friend.
    [Fact]
    public void A_the_result_gives_friendship_for_a_friend_in_the_run()
    {
        int before = DHMain.playerFunction.mfriendShip;
        Steps steps = mTown.PlayFile("battle-team-result.steps");
        Assert.Null(steps.Failure);
        Assert.Equal(before + 1, DHMain.playerFunction.mfriendShip);
        Assert.Contains("Friendship +1", Object.FindObjectsOfType(typeof(DHNewPromptItem)).Cast<DHNewPromptItem>().Select(p => p.m_textLabel.text));
    }

    // Wenna, in the room as he beats the stage, gets his hits and the deaths with their experience, the next wave, the end
    // of the last (her friendship follows) and her own result, kept in her progress; both earn the team star.
    [Fact]
    public void A_the_teammate_gets_the_stage_and_its_result()
    {
        Assert.True(0 == mTown.End(mTown.Wenna, 120), mTown.Wenna.Output);
        var wenna = mTown.State.FindAccount("helper").characters[0];
        var aldric = mTown.State.FindAccount("leader").characters[0];
        Assert.Equal(20, wenna.player.curr_exp);
        Assert.Equal(new[] { 1, 1, 1 }, wenna.battle.stars[930101].Take(3));
        Assert.Equal(1, aldric.battle.stars[930101][2]);
        Assert.Equal(930102, wenna.battle.openStage[0]);
    }

    // Call for help: Wenna, in town, picks her friend Aldric in his stage from the social window and presses Help;
    // she comes into his run of the stage, shown to him as his teammate.
    [Fact]
    public void B_a_friend_called_for_help_joins_the_stage()
    {
        BackToTown();
        SocialTown.Other wenna = mTown.StartOther("helper", "battle-team-help-other.steps");
        Steps steps = mTown.PlayFile("battle-team-help.steps");
        Assert.True(0 == mTown.End(wenna), wenna.Output);
        Assert.Null(steps.Failure);
        Assert.True(WennaIsTeammate());
    }

    // Help called to a friend who is in town, in no stage: the server refuses (319), the client prompts it.
    [Fact]
    public void C_help_to_a_friend_in_no_stage_is_refused()
    {
        BackToTown();
        SocialTown.Other wenna = mTown.StartOther("helper", "battle-team-help-refused-other.steps");
        const string SOCIAL = "UI Root/MainPanel/SocialWindow(Clone)/Root";
        Steps steps = mTown.Play("until -> E_LC_MSG_SOCIAL_RSP_GET_ATTENTION_LIST",
            "press \"UI Root/MainPanel/MainUI/HallUI/foldBtn\"", "wait 0.5",
            "press \"UI Root/MainPanel/MainUI/HallUI/socialBtn\"", "until -> E_LC_MSG_SOCIAL_RSP_GET_ATTENTION_LIST", "wait 0.5",
            "press \"" + SOCIAL + "/FriendTab/Friends/Table/0\"", "until -> E_LC_MSG_SOCIAL_RSP_GET_PC_INFO", "wait 0.5",
            "press \"UI Root/MainPanel/SocialSelectionWindow(Clone)/Root/Help\"", "until -> E_LC_MSG_BATTLE_INVITE_RSP_WANNA_JOIN code 319", "wait 0.5");
        Assert.True(0 == mTown.End(wenna), wenna.Output);
        Assert.Null(steps.Failure);
        Assert.Contains("Your friend is in no stage.", Object.FindObjectsOfType(typeof(DHNewPromptItem)).Cast<DHNewPromptItem>().Select(p => p.m_textLabel.text));
        Assert.Equal("town", Application.loadedLevelName);
    }

    // The kick: Aldric, with Wenna in his stage, kicks her from her friend button's panel; with nobody else to vote it
    // passes at once: her client goes back to town (her steps), his prompts it and takes her off his team.
    [Fact]
    public void D_a_teammate_is_kicked_out_of_the_stage()
    {
        BackToTown();
        SocialTown.Other wenna = mTown.StartOther("helper", "battle-team-kicked-other.steps");
        Steps steps = mTown.PlayFile("battle-team.steps");
        Assert.Null(steps.Failure);
        steps = mTown.PlayFile("battle-team-kick.steps");
        Assert.True(0 == mTown.End(wenna), wenna.Output);
        Assert.Null(steps.Failure);
        string[] prompts = Object.FindObjectsOfType(typeof(DHNewPromptItem)).Cast<DHNewPromptItem>().Select(p => p.m_textLabel.text).ToArray();
        Assert.Contains("The player was kicked out.", prompts);
        Assert.Contains("Wenna has left the team.", prompts);
    }

    // Back to town with a teammate and "Add my teammates as friends" ticked: Hollis (account comrade), of Aldric's guild
    // and not his friend, invited from the invite button's guild tab, is on Aldric's friend list after the confirm, and
    // Hollis's client, still in the stage, takes the new-friend notice (his steps).
    [Fact]
    public void E_back_to_town_adds_a_guild_teammate_as_a_friend()
    {
        BackToTown();
        SocialTown.Other hollis = mTown.StartOther("comrade", "battle-team-back-other.steps");
        Steps steps = mTown.PlayBeside(hollis, "battle-team-back.steps");
        Assert.True(0 == mTown.End(hollis), hollis.Output);
        Assert.Null(steps.Failure);
        Assert.Contains(5800002L, mTown.State.FindAccount("leader").characters[0].friends);
    }

    // Wenna (5800001) shown in Aldric's stage as his teammate.
    private bool WennaIsTeammate()
    {
        return mTown.RunUntil(() => TeamWindowMain.m_staTeamerList.Cast<GameObject>().Any(o => o != null && o.activeInHierarchy && o.GetComponent<DHPassiveRole>().cid == 5800001), 3);
    }

    // The leader back in town from the stage of the test before (the town button asks first: with a teammate, in
    // the window that also offers to add the teammates as friends, whose texts are read), the social window of the
    // test before closed, the function buttons folded as a new town has them.
    private void BackToTown()
    {
        foreach (string close in new[] { "SocialSelectionWindow(Clone)/Root/CloseBtn", "SocialWindow(Clone)/Root/CloseBtn" })
        {
            if (GameObject.Find("UI Root/MainPanel/" + close) != null)
            {
                Assert.Null(mTown.Play("press \"UI Root/MainPanel/" + close + "\"", "wait 0.5").Failure);
            }
        }
        if (Application.loadedLevelName == "battle")
        {
            const string TEAM = "BackToTownQueryWindow_UI Root (2D)(Clone)/";
            bool team = BattleWindowMain.mTeamersCidList.Count > 0;
            Assert.Null(mTown.Play("press \"UI Root/MainPanel/MainUI/BattleUI/townBtn\"", "wait 0.5").Failure);
            if (team)
            {
                Assert.Equal(new[] { "Back to town", "Leave the stage and go back to town?", "Add my teammates as friends", "OK", "Cancel" },
                    new[] { "m_titleLabel", "m_tipLabel", "mCheckBox/Label", "m_confirmBtn/Label", "m_cancelBtn/Label" }.Select(l => GameObject.Find(TEAM + l).GetComponent<UILabel>().text));
            }
            Assert.Null(mTown.Play("press \"" + (team ? TEAM + "m_confirmBtn" : "QueryWindow(Clone)/TwoBtn/ConfirmBtn") + "\"",
                "until -> E_LC_MSG_SYSTEM_INIT_SCENE scene 940200").Failure);
        }
        Assert.True(mTown.RunUntil(() => Steps.CanBegin, 10));
        if (DHBattleHallUI.shared().foldBtn.isChecked)
        {
            Assert.Null(mTown.Play("press \"UI Root/MainPanel/MainUI/HallUI/foldBtn\"", "wait 0.5").Failure);
        }
    }
}

// The battle guides, with the battle guides' account (on task 71000010): on the walk of
// battle-guides.steps the tasks' steps begin each guide's tutorial: the hero's look lent for the first battle (guide
// 20: its pieces and attack combo of 7, which the enemies' hits leave, its skills' keys 2 to 4 taking a tap, a lent
// skill's hit) and given back (21), the arrows of the first battle (9), of the move tip (14), at the place to go (10)
// and over the town button (1), and the ways back to town (11, then 1's, with no question). Then, in the written
// order, the task line goes on in town (TownFeatureTests).
[TestCaseOrderer("WrittenOrder", "Tests")]
public class BattleGuidesTests : IClassFixture<BattleGuidesTests.Recruit>
{
    public class Recruit : Town
    {
        public Recruit() : base("recruit", string.Empty)
        {
        }
    }

    private readonly Recruit mTown;

    public BattleGuidesTests(Recruit town)
    {
        mTown = town;
    }

    // The stage panel on the first battle's task (stage 930101, open): the task's stage is highlighted with no lock
    // mask; the panels are closed again for the guides' steps.
    [Fact]
    public void A_the_tasks_open_stage_is_highlighted_without_the_lock_mask()
    {
        const string MAP = "UI Root/MainPanel/InstanceMap(Clone)";
        Steps steps = mTown.Play("press \"UI Root/MainPanel/MainUI/HallUI/foldBtn\"", "wait 0.5",
            "press \"UI Root/MainPanel/MainUI/HallUI/pveBtn\"", "until -> E_LC_MSG_BATTLE_GET_WORLD_RATING_INFO_RSP", "wait 0.5",
            "press \"" + MAP + "/mapPanel/pages/MapPage(Clone)/drag/items/InstanceMapItem(Clone)/titleBtn\"", "until -> E_LC_MSG_BATTLE_GET_SENCE_INFO_RSP", "wait 0.5",
            "press \"" + MAP + "/modePanel/singleBtn\"", "wait 0.5");
        Assert.Null(steps.Failure);
        DHInstanceStageItem stage = GameObject.Find(MAP + "/stagePanel/grid/Stage0").GetComponent<DHInstanceStageItem>();
        string shown = stage.mStageId + (stage.mIsLock ? " locked" : " open") + (stage.transform.Find("StageHilitedHints(Clone)") != null ? " highlighted" : "")
            + (stage.m_lockMask.enabled ? " masked" : "");
        Assert.Null(mTown.Play("press \"" + MAP + "/stagePanel/closeBtn\"", "press \"" + MAP + "/modePanel/closeBtn\"",
            "press \"" + MAP + "/mapPanel/closeBtn\"", "press \"UI Root/MainPanel/MainUI/HallUI/foldBtn\"", "wait 0.5").Failure);
        Assert.Equal("930101 open highlighted", shown);
    }

    [Fact]
    public void Each_battle_guide_begins_on_its_tasks_step()
    {
        System.Collections.Generic.List<string> arrows = new System.Collections.Generic.List<string>();
        int lent = 0;
        bool lv0 = false;
        System.Collections.Generic.List<string> looks = new System.Collections.Generic.List<string>();
        System.Collections.Generic.List<string> backs = new System.Collections.Generic.List<string>();
        Steps steps = mTown.PlayFile("battle-guides.steps", () =>
        {
            // once guide 21 gave the look back (the task after, 71000011, taken): the model's wing (its mesh, + with its
            // model) and keys 1 to 4 (their sprites, + when they take a tap; their actions), in each scene after
            if (DHTaskManager.getTaskId(DHTaskManager.DHTaskKind.eMainTask) >= 71000011)
            {
                DHPlayer player = DHMain.playerFunction;
                string back = Application.loadedLevelName + " wing " + player.m_currentEquipment["wing"].mesh_id + (player.m_equipmentModel[5] != null ? "+" : "-")
                    + " keys[" + string.Join(",", Enumerable.Range(0, 4).Select(i => DHBattleSkillButtons.GetSkillBtnByIndex(i)).Select(b => b.m_skillBtn.normalSprite + (b.collider.enabled ? "+" : "-")))
                    + "] act[" + string.Join(",", Enumerable.Range(0, 4).Select(i => player.AdvancedActionAtIndex(i)?.Id.ToString() ?? "-")) + "]";
                if (backs.LastOrDefault() != back)
                {
                    backs.Add(back);
                }
            }
            lent = System.Math.Max(lent, DHMain.playerFunction.MaxNormalAttack);
            lv0 |= DHMain.playerFunction.lv == 0;
            // the lent look (guide 20) after the enemies' hit replies, which carry the character's own: attack count, pieces
            string look = DHMain.playerFunction.MaxNormalAttack + " " + string.Join(",", DHMain.playerFunction.mEquipmentList.Select(p => p.ser_id + ":" + p.strength_lv));
            if (DHTutorial01.isChangedPlayer && mTown.Logged("-> E_LC_MESSAGE_TYPE_BATTLE_RSP_FOR_CLIENT_SKILL_HITTED") && !looks.Contains(look))
            {
                looks.Add(look);
            }
            foreach (UILabel label in Object.FindObjectsOfType(typeof(UILabel)))
            {
                string arrow = label.transform.parent.name;
                if (Application.loadedLevelName == "battle" && (arrow.StartsWith("Panel_Tutorial_Point") || arrow.StartsWith("ArrowTip")) && !arrows.Contains(label.text))
                {
                    arrows.Add(label.text);
                }
            }
        });
        Assert.Null(steps.Failure);
        Assert.Equal(7, lent);
        Assert.Equal(new[] { "7 1:60,2:60,3:60,4:60,5:60,6:60" }, looks);
        Assert.False(lv0);
        Assert.False(DHTutorial01.isChangedPlayer);
        // the lent wing off the model and keys 2 to 4 emptied, after the stage, in town, in the second stage
        Assert.Equal(new[] { "battle", "town", "battle", "town" }.Select(scene => scene + " wing 0- keys[11302001+,skill_slot-,skill_slot-,skill_slot-] act[11302001,-,-,-]"), backs);
        Assert.Equal(new[] { "Drag here to move.", "Tap here to attack.", "Now tap here to use your skill.", "You can move again: drag here.",
            "Go here.", "Tap here to go back to town." }, arrows);
        Assert.True(mTown.Logged("portal to scene 940200 type 2"));   // 11's way (DHBackToTown.backToTown)
        Assert.True(mTown.Logged("portal to scene 940200 type 0"));   // 1's (BattleWindowMain.BackToHall)
        Assert.True(mTown.Logged("-> E_LC_MSG_SYSTEM_FINISH_TASK task 71000012"));
        Assert.Equal("town", Application.loadedLevelName);
    }

    // Back in town, the go button's guide (13) shows the task panel that the first battle's tutorial hid, with its arrow
    // over the go button, which walks to the Elder; then each task's talk ends with its feature's opening tutorial, up to
    // the arena's, and the task after the line (71000100) comes.
    [Fact]
    public void Back_in_town_the_go_buttons_guide_leads_on_and_each_task_opens_its_feature_by_its_tutorial()
    {
        int exceptions = PlayerLoop.Exceptions.Count;
        System.Collections.Generic.List<string> seen = new System.Collections.Generic.List<string>();
        Steps steps = mTown.PlayFile("town-task-features-after-battles.steps", TownFeatureTests.TutorialsSeen(seen));
        Assert.Null(steps.Failure);
        Assert.Equal(new[] { "DHTutorialGuideMission", "Tap Go to head for your task.",
            "DHTutorialInheritOpen", "A new forge function is open.", "DHTutorialInlayOpen", "A new forge function is open: inlaying.",
            "DHTutorial07", "A new forge function is open: forging.", "DHTutorialCleanAttrOpen", "A new forge function is open: cleaning.",
            "DHTutorialStallOpen", "A new function is open: the stall.", "DHTutorialRecycleOpen", "A new forge function is open: salvaging.",
            "DHTutorialPkOpen", "A new function is open: the arena." }, seen);
        Assert.Equal(71000100, DHTaskManager.getTaskId(DHTaskManager.DHTaskKind.eMainTask));
        Assert.True(DHTaskManager.checkIfOpenInherit() && DHTaskManager.checkIfOpenPk());
        Assert.Equal(exceptions, PlayerLoop.Exceptions.Count);
    }
}

extern alias server;
using System.Linq;
using UnityEngine;
using Xunit;
using Character = server::GameServer.Character;

// The growth area's client: the smith account's character, of level 100 and past the main tasks that open skills,
// improve, inlay, forge, clean attributes, salvage and inherit (data/server/state.json).
public class Forge : Town
{
    public Forge() : base("smith", "Smith")
    {
    }

    public Character Smith
    {
        get { return State.AllCharacters().First(c => c.player.name == "Smith"); }
    }

    public static string Label(string path)
    {
        return GameObject.Find(path).GetComponent<UILabel>().text;
    }
}

// Equipment and growth: each job's steps on the smith's client in town, in the order
// written (a job's steps find the items the jobs before it left), and the error paths the jobs' own code checks.
[TestCaseOrderer("WrittenOrder", "Tests")]
public class GrowthTests : IClassFixture<Forge>
{
    private readonly Forge mForge;

    public GrowthTests(Forge forge)
    {
        mForge = forge;
        Fold();
    }

    // A step file starts with the town's function buttons folded, as a player finds them.
    private void Fold()
    {
        if (DHBattleHallUI.shared().foldBtn.isChecked)
        {
            Assert.Null(mForge.Play("press \"UI Root/MainPanel/MainUI/HallUI/foldBtn\"", "wait 0.5").Failure);
        }
    }

    // The lines of a step file before (or from) the first line that holds marker.
    private static string[] Part(string file, string marker, bool before)
    {
        string[] lines = System.IO.File.ReadAllLines(System.IO.Path.Combine(System.AppContext.BaseDirectory, "steps", file));
        return (before ? lines.TakeWhile(l => !l.Contains(marker)) : lines.SkipWhile(l => !l.Contains(marker))).ToArray();
    }

    [Fact]
    public void Skills_are_learned_put_on_a_key_and_improved()
    {
        Steps steps = mForge.PlayFile("growth-skills.steps");
        Assert.True(steps.Failure == null, steps.Failure);
        Cmd.Skill cleave = mForge.Smith.player.skill.Single(s => s.id == 12314005);
        Assert.Equal(2, cleave.level);
        Assert.Equal(1, cleave.key);
        Assert.Null(DHSkillWindowController.m_self);
    }

    // The skill window's preview lays its floor's material (a blank placeholder of the art) with no exception, and
    // the skill's level lines show as text: an active skill's cooldown, a passive one's lasting effect and what it
    // gives (its type's text with its value).
    [Fact]
    public void The_skill_window_opens_with_no_exception_and_its_lines_as_text()
    {
        const string SKILL = "UI Root/MainPanel/SkillWindow(Clone)/";
        Steps steps = mForge.Play(Part("growth-skills.steps", "Detail/Improve", true));
        Assert.True(steps.Failure == null, steps.Failure);
        Assert.False(mForge.Logged("Exception in DHSkillShowController"));
        Assert.Equal("Cooldown 10 s", GameObject.Find(SKILL + "Detail/CurrLv").GetComponent<DHSkillLvAttr>().mCDLabel.text);
        Assert.Null(mForge.Play("press \"" + SKILL + "Tabs/Passive\"").Failure);
        Assert.Equal("Always in effect", GameObject.Find(SKILL + "Detail/CurrLv").GetComponent<DHSkillLvAttr>().mCDLabel.text);
        Assert.Equal("Passive: HP +5%", GameObject.Find(SKILL + "Detail/CurrLv").GetComponent<DHSkillLvAttr>().mMainAttrLabel.text);
        Assert.Null(mForge.Play(Part("growth-skills.steps", "BackBtn", false)).Failure);
    }

    // Cleave's third level needs two Cleave Books and the smith has one: the window shows them, the improve offers to buy
    // the missing one, whose confirm levels up taking the book and the price (300 and the book's 100); with the
    // auto-buy switch on the fourth buys both at once (400 and 200); short of gold the fifth is refused.
    [Fact]
    public void Skill_books_are_shown_bought_and_taken_by_the_level_up()
    {
        const string SKILL = "UI Root/MainPanel/SkillWindow(Clone)/";
        long gold = mForge.Smith.player.gold;
        Steps steps = mForge.Play(Part("growth-skill-books.steps", "BuyQueryWindow", true));
        Assert.True(steps.Failure == null, steps.Failure);
        Assert.Equal("[FF0000]1[-]/2", GameObject.Find(SKILL + "Detail/Book").GetComponent<DHSkillBookItem>().m_ownAndNeed.text);
        Assert.Equal("Not enough skill books. Buy the missing ones?", Forge.Label("BuyQueryWindow(Clone)/m_tipLabel"));
        Assert.Equal("Price: GOLD100", Forge.Label("BuyQueryWindow(Clone)/mCostLabel"));
        steps = mForge.Play(Part("growth-skill-books.steps", "BuyQueryWindow", false).TakeWhile(l => !l.Contains("Supply/Auto")).ToArray());
        Assert.True(steps.Failure == null, steps.Failure);
        Assert.Equal(3, mForge.Smith.player.skill.Single(s => s.id == 12314005).level);
        Assert.DoesNotContain(mForge.Smith.bag, i => i.name == "Cleave Book");
        Assert.Null(DHMain.playerFunction.BagListFindItemById(900115));
        Assert.Equal(gold - 400, DHPlayer.GetGoldAmount());
        steps = mForge.Play(Part("growth-skill-books.steps", "Supply/Auto", false).TakeWhile(l => !l.Contains("BackBtn")).ToArray());
        Assert.True(steps.Failure == null, steps.Failure);
        Assert.Equal(4, mForge.Smith.player.skill.Single(s => s.id == 12314005).level);
        Assert.Equal(gold - 1000, DHPlayer.GetGoldAmount());
        // the level's 500 and the books' 200 are more than the server's gold
        mForge.Smith.player.gold = 699;
        steps = mForge.Play("press \"" + SKILL + "Detail/Improve\"", "until -> E_LC_MSG_HALL_RSP_FOR_SKILL_IMPROVE refused, code 235");
        mForge.Smith.player.gold = gold - 1000;
        Assert.True(steps.Failure == null, steps.Failure);
        Assert.Equal("Not enough gold.", DHUtils.mStaQueryWindowControl.m_tipLabel.text);
        Assert.Equal(4, mForge.Smith.player.skill.Single(s => s.id == 12314005).level);
        Assert.Null(mForge.Play(new[] { "press \"QueryWindow(Clone)/OneBtn/ConfirmBtn\"" }.Concat(Part("growth-skill-books.steps", "BackBtn", false)).ToArray()).Failure);
    }

    [Fact]
    public void Improve_raises_the_piece_one_level_for_gold_and_stones()
    {
        long gold = mForge.Smith.player.gold;
        int stones = mForge.Smith.player.stone;
        Steps steps = mForge.PlayFile("growth-improve.steps");
        Assert.True(steps.Failure == null, steps.Failure);
        Cmd.BagItem helm = mForge.Smith.player.equipArr.Single(i => i.ser_id == 900002);
        Assert.Equal(1, helm.strength_lv);
        Assert.Equal(gold - 100, mForge.Smith.player.gold);
        Assert.Equal(stones - 1, mForge.Smith.player.stone);
        Assert.Equal(1, DHMain.playerFunction.EquipListFindItemById(900002).strength_lv);
    }

    // The window keeps the worn piece that the player's updates change in place: after two more improvements it
    // shows the piece's new level, its attribute lines with their values, and quotes the next one's price.
    [Fact]
    public void After_two_improvements_the_window_shows_the_new_level_and_price()
    {
        const string IMPR = "UI Root/MainPanel/BagWindowPanel(Clone)/Improvement/";
        Steps steps = mForge.Play(Part("growth-improve-again.steps", "BackBtn", true));
        Assert.True(steps.Failure == null, steps.Failure);
        Assert.Equal(3, mForge.Smith.player.equipArr.Single(i => i.ser_id == 900002).strength_lv);
        Assert.Equal("Smith's Helm [99FF33]+3", Forge.Label(IMPR + "Attrs/Name1"));
        Assert.Equal("Smith's Helm [99FF33]+4", Forge.Label(IMPR + "Attrs/Name2"));
        Assert.Equal("400", Forge.Label(IMPR + "Price/Gold/Label"));
        // an attribute line: the affix's text from the language table with the value, and the next level's value
        Assert.Equal("Vitality:+33 [99FF33](34)", Forge.Label(IMPR + "Attrs/attr0"));
        Assert.Null(mForge.Play(Part("growth-improve-again.steps", "BackBtn", false)).Failure);
    }

    // The bag window's character panel wakes with the player's model (a blank placeholder of its art). The tip for
    // a piece of a part not worn (DHTutorialEQTips: the armour) reads its sentence over the bag button, then over the piece.
    [Fact]
    public void The_character_panel_wakes_with_the_players_model()
    {
        Steps steps = mForge.Play("press \"UI Root/MainPanel/MainUI/HallUI/foldBtn\"", "wait 0.5");
        Assert.True(steps.Failure == null, steps.Failure);
        Assert.Equal("You have new equipment: open your bag.", Forge.Label("UI Root/MainPanel/MainUI/HallUI/Panel_Tutorial_Point_Top(Clone)/Label"));
        steps = mForge.Play("press \"UI Root/MainPanel/MainUI/HallUI/bagBtn\"", "wait 0.3");
        Assert.True(steps.Failure == null, steps.Failure);
        Assert.Equal("Tap the new piece and wear it.", Forge.Label("UI Root/MainPanel/BagWindowPanel(Clone)/BagPanel/Panel_Tutorial_Point_Buttom(Clone)/Label"));
        Assert.False(mForge.Logged("Exception in DHBagWindowCharPanel.Awake"));
        Assert.NotNull(((DHBagWindowCharPanel)Object.FindObjectOfType(typeof(DHBagWindowCharPanel))).GetAvatar());
        Assert.Null(mForge.Play("press \"UI Root/MainPanel/BagWindowPanel(Clone)/BackBtn\"", "press \"UI Root/MainPanel/MainUI/HallUI/foldBtn\"", "wait 0.5").Failure);
    }

    // The window's header shows gold of 10000 or more in ten thousands, with its unit from the language table (the
    // key showed raw before).
    [Fact]
    public void The_headers_gold_shows_its_unit_as_text()
    {
        Steps steps = mForge.Play("press \"UI Root/MainPanel/MainUI/HallUI/foldBtn\"", "wait 0.5", "press \"UI Root/MainPanel/MainUI/HallUI/bagBtn\"", "wait 0.3");
        Assert.True(steps.Failure == null, steps.Failure);
        Assert.Equal(DHPlayer.GetGoldAmount() / 10000 + "\u00d710k", Forge.Label("UI Root/MainPanel/BagWindowPanel(Clone)/Header/Money/Gold"));
        Assert.Null(mForge.Play("press \"UI Root/MainPanel/BagWindowPanel(Clone)/BackBtn\"", "press \"UI Root/MainPanel/MainUI/HallUI/foldBtn\"", "wait 0.5").Failure);
    }

    [Fact]
    public void A_piece_of_low_quality_cannot_be_salvaged()
    {
        const string BAG = "UI Root/MainPanel/BagWindowPanel(Clone)/";
        Steps steps = mForge.Play(Part("growth-salvage.steps", "BagSlot0", true));
        Assert.True(steps.Failure == null, steps.Failure);
        steps = mForge.Play("press \"" + BAG + "BagPanel/Pages/BagPage0/BagSlot1\"", "press \"" + BAG + "BagPanel/Pages/BagPage0/BagSlot1\"", "wait 0.3");
        Assert.True(steps.Failure == null, steps.Failure);
        Assert.False(mForge.Logged("<- 5960"));
        Assert.Equal("This piece cannot be salvaged.", DHUtils.mStaPopupWindow.m_tipLabel.text);
        mForge.Play(Part("growth-salvage.steps", "BackBtn", false));
    }

    [Fact]
    public void Salvage_breaks_a_piece_into_its_material()
    {
        Steps steps = mForge.PlayFile("growth-salvage.steps");
        Assert.True(steps.Failure == null, steps.Failure);
        Assert.DoesNotContain(mForge.Smith.bag, i => i.ser_id == 900101);
        Assert.Contains(mForge.Smith.bag, i => i.name == "Essence" && i.amount == 4);
        Assert.Contains("You got:EssenceX4", Object.FindObjectsOfType(typeof(DHNewPromptItem)).Cast<DHNewPromptItem>().Select(p => p.m_textLabel.text));
        Assert.Null(DHMain.playerFunction.BagListFindItemById(900101));
    }

    [Fact]
    public void Refining_smelts_the_quick_put_pieces_into_stones()
    {
        int stones = mForge.Smith.player.stone;
        Steps steps = mForge.PlayFile("growth-refine.steps");
        Assert.True(steps.Failure == null, steps.Failure);
        Assert.DoesNotContain(mForge.Smith.bag, i => i.ser_id == 900102);
        Assert.Equal(stones + 1, mForge.Smith.player.stone);
        Assert.Equal(stones + 1, DHPlayer.GetStoneAmount());
    }

    [Fact]
    public void Four_gems_merge_into_one_of_the_next_level()
    {
        Steps steps = mForge.PlayFile("growth-forge.steps");
        Assert.True(steps.Failure == null, steps.Failure);
        Assert.Equal(8, mForge.Smith.bag.Single(i => i.ser_id == 900103).amount);
        Cmd.BagItem merged = mForge.Smith.bag.Single(i => i.name == "Ruby" && i.itemLv == 2);
        Assert.Equal("S20", merged.attr);
        Assert.Equal(1, DHMain.playerFunction.BagListFindItemById(merged.ser_id).amount);
    }

    [Fact]
    public void Fewer_than_four_gems_cannot_be_merged()
    {
        const string BAG = "UI Root/MainPanel/BagWindowPanel(Clone)/";
        // the merged ruby of the test before lies in the second bag slot, alone
        Steps steps = mForge.Play(Part("growth-forge.steps", "BagSlot2", true));
        Assert.True(steps.Failure == null, steps.Failure);
        Assert.Equal(1, DHUIBagPanel.mStaBagPanelSelf.FindBagItem(101).Item.m_bagItem.amount);
        steps = mForge.Play("press \"" + BAG + "BagPanel/Pages/BagPage0/BagSlot1\"", "press \"" + BAG + "BagPanel/Pages/BagPage0/BagSlot1\"", "wait 0.3",
            "press \"" + BAG + "Synthesis/GemPanel/SynthesisBtn\"");
        Assert.Contains("takes no tap", steps.Failure);
        Assert.False(mForge.Logged("<- 5600"));
        mForge.Play(Part("growth-forge.steps", "BackBtn", false));
    }

    [Fact]
    public void A_plan_and_two_pieces_forge_one_of_the_next_quality()
    {
        Steps steps = mForge.PlayFile("growth-forge-equipment.steps");
        Assert.True(steps.Failure == null, steps.Failure);
        Assert.DoesNotContain(mForge.Smith.bag, i => i.ser_id == 900110 || i.ser_id == 900111 || i.ser_id == 900112);
        Cmd.BagItem ring = mForge.Smith.bag.Single(i => i.name == "Copper Ring");
        Assert.Equal(3, ring.quality);
        Assert.Equal(3, DHMain.playerFunction.BagListFindItemById(ring.ser_id).quality);
        Assert.Equal(1, DHAppManager.mStaBuyInsuranceChecked);
    }

    // The client's CanSynthesis lets a plan and one piece forge; the server forges them.
    [Fact]
    public void A_plan_and_one_piece_forge_one_of_the_next_quality()
    {
        Steps steps = mForge.PlayFile("growth-forge-one-piece.steps");
        Assert.True(steps.Failure == null, steps.Failure);
        Assert.DoesNotContain(mForge.Smith.bag, i => i.ser_id == 900113 || i.ser_id == 900114);
        Cmd.BagItem ring = mForge.Smith.bag.Single(i => i.name == "Iron Ring");
        Assert.Equal(3, ring.quality);
        Assert.Equal(3, DHMain.playerFunction.BagListFindItemById(ring.ser_id).quality);
    }

    [Fact]
    public void Inherit_moves_the_strengthen_level_to_the_new_piece()
    {
        long gold = mForge.Smith.player.gold;
        Steps steps = mForge.PlayFile("growth-inherit.steps");
        Assert.True(steps.Failure == null, steps.Failure);
        Assert.Equal(0, mForge.Smith.bag.Single(i => i.ser_id == 900108).strength_lv);
        Assert.Equal(4, mForge.Smith.bag.Single(i => i.ser_id == 900109).strength_lv);
        // the client's bag takes the change on the code its windows call success (344)
        Assert.Equal(4, DHMain.playerFunction.BagListFindItemById(900109).strength_lv);
        // the values its four levels brought move with them (D8 + 4, D30 + 4)
        Assert.Equal("D8", mForge.Smith.bag.Single(i => i.ser_id == 900108).attr);
        Assert.Equal("D34Q2", DHMain.playerFunction.BagListFindItemById(900109).attr);
        Assert.Equal(gold - 400, DHPlayer.GetGoldAmount());
    }

    [Fact]
    public void Clean_rerolls_the_unlocked_attributes_and_saves_them()
    {
        long crystals = mForge.Smith.player.money;
        long gold = mForge.Smith.player.gold;
        Steps steps = mForge.Play(Part("growth-clean.steps", "CleanBtn", true));
        Assert.True(steps.Failure == null, steps.Failure);
        // the window adds the lock's price to the clean's gold price (200 + 5)
        Assert.Equal("205", Forge.Label("UI Root/MainPanel/BagWindowPanel(Clone)/CleanAttr/Price/Gold/Label"));
        steps = mForge.Play(Part("growth-clean.steps", "CleanBtn", false));
        Assert.True(steps.Failure == null, steps.Failure);
        Assert.True(mForge.Logged("(1 locked)"));
        // the helm (V30A15, improved three times to V33A18): V locked, A one up
        Assert.Equal("V33A19Q1", mForge.Smith.player.equipArr.Single(i => i.ser_id == 900002).attr);
        Assert.Equal(gold - 205, mForge.Smith.player.gold);
        Assert.Equal(crystals, mForge.Smith.player.money);
    }

    [Fact]
    public void A_gem_is_inlaid_and_withdrawn()
    {
        int rubies = mForge.Smith.bag.Single(i => i.ser_id == 900103).amount;
        Steps steps = mForge.PlayFile("growth-inlay.steps");
        Assert.True(steps.Failure == null, steps.Failure);
        Assert.True(mForge.Logged("1 gem(s) set in \"New Boots\": D34Q2QS1010110"));
        Assert.True(mForge.Logged("1 gem(s) back from \"New Boots\""));
        Assert.Equal("D34Q2", mForge.Smith.bag.Single(i => i.ser_id == 900109).attr);
        Assert.Equal(rubies, mForge.Smith.bag.Single(i => i.ser_id == 900103).amount);
        Assert.Equal("D34Q2", DHMain.playerFunction.BagListFindItemById(900109).attr);
    }

    [Fact]
    public void The_artifact_is_improved_and_the_next_one_unlocked()
    {
        Steps steps = mForge.Play(Part("growth-artifact.steps", "CloseBtn", true));
        Assert.True(steps.Failure == null, steps.Failure);
        // the unlock notice's confirm turned the carousel to the artifact just unlocked
        Assert.Equal("Frost Bow", Forge.Label("UI Root/MainPanel/ArtifactWindow(Clone)/Root/AnchorRight/offset/AttrPanel/Attr/name"));
        steps = mForge.Play(Part("growth-artifact.steps", "CloseBtn", false));
        Assert.True(steps.Failure == null, steps.Failure);
        Assert.Equal(2, mForge.Smith.artifacts[1]);
        Assert.Equal(1, mForge.Smith.artifacts[2]);
        Assert.Equal(18, mForge.Smith.bag.Single(i => i.ser_id == 900105).amount);
        Assert.Null(DHBattleMainPanel.instance.m_artifactWindow);
    }

    [Fact]
    public void A_Mozun_is_unlocked_put_on_the_fighting_slot_and_improved()
    {
        Steps steps = mForge.PlayFile("growth-magic.steps");
        Assert.True(steps.Failure == null, steps.Failure);
        int mozun = mForge.Smith.attackMozun;
        Assert.NotEqual(0, mozun);
        Assert.Equal(2, mForge.Smith.mozuns[mozun]);
        Assert.Equal(mozun, DHMagicSystem.attackMozun.moZunId);
        Assert.DoesNotContain(mForge.Smith.bag, i => i.ser_id == 900107);
        Assert.Null(DHBattleMainPanel.instance.m_magicWindow);
    }

    [Fact]
    public void The_detail_window_shows_the_players_own_values()
    {
        Steps steps = mForge.Play(Part("growth-detail.steps", "CloseBtn", true));
        Assert.True(steps.Failure == null, steps.Failure);
        Assert.Equal("Smith", Forge.Label("UI Root/MainPanel/PlayerAttrDetailWindow(Clone)/Head/Id"));
        Assert.Equal("9000", Forge.Label("UI Root/MainPanel/PlayerAttrDetailWindow(Clone)/Head/Hp"));
        steps = mForge.Play(Part("growth-detail.steps", "CloseBtn", false));
        Assert.True(steps.Failure == null, steps.Failure);
    }

    // Each table's title and each row of the detail window (its value and the line under it) shows as text.
    [Fact]
    public void The_detail_windows_rows_show_as_text()
    {
        Steps steps = mForge.Play(Part("growth-detail.steps", "CloseBtn", true));
        Assert.True(steps.Failure == null, steps.Failure);
        string[] texts = GameObject.Find("UI Root/MainPanel/PlayerAttrDetailWindow(Clone)/Tables").GetComponentsInChildren<UILabel>(true).Select(l => l.text).ToArray();
        Assert.Contains("Attributes", texts);
        Assert.Contains("Strength 200", texts);
        Assert.DoesNotContain(texts, t => t.Contains("ATTR"));
        Assert.Null(mForge.Play(Part("growth-detail.steps", "CloseBtn", false)).Failure);
    }

    [Fact]
    public void Combat_power_shows_a_row_for_each_opened_feature()
    {
        Steps steps = mForge.Play(Part("growth-combat-power.steps", "CloseBtn", true));
        Assert.True(steps.Failure == null, steps.Failure);
        Transform rows = GameObject.Find("DeadImproveQueryWindow(Clone)/Rows").transform;
        Assert.Equal(new[] { "player", "bag", "improve", "skill", "clean", "inlay" },
            Enumerable.Range(0, rows.childCount).Select(i => rows.GetChild(i).name).ToArray());
        // recounted at the enter and by the improvements and the clean: the rows' sum, level 1000, pieces 715, their levels
        // 30, skills 32 (Cleave's four levels) and the clean row, the worn pieces' attributes (S40D20 and V33A19; 105 at the start)
        Assert.Equal("1889", Forge.Label("DeadImproveQueryWindow(Clone)/Current"));
        Assert.Equal("112/1000", rows.Find("clean").GetComponent<DHStrongItem>().RadioLabel.text);
        Assert.Null(mForge.Play(Part("growth-combat-power.steps", "CloseBtn", false)).Failure);
    }

    // A ruby inlaid into the worn helm: the piece's power and the inlay row each 20 up, the stored power recounted.
    [Fact]
    public void Combat_power_is_recounted_after_an_inlay()
    {
        Steps steps = mForge.Play(Part("growth-combat-power-inlay.steps", "CloseBtn", true));
        Assert.True(steps.Failure == null, steps.Failure);
        Assert.Equal(1889 + 40, mForge.Smith.player.combatPower);
        Assert.Equal("1929", Forge.Label("DeadImproveQueryWindow(Clone)/Current"));
        Assert.Null(mForge.Play(Part("growth-combat-power-inlay.steps", "CloseBtn", false)).Failure);
    }

    // A worn ring takes the ring's slot, not the follower's (the pet's) path: its wearer goes through the character
    // window and into town again with no exception, the ring in the character panel's ring slot.
    [Fact]
    public void A_worn_ring_stays_in_the_ring_slot_through_a_change_of_character()
    {
        Cmd.BagItem ring = mForge.Smith.bag.First(i => i.name == "Copper Ring");
        Steps steps = mForge.Play(Part("growth-ring.steps", "once the ring is seen", true).Select(l => l.Replace("BagSlot10", "BagSlot" + (ring.bag_index - 100))).ToArray());
        Assert.True(steps.Failure == null, steps.Failure);
        Assert.False(mForge.Logged("kTypeFollower") || mForge.Logged("Exception in DHFollower"));
        Assert.Equal(ring.ser_id, DHBagWindowCharPanel.mStaCharPanelSelf.FindEquipItem(DHBagUtils.CST_EQUIPMENT_RING_PART).GetItemSerId());
        Assert.Null(mForge.Play(Part("growth-ring.steps", "once the ring is seen", false)).Failure);
    }
}

// A new character has not reached the main tasks that open the growth features: their town buttons stay hidden,
// and the "become stronger" window has only the level and equipment rows.
public class GrowthClosedTests : IClassFixture<Town>
{
    private readonly Town mTown;

    public GrowthClosedTests(Town town)
    {
        mTown = town;
    }

    [Fact]
    public void A_new_character_has_no_skill_improve_artifact_or_Mozun_button()
    {
        Assert.Null(mTown.Play("press \"UI Root/MainPanel/MainUI/HallUI/foldBtn\"", "wait 0.5").Failure);
        Steps steps = mTown.Play("press \"UI Root/MainPanel/MainUI/HallUI/skillBtn\"");
        Assert.Contains("skillBtn", steps.Failure);
        steps = mTown.Play("press \"UI Root/MainPanel/MainUI/HallUI/improveBtn\"");
        Assert.Contains("improveBtn", steps.Failure);
        // the artifact opens at level 100, the Mozun at the level the server names (60)
        steps = mTown.Play("press \"UI Root/MainPanel/MainUI/HallUI/artifactBtn\"");
        Assert.Contains("artifactBtn", steps.Failure);
        steps = mTown.Play("press \"UI Root/MainPanel/MainUI/HallUI/mozunBtn\"");
        Assert.Contains("mozunBtn", steps.Failure);
        Assert.False(mTown.Logged("E_LC_MSG_HALL_REQ_FOR_SKILL_LIST"));
        mTown.Play("press \"UI Root/MainPanel/MainUI/HallUI/foldBtn\"");
    }
}

// The growth area's apprentice: past the forge's main task, with gold but no improvement stones.
public class Apprentice : Town
{
    public Apprentice() : base("apprentice", "Wren")
    {
    }
}

// The improve tab's own check of the player's stones, before a request is sent; then the super improve, which buys
// the stones she lacks.
[TestCaseOrderer("WrittenOrder", "Tests")]
public class GrowthShortTests : IClassFixture<Apprentice>
{
    private readonly Apprentice mTown;

    public GrowthShortTests(Apprentice town)
    {
        mTown = town;
    }

    [Fact]
    public void Improve_without_stones_stops_at_the_clients_tip()
    {
        string[] lines = System.IO.File.ReadAllLines(System.IO.Path.Combine(System.AppContext.BaseDirectory, "steps", "growth-improve-no-stones.steps"));
        Steps steps = mTown.Play(lines.TakeWhile(l => !l.Contains("m_cancelBtn")).ToArray());
        Assert.True(steps.Failure == null, steps.Failure);
        Assert.Equal("Not enough improvement stones. Refine some gear into stones?", GameObject.Find("QueryWithCheckBoxWindow(Clone)/m_tipLabel").GetComponent<UILabel>().text);
        Assert.Equal("Refine", GameObject.Find("QueryWithCheckBoxWindow(Clone)/m_confirmBtn/Label").GetComponent<UILabel>().text);
        Assert.Equal("Cancel", GameObject.Find("QueryWithCheckBoxWindow(Clone)/m_cancelBtn/Label").GetComponent<UILabel>().text);
        Assert.False(mTown.Logged("<- 5460"));
        steps = mTown.Play(lines.SkipWhile(l => !l.Contains("m_cancelBtn")).ToArray());
        Assert.True(steps.Failure == null, steps.Failure);
        Assert.Equal(0, mTown.State.AllCharacters().First(c => c.player.name == "Wren").player.equipArr.Single(i => i.ser_id == 910001).strength_lv);
    }

    private static string[] SuperSteps()
    {
        return System.IO.File.ReadAllLines(System.IO.Path.Combine(System.AppContext.BaseDirectory, "steps", "growth-improve-super.steps"));
    }

    // The stone that the super improve buys is the store's (the Merchant's goods hold one): its price in crystals.
    [Fact]
    public void The_super_improve_buys_the_missing_stone_at_the_stores_price()
    {
        Steps steps = mTown.Play(SuperSteps().TakeWhile(l => !l.Contains("EquipmentSlot(Clone)[3]")).ToArray());
        Assert.True(steps.Failure == null, steps.Failure);
        Character wren = mTown.State.AllCharacters().First(c => c.player.name == "Wren");
        Assert.Equal(1, wren.player.equipArr.Single(i => i.ser_id == 910001).strength_lv);
        Assert.Equal(0, wren.player.money);
        Assert.Contains("The equipment was improved.", Object.FindObjectsOfType(typeof(DHNewPromptItem)).Cast<DHNewPromptItem>().Select(p => p.m_textLabel.text));
    }

    // The character panel keeps the worn piece that an improvement changed in place (in the slot of its bag_index),
    // and the next piece goes into the improve slot.
    [Fact]
    public void The_character_panel_keeps_the_worn_piece_after_an_improvement()
    {
        Steps steps = mTown.Play(SuperSteps().SkipWhile(l => !l.Contains("EquipmentSlot(Clone)[3]")).TakeWhile(l => !l.Contains("BackBtn")).ToArray());
        Assert.True(steps.Failure == null, steps.Failure);
        Assert.Equal(910001, DHBagWindowCharPanel.mStaCharPanelSelf.FindEquipItem(2).GetItemSerId());
        Assert.Equal(910002, GameObject.Find("UI Root/MainPanel/BagWindowPanel(Clone)/Improvement/Slot").GetComponent<DHImprovementSlotItem>().GetItemSerId());
        Assert.Null(mTown.Play(SuperSteps().SkipWhile(l => !l.Contains("BackBtn")).ToArray()).Failure);
    }
}

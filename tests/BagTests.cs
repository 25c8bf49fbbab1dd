extern alias server;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

// The bag's player (state.json's "bagger" account: a character of level 20 with an item of each kind) in town.
public class BagTown : Town
{
    public BagTown() : base("bagger", string.Empty)
    {
    }
}

// The bag's player with no room (state.json's "packrat" account: bag and storage full, gear and a pet worn, the
// day's action point buys used up), with the action points clock of the server running fast (a point back every second).
public class BagFullTown : Town
{
    public BagFullTown() : base("packrat", string.Empty, state => state.bagData.actionPoint.recoverSeconds = 1)
    {
    }
}

// Action points come back by themselves below the maximum: the server's push (ACTION_POINT_RECOVER_RSP), shown on the
// HUD's action point bar; the error paths of a full bag or storage and of no action point buys left; and a free hatch
// and mails in the full bag.
[TestCaseOrderer("WrittenOrder", "Tests")]
public class BagFullTests : IClassFixture<BagFullTown>
{
    private const string BAG = "UI Root/MainPanel/BagWindowPanel(Clone)";
    private readonly BagFullTown mTown;

    public BagFullTests(BagFullTown town)
    {
        mTown = town;
    }

    [Fact]
    public void Action_points_come_back_by_the_clock()
    {
        int points = DHMain.playerFunction.CurrAcPoint;
        Assert.True(mTown.WaitFor("-> E_LC_MSG_ACTION_POINT_RECOVER_RSP", 5));
        Assert.True(mTown.RunUntil(() => DHMain.playerFunction.CurrAcPoint > points, 5));
        Assert.Equal(DHMain.playerFunction.CurrAcPoint + "/100",
            GameObject.Find("UI Root/MainPanel/MainUI/CommonUI/CharPanel/AcBtn/Label").GetComponent<UILabel>().text);
    }

    [Fact]
    public void No_action_points_are_bought_past_the_days_buys()
    {
        Steps steps = mTown.PlayFile("bag-action-points-none-left.steps");
        Assert.Null(steps.Failure);
        Assert.Equal("No more action points can be bought today.", GameObject.Find("QueryWindow(Clone)/Tip").GetComponent<UILabel>().text);
        Assert.Equal("OK", GameObject.Find("QueryWindow(Clone)/OneBtn/ConfirmBtn/Label").GetComponent<UILabel>().text);
        Assert.Null(mTown.Play("press \"QueryWindow(Clone)/OneBtn/ConfirmBtn\"").Failure);
    }

    // plays a step file that leaves the bag window open with a notice of a full bag or storage, which no request follows
    private void Refused(string file, string request, string notice)
    {
        Steps steps = mTown.PlayFile(file);
        Assert.Null(steps.Failure);
        Assert.False(mTown.Logged("<- " + request));
        Assert.Equal(notice, GameObject.Find("PopupWindow(Clone)/m_tipLabel").GetComponent<UILabel>().text);
        steps = mTown.Play("press \"" + BAG + "/BackBtn\"", "press \"UI Root/MainPanel/MainUI/HallUI/foldBtn\"", "wait 0.5");
        Assert.Null(steps.Failure);
    }

    // a storage item not taken into the full bag ("The bag is full."), then a bag item not put into the full storage
    [Fact]
    public void Nothing_moves_between_a_full_bag_and_a_full_storage()
    {
        Refused("bag-storage-full.steps", "5360", "The storage is full.");
        Assert.Equal(15, DHMain.playerFunction.mBagItemList.Count);
        Assert.Equal(5, DHMain.playerFunction.mStorageItemList.Count);
    }

    [Fact]
    public void Goods_are_not_bought_into_a_full_bag()
    {
        Refused("bag-store-bag-full.steps", "PLAYER_BUY", "The bag is full.");
    }

    [Fact]
    public void Gear_is_not_taken_off_into_a_full_bag()
    {
        Refused("bag-unequip-bag-full.steps", "5240", "The bag is full.");
    }

    [Fact]
    public void A_pet_is_not_taken_off_into_a_full_bag()
    {
        Refused("bag-pet-off-bag-full.steps", "5240", "The bag is full.");
    }

    // The egg's countdown is the server's clock: the step file's waits keep the wall clock's pace, as a user's run does.
    [Fact]
    public void An_egg_hatches_free_once_its_countdown_has_run_out()
    {
        Steps.HurryWaits = false;
        Steps steps = mTown.PlayFile("bag-hatch-free.steps");
        Steps.HurryWaits = true;
        Assert.Null(steps.Failure);
        Assert.Null(DHMain.playerFunction.BagListFindItemById(5200118));
        Assert.Equal(108, DHMain.playerFunction.mBagItemList.Find(i => i.name == "Wolf Pup").bag_index);
    }

    // Room is counted by the slots the items need: a mail's sword (a slot) is refused, the welcome mail's five Red
    // Potions join the full bag's stack.
    [Fact]
    public void A_full_bag_takes_a_mail_that_joins_its_stack_and_refuses_one_that_needs_a_slot()
    {
        server::GameServer.MailState sword = new server::GameServer.MailState { id = 9, sendName = "Smith", title = "Sword" };
        sword.items.Add(new Cmd.BagItem { part = 1, typeId = 101, name = "Steel Sword", amount = 1 });
        mTown.State.AllCharacters().Single(c => c.player.name == "Magpie").mails.Insert(0, sword);
        const string MAIL = "UI Root/MainPanel/EmailWindow(Clone)/Root";
        Steps steps = mTown.Play("press \"UI Root/MainPanel/MainUI/HallUI/CharArea/emailBtn\"", "until -> E_LC_MSG_EMAIL_OPEN mail 9", "wait 0.5",
            "press \"" + MAIL + "/Content/Receive\"", "until -> E_LC_MSG_EMAIL_RECEIVE bag full", "wait 0.5",
            "press \"" + MAIL + "/List/EmailItem_001\"", "until -> E_LC_MSG_EMAIL_OPEN mail 1", "wait 0.5",
            "press \"" + MAIL + "/Content/Receive\"", "until -> E_LC_MSG_EMAIL_RECEIVE 1 item(s) into the bag", "wait 0.5",
            "press \"" + MAIL + "/CloseBtn\"", "wait 0.2");
        Assert.Null(steps.Failure);
        Assert.Equal(15, DHMain.playerFunction.mBagItemList.Count);
        Assert.Equal(10, DHMain.playerFunction.mBagItemList.Single(i => i.name == "Red Potion").amount);
    }
}

// The tests of a class in the order they are written: they share one client, and a job's steps find the items that
// the jobs before it left.
public class WrittenOrder : ITestCaseOrderer
{
    public IEnumerable<TTestCase> OrderTestCases<TTestCase>(IEnumerable<TTestCase> testCases) where TTestCase : ITestCase
    {
        return testCases.OrderBy(t => ((ReflectionMethodInfo)t.TestMethod.Method).MethodInfo.MetadataToken);
    }
}

// The jobs of the bag, each from the town's buttons by its step file, the result shown by the
// client's own code; and the error paths that the jobs' own code checks, each refused before a request is sent.
[TestCaseOrderer("WrittenOrder", "Tests")]
public class BagTests : IClassFixture<BagTown>
{
    private const string BAG = "UI Root/MainPanel/BagWindowPanel(Clone)";
    private readonly BagTown mTown;

    public BagTests(BagTown town)
    {
        mTown = town;
    }

    private void Play(string file)
    {
        Steps steps = mTown.PlayFile(file);
        Assert.Null(steps.Failure);
    }

    // closes the bag window that a step file left open with its notice, and folds the town's buttons
    private void CloseBag(params string[] first)
    {
        Steps steps = mTown.Play(first.Concat(new[] { "press \"" + BAG + "/BackBtn\"", "press \"UI Root/MainPanel/MainUI/HallUI/foldBtn\"", "wait 0.5" }).ToArray());
        Assert.Null(steps.Failure);
    }

    private static DHPlayer Me
    {
        get { return DHMain.playerFunction; }
    }

    // the text of a label, its window open or closed
    private static string Label(string path)
    {
        int slash = path.StartsWith("UI Root/") ? path.IndexOf("(Clone)/") : -1;
        Transform t = slash < 0 ? GameObject.Find(path).transform : GameObject.Find(path.Substring(0, path.LastIndexOf('/', slash))).transform.Find(path.Substring(path.LastIndexOf('/', slash) + 1));
        Assert.NotNull(t);
        return t.GetComponent<UILabel>().text;
    }

    // what the bag's slot of an item shows: its item and icon set
    private static DHUIBagSlot Slot(long serId)
    {
        return DHUIBagPanel.mStaBagPanelSelf.FindBagItemBySerId(serId);
    }

    [Fact]
    public void Bag_shows_its_items_identifies_opens_a_row_and_sorts()
    {
        string buttons = null;    // the row's query, its buttons' texts as it shows
        Steps steps = mTown.PlayFile("bag-bag.steps", () => buttons = GameObject.Find("QueryWindow(Clone)") != null
            ? Label("QueryWindow(Clone)/TwoBtn/ConfirmBtn/Label") + "/" + Label("QueryWindow(Clone)/TwoBtn/CancelBtn/Label") : buttons);
        Assert.Null(steps.Failure);
        Assert.Equal("OK/Cancel", buttons);
        Assert.Equal("5", Slot(7700101).GetIconSetCS().m_amountLabel.text);           // the red potions' stack
        Assert.False(DHBagUtils.ItemIsUnidentified(Slot(7700103).Item.m_bagItem.attr)); // the helm identified
        Assert.NotEqual(1, Me.BagListFindItemById(7700103).is_new);                    // no longer new
        Assert.Equal(1, Me.GetBagIdentifyScrollAmount());
        Assert.Equal(9, DHBagUtils.m_staCurrMaxUsableBagRowCount);                     // row 9 opened
        Assert.False(((DHUIItemBagPage)DHUIBagPanel.mStaBagPanelSelf.m_bagPageList[1]).m_lockBtn4.activeSelf);
        Assert.Equal("90", Label(BAG + "/Header/Money/Crystal"));
        Assert.True(mTown.Logged("-> E_LC_MSG_HALL_RSP_FOR_SORT_STORAGE_BAG bag sorted, 17 item(s)"));
    }

    [Fact]
    public void Identifying_without_enough_scrolls_offers_to_buy_them()
    {
        string buttons = null;    // the buy query's buttons' texts as it shows
        Steps steps = mTown.PlayFile("bag-identify-no-scrolls.steps", () => buttons = GameObject.Find("BuyQueryWindow(Clone)") != null
            ? Label("BuyQueryWindow(Clone)/m_confirmBtn2/Label") + "/" + Label("BuyQueryWindow(Clone)/m_cancelBtn/Label") : buttons);
        Assert.Null(steps.Failure);
        Assert.Equal("OK/Cancel", buttons);
        Assert.True(mTown.Logged("step bag-identify-no-scrolls.steps:13"));
        Assert.False(mTown.Logged("<- e_cs_identity_check_details"));
        Assert.True(DHBagUtils.ItemIsUnidentified(Me.BagListFindItemById(7700114).attr));
    }

    [Fact]
    public void A_row_costing_more_crystals_than_held_is_not_asked_for()
    {
        Play("bag-row-no-crystals.steps");
        Assert.False(mTown.Logged("<- 5400"));
        Assert.Equal(9, DHBagUtils.m_staCurrMaxUsableBagRowCount);
    }

    [Fact]
    public void Equipping_replaces_the_worn_piece_and_changes_the_attributes()
    {
        int damage = Me.GetDamage();
        Play("bag-equip.steps");
        Assert.Equal("Steel Sword", Me.EquipListFindItemByPart(1).name);
        Assert.Equal("Training Sword", Slot(7700100).Item.m_bagItem.name);               // the old sword in the bag
        Assert.Equal(damage + 7 + 2, Me.GetDamage());                                   // S12 in place of S5, the rune's S2
        Assert.Equal("Damage " + (damage + 7 + 2), Label(BAG + "/CharPanel/Char/Damage"));       // and the rune's S2
        Assert.Equal("Red Rune", Me.EquipListFindItemByPart(21).name);
        Assert.Null(Slot(7700112));                                                      // out of the bag
    }

    [Fact]
    public void Gear_above_the_level_is_refused()
    {
        Play("bag-equip-low-level.steps");
        Assert.False(mTown.Logged("<- 5240"));
        Assert.Equal("You can't wear this.", Label("PopupWindow(Clone)/m_tipLabel"));
        CloseBag();
    }

    [Fact]
    public void Action_points_are_bought()
    {
        Play("bag-action-points.steps");
        Assert.Equal(90, Me.CurrAcPoint);
        Assert.Equal("90/100", Label("UI Root/MainPanel/MainUI/CommonUI/CharPanel/AcBtn/Label"));
    }

    [Fact]
    public void Items_are_used()
    {
        long gold = Me.mGold;
        Play("bag-use.steps");
        Assert.Equal(110, Me.CurrAcPoint);
        Assert.Equal(gold + 300, Me.mGold);
        Assert.Null(Me.BagListFindItemById(7700107));                                  // the chest gone
        Assert.Equal("7", Slot(7700101).GetIconSetCS().m_amountLabel.text);           // two more red potions
        Assert.Equal("1", Slot(7700111).GetIconSetCS().m_amountLabel.text);           // one gold pouch left
        Assert.Null(Me.BagListFindItemById(7700116));                                  // the choice chest gone:
        Assert.Equal(3, Me.GetBagIdentifyScrollAmount());                               // its second item chosen
    }

    [Fact]
    public void A_potion_is_not_used_in_town()
    {
        Play("bag-use-potion-in-town.steps");
        Assert.False(mTown.Logged("<- 5100"));
        Assert.Equal("This item can't be used here.", Label("PopupWindow(Clone)/m_tipLabel"));
        CloseBag();
    }

    [Fact]
    public void Full_action_points_are_not_bought()
    {
        Play("bag-action-points-full.steps");
        Assert.False(mTown.Logged("<- E_LC_MSG_ACTION_POINT_GET_COST_REQ"));
        Assert.True(mTown.Logged("step bag-action-points-full.steps:5"));
    }

    [Fact]
    public void Items_are_sold_bought_back_and_quick_sold()
    {
        Play("bag-sell.steps");
        Assert.True(mTown.Logged("Red Potion sold for 35 gold"));
        Assert.Equal("7", Slot(7700101).GetIconSetCS().m_amountLabel.text);           // bought back
        Assert.Null(Me.BagListFindItemById(7700113));                                  // white gear quick-sold
        Assert.NotNull(Me.BagListFindItemById(7700100));                               // but not a strengthened piece
        Assert.Equal(Me.mGold.ToString(), Label(BAG + "/Header/Money/Gold"));
    }

    [Fact]
    public void The_store_sells_its_goods()
    {
        long gold = Me.mGold;
        int scrolls = Me.GetBagIdentifyScrollAmount();
        Play("bag-store.steps");
        Assert.Equal(gold - 50, Me.mGold);
        Assert.Equal(scrolls + 1, Me.GetBagIdentifyScrollAmount());
    }

    [Fact]
    public void Goods_dearer_than_the_gold_held_are_not_asked_for()
    {
        Play("bag-store-no-gold.steps");
        Assert.False(mTown.Logged("<- PLAYER_BUY"));
    }

    // The storage button walks the player to the storage keeper (the town's NPC with the storage function) first; the
    // storage panel's sort button shows in the bag window's type of panel.
    [Fact]
    public void The_storage_takes_and_gives_items_opens_a_row_and_sorts()
    {
        Play("bag-storage.steps");
        Assert.NotNull(Me.BagListFindItemById(7700120));
        Assert.NotNull(Me.mStorageItemList.Find(i => i.ser_id == 7700103));
        Assert.Equal(6, DHUIStoragePanel.m_staCurrMaxUsabelRowCount);
        Assert.True(mTown.Logged("storage sorted, 2 item(s)"));
        Assert.Equal(2, Me.mStorageItemList.Find(i => i.ser_id == 7700121).bag_index);
        Transform slot = GameObject.Find("UI Root/MainPanel").transform.Find("BagWindowPanel(Clone)/StoragePanel/Pages/StoragePage0/StorageSlot2");
        Assert.Equal(7700121, slot.GetComponent<DHUIStorageSlot>().GetItemSerId());
    }

    [Fact]
    public void An_egg_hatches_and_a_pet_is_put_on()
    {
        Play("bag-pets.steps");
        Assert.Equal("Wolf Pup", Slot(Me.mBagItemList.Find(i => i.name == "Wolf Pup").ser_id).Item.m_bagItem.name);  // where the egg was
        Assert.Null(Me.BagListFindItemById(7700108));
        Assert.Equal("Fox Kit", Me.GetEquipedPetItem().name);
        Transform skills = GameObject.Find("UI Root/MainPanel").transform.Find("BagWindowPanel(Clone)/CharPanel/Pet/Skills");
        Assert.Equal("Heals 15 HP every 10 s.", skills.GetComponentsInChildren<UILabel>(true).Single().text);     // the pet tab's skill line
    }

    // After the pets' job: the Wolf Pup put on in place of the Fox Kit follows (the reply wears it and takes the kit
    // off in one record), then taken off from the pet tab no pet follows and it stands in the bag again.
    [Fact]
    public void A_pet_put_on_in_place_of_the_worn_one_follows_and_one_taken_off_leaves()
    {
        string swapped = null;    // the pet that follows while the Wolf Pup is worn
        Steps steps = mTown.PlayFile("bag-pet-off.steps", () => swapped = Me.GetEquipedPetItem() != null && Me.GetEquipedPetItem().name == "Wolf Pup"
            ? Me.m_petId + (Me.m_follower != null ? " follows" : " stays") : swapped);
        Assert.Null(steps.Failure);
        Assert.Equal("2 follows", swapped);
        Assert.Equal("Fox Kit", Slot(7700109).Item.m_bagItem.name);
        Assert.Null(Me.GetEquipedPetItem());
        Assert.Null(Me.m_follower);
        Assert.Equal(0, Me.m_petId);
        Assert.Equal("Wolf Pup", Slot(Me.mBagItemList.Find(i => i.name == "Wolf Pup").ser_id).Item.m_bagItem.name);
    }

    [Fact]
    public void An_egg_is_not_hatched_at_once_without_the_crystals()
    {
        Play("bag-hatch-no-crystals.steps");
        Assert.True(mTown.Logged("step bag-hatch-no-crystals.steps:11"));   // the shortage shown (its window closed)
        Assert.False(mTown.Logged("<- 5700"));
        Assert.NotNull(Me.BagListFindItemById(7700115));
    }

    [Fact]
    public void An_empty_name_is_refused()
    {
        Play("bag-rename-empty.steps");
        Assert.False(mTown.Logged("<- E_LC_MSG_REQ_CHANGE_CHAR_NAME"));
        Assert.Equal("A name has 1 to 15 characters.", Label("FadeOutPopupWindow(Clone)/m_tipLabel"));
        Assert.NotNull(Me.BagListFindItemById(7700110));
        CloseBag("press \"ChangeNameWindow(Clone)/Edit/CancelBtn\"");
    }

    [Fact]
    public void A_rename_card_renames_the_character()
    {
        Play("bag-rename.steps");
        Assert.Equal("Wrenn", Me.characterName);
        Assert.Null(Me.BagListFindItemById(7700110));
    }

    // The guild rename scroll, a double tap of the guild's master: the guild renamed once, the scroll gone.
    [Fact]
    public void A_guild_rename_scroll_renames_the_guild_and_is_gone()
    {
        Play("bag-guild-rename.steps");
        Assert.Equal("Ternwatch", mTown.State.FindGuild(3).name);
        Assert.Equal("Ternwatch", Me.GuildName);
        Assert.Null(Me.BagListFindItemById(7700117));
        Assert.Null(Slot(7700117));
        Assert.DoesNotContain(mTown.State.AllCharacters().First(c => c.player.cid == 7700001).bag, i => i.ser_id == 7700117);
    }
}

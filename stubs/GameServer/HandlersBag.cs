// Stand-in for the game server's bag area: the bag, worn equipment, pets and runes, using items, selling and
// buying back, the storage, the NPC store, action points and renaming by item. Each request is answered with
// the reply its client handler waits for, from the character's state (bag, equipment, gold, crystals, storage,
// buy-back list, action points, name) and the area's data (state.json "bagData": row prices, what items give;
// the store's goods are its NPC's in "npcs"), by the plainest rule: the item moved, a price from the data, one fixed amount.
using System;
using System.Collections.Generic;
using System.Linq;
using Cmd;

namespace GameServer
{
    public partial class ServerState
    {
        public BagData bagData = new BagData();
    }

    public partial class Character
    {
        public List<BagItem> storage = new List<BagItem>();
        public List<BagItem> buyBack = new List<BagItem>();
        public int actionPointBuys;
        public int hookSeconds;
        // the bag's pet eggs (ser_id): the unix second their countdown (the "W" affix, seconds left) was last counted
        public Dictionary<long, long> eggCounted = new Dictionary<long, long>();
    }

    // The bag area's data (state.json "bagData").
    public class BagData
    {
        // slots a row of the bag or the storage
        public int rowSize = 5;
        public int bagIndexStart = 100;
        public int storageIndexStart = 1;
        // unlock prices of the rows (1-based, as the client counts them) for target 1 bag / 2 storage
        public List<RowPrice> rowPrices = new List<RowPrice>();
        // the buy-back list keeps this many items
        public int buyBackSize = 10;
        public ActionPointOffer actionPoint = new ActionPointOffer();
        // what using an item gives, by its typeId
        public List<ItemUse> uses = new List<ItemUse>();
        // scroll count an unidentified item needs is its "Z" value; the scroll is the item of this part
        public int identifyScrollPart = 4200;
    }

    public class RowPrice
    {
        public int target = 1;
        public int fromRow;
        public int toRow;
        public int price;
        public int priceType;
    }

    public class ActionPointOffer
    {
        public int price = 20;
        public int priceType = 1;
        public int addPoint = 50;
        public int buysPerDay = 3;
        // one point comes back every recoverSeconds while below the maximum (0 = never)
        public int recoverSeconds = 300;
    }

    public class ItemUse
    {
        public int typeId;
        public int gold;
        public int money;
        public int actionPoint;
        // sandglass: hook seconds added
        public int hookSeconds;
        // hatching: the pet an egg gives; a chest: the items it gives (a selectable chest gives the chosen one)
        public List<BagItem> items = new List<BagItem>();
        // paid hatch: crystals (the egg's "WM" affix says the same)
        public int hatchCost;
        // rename card: the character's new name is allowed once a card
        public bool rename;
    }

    public partial class GameTcpServer
    {
        private partial class Connection
        {
            private System.Threading.Timer mActionPointTimer;

            private BagData BagData
            {
                get { return mServers.State.bagData; }
            }

            private Player PlayerShow()
            {
                return mCharacter.player;
            }

            private long NextSerId()
            {
                return mServers.State.NextSerId();
            }

            private static BagItem Copy(BagItem item)
            {
                return (BagItem)Wire.Read(typeof(BagItem), Wire.Write(item));
            }

            private static BagItem Gone(BagItem item)
            {
                BagItem gone = Copy(item);
                gone.amount = -1;
                return gone;
            }

            private int BagSlots
            {
                get { return mCharacter.player.bag_capacity; }
            }

            private int FreeIndex(List<BagItem> list, int start, int capacity)
            {
                for (int i = start; i < start + capacity; i++)
                {
                    if (!list.Any(x => x.bag_index == i))
                    {
                        return i;
                    }
                }
                return -1;
            }

            private int FreeBagIndex()
            {
                return FreeIndex(mCharacter.bag, BagData.bagIndexStart, mCharacter.player.bag_capacity);
            }

            private static Message BagMsg(int code, string text = null)
            {
                return new Message { code = code, msg = text ?? string.Empty };
            }

            // Pays a price from the character's money: 0 gold, 5 crystals, 1 crystals then bound crystals, 2 stone, 3 exploit (the honour shop's).
            private bool Pay(long price, int priceType)
            {
                Player p = mCharacter.player;
                switch (priceType)
                {
                    case 0:
                        if (p.gold < price) return false;
                        p.gold -= price;
                        return true;
                    case 5:
                        if (p.money < price) return false;
                        p.money -= (int)price;
                        return true;
                    case 1:
                        if (p.money + p.bindMoney < price) return false;
                        long fromMoney = Math.Min(p.money, price);
                        p.money -= (int)fromMoney;
                        p.bindMoney -= price - fromMoney;
                        return true;
                    case 2:
                        if (p.stone < price) return false;
                        p.stone -= (int)price;
                        return true;
                    case 3:
                        if (p.exploit < price) return false;
                        p.exploit -= price;
                        return true;
                }
                return false;
            }

            private static void Earn(Player p, long price, int priceType)
            {
                if (priceType == 0)
                {
                    p.gold += price;
                }
                else
                {
                    p.money += (int)price;
                }
            }

            // The bag's stack that an item of its kind joins (Stacks: not gear, a pet, a chest, an egg, a plan or a stone), or null.
            private BagItem StackOf(BagItem item)
            {
                return Stacks(item) ? mCharacter.bag.FirstOrDefault(x => x.typeId == item.typeId && x.part == item.part) : null;
            }

            private static bool Stacks(BagItem item)
            {
                return item.part > 8 && item.part != 20 && item.typeId != 0 && !OneToASlot(item);
            }

            // The parts that the client shows with no count (DHUIItemSlot.CanShowAmountLabel), each in its own slot:
            // chests (4601-4603), eggs (4500), synthesis plans (4700) and magic stones (4940-4989).
            private static bool OneToASlot(BagItem item)
            {
                return (item.part >= 4601 && item.part <= 4603) || item.part == 4500 || item.part == 4700 || (item.part >= 4940 && item.part <= 4989);
            }

            // The items as the bag takes them: one of those parts with an amount above 1 as that many of amount 1.
            private static IEnumerable<BagItem> OnePerSlot(IEnumerable<BagItem> items)
            {
                foreach (BagItem item in items)
                {
                    if (!OneToASlot(item) || item.amount <= 1)
                    {
                        yield return item;
                        continue;
                    }
                    for (int n = 0; n < item.amount; n++)
                    {
                        BagItem one = Copy(item);
                        one.amount = 1;
                        yield return one;
                    }
                }
            }

            // The free bag slots that items need (AddToBag): none for one that joins a stack, one for a new kind of
            // stackable item (all of it), one for each piece of gear and each chest, egg, plan or stone (OnePerSlot).
            private int SlotsNeeded(IEnumerable<BagItem> items)
            {
                List<BagItem> news = OnePerSlot(items).Where(i => StackOf(i) == null).ToList();
                return news.Count(i => !Stacks(i)) + news.Where(Stacks).Select(i => (i.typeId, i.part)).Distinct().Count();
            }

            // Whether the bag's free slots hold what the items need (SlotsNeeded).
            private bool HasRoomFor(IEnumerable<BagItem> items)
            {
                return mCharacter.bag.Count + SlotsNeeded(items) <= mCharacter.player.bag_capacity;
            }

            // Adds an item to the bag: onto a stack of the same kind (Stacks) or into the first free slot.
            // Returns the bag's change, or null when the bag has no room.
            private BagItem AddToBag(BagItem item)
            {
                return AddToBag(item, false);
            }

            // The same, the item in a slot keeping its own serial when keepSerial (an item that comes back or moves from another character), else a new one.
            private BagItem AddToBag(BagItem item, bool keepSerial)
            {
                BagItem stack = StackOf(item);
                if (stack != null)
                {
                    stack.amount += Math.Max(item.amount, 1);
                    return Copy(stack);
                }
                int index = FreeBagIndex();
                if (index < 0)
                {
                    return null;
                }
                BagItem added = Copy(item);
                added.ser_id = keepSerial ? item.ser_id : NextSerId();
                added.bag_index = index;
                added.amount = Math.Max(item.amount, 1);
                added.is_new = 1;
                mCharacter.bag.Add(added);
                return Copy(added);
            }

            // Takes one of a stack (or the item) out of the bag; gives the bag's change.
            private BagItem TakeOne(BagItem item)
            {
                item.amount--;
                if (item.amount <= 0)
                {
                    mCharacter.bag.Remove(item);
                    return Gone(item);
                }
                return Copy(item);
            }

            private HallRspForOpenBag Changes(params BagItem[] items)
            {
                HallRspForOpenBag bag = new HallRspForOpenBag();
                bag.item_arr.AddRange(items.Where(i => i != null));
                return bag;
            }

            private BagItem FindBag(long serId)
            {
                return mCharacter.bag.FirstOrDefault(x => x.ser_id == serId);
            }

            // ---- the first enter: row prices and the action point clock (called from EnterGame) ----
            private void FirstEnterBag(GlRspForFirstEnterScene rsp)
            {
                HallRspForGetStorageBagExpandPrice prices = new HallRspForGetStorageBagExpandPrice();
                foreach (RowPrice range in BagData.rowPrices)
                {
                    for (int row = range.fromRow; row <= range.toRow; row++)
                    {
                        prices.pageArr.Add(new HallRspForGetStorageBagExpandPrice.StorageBagPrice { target = range.target, page = row, price = range.price, priceType = range.priceType });
                    }
                }
                rsp.storageBagPrice = prices;
                rsp.actionpointRecoverMinute = Math.Max(1, BagData.actionPoint.recoverSeconds / 60);
                rsp.lastActionpointRecoverTime = BagData.actionPoint.recoverSeconds;
                StartActionPointClock();
            }

            // ---- the bag ----

            [Handles((MsgNode.E_CMD)5200)]
            private void SortStorageBag(short seq, byte[] body)
            {
                HallSortStorageBag req = Wire.Read<HallSortStorageBag>(body);
                HallRspForSortStorageBag rsp = new HallRspForSortStorageBag();
                rsp.target = req.target;
                rsp.msg = BagMsg(0);
                List<BagItem> list = req.target == 2 ? mCharacter.storage : mCharacter.bag;
                CountDownEggs();
                int start = req.target == 2 ? BagData.storageIndexStart : BagData.bagIndexStart;
                // by kind, then quality (best first), then level
                List<BagItem> sorted = list.OrderBy(x => x.part).ThenByDescending(x => x.quality).ThenByDescending(x => x.itemLv).ThenBy(x => x.typeId).ThenBy(x => x.ser_id).ToList();
                HallRspForOpenBag changes = new HallRspForOpenBag();
                for (int i = 0; i < sorted.Count; i++)
                {
                    sorted[i].bag_index = start + i;
                    changes.item_arr.Add(Copy(sorted[i]));
                }
                if (req.target == 2)
                {
                    rsp.storage = new HallRspForOpenStorage();
                    rsp.storage.itemArr.AddRange(changes.item_arr);
                }
                else
                {
                    rsp.bag = changes;
                }
                Send(MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_SORT_STORAGE_BAG, rsp, seq, (req.target == 2 ? "storage" : "bag") + " sorted, " + sorted.Count + " item(s)");
            }

            [Handles(MsgNode.E_CMD.e_cs_identity_check_details)]
            private void CheckEq(short seq, byte[] body)
            {
                HallCheckEq req = Wire.Read<HallCheckEq>(body);
                List<BagItem> list = req.target == 2 ? mCharacter.storage : mCharacter.bag;
                List<BagItem> items = req.type == 2 ? list.Where(x => Affix(x.attr, "Z") > 0).ToList() : list.Where(x => x.ser_id == req.ser_id && Affix(x.attr, "Z") > 0).ToList();
                int need = items.Sum(x => Affix(x.attr, "Z"));
                List<BagItem> scrolls = mCharacter.bag.Where(x => x.part == BagData.identifyScrollPart).ToList();
                HallRspForCheckEq rsp = new HallRspForCheckEq();
                // 227: nothing to identify; 228: not enough identify scrolls
                if (items.Count == 0 || need > scrolls.Sum(x => x.amount))
                {
                    rsp.msg = BagMsg(items.Count == 0 ? 227 : 228);
                    Send(MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_CHECK_EQ, rsp, seq, "refused, code " + rsp.msg.code);
                    return;
                }
                HallRspForOpenBag changes = new HallRspForOpenBag();
                foreach (BagItem item in items)
                {
                    item.attr = System.Text.RegularExpressions.Regex.Replace(item.attr, "(?<![A-Z])Z[0-9]+", string.Empty);
                    BagItem change = Copy(item);
                    change.amount = 0;
                    changes.item_arr.Add(change);
                }
                foreach (BagItem scroll in scrolls)
                {
                    int used = Math.Min(need, scroll.amount);
                    need -= used;
                    scroll.amount -= used;
                    if (scroll.amount <= 0)
                    {
                        mCharacter.bag.Remove(scroll);
                        changes.item_arr.Add(Gone(scroll));
                    }
                    else if (used > 0)
                    {
                        changes.item_arr.Add(Copy(scroll));
                    }
                }
                if (req.target == 2)
                {
                    rsp.storage = new HallRspForOpenStorage();
                    rsp.storage.itemArr.AddRange(changes.item_arr.Where(x => x.part != BagData.identifyScrollPart));
                    rsp.bag = Changes(changes.item_arr.Where(x => x.part == BagData.identifyScrollPart).ToArray());
                }
                else
                {
                    rsp.bag = changes;
                }
                rsp.player = PlayerShow();
                Send(MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_CHECK_EQ, rsp, seq, items.Count + " item(s) identified");
            }

            private static int Affix(string attr, string key)
            {
                if (string.IsNullOrEmpty(attr))
                {
                    return 0;
                }
                System.Text.RegularExpressions.Match m = System.Text.RegularExpressions.Regex.Match(attr, "(?<![A-Z])" + key + "([0-9]+)");
                return m.Success ? int.Parse(m.Groups[1].Value) : 0;
            }

            [Handles((MsgNode.E_CMD)5400)]
            private void ExpandStorageBag(short seq, byte[] body)
            {
                HallExpandStorageBag req = Wire.Read<HallExpandStorageBag>(body);
                Player p = mCharacter.player;
                int rows = (req.target == 2 ? p.storage_capacity : p.bag_capacity) / BagData.rowSize;
                HallRspForExpandStorageBag rsp = new HallRspForExpandStorageBag();
                List<RowPrice> ranges = BagData.rowPrices.Where(r => r.target == req.target).ToList();
                int maxRow = ranges.Select(r => r.toRow).DefaultIfEmpty(0).Max();
                long price = 0;
                int priceType = 0;
                for (int row = rows + 1; row <= req.selectedRow; row++)
                {
                    RowPrice range = ranges.FirstOrDefault(r => row >= r.fromRow && row <= r.toRow);
                    if (range != null)
                    {
                        price += range.price;
                        priceType = range.priceType;
                    }
                }
                // 229: no such row, or it is open already; 230: the price can't be paid
                if (req.selectedRow <= rows || req.selectedRow > maxRow)
                {
                    rsp.msg = BagMsg(229);
                }
                else if (!Pay(price, priceType))
                {
                    rsp.msg = BagMsg(230);
                }
                if (rsp.msg != null)
                {
                    rsp.player = new Player();
                    Send(MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_EXPAND_STORAGE_BAG, rsp, seq, "refused, code " + rsp.msg.code);
                    return;
                }
                if (req.target == 2)
                {
                    p.storage_capacity = req.selectedRow * BagData.rowSize;
                }
                else
                {
                    p.bag_capacity = req.selectedRow * BagData.rowSize;
                }
                rsp.msg = BagMsg(0);
                rsp.player = PlayerShow();
                Send(MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_EXPAND_STORAGE_BAG, rsp, seq,
                    string.Format("{0} rows up to {1} for {2} (price type {3})", req.target == 2 ? "storage" : "bag", req.selectedRow, price, priceType));
            }

            [Handles(MsgNode.E_CMD.E_HALL_ITEM_IS_NEW)]
            private void ItemIsNew(short seq, byte[] body)
            {
                HallItemIsNew req = Wire.Read<HallItemIsNew>(body);
                BagItem item = (req.target == 2 ? mCharacter.storage : mCharacter.bag).FirstOrDefault(x => x.ser_id == req.itemSerId);
                if (item != null)
                {
                    item.is_new = 0;
                }
                Log("   item " + req.itemSerId + " seen (no reply)");
            }

            // ---- equip and unequip gear, pets and runes ----

            [Handles((MsgNode.E_CMD)5240)]
            private void DressEq(short seq, byte[] body)
            {
                HallDressEq req = Wire.Read<HallDressEq>(body);
                Player p = mCharacter.player;
                HallRspForDressEq rsp = new HallRspForDressEq();
                rsp.part_id = req.part_id;
                rsp.bag_index = req.bag_index;
                BagItem worn = p.equipArr.FirstOrDefault(x => x.part == req.part_id);
                BagItem item = req.bag_index > 0 ? mCharacter.bag.FirstOrDefault(x => x.bag_index == req.bag_index) : null;
                HallRspForOpenBag changes = new HallRspForOpenBag();
                if (req.bag_index > 0)
                {
                    // 231: no such item, not of that part, or not gear (parts 1-8), a pet (20) or a rune (21-24);
                    // 232: the character's level is too low
                    if (item == null || item.part != req.part_id || !(item.part >= 1 && item.part <= 8 || item.part >= 20 && item.part <= 24))
                    {
                        rsp.msg = BagMsg(231);
                    }
                    else if (item.rqr_lv > p.p_lv)
                    {
                        rsp.msg = BagMsg(232);
                    }
                }
                else if (worn == null)
                {
                    rsp.msg = BagMsg(231);
                }
                else if (FreeBagIndex() < 0)
                {
                    rsp.msg = BagMsg((int)PublicConst.BAG_BLANK_NOT_ENOUGH);
                }
                if (rsp.msg != null)
                {
                    Send(MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_DRESS_EQ, rsp, seq, "refused, code " + rsp.msg.code);
                    return;
                }
                int freeIndex = req.bag_index > 0 ? req.bag_index : FreeBagIndex();
                List<BagItem> equipChanges = new List<BagItem>();
                if (item != null)
                {
                    mCharacter.bag.Remove(item);
                    changes.item_arr.Add(Gone(item));
                    // a worn piece carries the index of its slot, as the character panel's slots have it (its part)
                    item.bag_index = item.part;
                    item.is_new = 0;
                    item.amount = 1;
                    AddAttr(p, item.attr, 1);
                }
                if (worn != null)
                {
                    p.equipArr.Remove(worn);
                    AddAttr(p, worn.attr, -1);
                    worn.bag_index = freeIndex;
                    mCharacter.bag.Add(worn);
                    changes.item_arr.Add(Copy(worn));
                    equipChanges.Add(Gone(worn));
                }
                if (item != null)
                {
                    p.equipArr.Add(item);
                }
                GrRecountCombatPower();
                rsp.msg = BagMsg(0);
                rsp.bag = changes;
                // the worn list as it is now, and the piece taken off (amount -1)
                rsp.player = Copy(p);
                rsp.player.equipArr.AddRange(equipChanges);
                Send(MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_DRESS_EQ, rsp, seq,
                    string.Format("part {0}: {1} on, {2} off", req.part_id, item == null ? "nothing" : item.name, worn == null ? "nothing" : worn.name));
            }

            // The plainest rule for what gear gives: its S/D/I/V affixes add to strength, dexterity,
            // intelligence and vitality (strength also to the attack), its A affix to armour.
            private static void AddAttr(Player p, string attr, int sign)
            {
                if (p.attr == null)
                {
                    p.attr = new CombatAttr();
                }
                p.attr.strength += sign * Affix(attr, "S");
                p.attr.dexterity += sign * Affix(attr, "D");
                p.attr.intelligence += sign * Affix(attr, "I");
                p.attr.vitality += sign * Affix(attr, "V");
                p.attr.ac += sign * Affix(attr, "A");
                p.attr.attackMin += sign * Affix(attr, "S");
                p.attr.attackMax += sign * Affix(attr, "S");
            }

            private static Player Copy(Player p)
            {
                return (Player)Wire.Read(typeof(Player), Wire.Write(p));
            }

            // ---- sell, quick sell, buy back ----

            private BagItem Sell(BagItem item, out long gain)
            {
                gain = item.price * Math.Max(item.amount, 1);
                Earn(mCharacter.player, gain, 0);
                mCharacter.bag.Remove(item);
                BagItem back = Copy(item);
                back.bag_index = 0;
                mCharacter.buyBack.Insert(0, back);
                while (mCharacter.buyBack.Count > BagData.buyBackSize)
                {
                    mCharacter.buyBack.RemoveAt(mCharacter.buyBack.Count - 1);
                }
                return Gone(item);
            }

            [Handles((MsgNode.E_CMD)5280)]
            private void SellItem(short seq, byte[] body)
            {
                HallSellItem req = Wire.Read<HallSellItem>(body);
                HallRspForSellItem rsp = new HallRspForSellItem();
                BagItem item = FindBag(req.serId);
                // 233: no such item in the bag
                if (item == null)
                {
                    rsp.msg = BagMsg(233);
                    Send(MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_SELL_ITEM, rsp, seq, "refused, code 233");
                    return;
                }
                long gain;
                rsp.bag = Changes(Sell(item, out gain));
                rsp.price = gain;
                rsp.msg = BagMsg(0);
                rsp.player = PlayerShow();
                Send(MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_SELL_ITEM, rsp, seq, item.name + " sold for " + gain + " gold");
            }

            [Handles(MsgNode.E_CMD.PLAYER_SELL_MULTI_ITEM)]
            private void SellMultiItem(short seq, byte[] body)
            {
                HallSellMultiItem req = Wire.Read<HallSellMultiItem>(body);
                HallRspForSellItem rsp = new HallRspForSellItem();
                rsp.bag = new HallRspForOpenBag();
                foreach (long serId in req.serId)
                {
                    BagItem item = FindBag(serId);
                    if (item != null)
                    {
                        long gain;
                        rsp.bag.item_arr.Add(Sell(item, out gain));
                        rsp.price += gain;
                    }
                }
                rsp.msg = BagMsg(rsp.bag.item_arr.Count > 0 ? 0 : 233);
                rsp.player = PlayerShow();
                Send(MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_SELL_ITEM, rsp, seq, rsp.bag.item_arr.Count + " item(s) sold for " + rsp.price + " gold");
            }

            [Handles(MsgNode.E_CMD.E_LC_MSG_HALL_REQ_FOR_BUY_BACK_LIST)]
            private void GetBuyBackList(short seq, byte[] body)
            {
                HallRspForGetBuyBackList rsp = new HallRspForGetBuyBackList();
                rsp.itemArr.AddRange(mCharacter.buyBack.Select(Copy));
                Send(MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_GET_BUY_BACK_LIST, rsp, seq, rsp.itemArr.Count + " item(s)");
            }

            [Handles((MsgNode.E_CMD)5320)]
            private void BuyBack(short seq, byte[] body)
            {
                HallBuyBack req = Wire.Read<HallBuyBack>(body);
                HallRspForBuyBack rsp = new HallRspForBuyBack();
                BagItem item = mCharacter.buyBack.FirstOrDefault(x => x.ser_id == req.serId);
                long price = item == null ? 0 : item.price * Math.Max(item.amount, 1);
                int index = FreeBagIndex();
                // 234: not in the list; 222: no room in the bag; 235: not enough gold
                if (item == null)
                {
                    rsp.msg = BagMsg(234);
                }
                else if (index < 0)
                {
                    rsp.msg = BagMsg((int)PublicConst.BAG_BLANK_NOT_ENOUGH);
                }
                else if (!Pay(price, 0))
                {
                    rsp.msg = BagMsg(235);
                }
                if (rsp.msg != null)
                {
                    Send(MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_BUY_BACK, rsp, seq, "refused, code " + rsp.msg.code);
                    return;
                }
                mCharacter.buyBack.Remove(item);
                item.bag_index = index;
                mCharacter.bag.Add(item);
                rsp.price = price;
                rsp.msg = BagMsg(0);
                rsp.bag = Changes(Copy(item));
                rsp.player = PlayerShow();
                Send(MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_BUY_BACK, rsp, seq, item.name + " bought back for " + price + " gold");
            }

            // ---- the NPC store ----

            [Handles(MsgNode.E_CMD.PLAYER_BUY)]
            private void Buy(short seq, byte[] body)
            {
                HallBuy req = Wire.Read<HallBuy>(body);
                HallRspForBuy rsp = new HallRspForBuy();
                // the goods of the scene's NPCs (state.json "npcs": an NPC's itemArr; a good's item ser_id is the id a buy names)
                PNPC.SellItem good = mServers.State.npcs.Where(n => n.scene == mCharacter.scene && (req.npc_id == 0 || n.npc.cid == req.npc_id))
                    .SelectMany(n => n.npc.itemArr).FirstOrDefault(g => g.item.ser_id == req.item_id) ?? GuildStoreGood(req.item_id) ?? HonorStoreGood(req.item_id);
                int amount = Math.Max(req.amount, 1);
                long price = good == null ? 0 : good.item.price * amount;
                // 236: not sold here; 222: no room in the bag; 237: not enough money of the price's kind
                if (good == null)
                {
                    rsp.msg = BagMsg(236);
                }
                else if (!HasRoomFor(new[] { new BagItem { typeId = good.item.typeId, part = good.item.part, amount = amount } }))
                {
                    rsp.msg = BagMsg((int)PublicConst.BAG_BLANK_NOT_ENOUGH);
                }
                else if (!Pay(price, good.item.priceType))
                {
                    rsp.msg = BagMsg(237);
                }
                if (rsp.msg != null)
                {
                    Send(MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_BUY, rsp, seq, "refused, code " + rsp.msg.code);
                    return;
                }
                BagItem bought = Copy(good.item);
                bought.amount = amount;
                bought.price = Math.Max(1, good.item.price / 4);
                rsp.bag = Changes(OnePerSlot(new[] { bought }).Select(AddToBag).ToArray());
                rsp.goodId = (int)good.item.ser_id;
                rsp.buyCount = amount;
                rsp.msg = BagMsg(0);
                rsp.player = PlayerShow();
                Send(MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_BUY, rsp, seq, string.Format("{0} x{1} bought for {2} (price type {3})", good.item.name, amount, price, good.item.priceType));
            }

            // ---- the storage ----

            [Handles(MsgNode.E_CMD.E_LC_MESSAGE_TYPE_HALL_OPEN_STORAGE)]
            private void OpenStorage(short seq, byte[] body)
            {
                HallRspForOpenStorage rsp = new HallRspForOpenStorage();
                rsp.itemArr.AddRange(mCharacter.storage.Select(Copy));
                Send(MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_OPEN_STORAGE, rsp, seq, rsp.itemArr.Count + " item(s)");
            }

            [Handles((MsgNode.E_CMD)5360)]
            private void StorageBagSwap(short seq, byte[] body)
            {
                HallStorageBagSwapItem req = Wire.Read<HallStorageBagSwapItem>(body);
                HallRspForStorageBagSwapItem rsp = new HallRspForStorageBagSwapItem();
                List<BagItem> from = req.source == 2 ? mCharacter.storage : mCharacter.bag;
                List<BagItem> to = req.target == 2 ? mCharacter.storage : mCharacter.bag;
                int toStart = req.target == 2 ? BagData.storageIndexStart : BagData.bagIndexStart;
                int toCapacity = req.target == 2 ? mCharacter.player.storage_capacity : mCharacter.player.bag_capacity;
                BagItem item = from.FirstOrDefault(x => x.ser_id == req.srcSerId);
                int targetIndex = req.targetIndex > 0 ? req.targetIndex : FreeIndex(to, toStart, toCapacity);
                BagItem other = to.FirstOrDefault(x => x.bag_index == targetIndex && x != item);
                // 238: no such item; 222: no room on the other side
                if (item == null)
                {
                    rsp.msg = BagMsg(238);
                }
                else if (targetIndex < 0)
                {
                    rsp.msg = BagMsg((int)PublicConst.BAG_BLANK_NOT_ENOUGH);
                }
                if (rsp.msg != null)
                {
                    Send(MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_STORAGE_BAG_SWAP_ITEM, rsp, seq, "refused, code " + rsp.msg.code);
                    return;
                }
                List<BagItem> bagChanges = new List<BagItem>();
                List<BagItem> storageChanges = new List<BagItem>();
                Func<List<BagItem>, List<BagItem>> changesOf = l => l == mCharacter.storage ? storageChanges : bagChanges;
                int fromIndex = item.bag_index;
                if (from != to)
                {
                    from.Remove(item);
                    changesOf(from).Add(Gone(item));
                    if (other != null)
                    {
                        to.Remove(other);
                        changesOf(to).Add(Gone(other));
                        other.bag_index = fromIndex;
                        from.Add(other);
                    }
                    item.bag_index = targetIndex;
                    to.Add(item);
                    changesOf(to).Add(Copy(item));
                    if (other != null)
                    {
                        changesOf(from).Add(Copy(other));
                    }
                }
                else
                {
                    item.bag_index = targetIndex;
                    changesOf(to).Add(Copy(item));
                    if (other != null)
                    {
                        other.bag_index = fromIndex;
                        changesOf(to).Add(Copy(other));
                    }
                }
                rsp.msg = BagMsg(0);
                rsp.bag = Changes(bagChanges.ToArray());
                rsp.storage = new HallRspForOpenStorage();
                rsp.storage.itemArr.AddRange(storageChanges);
                Send(MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_STORAGE_BAG_SWAP_ITEM, rsp, seq,
                    string.Format("{0} from {1} {2} to {3} {4}", item.name, req.source == 2 ? "storage" : "bag", fromIndex, req.target == 2 ? "storage" : "bag", targetIndex));
            }

            // ---- using items ----

            private ItemUse UseOf(BagItem item)
            {
                return BagData.uses.FirstOrDefault(u => u.typeId == item.typeId);
            }

            [Handles((MsgNode.E_CMD)2840)]
            private void UseLuckyPotion(short seq, byte[] body)
            {
                AddActionPointFromItem req = Wire.Read<AddActionPointFromItem>(body);
                AddActionPointFromItemRsp rsp = new AddActionPointFromItemRsp();
                BagItem item = FindBag(req.serId);
                if (item == null)
                {
                    rsp.msg = BagMsg(238, "No such item.");
                    Send(MsgNode.E_CMD.E_LC_MSG_RSP_FOR_USE_LUCKY_POTION_2850, rsp, seq, "refused: no such item");
                    return;
                }
                Player p = mCharacter.player;
                // the lucky potion's points: its "UA" affix
                int points = Affix(item.attr, "UA");
                p.actionPoint += points;
                rsp.bag = Changes(TakeOne(item));
                rsp.player = PlayerShow();
                rsp.msg = BagMsg((int)GameEvents.EvtOj_ActionPtLuckyRet);
                Send(MsgNode.E_CMD.E_LC_MSG_RSP_FOR_USE_LUCKY_POTION_2850, rsp, seq, "+" + points + " action points, now " + p.actionPoint);
            }

            [Handles((MsgNode.E_CMD)2930)]
            private void UseSandglass(short seq, byte[] body)
            {
                UseSandglassPotionReq req = Wire.Read<UseSandglassPotionReq>(body);
                UseSandglassPotionRsp rsp = new UseSandglassPotionRsp();
                BagItem item = FindBag(req.serId);
                if (item == null)
                {
                    rsp.msg = BagMsg(238, "No such item.");
                    Send(MsgNode.E_CMD.E_LC_MSG_USE_SANDGLASS_RSP_2940, rsp, seq, "refused: no such item");
                    return;
                }
                ItemUse use = UseOf(item);
                mCharacter.hookSeconds += use == null ? 3600 : use.hookSeconds;
                rsp.bag = Changes(TakeOne(item));
                rsp.remaintime = mCharacter.hookSeconds;
                rsp.msg = BagMsg((int)HallEvent.HallEvtSUCCUsedHourGlass);
                Send(MsgNode.E_CMD.E_LC_MSG_USE_SANDGLASS_RSP_2940, rsp, seq, "hook time now " + rsp.remaintime + " s");
            }

            [Handles((MsgNode.E_CMD)5100)]
            private void UseItem(short seq, byte[] body)
            {
                HallUseItemReq req = Wire.Read<HallUseItemReq>(body);
                HallUseItemRsp rsp = new HallUseItemRsp();
                BagItem item = FindBag(req.serId);
                ItemUse use = item == null ? null : UseOf(item);
                if (use == null)
                {
                    rsp.msg = BagMsg((int)GameEvents.EvtItemNotUsed, "This item can't be used.");
                    Send(MsgNode.E_CMD.E_LC_MSG_HALL_USE_ITEM_RSP_5101, rsp, seq, "refused: not usable");
                    return;
                }
                Player p = mCharacter.player;
                HallRspForOpenBag changes = Changes(TakeOne(item));
                if (use.gold > 0)
                {
                    p.gold += use.gold;
                    rsp.itemArr.Add(new Award { name = "GOLD", count = use.gold });
                }
                if (use.money > 0)
                {
                    p.money += use.money;
                    rsp.itemArr.Add(new Award { name = "CRYSTAL", count = use.money });
                }
                if (use.actionPoint > 0)
                {
                    p.actionPoint += use.actionPoint;
                    rsp.itemArr.Add(new Award { name = "ACTION_POINT", count = use.actionPoint });
                }
                foreach (BagItem give in use.items)
                {
                    BagItem change = AddToBag(give);
                    if (change != null)
                    {
                        changes.item_arr.Add(change);
                        rsp.itemArr.Add(new Award { name = give.name, count = Math.Max(give.amount, 1) });
                    }
                }
                rsp.bag = changes;
                rsp.player = PlayerShow();
                rsp.msg = BagMsg((int)GameEvents.EvtUseConsumerableSucc);
                Send(MsgNode.E_CMD.E_LC_MSG_HALL_USE_ITEM_RSP_5101, rsp, seq, item.name + " used");
            }

            [Handles((MsgNode.E_CMD)5720)]
            private void OpenTreasureBox(short seq, byte[] body)
            {
                HallOpenTreasureBox req = Wire.Read<HallOpenTreasureBox>(body);
                HallRspForOpenTreasureBox rsp = new HallRspForOpenTreasureBox();
                BagItem box = FindBag(req.serId);
                ItemUse use = box == null ? null : UseOf(box);
                if (use == null || use.items.Count == 0)
                {
                    rsp.msg = BagMsg((int)GameEvents.EvtItemNotUsed, "This chest can't be opened.");
                    Send(MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_OPEN_TREASURE_BOX_5730, rsp, seq, "refused: not a chest");
                    return;
                }
                // a selectable chest (part 4602) gives the chosen one of its items (counted from 1), another chest all of them
                List<BagItem> gives = box.part == 4602 ? new List<BagItem> { use.items[Math.Min(Math.Max(req.itemIndex - 1, 0), use.items.Count - 1)] } : use.items;
                int freeSlots = mCharacter.player.bag_capacity - mCharacter.bag.Count + (box.amount == 1 ? 1 : 0);
                if (SlotsNeeded(gives) > freeSlots)
                {
                    rsp.msg = BagMsg((int)PublicConst.BAG_BLANK_NOT_ENOUGH);
                    Send(MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_OPEN_TREASURE_BOX_5730, rsp, seq, "refused: bag full");
                    return;
                }
                HallRspForOpenBag changes = Changes(TakeOne(box));
                foreach (BagItem give in gives)
                {
                    changes.item_arr.AddRange(OnePerSlot(new[] { give }).Select(AddToBag));
                    rsp.itemArr.Add(new Award { name = give.name, count = Math.Max(give.amount, 1) });
                }
                if (use.gold > 0)
                {
                    mCharacter.player.gold += use.gold;
                    rsp.itemArr.Add(new Award { name = "GOLD", count = use.gold });
                }
                rsp.bag = changes;
                rsp.player = PlayerShow();
                rsp.msg = BagMsg(0);
                Send(MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_OPEN_TREASURE_BOX_5730, rsp, seq, box.name + " opened: " + string.Join(", ", gives.Select(g => g.name)));
            }

            // ---- pets ----

            [Handles((MsgNode.E_CMD)5700)]
            private void HatchPetsEgg(short seq, byte[] body)
            {
                HallHatchPetsEgg req = Wire.Read<HallHatchPetsEgg>(body);
                HallRspForHatchPetsEgg rsp = new HallRspForHatchPetsEgg();
                BagItem egg = FindBag(req.serId);
                ItemUse use = egg == null ? null : UseOf(egg);
                // 239: not an egg; 246: still hatching (free hatch before the countdown ends); 247: the instant hatch can't be paid
                int cost = egg == null ? 0 : Affix(egg.attr, "WM");
                CountDownEggs();
                if (use == null || use.items.Count == 0)
                {
                    rsp.msg = BagMsg(239);
                }
                else if (req.mode == 0 && Affix(egg.attr, "W") > 0)
                {
                    rsp.msg = BagMsg(246);
                }
                else if (req.mode == 1 && !Pay(cost, 1))
                {
                    rsp.msg = BagMsg(247);
                }
                if (rsp.msg != null)
                {
                    Send(MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_HATCH_PET_EGG_5710, rsp, seq, "refused, code " + rsp.msg.code);
                    return;
                }
                int index = egg.bag_index;
                // the pet's serial taken while the egg is in the bag, so it is not the egg's (the client would take the pet away with the egg)
                BagItem pet = Copy(use.items[0]);
                pet.ser_id = NextSerId();
                mCharacter.bag.Remove(egg);
                mCharacter.eggCounted.Remove(egg.ser_id);
                pet.bag_index = index;
                pet.amount = 1;
                pet.is_new = 1;
                mCharacter.bag.Add(pet);
                // the pet first, then the egg gone (the client adds the new pet, then takes the egg's slot)
                rsp.bag = Changes(Copy(pet), Gone(egg));
                rsp.player = PlayerShow();
                rsp.msg = BagMsg(0);
                Send(MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_HATCH_PET_EGG_5710, rsp, seq, egg.name + " hatched " + (req.mode == 1 ? "for " + cost + " crystals" : "free") + ": " + pet.name);
            }

            // Each egg of the bag still hatching has its "W" lowered by the seconds since it was last counted (the first
            // count begins its countdown): the bag sent then shows the time left, and at 0 the free hatch goes through.
            private void CountDownEggs()
            {
                long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
                foreach (BagItem egg in mCharacter.bag.Where(i => i.part == 4500 && Affix(i.attr, "W") > 0))
                {
                    long counted;
                    if (mCharacter.eggCounted.TryGetValue(egg.ser_id, out counted))
                    {
                        egg.attr = System.Text.RegularExpressions.Regex.Replace(egg.attr, "(?<![A-Z])W[0-9]+", "W" + Math.Max(0, Affix(egg.attr, "W") - (now - counted)));
                    }
                    mCharacter.eggCounted[egg.ser_id] = now;
                }
            }

            // ---- action points ----

            [Handles(MsgNode.E_CMD.E_LC_MSG_ACTION_POINT_GET_COST_REQ)]
            private void ActionPointCost(short seq, byte[] body)
            {
                Player p = mCharacter.player;
                ActionPointOffer offer = BagData.actionPoint;
                GetActionPointPriceRsp rsp = new GetActionPointPriceRsp();
                int left = offer.buysPerDay - mCharacter.actionPointBuys;
                if (left <= 0)
                {
                    rsp.msg = BagMsg(290);
                }
                else if (p.actionPoint >= p.maxActionPoint)
                {
                    rsp.msg = BagMsg(291);
                }
                else
                {
                    rsp.currentCount = left;
                    rsp.buyCount = mCharacter.actionPointBuys;
                    rsp.addPoint = offer.addPoint;
                    rsp.price = new Price { price = offer.price, priceType = offer.priceType };
                }
                Send(MsgNode.E_CMD.E_LC_MSG_ACTION_POINT_GET_COST_RSP, rsp, seq,
                    rsp.msg != null ? "code " + rsp.msg.code : string.Format("{0} points for {1} (price type {2}), {3} buy(s) left", offer.addPoint, offer.price, offer.priceType, left));
            }

            [Handles(MsgNode.E_CMD.E_LC_MSG_ACTION_POINT_BUY_REQ)]
            private void ActionPointBuy(short seq, byte[] body)
            {
                Player p = mCharacter.player;
                ActionPointOffer offer = BagData.actionPoint;
                AddActionPointRsp rsp = new AddActionPointRsp();
                if (mCharacter.actionPointBuys >= offer.buysPerDay)
                {
                    rsp.msg = BagMsg(290);
                }
                else if (p.actionPoint >= p.maxActionPoint)
                {
                    rsp.msg = BagMsg(291);
                }
                else if (!Pay(offer.price, offer.priceType))
                {
                    rsp.msg = BagMsg(237);
                }
                else
                {
                    mCharacter.actionPointBuys++;
                    p.actionPoint = Math.Min(p.maxActionPoint, p.actionPoint + offer.addPoint);
                    rsp.msg = BagMsg(0);
                }
                rsp.player = PlayerShow();
                Send(MsgNode.E_CMD.E_LC_MSG_ACTION_POINT_BUY_RSP, rsp, seq, rsp.msg.code == 0 ? "action points now " + p.actionPoint : "refused, code " + rsp.msg.code);
            }

            // One point back every recoverSeconds while below the maximum, pushed as ACTION_POINT_RECOVER_RSP.
            private void StartActionPointClock()
            {
                int seconds = BagData.actionPoint.recoverSeconds;
                if (mActionPointTimer != null || seconds <= 0)
                {
                    return;
                }
                mActionPointTimer = new System.Threading.Timer(_ =>
                {
                    try
                    {
                        lock (mServers)
                        {
                            if (mCharacter == null || mCharacter.player.actionPoint >= mCharacter.player.maxActionPoint || !mClient.Connected)
                            {
                                return;
                            }
                            mCharacter.player.actionPoint++;
                            AddActionPointRecoverRsp push = new AddActionPointRecoverRsp();
                            push.player = PlayerShow();
                            push.lastActionpointRecoverTime = seconds;
                            Send(MsgNode.E_CMD.E_LC_MSG_ACTION_POINT_RECOVER_RSP, push, 0, "action points now " + mCharacter.player.actionPoint);
                        }
                    }
                    catch (Exception)
                    {
                        mActionPointTimer.Dispose();
                    }
                }, null, seconds * 1000, seconds * 1000);
            }

            // ---- rename by item ----

            [Handles(MsgNode.E_CMD.E_LC_MSG_REQ_CHANGE_CHAR_NAME)]
            private void ChangeCharName(short seq, byte[] body)
            {
                ChangeCharNameRequest req = Wire.Read<ChangeCharNameRequest>(body);
                ChangeCharNameResponse rsp = new ChangeCharNameResponse();
                BagItem card = FindBag(req.serId);
                string name = req.name == null ? string.Empty : req.name.Trim();
                // 961: no rename card; 101: the name is empty or taken (as at creation)
                if (card == null || card.part != 5601)
                {
                    rsp.msg = BagMsg(961, "No rename card.");
                }
                else if (name.Length == 0 || mServers.State.AllCharacters().Any(c => c.player.name == name))
                {
                    rsp.msg = BagMsg(101, "That name cannot be used.");
                }
                if (rsp.msg != null)
                {
                    Send(MsgNode.E_CMD.E_LC_MSG_RSP_CHANGE_CHAR_NAME, rsp, seq, "refused, code " + rsp.msg.code);
                    return;
                }
                string old = mCharacter.player.name;
                mCharacter.player.name = name;
                rsp.bag = Changes(TakeOne(card));
                rsp.player = PlayerShow();
                rsp.msg = BagMsg(960);
                Send(MsgNode.E_CMD.E_LC_MSG_RSP_CHANGE_CHAR_NAME, rsp, seq, "\"" + old + "\" is now \"" + name + "\"");
            }
        }
    }
}

// Stand-in for the game server's equipment and growth services: skills (list, level up, keys),
// improve (strengthen), combat power, the forge's services, artifacts and Mozun; each
// reply is computed from the request, the character's state and the prices of the "growth" block
// of the player state, by the plainest rule (a price from the data, one level up, the item moved).
using System;
using System.Collections.Generic;
using System.Linq;
using Cmd;

namespace GameServer
{
    public partial class ServerState
    {
        public GrowthData growth = new GrowthData();
    }

    // The "growth" block of data/server/state.json.
    public class GrowthData
    {
        public List<SkillDef> skills = new List<SkillDef>();
        public ImproveData improve = new ImproveData();
        public CombatPowerData combatPower = new CombatPowerData();
        public InlayData inlay = new InlayData();
        public SynthesisData synthesis = new SynthesisData();
        public SalvageData salvage = new SalvageData();
        public RefiningData refining = new RefiningData();
        public InheritData inherit = new InheritData();
        public CleanData clean = new CleanData();
        public List<ArtifactDef> artifacts = new List<ArtifactDef>();
        public List<MozunDef> mozuns = new List<MozunDef>();
        // the character level that opens the Mozun (the client's UnLockLevel)
        public int mozunLevel = 60;
    }

    public class ArtifactDef
    {
        public int type;
        public string name = string.Empty;
        public int maxLevel = 5;
        public int model;
        // the attribute line, {0} the bonus of the level: attrPerLevel × level
        public string attrDes = "{0}";
        public int attrPerLevel = 10;
        // "1,<level>" the level it needs, "2,<quest>" the quest (DHArtifactWindow.GetUnlockTip)
        public string condition = string.Empty;
        // reaching this level opens the next artifact of the list (the unlock push)
        public int unlockNextAt = 2;
        // materials of a level: num × the current level of each
        public List<ArtifactMaterial> materials = new List<ArtifactMaterial>();
    }

    public class ArtifactMaterial
    {
        public int id;
        public int num = 1;
        // crystals a missing one costs when the player lets crystals cover it
        public int price = 10;
        public string name = string.Empty;
    }

    public class MozunDef
    {
        public int id;
        public string name = string.Empty;
        public int monster;
        public int model;
        public int map;
        public int quality = 1;
        public int order;
        public int maxLevel = 5;
        public int attack = 100;
        public int skillId;
        public string skillTitle = string.Empty;
        public string skillDescribe = string.Empty;
        public string attrDes = string.Empty;
        public string unlockDescribe = string.Empty;
        // the bag items (typeId) that unlock it and level it up, pieceNum each time
        public int pieceId;
        public int pieceNum = 10;
    }

    public class InlayData
    {
        public int price = 500;
        public int withdrawPrice = 200;
        public int stones = 1;
    }

    public class SynthesisData
    {
        public int gemsPerMerge = 4;
        public int gemPrice = 300;
        public int gemStones = 0;
        public int eqPrice = 1000;
        // crystals of the insurance (mode 2)
        public int insurancePrice = 10;
        public int eqStones = 0;
    }

    public class SalvageData
    {
        public BagItem material = new BagItem { typeId = 4601, part = 46, iconId = 1, name = "Essence", quality = 1, rqr_lv = 1, itemLv = 1 };
        public int amountPerQuality = 1;
        public int price = 100;
        public int stones = 0;
    }

    public class RefiningData
    {
        public int stonesPerQuality = 1;
        public int pricePerItem = 50;
    }

    public class InheritData
    {
        public int pricePerLevel = 100;
        public int stones = 1;
    }

    public class CleanData
    {
        public int price = 200;
        // gold for each locked attribute (the window adds it to the clean's gold price)
        public int lockPrice = 5;
        public int step = 1;
    }

    public class SkillDef
    {
        public int id;
        public string name = string.Empty;
        public string detail = string.Empty;
        // 0 an active skill (goes on a key), 1 a passive one
        public int act;
        // the character level the first level needs
        public int requireLv = 1;
        public int maxLv = 10;
        // gold (priceType 0) or crystals (1) for each level: price × the level reached
        public int price = 100;
        public int priceType;
        public float cd = 5;
        // a passive skill's effect (Skill.damagePercent carries its type, the text SKILL_PASS_TYPE_<type>; the client
        // shows types 7, 8, 12 and 13 in tenths) and its value (Skill.extraVal), passiveValue × the level (an unlearned
        // skill's line shows level 1's)
        public int passiveType;
        public int passiveValue;
        // the skill book (part 4800) that each level from bookLv on needs: book.amount of it, book.price the total
        // for that amount (SkillInfo.skillBook as the client reads it), priced as the skill is; the level-up takes
        // the bag's books and buys the missing ones at price / amount
        public BagItem book;
        public int bookLv;
    }

    public class ImproveData
    {
        public int maxLevel = 120;
        // gold for each level: price × the level reached
        public int price = 100;
        // improvement stones (the player's stone count) for each level: stones × the level reached
        public int stones = 1;
        // crystals a missing stone costs when the player lets the server buy them
        public int stonePrice = 10;
        // each attribute value of the item grows by this much a level
        public int attrStep = 1;
    }

    public class CombatPowerData
    {
        public int perLevel = 10;
        public int perStrength = 5;
        public int perSkillLevel = 8;
        public int perGem = 20;
        // for each point of a worn piece's attributes that a clean raises
        public int perClean = 1;
        public int fullLevel = 1000;
        public int fullEquipment = 5000;
        public int fullStrength = 3000;
        public int fullSkill = 2000;
        public int fullClean = 1000;
        public int fullInlay = 2000;
    }

    public partial class GameTcpServer
    {
        private partial class Connection
        {
            // Codes the client's handlers compare or show.
            private const int SKILL_LEVEL_UP_OK = 243;
            // the bag area's codes (shown as Localization of the code); the clean window shows 238 as "<code>_CLEAN"
            private const int NOT_ENOUGH_GOLD = 235;
            private const int NOT_ENOUGH_CRYSTAL = 247;
            private const int CLEAN_NOT_ENOUGH_GOLD = 238;
            private const int SKILL_LEVEL_TOO_LOW = 244;
            private const int SKILL_MAX_LEVEL = 245;
            private const int IMPROVE_OK = 1031;           // MessageID ERR_HALL_IMPROVE_EQUIPMENT_OK
            private const int IMPROVE_MAX_LEVEL = 1032;    // MessageID ERR_HALL_IMPROVE_EQUIPMENT_MAX_LV
            private const int IMPROVE_NOT_ENOUGH_STONE = 242;
            private const int NO_SUCH_ITEM = 105;

            private GrowthData Growth
            {
                get { return mServers.State.growth; }
            }

            // Before the first enter reply: the level that opens the Mozun (E_LC_MSG_FUCTION_UNLOCK_LEVEL, id 1); the stored
            // combat power recounted from the rows.
            private void FirstEnterGrowth(GlRspForFirstEnterScene rsp, short seq)
            {
                Send(MsgNode.E_CMD.E_LC_MSG_FUCTION_UNLOCK_LEVEL, new UnLockLevel { id = 1, level = Growth.mozunLevel }, seq, "Mozun from level " + Growth.mozunLevel);
                rsp.maxEquipmentLv = Growth.improve.maxLevel;
                GrRecountCombatPower();
            }

            // ---------- skills ----------

            [Handles(MsgNode.E_CMD.E_LC_MSG_HALL_REQ_FOR_SKILL_LIST)]
            private void SkillList(short seq, byte[] body)
            {
                HallRspForSkillList rsp = new HallRspForSkillList();
                foreach (SkillDef def in Growth.skills)
                {
                    (def.act == 0 ? rsp.list : rsp.passiveList).Add(GrSkillInfoOf(def));
                }
                Send(MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_SKILL_LIST, rsp, seq, rsp.list.Count + " active, " + rsp.passiveList.Count + " passive skill(s)");
            }

            [Handles(MsgNode.E_CMD.HALLSKILLLEVELUP)]
            private void SkillLevelUp(short seq, byte[] body)
            {
                HallSkillLevelUp req = Wire.Read<HallSkillLevelUp>(body);
                HallRspForSkillLevelUp rsp = new HallRspForSkillLevelUp();
                SkillDef def = Growth.skills.FirstOrDefault(s => s.id == req.skillId);
                Player p = mCharacter.player;
                Skill skill = p.skill.FirstOrDefault(s => s.id == req.skillId);
                int level = skill == null ? 0 : skill.level;
                int code = SKILL_LEVEL_UP_OK;
                if (def == null)
                {
                    code = NO_SUCH_ITEM;
                }
                else if (level >= def.maxLv)
                {
                    code = SKILL_MAX_LEVEL;
                }
                else if (p.p_lv < GrSkillRequireLv(def, level + 1))
                {
                    code = SKILL_LEVEL_TOO_LOW;
                }
                else if (!GrowthPay(def.priceType, (long)def.price * (level + 1) + GrSkillBooksPrice(def, level)))
                {
                    code = def.priceType == 0 ? NOT_ENOUGH_GOLD : NOT_ENOUGH_CRYSTAL;
                }
                rsp.msg = new Message { code = code };
                if (code == SKILL_LEVEL_UP_OK)
                {
                    if (GrSkillBook(def, level) != null)
                    {
                        rsp.bag = GrBagChanges(GrTakeFromStacks(GrSkillBookStacks(def), def.book.amount).ToArray());
                    }
                    if (skill == null)
                    {
                        skill = new Skill { id = def.id, cd = def.cd };
                        p.skill.Add(skill);
                    }
                    skill.level = level + 1;
                    GrRecountCombatPower();
                    rsp.player = p;
                    rsp.skillInfo = GrSkillInfoOf(def);
                }
                Send(MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_SKILL_IMPROVE, rsp, seq,
                    code == SKILL_LEVEL_UP_OK ? "skill " + req.skillId + " to level " + (level + 1) + ", gold " + p.gold : "refused, code " + code);
            }

            [Handles(MsgNode.E_CMD.HALLSKILLSETKEY)]
            private void SkillSetKey(short seq, byte[] body)
            {
                // the client only sends it (its reply HALL_RSP_FOR_SKILL_EQUIP has no handler): the key is kept
                HallSkillSetKey req = Wire.Read<HallSkillSetKey>(body);
                Skill skill = mCharacter.player.skill.FirstOrDefault(s => s.id == req.skillId);
                if (skill != null && skill.level > 0)
                {
                    foreach (Skill other in mCharacter.player.skill.Where(s => req.keyId > 0 && s.key == req.keyId))
                    {
                        other.key = 0;
                    }
                    skill.key = req.keyId;
                    Log("   skill " + req.skillId + " on key " + req.keyId);
                }
            }

            private static int GrSkillRequireLv(SkillDef def, int level)
            {
                // each further level needs five character levels more
                return def.requireLv + (level - 1) * 5;
            }

            // the book that the level after level needs, or null
            private static BagItem GrSkillBook(SkillDef def, int level)
            {
                return level < def.maxLv && def.book != null && level + 1 >= def.bookLv ? def.book : null;
            }

            // the client counts the books by part and iconId (DHBagUtils.GetItemTotalInBag)
            private List<BagItem> GrSkillBookStacks(SkillDef def)
            {
                return mCharacter.bag.Where(i => i.part == def.book.part && i.iconId == def.book.iconId).ToList();
            }

            // what the books missing from the bag cost, price / amount each
            private long GrSkillBooksPrice(SkillDef def, int level)
            {
                BagItem book = GrSkillBook(def, level);
                return book == null ? 0 : (long)Math.Max(0, book.amount - GrSkillBookStacks(def).Sum(i => i.amount)) * (book.price / book.amount);
            }

            private SkillInfo GrSkillInfoOf(SkillDef def)
            {
                Skill own = mCharacter.player.skill.FirstOrDefault(s => s.id == def.id);
                int level = own == null ? 0 : own.level;
                SkillInfo info = new SkillInfo();
                info.skill = new Skill { id = def.id, level = level, key = own == null ? 0 : own.key, cd = def.cd, damagePercent = def.passiveType, extraVal = def.passiveValue * Math.Max(level, 1) };
                info.skillName = def.name;
                info.skillDetail = def.detail;
                info.skillFunc = def.detail;
                info.skillAct = def.act;
                info.requireLv = level < def.maxLv ? GrSkillRequireLv(def, level + 1) : 0;
                info.requirePrice = level < def.maxLv ? def.price * (level + 1) : 0;
                info.requirePriceType = def.priceType;
                info.skillBook = GrSkillBook(def, level);
                int reach = level;
                while (reach < def.maxLv && GrSkillRequireLv(def, reach + 1) <= mCharacter.player.p_lv)
                {
                    reach++;
                }
                info.canReachMaxLv = reach;
                if (level < def.maxLv)
                {
                    info.nextLvInfo = new Skill { id = def.id, level = level + 1, cd = def.cd, damagePercent = def.passiveType, extraVal = def.passiveValue * (level + 1) };
                }
                return info;
            }

            // Takes the price from the player's gold (type 0) or crystals (bound ones first); false when short.
            private bool GrowthPay(int priceType, long price)
            {
                Player p = mCharacter.player;
                if (priceType == 0)
                {
                    if (p.gold < price)
                    {
                        return false;
                    }
                    p.gold -= price;
                    return true;
                }
                if (p.money + p.bindMoney < price)
                {
                    return false;
                }
                long bound = Math.Min(p.bindMoney, price);
                p.bindMoney -= bound;
                p.money -= price - bound;
                return true;
            }

            // ---------- improve ----------

            // An equipment piece of the character by serial id: worn (equipArr) or in the bag.
            private BagItem GrFindEquipment(long serId)
            {
                return mCharacter.player.equipArr.FirstOrDefault(i => i.ser_id == serId) ?? mCharacter.bag.FirstOrDefault(i => i.ser_id == serId);
            }

            private bool GrIsWorn(BagItem item)
            {
                return mCharacter.player.equipArr.Contains(item);
            }

            // The attribute string levels improve steps up (down when negative): every value grows by attrStep a level.
            private string GrImprovedAttr(string attr, int levels = 1)
            {
                if (string.IsNullOrEmpty(attr))
                {
                    return attr ?? string.Empty;
                }
                // the sockets ("Q<n>") and the gems set in them ("Q<stat>...") stay as they are
                return System.Text.RegularExpressions.Regex.Replace(attr, "([A-Za-z]{1,2})(\\d+)",
                    m => m.Groups[1].Value.StartsWith("Q") ? m.Value : m.Groups[1].Value + (long.Parse(m.Groups[2].Value) + (long)levels * Growth.improve.attrStep));
            }

            [Handles((MsgNode.E_CMD)5440)]
            private void PreImprove(short seq, byte[] body)
            {
                HallPreImproveItem req = Wire.Read<HallPreImproveItem>(body);
                GrImproveQuote(GrFindEquipment(req.itemSerId), seq);
            }

            // The next level's price and attributes of a piece (5440's reply); after an improvement it comes unasked,
            // so the improve window quotes the level that follows.
            private void GrImproveQuote(BagItem item, short seq)
            {
                HallRspForPreImproveItem rsp = new HallRspForPreImproveItem();
                ImproveData d = Growth.improve;
                if (item == null)
                {
                    rsp.msg = new Message { code = NO_SUCH_ITEM };
                }
                else if (item.strength_lv >= d.maxLevel)
                {
                    rsp.msg = new Message { code = IMPROVE_MAX_LEVEL };
                    rsp.attr = item.attr;
                }
                else
                {
                    int next = item.strength_lv + 1;
                    rsp.attr = GrImprovedAttr(item.attr);
                    rsp.normalPrice = d.price * next;
                    rsp.normalPriceType = 0;
                    rsp.neededStone = d.stones * next;
                    rsp.imprStoneAmount = d.stones * next;
                    rsp.maxStoneNum = d.stones * next;
                    rsp.normalSuccRate = 1;
                    rsp.superSuccRate = 1;
                    rsp.stoneSingleRate = 1;
                    rsp.nextCombatPower = item.combatPower + Growth.combatPower.perStrength;
                }
                Send(MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_PRE_IMPR_EQUIPMENT, rsp, seq,
                    item == null ? "no such item" : "level " + item.strength_lv + ": gold " + rsp.normalPrice + ", stones " + rsp.neededStone);
            }

            [Handles((MsgNode.E_CMD)5460)]
            private void Improve(short seq, byte[] body)
            {
                HallImproveItem req = Wire.Read<HallImproveItem>(body);
                HallRspForImproveItem rsp = new HallRspForImproveItem();
                BagItem item = GrFindEquipment(req.itemSerId);
                ImproveData d = Growth.improve;
                Player p = mCharacter.player;
                int code = IMPROVE_OK;
                int next = item == null ? 0 : item.strength_lv + 1;
                long gold = (long)d.price * next;
                int stones = d.stones * next;
                int missing = Math.Max(0, stones - p.stone);
                if (item == null)
                {
                    code = NO_SUCH_ITEM;
                }
                else if (item.strength_lv >= d.maxLevel)
                {
                    code = IMPROVE_MAX_LEVEL;
                }
                else if (p.gold < gold)
                {
                    code = NOT_ENOUGH_GOLD;
                }
                else if (missing > 0 && req.autoSupplyImprStone == 0)
                {
                    code = IMPROVE_NOT_ENOUGH_STONE;
                }
                else if (missing > 0 && p.money + p.bindMoney < (long)missing * d.stonePrice)
                {
                    code = NOT_ENOUGH_CRYSTAL;
                }
                rsp.msg = new Message { code = code };
                if (code == IMPROVE_OK)
                {
                    GrowthPay(1, (long)missing * d.stonePrice);
                    p.stone += missing;
                    p.stone -= stones;
                    p.gold -= gold;
                    item.strength_lv = next;
                    item.attr = GrImprovedAttr(item.attr);
                    item.combatPower += Growth.combatPower.perStrength;
                    GrRecountCombatPower();
                    rsp.player = p;
                    if (!GrIsWorn(item))
                    {
                        rsp.bag = new HallRspForOpenBag();
                        rsp.bag.item_arr.Add(item);
                    }
                }
                Send(MsgNode.E_CMD.E_LC_MSG_HALL_RSP_IMPR_EQUIPMENT, rsp, seq,
                    code == IMPROVE_OK ? "\"" + item.name + "\" to level " + next + ", gold " + p.gold + ", stones " + p.stone : "refused, code " + code);
                if (code == IMPROVE_OK)
                {
                    GrImproveQuote(item, 0);
                }
            }

            // ---------- combat power ----------

            [Handles(MsgNode.E_CMD.E_CS_MSG_HALL_REQ_COMBAT_POWER)]
            private void CombatPower(short seq, byte[] body)
            {
                CombatPowerResponse rsp = GrCombatPowerRows();
                Send(MsgNode.E_CMD.E_LC_MSG_HALL_RSP_COMBAT_POWER, rsp, seq, "combat power " + mCharacter.player.combatPower + " of " + rsp.fullCombatPower);
            }

            // The window's rows, each from the player state and the growth block; the recommended power is the sum of
            // the rows' fulls.
            private CombatPowerResponse GrCombatPowerRows()
            {
                CombatPowerData d = Growth.combatPower;
                Player p = mCharacter.player;
                CombatPowerResponse rsp = new CombatPowerResponse();
                rsp.currentLevel = p.p_lv * d.perLevel;
                rsp.fullLevel = d.fullLevel;
                rsp.currentEquipment = p.equipArr.Sum(i => i.combatPower);
                rsp.fullEquipment = d.fullEquipment;
                rsp.currentStrength = p.equipArr.Sum(i => i.strength_lv) * d.perStrength;
                rsp.fullStrength = d.fullStrength;
                rsp.currentSkill = p.skill.Sum(s => s.level) * d.perSkillLevel;
                rsp.fullSkill = d.fullSkill;
                // the worn pieces' attributes that a clean raises (gear: a pet's attribute holds its skills)
                rsp.currentClean = p.equipArr.Where(i => i.part <= CST_EQUIPMENT_MAX_PART).Sum(i => System.Text.RegularExpressions.Regex.Matches(GrBonusAttr(i.attr), "\\d+")
                    .Cast<System.Text.RegularExpressions.Match>().Sum(m => int.Parse(m.Value))) * d.perClean;
                rsp.fullClean = d.fullClean;
                rsp.currentInlay = p.equipArr.Sum(i => GrGemCount(i.attr)) * d.perGem;
                rsp.fullInlay = d.fullInlay;
                rsp.fullCombatPower = rsp.fullLevel + rsp.fullEquipment + rsp.fullStrength + rsp.fullSkill + rsp.fullClean + rsp.fullInlay;
                return rsp;
            }

            // The character's combat power (the window's "Current"), recounted at the enter and after each change of
            // the rows: their sum.
            private void GrRecountCombatPower()
            {
                CombatPowerResponse r = GrCombatPowerRows();
                mCharacter.player.combatPower = r.currentLevel + r.currentEquipment + r.currentStrength + r.currentSkill + r.currentClean + r.currentInlay;
            }


            // ---------- bag helpers of the forge ----------

            private BagItem GrFindBagItem(long serId)
            {
                return mCharacter.bag.FirstOrDefault(i => i.ser_id == serId);
            }

            // bag indexes start at 100 (DHBagUtils.mStaBagIndexStartOffset)
            private int GrowthFreeBagIndex()
            {
                int index = 100;
                while (mCharacter.bag.Any(i => i.bag_index == index))
                {
                    index++;
                }
                return index;
            }

            // Takes amount of a stack; the change as the client's bag update takes it (-1: gone).
            private BagItem GrTakeFromStack(BagItem stack, int amount)
            {
                stack.amount -= amount;
                if (stack.amount <= 0)
                {
                    mCharacter.bag.Remove(stack);
                    return new BagItem { ser_id = stack.ser_id, amount = -1 };
                }
                return stack;
            }

            // Takes need from the stacks in turn; their changes as GrTakeFromStack gives them.
            private List<BagItem> GrTakeFromStacks(List<BagItem> stacks, int need)
            {
                List<BagItem> changes = new List<BagItem>();
                foreach (BagItem stack in stacks)
                {
                    int take = Math.Min(need, stack.amount);
                    if (take > 0)
                    {
                        changes.Add(GrTakeFromStack(stack, take));
                        need -= take;
                    }
                }
                return changes;
            }

            private BagItem GrRemoveFromBag(BagItem item)
            {
                mCharacter.bag.Remove(item);
                return new BagItem { ser_id = item.ser_id, amount = -1 };
            }

            // Adds amount of an item like the given one: onto a stack of the same part and level, else a new one.
            private BagItem GrAddToBag(BagItem like, int amount)
            {
                BagItem stack = like.part > CST_EQUIPMENT_MAX_PART
                    ? mCharacter.bag.FirstOrDefault(i => i.part == like.part && i.itemLv == like.itemLv && i.typeId == like.typeId)
                    : null;
                if (stack != null)
                {
                    stack.amount += amount;
                    return stack;
                }
                BagItem item = (BagItem)Wire.Read(typeof(BagItem), Wire.Write(like));
                item.ser_id = NextSerId();
                item.bag_index = GrowthFreeBagIndex();
                item.amount = amount;
                mCharacter.bag.Add(item);
                return item;
            }

            private HallRspForOpenBag GrBagChanges(params BagItem[] items)
            {
                HallRspForOpenBag bag = new HallRspForOpenBag();
                bag.item_arr.AddRange(items);
                return bag;
            }

            private const int CST_EQUIPMENT_MAX_PART = 8;     // DHBagUtils.CST_BAG_ITEM_EQUIPMENT_MAX_PART
            private const int CST_GEM_MIN_PART = 4400;        // DHBagUtils.CST_GEM_MIN_PART
            private const int CST_SYNTHESIS_PLAN_PART = 4700; // DHBagUtils.CST_SYNTHESIS_PLAN_PART

            // ---------- inlay ----------
            // A gem is an item of part 44xx whose attribute is one stat ("S10") and whose itemLv is its level;
            // set in socket n of an equipment piece it is the piece's attribute "Q<stat><n><part 2 digits><lv 2 digits><value>"
            // (DHBagUtils.GetEqGemAttrList), the socket count its "Q<n>".

            private static readonly System.Text.RegularExpressions.Regex GemAttr =
                new System.Text.RegularExpressions.Regex("Q([A-Z])(\\d)(\\d\\d)(\\d\\d)(\\d+)");

            private static int GrGemCount(string attr)
            {
                return string.IsNullOrEmpty(attr) ? 0 : GemAttr.Matches(attr).Count;
            }

            private static int GrSocketCount(string attr)
            {
                System.Text.RegularExpressions.Match m = System.Text.RegularExpressions.Regex.Match(attr ?? string.Empty, "Q(\\d+)");
                return m.Success ? int.Parse(m.Groups[1].Value) : 0;
            }

            private const int INLAY_OK = 1011;             // DHMsgBoxCode.E_SUCESS_INLAY
            private const int WITHDRAW_OK = 1012;          // DHMsgBoxCode.E_SUCESS_WITHDRAW_SOCKET
            private const int INLAY_NO_SOCKET = 1013;
            private const int INLAY_NO_GEM = 1014;

            [Handles((MsgNode.E_CMD)5640)]
            private void PreInlay(short seq, byte[] body)
            {
                HallPreInlayEq req = Wire.Read<HallPreInlayEq>(body);
                HallRspForPreInlayEq rsp = new HallRspForPreInlayEq();
                BagItem eq = GrFindEquipment(req.eqSerId);
                InlayData d = Growth.inlay;
                rsp.msg = new Message { code = eq == null ? NO_SUCH_ITEM : 0 };
                rsp.inlayPrice = d.price;
                rsp.inlayPriceType = 0;
                rsp.withdrawPrice = d.withdrawPrice;
                rsp.withdrawPriceType = 0;
                rsp.needStone = d.stones;
                if (eq != null)
                {
                    rsp.attr = eq.attr;
                    int newGems = new[] { req.gem1SerId, req.gem2SerId, req.gem3SerId, req.gem4SerId }.Count(id => id > 0 && GrFindBagItem(id) != null);
                    rsp.combatPower = eq.combatPower + newGems * Growth.combatPower.perGem;
                }
                Send(MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_PRE_INLAY_EQ_5650, rsp, seq,
                    eq == null ? "no such item" : "\"" + eq.name + "\": " + GrSocketCount(eq.attr) + " socket(s), " + GrGemCount(eq.attr) + " gem(s)");
            }

            [Handles((MsgNode.E_CMD)5660)]
            private void Inlay(short seq, byte[] body)
            {
                HallInlayEq req = Wire.Read<HallInlayEq>(body);
                HallRspForInlayEq rsp = new HallRspForInlayEq();
                BagItem eq = GrFindEquipment(req.eqSerId);
                InlayData d = Growth.inlay;
                Player p = mCharacter.player;
                long[] gemIds = new[] { req.gem1SerId, req.gem2SerId, req.gem3SerId, req.gem4SerId };
                List<KeyValuePair<int, BagItem>> gems = new List<KeyValuePair<int, BagItem>>();
                for (int n = 1; n <= 4; n++)
                {
                    BagItem gem = gemIds[n - 1] > 0 ? GrFindBagItem(gemIds[n - 1]) : null;
                    if (gem != null && gem.part >= CST_GEM_MIN_PART && gem.part < CST_GEM_MIN_PART + 100)
                    {
                        gems.Add(new KeyValuePair<int, BagItem>(n, gem));
                    }
                }
                int code = INLAY_OK;
                if (eq == null)
                {
                    code = NO_SUCH_ITEM;
                }
                else if (gems.Count == 0)
                {
                    code = INLAY_NO_GEM;
                }
                else if (gems.Any(g => g.Key > GrSocketCount(eq.attr)))
                {
                    code = INLAY_NO_SOCKET;
                }
                else if (p.gold < d.price)
                {
                    code = NOT_ENOUGH_GOLD;
                }
                else if (p.stone < d.stones)
                {
                    code = IMPROVE_NOT_ENOUGH_STONE;
                }
                rsp.msg = new Message { code = code };
                if (code == INLAY_OK)
                {
                    p.gold -= d.price;
                    p.stone -= d.stones;
                    List<BagItem> changes = new List<BagItem>();
                    foreach (KeyValuePair<int, BagItem> g in gems)
                    {
                        // a gem already in that socket goes back to the bag
                        System.Text.RegularExpressions.Match old = GemAttr.Matches(eq.attr).Cast<System.Text.RegularExpressions.Match>()
                            .FirstOrDefault(m => m.Groups[2].Value == g.Key.ToString());
                        if (old != null)
                        {
                            eq.attr = eq.attr.Replace(old.Value, string.Empty);
                            changes.Add(GrAddToBag(GrGemItem(old), 1));
                        }
                        System.Text.RegularExpressions.Match stat = System.Text.RegularExpressions.Regex.Match(g.Value.attr ?? string.Empty, "([A-Z])(\\d+)");
                        eq.attr += string.Format("Q{0}{1}{2:00}{3:00}{4}", stat.Success ? stat.Groups[1].Value : "S", g.Key,
                            g.Value.part - CST_GEM_MIN_PART, g.Value.itemLv, stat.Success ? stat.Groups[2].Value : "1");
                        eq.combatPower += Growth.combatPower.perGem;
                        changes.Add(GrTakeFromStack(g.Value, 1));
                    }
                    GrRecountCombatPower();
                    rsp.player = p;
                    if (!GrIsWorn(eq))
                    {
                        changes.Add(eq);
                    }
                    rsp.bag = GrBagChanges(changes.ToArray());
                }
                Send(MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_INLAY_EQ_5670, rsp, seq,
                    code == INLAY_OK ? gems.Count + " gem(s) set in \"" + eq.name + "\": " + eq.attr : "refused, code " + code);
            }

            // The bag item of a gem taken out of a piece's attribute.
            private BagItem GrGemItem(System.Text.RegularExpressions.Match gem)
            {
                int part = CST_GEM_MIN_PART + int.Parse(gem.Groups[3].Value);
                int lv = int.Parse(gem.Groups[4].Value);
                BagItem like = mCharacter.bag.FirstOrDefault(i => i.part == part && i.itemLv == lv);
                if (like != null)
                {
                    return like;
                }
                return new BagItem { part = part, typeId = part, iconId = part - CST_GEM_MIN_PART, itemLv = lv, rqr_lv = 1, quality = 1,
                    name = "Gem", attr = gem.Groups[1].Value + gem.Groups[5].Value };
            }

            [Handles((MsgNode.E_CMD)5680)]
            private void WithdrawGems(short seq, byte[] body)
            {
                HallWithdrawGem req = Wire.Read<HallWithdrawGem>(body);
                HallRspForWithdrawGem rsp = new HallRspForWithdrawGem();
                BagItem eq = GrFindEquipment(req.eqSerId);
                Player p = mCharacter.player;
                int code = WITHDRAW_OK;
                if (eq == null)
                {
                    code = NO_SUCH_ITEM;
                }
                else if (GrGemCount(eq.attr) == 0)
                {
                    code = INLAY_NO_GEM;
                }
                else if (p.gold < Growth.inlay.withdrawPrice)
                {
                    code = NOT_ENOUGH_GOLD;
                }
                rsp.msg = new Message { code = code };
                int count = 0;
                if (code == WITHDRAW_OK)
                {
                    p.gold -= Growth.inlay.withdrawPrice;
                    List<BagItem> changes = new List<BagItem>();
                    foreach (System.Text.RegularExpressions.Match gem in GemAttr.Matches(eq.attr).Cast<System.Text.RegularExpressions.Match>().ToList())
                    {
                        eq.attr = eq.attr.Replace(gem.Value, string.Empty);
                        eq.combatPower -= Growth.combatPower.perGem;
                        changes.Add(GrAddToBag(GrGemItem(gem), 1));
                        count++;
                    }
                    GrRecountCombatPower();
                    rsp.player = p;
                    if (!GrIsWorn(eq))
                    {
                        changes.Add(eq);
                    }
                    rsp.bag = GrBagChanges(changes.ToArray());
                }
                Send(MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_WITHDRAW_GEM_5690, rsp, seq,
                    code == WITHDRAW_OK ? count + " gem(s) back from \"" + eq.name + "\"" : "refused, code " + code);
            }

            // ---------- synthesis ----------

            private const int SYNTHESIS_GEM_OK = 250;
            private const int SYNTHESIS_EQ_OK = 252;
            private const int SYNTHESIS_TOO_FEW = 251;

            [Handles((MsgNode.E_CMD)5580)]
            private void PreSynthesisGem(short seq, byte[] body)
            {
                HallPreSynthesisGem req = Wire.Read<HallPreSynthesisGem>(body);
                HallRspForPreSynthesisGem rsp = new HallRspForPreSynthesisGem();
                BagItem gem = GrFindBagItem(req.serId);
                rsp.msg = new Message { code = gem == null ? NO_SUCH_ITEM : 0 };
                rsp.price = Growth.synthesis.gemPrice;
                rsp.priceType = 0;
                rsp.needStone = Growth.synthesis.gemStones;
                if (gem != null)
                {
                    rsp.nextAttr = GrDoubledAttr(gem.attr);
                }
                Send(MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_PRE_SYNTHESIS_GEM_5590, rsp, seq, gem == null ? "no such gem" : "\"" + gem.name + "\" x" + gem.amount + " -> " + rsp.nextAttr);
            }

            // A gem one level up: each value doubled.
            private static string GrDoubledAttr(string attr)
            {
                return System.Text.RegularExpressions.Regex.Replace(attr ?? string.Empty, "([A-Z]{1,2})(\\d+)", m => m.Groups[1].Value + long.Parse(m.Groups[2].Value) * 2);
            }

            [Handles((MsgNode.E_CMD)5600)]
            private void SynthesisGem(short seq, byte[] body)
            {
                HallSynthesisGem req = Wire.Read<HallSynthesisGem>(body);
                HallRspForSynthesisGem rsp = new HallRspForSynthesisGem();
                BagItem gem = GrFindBagItem(req.serId);
                SynthesisData d = Growth.synthesis;
                Player p = mCharacter.player;
                int code = SYNTHESIS_GEM_OK;
                if (gem == null)
                {
                    code = NO_SUCH_ITEM;
                }
                else if (gem.amount < d.gemsPerMerge)
                {
                    code = SYNTHESIS_TOO_FEW;
                }
                else if (p.gold < d.gemPrice)
                {
                    code = NOT_ENOUGH_GOLD;
                }
                else if (p.stone < d.gemStones)
                {
                    code = IMPROVE_NOT_ENOUGH_STONE;
                }
                rsp.msg = new Message { code = code };
                if (code == SYNTHESIS_GEM_OK)
                {
                    p.gold -= d.gemPrice;
                    p.stone -= d.gemStones;
                    BagItem next = (BagItem)Wire.Read(typeof(BagItem), Wire.Write(gem));
                    next.itemLv = gem.itemLv + 1;
                    next.attr = GrDoubledAttr(gem.attr);
                    BagItem taken = GrTakeFromStack(gem, d.gemsPerMerge);
                    rsp.bag = GrBagChanges(taken, GrAddToBag(next, 1));
                    rsp.player = p;
                }
                Send(MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_SYNTHESIS_GEM_5610, rsp, seq,
                    code == SYNTHESIS_GEM_OK ? d.gemsPerMerge + " \"" + gem.name + "\" into one of level " + (gem.itemLv + 1) : "refused, code " + code);
            }

            [Handles((MsgNode.E_CMD)5540)]
            private void PreSynthesisEq(short seq, byte[] body)
            {
                HallPreSynthesisEq req = Wire.Read<HallPreSynthesisEq>(body);
                HallRspForPreSynthesisEq rsp = new HallRspForPreSynthesisEq();
                SynthesisData d = Growth.synthesis;
                int pieces = req.serIdArr.Count(id => GrFindBagItem(id) != null);
                rsp.msg = new Message { code = 0 };
                rsp.normalPrice = d.eqPrice;
                rsp.normalRate = 1;
                rsp.insurancePrice = d.insurancePrice;
                rsp.needStone = d.eqStones;
                Send(MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_PRE_SYNTHESIS_EQ_5550, rsp, seq, pieces + " piece(s): gold " + d.eqPrice);
            }

            [Handles((MsgNode.E_CMD)5560)]
            private void SynthesisEq(short seq, byte[] body)
            {
                HallSynthesisEq req = Wire.Read<HallSynthesisEq>(body);
                HallRspForSynthesisEq rsp = new HallRspForSynthesisEq();
                SynthesisData d = Growth.synthesis;
                Player p = mCharacter.player;
                List<BagItem> items = req.serIdArr.Select(GrFindBagItem).Where(i => i != null).ToList();
                List<BagItem> pieces = items.Where(i => i.part <= CST_EQUIPMENT_MAX_PART).ToList();
                long crystals = req.mode == 2 ? d.insurancePrice : 0;
                int code = SYNTHESIS_EQ_OK;
                // DHSynthesisEquipmentPanel.CanSynthesis: a plan and a piece (or more) are forged
                if (pieces.Count == 0 || !items.Any(i => i.part == CST_SYNTHESIS_PLAN_PART))
                {
                    code = SYNTHESIS_TOO_FEW;
                }
                else if (p.gold < d.eqPrice)
                {
                    code = NOT_ENOUGH_GOLD;
                }
                else if (p.money + p.bindMoney < crystals)
                {
                    code = NOT_ENOUGH_CRYSTAL;
                }
                else if (p.stone < d.eqStones)
                {
                    code = IMPROVE_NOT_ENOUGH_STONE;
                }
                rsp.msg = new Message { code = code };
                if (code == SYNTHESIS_EQ_OK)
                {
                    p.gold -= d.eqPrice;
                    GrowthPay(1, crystals);
                    p.stone -= d.eqStones;
                    // the first piece one quality up; everything put in is used
                    BagItem made = (BagItem)Wire.Read(typeof(BagItem), Wire.Write(pieces[0]));
                    made.quality = pieces[0].quality + 1;
                    made.strength_lv = 0;
                    List<BagItem> changes = items.Select(i => i.amount > 1 ? GrTakeFromStack(i, 1) : GrRemoveFromBag(i)).ToList();
                    changes.Add(GrAddToBag(made, 1));
                    rsp.bag = GrBagChanges(changes.ToArray());
                    rsp.player = p;
                }
                Send(MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_SYNTHESIS_EQ_5570, rsp, seq,
                    code == SYNTHESIS_EQ_OK ? pieces.Count + " piece(s) into \"" + pieces[0].name + "\" of quality " + (pieces[0].quality + 1) : "refused, code " + code);
            }

            // ---------- salvage ----------

            private const int PRE_SALVAGE_OK = 140;
            private const int SALVAGE_OK = 142;
            private const int SALVAGE_REFUSED = 141;

            // DHBagUtils.CanBeSalvaged: equipment of quality 4 or more, or part 6 above quality 1
            private static bool GrCanBeSalvaged(BagItem item)
            {
                return item.part <= CST_EQUIPMENT_MAX_PART && (item.quality >= 4 || (item.part == 6 && item.quality > 1));
            }

            private BagItem GrSalvageResult(BagItem item)
            {
                BagItem m = (BagItem)Wire.Read(typeof(BagItem), Wire.Write(Growth.salvage.material));
                m.amount = item.quality * Growth.salvage.amountPerQuality;
                return m;
            }

            [Handles((MsgNode.E_CMD)5960)]
            private void PreSalvage(short seq, byte[] body)
            {
                HallPreSalvageItem req = Wire.Read<HallPreSalvageItem>(body);
                HallRspForPreSalvageItem rsp = new HallRspForPreSalvageItem();
                BagItem item = GrFindBagItem(req.serId);
                if (item == null || !GrCanBeSalvaged(item))
                {
                    rsp.msg = new Message { code = SALVAGE_REFUSED, msg = "This item cannot be salvaged." };
                }
                else
                {
                    rsp.msg = new Message { code = PRE_SALVAGE_OK };
                    rsp.bagItem = GrSalvageResult(item);
                    rsp.price = Growth.salvage.price;
                    rsp.priceType = 0;
                    rsp.rawrock = Growth.salvage.stones;
                }
                Send(MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_PRE_SALVAGE_ITEM_5970, rsp, seq,
                    rsp.bagItem == null ? "refused" : "\"" + item.name + "\" -> " + rsp.bagItem.name + " x" + rsp.bagItem.amount);
            }

            [Handles((MsgNode.E_CMD)5980)]
            private void Salvage(short seq, byte[] body)
            {
                HallSalvageItem req = Wire.Read<HallSalvageItem>(body);
                HallRspForSalvageItem rsp = new HallRspForSalvageItem();
                BagItem item = GrFindBagItem(req.serId);
                SalvageData d = Growth.salvage;
                Player p = mCharacter.player;
                string refusal = null;
                if (item == null || !GrCanBeSalvaged(item))
                {
                    refusal = "This item cannot be salvaged.";
                }
                else if (p.gold < d.price)
                {
                    refusal = "Not enough gold.";
                }
                else if (p.stone < d.stones)
                {
                    refusal = "Not enough stones.";
                }
                BagItem result = null;
                if (refusal == null)
                {
                    p.gold -= d.price;
                    p.stone -= d.stones;
                    result = GrSalvageResult(item);
                    rsp.bag = GrBagChanges(GrRemoveFromBag(item), GrAddToBag(result, result.amount));
                    rsp.player = p;
                    rsp.msg = new Message { code = SALVAGE_OK, msg = "Salvaged." };
                }
                else
                {
                    rsp.msg = new Message { code = SALVAGE_REFUSED, msg = refusal };
                }
                Send(MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_SALVAGE_ITEM_5990, rsp, seq,
                    refusal == null ? "\"" + item.name + "\" into " + result.name + " x" + result.amount : "refused: " + refusal);
            }

            // ---------- refining: gear smelted into improvement stones ----------

            private const int PRE_REFINING_OK = 159;
            private const int REFINING_OK = 160;
            private const int REFINING_REFUSED = 161;

            [Handles((MsgNode.E_CMD)5991)]
            private void PreRefining(short seq, byte[] body)
            {
                HallPreRefiningItem req = Wire.Read<HallPreRefiningItem>(body);
                HallRspPreRefiningItem rsp = new HallRspPreRefiningItem();
                List<BagItem> items = req.serIdList.Select(GrFindBagItem).Where(i => i != null && i.part <= CST_EQUIPMENT_MAX_PART).ToList();
                rsp.msg = new Message { code = items.Count == 0 ? REFINING_REFUSED : PRE_REFINING_OK };
                rsp.stone = items.Sum(i => i.quality * Growth.refining.stonesPerQuality);
                rsp.price = items.Count * Growth.refining.pricePerItem;
                rsp.priceType = 0;
                Send(MsgNode.E_CMD.E_LC_MSG_HALL_RSP_PRE_REFINING_ITEMS_5992, rsp, seq, items.Count + " piece(s) -> " + rsp.stone + " stone(s), gold " + rsp.price);
            }

            [Handles((MsgNode.E_CMD)5993)]
            private void Refining(short seq, byte[] body)
            {
                HallRefiningItem req = Wire.Read<HallRefiningItem>(body);
                HallRspRefiningItem rsp = new HallRspRefiningItem();
                List<BagItem> items = req.serIdList.Select(GrFindBagItem).Where(i => i != null && i.part <= CST_EQUIPMENT_MAX_PART).ToList();
                Player p = mCharacter.player;
                long price = (long)items.Count * Growth.refining.pricePerItem;
                int code = items.Count == 0 ? REFINING_REFUSED : p.gold < price ? NOT_ENOUGH_GOLD : REFINING_OK;
                rsp.msg = new Message { code = code };
                int stones = items.Sum(i => i.quality * Growth.refining.stonesPerQuality);
                if (code == REFINING_OK)
                {
                    p.gold -= price;
                    p.stone += stones;
                    rsp.bag = GrBagChanges(items.Select(GrRemoveFromBag).ToArray());
                    rsp.player = p;
                }
                Send(MsgNode.E_CMD.E_LC_MSG_HALL_RSP_REFINING_ITEMS_5994, rsp, seq,
                    code == REFINING_OK ? items.Count + " piece(s) into " + stones + " stone(s), stones " + p.stone : "refused, code " + code);
            }

            // ---------- inherit: the strengthen level moves to another piece ----------

            private const int PRE_INHERIT_OK = 343;        // DH.PROTO_ERR_TYPE.E_PROTO_ERR_343MSG_OK
            private const int INHERIT_OK = 344;            // DH.PROTO_ERR_TYPE.E_PROTO_ERR_344MSG_OK
            private const int INHERIT_REFUSED = 345;

            [Handles((MsgNode.E_CMD)5471)]
            private void PreInherit(short seq, byte[] body)
            {
                HallPreInheritItem req = Wire.Read<HallPreInheritItem>(body);
                HallRspForPreInheritItem rsp = new HallRspForPreInheritItem();
                BagItem from = GrFindEquipment(req.fromSerId);
                BagItem to = GrFindEquipment(req.targetSerId);
                bool ok = from != null && to != null && from != to && from.strength_lv > to.strength_lv;
                rsp.msg = new Message { code = ok ? PRE_INHERIT_OK : INHERIT_REFUSED };
                if (ok)
                {
                    // what each piece will hold: the values that the levels brought move with them
                    rsp.fromAttr = GrImprovedAttr(from.attr, -from.strength_lv);
                    rsp.targetAttr = GrImprovedAttr(to.attr, from.strength_lv - to.strength_lv);
                    rsp.strengthenLv = from.strength_lv;
                    rsp.price = Growth.inherit.pricePerLevel * from.strength_lv;
                    rsp.priceType = 0;
                    rsp.rawrock = Growth.inherit.stones;
                }
                Send(MsgNode.E_CMD.E_LC_MSG_INHERIT_RSP_PREPAR_ITEMS, rsp, seq, ok ? "level " + from.strength_lv + " can move, gold " + rsp.price : "refused");
            }

            [Handles((MsgNode.E_CMD)5473)]
            private void DoInherit(short seq, byte[] body)
            {
                HallInheritItem req = Wire.Read<HallInheritItem>(body);
                HallRspForInheritItem rsp = new HallRspForInheritItem();
                BagItem from = GrFindEquipment(req.fromSerId);
                BagItem to = GrFindEquipment(req.targetSerId);
                Player p = mCharacter.player;
                int code = INHERIT_OK;
                long price = from == null ? 0 : (long)Growth.inherit.pricePerLevel * from.strength_lv;
                if (from == null || to == null || from == to || from.strength_lv <= to.strength_lv)
                {
                    code = INHERIT_REFUSED;
                }
                else if (p.gold < price)
                {
                    code = NOT_ENOUGH_GOLD;
                }
                else if (p.stone < Growth.inherit.stones)
                {
                    code = IMPROVE_NOT_ENOUGH_STONE;
                }
                rsp.msg = new Message { code = code };
                int level = from == null ? 0 : from.strength_lv;
                if (code == INHERIT_OK)
                {
                    p.gold -= price;
                    p.stone -= Growth.inherit.stones;
                    to.attr = GrImprovedAttr(to.attr, level - to.strength_lv);
                    from.attr = GrImprovedAttr(from.attr, -level);
                    to.combatPower += (level - to.strength_lv) * Growth.combatPower.perStrength;
                    to.strength_lv = from.strength_lv;
                    from.combatPower -= level * Growth.combatPower.perStrength;
                    from.strength_lv = 0;
                    GrRecountCombatPower();
                    rsp.player = p;
                    rsp.bag = GrBagChanges(new[] { from, to }.Where(i => !GrIsWorn(i)).ToArray());
                }
                Send(MsgNode.E_CMD.E_LC_MSG_INHERIT_RSP_DO_INHERIT, rsp, seq,
                    code == INHERIT_OK ? "level " + level + " from \"" + from.name + "\" to \"" + to.name + "\"" : "refused, code " + code);
            }

            // ---------- clean (reroll) bonus attributes ----------

            private const int CLEAN_OK = 501;              // Cmd.EC.SUCCESS

            // The most each attribute of the piece can reach: its value doubled.
            [Handles((MsgNode.E_CMD)5531)]
            private void PreCleanAttr(short seq, byte[] body)
            {
                HallPreCleanAttrItem req = Wire.Read<HallPreCleanAttrItem>(body);
                HallRspForPreCleanAttrItem rsp = new HallRspForPreCleanAttrItem();
                BagItem item = GrFindEquipment(req.fromSerId);
                rsp.msg = new Message { code = item == null ? NO_SUCH_ITEM : CLEAN_OK };
                if (item != null)
                {
                    rsp.attr = GrDoubledAttr(GrBonusAttr(item.attr));
                    rsp.price.Add(new Price { price = Growth.clean.price, priceType = 0 });
                    rsp.lockPrice = new Price { price = Growth.clean.lockPrice, priceType = 0 };
                }
                Send(MsgNode.E_CMD.E_LC_MSG_HALL_RSP_PRE_CLEAN_ATTR_ITEM, rsp, seq, item == null ? "no such item" : "\"" + item.name + "\" up to " + rsp.attr);
            }

            // The attributes a clean rerolls: the piece's plain stats (not its sockets or gems).
            private static string GrBonusAttr(string attr)
            {
                string plain = GemAttr.Replace(attr ?? string.Empty, string.Empty);
                return System.Text.RegularExpressions.Regex.Replace(plain, "Q\\d+", string.Empty);
            }

            [Handles(MsgNode.E_CMD.E_LC_MSG_HALL_CLEAN_ATTR_ITEM, MsgNode.E_CMD.E_LC_MSG_HALL_REQ_CLEAN_ATTR_ITEM)]
            private void CleanAttr(short seq, byte[] body)
            {
                HallCleanAttrItem req = Wire.Read<HallCleanAttrItem>(body);
                HallRspForCleanAttrItem rsp = new HallRspForCleanAttrItem();
                BagItem item = GrFindEquipment(req.fromSerId);
                Player p = mCharacter.player;
                long lockCost = (long)Growth.clean.lockPrice * req.lockAttr.Count;
                int code = CLEAN_OK;
                if (item == null)
                {
                    code = NO_SUCH_ITEM;
                }
                else if (p.gold < Growth.clean.price + lockCost)
                {
                    code = CLEAN_NOT_ENOUGH_GOLD;
                }
                rsp.msg = new Message { code = code };
                if (code == CLEAN_OK)
                {
                    p.gold -= Growth.clean.price + lockCost;
                    // the one fixed rule: each unlocked attribute grows by cleanStep, up to twice its value
                    string current;
                    string from = mCharacter.cleanedAttr.TryGetValue(item.ser_id, out current) ? current : GrBonusAttr(item.attr);
                    string max = GrDoubledAttr(GrBonusAttr(item.attr));
                    rsp.attr = System.Text.RegularExpressions.Regex.Replace(from, "([A-Z]{1,2})(\\d+)", m =>
                    {
                        if (req.lockAttr.Contains(m.Groups[1].Value))
                        {
                            return m.Value;
                        }
                        System.Text.RegularExpressions.Match top = System.Text.RegularExpressions.Regex.Match(max, m.Groups[1].Value + "(\\d+)");
                        long value = long.Parse(m.Groups[2].Value) + Growth.clean.step;
                        return m.Groups[1].Value + (top.Success ? Math.Min(value, long.Parse(top.Groups[1].Value)) : value);
                    });
                    mCharacter.cleanedAttr[item.ser_id] = rsp.attr;
                    rsp.player = p;
                }
                Send(MsgNode.E_CMD.E_LC_MSG_HALL_RSP_CLEAN_ATTR_ITEM, rsp, seq,
                    code == CLEAN_OK ? "\"" + item.name + "\" cleaned to " + rsp.attr + " (" + req.lockAttr.Count + " locked)" : "refused, code " + code);
            }

            [Handles(MsgNode.E_CMD.E_LC_MSG_HALL_SAVE_CLEAN_ATTR_ITEM)]
            private void SaveCleanAttr(short seq, byte[] body)
            {
                HallSaveCleanAttr req = Wire.Read<HallSaveCleanAttr>(body);
                HallRspForSaveCleanAttr rsp = new HallRspForSaveCleanAttr();
                BagItem item = GrFindEquipment(req.fromSerId);
                string cleaned;
                bool ok = item != null && mCharacter.cleanedAttr.TryGetValue(item.ser_id, out cleaned);
                rsp.msg = new Message { code = ok ? CLEAN_OK : NO_SUCH_ITEM };
                if (ok)
                {
                    // the rerolled plain stats, then the piece's sockets and gems as they were
                    string rest = string.Concat(System.Text.RegularExpressions.Regex.Matches(item.attr, "Q\\d+(?![0-9])|Q[A-Z]\\d+")
                        .Cast<System.Text.RegularExpressions.Match>().Select(m => m.Value));
                    item.attr = mCharacter.cleanedAttr[item.ser_id] + rest;
                    mCharacter.cleanedAttr.Remove(item.ser_id);
                    GrRecountCombatPower();
                    rsp.player = mCharacter.player;
                    if (!GrIsWorn(item))
                    {
                        rsp.bag = GrBagChanges(item);
                    }
                }
                Send(MsgNode.E_CMD.E_LC_MSG_HALL_RSP_SAVE_CLEAN_ATTR_ITEM, rsp, seq, ok ? "\"" + item.name + "\" now " + item.attr : "nothing to save");
            }

            // ---------- artifact ----------

            private ArtifactUnit ArtifactUnitOf(ArtifactDef def)
            {
                int level;
                mCharacter.artifacts.TryGetValue(def.type, out level);
                ArtifactUnit unit = new ArtifactUnit();
                unit.artifactType = def.type;
                unit.artifactName = def.name;
                unit.isHas = level > 0 ? 1 : 0;
                unit.curLevel = level;
                unit.maxLevel = def.maxLevel;
                unit.artifactAttrDes = string.Format(def.attrDes, level * def.attrPerLevel);
                unit.artifNextActAttrDes = level < def.maxLevel ? string.Format(def.attrDes, (level + 1) * def.attrPerLevel) : string.Empty;
                unit.artifactCondition = def.condition;
                unit.artifact_model = def.model;
                foreach (ArtifactMaterial m in def.materials)
                {
                    BagItem shown = GrMaterialStacks(m.id).FirstOrDefault();
                    unit.item.Add(new Item { id = m.id, num = m.num * Math.Max(1, level), price = m.price, itemName = m.name,
                        bagItem = shown ?? new BagItem { part = 45, iconId = (m.id % 1000000) * 100, name = m.name, quality = 1 } });
                }
                return unit;
            }

            // The client counts a material by its bag items' iconId = (id % 1000000) × 100 (DHArtifactWindow.GetPlayerMatCount).
            private List<BagItem> GrMaterialStacks(int id)
            {
                return mCharacter.bag.Where(i => i.iconId == (id % 1000000) * 100).ToList();
            }

            [Handles(MsgNode.E_CMD.E_LC_MSG_REQ_OPEN_ARTIFACT_WINDOW)]
            private void OpenArtifact(short seq, byte[] body)
            {
                PlayerArtifact rsp = new PlayerArtifact();
                foreach (ArtifactDef def in Growth.artifacts)
                {
                    rsp.artifactUnit.Add(ArtifactUnitOf(def));
                }
                Send(MsgNode.E_CMD.E_LC_MSG_REQ_OPEN_ARTIFACT_WINDOW, rsp, seq, rsp.artifactUnit.Count(u => u.isHas == 1) + " of " + rsp.artifactUnit.Count + " artifact(s) held");
            }

            [Handles(MsgNode.E_CMD.E_LC_MSG_REQ_IMPROVE_ARTIFACT)]
            private void ImproveArtifact(short seq, byte[] body)
            {
                ArtifactBringUp req = Wire.Read<ArtifactBringUp>(body);
                ArtifactResponse rsp = new ArtifactResponse();
                ArtifactDef def = Growth.artifacts.FirstOrDefault(a => a.type == req.artifacType);
                Player p = mCharacter.player;
                string refusal = null;
                int level = 0;
                if (def == null || !mCharacter.artifacts.TryGetValue(def.type, out level) || level <= 0)
                {
                    refusal = "This artifact is not yours yet.";
                }
                else if (level >= def.maxLevel)
                {
                    refusal = "This artifact is at its highest level.";
                }
                long cover = 0;
                if (refusal == null)
                {
                    foreach (ArtifactMaterial m in def.materials)
                    {
                        int missing = Math.Max(0, m.num * level - GrMaterialStacks(m.id).Sum(i => i.amount));
                        cover += (long)missing * m.price;
                    }
                    if (cover > 0 && req.flag == 0)
                    {
                        refusal = "Not enough materials.";
                    }
                    else if (cover > 0 && p.money + p.bindMoney < cover)
                    {
                        refusal = "Not enough crystals.";
                    }
                }
                if (refusal != null)
                {
                    rsp.msg = new Message { code = 1, msg = refusal };
                    Send(MsgNode.E_CMD.E_LC_MSG_REQ_IMPROVE_ARTIFACT, rsp, seq, "refused: " + refusal);
                    return;
                }
                GrowthPay(1, cover);
                List<BagItem> changes = new List<BagItem>();
                foreach (ArtifactMaterial m in def.materials)
                {
                    changes.AddRange(GrTakeFromStacks(GrMaterialStacks(m.id), m.num * level));
                }
                mCharacter.artifacts[def.type] = level + 1;
                rsp.artifactUnit = ArtifactUnitOf(def);
                rsp.bag = GrBagChanges(changes.ToArray());
                rsp.player = p;
                Send(MsgNode.E_CMD.E_LC_MSG_REQ_IMPROVE_ARTIFACT, rsp, seq, "\"" + def.name + "\" to level " + (level + 1));
                // the next artifact opens when this one reaches unlockNextAt
                int index = Growth.artifacts.IndexOf(def);
                if (level + 1 == def.unlockNextAt && index + 1 < Growth.artifacts.Count)
                {
                    ArtifactDef next = Growth.artifacts[index + 1];
                    if (!mCharacter.artifacts.ContainsKey(next.type) || mCharacter.artifacts[next.type] == 0)
                    {
                        mCharacter.artifacts[next.type] = 1;
                        Send(MsgNode.E_CMD.E_LC_MSG_RSP_TELL_ARTIFACT_UNLOCK, ArtifactUnitOf(next), 0, "\"" + next.name + "\" unlocked");
                    }
                }
            }

            // ---------- magic system, Mozun ----------

            private MoZunUnit MoZunUnitOf(MozunDef def)
            {
                int level;
                mCharacter.mozuns.TryGetValue(def.id, out level);
                MoZunUnit unit = new MoZunUnit();
                unit.moZunId = def.id;
                unit.moZunName = def.name;
                unit.moZunMonster = def.monster;
                unit.moZunModel = def.model;
                unit.mozunMap = def.map;
                unit.moZunQuality = def.quality;
                unit.moZunOrder = def.order;
                unit.isHas = level > 0 ? 1 : 0;
                unit.isAttack = mCharacter.attackMozun == def.id ? 1 : 0;
                unit.moZunAttack = def.attack * Math.Max(1, level);
                unit.moZunSkillId = def.skillId;
                unit.skillTitle = def.skillTitle;
                unit.skillDescribe = def.skillDescribe;
                unit.mozunAttrDes = def.attrDes;
                unit.moZunPieceId = def.pieceId;
                unit.moZunPieceNum = def.pieceNum;
                unit.moZunUnlockDescribe = def.unlockDescribe;
                unit.moZunChangeCostId = def.pieceId;
                unit.moZunChangeCostNum = 0;
                return unit;
            }

            [Handles(MsgNode.E_CMD.E_LC_MSG_OPEN_MOZUN_WINDOW)]
            private void OpenMozun(short seq, byte[] body)
            {
                PlayerMoZuns rsp = new PlayerMoZuns();
                foreach (MozunDef def in Growth.mozuns)
                {
                    rsp.moZunUnits.Add(MoZunUnitOf(def));
                }
                Send(MsgNode.E_CMD.E_LC_MSG_OPEN_MOZUN_WINDOW, rsp, seq, rsp.moZunUnits.Count(u => u.isHas == 1) + " of " + rsp.moZunUnits.Count + " held");
            }

            [Handles(MsgNode.E_CMD.E_LC_MSG_UNLOCK_MOZUN, MsgNode.E_CMD.E_LC_MSG_UPLEVEL_MOZUN)]
            private void UnlockOrLevelMozun(short seq, byte[] body)
            {
                UnlockMoZun req = Wire.Read<UnlockMoZun>(body);
                MozunDef def = Growth.mozuns.FirstOrDefault(m => m.id == req.moZunId);
                int level = 0;
                if (def != null)
                {
                    mCharacter.mozuns.TryGetValue(def.id, out level);
                }
                // the same request id answers both: unlock when it is not held, one level up when it is
                MsgNode.E_CMD id = level > 0 ? MsgNode.E_CMD.E_LC_MSG_UPLEVEL_MOZUN : MsgNode.E_CMD.E_LC_MSG_UNLOCK_MOZUN;
                string refusal = null;
                List<BagItem> pieces = def == null ? new List<BagItem>() : mCharacter.bag.Where(i => i.typeId == def.pieceId).ToList();
                if (def == null)
                {
                    refusal = "No such Mozun.";
                }
                else if (level >= def.maxLevel)
                {
                    refusal = "This Mozun is at its highest level.";
                }
                else if (pieces.Sum(i => i.amount) < def.pieceNum)
                {
                    refusal = "Not enough pieces.";
                }
                MoZunUnit rsp;
                if (refusal != null)
                {
                    rsp = def == null ? new MoZunUnit { moZunId = req.moZunId } : MoZunUnitOf(def);
                    rsp.msg = new Message { code = 1, msg = refusal };
                    Send(id, rsp, seq, "refused: " + refusal);
                    return;
                }
                List<BagItem> changes = GrTakeFromStacks(pieces, def.pieceNum);
                mCharacter.mozuns[def.id] = level + 1;
                rsp = MoZunUnitOf(def);
                rsp.bag = GrBagChanges(changes.ToArray());
                Send(id, rsp, seq, "\"" + def.name + "\" " + (level == 0 ? "unlocked" : "to level " + (level + 1)));
            }

            [Handles(MsgNode.E_CMD.E_LC_MSG_ATTACK_MOZUN, MsgNode.E_CMD.E_LC_MSG_CANCEL_ATTACK_MOZUN)]
            private void AttackMozun(short seq, byte[] body)
            {
                // both ids come here; the reply takes the id of the request
                AttackMoZun req = Wire.Read<AttackMoZun>(body);
                int level;
                bool held = mCharacter.mozuns.TryGetValue(req.moZunId, out level) && level > 0;
                bool cancel = mCharacter.attackMozun == req.moZunId;
                AttackMoZunSuccess rsp = new AttackMoZunSuccess { success = held ? 1 : 0 };
                if (held)
                {
                    mCharacter.attackMozun = cancel ? 0 : req.moZunId;
                }
                Send(cancel ? MsgNode.E_CMD.E_LC_MSG_CANCEL_ATTACK_MOZUN : MsgNode.E_CMD.E_LC_MSG_ATTACK_MOZUN, rsp, seq,
                    !held ? "refused: not held" : cancel ? "Mozun " + req.moZunId + " off the fighting slot" : "Mozun " + req.moZunId + " on the fighting slot");
            }
        }
    }

    public partial class Character
    {
        // a cleaned (rerolled) attribute string not yet saved, by the equipment's serial id
        public Dictionary<long, string> cleanedAttr = new Dictionary<long, string>();
        // artifact levels by type (0 or missing: not held) and Mozun levels by id, the Mozun on the fighting slot
        public Dictionary<int, int> artifacts = new Dictionary<int, int>();
        public Dictionary<int, int> mozuns = new Dictionary<int, int>();
        public int attackMozun;
    }
}

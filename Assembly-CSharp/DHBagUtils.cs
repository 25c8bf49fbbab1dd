/*
 * Classifies bag items by their integer part number, reads typed values out of the packed
 * attribute string each item carries, and maps item quality to colours, names and background
 * sprites for the UI. Most readers follow one path: an attr string goes through ParseCombatAttr
 * into a list of ItemRegexAttr key/value pairs, and the method then takes the first pair with a
 * given key and parses its digits. Most slot overloads unwrap DHUIItemSlot.Item.m_bagItem and
 * forward to the Cmd.BagItem or BagItemEx overload. Several flows open a confirm dialog whose
 * callback takes no arguments, so the item or slot waits in mStaBagItem or mStaSlot until the
 * callback runs, and PlayerPrefs flags remember "don't ask again" choices. The expand-price
 * lookups return real values only after mStaStorageBagPrice has been assigned.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;

/// <summary>
/// The class derives from MonoBehaviour, so the static helpers can call the inherited Instantiate
/// and Destroy without a type prefix. Every field it declares is static or const, so no instance
/// state is involved.
/// </summary>
public class DHBagUtils : MonoBehaviour 
{
    /// <summary>
    /// This is the inclusive upper bound of the gear part numbers. IsEquipment, GetQualityText and
    /// GetQualityBgName test part &lt;= 8, so parts 1 to 8 are gear. Pets (20), runes (21..24) and
    /// the four-digit item parts are not.
    /// </summary>
    public const int CST_BAG_ITEM_EQUIPMENT_MAX_PART = 8;

    /// <summary>
    /// Values 1..8 are the equipment part numbers that item.part carries. E_TYPE_WING is 6, which
    /// CanBeSalvaged checks directly.
    /// </summary>
    public enum EquipmentPartType
    {
        E_TYPE_NONE = 0,
        E_TYPE_WEAPON,
        E_TYPE_HEAD,
        E_TYPE_BODY,
        E_TYPE_HAND,
        E_TYPE_LEG,
        E_TYPE_WING,
        E_TYPE_AMULET,
        E_TYPE_RING,
        /// <summary>
        /// E_TYPE_MAX evaluates to 9, one past E_TYPE_RING, which puts it just above
        /// CST_BAG_ITEM_EQUIPMENT_MAX_PART.
        /// </summary>
        E_TYPE_MAX    
    }
    /// <summary>
    /// These int constants repeat the enum values so they can be case labels in switches on a plain
    /// int part, as in GetPartName and GetGemPartByEquipPartForInlay. A cast enum member is a
    /// compile-time constant, so this is allowed.
    /// </summary>
    public const int CST_EQUIPMENT_WEAPON_PART = (int)EquipmentPartType.E_TYPE_WEAPON;
    public const int CST_EQUIPMENT_HEAD_PART = (int)EquipmentPartType.E_TYPE_HEAD;
    public const int CST_EQUIPMENT_BODY_PART = (int)EquipmentPartType.E_TYPE_BODY;
    public const int CST_EQUIPMENT_HAND_PART = (int)EquipmentPartType.E_TYPE_HAND;
    public const int CST_EQUIPMENT_LEG_PART = (int)EquipmentPartType.E_TYPE_LEG;
    public const int CST_EQUIPMENT_AMULET_PART = (int)EquipmentPartType.E_TYPE_AMULET;
    public const int CST_EQUIPMENT_RING_PART = (int)EquipmentPartType.E_TYPE_RING;
    public const int CST_EQUIPMENT_WING_PART = (int)EquipmentPartType.E_TYPE_WING;

    /// <summary>
    /// Quality numbers are not in colour order. Orange is 6, placed between green (5) and pink (7).
    /// Colour, name and background lookups all switch on these values.
    /// </summary>
    public const int CST_EQUIPMENT_QUALITY_WHITE = 1;
    public const int CST_EQUIPMENT_QUALITY_BLUE = 2;
    public const int CST_EQUIPMENT_QUALITY_PURPLE = 3;
    public const int CST_EQUIPMENT_QUALITY_YELLOW = 4;
    public const int CST_EQUIPMENT_QUALITY_GREEN = 5;
    public const int CST_EQUIPMENT_QUALITY_PINK = 7;
    public const int CST_EQUIPMENT_QUALITY_RED = 8;
    public const int CST_EQUIPMENT_QUALITY_ORANGE = 6;

    public const int CST_BAG_SLOT_OFFSET = 100;
    //这一段范围内的是宝石，使用时注意
    public const int CST_GEM_MIN_PART = 4400;
    /// <summary>
    /// The bounds are inclusive. IsGem and GetItemTypeName accept every part from 4400 to 4499, so
    /// 4400 itself counts as a gem even though the GemPartType colours start at 4401.
    /// </summary>
    public const int CST_GEM_MAX_PART = 4499;
    /// <summary>
    /// Three separate parts are chests. IsTreasureBox accepts any of the three, and GetItemTypeName
    /// gives all of them the same TREASURE_BOX text.
    /// </summary>
    public const int CST_TREASURE_BOX_PART = 4601;
    public const int CST_SELECTABLE_CHEST_PART = 4602;
    public const int CST_MOZUN_BOX_PART = 4603;

    public const int CST_MAX_AMOUNT_PER_ITEM = 99;

    /// <summary>
    /// IsMaxGem compares with &gt;=, so a gem at level 10 or above reports as maxed.
    /// </summary>
    public const int CST_MAX_GEM_LV = 10;
    /// <summary>
    /// CreateImpredAnim uses this as the start of its top band. Levels 40..59 get the second
    /// animation, and 60 or more get the third.
    /// </summary>
    public const int CST_MAX_EQUIPMENT_IMPROVMENT_LV = 60;
    public const int CST_MIN_SYNTHESIS_EQ_NUM = 2;
    public const int CST_MAX_SYNTHESIS_EQ_NUM = 15;
    public const int CST_MIN_SYNTHESIS_GEM_NUM = 4;

    /// <summary>
    /// Pets sit at 20, above the gear range, so IsEquipment rejects them. CanBeEquiped accepts them
    /// separately through IsPet.
    /// </summary>
    public const int CST_PET_PART = 20;

    //宠物符文位标识
    public const int CST_PET_RUNE_MIN_PART = 21;
    /// <summary>
    /// Runes occupy 21..24 inclusive: red 21, green 22, blue 23 and yellow 24. IsRune, IsPetRune
    /// and GetItemTypeName all test this range. EquipmentIsFixPlayer reuses 21, 22 and 23 purely as
    /// numbers.
    /// </summary>
    public const int CST_PET_RUNE_MAX_PART = 24;
    public const int CST_PET_RUNE_RED_PART = 21;
    public const int CST_PET_RUNE_BLUE_PART = 23;
    public const int CST_PET_RUNE_YELLOW_PART = 24;
    public const int CST_PET_RUNE_GREEN_PART = 22;

    //消耗品部位标识编号
    public const int CST_POTION_PART = 4100;
    public const int CST_IDENTIFY_SCROLL_PART = 4200;
    public const int CST_FIGHT_TIKET = 4202;
    public const int CST_PET_EGG_PART = 4500;
    /// <summary>
    /// The parts from 2101 to 2112 are currencies and point pools rather than stored items.
    /// GetItemAmountString and GetCurrencyName switch on them to show a localized currency name in
    /// place of the item's own name.
    /// </summary>
    public const int CST_BOUNDED_CRYSTAL_PART = 2101;
    public const int CST_CRYSTAL_PART = 2108;
    public const int CST_GOLD_PART = 2102;
    public const int CST_HONOUR_PART = 2103;
    public const int CST_EXP_PART = 2104;
    public const int CST_EXPLOIT_PART = 2109;
    public const int CST_UNION_PERSONAL_PROPERTY = 2111;
    public const int CST_UNION_CONTRIBUTION_PROPERTY_PART = 2112;
    public const int CST_SYNTHESIS_PLAN_PART = 4700;
    /// <summary>
    /// The mission part equals CST_MIN_PRECIOUS_ITEM_PART_1 (4301). IsMissionItem's range reaches
    /// 4399, so every precious-range and activity-range part below 4400 is also a mission item.
    /// </summary>
    public const int CST_MISSION_ITEM_PART = 4301;
    /// <summary>
    /// Feathers run from 4302 to 4304. Only the first has a constant; CanExchargeWing tests the
    /// other two as literals.
    /// </summary>
    public const int CST_FEATHER_WHITE = 4302;
    /// <summary>
    /// Legend stone 4309 and myth stone 4310 lie inside the first precious range.
    /// CanExchargePreciousItem excludes them by checking the legend and myth predicates first.
    /// </summary>
    public const int CST_LENGEND_STONE_PART = 4309;
    public const int CST_MYTH_STONE_PART = 4310;
    public const int CST_SKILL_BOOK_PART = 4800;
    public const int CST_IMPR_STONE_PART = 4901;
    public const int CST_IMPR_ARTIFACT_MAT_PART = 4906;
    public const int CST_ORG_STONE_PART = 2107;
    public const int CST_LUCKY_POTION_PART = 4201;
    public const int CST_SANDGLASS_POTION_PART = 4902;
    public const int CST_FRIENDSHIP_PART = 2106;
    public const int CST_SYNTHESIS_MAT_PART = 4905;

    /// <summary>
    /// This inclusive range holds the usable consumables, including the rename items 5601 and 5602.
    /// Its lower bound 5600 is also CST_MAX_WING_ITEM_PART, so part 5600 satisfies both
    /// CanExchargeWing and CanUseConsumerableItem.
    /// </summary>
    public const int CST_MIN_CONSUMERABLE_PART = 5600;
    public const int CST_MAX_CONSUMERABLE_PART = 5700;
    public const int CST_MODIFY_CHAR_NAME_PART = 5601;
    public const int CST_MODIFY_GUILD_NAME_PART = 5602;

    /// <summary>
    /// The two precious ranges are 4301..4349 and 5101..5300. The first also contains the mission,
    /// feather, legend stone and myth stone parts, which CanExchargePreciousItem filters out before
    /// it tests the range.
    /// </summary>
    public const int CST_MIN_PRECIOUS_ITEM_PART_1 = 4301;
    public const int CST_MAX_PRECIOUS_ITEM_PART_1 = 4349;
    public const int CST_MIN_PRECIOUS_ITEM_PART_2 = 5101;
    public const int CST_MAX_PRECIOUS_ITEM_PART_2 = 5300;
    public const int CST_MIN_ACTIVITY_ITEM_PART = 4350;
    public const int CST_MAX_ACTIVITY_ITEM_PART = 4399;
    /// <summary>
    /// Each equipment exchange family is a block of 100 inclusive part numbers: legend 5301..5400,
    /// myth 5401..5500, wing 5501..5600, hell 5701..5800, heaven 5801..5900 and genesis 5901..6000.
    /// The consumable range 5600..5700 sits between wing and hell.
    /// </summary>
    public const int CST_MIN_WING_ITEM_PART = 5501;
    public const int CST_MAX_WING_ITEM_PART = 5600;
    public const int CST_MIN_LENGEND_ITEM_PART = 5301;
    public const int CST_MAX_LENGEND_ITEM_PART = 5400;
    public const int CST_MIN_MYTH_ITEM_PART = 5401;
    public const int CST_MAX_MYTH_ITEM_PART = 5500;
    public const int CST_MIN_HELL_ITEM_PART = 5701;
    public const int CST_MAX_HELL_ITEM_PART = 5800;
    public const int CST_MIN_HEAVEN_ITEM_PART = 5801;
    public const int CST_MAX_HEAVEN_ITEM_PART = 5900;
    public const int CST_MIN_GENESIS_ITEM_PART = 5901;
    public const int CST_MAX_GENESIS_ITEM_PART = 6000;

    //Store Icon
    public const string CST_COMMON_GOLD_ICON_NAME = "gold_icon";
    public const string CST_COMMON_CRYSTAL_ICON_NAME = "bound_little_crystal";
    public const string CST_COMMON_BOUNDED_CRYSTAL_ICON_NAME = "bound_little_crystal";

    public enum ItemDropingType
    {
        E_TYPE_EQUIPMENT = 631,
        E_TYPE_CONSUMEABLE_ITEM = 1111,
        E_TYPE_BUFF = 6324,
        E_TYPE_CRYSTAL = 632101,
        E_TYPE_GOLD = 632102,
        E_TYPE_TREASURE_BOX = 63220401,
        E_TYPE_PLAN = 63220501,
        E_TYPE_MAX = 63220502
    }

    /// <summary>
    /// The gem colours are the consecutive parts 4401..4404. GetGemPartByEquipPartForInlay returns
    /// them as ints. GetEqGemAttrList rebuilds the same numbers by putting "44" in front of a
    /// two-digit suffix, so "01" gives 4401, which is red here.
    /// </summary>
    public enum GemPartType
    {
        E_TYPE_NONE = 0,
        E_TYPE_RED = 4401,
        E_TYPE_GREEN = 4402,
        E_TYPE_BLUE = 4403,
        E_TYPE_YELLOW = 4404,
        E_TYPE_MAX = 4405
    }

    /// <summary>
    /// IsMagicStone tests E_TYPE_MIN..E_TYPE_MAX inclusive, so every part from 4940 through 4989
    /// counts as a magic stone. That includes numbers between the listed members, such as 4953 or
    /// 4960.
    /// </summary>
    public enum MagicStoneType
    {
        E_TYPE_MIN = 4940,
        E_TYPE_STR = 4950,
        E_TYPE_DEX = 4951,
        E_TYPE_INT = 4952,
        E_TYPE_VIT = 4954,

        E_TYPE_GF = 4955,
        E_TYPE_EF = 4956,
        E_TYPE_MF = 4957,

        E_TYPE_DEC_LV = 4958,
        E_TYPE_LIFE_PERCENT = 4959,
        E_TYPE_DC = 4961,
        E_TYPE_CHC_R = 4962,
        E_TYPE_CHD_R = 4963,
        E_TYPE_DHC_R = 4964,

        E_TYPE_ADD_LIFE_BY_KILL = 4971,
        E_TYPE_CHC = 4972,
        E_TYPE_CHD = 4973,
        E_TYPE_DHC = 4974,

        E_TYPE_COMBO = 4981,
        E_TYPE_MOVE_SPEED = 4982,
        E_TYPE_MAX = 4989
    }

    /// <summary>
    /// GetExpandPrice and GetExpandPriceType compare the numeric values 1 (bag) and 2 (storage)
    /// with each price entry's target field. ExpandBag and ExpandStorage pass the same values to
    /// UnlockStorageBag.
    /// </summary>
    public enum TargetType
    {
        E_TYPE_NONE = 0,
        E_TYPE_BAG,
        E_TYPE_STORAGE,
        E_TYPE_CHARACTER,
        E_TYPE_MAX
    }

    public const string CST_DLG_GREY_ICON_SET = "GreyIconSet";
    public const string CST_DLG_UPDATE_SYNTHESIS_EQ_BTN = "UpdateSynthesisEqButtonStatus";
    public const string CST_DLG_UPDATE_SYNTHESIS_GEM_BTN = "UpdateSynthesisGemButtonStatus";
    public const string CST_DLG_UPDATE_INLAY_GEM_SLOTS = "UpdateInlayGemSlots";
    public const string CST_DLG_UPDATE_INLAY_GEM_SOCKET_ATTR = "UpdateInlayGemSocketAttr";
    public const string CST_DLG_CLEAR_IMPR_ALL_TEXTS = "ClearImprAllTexts";
    public const string CST_DLG_CLEAR_SYNTHESIS_GEM_ALL_TEXTS = "ClearImprAllTexts";
    public const string CST_DLG_CLEAR_INHERIT_ALL_TEXTS = "CST_DLG_CLEAR_INHERIT_ALL_TEXTS";

    public const string CST_DLG_UPDATE_ITEM_ATTR_SHOW_PANEL = "UpdateItemAttrShowPanel";
    public const string CST_DLG_UPDATE_ITEM_SLOT = "UpdateItemSlot";
    public const string CST_DLG_UPDATE_PET_PANEL = "UpdatePetPanel";
    public const string CST_DLG_UPDATE_EGG_CD = "UpdateEggCD";
    public const string CST_DLG_HIDE_TIP_CONTROL = "HideTipControl";
    public const string CST_DLG_HILITE_SLOT_FG = "HiliteSlotFg";

    /// <summary>
    /// This holds the expand price table. Until it is assigned, GetExpandPrice returns 0 and
    /// GetExpandPriceType returns -1 for every target and page.
    /// </summary>
    public static Cmd.HallRspForGetStorageBagExpandPrice mStaStorageBagPrice = null;

    public static int mStaMaxBagPageCount = 6;
    public static int mStaMaxStoragePageCount = 6;
    public static int mStaMaxStorePageCount = 1;
    public static int mStaMaxHonorPageCount = 4;

    public static int mStaBagPanelRow = 5;
    public static int mStaBagPanelCol = 5;
    public static int mStaStoragePanelRow = 5;
    public static int mStaStoragePanelCol = 5;
    public static int mStaSynthesisEqPanelRow = 3;
    public static int mStaSynthesisEqPanelCol = 5;
    public static int mStaStorePanelRow = 5;
    public static int mStaStorePanelCol = 5;
    public static int mStaHonorPanelRow = 5;
    public static int mStaHonorPanelCol = 5;
    /// <summary>
    /// Bag slot indexes start at this offset, the same value as CST_BAG_SLOT_OFFSET.
    /// </summary>
    public static int mStaBagIndexStartOffset = 100;

    /// <summary>
    /// This is the number of bag pages already unlocked, and it starts at 1. GetExpandPrice adds
    /// prices only for pages above this value, so raising it lowers the total for the same target
    /// page.
    /// </summary>
    public static int m_staCurrMaxUsableBagRowCount = 1;

    /// <summary>
    /// When this is non-null, the next OpenChestAnimWindow builds prompt texts from the awards and
    /// resets it to null.
    /// </summary>
    public static string mCurrChestAttrText;

    /// <summary>
    /// These are Unity colours with channels in the 0..1 range, all fully opaque. GetQualityColor
    /// picks one by quality.
    /// </summary>
    public static Color mStaEquipmentColorWhite = new Color(1.0f, 1.0f, 1.0f, 1.0f);
    public static Color mStaEquipmentColorBlue = new Color(0.22352941f, 0.48235294f, 0.82352941f, 1.0f);
    public static Color mStaEquipmentColorYellow = new Color(1.0f, 0.94901961f, 0.38431373f, 1.0f);
    public static Color mStaEquipmentColorGreen = new Color(0.24705882f, 0.54901963f, 0.16862746f, 1.0f);
    public static Color mStaEquipmentColorPurple = new Color(0.46666667f, 0.06666667f, 0.55294118f, 1.0f);
    public static Color mStaEquipmentColorOrange = new Color(0.93333334f, 0.58431375f, 0.13725491f, 1.0f);
    public static Color mStaEquipmentColorPink = new Color(0.90196078f, 0.49411765f, 0.91764706f, 1.0f);
    public static Color mStaEquipmentColorRed = new Color(0.69803923f, 0.078431375f, 0.2627451f, 1.0f);

    /// <summary>
    /// These are six-digit hex strings with no leading '#'. GetItemNameColor returns them, and
    /// IdentifyOnDoubleClick wraps them in square-bracket tags.
    /// </summary>
    public static string mStaItemNameColorWhiteStr = "ffffff";
    public static string mStaItemNameColorBlueStr = "397bd2";
    public static string mStaItemNameColorYellowStr = "fff262";
    public static string mStaItemNameColorGreenStr = "3f8c2b";
    public static string mStaItemNameColorPurpleStr = "77118d";
    public static string mStaItemNameColorOrangeStr = "ee9523";
    public static string mStaItemNameColorPinkStr = "e67eea";
    public static string mStaItemNameColorRedStr = "b21443";

    /// <summary>
    /// OpenChestAnimWindow clears this flag at the same moment it clears mCurrChestAttrText.
    /// </summary>
    public static bool m_NeedToPlayOpenChestEffect = false;

    /// <summary>
    /// A single compiled pattern is shared by every parse. It matches one or two ASCII letters
    /// followed by one or more digits. On a run of three letters the match starts at the second
    /// letter, so "ABC5" yields "BC5".
    /// </summary>
    private static System.Text.RegularExpressions.Regex m_regex = new Regex(@"[a-zA-Z]{1,2}[0-9]{1,}");

    /// <summary>
    /// These fields hold an item or slot for a parameterless dialog callback: SellItem reads
    /// mStaBagItem, and the parameterless IdentifyItem reads mStaSlot. Each field tracks one
    /// pending dialog, so a second call overwrites the first.
    /// </summary>
    private static Cmd.BagItem mStaBagItem = null;
    private static DHUIItemSlot mStaSlot = null;

    /// <summary>
    /// This is one parsed affix. Both fields are strings. When ParseCombatAttr fills m_value, it
    /// holds only digits, because the regex matches only digits after the letters.
    /// </summary>
    public class ItemRegexAttr
    {
        public string m_key = string.Empty;
        public string m_value = string.Empty;
    }
    /// <summary>
    /// Adds up the unlock prices of every page above the currently usable row count, up to and
    /// including page, for the given target. For example, with 1 usable row and page 3, the prices
    /// of pages 2 and 3 are added together. It returns 0 when no price table has arrived yet.
    /// </summary>
    public static int GetExpandPrice(int target, int page)
    {
        int price = 0;
        if (null != mStaStorageBagPrice)
        {
            // Every entry is visited and prices add up across all matching pages, so the table
            // does not need to be sorted by page.
            foreach (Cmd.HallRspForGetStorageBagExpandPrice.StorageBagPrice info in mStaStorageBagPrice.pageArr)
            {
                if (target == (int)TargetType.E_TYPE_BAG)
                {
                    // The bag and the storage each track their own current unlocked count, so the
                    // lower bound depends on the target.
                    if (info.page > m_staCurrMaxUsableBagRowCount && info.page <= page && info.target == target)
                            price += info.price;
                }
                else 
                {
                    // Storage uses the unlocked-row count kept by DHUIStoragePanel, not
                    // m_staCurrMaxUsableBagRowCount. Any target other than bag (1) takes this
                    // branch.
                    if (info.page > DHUIStoragePanel.m_staCurrMaxUsabelRowCount && info.page <= page && info.target == target)
                            price += info.price;
                }
            }
        }

        return price;
    }


    /// <summary>
    /// Returns the price type of exactly one page. -1 means no price table was loaded or there was
    /// no entry for that target and page.
    /// </summary>
    public static int GetExpandPriceType(int target, int page)
    {
        if (null != mStaStorageBagPrice)
        {
            foreach (Cmd.HallRspForGetStorageBagExpandPrice.StorageBagPrice info in mStaStorageBagPrice.pageArr)
            {
                // The first entry that matches both target and page decides the result, and later
                // duplicates are never read.
                if (info.page == page && info.target == target) return info.priceType;
            }
        }

        return -1;
    }
    /// <summary>
    /// This adds the amounts of every bag stack with this exact part and item level. For example,
    /// two stacks of level-3 gems of the same part holding 5 and 2 give 7. It returns 0 when
    /// nothing matches.
    /// </summary>
    public static int GetGemAmount(int part, int lv)
    {
        int sn = 0;

        foreach (Cmd.BagItem item in DHMain.playerFunction.mBagItemList)
        {
            if (part == item.part && lv == item.itemLv)
            {
                sn = sn + item.amount;
            }
        }

        return sn;
    }

    /// <summary>
    /// The -1 result separates "no slot or no item" from an item that has 0 sockets.
    /// </summary>
    public static int GetItemSocketAmount(DHUIItemSlot slot)
    {
        if (null != slot && null != slot.Item)
            return GetItemSocketAmount(slot.Item.m_bagItem);
        else
            return -1;
    }

    /// <summary>
    /// The socket count is read from the item's attr string through the string overload.
    /// </summary>
    public static int GetItemSocketAmount(BagItemEx bagItem)
    {
        return GetItemSocketAmount(bagItem.attr);
    }

    /// <summary>
    /// Splits an attribute string into key/value pairs. The regex takes one or two letters followed
    /// by digits, so "S12D5" gives ("S","12") and ("D","5"), and "QA6" gives ("QA","6"). Characters
    /// that don't match are skipped. An empty string or one with no match gives an empty list.
    /// </summary>
    public static ArrayList ParseCombatAttr(string attrStr)
    {
        ArrayList regexAttrList = new ArrayList();
        // The first match is taken before the loop. Each pass records the current match and moves
        // on with NextMatch, so matches are consumed from left to right.
        Match m = m_regex.Match(attrStr);
        int count = 0;
        if (null != m)
        {
            // attrStr is never changed inside the loop, so this condition only skips an empty
            // input. Every other exit is one of the breaks below.
            while (attrStr.Length > 0)
            {
                string aString = m.ToString();
                int loop = 0;
                // A match is always at least one letter plus one digit, so anything shorter than
                // two characters means there was no match.
                if (aString.Length < 2)
                {
                    break;
                }

                // A two-character match can only be one letter and one digit. Longer matches may
                // start with two letters, so that branch scans up to three characters. The regex
                // stops the letter run at two in both cases.
                if (aString.Length == 2)
                {
                    while (loop < 2)//two character i.e. W5
                    {
                        // The range 'A'..'z' also spans the six punctuation characters between 'Z'
                        // and 'a'. A match holds only letters and digits, though, and every digit
                        // sorts below 'A', so the scan stops at the first digit.
                        if (aString[loop] >= 'A' && aString[loop] <= 'z')
                        {
                            loop++;
                        }
                        else
                        {
                            break;
                        }
                    }
                }
                else
                {
                    // For "W12" the scan stops at index 1 because '1' is a digit, so loop is 1.
                    // For "QA6" it stops at index 2. The bound of three keeps the index inside any
                    // match of three or more characters.
                    while (loop < 3)//three character i.e. QA6
                    {
                        if (aString[loop] >= 'A' && aString[loop] <= 'z')
                        {
                            loop++;
                        }
                        else
                        {
                            break;
                        }
                    }
                }

                // The key is the leading letters and the value is the remaining digits. For
                // example, "WM120" gives key "WM" and value "120".
                string attrKey = aString.Substring(0, loop);
                string attrValue = aString.Substring(loop);

                ItemRegexAttr attr = new ItemRegexAttr();

                attr.m_key = attrKey;
                attr.m_value = attrValue;

                regexAttrList.Add(attr);

                count++;

                // NextMatch returns an unsuccessful match of length 0 once the string is used up,
                // and that ends the loop.
                m = m.NextMatch();
                if (m.Length <= 0)
                    break;

            }
        }

        return regexAttrList;
    }

    /// <summary>
    /// This overload parses the whole string on every call. Code that reads several keys from one
    /// item can parse once and then use the ArrayList overload.
    /// </summary>
    public static string GetCombatAttrValue(string affixs, string key)
    {
        ArrayList attrList = ParseCombatAttr(affixs);

        return GetCombatAttrValue(attrList, key);
    }

    /// <summary>
    /// An absent key gives the string "0" rather than null, so callers can parse the result
    /// directly.
    /// </summary>
    public static string GetCombatAttrValue(ArrayList attrList, string key)
    {
        if (null == attrList || attrList.Count == 0)
        {
            return "0";
        }
        // Keys are compared exactly and case-sensitively, and the first matching entry wins. So
        // "Q" never matches "QS", and a repeated key yields only its first value.
        foreach (ItemRegexAttr attr in attrList)
        {
            if (key.Equals(attr.m_key))
            {
                return attr.m_value;
            }
        }
        return "0";
    }

    /// <summary>
    /// This uses the same exact-key rule as GetCombatAttrValue. A null or empty list gives false.
    /// </summary>
    public static bool CheckIfContainCombatAttr(ArrayList attrList, string key)
    {
        if (null == attrList || attrList.Count == 0)
        {
            return false;
        }
        foreach (ItemRegexAttr attr in attrList)
        {
            if (key.Equals(attr.m_key))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// The method returns right after Remove, because changing an ArrayList while enumerating it
    /// makes the next step throw. Only the first matching entry is removed.
    /// </summary>
    public static void RemoveCombatAttr(ArrayList attrList, string key)
    {
        if (null == attrList || attrList.Count == 0)
        {
            return;
        }
        foreach (ItemRegexAttr attr in attrList)
        {
            if (key.Equals(attr.m_key))
            {
                attrList.Remove(attr);
                return;
            }
        }
    }
    
    /// <summary>
    /// This is one gem stat, from either a loose gem or an inlaid socket. m_key is the bare stat
    /// letter. m_socketIndex is 0 for a loose gem and a single digit for an inlaid one. m_part is a
    /// part number in the gem range.
    /// </summary>
    public class GemRegexAttr
    {
        public string m_key = string.Empty;
        public int m_socketIndex = 0;
        public int m_part = 0;
        public int m_lv = 0;
        public int m_value = 0;
    }

    /// <summary>
    /// Loose gems store their stats as plain single-letter affixes. Socket index 0 marks a gem that
    /// is not inlaid.
    /// </summary>
    public static ArrayList GetGemSelfAttrList(BagItemEx bagItem)
    {
        // bagItem.attr goes straight to ParseCombatAttr. A gem whose attributes hold none of the
        // listed letters yields an empty list.
        ArrayList regexAttrList = ParseCombatAttr(bagItem.attr);
        ArrayList gemAttrList = new ArrayList();

        if (null != regexAttrList)
        {
            foreach (ItemRegexAttr attr in regexAttrList)
            {
                // Only the single-letter keys listed here become gem stats. Two-letter keys and
                // any other letter are dropped.
                switch (attr.m_key)
                {
                    case "S":
                    case "D":
                    case "I":
                    case "H":
                    case "M":
                    case "V":
                    case "E":
                    case "N":
                    case "J":
                    case "C":
                    case "P":
                    case "L":
                    case "R":
                        GemRegexAttr gemAttr = new GemRegexAttr();
                        gemAttr.m_key = attr.m_key;
                        gemAttr.m_socketIndex = 0;
                        gemAttr.m_part = bagItem.part;
                        gemAttr.m_lv = bagItem.itemLv;
                        // Values here are parsed with int.Parse, so a value too large for int
                        // throws.
                        gemAttr.m_value = int.Parse(attr.m_value);
                        gemAttrList.Add(gemAttr);

                        break;
                    default:
                        break;
                }
            }

        }
        return gemAttrList;
    }

    /// <summary>
    /// Gem affixes on equipment use keys of the form "Q" plus a stat letter. The value packs the
    /// socket index (1 digit), the gem part suffix (2 digits), the gem level (2 digits), and then
    /// the stat value. For example, "QS" with "1010312" gives key "S", socket 1, part 4401, level
    /// 3, value 12.
    /// </summary>
    public static ArrayList GetEqGemAttrList(ArrayList regexList)
    {
        ArrayList gemAttrList = new ArrayList();
        if (null != regexList)
        {
            foreach (ItemRegexAttr attr in regexList)
            {
                switch (attr.m_key)
                {
                    case "QS":
                    case "QD":
                    case "QI":
                    case "QH":
                    case "QM":
                    case "QV":
                    case "QE":
                    case "QN":
                    case "QJ":
                    case "QC":
                    case "QP":
                    case "QL":
                        GemRegexAttr gemAttr = new GemRegexAttr();
                        // Drops the leading "Q", so a gem stat uses the same key as the matching
                        // plain equipment stat.
                        gemAttr.m_key = attr.m_key.Substring(1);
                        // The socket index is a single digit, so it can only range from 0 to 9.
                        gemAttr.m_socketIndex = int.Parse(attr.m_value.Substring(0, 1));
                        // The gem part is rebuilt by prefixing "44", which keeps it inside
                        // CST_GEM_MIN_PART..CST_GEM_MAX_PART. The suffix "03" gives 4403.
                        gemAttr.m_part = int.Parse("44" + attr.m_value.Substring(1, 2));
                        // The level takes exactly two digits, so "03" gives 3 and "12" gives 12.
                        gemAttr.m_lv = int.Parse(attr.m_value.Substring(3, 2));
                        // The value must have at least six digits. With fewer, Substring or
                        // int.Parse throws.
                        gemAttr.m_value = int.Parse(attr.m_value.Substring(5));

                        gemAttrList.Add(gemAttr);
                        break;
                    default:
                        break;
                }
            }

        }

        return gemAttrList;
    }

    /// <summary>
    /// The string overload parses first and then keeps only the Q-prefixed gem keys.
    /// </summary>
    public static ArrayList GetEqGemAttrList(string attrStr)
    {
        ArrayList regexAttrList = ParseCombatAttr(attrStr);

        return GetEqGemAttrList(regexAttrList);
    }

    /// <summary>
    /// This parses attrStr and returns the first bare "Q" value. For example, "Q3QS1010312" splits
    /// into "Q3" and "QS1010312", which gives 3 sockets.
    /// </summary>
    public static int GetItemSocketAmount(string attrStr)
    {
        ArrayList regexAttrList = ParseCombatAttr(attrStr);

        return GetItemSocketAmount(regexAttrList);
    }


    /// <summary>
    /// The socket count is the value of the first "Q" affix, or 0 when there is none. Gem affixes
    /// ("QS", "QD" and so on) have different keys and are not counted.
    /// </summary>
    public static int GetItemSocketAmount(ArrayList regexList)
    {
        if (null != regexList)
        {
            foreach (ItemRegexAttr attr in regexList)
            {
                switch (attr.m_key)
                {
                    case "Q":
                        // The regex guarantees digits, but int.Parse still throws
                        // OverflowException for a value larger than int.MaxValue.
                        return int.Parse(attr.m_value);
                    default:
                        break;
                }
            }
        }
        return 0;
    }

    /// <summary>
    /// An empty slot counts as identified. A non-empty slot is judged by its attr string.
    /// </summary>
    public static bool ItemIsUnidentified(DHUIItemSlot slot)
    {
        if (!slot.IsEmpty())
        {
            return ItemIsUnidentified(slot.Item.m_bagItem.attr);
        }

        return false;
    }

    /// <summary>
    /// An item is unidentified while its attributes contain a "Z" affix. That affix's value is the
    /// number of identify scrolls required. Null or empty attributes count as identified.
    /// </summary>
    public static bool ItemIsUnidentified(string attrStr)
    {
        if (string.IsNullOrEmpty(attrStr))
        {
            return false;
        }
        ArrayList regexAttrList = ParseCombatAttr(attrStr);
        if (null != regexAttrList)
        {
            foreach (ItemRegexAttr attr in regexAttrList)
            {
                switch (attr.m_key)
                {
                    case "Z":
                        return true;
                    default:
                        break;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// This tests slot.Item, not slot.IsEmpty, before reading m_bagItem. A null slot is not
    /// checked.
    /// </summary>
    public static bool IsGem(DHUIItemSlot slot)
    {
        if (null != slot.Item)
        {
            return IsGem(slot.Item.m_bagItem);
        }
        return false;
    }

    public static bool IsGem(Cmd.BagItem bagItem)
    {
        if (bagItem.part >= CST_GEM_MIN_PART && bagItem.part <= CST_GEM_MAX_PART)
        {
            return true;
        }

        return false;
    }

    public static bool IsPet(DHUIItemSlot slot)
    {
        if (null != slot.Item)
        {
            return IsPet(slot.Item.m_bagItem);
        }
        return false;
    }

    /// <summary>
    /// Pets are exactly part 20.
    /// </summary>
    public static bool IsPet(Cmd.BagItem bagItem)
    {
        if (bagItem.part == CST_PET_PART)
        {
            return true;
        }

        return false;
    }

    public static bool IsRune(DHUIItemSlot slot)
    {
        if (null != slot.Item)
        {
            return IsRune(slot.Item.m_bagItem);
        }
        return false;
    }

    public static bool IsRune(Cmd.BagItem bagItem)
    {
        if (bagItem.part >= CST_PET_RUNE_MIN_PART && bagItem.part <= CST_PET_RUNE_MAX_PART)
        {
            return true;
        }

        return false;
    }

    public static bool IsPetsEgg(DHUIItemSlot slot)
    {
        if (null != slot.Item)
        {
            return IsPetsEgg(slot.Item.m_bagItem);
        }
        return false;
    }

    /// <summary>
    /// Eggs are exactly part 4500. Their "W" and "WM" affixes feed GetPetEggCountDown and
    /// GetPetEggHatchCost.
    /// </summary>
    public static bool IsPetsEgg(Cmd.BagItem bagItem)
    {
        if (bagItem.part == CST_PET_EGG_PART)
        {
            return true;
        }

        return false;
    }

    //是否可以镶嵌宝石，判断是否有洞
    public static bool EqCanBeInlayed(DHUIItemSlot slot)
    {
        if (null != slot.Item)
        {
            // The socket count is read before the equipment test. For a non-equipment item it is
            // computed and then ignored, so a "Q" affix on its own never makes an item inlayable.
            int socketAmount = GetItemSocketAmount(slot.Item.m_bagItem.attr);
            if (DHBagUtils.IsEquipment(slot.Item.m_bagItem))
            {
                if (socketAmount > 0)
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// A null slot or a missing item gives false.
    /// </summary>
    public static bool IsEquipment(DHUIItemSlot slot)
    {
        if (null != slot && null != slot.Item)
        {
            return IsEquipment(slot.Item.m_bagItem);
        }
        return false;
    }

    /// <summary>
    /// Every part up to 8 counts as equipment, which includes 0 and any negative part.
    /// </summary>
    public static bool IsEquipment(Cmd.BagItem item)
    {
        if (null != item)
        {
            if (item.part <= CST_BAG_ITEM_EQUIPMENT_MAX_PART)
            {
                return true;
            }
        }
        return false;
    }

    public static bool IsPetRune(Cmd.BagItem item)
    {
        return IsPetRune(item.part);
    }

    /// <summary>
    /// The inclusive range 21..24 is the same one IsRune uses.
    /// </summary>
    public static bool IsPetRune(int part)
    {
        if (part >= CST_PET_RUNE_MIN_PART && part <= CST_PET_RUNE_MAX_PART)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// This checks both IsEmpty and Item before testing the item's part.
    /// </summary>
    public static bool IsPetRune(DHUIItemSlot slot)
    {
        if (!slot.IsEmpty() && null != slot.Item)
        {
            return IsPetRune(slot.Item.m_bagItem);
        }
        return false;
    }

    /// <summary>
    /// m_bagItem is read directly, so the slot must hold an item.
    /// </summary>
    public static bool IsMaxGem(DHUIItemSlot slot)
    {
        if (slot.Item.m_bagItem.itemLv >= CST_MAX_GEM_LV)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    public static bool IsMaxImprLv(DHUIItemSlot slot)
    {
        return false;
    }

    /// <summary>
    /// Salvage with refund applies only to identified, salvageable, gem-free equipment that has
    /// been strengthened. The checks run in that order, and the first one that fails returns false.
    /// </summary>
    public static bool IsImprItemForSalvage(DHUIItemSlot slot)
    {
        if (null != slot && null != slot.Item)
        {
            if (ItemIsUnidentified(slot))
            {
                return false;
            }

            if (!CanBeSalvaged(slot))
            {
                return false;
            }

            if (EquipmentHasGem(slot))
            {
                return false;
            }

            // Only a positive strength level qualifies. An unstrengthened item that passes the
            // other checks still returns false.
            if (slot.Item.m_bagItem.strength_lv > 0)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Attribute cleaning needs identified equipment of quality 3 (purple) or above. With
    /// needPopupMsg, each rejection shows its own reason.
    /// </summary>
    public static bool IsCanCleanAttr(DHUIItemSlot slot, bool needPopupMsg)
    {
        if (null == slot || null == slot.Item)
        { 
            return false;
        }
        if (DHBagUtils.ItemIsUnidentified(slot))
        {
            if (needPopupMsg)
            {
                DHUtils.OpenPopupWindow(Localization.GetValue("CLEAN_ATTR_UNIDENTIFY_ERROR"));
            }
            return false;
        }
        if (!DHBagUtils.IsEquipment(slot))
        {
            if (needPopupMsg)
            {
                DHUtils.OpenPopupWindow(Localization.GetValue("CLEAN_ATTR_NOT_EQ"));
            }
            return false;
        }
        // Qualities 1 (white) and 2 (blue), and anything lower, are rejected. Quality 3 and every
        // higher number pass, including orange 6, which is numbered below pink and red.
        if (slot.Item.m_bagItem.quality <= 2)
        {
            if (needPopupMsg)
            {
                DHUtils.OpenPopupWindow(Localization.GetValue("CLEAN_ATTR_NOT_QUA"));
            }
            return false;
        }

        return true;
    }
    /// <summary>
    /// Any equipment that is yellow or better, holds gems, or is strengthened counts. Other items
    /// return false.
    /// </summary>
    public static bool IsPowerItemForRefining(DHUIItemSlot slot)
    {
        if (null != slot && null != slot.Item)
        {
            if (!IsEquipment(slot))
            {
                return false;
            }
            int quality = slot.Item.m_bagItem.quality;

            // Qualities 4 through 8 (yellow, green, orange, pink and red) qualify on their own.
            // Below that, the item needs gems or a positive strength level.
            if (quality >= CST_EQUIPMENT_QUALITY_YELLOW)
                return true;

            if (EquipmentHasGem(slot))
                return true;

            if (slot.Item.m_bagItem.strength_lv > 0)
                return true;


            if (ItemIsUnidentified(slot))
            {
                return false;
            }
        }

        return false;
    }

    public static bool CanBeImpred(DHUIItemSlot slot)
    {
        return true;
    }

    public static bool CanBeEquiped(DHUIItemSlot slot)
    {
        if (!slot.IsEmpty())
        {
            return CanBeEquiped(slot.Item.m_bagItem);
        }
        return false;
    }

    public static bool CanBeEquiped(Cmd.BagItem bagItem)
    {
        // An item is equipable if it is gear (part up to 8), a pet (20) or a rune (21..24).
        // EquipmentCantUse checks the required level separately.
        if (IsEquipment(bagItem) || IsPet(bagItem) || IsPetRune(bagItem))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// slot.Item is read directly, so the slot must hold an item.
    /// </summary>
    public static bool EqCanBeSynthesis(DHUIItemSlot slot)
    {
        return EqCanBeSynthesis(slot.Item.m_bagItem);
    }

    public static bool EqCanBeSynthesis(Cmd.BagItem bagItem)
    {
        if (null != bagItem)
        {
            // Six categories can go into synthesis: gear, plans (4700), gems (4400..4499), runes,
            // magic stones (4940..4989) and synthesis material (4905).
            if (IsEquipment(bagItem) || IsSynthesisPlan(bagItem) || IsGem(bagItem)
                || IsPetRune(bagItem) || IsMagicStone(bagItem) || IsSynthesisMat(bagItem))
            {
                return true;
            }
        }
        return false;
    }

    public static bool EquipmentIsFixPlayer(DHUIItemSlot slot)
    {
        return EquipmentIsFixPlayer(slot.Item.m_bagItem);
    }

    /// <summary>
    /// The current player's pid is passed as the target.
    /// </summary>
    public static bool EquipmentIsFixPlayer(Cmd.BagItem bagItem)
    {
        return EquipmentIsFixPlayer(bagItem, DHMain.playerFunction.pid);
    }

    /// <summary>
    /// A playerPid of 0 means the current player. Only equipment, synthesis plans and skill books
    /// can have a profession limit. Every other item returns false here.
    /// </summary>
    public static bool EquipmentIsFixPlayer(Cmd.BagItem bagItem, int playerPid)
    {
        bool result = false;

        int targetPlayerPid = playerPid;

        if (!IsEquipment(bagItem) && !IsSynthesisPlan(bagItem) && !IsSkillBook(bagItem))
        {
            return false;
        }

        if (playerPid == 0)
        {
            targetPlayerPid = DHMain.playerFunction.pid;
        }

        if (null != bagItem)
        {
            // An exact match always passes. Otherwise limits 11, 12 and 13 also accept players 21,
            // 22 and 23 respectively. Any other limit value accepts every player.
            if (targetPlayerPid == bagItem.professionLimit)
            {
                return true;
            }
            else
            {
                switch (bagItem.professionLimit)
                {
                    case 12:
                        // CST_PET_RUNE_GREEN_PART is 22, so limit 12 accepts pid 22. The rune
                        // constants are used here only for their numeric values.
                        if (targetPlayerPid == CST_PET_RUNE_GREEN_PART)
                        {
                            result = true;
                        }
                        break;
                    case 13:
                        if (targetPlayerPid == CST_PET_RUNE_BLUE_PART)
                        {
                            result = true;
                        }
                        break;
                    case 11:
                        if (targetPlayerPid == CST_PET_RUNE_RED_PART)
                        {
                            result = true;
                        }
                        break;
                    default: 
                        result = true;
                        break;
                }
            }
        }

        return result;
    }

    public static bool IsTreasureBox(DHUIItemSlot slot)
    {
        if (!slot.IsEmpty())
        {
            return IsTreasureBox(slot.Item.m_bagItem);
        }
        return false;
    }

    /// <summary>
    /// A null item gives false.
    /// </summary>
    public static bool IsTreasureBox(Cmd.BagItem bagItem)
    {
        if (null != bagItem)
        {
            if (bagItem.part == CST_TREASURE_BOX_PART
                || bagItem.part == CST_SELECTABLE_CHEST_PART
                || bagItem.part == CST_MOZUN_BOX_PART)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// A missing slot or item returns 0, the same as an egg that has no "W" affix.
    /// </summary>
    public static int GetPetEggCountDown(DHUIItemSlot slot)
    {
        if (null != slot && null != slot.Item)
        {
            return GetPetEggCountDown(slot.Item.m_bagItem);
        }
        return 0;
    }

    public static int GetPetEggCountDown(Cmd.BagItem bagItem)
    {
        if (null != bagItem)
        {
            return GetPetEggCountDown(bagItem.attr);
        }

        return 0;
    }

    /// <summary>
    /// Only the exact key "W" matches, so the hatch cost "WM" on the same egg is never read as the
    /// countdown.
    /// </summary>
    public static int GetPetEggCountDown(string attrStr)
    {
        // The whole attribute string is parsed again on every call.
        ArrayList regexAttrList = ParseCombatAttr(attrStr);
        if (null != regexAttrList)
        {
            foreach (ItemRegexAttr attr in regexAttrList)
            {
                switch (attr.m_key)
                {
                    case "W":
                        return int.Parse(attr.m_value);
                    default:
                        break;
                }
            }
        }

        return 0;
    }

    /// <summary>
    /// Only the exact key "WM" counts. For "W300WM50" the matches are "W300" and "WM50", so the
    /// countdown reads 300 and the hatch cost reads 50. The result is 0 when there is no "WM"
    /// affix.
    /// </summary>
    public static int GetPetEggHatchCost(string attrStr)
    {
        ArrayList regexAttrList = ParseCombatAttr(attrStr);
        if (null != regexAttrList)
        {
            foreach (ItemRegexAttr attr in regexAttrList)
            {
                switch (attr.m_key)
                {
                    case "WM":
                        return int.Parse(attr.m_value);
                    default:
                        break;
                }
            }
        }

        return 0;
    }

    /// <summary>
    /// The argument is ignored, and every gem uses the atlas held by HallWindowMain.
    /// </summary>
    public static UIAtlas GetGemAtlas(BagItemEx bagItem)
    {
        return HallWindowMain.m_staGemAtlas;
    }

    public static int GetRqrIdentifyScrollValue(DHUIItemSlot slot)
    {
        if (null != slot && null != slot.Item)
        {
            return GetRqrIdentifyScrollValue(slot.Item.m_bagItem);
        }

        return 0;
    }

    /// <summary>
    /// This reads the first "Z" affix, the scroll count that ItemIsUnidentified tests for. A null
    /// item or a missing "Z" gives 0.
    /// </summary>
    public static int GetRqrIdentifyScrollValue(Cmd.BagItem bagItem)
    {
        if (null != bagItem)
        {
            ArrayList regexAttrList = ParseCombatAttr(bagItem.attr);
            if (null != regexAttrList)
            {
                foreach (ItemRegexAttr attr in regexAttrList)
                {
                    switch (attr.m_key)
                    {
                        case "Z":
                            return DHUtils.ParseInt(attr.m_value);
                        default:
                            break;
                    }
                }
            }
        }

        return 0;
    }


    /// <summary>
    /// For the six listed currency parts, the text is the localized name, then " X", then the
    /// amount, so 500 gold becomes the GOLD text followed by " X500". Every other part returns the
    /// item's own name with no amount, and a null item gives an empty string. Friendship, exploit
    /// and the union parts are not in this list, so they show the item name.
    /// </summary>
    public static string GetItemAmountString(Cmd.BagItem bagItem)
    {
        string amountString = string.Empty;
        if (null != bagItem)
        {
            if (bagItem.part == CST_GOLD_PART)
            {
                amountString = Localization.GetValue("GOLD") + " X" + bagItem.amount;
            }
            else if (bagItem.part == CST_CRYSTAL_PART)
            {
                amountString = Localization.GetValue("CRYSTAL") + " X" + bagItem.amount;
            }
            else if (bagItem.part == CST_BOUNDED_CRYSTAL_PART)
            {
                amountString = Localization.GetValue("BOUNDED_CRYSTAL") + " X" + bagItem.amount;
            }
            else if (bagItem.part == CST_HONOUR_PART)
            {
                amountString = Localization.GetValue("HONOUR") + " X" + bagItem.amount;
            }
            else if (bagItem.part == CST_EXP_PART)
            {
                amountString = Localization.GetValue("EXP") + " X" + bagItem.amount;
            }
            else if (bagItem.part == CST_ORG_STONE_PART)
            {
                amountString = Localization.GetValue("ORG_STONE") + " X" + bagItem.amount;
            }
            else
            {
                amountString = bagItem.name;
            }
        }

        return amountString;
    }

    /// <summary>
    /// The sprite name is the part, then "00", then the level padded to two digits. Part 4401 at
    /// level 3 gives "44010003".
    /// </summary>
    public static string GetGemSpriteNameByPart(int part, int lv)
    {
        // {0:D2} pads to at least two digits but never shortens longer numbers. Level 12 gives
        // "44010012", and level 123 would give "440100123".
        return part + "00" + (string.Format("{0:D2}", lv));
    }

    /// <summary>
    /// Only the eight gear parts have names. Part 0, pets, runes and all the item parts return
    /// null.
    /// </summary>
    public static string GetPartName(int part)
    {
        switch (part)
        {
            case CST_EQUIPMENT_WEAPON_PART: return Localization.GetValue("Stall_Search_Part_WEAPON");
            case CST_EQUIPMENT_HEAD_PART: return Localization.GetValue("Stall_Search_Part_HEAD");
            case CST_EQUIPMENT_BODY_PART: return Localization.GetValue("Stall_Search_Part_BODY");
            case CST_EQUIPMENT_HAND_PART: return Localization.GetValue("Stall_Search_Part_HAND");
            case CST_EQUIPMENT_LEG_PART: return Localization.GetValue("Stall_Search_Part_LEG");
            case CST_EQUIPMENT_AMULET_PART: return Localization.GetValue("Stall_Search_Part_AMULET");
            case CST_EQUIPMENT_RING_PART: return Localization.GetValue("Stall_Search_Part_RING");
            case CST_EQUIPMENT_WING_PART: return Localization.GetValue("Stall_Search_Part_WING");
            default:
                break;
        }

        return null;
    }

    /// <summary>
    /// Returns a localized quality line. The quality number is passed as the format argument, so a
    /// text may show it. Parts with no branch, and unknown qualities, give an empty string.
    /// </summary>
    public static string GetQualityText(int part, int quality)
    {
        string qualityText = string.Empty;
        // Same rule as IsEquipment: part numbers up to 8 are gear.
        if (part <= CST_BAG_ITEM_EQUIPMENT_MAX_PART)//it's an equipment
        {
            // Each localized text is a format string that receives the quality number as {0}.
            switch (quality)
            {
                case CST_EQUIPMENT_QUALITY_WHITE:
                    qualityText = string.Format(Localization.instance.Get("EQ_WHITE"), quality);
                    break;
                case CST_EQUIPMENT_QUALITY_BLUE:
                    qualityText = string.Format(Localization.instance.Get("EQ_BLUE"), quality);
                    break;
                case CST_EQUIPMENT_QUALITY_PURPLE:
                    qualityText = string.Format(Localization.instance.Get("EQ_PURPLE"), quality);
                    break;
                case CST_EQUIPMENT_QUALITY_YELLOW:
                    qualityText = string.Format(Localization.instance.Get("EQ_YELLOW"), quality);
                    break;
                case CST_EQUIPMENT_QUALITY_GREEN:
                    qualityText = string.Format(Localization.instance.Get("EQ_GREEN"), quality);
                    break;
                case CST_EQUIPMENT_QUALITY_ORANGE:
                    qualityText = string.Format(Localization.instance.Get("EQ_ORANGE"), quality);
                    break;
                case CST_EQUIPMENT_QUALITY_PINK:
                    qualityText = string.Format(Localization.instance.Get("EQ_PINK"), quality);
                    break;
                case CST_EQUIPMENT_QUALITY_RED:
                    qualityText = string.Format(Localization.instance.Get("EQ_RED"), quality);
                    break;
                default:
                    break;
            } 
        }
        else if (part == CST_PET_PART || part == CST_SYNTHESIS_PLAN_PART)
        {
            // Pets and synthesis plans share one set of PET_ text keys, chosen by quality in the
            // same way as for gear.
            qualityText = string.Empty;
            switch (quality)
            {
                case CST_EQUIPMENT_QUALITY_WHITE:
                    qualityText += string.Format(Localization.instance.Get("PET_WHITE"), quality);
                    break;
                case CST_EQUIPMENT_QUALITY_BLUE:
                    qualityText += string.Format(Localization.instance.Get("PET_BLUE"), quality);
                    break;
                case CST_EQUIPMENT_QUALITY_PURPLE:
                    qualityText += string.Format(Localization.instance.Get("PET_PURPLE"), quality);
                    break;
                case CST_EQUIPMENT_QUALITY_YELLOW:
                    qualityText += string.Format(Localization.instance.Get("PET_YELLOW"), quality);
                    break;
                case CST_EQUIPMENT_QUALITY_GREEN:
                    qualityText += string.Format(Localization.instance.Get("PET_GREEN"), quality);
                    break;
                case CST_EQUIPMENT_QUALITY_ORANGE:
                    qualityText += string.Format(Localization.instance.Get("PET_ORANGE"), quality);
                    break;
                case CST_EQUIPMENT_QUALITY_PINK:
                    qualityText = string.Format(Localization.instance.Get("PET_PINK"), quality);
                    break;
                case CST_EQUIPMENT_QUALITY_RED:
                    qualityText = string.Format(Localization.instance.Get("PET_RED"), quality);
                    break;
                default:
                    break;
            }
        }
        else if (IsPetRune(part))
        {
            // Runes, identify scrolls and fight tickets get fixed texts that do not depend on
            // quality.
            qualityText = Localization.instance.Get("RUNE_CAN_EQUIP");
        }
        else if (part == CST_IDENTIFY_SCROLL_PART)
        {
            qualityText = Localization.instance.Get("IDENTIFY_SCROLL_INTRO");
        }
        else if(part == CST_FIGHT_TIKET)
        {
            qualityText = Localization.instance.Get("STRING_FIGHT_TIKET_CONTENT");
        }

        return qualityText;
    }

    /// <summary>
    /// Items other than gear, plans and skill books get an empty string before professionLimit is
    /// read.
    /// </summary>
    public static string GetProffessionalText(Cmd.BagItem bagItem)
    {
        if (!IsEquipment(bagItem) && !IsSynthesisPlan(bagItem) && !IsSkillBook(bagItem))
        {
            return string.Empty;
        }
        return GetProffessionalText(bagItem.professionLimit);
    }

    public static string GetProffessionalText(int pid)
    {
        string profStr = string.Empty;
        // Values 11..13 and 21..23 map to the warrior, assassin and wizard keys, and the 2x values
        // use the keys ending in _1. Any other value, including 0, gives an empty string.
        switch (pid)
        {
            case 21:
                profStr = Localization.instance.Get("WARRIOR_1");
                break;
            case 22:
                profStr = Localization.instance.Get("ASSASSIN_1");
                break;
            case 23:
                profStr = Localization.instance.Get("WIZARD_1");
                break;
            case 11:
                profStr = Localization.instance.Get("WARRIOR");
                break;
            case 12:
                profStr = Localization.instance.Get("ASSASSIN");
                break;
            case 13:
                profStr = Localization.instance.Get("WIZARD");
                break;
            default:
                break;
        }
        return profStr;
    }

    /// <summary>
    /// This forwards part and quality, but the part has no effect on the result.
    /// </summary>
    public static Color GetQualityColor(Cmd.BagItem item)
    {
        return GetQualityColor(item.part, item.quality);
    }

    /// <summary>
    /// Unknown qualities fall back to opaque white. The part argument is not used.
    /// </summary>
    public static Color GetQualityColor(int part, int quality)
    {
        // This starting value is the fallback for qualities outside 1..8.
        Color color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
        switch (quality)
        {
            case CST_EQUIPMENT_QUALITY_WHITE:
                color = mStaEquipmentColorWhite;
                break;
            case CST_EQUIPMENT_QUALITY_BLUE:
                color = mStaEquipmentColorBlue;
                break;
            case CST_EQUIPMENT_QUALITY_PURPLE:
                color = mStaEquipmentColorPurple;
                break;
            case CST_EQUIPMENT_QUALITY_YELLOW:
                color = mStaEquipmentColorYellow;
                break;
            case CST_EQUIPMENT_QUALITY_GREEN:
                color = mStaEquipmentColorGreen;
                break;
            case CST_EQUIPMENT_QUALITY_ORANGE:
                color = mStaEquipmentColorOrange;
                break;
            case CST_EQUIPMENT_QUALITY_PINK:
                color = mStaEquipmentColorPink;
                break;
            case CST_EQUIPMENT_QUALITY_RED:
                color = mStaEquipmentColorRed;
                break;
            default:
                break;
        }

        return color;
    }

    /// <summary>
    /// The background number does not follow the quality number: purple (3) uses bg_5 and green (5)
    /// uses bg_4. Items that are not gear, plans, eggs or pets, and unknown qualities, return the
    /// literal "NULL".
    /// </summary>
    public static string GetQualityBgName(int part, int quality)
    {
        string bgName = "NULL";
        if (part <= CST_BAG_ITEM_EQUIPMENT_MAX_PART || part == CST_SYNTHESIS_PLAN_PART
            || part == CST_PET_EGG_PART || part == CST_PET_PART)
        {
            switch (quality)
            {
                case CST_EQUIPMENT_QUALITY_WHITE:
                    bgName = "equipment_bg_1";
                    break;
                case CST_EQUIPMENT_QUALITY_BLUE:
                    bgName = "equipment_bg_2";
                    break;
                case CST_EQUIPMENT_QUALITY_PURPLE:
                    bgName = "equipment_bg_5";
                    break;
                case CST_EQUIPMENT_QUALITY_YELLOW:
                    bgName = "equipment_bg_3";
                    break;
                case CST_EQUIPMENT_QUALITY_GREEN:
                    bgName = "equipment_bg_4";
                    break;
                case CST_EQUIPMENT_QUALITY_ORANGE:
                    bgName = "equipment_bg_6";
                    break;
                case CST_EQUIPMENT_QUALITY_PINK:
                    bgName = "equipment_bg_7";
                    break;
                case CST_EQUIPMENT_QUALITY_RED:
                    bgName = "equipment_bg_8";
                    break;
                default:
                    break;
            }
        }

        return bgName;
    }

    /// <summary>
    /// The atlas is chosen by the last three digits of iconId. For example, 51600016 would give 16,
    /// but that id is mapped to 15.
    /// </summary>
    public static UIAtlas GetEquipmentIconAtlas(BagItemEx bagItem)
    {
        if (null == bagItem)
        {
            return null;
        }

        int partLevel = bagItem.iconId % 1000;

        if (bagItem.iconId == 51600016)
            partLevel = 15;

        return HallWindowMain.getEquipmentIconAtlas(partLevel);
    }

    /// <summary>
    /// Only the part is used. Part 3 gives "Warrior_T1_3" for every item of that part, whatever its
    /// class or level.
    /// </summary>
    public static string GetEquipmentIconName(BagItemEx bagItem)
    {
        return "Warrior_T1_" + bagItem.part;
    }

    public static bool EquipmentHasGem(DHUIItemSlot slot)
    {
        if (!slot.IsEmpty() && null != slot.Item)
        {
            return EquipmentHasGem(slot.Item.m_bagItem);
        }
        return false;
    }

    /// <summary>
    /// Gems count only through Q-prefixed stat keys such as "QS" and "QD". An item that has a bare
    /// "Q" socket count but empty sockets returns false. bagItem must not be null.
    /// </summary>
    public static bool EquipmentHasGem(Cmd.BagItem bagItem)
    {
        if (GetEqGemAttrList(bagItem.attr).Count > 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Any item outside the equipable categories returns true, so a potion reports that it can't be
    /// used. For equipable items, the result is true when the required level, after the "T"
    /// reduction, is above the player's level.
    /// </summary>
    public static bool EquipmentCantUse(Cmd.BagItem bagItem)
    {
        if (!CanBeEquiped(bagItem) || ItemRqrLvLargerThanPlayer(bagItem))
        {
            return true;
        }

        return false;
    }

    public static bool EquipmentCantUse(DHUIItemSlot slot)
    {
        if (!slot.IsEmpty())
        {
            return EquipmentCantUse(slot.Item.m_bagItem);
        }

        return false;
    }

    /// <summary>
    /// Any non-zero level, positive or negative, returns true. Only 0 returns false.
    /// </summary>
    public static bool EquipmentCanUpdateByImprLv(int imprLv)
    {
        if (imprLv > 0 || imprLv < 0)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Levels below 20 get no animation (null). Bands are 20-39, 40-59, and 60 or above.
    /// </summary>
    public static GameObject CreateImpredAnim(int impredLv, int itemQuality, Vector3 position)
    {
        GameObject impredAnim = null;
        if (impredLv >= 20 && impredLv < 40)
        {
            // The prefab is created at a world position with no parent. The returned object is the
            // caller's only handle to it, and null means nothing was created.
            impredAnim = (GameObject)Instantiate(Resources.Load("Prefabs/Bag/ImpredWhiteItemAnimation1"), position, Quaternion.identity);
        }
        else if (impredLv >= 40 && impredLv < CST_MAX_EQUIPMENT_IMPROVMENT_LV)
        {
            if (itemQuality == 1)
            {
                impredAnim = (GameObject)Instantiate(Resources.Load("Prefabs/Bag/ImpredWhiteItemAnimation2"), position, Quaternion.identity);
            }
            else
            {
                impredAnim = (GameObject)Instantiate(Resources.Load("Prefabs/Bag/ImpredWhiteItemAnimation2"), position, Quaternion.identity);
            }
        }
        else if (impredLv >= CST_MAX_EQUIPMENT_IMPROVMENT_LV)
        {
            if (itemQuality == 1)
            {
                impredAnim = (GameObject)Instantiate(Resources.Load("Prefabs/Bag/ImpredWhiteItemAnimation3"), position, Quaternion.identity);
            }
            else
            {
                impredAnim = (GameObject)Instantiate(Resources.Load("Prefabs/Bag/ImpredWhiteItemAnimation3"), position, Quaternion.identity);
            }
        }

        return impredAnim;
    }

    /// <summary>
    /// The skills are read from the pet's attr string.
    /// </summary>
    public static List<DHPetSkillInfo> GetPetSkillInfos(Cmd.BagItem item)
    {
        return GetPetSkillInfos(item.attr);
    }

    /// <summary>
    /// Reads pet skills from "X" affixes. The value is laid out as id (8 digits), cooldown (3),
    /// duration (3), and then the skill value. For example, "12345678010005250" gives id 12345678,
    /// cd 10, duration 5, value 250.
    /// </summary>
    public static List<DHPetSkillInfo> GetPetSkillInfos(string inStr)
    {
        ArrayList regexAttrList = ParseCombatAttr(inStr);
        List<DHPetSkillInfo> petSkillInfos = new List<DHPetSkillInfo>();
        if (null != regexAttrList)
        {
            foreach (ItemRegexAttr attr in regexAttrList)
            {
                switch (attr.m_key)
                {
                    case "X":
                        DHPetSkillInfo info = new DHPetSkillInfo();

                        // Any value shorter than 15 digits makes these Substring/Parse calls
                        // throw.
                        info.mId = int.Parse(attr.m_value.Substring(0, 8));
                        info.mCd = int.Parse(attr.m_value.Substring(8, 3));
                        info.mDuration = int.Parse(attr.m_value.Substring(11, 3));
                        info.mValue = int.Parse(attr.m_value.Substring(14));

                        petSkillInfos.Add(info);

                        break;
                    default:
                        break;
                }
            }
        }
        return petSkillInfos;
    }

    /// <summary>
    /// This returns the item's first "T" affix. It returns 0 for a null item, an attr string with
    /// no matches, or no "T" affix.
    /// </summary>
    public static int GetDecreasedRqrLvValue(Cmd.BagItem bagItem)
    {
        if (null != bagItem)
        {
            ArrayList regexAttrList = ParseCombatAttr(bagItem.attr);
            if (null != regexAttrList)
            {
                foreach (ItemRegexAttr attr in regexAttrList)
                {
                    switch (attr.m_key)
                    {
                        case "T":
                            return DHUtils.ParseInt(attr.m_value);
                        default:
                            break;
                    }
                }
            }
        }

        return 0;
    }

    /// <summary>
    /// The required level is lowered by the item's "T" affix. For example, rqr_lv 40 with T5 needs
    /// player level 35 or above.
    /// </summary>
    public static bool ItemRqrLvLargerThanPlayer(Cmd.BagItem bagItem)
    {
        if (null != bagItem)
        {
            int decreasedLv = GetDecreasedRqrLvValue(bagItem);
            // The comparison is strictly greater. With rqr_lv 40 and T5, a level-35 player can use
            // the item and a level-34 player cannot.
            if ((bagItem.rqr_lv - decreasedLv) > DHPlayer.GetLvEx())
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// The hex strings match the float colours above (for example 397bd2 ≈ 0.2235, 0.4824, 0.8235).
    /// They are used inside NGUI [rrggbb] colour tags.
    /// </summary>
    public static string GetItemNameColor(int quality)
    {
        string colorstr = string.Empty;
        switch (quality)
        {
            case CST_EQUIPMENT_QUALITY_WHITE:
                colorstr = mStaItemNameColorWhiteStr;
                break;
            case CST_EQUIPMENT_QUALITY_BLUE:
                colorstr = mStaItemNameColorBlueStr;
                break;
            case CST_EQUIPMENT_QUALITY_PURPLE:
                colorstr = mStaItemNameColorPurpleStr;
                break;
            case CST_EQUIPMENT_QUALITY_YELLOW:
                colorstr = mStaItemNameColorYellowStr;
                break;
            case CST_EQUIPMENT_QUALITY_GREEN:
                colorstr = mStaItemNameColorGreenStr;
                break;
            case CST_EQUIPMENT_QUALITY_ORANGE:
                colorstr = mStaItemNameColorOrangeStr;
                break;
            case CST_EQUIPMENT_QUALITY_PINK:
                colorstr = mStaItemNameColorPinkStr;
                break;
            case CST_EQUIPMENT_QUALITY_RED:
                colorstr = mStaItemNameColorRedStr;
                break;
            default:
                // Unknown qualities fall back to the white string. GetQualityBgName returns "NULL"
                // in that case instead.
                colorstr = mStaItemNameColorWhiteStr;
                break;
        }

        return colorstr;
    }

    /// <summary>
    /// Unknown qualities get the white text, the same fallback that GetItemNameColor uses.
    /// </summary>
    public static string GetQualityName(int quality)
    {
        switch (quality)
        {
            case DHBagUtils.CST_EQUIPMENT_QUALITY_WHITE:
                return Localization.GetValue("Stall_Search_Quality_WHITE");
            case DHBagUtils.CST_EQUIPMENT_QUALITY_BLUE:
                return Localization.GetValue("Stall_Search_Quality_BLUE");
            case DHBagUtils.CST_EQUIPMENT_QUALITY_PURPLE:
                return Localization.GetValue("Stall_Search_Quality_PURPLE");
            case DHBagUtils.CST_EQUIPMENT_QUALITY_YELLOW:
                return Localization.GetValue("Stall_Search_Quality_YELLOW");
            case DHBagUtils.CST_EQUIPMENT_QUALITY_GREEN:
                return Localization.GetValue("Stall_Search_Quality_GREEN");
            case DHBagUtils.CST_EQUIPMENT_QUALITY_ORANGE:
                return Localization.GetValue("Stall_Search_Quality_ORANGE");
            case DHBagUtils.CST_EQUIPMENT_QUALITY_PINK:
                return Localization.GetValue("Stall_Search_Quality_PINK");
            case DHBagUtils.CST_EQUIPMENT_QUALITY_RED:
                return Localization.GetValue("Stall_Search_Quality_RED");
            default:
                return Localization.GetValue("Stall_Search_Quality_WHITE");
        }
    }

    /// <summary>
    /// defaultName comes back unchanged for any part not listed here, including the union
    /// contribution part 2112 and every stored item.
    /// </summary>
    public static string GetCurrencyName(int part, string defaultName = "")
    {
        string name = defaultName;

        if (part == DHBagUtils.CST_GOLD_PART)
        {
            name = Localization.GetValue("GOLD");
        }
        else if (part == DHBagUtils.CST_CRYSTAL_PART)
        {
            name = Localization.GetValue("CRYSTAL");
        }
        else if (part == DHBagUtils.CST_BOUNDED_CRYSTAL_PART)
        {
            name = Localization.GetValue("BOUNDED_CRYSTAL");
        }
        else if (part == DHBagUtils.CST_HONOUR_PART)
        {
            name = Localization.GetValue("HONOUR");
        }
        else if (part == DHBagUtils.CST_EXP_PART)
        {
            name = Localization.GetValue("EXP");
        }
        else if (part == DHBagUtils.CST_FRIENDSHIP_PART)
        {
            name = Localization.GetValue("FRIEND_SHIP");
        }
        else if (part == DHBagUtils.CST_ORG_STONE_PART)
        {
            name = Localization.GetValue("ORG_STONE");
        }
        else if (part == DHBagUtils.CST_EXPLOIT_PART)
        {
            name = Localization.GetValue("EXPLOIT");
        }
        else if (part == DHBagUtils.CST_UNION_PERSONAL_PROPERTY)
        {
            name = Localization.GetValue("UNION_PROPERTY");
        }
        return name;
    }

    private static void SellItemTipOnCheck()
    {
        PlayerPrefs.SetInt("SellItemTip", 1);
    }

    /// <summary>
    /// This sends the sell request for the stored item by ser_id. mStaBagItem stays set, and the
    /// next OpenSellItemTip replaces it.
    /// </summary>
    private static void SellItem()
    {
        if (null != mStaBagItem)
            DHBagNetworkUtils.SellItem(mStaBagItem.ser_id);
    }

    /// <summary>
    /// Only equipment with socketed gems gets a confirmation before selling. True means the dialog
    /// now owns the sale, and false means the caller should sell directly.
    /// </summary>
    public static bool OpenSellItemTip(Cmd.BagItem bagItem)
    {
        bool hints = false;
        // Only gear with at least one Q-prefixed gem affix brings up the dialog.
        if (IsEquipment(bagItem))
        {
            if (EquipmentHasGem(bagItem))
            {
                hints = true;
            }
        }

        if (hints)
        {
            // The dialog's confirm callback takes no arguments, so the item is kept statically for
            // SellItem.
            mStaBagItem = bagItem;
            DHUtils.OpenQueryCheckBoxWindow(SellItem,
                                        null,
                                        null,
                                        Localization.GetValue("SELL_TIP_TITLE"), Localization.GetValue("SELL_ITEM_TIP_2"),
                                        false, false, true);
            return true;
        }

        return false;
    }

    private static void BuyItemTipOnCheck()
    {
        PlayerPrefs.SetInt("BuyItemTip", 1);
    }

    private static void BuyItem()
    {
        if (null != mStaBagItem)
        {
            DHBagNetworkUtils.BuyItem(mStaBagItem.ser_id, 1, 0, mStaBagItem.priceType);
        }
    }


    public static bool OpenBuyItemTip(Cmd.BagItem bagItem)
    {
        return false;
    }

    /// <summary>
    /// Three broadcasts go out in this order: close every window, show the recharge window, then
    /// CloseFromCurrency. The close-all message is sent before the show message.
    /// </summary>
    public static void GotoRechargeWindow()
    {
        Messenger.Broadcast("DELEGATE_NAME_CLOSE_ALL_WINDOW");
        Messenger.Broadcast("ShowRechargeWindow");
        Messenger.Broadcast("CloseFromCurrency");
    }

    /// <summary>
    /// In the skill-bag mode, the skill window's object is destroyed and its static reference
    /// cleared before the close-all broadcast. The activity controller then opens in mine mode,
    /// with -1 as the second argument.
    /// </summary>
    private static void GotoMineWindow()
    {
        if (HallWindowMain.m_staBagInWitchWindow == HallWindowMain.E_BagWindow.E_BAG_SKILL)
        {
            if (DHSkillWindowController.m_self)
            {
                Destroy(DHSkillWindowController.m_self.gameObject);
                DHSkillWindowController.m_self = null;
            }
        }

        Messenger.Broadcast("DELEGATE_NAME_CLOSE_ALL_WINDOW");
        DHActivityCtrl.Self.OnOpenWithMode(DHActivityCtrl.MODEL.MINE, -1);
        Messenger.Broadcast("CloseFromCurrency");
    }

    /// <summary>
    /// This shows the refining window and then sends CloseFromCurrency. Unlike the other two
    /// routes, it sends no close-all message.
    /// </summary>
    private static void GotoRefiningWindow()
    {
        Messenger.Broadcast("ShowRefiningWindow");
        Messenger.Broadcast("CloseFromCurrency");
    }

    /// <summary>
    /// The two-argument form counts bound crystal toward type 1 prices.
    /// </summary>
    public static bool OpenGoldNotEnoughTip(long needPrice, int priceType)
    {
        return OpenGoldNotEnoughTip(needPrice, priceType, false);
    }

    /// <summary>
    /// Returns true and opens a prompt when the player can't pay needPrice in the given currency.
    /// Price types: 0 gold, 5 crystal, 1 crystal plus bound crystal together, 2 stone, 3 exploit, 4
    /// guild contribution. Any other type returns false with no prompt.
    /// </summary>
    public static bool OpenGoldNotEnoughTip(long needPrice, int priceType, bool withoutBoundCrystal)
    {
        bool result = false;
        // This only checks for a shortfall and deducts nothing. A price equal to the balance
        // passes.
        switch (priceType)
        {
            case 0:
                if (DHPlayer.GetGoldAmount() < needPrice)
                {
                    result = true;
                }
                break;
            case 5:
                if (DHPlayer.GetCrystalAmount() < needPrice)
                {
                    result = true;
                }
                break;
            case 1:
                // Type 1 can be paid from both crystal balances combined unless withoutBoundCrystal
                // is set. For example, 30 crystal and 25 bound crystal cover a price of 50.
                if ((DHPlayer.GetCrystalAmount() + (withoutBoundCrystal ? 0 : DHPlayer.GetBoundCrystalAmount())) < needPrice)
                {
                    result = true;
                }
                break;
            case 2:
                if (DHPlayer.GetStoneAmount() < needPrice)
                {
                    result = true;
                }
                break;
            case 3:
                // Type 3 reads the exploit field directly. Type 4 reads DHGuildWindowMain.Self, so
                // a type 4 check needs that guild window instance to exist.
                if (DHMain.playerFunction.exploit < needPrice)
                {
                    result = true;
                }
                break;
            case 4:
                if (DHGuildWindowMain.Self.m_PlayerContribute < needPrice)
                {
                    result = true;
                }
                break;
        }

        if (result)
        {
            // Each currency shortage offers its own way out: gold opens the mine activity, crystal
            // opens recharge, and stone opens refining. Exploit and contribution only show a
            // message.
            if (priceType == 0)
            {
                DHUtils.OpenQueryCheckBoxWindow(GotoMineWindow, null, null,
                                                Localization.GetValue("TIP"), Localization.GetValue("GOLD_NOT_ENOUGH_TIP_CHARGE"),
                                                false, false, true);
            }
            else if (priceType == 5 || priceType == 1)
            {
                DHUtils.OpenQueryCheckBoxWindow(GotoRechargeWindow, null, null,
                                                Localization.GetValue("TIP"), Localization.GetValue("CRYSTAL_NOT_ENOUGH_TIP_CHARGE"),
                                                false, false, true, Localization.GetValue("RECHARGE"), string.Empty);
            }
            else if (priceType == 2)
            {
                DHUtils.OpenQueryCheckBoxWindow(GotoRefiningWindow, null, null,
                                                Localization.GetValue("TIP"), Localization.GetValue("STONE_NOT_ENOUGH_TIP_CHARGE"),
                                                false, false, true, Localization.GetValue("TEMPER"), string.Empty);
            }
            else if (priceType == 3)
            {
                DHUtils.OpenPopupWindow(Localization.GetValue("JJC_HONOR_SHOP_HONOR_LESS"));
            }
            else if (priceType == 4)
            {
                DHUtils.OpenPopupWindow(Localization.GetValue("GUILD_STORE_CONTRIBUTE_NOT_ENOUGH"));
            }
        }

        return result;
    }

    /// <summary>
    /// This sends the unlock request for the bag target with 0 as the second argument.
    /// ExpandStorage does the same for storage.
    /// </summary>
    private static void ExpandBag()
    {
        DHBagNetworkUtils.UnlockStorageBag((int)DHBagUtils.TargetType.E_TYPE_BAG, 0);
    }

    private static void ExpandBagTip()
    {
        ExpandBagStorageHints(TargetType.E_TYPE_BAG);
    }

    private static void ExpandStorage()
    {
        DHBagNetworkUtils.UnlockStorageBag((int)DHBagUtils.TargetType.E_TYPE_STORAGE, 0);
    }

    private static void ExpandStorageHints()
    {
        ExpandBagStorageHints(DHBagUtils.TargetType.E_TYPE_STORAGE);
    }

    private static void ExpandBagStorageHints(TargetType targetType)
    {
        int priceType = 0;

        int price = 0;

        string unlockStr = string.Empty;
        // The title is the UNLOCK text followed directly by the BAG or STORAGE text, with no
        // separator.
        string additionalMsg = Localization.instance.Get("UNLOCK");
        switch (targetType)
        {
            case TargetType.E_TYPE_BAG:
                additionalMsg += Localization.instance.Get("BAG");
                if (priceType == 0)
                {
                    unlockStr = string.Format(Localization.instance.Get("UNLOCK_BAG_TIP"), price, Localization.instance.Get("GOLD"));
                }
                else
                {
                    unlockStr = string.Format(Localization.instance.Get("UNLOCK_BAG_TIP"), price, Localization.instance.Get("CRYSTAL"));
                }
                DHUtils.OpenQueryCheckBoxWindow(ExpandBag, null, null, additionalMsg, unlockStr, false, false, true);
                break;
            case TargetType.E_TYPE_STORAGE:
                additionalMsg += Localization.instance.Get("STORAGE");
                if (priceType == 0)
                {
                    unlockStr = string.Format(Localization.instance.Get("UNLOCK_STORAGE_TIP"), price, Localization.instance.Get("GOLD"));
                }
                else
                {
                    unlockStr = string.Format(Localization.instance.Get("UNLOCK_STORAGE_TIP"), price, Localization.instance.Get("CRYSTAL"));
                }
                DHUtils.OpenQueryCheckBoxWindow(ExpandStorage, null, null, additionalMsg, unlockStr, false, false, true);
                break;
        }
    }

    /// <summary>
    /// When the bag is full, this plays the error sound, shows BAG_IS_FULL and returns true so the
    /// caller can stop. False means there is space.
    /// </summary>
    public static bool OpenBagIsFullTip()
    {
        if (DHMain.playerFunction.BagIsFull())
        {
            DHSoundEffect.PlaySoundEffectClip(DHScripts.DHSoundClipType.eError2, 0f);

            DHUtils.OpenPopupWindow(Localization.GetValue("BAG_IS_FULL"));

            return true;
        }
        return false;
    }

    /// <summary>
    /// This plays the same sound and shows the same popup as OpenBagIsFullTip, but without checking
    /// the bag.
    /// </summary>
    public static void OpenBagIsFullHintsAnyway()
    {
        DHSoundEffect.PlaySoundEffectClip(DHScripts.DHSoundClipType.eError2, 0f);

        DHUtils.OpenPopupWindow(Localization.GetValue("BAG_IS_FULL"));
    }

    /// <summary>
    /// This is the storage version of OpenBagIsFullTip, with its own fullness test and its own
    /// message.
    /// </summary>
    public static bool OpenStorageIsFullHints()
    {
        if (DHMain.playerFunction.StorageIsFull())
        {
            DHSoundEffect.PlaySoundEffectClip(DHScripts.DHSoundClipType.eError2, 0f);

            DHUtils.OpenPopupWindow(Localization.GetValue("STORAGE_IS_FULL"));

            return true;
        }

        return false;
    }

    /// <summary>
    /// In the social, chat and rank windows, and for any equipment slot, only bag slots can show
    /// the mask.
    /// </summary>
    public static bool CanShowMaskSprite(DHUIItemSlot slot)
    {
        if (null == slot)
        {
            return false;
        }
        // A bag slot returns true in every window. An equipment slot always reaches the inner test
        // and returns false. A storage slot returns false in the social, chat and rank windows and
        // true everywhere else.
        if (HallWindowMain.m_staBagInWitchWindow == HallWindowMain.E_BagWindow.E_BAG_SOCIAL
            || HallWindowMain.m_staBagInWitchWindow == HallWindowMain.E_BagWindow.E_BAG_CHAT
            || HallWindowMain.m_staBagInWitchWindow == HallWindowMain.E_BagWindow.E_RANK
            || slot.m_eSlotType == DHUIItemSlot.SlotType.E_SLOT_TYPE_EQUIPMENT)
        {
            if (slot.m_eSlotType != DHUIItemSlot.SlotType.E_SLOT_TYPE_BAG)
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// An unknown pid keeps the warrior icon.
    /// </summary>
    public static string GetPlayerPortraitIcon(int pid)
    {
        string icon = "warrior_icon";
        switch (pid)
        {
            case 11:
            case 21:
                icon = "warrior_icon";
                break;
            case 13:
            case 23:
                icon = "wizard_icon";
                break;
            case 12:
            case 22:
                icon = "assassin_icon";
                break;
        }

        return icon;
    }

    public static bool IsPotion(DHUIItemSlot slot)
    {
        if (null != slot && null != slot.Item)
        {
            return IsPotion(slot.Item.m_bagItem);
        }

        return false;
    }

    /// <summary>
    /// Only part 4100 counts. The lucky potion 4201 does not, even though GetItemTypeName also
    /// labels it POTION.
    /// </summary>
    public static bool IsPotion(Cmd.BagItem bagItem)
    {
        if (null != bagItem)
        {
            if (bagItem.part == CST_POTION_PART)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// This stores 1 under "HatchHints" when the player ticks the check box, and after that
    /// OpenHatchPetEggHints stops asking.
    /// </summary>
    private static void HatchPetEggOnCheck()
    {
        PlayerPrefs.SetInt("HatchHints", 1);
    }

    /// <summary>
    /// Returns true when the caller should stop: either the crystal check failed or a confirm
    /// dialog was opened that calls onConfirm. It returns false only once the player has ticked
    /// "don't ask again", and the caller then hatches directly.
    /// </summary>
    public static bool OpenHatchPetEggHints(DHUIItemSlot slot, QueryWithCheckBoxWindow.OnConfirm onConfirm)
    {
        // The hatch cost comes from the egg's "WM" affix and is always charged as price type 1
        // (crystal plus bound crystal).
        if (OpenGoldNotEnoughTip(GetPetEggHatchCost(slot.Item.m_bagItem.attr), 1))//consumetype 1=CRYSTAL
        {
            return true;
        }

        // PlayerPrefs returns 0 for a key that was never set, so the hint shows until
        // HatchPetEggOnCheck stores 1.
        int alreadyCheck = PlayerPrefs.GetInt("HatchHints");
        if (alreadyCheck == 0)
        {
            // The cost is parsed a second time here to fill {0} in the message. The egg's
            // attributes are read without a null check, so slot.Item must not be null.
            string hintMsg = string.Format(Localization.instance.Get("HATCH_TIP_COST"), GetPetEggHatchCost(slot.Item.m_bagItem.attr));
            DHUtils.OpenQueryCheckBoxWindow(onConfirm,
                                                HatchPetEggOnCheck,
                                                null,
                                                Localization.GetValue("TIP"), hintMsg,
                                                false,
                                                true);
            return true;
        }
        return false;


    }

    public static bool IsSynthesisPlan(DHUIItemSlot slot)
    {
        if (null != slot)
        {
            return IsSynthesisPlan(slot.GetItemPart());
        }
        return false;
    }

    public static bool IsSynthesisPlan(Cmd.BagItem bagItem)
    {
        if (null != bagItem)
        {
            return IsSynthesisPlan(bagItem.part);
        }
        return false;
    }

    /// <summary>
    /// Plans are exactly part 4700.
    /// </summary>
    public static bool IsSynthesisPlan(int part)
    {
        if (part == CST_SYNTHESIS_PLAN_PART)
        {
            return true;
        }
        return false;
    }


    /// <summary>
    /// Sends the identify request only when the bag holds enough scrolls. Otherwise it offers to
    /// buy exactly the shortfall. For example, holding 1 with 3 required offers 2.
    /// </summary>
    public static void IdentifyItem(DHUIItemSlot slot)
    {
        // The bag's scroll total comes from the player object. The required count comes from the
        // item's "Z" affix.
        int hasAmount = DHMain.playerFunction.GetBagIdentifyScrollAmount();
        int requirdAmount = GetRqrIdentifyScrollValue(slot);
        int remainsAmount = hasAmount - requirdAmount;
        if (remainsAmount >= 0)
        {
            // The half waiting window opens before the request is sent, and this method does not
            // close it.
            DHUtils.OpenHalfWaitingWindow();
            int cmpAttrType = 0;
            // The server is told where the item lives: 2 means storage, and 1 means anywhere else.
            if (slot.m_eSlotType == DHUIItemSlot.SlotType.E_SLOT_TYPE_STORAGE)
            {
                cmpAttrType = 2;
            }
            else
            {
                cmpAttrType = 1;
            }
            DHBagNetworkUtils.IdentifyItem(slot.Item.m_bagItem.ser_id, cmpAttrType);
        }
        else
        {
            // remainsAmount is negative here, so negating it gives the number of scrolls still
            // missing.
            OpenIdentifyScrollEasyBuyTips(-remainsAmount);
        }
    }

    /// <summary>
    /// Runs from the identify confirm dialog, using the slot stored by IdentifyOnDoubleClick.
    /// </summary>
    private static void IdentifyItem()
    {
        IdentifyItem(mStaSlot);
        mStaSlot = null;
    }

    private static void IdentifyOnCheck()
    {
        PlayerPrefs.SetInt("DoubleClickIdentifyTip", 1);
    }

    /// <summary>
    /// Once the player has ticked the check box, double-clicking identifies right away. Until then,
    /// a confirm dialog names the item in its quality colour and shows the scroll cost.
    /// </summary>
    public static void IdentifyOnDoubleClick(DHUIItemSlot slot)
    {
        // PlayerPrefs returns 0 for this key until IdentifyOnCheck stores 1, so the dialog keeps
        // appearing until the box is ticked.
        int alreadyCheck = PlayerPrefs.GetInt("DoubleClickIdentifyTip");

        DHSoundEffect.PlaySoundEffectClip(DHScripts.DHSoundClipType.eClick1, 0f);

        if (alreadyCheck == 1)
        {
            IdentifyItem(slot);
        }
        else
        {
            // The dialog callback takes no arguments, so the slot is kept in a static field for
            // the parameterless IdentifyItem. That method clears the field after use.
            mStaSlot = slot;
            // This produces NGUI-tagged text such as "[77118d]name[-]" for a purple item. The [-]
            // tag restores the previous colour.
            string nameColor = string.Format("[{0}]{1}[-]", GetItemNameColor(slot.Item.m_bagItem.quality), slot.Item.m_bagItem.name);
            DHUtils.OpenQueryCheckBoxWindow(IdentifyItem, IdentifyOnCheck, null,
                                                Localization.GetValue("TIP"), string.Format(Localization.GetValue("IDENTIFY_QUERY_HINTS"), nameColor, GetRqrIdentifyScrollValue(slot.Item.m_bagItem)),
                                                false, true, false);
        }
    }


    public static bool IsIdentifyScroll(DHUIItemSlot slot)
    {
        if (null != slot && null != slot.Item)
        {
            return IsIdentifyScroll(slot.Item.m_bagItem);
        }

        return false;
    }

    public static bool IsIdentifyScroll(Cmd.BagItem bagItem)
    {
        if (null != bagItem)
        {
            if (bagItem.part == CST_IDENTIFY_SCROLL_PART)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// The comparison is exact and case-sensitive against seven keys: C, G, H, P, R, CA and RA.
    /// Every other key returns false, including Q-prefixed gem keys such as "QC".
    /// </summary>
    public static bool AffixIsPermillage(string affix)
    {
        if (affix == "C" || affix == "G" || affix == "H" || affix == "P" || affix == "R" || affix == "CA" || affix == "RA")
            return true;
        else
            return false;
    }


    /// <summary>
    /// The scan stops at the first unidentified item in the bag. It returns false when there is no
    /// player object or no item has a "Z" affix.
    /// </summary>
    public static bool BagIsExistedUnidentifyItem()
    {
        if (null != DHMain.playerFunction)
        {
            foreach (Cmd.BagItem bagItem in DHMain.playerFunction.mBagItemList)
            {
                if (ItemIsUnidentified(bagItem.attr))
                {
                    return true;
                }
            }
        }

        return false;
    }

    //----------------------IDENTIFT SCROLL EASY BUY---------------------------

    public static void OpenIdentifyScrollEasyBuyTips(int buyAmount)
    {
        // This searches the store NPC's sale list for an identify scroll sold one at a time and
        // opens the buy window with buyAmount filled in. An empty list and a list without such a
        // scroll each show a numbered error dialog. If there is no store NPC, a plain notice says
        // scrolls cannot be bought.
        DHNpc npc = DHNpcManager.getStoreNPC();
        if (npc != null)
        {
            if (npc.CurNpcInfo.itemArr != null && npc.CurNpcInfo.itemArr.Count > 0)
            {
                foreach (Cmd.PNPC.SellItem item in npc.CurNpcInfo.itemArr)
                {
                    if (DHBagUtils.IsIdentifyScroll(item.item) && item.item.amount == 1)
                    {
                        DHUtils.OpenBuyQueryWindow(item.item, buyAmount, 
                                                    Localization.GetValue("TIP"), Localization.GetValue("IDENTIFY_SCROLL_NOT_ENOUGH"));

                        return;
                    }
                }

                DHUtils.OpenCommonDialog("ERROR 2002: cannot find the ideintify scroll");
            }
            else
            {
                DHUtils.OpenCommonDialog("ERROR 2001: cannot find the store npc");
            }
        }
        else
        {
            DHUtils.OpenQueryWindow(null, null, Localization.GetValue("TIP"), Localization.GetValue("IDENTIFY_SCROLL_CAN_NOT_BUY"), true);
        }
    }

    /// <summary>
    /// Checks run in order and the first match wins. Part numbers that match none of them give an
    /// empty string.
    /// </summary>
    public static string GetItemTypeName(Cmd.BagItem bagItem)
    {
        string strType = string.Empty;

        if (bagItem.part == CST_POTION_PART || bagItem.part == CST_LUCKY_POTION_PART)
        {
            strType = Localization.instance.Get("POTION");
        }
        else if (bagItem.part == CST_SANDGLASS_POTION_PART)
        {
            strType = Localization.instance.Get("STUFF");
        }
        else if (bagItem.part == CST_IDENTIFY_SCROLL_PART)
        {
            strType = Localization.instance.Get("SCROLL");
        }
        else if (IsTreasureBox(bagItem))
        {
            strType = Localization.instance.Get("TREASURE_BOX");
        }
        else if (bagItem.part >= CST_PET_RUNE_MIN_PART && bagItem.part <= CST_PET_RUNE_MAX_PART)
        {
            strType = Localization.instance.Get("RUNE_STONE");
        }
        else if (bagItem.part >= CST_GEM_MIN_PART && bagItem.part <= CST_GEM_MAX_PART)
        {
            strType = Localization.instance.Get("GEM");
        }
        else if (bagItem.part == CST_PET_EGG_PART)
        {
            strType = Localization.instance.Get("PET_EGG");
        }
        else if (bagItem.part == CST_PET_PART)
        {
            strType = Localization.instance.Get("PET");
        }
        else if (bagItem.part == CST_SYNTHESIS_PLAN_PART)
        {
            strType = Localization.instance.Get("PLAN");
        }
        else if (IsMissionItem(bagItem))
        {
            // IsMissionItem spans 4301..4399, so feathers, legend and myth stones and activity
            // items all show as STUFF here.
            strType = Localization.instance.Get("STUFF");
        }
        else if (IsSkillBook(bagItem))
        {
            strType = Localization.GetValue("SKILL_BOOK");
        }
        else if (IsImprStone(bagItem))
        {
            strType = Localization.GetValue("IMPR_STONE");
        }
        else if (IsMagicStone(bagItem))
        {
            strType = Localization.GetValue("MAGIC_STONE");
        }
        else if (CanUseConsumerableItem(bagItem))
        {
            // The lucky and sandglass potions matched earlier branches, so only parts 5600..5700
            // reach this label.
            strType = Localization.GetValue("ITEM");
        }
        else if (IsSynthesisMat(bagItem))
        {
            strType = Localization.GetValue("MATERIAL");
        }
        return strType;
    }

    public static void PlayItemSEOnDoubleClick(DHUIItemSlot slot)
    {
        if (null != slot && !slot.IsEmpty())
        {
            PlayItemSEOnDoubleClick(slot.Item.m_bagItem);
        }
    }


    /// <summary>
    /// The sound follows the item's category: gear, potion (4100), identify scroll (4200), and a
    /// generic solid sound for everything else. A null item plays nothing.
    /// </summary>
    public static void PlayItemSEOnDoubleClick(Cmd.BagItem item)
    {
        if (null != item)
        {

            if (IsEquipment(item))
            {
                DHSoundEffect.PlaySoundEffectClip(DHScripts.DHSoundClipType.eEquip, 0f);
            }
            else if (IsPotion(item))
            {
                DHSoundEffect.PlaySoundEffectClip(DHScripts.DHSoundClipType.eLiquid, 0f);
            }
            else if (IsIdentifyScroll(item))
            {
                DHSoundEffect.PlaySoundEffectClip(DHScripts.DHSoundClipType.eScroll, 0f);
            }
            else
            {
                DHSoundEffect.PlaySoundEffectClip(DHScripts.DHSoundClipType.eSolid, 0f);
            }
        }
    }

    public static bool ItemIsBound(DHUIItemSlot slot)
    {
        return ItemIsBound(slot.Item.m_bagItem);
    }

    /// <summary>
    /// Any is_boe of 1 or more counts as bound. Zero or negative means unbound, and a null item
    /// also counts as unbound.
    /// </summary>
    public static bool ItemIsBound(Cmd.BagItem item)
    {
        if (null != item && item.is_boe >= 1)
        {
            return true;
        }

        return false;

    }

    public static bool CanOnStall(DHUIItemSlot slot)
    {
        return CanOnStall(slot.Item.m_bagItem);
    }

    /// <summary>
    /// Only unbound, gem-free items can be put on a stall. Among those, the item must be an
    /// unimproved equipment (strength_lv 0) or a synthesis plan.
    /// </summary>
    public static bool CanOnStall(Cmd.BagItem item)
    {
        if (ItemIsBound(item) || EquipmentHasGem(item))
        {
            return false;
        }

        // Gear needs a strength level of 0 or below, while plans pass at any level. Everything
        // else, such as gems or potions, returns false.
        if ((IsEquipment(item) && item.strength_lv <= 0) || IsSynthesisPlan(item))
        {
            return true;
        }

        return false;
    }

    public static bool IsMissionItem(DHUIItemSlot slot)
    {
        return IsMissionItem(slot.Item.m_bagItem);
    }

    /// <summary>
    /// This range runs from 4301 up to CST_MAX_ACTIVITY_ITEM_PART (4399), so it also covers the
    /// precious and activity item parts.
    /// </summary>
    public static bool IsMissionItem(Cmd.BagItem item)
    {
        if (item.part >= CST_MISSION_ITEM_PART && item.part <= CST_MAX_ACTIVITY_ITEM_PART)
        {
            return true;
        }

        return false;
    }

    public static bool CanExchargeMythEquipment(DHUIItemSlot slot)
    {
        return CanExchargeMythEquipment(slot.Item.m_bagItem);
    }

    /// <summary>
    /// Myth stones are part 4310 plus the two neighbouring parts 4311 and 4312, along with myth
    /// equipment 5401..5500.
    /// </summary>
    public static bool CanExchargeMythEquipment(Cmd.BagItem bagItem)
    {
        if (bagItem.part == CST_MYTH_STONE_PART || bagItem.part == 4311 || bagItem.part == 4312)
        {
            return true;
        }

        if (bagItem.part >= CST_MIN_MYTH_ITEM_PART && bagItem.part <= CST_MAX_MYTH_ITEM_PART)
        {
            return true;
        }

        return false;
    }

    public static bool CanExchargeLengendEquipment(DHUIItemSlot slot)
    {
        return CanExchargeLengendEquipment(slot.Item.m_bagItem);
    }

    /// <summary>
    /// The legend exchange covers the legend stone 4309 and legend gear 5301..5400.
    /// </summary>
    public static bool CanExchargeLengendEquipment(Cmd.BagItem bagItem)
    {
        if (bagItem.part == CST_LENGEND_STONE_PART)
        {
            return true;
        }

        if (bagItem.part >= CST_MIN_LENGEND_ITEM_PART && bagItem.part <= CST_MAX_LENGEND_ITEM_PART)
        {
            return true;
        }

        return false;
    }

    public static bool CanExchargeHellEquipment(DHUIItemSlot slot)
    {
        return CanExchargeHellEquipment(slot.Item.m_bagItem);
    }

    /// <summary>
    /// The hell, heaven and genesis families are each a plain inclusive range with no stone part.
    /// </summary>
    public static bool CanExchargeHellEquipment(Cmd.BagItem bagItem)
    {
        if (bagItem.part >= CST_MIN_HELL_ITEM_PART && bagItem.part <= CST_MAX_HELL_ITEM_PART)
        {
            return true;
        }

        return false;
    }

    public static bool CanExchargeHeavenEquipment(DHUIItemSlot slot)
    {
        return CanExchargeHeavenEquipment(slot.Item.m_bagItem);
    }

    public static bool CanExchargeHeavenEquipment(Cmd.BagItem bagItem)
    {
        if (bagItem.part >= CST_MIN_HEAVEN_ITEM_PART && bagItem.part <= CST_MAX_HEAVEN_ITEM_PART)
        {
            return true;
        }

        return false;
    }

    public static bool CanExchargeGenesisEquipment(DHUIItemSlot slot)
    {
        return CanExchargeGenesisEquipment(slot.Item.m_bagItem);
    }

    public static bool CanExchargeGenesisEquipment(Cmd.BagItem bagItem)
    {
        if (bagItem.part >= CST_MIN_GENESIS_ITEM_PART && bagItem.part <= CST_MAX_GENESIS_ITEM_PART)
        {
            return true;
        }

        return false;
    }

    public static bool CanExchargeActivityItem(DHUIItemSlot slot)
    {
        return CanExchargeActivityItem(slot.Item.m_bagItem);
    }

    /// <summary>
    /// This range is 4350..4399, and these parts also pass IsMissionItem.
    /// </summary>
    public static bool CanExchargeActivityItem(Cmd.BagItem bagItem)
    {
        if (bagItem.part >= CST_MIN_ACTIVITY_ITEM_PART && bagItem.part <= CST_MAX_ACTIVITY_ITEM_PART)
        {
            return true;
        }

        return false;
    }

    public static bool CanExchargeWing(DHUIItemSlot slot)
    {
        return CanExchargeWing(slot.Item.m_bagItem);
    }

    /// <summary>
    /// Feathers are 4302..4304, along with wing items 5501..5600.
    /// </summary>
    public static bool CanExchargeWing(Cmd.BagItem bagItem)
    {
        if (bagItem.part == CST_FEATHER_WHITE || bagItem.part == 4303 || bagItem.part == 4304)
        {
            return true;
        }

        if (bagItem.part >= CST_MIN_WING_ITEM_PART && bagItem.part <= CST_MAX_WING_ITEM_PART)
        {
            return true;
        }

        return false;
    }

    public static bool CanExchargePreciousItem(DHUIItemSlot slot)
    {
        return CanExchargePreciousItem(slot.Item.m_bagItem);

    }

    /// <summary>
    /// Legend, myth and wing exchange parts (4302-4304, 4309-4312) fall inside the first precious
    /// range 4301..4349. They are excluded first, so each item counts in only one exchange
    /// category.
    /// </summary>
    public static bool CanExchargePreciousItem(Cmd.BagItem bagItem)
    {
        if (CanExchargeLengendEquipment(bagItem))
        {
            return false;
        }

        if (CanExchargeMythEquipment(bagItem))
        {
            return false;
        }

        if (CanExchargeWing(bagItem))
        {
            return false;
        }

        if (bagItem.part >= CST_MIN_PRECIOUS_ITEM_PART_1 && bagItem.part <= CST_MAX_PRECIOUS_ITEM_PART_1)
        {
            return true;
        }

        // The second range, 5101..5300, ends just below legend gear at 5301.
        if (bagItem.part >= CST_MIN_PRECIOUS_ITEM_PART_2 && bagItem.part <= CST_MAX_PRECIOUS_ITEM_PART_2)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Identified equipment can be salvaged at quality 4 (yellow) or above. Part 6 (wing) can be
    /// salvaged from quality 2 upward.
    /// </summary>
    public static bool CanBeSalvaged(DHUIItemSlot slot)
    {
        if (IsEquipment(slot) && !ItemIsUnidentified(slot))
        {
            if (slot.Item.m_bagItem.quality >= 4)
            {
                return true;
            }

            // The wing test uses slot.GetItemPart() rather than m_bagItem.part.
            if (slot.GetItemPart() == 6 && slot.Item.m_bagItem.quality > 1)
            {
                return true;
            }
        }

        return false;
    }

    public static int GetComboAmount(DHUIItemSlot slot)
    {
        return GetComboAmount(slot.Item.m_bagItem);
    }

    /// <summary>
    /// Reads the "Y" affix. Null or empty attributes, or no "Y" affix, give 0.
    /// </summary>
    public static int GetComboAmount(Cmd.BagItem bagItem)
    {
        // Only the first "Y" affix is read, and DHUtils.ParseInt converts its digits.
        int retval = 0;
        if (null != bagItem && !string.IsNullOrEmpty(bagItem.attr))
        {
            ArrayList attrs = DHBagUtils.ParseCombatAttr(bagItem.attr);
            for (int i = 0; i < attrs.Count; i++)
            {
                DHBagUtils.ItemRegexAttr comboAttr = (DHBagUtils.ItemRegexAttr)attrs[i];
                if (comboAttr.m_key.Equals("Y"))
                {
                    retval = DHUtils.ParseInt(comboAttr.m_value);
                    break;
                }
            }
        }

        return retval;
    }

    public static bool IsSkillBook(DHUIItemSlot slot)
    {
        return IsSkillBook(slot.Item.m_bagItem);
    }

    /// <summary>
    /// Skill books are exactly part 4800. They are one of the three categories that can carry a
    /// profession limit.
    /// </summary>
    public static bool IsSkillBook(Cmd.BagItem bagItem)
    {
        if (bagItem.part == CST_SKILL_BOOK_PART)
        {
            return true;
        }

        return false;
    }

    public static bool IsImprStone(DHUIItemSlot slot)
    {
        return IsImprStone(slot.Item.m_bagItem);
    }

    /// <summary>
    /// Only part 4901 counts. IsArtifactMat tests the artifact material 4906 separately.
    /// </summary>
    public static bool IsImprStone(Cmd.BagItem bagItem)
    {
        if (bagItem.part == CST_IMPR_STONE_PART)
        {
            return true;
        }

        return false;
    }

    public static bool IsMagicStone(DHUIItemSlot slot)
    {
        if (!slot.IsEmpty())
        {
            return IsMagicStone(slot.Item.m_bagItem);
        }

        return false;
    }

    public static bool IsMagicStone(Cmd.BagItem bagItem)
    {
        if (bagItem.part >= (int)MagicStoneType.E_TYPE_MIN && bagItem.part <= (int)MagicStoneType.E_TYPE_MAX)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Part 4905 is one of the six categories that EqCanBeSynthesis accepts.
    /// </summary>
    public static bool IsSynthesisMat(Cmd.BagItem bagItem)
    {
        if (bagItem.part == DHBagUtils.CST_SYNTHESIS_MAT_PART)
        {
            return true;
        }

        return false;
    }

    public static bool IsArtifactMat(Cmd.BagItem bagItem)
    {
        if (bagItem.part == CST_IMPR_ARTIFACT_MAT_PART)
        {
            return true;
        }

        return false;
    }

    public static bool CanUseConsumerableItem(DHUIItemSlot slot)
    {
        return CanUseConsumerableItem(slot.Item.m_bagItem);
    }

    /// <summary>
    /// The usable consumables are the lucky potion 4201, the sandglass 4902, and the inclusive
    /// range 5600..5700.
    /// </summary>
    public static bool CanUseConsumerableItem(Cmd.BagItem bagItem)
    {
        if (bagItem.part == CST_LUCKY_POTION_PART || bagItem.part == CST_SANDGLASS_POTION_PART 
            || (bagItem.part >= CST_MIN_CONSUMERABLE_PART && bagItem.part <= CST_MAX_CONSUMERABLE_PART))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Sums every stack with the same part and icon id. Null entries stand for unused bag capacity
    /// and are skipped.
    /// </summary>
    public static int GetItemTotalInBag(int part, int iconId)
    {
        int amount = 0;
        if (null != DHMain.playerFunction)
        {
            List<BagItemEx> bagItemList = DHMain.playerFunction.mBagItemList;
            foreach (BagItemEx item in bagItemList)
            {
                if (null != item)//the bag size is less than capacity
                {
                    // Stacks with an amount of 0 or below add nothing. Part and iconId must both
                    // match, so items of the same part with different icons are counted
                    // separately.
                    if (item.part == part && item.iconId == iconId && item.amount > 0)
                    {
                        amount += item.amount;
                    }
                }
            }
        }

        return amount;
    }

    /// <summary>
    /// Weapon and ring take red gems, hand takes yellow, body and leg take blue, and amulet takes
    /// green. Head, wing and everything else return E_TYPE_NONE.
    /// </summary>
    public static int GetGemPartByEquipPartForInlay(int part)
    {
        switch (part)
        {
            case CST_EQUIPMENT_WEAPON_PART:
            case CST_EQUIPMENT_RING_PART:
                return (int)GemPartType.E_TYPE_RED;
            case CST_EQUIPMENT_HAND_PART:
                return (int)GemPartType.E_TYPE_YELLOW;
            case CST_EQUIPMENT_BODY_PART:
            case CST_EQUIPMENT_LEG_PART:
                return (int)GemPartType.E_TYPE_BLUE;
            case CST_EQUIPMENT_AMULET_PART:
                return (int)GemPartType.E_TYPE_GREEN;
            default:
                return (int)GemPartType.E_TYPE_NONE;
        }
    }

    /// <summary>
    /// Both pid families map to the same class text. Any other value, including 0, gets the passive
    /// text.
    /// </summary>
    public static string GetSkillBookDesc(int pid)
    {
        string strBookDesc = string.Empty;
        switch (pid)
        {
            case 11:
            case 21:
                strBookDesc = Localization.instance.Get("SKILL_BOOK_WARRIOR");
                break;
            case 12:
            case 22:
                strBookDesc = Localization.instance.Get("SKILL_BOOK_ASSASSIN");
                break;
            case 13:
            case 23:
                strBookDesc = Localization.instance.Get("SKILL_BOOK_WIZARD");
                break;
            default:
                strBookDesc = Localization.instance.Get("SKILL_BOOK_PASSIVE");
                break;
        }

        return strBookDesc;
    }

    public static void OpenSelectableChest(Cmd.BagItem bagItem)
    {
        // The window prefab is created with no parent at local position (0, -999, -4). When the
        // component is found, the item's attr string and ser_id go to ShowItemList.
        GameObject chestSelectWindow = (GameObject)Instantiate(Resources.Load("Prefabs/chest/ChestSelectWindow_UI Root (2D)"));
        chestSelectWindow.transform.localPosition = new Vector3(0.0f, -999.0f, -4.0f);

        DHChestSelectWindow uiController = chestSelectWindow.GetComponent<DHChestSelectWindow>();

        if (null != uiController)
        {
            uiController.ShowItemList(bagItem.attr, bagItem.ser_id); 
        }
    }

    /// <summary>
    /// This is a result pair. In CalcEqCmp it holds differences rather than totals.
    /// </summary>
    public class EqCmpResult
    {
        public int mDamage;
        public int mDefend;
    }

    /// <summary>
    /// Estimates damage and defence from the stats on the given equipment plus the player's level
    /// and class. Gem stats count the same as the equipment's own stats.
    /// </summary>
    public static EqCmpResult CalcPlayerDamageAndDefend(List<BagItemEx> eqList)
    {
        int defend = 0;
        int damage = 0;
        float buff = 0.0f;
        float totalDamage = 0.0f;
        // Min and max physical attack start from the player's default values. Equipment and gem
        // "K" and "J" add to them.
        int baseStr = 0, baseDex = 0, baseInt = 0, baseMinPhyAttack = DHPlayer.mStaDefaultMinAttack, baseMaxPhyAttack = DHPlayer.mStaDefaultMaxAttack;

        foreach (BagItemEx item in eqList)
        {
            // Entries in the list that are not equipment add nothing.
            if (DHBagUtils.IsEquipment(item))
            {
                ArrayList regexAttrList = ParseCombatAttr(item.attr);
                foreach (ItemRegexAttr attr in regexAttrList)
                {
                    // Gem affixes have Q-prefixed keys, so this plain pass skips them. The gem
                    // pass below adds them under their stripped keys.
                    switch (attr.m_key)
                    {
                        case "S":
                            // int.Parse throws here for a value beyond int range, which stops the
                            // whole estimate.
                            baseStr += int.Parse(attr.m_value);
                            break;
                        case "D":
                            baseDex += int.Parse(attr.m_value);
                            break;
                        case "I":
                            baseInt += int.Parse(attr.m_value);
                            break;
                        case "K":
                            baseMinPhyAttack += int.Parse(attr.m_value);
                            break;
                        case "J":
                            baseMaxPhyAttack += int.Parse(attr.m_value);
                            break;
                        case "A":
                            defend += int.Parse(attr.m_value);
                            break;
                        default:
                            break;
                    }
                }//装备增加的属性

                ArrayList gemAttrList = DHBagUtils.GetEqGemAttrList(item.attr);
                foreach (DHBagUtils.GemRegexAttr attr in gemAttrList)
                {
                    switch (attr.m_key)
                    {
                        case "S":
                            baseStr += attr.m_value;
                            break;
                        case "D":
                            baseDex += attr.m_value;
                            break;
                        case "I":
                            baseInt += attr.m_value;
                            break;
                        case "K":
                            baseMinPhyAttack += attr.m_value;
                            break;
                        case "J":
                            baseMaxPhyAttack += attr.m_value;
                            break;
                        case "A":
                            defend += attr.m_value;
                            break;
                        default:
                            break;
                    }
                }//宝石增加的属性
            }

        }

        // The class is read from the player's pid.
        int pid = DHMain.playerFunction.GetPid();
        // Each class gets (lv-1)*3+10 in its main stat and lv in each of the other two. The main
        // stat sets the damage multiplier, and the two other stats add a tenth of their sum to
        // defence. For example, a level 10 class-11 player with no strength gear gets str 37, so
        // buff = 1.37. For any other pid, buff stays 0 and the damage works out to 0.
        switch (pid)
        {
            case 11: //战士
            case 21:
                baseStr += (DHMain.playerFunction.GetLv() - 1) * 3 + 10;
                buff = baseStr / 100.0f + 1;

                baseDex += DHMain.playerFunction.GetLv();
                baseInt += DHMain.playerFunction.GetLv();
                // Integer division drops the remainder: dex 25 and int 18 add 4 defence, not 4.3.
                defend += (baseDex + baseInt) / 10;
                break;
            case 13: //法师
            case 23:
                baseInt += (DHMain.playerFunction.GetLv() - 1) * 3 + 10;
                buff = baseInt / 100.0f + 1;

                baseDex += DHMain.playerFunction.GetLv();
                baseStr += DHMain.playerFunction.GetLv();
                defend += (baseStr + baseDex) / 10;
                break;
            case 12: //刺客
            case 22:
                baseDex += (DHMain.playerFunction.GetLv() - 1) * 3 + 10;
                buff = baseDex / 100.0f + 1;

                baseStr += DHMain.playerFunction.GetLv();
                baseInt += DHMain.playerFunction.GetLv();
                defend += (baseStr + baseInt) / 10;
                break;
        }
        // Level defence is added for every class. Level 10 adds 9*3+2 = 29.
        defend += (DHMain.playerFunction.GetLv() - 1) * 3 + 2;

        EqCmpResult result = new EqCmpResult();
        // The cast applies to the sum before halving, so this is integer division of a truncated
        // value. For example, min 10, max 20, buff 1.37 gives (int)41.1 = 41, and 41/2 = 20.
        result.mDamage = (int)(baseMinPhyAttack * buff + baseMaxPhyAttack * buff) / 2;
        result.mDefend = defend;

        return result;
    }

    public static EqCmpResult CalcEqCmp(DHUIItemSlot slot)
    {
        return CalcEqCmp(slot.Item.m_bagItem);
    }

    /// <summary>
    /// Returns how damage and defence would change if inItem replaced whatever is equipped in the
    /// same part. A positive number means an improvement. Non-equipment gives a result with both
    /// values 0.
    /// </summary>
    public static EqCmpResult CalcEqCmp(BagItemEx inItem)
    {
        // The result starts at zero, and non-equipment input returns it unchanged.
        EqCmpResult r = new EqCmpResult();

        if (DHBagUtils.IsEquipment(inItem))
        {
            // The "before" figure uses every item currently equipped.
            EqCmpResult preData = CalcPlayerDamageAndDefend(DHMain.playerFunction.mEquipmentList);
            // The candidate goes in first, and every equipped item of the same part is left out.
            // The "after" list therefore holds at most one item per part, assuming the equipment
            // list holds one per part.
            List<BagItemEx> tempEqList = new List<BagItemEx>();
            tempEqList.Add(inItem);
            foreach (BagItemEx item in DHMain.playerFunction.mEquipmentList)
            {
                if (DHBagUtils.IsEquipment(item) && inItem.part != item.part)
                {
                    tempEqList.Add(item);
                }
            }
            EqCmpResult afterData = CalcPlayerDamageAndDefend(tempEqList);

            // For example, damage of 120 before and 135 after gives +15. A drop gives a negative
            // value.
            r.mDamage = afterData.mDamage - preData.mDamage;
            r.mDefend = afterData.mDefend - preData.mDefend;
        }

        return r;
    }

    public static void CreateInheritShortcutDialog(BagItemEx itemFrom, BagItemEx itemTo)
    {
        if (null != itemFrom && null != itemTo)
        {
            // The dialog is parented under the battle main panel, moved to local z -800 and given
            // a scale of one before PreInherit receives both items. Nothing happens when either
            // item is null.
            GameObject inheritShortcutWindow = (GameObject)Instantiate(Resources.Load("Prefabs/ui/other/InheritShortcutWindow"));
            DHInheritShortcutDialog inheritUIController = inheritShortcutWindow.GetComponent<DHInheritShortcutDialog>();
            if (inheritUIController)
            {
                inheritShortcutWindow.transform.parent = DHBattleMainPanel.instance.transform;
                inheritShortcutWindow.transform.localPosition = new Vector3(0.0f, 0.0f, -800.0f);
                inheritShortcutWindow.transform.localScale = Vector3.one;
                inheritUIController.PreInherit(itemFrom, itemTo);
            }
        }
    }

    public static void OpenChestAnimWindow(List<Cmd.Award> itemArr)
    {
        // The window is created with no parent at (0, -999, -4), the same position the selectable
        // chest window uses.
        GameObject chestAnimWindow = (GameObject)Instantiate(Resources.Load("Prefabs/CommonUI/OpenChestAnim_UI Root (2D)"));
        chestAnimWindow.transform.localPosition = new Vector3(0.0f, -999.0f, -4.0f);

        DHChestOpenAnim uiController = chestAnimWindow.GetComponent<DHChestOpenAnim>();

        // The prompt texts are filled only when chest attribute text is pending. Both the text and
        // the effect flag are cleared so the next opening starts fresh.
        if (mCurrChestAttrText != null)
        {
            mCurrChestAttrText = null;
            m_NeedToPlayOpenChestEffect = false;
            List<string> strList = new List<string>();
            // Each award line is the name, "X" and the count with no spaces, such as "GemX3".
            foreach (Cmd.Award item in itemArr)
                strList.Add(string.Format("{0}X{1}", item.name, item.count));

            uiController.SetPromptTexts(strList);
        }
    }
}

/*
 * Shows a gem's current combat attributes beside the attributes it would have after synthesis,
 * together with the gold and stone cost, through one panel instance reached by a static reference.
 * Start stores the instance in mSelf and OnDestroy clears it, so the static SetTexts and
 * ClearTextsEx calls do nothing before Start has run or after destruction. SetTexts fills the
 * labels, turns the cost widgets on and shows mDataPanel. ClearTexts empties everything and hides
 * them again, and OnDisable runs it and also resets the synthesis window's gem slot.
 */
using System.Text.RegularExpressions;
using System.Collections;
using UnityEngine;

public class DHSynthesisGemPanel : MonoBehaviour
{
    public UILabel mTitleLabel1;
    public UILabel mTitleLabel2;
    public UILabel mWeaponCurrValueLabel;
    public UILabel mDefendCurrValueLabel;
    public UILabel mJewelryCurrValueLabel;
    public UILabel mWingCurrValueLabel;
    public UILabel mWeaponAfterValueLabel;
    public UILabel mDefendAfterValueLabel;
    public UILabel mJewelryAfterValueLabel;
    public UILabel mWingAfterValueLabel;
    public UILabel mTipLabel;
    public UILabel mGoldLabel;
    public UISprite mPriceSprite;
    public UILabel mStoneLabel;
    public UISprite mStoneSprite;

    /// <summary>
    /// The single live panel used by the static entry points; it is set in Start and nulled in
    /// OnDestroy.
    /// </summary>
    private static DHSynthesisGemPanel mSelf;

    [HideInInspector]
    public static int mNeededStone = 0;

    public GameObject mDataPanel;

    void OnDestroy()
    {
        mSelf = null;
    }

    void Start()
    {
        // Assigned before clearing so that static calls made after Start reach this instance; the
        // data panel stays hidden until the first SetTexts.
        mSelf = this;
        ClearTexts();
        DHUtils.SetGameObjectActive(mDataPanel, false);
    }

    void OnDisable()
    {
        ClearTexts();
        // Runs after the labels are cleared on every disable, so the window's gem slot is reset
        // together with the displayed values.
        DHSynthesisWindow.ResetGemSlot();
    }

    private void ClearTexts()
    {
        mTitleLabel1.text = string.Empty;
        mTitleLabel2.text = string.Empty;
        mWeaponCurrValueLabel.text = string.Empty;
        mDefendCurrValueLabel.text = string.Empty;
        mJewelryCurrValueLabel.text = string.Empty;
        mWingCurrValueLabel.text = string.Empty;
        mWeaponAfterValueLabel.text = string.Empty;
        mDefendAfterValueLabel.text = string.Empty;
        mJewelryAfterValueLabel.text = string.Empty;
        mWingAfterValueLabel.text = string.Empty;
        // The cost widgets are hidden and their counts set to "0" here; _SetTexts turns all four
        // back on.
        mPriceSprite.gameObject.SetActive(false);
        mGoldLabel.gameObject.SetActive(false);
        mStoneLabel.gameObject.SetActive(false);
        mStoneSprite.gameObject.SetActive(false);
        mGoldLabel.text = "0";
        mStoneLabel.text = "0";
        DHUtils.SetGameObjectActive(mDataPanel, false);
    }

    /// <summary>
    /// Static entry for other scripts; it does nothing when no panel instance has started, or after
    /// that instance was destroyed.
    /// </summary>
    public static void ClearTextsEx()
    {
        if (mSelf != null)
        {
            mSelf.ClearTexts();
        }
    }

    /// <summary>
    /// Takes the first run of one or more CJK ideographs, from the character range in the pattern,
    /// out of the item name to build the next-level title.
    /// </summary>
    private string GetNextLvTitle(string currTitle)
    {
        Regex reg = new Regex("[一-龥]{1,}");
        Match match1 = reg.Match(currTitle);
        // Regex.Match never returns null, so the outcome depends on the length. An empty title
        // gives "NULL", while a non-empty title with no ideographs returns the empty string of the
        // failed match.
        if (match1 != null && currTitle.Length > 0)
        {
            return match1.ToString();
        }
        return "NULL";
    }

    /// <summary>
    /// Fills the current-value labels from the slot item's attribute string and, when nextAttrStr
    /// is given, fills the after-synthesis labels from it. Attributes are matched by position:
    /// first is weapon, second defend, third jewelry and fourth wing. slot.Item and its bag item
    /// are read without checks, so they must be set.
    /// </summary>
    private void _SetTexts(DHUIItemSlot slot, string nextAttrStr, int price, int priceType, int stone)
    {
        ArrayList currAttrs = DHBagUtils.ParseCombatAttr(slot.Item.m_bagItem.attr);
        int i = 0;
        int weapon = 0;
        int defend = 0;
        int jewelry = 0;
        mPriceSprite.gameObject.SetActive(true);
        mGoldLabel.gameObject.SetActive(true);
        mStoneLabel.gameObject.SetActive(true);
        mStoneSprite.gameObject.SetActive(true);
        // At most five attributes are read and only the first four are shown. For a non-wing item
        // the first attribute is also written to the wing label, and a fourth attribute then
        // overwrites it.
        foreach (DHBagUtils.ItemRegexAttr attr in currAttrs)
        {
            ++i;
            // Parsed for every attribute before the switch, so an m_value that is not an integer
            // throws and stops the whole update.
            int intValue = int.Parse(attr.m_value);
            switch(i)
            {
                case 1: // weapon
                {
                    string value = string.Empty;
                    if (DHBagUtils.AffixIsPermillage(attr.m_key))
                    {
                        // Permillage values are shown divided by ten: an m_value of "125" is
                        // formatted as 12.5 into the localized affix text.
                        value = string.Format(Localization.instance.Get(attr.m_key), DHUtils.ParseFloat(attr.m_value) / 10.0f);
                    }
                    else
                    {
                        value = string.Format(Localization.instance.Get(attr.m_key), attr.m_value);
                    }
                    weapon = intValue;
                    mWeaponCurrValueLabel.text = string.Format(Localization.instance.Get("GEM_INLAY_AFFIX_WEAPON"), value);
                    // Wing-part items leave the wing label to the fourth attribute; other parts
                    // mirror the first attribute there.
                    if (slot.GetItemPart() != DHBagUtils.CST_EQUIPMENT_WING_PART)
                    {
                        mWingCurrValueLabel.text = string.Format(Localization.instance.Get("GEM_INLAY_AFFIX_WING"), value);
                    }
                }
                break;
                case 2: // defend
                {
                    string value = string.Empty;
                    if (DHBagUtils.AffixIsPermillage(attr.m_key))
                    {
                        value = string.Format(Localization.instance.Get(attr.m_key), DHUtils.ParseFloat(attr.m_value) / 10.0f);
                    }
                    else
                    {
                        value = string.Format(Localization.instance.Get(attr.m_key), attr.m_value);
                    }
                    defend = intValue;
                    mDefendCurrValueLabel.text = string.Format(Localization.instance.Get("GEM_INLAY_AFFIX_DEFEND"), value);
                }
                break;
                case 3: // jewelry
                {
                    string value = string.Empty;
                    if (DHBagUtils.AffixIsPermillage(attr.m_key))
                    {
                        value = string.Format(Localization.instance.Get(attr.m_key), DHUtils.ParseFloat(attr.m_value) / 10.0f);
                    }
                    else
                    {
                        value = string.Format(Localization.instance.Get(attr.m_key), attr.m_value);
                    }
                    jewelry = intValue;
                    mJewelryCurrValueLabel.text = string.Format(Localization.instance.Get("GEM_INLAY_AFFIX_JEWELRY"), value);
                }
                break;
                case 4: // wing
                {
                    string value = string.Empty;
                    if (DHBagUtils.AffixIsPermillage(attr.m_key))
                    {
                        value = string.Format(Localization.instance.Get(attr.m_key), DHUtils.ParseFloat(attr.m_value) / 10.0f);
                    }
                    else
                    {
                        value = string.Format(Localization.instance.Get(attr.m_key), attr.m_value);
                    }
                    jewelry = intValue;
                    mWingCurrValueLabel.text = string.Format(Localization.instance.Get("GEM_INLAY_AFFIX_WING"), value);
                }
                break;
            }
            // Ends the loop once the fifth attribute has been counted; there is no case for it, so
            // nothing beyond the fourth reaches a label.
            if (i >= 5)
            {
                break;
            }
        }
        // With no next attribute string, the after-value labels keep whatever they held, which is
        // empty after ClearTexts.
        if (nextAttrStr != null)
        {
            ArrayList nextAttrs = DHBagUtils.ParseCombatAttr(nextAttrStr);
            // The counter restarts so that the next attributes map to the same four positions as
            // the current ones.
            i = 0;
            foreach (DHBagUtils.ItemRegexAttr attr in nextAttrs)
            {
                ++i;
                int intValue = int.Parse(attr.m_value);
                switch (i)
                {
                    case 1: // weapon
                        {
                            string value = string.Empty;
                            if (DHBagUtils.AffixIsPermillage(attr.m_key))
                            {
                                // Label color markup: [-] ends the previous color and [00ff00]
                                // shows the new value in green.
                                value = "[-][00ff00]" + string.Format(Localization.instance.Get(attr.m_key), DHUtils.ParseFloat(attr.m_value) / 10.0f);
                            }
                            else
                            {
                                value = "[-][00ff00]" + string.Format(Localization.instance.Get(attr.m_key), attr.m_value);
                            }
                            int combatValue = intValue - weapon;
                            mWeaponAfterValueLabel.text = string.Format(Localization.instance.Get("GEM_INLAY_AFFIX_WEAPON"), value);
                            if (slot.GetItemPart() != DHBagUtils.CST_EQUIPMENT_WING_PART)
                            {
                                mWingAfterValueLabel.text = string.Format(Localization.instance.Get("GEM_INLAY_AFFIX_WING"), value);
                            }
                        }
                        break;
                    case 2: // defend
                        {
                            string value = string.Empty;
                            if (DHBagUtils.AffixIsPermillage(attr.m_key))
                            {
                                value = "[-][00ff00]" + string.Format(Localization.instance.Get(attr.m_key), DHUtils.ParseFloat(attr.m_value) / 10.0f);
                            }
                            else
                            {
                                value = "[-][00ff00]" + string.Format(Localization.instance.Get(attr.m_key), attr.m_value);
                            }
                            int combatValue = intValue - defend;
                            mDefendAfterValueLabel.text = string.Format(Localization.instance.Get("GEM_INLAY_AFFIX_DEFEND"), value);
                        }
                        break;
                    case 3: // jewelry
                        {
                            string value = string.Empty;
                            if (DHBagUtils.AffixIsPermillage(attr.m_key))
                            {
                                value = "[-][00ff00]" + string.Format(Localization.instance.Get(attr.m_key), DHUtils.ParseFloat(attr.m_value) / 10.0f);
                            }
                            else
                            {
                                value = "[-][00ff00]" + string.Format(Localization.instance.Get(attr.m_key), attr.m_value);
                            }
                            int combatValue = intValue - jewelry;
                            mJewelryAfterValueLabel.text = string.Format(Localization.instance.Get("GEM_INLAY_AFFIX_JEWELRY"), value);
                        }
                        break;
                    case 4: // wing
                        {
                            string value = string.Empty;
                            if (DHBagUtils.AffixIsPermillage(attr.m_key))
                            {
                                value = "[-][00ff00]" + string.Format(Localization.instance.Get(attr.m_key), DHUtils.ParseFloat(attr.m_value) / 10.0f);
                            }
                            else
                            {
                                value = "[-][00ff00]" + string.Format(Localization.instance.Get(attr.m_key), attr.m_value);
                            }
                            int combatValue = intValue - jewelry;
                            mWingAfterValueLabel.text = string.Format(Localization.instance.Get("GEM_INLAY_AFFIX_WING"), value);
                        }
                        break;
                }
                if (i >= 5)
                {
                    break;
                }
            }
        }
        // The cost turns red through the [ff0000] markup when it exceeds the player's gold amount,
        // whatever priceType is. The stone count below follows the same rule against the stone
        // amount.
        if (price > DHPlayer.GetGoldAmount())
        {
            mGoldLabel.text = "[ff0000]" + price.ToString();
        }
        else
        {
            mGoldLabel.text = price.ToString();
        }
        mTitleLabel1.text = slot.Item.m_bagItem.name;
        if (stone > DHPlayer.GetStoneAmount())
        {
            mStoneLabel.text = "[ff0000]" + stone.ToString();
        }
        else
        {
            mStoneLabel.text = stone.ToString();
        }
        // The next-level title is written only for a positive price. For example, itemLv 3 gives
        // "4" followed by the extracted name text; otherwise mTitleLabel2 keeps its previous text.
        if (price > 0)
        {
            mTitleLabel2.text = (slot.Item.m_bagItem.itemLv + 1).ToString() + GetNextLvTitle(slot.Item.m_bagItem.name);
        }
        // priceType 1 shows the crystal icon, and any other value shows the gold icon.
        if (priceType == 1)
        {
            mPriceSprite.spriteName = "bound_little_crystal";
        }
        else
        {
            mPriceSprite.spriteName = "gold_icon";
        }
        // The panel is shown only after every label has been filled.
        DHUtils.SetGameObjectActive(mDataPanel, true);
    }

    /// <summary>
    /// Static entry used by other scripts; it is ignored when no panel instance is live.
    /// </summary>
    public static void SetTexts(DHUIItemSlot slot, string nextAttrStr, int price, int priceType, int stone)
    {
        if (mSelf != null)
        {
            mSelf._SetTexts(slot, nextAttrStr, price, priceType, stone);
        }
    }
}

/*
 * Lists an item's combat attributes for the strengthen screen. The static ShowAttrsEx routes to
 * the live instance kept in mSelf. ShowAttrs first tears down earlier rows, then sets the name
 * labels and instantiates one label row per recognized attribute key. An empty newAttrs string is
 * taken to mean the item is at max level, so only the current values and a MAX_LV caption are
 * shown. A non-empty string lists the next level's values, and each row shows the old value with
 * the new value in green when it is higher. OnDisable and DestroyAllAttrGoEx clear the rows and
 * labels.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using Cmd;

/// <summary>
///        Improvement reconstructed class(use regex) to show difference while strenthen.
/// </summary>
public class DHImprovementAttrPanel : MonoBehaviour
{
    /// <summary>
    /// Arrow between the current and next names, shown only when next-level attributes are given.
    /// </summary>
    public GameObject mArrowSpriteObj;
    public UILabel mItemNameLabel1;
    public UILabel mItemNameLabel2;
    public UILabel mFullLvLabel;

    /// <summary>
    /// Label rows created by ShowAttrs; this panel owns them and destroys them in DestroyAllAttrGo.
    /// </summary>
    private List<GameObject> mAttrGoList = new List<GameObject>();

    /// <summary>
    /// Set in Awake and cleared in OnDestroy; the static entry points do nothing while it is null.
    /// </summary>
    static DHImprovementAttrPanel mSelf = null;


    void OnEnable()
    {
        mItemNameLabel1.text = string.Empty;
        mItemNameLabel2.text = string.Empty;
        mFullLvLabel.text    = string.Empty;
    }

    /// <summary>
    /// Rows are destroyed on disable, so re-enabling shows an empty panel until ShowAttrs runs
    /// again.
    /// </summary>
    void OnDisable()
    {
        DestroyAllAttrGo();
        DHUtils.SetGameObjectActive(mArrowSpriteObj, false);
        mArrowSpriteObj.SetActive(false);
    }

    void Awake()
    {
        mSelf = this;
        // The max-level caption gets twice the width of the name label because it holds the name
        // plus the MAX_LV suffix.
        mItemNameLabel1.lineWidth = 200;
        mFullLvLabel.lineWidth    = 400;

        mArrowSpriteObj.SetActive(false);
    }

    void OnDestroy()
    {
        mSelf = null;
    }

    // Update is called once per frame
    void Update()
    {

    }


    /// <summary>
    /// Destroys every row, empties the list and blanks the labels, leaving the panel in the same
    /// state OnEnable produces.
    /// </summary>
    void DestroyAllAttrGo()
    {
        foreach (GameObject go in mAttrGoList)
        {
            Destroy(go);
        }

        mAttrGoList.Clear();

        DHUtils.SetGameObjectActive(mArrowSpriteObj, false);
        mItemNameLabel1.text = string.Empty;
        mItemNameLabel2.text = string.Empty;
        mFullLvLabel.text = string.Empty;
    }


    public static void DestroyAllAttrGoEx()
    {
        if (mSelf != null)
        {
            mSelf.DestroyAllAttrGo();
        }
    }

    /// <summary>
    /// Needs a non-null newAttrs, which ShowAttrsEx checks; an empty string selects the max-level
    /// layout.
    /// </summary>
    void ShowAttrs(BagItem bagItem, string newAttrs)
    {
        DestroyAllAttrGo();

        if (newAttrs.Length > 0)
        {
            DHUtils.SetGameObjectActive(mArrowSpriteObj, true);
            mArrowSpriteObj.SetActive(true);
        }
        else
        {
            DHUtils.SetGameObjectActive(mArrowSpriteObj, false);
            mArrowSpriteObj.SetActive(false);
        }

        // Row layout: x is the top row's height and y the step between rows, so rows sit at 80,
        // 58, 36, and so on.
        int x = 80;

        int y = 22;

        int index = 0;

        Color NormalColor = new Color(252f/255f,231f/255f,186f/255f,1);
        // All three labels take the quality color for the item's part and quality.
        mItemNameLabel1.color = DHBagUtils.GetQualityColor(bagItem.part, bagItem.quality);
        mItemNameLabel2.color = DHBagUtils.GetQualityColor(bagItem.part, bagItem.quality);
        mFullLvLabel.color    = DHBagUtils.GetQualityColor(bagItem.part, bagItem.quality);

        // With strength level 3, for example, the labels read "name +3" and "name +4"; at level 0
        // the next-level label reads "name +1".
        if (bagItem.strength_lv > 0)
        {
            mItemNameLabel1.text = bagItem.name + " [99FF33]+" + bagItem.strength_lv;
            if (newAttrs.Length > 0)
            {                
                mItemNameLabel2.text = bagItem.name + " [99FF33]+" + (bagItem.strength_lv + 1);                
            }
            else
            {
                // At max level the two name labels are folded into the single full-level caption
                // and then blanked.
                mFullLvLabel.text = string.Format("{0}[00ff00]({1}[-])", mItemNameLabel1.text, Localization.GetValue("MAX_LV"));
                mItemNameLabel1.text = string.Empty;
                mItemNameLabel2.text = string.Empty;
            }
        }
        else
        {
            mItemNameLabel1.text = bagItem.name;
            if (newAttrs.Length > 0)
            {         
                mItemNameLabel2.text = bagItem.name + " [99FF33]+1";                
            }
            else
            {
                mFullLvLabel.text    = string.Format("{0}[00ff00]({1}[-])", mItemNameLabel1.text, Localization.GetValue("MAX_LV"));
                mItemNameLabel1.text = string.Empty;
                mItemNameLabel2.text = string.Empty;
            }
        }

        // Rows are placed 60 units left of this panel's origin.
        int x1 = 60;
        //无强化属性的添加
        ArrayList bagItem_arrtList = DHBagUtils.ParseCombatAttr(bagItem.attr);
        if (newAttrs.Length == 0)
        {
            // Only the listed keys make a row; any other key is skipped without taking a row
            // index.
            foreach (DHBagUtils.ItemRegexAttr bagItem_args in bagItem_arrtList)
            {
                switch (bagItem_args.m_key)
                {
                    case "S":
                    case "D":
                    case "I":
                    case "V":
                    case "R":
                    case "C":
                    case "M":
                    case "G":
                    case "F":
                    case "J":
                    case "K":
                    case "B":
                    case "E":
                    case "L":
                    case "N":
                    case "P":
                    case "H":
                    case "U":
                    case "A":
                    case "T":
                    case "Y":
                    case "CA":
                    case "MA":
                    case "RA":
                        // Each row is a fresh label prefab parented to this panel on the "ui"
                        // layer.
                        UnityEngine.GameObject go1 = (UnityEngine.GameObject)Instantiate(Resources.Load("Prefabs/ui/other/UILabel"));
                        go1.layer = UnityEngine.LayerMask.NameToLayer("ui");
                        go1.transform.parent = this.transform;

                        // Scale 20 matches the 20-point font set a few lines below.
                        go1.transform.localScale = new UnityEngine.Vector3(20, 20, 1);
                        go1.transform.localPosition = new UnityEngine.Vector3(-x1, x - y * index, 0f);

                        DHUILabel uiLabel = go1.GetComponent<DHUILabel>();
                        uiLabel.pivot = UIWidget.Pivot.Left;
                        uiLabel.color = DHUtils.mStaStdAttrAffixColor;
                        uiLabel.SetFont(DHScripts.DHFontType.eMsyhFont, 20);
                        uiLabel.name = "attr" + index;
                        // Per-mille keys are shown divided by 10, e.g. a stored "125" is displayed
                        // as 12.5.
                        if (DHBagUtils.AffixIsPermillage(bagItem_args.m_key))
                        {
                            uiLabel.text = string.Format(Localization.instance.Get(bagItem_args.m_key), float.Parse(bagItem_args.m_value) / 10);
                        }
                        else
                        {
                            uiLabel.text = string.Format(Localization.instance.Get(bagItem_args.m_key), bagItem_args.m_value);
                        }
                        mAttrGoList.Add(go1);
                        index++;
                        break;
                    default:
                        break;
                }
            }
        }
        else
        {
            //有强化属性的处理
            index = 0;
            // Row positions and order follow the next-level list, not the current one.
            ArrayList new_attrArray = DHBagUtils.ParseCombatAttr(newAttrs);

            foreach (DHBagUtils.ItemRegexAttr ItemRegexAttr1 in new_attrArray)
            {
                switch (ItemRegexAttr1.m_key)
                {
                    case "S":
                    case "D":
                    case "I":
                    case "V":
                    case "R":
                    case "C":
                    case "M":
                    case "G":
                    case "F":
                    case "J":
                    case "K":
                    case "B":
                    case "E":
                    case "L":
                    case "N":
                    case "P":
                    case "H":
                    case "U":
                    case "A":
                    case "T":
                    case "Y":
                    case "CA":
                    case "MA":
                    case "RA":
                        UnityEngine.GameObject go1 = (UnityEngine.GameObject)Instantiate(Resources.Load("Prefabs/ui/other/UILabel"));
                        go1.layer = UnityEngine.LayerMask.NameToLayer("ui");
                        go1.transform.parent = this.transform;

                        go1.transform.localScale = new UnityEngine.Vector3(20, 20, 1);
                        go1.transform.localPosition = new UnityEngine.Vector3(-x1, x - y * index, 0f);

                        DHUILabel uiLabel = go1.GetComponent<DHUILabel>();
                        uiLabel.pivot = UIWidget.Pivot.Left;
                        uiLabel.color = DHUtils.mStaStdAttrAffixColor;
                        uiLabel.SetFont(DHScripts.DHFontType.eMsyhFont, 20);
                        uiLabel.name = "attr" + index;

                        // The old value is looked up by the same key in the current attribute
                        // list; both values must be integer text, or int.Parse throws.
                        int OldAffixValue = int.Parse(DHBagUtils.GetCombatAttrValue(bagItem_arrtList, ItemRegexAttr1.m_key));
                        int NewAffixValue = int.Parse(ItemRegexAttr1.m_value);
                        int DisAffixValue = NewAffixValue - OldAffixValue;
                        // The new value is appended in green only when it is higher; an equal or
                        // lower value shows just the old one.
                        if (DisAffixValue > 0)
                        {
                            if (DHBagUtils.AffixIsPermillage(ItemRegexAttr1.m_key))
                            {
                                // Per-mille values are scaled by 0.1, e.g. 50 → 5 and 70 → 7.
                                uiLabel.text = string.Format(Localization.instance.Get(ItemRegexAttr1.m_key), OldAffixValue * 0.1f) + " [99FF33](" + NewAffixValue * 0.1f;
                            }
                            else
                            {
                                uiLabel.text = string.Format(Localization.instance.Get(ItemRegexAttr1.m_key), OldAffixValue) + " [99FF33](" + NewAffixValue;
                            }
                            // If the formatted text holds a percent sign, the bracket closes with
                            // "%)", so the row reads like "… 5% [99FF33](7%)".
                            if (uiLabel.text.Contains("%"))
                            {
                                uiLabel.text += "%)";
                            }
                            else
                            {
                                uiLabel.text += ")";
                            }
                        }
                        else
                        {
                            if (DHBagUtils.AffixIsPermillage(ItemRegexAttr1.m_key))
                            {
                                uiLabel.text = string.Format(Localization.instance.Get(ItemRegexAttr1.m_key), OldAffixValue * 0.1f);
                            }
                            else
                            {
                                uiLabel.text = string.Format(Localization.instance.Get(ItemRegexAttr1.m_key), OldAffixValue);
                            }
                        }
                        mAttrGoList.Add(go1);
                        index++;
                        break;
                    default:
                        break;
                }
            }
        }
    }


    /// <summary>
    /// A null newAttrs, or no live instance, leaves the panel unchanged.
    /// </summary>
    public static void ShowAttrsEx(BagItem bagItem, string newAttrs)
    {
        if (mSelf != null && newAttrs != null)
        {
            mSelf.ShowAttrs(bagItem, newAttrs);
        }
    }
}

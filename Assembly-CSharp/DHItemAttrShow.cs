using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The item tip panel: the item's name and attribute lines, and the action buttons that fit where
/// the item lies (equip, identify, put into improvement or synthesis, hatch). Attribute lines are
/// made for each item and destroyed before the next.
/// </summary>
public class DHItemAttrShow : MonoBehaviour
{
    public UILabel m_nameLabel;
    public UILabel m_attrLineTemplate;
    public Transform m_attrRoot;
    public float m_attrLineHeight = 24f;

    public GameObject m_equipBtnObj;
    public GameObject m_identifyBtnObj;
    public GameObject m_putIntoImproveBtnObj;
    public GameObject m_putIntoSynthesisEqBtnObj;
    public GameObject m_costHatchBtnObj;

    public bool mShowCmpViewPanel;

    private List<GameObject> mDynamicObjs = new List<GameObject>();
    private DHUIItemSlot mSlot;

    public void DestoryAllDynamicObjs()
    {
        foreach (GameObject go in mDynamicObjs)
        {
            if (go != null)
            {
                Destroy(go);
            }
        }
        mDynamicObjs.Clear();
    }

    public void ShowWithItemSlot(DHUIItemSlot slot, bool showCmpViewPanel)
    {
        DestoryAllDynamicObjs();
        if (slot == null || slot.Item == null || slot.Item.m_bagItem == null)
        {
            return;
        }
        mSlot = slot;
        BagItemEx item = slot.Item.m_bagItem;
        ShowItem(item);

        bool inBag = slot.m_eSlotType == DHUIItemSlot.SlotType.E_SLOT_TYPE_BAG;
        bool isEquipment = DHBagUtils.IsEquipment(slot);
        SetButton(m_equipBtnObj, inBag && isEquipment && !slot.m_lock);
        SetButton(m_identifyBtnObj, inBag && DHBagUtils.ItemIsUnidentified(slot));
        SetButton(m_putIntoImproveBtnObj, isEquipment && HallWindowMain.m_staBagInWitchWindow == HallWindowMain.E_BagWindow.E_BAG_IMPROVEMENT);
        SetButton(m_putIntoSynthesisEqBtnObj, HallWindowMain.m_staBagInWitchWindow == HallWindowMain.E_BagWindow.E_BAG_SYNTHESIS);
        SetButton(m_costHatchBtnObj, inBag && DHBagUtils.IsPetsEgg(slot));
    }

    public void CmpPanelShow(BagItemEx item)
    {
        DestoryAllDynamicObjs();
        SetButton(m_equipBtnObj, false);
        SetButton(m_identifyBtnObj, false);
        SetButton(m_putIntoImproveBtnObj, false);
        SetButton(m_putIntoSynthesisEqBtnObj, false);
        SetButton(m_costHatchBtnObj, false);
        ShowItem(item);
    }

    private void ShowItem(BagItemEx item)
    {
        if (m_nameLabel != null)
        {
            m_nameLabel.text = string.Format("[{0}]{1}[-]", DHBagUtils.GetItemNameColor(item.quality), item.name);
        }
        if (m_attrLineTemplate == null || string.IsNullOrEmpty(item.attr))
        {
            return;
        }
        float y = 0f;
        foreach (DHBagUtils.ItemRegexAttr attr in DHBagUtils.ParseCombatAttr(item.attr))
        {
            GameObject line = (GameObject)Instantiate(m_attrLineTemplate.gameObject);
            line.transform.parent = (m_attrRoot != null) ? m_attrRoot : transform;
            line.transform.localScale = Vector3.one;
            line.transform.localPosition = new Vector3(0f, y, 0f);
            line.SetActive(true);
            // The affix's text formats its value, as the growth windows format it (a per-mille affix in tenths).
            object value = DHBagUtils.AffixIsPermillage(attr.m_key) ? (object)(DHUtils.ParseFloat(attr.m_value) / 10f) : attr.m_value;
            line.GetComponent<UILabel>().text = string.Format(Localization.GetValue(attr.m_key), value);
            mDynamicObjs.Add(line);
            y -= m_attrLineHeight;
        }
    }

    // The put-into-improvement button: the shown piece goes into the improvement window's slot, as its double tap does.
    private void OnPutIntoImprove()
    {
        DHImprovementWindow.SetImprSlotEx(mSlot);
    }

    private void SetButton(GameObject button, bool show)
    {
        if (button != null)
        {
            button.SetActive(show);
        }
    }
}

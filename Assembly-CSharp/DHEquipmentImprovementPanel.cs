/*
 * Improvement tab of the equipment window. It uses the same enable pattern as the other tabs:
 * listen for the selection broadcast, set CurrFuncType to eImprovement, and show the selected
 * button's item if there is one. SelectedItem shows the item with its improvement level line and
 * removes the old attribute rows. It then parses the item's attribute string and instantiates one
 * EquipmentAttrItem row for the first parsed attribute only.
 */
using System;
using System.Collections;
using UnityEngine;

class DHEquipmentImprovementPanel : MonoBehaviour
{
    public DHUIBagSlot m_materialSlot;
    public UICheckbox m_autoBuyCheckBox;
    public UILabel m_moneyLabel;
    public Transform m_attrPanel;
    public DHEquipEquipShow m_equipShow;

    private BagItemEx m_currItem;

    private void Awake()
    {
    }

    private void OnEnable()
    {
        Messenger.AddListener<BagItemEx>("DELEGATE_NAME_SELECT_EQUIP", SelectedItem);

        Messenger.MarkAsPermanent("DELEGATE_NAME_SELECT_EQUIP");

        if (null == DHEquipmentSelectBtn.SelectedButton)
        {
            return;
        }

        DHEquipmentMainWindow.CurrFuncType = DHEquipmentMainWindow.FunctionType.eImprovement;
        SelectedItem(DHEquipmentSelectBtn.SelectedButton.GetBagItemEx());
    }

    private void ClearAttrItems()
    {
        DHEquipmentAttrItem[] attrPanel = m_attrPanel.GetComponentsInChildren<DHEquipmentAttrItem>();
        for (int i = 0; i < attrPanel.Length; i++)
        {
            if (null != attrPanel[i])
            {
                // DestroyImmediate removes the rows at once rather than at the end of the frame,
                // so they are gone before the new row is added under the same parent.
                GameObject.DestroyImmediate(attrPanel[i].gameObject);
            }
        }
    }

    private void SelectedItem(BagItemEx item)
    {
        if (null == item)
        {
            return;
        }

        m_currItem = item;
        
        // 装备显示栏目
        m_equipShow.SetInfo(m_currItem, DHEquipEquipShow.AttrShowType.eImprovement);

        ClearAttrItems();

        System.Collections.ArrayList attrList = DHBagUtils.ParseCombatAttr(item.attr);
        // When no attribute parses, the panel is left with no rows.
        if (null == attrList || attrList.Count < 1)
        {
            return;
        }

        DHBagUtils.ItemRegexAttr attr = (DHBagUtils.ItemRegexAttr)attrList[0];

        float value = 0;
        // If parsing fails, TryParse leaves value at 0.
        float.TryParse(attr.m_value, out value);

        GameObject go = (GameObject)Instantiate(Resources.Load("Prefabs/ui/other/EquipmentAttrItem"));
        if (null != go)
        {
            DHEquipmentAttrItem attrItem = go.GetComponent<DHEquipmentAttrItem>();
            if (null != attrItem)
            {
                // The parent is set before the local position and scale, so both are relative to
                // the attribute panel.
                go.transform.parent = m_attrPanel;
                go.transform.localPosition = Vector3.zero;
                go.transform.localScale = Vector3.one;
                // Example: a value of 100 shows "+100" and "(+50)", with no cap and no "new"
                // marker.
                attrItem.SetInfo(attr.m_key, value, value + 50, false);
            }
        }
    }

    private void OnDisable()
    {
        Messenger.RemoveListener<BagItemEx>("DELEGATE_NAME_SELECT_EQUIP", SelectedItem);
    }

    private void ImproveClick()
    {

    }
}

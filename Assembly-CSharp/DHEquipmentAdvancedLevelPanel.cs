/*
 * Advanced-level tab of the equipment window. While enabled it listens for the equipment selection
 * broadcast. If a selection button is already chosen, it marks the window's function as
 * eAdvancedLevel and shows that item at once. SelectedItem shows the item in the first display.
 * Below quality 5 it shows the item again in the second display with an arrow; at quality 5 or
 * more the second display and the arrow are hidden.
 */
using UnityEngine;

class DHEquipmentAdvancedLevelPanel : MonoBehaviour
{
    public DHEquipEquipShow m_equipShow1;
    public DHEquipEquipShow m_equipShow2;
    public Transform m_attrPanel;
    public DHUIBagSlot m_materialSlot;
    public UICheckbox m_autoBuyCheckBox;
    public UILabel m_moneyLabel;
    public UIFilledSprite m_progressSprite;
    public UISprite m_arrowSprite;
    public UIGrid m_equipShowPanelGrid;
    public UILabel m_needLevelLabel;
    public UILabel m_progressLabel;


    private BagItemEx m_currItem;

    private void OnEnable()
    {
        Messenger.AddListener<BagItemEx>("DELEGATE_NAME_SELECT_EQUIP", SelectedItem);

        Messenger.MarkAsPermanent("DELEGATE_NAME_SELECT_EQUIP");

        // Without a selected button the listener stays registered, but CurrFuncType is left
        // unchanged and nothing is shown until a selection broadcast arrives.
        if (null == DHEquipmentSelectBtn.SelectedButton)
        {
            return;
        }

        DHEquipmentMainWindow.CurrFuncType = DHEquipmentMainWindow.FunctionType.eAdvancedLevel;
        SelectedItem(DHEquipmentSelectBtn.SelectedButton.GetBagItemEx());
    }

    private void OnDisable()
    {
        Messenger.RemoveListener<BagItemEx>("DELEGATE_NAME_SELECT_EQUIP", SelectedItem);
    }

    private void SelectedItem(BagItemEx item)
    {
        if (null == item)
        {
            return;
        }

        m_currItem = item;

        // A null item is ignored above, so the panel keeps showing the previous item.
        m_equipShow1.SetInfo(item);

        if (m_currItem.quality < 5)
        {
            m_equipShow2.SetInfo(item);
            m_arrowSprite.gameObject.SetActive(true);
        }
        else
        {
            m_equipShow2.SetInfo(null);
            m_arrowSprite.gameObject.SetActive(false);
        }

        // The grid is repositioned because the second display may have just been shown or hidden.
        m_equipShowPanelGrid.repositionNow = true;

        DHEquipmentMainWindow.RefreshAttrPanel(m_attrPanel, m_currItem.attr);
    }

    private void SetProgress(int currValue, int maxValue)
    {
        m_progressLabel.text = currValue + "/" + maxValue;
        // The float cast avoids integer division: 3 of 4 fills 0.75 instead of 0.
        m_progressSprite.fillAmount = (float)currValue / maxValue;
    }

    private void SetNeedLevel(int needLevel)
    {
        m_needLevelLabel.text = needLevel.ToString();
    }

    private void AdvancedLevelClick()
    {

    }
}

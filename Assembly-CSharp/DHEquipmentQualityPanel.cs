/*
 * Quality tab of the equipment window: while enabled it listens for the equipment selection
 * broadcast and shows the chosen item, its upgrade preview and its attributes. On enable it also
 * marks the current function as quality and loads the item of the already selected button, if
 * there is one.
 */
using UnityEngine;

internal class DHEquipmentQualityPanel : MonoBehaviour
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
    public UILabel m_progressLabel;

    private BagItemEx m_currItem;

    void OnEnable()
    {
        Messenger.AddListener<BagItemEx>("DELEGATE_NAME_SELECT_EQUIP", SelectedItem);
        Messenger.MarkAsPermanent("DELEGATE_NAME_SELECT_EQUIP");
        // Without a selected button the panel waits for the next broadcast, and CurrFuncType is
        // left unchanged.
        if (DHEquipmentSelectBtn.SelectedButton == null)
        {
            return;
        }

        DHEquipmentMainWindow.CurrFuncType = DHEquipmentMainWindow.FunctionType.eQuality;
        SelectedItem(DHEquipmentSelectBtn.SelectedButton.GetBagItemEx());
    }

    void OnDisable()
    {
        Messenger.RemoveListener<BagItemEx>("DELEGATE_NAME_SELECT_EQUIP", SelectedItem);
    }

    /// <summary>
    /// select equipmemt
    /// </summary>
    private void SelectedItem(BagItemEx item)
    {
        if (item == null)
        {
            return;
        }

        m_currItem = item;
        this.m_equipShow1.SetInfo(item, DHEquipEquipShow.AttrShowType.eQuality);
        // Below quality 5 the second view previews the item with an arrow; at 5 or above it is
        // cleared and the arrow hidden.
        if (m_currItem.quality < 5)
        {
            this.m_equipShow2.SetInfo(item, DHEquipEquipShow.AttrShowType.eQuality);
            this.m_arrowSprite.gameObject.SetActive(true);
        }
        else
        {
            //max
            this.m_equipShow2.SetInfo(null, DHEquipEquipShow.AttrShowType.eNone);
            this.m_arrowSprite.gameObject.SetActive(false);
        }
        m_equipShowPanelGrid.repositionNow = true;

        DHEquipmentMainWindow.RefreshAttrPanel(m_attrPanel, m_currItem.attr);
    }

    private void SetProgress(int currValue, int maxValue)
    {
        this.m_progressLabel.text = currValue + "/" + maxValue;
        // The cast makes the division fractional: 3 of 10 gives a fill of 0.3 and the label
        // "3/10".
        this.m_progressSprite.fillAmount = (float)currValue / maxValue;
    }

    private void QualityClick()
    {

    }
}

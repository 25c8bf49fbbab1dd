/*
 * Refining tab of the equipment window: it shows the selected item's name, quality and attributes,
 * sends a refine request for the item in the equipment slot and shows the result. While enabled it
 * listens both for the selection broadcast and for network messages, and marks the current
 * function as refining when a selection already exists. A successful reply fills the attribute
 * panel with the item's attributes beside the refined ones.
 */
using UnityEngine;

internal class DHEquipmentRefiningPanel : MonoBehaviour
{
    public DHUIBagSlot m_equipSlot;
    public DHUIBagSlot m_consumeSlot;
    public UILabel m_equipNameLabel;
    public UILabel m_qualityLabel;
    public UICheckbox m_autoBuyCheckBox;
    public UILabel m_moneyLabel;
    public UILabel m_combatLabel;
    public UILabel m_combatAddedLabel;
    public Transform m_attrPanel;

    private BagItemEx m_currItem;

    private string m_oldAttr;
    private string m_newAttr;

    void Awake()
    {
        // The equipment slot only displays the selection; double-click and replacing its item are
        // turned off.
        this.m_equipSlot.m_canDoubleClick = false;
        this.m_equipSlot.mCannotReplace = true;
    }

    void OnEnable()
    {
        Messenger.AddListener<BagItemEx>("DELEGATE_NAME_SELECT_EQUIP", SelectedItem);
        Messenger.MarkAsPermanent("DELEGATE_NAME_SELECT_EQUIP");
        Messenger.AddListener<MsgNode>("Network", NetworkMsgProc);
        if (DHEquipmentSelectBtn.SelectedButton == null)
        {
            return;
        }

        DHEquipmentMainWindow.CurrFuncType = DHEquipmentMainWindow.FunctionType.eRefining;
        SelectedItem(DHEquipmentSelectBtn.SelectedButton.GetBagItemEx());
    }

    void OnDisable()
    {
        Messenger.RemoveListener<BagItemEx>("DELEGATE_NAME_SELECT_EQUIP", SelectedItem);
        Messenger.RemoveListener<MsgNode>("Network", NetworkMsgProc);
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
        this.m_equipNameLabel.text = m_currItem.name;
        this.m_equipNameLabel.color = DHBagUtils.GetQualityColor(m_currItem.part, m_currItem.quality);
        this.m_qualityLabel.text = DHBagUtils.GetQualityText(m_currItem.part, m_currItem.quality);
        // The quality label reuses the name color, which is computed from part and quality.
        this.m_qualityLabel.color = this.m_equipNameLabel.color;
        this.m_equipSlot.CreateIconSetEx(m_currItem, false);
        this.m_oldAttr = m_currItem.attr;
        this.m_newAttr = null;
        DHEquipmentMainWindow.RefreshAttrPanel(m_attrPanel, m_currItem.attr);
    }

    /// <summary>
    /// refining
    /// </summary>
    private void RefiningClick()
    {
        if (m_equipSlot.IsEmpty())
        {
            return;
        }
        
        // The waiting window stays open until the matching response arrives in NetworkMsgProc.
        DHUtils.OpenHalfWaitingWindow("");
        Cmd.HallCleanAttrItem req = new Cmd.HallCleanAttrItem();
        req.fromSerId = this.m_equipSlot.Item.m_bagItem.ser_id;
        req.from = 3;
        DHMain.App.SendNetworkMsg<Cmd.HallCleanAttrItem>(MsgNode.E_CMD.E_LC_MSG_HALL_REQ_CLEAN_ATTR_ITEM, req);
    }

    /// <summary>
    /// Receives every Network message while enabled; only the refine response is handled and all
    /// others are ignored.
    /// </summary>
    private void NetworkMsgProc(MsgNode node)
    {
        MsgNode.E_CMD cmd = (MsgNode.E_CMD)node.msgType;
        switch (cmd)
        {
            case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_CLEAN_ATTR_ITEM:
                DHUtils.CloseHalfWaitingWindow();
                Cmd.HallRspForCleanAttrItem resp = new Cmd.HallRspForCleanAttrItem();
                DHAppManager.ProtoBufDeserialize<Cmd.HallRspForCleanAttrItem>(resp, node.msg);
                // Only code 501 counts as success; the attribute panel then compares the slot
                // item's stored attributes with the attributes returned in the response.
                if (resp.msg.code == 501)
                {
                    DHSoundEffect.PlaySoundEffectClip(DHScripts.DHSoundClipType.eSuperImprove);
                    DHEquipmentMainWindow.RefreshAttrPanel(m_attrPanel, this.m_equipSlot.Item.m_bagItem.attr, resp.attr);
                }
                else
                {
                    DHSoundEffect.PlaySoundEffectClip(DHScripts.DHSoundClipType.eError3);
                    // The popup text is looked up by code: 238 and 239 use the keys "238_CLEAN"
                    // and "239_CLEAN", and any other code uses its plain number, so 240 uses
                    // "240".
                    DHUtils.CreateFadeOutPopupWindow(Localization.GetValue(string.Empty + ((resp.msg.code == 238 || resp.msg.code == 239) ? resp.msg.code + "_CLEAN" : resp.msg.code + (string.Empty))));
                }

                break;
        }
    }
}

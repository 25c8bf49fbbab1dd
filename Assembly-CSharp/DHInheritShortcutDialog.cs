/*
 * Runs a self-contained inherit dialog that moves strengthening from an item sent as equipment
 * storage to one sent as bag storage. PreInherit fills both slots, marks and greys both items,
 * shows their current attributes and requests a server preview. NetworkMsgProc takes the preview
 * reply and either shows the projected attributes and cost and enables the inherit button, or
 * closes the dialog on rejection. OnInheritClick checks the stored cost and sends the request;
 * that reply plays a sound, shows a prompt, calls EquipItem on success and closes the dialog
 * either way. Self points at the instance from Awake until OnDestroy.
 */
using Cmd;
using System;
using UnityEngine;
using DHScripts;

public class DHInheritShortcutDialog : MonoBehaviour
{
    public DHInheritSlotItem m_fromSlot = null;
    public DHInheritSlotItem m_toSlot = null;
    public GameObject m_inheritButton = null;
    public DHPriceShow m_priceShow = null;

    /// <summary>
    /// Strengthen level from the last accepted preview; zero means no preview has succeeded yet,
    /// and SetPrice then stores a zero cost.
    /// </summary>
    private int m_maybeInheritLevel = 0;

    private Price m_price = null;
    private long m_stonenumber = 0;


    /// <summary>
    /// Overwritten by every Awake and cleared by OnDestroy, so it tracks the most recently awakened
    /// dialog.
    /// </summary>
    static DHInheritShortcutDialog m_self = null;
    public static DHInheritShortcutDialog Self
    {
        get
        {
            return m_self;
        }
    }

    void Awake()
    {
        m_self = this;
        m_priceShow.Clear();
        // The button stays unusable until a preview reply succeeds in NetworkMsgProc.
        DHUtils.SetUIImageButtonUsable(m_inheritButton, false);
        m_price = new Price();
        m_maybeInheritLevel = 0;
    }

    void OnDestroy()
    {
        m_self = null;
    }

    void OnEnable()
    {
        // Replies are only handled while the dialog is enabled; OnDisable removes this same
        // listener.
        Messenger.AddListener<MsgNode>("Network",NetworkMsgProc);
        m_maybeInheritLevel = 0;
        m_priceShow.Clear();
    }

    void OnDisable()
    {
        Messenger.RemoveListener<MsgNode>("Network",NetworkMsgProc);
        m_priceShow.Clear();
        m_fromSlot.Clear();
        m_toSlot.Clear();
    }

    void OnInheritClick()
    {
        Messenger.Broadcast("HideTipControl");
        // Either helper returning true stops the click before any request is sent; the stone count
        // goes through the same helper with type argument 2.
        if (DHBagUtils.OpenGoldNotEnoughTip(m_price.price, m_price.priceType))
        {
            return;
        }

        if (DHBagUtils.OpenGoldNotEnoughTip(m_stonenumber, 2))
        {
            return;
        }

        // Storage types are fixed here, the source as EQ and the target as BAG, matching what
        // PreInherit sent for the preview.
        DHBagNetworkUtils.DoInherit(m_fromSlot.Item.m_bagItem.ser_id, (int)DHPlayer.ItemStorageType.EQ,
            m_toSlot.Item.m_bagItem.ser_id, (int)DHPlayer.ItemStorageType.BAG);
    }

    void OnClose()
    {
        // Both items are released before destruction because DestroyImmediate triggers OnDisable,
        // which empties the slots.
        if (m_fromSlot.Item != null)
        {
            SetItemUsed(m_fromSlot.Item.m_bagItem, false);
        }

        if (m_toSlot.Item != null)
        {
            SetItemUsed(m_toSlot.Item.m_bagItem, false);
        }

        UnityEngine.Object.DestroyImmediate(this.gameObject);
    }

    /// <summary>
    /// Sets the in-use flag and broadcasts GreyIconSet with the serial id so icons elsewhere follow
    /// it; a null item does nothing.
    /// </summary>
    void SetItemUsed(BagItemEx item, bool used)
    {
        if (item != null)
        {
            item.isInUsed = used;
            Messenger.Broadcast<long, bool>("GreyIconSet", item.ser_id, used);
        }
    }

    /// <summary>
    /// Both items must be non-null since their ser_id is read for the request. Attributes first
    /// show with empty preview text and level 0, and the reply in NetworkMsgProc replaces them with
    /// projected values.
    /// </summary>
    public void PreInherit(BagItemEx fromItem, BagItemEx toItem)
    {
        m_fromSlot.CreateIconSetEx(fromItem);
        m_toSlot.CreateIconSetEx(toItem);
        SetItemUsed(fromItem, true);
        SetItemUsed(toItem, true);
        DHInheritAttrPanel.ShowAttrsEx(fromItem, string.Empty, true, 0);
        DHInheritAttrPanel.ShowAttrsEx(toItem, string.Empty, false, 0);

        DHBagNetworkUtils.PreInheritItems(fromItem.ser_id, (int)DHPlayer.ItemStorageType.EQ, toItem.ser_id, (int)DHPlayer.ItemStorageType.BAG);
    }

    /// <summary>
    /// Stored values are zeroed while m_maybeInheritLevel is 0, and the labels show the raw figures
    /// either way. Example: p 500, pt 0 and 300 gold gives the label "[ff0000]500" with crystal
    /// hidden; with pt nonzero, 200 crystal plus 100 bound crystal cover a price of 250, so the
    /// label is a plain "250".
    /// </summary>
    void SetPrice(int p, int pt, int stonenumber)
    {
        m_price.price = m_maybeInheritLevel == 0 ? 0 : p;
        m_price.priceType = m_maybeInheritLevel == 0 ? 0 : pt;
        m_stonenumber = m_maybeInheritLevel == 0 ? 0 : stonenumber;

        string priceString = string.Empty;
        if (pt == 0)
        {
            if (p > DHPlayer.GetGoldAmount())
            {
                priceString = "[ff0000]" + p + "";
            }
            else
            {
                priceString = p + "";
            }
            m_priceShow.SetGold(priceString);
            m_priceShow.HideCrystal();
        }
        else
        {
            if (p > (DHPlayer.GetCrystalAmount() + DHPlayer.GetBoundCrystalAmount()))
            {
                priceString = "[ff0000]" + p + "";
            }
            else
            {
                priceString = p + "";
            }
            m_priceShow.SetCrystal(priceString);
            m_priceShow.HideGold();
        }
        // The stone row only appears for a positive count, with the same prefix when the player
        // holds fewer stones than required.
        if (stonenumber > 0)
        {
            if (stonenumber > DHPlayer.GetStoneAmount())
            {
                priceString = "[ff0000]" + stonenumber + "";
            }
            else
            {
                priceString = stonenumber + "";
            }
            m_priceShow.SetStone(priceString);
        }
        else
        {
            m_priceShow.HideStone();
        }
        m_priceShow.RestPosition();
    }

    void NetworkMsgProc(MsgNode node)
    {
        switch ((MsgNode.E_CMD)node.msgType)
        {
            case MsgNode.E_CMD.E_LC_MSG_INHERIT_RSP_PREPAR_ITEMS:
                {
                    DHUtils.CloseHalfWaitingWindow();
                    HallRspForPreInheritItem rsp = new HallRspForPreInheritItem();
                    DHAppManager.ProtoBufDeserialize(rsp, node.msg);
                    // A missing msg counts as failure, so such a reply closes the dialog.
                    if (rsp.msg != null && rsp.msg.code == (int)DH.PROTO_ERR_TYPE.E_PROTO_ERR_343MSG_OK)
                    {
                        DHInheritAttrPanel.ShowAttrsEx(m_fromSlot.Item.m_bagItem, rsp.fromAttr, true, 0);
                        DHInheritAttrPanel.ShowAttrsEx(m_toSlot.Item.m_bagItem, rsp.targetAttr, false, rsp.strengthenLv);
                        // Stored before SetPrice, which reads it to decide whether to keep the
                        // cost.
                        m_maybeInheritLevel = rsp.strengthenLv;
                        SetPrice(rsp.price, rsp.priceType, rsp.rawrock);
                        DHUtils.SetUIImageButtonUsable(m_inheritButton, true);
                    }
                    else
                    {
                        DHSoundEffect.PlaySoundEffectClip(DHSoundClipType.eError3, 0f);
                        DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("INHERIT_PRE_ERROR_LEVEL0"));
                        // Closing releases both items' in-use marks before the object is
                        // destroyed.
                        this.OnClose();
                    }
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_INHERIT_RSP_DO_INHERIT:
                {
                    HallRspForInheritItem rsp = new HallRspForInheritItem();
                    DHUtils.CloseHalfWaitingWindow();
                    DHAppManager.ProtoBufDeserialize(rsp, node.msg);
                    if (rsp.msg != null && rsp.msg.code == (int)DH.PROTO_ERR_TYPE.E_PROTO_ERR_344MSG_OK)
                    {
                        DHSoundEffect.PlaySoundEffectClip(DHSoundClipType.eInheritSucc, 0f);
                        DHNewPrompt.AddPrompt(Localization.GetValue(rsp.msg.code.ToString()));
                        // The slot items are read here, before OnClose below empties the slots.
                        DHBagNetworkUtils.EquipItem(m_toSlot, m_fromSlot.Item.m_bagItem.part, m_toSlot.Item.m_bagItem.bag_index);
                    }
                    else
                    {
                        DHSoundEffect.PlaySoundEffectClip(DHSoundClipType.eError3, 0f);
                        DHUtils.CreateFadeOutPopupWindow(Localization.GetValue(rsp.msg.code.ToString()));
                    }
                    // The dialog closes after every inherit reply, success or not.
                    this.OnClose();
                }
                break;
        }
    }
}

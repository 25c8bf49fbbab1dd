/*
 * A purchase confirmation dialog. Callers fill it through the setters and GenSlot, and SetCostText
 * and SetAmountText also store the cost and amount that Confirm uses later. Confirm checks funds
 * with DHBagUtils.OpenGoldNotEnoughTip. If funds are enough, it runs mOnConfirm when set, or else
 * sends a buy request for mAmount of the slot item and opens a waiting window. Confirm, Goback and
 * the close and cancel buttons all end by destroying the dialog.
 */
using UnityEngine;
using Cmd;


public class BuyQueryWindow : MonoBehaviour {
    public delegate void OnConfirmProc();

    public GameObject m_confirmBtn1;
    public GameObject m_confirmBtn2;
    public GameObject m_closeBtn;
    public GameObject m_cancelBtn;

    public UILabel m_titleLabel;
    public UILabel m_tipLabel;

    public GameObject m_oneBtnPanel;
    public GameObject m_twoBtnPanel;

    public UILabel mAmountLabel;
    public UILabel mCostLabel;
    public UILabel mTypeNameLabel;
    public DHUIBaseItemSlot mSlotCS;

    public UILabel mConfirmLabel;
    public UILabel mCancelLabel;

    /// <summary>
    /// Optional callback: when it is null, Confirm sends the buy request itself.
    /// </summary>
    public OnConfirmProc mOnConfirm;

    private int mAmount;
    private int mCost;

    void Start() {
        DHUtils.SetUIButtonMessageCB(gameObject, m_closeBtn, "Goback");
        DHUtils.SetUIButtonMessageCB(gameObject, m_cancelBtn, "Goback");
        DHUtils.SetUIButtonMessageCB(gameObject, m_confirmBtn1, "Confirm");
        DHUtils.SetUIButtonMessageCB(gameObject, m_confirmBtn2, "Confirm");

        DHUtils.SetButtonSoundName(m_closeBtn, "click2");
        DHUtils.SetButtonSoundName(m_cancelBtn, "click2");
        DHUtils.SetButtonSoundName(m_confirmBtn1, "click1");
        DHUtils.SetButtonSoundName(m_confirmBtn2, "click1");
    }


    public void SetTipLabelText(string text) {
        m_tipLabel.text = text;
    }

    public void SetTitleText(string text) {
        m_titleLabel.text = text;
    }

    public void SetCostText(int cost, int priceType) {
        string costStr = string.Empty;

        // priceType 0 gets the "GOLD" prefix and any other value gets "MONEY"; for example, cost
        // 150 with type 0 inserts "GOLD150" into the localized ITEM_PRICE format.
        if (priceType == 0) {
            costStr = "GOLD" + cost;
        }
        else {
            costStr = "MONEY" + cost;
        }

        mCost = cost;

        mCostLabel.text = string.Format(Localization.GetValue("ITEM_PRICE"), costStr);
    }

    public void SetAmountText(int amount) {
        mAmountLabel.text = "X" + amount;

        mAmount = amount;
    }

    public void SetBtnText(string confirmText, string cancelText) {
        // A null or empty text leaves that button's current label unchanged.
        if (!string.IsNullOrEmpty(confirmText)) {
            mConfirmLabel.text = confirmText;
        }

        if (!string.IsNullOrEmpty(cancelText)) {
            mCancelLabel.text = cancelText;
        }
    }

    public void GenSlot(BagItem bagItem) {
        BagItemEx bagItemEx = new BagItemEx(bagItem);

        mSlotCS.CreateIconSetEx(bagItemEx, false);

        // Skill books show their own item name; every other item shows its type name.
        if (DHBagUtils.IsSkillBook(bagItem)) {
            mTypeNameLabel.text = bagItem.name;
        }
        else {
            mTypeNameLabel.text = DHBagUtils.GetItemTypeName(bagItem);
        }
    }

    void Confirm() {
        if (mSlotCS.Item != null) {
            // The purchase goes ahead only when this check returns false. The check uses the slot
            // item's own priceType, not the priceType passed to SetCostText.
            if (!DHBagUtils.OpenGoldNotEnoughTip((long)mCost, mSlotCS.Item.m_bagItem.priceType)) {
                if (mOnConfirm != null) {
                    mOnConfirm();
                }
                else
                {
                    DHBagNetworkUtils.BuyItemWithoutBuyBack(mSlotCS.GetItemSerId(), mAmount, 0);
                    DHUtils.OpenHalfWaitingWindow(null);
                }
                
            }
        }
        else {
            DHUtils.OpenCommonDialog("ERROR 2004");
        }

        // The dialog closes whether the purchase went ahead, funds were short, or the slot was
        // empty.
        Goback();
    }

    void Goback() {
        Destroy(gameObject);
    }
}

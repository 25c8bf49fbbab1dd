/*
 * Shows the first-recharge reward window and claims its reward. SetInfo fills in the title, the
 * description and up to four reward icons from the server reply. It enables the claim button only
 * when DHMain.m_firstPayStatus is 1, then opens the root. OnGet sends the claim request behind a
 * waiting window, and NetworkProc receives the reply only while this component is enabled: an
 * error code becomes a localized popup, and success shows the confirmation, sets the status to 2
 * and hides the hall's first-pay button. OnPay closes the window and opens the recharge function
 * instead.
 */
using UnityEngine;
using System.Collections.Generic;
using Cmd;

public class DHFirstPayWindow : MonoBehaviour {
    public GameObject m_root;
    public UILabel m_content1;
    public UILabel m_content2;
    public UIImageButton m_payBtn;
    public UIImageButton m_getBtn;
    public GameObject templateItem;
    public GameObject grid;
    public DHRewardedReviewPanel m_rewardReviewPanel;
    public BoxCollider m_bgCollider;

    List<GameObject> items = new List<GameObject>();
    List<BagItem> itemAttr = new List<BagItem>();

    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so Self is null whenever no instance is alive.
    /// </summary>
    static DHFirstPayWindow m_self = null;

    void Awake() {
        m_self = this;
    }

    /// <summary>
    /// Subscribing in OnEnable and unsubscribing in OnDisable keeps network replies from reaching a
    /// disabled or destroyed window.
    /// </summary>
    void OnEnable() {
        Messenger.AddListener<MsgNode>("Network", NetworkProc);
    }

    void OnDisable() {
        Messenger.RemoveListener<MsgNode>("Network", NetworkProc);
    }

    public static DHFirstPayWindow Self {
        get {
            return m_self;
        }
    }

    bool m_isActive; public bool IsActive
    {
        get
        {
            return m_isActive;
        }
    }

    public void SetInfo(HallRspForGetFirstRechargeRewardInfo info) {
        if (info == null) {
            return;
        }
        if (m_content1 != null) {
            m_content1.text = info.title;
        }
        if (m_content2 != null) {
            m_content2.text = info.des;
        }
        // Old icons are destroyed first, so repeated calls don't stack rewards.
        clearItems();
        itemAttr = null;
        // Only the first four entries get icons; any extra entries are kept in itemAttr but not
        // shown.
        for (int i = 0; i < info.itemArr.Count && i < 4; i++) {
            items.Add(createItem(info.itemArr[i]));
        }
        int count = items.Count;
        // Centres the row on x = 0 with 110 units per slot: for three items start is -110, giving
        // positions -110, 0 and 110.
        float start = (count - 1) * 110f / -2f;
        for (int i = 0; i < count; i++) {
            items[i].transform.localPosition = new Vector3(start + i * 110f, 0, 0);
        }
        itemAttr = info.itemArr;
        if(m_getBtn != null) {
            // Any status other than 1 greys the button out, including 2, which NetworkProc sets
            // after a successful claim.
            if(DHMain.m_firstPayStatus != 1) {
                DHUtils.SetUIImageButtonUsable(m_getBtn.gameObject, false);
            } else {
                DHUtils.SetUIImageButtonUsable(m_getBtn.gameObject, true);
            }
        }
        m_root.SetActive(true);
        m_isActive = true;
    }

    GameObject createItem(BagItem pInfo) {
        // Each icon is a clone of templateItem parented under grid, with its scale reset to one
        // after reparenting.
        GameObject go = Instantiate(templateItem) as GameObject;
        DHActMineItem script = go.GetComponent<DHActMineItem>();
        script.setInfo(pInfo);
        script.slot.PlayHotItemEffect();

        go.transform.parent = grid.transform;
        go.transform.localScale = Vector3.one;
        return go;
    }

    void clearItems() {
        for (int i = 0; i < items.Count; i++) {
            // DestroyImmediate removes the icons within the same frame, before the new ones are
            // created and positioned.
            DestroyImmediate(items[i]);
        }
        items.Clear();
    }

    public void OnClose() {
        m_root.SetActive(false);
        m_isActive = false;
    }

    void OnGet() {
        DHUtils.OpenHalfWaitingWindow(null);
        // The reply arrives in NetworkProc as E_LC_MSG_HALL_RSP_FOR_GET_FIRST_PAY_REWARD, which
        // closes the waiting window opened here.
        DHMain.App.SendNetworkMsg<int>(MsgNode.E_CMD.E_CS_MSG_HALL_REQ_RECV_FIRST_RECHARGE_REWARD, 0);
    }

    public void ShowGet(){
        DHUtils.OpenCommonDialog(Localization.GetValue("RECEIVE_REWARD_SUCCESSFUL_TIP"));
        DHUtils.SetUIImageButtonUsable(m_getBtn.gameObject, false);
    }

    void OnPay() {
        OnClose();
        if (DHBattleMainPanel.instance != null) {
            DHBattleMainPanel.instance.ClickBtn(DHScripts.FuncBtnType.eRecharge);
        }
    }

    void BgColliderOnClick() {
        // A click on the background closes the tips panel and the reward preview panel if either
        // is showing.
        if (DHTipsControl.Self != null && !DHTipsControl.Self.panelIsHiden) {
            DHTipsControl.Self.HidePanel();
        }
        if (m_rewardReviewPanel != null && m_rewardReviewPanel.mShowPanel != null && m_rewardReviewPanel.mShowPanel.activeSelf) {
            m_rewardReviewPanel.ClosePanel();
        }
    }

    public void BgColliderFloat(bool flag)
    {
        // True shifts the collider centre 30 units toward negative z; false puts it back at the
        // origin.
        if (flag)
        {
            m_bgCollider.center = new Vector3(0,0,-30);
        }else
        {
            m_bgCollider.center = Vector3.zero;
        }
    }

    void OnDestroy() {
        m_self = null;
        m_isActive = false;
    }

    void NetworkProc(MsgNode node) {
        switch ((MsgNode.E_CMD)node.msgType) {
            case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_GET_FIRST_PAY_REWARD:
                {
                    DHUtils.CloseHalfWaitingWindow();
                    DHUtils.DestroyFadeOutPopupWindow();
                    HallRspForRecvFirstRechargeReward info = new HallRspForRecvFirstRechargeReward();
                    DHAppManager.ProtoBufDeserialize(info, node.msg);
                    // A null msg is treated as success, the same as EC_SUCCESS.
                    if (info.msg != null && info.msg.code != (int)ERROR_CODE.EC_SUCCESS) {
                        // Both branches show the localized text keyed by the error code's number;
                        // the bag-full case is simply spelled out separately.
                        if (info.msg.code == (int)ERROR_CODE.EC_BAG_NOT_ENOUGH_SPACE) {
                            DHUtils.CreateFadeOutPopupWindow(Localization.GetValue((int)ERROR_CODE.EC_BAG_NOT_ENOUGH_SPACE + ""));
                        }
                        else {
                            DHUtils.CreateFadeOutPopupWindow(Localization.GetValue(info.msg.code+""));
                        }
                    } else {
                        ShowGet();
                        // Status 2 keeps the claim button disabled if SetInfo runs again.
                        DHMain.m_firstPayStatus = 2;
                        if (DHBattleHallUI.shared() != null) {
                            DHBattleHallUI.shared().ShowFirstPayBtn(false);
                        }
                    }
                }
                break;
            default: break;
        }
    }
}

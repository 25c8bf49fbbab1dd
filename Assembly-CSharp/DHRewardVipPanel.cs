/*
 * Lists VIP rewards taken from the grow-up reward info and handles their claims. The static Show
 * forwards to the instance registered in Awake. _Show keeps only entries with rewardType 1, builds
 * a row for each and scrolls to the first claimable one. A row click either offers the recharge
 * window (state 0) or sends a grow-up receive request (state 1). While the reward window's current
 * tab is VIP, the 5870 response fills both this list and DHRewardGrowUpPanel, and the 5890
 * response marks the claimed row as received.
 */
using System.Collections.Generic;
using UnityEngine;

public class DHRewardVipPanel : MonoBehaviour {
    public GameObject       mDragPanel;
    UIGrid                  mGridCS                 =   null;

    /// <summary>
    /// Set in Awake and cleared in OnDestroy; the static Show does nothing while it is null.
    /// </summary>
    static DHRewardVipPanel mSelf                   =   null;

    /// <summary>
    /// Row whose claim is in flight; the 5890 success branch updates it, and disabling the panel
    /// clears it.
    /// </summary>
    DHRewardGrowUpItem                  mCurrRecvItem                  =   null;    
    int                     mItemCount              =   0;

    List<GameObject>        mDynamicGoList          =   new List<GameObject>();
    Vector3                 mOrgPos                 =   Vector3.zero;
    Vector4                 mPanelOrgClipRange      =   Vector4.zero;

    #region 基本消息处理
    void OnEnable() {
        Messenger.AddListener<MsgNode>("Network", NetworkMsgProc);
        Messenger.AddListener("CloseAllPanel", CloseProc);
    }

    void OnDisable() {
        Messenger.RemoveListener<MsgNode>("Network", NetworkMsgProc);
        Messenger.RemoveListener("CloseAllPanel", CloseProc);
        mCurrRecvItem       =   null;
    }
    void CloseProc() {
        ClearAllDynamicGoList();
    }
    void ClearAllDynamicGoList() {
        foreach (GameObject go in mDynamicGoList) {
            DestroyImmediate(go);
        }
        mDynamicGoList.Clear();
        mItemCount  =   0;
    }
    #endregion

    void Awake() {
        mOrgPos                     =   mDragPanel.transform.localPosition;
        mPanelOrgClipRange          =   mDragPanel.GetComponent<UIPanel>().clipRange;
        mGridCS                     =   mDragPanel.GetComponent<UIGrid>();
        mSelf                       =   this;
    }

    void OnDestroy() {
        mSelf   =   null;
    }

    /// <summary>
    /// State 0 uses a confirm dialog to ask whether to open the recharge window, and state 1
    /// claims. Any other state does nothing, including the -1 set after a successful claim.
    /// </summary>
    void ReceiveReward(DHRewardGrowUpItem item) {
        mCurrRecvItem           =   item;

        if (0 == item.mState) {         // 导向充值
            DHUtils.OpenQueryCheckBoxWindow(OpenRechargePanel,  null,   null, Localization.GetValue("TIP"),Localization.GetValue("GOTO_RECHARGE_HINTS_1"), false, false, true, 
                             Localization.GetValue("RECHARGE"), null, null);
        } else if(1 == item.mState) {   // 领取
            SendRecvMsg();
        } else {        

        }
    }

    /// <summary>
    /// Sends the row's reward type and type value; the waiting window closes when the 5890 response
    /// arrives.
    /// </summary>
    void SendRecvMsg() {
        DHUtils.OpenHalfWaitingWindow(null);
        DHRewardWindow.ReceiveGrowUpReward(mCurrRecvItem.mRewardType, mCurrRecvItem.mTypeValue);
    }

    /// <summary>
    /// Closes every window before showing the recharge window.
    /// </summary>
    void OpenRechargePanel() {
        Messenger.Broadcast("DELEGATE_NAME_CLOSE_ALL_WINDOW");
        Messenger.Broadcast("ShowRechargeWindow");
    }

    /// <summary>
    /// Resets the list and scroll first, then builds rows only for rewardType 1. Rows are spaced
    /// 174 units apart by the created-row count p and named by source index padded to five digits.
    /// </summary>
    void _Show(Cmd.HallRspForGetGrowUpRewardInfo info) {
        int         needToScrollIndex       =   -1;

        ClearAllDynamicGoList();
        mDragPanel.transform.localPosition      =   mOrgPos;
        mDragPanel.GetComponent<UIPanel>().clipRange    =   mPanelOrgClipRange;

        if (null != info.infoArr) {
            int     p       =   0;
            int     n       =   info.infoArr.Count;
            for (int i = 0; i < n; i++) {
                Cmd.RewardInfo rewardItem   =   info.infoArr[i];
                if (rewardItem.rewardType == 1) {
                    GameObject  go              =   (GameObject)Instantiate(Resources.Load("Prefabs/Reward/GrowUpRewardItem"));
                    if (null != go) {
                        go.transform.parent         =   mDragPanel.transform;
                        go.transform.localScale     =   Vector3.one;
                        go.transform.localPosition  =   new Vector3(0, -p * 174, -1);
                        go.name                     =   string.Format("{0:D5}", i);
                        p++;

                        DHRewardGrowUpItem cs       =   go.GetComponent<DHRewardGrowUpItem>();
                        if (null != cs) {
                            // p has already been incremented, so the value passed is the row's
                            // 1-based position: the first row gets 1.
                            cs.GenRewardItem(rewardItem, DHRewardWindow.SpecialRewardType.E_TYPE_VIP, p);
                            cs.mDlgReceiveReward    =   new DHRewardGrowUpItem.OnReceiveReward(ReceiveReward);
                        }


                        mDynamicGoList.Add(go);

                        // p - 1 is the 0-based row index of the first entry with state 1.
                        if (1 == rewardItem.state && -1 == needToScrollIndex) {
                            needToScrollIndex   =   (p - 1);
                        }
                        mItemCount++;
                    }
                }
            }
        }

        if (-1 != needToScrollIndex) {
            RepostionByIndex(needToScrollIndex);
        }
    }

    public static void Show(Cmd.HallRspForGetGrowUpRewardInfo info) {
        if (null != mSelf) {
            mSelf._Show(info);
        }
    }
    
    /// <summary>
    /// Scrolls so the given row is at the top, but never past the point where the last three rows
    /// fill the view. Example with 6 rows: index 2 gives y = 348, while index 4 leaves 2 rows, so y
    /// = (6 - 3) * 174 = 522. Three or fewer rows, or an index of 0 or below, keep the start
    /// position.
    /// </summary>
    void RepostionByIndex(int index) {
        if (mItemCount <= 3) {
            return;
        }

        if (index > mItemCount || index <= 0) {
            return;
        }

        float      y        =   0;
        if ((mItemCount - index) >= 3) {
            y       =   174 * index;
        } else {
            y       =   (mItemCount - 3) * 174;
        }
        // The panel and clip center move by opposite amounts, keeping the visible window in place
        // while the content shifts.
        mDragPanel.transform.localPosition      =   new Vector3(mOrgPos.x, mOrgPos.y + y, mOrgPos.z);
        mDragPanel.GetComponent<UIPanel>().clipRange        =   new Vector4(mPanelOrgClipRange.x, mPanelOrgClipRange.y - y, mPanelOrgClipRange.z, mPanelOrgClipRange.w);
    }

    void NetworkMsgProc(MsgNode node) {
        MsgNode.E_CMD   msgType     =   (MsgNode.E_CMD)(node.msgType);

        if (DHRewardWindow.mCurrWindow != DHRewardWindow.WindowType.E_TYPE_VIP) {
            return;
        }
        Cmd.HallRspForGetGrowUpRewardInfo   info;
        Cmd.HallRspForRecvDisposableReward  ack ;
        switch (msgType) {
            case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_GET_GROW_UP_REWARD_INFO_5870:
                DHUtils.CloseHalfWaitingWindow();
                // Flags the grow-up info as received; the same message then rebuilds this list and
                // is passed to DHRewardGrowUpPanel.
                DHRewardWindow.mStaHadGotGrowUpRewardInfo       =   true;
                info    =   new Cmd.HallRspForGetGrowUpRewardInfo();
                DHAppManager.ProtoBufDeserialize<Cmd.HallRspForGetGrowUpRewardInfo>(info, node.msg);
                _Show(info);
                DHRewardGrowUpPanel.Show(info);
                break;
            case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_RECEIVE_DISPOSABLE_REWARD_5890:
                DHUtils.CloseHalfWaitingWindow();
                ack     =   new Cmd.HallRspForRecvDisposableReward();
                DHAppManager.ProtoBufDeserialize<Cmd.HallRspForRecvDisposableReward>(ack, node.msg);
                if (null != ack.msg) {
                    if (267 == ack.msg.code) {
                        // Code 267 sets the row to state -1 and refreshes its button before the
                        // review panel shows its rewards. Code 226 shows bag full, 288 shows the
                        // server's message, and other codes are used as localization keys.
                        mCurrRecvItem.mState       =   -1;
                        mCurrRecvItem.UpdateButtonState();
                        DHRewardWindow.mRewardReviewPanelCS.Show(mCurrRecvItem.mCurrRewardInfo, Localization.GetValue("RECEIVE_REWARD_SUCCESSFUL_TITLE"),
                                                                    Localization.GetValue("RECEIVE_REWARD_SUCCESSFUL_DESC"));
                    } else if (226 == ack.msg.code) {
                        DHNewPrompt.AddPrompt(Localization.GetValue("BAG_IS_FULL"));
                    }else if (ack.msg.code == 288){
                        DHNewPrompt.AddPrompt(ack.msg.msg);
                    }else{
                        DHNewPrompt.AddPrompt(Localization.GetValue(ack.msg.code.ToString()));
                    }
                }
                break;
        }
    }
}

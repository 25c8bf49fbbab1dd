/*
 * Lists recharge rewards in a scrolling column and handles their claims. On enable the panel calls
 * DHRewardWindow.GetRechargeRewardInfo and opens a waiting window when that call returns true. The
 * 5930 response rebuilds the rows through Show and scrolls to the first claimable one. A row click
 * either offers to open the recharge window (state 0) or sends a receive request (state 1); the
 * 5950 response shows the review panel and rebuilds the rows from the data it carries. Replies are
 * handled only while the reward window's current tab is recharge.
 */
using System.Collections.Generic;
using UnityEngine;

public class DHRewardRechargePanel : MonoBehaviour {
    public GameObject       mDragPanel;
    UIGrid                  mGridCS                 =   null;

    /// <summary>
    /// Row whose claim is in flight; the 5950 handler reads it for the review panel, and disabling
    /// the panel clears it.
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
        // The waiting window opens only when GetRechargeRewardInfo returns true; the 5930 handler
        // closes it.
        if (DHRewardWindow.GetRechargeRewardInfo()) {
            DHUtils.OpenHalfWaitingWindow(null);
        }
    }

    void OnDisable() {
        Messenger.RemoveListener<MsgNode>("Network", NetworkMsgProc);
        Messenger.RemoveListener("CloseAllPanel", CloseProc);
        mCurrRecvItem       =   null;
    }
    void CloseProc() {
        ClearAllDynamicGoList();
    }
    /// <summary>
    /// Destroys the rows at once and resets the count, so a rebuild never keeps stale rows.
    /// </summary>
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
    }

    void OnDestroy() {
    }

    /// <summary>
    /// State 0 opens a confirm dialog whose callback is OpenRechargePanel, state 1 claims the
    /// reward, and any other state does nothing.
    /// </summary>
    void ReceiveReward(DHRewardGrowUpItem item) {
        mCurrRecvItem           =   item;

        if (0 == item.mState) {         // 导向充值
            DHUtils.OpenQueryCheckBoxWindow(OpenRechargePanel, null, null, Localization.GetValue("TIP"),Localization.GetValue("GOTO_RECHARGE_HINTS_1"), false, false, true, 
                             Localization.GetValue("RECHARGE"), null, null);
        } else if(1 == item.mState) {   // 领取
            SendRecvMsg();
        } else {        

        }
    }

    /// <summary>
    /// Requests the reward by the row's reward id; the waiting window stays open until the 5950
    /// response.
    /// </summary>
    void SendRecvMsg() {
        DHUtils.OpenHalfWaitingWindow(null);
        DHRewardWindow.ReceiveRechargeReward(mCurrRecvItem.mRewardId);
    }

    /// <summary>
    /// Closes all windows before opening the recharge window.
    /// </summary>
    void OpenRechargePanel() {
        Messenger.Broadcast("DELEGATE_NAME_CLOSE_ALL_WINDOW");
        Messenger.Broadcast("ShowRechargeWindow");
    }

    /// <summary>
    /// Unlike the login and VIP lists, every entry becomes a row regardless of rewardType. A null
    /// message or null list leaves the list empty after clearing. Rows are spaced 174 units apart
    /// by the created-row count p and named by source index padded to five digits.
    /// </summary>
    void Show(Cmd.HallRspForGetRechargeRewardInfo info) {
        int         needToScrollIndex       =   -1;

        ClearAllDynamicGoList();
        mDragPanel.transform.localPosition      =   mOrgPos;
        mDragPanel.GetComponent<UIPanel>().clipRange    =   mPanelOrgClipRange;

        if (null != info && null != info.infoArr) {
            int     p       =   0;

            int     n       =   info.infoArr.Count;
            for (int i = 0; i < n; i++) {
                Cmd.RewardInfo rewardItem   =   info.infoArr[i];
                {
                    GameObject  go              =   (GameObject)Instantiate(Resources.Load("Prefabs/Reward/GrowUpRewardItem"));
                    if (null != go) {
                        go.transform.parent         =   mDragPanel.transform;
                        go.transform.localScale     =   Vector3.one;
                        go.transform.localPosition  =   new Vector3(0, -p * 174, -1);
                        go.name                     =   string.Format("{0:D5}", i);
                        p++;

                        DHRewardGrowUpItem cs       =   go.GetComponent<DHRewardGrowUpItem>();
                        if (null != cs) {
                            cs.GenRewardItem(rewardItem, DHRewardWindow.SpecialRewardType.E_TYPE_RECHARGE, 0);
                            cs.mDlgReceiveReward    =   new DHRewardGrowUpItem.OnReceiveReward(ReceiveReward);
                        }
                        mDynamicGoList.Add(go);

                        // Remembers the row index of the first entry with state 1 for the scroll
                        // after the loop.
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
    
    /// <summary>
    /// Same scroll rule as the other reward lists. Example with 5 rows and index 3: only 2 rows
    /// remain, so y = (5 - 3) * 174 = 348 and rows 2 to 4 fill the view. With three or fewer rows,
    /// or an index of 0 or below, the start position is kept.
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
        // The panel and clip center move by opposite amounts, so the view window stays fixed while
        // the content scrolls.
        mDragPanel.transform.localPosition      =   new Vector3(mOrgPos.x, mOrgPos.y + y, mOrgPos.z);
        mDragPanel.GetComponent<UIPanel>().clipRange        =   new Vector4(mPanelOrgClipRange.x, mPanelOrgClipRange.y - y, mPanelOrgClipRange.z, mPanelOrgClipRange.w);
    }

    void NetworkMsgProc(MsgNode node) {
        MsgNode.E_CMD   msgType     =   (MsgNode.E_CMD)(node.msgType);

        if (DHRewardWindow.mCurrWindow != DHRewardWindow.WindowType.E_TYPE_RECHARGE) {
            return;
        }
        Cmd.HallRspForGetRechargeRewardInfo info;
        Cmd.HallRspForRecvRechargeReward    ack ;
        switch (msgType) {
            case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_GET_RECHARGE_REWARD_INFO_5930:
                DHUtils.CloseHalfWaitingWindow();
                // Marks the info as received in DHRewardWindow before building the rows.
                DHRewardWindow.mStaHadGotRechargeRewardInfo     =   true;
                info    =   new Cmd.HallRspForGetRechargeRewardInfo();
                DHAppManager.ProtoBufDeserialize<Cmd.HallRspForGetRechargeRewardInfo>(info, node.msg);
                Show(info);
                break;
            case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_RECEIVE_RECHARGE_REWARD_5950:
                DHUtils.CloseHalfWaitingWindow();
                ack     =   new Cmd.HallRspForRecvRechargeReward();
                DHAppManager.ProtoBufDeserialize<Cmd.HallRspForRecvRechargeReward>(ack, node.msg);
                if (null != ack.msg) {
                    // On code 267 the review panel shows the claimed row's rewards, then the list
                    // is rebuilt from ack.info so row states come from the server. Code 226 shows
                    // the bag-full text, 288 shows the server's message, and other codes are used
                    // as localization keys.
                    if (267 == ack.msg.code) {
                        DHRewardWindow.mRewardReviewPanelCS.Show(mCurrRecvItem.mCurrRewardInfo, Localization.GetValue("RECEIVE_REWARD_SUCCESSFUL_TITLE"),
                                                                    Localization.GetValue("RECEIVE_REWARD_SUCCESSFUL_DESC"));
                        // 刷新
                        Show(ack.info);
                    } else if (226 == ack.msg.code) {
                        DHNewPrompt.AddPrompt(Localization.GetValue("BAG_IS_FULL"));
                    } else  if (ack.msg.code == 288)
                    {
                        DHNewPrompt.AddPrompt(ack.msg.msg);
                    }
                    else{
                        DHNewPrompt.AddPrompt(Localization.GetValue(ack.msg.code.ToString()));
                    }
                } else {

                }
                break;
        }
    }
}

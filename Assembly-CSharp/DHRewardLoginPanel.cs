/*
 * Shows the login reward list: static package items wired in the inspector and a scrollable column
 * of rows built from a server reward-info message. Show is the static entry point and forwards to
 * the single live instance registered in Awake. _Show rebuilds the rows and scrolls to the first
 * claimable one. A claim click from either kind of item sends a login reward request and opens a
 * waiting window, and NetworkMsgProc handles the server answer while the reward window's current
 * tab is login. Rows are destroyed on each rebuild and on the CloseAllPanel broadcast.
 */
using System.Collections.Generic;
using UnityEngine;

public class DHRewardLoginPanel : MonoBehaviour {
    //登陆礼包Item
    public DHRewardLoginPackageItem       mItemCS1;
    public DHRewardLoginPackageItem       mItemCS2;
    public DHRewardLoginPackageItem       mItemCS3;
    public DHRewardLoginPackageItem       mItemCS4;
    public DHRewardLoginPackageItem       mItemCS5;
    public DHRewardLoginPackageItem       mItemCS6;
    public DHRewardLoginPackageItem       mItemCS7;

    public GameObject       mDragPanel;
    UIGrid                  mGridCS                 =   null;

    /// <summary>
    /// Instance used by the static Show; set in Awake and cleared in OnDestroy, so Show does
    /// nothing while no panel exists.
    /// </summary>
    static DHRewardLoginPanel   mSelf   =   null;

    /// <summary>
    /// Row whose claim is in flight. Only this field, not mCurrRecvItem, is read when the server
    /// reports success, and a claim from a fixed package item sets it back to null.
    /// </summary>
    DHRewardGrowUpItem                  mCurrRecvLoginItem                  =   null;
    DHRewardLoginPackageItem            mCurrRecvItem                       =   null;    

    /// <summary>
    /// Number of rows built by _Show; RepostionByIndex and GetItemPos bound their index checks by
    /// it.
    /// </summary>
    int                     mItemCount              =   0;

    /// <summary>
    /// Rows instantiated by _Show, in display order; this panel owns them and destroys them in
    /// ClearAllDynamicGoList.
    /// </summary>
    List<GameObject>        mDynamicGoList          =   new List<GameObject>();
    /// <summary>
    /// Drag panel position and clip range captured in Awake and restored before every rebuild, so a
    /// new list starts scrolled to the top.
    /// </summary>
    Vector3                 mOrgPos                 =   Vector3.zero;
    Vector4                 mPanelOrgClipRange      =   Vector4.zero;

    #region 基本消息处理
    /// <summary>
    /// Listeners exist only between enable and disable, so network replies and close broadcasts are
    /// handled only while the panel is active.
    /// </summary>
    void OnEnable() {
        Messenger.AddListener<MsgNode>("Network", NetworkMsgProc);
        Messenger.AddListener("CloseAllPanel", CloseProc);
    }

    void OnDisable() {
        Messenger.RemoveListener<MsgNode>("Network", NetworkMsgProc);
        Messenger.RemoveListener("CloseAllPanel", CloseProc);
    }
    void CloseProc() {
        ClearAllDynamicGoList();
    }
    #endregion

    void Awake() {
        // All seven fixed package items report their claim button through the same handler.
        mItemCS1.mDlgReceiveReward  =   new DHRewardLoginPackageItem.OnReceiveReward(ReceiveReward);
        mItemCS2.mDlgReceiveReward  =   new DHRewardLoginPackageItem.OnReceiveReward(ReceiveReward);
        mItemCS3.mDlgReceiveReward  =   new DHRewardLoginPackageItem.OnReceiveReward(ReceiveReward);
        mItemCS4.mDlgReceiveReward  =   new DHRewardLoginPackageItem.OnReceiveReward(ReceiveReward);
        mItemCS5.mDlgReceiveReward  =   new DHRewardLoginPackageItem.OnReceiveReward(ReceiveReward);
        mItemCS6.mDlgReceiveReward  =   new DHRewardLoginPackageItem.OnReceiveReward(ReceiveReward);
        mItemCS7.mDlgReceiveReward  =   new DHRewardLoginPackageItem.OnReceiveReward(ReceiveReward);

        mOrgPos                     =   mDragPanel.transform.localPosition;
        mGridCS                     =   mDragPanel.GetComponent<UIGrid>();
        mPanelOrgClipRange          =   mDragPanel.GetComponent<UIPanel>().clipRange;
        mSelf                       =   this;
    }

	// Use this for initialization
	void Start () {

	}

    void OnDestroy() {
        mSelf   =   null;
    }

    void UnusableAllItemsBtn() {
        mItemCS1.SetBtnUsable(false);
        mItemCS2.SetBtnUsable(false);
        mItemCS3.SetBtnUsable(false);
        mItemCS4.SetBtnUsable(false);
        mItemCS5.SetBtnUsable(false);
        mItemCS6.SetBtnUsable(false);
        mItemCS7.SetBtnUsable(false);
    }

    /// <summary>
    /// A claim from a fixed package item always requests the login reward with value 1; the receive
    /// response closes the waiting window again.
    /// </summary>
    void ReceiveReward(DHRewardLoginPackageItem item) {
        mCurrRecvItem           =   item;
        mCurrRecvLoginItem      =   null;
        DHRewardWindow.ReceiveNormalReward(DHRewardWindow.NormalRewardType.E_TYPE_LOGIN, 1);

        DHUtils.OpenHalfWaitingWindow(null);
    }

    /// <summary>
    /// A claim from a dynamic row requests the login reward for that row's type value and remembers
    /// the row, so the success branch can mark it as received.
    /// </summary>
    void ReceiveReward(DHRewardGrowUpItem item) {
        mCurrRecvLoginItem      =   item;
        DHUtils.OpenHalfWaitingWindow(null);

        DHRewardWindow.ReceiveNormalReward(DHRewardWindow.NormalRewardType.E_TYPE_LOGIN, item.mTypeValue);
    }

    /// <summary>
    /// DestroyImmediate removes the rows in the same frame, so a rebuild that follows does not
    /// overlap old rows; the count resets to zero along with the list.
    /// </summary>
    void ClearAllDynamicGoList() {
        foreach (GameObject go in mDynamicGoList) {
            DestroyImmediate(go);
        }
        mDynamicGoList.Clear();
        mItemCount  =   0;
    }

    /// <summary>
    /// Rows are made only for entries with rewardType 1. p counts created rows and sets the
    /// 174-unit spacing, while the name uses the source index i padded to five digits (7 becomes
    /// 00007), so names compare in entry order.
    /// </summary>
    void _Show(Cmd.HallRspForGetNormalRewardInfo info) {
        int     needToScrollIndex    =   -1;

        // Old rows are removed and the panel is returned to its start before building, so a
        // repeated Show replaces the list rather than appending to it.
        ClearAllDynamicGoList();
        mDragPanel.transform.localPosition      =   mOrgPos;
        mDragPanel.GetComponent<UIPanel>().clipRange    =   mPanelOrgClipRange;

        if (null != info.infoArr) {
            int     p       =   0;
            int     n       =   info.infoArr.Count;
            for (int i = 0; i < n; i++) {
                Cmd.RewardInfo rewardItem   =   info.infoArr[i];
                if (rewardItem.rewardType == 1) {
                    GameObject go           =   (GameObject)Instantiate(Resources.Load("Prefabs/Reward/GrowUpRewardItem"));
                    if (null != go) {
                        go.transform.parent         =   mDragPanel.transform;
                        go.transform.localScale     =   Vector3.one;
                        // Rows stack downward: row 0 sits at y 0 and row 2 at y -348.
                        go.transform.localPosition  =   new Vector3(0, -p * 174, -1);
                        go.name                     =   string.Format("{0:D5}", i);
                        p++;

                        DHRewardGrowUpItem  cs      =   go.GetComponent<DHRewardGrowUpItem>();
                        if (null != cs) {
                            cs.GenRewardItem(rewardItem, DHRewardWindow.SpecialRewardType.E_TYPE_LOGIN, 0);
                            cs.mDlgReceiveReward    =   new DHRewardGrowUpItem.OnReceiveReward(ReceiveReward);
                        }
                        mDynamicGoList.Add(go);

                        // Records a row index, not a source index: for entries of types 2, 1, 1
                        // where the last has state 1, the value becomes 1.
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
    /// Ignores a null message or a missing instance.
    /// </summary>
    public static void Show(Cmd.HallRspForGetNormalRewardInfo info) {
        if (null != mSelf && null != info) {
            mSelf._Show(info);
        }
    }
    
    /// <summary>
    /// Scrolls so the given row is at the top, clamped so the last three rows still fill the view.
    /// It does nothing with three or fewer rows or for an index of 0 or below. Example with 10
    /// rows: index 2 leaves 8 rows below, so y = 348; index 8 leaves 2, so y = (10 - 3) * 174 =
    /// 1218.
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
        // The panel moves up by y while the clip center moves down by y, so the clipped window
        // stays fixed on screen and only the content shifts.
        mDragPanel.transform.localPosition      =   new Vector3(mOrgPos.x, mOrgPos.y + y, mOrgPos.z);
        mDragPanel.GetComponent<UIPanel>().clipRange        =   new Vector4(mPanelOrgClipRange.x, mPanelOrgClipRange.y - y, mPanelOrgClipRange.z, mPanelOrgClipRange.w);
    }

    /// <summary>
    /// Returns a row's local position, or zero for an index outside the built rows.
    /// </summary>
    Vector3 GetItemPos(int index) {
        Vector3     pos     =   Vector3.zero;

        if (index < mItemCount && index >= 0) {
            return mDynamicGoList[index].transform.localPosition;
        }

        return  pos;
    }

    /// <summary>
    /// Builds ten entries of rewardType 1 with state 0, shows them and scrolls to row 8. _Show
    /// resets mItemCount, so the count the scroll uses comes from the rows _Show builds.
    /// </summary>
    void TestCase_Show() {
        Cmd.HallRspForGetNormalRewardInfo   info    =   new Cmd.HallRspForGetNormalRewardInfo();
        for (int i = 0; i < 10; i++) {
            Cmd.RewardInfo rewardItem   =   new Cmd.RewardInfo();
            rewardItem.rewardType       =   1;
            rewardItem.typeValue        =   i + 1;
            rewardItem.state            =   0;
            info.infoArr.Add(rewardItem);

            Cmd.RewardInfo.RewardItem item  =   new Cmd.RewardInfo.RewardItem();
            item.bagItem                    =   new Cmd.BagItem();
            item.bagItem.ser_id             =   i;
            rewardItem.itemArr.Add(item);

            mItemCount++;
        }
        _Show(info);

        RepostionByIndex(8);
    }

    /// <summary>
    /// Replies are ignored unless the reward window's current tab is login.
    /// </summary>
    void NetworkMsgProc(MsgNode node) {
        MsgNode.E_CMD   msgType     =   (MsgNode.E_CMD)(node.msgType);

        if (DHRewardWindow.mCurrWindow != DHRewardWindow.WindowType.E_TYPE_LOGIN) {
            return;
        }
        Cmd.HallRspForRecvReward    ack ;
        switch (msgType) {
            case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_RECEIVE_REWARD_5850:
                // The waiting window opened by a claim closes on every receive response, success
                // or not.
                DHUtils.CloseHalfWaitingWindow();
                ack     =   new Cmd.HallRspForRecvReward();
                DHAppManager.ProtoBufDeserialize<Cmd.HallRspForRecvReward>(ack, node.msg);
                // On code 267 the in-flight row is set to state -1, its button is refreshed and
                // the review panel lists its rewards. A claim from a fixed package item leaves
                // mCurrRecvLoginItem null, so nothing is updated in that case.
                if (null != ack.msg && 267 == ack.msg.code) {      // 发送成功
                    if (null != mCurrRecvLoginItem) {
                        mCurrRecvLoginItem.mState                       =   -1;
                        mCurrRecvLoginItem.UpdateButtonState();
                        DHRewardWindow.mRewardReviewPanelCS.Show(mCurrRecvLoginItem.mCurrRewardInfo, Localization.GetValue("RECEIVE_REWARD_SUCCESSFUL_TITLE"),
                                                                Localization.GetValue("RECEIVE_REWARD_SUCCESSFUL_DESC"));
                    }
                } else if (null != ack.msg) {
                    // Code 226 shows the bag-full text, 288 shows the server's own message, and
                    // any other code is used as a localization key.
                    if (226 == ack.msg.code) {
                        DHNewPrompt.AddPrompt(Localization.GetValue("BAG_IS_FULL"));
                    } else if (ack.msg.code == 288){
                        DHNewPrompt.AddPrompt(ack.msg.msg);
                    }else{
                        DHNewPrompt.AddPrompt(Localization.GetValue(ack.msg.code.ToString()));
                    }
                }
                break;
        }
    }
}

/*
 * Drives the activity rewards tab. From a server reward list it builds one scrolling row for each
 * rank, PvP or guild entry (reward types 2, 3 and 4) and scrolls the list so the first claimable
 * row sits at the top. SetInfo separately sets which of the three category buttons are usable and
 * keeps each category's item list. A row's claim callback records the row and category before
 * sending the request. The network handler then marks that row claimed and opens the reward review
 * panel, or shows a prompt chosen by the error code. Replies are ignored while the reward window
 * shows another tab.
 */
using UnityEngine;
using System.Collections.Generic;

public class DHRewardActivityPanel:MonoBehaviour {
    public GameObject mRankBtn;                         //排行荣誉 
    public GameObject mPvpBtn;                             //演武荣誉 
    public GameObject mGuildBtn;                        //公会荣誉 
    public GameObject mDragPanel;                       
    public GameObject mNoneRewardPanel;                 //暂无奖励面板
    private int mRankValue;//排行名次
    private int mPvpCountOfDay;//演武战绩
    private int mGuildCountOfOnline;//公会战绩
    private static DHRewardActivityPanel mSelf;
    private DHRewardGrowUpItem mCurrRecvItem;

    private int mItemCount = 0;                         //当前有几个按钮
    private DHRewardWindow.NormalRewardType currRecevieType;//当前请求的领奖类型
    /// <summary>
    /// SetInfo fills these lists, replacing each with the server's list rather than appending to
    /// it.
    /// </summary>
    List<Cmd.RewardInfo.RewardItem> mRankItemArr = new List<Cmd.RewardInfo.RewardItem>();
    List<Cmd.RewardInfo.RewardItem> mPvpItemArr = new List<Cmd.RewardInfo.RewardItem>();
    List<Cmd.RewardInfo.RewardItem> mGuildItemArr = new List<Cmd.RewardInfo.RewardItem>();//道具数组信息

    void OnEnable() {
        Messenger.AddListener<MsgNode>("Network", NetworkMsgProc);
        // "CloseAllPanel" destroys the generated rows.
        Messenger.AddListener("CloseAllPanel", CloseProc);

    }
    void OnDisable() {
        Messenger.RemoveListener<MsgNode>("Network", NetworkMsgProc);
        Messenger.RemoveListener("CloseAllPanel", CloseProc);

    }

    /// <summary>
    /// Rows built by _Show, destroyed together by ClearAllDynamicGoList.
    /// </summary>
    List<GameObject> mDynamicGoList = new List<GameObject>();

    /// <summary>
    /// Awake takes the drag panel's original position and clip range so _Show can undo an earlier
    /// scroll before building new rows.
    /// </summary>
    Vector3 mOrgPos = Vector3.zero;

    Vector4 mPanelOrgClipRange = Vector4.zero;

    void CloseProc() {
        ClearAllDynamicGoList();
    }

    UIGrid mGridCS;
    void Awake() {
        mOrgPos = this.mDragPanel.transform.localPosition;
        mGridCS = mDragPanel.GetComponent<UIGrid>();
        mPanelOrgClipRange = mDragPanel.GetComponent<UIPanel>().clipRange;
        mSelf = this;
    }

    void OnDestroy() {
        mSelf = null;
    }

    void UnusableAllItemsBtn() {
        DHUtils.SetUIImageButtonUsable(mRankBtn, false);
        DHUtils.SetUIImageButtonUsable(mPvpBtn, false);
        DHUtils.SetUIImageButtonUsable(mGuildBtn, false);
    }
    public void SetInfo(Cmd.HallRspForGetNormalRewardInfo info) {
        // All three buttons start disabled, and a button is enabled only when infoArr has an entry
        // of its type. If several entries share a type, the last one's items are kept.
        UnusableAllItemsBtn();
        if (info!=null&&info.infoArr!=null&&info.infoArr.Count>0)
        {
            foreach (var item in info.infoArr)
            {
                if (item.rewardType == 2)
                {
                    mRankItemArr = item.itemArr;
                    DHUtils.SetUIImageButtonUsable(mRankBtn, true);
                }
                else if (item.rewardType == 3)
                {
                    mPvpItemArr = item.itemArr;
                    DHUtils.SetUIImageButtonUsable(mPvpBtn, true);
                }
                else if (item.rewardType == 4)
                {
                    mGuildItemArr = item.itemArr;
                    DHUtils.SetUIImageButtonUsable(mGuildBtn, true);
                }
            }
        }
    }

    void ClearAllDynamicGoList ()
    {
        foreach (var go in mDynamicGoList) {
            // DestroyImmediate removes each row at once, so old rows are gone before _Show adds
            // new ones in the same call.
            Object.DestroyImmediate(go);
        }
        mDynamicGoList.Clear();
    }

    void RepostionByIndex(int index)
    {
        // index counts rows from 0. With three or fewer rows, index 0, or an index past the row
        // count, the panel stays where it is.
        if (mItemCount<=3 || index>mItemCount || index<=0) {
            return;
        }
        float offsetY = 0;
        // Rows are 174 units apart. The row at index goes to the top unless fewer than three rows
        // follow it; then the last three rows fill the view. With 6 rows, index 2 gives 6-2=4 ≥ 3
        // and offset 348, and index 5 gives 1 < 3 and offset (6-3)*174 = 522.
        if (mItemCount - index >= 3) {
            offsetY = 174 * index;
        }
        else {
            offsetY = (mItemCount - 3) * 174;
        }
        mDragPanel.transform.localPosition = new Vector3(mOrgPos.x, mOrgPos.y + offsetY,mOrgPos.z);
        // The clip range moves down by the same amount the panel moves up, so the visible area
        // stays in place while the content scrolls.
        mDragPanel.GetComponent<UIPanel>().clipRange = new Vector4(mPanelOrgClipRange.x, mPanelOrgClipRange.y - offsetY, mPanelOrgClipRange.z, mPanelOrgClipRange.w);
    }
    public static void Show(Cmd.HallRspForGetNormalRewardInfo info){
        // Does nothing while no panel instance is registered or when info is null.
        if(mSelf!=null&&info!=null){
            mSelf._Show(info);
        }
    }

    void _Show(Cmd.HallRspForGetNormalRewardInfo info){
        int firstCanIndex = - 1;
        bool isSet = false;
        mNoneRewardPanel.SetActive(false);        //先关闭空面板

        ClearAllDynamicGoList();
        mItemCount = 0;

        // The scroll is reset before building because RepostionByIndex offsets from these original
        // values.
        mDragPanel.transform.localPosition = mOrgPos;
        mDragPanel.GetComponent<UIPanel>().clipRange = mPanelOrgClipRange;

        if (info.infoArr != null) {
            // j counts only rows actually created, so positions stay contiguous when entries of
            // other types or failed prefab loads are skipped. go.name uses i, the entry's index in
            // infoArr, padded to five digits (entry 3 → "00003").
            int j = 0;
            for (int i = 0, alen = info.infoArr.Count; i < alen; ++i) {
                Cmd.RewardInfo iter = info.infoArr[i];
                if (iter.rewardType == 2) {
                    // isSet becomes true on a matching type even if the prefab fails to load; in
                    // that case the empty panel stays hidden with no row.
                    isSet = true;
                    GameObject go = Object.Instantiate(Resources.Load("Prefabs/Reward/GrowUpRewardItem")) as GameObject;
                    if (go != null) {
                        go.transform.parent = mDragPanel.transform;
                        go.transform.localScale = Vector3.one;
                        go.transform.localPosition = new Vector3(0, -j * 174, -1);
                        go.name = string.Format("{0:D5}", i);

                        ++j;
                        DHRewardGrowUpItem ctrl = go.GetComponent<DHRewardGrowUpItem>();
                        if (ctrl != null) {
                            ctrl.GenRewardItem(iter, DHRewardWindow.SpecialRewardType.E_TYPE_RANK, 0);
                            ctrl.mDlgReceiveReward = ReceiveRankReward;
                        }
                        mDynamicGoList.Add(go);
                        // Keeps the row number of the first entry with state 1; j - 1 is the row
                        // just added.
                        if (iter.state == 1 && firstCanIndex == -1) {
                            firstCanIndex = j - 1;
                        }

                        ++mItemCount;
                    }
                }
                else if(iter.rewardType == 3) {
                    // Same row setup as the rank branch, with the PvP type and claim callback.
                    isSet = true;
                    GameObject go = Object.Instantiate(Resources.Load("Prefabs/Reward/GrowUpRewardItem")) as GameObject;
                    if (go != null) {
                        go.transform.parent = mDragPanel.transform;
                        go.transform.localScale = Vector3.one;
                        go.transform.localPosition = new Vector3(0, -j * 174, -1);
                        go.name = string.Format("{0:D5}", i);

                        ++j;
                        DHRewardGrowUpItem ctrl = go.GetComponent<DHRewardGrowUpItem>();
                        if (ctrl != null) {
                            ctrl.GenRewardItem(iter, DHRewardWindow.SpecialRewardType.E_TYPE_PVP, 0);
                            ctrl.mDlgReceiveReward = ReceivePvpReward;
                        }
                        mDynamicGoList.Add(go);
                        if (iter.state == 1 && firstCanIndex == -1) {
                            firstCanIndex = j - 1;
                        }

                        ++mItemCount;
                    }
                }
                else if (iter.rewardType == 4) {
                    // Same row setup again, with the guild type and claim callback.
                    isSet = true;
                    GameObject go = Object.Instantiate(Resources.Load("Prefabs/Reward/GrowUpRewardItem")) as GameObject;
                    if (go != null) {
                        go.transform.parent = mDragPanel.transform;
                        go.transform.localScale = Vector3.one;
                        go.transform.localPosition = new Vector3(0, -j * 174, -1);
                        go.name = string.Format("{0:D5}", i);

                        ++j;
                        DHRewardGrowUpItem ctrl = go.GetComponent<DHRewardGrowUpItem>();
                        if (ctrl != null) {
                            ctrl.GenRewardItem(iter, DHRewardWindow.SpecialRewardType.E_TYPE_GUILD, 0);
                            ctrl.mDlgReceiveReward = ReceiveGuildReward;
                        }
                        mDynamicGoList.Add(go);
                        if (iter.state == 1 && firstCanIndex == -1) {
                            firstCanIndex = j - 1;
                        }

                        ++mItemCount;
                    }
                }
            }
        }

        if (!isSet) {
            mNoneRewardPanel.SetActive(true);        //没有奖励时显示空面板
        }

        if (firstCanIndex != -1) {
            RepostionByIndex(firstCanIndex);
        }
    }//_show

    private void ReceiveRankReward(DHRewardGrowUpItem item)
    {
        // The reply handler updates this row, so a second claim sent before the reply arrives
        // overwrites the pending row and category.
        mCurrRecvItem = item;
        currRecevieType=DHRewardWindow.NormalRewardType.E_TYPE_RANK;
        DHUtils.OpenHalfWaitingWindow(null);
        DHRewardWindow.ReceiveNormalReward(DHRewardWindow.NormalRewardType.E_TYPE_RANK, item.mTypeValue);
    }
    private void ReceivePvpReward(DHRewardGrowUpItem item)
    {
        mCurrRecvItem = item;
        currRecevieType=DHRewardWindow.NormalRewardType.E_TYPE_PVP;
        DHUtils.OpenHalfWaitingWindow(null);
        DHRewardWindow.ReceiveNormalReward(DHRewardWindow.NormalRewardType.E_TYPE_PVP, item.mTypeValue);
    }
    private void ReceiveGuildReward(DHRewardGrowUpItem item)
    {
        mCurrRecvItem = item;
        currRecevieType=DHRewardWindow.NormalRewardType.E_TYPE_GUILD;
        DHUtils.OpenHalfWaitingWindow(null);
        DHRewardWindow.ReceiveNormalReward(DHRewardWindow.NormalRewardType.E_TYPE_GUILD, item.mTypeValue);
    }

    void NetworkMsgProc(MsgNode node) {
        MsgNode.E_CMD cmd = (MsgNode.E_CMD)node.msgType;
        // Replies are handled only while the reward window shows the activity tab.
        if (DHRewardWindow.mCurrWindow != DHRewardWindow.WindowType.E_TYPE_ACTIVITY) {
            return;
        }
        switch (cmd) {
            case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_RECEIVE_REWARD_5850: {
                    DHUtils.CloseHalfWaitingWindow();
                    Cmd.HallRspForRecvReward msg =new Cmd.HallRspForRecvReward();
                    DHAppManager.ProtoBufDeserialize<Cmd.HallRspForRecvReward>(msg, node.msg);
                    if (msg.msg != null) {
                        // Code 267 is treated as success, and every category does the same: the
                        // row's state becomes -1, its button is refreshed, and the review panel
                        // shows that row's reward info.
                        if (msg.msg.code == 267) {
                            switch (currRecevieType) {
                                case DHRewardWindow.NormalRewardType.E_TYPE_PVP:
                                mCurrRecvItem.mState=-1;
                                mCurrRecvItem.UpdateButtonState();
                                DHRewardWindow.mRewardReviewPanelCS.Show(
                                    mCurrRecvItem.mCurrRewardInfo,
                                    Localization.GetValue("RECEIVE_REWARD_SUCCESSFUL_TITLE"),
                                    Localization.GetValue("RECEIVE_REWARD_SUCCESSFUL_DESC"));
                                    break;
                                case DHRewardWindow.NormalRewardType.E_TYPE_RANK:
                                mCurrRecvItem.mState=-1;
                                mCurrRecvItem.UpdateButtonState();
                                DHRewardWindow.mRewardReviewPanelCS.Show(
                                    mCurrRecvItem.mCurrRewardInfo,
                                    Localization.GetValue("RECEIVE_REWARD_SUCCESSFUL_TITLE"),
                                    Localization.GetValue("RECEIVE_REWARD_SUCCESSFUL_DESC"));
                                    break;
                                case DHRewardWindow.NormalRewardType.E_TYPE_GUILD:
                                mCurrRecvItem.mState=-1;
                                mCurrRecvItem.UpdateButtonState();
                                DHRewardWindow.mRewardReviewPanelCS.Show(
                                    mCurrRecvItem.mCurrRewardInfo,
                                    Localization.GetValue("RECEIVE_REWARD_SUCCESSFUL_TITLE"),
                                    Localization.GetValue("RECEIVE_REWARD_SUCCESSFUL_DESC"));
                                    break;
                            }                            
                        }
                        else {
                            // 226 shows the bag-full text, 288 shows the message text from the
                            // reply, and other codes are used as localization keys.
                            if (msg.msg.code == 226) {
                                DHNewPrompt.AddPrompt(Localization.GetValue("BAG_IS_FULL"));
                            } else if (msg.msg.code == 288) {
                                DHNewPrompt.AddPrompt(msg.msg.msg);
                            } else {
                                DHNewPrompt.AddPrompt(Localization.GetValue("" + msg.msg.code));
                            }
                        }
                    }
                }
                break;
        }
    }//networkProc
}//class

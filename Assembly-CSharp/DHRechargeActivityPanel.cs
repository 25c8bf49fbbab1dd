/*
 * Fills a scrollable panel with one reward row for each entry of a recharge activity and reacts
 * when a row's reward is claimed. Awake saves the drag panel's position and clip range. Show
 * destroys earlier rows, restores that baseline, stacks new rows 174 units apart, and scrolls to
 * the first claimable row through RepostionByIndex. Each row's claim callback is routed to
 * ReceiveReward.
 */
using UnityEngine;
using System.Collections.Generic;

public class DHRechargeActivityPanel : MonoBehaviour
{
    public GameObject mDragPanel;

    /// <summary>
    /// Rows created by Show; they are destroyed with DestroyImmediate at the start of the next
    /// Show.
    /// </summary>
    List<GameObject> mDynamicGoList = new List<GameObject>();
    int mItemCount = 0;
    Vector3 mOrgPos = Vector3.zero;
    Vector4 mPanelOrgClipRange = Vector4.zero;
    int mActivityId = 0;

	// Use this for initialization
    void Awake()
    {
        mOrgPos = mDragPanel.transform.localPosition;
        mPanelOrgClipRange = mDragPanel.GetComponent<UIPanel>().clipRange;
    }

    void ClearAllDynamicGoList()
    {
        foreach(GameObject go in mDynamicGoList)
        {
            DestroyImmediate(go);
        }

        mDynamicGoList.Clear();
    }

    void EnterRechargeWindow()
    {
        Messenger.Broadcast("DELEGATE_NAME_CLOSE_ALL_WINDOW");
        Messenger.Broadcast("ShowRechargeWindow");
    }

    void ReceiveReward(DHRewardGrowUpItem item)
    {
        // State 0 opens a dialog whose recharge button closes all windows and opens the recharge
        // window.
        if (item.mState == 0)
        {
            DHUtils.OpenQueryCheckBoxWindow(EnterRechargeWindow, null, null, Localization.GetValue("TIP"), Localization.GetValue("GOTO_RECHARGE_HINTS_1"), false, false, true, Localization.GetValue("RECHARGE"), null, null);
            return;
        }

        // State 1 builds a claim request from the activity id and the row's reward id, type and
        // value; other states do nothing.
        if (item.mState == 1)
        {
            Cmd.ReceiveRechargeActivityRewardReq req = new Cmd.ReceiveRechargeActivityRewardReq();
            req.actId = mActivityId;
            req.rewardId = item.mRewardId;
            req.rewardType = item.mRewardType;
            req.typeValue = item.mTypeValue;
        }
    }

    public void Show(Cmd.RechargeAcitivityData.Info info)
    {
        int selectItemIndex = -1;
        mActivityId = info.actId;
        ClearAllDynamicGoList();
        mDragPanel.transform.localPosition = mOrgPos;
        mDragPanel.GetComponent<UIPanel>().clipRange = mPanelOrgClipRange;

        if(info.rewardInfoArr != null)
        {
            int itemIndex = 0;
            // i indexes the source array and names the row, while itemIndex counts only rows that
            // were instantiated and sets their position, so rows stay evenly spaced if a prefab
            // load fails.
            for(int i = 0, count = info.rewardInfoArr.Count; i < count; ++i)
            {
                Cmd.RewardInfo rewardInfo = info.rewardInfoArr[i];
                GameObject rewardItemGo = (GameObject)Instantiate(Resources.Load("Prefabs/Reward/GrowUpRewardItem"));
                if (rewardItemGo != null)
                {
                    rewardItemGo.transform.parent = mDragPanel.transform;
                    rewardItemGo.transform.localScale = Vector3.one;
                    rewardItemGo.transform.localPosition = new Vector3(0, -itemIndex * 174, -1);
                    rewardItemGo.name = string.Format("{0:D5}", i);
                    ++itemIndex;
                    DHRewardGrowUpItem dhRewardGrowUpItem = rewardItemGo.GetComponent<DHRewardGrowUpItem>();
                    if (dhRewardGrowUpItem != null)
                    {
                        dhRewardGrowUpItem.GenRewardItem(rewardInfo, DHRewardWindow.SpecialRewardType.E_TYPE_RECHARGE_ACTIVITY);
                        dhRewardGrowUpItem.mDlgReceiveReward = ReceiveReward;
                    }
                    mDynamicGoList.Add(rewardItemGo);

                    // Remembers the first row whose reward state is 1 as the scroll target.
                    if (rewardInfo.state == 1 && selectItemIndex == -1)
                    {
                        selectItemIndex = itemIndex - 1;
                    }

                    ++mItemCount;
                }
            }
        }

        if (selectItemIndex != -1)
        {
            RepostionByIndex(selectItemIndex);
        }
    }

    void RepostionByIndex(int index)
    {
        // No scrolling happens when there are three or fewer items, for index 0 (already at the
        // top), or for an index past the item count.
        if (mItemCount <= 3 || index > mItemCount || index <= 0)
        {
            return;
        }

        float moveDistance = 0.0f;
        // Scrolls so the target row sits on top, but never past the last three: with 6 items,
        // index 2 moves 348, and index 4 clamps to (6 - 3) * 174 = 522.
        if (mItemCount - index >= 3)
        {
            moveDistance = 174 * index;
        }
        else
        {
            moveDistance = (mItemCount - 3) * 174;
        }

        // Raising the panel and lowering its clip center by the same amount keeps the visible area
        // in place while the rows move up.
        mDragPanel.transform.localPosition = new Vector3(mOrgPos.x, mOrgPos.y + moveDistance, mOrgPos.z);
        mDragPanel.GetComponent<UIPanel>().clipRange = new Vector4(mPanelOrgClipRange.x, mPanelOrgClipRange.y - moveDistance, mPanelOrgClipRange.z, mPanelOrgClipRange.w);
    }
}

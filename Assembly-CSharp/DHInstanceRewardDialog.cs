/*
 * Shows the reward list for the scene currently selected in the instance map window. Item objects
 * created for an earlier showing are destroyed first. Closing the dialog hides its root, clears
 * the items and asks the battle mode panel, if one exists, to refresh its rewards count label.
 */
using System.Collections.Generic;
using UnityEngine;

public class DHInstanceRewardDialog : MonoBehaviour
{
    public GameObject mRoot;

    public GameObject mRewardTemplate;

    public UIDraggablePanel mDraggablePanel;

    public UITable mGird;

    [HideInInspector]
    private List<Cmd.SenceRewardsInfo> mRewardsDataList;

    private List<GameObject> mRewardsItemList = new List<GameObject>();

    private float mSpaceX = 140f;

    private float mSpaceY = 190f;

    private float mOffsetX = -15f;

    private float mOffsetY = -90f;

    public bool IsShow()
    {
        return mRoot.activeSelf;
    }

    public void ShowDialog()
    {
        // The root becomes visible before the null check, so the dialog still shows when the scene
        // has no rewards list.
        mRoot.SetActive(true);
        mRewardsDataList = InstanceMapWindowMain.mStaInstanceMapWindowSelf.mCurrSenceInfo.rewards;
        if (mRewardsDataList == null)
        {
            return;
        }
        ClearItems();
        for (int i = 0; i < mRewardsDataList.Count; i++)
        {
        }
        mGird.repositionNow = true;
    }

    public void HideDialog()
    {
        OnClose();
    }

    /// <summary>
    /// Uses DestroyImmediate so old items are gone right away, before the table is repositioned.
    /// </summary>
    private void ClearItems()
    {
        if (mRewardsItemList == null)
        {
            return;
        }
        for (int i = 0; i < mRewardsItemList.Count; i++)
        {
            Object.DestroyImmediate(mRewardsItemList[i]);
        }
        mRewardsItemList.Clear();
    }

    private void OnClose()
    {
        if (DHBattleModePanel.mSelf != null)
        {
            DHBattleModePanel.mSelf.RefreshRewardsCountLabel();
        }
        mRoot.SetActive(false);
        ClearItems();
    }

    private void BgColliderOnClick()
    {
        OnClose();
    }
}

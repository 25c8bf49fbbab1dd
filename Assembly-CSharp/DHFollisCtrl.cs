/*
 * Controls a window that lists server-provided entries as model buttons, shows one detail page and
 * handles reward claims. Enabling the component opens it: the root is shown, old buttons and page
 * are cleared, a waiting window opens and an info request is sent; disabling closes it and clears
 * everything. Info data passed to executeData is cached with a timestamp for 30 seconds and
 * rebuilds the buttons. Each rebuild also republishes the summed count through totalNewAmount.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class DHFollisCtrl : MonoBehaviour
{

    public enum MODEL
    {
        NONE = 0,
        Online = 1,
        Login = 2,
        Recharge = 3

    };

    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so Self is null once the instance is destroyed.
    /// </summary>
    private static DHFollisCtrl mSelf;

    public static DHFollisCtrl Self
    {
        get { return DHFollisCtrl.mSelf; }
    }

    private int mTotalNewAmount;
    public int totalNewAmount
    {
        get { return mTotalNewAmount; }
        // Every assignment broadcasts the value, even when it is unchanged.
        set
        {
            mTotalNewAmount = value;
            Messenger.Broadcast<int>("DELEGATE_NAME_FOLLIS_UPDATE_NEW_AMOUNT", mTotalNewAmount);
        }
    }

    public Transform root;
    public DHRewardedReviewPanel rewardReviewPanel;

    public UIDraggablePanel draggablePanelModelButtons;
    public UITable tableModelButtons;
    public GameObject templateModelButton;
    public List<DHFollisModelBtn> modelButtons = new List<DHFollisModelBtn>();

    public DHFollisPageCommon commonPage;

    private bool isStarted = false;

    /// <summary>
    /// Starts at -100 so the cache is invalid before any data arrives; ResetDataValid puts it back
    /// to that value.
    /// </summary>
    private float m_ModelsDataTime = -100.0f;
    private const float _MAX_PAGE_DATA_TIME_VALID = 30.0f;
    private Cmd.RspFollisInfo m_ModelsData = null;
    public List<Cmd.BagItem> awardItemList = new List<Cmd.BagItem>();

    void Awake()
    {
        mSelf = this;
        commonPage.gameObject.SetActive(false);

        isStarted = true;
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnEnable()
    {
        if (!isStarted)
            return;

        OnOpen();
    }

    void OnDisable()
    {
        if (!isStarted)
            return;

        OnClosed();
    }

    void OnDestroy()
    {
        mSelf = null;
    }

    #region Public Functions

    /// <summary>
    /// On Open
    /// </summary>
    public void OnOpen()
    {
        root.gameObject.SetActive(true);

        commonPage.ClearAll();

        ClearModelButtons();
        //Refresh UI

        //Get all models: online,login,recharge

        DHUtils.OpenHalfWaitingWindow("");
        DHMain.App.SendNetworkMsg<int>(MsgNode.E_CMD.E_LC_MSG_HALL_REQ_FOLLIS_INFO,0);
    }

    #endregion

    #region Private Functions

    private void OnClosed()
    {
        ResetDataValid();
        Messenger.Broadcast("CloseReviewPanel");
        Messenger.Broadcast("HideTipControl");

        // Closing always leaves the bag marked as being in the hall window.
        if (HallWindowMain.m_staBagInWitchWindow != HallWindowMain.E_BagWindow.HALL)
        {
            HallWindowMain.m_staBagInWitchWindow = HallWindowMain.E_BagWindow.HALL;
        }

        ClearPages();
        ClearModelButtons();

        root.gameObject.SetActive(false);
    }

    /// <summary>
    /// 清理因活跃度模块
    /// </summary>
    private void ClearModelButtons()
    {
        // Buttons are destroyed at once so the Reposition below already sees the emptied table.
        for (int i = 0; i < modelButtons.Count; ++i)
        {
            DestroyImmediate(modelButtons[i].gameObject);
        }
        modelButtons.Clear();

        tableModelButtons.Reposition();
    }

    private void ClearPages()
    {
        commonPage.ClearAll();

        commonPage.gameObject.SetActive(false);
    }

    private void OnCloseBagItemTip()
    {
        Messenger.Broadcast("CloseReviewPanel");
        Messenger.Broadcast("HideTipControl");
    }

    /// <summary>
    /// refresh models
    /// </summary>
    private void RefreshModelsByInfo(Cmd.RspFollisInfo info)
    {
        if(info != null)
        {
            int fee = 0;
            // The summed feeTimes becomes the new total, so entries with 2, 0 and 3 give 5; this
            // runs even when the window is hidden.
            for(int i=0;i<info.follis.Count;++i)
            {
                fee += info.follis[i].feeTimes;
            }

            totalNewAmount = fee;
        }

        // With the root hidden only the total is updated; buttons and page are left as they are.
        if (!root.gameObject.activeSelf)
            return;

        ClearPages();
        ClearModelButtons();

        // Empty or missing data leaves the window with no buttons and no page.
        if (info == null || info.follis == null || info.follis.Count <= 0)
            return;


        GameObject instance;
        for (int i = 0; i < info.follis.Count; ++i)
        {
            instance = Instantiate(templateModelButton) as GameObject;
            instance.transform.parent = tableModelButtons.transform;
            instance.transform.localScale = Vector3.one;
            instance.transform.localPosition = Vector3.zero;
            instance.SetActive(true);
            instance.name = i.ToString();

            DHFollisModelBtn btn = instance.GetComponent<DHFollisModelBtn>();
            if (btn != null)
            {
                btn.SetInfo(info.follis[i]);
                modelButtons.Add(btn);
            }
        }

        tableModelButtons.Reposition();

        if(modelButtons.Count > 0)
        {
            modelButtons[0].Active();
        }

        
        // Clipping is recomputed one frame later, after the table has laid out the new buttons.
        StartCoroutine(IEDelayResetClipping());
    }

    /// <summary>
    /// delay reset clipping
    /// </summary>
    IEnumerator IEDelayResetClipping()
    {
        yield return null;

        draggablePanelModelButtons.repositionClipping = true;
    }

    /// <summary>
    /// refresh page
    /// </summary>
    private void RefreshFolliPage(Cmd.RspGetFolliInfo pInfo)
    {
        if (pInfo == null)
            return;

        DHFollisListItem.startCounter = false;

        this.commonPage.gameObject.SetActive(true);
        this.commonPage.RefreshData(pInfo);
    }

    #endregion

    #region Public function

    /// <summary>
    /// Cached data is valid for under 30 seconds of real time: received at 50.0 it is still valid
    /// at 79.9 and invalid from 80.0. After ResetDataValid the check fails at any time, since the
    /// difference is always at least 100.
    /// </summary>
    public bool CheckFollisDataAvalid()
    {
        if (m_ModelsData == null)
            return false;

        if (Time.realtimeSinceStartup - m_ModelsDataTime >= _MAX_PAGE_DATA_TIME_VALID)
            return false;

        return true;
    }

    protected void ResetDataValid()
    {
        m_ModelsDataTime = -100.0f;
    }
    #endregion

    //execute data from server
    public void executeData(Cmd.RspFollisInfo pInfo)
    {
        // Stores the data and its arrival time for CheckFollisDataAvalid before rebuilding the
        // buttons.
        m_ModelsData = pInfo;
        m_ModelsDataTime = Time.realtimeSinceStartup;

        RefreshModelsByInfo(pInfo);
    }

    /// <summary>
    /// Page data is passed straight through without caching.
    /// </summary>
    public void executeData(Cmd.RspGetFolliInfo pInfo)
    {
        RefreshFolliPage(pInfo);
    }

    //process the reward result
    public void handleRewardResult(Cmd.RspGetFolliReward pResult)
    {
        if (pResult != null && pResult.msg != null)
        {
            // Code 267 is the success path, but it acts only when awardItemList has items; with an
            // empty list nothing is shown. Any other code shows a prompt whose key is the code
            // number.
            if (pResult.msg.code == 267)
            {
                //pop up the review panel to display the rewarded items
                if (awardItemList != null && awardItemList.Count > 0)
                {
                    rewardReviewPanel.Show(awardItemList, Localization.GetValue("RECEIVE_REWARD_SUCCESSFUL_TITLE"),
                        Localization.GetValue("RECEIVE_REWARD_SUCCESSFUL_DESC"));

                    DHMain.playerFunction.BagPlayerListUpdate(pResult.bag, pResult.player);

                    //refresh the item total number
                    if(pResult.info!=null)
                    {
                        // The returned info is passed to executeData to refresh the window; then
                        // entries whose state is 1 are counted, so states 1, 0, 1 give 2, and the
                        // count goes to the current model button when there is one.
                        executeData(pResult.info);

                        int new_amount = 0;
                        for(int i=0; pResult.info.infoArr != null && i< pResult.info.infoArr.Count;++i)
                        {
                            if (pResult.info.infoArr[i].state == 1)
                                new_amount++;
                        }

                        //refresh tips
                        if (DHFollisModelBtn.current != null)
                            DHFollisModelBtn.current.RefreshNewAmount(new_amount);
                            
                    }
                    
                }
            }
            else
            {
                DHNewPrompt.AddPrompt(Localization.GetValue(pResult.msg.code.ToString()));
            }
        }
    }
}

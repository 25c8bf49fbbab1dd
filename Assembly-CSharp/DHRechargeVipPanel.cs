/*
 * Shows the VIP reward items as a centred, draggable carousel, with a row of page markers and left
 * and right arrows that follow the centred item. Show rebuilds the items from a recharge info
 * message. OnEnable schedules RecenterCurrObj to snap to the player's VIP level. The centring
 * component's finish callback runs RefreshPageNum, which updates the markers, the arrows and
 * mCurrIndex. RecvReward stores the chosen item and sends a claim, and NetworkMsgProc later
 * updates that stored item, so a reply must follow a RecvReward call.
 */
using UnityEngine;
using System.Collections.Generic;
using Cmd;

public class DHRechargeVipPanel : MonoBehaviour
{
    /// <summary>
    /// Number of page markers created, and the exact item count RecenterCurrObj needs before it
    /// will centre anything.
    /// </summary>
    const int CST_MAX_VIP_NUM = 10;

    public GameObject mPageFlagPanel;           // 页码标签的父窗口    
    public GameObject mVipDragPanel;            // 显示vip信息的窗口
    public UIAtlas mRechargeAtlas;              // 图集
    public GameObject mLeftArrow;
    public GameObject mRightArrow;

    UIGrid mGridCS;                             // 信息窗口的grid脚本    
    List<UISprite> mPageSpriteList = new List<UISprite>();
    List<GameObject> mItemList = new List<GameObject>();                    // 存储item的列表
    UICenterOnChild m_centerCS;       
    /// <summary>
    /// Fetched from mVipDragPanel on first access and cached, so Awake can use it directly.
    /// </summary>
    UICenterOnChild centerCS                    // 对居中窗口组件的引用
    {
        get
        {
            if (m_centerCS == null)
            {
                m_centerCS = mVipDragPanel.GetComponent<UICenterOnChild>();
            }
            return m_centerCS;
        }
    }

    bool mNeedUpdate;
    /// <summary>
    /// 当前选择的领奖组件
    /// </summary>
    DHRechargeVipItem mCurrRecvItem;    
    DHRechargeWindow mWindowCS;

    /// <summary>
    /// 当前正在显示的窗口index
    /// </summary>
    int mCurrIndex;      
    
    void Awake()
    {
        mWindowCS = transform.root.GetComponentInChildren<DHRechargeWindow>();
        mGridCS = mVipDragPanel.GetComponent<UIGrid>();

        for (int i = 0; i < CST_MAX_VIP_NUM; i++ )
        {
            UISprite sprite = NGUITools.AddSprite(mPageFlagPanel, mRechargeAtlas, "page_label_bg");
            sprite.name = "page" + i;
            // Markers are spaced 30 units apart from -140, so marker 9 sits at -140 + 9 * 30 =
            // 130.
            sprite.transform.localPosition = new Vector3(-140 + i * 30, 0, -1);
            if (i == 0)
            {
                sprite.spriteName = "page_label_hilited";
            }
            sprite.MakePixelPerfect();
            mPageSpriteList.Add(sprite);
        }

        // Runs after every centring finishes, including ones started by dragging or the arrows, so
        // the markers and arrows track the centred item.
        centerCS.onFinished = RefreshPageNum;
    }

    void OnEnable()
    {
        // Makes the delayed RecenterCurrObj act once for each enable.
        mNeedUpdate = true;
        Messenger.AddListener<MsgNode>("Network", NetworkMsgProc);
        mGridCS.repositionNow = true;
        // The recentre runs 0.2 seconds later, after the grid reposition requested above rather
        // than in the same frame.
        Invoke("RecenterCurrObj", 0.2f);
    }

    void OnDisable()
    {
        Messenger.RemoveListener<MsgNode>("Network", NetworkMsgProc);
    }

    /// <summary>
    /// 领取充值奖励
    /// </summary>
    /// <param name="item"></param>
    public void RecvReward(DHRechargeVipItem item)
    {
        // NetworkMsgProc updates this stored item when the reply arrives, and a second call before
        // then replaces it.
        mCurrRecvItem = item;
        // Closed again in NetworkMsgProc when reply 5890 arrives.
        DHUtils.OpenHalfWaitingWindow(null);
        DHRewardWindow.ReceiveGrowUpReward(mCurrRecvItem.mRewardType, mCurrRecvItem.mTypeValue);
        
    }
  
    /// <summary>
    /// 刷新页码数
    /// 面板居中停止之后，执行刷新页面标签
    /// </summary>
    void RefreshPageNum()
    {
        if (centerCS.centeredObject == null)
        {
            return;
        }
        DHRechargeVipItem item = centerCS.centeredObject.GetComponent<DHRechargeVipItem>();
        if (item == null)
        {
            return;
        }
        foreach (UISprite sprite in mPageSpriteList)
        {
            // The marker whose list position equals the item's zero-based mIndex is highlighted,
            // so the VIP 3 item (mIndex 2) lights marker 2.
            if (mPageSpriteList.IndexOf(sprite) == item.mIndex)
            {
                sprite.spriteName = "page_label_hilited";
            }
            else
            {
                sprite.spriteName = "page_label_bg";
            }
            sprite.MakePixelPerfect();
        }

        mCurrIndex = item.mIndex;
        // Index 0 hides the left arrow and index 9, the last marker, hides the right one.
        if (item.mIndex == 0)
        {
            mLeftArrow.SetActive(false);
            mRightArrow.SetActive(true);
        }
        else if (item.mIndex == 9)
        {
            mLeftArrow.SetActive(true);
            mRightArrow.SetActive(false);
        }
        else
        {
            mLeftArrow.SetActive(true);
            mRightArrow.SetActive(true);
        }


    }

    void RecenterCurrObj()
    {
        if (mNeedUpdate)
        {
            mNeedUpdate = false;
            // Needs exactly 10 items and a VIP level of at most 10; otherwise it shows an error
            // dialog and does not centre.
            if (mItemList.Count == CST_MAX_VIP_NUM && DHMain.playerFunction.VipLv <= CST_MAX_VIP_NUM)
            {
                // List positions follow info.vipArr order. Level 0 picks position 0, level 10
                // picks position 9, and any other level n picks position n, so level 3 centres
                // mItemList[3].
                if (DHMain.playerFunction.VipLv == 0)
                {
                    centerCS.RecenterConst(mItemList[0]);
                }
                else if (DHMain.playerFunction.VipLv == CST_MAX_VIP_NUM)
                {
                    centerCS.RecenterConst(mItemList[9]);
                }
                else
                {
                    centerCS.RecenterConst(mItemList[DHMain.playerFunction.VipLv]);
                }

                // Updates the markers and arrows at once instead of only waiting for onFinished.
                RefreshPageNum();
            }
            else
            {
                DHUtils.OpenCommonDialog("ERROR 2009");
            }

        }
    }

    public void OnMoveLeft()
    {
        // mCurrIndex comes from the centred item's mIndex and is used here as a list position, so
        // it moves to the neighbouring entry.
        if (mCurrIndex > 0)
        {
            centerCS.RecenterConst(mItemList[mCurrIndex - 1], 10f);
        }
    }

    public void OnMoveRight()
    {
        if (mCurrIndex < (CST_MAX_VIP_NUM - 1))
        {
            centerCS.RecenterConst(mItemList[mCurrIndex + 1], 10f);
        }
    }

    void Clear()
    {
        foreach (GameObject obj in mItemList)
        {
            // Removes old items immediately, so Show adds the new ones to a cleared grid.
            DestroyImmediate(obj);
        }
        mItemList.Clear();
    }

    /// <summary>
    /// 显示充值界面
    /// </summary>
    /// <param name="info"></param>
    public void Show(SystemRechargeInfo info)
    {
        int index = 0;
        Clear();
     
        for (int i = 0; i < info.vipArr.Count; i++)
        {
            SystemRechargeInfo.Vip vip = info.vipArr[i];
            // One prefab instance per vipArr entry; a null instance is skipped without advancing
            // index.
            GameObject go = (GameObject)Instantiate(Resources.Load("Prefabs/Recharge/VipInfoItem"));
            if (go != null)
            {
                go.transform.parent= mVipDragPanel.transform;
                go.transform.localScale = Vector3.one;
                go.transform.localPosition = Vector3.zero;

                // Names are zero-padded to two digits: vipItem00, vipItem01 and so on.
                go.name = "vipItem" + (index++).ToString("D2");

                DHRechargeVipItem component = go.GetComponent<DHRechargeVipItem>();                
                // Turns the 1-based VIP level into a zero-based index, so level 1 becomes 0.
                component.mIndex = vip.vipLv - 1;
                component.SetInfo(vip);
                mItemList.Add(go);
            }
            
        }

    }

    void NetworkMsgProc(MsgNode node)
    {
        MsgNode.E_CMD msgId = (MsgNode.E_CMD)node.msgType;
        switch (msgId)
        {
            case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_RECEIVE_DISPOSABLE_REWARD_5890:
                {
                    DHUtils.CloseHalfWaitingWindow();
                    HallRspForRecvDisposableReward msg = new HallRspForRecvDisposableReward();
                    DHAppManager.ProtoBufDeserialize(msg, node.msg);
                    // With no result body, only the waiting window closes.
                    if (msg.msg != null)
                    {
                        // On success the stored item's button is disabled and relabelled, and its
                        // reward info is shown in the window's review panel.
                        if (msg.msg.code == (int)MsgNode.ResultCode.CT_SUCCESS)
                        {
						    DHUtils.SetUIImageButtonUsable(mCurrRecvItem.mReceiveBtn, false);
                            mCurrRecvItem.mRecvBtnLabel.text = Localization.GetValue("HAVE_RECEIVED_REWARD");
						    mWindowCS.mRewardReviewPanelCS.Show(mCurrRecvItem.mRewardInfo,
						    Localization.GetValue("RECEIVE_REWARD_SUCCESSFUL_TITLE"),
						    Localization.GetValue("RECEIVE_REWARD_SUCCESSFUL_DESC"));
                        }
                        else if(msg.msg.code == (int)MsgNode.ResultCode.CT_ERR_GAME_BAG_FULL)
                        {
                            // A full bag shows a hint; every other failure code shows the server's
                            // text.
                            DHBagUtils.OpenBagIsFullHintsAnyway();
                        }
                        else if(msg.msg.code == (int)MsgNode.ResultCode.CT_ERR_GAME_NOT_HAD_GET)
                        {
                            DHUtils.OpenPopupWindow(msg.msg.msg);
                        }
                        else 
                        {
                            DHUtils.OpenPopupWindow(msg.msg.msg);
                        }
                    }
                }
                break;

            
            default:
                break;
        }
    }
}

/*
 * Runs the recharge window, whose two buttons switch between the recharge panel and the VIP panel
 * and change the title sprite to match. Recharge info response 9510 is stored as static currency
 * and rate, read through GetCurrency and GetRate, and handed to the VIP, recharge and user data
 * panels. A recharge result 9550 with a positive total updates the user panel and requests 9500
 * again, so the panels are rebuilt when the next 9510 arrives. Listeners are added on enable and
 * removed on disable. The review panel created in Awake is shared with DHRechargeVipPanel.
 */
using UnityEngine;
using Cmd;
using System;

/// <summary>
/// 充值界面
/// </summary>
public class DHRechargeWindow : MonoBehaviour 
{
    public GameObject mCloseBtn;
    public DHRechargeVipIntroPanel mVipIntroPanelCS;
    public DHRechargeVipExpPanel mVipExpPanelCS;

    public DHRechargeItem mRechargeItem1;
    public DHRechargeItem mRechargeItem2;
    public DHRechargeItem mRechargeItem3;
    public DHRechargeItem mRechargeItem4;
    public DHRechargeItem mRechargeItem5;
    public DHRechargeItem mRechargeItem6;
    public DHRechargeItem mRechargeItem7;
    public DHRechargeItem mRechargeItem8;
    /// <summary>
    /// Static, so it outlives window instances; set only by SetInfo.
    /// </summary>
    static float mStaRate;              // 这是充值比率
    public DHRechargePanel mRechargePanel;
    public DHRechargeVipPanel mVipPanel;
    public DHRechargeUserDataPanel mUserDataPanel;
    public GameObject mRechargeBtn;             // 充值按钮
    public GameObject mVipBtn;                  // Vip按钮

    /// <summary>
    /// 图片
    /// </summary>
    public UISprite mTitleSprite;

    /// <summary>
    /// Empty until the first SetInfo call.
    /// </summary>
    static string mStaCurrency = String.Empty;
    
    /// <summary>
    /// 充值窗口打开时，从协议中获取货币类型
    /// </summary>
    /// <returns></returns>
    public static string GetCurrency()
    {
        return mStaCurrency;
    }

    public static float GetRate()
    {
        return mStaRate;
    }

    [HideInInspector]
    public DHRewardedReviewPanel mRewardReviewPanelCS;

    void Awake()
    {        
        // The buttons send the named messages to this object, which call the methods below.
        DHUtils.SetUIButtonMessageCB(gameObject, mRechargeBtn, "ShowRechargePanel");
        DHUtils.SetButtonSoundName(mRechargeBtn, "click1");

        DHUtils.SetUIButtonMessageCB(gameObject, mVipBtn, "ShowVipPanel");
        DHUtils.SetButtonSoundName(mVipBtn, "click1");

        //充值显示界面
        GameObject rew = (GameObject)Instantiate(Resources.Load("Prefabs/Reward/RewardedReviewPanel"));
        if (rew != null)
        {
            rew.transform.parent = transform;
            rew.transform.localScale = Vector3.one;
            // Parented to this window at local depth -100, with unit scale.
            rew.transform.localPosition = new Vector3(0, 0, -100);
            mRewardReviewPanelCS = rew.GetComponent<DHRewardedReviewPanel>();
        }
    }
    void OnEnable()
    {
        Messenger.AddListener<MsgNode>("Network", NetworkMsgProc);
        // 支付回调通知消息
        Messenger.AddListener("BuyNotify", BuyNotify);
        Messenger.AddListener("DELEGATE_NAME_CLOSE_ALL_WINDOW", CloseWindow);
        // Paired with the opposite broadcast in CloseWindow.
        Messenger.Broadcast("DELEGATE_NAME_SOCIAL_CLOSED_CHAR_INFO_AVATAR");
    }

    void OnDisable()
    {
        Messenger.RemoveListener<MsgNode>("Network", NetworkMsgProc);
        Messenger.RemoveListener("BuyNotify", BuyNotify);
        Messenger.RemoveListener("DELEGATE_NAME_CLOSE_ALL_WINDOW", CloseWindow);
        Messenger.Broadcast("HideTipControl");
    }


    public void ShowRechargePanel()
    {
        // The two panels are toggled as a pair, so only one is active at a time.
        DHUtils.SetGameObjectActive(mRechargePanel, true);
        DHUtils.SetGameObjectActive(mVipPanel, false);
        mTitleSprite.spriteName = "sprite1";
        mTitleSprite.MakePixelPerfect();
    }

    public void ShowVipPanel()
    {
        DHUtils.SetGameObjectActive(mRechargePanel, false);
        DHUtils.SetGameObjectActive(mVipPanel, true);

        mTitleSprite.spriteName = "VIP_1";
        mTitleSprite.MakePixelPerfect();
    }

    void Start () 
	{
        // CloseWindow is reached from this button and from the close-all broadcast registered in
        // OnEnable.
        DHUtils.SetUIButtonMessageCB(gameObject, mCloseBtn, "CloseWindow");
        DHUtils.SetButtonSoundName(mCloseBtn, "click2");		
	}
	
	void CloseWindow() 
	{
        Messenger.Broadcast("DELEGATE_NAME_SOCIAL_OPENED_CHAR_INFO_AVATAR");
        // The battle main panel destroys this window and then records recharge as the last closed
        // window type.
        DHBattleMainPanel.instance.DestroyRechargeWindow();

        DHBattleMainPanel.instance.RecordCurrentCloseWindowType(HallWindowMain.E_BagWindow.E_RECHARGE);
    }

    public void SetInfo(SystemRechargeInfo info)
    {
        // Stored before the panels are filled, so any GetCurrency or GetRate call during their
        // SetInfo returns the new values.
        mStaCurrency = info.currency;
        mStaRate = info.rate;

        mVipPanel.Show(info);
        mRechargePanel.SetInfo(info);
       
        mUserDataPanel.SetInfo(info);
    }



    void NetworkMsgProc(MsgNode node)
    {
        MsgNode.E_CMD msgId = (MsgNode.E_CMD)node.msgType;

        switch (msgId)
        {
            // 充值成功，结果返回
            case MsgNode.E_CMD.E_LC_MSG_SYSTEM_RECHARGE_RESULT_9550:
                {
                    SystemRechargeResult msg = new SystemRechargeResult();
                    DHAppManager.ProtoBufDeserialize(msg, node.msg);
                    if (msg.player != null)
                    {
                        // A total of zero or less leaves the display unchanged.
                        if (msg.totalMoney > 0)
                        {
                            // 更新金额
                            mUserDataPanel.UpdateInfo(msg.totalMoney);
                            // The next 9510 reply closes this waiting window.
                            DHUtils.OpenHalfWaitingWindow(null);
                            // 刷新对应的数据
                            DHMain.App.SendNetworkMsg(MsgNode.E_CMD.E_LC_MSG_SYSTEM_REQ_FOR_RECHARGE_INFO_9500, 0);
                        }
                    }
                }
                break;


            case MsgNode.E_CMD.E_LC_MSG_SYSTEM_RSP_FOR_GET_RECHARGE_INFO_9510:
                {
                    DHUtils.CloseHalfWaitingWindow();
                    SystemRechargeInfo msg = new SystemRechargeInfo();
                    DHAppManager.ProtoBufDeserialize(msg, node.msg);
                    // A missing or empty VIP list shows an error dialog and leaves the panels as
                    // they were.
                    if (msg.vipArr != null && msg.vipArr.Count > 0)
                    {
                        SetInfo(msg);
                    }
                    else
                    {
                        DHUtils.OpenCommonDialog("ERROR 2008");
                    }
                    
                }
                break;
            
            case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_OPEN_BAG:
                {
                    HallRspForOpenBag msg = new HallRspForOpenBag();
                    DHAppManager.ProtoBufDeserialize(msg, node.msg);
                    if (msg.item_arr != null && msg.item_arr.Count > 0)
                    {
                        // Only the first returned item is looked up; if it is not in the bag, no
                        // prompt appears.
                        Cmd.BagItem item= DHMain.playerFunction.BagListFindItemById(msg.item_arr[0].ser_id);
                        if (item != null)
                        {
                            string text = string.Format(Localization.GetValue("BUY_SUCC_TIP"), item.name);
                            DHMain.m_promptManager.AddPrompt(text);
                        }
                        
                    }
                }
                break;
               
            
            default:
                break;
        }
    }

    /// <summary>
    /// 支付回调处理
    /// </summary>
    void BuyNotify()
    {
        // Closes the waiting window whenever the payment callback fires, without reading any
        // result.
        DHUtils.CloseHalfWaitingWindow();
    }
}

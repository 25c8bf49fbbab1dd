/*
 * Singleton holding world-boss activity state in the hall. NetworkMsgProc dispatches server
 * responses by type. Panel and reward responses are parsed into m_panelData and drawn through ui.
 * A challenge response shows an error or first-time dialog, or enters the boss portal. Start
 * broadcasts update the hall countdown and switch the activity on or off. Dialog callbacks send
 * the follow-up challenge or reward requests. Cached panel data is fresh for 30 seconds, and
 * several paths force it stale by moving m_preTime back. ui is dereferenced without checks, so it
 * must be assigned before messages arrive.
 */
using UnityEngine;
using System.Collections.Generic;
using Cmd;
using System;

public class DHWorldBossData
{

    /// <summary>
    /// 获取奖励、奖励描述界面数据是否失效
    /// </summary>
    private const float _MAX_PAGE_DATA_TIME_VALID = 30.0f;
    /// <summary>
    /// Realtime seconds at which the last panel or reward response arrived; moving it back by 30
    /// makes CheckIfModelsDataValid return false.
    /// </summary>
    private float m_preTime;

    //存储左侧物品详细信息的  字典
    public Dictionary<int, Cmd.WorldBossPanel> mapRewardDes = new Dictionary<int, Cmd.WorldBossPanel>();
    //左侧面板的cmd
    private MsgNode.E_CMD currentCmd ;

    //左侧面板数据
    public  Cmd.WorldBossPanelData m_panelData;

    //活动进行中挑战模式
    public bool isBossMode = false;

    //结算协议
    Action callresult;

    //显示奖励 当前面板的id
    public int curIndex;

    private int participateCount;
    private int countDown;

    #region 世界boss活动排名提示信息
    /// <summary>
    /// Cleared after a successful reward claim.
    /// </summary>
    TipBagItemCountdown tip;

    /// <summary>
    /// Activity to open automatically; set by the panel response and reset to 0 when the activity
    /// ends or ClearData runs.
    /// </summary>
    public int triggerId = 0;//自动触发界面
    #endregion

    //是否提示世界boss
    public bool tipEnterWorldboss = false;

    public System.Action<int> SetCountdonw;

    //当前挑战伤害值
    public long curDamage = 0;

    /// <summary>
    /// Set true by a start broadcast with startSecond 0, false on the end broadcast or ClearData.
    /// </summary>
    public bool activityStart = false; 

    /// <summary>
    /// 活动剩余时间
    /// </summary>
    public int  CountDown
    {
        get 
        {
            return countDown;
        }
        set
        {
            // Forwards the value to the statistics widget when one exists; the field is stored
            // either way.
            if (StatisticsController.instance != null && StatisticsController.instance.wstais != null)
            {
                StatisticsController.instance.wstais.SetTimeCountdown(value);
            }
            countDown = value;

        }
    }

    /// <summary>
    /// 冒险团总人数
    /// </summary>
    public  int ParticipateCount
    {
        get
        {
            return participateCount;
        }
        set
        {
            // Same forwarding as CountDown, to the widget's participant count.
            if (StatisticsController.instance != null && StatisticsController.instance.wstais != null)
            {
                StatisticsController.instance.wstais.SetCount(value);
            }
            participateCount = value;
        }
    }

    public DHWorldBossWindow ui;
    //单例
    private static DHWorldBossData instance = null;
    /// <summary>
    /// Created lazily on first access; the setter can replace or clear it.
    /// </summary>
    public static DHWorldBossData Instance 
    {
        get
        {
            if (null == instance)
            {
                instance = new DHWorldBossData();
            }

            return instance;
        }
        set
        {
            instance = value;
        }
    }

    /// <summary>
    /// Only the first instance becomes the singleton and registers the permanent ControlParticle
    /// listener, so later constructions never add it twice.
    /// </summary>
    public DHWorldBossData()
    {
        if (instance == null)
        {
            instance = this;

            Messenger.AddListener("ControlParticle", ControlParticle);
            Messenger.MarkAsPermanent("ControlParticle");
        }
    }

    /// <summary>
    /// 检测本地数据有效性
    /// </summary>
    /// <returns>bool值</returns>
    public bool CheckIfModelsDataValid()
    {
        // Valid only after a response was parsed and under 30 seconds ago: fetched at t=100, fresh
        // at t=129.9, stale from t=130.
        if (null == m_panelData)
        {
            return false;
        }
        else if (Time.realtimeSinceStartup - m_preTime < _MAX_PAGE_DATA_TIME_VALID)
        {
            return true;
        }
        return false;
    }

    //获取主角职业icon名称
    //没使用带背景的图片
    public string getIconNameByPID(int pId)
    {
        // Pids 11, 12 and 13 map to sprites without background; any other pid falls back to the
        // pid 11 sprite.
        switch (pId)
        {
            case 11:
                return "social_char_warrior_online";
            case 12:
                return "social_char_assassin_online";
            case 13:
                return "social_char_wizard_online";
        }
        return "social_char_warrior_online"; ;
    }

    //同上但是使用带背景的图片
    public string getIconNameByPIDHaveBg(int pId)
    {
        // Same mapping and fallback, using the backgrounded sprites.
        switch (pId)
        {
            case 11:
                return "char_warrior";
            case 12:
                return "char_assassin";
            case 13:
                return "char_wizard";
        }
        return "char_warrior"; ;
    }

    /// <summary>
    /// 网络消息
    /// </summary>
    /// <param name="node"></param>
    public void NetworkMsgProc(MsgNode node)
    {
        // Every message is dropped while the world-boss feature check fails, leaving all state
        // unchanged.
        if(!DHTaskManager.checkIfOpenWorldBoss())
        {
            return;
        }
        switch ((MsgNode.E_CMD)node.msgType)
        {
            case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_WORLDBOSS_PANEL:
                {
                    ExecutePanelData(node);
                    // Prefer the activity marked enter == 1; otherwise pick the one starting
                    // soonest.
                    Cmd.WorldBossPanel uiData=  m_panelData.panel.Find(p => p.enter == 1);
                    triggerId = uiData == null ? 0:uiData.instanceId;
                    if (uiData == null)
                    {
                        // Starts from the first panel and keeps the smallest nextStartLeft; values
                        // 50, 20, 20 pick the second panel, since the strict comparison keeps the
                        // earlier of equal values.
                        int curNextStartLeft = m_panelData.panel[0].nextStartLeft;
                        triggerId = m_panelData.panel[0].instanceId;
                        //找到最短时间,如果后端没有返回enter==1 
                        for(int i = 1;i < m_panelData.panel.Count; i++)
                        {
                            if (curNextStartLeft > m_panelData.panel[i].nextStartLeft)
                            {
                                curNextStartLeft = m_panelData.panel[i].nextStartLeft;
                                triggerId =  m_panelData.panel[i].instanceId;
                            }
                        }
                    }

                    ui.ShowRewardListUI(m_panelData);
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_WORLDBOSS_REWARD:
                {
                    // Shares the parsing and cache with the panel response; currentCmd tells
                    // InitCacheUI which view to rebuild.
                    ExecutePanelData(node);
                    ui.ShowSelfRewardUI(m_panelData);
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_WORLDBOSS_CHALLENGE:
                {
                    // Closes the waiting window whatever the result.
                    DHUtils.CloseHalfWaitingWindow();

                    RspApplyJoinCombat args = new RspApplyJoinCombat();
                    DHAppManager.ProtoBufDeserialize<RspApplyJoinCombat>(args, node.msg);

                    // A non-null msg means the challenge was refused; only a null msg with an
                    // enterable portal starts the fight.
                    if (args.msg != null)
                    {
                        // Codes 947 and 961 show the same message; codes not listed here produce
                        // no feedback.
                        if(args.msg.code == 947)
                        {
                            DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("WORLDBOSS_ACTIVITY_CHALLENGE_ERROR"));
                        }
                        else if (args.msg.code == 961)
                        {
                            DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("WORLDBOSS_ACTIVITY_CHALLENGE_ERROR"));
                        }
                        else if(args.msg.code == 948)
                        {
                            DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("WORLDBOSS_ACTIVITY_LEVEL_ENOUGH"));
                        }
                        else if (args.msg.code == 958)
                        {
                            //第一次挑战,介绍挑战规则
                            QueryWithCheckBoxWindow.OnConfirm onConfirm = FirstConfirm;
                            QueryWithCheckBoxWindow.OnCancel onCancel = FirstCancel;

                            // Confirm claims the reward through FirstConfirm; cancel opens a
                            // second dialog through FirstCancel.
                            DHUtils.OpenQueryConfirmWindow(onConfirm, null, onCancel,
                                    Localization.GetValue("HERO_BATTLE_QUIT_TITLE"),
                                    Localization.GetValue("WORLDBOSS_ACTIVITY_TIP_FIRST"), false, true, true,
                                    Localization.GetValue("WORLDBOSS_ACTIVITY_BUTTON_CONFIRM_TEXT"),
                                    Localization.GetValue("WORLDBOSS_ACTIVITY_BUTTON_CANCEL_TEXT"),
                                    null//关闭回调函数null
                                    );
                        }
                        else if (args.msg.code == 968)
                        {
                            DHCoolingWindow.OpenCoolingWindow(args);
                        }
                        
                    }
                    else
                    {
                        // If the portal cannot be entered, the boss mode flags stay unchanged.
                        if (!DHPortal.CheckIfCanEnterPortal(args.portal))
                        {
                            return;
                        }

                        // Set before entering so the end broadcast's DHMain.IsBossMode check sees
                        // the fight as running.
                        DHMain.IsBossMode = true;
                        DHMain.roomMode = 2;
                        DHPortal.enterVirtualPortal(args.portal);
                    }
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_WORLDBOSS_GET_REWARLD:
                {
                    DHUtils.CloseHalfWaitingWindow();

                    Cmd.RspMineIncomeInfo commAmouncement = new Cmd.RspMineIncomeInfo();

                    DHAppManager.ProtoBufDeserialize(commAmouncement, node.msg);

                    // 959, 226 and 288 get dedicated popups and return early.
                    if (commAmouncement.msg != null)
                    {
                        if (commAmouncement.msg.code == 959)//未获得对应排名奖励或者没有足够空间
                        {
                            DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("WORLDBOSS_ACTIVITY_REWARD_ERROR"));
                            return;
                        }

                        if (commAmouncement.msg.code == 226)
                        {
                            DHBagUtils.OpenBagIsFullHintsAnyway();
                            return;
                        }
                        else if (commAmouncement.msg.code == 288)
                        {
                            DHUtils.OpenPopupWindow(commAmouncement.msg.msg);
                            return;
                        }

                        // Other codes use their number as the localization key, e.g. code 300
                        // looks up "300".
                        DHUtils.OpenPopupWindow(Localization.GetValue(commAmouncement.msg.code.ToString()));

                    }
                    else
                    {
                        //领取完刷新列表
                        if(ui.rankNode.activeSelf)
                        {
                            // Inside the rank view the claim refreshes in place: items are shown
                            // if present, bag and player are updated, and the window redraws.
                            if (commAmouncement.item != null)
                            {
                                ui.rewardReviewPanel.Show(commAmouncement.item, Localization.GetValue("RECEIVE_REWARD_SUCCESSFUL_TITLE"), Localization.GetValue("RECEIVE_REWARD_SUCCESSFUL_DESC"));
                            }
                            DHMain.playerFunction.BagPlayerListUpdate(commAmouncement.bag, commAmouncement.player);
                            ui.RefreshUI();
                            // Expires the cache so the next open refetches.
                            this.m_preTime -= _MAX_PAGE_DATA_TIME_VALID;
                        }
                        else
                        {
                            // Outside the rank view only the reward window opens; bag update and
                            // cache expiry are skipped.
                            TipsController.controllerTips.ShowRewardWindow(commAmouncement.item);
                        }

                        tip = null;
                    }
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_WORLDBOSS_START:
                {
                    Cmd.WorldBossBroadcast info = new Cmd.WorldBossBroadcast();
                    DHAppManager.ProtoBufDeserialize<Cmd.WorldBossBroadcast>(info, node.msg);

                    // While a countdown runs, keep the smaller value: remaining 120 with
                    // startSecond 60 becomes 60, with 200 stays 120. A remaining time of 0 or less
                    // is replaced outright.
                    if (DHBattleHallUI.shared().RemainWorldBossTime > 0)
                    {
                        if (DHBattleHallUI.shared().RemainWorldBossTime > info.startSecond)
                        {
                            DHBattleHallUI.shared().RemainWorldBossTime = info.startSecond;
                        }
                    }
                    else
                    {
                        DHBattleHallUI.shared().RemainWorldBossTime =   info.startSecond;
                    }

                    // A negative startSecond marks the end; by the branch above,
                    // RemainWorldBossTime has then been set to that negative value.
                    if(info.startSecond < 0)//活动结束
                    {
                        triggerId = 0;
                        this.CountDown = 0;
                        Instance.tipEnterWorldboss = false;
                        // Inside the fight, start the widget's return countdown at 5 and kill all
                        // enemies.
                        if (DHMain.IsBossMode)
                        {
                            if (StatisticsController.instance != null && StatisticsController.instance.wstais != null)
                            {
                                 StatisticsController.instance.wstais.countdownBack = 5;
                            }
                            if (BattleWindowMain.Self != null)
                            {
                                BattleWindowMain.Self.KillAllEnemy(true);
                            }
                        }
                        else
                        {
                            // In the hall, OnOpen re-runs only when the window root is active.
                            if (ui.root.activeSelf)
                            {
                                ui.OnOpen();
                            }
                        }
                        // The button effect is removed in both cases.
                        DHBattleHallUI.shared().worldBossBtnFire.DeleteFire();

                        activityStart = false;
                    }

                    if(info.startSecond == 0)//活动开始
                    {
                       // Only the shown content updates its label, and only if it belongs to the
                       // started activity; activityStart is set regardless.
                       if (ui.dragpanel.CurContent != null && ui.dragpanel.CurContent.activityId == info.instanceId)
                       {
                            //世界boss开启改变main内容
                           ui.dragpanel.CurContent.SetUILabel();
                       }
                        activityStart = true;
                    }
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_WORLDBOSS_REWARD_DES:
                {
                    DHUtils.CloseHalfWaitingWindow();
                    Cmd.WorldBossPanel uiData = new Cmd.WorldBossPanel();
                    DHAppManager.ProtoBufDeserialize<Cmd.WorldBossPanel>(uiData, node.msg);
                    // Keyed by the activity the drag panel has chosen for reward display, not by
                    // the response; Dictionary.Add throws if that id already has an entry.
                    mapRewardDes.Add(ui.dragpanel.showRewardActivityId, uiData);
                    ui.RspShowRewardDes(uiData);
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_WORLDBOSS_SHOW_REWARLD_INFO:
                {
                    //结算完成提示
                    Action onConfirm = OnTipReward;
                    // Confirming the rank tip runs OnTipReward, which sends the reward request;
                    // Finish is assigned after the tip is shown.
                    Cmd.WorldBossPlayer worldBossPlayerRewardInfo = new Cmd.WorldBossPlayer();
                    DHAppManager.ProtoBufDeserialize(worldBossPlayerRewardInfo, node.msg);
                    TipsController.controllerTips.ShowRankBagItemTip(worldBossPlayerRewardInfo.rewards, onConfirm, Localization.GetValue("WORLDBOSS_ACTIVITY_TIP_TITLE"), string.Format(Localization.GetValue("WORLDBOSS_ACTIVITY_END_SHOW_RANK"), DHUtils.ConvertTo16(0, 198, 255), worldBossPlayerRewardInfo.lastName), worldBossPlayerRewardInfo.rank);
                    TipsController.controllerTips.Finish = FinishActivity;
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_WORLDBOSS_KILLBOSS:
                {
                    // Only a simple tip is shown; no state changes.
                    TipsController.controllerTips.ShowSimpleTip(Localization.GetValue("WORLDBOSS_ACTIVITY_TIP_TILE"), Localization.GetValue("WORLDBOSS_ACTIVITY_SEND_EMAIL"));
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 世界BOSS通知活动结束后返回主城,提示用户结算信息
    /// </summary>
    private void OnWorldBossReturnTown()
    {
        DHBackToTown.backToTown();
        DHMain.IsBossMode = false;
    }

    //处理左侧列表活动信息
    private void ExecutePanelData(MsgNode node)
    {
        // Recorded first so InitCacheUI can redraw the same view from the cache.
        currentCmd = (MsgNode.E_CMD)node.msgType;
        // Arrival time opens the 30-second freshness window.
        m_preTime = Time.realtimeSinceStartup;
        DHUtils.CloseHalfWaitingWindow();
        // A new object each time, so earlier data is replaced, not merged.
        m_panelData = new Cmd.WorldBossPanelData();
        DHAppManager.ProtoBufDeserialize<Cmd.WorldBossPanelData>(m_panelData, node.msg);
    }

    /// <summary>
    /// 刷新页面
    /// </summary>
    public void InitCacheUI()
    {
        // Redraws from cache without a request; any other or unset command draws nothing.
        switch (currentCmd)
        {
            case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_WORLDBOSS_PANEL:
                ui.ShowRewardListUI(m_panelData);
                break;
            case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_WORLDBOSS_REWARD:
                ui.ShowSelfRewardUI(m_panelData);
                break;
        }
    }

    private void ControlParticle()
    {
        // Returns quietly if the 2D UI root or its UIRoot is missing; otherwise it resets the
        // orthographic size and asks the hall for a delayed button effect.
        GameObject ui_root_2d = GameObject.Find("UI Root (2D)");
        if (ui_root_2d == null)
        {
            return;
        }

        UIRoot uiroot = ui_root_2d.GetComponent<UIRoot>();
        if (uiroot == null)
        {
            return;
        }

        uiroot.setDefaultOrthographicSize();

        if (DHBattleHallUI.shared() != null)
        {
            DHBattleHallUI.shared().DelayShowWorldBossBtnFire();
        }
    }

    /// <summary>
    /// 结算弹出的结算tips
    /// </summary>
    void CallResultTip()
    {
    }

    //第一次打弹出奖励规则弹出框 第1个点击
    void FirstConfirm()
    {
        // The reward response handler closes this waiting window.
        DHUtils.OpenHalfWaitingWindow(string.Empty);
        Cmd.WorldBossClientReq clientReq = new Cmd.WorldBossClientReq();
        // Targets the activity the drag panel currently has selected for rewards.
        clientReq.instanceId = ui.dragpanel.showRewardActivityId;
        DHMain.App.SendNetworkMsg(MsgNode.E_CMD.E_LC_MSG_HALL_REQ_WORLDBOSS_GET_REWARLD, clientReq);

    }
    void FirstCancel()
    {
        // Second dialog: confirm challenges anyway, and the cancel button, labelled as a claim,
        // requests the reward.
        QueryWithCheckBoxWindow.OnConfirm onConfirm = SecondConfirm;
        QueryWithCheckBoxWindow.OnCancel onCancel = SecondCancel;
        DHUtils.OpenQueryConfirmWindow(onConfirm, null, onCancel,
             Localization.GetValue("DEAD_IMPROVEMENT_TITLE"),//提示
             Localization.GetValue("WORLDBOSS_ACTIVITY_TIP_SECOND"),//有未领取的活动奖励，确定要挑战吗
             false, true, true, Localization.GetValue("Common_Button_Label_Confim"),//确定
             Localization.GetValue("WORLDBOSS_ACTIVITY_GET"),//领取
             null//关闭回调函数null
             );
    }

    void SecondConfirm()
    {
        DHUtils.OpenHalfWaitingWindow(string.Empty);
        //询问后端是否满足  此次不判断是否 领取完上次奖励
        //应后端改动
        Cmd.WorldBossClientReq clientReq = new Cmd.WorldBossClientReq();
        clientReq.instanceId = ui.dragpanel.showRewardActivityId;
        DHMain.App.SendNetworkMsg(MsgNode.E_CMD.E_LC_MSG_HALL_REQ_WORLDBOSS_CHALLENGE, clientReq);
        // The cache is expired and the window redrawn right after sending, without waiting for the
        // challenge response.
        this.m_preTime -= _MAX_PAGE_DATA_TIME_VALID;
        ui.RefreshUI();
    }
    //领取奖励  
    void SecondCancel()
    {
        // Same reward request as FirstConfirm; also reached from OnTipReward.
        DHUtils.OpenHalfWaitingWindow(string.Empty);
        //询问后端是否满足
        Cmd.WorldBossClientReq clientReq = new Cmd.WorldBossClientReq();
        clientReq.instanceId = ui.dragpanel.showRewardActivityId;
        DHMain.App.SendNetworkMsg(MsgNode.E_CMD.E_LC_MSG_HALL_REQ_WORLDBOSS_GET_REWARLD, clientReq);
    }

    /// <summary>
    /// 刷新活动时间
    /// </summary>
    public void SetDefualtTime()
    {
        // Only expires the cached panel data, so the next CheckIfModelsDataValid returns false.
        this.m_preTime -= _MAX_PAGE_DATA_TIME_VALID;
    }

    //有可领取奖励,确认 提示
    void OnTipReward()
    {
        SecondCancel();
    }

    //开服活动结束
    void FinishActivity()
    {
        // Runs as the tip controller's Finish callback set in the rank tip case.
        ui.WorldBossOver();
    }

    /// <summary>
    /// 清理数据
    /// </summary>
    public void ClearData()
    {
        // Resets flags, triggerId and the countdown (which also updates the statistics widget) and
        // drops ui; m_panelData and mapRewardDes are kept.
        tipEnterWorldboss = false;
        ui = null;
        activityStart = false;
        triggerId = 0;
        this.CountDown = 0;
    }

}

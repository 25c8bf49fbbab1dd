/*
 * Runs the tower-climb panel. SetInfo stores the server's tower info in m_towerInfo, fills the
 * labels and the record and layer panels, then sets which buttons can be used. Button handlers ask
 * for confirmation where needed, show a half waiting window and send a request. NetworkProc
 * handles the replies by updating m_towerInfo and refreshing the display. Auto dare is a loop:
 * each successful quick-dare reply starts a five-second AutoDareTimer that sends the next request,
 * until quickLayer is reached. A fast-dare reply queues its rewards, and FastDareHanle replays
 * them half a second apart. SetInfo must run before any button is used, because the handlers read
 * m_towerInfo.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;




/// <summary>
/// 千锤百炼之预览，用于预览 千锤百炼 活动
/// </summary>
public class DHTowerOfBabelMain : MonoBehaviour
{

    #region UI

    public UILabel m_historyLayerLabel;   // 最高记录层数
    public UILabel m_currLayerLabel;      // 当前层数
    public UILabel m_quickLayerLabel;     // 直接挑战层数
    public UILabel m_dareHintLabel;       // 提示自动挑战
    public UILabel m_resetLabel;          // 重置关卡时间

    public UIImageButton m_resetAndFastBtn;  // 重置/直接挑战
    public UIImageButton m_autoDareBtn;      // 自动挑战
    public UIImageButton m_dareBtn;          // 挑战
    public UIImageButton m_buyBtn;           // 购买重置

    public DHTowerRecordPanel m_recordPanel; // 记录面板
    public DHTowerLayerPanel m_layerPanel;   // 层级面板
    public Transform m_titleTexture;         // 标题背景图
    public UILabel m_needPower;              // 显示将要出现的层级的战力要求

    /// <summary>
    /// Holds the power requirement from the last SetInfo whose fightForce was not -1. When
    /// fightForce is -1 it keeps its previous value.
    /// </summary>
    public long NextPlower;

    #endregion


    #region Params

    private const float CST_FAST_INTERVAL = 2f;
    /// <summary>
    /// Used only as the first countdown value shown in the hint. AutoDareTimer writes its own
    /// one-second steps.
    /// </summary>
    private const float CST_AUTO_DARE_INTERVAL = 5f;

    /// <summary>
    /// Set by StartAutoDare and cleared by StopAutoDare or SendReqFastDare. It decides the
    /// reset/fast button's label and action, and whether closing the panel asks for confirmation
    /// first.
    /// </summary>
    private bool m_autoDaring = false;

    private Cmd.RspTowerOfBabelInfo m_towerInfo;
    public Cmd.RspTowerOfBabelInfo TowerInfo
    {
        get { return m_towerInfo; }
    }

    /// <summary>
    /// True while queued fast-dare rewards are being replayed. The refresh methods disable dare,
    /// auto, and reset/fast while it is set.
    /// </summary>
    private bool m_fastAdding = false;
    /// <summary>
    /// Rewards still to replay, taken from the front. AddFast assigns the reply's own list here, so
    /// RemoveAt consumes that list.
    /// </summary>
    private List<Cmd.TowerRewardInfo> m_fastAddingList = new List<Cmd.TowerRewardInfo>();
    private float m_fastAddingTimer = 0f;     // 计时器
    /// <summary>
    /// Y scale of the title texture, captured in SetInfo and exposed through TitleHeight. It is 0
    /// until SetInfo runs.
    /// </summary>
    private float m_titleHeight = 0f;

    #endregion


    #region Instance

    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so Self is null whenever no panel exists.
    /// </summary>
    private static DHTowerOfBabelMain m_self = null;
    public float TitleHeight { get { return m_titleHeight; } }
    public static DHTowerOfBabelMain Self
    {
        get { return m_self; }
    }

    #endregion


    #region Mono Func

    void Awake()
    {
        m_self = this;
        // Safe before SetInfo: with 0 the hint is just cleared and m_towerInfo is not read.
        SetDareHint(0f);

        // Listeners are removed again in OnDestroy, so a destroyed panel no longer gets network
        // replies or close-all calls.
        Messenger.AddListener<MsgNode>("Network", NetworkProc);
        Messenger.AddListener("DELEGATE_NAME_CLOSE_ALL_WINDOW", OnCloseWhenIntoBattle);
    }

    void OnDestroy()
    {
        Messenger.RemoveListener<MsgNode>("Network", NetworkProc);
        Messenger.RemoveListener("DELEGATE_NAME_CLOSE_ALL_WINDOW", OnCloseWhenIntoBattle);

        // Stopping by name works because both coroutines are started by name with
        // StartCoroutine(string).
        StopCoroutine("AutoDareTimer");
        StopCoroutine("FastAddingTimer");

        m_self = null;
    }

    #endregion


    #region On Click Func

    void CloseWindow()
    {
        DHBattleMainPanel.instance.DestroyTowerOfBabel();
    }

    /// <summary>
    /// 关闭窗口
    /// </summary>
    void OnClose()
    {
        // Closing during auto dare asks first, since closing ends the loop.
        if (m_autoDaring)
        {
            DHUtils.OpenQueryCheckBoxWindow(CloseWindow, null, null, Localization.GetValue("TIP"), Localization.GetValue("TOWER_HINT_CLOSE_WHEN_DARING"));
        }
        else
        {
            CloseWindow();
        }
    }

    /// <summary>
    /// Runs on the close-all-window message. It records E_TOWER as the closed window type and
    /// closes with no confirmation, even during auto dare.
    /// </summary>
    void OnCloseWhenIntoBattle()
    {
        DHBattleMainPanel.instance.RecordCurrentCloseWindowType(HallWindowMain.E_BagWindow.E_TOWER);
        CloseWindow();
    }

    /// <summary>
    /// 设置面板信息
    /// </summary>
    public void SetInfo(Cmd.RspTowerOfBabelInfo info)
    {
        // A null reply leaves the panel and the stored info unchanged.
        if (info == null)
        {
            return;
        }

        m_titleHeight = this.m_titleTexture.localScale.y;

        m_towerInfo = info;

        m_historyLayerLabel.text = string.Format(Localization.GetValue("TOWER_LAYER_NUMER"), m_towerInfo.highestRecord);        
        m_currLayerLabel.text = string.Format(Localization.GetValue("TOWER_LAYER_NUMER"), m_towerInfo.currLayer);
        m_quickLayerLabel.text = string.Format(Localization.GetValue("TOWER_LAYER_NUMER"), m_towerInfo.quickLayer);

        // 战力显示
        if (m_towerInfo.fightForce == -1)
        {
            // A fightForce of -1 means no requirement is shown.
            m_needPower.gameObject.SetActive(false);
        }
        else
        {
            m_needPower.gameObject.SetActive(true);
            NextPlower = m_towerInfo.fightForce;
            // The colour tag goes in front of the requirement: red if the player's power is below
            // it, green otherwise. For example, power 9000 against 10000 gives "[ff0000]".
            if (DHMain.playerFunction.combatPower < m_towerInfo.fightForce)
            {
                m_needPower.text = string.Format(Localization.GetValue("TOWER_OF_NEED_COMBATPOWER"), "[ff0000]", m_towerInfo.fightForce);
            }
            else
            {
                m_needPower.text = string.Format(Localization.GetValue("TOWER_OF_NEED_COMBATPOWER"), "[00ff00]", m_towerInfo.fightForce);
            }
        }

        m_resetLabel.text = string.Format(Localization.GetValue("TOWER_RESET_LABEL"), m_towerInfo.resetNumber);

        m_recordPanel.SetInfo(info.recordList);

        // Needs m_towerInfo, assigned above. It runs before the layer panel's Init.
        RefreshAllButtons();
        m_layerPanel.Init();
    }

    /// <summary>
    /// Writes the new layer into the stored info, then has the layer panel refresh and scroll to
    /// that layer.
    /// </summary>
    void SetCurrLayer(int layer)
    {
        m_towerInfo.currLayer = layer;
        m_currLayerLabel.text = string.Format(Localization.GetValue("TOWER_LAYER_NUMER"), m_towerInfo.currLayer);
        m_layerPanel.RefreshLayerInfo();
        m_layerPanel.MoveTo(layer, true);
    }

    /// <summary>
    /// 重置和直接挑战
    /// </summary>
    void OnResetAndFast()
    {
        // The same button means fast dare (with its price) during auto dare, and reset otherwise.
        if (m_autoDaring)
        {
            DHUtils.OpenQueryCheckBoxWindow(SendReqFastDare, null, null, Localization.GetValue("TIP"), string.Format(Localization.GetValue("TOWER_DIALOG_FAST_HINT"), DHUtils.PriceString(m_towerInfo.fastDarePrice)));
        }
        else
        {
            DHUtils.OpenQueryCheckBoxWindow(SendReqResetLayer, null, null, Localization.GetValue("TIP"), Localization.GetValue("TOWER_DIALOG_RESET_HINT"));
        }
    }

    /// <summary>
    /// 发送 直接挑战
    /// </summary>
    void SendReqFastDare()
    {
        // gold && moneytype
        if (DHBagUtils.OpenGoldNotEnoughTip(m_towerInfo.fastDarePrice.price, m_towerInfo.fastDarePrice.priceType))
        {
            // Stops here when the gold-not-enough tip was opened.
            return;
        }

        // Ends auto dare first so a pending countdown cannot send another quick dare. The buttons
        // are refreshed later, when the reply reaches AddFast.
        m_autoDaring = false;
        StopCoroutine("AutoDareTimer");

        DHUtils.OpenHalfWaitingWindow(null);
        DHMain.App.SendNetworkMsg(MsgNode.E_CMD.E_LC_MSG_TOWER_FAST_DARE_REQ_10209, 0);
    }

    /// <summary>
    /// 发送 重置请求
    /// </summary>
    void SendReqResetLayer()
    {
        // Nothing to reset at layer 0. RefreshResetAndFastButton also disables the button in that
        // case.
        if (m_towerInfo.currLayer <= 0)
        {
            return;
        }

        DHUtils.OpenHalfWaitingWindow(null);
        DHMain.App.SendNetworkMsg(MsgNode.E_CMD.E_LC_MSG_TOWER_RESET_LAYER_REQ_10202, 0);
    }

    /// <summary>
    /// 购买 重置
    /// </summary>
    void OnBuy()
    {
        // With purchases left, the dialog shows the price, the resets per purchase and the
        // purchases remaining. With none left, VIP levels below 10 are offered recharge, and
        // higher levels only get a fading message.
        if (m_towerInfo.canBuyReset > 0)
        {
            DHUtils.OpenQueryCheckBoxWindow(SendReqBuyReset, null, null, Localization.GetValue("TIP"), string.Format(Localization.GetValue("TOWER_DIALOG_BUY_HINT"), DHUtils.PriceString(m_towerInfo.resetPrice), m_towerInfo.resetNumberPerBuy, m_towerInfo.canBuyReset));
        }
        else
        {
            // 跳转到 充值界面
            if (DHMain.playerFunction.VipLv < 10)
            {
                DHUtils.OpenQueryCheckBoxWindow(DHBagUtils.GotoRechargeWindow, null, null, Localization.GetValue("TIP"), Localization.GetValue("TOWER_DIALOG_BUY_NUMBER_ZERO"), false, false, true, Localization.GetValue("RECHARGE"), string.Empty);
            }
            else
            {
                DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("TOWER_DIALOG_BUY_NUMBER_ZERO_VIP_LV_MAX"));
            }
        }
    }

    /// <summary>
    /// 发送 购买重置
    /// </summary>
    void SendReqBuyReset()
    {
        // gold && moneytype
        if (DHBagUtils.OpenGoldNotEnoughTip(m_towerInfo.resetPrice.price, m_towerInfo.resetPrice.priceType))
        {
            return;
        }
        DHUtils.OpenHalfWaitingWindow(null);
        DHMain.App.SendNetworkMsg(MsgNode.E_CMD.E_LC_MSG_TOWER_BUY_RESET_REQ_10206, 0);
    }

    /// <summary>
    /// 自动连续挑战 挑战到 指定的层级 或者中途点击关闭按钮中断挑战
    /// </summary>
    void OnAutoDare()
    {
        // Toggles the loop: a second click asks before stopping.
        if (m_autoDaring)
        {
            DHUtils.OpenQueryCheckBoxWindow(StopAutoDare, null, null, Localization.GetValue("TIP"), Localization.GetValue("TOWER_DIALOG_DARE_STOP_HINT"));
        }
        else
        {
            StartAutoDare();
        }
    }

    void SendReqQuickDare()
    {
        // Clears the countdown while the request is in flight.
        SetDareHint(0f);

        DHUtils.OpenHalfWaitingWindow(null);
        DHMain.App.SendNetworkMsg(MsgNode.E_CMD.E_LC_MSG_TOWER_QUICK_DARE_REQ_10204, 0);
    }

    void StopAutoDare()
    {
        // The flag is cleared before the refresh, so the auto button shows its normal label again
        // and dare is re-enabled.
        m_autoDaring = false;
        RefreshAllButtons();

        StopCoroutine("AutoDareTimer");
        SetDareHint(0f);
    }

    void StartAutoDare()
    {
        m_autoDaring = true;
        RefreshAllButtons();

        SendReqQuickDare();
    }

    /// <summary>
    /// Counts five seconds after a quick-dare reply. The caller has already shown 5; this shows 4,
    /// 3, 2, 1 a second apart and sends on the fifth second. It checks m_autoDaring again, so a
    /// loop stopped during the wait sends nothing.
    /// </summary>
    IEnumerator AutoDareTimer()
    {
        yield return new WaitForSeconds(1f);
        SetDareHint(4f);
        yield return new WaitForSeconds(1f);
        SetDareHint(3f);
        yield return new WaitForSeconds(1f);
        SetDareHint(2f);
        yield return new WaitForSeconds(1f);
        SetDareHint(1f);
        yield return new WaitForSeconds(1f);

        if (m_autoDaring)
        {
            SendReqQuickDare();
        }
    }

    /// <summary>
    /// Applies the front reward, then either ends the replay or waits 0.5 s and runs again. With
    /// three rewards they are applied at 0, 0.5 and 1.0 seconds, after which m_fastAdding is
    /// cleared and the buttons come back.
    /// </summary>
    void FastDareHanle()
    {
        if (m_fastAdding)
        {
            if (m_fastAddingList.Count > 0)
            {
                RefreshWith(m_fastAddingList[0]);
                m_fastAddingList.RemoveAt(0);

                // last
                if (m_fastAddingList.Count == 0)
                {
                    m_fastAdding = false;
                    SetDareHint(0);

                    RefreshAllButtons();
                }
                else
                {
                    StartCoroutine("FastAddingTimer");
                }
            }
            else
            {
                // An empty queue while replaying just ends the replay.
                m_fastAdding = false;
                SetDareHint(0);

                RefreshAllButtons();
            }
        }
    }

    IEnumerator FastAddingTimer()
    {
        yield return new WaitForSeconds(0.5f);
        FastDareHanle();
    }

    void RefreshAutoDareButton()
    {
        if (m_autoDaring)
        {
            m_autoDareBtn.text = Localization.GetValue("TOWER_BTN_STOP");
        }
        else
        {
            m_autoDareBtn.text = Localization.GetValue("TOWER_BTN_AUTO");
            // Auto dare is possible only below quickLayer and not during a replay. While auto
            // daring only the label changes, and usability is left as it was.
            DHUtils.SetUIImageButtonUsable(m_autoDareBtn.gameObject, m_towerInfo.currLayer < m_towerInfo.quickLayer && !m_fastAdding);
        }
    }

    void RefreshResetAndFastButton()
    {
        if (m_autoDaring)
        {
            m_resetAndFastBtn.text = Localization.GetValue("TOWER_BTN_FAST");
            // Fast dare can be used only while below quickLayer and not replaying.
            DHUtils.SetUIImageButtonUsable(m_resetAndFastBtn.gameObject, m_towerInfo.currLayer < m_towerInfo.quickLayer && !m_fastAdding);
        }
        else
        {
            m_resetAndFastBtn.text = Localization.GetValue("TOWER_BTN_RESET");
            // A reset needs a layer above 0 and at least one reset left.
            DHUtils.SetUIImageButtonUsable(m_resetAndFastBtn.gameObject, m_towerInfo.currLayer > 0 && m_towerInfo.resetNumber > 0 && !m_fastAdding);
        }
    }

    void RefreshDareButton()
    {
        // A single dare needs a layer below totalLayer and no loop or replay running.
        DHUtils.SetUIImageButtonUsable(m_dareBtn.gameObject, m_towerInfo.currLayer < m_towerInfo.totalLayer && !m_autoDaring && !m_fastAdding);
    }

    void RefreshBuyButton()
    {
        // Buying resets can be used only once none are left.
        DHUtils.SetUIImageButtonUsable(m_buyBtn.gameObject, m_towerInfo.resetNumber <= 0);
    }

    void RefreshAllButtons()
    {
        RefreshAutoDareButton();
        RefreshResetAndFastButton();
        RefreshDareButton();
        RefreshBuyButton();
    }

    void SetDareHint(float sec)
    {
        // Shows the next layer (currLayer + 1) with sec. For example, layer 12 and sec 3 show 13
        // and 3. Zero or less clears the hint.
        if (sec > 0f)
        {
            m_dareHintLabel.text = string.Format(Localization.GetValue("TOWER_AUTO_DARE_HINT"), m_towerInfo.currLayer + 1, sec);
        }
        else
        {
            m_dareHintLabel.text = string.Empty;
        }
    }

    /// <summary>
    /// Adds the reward line to the record panel and moves the current layer to the reward's layer.
    /// </summary>
    void RefreshWith(Cmd.TowerRewardInfo reward)
    {
        m_recordPanel.Add(reward);
        SetCurrLayer(reward.layer);
    }

    void AddFast(List<Cmd.TowerRewardInfo> rewardLisst)
    {
        // A null or empty list starts no replay and leaves the buttons as they are.
        if (rewardLisst == null || rewardLisst.Count <= 0)
        {
            return;
        }

        m_fastAdding = true;
        m_fastAddingTimer = 0f;

        m_fastAddingList = rewardLisst;

        // Any positive value shows the hint, so 0.5 marks the replay as running.
        SetDareHint(0.5f);

        RefreshAllButtons();
        FastDareHanle();
    }

    void OnDare()
    {
        DHUtils.OpenHalfWaitingWindow(null);
        DHMain.App.SendNetworkMsg(MsgNode.E_CMD.E_LC_MSG_TOWER_DARE_REQ_10211, 0);
    }

    void TowerPowerIsLow(long Plower)
    {        
        // Formats the power requirement into a message and shows it in a common dialog.
        String content = String.Format(Localization.GetValue("TOWER_NEXT_POWER_IS_NOT_OK"),Plower);
        DHUtils.OpenCommonDialog(content);
    }

    #endregion


    #region Message Proc

    /// <summary>
    /// Receives every "Network" message but acts only on the four tower replies. Each reply closes
    /// the waiting window and is deserialized. A null msg.msg means success; otherwise msg.msg.msg
    /// is shown as a fading message.
    /// </summary>
    void NetworkProc(MsgNode node)
    {
        var command = (MsgNode.E_CMD)node.msgType;
        switch (command)
        {
            case MsgNode.E_CMD.E_LC_MSG_TOWER_RESET_LAYER_RSP_10203:
                {
                    DHUtils.CloseHalfWaitingWindow();
                    var msg = new Cmd.RspTowerResetLayer();
                    DHAppManager.ProtoBufDeserialize(msg, node.msg);
                    if (msg.msg == null)
                    {
                        // On reset, the remaining count, its label and the current layer all come
                        // from the reply.
                        m_towerInfo.resetNumber = msg.resetNumber;
                        m_resetLabel.text = string.Format(Localization.GetValue("TOWER_RESET_LABEL"), m_towerInfo.resetNumber);

                        SetCurrLayer(msg.currLayer);
                        RefreshAllButtons();
                    }
                    else
                    {
                        // 不允许 重置
                        DHUtils.CreateFadeOutPopupWindow(msg.msg.msg);
                    }
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_TOWER_QUICK_DARE_RSP_10205:
                {
                    DHUtils.CloseHalfWaitingWindow();
                    var msg = new Cmd.fireResultInfo();
                    DHAppManager.ProtoBufDeserialize(msg, node.msg);
                    if (msg.msg == null)
                    {
                        // 同步战斗力
                        DHMain.playerFunction.UpdatePlayerData(msg.player);

                        // Player data, including combat power, is synced before the reward is
                        // applied.
                        RefreshWith(msg.rewardInfo);
                        // Reaching quickLayer ends the loop. For example, with quickLayer 20, a
                        // reward at layer 20 stops it.
                        if (msg.rewardInfo.layer >= m_towerInfo.quickLayer)
                        {
                            StopAutoDare();
                        }
                        else
                        {
                            // 上一次战斗结束
                            StartCoroutine("AutoDareTimer");
                            // Shows 5 right away, which the timer then counts down.
                            SetDareHint(CST_AUTO_DARE_INTERVAL);
                            RefreshAllButtons();
                        }
                    }
                    else
                    {
                        // 不允许 连续挑战
                        DHUtils.CreateFadeOutPopupWindow(msg.msg.msg);
                        // A refused quick dare also ends the loop.
                        StopAutoDare();
                    }
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_TOWER_BUY_RESET_RSP_10207:
                {
                    DHUtils.CloseHalfWaitingWindow();
                    var msg = new Cmd.RspTowerBuyReset();
                    DHAppManager.ProtoBufDeserialize(msg, node.msg);
                    if (msg.msg == null)
                    {
                        // The next purchase price comes from the reply, so the following
                        // confirmation shows the updated cost.
                        m_towerInfo.resetNumber = msg.resetNumber;
                        m_towerInfo.canBuyReset = msg.canBuyReset;
                        m_towerInfo.resetPrice.price = msg.nextPrice;

                        m_resetLabel.text = string.Format(Localization.GetValue("TOWER_RESET_LABEL"), m_towerInfo.resetNumber);

                        RefreshAllButtons();

                        //Player Obtain Gold Or VipLv Update
                        DHMain.playerFunction.UpdatePlayerData(msg.player);
                        
                    }
                    else
                    {
                        // 不允许 购买
                        DHUtils.CreateFadeOutPopupWindow(msg.msg.msg);
                    }
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_TOWER_FAST_DARE_RSP_10210:
                {
                    DHUtils.CloseHalfWaitingWindow();
                    var msg = new Cmd.fastfireResult();
                    DHAppManager.ProtoBufDeserialize(msg, node.msg);
                    if (msg.msg == null)
                    {
                        DHMain.playerFunction.UpdatePlayerData(msg.player);
                        // Hands the reward list to the half-second replay.
                        AddFast(msg.rewardInfo);
                    }
                    else
                    {
                        DHUtils.CreateFadeOutPopupWindow(msg.msg.msg);
                    }
                }
                break;
        }
    }

    #endregion

}

/*
 * Folds and unfolds the activity buttons owned by DHBattleHallUI behind one checkbox, and keeps
 * the counts shown on them current. Toggling the checkbox reaches OnActivate, which starts a
 * two-stage tween. Each finished tween calls FoldingHandler, which advances m_status and either
 * starts the second stage or snaps all buttons into place through ResetAllButton.
 * GetButtonPosition lays the buttons out in up to two rows of seven, by status and button count.
 * Update sends a follis info request after each enable and, about once a second, sums reward
 * counters into one button's amount.
 */
using UnityEngine;
using System.Collections.Generic;
using DHScripts;
using Cmd;

//带有红点的按钮，最简单的那种。
public class DHActivityFoldBtn : MonoBehaviour
{
    public UICheckbox m_checkBox;
    public GameObject m_amountGo;


    /// <summary>
    /// This static handle is set in Awake and cleared in OnDestroy; with several instances, the
    /// last one to wake holds it. Reset reaches the instance through it and does nothing when it is
    /// null.
    /// </summary>
    private static DHActivityFoldBtn m_self=null;
    public static DHActivityFoldBtn Self
    {
        get
        {
            return m_self;
        }
    }

    //自动折叠
    public void SetButtonsFold(bool fold)
    {
        // Folded means unchecked, so fold true clears the checkbox.
        m_checkBox.isChecked = !fold;
    }

    /// <summary>
    /// A row holds at most 7 buttons and the layout stops at two rows, so index 14 and above gets
    /// Vector3.zero. Each tween stage lasts 0.1 seconds.
    /// </summary>
    const float CST_BUTTON_GAP_X = 77;
    const float CST_BUTTON_GAP_Y = 77;
    const float CST_BUTTON_MAX_PER_LINE = 7;//每行上限
    const float CST_FOLDING_TIME1 = 0.1f;
    const float CST_FOLDING_TIME2 = 0.1f;

    /// <summary>
    /// GetButtonPosition returns Vector3.zero for eFolding and eUnFolding, and ResetAllButton maps
    /// both to settled states.
    /// </summary>
    enum FoldStatus
    {
        eFolded = 0,
        eUnFolding = 1,
        eUnFoldHalf = 2,
        eUnFolded = 3,
        eFolding = 4,
        eFoldHalf = 5,
    }
    FoldStatus m_status;
    System.Collections.Generic.List<DHBattleUIBtn> m_buttonList;
    /// <summary>
    /// Copies the hall's list reference the first time the hall exists. Until then it returns null,
    /// and once set it keeps that same list object.
    /// </summary>
    List<DHBattleUIBtn> ButtonList//如果大厅未生成按钮列表，暂时不能调用
    {
        get
        {
            if (m_buttonList == null && DHBattleHallUI.shared() != null)
            {
                m_buttonList = DHBattleHallUI.shared().ActivityButtonList;
            }
            return m_buttonList;
        }
    }
    //------------------------------------------------------------------------------------
    private int GetActivityBtnTotal()
    {
        if (DHBattleHallUI.shared() != null)
        {
            return DHBattleHallUI.shared().GetActivityBtnTotal();
        }
        else
        {
            return 0;
        }
    }

    void Awake()
    {
        // Forcing startsChecked to false makes Start begin in eFolded.
        m_checkBox.startsChecked = false;
        m_self = this;
    }

    void Start()
    {
        m_status = m_checkBox.startsChecked ? FoldStatus.eUnFolded : FoldStatus.eFolded;

        ResetAllButton();

    }
    private bool mIsNeedRefreshFolli = false;
    void OnEnable()
    {
        // The flag defers the follis info request to the next Update. The listener lives only
        // while the object is enabled, since OnDisable removes it.
        mIsNeedRefreshFolli = true;
        Messenger.AddListener<int>("DELEGATE_NAME_FOLLIS_UPDATE_NEW_AMOUNT", UpdateFollisAmount);
        Messenger.MarkAsPermanent("DELEGATE_NAME_FOLLIS_UPDATE_NEW_AMOUNT");
    }

    void OnDisable()
    {
        Messenger.RemoveListener<int>("DELEGATE_NAME_FOLLIS_UPDATE_NEW_AMOUNT", UpdateFollisAmount);
    }

    void OnActivate(bool check)
    {
        if (check)
        {
            UnFoldButtons();
        }
        else
        {
            FoldButtons();
        }
    }
    void OnDestroy()
    {
        m_self = null;
    }

    private void UpdateFollisAmount(int i)
    {
        DHBattleHallUI.SetButtonAmount(20, i);
    }

    /// <summary>
    /// Runs only from eUnFolded. Buttons and the checkbox are made unclickable, then each shown
    /// button tweens to its half position. m_status stays eUnFolded until the first tween ends,
    /// which lets FoldingHandler choose the next stage.
    /// </summary>
    void FoldButtons()
    {
        if (m_status != FoldStatus.eUnFolded)
            return;

        ButtonsSetEnable(false);

        m_checkBox.collider.enabled = false;
        List<DHBattleUIBtn> buttonList = ButtonList;
        if (buttonList != null)
        {
            int i = 0;
            foreach (var button in buttonList)
            {
                // i counts only buttons that pass the filter, so a button with mSpeBool false
                // leaves no gap in the layout.
                if (button != null && button.mSpeBool)
                {
                    Vector3 posTo = GetButtonPosition(i, FoldStatus.eFoldHalf);
                    TweenPosition tp = TweenPosition.Begin(button.gameObject, CST_FOLDING_TIME1, posTo);
                    tp.eventReceiver = this.gameObject;
                    tp.callWhenFinished = "FoldingHandler";
                    i++;
                }
            }
        }
    }
    /// <summary>
    /// Mirrors FoldButtons, starting from eFolded. Buttons are made visible before the tween but
    /// stay unclickable, and RefreshAmount hides the badge because the checkbox collider is now
    /// off.
    /// </summary>
    void UnFoldButtons()
    {
        if (m_status != FoldStatus.eFolded)
            return;

        ButtonsSetVisual(true);
        ButtonsSetEnable(false);

        m_checkBox.collider.enabled = false;

        RefreshAmount();

        List<DHBattleUIBtn> buttonList = ButtonList;
        if (buttonList != null)
        {
            int i = 0;
            foreach (var button in buttonList)
            {
                if (button != null && button.mSpeBool)
                {
                    Vector3 posTo = GetButtonPosition(i, FoldStatus.eUnFoldHalf);
                    TweenPosition tp = TweenPosition.Begin(button.gameObject, CST_FOLDING_TIME2, posTo);
                    tp.eventReceiver = this.gameObject;
                    tp.callWhenFinished = "FoldingHandler";
                    i++;
                }
            }
        }
    }

    /// <summary>
    /// Advances one stage per call. From eUnFolded it moves to eFoldHalf and tweens to the folded
    /// spots, and from eFoldHalf it settles in eFolded. Unfolding runs eFolded, eUnFoldHalf,
    /// eUnFolded the same way. The second-stage tweens call back here too, and the settled states
    /// hand off to ResetAllButton.
    /// </summary>
    void FoldingHandler()
    {

        switch (m_status)
        {
            case FoldStatus.eUnFolded:
                m_status = FoldStatus.eFoldHalf;
                List<DHBattleUIBtn> buttonList = ButtonList;
                if (buttonList != null)
                {
                    int i = 0;
                    foreach (var button in buttonList)
                    {
                        if (button != null && button.mSpeBool)
                        {
                            Vector3 posTo = GetButtonPosition(i, FoldStatus.eFolded);
                            TweenPosition tp = TweenPosition.Begin(button.gameObject, CST_FOLDING_TIME1, posTo);
                            tp.eventReceiver = this.gameObject;
                            tp.callWhenFinished = "FoldingHandler";
                            i++;
                        }
                    }
                }
                break;
            case FoldStatus.eFoldHalf:
                m_status = FoldStatus.eFolded;
                ResetAllButton();
                break;

            case FoldStatus.eFolded:
                m_status = FoldStatus.eUnFoldHalf;
                List<DHBattleUIBtn> buttonList2 = ButtonList;
                if (buttonList2 != null)
                {
                    int i = 0;
                    foreach (var button in buttonList2)
                    {
                        if (button != null && button.mSpeBool)
                        {
                            Vector3 posTo = GetButtonPosition(i, FoldStatus.eUnFolded);

                            TweenPosition tp = TweenPosition.Begin(button.gameObject, CST_FOLDING_TIME2, posTo);
                            tp.eventReceiver = this.gameObject;
                            tp.callWhenFinished = "FoldingHandler";
                            i++;
                        }
                    }
                }
                break;
            case FoldStatus.eUnFoldHalf:
                m_status = FoldStatus.eUnFolded;
                ResetAllButton();
                break;
            default:
                break;
        }
    }

    public static void Reset()
    {
        if (m_self != null)
        {
            m_self.ResetAllButton();
        }
    }

    /// <summary>
    /// Snaps each shown button to its slot for the settled state, stops its tween and clears its
    /// eventReceiver so the stopped tween no longer reports to FoldingHandler. It then enables and
    /// shows buttons only when unfolded, and re-enables the checkbox.
    /// </summary>
    private void ResetAllButton()
    {
        // In its first tween a fold or unfold keeps the status it began from: the checkbox says where it goes.
        if (m_status == FoldStatus.eFoldHalf || m_status == FoldStatus.eFolding || m_status == FoldStatus.eUnFolded && !m_checkBox.isChecked)
        {
            m_status = FoldStatus.eFolded;
        }
        else if (m_status == FoldStatus.eUnFoldHalf || m_status == FoldStatus.eUnFolding || m_status == FoldStatus.eFolded && m_checkBox.isChecked)
        {
            m_status = FoldStatus.eUnFolded;
        }

        var btnList = ButtonList;
        if (btnList != null)
        {
            int i = 0;
            foreach (var button in btnList)
            {
                if (button != null && button.mSpeBool)
                {
                    button.transform.localPosition = GetButtonPosition(i, m_status);
                    TweenPosition tp = button.GetComponent<TweenPosition>();
                    if (tp != null)
                    {
                        tp.enabled = false;
                        tp.eventReceiver = null;
                    }
                    i++;
                }
            }
        }
        ButtonsSetEnable(m_status == FoldStatus.eUnFolded);
        ButtonsSetVisual(m_status == FoldStatus.eUnFolded);

        m_checkBox.collider.enabled = true;

        RefreshAmount();
    }

    //位置数量随按钮数量改变
    Vector3 GetButtonPosition(int index, FoldStatus status)
    {
        Vector3 posTo = Vector3.zero;
        if (status == FoldStatus.eFolding || status == FoldStatus.eUnFolding || index < 0 || index >= CST_BUTTON_MAX_PER_LINE * 2)
            return Vector3.zero;

        int amount = GetActivityBtnTotal();//获取活动按钮总数量
        //z值用于控制显示顺序
        if (amount < CST_BUTTON_MAX_PER_LINE)
        {
            posTo.z = (amount - index) * 3;
        }
        else if (index < CST_BUTTON_MAX_PER_LINE)
        {
            posTo.z = (CST_BUTTON_MAX_PER_LINE - index) * 3;
        }
        else
        {
            posTo.z = (CST_BUTTON_MAX_PER_LINE * 2 - index) * 3;
        }

        switch (status)
        {

            case FoldStatus.eFolded:
                return posTo;
            case FoldStatus.eUnFoldHalf:
            case FoldStatus.eFoldHalf:
                posTo.x = -CST_BUTTON_GAP_X;
                posTo.y = 0;
                if (index >= CST_BUTTON_MAX_PER_LINE)
                {
                    posTo.y = -CST_BUTTON_GAP_Y;
                }
                return posTo;
            case FoldStatus.eUnFolded:
                if (amount < CST_BUTTON_MAX_PER_LINE)//1行排列
                {
                    posTo.x = (index - amount) * CST_BUTTON_GAP_X;
                    posTo.y = 0;
                }
                else if (index < CST_BUTTON_MAX_PER_LINE)//第1行
                {
                    // 7 and 14 equal one and two times CST_BUTTON_MAX_PER_LINE, so the last button
                    // of each full row sits at x -77.
                    posTo.x = (index - 7) * CST_BUTTON_GAP_X;
                    posTo.y = 0;
                }
                else//第2行
                {
                    posTo.x = (index - 14) * CST_BUTTON_GAP_X;
                    posTo.y = -CST_BUTTON_GAP_Y;
                }
                return posTo;
            default:
                return posTo;
        }

    }

    void ButtonsSetVisual(bool enable)
    {
        foreach (var button in ButtonList)
        {
            if (button != null && button.mSpeBool)
            {
                button.gameObject.SetActive(enable);
            }
        }
    }

    void ButtonsSetEnable(bool enable)
    {
        foreach (var button in ButtonList)
        {
            if (button != null && button.mSpeBool)
            {
                button.collider.enabled = enable;
                button.enabled = enable;
            }
        }
    }

    void Update()
    {
        m_updateTimer += Time.deltaTime;
        if(mIsNeedRefreshFolli)
        {
            mIsNeedRefreshFolli = false;
            DHMain.App.SendNetworkMsg<int>(MsgNode.E_CMD.E_LC_MSG_HALL_REQ_FOLLIS_INFO, 0);
        }
        // The timer drops by 1 instead of resetting, so leftover time carries over and this block
        // runs about once per second even with uneven frames.
        if (m_updateTimer > 1)
        {
            m_updateTimer--;

            if(DHMain.playerFunction != null)
            {
                // The five reward counters plus the follis controller's new amount, when that
                // controller exists, go to button 13.
                int total = DHMain.playerFunction.mRewardCounter.activity + DHMain.playerFunction.mRewardCounter.growUp + DHMain.playerFunction.mRewardCounter.login + DHMain.playerFunction.mRewardCounter.recharge + DHMain.playerFunction.mRewardCounter.vip;
                total += DHFollisCtrl.Self != null ? DHFollisCtrl.Self.totalNewAmount : 0;
                DHBattleHallUI.SetButtonAmount(13, total);
            }
        }
    }

    public void RefreshAmount()
    {
        // The badge shows only when folded and the checkbox collider is on, which rules out
        // mid-animation because fold and unfold turn the collider off.
        if (m_status == FoldStatus.eFolded && m_checkBox.collider.enabled && DHBattleHallUI.shared() != null)
        {
            m_amountGo.SetActive(DHBattleHallUI.shared().GetActivityButtonsAmount());
        }
        else
        {
            m_amountGo.SetActive(false);
        }
    }

    private float m_updateTimer = 0;
}

/*
 * Builds the common windows and keeps track of them. Each open method loads its prefab through
 * CreateWindow, which never returns null, and fills in whatever parts the instance has. Waiting,
 * popup, query, guild-force and dead-improve windows are kept in static fields, one of each kind,
 * and opening a new one destroys the old one first. Timed windows and counters run on
 * DHMain.m_timerManager. The rest of the code is stateless helpers for widgets, parsing, text
 * checks and task positions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using ICSharpCode.SharpZipLib.Zip;
using UnityEngine;
using DHScripts;

/// <summary>
/// Helpers shared by every window: the waiting, popup, query and dialog windows (each built from
/// its prefab under Prefabs/CommonUI and kept one at a time), button wiring, parsing and checking
/// of texts, colours and a few scene and task computations.
/// </summary>
public static class DHUtils
{
    /// <summary>
    /// Paths loaded by Resources.Load; NewArrowTipAt appends the arrow type name to the arrow tip
    /// path.
    /// </summary>
    private const string PREFAB_HALF_WAITING_WINDOW = "Prefabs/CommonUI/HalfWaitingWindow";
    private const string PREFAB_POPUP_WINDOW = "Prefabs/CommonUI/PopupWindow";
    private const string PREFAB_FADE_OUT_POPUP_WINDOW = "Prefabs/CommonUI/FadeOutPopupWindow";
    private const string PREFAB_QUERY_WINDOW = "Prefabs/CommonUI/QueryWindow";
    private const string PREFAB_QUERY_CHECKBOX_WINDOW = "Prefabs/CommonUI/QueryWithCheckBoxWindow";
    private const string PREFAB_COMMON_DIALOG = "Prefabs/CommonUI/CommonDialog";
    private const string PREFAB_BUY_QUERY_WINDOW = "Prefabs/CommonUI/BuyQueryWindow";
    private const string PREFAB_SERVER_MAINTAINING = "Prefabs/CommonUI/ServerMaintainingBulletin";
    private const string PREFAB_SERVER_QUEUE_WINDOW = "Prefabs/CommonUI/ServerQueueWaitingWindow";
    private const string PREFAB_HALL_WARNING = "Prefabs/CommonUI/HallWarningPanel";
    private const string PREFAB_BATTLE_RESULT = "Prefabs/CommonUI/BattleResultWindow";
    private const string PREFAB_GUILD_FORCE_TOWN = "Prefabs/CommonUI/GuildForceTownWindow";
    private const string PREFAB_STRONG_WINDOW = "Prefabs/CommonUI/DeadImproveQueryWindow";
    private const string PREFAB_ARROW_TIP = "Prefabs/ui/tutorials/ArrowTip";
    private const string PREFAB_ENEMY_APPEAR_HINTS = "Prefabs/ui/other/EnemyAppearHints";
    private const string PREFAB_BOSS_APPEAR_HINTS = "Prefabs/ui/other/BossAppearHints";
    private const string PREFAB_BULLETIN_WINDOW = "Prefabs/CommonUI/Bulletin_UI Root (2D)";
    private const string PREFAB_BULLETIN_TITLE = "Prefabs/CommonUI/BulletinTitle";
    private const string PREFAB_CARNIVAL_WINDOW = "Prefabs/CommonUI/CarnivalWindow";
    private const string PREFAB_CHANGE_NAME_WINDOW = "Prefabs/CommonUI/ChangeNameWindow";

    /// <summary>
    /// Each field holds the window of that kind that is open now. It is set when the window is
    /// built and set back to null when these helpers close it.
    /// </summary>
    public static WaitingWindow mStaHalfWaitingWindow;
    public static PopupWindow mStaPopupWindow;
    public static QueryWindow mStaQueryWindowControl;
    /// <summary>
    /// After OpenGuildRuleDialog this points at the same window as mStaQueryWindowControl. Once
    /// that window is destroyed, Unity's overloaded == makes the field compare equal to null.
    /// </summary>
    public static MonoBehaviour mGuildRuleWindow;
    private static GameObject mStaFadeOutPopup;
    private static QueryWithCheckBoxWindow mStaQueryCheckBoxWindow;
    private static GameObject mStaGuildForceWindow;
    private static GameObject mStaStrongWindow;

    public static Color mStaStdLabelColor = new Color(1f, 1f, 1f, 1f);
    public static Color mStaStdAttrAffixColor = new Color(0f, 1f, 0f, 1f);

    public static Color PlayerLabelColor
    {
        get { return new Color(1f, 0.84f, 0f, 1f); }
    }

    /// <summary>
    /// Task step positions are whole numbers in hundredths of a world unit.
    /// </summary>
    public static float SEED_TASK_POSITION
    {
        get { return 0.01f; }
    }

    #region building windows
    /// <summary>
    /// An instance of a window prefab with its script.
    /// </summary>
    private static T CreateWindow<T>(string prefab) where T : Component
    {
        // Asks Resources for the prefab as type T; Instantiate then copies it, together with its
        // whole object hierarchy.
        UnityEngine.Object obj = UnityEngine.Resources.Load(prefab, typeof(T));
        // When the prefab is missing, this returns a bare object named after the path with a new T
        // on it. Callers never get null, but the window's linked parts are unset, so each caller
        // checks a part before using it.
        return (obj != null) ? (T)GameObject.Instantiate(obj) : new GameObject(prefab).AddComponent<T>();
    }

    /// <summary>
    /// Returns null for a null button; otherwise it adds a UIButtonMessage when the button has
    /// none.
    /// </summary>
    private static UIButtonMessage EnsureButtonMessage(GameObject btn)
    {
        if (btn == null)
        {
            return null;
        }
        UIButtonMessage msg = btn.GetComponent<UIButtonMessage>();
        if (msg == null)
        {
            msg = btn.AddComponent<UIButtonMessage>();
        }
        return msg;
    }

    private static void DestroyWindow(Component window)
    {
        if (window != null)
        {
            // Destroys the topmost object of the window's hierarchy, so the whole window goes even
            // when its script sits on a child.
            GameObject.Destroy(window.transform.root.gameObject);
        }
    }
    #endregion

    #region waiting window
    public static void OpenHalfWaitingWindow()
    {
        // No text and no cancel handler; the tip falls back to the localized WAITING text.
        OpenHalfWaitingWindow(null, (WaitingWindow.OnCancel)null, 0f);
    }

    public static void OpenHalfWaitingWindow(string msg)
    {
        OpenHalfWaitingWindow(msg, (WaitingWindow.OnCancel)null, 0f);
    }

    /// <summary>
    /// A waiting window whose cancel button shows after cancelDelay seconds (12 when not positive)
    /// and calls onCancel.
    /// </summary>
    public static void OpenHalfWaitingWindow(string msg, WaitingWindow.OnCancel onCancel, float cancelDelay = 0f)
    {
        // Closing first keeps a single waiting window; opening again replaces the old one instead
        // of stacking another.
        CloseHalfWaitingWindow();
        WaitingWindow window = CreateWindow<WaitingWindow>(PREFAB_HALF_WAITING_WINDOW);
        if (window.mTipLabel != null)
        {
            window.mTipLabel.text = string.IsNullOrEmpty(msg) ? Localization.GetValue("WAITING") : msg;
        }
        if (window.buttonCancle != null)
        {
            // The cancel button always starts hidden here. ActiveCancleButtonAtHalfWaitingWindow
            // can show it at once.
            window.buttonCancle.SetActive(false);
        }
        window.mOnCancel = onCancel;
        window.mCancelBtnDelayAppearTime = cancelDelay;
        mStaHalfWaitingWindow = window;
    }

    /// <summary>
    /// A waiting window that sends timeoutFunc to target when timeout seconds pass.
    /// </summary>
    public static void OpenHalfWaitingWindow(string msg, GameObject target, string timeoutFunc, float timeout)
    {
        // The timeout is passed in as the cancel delay.
        OpenHalfWaitingWindow(msg, (WaitingWindow.OnCancel)null, timeout);
        if (target != null && !string.IsNullOrEmpty(timeoutFunc))
        {
            // This is set after the call above, because that call replaces mStaHalfWaitingWindow.
            // With DontRequireReceiver, a target that lacks timeoutFunc gets the message without
            // an error being logged.
            mStaHalfWaitingWindow.mOnTimeOut = delegate { target.SendMessage(timeoutFunc, SendMessageOptions.DontRequireReceiver); };
        }
    }

    public static void OpenHalfWaitingWindow(object msg, Action onCancel)
    {
        // msg must be a string or null, because any other object makes the cast throw. The Action
        // is wrapped in the window's own delegate type, and null stays null.
        OpenHalfWaitingWindow((string)msg, onCancel == null ? null : new WaitingWindow.OnCancel(onCancel), 0f);
    }

    public static void CloseHalfWaitingWindow()
    {
        if (mStaHalfWaitingWindow != null)
        {
            DestroyWindow(mStaHalfWaitingWindow);
            mStaHalfWaitingWindow = null;
        }
    }

    public static void ActiveCancleButtonAtHalfWaitingWindow(GameObject target, string func)
    {
        // Does nothing when no waiting window is open or when that window has no cancel button.
        if (mStaHalfWaitingWindow == null || mStaHalfWaitingWindow.buttonCancle == null)
        {
            return;
        }
        mStaHalfWaitingWindow.buttonCancle.SetActive(true);
        // A click then sends func to target through UIButtonMessage, replacing any handler set
        // before.
        SetUIButtonMessageCB(target, mStaHalfWaitingWindow.buttonCancle, func);
    }

    /// <summary>
    /// Shows "title (n)" in the waiting window, counting n down from seconds once a second.
    /// </summary>
    public static void AddTimeCounterAtHalfWaitingWindow(string title, int seconds)
    {
        if (mStaHalfWaitingWindow == null)
        {
            return;
        }
        // Captures this window, so a waiting window opened later in its place is never written to.
        // Once this window is destroyed, Unity's null check stops the timer on the next tick.
        WaitingWindow window = mStaHalfWaitingWindow;
        int left = seconds;
        // Declared before it is assigned, so the delegate can name itself; StopTimer then finds
        // this same instance.
        DHTimerCallBack tick = null;
        // With seconds 3, the direct call shows 3, and ticks one second apart show 2, 1 and 0.
        // After showing 0, left drops to -1 and the timer stops, so the label stays at 0.
        tick = delegate
        {
            if (window == null || window.mTipLabel == null)
            {
                DHMain.m_timerManager.StopTimer(tick);
                return;
            }
            window.mTipLabel.text = string.Format("{0} ({1})", title, left);
            left--;
            if (left < 0)
            {
                DHMain.m_timerManager.StopTimer(tick);
            }
        };
        // Called once directly, so the full count shows at once instead of after the first second.
        tick();
        DHMain.m_timerManager.StartTimer(tick, 1f, true);
    }

    public static void OpenServerQueueWaitingWindow()
    {
        ServerQueueWaitingWindow window = CreateWindow<ServerQueueWaitingWindow>(PREFAB_SERVER_QUEUE_WINDOW);
        // Its cancel closes the network connection through CloseLcNetwork. This window is kept in
        // no field, so CloseHalfWaitingWindow leaves it alone.
        window.mOnCancel = DHMain.App.CloseLcNetwork;
    }
    #endregion

    #region popup windows
    public static void OpenPopupWindow(string text)
    {
        OpenPopupWindow(text, false);
    }

    public static void OpenPopupWindow(string text, bool keepOld)
    {
        // With keepOld, the earlier popup stays on screen, but the field then tracks only the
        // newest one.
        if (!keepOld && mStaPopupWindow != null)
        {
            GameObject.Destroy(mStaPopupWindow.gameObject);
        }
        PopupWindow window = CreateWindow<PopupWindow>(PREFAB_POPUP_WINDOW);
        if (window.m_tipLabel != null)
        {
            window.SetTipLabelText(text);
        }
        // When the window calls m_callBack, the field is cleared only if it still points at this
        // window. An older popup left by keepOld therefore does not clear the newer one.
        window.m_callBack = delegate { if (mStaPopupWindow == window) { mStaPopupWindow = null; } };
        mStaPopupWindow = window;
    }

    /// <summary>
    /// A line of text that fades out by itself; a new one replaces the one still showing.
    /// </summary>
    public static void CreateFadeOutPopupWindow(string text)
    {
        // Only one fading line shows at a time; the old one is destroyed before the new one is
        // made.
        DestroyFadeOutPopupWindow();
        PopupWindow window = CreateWindow<PopupWindow>(PREFAB_FADE_OUT_POPUP_WINDOW);
        if (window.m_tipLabel != null)
        {
            window.SetTipLabelText(text);
        }
        mStaFadeOutPopup = window.gameObject;
        // When called, the callback forgets the window, so a later DestroyFadeOutPopupWindow does
        // nothing.
        window.m_callBack = delegate { mStaFadeOutPopup = null; };
    }

    public static void DestroyFadeOutPopupWindow()
    {
        if (mStaFadeOutPopup != null)
        {
            GameObject.Destroy(mStaFadeOutPopup);
            mStaFadeOutPopup = null;
        }
    }

    public static void OpenCommonDialog(string tip)
    {
        // The title is the localized TIP text.
        OpenCommonDialog(Localization.GetValue("TIP"), tip);
    }

    public static void OpenCommonDialog(string title, string tip)
    {
        // A single-button query window with no target or function; it replaces any open query
        // window, and its button only closes it.
        OpenQueryWindow(null, null, title, tip, true);
    }

    /// <summary>
    /// A short warning shown at a place of a window for a while.
    /// </summary>
    public static void showHallWarning(Transform parent, Vector3 localPosition, string text, Color color, float duration)
    {
        showHallWarning(parent, localPosition, text, color, duration, null);
    }

    public static void showHallWarning(Transform parent, Vector3 localPosition, string text, Color color, float duration, Callback onEnd)
    {
        // A copy of the hall warning prefab, or a bare UILabel when the prefab is missing.
        UILabel label = CreateWindow<UILabel>(PREFAB_HALL_WARNING);
        label.transform.parent = parent;
        label.transform.localPosition = localPosition;
        // Setting the parent keeps the world scale by changing localScale, so the scale is reset
        // to one and the label draws at the parent's scale.
        label.transform.localScale = Vector3.one;
        label.text = text;
        label.color = color;
        GameObject go = label.gameObject;
        // Each call makes a new anonymous delegate, so several warnings run side by side even
        // though the timer manager keeps one timer per delegate. After duration seconds the label
        // goes, and onEnd runs even if the label was already destroyed.
        DHMain.m_timerManager.StartTimer(delegate
        {
            if (go != null)
            {
                GameObject.Destroy(go);
            }
            if (onEnd != null)
            {
                onEnd();
            }
        }, duration);
    }
    #endregion

    #region query windows
    public static void OpenQueryWindow(GameObject target, string func, string title, string tip)
    {
        // Two buttons, centred text, a visible close button, the prefab's confirm label and no
        // close handler.
        OpenQueryWindow(target, func, title, tip, false, false, true, null, null);
    }

    public static void OpenQueryWindow(GameObject target, string func, string title, string tip, bool oneButton)
    {
        OpenQueryWindow(target, func, title, tip, oneButton, false, true, null, null);
    }

    public static void OpenQueryWindow(GameObject target, string func, string title, string tip, bool oneButton, bool alignLeft)
    {
        OpenQueryWindow(target, func, title, tip, oneButton, alignLeft, true, null, null);
    }

    public static void OpenQueryWindow(GameObject target, string func, string title, string tip, bool oneButton, DHQueryCloseHandler closeHandler)
    {
        OpenQueryWindow(target, func, title, tip, oneButton, false, true, null, closeHandler);
    }

    public static void OpenQueryWindow(GameObject target, string func, string title, string tip, bool oneButton, bool alignLeft, bool canClose, string confirmLabel)
    {
        OpenQueryWindow(target, func, title, tip, oneButton, alignLeft, canClose, confirmLabel, null);
    }

    /// <summary>
    /// The query window: its confirm buttons send func to target (with no func they only close
    /// the window), close and cancel close it. One button shows the single-button panel.
    /// </summary>
    private static void OpenQueryWindow(GameObject target, string func, string title, string tip, bool oneButton,
        bool alignLeft, bool canClose, string confirmLabel, DHQueryCloseHandler closeHandler)
    {
        // Closes both the plain and the check box query window, so at most one query window of
        // either kind is open.
        CloseQueryWindow();
        QueryWindow window = CreateWindow<QueryWindow>(PREFAB_QUERY_WINDOW);
        // Makes sure each of the four buttons carries a UIButtonMessage; EnsureButtonMessage skips
        // any button the window lacks.
        EnsureButtonMessage(window.m_confirmBtn1);
        EnsureButtonMessage(window.m_confirmBtn2);
        EnsureButtonMessage(window.m_closeBtn);
        EnsureButtonMessage(window.m_cancelBtn);
        if (window.m_titleLabel != null)
        {
            // An empty or null title becomes the localized TIP text.
            window.SetTitleText(string.IsNullOrEmpty(title) ? Localization.GetValue("TIP") : title);
        }
        if (window.m_tipLabel != null)
        {
            window.SetTipLabelText(tip, alignLeft);
        }
        if (window.m_oneBtnPanel != null)
        {
            // oneButton chooses which of the two button panels is active; exactly one of them is.
            window.m_oneBtnPanel.SetActive(oneButton);
        }
        if (window.m_twoBtnPanel != null)
        {
            window.m_twoBtnPanel.SetActive(!oneButton);
        }
        if (window.m_closeBtn != null)
        {
            // With canClose false the close button is hidden, leaving only the panel buttons to
            // end the window.
            window.m_closeBtn.SetActive(canClose);
        }
        // An empty label keeps the prefab's text. Otherwise the label goes to SetConfirmBtnLabel
        // and is also written to mConfirmBtnLabel1 when that part exists.
        if (!string.IsNullOrEmpty(confirmLabel))
        {
            window.SetConfirmBtnLabel(confirmLabel);
            if (window.mConfirmBtnLabel1 != null)
            {
                window.mConfirmBtnLabel1.text = confirmLabel;
            }
        }
        window.SetConfirmBtnMsgCB(target, func);
        window.m_closeHandler = closeHandler;
        mStaQueryWindowControl = window;
    }

    public static void OpenQueryWindowForUnionType(GameObject target, string func, string tip)
    {
        // The empty title falls back to TIP.
        OpenQueryWindow(target, func, string.Empty, tip, false);
    }

    public static void OpenQuitGameQueryWindow(GameObject target, string func, string title, string tip)
    {
        OpenQueryWindow(target, func, title, tip, false);
    }

    public static void CloseQueryWindow()
    {
        if (mStaQueryWindowControl != null)
        {
            DestroyWindow(mStaQueryWindowControl);
            mStaQueryWindowControl = null;
        }
        // The check box window is closed here as well, since the two kinds replace each other.
        if (mStaQueryCheckBoxWindow != null)
        {
            DestroyWindow(mStaQueryCheckBoxWindow);
            mStaQueryCheckBoxWindow = null;
        }
    }

    /// <summary>
    /// The query window with a check box: confirm, cancel and the check box call their delegates.
    /// </summary>
    public static void OpenQueryCheckBoxWindow(QueryWithCheckBoxWindow.OnConfirm onConfirm, QueryWithCheckBoxWindow.OnCheck onCheck,
        QueryWithCheckBoxWindow.OnCancel onCancel, string title, string tip, bool check = false, bool hideCheck = true,
        bool alignLeft = false, string confirmLabel = null, string cancelLabel = null, string hint = null)
    {
        // Closes any query window of either kind first, so this one replaces it.
        CloseQueryWindow();
        QueryWithCheckBoxWindow window = CreateWindow<QueryWithCheckBoxWindow>(PREFAB_QUERY_CHECKBOX_WINDOW);
        if (window.m_titleLabel != null)
        {
            window.SetTitleText(title);
        }
        if (window.m_tipLabel != null)
        {
            window.SetTipLabelText(tip, alignLeft);
        }
        // The hint is set only when one is given; otherwise the prefab's hint text stays.
        if (window.m_hintLabel != null && !string.IsNullOrEmpty(hint))
        {
            window.SetHintText(hint);
        }
        if (!string.IsNullOrEmpty(confirmLabel))
        {
            window.SetConfirmLabel(confirmLabel);
        }
        if (!string.IsNullOrEmpty(cancelLabel))
        {
            window.SetCancelLabel(cancelLabel);
        }
        if (window.mCheckBox != null)
        {
            // By default the box starts unchecked, with hideCheck true.
            window.SetCheckBoxState(check, hideCheck);
        }
        // The delegates are passed in the order check, confirm, cancel, which differs from this
        // method's parameter order.
        window.SetDelegates(onCheck, onConfirm, onCancel);
        mStaQueryCheckBoxWindow = window;
    }

    public static void OpenQueryConfirmWindow(QueryWithCheckBoxWindow.OnConfirm onConfirm, QueryWithCheckBoxWindow.OnCheck onCheck,
        QueryWithCheckBoxWindow.OnCancel onCancel, string title, string tip, bool check, bool hideCheck, bool alignLeft,
        string confirmLabel, string cancelLabel, string hint)
    {
        // Passes every argument through to OpenQueryCheckBoxWindow unchanged.
        OpenQueryCheckBoxWindow(onConfirm, onCheck, onCancel, title, tip, check, hideCheck, alignLeft, confirmLabel, cancelLabel, hint);
    }

    public static void OpenBuyQueryWindow(Cmd.BagItem item, int amount, string title, string tip)
    {
        OpenBuyQueryWindow(item, amount, title, tip, null, null);
    }

    public static void OpenBuyQueryWindow(Cmd.BagItem item, int amount, string title, string tip, BuyQueryWindow.OnConfirmProc onConfirm, string confirmLabel)
    {
        // Kept in no field and closes nothing, so several buy windows can be open at once.
        BuyQueryWindow window = CreateWindow<BuyQueryWindow>(PREFAB_BUY_QUERY_WINDOW);
        if (window.m_titleLabel != null)
        {
            window.SetTitleText(title);
        }
        if (window.m_tipLabel != null)
        {
            window.SetTipLabelText(tip);
        }
        if (window.mAmountLabel != null)
        {
            window.SetAmountText(amount);
        }
        if (window.mCostLabel != null)
        {
            // The cost is unit price times amount, cut to an integer: price 15 and amount 3 show
            // 45. item must not be null when the prefab has a cost label.
            window.SetCostText((int)(item.price * amount), item.priceType);
        }
        if (window.mSlotCS != null)
        {
            window.GenSlot(item);
        }
        if (!string.IsNullOrEmpty(confirmLabel) && window.mConfirmLabel != null)
        {
            // A custom confirm label comes with the localized CANCEL text for the other button.
            window.SetBtnText(confirmLabel, Localization.GetValue("CANCEL"));
        }
        window.mOnConfirm = onConfirm;
    }

    public static void OpenServerMaintainingWindow(DHServerMaintainingBulletin.OnConfirmDlg onConfirm, string content)
    {
        DHServerMaintainingBulletin window = CreateWindow<DHServerMaintainingBulletin>(PREFAB_SERVER_MAINTAINING);
        if (window.m_Content != null)
        {
            window.SetContent(content);
        }
        window.SetConfirmDlg(onConfirm);
    }

    public static void OpenGuildRuleDialog(string title, string content)
    {
        // A one-button query window with left-aligned text, also kept in mGuildRuleWindow.
        OpenQueryWindow(null, null, title, content, true, true);
        mGuildRuleWindow = mStaQueryWindowControl;
    }

    /// <summary>
    /// The guild boss ending: the text, then back to town after seconds.
    /// </summary>
    public static void OpenGuildForceTownWindow(string text, int seconds)
    {
        // Stops any countdown and window left from an earlier call, so only the newest countdown
        // runs.
        DestoryGuildForceWindow();
        // One button and no close button. With no target, the button only closes the window, and
        // the countdown still runs.
        OpenQueryWindow(null, null, Localization.GetValue("TIP"), text, true, false, false, null, null);
        // Keeps the root object so it can be destroyed later, even after the query window field
        // has moved on to another window.
        mStaGuildForceWindow = (mStaQueryWindowControl != null) ? mStaQueryWindowControl.transform.root.gameObject : null;
        // Delegates made from the same static method compare equal, so DestoryGuildForceWindow can
        // stop this timer by naming the method, and a new call restarts it.
        DHMain.m_timerManager.StartTimer(GuildForceBackToTown, seconds);
    }

    private static void GuildForceBackToTown()
    {
        DestoryGuildForceWindow();
        // Removes the window, then enters the last town.
        DHMain.enterLastTown();
    }

    public static void DestoryGuildForceWindow()
    {
        // Stopping the timer first means that closing the window by hand also cancels the return
        // to town.
        DHMain.m_timerManager.StopTimer(GuildForceBackToTown);
        if (mStaGuildForceWindow != null)
        {
            GameObject.Destroy(mStaGuildForceWindow);
            mStaGuildForceWindow = null;
        }
    }

    public static void OpenDeadImproveWindow(Cmd.CombatPowerResponse response)
    {
        DestroyStrongWindow();
        // The response goes into the class's static field before the window exists, so it is
        // already there when the window starts and when RefreshWindow runs.
        DeadImproveQueryWindow.mCombatPower = response;
        DeadImproveQueryWindow window = CreateWindow<DeadImproveQueryWindow>(PREFAB_STRONG_WINDOW);
        window.RefreshWindow();
        // Kept so that the next open, or DestroyStrongWindow, removes the whole window.
        mStaStrongWindow = window.transform.root.gameObject;
    }

    public static void DestroyStrongWindow()
    {
        if (mStaStrongWindow != null)
        {
            GameObject.Destroy(mStaStrongWindow);
            mStaStrongWindow = null;
        }
    }

    public static void OpenBattleResultWindow(Action onAction, object unused, string title, object info, string confirmLabel,
        string cancelLabel, bool isWin, bool showReward)
    {
        BattleResultWindow window = CreateWindow<BattleResultWindow>(PREFAB_BATTLE_RESULT);
        window.SetTitleText(title);
        // info is shown through ToString, and null shows an empty line.
        window.SetHintsLabelText(info != null ? info.ToString() : string.Empty);
        window.SetBtnsLabel(confirmLabel, cancelLabel);
        // The second handler is always null here.
        window.SetDlg(onAction == null ? null : new BattleResultWindow.DlgOnAction(onAction), null);
        // isWin shows either the win effect or the lost effect, never both. showReward picks the
        // one-button panel, and otherwise the two-button panel shows.
        SetGameObjectActive(window.mWinEffect, isWin);
        SetGameObjectActive(window.mLostEffect, !isWin);
        SetGameObjectActive(window.m_oneBtnPanel, showReward);
        SetGameObjectActive(window.m_twoBtnPanel, !showReward);
    }

    public static void OpenChangeNameWindow(ChangeType type, long itemSerId)
    {
        ChangeNameWindow window = CreateWindow<ChangeNameWindow>(PREFAB_CHANGE_NAME_WINDOW);
        window.SetChangeNameWindow(type, itemSerId);
    }

    public static void CreateBulletinWindow(List<Cmd.PopupBulletin> bulletins)
    {
        if (bulletins == null || bulletins.Count == 0)
        {
            return;
        }
        // one title row a bulletin; the checked row shows its bulletin in the window, the first to begin with
        DHBulletinWindow window = CreateWindow<DHBulletinWindow>(PREFAB_BULLETIN_WINDOW);
        GameObject rowPrefab = (GameObject)UnityEngine.Resources.Load(PREFAB_BULLETIN_TITLE, typeof(GameObject));
        foreach (Cmd.PopupBulletin bulletin in bulletins)
        {
            // Each row is a copy of the title prefab, placed under the window's grid by
            // NGUITools.AddChild.
            DHBulletTitleWindow row = NGUITools.AddChild(window.mTitleUIGrid.gameObject, rowPrefab).GetComponent<DHBulletTitleWindow>();
            row.SetBulletInfo(bulletin.title, bulletin.content, bulletin.type);
            // All rows share the grid as their radio root, so checking one row unchecks the
            // others.
            row.mTitleStarts.radioButtonRoot = window.mTitleUIGrid.transform;
            // Compares references, so only the list's first element starts checked.
            row.mTitleStarts.isChecked = bulletin == bulletins[0];
        }
    }

    public static void CreateCarnivalWindow(Cmd.CarnivalShowData data)
    {
        DHCarnivalWindow window = CreateWindow<DHCarnivalWindow>(PREFAB_CARNIVAL_WINDOW);
        window.SetInfo(data);
    }

    public static GameObject CreateEnemyAppearHints(bool isBoss)
    {
        UnityEngine.Object obj = UnityEngine.Resources.Load(isBoss ? PREFAB_BOSS_APPEAR_HINTS : PREFAB_ENEMY_APPEAR_HINTS);
        // Unlike CreateWindow, this returns null when the prefab cannot be loaded, so callers must
        // check the result.
        return (obj != null) ? (GameObject)GameObject.Instantiate(obj) : null;
    }

    public static GameObject NewArrowTipAt(Vector3 position, Transform parent, DHTutorialBase.TutorialArrowType arrowType, string text)
    {
        // The path is the arrow tip path followed by the arrow type's enum name.
        UnityEngine.Object obj = UnityEngine.Resources.Load(PREFAB_ARROW_TIP + arrowType.ToString());
        // A missing prefab gives an empty object named ArrowTip, which has no label, so the text
        // is dropped.
        GameObject go = (obj != null) ? (GameObject)GameObject.Instantiate(obj) : new GameObject("ArrowTip");
        go.transform.parent = parent;
        // position is in world space and is set after parenting; the scale is reset because
        // parenting keeps the world scale.
        go.transform.position = position;
        go.transform.localScale = Vector3.one;
        UILabel label = go.GetComponentInChildren<UILabel>();
        if (label != null)
        {
            label.text = text;
        }
        return go;
    }
    #endregion

    #region buttons and widgets
    public static void SetUIButtonMessageCB(GameObject target, GameObject btn, string func)
    {
        UIButtonMessage msg = EnsureButtonMessage(btn);
        if (msg != null)
        {
            // On a click, UIButtonMessage sends func by name to target, so func must match a
            // method on one of target's scripts, as ReceiveAttach and DeleteEmail do in
            // DHEmailContent.
            msg.target = target;
            msg.functionName = func;
        }
    }

    public static void SetButtonSoundName(GameObject btn, string soundName)
    {
        if (btn == null)
        {
            return;
        }
        DHButtonSound sound = btn.GetComponent<DHButtonSound>();
        if (sound == null)
        {
            // Added when missing, so the sound name always lands on the button.
            sound = btn.AddComponent<DHButtonSound>();
        }
        sound.m_soundName = soundName;
    }

    /// <summary>
    /// A usable button takes clicks and shows its normal sprite; an unusable one neither.
    /// </summary>
    public static void SetUIImageButtonUsable(GameObject btn, bool usable)
    {
        if (btn == null)
        {
            return;
        }
        UIImageButton image = btn.GetComponent<UIImageButton>();
        if (image != null)
        {
            image.SetEnable(usable);
        }
        Collider col = btn.GetComponent<Collider>();
        if (col != null)
        {
            // Clicks land on the collider, so disabling it stops clicks even on a button without a
            // UIImageButton.
            col.enabled = usable;
        }
    }

    public static void SetAllUIImageButtonUsable(GameObject root, bool usable)
    {
        if (root == null)
        {
            return;
        }
        // Passing true includes inactive children, so hidden buttons change too.
        foreach (UIImageButton btn in root.GetComponentsInChildren<UIImageButton>(true))
        {
            SetUIImageButtonUsable(btn.gameObject, usable);
        }
    }

    public static void SetUIButtonUsable(GameObject btn, bool usable)
    {
        if (btn == null)
        {
            return;
        }
        UIButton button = btn.GetComponent<UIButton>();
        if (button != null)
        {
            button.isEnabled = usable;
        }
        Collider col = btn.GetComponent<Collider>();
        if (col != null)
        {
            col.enabled = usable;
        }
    }

    public static void SetGameObjectActive(GameObject go, bool active)
    {
        // Null is ignored, and SetActive is called only when the state actually changes.
        if (go != null && go.activeSelf != active)
        {
            go.SetActive(active);
        }
    }

    public static void SetGameObjectActive(Component component, bool active)
    {
        if (component != null)
        {
            SetGameObjectActive(component.gameObject, active);
        }
    }

    // A tutorial puts the one button it points at before its blocker (isBack false) and the others back to 0 (true):
    // only the collider's z changes, so the button pointed at takes the tap.
    public static void ChangeColliderZ(GameObject go, int z, bool isBack)
    {
        // go must not be null. An object without a BoxCollider is left unchanged; otherwise only
        // the centre's z moves, while x, y and the size stay.
        BoxCollider box = go.GetComponent<BoxCollider>();
        if (box != null)
        {
            Vector3 center = box.center;
            center.z = z;
            box.center = center;
        }
    }

    public static void removeWidgetAt<T>(GameObject go) where T : Component
    {
        if (go == null)
        {
            return;
        }
        // Destroys the T components themselves, on go and on all its children including inactive
        // ones; the GameObjects stay.
        foreach (T widget in go.GetComponentsInChildren<T>(true))
        {
            GameObject.Destroy(widget);
        }
    }

    public static void setColorWidgetsInChildren(GameObject go, Color color)
    {
        setColorWidgetsInChildren<UIWidget>(go, color);
    }

    public static void setColorWidgetsInChildren<T>(GameObject go, Color color) where T : UIWidget
    {
        if (go == null)
        {
            return;
        }
        foreach (T widget in go.GetComponentsInChildren<T>(true))
        {
            widget.color = color;
        }
    }

    public static void setAlphaWidgetsInChildren(GameObject go, int alpha255)
    {
        if (go == null)
        {
            return;
        }
        foreach (UIWidget widget in go.GetComponentsInChildren<UIWidget>(true))
        {
            Color c = widget.color;
            // Alpha from 0 to 255 becomes 0 to 1, so 128 gives about 0.502; the colour channels
            // stay as they are.
            c.a = alpha255 / 255f;
            widget.color = c;
        }
    }

    public static Color parColorFromInt255(Vector4 rgba)
    {
        // Each channel from 0 to 255 is divided by 255: (255, 128, 0, 255) gives (1, 0.502, 0, 1).
        return new Color(rgba.x / 255f, rgba.y / 255f, rgba.z / 255f, rgba.w / 255f);
    }

    public static T FindInParents<T>(GameObject go) where T : Component
    {
        if (go == null)
        {
            return null;
        }
        // Starts with go itself, then walks up through each parent; returns null when no object up
        // to the root has a T.
        Transform t = go.transform;
        while (t != null)
        {
            T comp = t.GetComponent<T>();
            if (comp != null)
            {
                return comp;
            }
            t = t.parent;
        }
        return null;
    }

    public static void DestroyGameObjects(List<GameObject> list)
    {
        if (list == null)
        {
            return;
        }
        foreach (GameObject go in list)
        {
            if (go != null)
            {
                GameObject.Destroy(go);
            }
        }
        // Cleared so that the list holds no destroyed objects afterwards.
        list.Clear();
    }

    public static void DestroyGameObjects(ArrayList list)
    {
        if (list == null)
        {
            return;
        }
        foreach (object obj in list)
        {
            // Entries that are not GameObjects are skipped but are still cleared with the rest.
            GameObject go = obj as GameObject;
            if (go != null)
            {
                GameObject.Destroy(go);
            }
        }
        list.Clear();
    }

    public static void DestroyGameObjects(GameObject parent)
    {
        if (parent == null)
        {
            return;
        }
        // Only the children are destroyed, never parent itself. Destroy takes effect at the end of
        // the frame, so childCount does not change during the loop.
        for (int i = parent.transform.childCount - 1; i >= 0; i--)
        {
            GameObject.Destroy(parent.transform.GetChild(i).gameObject);
        }
    }

    public static void DestroyGameObjectsImmediate(List<GameObject> list)
    {
        if (list == null)
        {
            return;
        }
        foreach (GameObject go in list)
        {
            if (go != null)
            {
                // DestroyImmediate removes each object at once instead of at the end of the frame.
                GameObject.DestroyImmediate(go);
            }
        }
        list.Clear();
    }

    public static void PanelRecenterConst(UIDraggablePanel panel, Vector3 localPosition)
    {
        PanelRecenterConst(panel, localPosition, 0f);
    }

    /// <summary>
    /// Moves the panel's content so that localPosition comes to the panel's centre.
    /// </summary>
    public static void PanelRecenterConst(UIDraggablePanel panel, Vector3 localPosition, float offset)
    {
        if (panel == null)
        {
            return;
        }
        Vector3 pos = panel.transform.localPosition;
        // Moving the panel by the negated point brings that point to the panel's origin. For
        // example, (120, -40) with offset 10 gives (-110, 40); offset shifts only x, and z is
        // kept.
        pos.x = -localPosition.x + offset;
        pos.y = -localPosition.y;
        panel.transform.localPosition = pos;
    }

    public static float GetCurCamaraFiewWidth(GameObject go)
    {
        UIRoot root = NGUITools.FindInParents<UIRoot>(go);
        float height = (root != null) ? root.activeHeight : Screen.height;
        // The width in UI units is the active height scaled by the screen's aspect. With
        // activeHeight 640 on a 1920 by 1080 screen, 640 × 1920 / 1080 is about 1137.8. Math.Max
        // keeps a zero screen height from dividing by zero.
        return height * Screen.width / Math.Max(1, Screen.height);
    }

    public static float GetCurCamaraFiewHeight(GameObject go)
    {
        UIRoot root = NGUITools.FindInParents<UIRoot>(go);
        return (root != null) ? root.activeHeight : Screen.height;
    }

    public static string getIconNameByPID(int pid)
    {
        return getIconNameByPID(pid, 0);
    }

    /// <summary>
    /// The portrait sprite of a class: "head_<pid>", with a style suffix when style is not 0.
    /// </summary>
    public static string getIconNameByPID(int pid, int style)
    {
        return style == 0 ? "head_" + pid : "head_" + pid + "_" + style;
    }

    public static HallWindowMain.E_BagWindow GetBagWindowDefault()
    {
        // Battle scenes use the battle bag window, and every other scene uses the hall one.
        return (DHMain.currentSceneType == DHSceneType.eBattle) ? HallWindowMain.E_BagWindow.E_BAG_BATTLE : HallWindowMain.E_BagWindow.HALL;
    }

    public static HallWindowMain.E_BagWindow GetBagWindowWhenClosed(HallWindowMain.E_BagWindow closing)
    {
        // If the bag sits in the window being closed, it falls back to the scene default;
        // otherwise it stays where it is.
        return (HallWindowMain.m_staBagInWitchWindow == closing) ? GetBagWindowDefault() : HallWindowMain.m_staBagInWitchWindow;
    }
    #endregion

    #region parsing and texts
    public static int ParseInt(string text)
    {
        int value;
        // Null or unparsable text gives 0, so a real 0 cannot be told apart from a failure.
        return int.TryParse(text, out value) ? value : 0;
    }

    public static long ParseLong(string text)
    {
        long value;
        return long.TryParse(text, out value) ? value : 0;
    }

    public static float ParseFloat(string text)
    {
        float value;
        // The invariant culture reads '1.5' the same on every device locale; a comma decimal such
        // as '1,5' fails and gives 0.
        return float.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value) ? value : 0f;
    }

    /// <summary>
    /// A version "a.b.c" as a number that orders versions: 1.8.0 gives 1.0800, 1.10.2 gives 1.1002.
    /// </summary>
    public static float ConvertVerToFloat(string version)
    {
        if (string.IsNullOrEmpty(version))
        {
            return 0f;
        }
        string[] parts = version.Split('.');
        float value = 0f;
        float scale = 1f;
        for (int i = 0; i < parts.Length; i++)
        {
            // Each part is worth a hundredth of the one before, so a part of 100 or more spills
            // into the previous part, and parts that are not numbers count as 0.
            value += ParseInt(parts[i]) * scale;
            scale /= 100f;
        }
        return value;
    }

    public static string IntToTime(int seconds, bool withHours)
    {
        if (seconds < 0)
        {
            // A negative time shows as zero.
            seconds = 0;
        }
        // 3725 seconds gives h 1, m 2 and s 5, shown as 01:02:05; 125 seconds without withHours
        // gives 02:05.
        int h = seconds / 3600;
        int m = (seconds % 3600) / 60;
        int s = seconds % 60;
        if (withHours || h > 0)
        {
            return string.Format("{0:D2}:{1:D2}:{2:D2}", h, m, s);
        }
        return string.Format("{0:D2}:{1:D2}", m, s);
    }

    public static string ConvertTo16(int r, int g, int b)
    {
        // Each value is cut to its low byte and written as two upper-case hex digits: 255, 128, 0
        // gives FF8000.
        return string.Format("{0:X2}{1:X2}{2:X2}", r & 0xff, g & 0xff, b & 0xff);
    }

    public static string PriceString(Cmd.Price price)
    {
        if (price == null)
        {
            return "0";
        }
        // priceType 1 shows as crystal and every other value as gold; the number comes first, then
        // the unit.
        string unit = price.priceType == 1 ? Localization.GetValue("CRYSTAL") : Localization.GetValue("GOLD");
        return price.price + unit;
    }

    public static string ConverItemsToString(List<Cmd.BagItem> items)
    {
        StringBuilder text = new StringBuilder();
        if (items != null)
        {
            foreach (Cmd.BagItem item in items)
            {
                if (text.Length > 0)
                {
                    text.Append(", ");
                }
                // Joined as name, X and amount, with a comma between items, so two items give
                // 'SwordX1, PotionX5'; a null or empty list gives an empty string.
                text.Append(item.name).Append("X").Append(item.amount);
            }
        }
        return text.ToString();
    }

    public static string JsonSerialize<T>(T obj)
    {
        // IncludeFields makes System.Text.Json write public fields too; it skips them by default.
        return System.Text.Json.JsonSerializer.Serialize(obj, new System.Text.Json.JsonSerializerOptions { IncludeFields = true });
    }

    public static string GetMD5(string text)
    {
        using (MD5 md5 = MD5.Create())
        {
            // Null counts as the empty string, and the text is hashed as UTF-8.
            byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(text ?? string.Empty));
            StringBuilder sb = new StringBuilder();
            foreach (byte b in hash)
            {
                // Each byte becomes two lower-case hex digits, giving 32 characters in all.
                sb.Append(b.ToString("x2"));
            }
            return sb.ToString();
        }
    }

    public static bool IsNumeric(string text)
    {
        // ASCII digits only: no sign, point or spaces. Empty or null gives false.
        return !string.IsNullOrEmpty(text) && Regex.IsMatch(text, "^[0-9]+$");
    }

    public static bool IsNumericAndEn(string text)
    {
        // ASCII letters and digits only; empty or null gives false.
        return !string.IsNullOrEmpty(text) && Regex.IsMatch(text, "^[0-9A-Za-z]+$");
    }

    /// <summary>
    /// A QQ number: 5 to 11 digits, not starting with 0.
    /// </summary>
    public static bool IsQQ(string text)
    {
        return !string.IsNullOrEmpty(text) && Regex.IsMatch(text, "^[1-9][0-9]{4,10}$");
    }

    public static bool IsEmail(string text)
    {
        // Needs a local part, an @, a domain, and a last part of at least two letters after a dot.
        return !string.IsNullOrEmpty(text) && Regex.IsMatch(text, @"^[A-Za-z0-9._%+-]+@[A-Za-z0-9.-]+\.[A-Za-z]{2,}$");
    }

    public static string RemoveAllSymbols(string text)
    {
        if (string.IsNullOrEmpty(text))
        {
            return string.Empty;
        }
        StringBuilder sb = new StringBuilder(text.Length);
        foreach (char c in text)
        {
            // Whitespace, punctuation, symbols and control characters are dropped, while letters,
            // digits and other characters stay: 'a-b c!' gives 'abc'.
            if (!char.IsWhiteSpace(c) && !char.IsPunctuation(c) && !char.IsSymbol(c) && !char.IsControl(c))
            {
                sb.Append(c);
            }
        }
        return sb.ToString();
    }

    public static bool CheckIfSOSContent(string text)
    {
        // A case-sensitive match of '[SOS]' anywhere in the text.
        return !string.IsNullOrEmpty(text) && text.Contains("[SOS]");
    }

    public static bool UserIsExist()
    {
        // PlayerPrefs returns an empty string for a missing key, so no saved name gives false.
        return !string.IsNullOrEmpty(PlayerPrefs.GetString("username"));
    }

    public static bool DefaultServerIsExist()
    {
        return DHMain.App.m_haveDefaultServer;
    }

    /// <summary>
    /// The size of a zip archive once unpacked into directoryPath: the sum of its entries.
    /// </summary>
    public static long GetDecompressedFileSize(string zipPath, string directoryPath)
    {
        long size = 0;
        using (FileStream fs = File.OpenRead(zipPath))
        using (ZipInputStream zis = new ZipInputStream(fs))
        {
            ZipEntry entry;
            // Walks the entry headers without extracting anything, summing the sizes the entries
            // declare.
            while ((entry = zis.GetNextEntry()) != null)
            {
                size += entry.Size;
            }
        }
        return size;
    }
    #endregion

    #region numbers, scene and tasks
    public static float Sqrt(float value)
    {
        // Zero and negative values give 0 instead of NaN.
        return value > 0f ? Mathf.Sqrt(value) : 0f;
    }

    /// <summary>
    /// Squared distance on the ground plane, with depth (z) weighted as the walk speed is.
    /// </summary>
    public static float SqlMagnitude(Vector3 a, Vector3 b)
    {
        float dx = a.x - b.x;
        // Only the x and z differences count, and y is ignored. The result is squared, so callers
        // compare it against a squared range without taking a square root.
        float dz = (a.z - b.z) * DHCharacter.m_moveYmod;
        return dx * dx + dz * dz;
    }

    public static bool IsValidPlaceInSceneBound(Vector3 pos)
    {
        DHScene scene = DHScene.Self;
        if (scene == null)
        {
            // With no scene loaded, every place counts as valid.
            return true;
        }
        return pos.x >= scene.m_sceneLimitMinX && pos.x <= scene.m_sceneLimitMaxX
            && pos.z >= scene.m_sceneLimitMinZ && pos.z <= scene.m_sceneLimitMaxZ;
    }

    /// <summary>
    /// A place to attack from: inside the scene with a step of room on both sides.
    /// </summary>
    public static bool IsValidAttackPlaceInSceneBound(Vector3 pos)
    {
        DHScene scene = DHScene.Self;
        if (scene == null)
        {
            return true;
        }
        // Only x gets the half-unit margin; z uses the plain scene limits.
        return pos.x >= scene.m_sceneLimitMinX + 0.5f && pos.x <= scene.m_sceneLimitMaxX - 0.5f
            && pos.z >= scene.m_sceneLimitMinZ && pos.z <= scene.m_sceneLimitMaxZ;
    }

    public static bool CheckFollowNPCAndPlayerAlive()
    {
        DHPlayer player = DHMain.playerFunction;
        // PreDead counts as dead, as well as the dead state.
        if (player == null || player.PreDead || player.state == DH_CHAR_STATE.kStateDead)
        {
            return false;
        }
        DHNpc npc = player.m_followNPC;
        // A player with no follow NPC counts as alive, so in that case only the player matters.
        return npc == null || (!npc.PreDead && npc.state != DH_CHAR_STATE.kStateDead);
    }

    public static int ConvertXToInt(Cmd.TaskPosition pos)
    {
        // A null position gives 0.
        return pos != null ? pos.x : 0;
    }

    public static int ConvertYToInt(Cmd.TaskPosition pos)
    {
        return pos != null ? pos.y : 0;
    }

    public static Vector2 ConvertToPosition(Cmd.TaskPosition pos)
    {
        if (pos == null)
        {
            return Vector2.zero;
        }
        // Hundredths become world units: (250, -1230) gives (2.5, -12.3).
        return new Vector2(pos.x * SEED_TASK_POSITION, pos.y * SEED_TASK_POSITION);
    }

    public static Vector3 GetPositionBeside(Cmd.TaskPosition pos, Vector3 reference)
    {
        return GetPositionBeside(pos, reference, true);
    }

    /// <summary>
    /// The world place of a task position; with onlyX the depth of the reference is kept.
    /// </summary>
    public static Vector3 GetPositionBeside(Cmd.TaskPosition pos, Vector3 reference, bool onlyX)
    {
        Vector2 p = ConvertToPosition(pos);
        // Height always comes from reference. Task y becomes world z unless onlyX keeps
        // reference's z. Task (250, 400) with reference (0, 1, 7) gives (2.5, 1, 4), or (2.5, 1,
        // 7) with onlyX.
        return new Vector3(p.x, reference.y, onlyX ? reference.z : p.y);
    }

    public static void TryGetMovePointFromStep(Cmd.TaskNPC.TaskNPCStep step, out Vector3 point)
    {
        // With onlyX false, the step's own depth is used.
        TryGetMovePointFromStep(step, out point, false);
    }

    public static void TryGetMovePointFromStep(Cmd.TaskNPC.TaskNPCStep step, out Vector3 point, bool onlyX)
    {
        // The player's position is the reference, or the origin when there is no player; a null
        // step returns that reference unchanged.
        Vector3 reference = (DHMain.playerFunction != null) ? DHMain.playerFunction.T_transform.position : Vector3.zero;
        point = (step != null) ? GetPositionBeside(step.pos, reference, onlyX) : reference;
    }
    #endregion
}

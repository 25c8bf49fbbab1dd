/*
 * Settings dialog for the hook loop. When enabled, it copies the static flags on DHHookLoop into
 * its checkboxes and radio box, and the OnActivate and OnRadioBoxSelect callbacks write user
 * changes back to those same statics. It also shows the remaining time as a localized
 * hours/minutes/seconds label. That label is refreshed by polling in Update while the loop is
 * started, and by the "UpdateHookLoopTime" message, which is handled only while the dialog is
 * enabled. The static Open/Close pair instantiates and destroys the prefab through m_hookDialoag.
 * Awake makes the newest instance Self, and OnDestroy clears both static fields.
 */
using UnityEngine;

public class DHHookSettingMain : MonoBehaviour
{
    /// <summary>
    /// Set to the newest instance in Awake and reset to null in OnDestroy.
    /// </summary>
    private static DHHookSettingMain m_self = null;
    public static DHHookSettingMain Self
    {
        get { return m_self; }
    }

    // 拍卖行是否自动购买
    public UICheckbox m_autoBuyRed;

    // 背包满时返回城镇设置
    public UICheckbox m_bagFullSetting;
    // 时间到时返回城镇设置
    public UICheckbox m_timeOutSetting;

    // 是否统一非交易装备出售
    public UICheckbox m_soldWhite;
    public UICheckbox m_soldBlue;
    public UICheckbox m_soldPurple;

    // 是否统一非交易装备分解
    public UICheckbox m_smeltWhite;
    public UICheckbox m_smeltBlue;
    public UICheckbox m_smeltPurple;

    // 时钟倒计时显示
    public UILabel m_timeCountdown;
    /// <summary>
    /// Last values written to the countdown label, compared with DHHookLoop so the label is rebuilt
    /// only when the time has moved.
    /// </summary>
    int m_timeHour;
    int m_timeMinute;
    int m_timeSecond;

    // 地图名字显示
    public UILabel m_mapName;

    // 统一装备选项
    public DHRadioBox m_equipSetting;

    /// <summary>
    /// Instance made by OpenHookSettingDialog; while it is non-null, a second open call does
    /// nothing.
    /// </summary>
    private static GameObject m_hookDialoag;

    private GameObject m_buyTimeDlgObj;

    // 设置挂机是否发送消息开关
    private bool m_sendMsg;

    // Use this for initialization
    void Awake ()
    {
        // An earlier instance that is still alive has its GameObject destroyed before this one
        // takes over Self.
        if (m_self != null && m_self.gameObject != null)
        {
            GameObject.Destroy(m_self.gameObject);
        }
        m_self = this;

        // Seeding the label here means the dialog shows a time even when the loop is not started,
        // because Update refreshes the label only while IsStarted is true.
        m_timeHour = DHHookLoop.HourRemain;
        m_timeMinute = DHHookLoop.MinuteRemain;
        m_timeSecond = DHHookLoop.SecondRemian;

        m_timeCountdown.text = string.Format(
            Localization.GetValue("ADVANCE_HOOK_TIME_FORMAT"),
            m_timeHour,
            m_timeMinute,
            m_timeSecond);
    }


    void Update()
    {
        if(DHHookLoop.IsStarted)
        {
            int hour = DHHookLoop.HourRemain;
            int min = DHHookLoop.MinuteRemain;
            int second = DHHookLoop.SecondRemian;

            // Only seconds are compared: the hour and minute are refreshed along with them, for
            // example 1:00:00 to 0:59:59 changes all three. A change with equal seconds would not
            // redraw; onUpdateHookLoopTime compares all three fields.
            if (second != m_timeSecond)
            {
                m_timeHour = hour;
                m_timeMinute = min;
                m_timeSecond = second;

                m_timeCountdown.text = string.Format(
                    Localization.GetValue("ADVANCE_HOOK_TIME_FORMAT"),
                    hour,
                    min,
                    second);
            }
        }
    }


    void OnEnable()
    {
        // Reloaded on every enable, so the controls reflect flag changes made while the dialog was
        // hidden.
        m_autoBuyRed.isChecked     = DHHookLoop.m_ifAutoBuyRed;
        m_bagFullSetting.isChecked = DHHookLoop.m_ifBagFullBack;
        m_timeOutSetting.isChecked = DHHookLoop.m_ifTimeOutBack;
        m_soldWhite.isChecked = DHHookLoop.m_soldWhite;
        m_soldBlue.isChecked  = DHHookLoop.m_soldBlue;
        m_soldPurple.isChecked = DHHookLoop.m_soldPurple;
        m_smeltWhite.isChecked = DHHookLoop.m_smeltWhite;
        m_smeltBlue.isChecked  = DHHookLoop.m_smeltBlue;
        m_smeltPurple.isChecked = DHHookLoop.m_smeltPurple;

        // Radio index 0 stands for auto-sell and 1 for not; OnRadioBoxSelect maps indices back the
        // same way.
        if(DHHookLoop.m_ifAutoSell)
        {
            m_equipSetting.CurrentIndex = 0;
        }
        else
        {
            m_equipSetting.CurrentIndex = 1;
        }

        m_mapName.text = DHScene.LevelName;

        // Added here and removed in OnDisable, so the handler runs only while the dialog is
        // enabled; the two calls must stay paired.
        Messenger.AddListener("UpdateHookLoopTime", onUpdateHookLoopTime);
    }


    void OnDisable()
    {
        Messenger.RemoveListener("UpdateHookLoopTime", onUpdateHookLoopTime);
    }


    void OnDestroy()
    {
        // Clearing the static dialog reference lets OpenHookSettingDialog instantiate again, even
        // when the object was destroyed by some path other than CloseHookSettingDialog.
        m_self = null;
        m_hookDialoag = null;
    }


    private void onUpdateHookLoopTime()
    {
        int hour = DHHookLoop.HourRemain;
        int min = DHHookLoop.MinuteRemain;
        int second = DHHookLoop.SecondRemian;

        // Unlike Update, this compares hour, minute and second, so any change redraws the label.
        if (m_timeHour != hour || m_timeMinute != min || m_timeSecond != second)
        {
            m_timeHour = hour;
            m_timeMinute = min;
            m_timeSecond = second;

            m_timeCountdown.text = string.Format(
                Localization.GetValue("ADVANCE_HOOK_TIME_FORMAT"),
                hour,
                min,
                second);
        }
    }


    /// <summary>
    /// Goes through the static closer, which destroys whatever object m_hookDialoag holds.
    /// </summary>
    private void CloseDialog()
    {
        CloseHookSettingDialog();
    }

    /// <summary>
    /// UICheckbox.current identifies the checkbox that fired, and its new state goes to the
    /// matching DHHookLoop flag; any other checkbox is ignored.
    /// </summary>
    private void OnActivate(bool state)
    {
        if (UICheckbox.current == m_autoBuyRed)
        {
            DHHookLoop.m_ifAutoBuyRed = state;
        }
        else if(UICheckbox.current == m_bagFullSetting)
        {
            DHHookLoop.m_ifBagFullBack = state;
        }
        else if(UICheckbox.current == m_timeOutSetting)
        {
            DHHookLoop.m_ifTimeOutBack = state;
        }
        else if(UICheckbox.current == m_soldWhite)
        {
            DHHookLoop.m_soldWhite = state;
        }
        else if(UICheckbox.current == m_soldBlue)
        {
            DHHookLoop.m_soldBlue = state;
        }
        else if (UICheckbox.current == m_soldPurple)
        {
            DHHookLoop.m_soldPurple = state;
        }
        else if (UICheckbox.current == m_smeltWhite)
        {
            DHHookLoop.m_smeltWhite = state;
        }
        else if (UICheckbox.current == m_smeltBlue)
        {
            DHHookLoop.m_smeltBlue = state;
        }
        else if (UICheckbox.current == m_smeltPurple)
        {
            DHHookLoop.m_smeltPurple = state;
        }
    }
    /// <summary>
    /// Acts only when the sender is m_equipSetting. Index 0 turns auto-sell on, and any other index
    /// turns it off.
    /// </summary>
    private void OnRadioBoxSelect(int index)
    {
        if (DHRadioBox.m_current == m_equipSetting)
        {
            if (0 == index )
            {
                DHHookLoop.m_ifAutoSell = true;
            }
            else
            {
                DHHookLoop.m_ifAutoSell = false;
            }
        }
    }

    private void OpenBuyHookTimeDlg()
    {
        DHHookBuyTimeDlg.OpenBuyHookTimeDialog();
    }

    /// <summary>
    /// Loads the prefab from Resources without parenting it. If the "as" cast yields null, the
    /// field stays null and the next call tries again.
    /// </summary>
    public static void OpenHookSettingDialog()
    {
        if (m_hookDialoag == null)
        {
            m_hookDialoag = GameObject.Instantiate(
                Resources.Load("Prefabs/HookSetting/HookSettingUI")) as GameObject;
        }
    }

    /// <summary>
    /// Destroying the object also runs its OnDestroy, which clears the same static field.
    /// </summary>
    public static void CloseHookSettingDialog()
    {
        if (m_hookDialoag != null)
        {
            GameObject.Destroy(m_hookDialoag);
            m_hookDialoag = null;
        }
    }
}

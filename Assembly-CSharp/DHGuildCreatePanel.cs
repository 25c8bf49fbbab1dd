/**
@file DHGuildCreatePanel.cs
@brief 创建公会界面
**/
using UnityEngine;

/// <summary>
/// Guild creation form: Show sets the input hint, length limit and cost; OnConfirm strips the name,
/// checks it and the gold, then opens a query window naming CreateSubmit, which sends the create
/// request.
/// </summary>
public class DHGuildCreatePanel : MonoBehaviour
{    
    public UIInput m_input;     // 输入条
    public UILabel m_takeMoney; // 需要多少钱才能创建公会提示
	
	/// <summary>
	/// Stored by Show and reused by OnConfirm for the gold check and the confirmation text.
	/// </summary>
	private int m_createMoney;
	/// <summary>
	/// Holds the stripped name between OnConfirm and CreateSubmit, which takes no arguments.
	/// </summary>
	private string m_guildName;

    void OnEnable()
    {
    }

    void OnDisable()
    {
    }

    /// <summary>
    /// 打开创建公会页面
    /// </summary>
    public void Show(int createMoney, int maxlength)
    {
		// Stored before activation so the cost is set by the time the panel is shown.
		m_createMoney = createMoney;
        gameObject.SetActive(true);

        // 显示输入框的提示label
        m_input.label.text = string.Format(Localization.GetValue("GUILD_CREATE_INPUT_HINT"), maxlength);

        // 设置最大输入字符
        m_input.maxChars = maxlength;

        // 设置需要多少钱才能创建公会提示
        m_takeMoney.text = string.Format(Localization.GetValue("GUILD_CREATE_TAKE_MONEY"), m_createMoney);
    }

    /// <summary>
    /// 关闭创建公会页面
    /// </summary>
    void OnClose()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 取消按钮
    /// </summary>
    void OnCancel()
    {
        // Only Cancel clears the typed name; OnClose alone keeps it for the next Show.
        m_input.text = string.Empty;

        OnClose();
    }

    /// <summary>
    /// 确定按钮
    /// </summary>
    void OnConfirm()
    {
        // 去除非法符号，得到合法字符的字符串
        m_guildName = NGUITools.StripSymbols(m_input.text, -1);
        // A name that is empty after NGUI symbol stripping is rejected with a popup and no request
        // is sent.
        if (string.IsNullOrEmpty(m_guildName))
        {
            // 如果为空，提示输入公会名
            DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("GUILD_CREATE_NAME_EMPTY"));
            return;
        }
		
        // When the gold check returns true, nothing more happens and no confirmation window is
        // opened.
        if (DHBagUtils.OpenGoldNotEnoughTip(m_createMoney, 0))
        {
            return;
        }

        // 生成创建公会确认提示框
        DHUtils.OpenQueryWindow(gameObject, "CreateSubmit", string.Empty,
            string.Format(Localization.GetValue("GUILD_CREATE_CONFIRM_HINT"), m_createMoney, m_guildName), false);
    }

    /// <summary>
    /// 确认创建公会响应
    /// </summary>
    void CreateSubmit()
    {
        // Runs under the name passed to OpenQueryWindow in OnConfirm, using the stored name rather
        // than the current input text.
        Cmd.GuildCreate guildCreate = new Cmd.GuildCreate();
        guildCreate.guildName = m_guildName;
        DHMain.App.SendNetworkMsg(MsgNode.E_CMD.GUILD_CREATE, guildCreate);

        // The panel closes before the waiting window is opened.
        OnClose();

        // 生成等待界面
        DHUtils.OpenHalfWaitingWindow();
    }
}

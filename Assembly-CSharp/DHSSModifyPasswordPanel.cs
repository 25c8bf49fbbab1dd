/*
 * Drives a password-change form: it fills localized captions and the current user name, then
 * checks the old, new and confirm inputs when the modify button fires ModifyPassword. Bad fields
 * turn red, and any later edit of a field turns it white again. Valid input becomes an HTTP
 * request whose XML reply ModifyResponse reads, and ModifySucc, subscribed only while the panel is
 * enabled, stores the new hash and clears the form.
 */
using UnityEngine;
using System;
/// <summary>
///  修改密码
/// </summary>

public class DHSSModifyPasswordPanel : MonoBehaviour 
{
    public GameObject account;
    public GameObject oldPassword;
    public GameObject newPassword;
    public GameObject confirmPassword;
    public GameObject btnModify;
    public GameObject modifyPanel;
    public UILabel labelTitle;
    /// <summary>
    /// Taken from the children of the three password rows each time InitModifyPasswordPanel runs;
    /// OnEnable reads them right after that call.
    /// </summary>
    private UIInput m_OldPwdInputCT;
    private UIInput m_NewPwdInputCT;
    private UIInput m_ConfirmPwdInputCT;
	void Awake()
	{
        InitModifyPasswordPanel();
	}
    void OnEnable()
    {
        // On first activation this runs after Awake's call as well; onUpdateLabel is assigned
        // rather than added, so the repeat leaves one callback per input.
        InitModifyPasswordPanel();
        m_OldPwdInputCT.text = string.Empty;
        m_NewPwdInputCT.text = string.Empty;
        m_ConfirmPwdInputCT.text = string.Empty;
        // Paired with the removal in OnDisable, so a hidden panel never handles the success
        // message.
        Messenger.AddListener("ModifyPasswordSucc", ModifySucc);
    }
    void OnDisable()
    {
        Messenger.RemoveListener("ModifyPasswordSucc", ModifySucc);
    }
    void InitModifyPasswordPanel()
    {
        labelTitle.text = Localization.GetValue("MODIFY_PASSWORD_TITLE");
        UILabel userNamelabel = account.GetComponentInChildren<UILabel>();
        if (userNamelabel != null)
        {
            userNamelabel.text = DHMain.App.getUserName();
        }
        InitPasswordLabel(account, oldPassword, newPassword, confirmPassword);
        SetModifyButton();
        m_OldPwdInputCT = oldPassword.GetComponentInChildren<UIInput>();
        m_NewPwdInputCT = newPassword.GetComponentInChildren<UIInput>();
        m_ConfirmPwdInputCT = confirmPassword.GetComponentInChildren<UIInput>();
        m_OldPwdInputCT.onUpdateLabel = OldPwdOnUpdate;
        m_NewPwdInputCT.onUpdateLabel = NewPwdOnUpdate;
        m_ConfirmPwdInputCT.onUpdateLabel = ConfirmPwdOnUpdate;
    }
    /// <summary>
    /// A caption is set only for a child named "Label_Head" under a row whose GameObject name is
    /// one of the four listed; other rows or labels keep their text.
    /// </summary>
    void InitPasswordLabel(params GameObject[] pwds)
    {
        foreach (GameObject go in pwds)
        {
            UILabel[] labels = go.GetComponentsInChildren<UILabel>();
            if (labels != null)
            {
                foreach (UILabel label in labels)
                {
                    if (label.name == "Label_Head")
                    {
                        switch (go.name)
                        {
                            case "Account":
                                label.text = Localization.GetValue("MODIFY_PASSWORD_HEAD1");
                                break;
                            case "OldPassword":
                                label.text = Localization.GetValue("MODIFY_PASSWORD_HEAD2");
                                break;
                            case "NewPassword":
                                label.text = Localization.GetValue("MODIFY_PASSWORD_HEAD3");
                                break;
                            case "ConfirmPassword":
                                label.text = Localization.GetValue("MODIFY_PASSWORD_HEAD4");
                                break;
                        }
                    }
                }
            }

        }
    }
    void SetModifyButton()
    {
        UILabel labelbtn = btnModify.GetComponentInChildren<UILabel>();
        if (labelbtn != null)
        {
            labelbtn.text = Localization.GetValue("MODIFY_PASSWORD_CONFIRM");
        }
        // Clicks on btnModify reach ModifyPassword on this panel by name.
        DHUtils.SetUIButtonMessageCB(this.gameObject, btnModify, "ModifyPassword");

        DHUtils.SetButtonSoundName(btnModify, "click2");
    }
    void ModifyPassword()
    {
        // All three inputs must pass the format check before any comparison runs, so a failing
        // field is reported only by colour and a general popup.
        if (PasswordIsValid(m_NewPwdInputCT, m_OldPwdInputCT, m_ConfirmPwdInputCT))
        {
            // The typed old password is hashed before comparing, since the stored password is kept
            // as the MD5 that ModifySucc saves.
            if (!string.Equals(DHUtils.GetMD5(m_OldPwdInputCT.text), DHMain.App.getPassword()))
            {
                DHUtils.CreateFadeOutPopupWindow(Localization.instance.Get("MODIFY_PASSWORD_OLD_ILLEGALITY"));
                m_OldPwdInputCT.label.color = Color.red;
            }
            else if (string.Equals(m_NewPwdInputCT.text, m_OldPwdInputCT.text))
            {
                DHUtils.CreateFadeOutPopupWindow(Localization.instance.Get("MODIFY_PASSWORD_NEW_OLD_EQUAL"));
                m_NewPwdInputCT.label.color = Color.red;
                m_ConfirmPwdInputCT.label.color = Color.red;
            }
            else if (!string.Equals(m_NewPwdInputCT.text, m_ConfirmPwdInputCT.text))
            {
                DHUtils.CreateFadeOutPopupWindow(Localization.instance.Get("MODIFY_PASSWORD_NEW_CONFIRM_NOT_EQUAL"));
                m_NewPwdInputCT.label.color = Color.red;
                m_ConfirmPwdInputCT.label.color = Color.red;
            }
            else
            {
                // the login server's modify.jsp, as the bind panel sends it: the same name, the new password
                string url = string.Format("http://login.game.example:18081//istorm_login/modify.jsp?username={0}&password={1}&newname={0}&newpwd={2}&version={3}",
                                           Uri.EscapeDataString(DHMain.App.getUserName()), DHMain.App.getPassword(), DHUtils.GetMD5(m_NewPwdInputCT.text), "1.8.0");
                // The waiting window opened next is closed in ModifyResponse on every reply path.
                DHMain.App.httpRequest(url, ModifyResponse);
                DHUtils.OpenHalfWaitingWindow(null);
            }
        }
        else if (string.IsNullOrEmpty(m_OldPwdInputCT.text))
        {
            // When validation fails, an empty old field gets its own message and every other
            // failure shares one general message.
            DHUtils.CreateFadeOutPopupWindow(Localization.instance.Get("MODIFY_PASSWORD_OLD_NOT_INPUT"));
        }
        else
        {
            DHUtils.CreateFadeOutPopupWindow(Localization.instance.Get("MODIFY_PASSWORD_ERROR"));
        }
    }
    void OldPwdOnUpdate(string text)
    {
        m_OldPwdInputCT.label.color = Color.white;
    }
    void NewPwdOnUpdate(string text)
    {
        m_NewPwdInputCT.label.color = Color.white;
    }
    void ConfirmPwdOnUpdate(string text)
    {
        m_ConfirmPwdInputCT.label.color = Color.white;
    }
    bool PasswordIsValid(params UIInput[] inputs)
    {
        bool ret = true;
        // Every input is checked with no early exit, so each bad field turns red in one pass.
        foreach (UIInput input in inputs)
        {
            string text = input.text;
            // Accepts 6 to 8 characters inclusive; for example, 5 or 9 characters fail here, and
            // so does an empty field.
            if (text.Length >= 6 && text.Length <= 8)
            {
                if (DHUtils.IsNumericAndEn(text))
                {
                    text = DHUtils.GetMD5(text);
                }
                else
                {
                    input.label.color = Color.red;
                    ret = false;
                }
            }
            else
            {
                input.label.color = Color.red;
                ret = false;
            }
        }
        return ret;
    }
    void ModifyResponse(byte[] data, Http.HttpState state)
    {
        DHUtils.CloseHalfWaitingWindow();
        // Any state other than a finished download counts as a connection failure and skips
        // parsing.
        if (state != Http.HttpState.E_HTTP_STATE_DOWNLOAD_FINISHED)
        {
            DHUtils.OpenCommonDialog(Localization.instance.Get("NETWORK_TIP_CAN_NOT_CONNECT"));
            return;
        }
        TBXML tbxml = new TBXML(System.Text.Encoding.UTF8.GetString(data));
        TBXML.TBXMLElement root = tbxml.GetRootXMLElement();
        // A missing root or missing "result" element leaves result null, so neither branch below
        // treats it as success.
        TBXML.TBXMLElement result = root == null ? null : tbxml.childElement("result", root);
        // Only the exact text "1" counts as success. Otherwise, the server's "msg" text is shown
        // if that element is present, and if it is absent no message appears.
        if (result != null && tbxml.textForElement(result) == "1")
        {
            Messenger.Broadcast(DHMacro.DLG_NAME_MODIFY_PASSWORD_SUCC);
        }
        else if (root != null && tbxml.childElement("msg", root) != null)
        {
            DHUtils.OpenPopupWindow(tbxml.textForElement(tbxml.childElement("msg", root)));
        }
    }
    void ModifySucc()
    {
        DHUtils.CloseHalfWaitingWindow();
        // The confirm text equals the new text, because ModifyPassword sends the request only
        // after that check passes, so its hash is the new password.
        DHMain.App.setPassword(DHUtils.GetMD5(m_ConfirmPwdInputCT.text));
        m_OldPwdInputCT.text = string.Empty;
        m_NewPwdInputCT.text = string.Empty;
        m_ConfirmPwdInputCT.text = string.Empty;
        DHUtils.OpenCommonDialog(Localization.instance.Get("MODIFY_PASSWORD_SUCCESS"));
    }
}

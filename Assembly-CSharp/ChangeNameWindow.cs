/*
 * Runs a rename dialog for either the player's character name or guild name, using an edit panel
 * and a success panel in one hierarchy. A caller must first call SetChangeNameWindow, which
 * records the item id and the current names and points the confirm button at ModifyCharName or
 * ModifyGuildName. Confirming checks the length, opens a waiting window and sends a network
 * request. The reply arrives through the "Network" messenger listener that is active only while
 * this component is enabled. A 960 reply with a bag updates the cached player data and swaps to
 * the success panel; any other code hides the edit panel and shows the server's message.
 */
using UnityEngine;
using System;
using Cmd;
using DHScripts;
using Behave.Runtime;

public class ChangeNameWindow : MonoBehaviour {

    #region 1.饰品修改
    public UILabel labelTitle;
    public UILabel labelHead;
    public UIInput nameInput;
    public GameObject btnConfirm;
    public GameObject btnCancel;
    public GameObject btnClose;
    public UILabel labelDesc;
    public UILabel labelHelp;
    public GameObject changeNameWindow;
    private UIButtonMessage confirmBtnMsg;
    private UIButtonMessage cancelBtnMsg;
    private UIButtonMessage closeBtnMsg;
    #endregion

    #region 2.成功提示

    public GameObject btnClose2;
    public GameObject btnConfirm2;
    public UILabel labelTitle2;
    public UILabel labelOldName;
    public UILabel labelNewName;
    public UILabel labelHelp2;
    private UIButtonMessage confirmBtnMsg2;
    private UIButtonMessage closeBtnMsg2;

    public GameObject changeNameSuccWindow;

    #endregion

    /// <summary>
    /// When true, Awake gives the confirm and cancel buttons their default localized labels and
    /// routes close and cancel to Goback; when false, those buttons keep whatever label and target
    /// they already have.
    /// </summary>
    public bool isDefault = true;

    /// <summary>
    /// Captured in SetChangeNameWindow before any rename, because the success handlers overwrite
    /// the player's names before the success panel is filled in.
    /// </summary>
    private string m_OldCharName;             //玩家修改前昵称
    private string m_OldGuileName;            //修改前公会名称
    /// <summary>
    /// Sent as serId in both rename requests.
    /// </summary>
    private long m_SerID;                     //物品id

    #region 1.饰品修改

    void Awake()
    {
        DHUtils.SetButtonSoundName(btnConfirm, "click2");
        DHUtils.SetButtonSoundName(btnCancel, "click2");

        // These components are cached once, and every Set...MsgEvent method writes into them, so
        // each button object needs a UIButtonMessage or those setters throw.
        confirmBtnMsg = btnConfirm.GetComponent<UIButtonMessage>();
        confirmBtnMsg2 = btnConfirm2.GetComponent<UIButtonMessage>();
        cancelBtnMsg = btnCancel.GetComponent<UIButtonMessage>();
        closeBtnMsg = btnClose.GetComponent<UIButtonMessage>();
        closeBtnMsg2 = btnClose2.GetComponent<UIButtonMessage>();

        if (isDefault)
        {
            SetConfirmButtonLabel();

            SetCancelButtonLabel();

            SetCloseButtonMsgEvent(gameObject, "Goback");

            SetCancelBtnMsgEvent(gameObject, "Goback");
        }

        // Runs nameInputUpdate whenever the input refreshes its label, so the help text hides and
        // the text colour resets while the user types.
        nameInput.onUpdateLabel = nameInputUpdate;
    }

    #endregion

    void OnEnable()
    {
        // Replies are only received while enabled; a reply that arrives while the object is
        // disabled is missed, and the waiting window is then not closed here.
        Messenger.AddListener<MsgNode>("Network", NetworkMsgProc);
    }

    void OnDisable()
    {
        Messenger.RemoveListener<MsgNode>("Network", NetworkMsgProc);
    }

    #region 1.饰品修改

    /// <summary>
    /// 设置修改名称窗口
    /// </summary>
    /// <param name="modifyType">修改类型 角色昵称或者公会名称</param>
    /// <param name="ser_id">物品id</param>
    public void SetChangeNameWindow(ChangeType modifyType,long ser_id)
    {
        // Old names are read now, so the success panel later shows the names as they were when the
        // dialog was set up.
        m_SerID = ser_id;
        m_OldCharName = DHMain.playerFunction.characterName;
        m_OldGuileName = DHMain.playerFunction.GuildName;

        // This sets the only route from the confirm button to a request; a ChangeType other than
        // these two cases leaves the labels and the confirm target unchanged.
        switch (modifyType)
        {
            case ChangeType.ChangeCharName:
                // A 15-character cap matches the upper bound checked in ModifyCharName and
                // ModifyGuildName (length below 16).
                nameInput.maxChars = 15;
                SetTitleText(Localization.GetValue("CHANGE_NAME_CHAR"));
                SetHeadText(Localization.GetValue("CHANGE_NAME_CHAR_HEAD"));
                SetDescText(Localization.GetValue("CHANGE_NAME_DESC"));
                SetHelperText(Localization.GetValue("CHANGE_NAME_CHAR_HELP"));
                SetConfirmBtnMsgEvent(gameObject, "ModifyCharName");
                break;
            case ChangeType.ChangeGuildName:
                nameInput.maxChars = 15;
                SetTitleText(Localization.GetValue("CHANGE_NAME_GUILD"));
                SetHeadText(Localization.GetValue("CHANGE_NAME_GUILD_HEAD"));
                SetDescText(Localization.GetValue("CHANGE_NAME_DESC"));
                SetHelperText(Localization.GetValue("CHANGE_NAME_GUILD_HELP"));
                SetConfirmBtnMsgEvent(gameObject, "ModifyGuildName");
                break;
        }
    }


    public void SetTitleText(string title)
    {
        labelTitle.text = title;
    }

    public void SetHeadText(string head)
    {
        labelHead.text = head;
    }

    private void SetConfirmButtonLabel()
    {
        SetConfirmButtonLabel(Localization.GetValue("Common_Button_Label_Confim2"));
    }

    public void SetConfirmButtonLabel(string name)
    {
        // Takes the first UILabel found on the button or its children; a button with no label is
        // skipped silently.
        UILabel label = btnConfirm.GetComponentInChildren<UILabel>();
        if (label != null)
        {
            label.text = name;
        }
    }

    private void SetCancelButtonLabel()
    {
        SetCancelButtonLabel(Localization.GetValue("Common_Button_Label_Cancle2"));
    }

    public void SetCancelButtonLabel(string name)
    {
        UILabel label = btnCancel.GetComponentInChildren<UILabel>();
        if (label != null)
        {
            label.text = name;
        }
    }

    public void SetConfirmBtnMsgEvent(GameObject target, string callbackName)
    {
        // A null or empty callback name leaves the previous target and function untouched, rather
        // than clearing them.
        if (!String.IsNullOrEmpty(callbackName))
        {
            confirmBtnMsg.target = target;
            confirmBtnMsg.functionName = callbackName;
        }
    }

    /// <summary>
    /// Restores the default cancel route, which destroys the whole dialog through Goback.
    /// </summary>
    private void SetCancelBtnMsgEvent()
    {
        SetCancelBtnMsgEvent(gameObject, "Goback");
    }

    public void SetCancelBtnMsgEvent(GameObject target, string callbackName)
    {
        if (!String.IsNullOrEmpty(callbackName))
        {
            cancelBtnMsg.target = target;
            cancelBtnMsg.functionName = callbackName;
        }
    }

    private void SetCloseButtonMsgEvent(GameObject target, string callbackName)
    {
        if (!String.IsNullOrEmpty(callbackName))
        {
            closeBtnMsg.target = target;
            closeBtnMsg.functionName = callbackName;
        }
    }

    private void SetDescText()
    {
        SetDescText(Localization.GetValue("CHANGE_NAME_DESC"));
    }

    public void SetDescText(string desc)
    { 
        labelDesc.text = desc;
    }

    private void SetHelperText(string help)
    {
        labelHelp.text = help;
    }

    #endregion

    private void Goback()
    {
        // Destroys the root of the hierarchy, not just this object, so both panels and any sibling
        // UI under the same root go with it.
        Destroy(transform.root.gameObject);
    }

    private void nameInputUpdate(string text)
    {
        // The help label only hides while the input has focus, but the text colour is reset to
        // white on every label update.
        if (nameInput.selected)
        {
            labelHelp.gameObject.SetActive(false);
        }
        nameInput.label.color = Color.white;
    }

    #region 2.成功提示

    private void SetTitle2Text(string text)
    {
        labelTitle2.text = text;
    }

    private void SetOldNameText(string text)
    {
        labelOldName.text = text;
    }

    private void SetNewNameText(string text)
    {
        labelNewName.text = text;
    }
    private void SetHelper2Text(string text)
    {
        labelHelp2.text = text;
    }

    public void SetConfirmBtn2MsgEvent(GameObject target, string callbackName)
    {
        if (!String.IsNullOrEmpty(callbackName))
        {
            confirmBtnMsg2.target = target;
            confirmBtnMsg2.functionName = callbackName;
        }
    }

    private void SetCloseButton2MsgEvent(GameObject target, string callbackName)
    {
        if (!String.IsNullOrEmpty(callbackName))
        {
            closeBtnMsg2.target = target;
            closeBtnMsg2.functionName = callbackName;
        }
    }

    /// <summary>
    /// Both success-panel buttons simply close the dialog.
    /// </summary>
    private void SetChangeNameSuccWindow(ChangeType modifyType)
    {
        SetCloseButton2MsgEvent(gameObject, "Goback");
        SetConfirmBtn2MsgEvent(gameObject, "Goback");

        switch (modifyType)
        {
            case ChangeType.ChangeCharName:
                SetTitle2Text(Localization.GetValue("CHANGE_NAME_SUCC_CHAR_TITLE"));
                SetHelper2Text(Localization.GetValue("CHANGE_NAME_SUCC_CHAR_HELP"));
                // The old name comes from the field captured at setup. The new name comes from
                // nameInput.text, which still holds the submitted text. Each localized string is
                // used as a format with the name filling {0}.
                SetOldNameText(String.Format(Localization.GetValue("CHANGE_NAME_SUCC_CHAR_OLD_NAME"), m_OldCharName));
                SetNewNameText(String.Format(Localization.GetValue("CHANGE_NAME_SUCC_CHAR_NEW_NAME"),nameInput.text));
                break;
            case ChangeType.ChangeGuildName:
                SetTitle2Text(Localization.GetValue("CHANGE_NAME_SUCC_GUILD_TITLE"));
                SetHelper2Text(Localization.GetValue("CHANGE_NAME_SUCC_GUILD_HELP"));
                SetOldNameText(String.Format(Localization.GetValue("CHANGE_NAME_SUCC_GUILD_OLD_NAME"), m_OldGuileName));
                SetNewNameText(String.Format(Localization.GetValue("CHANGE_NAME_SUCC_GUILD_NEW_NAME"),nameInput.text));
                break;
        }
    }



    #endregion

    #region 3.消息监听

    private void ModifyCharName()
    {
        // Character names may be 1 to 15 characters long. For example, "A" passes here, but the
        // same text fails the guild check below.
        if (nameInput.text.Length < 16 && nameInput.text.Length > 0)
        {
            // The waiting window opened here is closed in NetworkMsgProc when the matching reply
            // arrives.
            DHUtils.OpenHalfWaitingWindow(null);
            ChangeCharNameRequest changeCharNameRequest = new ChangeCharNameRequest();
            changeCharNameRequest.serId = m_SerID;
            changeCharNameRequest.name = nameInput.text;
            DHMain.App.SendNetworkMsg(MsgNode.E_CMD.E_LC_MSG_REQ_CHANGE_CHAR_NAME, changeCharNameRequest);
        }
        else
        {
            DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("CHANGE_NAME_CHAR_LENGTH_ERROR"));
        }
    }

    private void ModifyGuildName()
    {
        // Guild names need 2 to 15 characters, so a one-character name shows the length error
        // instead of sending.
        if (nameInput.text.Length < 16 && nameInput.text.Length > 1)
        {
            DHUtils.OpenHalfWaitingWindow(null);
            ChangeGuildNameRequest changeGuildNameRequest = new ChangeGuildNameRequest();
            changeGuildNameRequest.serId = m_SerID;
            changeGuildNameRequest.name = nameInput.text;
            DHMain.App.SendNetworkMsg(MsgNode.E_CMD.E_LC_MSG_REQ_CHANGE_GUILD_NAME, changeGuildNameRequest);
        }
        else
        {
            DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("CHANGE_NAME_GUILD_LENGTH_ERROR"));
        }
    }

    private void NetworkMsgProc(MsgNode node)
    {
        // Only the two rename replies are handled; every other network command is ignored.
        MsgNode.E_CMD cmd = (MsgNode.E_CMD)node.msgType;
        switch (cmd)
        {
            case MsgNode.E_CMD.E_LC_MSG_RSP_CHANGE_CHAR_NAME:
                {
                    // The waiting window is closed before the result is checked, so it goes away
                    // on success and failure alike.
                    DHUtils.CloseHalfWaitingWindow();
                    ChangeCharNameResponse responser = new ChangeCharNameResponse();
                    DHAppManager.ProtoBufDeserialize(responser, node.msg);
                    switch (responser.msg.code)
                    {
                        // A 960 reply with a null bag does nothing further, leaving the edit panel
                        // open.
                        case 960:
                            {
                                    if (responser.bag != null)
                                    {
                                        ModifyCharNameSuccHandler(responser.bag);
                                    }
                                    break;
                            }
                        default:
                            // Any other code hands the server's own message text to the failure
                            // handler.
                            ModifyNameFailedHandler(responser.msg.msg);
                            break;
                    }
                }
                break;

            case MsgNode.E_CMD.E_LC_MSG_RSP_CHANGE_GUILD_NAME:
                {
                    DHUtils.CloseHalfWaitingWindow();
                    ChangeGuildNameResponse responser = new ChangeGuildNameResponse();
                    DHAppManager.ProtoBufDeserialize(responser, node.msg);
                    switch (responser.msg.code)
                    {
                        case 960:
                            {
                                    if (responser.bag != null)
                                    {
                                        ModifyGuildNameSuccHandler(responser.bag);
                                    }
                                    break;
                            }
                        default:
                            ModifyNameFailedHandler(responser.msg.msg);
                            break;
                    }
                }
                break;
        }
    }

    private void ModifyCharNameSuccHandler(HallRspForOpenBag bag)
    {
        // The local cache takes the typed text directly, not a name read back from the response.
        DHMain.playerFunction.characterName = nameInput.text;

        // The panels are swapped before the success panel is filled, and the text is set after the
        // success object is activated.
        changeNameWindow.SetActive(false);
        changeNameSuccWindow.SetActive(true);
        SetChangeNameSuccWindow(ChangeType.ChangeCharName);
    }

    private void ModifyGuildNameSuccHandler(HallRspForOpenBag bag)
    {
        // The guild name is kept in two places, and both must change or other screens show the old
        // name.
        DHMain.playerFunction.GuildName = nameInput.text;
        DHMain.playerFunction.GuildInfo.guildName = nameInput.text;

        changeNameWindow.SetActive(false);
        changeNameSuccWindow.SetActive(true);
        SetChangeNameSuccWindow(ChangeType.ChangeGuildName);

    }

    private void ModifyNameFailedHandler(string msg)
    {
        // Only the edit panel is hidden; the root object stays alive and no success panel is
        // shown.
        changeNameWindow.SetActive(false);
        DHUtils.CreateFadeOutPopupWindow(msg);
    }

    #endregion
}

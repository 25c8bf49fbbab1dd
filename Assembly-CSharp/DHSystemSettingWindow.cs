/*
 * Runs the system settings window as a stack of panels. The main buttons panel is pushed on
 * enable, Enter methods push more panels, and the close button pops one, destroying the window
 * when the last is popped. Only the top panel is active: a push hides the one below and a pop
 * shows it again. OnEnable and OnDisable subscribe and unsubscribe the same three messages, and
 * OnDisable empties the stack, so each opening starts fresh. The sound and push-notification
 * panels are activated directly and never enter the stack.
 */
using UnityEngine;
using System.Collections.Generic;
public class DHSystemSettingWindow : MonoBehaviour
{
    public GameObject mMainButtonsPanel;
    public GameObject mHelpButtonsPanel;
    public GameObject mAboutPanel;    //关于
    public GameObject mBindAccountPanel;  //绑定账户
    public GameObject mModifyPasswordPanel;       //修改密码
    public GameObject mSoundSetPanel;         //音效
    public GameObject mGoogleGCMPanel;      //谷歌GCM远程推送开关
    public GameObject mBugReportPanel;    //错误截图反馈     
    public GameObject mHelpDescPanel;
    public GameObject mCloseBtn;
    /// <summary>
    /// Static, so the parser made in the first Start is shared by every later window.
    /// </summary>
    public static DHSSHelpXmlParser mStaHelpXmlParser;
	public UILabel labelOfAboutContent;
    /// <summary>
    ///  面板的栈结构
    /// </summary>
    class PanelStack
    {
        /// <summary>
        /// top always equals mStack.Count: each push adds an entry and increments it, and each
        /// reset clears both together.
        /// </summary>
        public int top = 0;
        public List<GameObject> mStack = new List<GameObject>(4);
    }
    //面板的栈结构
    PanelStack mPanelStackList = new PanelStack();

    void OnEnable()
    {
        //监听网络消息
        Messenger.AddListener<MsgNode>("Network", NetworkMsgProc);
        //创建主面板
        CreatePanel(mMainButtonsPanel);
        SetBindAccountButton();
        Messenger.AddListener("DELEGATE_NAME_CLOSE_ALL_WINDOW", CloseWindow);
        Messenger.AddListener("BindAccountSucc", BindSuccHandler);
    }
    void OnDisable()
    {
        Messenger.RemoveListener<MsgNode>("Network", NetworkMsgProc);
        ClearPanels();
        Messenger.RemoveListener("DELEGATE_NAME_CLOSE_ALL_WINDOW", CloseWindow);
        Messenger.RemoveListener("BindAccountSucc", BindSuccHandler);
    }
    void Start()
    {
        // The close button pops the current panel rather than closing the whole window.
        DHUtils.SetUIButtonMessageCB(gameObject, mCloseBtn, "CloseCurrPanel");
        DHUtils.SetButtonSoundName(mCloseBtn, "click2");
        if (mStaHelpXmlParser == null)
        {
            mStaHelpXmlParser = new DHSSHelpXmlParser();
        }
		labelOfAboutContent.text = Localization.GetValue("ABOUT_CONTENT");
    }
    /// <summary>
    ///  关闭窗口
    /// </summary>
    void CloseWindow()
    {
        DHBattleMainPanel.instance.DestroySystemSettingWindow();
    }
    //创建面板
    void CreatePanel(GameObject winObj)
    {
        // Null panels are ignored, and at most 8 panels can be stacked; further pushes do nothing.
        if (winObj != null && mPanelStackList.top < 8)
        {
            if (mPanelStackList.top > 0)
            {
                mPanelStackList.mStack[mPanelStackList.top - 1].SetActive(false);
            }
            mPanelStackList.top++;
            mPanelStackList.mStack.Add(winObj);
            winObj.SetActive(true);
        }
    }
    /// <summary>
    /// Example: with main, help and help text stacked, top goes from 3 to 2, the help text is
    /// hidden and removed, and help is shown again. When top reaches 0 the window is destroyed and
    /// the hall is recorded as the current bag window.
    /// </summary>
    void CloseCurrPanel()
    {
        mPanelStackList.top--;
        if (mPanelStackList.top > 0)
        {
            mPanelStackList.mStack[mPanelStackList.top].SetActive(false);
            mPanelStackList.mStack.RemoveAt(mPanelStackList.top);
            mPanelStackList.mStack[mPanelStackList.top - 1].SetActive(true);
        }
        else
        {
            ClearPanels();
            DHBattleMainPanel.instance.DestroySystemSettingWindow();
            DHBattleMainPanel.instance.RecordCurrentCloseWindowType(HallWindowMain.E_BagWindow.E_SYSTEM_SETTING);
            HallWindowMain.m_staBagInWitchWindow = HallWindowMain.E_BagWindow.HALL;
        }
        DHUtils.DestroyFadeOutPopupWindow();
    }
    /// <summary>
    ///  清除所有的面板
    /// </summary>
    void ClearPanels()
    {
        foreach (GameObject go in mPanelStackList.mStack)
        {
            if (go != null)
                go.SetActive(false);
        }
        mPanelStackList.mStack.Clear();
        mPanelStackList.top = 0;
        DHUtils.DestroyFadeOutPopupWindow();
    }

    void EnterAboutPanel()
    {
        CreatePanel(mAboutPanel);
    }

    void EnterBindAccountPanel()
    {
        CreatePanel(mBindAccountPanel);
    }

    void EnterModifyPasswordPanel()
    {
        CreatePanel(mModifyPasswordPanel);
    }

    void EnterSoundSetPanel()
    {
        // Shown without a push, so the close button still pops the panel beneath it; the sound
        // panel hides itself through its own Goback.
        mSoundSetPanel.SetActive(true);
    }

    void EnterGoogleGcmPanel()
    {
        mGoogleGCMPanel.SetActive(true);
    }

    void EnterBugReportPanel()
    {
        CreatePanel(mBugReportPanel);
    }
    void EnterChangeAccountPanel()
    {
        DHMain.App.CloseLcNetwork();
        DHMain.App.switchToSceneByAsync("loginWindow");
    }
    void LogoutAccount()
    {
        // Unlike EnterChangeAccountPanel, this also logs out through OP_ADBaseRechargeMgr before
        // returning to the login scene.
        DHMain.App.CloseLcNetwork();
        OP_ADBaseRechargeMgr.Logout();
        DHMain.App.switchToSceneByAsync("loginWindow");         
    }
    void EnterForumPanel()
    {
        string url = "https://www.facebook.com/milarex.wod";
        OP_ADBaseRechargeMgr.OpenUrl(url);
    }
    void EnterHelpPanel()
    {
        CreatePanel(mHelpButtonsPanel);
    }



   /// <summary>
   /// Each case sets the help type and pushes the help text panel. The stack is then reset and that
   /// panel pushed again as its only entry, so one close destroys the window. Unlisted types keep
   /// the previous help type.
   /// </summary>
   public void OpenHelpPanelByType(DHSSHelpDescPanel.Type type)
    {
        switch (type)
        {
            case DHSSHelpDescPanel.Type.E_TYPE_GUILD:
                EnterGuildDesc();
                break;
            case DHSSHelpDescPanel.Type.E_TYPE_PVP:
                EnterPvpDesc();
                break;
            case DHSSHelpDescPanel.Type.E_TYPE_BATTLE:
                EnterBattleDesc();
                break;
            case DHSSHelpDescPanel.Type.E_TYPE_EQUIPMENT:
                EnterEquipmentDesc();
                break;
            case DHSSHelpDescPanel.Type.E_TYPE_INSTANCE:
                EnterInstanceDesc();
                break;
            default:
                break;
        }
        mPanelStackList.mStack.Clear();
        mPanelStackList.top = 0;
        CreatePanel(mHelpDescPanel);
    }
    void EnterBattleDesc()
    {
        DHSSHelpDescPanel.mStaCurrType = DHSSHelpDescPanel.Type.E_TYPE_BATTLE;
        CreatePanel(mHelpDescPanel);
    }
    void EnterInstanceDesc()
    {
        DHSSHelpDescPanel.mStaCurrType = DHSSHelpDescPanel.Type.E_TYPE_INSTANCE;
        CreatePanel(mHelpDescPanel);
    }
    void EnterGuildDesc()
    {
        DHSSHelpDescPanel.mStaCurrType = DHSSHelpDescPanel.Type.E_TYPE_GUILD;
        CreatePanel(mHelpDescPanel);
    }
    void EnterEquipmentDesc()
    {
        DHSSHelpDescPanel.mStaCurrType = DHSSHelpDescPanel.Type.E_TYPE_EQUIPMENT;
        CreatePanel(mHelpDescPanel);
    }
    void EnterPetDesc()
    {
        DHSSHelpDescPanel.mStaCurrType = DHSSHelpDescPanel.Type.E_TYPE_PET;
        CreatePanel(mHelpDescPanel);
    }
    void EnterPvpDesc()
    {
        DHSSHelpDescPanel.mStaCurrType = DHSSHelpDescPanel.Type.E_TYPE_PVP;
        CreatePanel(mHelpDescPanel);
    }
    void EnterSocialDesc()
    {
        DHSSHelpDescPanel.mStaCurrType = DHSSHelpDescPanel.Type.E_TYPE_SOCIAL;
        CreatePanel(mHelpDescPanel);
    }
    void EnterTradeDesc()
    {
        DHSSHelpDescPanel.mStaCurrType = DHSSHelpDescPanel.Type.E_TYPE_TRADE;
        CreatePanel(mHelpDescPanel);
    }
    void ChangeCharacter()
    {
        // The waiting window opens before the network is closed and the automatic login to the
        // saved game server begins.
        DHUtils.OpenHalfWaitingWindow(null);
        DHMain.App.CloseLcNetwork();
        DHMain.App.LoginAutoSaveGameServer();
    }
    void EnterUserCenter()
    {
        OP_ADBaseRechargeMgr.EnterPlatformCenter();
    }
    void EnterBaiDuTieBa()
    {
    }
    void EnterYouXiDuo()
    {
    }
    void EnterFacebook()
    {
    }
    void NetworkMsgProc(MsgNode node)
    {
    }
    /// <summary>
    /// 若已绑定mFace账户，隐藏绑定mFace账户按钮
    /// </summary>
    void SetBindAccountButton()
    {
        // For users who are not anonymous, the bind button is hidden and the modify-password
        // button is set up; BindSuccHandler does the same once binding succeeds.
        if (!DHMain.App.m_isAnonymousUser)
        {
            DHSSMainButtonsPanel buttonsPanel = transform.GetComponentInChildren<DHSSMainButtonsPanel>();
            if (buttonsPanel != null)
            {
                buttonsPanel.mBindAccountBtn.SetActive(false);
                buttonsPanel.SetModifyPasswordButton();
            }
        }
    }
    void BindSuccHandler()
    {
        DHSSMainButtonsPanel buttonsPanel = transform.GetComponentInChildren<DHSSMainButtonsPanel>();
        if (buttonsPanel != null)
        {
            buttonsPanel.mBindAccountBtn.SetActive(false);
            buttonsPanel.SetModifyPasswordButton();
        }
    }
    void AccessRegProtocolUrl()
    {
        // Does nothing when the login window holds no registration protocol address.
        if (!string.IsNullOrEmpty(DHLoginWindowMain.mStaRegProtocolUrl))
        {
            OP_ADBaseRechargeMgr.OpenUrl(DHLoginWindowMain.mStaRegProtocolUrl);
        }
    }


}

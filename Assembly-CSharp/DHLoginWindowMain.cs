/*
 * Drives the login screen: it checks for client or resource updates, logs in to the HTTP login
 * server, turns the server's XML reply into session, checksum-key and server-list state, and then
 * connects to the default game server or switches to the server-selection scene. The main path
 * runs CheckIfUpdate, CheckingUpdateResponse, then a resource update or NewUpdateResourceFinished,
 * then LoginHttpServer and Login3rdPartyHttpServer, and ends in httpDataResponse, loginXmlParser
 * and EnterGameServer. Static fields carry state across scene loads: the login and protocol URLs
 * from the launch check, the change-server flag and the flag that swaps play for continue after a
 * return. SetWindowButtonsActivable locks and unlocks the buttons around each request.
 */
using System;
using System.Collections;
using System.Text;
using UnityEngine;

public class DHLoginWindowMain : MonoBehaviour
{

    /// <summary>
    /// Outcome of loginXmlParser. The implicit values are 0, 1, 2 and 3 for the first four members,
    /// and loginXmlParser compares them with the integer in the server's result element, so their
    /// order must not change.
    /// </summary>
    public enum LoginServerResultCode
    {
        E_NONE = 0,

        E_SUCC,

        E_UPDATE,

        E_ERROR,

        E_MAX,
    }

    /// <summary>
    /// Sent as the act query parameter on every third-party login request built by
    /// Login3rdPartyHttpServer.
    /// </summary>
    public const string CST_ACT = "gv_ad_google";

    private const string CST_UPDATE_RESOURCE_URL = "";

    public const string CST_DOMAIN = "http://login.game.example:18081/";

    /// <summary>
    /// Scene loaded by EnterGameServer when there is no usable default server or the player asked
    /// to change server.
    /// </summary>
    private string m_serversWindowScene = "serversWindow";

	public GameObject	m_playButton;

    public GameObject   m_continueButton;

    public GameObject   m_regButton;

    public GameObject   m_loginButton;

    public GameObject   mClearBtnObj;

    public GameObject   m_loginDialog;

    public GameObject   m_regDialog;

	public GameObject	m_loginDialogTipLabel; 

	public GameObject	m_regDialogTipLabel;
	
    public GameObject	m_playBtnTipLabel;

    public GameObject   mChangeServerBtn;

    public UILabel mChangeServerBtnLabel;

    public GameObject mUpdateDialog;

    public GameObject mUpdateBtn;

    public UILabel mUpdateDescLabel;

    public UILabel mUpdateContentLabel;

    public GameObject mUpdatePanel;

    public GameObject mBinddingDialog;
	public UILabel mCurrServerLabel;
	public UILabel mVerLabel;
	
	public Texture2D titleTex;
	public Texture2D titleTexHD;

	public UITexture titleTexture;

    public UILabel mGprsTipLabel;

    public GameObject mUnzipInnerResPanel;

    /// <summary>
    /// Client download address taken from the updateUrl element when the launch check reports
    /// versionStatus 2; UpdateVersion opens it on devices.
    /// </summary>
    private string mUpdateClientUrl = string.Empty;

    public GameObject   m_bindProtocolBtn;

    public GameObject   m_regProtocolBtn;

    /// <summary>
    /// Set by init and cleared in OnDestroy, so the static OpenUpdateDialog reaches a live window
    /// only while this component exists.
    /// </summary>
    private static DHLoginWindowMain    mSelf;

    /// <summary>
    /// Server's current version as converted by DHUtils.ConvertVerToFloat; loginXmlParser compares
    /// it with the local version to decide whether to keep the update bulletin.
    /// </summary>
    private static float                mStaCurrVer = 0.0f;

    /// <summary>
    /// Text shown in the update dialog, filled from either the launch check's bulletin element or
    /// the login reply's ver_bulletin element.
    /// </summary>
    private static string               mStaUpdateContent = null;

    /// <summary>
    /// Static, so it outlives the scene; OnDestroy sets it, and later Start or UnzipFinished runs
    /// then show the continue button instead of play.
    /// </summary>
    private static bool                 m_haveEnterGame = false;

    /// <summary>
    /// Within this class only CheckingUpdateResponse sets this, so the launch check must succeed
    /// before any login URL built from it is usable.
    /// </summary>
    public static string                mStaLoginServerUrl = string.Empty;

    public static string                mStaRegProtocolUrl = string.Empty;

    /// <summary>
    /// True between ChangeServer and the next login reply or reset; while set, EnterGameServer
    /// skips the default server and opens the server-selection scene.
    /// </summary>
    private static bool                 mIsChangeServerAct = false;

	/// <summary>
	/// These four listeners follow enable and disable, unlike the Network and ActiveLoginBtns
	/// listeners, which are added in init and removed only in OnDestroy.
	/// </summary>
	void OnEnable()
	{		

		Messenger.AddListener("Login3RDPartyServer",Login3rdPartyHttpServerByAutoSaveUser);
		Messenger.AddListener("UpdateResourceFinished",UpdateResourceFinished);
        Messenger.AddListener("CheckIfUpdate", CheckIfUpdate);
        Messenger.AddListener("LoginOpServerFin", LoginHttpServer);
	}
	
	
	
	void OnDisable()
	{
        Messenger.RemoveListener("Login3RDPartyServer", Login3rdPartyHttpServerByAutoSaveUser);
		Messenger.RemoveListener("UpdateResourceFinished",UpdateResourceFinished);
        Messenger.RemoveListener("CheckIfUpdate", CheckIfUpdate);
        Messenger.RemoveListener("LoginOpServerFin", LoginHttpServer);
	}

    /// <summary>
    /// SetWindowButtonsActivable calls this last, so the register and login buttons end hidden
    /// whatever value it gave them just before.
    /// </summary>
    private void HideLoginRegBtn()
    {
        m_regButton.SetActive(false);
        m_loginButton.SetActive(false);
    }

    /// <summary>
    /// Called once from Start. Buttons are wired to methods of this object by name, so renaming
    /// ClearUserData, ChangeServer or UpdateVersion breaks the buttons without a compile error.
    /// </summary>
    public void init()
    {
        Messenger.AddListener<MsgNode>("Network", netWorkMsgProc);
        Messenger.AddListener("ActiveLoginBtns", ActiveAllBtns);
        mClearBtnObj.SetActive(false);
        HideLoginRegBtn();

        DHUtils.SetUIButtonMessageCB(gameObject, mClearBtnObj, "ClearUserData");

        DHUtils.SetUIButtonMessageCB(gameObject, mChangeServerBtn, "ChangeServer");
        DHUtils.SetButtonSoundName(mChangeServerBtn, "click1");


        DHUtils.SetUIButtonMessageCB(gameObject, mUpdateBtn, "UpdateVersion");
        DHUtils.SetButtonSoundName(mUpdateBtn, "click1");

        DHMain.App.m_sceneName = "loginWindow";

        // Publishes this instance for the static OpenUpdateDialog.
        mSelf = this;
		InstanceMapWindowMain.mStaInstanceXmlParser = null;
        mVerLabel.text = string.Format("v{0}", "1.8.0");

        DHMagicSystem.ResetAttackMozunInfo();
	}

    /// <summary>
    /// Shows the network-failure text only for the error state; other states leave the tip label
    /// unchanged.
    /// </summary>
    void TcpLcNotify(TcpLcClient.NetworkStatus state)
    {

        if (null != m_playBtnTipLabel && state == TcpLcClient.NetworkStatus.E_LC_NETWORK_STATE_ERROR)
        {
            UILabel label = m_playBtnTipLabel.GetComponent("UILabel") as UILabel;
            if (null != label)
            {
                label.text = Localization.instance.Get("LOGIN_TIP_NETWORK_FAILED");
            }
        }
    }

    /// <summary>
    /// Removing the stored unpack version makes the next Start on a device run the inner-resource
    /// unpack again.
    /// </summary>
    private void ClearUserData()
    {
        mChangeServerBtn.SetActive(false);
        DHMain.App.ClearUserData();
        PlayerPrefs.DeleteKey("unzipInnerResVer"); 
    }

    /// <summary>
    /// The flag must be set before the launch check so that, once login succeeds, EnterGameServer
    /// sends the player to server selection rather than the default server.
    /// </summary>
    private void ChangeServer()
    {
        mIsChangeServerAct = true;

        CheckIfUpdate();
    }

    void Awake()
    {
		// Only the standard title texture is assigned here.
		titleTexture.mainTexture = titleTex;
    }

	void Start () {
        init();

        // Clears any change-server request left over from a previous visit to this scene, since
        // the flag is static.
        mIsChangeServerAct = false;
        
        DHMain.App.CloseLcNetwork();
        HallWindowMain.m_bCanOpenStorageNow = false;
        HallWindowMain.m_bCanOpenSkillWindowNow = false;

        // The change-server button appears only when a server list from an earlier login is
        // already held, with the label naming the default server when one is known.
        if (DHMain.App.getServerListInfosArr().Count > 0)
        {
            if (!string.IsNullOrEmpty(DHMain.App.m_defaultServerName))
            {
                mCurrServerLabel.text = string.Format(Localization.GetValue("SERVER_CHANGE_TEXT"), DHMain.App.m_defaultServerName);
            }
            else
            {
                mCurrServerLabel.text = Localization.GetValue("Char_Select_Window_Btn_ChangeServer");
            }
            mChangeServerBtn.SetActive(true);
        }
        else
        {
            mChangeServerBtn.SetActive(false);
        }

        // A player object left from an earlier game session is destroyed so it does not survive
        // into the login screen.
        if (DHMain.player != null)
        {
            GameObject.Destroy(DHMain.player);
            DHMain.player = null;
        }

        if (null != m_loginDialog)
        {
            m_loginDialog.SetActive(false);
        }

        // On devices the bundled resources must be unpacked once per client version: a stored
        // version other than the current one, or none, disables the buttons and shows the unpack
        // panel, which calls UnzipFinished when done. Editors skip the unpack.
        string vers = string.Empty;
        vers = PlayerPrefs.GetString("unzipInnerResVer");
        if ((string.IsNullOrEmpty(vers) || !vers.Equals("1.8.0"))
            && Application.platform != RuntimePlatform.WindowsEditor
            && Application.platform != RuntimePlatform.OSXEditor)
        {
            SetWindowButtonsActivable(false);

            mUnzipInnerResPanel.SetActive(true);
            DHUnzipInnerResource unzip = mUnzipInnerResPanel.GetComponent<DHUnzipInnerResource>();
            unzip.mOnUnzipFinished = UnzipFinished;
        }
        else
        {
            // First entry enables play or continue; in editors the launch check starts at once,
            // while on devices it waits for a button press.
            if (!m_haveEnterGame)
            {
                SetWindowButtonsActivable(true);
                if (Application.platform == RuntimePlatform.WindowsEditor
                    || Application.platform == RuntimePlatform.OSXEditor)
                {
                    CheckIfUpdate();
                }
            }
            else
            {
                SetWindowButtonsActivable(true);
                m_playButton.SetActive(false);
                m_continueButton.SetActive(true);
            }
        }
        DHSoundEffect.PlayBackgroundMusic("login");

        // GetInt yields 0 for a missing key, so ads are shown unless the stored switch holds a
        // non-zero value.
        if (PlayerPrefs.GetInt("adSwitch") == 0)
        { 
            ObjcInvoke.showAds();
        }
        else
        {
            ObjcInvoke.hideAds();
        }
	}

    /// <summary>
    /// Marks that the screen has been left, so the next time it loads the continue button replaces
    /// the play button.
    /// </summary>
    void OnDestroy()
    {
        Messenger.RemoveListener<MsgNode>("Network", netWorkMsgProc);

        m_haveEnterGame = true;
        Messenger.RemoveListener("ActiveLoginBtns", ActiveAllBtns);
        ObjcInvoke.hideAds();
        mSelf = null;
    }

    /// <summary>
    /// Storing the version first means a later Start skips the unpack; sound and bullet configs are
    /// loaded here because they come from the unpacked resources. The rest mirrors the non-unpack
    /// branch of Start.
    /// </summary>
    private void UnzipFinished()
    { 
        PlayerPrefs.SetString("unzipInnerResVer", "1.8.0");
        mUnzipInnerResPanel.SetActive(false);
        DHSoundEffect.LoadSoundConfig(true);
        DHBullet.LoadBulletConfig(false);
        DHSoundEffect.PlayBackgroundMusic("login");
        if (!m_haveEnterGame)
        {
            SetWindowButtonsActivable(true);
            if (Application.platform == RuntimePlatform.WindowsEditor
                || Application.platform == RuntimePlatform.OSXEditor)
            {
                CheckIfUpdate();
            }
        }
        else
        {
            SetWindowButtonsActivable(true);
            m_playButton.SetActive(false);
            m_continueButton.SetActive(true);
        }
    }

    /// <summary>
    /// Chooses continue or play from DHUtils.UserIsExist: the one that fits is set to the requested
    /// state and its image buttons are made usable, and the other is hidden. The change-server
    /// button follows the same state only when a server list exists, and its label is refreshed
    /// only when enabling.
    /// </summary>
    private void SetWindowButtonsActivable(bool activable)
    {
        if (DHUtils.UserIsExist())
        {
            m_playButton.SetActive(false);
            m_continueButton.SetActive(activable);
            DHUtils.SetAllUIImageButtonUsable(m_continueButton, true);
        }
        else
        {
            m_playButton.SetActive(activable);
            m_continueButton.SetActive(false);
            DHUtils.SetAllUIImageButtonUsable(m_playButton, true);
        }

        if (null != m_regButton)
        {
            m_regButton.SetActive(activable);
        }

        if (null != m_loginButton)
        {
            m_loginButton.SetActive(activable);
        }
        
        if (DHMain.App.getServerListInfosArr().Count > 0)
        {
            mChangeServerBtn.SetActive(activable);
            
            if (activable)
            {
                if (!string.IsNullOrEmpty(DHMain.App.m_defaultServerName))
                {
                    mCurrServerLabel.text = string.Format(Localization.GetValue("SERVER_CHANGE_TEXT"), DHMain.App.m_defaultServerName);
                }
                else
                {
                    mCurrServerLabel.text = Localization.GetValue("Char_Select_Window_Btn_ChangeServer");
                }
            }
        }
        else
        {
            mChangeServerBtn.SetActive(false);
        }

        
        HideLoginRegBtn();
		
    }	

	/// <summary>
	/// Both tip setters do nothing when the label object or its UILabel component is missing.
	/// </summary>
	public void SetLoginDialogTipLabelText(string text)
	{
		if (null!=m_loginDialogTipLabel)
		{
			UILabel label = m_loginDialogTipLabel.GetComponent("UILabel") as UILabel;
			if (null!=label)
			{
				label.text = text;
			}
		}	
	}
	
	public void SetRegDialogTipLabelText(string text)
	{
		if (null!=m_regDialogTipLabel)
		{
			UILabel label = m_regDialogTipLabel.GetComponent("UILabel") as UILabel;
			if (null!=label)
			{
				label.text = text;
			}
		}			
	}

	/// <summary>
	/// Shows the local register dialog and locks the main buttons until the dialog is closed.
	/// </summary>
	private void EnterRegDialogNow()
	{
		if (null!=m_regDialog)
		{
			m_regDialog.SetActive(true);
		}
		
		SetRegDialogTipLabelText(Localization.instance.Get("LOGIN_TIP_PLZ_INPUT_USER_NAME_PW"));
		
		SetWindowButtonsActivable(false);	
	}

    /// <summary>
    /// The public register and login entry points both go to the platform account flow in
    /// ShowPlatformCenter rather than to the local dialogs.
    /// </summary>
    public void EnterRegDialog()
	{
        ShowPlatformCenter();
	}
	
	public void ExitRegDialog()
	{
		if (null!=m_loginDialog)
		{
			m_loginDialog.SetActive(false);
		}
		
		SetWindowButtonsActivable(true);	
	}

    /// <summary>
    /// Without a platform account login this starts the platform login; with one it opens the
    /// platform's account center instead.
    /// </summary>
    private void ShowPlatformCenter()
    {
        if (!OP_ADBaseRechargeMgr.mHaveLoginedOPAccount)
        {
            OP_ADBaseRechargeMgr.Login();
        }
        else 
        {
            OP_ADBaseRechargeMgr.EnterPlatformCenter();
        }
    }
	
	private void EnterLoginDialogNow()
	{
		if (null!=m_loginDialog)
		{
			m_loginDialog.SetActive(true);
		}
		
		SetLoginDialogTipLabelText(Localization.instance.Get("LOGIN_TIP_PLZ_INPUT_USER_NAME_PW"));
		
		SetWindowButtonsActivable(false);	
	}
	
	public void EnterLoginDialog()
	{
        ShowPlatformCenter();
	}
	
	public void ExitLoginDialog()
	{
		if (null!=m_regDialog)
		{
			m_regDialog.SetActive(false);
		}
		
		SetWindowButtonsActivable(true);	
	}


	
	/// <summary>
	/// Handles game-network messages from init's listener. A failed login only updates the tip
	/// text, while going offline or failing to reach the game server resets the window through
	/// ActiveAllBtns so the player can retry.
	/// </summary>
	private void netWorkMsgProc(MsgNode node)
	{
		MsgNode.E_CMD cmd = (MsgNode.E_CMD)(node.msgType);
		
		switch (cmd)
		{
		case MsgNode.E_CMD.E_LC_MESSAGE_TYPE_GL_LOGIN_SUCCESS:
           
			break;
		case MsgNode.E_CMD.E_LC_MESSAGE_TYPE_GL_LOGIN_FAILED:
            if (null != m_playBtnTipLabel)
            {
                UILabel label = m_playBtnTipLabel.GetComponent("UILabel") as UILabel;
                if (null != label)
                {
                    label.text = Localization.instance.Get("LOGIN_TIP_NETWORK_FAILED");
                }
            }
            break;
        
        case MsgNode.E_CMD.E_LC_MSG_SYSTEM_NETWORK_OFFLINE:
        case MsgNode.E_CMD.E_LC_MSG_SYSTEM_LOGIN_GAME_SERVER_FAILD:
            ActiveAllBtns();
            break;
		default:
			break;
		}
		
	} 

    /// <summary>
    /// Reads the login server's XML reply and stores its results in shared app state. A result of 2
    /// returns E_UPDATE, any value other than 1 or 2 shows the msg text and returns E_ERROR, and a
    /// result of 1 or a missing result element goes on to parse the session data. int.Parse throws
    /// on a non-numeric result.
    /// </summary>
    public static LoginServerResultCode loginXmlParser(byte[] data)
    {
        string strData = System.Text.Encoding.UTF8.GetString(data);
        
        TBXML tbxml = new TBXML(strData);
        TBXML.TBXMLElement rootElement = tbxml.GetRootXMLElement();
        TBXML.TBXMLElement findElement = null;

        // A reply with no root element fails before any state is touched.
        if (null == rootElement)
        {
            return LoginServerResultCode.E_ERROR;
        }

        findElement = tbxml.childElement("result", rootElement);
        if (null != findElement)
        {
            string text = tbxml.textForElement(findElement);
            if (null != text)
            {
                int variable = int.Parse(text);

                if (variable == (int)LoginServerResultCode.E_SUCC)
                { 
                
                }
                else 
                {
                    // E_UPDATE is returned whatever the versions, but the bulletin is stored only
                    // when the server version is higher than the local one, so otherwise the
                    // dialog shows whatever bulletin was stored earlier.
                    if (variable == (int)LoginServerResultCode.E_UPDATE)
                    {
                        bool needUpdate = false;

                        findElement = tbxml.childElement("current_version", rootElement);
                        if (null != findElement)
                        {
                            text = tbxml.textForElement(findElement);
                            if (null != text)
                            {
                                mStaCurrVer = DHUtils.ConvertVerToFloat(text);

                                float localVer = DHUtils.ConvertVerToFloat("1.8.0"); 
                                if (localVer < mStaCurrVer)
                                {
                                    needUpdate = true;
                                }
                            }
                        }

                        if (needUpdate)
                        {
                            findElement = tbxml.childElement("ver_bulletin", rootElement);

                            if (null != findElement)
                            {
                                text = tbxml.textForElement(findElement);
                                if (null != text)
                                {
                                    mStaUpdateContent = text;
                                }
                            }
                        }
                        
                        return LoginServerResultCode.E_UPDATE;                       
                    }
                    else
                    {
                        findElement = tbxml.childElement("msg", rootElement);

                        if (null != findElement)
                        {
                            text = tbxml.textForElement(findElement);
                            if (null != text)
                            { 
                               
                                // The server's own msg text is shown to the player before the
                                // error result is returned.
                                DHUtils.OpenQueryWindow(null, null, string.Empty, text, true);
                            }
                        }

                        return LoginServerResultCode.E_ERROR;
                    }
                    

                }
            }
        }

        

        // The user id is kept in the app and also stored in PlayerPrefs as text, so it is
        // available on the next launch.
        findElement = tbxml.childElement("userId", rootElement);
        if (null != findElement)
        {
            string text = tbxml.textForElement(findElement);
            if (null != text)
            {
                long l_value = DHUtils.ParseLong(text);
                DHMain.App.setUid(l_value);
                PlayerPrefs.SetString("uid", l_value.ToString());
            }
        }

        findElement = tbxml.childElement("tServer", rootElement);
        if (null != findElement)
        {
            string text = tbxml.textForElement(findElement);
            if (null != text)
            {
                // Derives a 16-bit network check code from the server time value: divide by
                // 3600000, square the quotient and take it modulo 14471. For example 7200000 gives
                // 2, then 4, then 4 mod 14471 = 4. The modulus keeps the result below 14471, so
                // the cast to short cannot overflow.
                long t1 = long.Parse(text);
                t1 = ((((t1 / 3600000) * (t1 / 3600000)) % 14471));

                // The encode key is the ASCII bytes of the check code's decimal text placed
                // between two copies of a fixed string, so it changes whenever the code changes.
                DHAppManager.m_staLcNwCheckCode = (short)t1;

                // 校验码初始化
                string sessionCheckCodeStr = "NW_KEY_SALT" + DHAppManager.m_staLcNwCheckCode.ToString() + "NW_KEY_SALT";

                // 获取校验玛秘钥
                DHAppManager.mStaNwEncodeKey = Encoding.ASCII.GetBytes(sessionCheckCodeStr);
            }

        }


        findElement = tbxml.childElement("sessionId", rootElement);
        if (null != findElement)
        {
            string text = tbxml.textForElement(findElement);
            if (null != text)
            {
                // int.Parse throws if the session id text is not a plain integer.
                int iValue = int.Parse(text);
                DHMain.App.setSessionId(iValue);
            }
        }


        // Credentials are written to PlayerPrefs only when both the user name and password came
        // back, so a partial reply never leaves a stored name without its password or the reverse.
        bool nameValueSucc = false;
        bool pwValueSucc = false;

        findElement = tbxml.childElement("userName", rootElement);
        if (null != findElement)
        {
            string text = tbxml.textForElement(findElement);
            if (null != text)
            {
                nameValueSucc = true;
                DHMain.App.setUserName(text);
            }
        }

        findElement = tbxml.childElement("password", rootElement);
        if (null != findElement)
        {
            string text = tbxml.textForElement(findElement);
            if (null != text)
            {
                pwValueSucc = true;
                DHMain.App.setPassword(text);
            }
        }

        if (nameValueSucc && pwValueSucc)
        {
            PlayerPrefs.SetString("username", DHMain.App.getUserName());
            PlayerPrefs.SetString("password", DHMain.App.getPassword());
        }

        // The bill-number URL and instance-map resource URL are handed to other classes here; an
        // element with no text passes null through unchanged.
        findElement = tbxml.childElement("getNo", rootElement);
        if (null != findElement)
        {
            DHAppManager.mStaBillNoUrl = tbxml.textForElement(findElement);
        }

        findElement = tbxml.childElement("getMap", rootElement);
        if (null != findElement)
        {
            DHInstanceMapUpdateWindow.mStaUpdateImapResUrl = tbxml.textForElement(findElement);
        }

        // Each element from the first serverList element onward, following its next siblings, is
        // read as one server entry. Missing child elements leave that field at its default, and
        // int.Parse throws on bad numbers in port, status, rate, new, hot, recommend and default.
        findElement = tbxml.childElement("serverList", rootElement);
        int serverCount = 0;
        if (null != findElement)
        {
            ArrayList serverList = new ArrayList();

            do
            {
                TBXML.TBXMLElement node = null;
                DHAppManager.DH_GameServerListInfo info = new DHAppManager.DH_GameServerListInfo();

                node = tbxml.childElement("name", findElement);
                if (null != node)
                {
                    string text = tbxml.textForElement(node);
                    if (null != text)
                    {
                        info.setName(text);
                    }
                }

                node = tbxml.childElement("id", findElement);
                if (null != node)
                {
                    string text = tbxml.textForElement(node);
                    if (null != text)
                    {
                        info.m_id = DHUtils.ParseInt(text);
                    }
                }

                node = tbxml.childElement("charNum", findElement);
                if (null != node)
                {
                    string text = tbxml.textForElement(node);
                    if (null != text)
                    {
                        info.m_charNum = DHUtils.ParseInt(text);
                    }
                }

                node = tbxml.childElement("ip", findElement);
                if (null != node)
                {
                    string text = tbxml.textForElement(node);
                    if (null != text)
                    {
                        info.setIP(text);
                    }
                }

                node = tbxml.childElement("port", findElement);
                if (null != node)
                {
                    string text = tbxml.textForElement(node);
                    if (null != text)
                    {
                        info.setPort(int.Parse(text));
                    }
                }

                node = tbxml.childElement("status", findElement);
                if (null != node)
                {
                    string text = tbxml.textForElement(node);
                    if (null != text)
                    {
                        info.setState(int.Parse(text));
                    }
                }

                node = tbxml.childElement("rate", findElement);
                if (null != node)
                {
                    string text = tbxml.textForElement(node);
                    if (null != text)
                    {
                        info.setRate(int.Parse(text));
                    }
                }

                node = tbxml.childElement("bulletion", findElement);
                if (null != node)
                {
                    string text = tbxml.textForElement(node);
                    if (null != text)
                    {
                        info.m_Bulletion = text;
                    }
                }

                node = tbxml.childElement("new", findElement);
                if (null != node)
                {
                    string text = tbxml.textForElement(node);
                    if (null != text)
                    {
                        info.m_new = int.Parse(text);
                    }
                }

                node = tbxml.childElement("hot", findElement);
                if (null != node)
                {
                    string text = tbxml.textForElement(node);
                    if (null != text)
                    {
                        info.m_hot = int.Parse(text);
                    }
                }

                node = tbxml.childElement("recommend", findElement);
                if (null != node)
                {
                    string text = tbxml.textForElement(node);
                    if (null != text)
                    {
                        info.m_recommend = int.Parse(text);
                    }
                }
                
             
                node = tbxml.childElement("default", findElement);
                if (null != node)
                {
                    string text = tbxml.textForElement(node);
                    if (null != text)
                    {
                        int default_value = int.Parse(text);
                        info.setDefault(default_value);
                        
                        // An entry flagged 1 becomes the default server; if several entries carry
                        // the flag, each is passed on in order, so the last one is set most
                        // recently.
                        if (1 == default_value)
                        {
                            DHMain.App.setDefaultServerInfo(info);
                            DHMain.App.SetDefaultServer(
                                info.getIP(),
                                info.getPort(),
                                info.getName(),
                                info.m_id);
                        }
                    }
                }

                serverList.Add(info);
                serverCount++;
                TBXML.TBXMLElement sibling = findElement.nextSibling;
                findElement = sibling;

            } while (null != findElement);

            // The stored list is replaced only when the reply contains a serverList element;
            // otherwise the earlier list stays.
            DHMain.App.setServerListInfosArr(serverList);
        }
        // Reached for result 1 and for replies with no result element, even when no user data was
        // found.
        return LoginServerResultCode.E_SUCC;
    }

    /// <summary>
    /// Callback for every login request. A finished download is parsed and routed to game entry,
    /// the update dialog, or button re-enable. Any other HTTP state shows the network failure and
    /// closes the waiting window. The change-server flag is cleared afterwards in all cases, after
    /// EnterGameServer has already used it.
    /// </summary>
    private void httpDataResponse(byte[] data, Http.HttpState state)
	{
		if (state == Http.HttpState.E_HTTP_STATE_DOWNLOAD_FINISHED) 
		{
            LoginServerResultCode loginRet = loginXmlParser(data);
            if (loginRet == LoginServerResultCode.E_SUCC)
            {
                EnterGameServer();
            }
            else if (loginRet == LoginServerResultCode.E_UPDATE)
            {
                _OpenUpdateDialog();
            }
            else 
            {
                SetWindowButtonsActivable(true);
            }
		}
		else
		{
			if (null!=m_playBtnTipLabel)
			{
				UILabel label = m_playBtnTipLabel.GetComponent("UILabel") as UILabel;
				if (null!=label)
				{
					label.text = Localization.instance.Get("LOGIN_TIP_NETWORK_FAILED");
				}
			}

			SetWindowButtonsActivable(true);
            DHUtils.CloseHalfWaitingWindow();
            DHUtils.OpenCommonDialog(Localization.instance.Get("LOGIN_TIP_NETWORK_FAILED"));
		}

        mIsChangeServerAct = false;
		
	}

    /// <summary>
    /// Used as the cancel callback of the waiting windows and for network failures: it drops the
    /// change-server request, closes the game-server connection and unlocks the buttons.
    /// </summary>
    private void ActiveAllBtns()
    {
        mIsChangeServerAct = false;
        DHMain.App.CloseLcNetwork();
        SetWindowButtonsActivable(true);
    }

    /// <summary>
    /// Target of the LoginOpServerFin message and of NewUpdateResourceFinished; always takes the
    /// third-party login path.
    /// </summary>
    public void LoginHttpServer()
    {
        Login3rdPartyHttpServerByAutoSaveUser();
    }

    private void QuitGame()
    {
        Application.Quit();
    }

	/// <summary>
	/// Play starts with the launch check, not a login; the login follows from
	/// CheckingUpdateResponse.
	/// </summary>
	public void Play()
	{
		CheckIfUpdate();
	}	
	
	/// <summary>
	/// Old users or players with a default server keep the play button enabled; others have its
	/// UIButton disabled. Stored credentials produce a login request with an escaped user name, and
	/// otherwise a register request is sent. Both carry the serialized login info as the request
	/// body.
	/// </summary>
	private void LoginDefaultHttpServer()
	{
        if (DHMain.App.m_isOldUser || DHMain.App.m_haveDefaultServer)
        {
            
        }
        else
        {
		    UIButton clickedButton = m_playButton.GetComponent("UIButton") as UIButton;
		    if (null!=clickedButton)
		    {
                clickedButton.isEnabled = false;
		    }
        
            UIButton continueBtn = m_playButton.GetComponent("UIButton") as UIButton;
		    if (null!=continueBtn)
		    {
                continueBtn.isEnabled = false;
		    }
        
            UIButton newGameBtn = m_playButton.GetComponent("UIButton") as UIButton;
		    if (null!=newGameBtn)
		    {
                newGameBtn.isEnabled = false;
		    }
        }


		string	userName = PlayerPrefs.GetString("username");
		string	password = PlayerPrefs.GetString("password");

		if (userName.Length!=0 && password.Length!=0)
		{
			
			string url = string.Format(mStaLoginServerUrl+"?username={0}&password={1}&ver={2}", System.Uri.EscapeDataString(userName), password, "1.8.0");
            string jsonStr = DHUtils.JsonSerialize<DHAppInfo.LoginServerInfo>(DHAppInfo.GetLoginServerInfoInstance());

			DHMain.App.httpRequest(url, httpDataResponse, jsonStr);	
		}
        else
        {

            string url = string.Format(mStaLoginServerUrl + "?act=register" + "&ver={0}", "1.8.0");
            string jsonStr = DHUtils.JsonSerialize<DHAppInfo.LoginServerInfo>(DHAppInfo.GetLoginServerInfoInstance());

            DHMain.App.httpRequest(url, httpDataResponse, jsonStr);	
        }
       
            
		// The waiting window's cancel callback reopens the buttons through ActiveAllBtns.
		DHUtils.OpenHalfWaitingWindow(null, ActiveAllBtns, -1);
	}
	
	private void Login3rdPartyHttpServer(string userName, string thirdPartyName)
	{
        Login3rdPartyHttpServer(userName, thirdPartyName, true);
	}

	/// <summary>
	/// Builds the third-party login URL from the login server URL, the act value, the user name and
	/// the client version. When saveUserName is true, the name is stored in the app before the
	/// request.
	/// </summary>
	private void Login3rdPartyHttpServer(string userName, string thirdPartyName, bool saveUserName)
	{
		string url = string.Format(mStaLoginServerUrl + "?act={0}&username={1}&" + "ver={2}", thirdPartyName, userName, "1.8.0");
        if (saveUserName)
        {
            DHMain.App.setUserName(userName);
        }

        string jsonStr = DHUtils.JsonSerialize<DHAppInfo.LoginServerInfo>(DHAppInfo.GetLoginServerInfoInstance());
        DHMain.App.httpRequest(url, httpDataResponse, jsonStr);
		DHUtils.OpenHalfWaitingWindow(null, ActiveAllBtns, -1);
	}

	/// <summary>
	/// In editors a fixed user name is stored and logged in without a platform account. On devices
	/// an unlogged platform account is sent to the platform login first, and otherwise its user id
	/// is used.
	/// </summary>
	private void Login3rdPartyHttpServerByAutoSaveUser()
	{
		if (Application.platform == RuntimePlatform.WindowsEditor
            || Application.platform == RuntimePlatform.OSXEditor)
        {
            PlayerPrefs.SetString("username", "111112");
			Login3rdPartyHttpServer("111112", CST_ACT, false);
		}
        else
        {
            if (!OP_ADBaseRechargeMgr.mHaveLoginedOPAccount)
            { 
                OP_ADBaseRechargeMgr.Login();
            }
            else
            {
                Login3rdPartyHttpServer(OP_ADBaseRechargeMgr.GetUserId(), CST_ACT, false);
            }
        }

	}

    /// <summary>
    /// ActiveAllBtns marks the play or continue image buttons usable, so the two calls after it
    /// must come last to leave them unusable.
    /// </summary>
    private void SendTokenKeyFailedProc()
    {
        DHUtils.CloseQueryWindow();
        ActiveAllBtns();

        DHUtils.SetAllUIImageButtonUsable(m_playButton, false);
        DHUtils.SetAllUIImageButtonUsable(m_continueButton, false);
    }

    /// <summary>
    /// Only connection and authorization failures show a query window, whose confirm callback is
    /// SendTokenKeyFailedProc by name; the other reasons are ignored. The authorization case
    /// formats a fixed code into the error text.
    /// </summary>
    private void SendTokenKeyFailed(string info)
    {
        switch (info)
        {
            case "SOCKET_CREATE_FAILED":
                break;
            case "CONNECT_FAILED":
                DHUtils.OpenQueryWindow(gameObject,
                    "SendTokenKeyFailedProc",
                    Localization.GetValue("TIP"),
                    Localization.GetValue("LOGIN_TIP_NETWORK_FAILED"),
                    true);
                break;
            case "AUTHORIZE_FAILED":
                DHUtils.OpenQueryWindow(gameObject,
                    "SendTokenKeyFailedProc",
                    Localization.GetValue("TIP"),
                    string.Format(Localization.GetValue("LOGIN_ERROR_TIP_WITH_CODE"), 4444),
                    true);
                break;
            case "MSG_IS_NULL":
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// In editors the update button just closes the dialog and unlocks the buttons; on devices it
    /// opens the client download URL taken from the launch check.
    /// </summary>
    private void UpdateVersion()
    {
        if (Application.platform == RuntimePlatform.WindowsEditor
            || Application.platform == RuntimePlatform.OSXEditor)
        {
            SetWindowButtonsActivable(true);
            mUpdateDialog.SetActive(false);
        }
        else
        {
            OP_ADBaseRechargeMgr.OpenUrl(mUpdateClientUrl);
        }
    }

    /// <summary>
    /// Shared by the login reply, the launch check and the static entry point. It closes both login
    /// dialogs and the waiting window before showing the stored bulletin.
    /// </summary>
    private void _OpenUpdateDialog()
    {
        m_loginDialog.SetActive(false);
        m_regDialog.SetActive(false);

        DHUtils.CloseHalfWaitingWindow();
        mUpdateContentLabel.text = mStaUpdateContent;
        mUpdateDescLabel.text = string.Format(Localization.GetValue("UPDATE_VERSION_DESC"));
        
        mUpdateDialog.SetActive(true);
    }

    public static void OpenUpdateDialog()
    {
        if (null != mSelf)
        {
            mSelf._OpenUpdateDialog();
        }
    }

    /// <summary>
    /// Sets up the resource update panel so that finishing enters the game server directly and
    /// failing unlocks the buttons with a network error.
    /// </summary>
    private void EnterUpdateResourcePanel(string data)
    {
        DHUtils.CloseHalfWaitingWindow();
        SetWindowButtonsActivable(false);

        mUpdatePanel.SetActive(true);
        DHLoginUpdatePanel updatePanel = mUpdatePanel.GetComponent<DHLoginUpdatePanel>();
        updatePanel.mOnUpdateFinished = UpdateResourceFinished;
        updatePanel.mOnUpdateFailed = UpdateResourceFailed;

        updatePanel.SetInfo(data);
    }

    /// <summary>
    /// Same panel as EnterUpdateResourcePanel, but finishing leads to the HTTP login and failing
    /// offers a retry of the launch check, keeping the buttons locked.
    /// </summary>
    private void NewEnterUpdateResourcePanel(string data)
    {
        DHUtils.CloseHalfWaitingWindow();
        SetWindowButtonsActivable(false);

        mUpdatePanel.SetActive(true);
        DHLoginUpdatePanel updatePanel = mUpdatePanel.GetComponent<DHLoginUpdatePanel>();
        updatePanel.mOnUpdateFinished = NewUpdateResourceFinished;
        updatePanel.mOnUpdateFailed = NewUpdateResourceFailed;

        updatePanel.SetInfo(data);
    }
	
	/// <summary>
	/// Also the handler of the UpdateResourceFinished message; it shows a waiting window and goes
	/// straight to game-server entry without a new HTTP login.
	/// </summary>
	private void UpdateResourceFinished()
	{
        DHUtils.OpenHalfWaitingWindow(null);
        EnterGameServer();
	}

    /// <summary>
    /// Reached after a resource update or, with a 0.2 delay through Invoke, when the launch check
    /// needs no update. It unlocks the window, hides the panel and starts the login.
    /// </summary>
    private void NewUpdateResourceFinished()
    {
        SetWindowButtonsActivable(true);
        mUpdatePanel.SetActive(false);

        // login
        LoginHttpServer();
    }

    private void NewUpdateResourceFailed()
    {
        SetWindowButtonsActivable(false);
        mChangeServerBtn.SetActive(false);

        mUpdatePanel.SetActive(false);
        // The query window calls CheckIfUpdate by name on this object, so the retry restarts the
        // whole launch check.
        DHUtils.OpenQueryWindow(gameObject,
                    "CheckIfUpdate",
                    Localization.GetValue("TIP"),
                    Localization.GetValue("LOGIN_TIP_UPDATE_FAILED"),
                    true,
                    false,
                    false,
                    Localization.GetValue("TRY_AGAIN"));
    }

    private void UpdateResourceFailed()
    {
        SetWindowButtonsActivable(true);
        mChangeServerBtn.SetActive(false);

        mUpdatePanel.SetActive(false);
        DHUtils.OpenCommonDialog(Localization.instance.Get("LOGIN_TIP_NETWORK_FAILED"));
    }

    /// <summary>
    /// A default server with no change-server request is entered directly unless it is under
    /// maintenance, when a bulletin window is shown that reopens the buttons on confirm. Without a
    /// default server, or when a change was asked for, the server-selection scene loads.
    /// </summary>
    private void EnterGameServer()
    {
        if (DHUtils.DefaultServerIsExist() && !mIsChangeServerAct)
        {
            // enter default server now
            if (!DHMain.App.DefaultServerIsMaintaining())
            {
                DHMain.App.LoginAutoSaveGameServer();
                if (null != m_playBtnTipLabel)
                {
                    m_playBtnTipLabel.SetActive(true);
                }
            }
            else
            {
                DHUtils.OpenServerMaintainingWindow(new DHServerMaintainingBulletin.OnConfirmDlg(ActiveAllBtns),
                    DHMain.App.GetDefaultServerBulletion());
            }
        }
        else
        {
            // enter server widnow scene
            DHMain.App.switchToSceneByAsync(m_serversWindowScene);
        }

        mIsChangeServerAct = false;
    }

    /// <summary>
    /// The binding dialog locks the main buttons while open, and ExitBinddingDialog unlocks them.
    /// </summary>
    private void EnterBinddingDialog()
    {
        mBinddingDialog.SetActive(true);
        SetWindowButtonsActivable(false);
    }

    public void ExitBinddingDialog()
    {
        mBinddingDialog.SetActive(false);
        SetWindowButtonsActivable(true);
    }

    /// <summary>
    /// Handles the launch check reply. The login and register-protocol URLs are taken first. A
    /// reply containing a file element goes to the resource update panel; otherwise versionStatus,
    /// defaulting to 1, decides: 2 opens the client update dialog with the update URL, and any
    /// other value continues to login.
    /// </summary>
    private void CheckingUpdateResponse(byte[] data, Http.HttpState state)
    {
        if (state == Http.HttpState.E_HTTP_STATE_DOWNLOAD_FINISHED)
        {
            DHUtils.CloseHalfWaitingWindow();
            string str = System.Text.Encoding.UTF8.GetString(data);
            TBXML tbxml = new TBXML(str);
            TBXML.TBXMLElement rootElement = tbxml.GetRootXMLElement();

            TBXML.TBXMLElement findElement = null;

            findElement = tbxml.childElement("loginServerUrl", rootElement);
            if (null != findElement)
            {
                string text = tbxml.textForElement(findElement);
                if (null != text)
                {
                    mStaLoginServerUrl = text;
                }
            }

            findElement = tbxml.childElement("registerUrl", rootElement);
            if (null != findElement)
            {
                string text = tbxml.textForElement(findElement);
                if (null != text)
                {
                    mStaRegProtocolUrl = text;
                }
            }

            // The check is a raw substring test on the reply text, so the marker anywhere in the
            // text selects the resource update path.
            if (str.Contains("<file"))
            {
                NewEnterUpdateResourcePanel(str);
            }
            else
            {
                int verStatus = 1;

                // The root check sits here, so a reply without a root but with the marker still
                // reaches the update panel.
                if (null == rootElement)
                {
                    DHUtils.OpenCommonDialog(Localization.instance.Get("LOGIN_TIP_SEVER_DATA_ERROR"));
                    return;
                }

                findElement = tbxml.childElement("bulletin", rootElement);
                if (null != findElement)
                {
                    string text = tbxml.textForElement(findElement);
                    if (null != text)
                    {
                        mStaUpdateContent = text;
                    }
                }

                findElement = tbxml.childElement("versionStatus", rootElement);
                if (null != findElement)
                {
                    string text = tbxml.textForElement(findElement);
                    if (null != text)
                    {
                        verStatus = DHUtils.ParseInt(text);
                    }
                }

                if (2 == verStatus)
                {
                    findElement = tbxml.childElement("updateUrl", rootElement);
                    if (null != findElement)
                    {
                        string text = tbxml.textForElement(findElement);
                        if (null != text)
                        {
                            mUpdateClientUrl = text;
                        }
                    }

                    _OpenUpdateDialog();
                }
                else
                {
                    Invoke("NewUpdateResourceFinished", 0.2f);
                }
            }
        }
        else
        {
            // A failed request unlocks the buttons and offers a retry that runs CheckIfUpdate
            // again.
            SetWindowButtonsActivable(true);
            DHUtils.CloseHalfWaitingWindow();
            DHUtils.OpenQueryCheckBoxWindow(CheckIfUpdate,
                    null,
                    null,
                    Localization.GetValue("TIP"),
                    Localization.instance.Get("LOGIN_TIP_NETWORK_FAILED"),
                    false,
                    false,
                    true,
                    Localization.GetValue("TRY_AGAIN"));
        }
    }

    private void OnCheckingUpdateCancel()
    {
       DHUtils.OpenCommonDialog(Localization.instance.Get("LOGIN_TIP_NETWORK_FAILED"));
    }

    /// <summary>
    /// Posts the serialized login info to the fixed launch address and shows a waiting window whose
    /// cancel callback reports a network failure. Its result arrives in CheckingUpdateResponse.
    /// </summary>
    private void CheckIfUpdate()
    {
        string jsonStr = DHUtils.JsonSerialize<DHAppInfo.LoginServerInfo>(DHAppInfo.GetLoginServerInfoInstance());

        string updateUrl = "http://login.game.example:18081/game_login/launch.jsp";

        DHMain.App.httpRequest(updateUrl, CheckingUpdateResponse, jsonStr);
        DHUtils.OpenHalfWaitingWindow(null, OnCheckingUpdateCancel, 3600);
    }

    public static bool ThirdPartyUserIsExist()
    {
        return OP_ADBaseRechargeMgr.mHaveLoginedOPAccount;
    } 
 
    /// <summary>
    /// Opens the register-protocol page only when the launch check supplied a non-empty URL.
    /// </summary>
    private void AccessRegProtocolUrl()
    {
        if (!string.IsNullOrEmpty(mStaRegProtocolUrl))
        {
            OP_ADBaseRechargeMgr.OpenUrl(mStaRegProtocolUrl);
        }
    }

}

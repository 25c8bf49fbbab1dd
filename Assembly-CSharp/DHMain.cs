using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.IO;
using DHScripts;
using System;

public class DHMain : MonoBehaviour {//实际的游戏启动类  
    private static DHAppManager m_app = new DHAppManager();
    public static DHAppManager App {
        get { return m_app; }
        set { m_app = value; }
    }

    private static GameObject m_player;

    public static GameObject player
    {
        get { return m_player; }
        set
        {
            m_player = value;
            if (m_player != null)
            {
                m_playerScript = m_player.GetComponent<DHPlayer>();
            }
            else
            {
                m_playerScript = null;
            }
        }
    }

    private static DHPlayer m_playerScript;
    public static DHPlayer playerFunction
    {
        get { return m_playerScript; }
    }

    private static DH_CONTROL_MODE controlMode = DH_CONTROL_MODE.DH_CONTROL_TOUCH_MODE;
    public static UIPanel m_2DPanal = null;
    
    public static GameObject m_mainObject = null;
    
    public static DHScripts.SimpleSceneInfo m_prepareSceneInfo;
    public static DHScripts.SimpleSceneInfo m_lastTownSceneInfo;
    public static DHScripts.SimpleSceneInfo m_lastBattleSceneInfo;
    public static DHScripts.SimpleSceneInfo m_currentSceneInfo;

    public static DHJoystick m_joyStick = null;
    private static long m_PKEnemyId = 0;
    public static long PKEnemyId {
        get { return m_PKEnemyId; }
        set { m_PKEnemyId = value; }
    }

    private static bool m_IsPKMode = false;
    public static bool isPkMode {
        get { return m_IsPKMode; }
        set {
            m_IsPKMode = value;
            if (!m_IsPKMode && DHCharPanel.Self != null) {
                DHCharPanel.Self.SetPkMode(null, true);
            }
        }
    }

    private static bool m_IsPVP = false;
    private static int m_pvpStandSide = 0;

    private static bool m_IsKickByOthers = false;

    public static bool isPVP { get { return m_IsPVP; } set { m_IsPVP = value; } }
    public static int pvpStandSide { get { return m_pvpStandSide; } set { m_pvpStandSide = value; } }

    public static bool isKickByOthers { get { return m_IsKickByOthers; } set { m_IsKickByOthers = value; } }


    private UnityEngine.AudioSource m_soundEffectSource;
    private UnityEngine.AudioSource m_musicSource;

    public static DHScripts.DH_CONTROL_MODE ControlMode {
        get { return controlMode; }
        set { controlMode = value; }
    }

    public static DHSceneType currentSceneType {
        get;
        set;
    }

    private static bool battleBtnEnable = true;
    public static bool m_battleBtnEnable {
        get { return battleBtnEnable; }
        set {
            if (value && mSelf != null)
            {
                mSelf.StartDelayResetBtnEnable(true);
            }
            else 
            {
                if(mSelf != null){
                    mSelf.StartDelayResetBtnEnable(false);
                }

                battleBtnEnable = value;
                if (!isPkMode) {
                    DHUIRootSingleton.uiTouchEnable(value);
                }
            }
        }
    }

    public static bool hasGyro = false;

    [HideInInspector]
    public const bool m_isUseNetwork = true;
    public const float m_joyMoveMsgSendInterval = 1.0f;

    public const int m_bagMaxColumns = 5;
    public const int m_bagMaxRows = 4;
    public const int m_bagPages = 5;

    public static bool m_isTranslation = false;
    public static float m_StallRate = 0;

    private int tickCount;

    public static int m_hpPotionCD = 30;

    #region Updating流程控制
    //--------Updating流程控制：Start-----------
    // 第三方登录启动更新器 <<<--- ObbUpdateScene.unity
    public UnityEngine.GameObject mLogoPanel;
    public UITexture mLogoSprite;
    public UnityEngine.GameObject mLoadObbFile;           // Obb更新文件界面
    public UnityEngine.GameObject mWaitingWindowGO;       // 等待界面
    public UnityEngine.GameObject mQueryWindowGO;         // 对话框
    public UILabel mGotBytesLabel;                        // 下载进度文字
    private DownloadMgr downLoadMgr = new DownloadMgr();

    public static bool m_haveJoystick = false;
    #endregion

    public static int m_firstPayStatus = 0;

    private void Start() {
        DontDestroyOnLoad(this.gameObject);
        m_app.init();

        if (m_soundEffectSource == null)
        {
            m_soundEffectSource = mSelf.gameObject.AddComponent<AudioSource>();

            m_soundEffectSource.playOnAwake = false;
            m_soundEffectSource.pitch = 1.0f;
            m_soundEffectSource.loop = true;
        }

        if (m_musicSource == null)
        {
            m_musicSource = mSelf.gameObject.AddComponent<AudioSource>();

            m_musicSource.playOnAwake = false;
            m_musicSource.pitch = 1.0f;
            m_musicSource.loop = true;
            m_musicSource.priority = 0;
        }
        m_ScreenRatio = ((float)Screen.height) / Screen.width;

        InvokeRepeating("AppMainLoop", 0.1f, 0.08f);
        InvokeRepeating("HookLoop", 0.5f, 1.0f);

        //test
        roomMode = 1;
        roomDefficulty = 1;
        m_lastBattleSceneInfo.sceneId = 930101;
        m_lastBattleSceneInfo.mapId = 92002001;
        m_lastTownSceneInfo.sceneId = 940200;
        m_lastTownSceneInfo.mapId = 95001001;

        m_currentSceneInfo.sceneId = 940200;
        m_currentSceneInfo.mapId = 95001001;

        currentSceneType = DHSceneType.eTown;

        DelayToLoadLoginWindow();

        // 检查是否插入手柄
        InvokeRepeating("CheckForControllers", 1.0f, 1.2f);
    }

    // 设备是否插入手柄的检查函数
    void CheckForControllers()
    {
        string[] joyNames = Input.GetJoystickNames();
        if (!m_haveJoystick && joyNames.Length > 0)
        {
            m_haveJoystick = true;
            UpdateSkillBtnUI();
        }
        else if (m_haveJoystick && joyNames.Length <= 0)
        {
            m_haveJoystick = false;
            UpdateSkillBtnUI();
        }
    }

    void UpdateSkillBtnUI()
    {
        if (DHBattleSkillButtons.skillBaseBtnObject != null)
        {
            DHBattleSkillButtons.skillBaseBtnObject.SetJoyHintEnable(m_haveJoystick);
        }

        if (DHBattleSkillButtons.skillAdvanced0 != null)
        {
            DHBattleSkillButtons.skillAdvanced0.SetJoyHintEnable(m_haveJoystick);
        }

        if (DHBattleSkillButtons.skillAdvanced1 != null)
        {
            DHBattleSkillButtons.skillAdvanced1.SetJoyHintEnable(m_haveJoystick);
        }

        if (DHBattleSkillButtons.skillAdvanced2 != null)
        {
            DHBattleSkillButtons.skillAdvanced2.SetJoyHintEnable(m_haveJoystick);
        }

        if (DHBattleSkillButtons.skillAdvanced3 != null)
        {
            DHBattleSkillButtons.skillAdvanced3.SetJoyHintEnable(m_haveJoystick);
        }
    }
    private void DelayToLoadLoginWindow()
    {
        StartDownloadObbFile();
    }

    #region Updating流程控制
    // 获取外存文件的路径
    private static AndroidJavaClass Environment = null;
    public static string GetExpansionFilePath()
    {
        Environment = new AndroidJavaClass("android.os.Environment");
        if (Environment.CallStatic<string>("getExternalStorageState") != "mounted") return null;

        //          获取路径:/storage/emulated/0/Android/obb/
        using (AndroidJavaObject externalStorageDirectory = Environment.CallStatic<AndroidJavaObject>("getExternalStorageDirectory"))
        {
            string ExternalStorageDir = externalStorageDirectory.Call<string>("getPath");
            return string.Format("{0}/{1}/", ExternalStorageDir, "Android/obb");
        }
    }
    // 确定是否要下载Obb文件
    void StartDownloadObbFile()
    {
        string apkFilePath = GetExpansionFilePath() + "com.gv.wod/main.10.com.gv.wod.obb";
        if (!File.Exists(apkFilePath))
        {
            System.IO.Directory.CreateDirectory(GetExpansionFilePath() + "com.gv.wod");
            downLoadMgr.mCurrDownloadInfo = new DownloadMgr.UrlInfo();
            downLoadMgr.mCurrDownloadInfo.mFileName = apkFilePath;

            mLoadObbFile.SetActive(true);

            LoadingWindow loadingWindow = mLoadObbFile.GetComponentInChildren<LoadingWindow>();
            if (loadingWindow != null)
            {
                loadingWindow.SetTipLabelText(string.Format(Localization.GetValue("UPDATING_PERCENTAGE"), 0));
            }
            mLoadObbFile.GetComponent<AsyncLoadingScene>().enabled = false;
            GetObbFileUrlReq();
            InvokeRepeating("StartNextScene", 2f, 1f);
        }
        else
        {
            Application.LoadLevel(1);
            m_app.m_sceneName = Application.loadedLevelName;
        }
    }

    //----显示等待界面
    void ObbHalfWaitingWindow()
    {
        mWaitingWindowGO.SetActive(true);
        WaitingWindow tempWaintingWindow = mWaitingWindowGO.GetComponent<WaitingWindow>();
        tempWaintingWindow.mTipLabel.text = Localization.instance.Get("COMMON_WAITING");
        DHUtils.SetUIButtonMessageCB(this.gameObject, tempWaintingWindow.buttonCancle, "GetObbFileUrlOnCancel");
        tempWaintingWindow.mCanDestory = false;
        tempWaintingWindow.mCancelBtnDelayAppearTime = 8.0f;
    }

    // 显示对话框界面
    void ObbQueryWindow(string confirmFunc, string tipText, string confirmBtnText, bool isOneBtn) {
        mQueryWindowGO.SetActive(true);
        QueryWindow mQueryWindow = mQueryWindowGO.GetComponentInChildren<QueryWindow>();
        if (mQueryWindow)
        {
            mQueryWindow.mCanDestroy = false;
            mQueryWindow.SetTitleText(Localization.GetValue("TIP"));
            mQueryWindow.SetTipLabelText(tipText, false);
            mQueryWindow.SetConfirmBtnMsgCB(this.gameObject, confirmFunc);
            if (isOneBtn)
            {
                mQueryWindow.m_oneBtnPanel.SetActive(true);
                mQueryWindow.m_closeBtn.SetActive(false);
                if (!string.IsNullOrEmpty(confirmBtnText))
                {
                    mQueryWindow.mConfirmBtnLabel1.text = confirmBtnText;
                }
                else
                {
                    mQueryWindow.mConfirmBtnLabel1.text = Localization.GetValue("Common_Button_Label_Confim2");
                }
            }
            else
            {
                mQueryWindow.m_twoBtnPanel.SetActive(true);
                DHUtils.SetUIImageButtonUsable(mQueryWindow.m_oneBtnPanel, false);
            }
        }
    }

    //---------主动取消获取远程OBB文件
    void GetObbFileUrlOnCancel()
    {
        ObbQueryWindow("GetObbFileUrlReq", Localization.GetValue("LOGIN_TIP_UPDATE_FAILED"), Localization.GetValue("TRY_AGAIN"), true);
    }

    //---------获取远程OBB文件地址回包
    void GetObbFileUrlRsp(byte[] data, Http.HttpState state)
    {
        if (state == Http.HttpState.E_HTTP_STATE_DOWNLOAD_FINISHED)
        {
            mWaitingWindowGO.SetActive(false);
            string result = Encoding.UTF8.GetString(data);
            // result  
            //  <file size="270" md5="" src="..." /> 
            if (!string.IsNullOrEmpty(result))
            {
                if (result.Contains("<file") || result.Contains("<FILE"))
                {
                    // Step 1: Load a TBXMLdocument  
                    TBXML tbxml = new TBXML(result);
                    // Step 2: Obtain the root TBXMLElement  
                    TBXML.TBXMLElement tBXMLElement = tbxml.GetRootXMLElement();
                    // If we can retrieve the root element then access its properties  
                    if (tBXMLElement != null)
                    {
                        // Obtain the first attribute of root Element  
                        long fileSize = 0;
                        string src = tbxml.valueOfAttributeForElement("src", tBXMLElement);
                        // Obtain the size of the OBB file
                        string size = tbxml.valueOfAttributeForElement("size", tBXMLElement);
                        if (size != null)
                        {
                            fileSize = DHUtils.ParseLong(size);
                        }
                        downLoadMgr.mCurrDownloadInfo.mFileSize = fileSize;
                        downloadFileSize = fileSize;
                        mGotBytesLabel.text = string.Format("0/{0}MB", Math.Round(downloadFileSize / 1024d / 1024d, 2));
                        downLoadMgr.OBBDownloadStart(src, downLoadMgr.mCurrDownloadInfo.mFileName);
                    }
                    else
                    {
                        ObbQueryWindow("GetObbFileUrlReq", Localization.instance.Get("LOGIN_TIP_SEVER_DATA_ERROR"), Localization.GetValue("TRY_AGAIN"), true);
                        return;
                    }
                }
                else
                {
                    ObbQueryWindow("GetObbFileUrlReq", Localization.instance.Get("LOGIN_TIP_SEVER_DATA_ERROR"), Localization.GetValue("TRY_AGAIN"), true);
                    return;
                }
            }
        }
        else
        {
            mWaitingWindowGO.SetActive(false);
            ObbQueryWindow("GetObbFileUrlReq", Localization.instance.Get("NETWORK_TIP_CAN_NOT_CONNECT"), Localization.GetValue("TRY_AGAIN"), true);
        }
    }
    // 客户端去HTTP获取远程OBB文件
    void GetObbFileUrlReq()
    {
        mQueryWindowGO.SetActive(false);
        ObbHalfWaitingWindow();
        // 注意版本号千万别多加拼接上Channel
        App.httpRequest(string.Format("http://login.game.example:18081/game_login/UpdateResServlet?version={0}&channel={1}", "1.8.0", "gv_ad_google"), GetObbFileUrlRsp, null);
    }

    // 加载下一个场景
    void LoadNextScene()
    {
        Application.LoadLevel("loginWindow");
        m_app.m_sceneName = Application.loadedLevelName;
    }

    // 开始加载登录界面场景
    private float percent;
    private float mPetEggDuration;
    void StartNextScene()
    {
        LoadingWindow loadingWindow = mLoadObbFile.GetComponentInChildren<LoadingWindow>();
        if (loadingWindow != null && downloadFileSize > 0)
        {
            double tempPercent = (((double)DownloadMgr.obbRecvedLen) / downloadFileSize) * 100;
            percent = (float)Math.Round(tempPercent, 2);
            loadingWindow.SetLoadingPercent(percent);
            loadingWindow.SetTipLabelText(string.Format(Localization.GetValue("UPDATING_PERCENTAGE"), percent));
          
            mGotBytesLabel.text = string.Format("{0}/{1}MB", Math.Round(DownloadMgr.obbRecvedLen / 1024d / 1024d, 2), Math.Round(downloadFileSize / 1024d / 1024d, 2));
        }
        if (DownloadMgr.mStaStatus == DownloadMgr.State.E_DOWNLOAD_FINISHED) // 0 下载成功
        {
            CancelInvoke("StartNextScene");
            ObbQueryWindow("QuitGame", Localization.GetValue("GET_OBB_FILE_SUCC_HINTS"), null, true);
        }
        else if (DownloadMgr.mStaStatus == DownloadMgr.State.E_DOWNLOAD_ERROR) // 1 下载失败
        {
            CancelInvoke("StartNextScene");
            ObbQueryWindow("GetObbFileUrlReq", Localization.GetValue("LOGIN_TIP_UPDATE_FAILED"), Localization.GetValue("TRY_AGAIN"), true);
        }
    }

    #region invoke callback
    long downloadFileSize = 0;
    #endregion

    //--------Updating流程控制：End-----------
    #endregion

    public static void firstEnterTown()
    {
        m_isTranslation = true;

        m_currentSceneInfo.sceneId = 1;
        m_currentSceneInfo.mapId = 95000101;

        m_lastBattleSceneInfo.sceneId = 2;
        m_lastBattleSceneInfo.mapId = 92000101;

        m_lastTownSceneInfo.sceneId = 1;
        m_lastTownSceneInfo.mapId = 95000101;

        currentSceneType = DHSceneType.eTown;
        ControlMode = DH_CONTROL_MODE.DH_CONTROL_JOYSTICK_MODE;
        m_app.switchToSceneByAsync("town");
    }

    public static void enterLastTown()
    {
        m_isTranslation = true;

        int tempId = m_currentSceneInfo.sceneId;
        int tempMap = m_currentSceneInfo.mapId;
        DHSceneType tempType = currentSceneType;

        currentSceneType = DHSceneType.eTown;
        ControlMode = DH_CONTROL_MODE.DH_CONTROL_JOYSTICK_MODE;

        
        m_currentSceneInfo.sceneId = m_lastTownSceneInfo.sceneId;
        m_currentSceneInfo.mapId = m_lastTownSceneInfo.mapId;
        m_app.switchToSceneByAsync("town");

        if (tempType == DHSceneType.eTown)
        {
            m_lastTownSceneInfo.sceneId = tempId;
            m_lastTownSceneInfo.mapId = tempMap;
        }
        else
        {
            m_lastBattleSceneInfo.sceneId = tempId;
            m_lastBattleSceneInfo.mapId = tempMap;
        }
    }

    public static void enterLastBattle()
    {
        m_isTranslation = true;

        int tempId = m_currentSceneInfo.sceneId;
        int tempMap = m_currentSceneInfo.mapId;
        DHSceneType tempType = currentSceneType;

        currentSceneType = DHSceneType.eBattle;
        ControlMode = DH_CONTROL_MODE.DH_CONTROL_JOYSTICK_MODE;

        m_currentSceneInfo.sceneId = m_lastBattleSceneInfo.sceneId;
        m_currentSceneInfo.mapId = m_lastBattleSceneInfo.mapId;
        m_app.switchToSceneByAsync("battle");

        if (tempType == DHSceneType.eTown)
        {
            m_lastTownSceneInfo.sceneId = tempId;
            m_lastTownSceneInfo.mapId = tempMap;
            playerFunction.m_rebornCount = 0;
        }
        else
        {
            m_lastBattleSceneInfo.sceneId = tempId;
            m_lastBattleSceneInfo.mapId = tempMap;
        }
    }

    public static void switchToTown(int sceneId, int mapId)
    {
        m_isTranslation = true;

        int tempId = m_currentSceneInfo.sceneId;
        int tempMap = m_currentSceneInfo.mapId;
        DHSceneType tempType = currentSceneType;

        currentSceneType = DHSceneType.eTown;
        ControlMode = DH_CONTROL_MODE.DH_CONTROL_JOYSTICK_MODE;

        m_currentSceneInfo.sceneId = sceneId;
        m_currentSceneInfo.mapId = mapId;

        playerFunction.m_rebornCount = 0;

        m_app.switchToSceneByAsync("town");

        if (tempType == DHSceneType.eTown)
        {
            m_lastTownSceneInfo.sceneId = tempId;
            m_lastTownSceneInfo.mapId = tempMap;
        }
        else
        {
            m_lastBattleSceneInfo.sceneId = tempId;
            m_lastBattleSceneInfo.mapId = tempMap;
        }
    }



    public static void switchToBattle(int sceneId, int mapId)
    {
        m_isTranslation = true;

        if (BattleWindowMain.Self != null)
        {
            BattleWindowMain.Self.m_endOfLastWave = false;
        }

        int tempId = m_currentSceneInfo.sceneId;
        int tempMap = m_currentSceneInfo.mapId;
        DHSceneType tempType = currentSceneType;

        currentSceneType = DHSceneType.eBattle;
        ControlMode = DH_CONTROL_MODE.DH_CONTROL_JOYSTICK_MODE;

        m_currentSceneInfo.sceneId = sceneId;
        m_currentSceneInfo.mapId = mapId;

        m_app.switchToSceneByAsync("battle");

        if (tempType == DHSceneType.eTown)
        {
            m_lastTownSceneInfo.sceneId = tempId;
            m_lastTownSceneInfo.mapId = tempMap;
            playerFunction.m_rebornCount = 0;
        }
        else
        {
            m_lastBattleSceneInfo.sceneId = tempId;
            m_lastBattleSceneInfo.mapId = tempMap;
        }
    }

    void AppMainLoop() {
        m_app.Update();
    }

    void HookLoop() {
        DHHookLoop.Updates();
    }

    private void QuitGame()
    {
        OP_ADBaseRechargeMgr.ExitSDK();
        Application.Quit();
    }

    public static DHTimerManager m_timerManager = new DHTimerManager();

    public static DHPromptManager m_promptManager = null;
    public static DHPromptManager m_promptChatManager = null;

    public static GameObject m_weapon1 = null;
    public static GameObject m_weapon2 = null;

    private void Update() {
        if (Input.GetKeyDown(KeyCode.Escape) && UnityEngine.Application.loadedLevelName != "Main")
        {
            OP_ADBaseRechargeMgr.ThirdPartyQuitGameQuery();
        }

        m_timerManager.Updates(UnityEngine.Time.deltaTime);

        if (m_slowMotionDuration > 0)       // slow motion duration
        {
            m_slowMotionDuration -= Time.deltaTime;
            if (m_slowMotionDuration <= 0 || currentSceneType != DHSceneType.eBattle)
            {
                Time.timeScale = 1f;
                m_slowMotionDuration = 0;
            }
        }

        if (startHitLegalTest) {
            hitLegalTestEslaped += Time.deltaTime;
            if (hitLegalTestEslaped > hitLegalTestDuration) {
                isHitLegal = false;
                hitLegalTestEslaped = 0;
                startHitLegalTest = false;
            }
        }
    }

    void LateUpdate() {
        DHSpecialEffectManager.updateEffect();

    }

    void Awake() {
        mSelf = this;
        m_2DPanal = gameObject.AddComponent<UIPanel>();
        m_mainObject = this.gameObject;

        hasGyro = SystemInfo.supportsGyroscope;
        Input.compensateSensors = true;

        if (Screen.dpi > 160) {
            DHMacro.screenDpi = Screen.dpi;
        }

#if (UNITY_EDITOR)
        qualityLevel = 1;
#else
		qualityLevel = 1;
#endif
        if (qualityLevel < 2) {
            Application.targetFrameRate = 30;
        }
        else if (qualityLevel < 3) {
            Application.targetFrameRate = 45;
        }
        else {
            Application.targetFrameRate = 60;
        }

        DHMacro.dataPath = Application.persistentDataPath;

        DHSoundEffect.LoadSoundConfig(false);
        DHBullet.LoadBulletConfig(false);
    }

    public static bool m_noUI = false;
    public static int qualityLevel = 3;            // than 3 for full 

    public static float m_ScreenRatio = 0.75f;

    void OnDestroy() {

        DownloadMgr.mStaForceToQuit = true;
        mSelf = null;

        if (m_app.getTcpLc() != null) {
            m_app.getTcpLc().getLcClient().Close();
        }
    }

    private void LcNetworkFailedProc() {
        DHUtils.CloseQueryWindow();

        if (m_app != null)
        {
            m_app.mIsNetworkFail = false;
        }

        if (m_playerScript != null)
        {
            m_playerScript.quitScene();
        }

        if (DHUtils.UserIsExist())
        {
            if (m_app != null)
            {
                if (m_app.m_sceneName == "loginWindow")
                {
                    Messenger.Broadcast("ActiveLoginBtns");
                }
                else if (m_app.m_sceneName == "serversWindow")
                {
                    return;
                }
                else if (m_app.mHaveEnteredGameServer == false && m_app.m_sceneName != "loginWindow" && m_app.m_sceneName != "serversWindow")
                {
                    this.BackToLoginWindow();
                }
                else
                {
                    this.BackToLoginWindow();
                }
            }
        }
        else
        {
            this.BackToLoginWindow();
        }
    }

    private void BackToLoginWindow()
    {
        DHServersWindowMain.isOpenFromCharacterWindow = false;
        m_app.switchToSceneByAsync("loginWindow");
    }

    static DHMain mSelf = null;
    public static GameObject GetGameObject() {
        if (mSelf != null) {
            return mSelf.gameObject;
        }
        return null;
    }

    public static UnityEngine.AudioSource GetSoundEffectSource()
    {
        if (mSelf != null)
        {
            return mSelf.m_soundEffectSource;
        }

        return null;
    }

    public static UnityEngine.AudioSource GetMusicSource()
    {
        if (mSelf != null)
        {
            return mSelf.m_musicSource;
        }

        return null;
    }

    public static bool send2008 = true;
    public static int roomMode { get; set; }
    public static int roomDefficulty { get; set; }
    public static string roomKey { get; set; }
    public static long roomTargetCid { get; set; }
    public static bool m_inviteFriend { get; set; }
    public static float m_sceneBorderToCarema = 5.1f;
    private static float m_slowMotionDuration = 0f;
    public static float m_acRecoverGap = 0;
    public static float m_acLeftTime = 0;
    public static float m_acTimer = 0;

    public static void SlowMotionEffect(float scale, float duration)
    {
        UnityEngine.Time.timeScale = scale;
        m_slowMotionDuration = duration;
    }

    public static void StopSlowMotionEffect()
    {
        UnityEngine.Time.timeScale = 1f;
        m_slowMotionDuration = 0f;
    }

    public static void ScreenShake(float duration)
    {
        if (playerFunction != null)
        {
            playerFunction.ScreenShake(duration);
        }
    }

    public static float m_luckyExpRate = 0;
    public static float m_luckyItemRate = 0;

    public static bool m_charChanged = false;
    private static bool isBossMode = false;                 // BOSS 技能模式
    public static bool IsBossMode {
        get { return isBossMode; }
        set { isBossMode = value; }
    }

    private static bool m_otherPlayerShadowMode = false;

    public static bool OtherPlayerShadowMode {
        get { return m_otherPlayerShadowMode; }
        set { m_otherPlayerShadowMode = value; }
    }

    public static UnityEngine.Camera mainCamera {
        get {
            return HallWindowMain.hallMainCamera;
        }
    }

    public static DHScene currentScene {
        get;
        set;
    }

    public static bool m_willOpenWorldMap = false;

    public static List<int> m_functionList = new List<int>();

    public static bool isHitLegal = true;
    public static bool startHitLegalTest = false;
    private static float hitLegalTestDuration = 3.0f;
    public static float hitLegalTestEslaped = 0.0f;

    public static bool m_showSalesBtn = false;

    //------重置废旧王城按钮可点击属性
    private void StartDelayResetBtnEnable(bool isActive) {
        if (isActive) {
            StartCoroutine("DelayResetBtnEnableTrue");
        }
        else {
            StopCoroutine("DelayResetBtnEnableTrue");
        }
    }
    IEnumerator DelayResetBtnEnableTrue() {
        yield return null;
        yield return null;
        battleBtnEnable = true;
        if (!isPkMode) {
            DHUIRootSingleton.uiTouchEnable(true);
        }
    }
}

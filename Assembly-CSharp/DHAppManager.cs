/*
 * Keeps the client's account, server choice and settings in PlayerPrefs and static fields, runs
 * the TCP link to the game server, and routes every server message into shared game state. Each
 * call to Update takes up to three queued messages and broadcasts each one first on
 * "GlobalNetwork", where GlobalNetWorkMsgProc passes it through the system, login, hall, bag and
 * battle handlers, and then on "Network". The same Update fires finished HTTP callbacks and turns
 * socket error states into fake messages for a later pass. init must run before the first Update,
 * because it restores saved data, registers the global listener and starts the clocks. Scene
 * switches flag pending HTTP requests and clear non-permanent listeners before loading, and all
 * messages are built and read with one shared protobuf serializer.
 */
using System;
using System.IO;
using System.Text;
using ProtoBuf;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Called with the downloaded bytes and the finished state, or with null and the error state. The
/// call comes only from httpCheck during Update, never from the HTTP layer's own state
/// notification.
/// </summary>
public delegate void HttpDoneCallback(byte[] httpData, Http.HttpState httpState);

/// <summary>
/// The class has no base type, so nothing calls init or Update by itself; its owner must call init
/// once and then Update every frame. Other code reaches the running instance through DHMain.App,
/// which LoginGameServer and the shutdown handler also use.
/// </summary>
public class DHAppManager
{
    public const string SUPPORT_LANG = "zh";
    /// <summary>
    /// Sent as the version field of every login request that LoginGameServer builds.
    /// </summary>
    public const string SOFT_VERSION = "1.8.0";
    public const string SOFT_VERSION_CODE = "10";
    public const string SOFT_PACKNAME = "com.example.wod";
    public const int MIN_PASSWORD_LEN = 6;
    public const int MAX_PASSWORD_LEN = 8;
    public const int MIN_USER_NAME_LEN = 5;

    /// <summary>
    /// Compared against mNetworkDuration in netWorkLoop, which counts seconds since the last
    /// received message, not since the last heartbeat.
    /// </summary>
    private const float mNetworkTimeOut = 35.0f;
    //心跳时间为30-35秒
    private const float mHeartBeatDelay = 30.0f;
    
    /// <summary>
    /// A scene build index. swtichToNextScene and swtichToPreviousScene step it from the loaded
    /// level, the int overload of switchToScene sets it directly, init starts it at 1, and
    /// getLevelID returns it.
    /// </summary>
    private int m_sceneId;
    private int m_gameState;
    private long m_uid;
    private string m_userName;
    private string m_password;
    private string m_currCharacterName;
    /// <summary>
    /// The session id and server id are copied into each login request; the server id is also saved
    /// and restored together with the default server.
    /// </summary>
    private int m_sessionId;
    private int m_serverId;
    /// <summary>
    /// The one live TCP client, or null when there is no connection. netWorkLoop and TcpLcCheck do
    /// nothing while it is null, launchLcNetwork replaces it, and CloseLcNetwork closes and clears
    /// it.
    /// </summary>
    private TcpLcClient m_tcpLc;
    /// <summary>
    /// Read from the "gcmRegisterID" preference in init only.
    /// </summary>
    private string m_gcmRegisterID;

    //是否之前已经在本机登陆过
    public bool m_isOldUser;    
    /// <summary>
    /// Starts true, so a first run with no saved name counts as anonymous; setUserName, init and
    /// ClearUserData change it afterwards.
    /// </summary>
    public bool m_isAnonymousUser = true;
    //是否存在默认服
    public bool m_haveDefaultServer;    
    //默认服IP
    public string m_defaultServerIp;    
    //默认服端口
    public int m_defaultServerPort;   
    //默认服名称
    public string m_defaultServerName;

    /// <summary>
    /// Holds DH_GameServerListInfo items. ServerIsMaintaining and GetServerBulletion cast each
    /// entry to that type, and UpdateCurrServerCharNum iterates it as that type.
    /// </summary>
    private ArrayList m_serverListInfosArr = new ArrayList();   
    private DH_GameServerListInfo m_defaultServerInfo = new DH_GameServerListInfo();    
    /// <summary>
    /// Holds Cmd.CharacterShow items, which the loops below cast to; the login success handler
    /// clears and refills it in place.
    /// </summary>
    private ArrayList m_characterArr = new ArrayList();    

    public ArrayList m_playersList = new ArrayList();
    public ArrayList m_npcStoreItemList = new ArrayList();
    public string m_sceneName = string.Empty;
    
    /// <summary>
    /// The last server LoginGameServer was asked to join, reused by LoginCurrGameSelectedGameServer
    /// to reconnect; null and 0 until the first login.
    /// </summary>
    public string m_currLoginServerIp;    
    public int m_currLoginServerPort;    
    TcpLcStateNotifyCallBack m_tcpLcStateCB;    
    /// <summary>
    /// Set true by the login success handler; no code in this class sets it back to false.
    /// </summary>
    public bool mHaveEnteredGameServer;    
    public bool mIsNetworkFail;    
    /// <summary>
    /// Filled from DHMacro.dataPath in init.
    /// </summary>
    public static string mStaDataPath;    
    /// <summary>
    /// Replaced on first scene entry only when the server sends a popup bulletin list, so a message
    /// without one keeps the earlier list.
    /// </summary>
    public static List<Cmd.PopupBulletin> mStaPopupBulletin;    
    public static string mStaCurrentLang = SUPPORT_LANG;    
    public static string mStaBillNoUrl;    
    /// <summary>
    /// The built-in resource version. init swaps in the stored version when that one is not older,
    /// so after init this field holds the version in use; the map version below follows the same
    /// rule under its own preference key.
    /// </summary>
    public static string mStaResourceVer = "1.1.7";    
    public static string mStaIMapResourceVer = "1.0.0";    
    public static string mStaRechargeNotifyUrl;  
    public static short m_staLcNwCheckCode;  
    public static byte[] mStaNwEncodeKey;    
    public static bool m_isFinishLoading = false;  


    //-----------客户端设置--------------
    //音效播放设置 [1开启 0关闭]
    public static int mStaCanPlaySoundEffect = 0; 
    //背景音乐播放设置 [1开启 0关闭]
    public static int mStaCanPlayBgMusic = 0;
    //摇杆模式设置 [1点击查看角色 0自己与角色始终在屏幕中央]
    public static int mStaJoyStickMode = 0;
    //购买时推荐装备强化保险设置
    public static int mStaBuyInsuranceChecked = 0;
    //开启商品摆卖查询窗口
    public static int mStaShowOnStallQueryWindow = 0;
    //购买商品查询窗口
    public static int mStaShowBuyStallItemQueryWindow = 0;

    //游戏推送邮件开关
    public static int mStaCanGCMGamePush = 0;

    //拍卖推送邮件开关
    public static int mStaCanGCMAuctionPush = 0;

    //是否可以使用英雄专属装备[0不可以使用 1可以使用]
    public static bool mStaCanUseHero = false;
    
    //难度功能开放列表
    public static List<Cmd.DifficultyAction> mStaDifficultyApList = new List<Cmd.DifficultyAction>();
    
    //功能开关
    public static Cmd.VersionFunctionRes gVersionFunctionSwitch = null;

    //解锁功能
    public static Cmd.UnLockLevel gUnLockLevel = new Cmd.UnLockLevel();

    //每个职业HP血量的比率
    static List<int> mStaProHpRatio = new List<int>();

    // 充值入口开关
    public static int mStaDisableRecharge = 0;
    // 装备最大等级
    public static int mStaMaxEquipmentLv = 120;
    // 装备最大品阶
    public static int mStaMaxEquipmentQuality = 7;

    /// <summary>
    /// The three ratios are read only when at least three values are present, with index 0, 1 and 2
    /// for the three classes; otherwise 10 is used.
    /// </summary>
    public static int GetWarriorHpRatio()
    {
        if (mStaProHpRatio.Count >=3)
        {
            return mStaProHpRatio[0];
        }
        return 10;
    }

    /// <summary>
    /// Same rule as GetWarriorHpRatio with index 1: a list of only two entries still returns 10,
    /// not its second entry.
    /// </summary>
    public static int GetAssassinHpRatio()
    {
        if (mStaProHpRatio.Count >= 3)
        {
            return mStaProHpRatio[1];
        }
        return 10;
    }
    /// <summary>
    /// Index 2 of the ratio list, which comes from the pidHpRatio field of the first scene entry
    /// message.
    /// </summary>
    public static int GetWizardHpRatio()
    {
        if (mStaProHpRatio.Count >= 3)
        {
            return mStaProHpRatio[2];
        }
        return 10;
    }

    //元抽盒子开关
    public static int mStaYxdSwitch = 0;

    //元抽盒子地址
    public static string mStaYxdUrl = null;

    //是否自动弹出每日登陆奖励
    public static bool mStaAutoShowLoginReward = true;
    //是否自动弹出超值礼包(首次充值奖励)
    public static bool mStaAutoShowFirstPay = true;
    //活动开关
    public static bool mStaCarnivalIsOpen = false;

    /// <summary>
    /// Null whenever no connection is open, so callers must check the result before using the
    /// client.
    /// </summary>
    public TcpLcClient getTcpLc()
    {
        return m_tcpLc;
    }
    /// <summary>
    /// Memory only; unlike SetDefaultServer, nothing is written to PlayerPrefs here.
    /// </summary>
    public void setDefaultServerInfo(DH_GameServerListInfo info)
    {
        m_defaultServerInfo = info;
    }
    public DH_GameServerListInfo getDefaultServerInfo()
    {
        return m_defaultServerInfo;
    }

    /// <summary>
    /// The given list itself is stored, so count changes made through UpdateCurrServerCharNum show
    /// in the caller's list and changes the caller makes show here.
    /// </summary>
    public void setServerListInfosArr(ArrayList list)
    {
        m_serverListInfosArr = list;
    }
    public ArrayList getServerListInfosArr()
    {
        return m_serverListInfosArr;
    }

    /// <summary>
    /// The stored list is the one the login success handler clears and refills in place, so a list
    /// passed here is emptied and refilled by the next login success.
    /// </summary>
    public void setCharacterArr(ArrayList list)
    {
        m_characterArr = list;
    }
    public ArrayList getCharacterArr()
    {
        return m_characterArr;
    }
    /// <summary>
    /// Only the first character with this cid is removed. The loop breaks right after Remove,
    /// because going on with the foreach would throw on the changed list.
    /// </summary>
    public void CharacterArrRemove(long cid)
    {
        foreach (Cmd.CharacterShow show in m_characterArr)
        {
            if (show.cid == cid)
            {
                m_characterArr.Remove(show);
                break;
            }
        }
    }

    //判断我的账号下是否有此角色
    public bool CheckCidIsMyAccount(int pCid)
    {
        // The int argument is widened to compare with cid; an empty list returns false.
        foreach (Cmd.CharacterShow show in m_characterArr)
        {
            if (show.cid == pCid)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Memory only; init loads the uid from the "uid" preference through DHUtils.ParseLong, and
    /// ClearUserData deletes that preference.
    /// </summary>
    public void setUid(long uid)
    {
        m_uid = uid;
    }
    public long getUid()
    {
        return m_uid;
    }

    public void setSessionId(int sessionId)
    {
        m_sessionId = sessionId;
    }
    public int getSessionId()
    {
        return m_sessionId;
    }
    public void setServerId(int serverId)
    {
        m_serverId = serverId;
    }

    public int getServerId()
    {
        return m_serverId;
    }
    
    /// <summary>
    /// The name is also saved to the "username" preference, so init can read it back on the next
    /// start.
    /// </summary>
    public void setUserName(string userName)
    {
        // An empty name is ignored, so the stored name and the anonymous flag stay as they were.
        if (string.IsNullOrEmpty(userName))
        {
            return;
        }
        m_userName = userName;
        PlayerPrefs.SetString("username", userName);
        // A name containing this two-character guest word or "guest" marks the account anonymous.
        // The check is case sensitive, so "Guest" is not matched.
        String guestName = new String(new char[] {'\u6e38', '\u5ba2'});
        if (m_userName.IndexOf(guestName) >= 0 || m_userName.IndexOf("guest") >= 0)
        {
            m_isAnonymousUser = true;
        }
        else
        {
            m_isAnonymousUser = false;
        }
    }

    public string GetGCMRegisterID()
    {
        return this.m_gcmRegisterID;
    }

    public string getUserName()
    {
        return m_userName;
    }

    /// <summary>
    /// Unlike setUserName there is no empty check, so an empty password is saved as is, and on the
    /// next start init leaves m_isOldUser false because the password length is 0.
    /// </summary>
    public void setPassword(string password)
    {
        m_password = password;
        PlayerPrefs.SetString("password", password);
    }

    public string getPassword()
    {
        return m_password;
    }

    /// <summary>
    /// The random name response also writes this field, so it holds whichever of the two came last.
    /// </summary>
    public void setCurrCharacterName(string name)
    {
        m_currCharacterName = name;
    }
    public string getCurrCharacterName()
    {
        return m_currCharacterName;
    }

    /// <summary>
    /// m_haveDefaultServer is not touched here; init sets it from the saved IP and port on the next
    /// start.
    /// </summary>
    public void SetDefaultServer(string ip, int port, string serverName, int serverId)
    {
        this.m_defaultServerIp = ip;
        this.m_defaultServerPort = port;
        this.m_defaultServerName = serverName;
        this.m_serverId = serverId;
        PlayerPrefs.SetString("ip", this.m_defaultServerIp);
        PlayerPrefs.SetInt("port", this.m_defaultServerPort);
        PlayerPrefs.SetString("ServerName", this.m_defaultServerName);
        PlayerPrefs.SetInt("ServerId", this.m_serverId);
    }

    /// <summary>
    /// Only stored copies are removed here; m_userName, m_password and the default server fields
    /// keep their values in memory until they are set again or the next init reads the emptied
    /// preferences.
    /// </summary>
    public void ClearUserData()
    {
        PlayerPrefs.DeleteKey("username");
        PlayerPrefs.DeleteKey("password");
        PlayerPrefs.DeleteKey("ip");
        PlayerPrefs.DeleteKey("port");
        PlayerPrefs.DeleteKey("ServerName");
        PlayerPrefs.DeleteKey("ServerId");
        PlayerPrefs.DeleteKey("uid");
        PlayerPrefs.DeleteKey("DoubleClickIdentifyTip");    //清除双击提示数据
        PlayerPrefs.DeleteKey("BuyItemTip");                //清除购买小代金券提示数据
        PlayerPrefs.DeleteKey("SellItemTip");               //清除出售大代金券提示数据
        PlayerPrefs.DeleteKey("HatchHints");                //清除宠物提示数据
        PlayerPrefs.DeleteKey("RandPartyHintsFlag");        //清除骑士团提示数据
        //版本控制
        PlayerPrefs.DeleteKey("ResourceVer");
        // With both version keys gone, the next init treats the stored versions as missing and
        // saves the built-in ones.
        PlayerPrefs.DeleteKey("MapResourceVer1.2");
        // Clearing the account sets the user back to anonymous until a new name is set.
        m_isAnonymousUser = true;
        //账号需要清空
        m_characterArr.Clear();
        //清空公告数据 1.1-1.1.9的公告记录
        float base_float = DHUtils.ConvertVerToFloat("1.1.1");
        // This deletes bulletin keys named by float strings from 1 upward in steps of 0.01. Float
        // steps drift, so the names may not be exact "1.01", "1.02"; at least key "1" is deleted
        // because this is a do-while.
        float i = 1f;
        do
        {
            PlayerPrefs.DeleteKey(i.ToString());
            i += 0.01f;
        } while (i <= base_float);
    }

    // 应用初始化
    public void init()
    {
        //版本号初始化，与资源更新时为了配合
        String resource_ver = PlayerPrefs.GetString("ResourceVer");//每个版本号存在的时间会有不同，需要对版本号作容错
        // With no stored version the built-in version is saved. A stored version older than the
        // built-in one is replaced, and a newer or equal one is kept as the current version.
        if (string.IsNullOrEmpty(resource_ver))
        {
            PlayerPrefs.SetString("ResourceVer", mStaResourceVer);
        }
        else
        {
            //第一次时间安装后的版本号需要写入
            if (DHUtils.ConvertVerToFloat(resource_ver) < DHUtils.ConvertVerToFloat(mStaResourceVer))
            {
                PlayerPrefs.SetString("ResourceVer", mStaResourceVer);
            }
            else
            {
                // From here on the stored version replaces the built-in one for the rest of the
                // session.
                mStaResourceVer = resource_ver;
            }
        }
        //地图资源版本号初始化
        String imap_resource_ver = PlayerPrefs.GetString("MapResourceVer1.2");
        if (string.IsNullOrEmpty(imap_resource_ver))
        {
            PlayerPrefs.SetString("MapResourceVer1.2", mStaIMapResourceVer);
            // This value is not used.
            float _ref = DHUtils.ConvertVerToFloat(mStaIMapResourceVer);
        }
        else
        {
            if (DHUtils.ConvertVerToFloat(imap_resource_ver) < DHUtils.ConvertVerToFloat(mStaIMapResourceVer))
            {
                PlayerPrefs.SetString("MapResourceVer1.2", mStaIMapResourceVer);
            }
            else
            {
                mStaIMapResourceVer = imap_resource_ver;
            }
        }

        InitGameState();
        mStaDataPath = DHMacro.dataPath;

        // The global listener goes in before any connection exists, so the first message
        // netWorkLoop broadcasts already reaches GlobalNetWorkMsgProc.
        Messenger.AddListener<MsgNode>("GlobalNetwork", GlobalNetWorkMsgProc);
        Messenger.MarkAsPermanent("GlobalNetwork");
        Messenger.MarkAsPermanent("Network");

        // Missing preferences read as an empty string or 0, so on a fresh install the IP is empty
        // and the port is 0, which keeps m_haveDefaultServer false below.
        m_gcmRegisterID = PlayerPrefs.GetString("gcmRegisterID");
        m_userName = PlayerPrefs.GetString("username");
        m_password = PlayerPrefs.GetString("password");
        m_defaultServerIp = PlayerPrefs.GetString("ip");
        m_defaultServerPort = PlayerPrefs.GetInt("port");
        m_defaultServerName = PlayerPrefs.GetString("ServerName");
        m_serverId = PlayerPrefs.GetInt("ServerId");
        m_uid = DHUtils.ParseLong(PlayerPrefs.GetString("uid"));

        //客户端设置
        mStaCanPlaySoundEffect = PlayerPrefs.GetInt("SoundEffectSwitch");
        // Like the sound switch, each of these settings reads 0 when it was never saved.
        mStaCanPlayBgMusic = PlayerPrefs.GetInt("BgMusicSwitch");
        mStaJoyStickMode = PlayerPrefs.GetInt("JoyStickSwitch");
        mStaBuyInsuranceChecked = PlayerPrefs.GetInt("BuyInsuranceChecked");
        mStaShowOnStallQueryWindow = PlayerPrefs.GetInt("ShowOnStallQuery"); 
        mStaShowBuyStallItemQueryWindow = PlayerPrefs.GetInt("ShowBuyStallItemQuery"); 
        // Any stored mode other than 0 turns the joystick user mode on.
        if (mStaJoyStickMode == 0)
        {
            DHJoystick.setJoystickUserMode(false);
        }
        else
        {
            DHJoystick.setJoystickUserMode(true);
        }

        // A default server is known only when both a saved IP and a port above zero exist;
        // otherwise m_haveDefaultServer keeps its previous value.
        if ((m_defaultServerIp != null) && (m_defaultServerIp.Length > 0) && (m_defaultServerPort > 0))
        {
            m_haveDefaultServer = true;
        }

        // The user counts as old only with a saved name and password that is not a guest name.
        // Guest accounts are never old users, so they are handled like a new install.
        if ((m_userName != null) && (m_password != null) && (m_userName.Length > 0) && (m_password.Length > 0))
        {
            String guestName = new String(new char[] { '\u6e38', '\u5ba2' });
            if (m_userName.IndexOf(guestName) >= 0 || m_userName.IndexOf("guest") >= 0)
            {
                m_isOldUser = false;
                m_isAnonymousUser = true;
            }
            else
            {
                m_isOldUser = true;
                m_isAnonymousUser = false;
            }
        }

        // The scene index is set to 1 without asking Unity, while the name on the next line comes
        // from the level that is actually loaded.
        m_sceneId = 1;

        m_sceneName = Application.loadedLevelName;

        // This starts the network clocks at the current time, so the first frame does not count
        // the whole time since startup.
        mLastNetMsgTime = Time.time;
    }

    /// <summary>
    /// The order is fixed: received messages first, then HTTP callbacks, then the socket state.
    /// init must already have registered the global listener, or the broadcasts made here reach no
    /// handler in this class.
    /// </summary>
    public void Update()
    {
        netWorkLoop();
        httpCheck();
        TcpLcCheck();
    }

    /// <summary>
    /// May differ from Unity's current index: init sets it to 1, and after the string overload of
    /// switchToScene it holds the index read right after the load call.
    /// </summary>
    public int getLevelID()
    {
        return m_sceneId;
    }

    /// <summary>
    /// The next scene is the current build index plus one, e.g. from index 2 it loads index 3; the
    /// order of scenes in the build settings decides where this goes.
    /// </summary>
    public void swtichToNextScene()
    {
        m_sceneId = Application.loadedLevel;
        m_sceneId++;
        // Pending web requests and listeners are cleared before the load, so their callbacks do
        // not run for the scene that is being left. Only GlobalNetwork and Network stay, since
        // init marks them permanent.
        clearHttpRequest();

        Messenger.Cleanup();
        Application.LoadLevel(m_sceneId);
        // In Unity LoadLevel takes effect at the end of the frame, so this may still read the old
        // scene's name.
        m_sceneName = Application.loadedLevelName;

        System.GC.Collect();
    }

    /// <summary>
    /// The mirror of swtichToNextScene: from build index 3 it loads index 2, with the same request
    /// and listener clearing first.
    /// </summary>
    public void swtichToPreviousScene()
    {
        m_sceneId = Application.loadedLevel;
        m_sceneId--;
        clearHttpRequest();

        Messenger.Cleanup();
        Application.LoadLevel(m_sceneId);
        m_sceneName = Application.loadedLevelName;

        System.GC.Collect();
    }

    /// <summary>
    /// Same clearing as the other switches, but the given index is used as is and no garbage
    /// collection is forced afterwards.
    /// </summary>
    public void switchToScene(int sceneId)
    {
        m_sceneId = sceneId;
        clearHttpRequest();

        Messenger.Cleanup();
        Application.LoadLevel(m_sceneId);
        m_sceneName = Application.loadedLevelName;
    }

    /// <summary>
    /// The name is stored before the load call, so m_sceneName holds the requested scene right
    /// away.
    /// </summary>
    public void switchToScene(string scene)
    {
        clearHttpRequest();

        Messenger.Cleanup();
        m_sceneName = scene;
        Application.LoadLevel(scene);
        // This reads the index right after the load call, so it may still be the old scene's
        // index.
        m_sceneId = Application.loadedLevel;
        System.GC.Collect();
    }
    /// <summary>
    /// The world map window and the battle rating result are closed before requests and listeners
    /// are cleared. The scene itself is not loaded here; its name is handed over through
    /// AsyncLoadingScene.m_staScene.
    /// </summary>
    public void switchToSceneByAsync(string scene)
    {
        // 关闭世界地图
        InstanceMapWindowMain.CloseWorldMapWindow(); 
        if (DHBattleMainPanel.instance != null)
        {
            DHBattleMainPanel.instance.ClearRatingResult();
        }
        clearHttpRequest();

        Messenger.Cleanup();

        AsyncLoadingScene.m_staScene = scene;
        m_sceneName = scene;

        // m_isFinishLoading is false until the loading window's code sets it again.
        m_isFinishLoading = false;
        //异步
        GameObject AsyncLoading = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/CommonUI/AsyncLoadingSceneWin"));
        // The loading window is placed far off screen, so only its loading logic matters and not
        // where it sits.
        AsyncLoading.transform.position = new Vector3(-999, -999, -999);
    }

    /// <summary>
    /// Seconds since the last received message; reset by each message and whenever a connection
    /// opens or closes.
    /// </summary>
    float mNetworkDuration = 0f;
    /// <summary>
    /// Seconds since the last received message or the last heartbeat sent.
    /// </summary>
    float mHeartBeatTimeElapsed = 0f;
    /// <summary>
    /// Time.time at the previous netWorkLoop call, used to measure each frame's step for both
    /// clocks.
    /// </summary>
    float mLastNetMsgTime = 0f;
    /// <summary>
    /// One heartbeat object reused for every send; its fields are never set here, so each heartbeat
    /// carries the same body.
    /// </summary>
    private Cmd.SystemServerHeartBeat mheartBeat = new Cmd.SystemServerHeartBeat();

    // 网络msg过程
    private void netWorkLoop()
    {
        // For example, with the last message at time 100 and a silent server, a heartbeat goes out
        // on the first frame at or after 130, which resets only the heartbeat clock; if still
        // nothing arrives, mNetworkDuration reaches 35 around time 135 and the link is closed.
        if (m_tcpLc != null)
        {
            float now = Time.time;
            // Both timers grow by the real time since the last frame, so they measure wall time
            // and not frame count.
            mNetworkDuration += now - mLastNetMsgTime;
            mHeartBeatTimeElapsed += now - mLastNetMsgTime;
            mLastNetMsgTime = now;
            // The length is read once per frame, so messages that arrive while this loop runs wait
            // for the next frame.
            int queueLen = m_tcpLc.getRecvMsgQueueLen();
            // Drains at most 3 received messages per frame, so a burst spreads over several
            // frames, e.g. a queue of 7 takes 3, 3 and then 1 frame.
            queueLen = queueLen <= 3 ? queueLen : 3;
            for (int i = 0; i < queueLen; i++)
            {
                // Each received message sets the three DHMain hit-test fields back to their
                // starting values before dispatch.
                DHMain.startHitLegalTest = false;
                DHMain.isHitLegal = true;
                DHMain.hitLegalTestEslaped = 0;
                // Any received message counts as life from the server and resets the timeout and
                // the heartbeat clock, so heartbeats go out only after 30 seconds of silence.
                mNetworkDuration = 0f;
                mHeartBeatTimeElapsed = 0f;
                // Checked again inside the loop because a handler run for an earlier message can
                // call CloseLcNetwork, as shutdown codes 935 and 936 do, leaving m_tcpLc null
                // while the loop still counts down.
                if (m_tcpLc != null)
                {
                    MsgNode iterMsgNode = null;
                    // A read that throws leaves iterMsgNode null, and that iteration of the
                    // frame's three is used up without a broadcast.
                    try
                    {
                        iterMsgNode = m_tcpLc.readRecvMsgQueue();
                    }
                    catch (System.Exception ex)
                    {

                    }
                    if (iterMsgNode != null)
                    {
                        // The message goes first to the global handlers in this class and then to
                        // the scene handlers on "Network", so scene code sees state already
                        // updated here.
                        Messenger.Broadcast<MsgNode>("GlobalNetwork", iterMsgNode);
                        Messenger.Broadcast<MsgNode>("Network", iterMsgNode);
                    }
                }
            }

            //发心跳包
            if (mHeartBeatTimeElapsed >= mHeartBeatDelay)
            {
                mHeartBeatTimeElapsed = 0f;
                // Sent with the default time value; if a handler closed the link earlier in this
                // frame, m_tcpLc is null and the send does nothing.
                this.SendNetworkMsg<Cmd.SystemServerHeartBeat>(MsgNode.E_CMD.E_LC_MSG_SYSTEM_SERVER_HEART_BEAT, mheartBeat);
            }
            // The link is dropped only while connected, and the timeout is 5 seconds longer than
            // the heartbeat interval, so one heartbeat can get a reply before the link is closed.
            if ((mNetworkDuration >= mNetworkTimeOut) && (m_socketState == TcpLcClient.NetworkStatus.E_LC_NETWORK_STATE_CONNECTED))
            {
                mNetworkDuration = 0f;
                mHeartBeatTimeElapsed = 0f;
                this.CloseLcNetwork();
                // The state goes back to idle right after closing, so this branch cannot fire
                // again before a new connection reports its state.
                m_socketState = TcpLcClient.NetworkStatus.E_LC_NETWORK_STATE_IDLE;
                // The dialog opens only if no earlier failure has set mIsNetworkFail.
                OpenNetworkOfflineDialog();
            }
        }
        else
        {
            // With no client both clocks are held at zero and the last time follows the clock, so
            // a later connection starts counting from its own start.
            mNetworkDuration = 0f;
            mHeartBeatTimeElapsed = 0f;
            mLastNetMsgTime = Time.time;
        }
    }

    /// <summary>
    /// Without a client the message is not kept anywhere, so anything sent before launchLcNetwork
    /// or after CloseLcNetwork is lost; an exception from the queue is dropped in the same way.
    /// </summary>
    private void SendNetworkMsg(short msgType, int time, int protobufLen, byte[] msg)
    {
        if (m_tcpLc != null)
        {
            try
            {
                m_tcpLc.writeSendMsgQueue(msgType, time, protobufLen, msg);
            }
            catch (System.Exception ex)
            {

            }
        }
    }

    public void SendNetworkMsg<T>(MsgNode.E_CMD eMsgType, T instance)
    {
        // 1111 is the time value sent when the caller gives none.
        this.SendNetworkMsg<T>(eMsgType, instance, 1111);
    }

    /// <summary>
    /// The enum value is cast to short for the wire type, and the body length is taken from the
    /// serialized bytes.
    /// </summary>
    public void SendNetworkMsg<T>(MsgNode.E_CMD eMsgType, T instance, int time)
    {
        byte[] bytesData = ProtoBufSerialize(instance);
        this.SendNetworkMsg((short)eMsgType, time, bytesData.Length, bytesData);
    }

    private void TcpLcCheck()
    {
        if (m_tcpLc != null)
        {
            // A socket error is turned into a fake network error message and put in the receive
            // queue, so the same dispatch path handles it on a later frame.
            if (m_socketState == TcpLcClient.NetworkStatus.E_LC_NETWORK_STATE_ERROR)
            {
                MsgNode errNod = new MsgNode();
                errNod.msgType = (short)MsgNode.E_CMD.E_LC_MSG_NETWORK_ERROR;
                // These fake messages carry no body, so handlers for these types must not
                // deserialize node.msg.
                errNod.msgLen = 8;
                errNod.seqID = 0;
                errNod.msg = null;

                try
                {
                    m_tcpLc.writeRecvMsgQueue(errNod);
                }
                catch (System.Exception ex)
                {

                }

                // Setting idle right after queuing means one error state gives one fake message,
                // until the client reports a new state.
                m_socketState = TcpLcClient.NetworkStatus.E_LC_NETWORK_STATE_IDLE;
            }
            else if (m_socketState == TcpLcClient.NetworkStatus.E_LC_NETWORK_STATE_LOGIN_FAILED)
            {
                // A failed login is turned into a fake message of the queue-full type, built like
                // the error message above and followed by the same reset to idle.
                MsgNode msgNode = new MsgNode();
                msgNode.msgType = (short)MsgNode.E_CMD.E_LC_MSG_NETWORK_QUEUE_FULL;
                msgNode.msgLen = 8;
                msgNode.seqID = 0;
                msgNode.msg = null;

                try
                {                    
                    m_tcpLc.writeRecvMsgQueue(msgNode);
                }
                catch (System.Exception ex)
                {
                    
                }

                m_socketState = TcpLcClient.NetworkStatus.E_LC_NETWORK_STATE_IDLE;
            }
        }
    }

    /// <summary>
    /// Handles system-wide messages. Each case makes a new message object, fills it from node.msg
    /// with ProtoBufDeserialize, and copies the needed parts into static state or opens a window;
    /// types with no case pass through untouched, since the switch has no default.
    /// </summary>
    private void SystemModeNetworkMsgProc(MsgNode node)
    {
        MsgNode.E_CMD eMsgType = (MsgNode.E_CMD)node.msgType;

        switch (eMsgType)
        {
            case MsgNode.E_CMD.E_LC_MSG_EMAIL_UNREAD_AMOUNT:
                {

                    Cmd.GetUnreadMailCountResponse getUnreadMailCountResponse = new Cmd.GetUnreadMailCountResponse();
                    ProtoBufDeserialize<Cmd.GetUnreadMailCountResponse>(getUnreadMailCountResponse, node.msg);
                    // Only a positive count is stored, so a later count of 0 leaves the earlier
                    // one: a 3 followed by a 0 still leaves 3.
                    if (getUnreadMailCountResponse.unread_mail_amount > 0)
                    {
                        DHEmailHallButton.mStaUnreadAmount = getUnreadMailCountResponse.unread_mail_amount;
                    }
                    break;
                }
            case MsgNode.E_CMD.E_LC_MSG_CARNIVAL_SWITCH_NOTICE_13108:
                {
                    Cmd.NoticeCarnival noticeCarnival = new Cmd.NoticeCarnival();
                    ProtoBufDeserialize(noticeCarnival, node.msg);

                    // The flag is stored before the button refresh, so the value is kept even when
                    // no hall UI exists yet.
                    mStaCarnivalIsOpen = noticeCarnival.open;
                    //强制刷新按钮
                    if (DHBattleHallUI.shared() != null)
                        DHBattleHallUI.shared().OpenCarnivalBtn(mStaCarnivalIsOpen);
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_SYSTEM_SERVER_HEART_BEAT:
                {
                    // An incoming server heartbeat needs no work here; its arrival already reset
                    // both clocks in netWorkLoop.
                    break;
                }
            case MsgNode.E_CMD.E_LC_MSG_SYSTEM_RSP_FOR_SERVER_HEART_BEAT:
                {
                    // The reply is parsed but nothing from it is kept; like any message, it has
                    // already reset the timeout clock.
                    Cmd.SystemRspForServerHeartBeat heartBeatRsp = new Cmd.SystemRspForServerHeartBeat();
                    ProtoBufDeserialize<Cmd.SystemRspForServerHeartBeat>(heartBeatRsp, node.msg);
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_RSP_DEAD_IMPROVEMENT:
                {
                    Cmd.CombatPowerResponse combatPowerRsp = new Cmd.CombatPowerResponse();
                    ProtoBufDeserialize(combatPowerRsp, node.msg);
                    DHUtils.OpenDeadImproveWindow(combatPowerRsp);
                    break;
                }
            case MsgNode.E_CMD.E_LC_MSG_SYSTEM_INIT_SCENE:
                {
                    //客户端倒数关闭
                    Cmd.SystemInitScene sysInitScene = new Cmd.SystemInitScene();
                    ProtoBufDeserialize<Cmd.SystemInitScene>(sysInitScene, node.msg);
                    //开启最高城镇              
                    if (sysInitScene.openTown > 0)
                    {
                        // Any positive openTown replaces the stored town, even a lower one, unlike
                        // the task update path, which only raises it.
                        InstanceMapWindowMain.mStaOpenTown = sysInitScene.openTown;
                    }
                    if (sysInitScene.timeLimit == -1)
                    {
                        // Both callbacks passed are DHBackToTown.backToTown, so either button of
                        // the dialog leads back to town.
                        DHUtils.OpenQueryCheckBoxWindow(DHBackToTown.backToTown, null, DHBackToTown.backToTown, Localization.GetValue("TIP"), Localization.GetValue("STAGE_CLOSE"), false,false,true);
                    }
                    if(sysInitScene.autoAttackLimit > 0 && DHBattleHookBtn.Self != null)
                    {
                        DHBattleHookBtn.Self.SetValidTimeByVip(sysInitScene.autoAttackLimit);
                    }
                    
              
                    //开放各个难度层数
                    InstanceMapWindowMain.mStaDifficultyInfoList = sysInitScene.difficultyInfo;
                    // mStaOpenStage is not cleared first, so slots for difficulties missing from
                    // this message keep their earlier values, while mStaDifficultyInfoList was
                    // just replaced by the new list object.
                    if (sysInitScene.difficultyInfo != null && sysInitScene.difficultyInfo.Count > 0)
                    {                        
                        // Each difficulty number is the 1-based index into mStaOpenStage; the list
                        // is padded with zeros up to that index. For example, difficulty 3 on a
                        // list of 1 adds two zeros, then sets index 2.
                        for (int i = 0, j = sysInitScene.difficultyInfo.Count; i < j;++i )
                        {
                            Cmd.DifficultyInfo difInfo = sysInitScene.difficultyInfo[i];
                            int diff_count = difInfo.difficulty;
                            int cur_diff_amount = InstanceMapWindowMain.mStaOpenStage.Count;

                            if (diff_count > cur_diff_amount)
                            {
                                for (int k = cur_diff_amount; k < diff_count;++k )
                                {
                                    InstanceMapWindowMain.mStaOpenStage.Add(0);
                                }
                            }

                            // A difficulty of 0 or less gives index -1 or lower here and throws.
                            InstanceMapWindowMain.mStaOpenStage[diff_count-1] = difInfo.openInstance;
                        }
                    } 
                    break;
                }
            case MsgNode.E_CMD.E_LC_MSG_SYSTEM_LOGIN_GAME_SERVER_FAILD:
                {
                    // A server-reported login failure uses the same once-only dialog as a dropped
                    // link.
                    OpenNetworkFailedDialog();
                    break;
                }
            case MsgNode.E_CMD.E_LC_MSG_SYSTEM_NETWORK_OFFLINE:
                {
                    OpenNetworkOfflineDialog();
                    break;
                }
            case MsgNode.E_CMD.E_LC_MSG_SYSTEM_UPDATE_TASK:
                {
                    Cmd.MissionInfo msgInfo = new Cmd.MissionInfo();
                    ProtoBufDeserialize(msgInfo, node.msg);
                    DHTaskManager.updateTask(msgInfo);
                    // kind 1 sets the main mission scene, kind 2 the branch one, and any other
                    // kind neither; the task manager has already been updated in every case.
                    if (msgInfo.kind == 1)
                    {
                        InstanceMapWindowMain.mStaCurrMainMissionSceneId = msgInfo.targetScene;
                    }
                    else if (msgInfo.kind == 2)
                    {
                        InstanceMapWindowMain.mStaCurrBranchMissionSceneId = msgInfo.targetScene;
                    }

                    //增量更新
                    if (msgInfo.difficultyInfo != null && msgInfo.difficultyInfo.Count > 0) 
                    {
                        // New difficulty entries are merged: a known difficulty only raises its
                        // opened instance, and an unknown one is added and its stage slot is
                        // padded and set.
                        if (InstanceMapWindowMain.mStaDifficultyInfoList == null || InstanceMapWindowMain.mStaDifficultyInfoList.Count <= 0)
                        {
                            // With no earlier list, the new list object itself is adopted.
                            InstanceMapWindowMain.mStaDifficultyInfoList = msgInfo.difficultyInfo;
                        }
                        else
                        {
                            // New difficulties are collected and appended after the loop, so the
                            // inner search runs only over the entries known before this message.
                            List<Cmd.DifficultyInfo> newDifficultyInfoList = new List<Cmd.DifficultyInfo>();                            
                            for (int i = 0; i < msgInfo.difficultyInfo.Count; ++i)
                            {
                                Cmd.DifficultyInfo newDifInfo = msgInfo.difficultyInfo[i];
                                bool isMatch = false;
                                for (int j = 0; j < InstanceMapWindowMain.mStaDifficultyInfoList.Count; ++j)
                                {
                                    Cmd.DifficultyInfo difInfo = InstanceMapWindowMain.mStaDifficultyInfoList[j];
                                    if (newDifInfo.difficulty == difInfo.difficulty)
                                    {
                                        isMatch = true;
                                        // A known difficulty only moves forward, so a lower opened
                                        // instance from the server is ignored.
                                        if (newDifInfo.openInstance > difInfo.openInstance)
                                        {
                                            difInfo.openInstance = newDifInfo.openInstance;
                                            // The stage slot is written only if it is already in
                                            // range, so a known difficulty never grows the list
                                            // here.
                                            if (difInfo.difficulty>0 && difInfo.difficulty<= InstanceMapWindowMain.mStaOpenStage.Count)
                                            {
                                                InstanceMapWindowMain.mStaOpenStage[difInfo.difficulty - 1] = difInfo.openInstance;
                                            }                                            
                                        }
                                        break;
                                    }
                                }
                                if (!isMatch)
                                {
                                    //曾经没有过
                                    newDifficultyInfoList.Add(newDifInfo);

                                    int diff_count = newDifInfo.difficulty;
                                    int cur_diff_amount = InstanceMapWindowMain.mStaOpenStage.Count;

                                    if (diff_count > cur_diff_amount)
                                    {
                                        for (int k = cur_diff_amount; k < diff_count; ++k)
                                        {
                                            InstanceMapWindowMain.mStaOpenStage.Add(0);
                                        }
                                    }

                                    InstanceMapWindowMain.mStaOpenStage[diff_count - 1] = newDifInfo.openInstance;
                                }
                            }
                            if (newDifficultyInfoList.Count > 0)
                            {                                
                                InstanceMapWindowMain.mStaDifficultyInfoList.AddRange(newDifficultyInfoList);
                            }
                        }
                    }
                    //开放下一关
                    if (msgInfo.targetScene.ToString().StartsWith("93"))
                    {
                        // For target scenes whose number starts with 93, the task's difficulty
                        // picks the slot, and a difficulty of 0 or below uses slot 0. For example,
                        // with the list [930101] and difficulty 2 the index is 1; the count 1 is
                        // not above 1, so one 0 is added and slot 1 takes the target scene. When
                        // the slot exists but already holds an equal or higher value, nothing
                        // changes.
                        int index = msgInfo.difficulty - 1;
                        if (index < 0)
                        {
                            index = 0;
                        }
                        if (InstanceMapWindowMain.mStaOpenStage.Count > index && msgInfo.targetScene > InstanceMapWindowMain.mStaOpenStage[index])
                        {
                            InstanceMapWindowMain.mStaOpenStage[index] = msgInfo.targetScene;
                        }
                        else if (InstanceMapWindowMain.mStaOpenStage.Count <= index)
                        {
                            for (int i = InstanceMapWindowMain.mStaOpenStage.Count; i <= index; ++i)
                            {
                                InstanceMapWindowMain.mStaOpenStage.Add(0);
                            }
                            InstanceMapWindowMain.mStaOpenStage[index] = msgInfo.targetScene;
                        }
                    }
                    else if (msgInfo.targetScene.ToString().StartsWith("94"))
                    {
                        //卧虎山铜雀台这种特殊城镇 
                        if (msgInfo.kind == 1)
                        {
                            //是主线推出的新城镇城镇
                            if (msgInfo.targetScene > InstanceMapWindowMain.mStaOpenTown || msgInfo.targetScene == 940100)
                            {
                                // Only kind 1 tasks move the town, and only upward, except that
                                // scene 940100 is always stored, even when it is lower than the
                                // current town.
                                InstanceMapWindowMain.mStaOpenTown = msgInfo.targetScene;
                            }
                        }
                    }
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_SYSTEM_UPDATE_TASK_DESC:
                {
                    Cmd.MissionDesc msgDesc = new Cmd.MissionDesc();
                    ProtoBufDeserialize(msgDesc, node.msg);
                    DHTaskManager.updateTaskDesc(msgDesc);
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_SYSTEM_FINISH_TASK:
                {
                    Cmd.FinishMission msgFinish = new Cmd.FinishMission();
                    ProtoBufDeserialize(msgFinish, node.msg);
                    // The steps run in order: award list, one prompt per award, player data, award
                    // effect, then the finish broadcast, so listeners on DelegateFinishTask run
                    // after the player data is updated.
                    DHTaskPanel.Self.AwardList = msgFinish.award;

                    foreach (Cmd.Award award in msgFinish.award)
                    {
                        // The localized prefix, the name and the count are joined with no
                        // separator, so the name "Gold" with count 50 gives the prefix followed by
                        // "Gold50".
                        DHMain.m_promptManager.AddPrompt(Localization.instance.Get("TASK_AWARD") + award.name + award.count.ToString());
                    }

                    //更新玩家信息
                    if (DHMain.playerFunction)
                    {
                        DHMain.playerFunction.UpdatePlayerData(msgFinish.player);
                    }

                    //播放玩家的奖励效果
                    DHTaskPanel.Self.PlayerAwardEffect();

                    //通知完成任务
                    Messenger.Broadcast<int, DHTaskManager.DHTaskProcess>("DelegateFinishTask", msgFinish.id, DHTaskManager.DHTaskProcess.Done);
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_SYSTEM_NOTICE_BORAD:
                {
                    Cmd.SystemBulletin sysBulletion = new Cmd.SystemBulletin();
                    ProtoBufDeserialize<Cmd.SystemBulletin>(sysBulletion, node.msg);
                    if (sysBulletion.bulletinList != null)
                    {
                        foreach (Cmd.Bulletin i in sysBulletion.bulletinList)
                        {
                            if (i != null)
                            {
                                // Null entries are skipped, and every notice shows in yellow with
                                // the server's loop count, priority and interval.
                                DHNoticeManager.AddNotice(i.content, Color.yellow, i.maxLoop, i.priority, i.interval);
                            }
                        }                        
                    }
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_SYSTEM_RECHARGE_RESULT_9550:
                {
                    Cmd.SystemRechargeResult sysRechargeRes = new Cmd.SystemRechargeResult();
                    ProtoBufDeserialize<Cmd.SystemRechargeResult>(sysRechargeRes, node.msg);
                    // The waiting window closes before the result is checked, so it closes on
                    // success and on failure alike.
                    DHUtils.CloseHalfWaitingWindow();
                    if (sysRechargeRes.player != null)
                    {
                        Int64 addValue = 0;
                        DHMain.playerFunction.UpdatePlayerData(sysRechargeRes.player);
                        // The added money is the new money minus the money before the update. This
                        // relies on UpdatePlayerData setting mLastUpdateMoney before it overwrites
                        // mMoney.
                        addValue = DHMain.playerFunction.mMoney - DHMain.playerFunction.mLastUpdateMoney;
                        DHMain.m_promptManager.AddPrompt(string.Format(Localization.GetValue("RECHARGE_SUCC_HINTS"), addValue));

                        // The first payment state only goes from 0 or below up to 1, so a higher
                        // state is not changed.
                        if (DHMain.m_firstPayStatus <= 0)
                        {
                            DHMain.m_firstPayStatus = 1;
                        }
                    }
                    else
                    {
                        if (sysRechargeRes.msg != null)
                        {
                            // A failure code is shown through its localized text, looked up with
                            // the code number as the key.
                            DHUtils.OpenCommonDialog(Localization.GetValue(sysRechargeRes.msg.code.ToString()));
                        }
                        else
                        {
                            DHUtils.OpenCommonDialog("XXX recharge failed....");
                        }
                    }
                    break;
                }
            case MsgNode.E_CMD.E_LC_MSG_SYSTEM_SERVER_SHUT_DOWN:
                {
                    Cmd.SystemServerShutDown sysShutDown = new Cmd.SystemServerShutDown();
                    ProtoBufDeserialize<Cmd.SystemServerShutDown>(sysShutDown, node.msg);
                    // msg is read without a null check, so a shutdown message without msg throws
                    // here.
                    if (sysShutDown.msg.code == 900)
                    {
                        // Only code 900 keeps the link open; it shows a countdown window fed with
                        // cdTime.
                        GameObject win  = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/SystemSetting/ServerShutDownCD"));
                        DHServerShutDownCD shutDown = win.GetComponent<DHServerShutDownCD>();
                        if (shutDown)
                        {
                            shutDown.SetCDTime(sysShutDown.cdTime);
                        }
                    }
                    else if (sysShutDown.msg.code == 935 || sysShutDown.msg.code == 936)
                    {
                        // Codes 935 and 936 stop the hook loop, close the link and show a queue
                        // waiting window instead of an error.
                        DHHookLoop.StopHookLoop();
                        DHMain.App.CloseLcNetwork();
                        DHUtils.OpenServerQueueWaitingWindow();
                    }
                    else
                    {
                        // Any other code shows the server's text in a query window that calls
                        // LcNetworkFailedProc, like the offline dialog, but without checking or
                        // setting mIsNetworkFail.
                        DHUtils.OpenQueryWindow(DHMain.GetGameObject(), "LcNetworkFailedProc",
                            "" ,sysShutDown.msg.msg, true);
                        DHHookLoop.StopHookLoop();
                        DHMain.App.CloseLcNetwork();                       
                    }
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_HALL_OPEN_FUNCTION:
                {
                    Cmd.FunctionInfo functionInfo = new Cmd.FunctionInfo();
                    // The function info is parsed, but nothing from it is kept here.
                    ProtoBufDeserialize<Cmd.FunctionInfo>(functionInfo, node.msg);
                }
                break;
        }
    }

    /// <summary>
    /// Handles login and first scene entry messages; like the other handlers, it ignores types it
    /// has no case for.
    /// </summary>
    private void LoginModelNetworkMsgProc(MsgNode node)
    {
        MsgNode.E_CMD eMsgType = (MsgNode.E_CMD)node.msgType;

		switch (eMsgType)
		{
			case MsgNode.E_CMD.E_LC_MSG_INIT_ATTACK_MOZUN:
			{
				// Filled in place into the existing static object, so fields this message leaves
				// out keep their earlier values; the unlock level message below works the same
				// way.
				ProtoBufDeserialize(DHMagicSystem.attackMozun, node.msg);
				break;
			}
            case MsgNode.E_CMD.E_LC_MSG_FUCTION_UNLOCK_LEVEL:
                {
                    ProtoBufDeserialize(gUnLockLevel, node.msg);
                    break;
                }
			case MsgNode.E_CMD.E_LC_MSG_GL_RSP_FOR_FIRST_ENTER_SCENE:
			{
                // The bag location is set to the hall before the message is read.
                HallWindowMain.m_staBagInWitchWindow = HallWindowMain.E_BagWindow.HALL;
                Cmd.GlRspForFirstEnterScene firstEnterScene = new Cmd.GlRspForFirstEnterScene();
				ProtoBufDeserialize<Cmd.GlRspForFirstEnterScene>(firstEnterScene, node.msg);
                DHMain.m_charChanged = true;
                //保存预支付券百分比
                if (firstEnterScene.storageBagPrice != null && firstEnterScene.storageBagPrice.pageArr != null && firstEnterScene.storageBagPrice.pageArr.Count > 0)
                {
                    // The price list is kept only when it has at least one page; otherwise the
                    // earlier one stays.
                    DHBagUtils.mStaStorageBagPrice = firstEnterScene.storageBagPrice;
                }
                //血瓶CD
                if (firstEnterScene.drinkBloodBottleCD > 0)
                {
                    // Potion cooldown, luck rates, function list, popup bulletins and equipment
                    // limits are skipped when zero or null, and the black list and difficulty
                    // actions also when empty, keeping earlier or default values. The first pay
                    // state, action point recovery values, stall rate, recharge switch and
                    // carnival flag are always overwritten.
                    DHMain.m_hpPotionCD = firstEnterScene.drinkBloodBottleCD;
                }
                //初次进入游戏，玩家信息
                if (firstEnterScene.player != null)
                {
                    DHMain.playerFunction.UpdatePlayerData(firstEnterScene.player);
                }

                //设置FirstPay
                DHMain.m_firstPayStatus = firstEnterScene.firstRechargeStatus;
                if (firstEnterScene.actionpointExpRate > 0) 
                {
                    DHMain.m_luckyExpRate = firstEnterScene.actionpointExpRate;
                }
                if (firstEnterScene.actionpointItemRate > 0)
                {
                    DHMain.m_luckyItemRate = firstEnterScene.actionpointItemRate;
                }
                DHMain.m_acRecoverGap = firstEnterScene.actionpointRecoverMinute;
                DHMain.m_acLeftTime = firstEnterScene.lastActionpointRecoverTime;
                // The time of arrival is saved so that the time left for recovery can be counted
                // down from this moment.
                DHMain.m_acTimer = Time.time;
                if (firstEnterScene.functionList != null)
                {
                    DHMain.m_functionList = firstEnterScene.functionList;
                }

                //获取黑名单
                if (firstEnterScene.blackList != null && firstEnterScene.blackList.Count > 0)
                {
                    DHSocialDataController.executeDataFromServerOfBlackList(firstEnterScene.blackList);
                }                
                //效果飘字
				if (firstEnterScene.bulletinList != null)
				{
					foreach (Cmd.Bulletin i in firstEnterScene.bulletinList)
					{
						if (i != null)
						{
							DHNoticeManager.AddNotice(i.content, Color.yellow, i.maxLoop, i.priority,(float) i.interval);
						}
					}
				}
                //任务更新
                if (firstEnterScene.missionInfo != null)
                {
                    // On scene entry tasks go through the separate enter-scene update, not
                    // updateTask.
                    DHTaskManager.updateTaskWhenEnterScene(firstEnterScene.missionInfo);
                }

                DHMain.m_StallRate = firstEnterScene.stallRate;
                mStaDisableRecharge = firstEnterScene.disableRecharge;
                if (!string.IsNullOrEmpty(firstEnterScene.professionDetail))
                {
                    // Only a non-empty detail string is parsed, so the default attack values stay
                    // when the server sends none.
                    ParseProfesstionDetail(firstEnterScene.professionDetail);
                }

                //公共公告
                if (firstEnterScene.popupBulletin != null)
                {
                    mStaPopupBulletin = firstEnterScene.popupBulletin;
                }

                //难度功能是否开放
                if (firstEnterScene.difficultyAction != null && firstEnterScene.difficultyAction.Count > 0)
                {
                    mStaDifficultyApList = firstEnterScene.difficultyAction;
                }
                //获取各个职业血量回复比例
                if(firstEnterScene.pidHpRatio != null)
                {
                    // Any non-null list is taken, even an empty one; with fewer than three entries
                    // each ratio getter then returns 10.
                    mStaProHpRatio = firstEnterScene.pidHpRatio;
                }

                //最大装备等级/品阶
                if (firstEnterScene.maxEquipmentLv > 0)
                {
                    // A 0 keeps the built-in limit of level 120 or quality 7, or whatever an
                    // earlier message set.
                    mStaMaxEquipmentLv = firstEnterScene.maxEquipmentLv;
                }
                if (firstEnterScene.maxEquipmentQuality > 0)
                {
                    mStaMaxEquipmentQuality = firstEnterScene.maxEquipmentQuality;
                }

                mStaCarnivalIsOpen = firstEnterScene.carnivalFlag;
			}
			break;

            case MsgNode.E_CMD.E_LC_MESSAGE_TYPE_GL_RSP_FOR_DELETE_CHARACTER:
            {
                // No work is done here for the delete response.
                break;
            }

			case MsgNode.E_CMD.E_LC_MESSAGE_TYPE_GL_RSP_FOR_GET_RAND_NAME:
			{
				Cmd.GlRspForGetRandName randName = new Cmd.GlRspForGetRandName();
				ProtoBufDeserialize<Cmd.GlRspForGetRandName>(randName, node.msg);
				// The random name overwrites the current character name directly.
				m_currCharacterName = randName.name;
				break;
			}

			case MsgNode.E_CMD.E_LC_MESSAGE_TYPE_GL_LOGIN_SUCCESS:
			{
				Cmd.GlLoginSuccess loginSuccess = new Cmd.GlLoginSuccess();
				ProtoBufDeserialize<Cmd.GlLoginSuccess>(loginSuccess, node.msg);
                // Any non-zero value allows the hero equipment.
                mStaCanUseHero = loginSuccess.canUseHero == 0 ? false : true;
				// The list is cleared before it is filled, so a second login success replaces the
				// characters and does not add duplicates.
				getCharacterArr().Clear();
				if (loginSuccess.character_arr.Count == 0)
				{
				}
				else
				{
					for (int i = 0; i < loginSuccess.character_arr.Count; i++)
					{
						// Each entry is added as is, so the list keeps the server's order.
						getCharacterArr().Add(loginSuccess.character_arr[i]);
					}
				}
				// The scene switch clears pending HTTP requests and non-permanent listeners while
				// this message is still being dispatched; the waiting window is closed after that.
				mHaveEnteredGameServer = true;
				switchToSceneByAsync("charSelectWindow");
                DHUtils.CloseHalfWaitingWindow();
				break;
			}

			default:
			{
				break;
			}
		}
    }
    
    /// <summary>
    /// Handles hall messages: renames, purchases, NPC setup, promotions, rewards and the function
    /// switch table; most cases end in a bag or player update on DHMain.playerFunction.
    /// </summary>
    private void HallModelNetworkMsgProc(MsgNode node)
    {
        MsgNode.E_CMD eMsgType = (MsgNode.E_CMD)node.msgType;
        
        switch (eMsgType)
        {		
                //修改角色名字
            case MsgNode.E_CMD.E_LC_MSG_RSP_CHANGE_CHAR_NAME:
                {
                    DHUtils.CloseHalfWaitingWindow();
                    Cmd.ChangeCharNameResponse charNameResponse = new Cmd.ChangeCharNameResponse();
                    ProtoBufDeserialize<Cmd.ChangeCharNameResponse>(charNameResponse, node.msg);

                    int code = charNameResponse.msg.code;
                    // Only code 960 updates the bag, and only when the response has one; other
                    // codes change nothing here. The guild rename case below follows the same
                    // rule.
                    if (code == 960)
                    {
                        if (charNameResponse.bag != null)
                        {
                            DHMain.playerFunction.BagListUpdate(charNameResponse.bag.item_arr);
                        }
                    }
                }
                break;
                //修改家族名字
            case MsgNode.E_CMD.E_LC_MSG_RSP_CHANGE_GUILD_NAME:
                {
                    DHUtils.CloseHalfWaitingWindow();
                    Cmd.ChangeGuildNameResponse changeGuildNameResponse = new Cmd.ChangeGuildNameResponse();
                    ProtoBufDeserialize<Cmd.ChangeGuildNameResponse>(changeGuildNameResponse, node.msg);

                    int code = changeGuildNameResponse.msg.code;
                    if (code == 960)
                    {
                        if (changeGuildNameResponse.bag != null)
                        {
                            DHMain.playerFunction.BagListUpdate(changeGuildNameResponse.bag.item_arr);
                        }

                    }
                }
                break;
                

            case MsgNode.E_CMD.E_LC_MESSAGE_TYPE_HALL_UPDATE_SELF:
                {
                    Cmd.HallUpdateSelf playerUpdateData = new Cmd.HallUpdateSelf();
                    ProtoBufDeserialize<Cmd.HallUpdateSelf>(playerUpdateData, node.msg);
                    DHMain.playerFunction.UpdatePlayerData(playerUpdateData.player);
                    break;
                }
            case MsgNode.E_CMD.E_LC_MSG_SOCIAL_RSP_GET_GUILD_BUFF_CHANGED:
                {
                    Cmd.GuildBuff gb = new Cmd.GuildBuff();
                    ProtoBufDeserialize<Cmd.GuildBuff>(gb, node.msg);
                    // Only the buff state field is passed on to the player function.
                    DHMain.playerFunction.UpdateGuildDefaultBuff(gb.buffState);
                }
                break;
			case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_BUY:
				{
                    Cmd.HallRspForBuy hallRspForBuy = new Cmd.HallRspForBuy();
                    ProtoBufDeserialize<Cmd.HallRspForBuy>(hallRspForBuy, node.msg);
                    DHUtils.CloseHalfWaitingWindow();
                    test(hallRspForBuy);
                    // Bag and player are updated only when the bag has items, so a response with
                    // an empty bag leaves the player data untouched, and the refresh broadcast is
                    // skipped too.
                    if ((hallRspForBuy.bag != null) && (hallRspForBuy.bag.item_arr != null) && (hallRspForBuy.bag.item_arr.Count>0))
                    {
                        DHMain.playerFunction.BagListUpdate(hallRspForBuy.bag.item_arr);
                        DHMain.playerFunction.UpdatePlayerData(hallRspForBuy.player);
                        Messenger.Broadcast("ActivityBattleRefresh");
                    }
                    break;
				}

			case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_SELL_ITEM:
				{
                    Cmd.HallRspForSellItem hallRspForSellItem = new Cmd.HallRspForSellItem();
                    ProtoBufDeserialize<Cmd.HallRspForSellItem>(hallRspForSellItem, node.msg);
                    // Same rule as the buy response, without the waiting window or the broadcast.
                    if ((hallRspForSellItem.bag != null) && (hallRspForSellItem.bag.item_arr != null) && (hallRspForSellItem.bag.item_arr.Count > 0))
                    {
                        DHMain.playerFunction.BagListUpdate(hallRspForSellItem.bag.item_arr);
                        DHMain.playerFunction.UpdatePlayerData(hallRspForSellItem.player);
                    }
                    
                    break;
				}

            case MsgNode.E_CMD.E_LC_MESSAGE_TYPE_HALL_INIT_PNPC:
                {
                    // During a translation the NPC list is not rebuilt; the return leaves only
                    // this handler, and the later handlers still get the message.
                    if (DHMain.m_isTranslation)
                    {
                        return;
                    }
                    Cmd.HallInitPNPC initPNPC = new Cmd.HallInitPNPC();
                    ProtoBufDeserialize<Cmd.HallInitPNPC>(initPNPC, node.msg);
                    // The NPC list is replaced before the NPCs are built from it.
                    DHNpcManager.AllNpcInfo = initPNPC.pnpc_arr;
                    DHNpcManager.CreateAllNPC();
                }
                break;
                
			case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_EXPAND_STORAGE_BAG:
				{
                    Cmd.HallRspForExpandStorageBag hallRspForExpandStorageBag = new Cmd.HallRspForExpandStorageBag();
                    ProtoBufDeserialize<Cmd.HallRspForExpandStorageBag>(hallRspForExpandStorageBag,node.msg);
                    if (hallRspForExpandStorageBag.player != null)
                    {
                        DHMain.playerFunction.UpdatePlayerData(hallRspForExpandStorageBag.player);
                    }
                    break;
				}

			case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_SKILL_IMPROVE:
				{
                    Cmd.HallRspForSkillLevelUp hallRspForSkillImprove = new Cmd.HallRspForSkillLevelUp();
                    ProtoBufDeserialize<Cmd.HallRspForSkillLevelUp>(hallRspForSkillImprove, node.msg);
                    DHUtils.CloseHalfWaitingWindow();

                    // A missing msg or code 243 counts as success; any other code shows its
                    // localized text and leaves the bag, the player and the skill window alone.
                    if ((hallRspForSkillImprove.msg != null) && (hallRspForSkillImprove.msg.code != 243))
                    {
                        int code = hallRspForSkillImprove.msg.code;
                        DHUtils.OpenCommonDialog(Localization.GetValue(code.ToString()));
                    }
                    else
                    {
                        DHMain.playerFunction.BagPlayerListUpdate(hallRspForSkillImprove.bag, hallRspForSkillImprove.player);

                        // The skill window is updated only when it exists.
                        if (DHSkillWindowController.m_self != null)
                        {
                            DHSkillWindowController.m_self.UpdateSkill(hallRspForSkillImprove.skillInfo);

                        }
                    }
                    break;
				}
            case MsgNode.E_CMD.E_LC_MSG_HALL_SALESPROMOTION_RSP:
                {
                    Cmd.OpenPromotionShopResponse msgInfo = new Cmd.OpenPromotionShopResponse();
                    ProtoBufDeserialize<Cmd.OpenPromotionShopResponse>(msgInfo, node.msg);
                    DHUtils.CloseHalfWaitingWindow();
                    // While the first payment popup is set to show on its own, this response is
                    // read and the waiting window closed, but no promotion window opens.
                    if (mStaAutoShowFirstPay)
                    {
                        return;
                    }
                    // Code 965 or a missing msg opens the promotion window; any other code shows
                    // the server text.
                    if (msgInfo.msg != null && msgInfo.msg.code != 965)
                    {
                        DHUtils.CreateFadeOutPopupWindow(msgInfo.msg.msg);
                    }
                    else
                    {
                        DHSalesPromotionWindow.OnOpen(msgInfo);
                    }
                }                
                break;
            case MsgNode.E_CMD.E_LC_MSG_ACT_COMMENT_RSP:
                {
                    Cmd.CommentInfo commentInfo = new Cmd.CommentInfo();
                    ProtoBufDeserialize<Cmd.CommentInfo>(commentInfo, node.msg);
                    DHUtils.CloseHalfWaitingWindow();
                    // The comment window opens with the response after the waiting window closes.
                    DHCommentsWindow.ShowCommentsWindow(commentInfo);
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_STALL_DUE_RSP:
                {
                    // The due window opens without reading the message body.
                    DHStallDueWindow.OpenStallDueWindow();
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_SALESPROMOTION_BUY_RSP:
                {
                    Cmd.BuyPromotionResponse msgInfo = new Cmd.BuyPromotionResponse();
                    ProtoBufDeserialize<Cmd.BuyPromotionResponse>(msgInfo,node.msg);
                    DHUtils.CloseHalfWaitingWindow();
                    // A missing msg or code 201 counts as success; the remaining amount is updated
                    // in every case.
                    if (msgInfo.msg != null && msgInfo.msg.code != 201)
                    {
                        if ((msgInfo.msg.code == 965) && (DHSalesPromotionWindow.Self != null))
                        {
                            DHSalesPromotionWindow.Self.SalesItemExpired(msgInfo.hasNewPromotion, msgInfo.msg.msg); 
                        }
                        else
                        {
                            DHUtils.CreateFadeOutPopupWindow(msgInfo.msg.msg);
                        }                        
                    }
                    else
                    {
                        DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("SALES_ITEM_BUY_SUCC"));
                        DHMain.playerFunction.BagPlayerListUpdate(msgInfo.bag, msgInfo.player);
                    }
                    DHSalesItem.UpdateItemNumber(msgInfo.remain_amount);
                }
                break;
                //首冲
            case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_GET_FIRST_PAY_REWARD:
                {
                    Cmd.HallRspForRecvFirstRechargeReward msgInfo = new Cmd.HallRspForRecvFirstRechargeReward();
                    ProtoBufDeserialize<Cmd.HallRspForRecvFirstRechargeReward>(msgInfo, node.msg);
                    // No code check here: bag and player are applied as sent. The next three
                    // reward responses do the same.
                    DHMain.playerFunction.BagPlayerListUpdate(msgInfo.bag, msgInfo.player);
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_RECV_DAY_RECHARGE_REWARD_RSP:
                {
                    Cmd.ReceiveDayRechargeRewardRsp msgInfo = new Cmd.ReceiveDayRechargeRewardRsp();
                    ProtoBufDeserialize<Cmd.ReceiveDayRechargeRewardRsp>(msgInfo, node.msg);
                    DHMain.playerFunction.BagPlayerListUpdate(msgInfo.bag, msgInfo.player);
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_HALL_REWARD_RSP_FOR_INPUT_INVITE_CODE_5743:
                {
                    Cmd.ResponseInviteCode msgInfo = new Cmd.ResponseInviteCode();
                    ProtoBufDeserialize<Cmd.ResponseInviteCode>(msgInfo, node.msg);
                    DHMain.playerFunction.BagPlayerListUpdate(msgInfo.bag, msgInfo.player);
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_HALL_REWARD_RSP_FOR_INVITE_REWARD_5745:
                {
                    Cmd.ResponseShareReward msgInfo = new Cmd.ResponseShareReward();
                    ProtoBufDeserialize<Cmd.ResponseShareReward>(msgInfo, node.msg);
                    DHMain.playerFunction.BagPlayerListUpdate(msgInfo.bag, msgInfo.player);
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_SWITCH_FOR_FUNTIONS:
                {
                    // The switch object is made once and then filled again on each message, so
                    // fields not in a later message keep their earlier values.
                    if (gVersionFunctionSwitch == null)
                    {
                        gVersionFunctionSwitch = new Cmd.VersionFunctionRes();                        
                    }
                    ProtoBufDeserialize<Cmd.VersionFunctionRes>(gVersionFunctionSwitch, node.msg);
                }
                break;
		}
    }

    /// <summary>
    /// Writes a debug line only when the response has a bag; it changes no state.
    /// </summary>
    void test(Cmd.HallRspForBuy t)
    {
        if (t.bag != null)
        {
            Debug.Log("tdfd" + t.bag.item_arr);
        }
    }

    /// <summary>
    /// Handles battle messages: potions, action points, world and scene info, rewards, hook time,
    /// item use and tower entry.
    /// </summary>
    private void BattleModelNetworkMsgProc(MsgNode node)
    {
        MsgNode.E_CMD eMsgType = (MsgNode.E_CMD)node.msgType;

        switch (eMsgType)
        {
            case MsgNode.E_CMD.E_LC_MSG_BATTLE_RSP_FOR_USE_POTION:
                {
                    Cmd.BattleRspForUsePotion potionRes = new Cmd.BattleRspForUsePotion();
                    ProtoBufDeserialize<Cmd.BattleRspForUsePotion>(potionRes, node.msg);

                    // Only code 313 applies the bag change.
                    if (potionRes.msg.code == 313)
                    {
                        DHMain.playerFunction.BagListUpdate(potionRes.bagChange.item_arr);
                    }
                    break;
                }
            case MsgNode.E_CMD.E_LC_MSG_ACTION_POINT_GET_COST_RSP:
                {
                    DHUtils.CloseHalfWaitingWindow();
                    Cmd.GetActionPointPriceRsp priceRsp = new Cmd.GetActionPointPriceRsp();
                    ProtoBufDeserialize<Cmd.GetActionPointPriceRsp>(priceRsp, node.msg);
                    if (priceRsp != null)
                    {
                        // Codes 290 and 291 show the zero-count and full dialogs; any other msg
                        // with no price shows its code text. Otherwise a positive currentCount
                        // with a price opens the buy dialog, and a count of 0 or less shows the
                        // zero-count dialog. For example, msg code 100 with a price and
                        // currentCount 2 reaches the buy dialog.
                        if ((priceRsp.msg != null) && (priceRsp.msg.code == 290))
                        {
                            DHUtils.OpenCommonDialog(Localization.GetValue("ACTION_POINT_BUY_TIP"), Localization.GetValue("ACTION_POINT_COUNT_OF_BUY_ZERO"));
                        }
                        else if ((priceRsp.msg != null) && (priceRsp.msg.code == 291))
                        {
                            DHUtils.OpenCommonDialog(Localization.GetValue("ACTION_POINT_BUY_TIP"), Localization.GetValue("ACTION_POINT_IS_FULL"));
                        }
                        else if ((priceRsp.msg != null) && (priceRsp.price == null))
                        {
                            DHUtils.CreateFadeOutPopupWindow(Localization.GetValue(priceRsp.msg.code.ToString()));
                        }
                        else if (priceRsp.currentCount > 0)
                        {
                            if (priceRsp.price == null)
                            {
                                // Reached only when msg is null, since a msg without a price is
                                // caught above; in that case nothing is shown.
                                return;
                            }
                            if (DHCharPanel.Self != null)
                            {
                                DHCharPanel.Self.ShowAcPointBuyDialog(priceRsp);
                            }
                        }
                        else
                        {
                            DHUtils.OpenCommonDialog(Localization.GetValue("ACTION_POINT_BUY_TIP"), Localization.GetValue("ACTION_POINT_COUNT_OF_BUY_ZERO"));
                        }
                    }
                    break;
                }
            case MsgNode.E_CMD.E_LC_MSG_ACTION_POINT_BUY_RSP:
                {
                    DHUtils.CloseHalfWaitingWindow();
                    Cmd.AddActionPointRsp buyAcRsp = new Cmd.AddActionPointRsp();
                    ProtoBufDeserialize<Cmd.AddActionPointRsp>(buyAcRsp, node.msg);
                    if (buyAcRsp != null)
                    {
                        DHMain.playerFunction.UpdatePlayerData(buyAcRsp.player);
                    }
                    // The full-supply popup shows after the update on every buy response, whatever
                    // its content.
                    DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("ACTION_POINT_SUPPLY_FULL"));
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_ACTION_POINT_RECOVER_RSP:
                {
                    Cmd.AddActionPointRecoverRsp recoverRsp = new Cmd.AddActionPointRecoverRsp();
                    ProtoBufDeserialize<Cmd.AddActionPointRecoverRsp>(recoverRsp, node.msg);
                    if (recoverRsp != null)
                    {
                        DHMain.playerFunction.UpdatePlayerData(recoverRsp.player);
                    }
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_BATTLE_GET_WORLD_RATING_INFO_RSP:                
                {
                    DHUtils.CloseHalfWaitingWindow();
                    Cmd.BattleWorldRatingInfo ratingInfo = new Cmd.BattleWorldRatingInfo();
                    ProtoBufDeserialize<Cmd.BattleWorldRatingInfo>(ratingInfo, node.msg);
                    if (DHBattleMainPanel.instance != null)
                    {
                        // The world map opens only when the battle panel exists; the waiting
                        // window closes either way.
                        DHBattleMainPanel.instance.OpenWorldMapWindow(ratingInfo);
                    }
                }                
                break;
            case MsgNode.E_CMD.E_LC_MSG_BATTLE_GET_SENCE_INFO_RSP:
                {
                    DHUtils.CloseHalfWaitingWindow();
                    Cmd.BattleSenceInfo senceInfo = new Cmd.BattleSenceInfo();
                    ProtoBufDeserialize<Cmd.BattleSenceInfo>(senceInfo, node.msg);
                    InstanceMapWindowMain.EnterSecondGate(senceInfo);
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_BATTLE_REQ_REWARD_RSP:
                {
                    DHUtils.CloseHalfWaitingWindow();
                    Cmd.BattleRspForReqRewards rewardsRsp = new Cmd.BattleRspForReqRewards();
                    ProtoBufDeserialize<Cmd.BattleRspForReqRewards>(rewardsRsp, node.msg);
                    // A missing msg or code 267 counts as success and shows the reward before bag
                    // and player are applied.
                    if (rewardsRsp.msg != null && rewardsRsp.msg.code != 267)
                    {
                        DHUtils.CreateFadeOutPopupWindow(Localization.GetValue(rewardsRsp.msg.code.ToString()));
                    }
                    else
                    {
                        DHInstanceRewardItem.ShowGet();
                        DHMain.playerFunction.BagPlayerListUpdate(rewardsRsp.bag, rewardsRsp.player);
                    }
                    break;
                }
            case MsgNode.E_CMD.E_LC_MSG_RSP_UPDATE_HOOK_REMAIN_TIME:
                {
                    Cmd.RspUpdateHookTime rspUpdate = new Cmd.RspUpdateHookTime();
                    ProtoBufDeserialize<Cmd.RspUpdateHookTime>(rspUpdate, node.msg);
                    DHHookLoop.UpdateRemainTime(rspUpdate.remainTime);
                    break;
                }
            case MsgNode.E_CMD.E_LC_MSG_HALL_USE_ITEM_RSP_5101:
                {
                    Cmd.HallUseItemRsp rsp = new Cmd.HallUseItemRsp();
                    ProtoBufDeserialize<Cmd.HallUseItemRsp>(rsp, node.msg);
                    DHMain.playerFunction.BagPlayerListUpdate(rsp.bag, rsp.player);
                }
                break;
            case MsgNode.E_CMD.E_LG_MSG_TOWER_CHALLENGE_RSP_10212:
                {
                    DHUtils.CloseHalfWaitingWindow();
                    Cmd.ChallengeBabel rsp = new Cmd.ChallengeBabel();
                    ProtoBufDeserialize(rsp, node.msg);
                    // No msg means success; the portal is entered only if
                    // DHPortal.CheckIfCanEnterPortal allows it.
                    if (rsp.msg == null)
                    {
                        if (DHPortal.CheckIfCanEnterPortal(rsp.portal))
                        {
                            DHPortal.enterVirtualPortal(rsp.portal);
                        }
                    }
                    else
                    {
                        //宝箱怪提示
                        if (rsp.msg.code == 10111)
                        {
                            // Code 10111 gets a dialog the player must close; any other code gets
                            // a fading popup.
                            DHUtils.OpenCommonDialog(rsp.msg.msg);
                        }
                        else
                        {
                            DHUtils.CreateFadeOutPopupWindow(rsp.msg.msg);
                        }                        
                    }
                }
                break;
        }
    }

	/// <summary>
	/// Handles bag, storage, equipment, stall and item use responses. Many cases apply bag and
	/// player with no code check; the others apply them only on their one success code and
	/// otherwise leave the state as it is.
	/// </summary>
	private void BagModelNetworkMsgProc(MsgNode node)
	{
		MsgNode.E_CMD eMsgType = (MsgNode.E_CMD)node.msgType;

		switch (eMsgType)
		{
			case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_OPEN_BAG:
			{
				Cmd.HallRspForOpenBag openBagItem = new Cmd.HallRspForOpenBag();

				ProtoBufDeserialize<Cmd.HallRspForOpenBag>(openBagItem, node.msg);

				// Only the item list of the bag is passed on.
				DHMain.playerFunction.BagListUpdate(openBagItem.item_arr);
				break;
			}

			case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_OPEN_STORAGE:
			{
				Cmd.HallRspForOpenStorage storageItem = new Cmd.HallRspForOpenStorage();
				ProtoBufDeserialize<Cmd.HallRspForOpenStorage>(storageItem, node.msg);
				DHMain.playerFunction.StorageListUpdate(storageItem.itemArr);
				break;
			}

			case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_SORT_STORAGE_BAG:
			{
				Cmd.HallRspForSortStorageBag sortStorageBag = new Cmd.HallRspForSortStorageBag();
				ProtoBufDeserialize<Cmd.HallRspForSortStorageBag>(sortStorageBag, node.msg);
				// Sorting, swapping and checking return both bag and storage, which are applied
				// together.
				DHMain.playerFunction.BagStorageListUpdate(sortStorageBag.bag, sortStorageBag.storage);
				break;
			}

            case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_DRESS_EQ:
            {
                Cmd.HallRspForDressEq dressItem = new Cmd.HallRspForDressEq();
				
				ProtoBufDeserialize<Cmd.HallRspForDressEq>(dressItem, node.msg);

                DHMain.playerFunction.BagPlayerListUpdate(dressItem.bag, dressItem.player);
				break;
            }
            case MsgNode.E_CMD.E_LC_MSG_BATTLE_RSP_ITEM_PICK_UP:
            {
                Cmd.BattleRspForItemPickUp dropPickUp = new Cmd.BattleRspForItemPickUp();
                ProtoBufDeserialize<Cmd.BattleRspForItemPickUp>(dropPickUp, node.msg);
                DHMain.playerFunction.BagPlayerListUpdate(dropPickUp.bag, dropPickUp.player);
                break;
            }
            
			case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_STORAGE_BAG_SWAP_ITEM:
			{
				Cmd.HallRspForStorageBagSwapItem swapItem = new Cmd.HallRspForStorageBagSwapItem();
				
				ProtoBufDeserialize<Cmd.HallRspForStorageBagSwapItem>(swapItem, node.msg);

				DHMain.playerFunction.BagStorageListUpdate(swapItem.bag, swapItem.storage);
				break;
			}

			case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_CHECK_EQ:
			{
				Cmd.HallRspForCheckEq checkEq = new Cmd.HallRspForCheckEq();

				ProtoBufDeserialize<Cmd.HallRspForCheckEq>(checkEq, node.msg);
                DHUtils.CloseHalfWaitingWindow();
				DHMain.playerFunction.BagStorageListUpdate(checkEq.bag, checkEq.storage);
				break;
			}

            case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_BUY_BACK:
                {
                    Cmd.HallRspForBuyBack buyBackItem = new Cmd.HallRspForBuyBack();
                    ProtoBufDeserialize<Cmd.HallRspForBuyBack>(buyBackItem, node.msg);
                    DHMain.playerFunction.BagPlayerListUpdate(buyBackItem.bag, buyBackItem.player);
                    break;
                }



			case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_IMPR_EQUIPMENT:
				{
					Cmd.HallRspForImproveItem improveEquipment = new Cmd.HallRspForImproveItem();
					ProtoBufDeserialize<Cmd.HallRspForImproveItem>(improveEquipment, node.msg);
					DHMain.playerFunction.BagPlayerListUpdate(improveEquipment.bag, improveEquipment.player);
					break;
				}
			case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_SYNTHESIS_GEM_5610:
				{
					Cmd.HallRspForSynthesisGem GemSynthesize = new Cmd.HallRspForSynthesisGem();
					ProtoBufDeserialize<Cmd.HallRspForSynthesisGem>(GemSynthesize, node.msg);
					DHMain.playerFunction.BagPlayerListUpdate(GemSynthesize.bag, GemSynthesize.player);

					break;
				}
			case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_SYNTHESIS_EQ_5570:
				{
					Cmd.HallRspForSynthesisEq EqSynthesize = new Cmd.HallRspForSynthesisEq();
					ProtoBufDeserialize<Cmd.HallRspForSynthesisEq>(EqSynthesize, node.msg);
					DHMain.playerFunction.BagPlayerListUpdate(EqSynthesize.bag, EqSynthesize.player);
					break;
				}
			case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_INLAY_EQ_5670:
				{
					Cmd.HallRspForInlayEq inlayEq = new Cmd.HallRspForInlayEq();
					ProtoBufDeserialize<Cmd.HallRspForInlayEq>(inlayEq, node.msg);
					DHMain.playerFunction.BagPlayerListUpdate(inlayEq.bag, inlayEq.player);
					break;
				}

			case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_WITHDRAW_GEM_5690:
				{
					Cmd.HallRspForWithdrawGem withdrawGem = new Cmd.HallRspForWithdrawGem();
					ProtoBufDeserialize<Cmd.HallRspForWithdrawGem>(withdrawGem, node.msg);
					DHMain.playerFunction.BagPlayerListUpdate(withdrawGem.bag, withdrawGem.player);
					break;
				}

			case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_HATCH_PET_EGG_5710:
				{
					Cmd.HallRspForHatchPetsEgg hathcPetEgg = new Cmd.HallRspForHatchPetsEgg();
					ProtoBufDeserialize<Cmd.HallRspForHatchPetsEgg>(hathcPetEgg, node.msg);
					DHMain.playerFunction.BagPlayerListUpdate(hathcPetEgg.bag, hathcPetEgg.player);
					break;
				}

			case MsgNode.E_CMD.E_LC_MSG_STALL_RSP_SWAP_ITEM:
				{
					Cmd.StallRspForSwap swap = new Cmd.StallRspForSwap();

					ProtoBufDeserialize<Cmd.StallRspForSwap>(swap, node.msg);

                    // Only code 762 applies the returned bag; codes 757 and 761 do the same below
                    // for clearing and buying.
                    if (swap.msg.code == 762)
                    {
                        DHMain.playerFunction.BagListUpdate(swap.bag);
                    }
					break;
				}

			case MsgNode.E_CMD.E_LC_MSG_STALL_RSP_CLEAR_STALL:
				{
					Cmd.StallRspForClearItem clearItem = new Cmd.StallRspForClearItem();

					ProtoBufDeserialize<Cmd.StallRspForClearItem>(clearItem, node.msg);

                    if (clearItem.msg.code == 757)
                    {
                        DHMain.playerFunction.BagListUpdate(clearItem.bag);
                    }
					break;
				}

			case MsgNode.E_CMD.E_LC_MSG_STALL_RSP_BUY_STALL_ITEM:
				{
					Cmd.StallRspForBuyItem buyItem = new Cmd.StallRspForBuyItem();

					ProtoBufDeserialize<Cmd.StallRspForBuyItem>(buyItem, node.msg);

                    if (buyItem.msg.code == 761)
                    {
                        DHMain.playerFunction.BagListUpdate(buyItem.bag);
                    }
					break;
				}

			case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_OPEN_TREASURE_BOX_5730:
				{
					Cmd.HallRspForOpenTreasureBox treasureBox = new Cmd.HallRspForOpenTreasureBox();
					ProtoBufDeserialize<Cmd.HallRspForOpenTreasureBox>(treasureBox, node.msg);
					DHMain.playerFunction.BagPlayerListUpdate(treasureBox.bag, treasureBox.player);
					break;
				}

            case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_RECEIVE_REWARD_5850:
                {
                    
                    Cmd.HallRspForRecvReward recvReward = new Cmd.HallRspForRecvReward();
                    ProtoBufDeserialize<Cmd.HallRspForRecvReward>(recvReward, node.msg);
                    // Each reward response applies bag and player only when msg is present with
                    // code 267.
                    if ((recvReward.msg != null) && (recvReward.msg.code == 267))
                    {
                        DHMain.playerFunction.BagPlayerListUpdate(recvReward.bag, recvReward.player);
                    }
                    break;
                }
            case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_RECEIVE_RECHARGE_REWARD_5950:
                {
                    DHUtils.CloseHalfWaitingWindow();
                    Cmd.HallRspForRecvRechargeReward recvReward = new Cmd.HallRspForRecvRechargeReward();
                    ProtoBufDeserialize<Cmd.HallRspForRecvRechargeReward>(recvReward, node.msg);
                    if ((recvReward.msg != null) && (recvReward.msg.code == 267))
                    {
                        DHMain.playerFunction.BagPlayerListUpdate(recvReward.bag, recvReward.player);
                    }
                    break;
                }
            case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_RECEIVE_DISPOSABLE_REWARD_5890:
                {
                    DHUtils.CloseHalfWaitingWindow();
                    Cmd.HallRspForRecvDisposableReward recvReward = new Cmd.HallRspForRecvDisposableReward();
                    ProtoBufDeserialize<Cmd.HallRspForRecvDisposableReward>(recvReward, node.msg);
                    if ((recvReward.msg != null) && (recvReward.msg.code == 267))
                    {
                        DHMain.playerFunction.BagPlayerListUpdate(recvReward.bag, recvReward.player);                        
                    }
                    break;
                }
            case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_EXPAND_STORAGE_BAG:
                {
                    DHUtils.CloseHalfWaitingWindow();
                    Cmd.HallRspForExpandStorageBag exStorage = new Cmd.HallRspForExpandStorageBag();
                    ProtoBufDeserialize<Cmd.HallRspForExpandStorageBag>(exStorage, node.msg);
                    // Zero for both capacities means the expansion failed, and the server code is
                    // shown; anything else shows message 711.
                    if ((exStorage.player.bag_capacity == 0) && (exStorage.player.storage_capacity == 0))
                    {
                        DHUtils.OpenPopupWindow(Localization.instance.Get(exStorage.msg.code.ToString()));
                    }
                    else
                    {
                        DHUtils.OpenPopupWindow(Localization.instance.Get("711"));
                    }
                    break;
                }
            case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_SALVAGE_ITEM_5990:
                {                    
                    Cmd.HallRspForSalvageItem sealVage = new Cmd.HallRspForSalvageItem();
                    DHUtils.CloseHalfWaitingWindow();
                    ProtoBufDeserialize<Cmd.HallRspForSalvageItem>(sealVage, node.msg);
                    // Salvage applies on code 142, refining on 160 and inheritance on the named
                    // success value; any other result only closes the waiting window.
                    if ((sealVage.msg != null) && (sealVage.msg.code == 142))
                    {
                        DHMain.playerFunction.BagPlayerListUpdate(sealVage.bag, sealVage.player);
                    }
                    break;
                }
            case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_CLEAN_ATTR_ITEM:
                {
                    DHUtils.CloseHalfWaitingWindow();
                    Cmd.HallRspForCleanAttrItem attrClean = new Cmd.HallRspForCleanAttrItem();
                     ProtoBufDeserialize<Cmd.HallRspForCleanAttrItem>(attrClean, node.msg);
                     if (attrClean.msg.code == 501)
                     {
                         // The bag argument is null here, so only the player is applied, while
                         // saving the cleaned attributes below applies bag and player.
                         DHMain.playerFunction.BagPlayerListUpdate(null, attrClean.player);
                     }
                     break;
                 }
            case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_SAVE_CLEAN_ATTR_ITEM:
                {
                    DHUtils.CloseHalfWaitingWindow();
                    Cmd.HallRspForSaveCleanAttr attrClean = new Cmd.HallRspForSaveCleanAttr();
                    ProtoBufDeserialize<Cmd.HallRspForSaveCleanAttr>(attrClean, node.msg);
                    if (attrClean.msg.code == 501)
                    {
                        DHMain.playerFunction.BagPlayerListUpdate(attrClean.bag, attrClean.player);
                    }
                    break;
                }

            case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_REFINING_ITEMS_5994:
                {
                    Cmd.HallRspRefiningItem refining = new Cmd.HallRspRefiningItem();
                    DHUtils.CloseHalfWaitingWindow();
                    ProtoBufDeserialize<Cmd.HallRspRefiningItem>(refining, node.msg);
                    if ((refining.msg != null) && (refining.msg.code == 160))
                    {
                        DHMain.playerFunction.BagPlayerListUpdate(refining.bag, refining.player);
                    }
                    break;
                }
            case MsgNode.E_CMD.E_LC_MSG_INHERIT_RSP_DO_INHERIT:
                {
                    Cmd.HallRspForInheritItem inherits = new Cmd.HallRspForInheritItem();
                    DHUtils.CloseHalfWaitingWindow();
                    ProtoBufDeserialize<Cmd.HallRspForInheritItem>(inherits, node.msg);
                    if ((inherits.msg != null) && (inherits.msg.code == (int)DH.PROTO_ERR_TYPE.E_PROTO_ERR_344MSG_OK))
                    {
                        DHMain.playerFunction.BagPlayerListUpdate(inherits.bag, inherits.player);
                    }
                    break;
                }
            //使用幸运药剂
            case MsgNode.E_CMD.E_LC_MSG_RSP_FOR_USE_LUCKY_POTION_2850:
                {
                    Cmd.AddActionPointFromItemRsp useLucky = new Cmd.AddActionPointFromItemRsp();
                    ProtoBufDeserialize<Cmd.AddActionPointFromItemRsp>(useLucky, node.msg);
                    if ((useLucky.msg != null) && (useLucky.msg.code == 299))
                    {
                        string value;
                        // Only the first item in the bag change is looked at. Its bonus comes from
                        // the bag before the update, because the update runs after the prompt.
                        foreach (Cmd.BagItem item in useLucky.bag.item_arr)
                        {
                            foreach (BagItemEx ourItem in DHMain.playerFunction.mBagItemList)
                            {
                                if (ourItem.ser_id == item.ser_id)
                                {
                                    value = DHBagUtils.GetCombatAttrValue(ourItem.attr, "UA");
                                    DHMain.m_promptManager.AddPrompt(
                                        string.Format(Localization.GetValue("USE_LUCKY_POTION_SUCC_HINTS"), value)) ;
                                    break;
                                }
                            }
                            break;
                        }
                        DHMain.playerFunction.BagPlayerListUpdate(useLucky.bag, useLucky.player);
                    }
                    break;
                }
            case MsgNode.E_CMD.E_LC_MSG_USE_SANDGLASS_RSP_2940: 
                {
                    Cmd.UseSandglassPotionRsp sandGril= new Cmd.UseSandglassPotionRsp();
                    ProtoBufDeserialize<Cmd.UseSandglassPotionRsp>(sandGril, node.msg);
                    if ((sandGril.msg != null) && (sandGril.msg.code == 939))
                    {
                        // The prompt gives the added hook time in minutes, counted before the
                        // remaining time is updated. For example, remaintime 3900 with 300 left
                        // gives 60.
                        int remain_minute = Mathf.RoundToInt((sandGril.remaintime - DHHookLoop.TimeRemain) / 60f);
                        DHMain.m_promptManager.AddPrompt(string.Format(Localization.GetValue("USE_SANDGLASS_SUCC_HINTS"),remain_minute));
                        DHHookLoop.UpdateRemainTime(sandGril.remaintime);
                        // The player argument is null, so only the bag is applied.
                        DHMain.playerFunction.BagPlayerListUpdate(sandGril.bag, null);
                    }
                    break;
                }
        }
	}

    /// <summary>
    /// Every message passes through all five handlers in turn. Each one acts only on its own
    /// message types, so the order matters only where two handlers share a type.
    /// </summary>
    private void GlobalNetWorkMsgProc(MsgNode node)
    {
		// The expand storage bag type has a case in both the hall handler and the bag handler, so
		// both run for it: the hall one updates the player and the bag one shows the popup.
		SystemModeNetworkMsgProc(node);
		LoginModelNetworkMsgProc(node);
		HallModelNetworkMsgProc(node);
		BagModelNetworkMsgProc(node);
		BattleModelNetworkMsgProc(node);
    }
    /// <summary>
    /// Only keys K and J are used, setting the default minimum and maximum attack through
    /// DHUtils.ParseInt; other keys are skipped, and a null parse result leaves both values.
    /// </summary>
    private void ParseProfesstionDetail(string str)
    {
        ArrayList itemSkillAttr = DHBagUtils.ParseCombatAttr(str);
        if (itemSkillAttr != null)
        {
            foreach (DHBagUtils.ItemRegexAttr attr in itemSkillAttr)
            {
                switch (attr.m_key)
                {
                    case "K":
                        DHPlayer.mStaDefaultMinAttack = DHUtils.ParseInt(attr.m_value);                        
                        break;
                    case "J":
                        DHPlayer.mStaDefaultMaxAttack = DHUtils.ParseInt(attr.m_value);
                        break;
                    default:
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Static and shared by all instances; it starts empty, and only InitItemAttrHT fills it.
    /// </summary>
    private static Dictionary<string, string> m_staItemAttrDict = new Dictionary<string, string>();
    /// <summary>
    /// Each key maps to a display format; the "{0}" entries expect one value. Add throws on a
    /// repeated key, so this must run only once per process.
    /// </summary>
    private void InitItemAttrHT()
    {
        m_staItemAttrDict.Add("S", "力量:+{0}");//力量
        m_staItemAttrDict.Add("D", "敏捷:+{0}");//敏捷
        m_staItemAttrDict.Add("I", "智力:+{0}");//智力
        m_staItemAttrDict.Add("V", "体能:+{0}");//体能
        m_staItemAttrDict.Add("A", "护甲:+{0}");//防御力
        m_staItemAttrDict.Add("R", "倍击率:+{0}%");//倍击率
        m_staItemAttrDict.Add("C", "暴击:+{0}%");//暴击率
        m_staItemAttrDict.Add("M", "暴击强度:+{0}%");//暴击强度
        m_staItemAttrDict.Add("G", "闪避:+{0}%");//闪避率
        m_staItemAttrDict.Add("F", "移动速度:+{0}%");//移动速度
        m_staItemAttrDict.Add("J", "最大伤害");//最大攻击
        m_staItemAttrDict.Add("K", "最小伤害");//最小攻击

        m_staItemAttrDict.Add("B", "减少CD");
        m_staItemAttrDict.Add("E", "寻魔");
        m_staItemAttrDict.Add("H", "HP上限");
        m_staItemAttrDict.Add("L", "增加经验");
        m_staItemAttrDict.Add("N", "增加金币");
        m_staItemAttrDict.Add("P", "吸血");
        m_staItemAttrDict.Add("Q", "插孔");
        m_staItemAttrDict.Add("Z", "未鉴定");
        m_staItemAttrDict.Add("WM", "立即孵化:{0}水晶");//立即孵化[宠物蛋属性]

        m_staItemAttrDict.Add("Y", "最大攻击段数");
    }

    #region of GameState
    private void InitGameState()
    {
        // The screen is kept on during play so the device does not sleep while the connection has
        // to stay alive.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }
    
    #endregion
    //重新登陆默认服务器
    public void LoginAutoSaveGameServer()
    {
        // Uses the default server restored by init or saved by SetDefaultServer; with none saved,
        // the IP is empty and the port 0.
        LoginGameServer(m_defaultServerIp, m_defaultServerPort);
    }
    //登陆选择的服务器
    public void LoginCurrGameSelectedGameServer()
    {
        // Reconnects to the server last passed to LoginGameServer.
        LoginGameServer(m_currLoginServerIp, m_currLoginServerPort);
    }

    /// <summary>
    /// This is static because the nested state callback class writes it without an instance, so
    /// there is one state for the whole process.
    /// </summary>
    private static TcpLcClient.NetworkStatus m_socketState = TcpLcClient.NetworkStatus.E_LC_NETWORK_STATE_IDLE;
    
    public void LoginGameServer(string ip, int port)
    {
        // The uid, server id and session id come from this object, while the channel, account
        // name, character identity and third-party uid come from DHAppInfo's game server info.
        Cmd.GlLoginReq loginReq = new Cmd.GlLoginReq();
        loginReq.uid = getUid();
        loginReq.version = SOFT_VERSION;
        loginReq.serverId = getServerId();
        loginReq.sessionId = getSessionId();
        loginReq.accountChannel = DHAppInfo.GetGameServerInfoInstance().accountChannel;
        loginReq.accountName = DHAppInfo.GetGameServerInfoInstance().accountName;
        loginReq.characterIdentity = DHAppInfo.GetGameServerInfoInstance().characterIdentity;
        loginReq.thirdPartyUid = DHAppInfo.GetGameServerInfoInstance().uid;
        m_currLoginServerIp = ip;
        m_currLoginServerPort = port;
        // The connection is opened before the login request is queued, so the request goes into
        // the new client's send queue and not the old one's.
        launchLcNetwork(ip, port, null);
        // The send goes through DHMain.App, so the request reaches the client just opened only
        // when DHMain.App is this instance.
        DHMain.App.SendNetworkMsg(MsgNode.E_CMD.E_LC_MSG_GL_LOGIN_REQ, loginReq);
    }

    public void UpdateCurrServerCharNum(bool isAdd)
    {
        // The server is found by name, so if two servers share a name only the first one changes.
        foreach (DH_GameServerListInfo info in m_serverListInfosArr)
        {
            if (info.m_name == m_defaultServerName)
            {
                //人数增加
                if (isAdd)
                {
                    info.m_charNum++;
                }
                else
                {
                    info.m_charNum--;
                }
                break;
            }
        }
    }

    //服务器是否维护中
    public bool ServerIsMaintaining(string ip, int port)
    {
        // Only an entry that matches both IP and port and is in E_MAINTAINING counts; a server
        // missing from the list is reported as not maintaining.
        for (int i = 0; i < m_serverListInfosArr.Count; i++)
        {
            DH_GameServerListInfo info = (DH_GameServerListInfo)m_serverListInfosArr[i];
            // ip.Equals throws if the IP is null, so a user with no saved default server must not
            // reach this.
            if (ip.Equals(info.m_ip) && port == info.m_port && info.m_state == (int)DH_GameServerListInfo.State.E_MAINTAINING)
            {
                return true;
            }
        }
        return false;
    }

    public bool DefaultServerIsMaintaining()
    {
        return ServerIsMaintaining(m_defaultServerIp, m_defaultServerPort);
    }

    //服务器公告
    public string GetServerBulletion(string ip, int port)
    {
        for (int i = 0; i < m_serverListInfosArr.Count; i++)
        {
            DH_GameServerListInfo info = (DH_GameServerListInfo)m_serverListInfosArr[i];
            if (ip.Equals(info.m_ip) && port == info.m_port)
            {
                // The first entry matching IP and port wins, and its bulletin is returned as
                // stored.
                return info.m_Bulletion;
            }
        }
        // An unknown server gives an empty text, not null.
        return string.Empty;
    }

    public string GetDefaultServerBulletion()
    {
        return GetServerBulletion(m_defaultServerIp, m_defaultServerPort);
    }

    /// <summary>
    /// The ID is only saved; the cached m_gcmRegisterID is read only in init, so the new value
    /// shows after the next start.
    /// </summary>
    public void SetGcmRegisterID(string regID)
    {
        PlayerPrefs.SetString("gcmRegisterID", regID);
    }

    #region network state process
    /// <summary>
    /// The old connection is always closed first, so the null check below always passes and a new
    /// client is created on every call.
    /// </summary>
    public void launchLcNetwork(string ip, int port, TcpLcStateNotifyCallBack callBack)
    {
        CloseLcNetwork ();

        if (null == m_tcpLc)
        {
            // The state is reset before the new client exists, so an error left from the old
            // connection is not reported for the new one.
            m_socketState = TcpLcClient.NetworkStatus.E_LC_NETWORK_STATE_IDLE;
            m_tcpLc = new TcpLcClient();
            // The notifier writes the static m_socketState, which netWorkLoop and TcpLcCheck read
            // every frame.
            m_tcpLc.setStateCB(new MyTcpLcStateNotify());
            m_tcpLc.login(ip, port);
            mNetworkDuration = 0f;
            mHeartBeatTimeElapsed = 0f;
            // The clocks restart after the login call, so connection time counts from here.
            mLastNetMsgTime = Time.time;
        }
        // The callback is stored but nothing in this class calls it; states reach m_socketState
        // through MyTcpLcStateNotify.
        m_tcpLcStateCB = callBack;
    }

    public void CloseLcNetwork()
    {
        // With no client this does nothing. m_socketState is left as it is; the timeout path in
        // netWorkLoop sets it to idle itself, and launchLcNetwork resets it before a new client.
        if (m_tcpLc != null)
        {
            m_tcpLc.ForceToClose();
            m_tcpLc = null;
            mNetworkDuration = 0f;
            mHeartBeatTimeElapsed = 0f;
            mLastNetMsgTime = Time.time;
        }
    }
    /// <summary>
    /// mIsNetworkFail makes the offline and failed dialogs show once, and it is never cleared in
    /// this class, so after the first failure neither dialog opens again unless other code resets
    /// the flag.
    /// </summary>
    public void OpenNetworkOfflineDialog()
    {
        if (!mIsNetworkFail)
        {
            // Besides the dialog, the waiting window is closed and the hook loop stopped; the
            // failed-login variant below does the same with a different text.
            DHUtils.CloseHalfWaitingWindow();
            Debug.LogError("OpenNetworkOfflineDialog");
            DHUtils.OpenQueryWindow(DHMain.GetGameObject(), "LcNetworkFailedProc",
                "", Localization.instance.Get("NETWORK_TIP_OFFLINE"), true);
            DHHookLoop.StopHookLoop();
            mIsNetworkFail = true;
        }
    }
    public void OpenNetworkFailedDialog()
    {
        if (!mIsNetworkFail)
        {
            DHUtils.CloseHalfWaitingWindow();
            Debug.LogError("OpenNetworkFailedDialog");
            DHUtils.OpenQueryWindow(DHMain.GetGameObject(), "LcNetworkFailedProc",
                "", Localization.instance.Get("LOGIN_TIP_NETWORK_FAILED"), true);
            DHHookLoop.StopHookLoop();
            mIsNetworkFail = true;
        }
    }

    /// <summary>
    /// Every notifier writes the same static field, so reports from any client, old or new, land in
    /// the one state that netWorkLoop and TcpLcCheck read.
    /// </summary>
    public class MyTcpLcStateNotify : TcpLcClient.NetworkStateCB
    {
        public void networkStateNotify(TcpLcClient.NetworkStatus state)
        {
            DHAppManager.m_socketState = state;
        }
    }
    #endregion

    /// <summary>
    /// One entry of the server list. Its fields are public, and some also have getters and setters;
    /// m_charNum is changed by UpdateCurrServerCharNum, and m_state is compared with
    /// State.E_MAINTAINING.
    /// </summary>
    public class DH_GameServerListInfo
    {
        public string m_name;
        public string m_ip;
        public int m_port;
        public int m_state;
        public int m_rate;
        public int m_default;
        public int m_new;
        public int m_recommend;
        public int m_hot;
        public int m_charNum;
        public int m_id;
        public string m_Bulletion;

        /// <summary>
        /// Port and state start at 0, so an entry with no data never matches the maintenance state
        /// 4.
        /// </summary>
        public DH_GameServerListInfo()
        {
            m_port = 0;
            m_state = 0;
            m_default = 0;
        }

        public void setName(string name)
        {
            m_name = name;
        }
        public string getName()
        {
            return m_name;
        }

        public void setIP(string ip)
        {
            m_ip = ip;
        }
        public string getIP()
        {
            return m_ip;
        }

        public void setPort(int port)
        {
            m_port = port;
        }
        public int getPort()
        {
            return m_port;
        }

        public void setState(int state)
        {
            m_state = state;
        }
        public int getState()
        {
            return m_state;
        }

        public void setRate(int rate)
        {
            m_rate = rate;
        }
        public int getRate()
        {
            return m_rate;
        }

        public void setDefault(int value)
        {
            m_default = value;
        }
        public int getDefault()
        {
            return m_default;
        }

        /// <summary>
        /// m_state holds these values as plain ints; only E_MAINTAINING is compared against in this
        /// file.
        /// </summary>
        public enum State
        {
            E_NONE = 0,
            E_NORMAL = 1,
            E_MAINTAINING = 4,
            E_MAX = 5,
        }
    }

    int m_httpRequestNum = 0;
    /// <summary>
    /// Pending HTTP requests, polled by httpCheck on every Update and removed once they finish,
    /// fail or are flagged.
    /// </summary>
    private List<HttpInterface> m_https = new List<HttpInterface>();
    /// <summary>
    /// Connects one Http object to the manager: the Http layer reports states through
    /// httpStateNotify, and httpCheck later reads m_httpState and calls finish or failed.
    /// </summary>
    public class HttpInterface : Http.HttpStateCB
    {
        /// <summary>
        /// Set by clearHttpRequest; a flagged request is dropped at the next httpCheck without its
        /// callback.
        /// </summary>
        public bool m_removed;

        /// <summary>
        /// Taken from m_httpRequestNum when the request is made.
        /// </summary>
        public int requestID;

        private HttpDoneCallback m_httpCallback;

        private Http m_http = new Http();
        private byte[] m_httpData;

        public Http.HttpState m_httpState;

        public HttpDoneCallback HttpCallBack
        {
            set
            {
                m_httpCallback = value;
            }
        }

        public void httpStateNotify(Http.HttpState state)
        {
            // The body is fetched only on finish, so on error m_httpData stays null, and failed()
            // passes null as well.
            if (state == Http.HttpState.E_HTTP_STATE_DOWNLOAD_FINISHED)
            {
                m_httpData = m_http.getHttpData();                         
            }

            m_httpState = state;
        }

        /// <summary>
        /// Gives the callback the stored body together with the finished state.
        /// </summary>
        public void finish()
        {
            m_httpCallback(m_httpData, m_httpState);            
        }

        public void failed()
        {
            // Null is passed as the body, whatever was downloaded.
            m_httpCallback(null, m_httpState);
        }

        public void request(string url, string postData)
        {
            // A null or empty postData sends a GET request, and anything else sends a POST.
            if (!string.IsNullOrEmpty(postData))
            {
                m_http.httpPostRequest(url, this, postData);
            }
            else
            {
                m_http.httpRequest(url, this);
            }
        }
    }

    /// <summary>
    /// 使用http get/post方式向服务器请求, 通过回调函数获取服务器数据
    /// </summary>
    /// <param name="url">Url.</param>
    /// <param name="callback">Callback.</param>
    public void httpRequest(string url, HttpDoneCallback callback, string postData)
    {
        // The request ID is the count of pending requests, not a unique number, so two requests
        // can get the same ID after others finish.
        m_httpRequestNum++;
        HttpInterface httpI = new HttpInterface();
        httpI.HttpCallBack = callback;
        httpI.requestID = m_httpRequestNum;
        m_https.Add(httpI);

        // The request is already in m_https before it starts, so a state reported at once is still
        // seen by the next httpCheck.
        httpI.request(url, postData);
    }

    public void httpRequest(string url, HttpDoneCallback callback)
    {
        // The empty post body makes this a GET request.
        httpRequest(url, callback, string.Empty);
    }

    /// <summary>
    /// Requests that finished or failed are collected first and removed after the loop, because
    /// removing from m_https while iterating it would throw.
    /// </summary>
    private void httpCheck()
    {
        List<HttpInterface> httpIs = new List<HttpInterface>();
        foreach (HttpInterface httpI in m_https)
        {
            // Requests flagged by clearHttpRequest are dropped without calling back, so a callback
            // from a scene that was left never runs.
            if (httpI.m_removed)
            {
                httpIs.Add(httpI);
            }
            else if (httpI.m_httpState == Http.HttpState.E_HTTP_STATE_DOWNLOAD_FINISHED)
            {
                // The callback runs inside Update, after netWorkLoop has handled that frame's
                // messages.
                httpI.finish();
                httpIs.Add(httpI);
            }
            else if (httpI.m_httpState == Http.HttpState.E_HTTP_STATE_ERROR)
            {
                httpI.failed();
                httpIs.Add(httpI);
            }
        }

        foreach (HttpInterface httpI in httpIs)
        {
            m_https.Remove(httpI);
            // The counter goes down once per removed request, but clearHttpRequest already set it
            // to 0, so after a scene change it can go below zero until the flagged requests are
            // gone.
            m_httpRequestNum--;
        }
        httpIs.Clear();
    }

    /// <summary>
    /// This only flags requests; they stay in m_https until the next httpCheck removes them.
    /// </summary>
    public void clearHttpRequest()
    {
        foreach (HttpInterface httpI in m_https)
        {
            httpI.m_removed = true;
        }
        m_httpRequestNum = 0;
    }

    #region convert
    public static byte[] StreamToBytes(System.IO.Stream stream)
    {
        // The whole stream is copied from its start and the position is set back to 0, so the
        // caller can read it again. A single Read may return fewer bytes than the length.
        byte[] bytes = new byte[stream.Length];
        stream.Seek(0, System.IO.SeekOrigin.Begin);
        stream.Read(bytes, 0, (int)stream.Length);
        stream.Seek(0, System.IO.SeekOrigin.Begin);
        return bytes;
    }
    
    /// <summary>
    /// A MemoryStream built over a given array uses that array as its store, so later changes to
    /// the bytes show through the stream, and the stream cannot grow.
    /// </summary>
    public static Stream BytesToStream(byte[] bytes)
    {
        MemoryStream ms = new MemoryStream(bytes);
        return ms;
    }       
    #endregion    
    
    #region protoBuf
    /// <summary>
    /// ms.ToArray would give the same bytes. All messages share one serializer, m_builder.
    /// </summary>
    public static byte[] ProtoBufSerialize<T>(T protobuf)
    {
        MemoryStream ms = new MemoryStream();
        m_builder.Serialize(ms, protobuf);
        byte[] buffer = new byte[ms.Length];
        ms.Seek(0, SeekOrigin.Begin);
        ms.Read(buffer, 0, (int)ms.Length);
        return buffer;
    }
    
    /// <summary>
    /// The message is filled in place on the given instance, using its runtime type, so the caller
    /// keeps its own object.
    /// </summary>
    public static void ProtoBufDeserialize<T>(T instance, byte[] bytes)
    {
        // The bytes are wrapped without a copy, and only the instance's runtime type is used, not
        // T.
        MemoryStream ms = new MemoryStream(bytes);
        Type thisObjectType = instance.GetType();
        m_builder.Deserialize(ms, instance, thisObjectType);
    }

    /// <summary>
    /// Static fields are set in text order, so a static method called from an earlier static field
    /// initializer could see m_builder as null.
    /// </summary>
    private static CmdSerializer m_builder = new CmdSerializer();

    /// <summary>
    /// Returns true for any input and changes nothing.
    /// </summary>
    public bool BagItemListSwap(Cmd.BagItem srcItem, Cmd.BagItem destItem)
    {
        return true;
    }
    

    #endregion

}

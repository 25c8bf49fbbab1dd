/*
 * Collects account and device details into two cached objects for login and game-server requests.
 * Each getter creates its object on the first call. On every call it then copies the current game
 * key, user name and user id from OP_ADBaseRechargeMgr into it, so callers share one instance
 * whose account fields stay current. The login object also takes hardware, screen and language
 * data from Unity's SystemInfo and Screen once, when it is built. AppstoreScoreProc separately
 * counts launches in PlayerPrefs to raise a one-time flag for a rating popup.
 */
using UnityEngine;

public class DHAppInfo 
{
    /// <summary>
    /// Used as the starting accountChannel of both LoginServerInfo and GameServerInfo; as a const
    /// its value is fixed at compile time.
    /// </summary>
    public const string mAccountChannel = "gv_ad_google";
    /// <summary>
    /// Built lazily by GetLoginServerInfoInstance and shared by every caller; it is never reset, so
    /// most device fields keep the values read when it was first built.
    /// </summary>
    private static LoginServerInfo mLoginInfo = null;
    public static LoginServerInfo GetLoginServerInfoInstance()
    {
        if (mLoginInfo == null)
        {
            mLoginInfo = new LoginServerInfo();
        }
		
		// Account fields are overwritten on every call, not only on creation, so the shared
		// instance picks up a changed login.
		mLoginInfo.characterIdentity = OP_ADBaseRechargeMgr.GetGameKey();
		mLoginInfo.accountName = OP_ADBaseRechargeMgr.GetUserName();
		mLoginInfo.uid = OP_ADBaseRechargeMgr.GetUserId();		
        // The versions are refreshed here as well, so later changes to these DHAppManager fields
        // reach the cached object and don't stay at the values the constructor copied.
        mLoginInfo.resourceVersion = DHAppManager.mStaResourceVer;
        mLoginInfo.mapVersion = DHAppManager.mStaIMapResourceVer;
        return mLoginInfo;
    }
    /// <summary>
    /// Every field is a string; numeric SystemInfo and Screen values are stored through ToString.
    /// </summary>
    public class LoginServerInfo
    {
        public string characterIdentity = "1";
        public string devicePlatform = "";
        public string deviceOsVersion = "";
        public string deviceResolution = "";
        public string imei = "";
        public string udid = "";
        public string mac = "";
        public string ua = "";
        public string clientVersion = DHAppManager.SOFT_VERSION;
        public string accountName = "";
        public string accountChannel = mAccountChannel ;
		public string uid = "";
        public string email = "";
        public string msisdn = "";
        public string idfa = "";
        public string deviceUniqueID = "";
        public string supportLang = "";
        public string currentLang = "";
		public string resourceVersion = "";
		public string mapVersion = "";
        public string deviceModel = "";
        public string deviceName = "";
        public string deviceUniqueIdentifier = "";
        public string graphicsDeviceID = "";
        public string graphicsDeviceName = "";
        public string graphicsDeviceVendorID = "";
        public string graphicsDeviceVendor = "";
        public string graphicsDeviceVersion = "";
        public string graphicsMemorySize = "";
        public string graphicsPixelFillrate = "";
        public string graphicsShaderLevel = "";
        public string processorCount = "";
        public string systemMemorySize = "";
        public string dpi = "";
        /// <summary>
        /// Field initializers run before this body, so characterIdentity stays "1" until
        /// GetLoginServerInfoInstance overwrites it.
        /// </summary>
        public LoginServerInfo()        
        {
            
            imei = DHAppInfo.GetImei();
            udid = DHAppInfo.GetUdid();
            mac = DHAppInfo.GetMac();
            ua = DHAppInfo.GetUa();
            idfa = DHAppInfo.GetIdfa();
            devicePlatform = DHAppInfo.GetDevicePlatform();
            deviceOsVersion = DHAppInfo.GetDeviceOsVersion();

            // Width, an uppercase X, then height; for example a 1920 by 1080 screen gives
            // 1920X1080.
            deviceResolution = string.Format("{0}X{1}", Screen.width, Screen.height) ;
            // supportLang is a fixed value, while currentLang follows DHAppManager at construction
            // time.
            supportLang = "zh";
            currentLang = DHAppManager.mStaCurrentLang;
            resourceVersion = DHAppManager.mStaResourceVer;
            mapVersion = DHAppManager.mStaIMapResourceVer;
            deviceModel = SystemInfo.deviceModel;
            deviceName = SystemInfo.deviceName;
            deviceUniqueIdentifier = SystemInfo.deviceUniqueIdentifier;
            graphicsDeviceID = SystemInfo.graphicsDeviceID.ToString();
            graphicsDeviceID = SystemInfo.graphicsDeviceID.ToString();
            graphicsDeviceName = SystemInfo.graphicsDeviceName;
            graphicsDeviceVendorID = SystemInfo.graphicsDeviceVendorID.ToString();
            graphicsDeviceVendor = SystemInfo.graphicsDeviceVendor;
            graphicsDeviceVersion = SystemInfo.graphicsDeviceVersion;
            graphicsMemorySize = SystemInfo.graphicsMemorySize.ToString();
            graphicsPixelFillrate = SystemInfo.graphicsPixelFillrate.ToString();
            graphicsShaderLevel = SystemInfo.graphicsShaderLevel.ToString();
            processorCount = SystemInfo.processorCount.ToString();
            systemMemorySize = SystemInfo.systemMemorySize.ToString();
            dpi = Screen.dpi.ToString();
        }
    }
    /// <summary>
    /// Static reference fields default to null, so the lazy check below works without an explicit
    /// initializer.
    /// </summary>
    private static GameServerInfo mGameInfo;
    public static GameServerInfo GetGameServerInfoInstance()
    {
        if (mGameInfo == null)
        {
            mGameInfo = new GameServerInfo();
        }
        // The constructor already set these on creation; setting them again keeps the cached
        // instance in step with the current account on later calls.
        mGameInfo.characterIdentity = OP_ADBaseRechargeMgr.GetGameKey();
		mGameInfo.accountName = OP_ADBaseRechargeMgr.GetUserName();
		mGameInfo.uid = OP_ADBaseRechargeMgr.GetUserId();	
        return mGameInfo;
    }
    public class GameServerInfo
    {
        public string characterIdentity = "1";
        public string clientVersion = "";
        public string accountName = "";
        public string accountChannel = "";
        public string uid = "";
        /// <summary>
        /// Fills every field from current sources, so a new instance is complete even before the
        /// getter refreshes the account fields.
        /// </summary>
        public GameServerInfo()
        {
            characterIdentity = OP_ADBaseRechargeMgr.GetGameKey();
            accountName = OP_ADBaseRechargeMgr.GetUserName();
            uid = OP_ADBaseRechargeMgr.GetUserId() ;
            clientVersion = DHAppManager.SOFT_VERSION;
            accountChannel = mAccountChannel ;
        }
    }
    /// <summary>
    /// Returns an empty string, so devicePlatform stays empty; GetDeviceOsVersion, GetUdid, GetUa
    /// and GetIdfa behave the same way.
    /// </summary>
    public static string GetDevicePlatform()
    {        
        return "";
    }
    public static string GetDeviceOsVersion()
    {        
        return "";
    }
    public static string GetImei()
    {
		return OP_ADBaseRechargeMgr.GetImei();
    }
    public static string GetUdid()
    {        
        return "";
    }
    public static string GetMac()
    {
		return OP_ADBaseRechargeMgr.GetMac();
    }
    public static string GetUa()
    {        
        return "";
    }
    public static string GetIdfa()
    {
        return "";
    }

    /// <summary>
    /// Set true by AppstoreScoreProc at most once while the ScorePopupFlag pref stays saved;
    /// nothing here clears it.
    /// </summary>
    public static bool mStaCanShowScorePopup = false;
    /// <summary>
    /// Each call counts one launch and reads the stored count before adding to it. Missing
    /// PlayerPrefs keys read as 0, so the flag trips on the sixth call. Example: stored count 5 and
    /// flag 0 set mStaCanShowScorePopup true, save the flag as 1 and save the count as 6.
    /// </summary>
    public static void AppstoreScoreProc()
    {
        int LaunchCount = 0;
        int ScorePopupFlag = 0;


        LaunchCount = PlayerPrefs.GetInt("LaunchCount");
        ScorePopupFlag = PlayerPrefs.GetInt("ScorePopupFlag");
        Debug.Log(string.Format("AppstoreScoreProc, launchCount={0}, havePopup={1}", LaunchCount, ScorePopupFlag ));

        if (LaunchCount == 5 && ScorePopupFlag == 0)
        {
            PlayerPrefs.SetInt("ScorePopupFlag", 1) ;
            mStaCanShowScorePopup = true;
        }

        LaunchCount++;

        // The count keeps growing past 5, so only the exact value 5 together with a zero flag can
        // trigger the popup.
        PlayerPrefs.SetInt("LaunchCount", LaunchCount) ;
        
    }
}

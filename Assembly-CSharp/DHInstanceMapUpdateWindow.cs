/*
 * Drives a download window for map resources. Start asks the resource server for a file list by
 * HTTP. When the reply looks like that list, SetInfo hands it to a DownloadMgr and then polls
 * DownloadMgr's static status and byte counters once a second. On finish, the new resource version
 * is saved and the finish callback runs. On failure, or when the player closes the window, a query
 * window is shown whose confirm action destroys this object.
 */
using UnityEngine;

public class DHInstanceMapUpdateWindow : MonoBehaviour
{
    public delegate void OnUpdateFinished();

    public UILabel mTotalLabel;

    public UILabel mSpeedLabel;

    public UILabel mCurrPercentLabel;

    public UISlider mSlider;

    public GameObject mUpdatePanel;

    public GameObject mCloseBtn;

    public GameObject mCancelBtn;

    /// <summary>
    /// Only SetInfo uses this instance; progress is read from DownloadMgr's static fields.
    /// </summary>
    private DownloadMgr mDLoadMgr = new DownloadMgr();

    /// <summary>
    /// Base URL for the list request; it is static, so it must be set before any window's Start
    /// runs.
    /// </summary>
    public static string mStaUpdateImapResUrl = string.Empty;

    /// <summary>
    /// Sent as needVersion in the request; DHInstanceUtils assigns it right after instantiating,
    /// which is before Start runs.
    /// </summary>
    public string mDownloadFIleVer = string.Empty;

    /// <summary>
    /// Total download size in megabytes, computed once in SetInfo.
    /// </summary>
    private float mTotalLen;

    [HideInInspector]
    public OnUpdateFinished mOnUpdateFinished;

    [HideInInspector]
    public OnUpdateFinished mOnUpdateFailed;

    /// <summary>
    /// Byte count seen at the previous poll, used for the speed figure; zero means no poll has
    /// happened yet.
    /// </summary>
    private long mLastAlreadyRecvedLen;

    private void Start()
    {
        DHUtils.SetUIButtonMessageCB(base.gameObject, mCloseBtn, "CloseWithQueryWindow");
        DHUtils.SetUIButtonMessageCB(base.gameObject, mCancelBtn, "CloseWithQueryWindow");
        DHUtils.SetButtonSoundName(mCloseBtn, "click2");
        DHUtils.SetButtonSoundName(mCancelBtn, "click2");
        // The waiting window stays up until a reply arrives or the update panel opens, and it is
        // given CloseWithoutQueryWindow as its callback.
        DHUtils.OpenHalfWaitingWindow(string.Empty, CloseWithoutQueryWindow, 10f);
        string login_info = DHUtils.JsonSerialize(DHAppInfo.GetLoginServerInfoInstance());
        // The serialized login server info travels with the request; the reply goes to
        // ResourceServerResponse.
        DHMain.App.httpRequest(string.Format("{0}?ver={1}&needVersion={2}&account_channel={3}", mStaUpdateImapResUrl, DHAppManager.mStaIMapResourceVer, mDownloadFIleVer, "gv_ad_google"), ResourceServerResponse, login_info);
    }

    private void OnDisable()
    {
        // Stops the once-a-second UpdateInfo poll and raises DownloadMgr's static quit flag, so
        // closing or destroying the window also ends the download.
        CancelInvoke();
        DownloadMgr.mStaForceToQuit = true;
    }

    public void SetInfo(string xmlData)
    {
        mDLoadMgr.Main(xmlData);
        // For example, 5242880 total bytes become 5.0 MB here.
        mTotalLen = (float)DownloadMgr.mStaTotalBytes / 1048576f;
        // Runs once immediately so the labels fill in before the first repeat, which comes one
        // second later.
        UpdateInfo();
        InvokeRepeating("UpdateInfo", 1f, 1f);
    }

    private void UpdateDownloadProgress()
    {
        float recvedMB = 0f;
        float progress = 0f;
        // On the first poll the previous count is set to the current one, so the first speed shown
        // is 0.
        if (mLastAlreadyRecvedLen == 0)
        {
            mLastAlreadyRecvedLen = DownloadMgr.mStaAlreadyRecvedLen;
        }
        recvedMB = (float)DownloadMgr.mStaAlreadyRecvedLen / 1048576f;
        mTotalLabel.text = string.Format("{0:#0.##}/{1:#0.##}MB", recvedMB, mTotalLen);
        // Polls are one second apart, so the byte difference divided by 1024 gives KB per second;
        // for example, 204800 new bytes show as 200KB/S.
        mSpeedLabel.text = string.Format("{0:#0.#}KB/S", (float)(DownloadMgr.mStaAlreadyRecvedLen - mLastAlreadyRecvedLen) / 1024f);
        mLastAlreadyRecvedLen = DownloadMgr.mStaAlreadyRecvedLen;
        // Guards against dividing by a zero total; with no total the slider is left alone and the
        // label shows 0%.
        if (DownloadMgr.mStaTotalBytes > 0)
        {
            // For example, 2621440 of 5242880 bytes gives 0.5, and the label shows 50.
            progress = (float)DownloadMgr.mStaAlreadyRecvedLen / ((float)DownloadMgr.mStaTotalBytes * 1f);
            mSlider.sliderValue = progress;
        }
        mCurrPercentLabel.text = string.Format(Localization.GetValue("UPDATING_PERCENTAGE"), (int)(progress * 100f));
    }

    private void UpdateUnzipProgress()
    {
        mCurrPercentLabel.text = string.Format(Localization.GetValue("NOW_OPTIMIZE_RESOURCE_1"));
        // The unzip percent is scaled from 0–100 to the slider's 0–1 range; for example, 40
        // becomes 0.4.
        mSlider.sliderValue = (float)DownloadMgr.mStaUnzipPercent * 0.01f;
    }

    /// <summary>
    /// Called by InvokeRepeating, so it looks up the status on each tick; any state not listed here
    /// is treated as downloading.
    /// </summary>
    private void UpdateInfo()
    {
        if (DownloadMgr.mStaStatus == DownloadMgr.State.E_DOWNLOAD_FINISHED)
        {
            // Refreshes the labels one last time so they show the final totals before the finish
            // dialog opens.
            UpdateDownloadProgress();
            DownloadFinished();
        }
        else if (DownloadMgr.mStaStatus == DownloadMgr.State.E_DOWNLOAD_ERROR)
        {
            DownloadFailed(Localization.GetValue("UPDATE_MAP_RESOURCE_FAILED"));
        }
        else if (DownloadMgr.mStaStatus == DownloadMgr.State.E_UNZIP_FAILED)
        {
            DownloadFailed(Localization.GetValue("INSTALL_FAILED_NO_STORAGE"));
        }
        else if (DownloadMgr.mStaStatus == DownloadMgr.State.E_UNZIP_NOW)
        {
            UpdateUnzipProgress();
        }
        else
        {
            UpdateDownloadProgress();
        }
    }

    private void CloseWithoutQueryWindow()
    {
        DHUtils.CloseQueryWindow();
        Object.Destroy(base.gameObject);
    }

    /// <summary>
    /// Asks for confirmation first; confirming calls CloseWithoutQueryWindow by name.
    /// </summary>
    private void CloseWithQueryWindow()
    {
        DHUtils.OpenQueryWindow(base.gameObject, "CloseWithoutQueryWindow", Localization.GetValue("TIP"), Localization.GetValue("UPDATE_MAP_RESOURCE_CANCEL"), false);
    }

    private void DownloadFinished()
    {
        CancelInvoke("UpdateInfo");
        DHUtils.CloseHalfWaitingWindow();
        // The version is stored and saved in PlayerPrefs before the callback runs, so the callback
        // already sees the new version.
        DHAppManager.mStaIMapResourceVer = DownloadMgr.mCurrResVer;
        PlayerPrefs.SetString("MapResourceVer1.2", DHAppManager.mStaIMapResourceVer);
        if (mOnUpdateFinished != null)
        {
            mOnUpdateFinished();
        }
        DHUtils.OpenQueryWindow(base.gameObject, "CloseWithoutQueryWindow", Localization.GetValue("TIP"), Localization.GetValue("UPDATE_MAP_RESOURCE_FINISHED"), true);
    }

    /// <summary>
    /// Stops polling so the failure dialog opens only once.
    /// </summary>
    private void DownloadFailed(string hints)
    {
        CancelInvoke("UpdateInfo");
        DHUtils.OpenQueryWindow(base.gameObject, "CloseWithoutQueryWindow", Localization.GetValue("TIP"), hints, true);
    }

    private void EnterUpdateResourcePanel(string data)
    {
        DHUtils.CloseHalfWaitingWindow();
        mUpdatePanel.SetActive(true);
        SetInfo(data);
    }

    /// <summary>
    /// A reply containing a file element goes on to the update panel. Any other non-empty reply
    /// counts as having no download URL. An empty reply does nothing, and every HTTP state other
    /// than finished shows a network error.
    /// </summary>
    private void ResourceServerResponse(byte[] data, Http.HttpState state)
    {
        if (state == Http.HttpState.E_HTTP_STATE_DOWNLOAD_FINISHED)
        {
            string response = global::System.Text.Encoding.UTF8.GetString(data);
            if (!string.IsNullOrEmpty(response))
            {
                if (response.Contains("<file"))
                {
                    EnterUpdateResourcePanel(response);
                }
                else
                {
                    DownloadFailed(Localization.GetValue("UPDATE_MAP_REOURCE_NO_URL"));
                }
            }
        }
        else
        {
            DHUtils.OpenCommonDialog(Localization.instance.Get("LOGIN_TIP_NETWORK_FAILED"));
        }
    }

    /// <summary>
    /// Walks root → resource → version → file and reads the file's name, src and size attributes. A
    /// missing attribute leaves that field at its default value, and a size that fails to parse
    /// stays 0.
    /// </summary>
    private UrlInfo GetResourceUrlInfo(string xmlData)
    {
        UrlInfo urlInfo = new UrlInfo();
        TBXML tBXML = new TBXML(xmlData);
        TBXML.TBXMLElement rootElement = tBXML.GetRootXMLElement();
        if (rootElement != null)
        {
            TBXML.TBXMLElement versionElement = tBXML.childElement("resource", rootElement);
            versionElement = tBXML.childElement("version", versionElement);
            if (versionElement != null)
            {
                TBXML.TBXMLElement fileElement = tBXML.childElement("file", versionElement);
                string text = tBXML.valueOfAttributeForElement("name", fileElement);
                if (text != null)
                {
                    // On Windows the name is joined to the data path with a backslash; on every
                    // other platform a forward slash is used.
                    if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer)
                    {
                        urlInfo.mFileName = string.Format("{0}\\{1}", DHAppManager.mStaDataPath, text);
                    }
                    else
                    {
                        urlInfo.mFileName = string.Format("{0}/{1}", DHAppManager.mStaDataPath, text);
                    }
                }
                text = tBXML.valueOfAttributeForElement("src", fileElement);
                if (text != null)
                {
                    urlInfo.mURL = text;
                }
                text = tBXML.valueOfAttributeForElement("size", fileElement);
                if (text != null)
                {
                    long result = 0L;
                    if (!string.IsNullOrEmpty(text))
                    {
                        long.TryParse(text, out result);
                    }
                    urlInfo.mFileSize = result;
                }
            }
        }
        return urlInfo;
    }

    private class UrlInfo
    {
        public long mFileSize;

        public string mFileName;

        public string mURL;
    }
}

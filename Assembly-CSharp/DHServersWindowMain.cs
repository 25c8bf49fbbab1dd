/*
 * Builds the server selection screen from the app's server list and starts a game-server login
 * when an entry is chosen. Start registers for network messages and picks the featured entries:
 * servers marked as default (m_default 1 or 2) take the top slots, and otherwise the first two
 * listed servers do. It then lists up to six servers, or every server once the all-servers button
 * is pressed. Login is static and forwards to the live instance. That instance keeps the chosen
 * server's details until a login-success message arrives, and then stores them as the app's
 * default server.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Only one window is expected at a time: mServersWindowMainSelf holds it from Awake until
/// OnDestroy, and the static Login depends on it.
/// </summary>
public class DHServersWindowMain : MonoBehaviour {
    public GameObject m_bindAccountDialog;

    public GameObject m_bindAccountButton;
    public GameObject m_changeAccountButton;
    public GameObject m_enterButton;

    public GameObject m_bindDialogBindButton;
    public GameObject m_bindDialogBackButton;

    public static bool mStaIsEnterFromCharWindow = false;
    public static DHServersWindowMain mServersWindowMainSelf = null;

    public DHServerItemControl mServerItem1= null;
    public DHServerItemControl mServerItem2 = null;

    public GameObject mCurrServerLabel;
    public GameObject mRecServerLabel;
    public GameObject m_AllServersBtn;
    public GameObject m_backButtonObj;

    public UIGrid mGridCS;
    public static bool isOpenFromCharacterWindow = false;

    public static bool mStaHadEnterServerSelectWindow = false;

    string mCurrLoginIp;
    int mCurrLoginPort;
    string mCurrLoginServerName;

    int mCurrServerId;
    bool haveDefaultServer = false;

    /// <summary>
    /// Holds the list items created by ShowServers, so that a later call can destroy them before it
    /// builds the list again.
    /// </summary>
    private List<GameObject> m_ServerGoList = new List<GameObject>();

    /// <summary>
    /// Hides both featured items until Start or ShowServers fills them. Button callbacks are given
    /// as strings that match the private methods Goback and ShowAllServers, so renaming either
    /// method means changing its string too.
    /// </summary>
    public void Awake()
    {

        mServerItem1.gameObject.SetActive(false);
        mServerItem2.gameObject.SetActive(false);

        HallWindowMain.m_bCanOpenStorageNow = false;
        mServersWindowMainSelf = this;


        DHUtils.SetUIButtonMessageCB(gameObject, m_backButtonObj, "Goback");
        DHUtils.SetButtonSoundName(m_backButtonObj, "click2");

        DHUtils.SetUIButtonMessageCB(gameObject, m_AllServersBtn, "ShowAllServers");
        DHUtils.SetButtonSoundName(m_AllServersBtn, "click1");
        mStaHadEnterServerSelectWindow = true;
    }

    public static string m_charSelectWindowScene = "charSelectWindow";
    private void Goback()
    {
        // The flag is cleared before the scene switch, so the next opening takes the login path
        // unless a caller sets it again.
        if(isOpenFromCharacterWindow == false)
        {
            DHMain.App.switchToSceneByAsync("loginWindow");
        }
        else
        {
            //从角色登录 -> 选择服务器 -> 回到角色列表
            isOpenFromCharacterWindow = false;
            DHMain.App.switchToSceneByAsync("charSelectWindow");
        }
    }

    void ClearAllServerItem()
    {
        // DestroyImmediate removes the old items at once rather than at the end of the frame, so
        // they are already gone when the rebuilt list is repositioned.
        foreach (GameObject go in m_ServerGoList)
            DestroyImmediate(go);

        m_ServerGoList.Clear();
    }

    /// <summary>
    /// Passes the full list size, so ShowServers lists every server. The button is then hidden
    /// because there is nothing more to show.
    /// </summary>
    void ShowAllServers()
    {
        ShowServers(DHMain.App.getServerListInfosArr().Count);
        m_AllServersBtn.SetActive(false);
    }

    /// <summary>
    /// serverTop must not exceed the list size, because the loop indexes arr directly. Each entry
    /// gets a fresh prefab item under ServersPanel, and mGridCS is asked to lay the items out again
    /// afterwards.
    /// </summary>
    void ShowServers(int serverTop)
    {
        ArrayList arr = DHMain.App.getServerListInfosArr();

        GameObject ServersPanel = GameObject.Find("ServersPanel");
        int i = 0;
        int iValidServerCounter = 0;

        // Clear all servers preset go
        ClearAllServerItem();

        for (int index = 0; index < serverTop; ++index )
        {
            DHAppManager.DH_GameServerListInfo info = (DHAppManager.DH_GameServerListInfo)arr[index];
            GameObject go = (GameObject)Instantiate(Resources.Load("Prefabs/CommonUI/ServerItemButton"));
            if (go != null)
            {
                // The index is zero-padded to five digits so that name order matches list order,
                // for example ServersItem00009 before ServersItem00010.
                go.name = string.Format("ServersItem{0:D5}", i);

                go.transform.parent = ServersPanel.transform;

                go.transform.localPosition = new Vector3(0, 0, -2);
                go.transform.localScale = new Vector3(1, 1, 1);

                DHServerItemControl serverItemControl = (DHServerItemControl)go.GetComponent(typeof(DHServerItemControl));
                SetServerItemControl(serverItemControl, info);
            }

            m_ServerGoList.Add(go);

            // When Start found no default server, the first two listed servers fill the featured
            // items, in list order.
            if (!haveDefaultServer)
            {
                // DEFAULT SERVER
                if (iValidServerCounter == 0)
                {
                    ++iValidServerCounter;

                    SetServerItemControl(mServerItem1, info);
                }
                else if (iValidServerCounter == 1)
                {
                    ++iValidServerCounter;
                    SetServerItemControl(mServerItem2, info);
                }
            }
            ++i;
        }

        mGridCS.repositionNow = true;
    }

    /// <summary>
    /// Unregisters the handler that init added and clears the static instance, so that a later
    /// Login call does nothing.
    /// </summary>
    public void OnDestroy()
    {
        Messenger.RemoveListener<MsgNode>("Network", netWorkMsgProc);
        mServersWindowMainSelf = null;
    }

    public void init()
    {
        Messenger.AddListener<MsgNode>("Network", netWorkMsgProc);
    }

    /// <summary>
    /// Copies the connection data onto the item and sets the state label. Later checks overwrite
    /// earlier ones, so the priority is maintenance, then new, then recommended, then hot. For
    /// example, an entry with m_hot 1 and m_new 1 shows SERVER_NEW. State 4 also makes the button
    /// unusable.
    /// </summary>
    private void SetServerItemControl(DHServerItemControl control, DHAppManager.DH_GameServerListInfo info )
    {
        control.gameObject.SetActive(true);
        control.mServerNameLabel.text = info.getName();
        control.ip = info.getIP();
        control.port = info.getPort();
        control.serverName = info.getName();
        control.serverId = info.m_id;

        control.mStateLabel.text = string.Empty;
        if (info.m_hot == 1)
        {
            control.mStateLabel.text = Localization.instance.Get("SERVER_HOT");
        }
        if (info.m_recommend == 1)
        {
            control.mStateLabel.text = Localization.instance.Get("SERVER_REC");
        }
        if (info.m_new == 1)
        {
            control.mStateLabel.text = Localization.instance.Get("SERVER_NEW");
        }
        if (info.m_state == 4)
        {
            DHUtils.SetUIImageButtonUsable(control.mButtonObj, false);
            control.mStateLabel.text = Localization.instance.Get("SERVER_MAINTAINING");
        }

        // A zero character count leaves the label blank instead of showing "0".
        if (info.m_charNum > 0)
        {
            control.mCharacterNumLabel.text = info.m_charNum.ToString();
        }
        else
        {
            control.mCharacterNumLabel.text = string.Empty;
        }
    }
	void Start () {
        init();

        GameObject ServersPanel = GameObject.Find("ServersPanel");
        if (ServersPanel != null)
        {
            ArrayList arr = DHMain.App.getServerListInfosArr();

            mCurrServerLabel.SetActive(false);
            // Counts servers marked 1 or 2 and stops at two. This count decides below whether the
            // second featured item is used.
            int iValidServerCounter = 0;
            foreach (DHAppManager.DH_GameServerListInfo info in arr)
            {
                if (info.m_default == 1 || info.m_default == 2)
                {
                    ++iValidServerCounter;

                    haveDefaultServer = true;
                    if (iValidServerCounter == 2)
                        break;
                }
            }
            // The second featured item is hidden when there is only one default server or only one
            // server in total.
            if (iValidServerCounter == 1 || arr.Count == 1)
            {

                mServerItem2.gameObject.SetActive(false);
            }

            // DEFAULT SERVER
            if (haveDefaultServer)
            {
                mRecServerLabel.SetActive(false);
                mCurrServerLabel.SetActive(true);
                foreach (DHAppManager.DH_GameServerListInfo info in arr)
                {
                    // With one default server, the first marked entry goes to item 1. With two,
                    // the entry marked 1 goes to item 1 and the entry marked 2 goes to item 2.
                    if (iValidServerCounter == 1)
                    {
                        if (info.m_default == 1 || info.m_default == 2)
                        {
                            SetServerItemControl(mServerItem1, info);
                            break;
                        }
                    }
                    else if (iValidServerCounter == 2)
                    {
                        if(info.m_default==1)
                        {
                            SetServerItemControl(mServerItem1, info);
                        }
                        else if(info.m_default==2)
                        {
                            SetServerItemControl(mServerItem2, info);
                        }
                    }
                }
            }

            // The list starts with at most six entries. For example, 10 servers show 6 and reveal
            // the all-servers button.
            if (arr.Count <= 6)
            {
                ShowServers(arr.Count);

                // 隐藏
                m_AllServersBtn.SetActive(false);
            }
            else
            {
                ShowServers(6);
                m_AllServersBtn.SetActive(true);
            }
        }
	}



    void Update()
    {

    }

    /// <summary>
    /// Shows or hides the bind, change-account and enter buttons together. Each one is skipped if
    /// it is unassigned.
    /// </summary>
    void setMainWindowButtonUsable(bool usable)
    {
        if (m_bindAccountButton != null)
        {
            m_bindAccountButton.SetActive(usable);
        }

        if (m_changeAccountButton != null)
        {
            m_changeAccountButton.SetActive(usable);
        }

        if (m_enterButton != null)
        {
            m_enterButton.SetActive(usable);
        }
    }

    /// <summary>
    /// Hides the main buttons while the bind dialog is open. exitBindAccountDialog restores them.
    /// </summary>
    public void popupBindAccountDialog()
    {
        setMainWindowButtonUsable(false);

        if (m_bindAccountDialog != null)
        {
            m_bindAccountDialog.SetActive(true);
        }
    }

    public void exitBindAccountDialog()
    {
        setMainWindowButtonUsable(true);

        if (m_bindAccountDialog != null)
        {
            m_bindAccountDialog.SetActive(false);
        }
    }

    /// <summary>
    /// On a network error the enter button is enabled again, so the player can retry.
    /// </summary>
    void TcpLcNotify(TcpLcClient.NetworkStatus state)
    {
        if (m_enterButton != null && state == TcpLcClient.NetworkStatus.E_LC_NETWORK_STATE_ERROR)
        {
            UIButton btn = m_enterButton.GetComponent<UIButton>();
            btn.isEnabled = true;
        }
    }

    /// <summary>
    /// Does nothing while no server window exists.
    /// </summary>
    public static void Login(string ip, int port, string serverName, int serverId)
    {
        if (mServersWindowMainSelf != null)
        {
            mServersWindowMainSelf.LoginInternal(ip, port, serverName, serverId);
        }
    }

    /// <summary>
    /// The connection details are stored before the login starts, because netWorkMsgProc reads them
    /// when the login-success message arrives.
    /// </summary>
    public void LoginInternal(string ip, int port, string serverName, int serverId)
    {
        mCurrLoginIp = ip;
        mCurrLoginPort = port;
        mCurrLoginServerName = serverName;
        mCurrServerId = serverId;

        DHMain.App.LoginGameServer(ip, port);
    }

    private void netWorkMsgProc(MsgNode node)
    {
        MsgNode.E_CMD cmd = (MsgNode.E_CMD)node.msgType;
        switch (cmd)
        {
            case MsgNode.E_CMD.E_LC_MESSAGE_TYPE_GL_LOGIN_SUCCESS:
                // Records the server that was just joined as the app's default.
                DHMain.App.SetDefaultServer(mCurrLoginIp, mCurrLoginPort, mCurrLoginServerName, mCurrServerId);

                //此时只登录了游戏服务器，未正式开始游戏进程
                break;
            
            case MsgNode.E_CMD.E_LC_MESSAGE_TYPE_GL_LOGIN_FAILED:
                break;
            default:
                break;
        }
    }
}

/*
 * Runs the world boss window. OnOpen or RefreshUI shows a waiting window and asks the server for
 * boss info, and network messages are passed on to the DHWorldBossData singleton. ShowRewardListUI
 * then opens the boss view, while OpenRank and ShowRewardDes switch to the damage ranking and
 * reward preview views. SetLayout draws whichever view windowType names, and CloseWindow steps
 * back one view (preview to ranking, ranking to boss) before it hides the root. When every window
 * is closed for battle, the window is pushed far back on z and reopened once the town scene loads
 * again. While it is open, a one-second repeating SetCountdown counts down each panel's start
 * time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Cmd;
using System.Text;

public class DHWorldBossWindow : MonoBehaviour
{
    public enum WindowType
    {
        BOSS = 1,
        REWARD = 2,
        DES = 3,
    }
    private const int RANKCOUNT = 10;
    public GameObject mCloseBtn;

    public GameObject root;

    DHWorldBossData data;

    public GameObject rewardPrefab;

    DHBattleHallUI hallUI;

    bool test = false;

    /// <summary>
    /// Set by CacheWindowIntoBattle when the window was open as a battle began; OnLevelWasLoaded
    /// reopens only while it is true, and InitOpenUI and WorldBossOver clear it.
    /// </summary>
    bool m_IsClosedWhenIntoBattle = false;
    /// <summary>
    /// Static open flag, set in InitOpenUI and cleared on every hide path and in OnDisable.
    /// </summary>
    public static bool m_staWorldBossOpened = false;

	public WorldBossDragPanel dragpanel;
    public UISprite windowTitle;
    public UISprite leftWing;
    public UISprite rightWing;

    private int currUIHeight = 0;

	public GameObject worldbossNode;
	public GameObject rankNode;
    public GameObject desNode;

    public UITable hurtRankItemTable;
	private List<HurtRankItem> lRankItems = new List<HurtRankItem>();

    private List<GameObject> lRewardObject = new List<GameObject>();

	public WorldBossRankBotton rankBotton;

    public DHRewardedReviewPanel rewardReviewPanel;

    public int n = 600;

    public GameObject btnDes;
    public GameObject btnCloseDes;
    public GameObject btnGetReward;

    /// <summary>
    /// Position InitOpenUI restores after CacheWindowIntoBattle has pushed the window back on z.
    /// </summary>
    Vector3 m_DefaultLocalPosition = Vector3.zero;

    WindowType windowType = WindowType.BOSS;

    public WorldBossRewardPanel rewardPanel;

    private float m_interval;

    int currentBossIndex = -1;

    void Awake()
    {
        DHUtils.SetUIButtonMessageCB(this.gameObject, mCloseBtn, "CloseWindow");
        DHUtils.SetUIButtonMessageCB(this.gameObject, btnDes, "ShowRewardDes");
        DHUtils.SetUIButtonMessageCB(this.gameObject, btnCloseDes, "CloseRewardDes");
        DHUtils.SetUIButtonMessageCB(this.gameObject, btnGetReward, "CloseWindow");

        // Awake runs before OnEnable, so this broadcast reaches other listeners but not this
        // window's own CacheWindowIntoBattle, which is not registered yet.
        Messenger.Broadcast("DELEGATE_NAME_CLOSE_ALL_WINDOW");
    }

    private void OnEnable()
    {
        Messenger.AddListener<MsgNode>("Network", NetworkMsgProc);
        // Marked permanent so the listener outlives the messenger's cleanup of ordinary listeners
        // and can still catch the close-all broadcast.
        Messenger.AddListener("DELEGATE_NAME_CLOSE_ALL_WINDOW", CacheWindowIntoBattle);
		Messenger.MarkAsPermanent("DELEGATE_NAME_CLOSE_ALL_WINDOW");
        Messenger.AddListener<int>("OpenRank", OpenRank);
        Messenger.MarkAsPermanent("OpenRank");

        // Registers this window with the data singleton so it can reach the live UI.
        DHWorldBossData.Instance.ui = this;

    }

    private List<int> tempList = new List<int>();


    private void OnDisable()
    {
        Messenger.RemoveListener<MsgNode>("Network", NetworkMsgProc);
        Messenger.RemoveListener("DELEGATE_NAME_CLOSE_ALL_WINDOW", CacheWindowIntoBattle);
        Messenger.RemoveListener<int>("OpenRank", OpenRank);

        // The cached boss data is dropped once the component is disabled, so the next open must
        // fetch it again.
        DHWorldBossData.Instance.ClearData();
        m_staWorldBossOpened = false;
    }

	void OnLevelWasLoaded(int level)
	{
        // Reopens only on returning to the town scene after a battle hid an open window; other
        // scene loads do nothing.
        if (DHMain.currentSceneType == DHSceneType.eTown && m_IsClosedWhenIntoBattle)
        {
			StartCoroutine(delayOnOpen());
        }
    }

	private IEnumerator delayOnOpen()
	{
        // Waits one frame after the scene load before resetting the default time and requesting
        // data again.
        yield return null;
        
        DHWorldBossData.Instance.SetDefualtTime();

		OnOpen();
	}

    public void OnOpen()
    {
        // Stops any running countdown before the request; InitOpenUI starts a new one, so the
        // timer never runs twice.
        CancelInvoke("SetCountdown");

        DHUtils.OpenHalfWaitingWindow(string.Empty, null, null, 15);

        DHMain.App.SendNetworkMsg(MsgNode.E_CMD.CMD_GET_BOSS_INFO_C, 0);

       
      
    }

    public void RefreshUI()
    {
        CancelInvoke("SetCountdown");
        DHUtils.OpenHalfWaitingWindow(string.Empty, null, null, 15);
        DHMain.App.SendNetworkMsg(MsgNode.E_CMD.CMD_GET_BOSS_INFO_C, 0);
    }


    private void ClearRewardList()
    {
        foreach (GameObject go in lRewardObject)
        {
            Destroy(go);
        }
        lRewardObject.Clear();
    }

    private void CreateRewardList(Cmd.WorldBossPanel panelData)
    {
   
	}
    private void InitRewardListUI()
    {
    
    }

    void ClearHurtRankItem()
    {
        // Items are only deactivated, not destroyed, so OpenRank can reuse them by index.
        if (lRankItems.Count > 0)
        {
            foreach (var rankItem in lRankItems)
            {
                rankItem.gameObject.SetActive(false);            
            }           
        }       
    }

	private void SetLayout()
	{
		// Each view sets its title sprite, spreads the wings to ±130, ±175 or ±220 on x, and turns
		// on exactly one of the boss, ranking and preview nodes.
		switch (windowType)
		{
			case WindowType.BOSS:				
				this.windowTitle.spriteName = "font_worldboss";
				this.windowTitle.MakePixelPerfect();
				this.leftWing.transform.localPosition = new Vector3(-130, this.leftWing.transform.localPosition.y, this.leftWing.transform.localPosition.z);
				this.rightWing.transform.localPosition = new Vector3(130, this.leftWing.transform.localPosition.y, this.leftWing.transform.localPosition.z);
				rankNode.SetActive(false);
				worldbossNode.SetActive(true);
                desNode.SetActive(false);
				break;
			case WindowType.REWARD:
				this.windowTitle.spriteName = "font_demage";
				this.windowTitle.MakePixelPerfect();
                this.leftWing.transform.localPosition = new Vector3(-175, this.leftWing.transform.localPosition.y, this.leftWing.transform.localPosition.z);
                this.rightWing.transform.localPosition = new Vector3(175, this.leftWing.transform.localPosition.y, this.leftWing.transform.localPosition.z);
				rankNode.SetActive(true);
				worldbossNode.SetActive(false);
                desNode.SetActive(false);
				SetRootHeightForReward(true);
				rankBotton.SetLayout();
				break;
            case WindowType.DES:
                this.windowTitle.spriteName = "rewarddes";
                this.windowTitle.MakePixelPerfect();
                this.leftWing.transform.localPosition = new Vector3(-220, this.leftWing.transform.localPosition.y, this.leftWing.transform.localPosition.z);
                this.rightWing.transform.localPosition = new Vector3(220, this.leftWing.transform.localPosition.y, this.leftWing.transform.localPosition.z);
                rankNode.SetActive(false);
                worldbossNode.SetActive(false);
                desNode.SetActive(true);
                SetRootHeightForReward(true);
                rewardPanel.SetLayout();
                break;
			default:
				break;
		}
	}

	private void SetRootHeightForReward(bool reward)
	{
       
	}

    #region ButtonEvent

    void CloseWindow()
    {
        // Does nothing while the root is hidden. In REWARD or DES it only steps back one view and
        // returns; only from BOSS does it hide the window.
        if (root.activeSelf)
        {
            if (windowType == WindowType.REWARD)
            {
                windowType = WindowType.BOSS;
                SetLayout();
                return;
            }
            else if (windowType == WindowType.DES)
            {
                windowType = WindowType.REWARD;
                SetLayout();
                return;
            }

            windowType = WindowType.BOSS;
            Messenger.Broadcast("HideTipControl");

            Messenger.Broadcast("WorldBossWindowClose");

            DHBattleMainPanel.instance.RecordCurrentCloseWindowType(HallWindowMain.E_BagWindow.E_WORLDBOSS);
            if (HallWindowMain.m_staBagInWitchWindow != HallWindowMain.E_BagWindow.HALL)
            {
                HallWindowMain.m_staBagInWitchWindow = HallWindowMain.E_BagWindow.HALL;
            }

            root.gameObject.SetActive(false);

            m_staWorldBossOpened = false;
        }
    }

    public void OnClose()
    {
        // Unlike CloseWindow, it resets to the boss layout first and then hides directly, with no
        // step back through views.
        windowType = WindowType.BOSS;
        SetLayout();
        if (root.activeSelf)
        {
            Messenger.Broadcast("HideTipControl");

            Messenger.Broadcast("WorldBossWindowClose");

            DHBattleMainPanel.instance.RecordCurrentCloseWindowType(HallWindowMain.E_BagWindow.E_WORLDBOSS);
            if (HallWindowMain.m_staBagInWitchWindow != HallWindowMain.E_BagWindow.HALL)
            {
                HallWindowMain.m_staBagInWitchWindow = HallWindowMain.E_BagWindow.HALL;
            }

            root.gameObject.SetActive(false);

            m_staWorldBossOpened = false;
        }
    }
    #endregion

    public void WorldBossOver()
    {
        // Clearing the flag first stops a later town scene load from reopening the window. If the
        // window is in REWARD or DES, the CloseWindow call only steps back one view.
        m_IsClosedWhenIntoBattle = false;
        CloseWindow();
    }

    private void NetworkMsgProc(MsgNode node)
    {
        DHWorldBossData.Instance.NetworkMsgProc(node);
    }

    public void OnCloseWhenIntoBattle()
    {

    }

    public void CacheWindowIntoBattle()
    {
        // Acts only if the window is visible, so a closed window is not reopened after the battle.
        if (!root.gameObject.activeSelf)
        {
            return;
        }

        m_IsClosedWhenIntoBattle = true;
        DHBattleMainPanel.instance.RecordCurrentCloseWindowType(HallWindowMain.E_BagWindow.E_WORLDBOSS);
        if (HallWindowMain.m_staBagInWitchWindow != HallWindowMain.E_BagWindow.HALL)
        {
            HallWindowMain.m_staBagInWitchWindow = HallWindowMain.E_BagWindow.HALL;
        }

        Messenger.Broadcast("WorldBossWindowClose");

        // Moves the window 50000 units back on z instead of deactivating it, so the root stays
        // active and OnDisable, which would clear the data, does not run.
        this.transform.localPosition = new Vector3(0, 0, this.transform.localPosition.z - 50000);
    }

   
    public void ShowRewardListUI(Cmd.WorldBossPanelData panelData)
    {
        // Opens the window in its current layout, then has the drag panel build one page per boss
        // panel in the data.
        InitOpenUI();

        dragpanel.ShowBossPanel(panelData.panel.Count);
        dragpanel.CreateDragContents(panelData);      				
    }

    void InitOpenUI()
    {
        SetLayout();

        UIRoot uiRoot = NGUITools.GetRoot(this.gameObject).GetComponent<UIRoot>();
        if (uiRoot != null)
        {
        }

        // Undoes the z push from CacheWindowIntoBattle when the window was already active or was
        // hidden for battle.
        if (root.gameObject.activeSelf || m_IsClosedWhenIntoBattle)
        {
            m_IsClosedWhenIntoBattle = false;
            this.transform.localPosition = m_DefaultLocalPosition;
        }

        root.gameObject.SetActive(true);
        m_staWorldBossOpened = true;
        // Calls SetCountdown after one second and then every second, until OnOpen or RefreshUI
        // cancels it.
        InvokeRepeating("SetCountdown", 1, 1);
        if (windowType == WindowType.BOSS)
        {
            dragpanel.ShowCurrentContent();
        }
        

        DHBattleMainPanel.instance.RecordCurrentIntoWindowType(HallWindowMain.E_BagWindow.E_WORLDBOSS);
        hallUI = DHBattleHallUI.shared();

        if (HallWindowMain.m_staBagInWitchWindow != HallWindowMain.E_BagWindow.E_WORLDBOSS)
        {
            HallWindowMain.m_staBagInWitchWindow = HallWindowMain.E_BagWindow.E_WORLDBOSS;
        }
    }

    #region 显示自己的排行榜
    public void ShowSelfRewardUI(Cmd.WorldBossPanelData panelData)
    {
  
    }

    void OnChallenge()
    {
    }

    /// <summary>
    /// 打开排行
    /// </summary>
	private void OpenRank(int index)
	{
        // Switches to the ranking view and fills it from the panel at index in the cached data.
        windowType = WindowType.REWARD;
        SetLayout();

        Cmd.WorldBossPanel panel = DHWorldBossData.Instance.m_panelData.panel[index];

		rankBotton.Init(index);
		
		if (DHWorldBossData.Instance.m_panelData != null)
		{
			ClearHurtRankItem();

		    GameObject newHurtRankItemObj = null;

	        for (int i = 0; i < panel.rewards.Count; i++)
	        {
				// Rows with rankBegin above zero go into the table; an entry with rankBegin of
				// zero or below is shown in the separate kill-boss row.
				if (panel.rewards[i].rankBegin > 0)
				{
					// Reuses the pooled item at the same position i as the reward when one exists;
					// otherwise a new item is loaded from Resources and joins the pool inside
					// SetRankItem.
					if (lRankItems.Count - 1 >= i)
	                {
						lRankItems[i].gameObject.SetActive(true);
						lRankItems[i].name = panel.rewards[i].rankBegin.ToString();
						SetRankItem(panel.rewards[i], lRankItems[i]);
					}
	                else
	                {
						newHurtRankItemObj = Instantiate(Resources.Load("Prefabs/WorldBoss/HurtRankItem")) as GameObject;
						newHurtRankItemObj.name = panel.rewards[i].rankBegin.ToString();

						newHurtRankItemObj.transform.parent = hurtRankItemTable.transform;
						newHurtRankItemObj.transform.localPosition = hurtRankItemTable.transform.localPosition;
						newHurtRankItemObj.transform.localScale = Vector3.one;
		                    
						HurtRankItem questItem = newHurtRankItemObj.GetComponent<HurtRankItem>();
						SetRankItem(panel.rewards[i], questItem);

	                }
				}
				else
				{
					rankBotton.killboss.SetActive(true);
					rankBotton.SetKillboss(panel.rewards[i].rankBegin, panel.rewards[i].player.name, panel.rewards[i].damage.ToString(), panel.rewards[i].damagePercent.ToString(), panel.rewards[i].rewards);		
				}
	            
	        }
			
			// The player's own row appears only if they did some damage.
			if (panel.myInfo.damage > 0)
			{
				rankBotton.myRank.SetActive(true);
				rankBotton.SetMyRank(panel.myInfo.rank.ToString(), panel.myInfo.player.name, panel.myInfo.damage.ToString(), panel.myInfo.damagePercent.ToString(), panel.myInfo.rewards);
			}
			
			// Lays the table out again after rows are shown, hidden or added.
			hurtRankItemTable.Reposition();
		}		
	}

    void SetRankItem(Cmd.WorldBossRewardPackage rewardData, HurtRankItem item)
    {
        StringBuilder reward = new StringBuilder();

        // Writes at most four rewards as "nameXamount ". Amounts of 10000 or more are divided by
        // 10000 and given the localized suffix, so 25000 becomes "X2.5" plus the suffix. Each
        // further reward adds one "…".
        int kv_amount = 0;
        foreach (var kv in rewardData.rewards) //奖励的
        {
            if (kv_amount < 4)
            {
                reward.Append(kv.name);
                if (kv.amount >= 10000)
                {
                    reward.Append(string.Format("X{0}{1} ", kv.amount / 10000f, Localization.GetValue("WORLDBOSS_NUM_WAN")));
                }
                else
                {
                    reward.Append(string.Format("X{0} ", kv.amount));
                }

                kv_amount += 1;
            }
            else
            {
                reward.Append("…");
            }
        }
        item.SetNameRankValue(rewardData.player.name, rewardData.rankBegin.ToString(), rewardData.damage.ToString(), rewardData.damagePercent.ToString(), reward.ToString(), rewardData.playerShow);

        // Adds the item to the pool only when it is not already there.
        if (!lRankItems.Contains(item))
        {
            lRankItems.Add(item);
        }
    }

    #endregion

    #region 奖励预览

    void ShowRewardDes()
    {
        windowType = WindowType.DES;
        SetLayout();

        WorldBossPanel panel = null;
        // A preview already cached for the drag panel's current activity is shown at once;
        // otherwise a waiting window opens and the panel is requested from the server.
        if (DHWorldBossData.Instance.mapRewardDes.TryGetValue(dragpanel.showRewardActivityId, out panel))
        {
            rewardPanel.ShowRewards(panel);
        }
        else
        {
            DHUtils.OpenHalfWaitingWindow(string.Empty, null, null, 15);
            WorldBossClientReq req = new WorldBossClientReq();
            req.instanceId = dragpanel.showRewardActivityId;
            req.persist = 0;
            DHMain.App.SendNetworkMsg(MsgNode.E_CMD.CMD_WORLD_BOSS_PANEL_C, req);
        }
        
    }

    public void RspShowRewardDes(Cmd.WorldBossPanel panel)
    {
        // Shows a preview panel handed in, the counterpart of the request sent by ShowRewardDes.
        rewardPanel.ShowRewards(panel);
    }

    void CloseRewardDes()
    {
        // Leaving the preview always returns to the ranking view.
        windowType = WindowType.REWARD;
        SetLayout();
    }
    #endregion 



    #region CloseWindow

    public void GetReward()
    {

    }
    #endregion
    void SetCountdown()
    {
		if (DHWorldBossData.Instance.m_panelData != null)
		{
			// Each second, every panel with time left has nextStartLeft lowered by one; panels
			// already at zero stay at zero.
			for (int i = 0; i < DHWorldBossData.Instance.m_panelData.panel.Count; ++i)
			{
				if (DHWorldBossData.Instance.m_panelData.panel[i].nextStartLeft > 0)
				{
					DHWorldBossData.Instance.m_panelData.panel[i].nextStartLeft--;
					
                    // The optional SetCountdonw delegate gets the instanceId of each panel that
                    // ticked, so its display can update.
                    if (DHWorldBossData.Instance.SetCountdonw != null)
                    {
                        DHWorldBossData.Instance.SetCountdonw(DHWorldBossData.Instance.m_panelData.panel[i].instanceId);
                    }					
				}
			}
		}
    }
}

/*
 * Runs the battle scene's main window, from entry to leaving. Awake registers the instance as Self
 * and caches the main panel. OnEnable subscribes the Messenger handlers and resets the per-battle
 * flags, and OnDisable removes those same handlers. Start calls init and tells the server the
 * scene was entered. In PK mode, initWithPK builds an AI opponent from cached character info, and
 * ReadyForPKStart puts both fighters back on opposite sides; Update holds the player in place
 * until the start notice arrives and rebuilds the boss if it goes missing. OnDestroy clears the
 * static mode flags and destroys pooled enemies, and BackToHall sends the player back to the last
 * town.
 */
using UnityEngine;
using System.Collections;
using Behave.Runtime;
using System.Collections.Generic;
using System;
using Cmd;
using DHScripts;

public partial class BattleWindowMain : MonoBehaviour {
    private const float m_CST_SEND_POS_TO_SEVER_DELAY = 0.3f;
    private const float _InvitedTimeOvertime = 10f;
    private const int MAX_PRELOAD_ENEMY_COUNT = 30;
    /// <summary>
    /// Holds CharacterItem entries for the player (added in init), the PK opponent and a rebuilt
    /// boss. It is a non-generic ArrayList, so readers cast each entry back to CharacterItem, and
    /// isBossInCharacerList scans it by tag.
    /// </summary>
    private ArrayList m_characerList = new ArrayList();
    public GameObject m_mainUiPanel;
	private GameObject m_winOrLostWindowPanel;
    public WinOrLostWindow m_rebornWindow;

    private List<DropItem> m_dropItemList = new List<DropItem>();
    private List<DropItem> m_validDropList = new List<DropItem>();

    public List<DropItem> DropList
    {
        get { return m_dropItemList; }
    }

	public Vector3 m_playerAppearPosition;
    public GameObject m_potionBtn;
    private BattleInitRebornInfo m_rebornInfo;
	private int m_rebornLimit = -1;
    public int RebornLimit
    {
        get { return m_rebornLimit; }
    }
    private int m_freeRebornLimit = -1;

    /// <summary>
    /// Set in Awake and set back to null in OnDestroy, so it is null whenever no battle window is
    /// alive.
    /// </summary>
    public static BattleWindowMain Self
    {
        get { return mSelf; }
    }
    private static BattleWindowMain mSelf = null;

    private Vector3 mInvalidPlace = new Vector3(-999, -999, -999);

    public DHScene m_scene = null;

    public bool m_isInitDone = false;

    private bool m_isLaunchFinish = false;

    private GameObject m_queryWindow = null;

    /// <summary>
    /// Static and shared by every instance: OnEnable sets it true and OnDisable sets it false.
    /// </summary>
    public static bool isInBattle = false;//战斗中
    private DHBattleFriendBtn[] m_friendBtns;

    private int frindBtnNum;

    private UIFilledSprite hpSprite;

    private bool mCanNotCreateNpc = false;//断线重连判断
    public bool m_endOfLastWave = false;//是否是最后一波npc，为了单场景战斗结束用的

    private bool m_isBossLoaded = false;
    private bool m_NPCRebornCost = true;

    private bool m_isTimeLimit = false;   //是否是有时间限制的战斗

    private bool m_worldbossBack = false;    //世界Boss离开的时候判断 此时不显示任何界面

    private BattleNPC m_tempBossNpc = null;


    public bool WorldbossBack
    {
        get { return m_worldbossBack; }
        set { m_worldbossBack = value; }
    }

    /// <summary>
    /// Falls back to the hall camera only while the cached value is null. Once a camera has been
    /// cached, later changes to the hall camera are not picked up.
    /// </summary>
    public static Camera battleMainCamera
    {
        get
        {
            if (m_BattleMainCamera == null && HallWindowMain.hallMainCamera != null)
            {
                m_BattleMainCamera = HallWindowMain.hallMainCamera;
            }
            return m_BattleMainCamera;
        }
    }
    private static Camera m_BattleMainCamera = null;

    private List<TowerItem> mTowerList = new List<TowerItem>();
    private bool mIsTowerDefendStage = false;//是否是攻塔防御关卡
    private bool mHaveCreateTowerHints = false;

    private bool mCreatedLeftAppearHints = false;
    private bool mCreatedRightAppearHints = false;


    private int mCurrWaveOfEnemy = 0;
    private int mTotalWameOfEnemy = 0;

    private DHBattleMainPanel mBattleMainPanelCS = null;

    private Dictionary<long, float> allFriendsInvtedTimes = new Dictionary<long, float>();



    public static DHPassiveRole PKCompetitor
    {
        get
        {
            return pkAIObjCtrl;
        }
    }

    private bool isPKStart = false;

    /// <summary>
    /// Static so that PKCompetitor can expose it. InstancePKCompetitor sets it, and
    /// RemovePVPCompetitor and OnDestroy clear it.
    /// </summary>
    static DHPassiveRole pkAIObjCtrl = null;

    private Vector3 posOfPlayerInit;
    /// <summary>
    /// Side code 0 stands the fighter at x = -3 (posOfPKPlayer); any other code stands it at x = 3.
    /// </summary>
    private Vector3 posOfPKAi = new Vector3(3.0f, 0.1f, 0.0f);
    private Vector3 posOfPKPlayer = new Vector3(-3.0f, 0.1f, 0.0f);

    private int m_enemyCount = 0;//enemycount

    public bool m_isEnemyClear = false;

    private bool m_bossFightBegins = false;

    /// <summary>
    /// -1 while the win/lose window is hidden; OnDestroy and BackToHall set it back to -1 when they
    /// hide that window.
    /// </summary>
    private int m_rebornWindowMode = -1;
    public int ReBornWindowState { get { return m_rebornWindowMode; } }

    private bool m_PlayerDelayReborn = false;

    public static List<long> mTeamersCidList = new List<long>();
    private BattleCharacterPosition posMsg = new BattleCharacterPosition();
    /// <summary>
    /// OnDestroy destroys every GameObject held in these pools and then empties the dictionary.
    /// </summary>
    private Dictionary<int, SingleEnemyPool> m_enemyPool = new Dictionary<int, SingleEnemyPool>();
    private Vector3 lastPosition = new Vector3(0.0f, 0.0f, 0.0f);
    private static List<GameObject> m_CurrentTaskNPCObjs = new List<GameObject>();
    private List<GameObject> m_CurrentTaskEnemyObjs = new List<GameObject>();
    private List<long> m_CurrentTaskEnemyCids = new List<long>();
    private Dictionary<long, long> m_CurrentTaskEnemyResIdWithCids = new Dictionary<long, long>();
    private GameObject m_CurrentTaskPortalObj;

	/// <summary>
	/// Worked example: a pvpStandSide of 1 places the player at (3, 0.1, 0), and GetPVPOpposite(1)
	/// = 0 places the opponent at (-3, 0.1, 0).
	/// </summary>
	private Vector3 GetPKSide(int code)
	{
		return code == 0 ? posOfPKPlayer : posOfPKAi;
	}

	/// <summary>
	/// Maps 0 to 1 and every other value to 0, so an unexpected code such as 2 is treated like side
	/// 1 and yields 0.
	/// </summary>
	private int GetPVPOpposite(int code)
	{
		return code == 0 ? 1 : 0;
	}

	/// <summary>
	/// Called once from Start. It adds the player as the first character entry and caches UI
	/// references from DHUIRootSingleton. For non-PK battles it lays out the town and hook buttons,
	/// with a different layout in boss mode; for PK battles it hands off to initWithPK.
	/// </summary>
	private void init()
	{
        DHMain.send2008 = true;
        m_endOfLastWave = false;
        CharacterItem item = new CharacterItem();
		
        item.m_characterObj = DHMain.player;
		item.m_characterScr = DHMain.playerFunction;
		item.m_eTag = CharaterTag.E_CHARACTER_TAG_PLAYER;

		m_characerList.Add(item);

		m_mainUiPanel = DHUIRootSingleton.instance.m_mainUIPanel;
		m_potionBtn = DHUIRootSingleton.instance.m_potionBtn;

		m_friendBtns = DHUIRootSingleton.instance.m_friendBtns;
		
        DHUIRootSingleton.instance.m_rankUI.gameObject.SetActive(false);

        m_bossFightBegins = false;

        m_isTimeLimit = false;

        clearFriendsBtn();

		if (DHMain.playerFunction != null)
		{
			DHMain.playerFunction.needSendMsgGetFriendShip = true;
		}
		if (!DHMain.isPkMode)
		{
            if (DHMain.IsBossMode)// 世界boss战斗修改
            {
                DHUIRootSingleton.instance.m_rankUI.gameObject.SetActive(true);
                DHUIRootSingleton.instance.m_rankUI.InitUI();
                if (DHUIRootSingleton.instance.m_radarMap != null)
                {
                    DHUIRootSingleton.instance.m_radarMap.SetVisible(false);
                }
                StatisticsController.instance.CreateStatistics();
            }
            
			// Each teamer is registered for display and then deactivated; Start deactivates them
			// again after init.
			foreach (GameObject petGameObject in TeamWindowMain.m_staTeamerList)
			{
                DHPassiveRole passiveRole = petGameObject.GetComponent<DHPassiveRole>();

                AddToShowCharacter(passiveRole);

                petGameObject.SetActive(false);
			}

            if(DHBattleMainUI.Self.townBtn != null)
            {
                UIAnchor anchor = DHBattleMainUI.Self.townBtn.GetComponent<UIAnchor>();
                // The anchor is turned back on first so that the non-boss branch works. In boss
                // mode it is then turned off, so NGUI's anchor does not overwrite the position set
                // by hand.
                anchor.enabled = true;
                if(DHMain.IsBossMode)
                {
                    anchor.enabled = false;
                    float width = DHUtils.GetCurCamaraFiewWidth(DHUIRootSingleton.instance.gameObject);
                    // The x position is half the camera view width minus 35. For example, a width
                    // of 1136 gives x = 533 and y = 584.
                    UnityEngine.Vector3 pos = new UnityEngine.Vector3(width / 2 - 35.0f, 584);
                    DHBattleMainUI.Self.townBtn.transform.localPosition = pos;
                }
                else
                {
                    anchor.relativeOffset = new Vector2(-0.25f,-0.088f);
                    DHBattleMainUI.Self.townBtn.SetActive(true);
                }
            }

            if (DHBattleHookBtn.Self != null)
            {
                UIAnchor anchor = DHBattleHookBtn.Self.gameObject.GetComponent<UIAnchor>();
                if (anchor != null)
                {
                    // The anchor is destroyed so the fixed localPosition below is kept. initWithPK
                    // adds a fresh anchor when it finds none.
                    GameObject.Destroy(anchor);
                }

                if (DHMain.IsBossMode)
                {
                    float width = DHUtils.GetCurCamaraFiewWidth(DHUIRootSingleton.instance.gameObject);
                    // With a view width of 1136 this gives x = 508, at the bottom edge (y = 0).
                    UnityEngine.Vector3 pos = new UnityEngine.Vector3(width / 2 - 60.0f, 0);
                    DHBattleHookBtn.Self.transform.localPosition = pos;
                }
                else
                {
                    DHBattleHookBtn.Self.gameObject.transform.localPosition = new Vector3(125, 0, 0);
                }
            }
        }
        else
        {
            initWithPK();
        }
	}

    /// <summary>
    /// Sets the friend buttons to none, hides the radar and re-anchors the town and hook buttons.
    /// It then creates the opponent, clears the enemy panel one frame later and resets both
    /// fighters. PVP also gets a start broadcast, a locked camera and a hidden talk button.
    /// </summary>
    private void initWithPK()
    {
        if (m_friendBtns != null)
        {
            foreach (DHBattleFriendBtn fBtn in m_friendBtns)
            {
                fBtn.BtnType = DHFriendBtnType.eNone;
            }
        }

        if (DHUIRootSingleton.instance.m_radarMap != null)
        {
            DHUIRootSingleton.instance.m_radarMap.SetVisible(false);
        }

        if(DHBattleMainUI.Self.townBtn != null)
        {
            UIAnchor anchor = DHBattleMainUI.Self.townBtn.GetComponent<UIAnchor>();
            anchor.enabled = true;
            anchor.relativeOffset = new Vector2(-0.05f, -0.25f);
            DHBattleMainUI.Self.townBtn.SetActive(true);
        }

        if (DHBattleHookBtn.Self != null)
        {
            UIAnchor anchor = DHBattleHookBtn.Self.gameObject.GetComponent<UIAnchor>();
            if (anchor == null)
            {
                anchor = DHBattleHookBtn.Self.gameObject.AddComponent<UIAnchor>();
            }
            anchor.side = UIAnchor.Side.TopLeft;
            // In PVP the hook button is pushed two full widths off to the left of its anchor.
            anchor.relativeOffset = DHMain.isPVP ? new Vector2(-2f, 0) : new Vector2(0.06f, -0.25f);
        }

        // Must run before ReadyForPKStart, which checks pkAIObjCtrl. If no opponent could be
        // created outside PVP, ReadyForPKStart falls through to BackToHall.
        InstancePKCompetitor();
        StartCoroutine(delayInitWithPk());
        ReadyForPKStart(true);
        if (DHMain.isPVP)
        {
            Messenger.Broadcast("DLG_NAME_PVP_START");
            if(DHMain.playerFunction != null)
            {
                DHMain.playerFunction.lockCaremaAtRelativePosition(0.5f);
            }

            if (DHBattleMainPanel.instance != null && DHBattleMainPanel.instance.buttonOfTalk != null)
            {
                DHBattleMainPanel.instance.buttonOfTalk.SetActive(false);
            }
		}
    }

    /// <summary>
    /// The public counterpart of RemovePVPCompetitor; it recreates the opponent and resets both
    /// sides.
    /// </summary>
    public void InitPVPCompetitor()
    {
        InstancePKCompetitor();
        ReadyForPKStart(true);
    }

    /// <summary>
    /// Does nothing when there is no opponent. After clearing the opponent it calls
    /// ReadyForPKStart(false): in PVP that only refreshes the panels, but outside PVP it leads to
    /// BackToHall.
    /// </summary>
    public void RemovePVPCompetitor()
    {
        if (pkAIObjCtrl != null)
        {
            pkAIObjCtrl.removeFromRadarMap();
            GameObject.Destroy(pkAIObjCtrl.gameObject);
            pkAIObjCtrl = null;
            ReadyForPKStart(false);
        }
    }

    /// <summary>
    /// Looks up cached info for DHMain.PKEnemyId. If that info is missing or the factory returns
    /// null, pkAIObjCtrl is left as it was and nothing is added to the character list.
    /// </summary>
    private void InstancePKCompetitor()
    {
        long cid = DHMain.PKEnemyId;

        Cmd.SystemRspForGetPcInfo aiInfo =
            DHSocialDataController.instance.getCacheOthersInfoByCIDWithoutTime(cid);

        if (aiInfo != null)
        {
            // Writes (0, 0) into the cached info's position before the opponent is created. The
            // object is then moved to posOfPKAi anyway.
            Position tempPos = new Position();
            tempPos.x = 0;
            tempPos.y = 0;
            aiInfo.characterShow.pos = tempPos;


            GameObject pkAiObj = DHCharacterFactory.CreatePcForPK(aiInfo);
            if (pkAiObj != null)
            {
                pkAiObj.SetActive(true);
                pkAiObj.transform.localPosition = posOfPKAi;

                DHPassiveRole pkAI = pkAiObj.GetComponent<DHPassiveRole>();

                CharacterItem item = new CharacterItem();
                item.m_characterObj = pkAiObj;
                item.m_eTag = CharaterTag.E_CHARACTER_TAG_PASSIVE_ROLE;
                item.m_characterScr = pkAI;
                m_characerList.Add(item);

                pkAI.addToRadarMap();
                pkAI.m_isAiControlled = true;
                pkAI.hidePet();
                // Random.Range with integers excludes its upper bound, so the damage falls between
                // 200 and 99999. With hp 5000 and a roll of 1200, m_bloodPKMod becomes 6200.
                pkAI.m_damagePK = UnityEngine.Random.Range(200, 100000);
                pkAI.m_bloodPKMod = pkAI.hp + pkAI.m_damagePK;

                if (!DHMain.isPVP)
                {
                    // The BTPlayerKill component is attached only outside PVP.
                    pkAiObj.AddComponent<BTPlayerKill>();
                }

                pkAIObjCtrl = pkAI;
            }
        }

    }

    /// <summary>
    /// Subscribed to "DELEGATE_NAME_PK_START". Once isPKStart is true, Update stops holding the
    /// player at the start position.
    /// </summary>
    private void handlePKStartNotify()
    {
        isPKStart = true;
    }

    /// <summary>
    /// Waits one frame before clearing the enemy panel with ShowChar(null).
    /// </summary>
    IEnumerator delayInitWithPk()
    {
        yield return null;

        if (DHBattleEnemyPanel.Self != null)
        {
            DHBattleEnemyPanel.Self.ShowChar(null);
        }
    }

    /// <summary>
    /// Acts only in PVP when there is no opponent object.
    /// </summary>
    private void FixPVPInitPosition()
    {
        if (DHMain.isPVP && pkAIObjCtrl == null)
        {
            StartCoroutine(IEFixPVPInitPositionOnlyOne());
        }
    }

    /// <summary>
    /// Writes the same start position after each of the next two frames, so the placement is
    /// applied again on two consecutive frames.
    /// </summary>
    IEnumerator IEFixPVPInitPositionOnlyOne()
    {
        yield return null;

        DHMain.playerFunction.transform.localPosition = new Vector3(-2.0f, 0.1f, 0);

        yield return null;

        DHMain.playerFunction.transform.localPosition = new Vector3(-2.0f, 0.1f, 0);
    }

    /// <summary>
    /// Clears the previous PK result and flags the HP display for an update. With an opponent or in
    /// PVP, it optionally resets both fighters, sets the panel mode and sets the start flag.
    /// Otherwise it leaves for the hall.
    /// </summary>
    public void ReadyForPKStart(bool isNeedReset)
    {
        DHJJCWindowCtrl.Self.PkResult = null;

        if (DHCharPanel.Self != null)
        {
            DHCharPanel.Self.HpUpdate = true;
        }

        if (pkAIObjCtrl != null || DHMain.isPVP)
        {
            if (isNeedReset)
            {
				
                if (pkAIObjCtrl != null)
                {
					// The opponent stands on the side opposite the player and turns left when the
					// player holds side 0. The player faces the other way.
					pkAIObjCtrl.transform.localPosition = GetPKSide(GetPVPOpposite(DHMain.pvpStandSide));
					pkAIObjCtrl.ClearAllBuffer();
					pkAIObjCtrl.ClearAllBattleBuffer();
					pkAIObjCtrl.reborn();
					pkAIObjCtrl.hp = pkAIObjCtrl.HpMax;
					pkAIObjCtrl.UpdateHpUI();
					pkAIObjCtrl.TrunLeft(DHMain.pvpStandSide == 0 ? true : false);
                }

				DHMain.playerFunction.ClearAllBuffer();
				DHMain.playerFunction.ClearAllBattleBuffer();
                DHMain.playerFunction.hp = DHMain.playerFunction.HpMax;
				DHMain.playerFunction.transform.localPosition = GetPKSide(DHMain.pvpStandSide);
                DHMain.playerFunction.reborn();
				FixPVPInitPosition();
			
				DHMain.playerFunction.TrunLeft(DHMain.pvpStandSide == 0 ? false : true);
            }

            if (DHCharPanel.Self != null)
            {
                if(!DHMain.isPVP)
                {
                    DHCharPanel.Self.SetPkMode(pkAIObjCtrl, true);
                }
                else
                {
					DHCharPanel.Self.SetPVPModel(pkAIObjCtrl, DHMain.pvpStandSide == 0);
                }
            }

            // False while an opponent exists, so Update keeps holding the player in place until
            // the start notice. It is true at once in PVP without an opponent.
            isPKStart = pkAIObjCtrl != null ? false : true;
            if (!DHMain.isPVP)
            {
                // The start clock prefab is created only for non-PVP PK fights.
                UnityEngine.Object.Instantiate(Resources.Load("Prefabs/ui/other/PKStartClock"));
            }
        }
        else
        {
            BackToHall();
        }

    }

    /// <summary>
    /// Each subscription here has a matching removal in OnDisable. mBattleMainPanelCS must already
    /// be set, which Awake does because Unity runs Awake before OnEnable.
    /// </summary>
    void OnEnable()
    {

        Messenger.AddListener<MsgNode>("Network", NetWorkMsgProc);
        Messenger.AddListener<DHCharacter>("CharacterDead", CharacterDeadProc);
        Messenger.AddListener<DHCharacter>("EnemyPoolProc", EnemyPoolProc);
        Messenger.AddListener<BattleCharacterDead, Vector3>("CharacterDeadDrop", CharacterDeadDrop);
        Messenger.AddListener<string, bool>("PlayerWinOrLose", OpenWinOrLoseWindow);
        
        Messenger.AddListener<DHSocialItemIconController, CharacterShow>("DELEGATE_NAME_INVITE_FRIEND", delegateInviteFriend);
        Messenger.AddListener("DELEGATE_NAME_PK_START", handlePKStartNotify);

        Messenger.AddListener<GameObject>("TowerOnTriggerEnter", TowerDefendColliderProc);

        Messenger.AddListener("StageCdEnd", StageCdEnd);
        Messenger.AddListener("GuildBossChallengeEnd", ChallengeGuildBossEnd);
        mBattleMainPanelCS.mStageCdTime.SetActive(false);
        mBattleMainPanelCS.mTowerDefendHp.SetActive(false);
        mBattleMainPanelCS.mTowerDefendPg.SetActive(false);

        mCreatedLeftAppearHints = false;
        mCreatedRightAppearHints = false;

        mIsTowerDefendStage = false;
        mCanNotCreateNpc = false;//初始
        mCurrWaveOfEnemy = 0;
        mTotalWameOfEnemy = 0;
        isInBattle = true;//战斗中

        #region [蘑菇头]
        Messenger.AddListener<string, long>("MozunBattleMessage", MozunBattleMessage);
        #endregion

    }

    void OnDisable()
    {
        Messenger.RemoveListener<MsgNode>("Network", NetWorkMsgProc);
        Messenger.RemoveListener<DHCharacter>("CharacterDead", CharacterDeadProc);
        Messenger.RemoveListener<DHCharacter>("EnemyPoolProc", EnemyPoolProc);
        Messenger.RemoveListener<BattleCharacterDead, Vector3>("CharacterDeadDrop", CharacterDeadDrop);
        Messenger.RemoveListener<string, bool>("PlayerWinOrLose", OpenWinOrLoseWindow);
        Messenger.RemoveListener<DHSocialItemIconController, CharacterShow>("DELEGATE_NAME_INVITE_FRIEND", delegateInviteFriend);
        Messenger.RemoveListener("DELEGATE_NAME_PK_START", handlePKStartNotify);
        Messenger.RemoveListener<GameObject>("TowerOnTriggerEnter", TowerDefendColliderProc);
        Messenger.RemoveListener("StageCdEnd", StageCdEnd);
        Messenger.RemoveListener("GuildBossChallengeEnd", ChallengeGuildBossEnd);
        // The consume-price listener is removed only when m_NPCRebornCost has been set to false;
        // the flag starts out true.
        if (!m_NPCRebornCost)
        {//取消委托
            Messenger.RemoveListener<SystemRspForConsumePrice>("DELEGATE_NAME_CONSUME_PRICE_RESULT", delegateRebornNPCPrice);
        }

        if (mBattleMainPanelCS != null)
        {//隐藏面板
            if (mBattleMainPanelCS.mStageCdTime != null)
            {
                mBattleMainPanelCS.mStageCdTime.SetActive(false);
            }
            if (mBattleMainPanelCS.mTowerDefendHp != null)
            {
                mBattleMainPanelCS.mTowerDefendHp.SetActive(false);
            }
            if (mBattleMainPanelCS.mTowerDefendPg != null)
            {
                mBattleMainPanelCS.mTowerDefendPg.SetActive(false);
            }
        }
        isInBattle = false;//战斗结束，退出战斗
        mHaveCreateTowerHints = false;

        // Shows the task panel again; Start hides it for activity scenes and boss battles.
        if (DHActivityCtrl.mHaveEnterActivityBattle)
        {
            DHActivityCtrl.mHaveEnterActivityBattle = false;
            if (DHTaskPanel.Self != null)
            {
                DHTaskPanel.Self.gameObject.SetActive(true);
            }

        }
        mCanNotCreateNpc = false;//初始

        #region [蘑菇头]
        Messenger.RemoveListener<string, long>("MozunBattleMessage", MozunBattleMessage);
        #endregion
    }

    /// <summary>
    /// GameObject.Find returns null when no object is named "MainPanel", and the GetComponent call
    /// then throws.
    /// </summary>
    void Awake()
    {
        BattleWindowMain.mSelf = this;
        DHAppManager.m_isFinishLoading = false;

        GameObject panel = GameObject.Find("MainPanel");
        mBattleMainPanelCS = panel.GetComponent<DHBattleMainPanel>();

        DHCharacterFactory.UnloadEnemyAssetBundle();
    }


    /// <summary>
    /// Resets the static PK, PVP and boss flags so the next scene starts in normal mode. It also
    /// stops this object's timers, drops statistics, shows the radar again and makes the player
    /// quit the scene.
    /// </summary>
    void OnDestroy()
    {
		if (m_winOrLostWindowPanel != null)
		{
			m_winOrLostWindowPanel.SetActive(false);
			m_rebornWindowMode = -1;
		}
		m_rebornWindow = null;

        mSelf = null;
        DHAppManager.m_isFinishLoading = false;

        DHMain.m_timerManager.StopAllTimerByTarget(this);
        DHMain.isPkMode = false;
        DHMain.isPVP = false;
        DHMain.IsBossMode = false;

        
        if (StatisticsController.instance.statistics != null)
        {
            StatisticsController.instance.DestroyStatistics();
        }
        
        if (DHUIRootSingleton.instance != null && DHUIRootSingleton.instance.m_radarMap != null)
        {
            DHUIRootSingleton.instance.m_radarMap.SetVisible(true);
        }

        if (DHMain.playerFunction != null)
        {
            DHMain.playerFunction.quitScene();
        }

        pkAIObjCtrl = null;

        foreach (KeyValuePair<int, SingleEnemyPool> pair in m_enemyPool)
        {
            SingleEnemyPool enemyPool = pair.Value;

            if (enemyPool != null)
            {
                for (int i = 0; i < enemyPool.EnemyList.Count; i++)
                {
                    if (enemyPool.EnemyList[i] != null)
                    {
                        DHCharacter dhCharacter = enemyPool.EnemyList[i].GetComponent<DHCharacter>();
                        if (dhCharacter != null)
                        {
                            // Catched is cleared before each pooled enemy is destroyed.
                            dhCharacter.Catched = false;
                        }
                        GameObject.Destroy(enemyPool.EnemyList[i]);
                    }
                }

                enemyPool.EnemyList.Clear();
            }
        }

        m_enemyPool.Clear();

        if (DHBattleMainPanel.instance != null && DHBattleMainPanel.instance.buttonOfTalk != null)
        {
            DHBattleMainPanel.instance.buttonOfTalk.SetActive(true);
        }

        if(DHCharPanel.Self != null)
        {
            DHCharPanel.Self.ResetPVPStateProtected();
        }
    }


    /// <summary>
    /// init must run first because it fills the character list and UI references. The entered-scene
    /// message is built from DHMain's current room fields.
    /// </summary>
    void Start()
    {
        init();

        DHMain.playerFunction.IsTaskNavi = false;

        foreach (GameObject petGameObject in TeamWindowMain.m_staTeamerList)
        {
            petGameObject.SetActive(false);
        }

        SystemEnteredScene tempSys = new SystemEnteredScene();
        tempSys.d_lv = DHMain.roomDefficulty;
        tempSys.id = DHMain.m_currentSceneInfo.sceneId;        //特殊场景从当前场景下继续发起战斗创建房间的
        tempSys.mode = DHMain.roomMode;
        tempSys.type = (int)DHMain.currentSceneType;
        tempSys.key = DHMain.roomKey;
        tempSys.targetCid = DHMain.roomTargetCid;

        DHMain.App.SendNetworkMsg<Cmd.SystemEnteredScene>(MsgNode.E_CMD.E_LC_MSG_SYSTEM_ENTERED_SCENE, tempSys);

        DHBattleMainPanel.UnactiveNpcChatBtn();
        //is activityScene
        if (DHMain.m_currentSceneInfo.sceneId / 10000 == 97 || DHMain.IsBossMode)
        {
            DHActivityCtrl.mHaveEnterActivityBattle = true;
            if (DHTaskPanel.Self)
            {
                DHTaskPanel.Self.gameObject.SetActive(false);
            }
        }

        StartCoroutine(DelayShowBattleTips());

        StartToSendSatatics();

        //蘑菇人（初始化剧情相关数据参数）
        DHMagicSystem.ResetMozunPlayer();

     
    }
	

	// Update is called once per frame
	void Update () {

		DHMagicSystem.DelayShowMozunBattleButton();

        // Until the PK start notice arrives, the player is put back on its side and turned every
        // frame.
        if (DHMain.isPkMode && !isPKStart)
        {
            DHMain.playerFunction.transform.localPosition = GetPKSide(DHMain.pvpStandSide);
			FixPVPInitPosition();
			DHMain.playerFunction.TrunLeft(DHMain.pvpStandSide == 0 ? false : true);
        }

        // Rebuilds the boss once launch has finished and the boss has loaded, but only when no
        // enemy entry is left in the character list.
        if (DHMain.IsBossMode && m_isLaunchFinish && m_isBossLoaded && !isBossInCharacerList())
        {
            Debug.Log("666666666, !isBossInCharacerList()");
            rebornBossForException();

        }
    }

    /// <summary>
    /// Rebuilds the boss from the stored m_tempBossNpc and returns early when that is null. The
    /// NPC's 2D position (x, y) maps to world (x, 0, y).
    /// </summary>
    void rebornBossForException()
    {
        if (m_tempBossNpc == null)
        {
            return;
        }

        GameObject npcObj = null;
        BattleNPC npc = m_tempBossNpc;

        bool IsNeedCallPreInit = true;
        npcObj = DHCharacterFactory.createCharacter(DH_CHAR_TYPE.kTypeBoss, npc.meshId, npc.matId);
        // With this flag false, PreInit and ReStart are skipped, Catched becomes false and
        // SoundsInit runs.
        IsNeedCallPreInit = false;
       
        if (npcObj != null)
        {
            npcObj.SetActive(false);
            npcObj.transform.localPosition = new Vector3(npc.pos.x, 0, npc.pos.y);

            DHEnemy enemy = npcObj.GetComponent<DHEnemy>();

            if (IsNeedCallPreInit)
            {
                enemy.PreInit();
            }

            enemy.type = DH_CHAR_TYPE.kTypeBoss;
            enemy.pid = npc.ctype;
            enemy.cid = npc.cid;
            enemy.characterName = npc.name;
            enemy.HpMax = npc.hp;
            enemy.hp = npc.hp;
            enemy.m_teamId = npc.teamId;

            enemy.Catched = IsNeedCallPreInit;

            enemy.lv = npc.level;

            if (DHMain.IsBossMode)
            {
                // In boss mode HpMax is overwritten with maxHp while hp keeps npc.hp, so a boss
                // can come back partly damaged.
                enemy.HpMax = npc.maxHp;
                DHBattleEnemyPanel.Self.ShowChar(enemy);
            }

            Debug.Log("enemy.HpMax = " + enemy.HpMax + " enemy.Hp = " + enemy.hp);
            if (npc.selfBombSkill > 0)
            {
                enemy.DeadAction = DHAction.Create(enemy, npc.selfBombSkill);
            }
            enemy.BeHitToAttack = npc.isSuper == 1;

            // Faces left when there is no active player or the boss is to the player's right. For
            // example, a boss at x = 10 against a player at x = 4 turns left.
            if (DHMain.player == null || !DHMain.player.activeInHierarchy || npc.pos.x > DHMain.playerFunction.T_transform.position.x)
            {
                enemy.TrunLeft(true);
            }
            enemy.m_appearType = (DH_APPEAR_TYPE)npc.showMethod;
            enemy.AppearStartTime = npc.bornTime;

            enemy.SetImmunityList(npc.immunityArr);
            

            enemy.Speed = npc.speed;
            enemy.TargetPosition = new Vector3(npc.pos.x, 0.0f, npc.pos.y);

            CharacterItem item = new CharacterItem();
            item.m_characterObj = npcObj;
            item.m_eTag = CharaterTag.E_CHARACTER_TAG_ENEMY;
            item.m_characterScr = enemy;

            m_characerList.Add(item);

            // Counting the rebuilt boss makes the count at least 1, which marks the enemies as not
            // cleared.
            m_enemyCount++;
            if (m_enemyCount > 0)
            {
                m_isEnemyClear = false;
            }

            if (!IsNeedCallPreInit)
            {
                enemy.SoundsInit();
            }

            npcObj.SetActive(true);
            enemy.addToRadarMap();
            CreateEnemyAppearHints(npc.pos.x);
            if (IsNeedCallPreInit)
            {
                enemy.ReStart();
            }

            enemy.ResetELiteEffect();
            

        }
    }

    /// <summary>
    /// Returns true at the first enemy-tagged entry whose object and script both exist, so any
    /// enemy counts, not only the boss. As a side effect it reactivates that entry's object if it
    /// is inactive.
    /// </summary>
    bool isBossInCharacerList()
    {
        for (int i = 0; i < m_characerList.Count; i++)
        {
            CharacterItem objInfo = (CharacterItem)m_characerList[i];
            if (objInfo != null)
            {
                if (objInfo.m_eTag == CharaterTag.E_CHARACTER_TAG_ENEMY)
                {
                    if (objInfo.m_characterObj != null && objInfo.m_characterScr != null)
                    {
                        if (!objInfo.m_characterObj.activeSelf)
                        {
                            objInfo.m_characterObj.SetActive(true);
                        }

                        return true;
                    }

                }
            }
        }

        return false;
    }

    void BackToHallConfirm()
    {
        DHBackToTown.Self.OnClick();
    }

    /// <summary>
    /// Disables the result buttons and hides the win/lose window. It then asks the server for the
    /// last town as a normal single-player room at difficulty 1, switches locally, and broadcasts a
    /// null skill-button click.
    /// </summary>
    public void BackToHall()
    {
        WinOrLostWindowSetButtonsUsable(false);
		if (m_winOrLostWindowPanel != null)
		{
			m_winOrLostWindowPanel.SetActive(false);
			m_rebornWindowMode = -1;
		}
		m_rebornWindow = null;

        SystemEnterPortal sendReq = new SystemEnterPortal();
        sendReq.scene_id = DHMain.m_lastTownSceneInfo.sceneId;
        sendReq.scene_type = (int)SCENE_TYPE.SCENE_TYPE_NORMAL;
        sendReq.d_lv = 1;
        sendReq.mode = (int)ROOM_MODE.ROOM_MODE_SINGLE;

        DHMain.App.SendNetworkMsg<Cmd.SystemEnterPortal>(MsgNode.E_CMD.SYSTEM_ENTER_PORTAL, sendReq);

        DHMain.playerFunction.IsTaskNavi = false;
        DHMain.enterLastTown();
        DHMain.playerFunction.quitScene();
        DHMain.playerFunction.setPetSkillTimer(true);

        Messenger.Broadcast<GameObject>("DELEGATE_NAME_SKILL_BTN_CLICK", null);
    }

}

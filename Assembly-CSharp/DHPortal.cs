/*
 * Tracks the portals in a scene and decides what happens when the player reaches one.
 * DHPortalManager keeps a static list that callers add portals to, and it looks portals up by
 * target scene id or by kind. On Start, each DHPortal registers a radar point. Every frame, Update
 * compares the player's squared distance with the previous frame's to tell entering, staying and
 * leaving apart. An entry that passes the checks either starts a countdown (from a battle to a
 * non-town target) or calls enterNextScene at once, which sends the enter request and then
 * switches scene by target type. Static helpers run the same level, difficulty and resource checks
 * for portals that exist only as Cmd.Portal data.
 */
using UnityEngine;
using System.Collections.Generic;

public static class DHPortalManager
{
	/// <summary>
	/// The list is shared for the whole process, and OnDestroy does not remove entries, so a
	/// destroyed portal stays listed until removePortal or clearPortals runs; every lookup below
	/// skips such entries because they compare equal to null.
	/// </summary>
	private static List<DHPortal> m_portalList = new List<DHPortal>();
	public static void addPortal(DHPortal portal)
	{
        // Null is ignored and duplicates are skipped, so each portal appears at most once.
        if (portal == null) return;

		if( !m_portalList.Contains(portal) )
		{
			m_portalList.Add(portal);
		}
	}
	public static void removePortal(DHPortal portal)
	{
		// An absent portal leaves the list unchanged.
		if( m_portalList.Contains(portal) )
		{
			m_portalList.Remove(portal);
		}
	}
	public static void clearPortals()
	{
		// Destroy receives the DHPortal component itself, so Unity removes that component at the
		// end of the frame rather than its GameObject; the list is emptied right after in either
		// case.
		foreach( DHPortal p in m_portalList )
		{
			if( p != null )
				GameObject.Destroy(p);
		}
		m_portalList.Clear();
	}
	/// <summary>
	/// Returns the position of the first live portal in insertion order whose SceneId equals
	/// targetId; with no match the position is Vector3.zero and the result is false, so callers
	/// must test the bool, not the position.
	/// </summary>
	public static bool getPortalPositonByTarget(int targetId,out Vector3 position)
	{
		foreach( DHPortal p in m_portalList )
		{
			if( p != null )
			{
				if( p.SceneId == targetId )
				{
                    position = p.gameObject.transform.position;
					return true;
				}
			}
		}
		position = Vector3.zero;
		return false;
	}
    /// <summary>
    /// Same first-match search as above, but returns the portal itself, or null.
    /// </summary>
    public static DHPortal getPortal(int targetId)
    {
        foreach (DHPortal p in m_portalList)
        {
            if (p != null)
            {
                if (p.SceneId == targetId)
                {
                    return p;
                }
            }
        }
        return null;
    }

	/// <summary>
	/// First live portal whose Kind is next level or boss level, in insertion order; all other
	/// kinds are skipped.
	/// </summary>
	public static DHPortal getNextScenePortal()
	{
		foreach( DHPortal p in m_portalList )
		{
			if( p != null )
			{
				if( p.Kind == DHScripts.DHPortalKind.ePortalNextLevel || p.Kind == DHScripts.DHPortalKind.ePortalBossLevel )
				    return p;
			}
		}
		return null;
	}
    
}

/// <summary>
/// Its destination is SceneId together with Type, while Kind chooses the tip text, radar icon and
/// optional lifetime.
/// </summary>
public class DHPortal : MonoBehaviour
{
	
	private UIPanel	m_panel;
	private	bool	m_ifLoding = false;
	
	private string m_portalName = "portal";
	
	public string PortalName{
        get { return m_portalName; }
        set { m_portalName = value; }
    }
	
    private int m_worldMapId = 1;
    public int WorldMapId {
        get { return m_worldMapId; }
        set { m_worldMapId = value; }
    }
	
	/// <summary>
	/// Target scene id; it goes into the enter request and is matched by the manager lookups,
	/// defaulting to 2 until set.
	/// </summary>
	private int m_nextSceneId = 2;
	
	public int SceneId { get { return m_nextSceneId; } set { m_nextSceneId = value; } }
	
	/// <summary>
	/// Target scene type; it picks the branch in enterNextScene, and the default eTown leads to the
	/// town path.
	/// </summary>
	private DHSceneType m_nextSceneType = DHSceneType.eTown;
	
	public DHSceneType Type { get { return m_nextSceneType; } set { m_nextSceneType = value; } }

    public int LevelLimit { get; set; }

    public int NextMapId { get; set; }


    public string Key { get; set; }

    public long TargetCid { get; set; }

    public int Id { get; set; }

    private void Awake()
    {
        // Id is assigned in Awake, before Start and OnDestroy use it as the radar point key.
        this.Id = DHScene.getPortalId();
    }
	private void Start () 
	{
        // Start shows the tip text the Kind setter may already have prepared, registers the radar
        // point and, for portals with a lifetime, starts a social popup countdown of that many
        // seconds.
        m_preEnter = false;
        if (m_tip != null)
        {
            m_tip.text = this.m_tipContent;
        }
        this.setMapPoint();
		// Reading panel creates a UIPanel on this object the first time; its widgets are then
		// marked static.
		panel.widgetsAreStatic = true;

        if (DHSocialPopupWindowCtr.instance != null && lifeTimeLimit > 0)
        {
            DHSocialPopupWindowCtr.instance.delegatePortalCountDown(lifeTimeLimit);
        }
	}

    private void OnEnable()
    {
        // CancelEnter runs whenever CANCEL_ENTER_PORTAL is broadcast; the listener is removed in
        // OnDisable, so a disabled portal ignores the message.
        Messenger.AddListener("CANCEL_ENTER_PORTAL", this.CancelEnter);
    }
    private void OnDisable()
    {
        Messenger.RemoveListener("CANCEL_ENTER_PORTAL", this.CancelEnter);
    }

	public UIPanel panel
	{
        get {
            if (m_panel == null)
            {
                m_panel = NGUITools.CreateUIPanel(gameObject);
            }
            return m_panel;
        }
    }

    public void setMapPoint()
    {
		// Registers the radar point under Id with the type the Kind setter chose, then places it
		// at the current position; because this runs in Start, a Kind set afterwards does not
		// change the type already sent.
		Messenger.Broadcast<long,DHRadarMap.DHRadarPoint.PointType>("AddRadarPoint2",Id,m_mapPointType);
		Messenger.Broadcast<long,Vector3>("UpdateRadarPoint",Id,transform.position);  
    }

	/// <summary>
	/// The initializer does not run the setter, so m_tipContent stays null until Kind is assigned.
	/// </summary>
	DHScripts.DHPortalKind 	m_kind 		= DHScripts.DHPortalKind.ePortalNextLevel;
	public DHScripts.DHPortalKind Kind
	{
		get
		{
			return m_kind;
		}
		set
		{
			// Tip text and radar type are chosen together; secret enemy reuses the secret level
			// icon and back battle reuses the previous level icon.
			m_kind = value;
			switch(m_kind)
			{
				case DHScripts.DHPortalKind.ePortalBackTown:
					m_tipContent = Localization.GetValue("PORTAL_BACK_TOWN");
					m_mapPointType = DHRadarMap.DHRadarPoint.PointType.PortalBackTown;
				break;
				case DHScripts.DHPortalKind.ePortalBossLevel:
					m_tipContent = Localization.GetValue("PORTAL_BOSS_LEVEL");
					m_mapPointType = DHRadarMap.DHRadarPoint.PointType.PortalBossLevel;
				break;
				case DHScripts.DHPortalKind.ePortalNextLevel:
					m_tipContent = Localization.GetValue("PORTAL_NEXT_LEVEL");
					m_mapPointType = DHRadarMap.DHRadarPoint.PointType.PortalNextLevel;
				break;
				case DHScripts.DHPortalKind.ePortalPreLevel:
					m_tipContent = Localization.GetValue("PORTAL_PRE_LEVEL");
					m_mapPointType = DHRadarMap.DHRadarPoint.PointType.PortalPreLevel;
				break;
                case DHScripts.DHPortalKind.ePortalSecretLevel:
                    m_tipContent = Localization.GetValue("PORTAL_SECRET_LEVEL");
                    // Only this kind gets a lifetime, after which lifetimeCountDown makes Update
                    // destroy the portal.
                    lifeTimeLimit = 15;
                    m_mapPointType = DHRadarMap.DHRadarPoint.PointType.PortalSecretLevel;
                    break;
                case DHScripts.DHPortalKind.ePortalSecretEnemy:
                    m_tipContent = Localization.GetValue("PORTAL_SECRET_ENEMY");
                    m_mapPointType = DHRadarMap.DHRadarPoint.PointType.PortalSecretLevel;
                    break;
                case DHScripts.DHPortalKind.ePortalBackBattle:
                    m_tipContent = Localization.GetValue("PORTAL_BACK_BATTLE");
                    m_mapPointType = DHRadarMap.DHRadarPoint.PointType.PortalPreLevel;
                    break;
                default:
                    m_tipContent = string.Empty;
					m_mapPointType = DHRadarMap.DHRadarPoint.PointType.PortalNextLevel;
				break;
			}
            // Refreshes an already wired label at once, in addition to the assignment in Start.
            if (m_tip != null)
            {
                m_tip.text = this.m_tipContent;
            }
		}
	}
	
	public UILabel m_tip;
	string m_tipContent;
    DHRadarMap.DHRadarPoint.PointType m_mapPointType = DHRadarMap.DHRadarPoint.PointType.PortalNextLevel;

    /// <summary>
    /// A SceneId in [940000, 950000) is used as the town to switch to, so 945001 goes there while
    /// 101 goes to the last town; after that the player quits the scene and a null skill-button
    /// click is broadcast.
    /// </summary>
    private void backToTown() {
	    DHSoundEffect.PlaySoundEffectClip(DHScripts.DHSoundClipType.eTransfer,0.0f);
        if (SceneId >= 940000 && SceneId < 950000)
        {
            DHMain.switchToTown(SceneId, 0);
        }
        else {
            DHMain.enterLastTown();
        }
	    DHMain.playerFunction.quitScene();
        DHMain.playerFunction.setPetSkillTimer(true);

		Messenger.Broadcast<GameObject>("DELEGATE_NAME_SKILL_BTN_CLICK",null);
    }

	private void backTownDialog()
	{
        // Shows the back-to-town prompt and gives it SceneId as the town id.
        DHBackToTown.Self.OnClick();
        DHBackToTown.Self.setTownId(SceneId);
	}

	private void EnterBattleScene()
	{
        // Room key and target cid are put on DHMain before the switch, so they are already set
        // when switchToBattle runs.
        DHMain.roomKey = this.Key;
        DHMain.roomTargetCid = this.TargetCid;
        DHMain.switchToBattle(m_nextSceneId, this.NextMapId);

		DHMain.playerFunction.quitScene();
        return;
	}

	private void EnterNextTown()
	{
		DHMain.switchToTown(m_nextSceneId, NextMapId);
		DHMain.playerFunction.quitScene();
	}

    public void enterNextScene()
    {
        // Clears any countdown first, so a pending pre-entry cannot call enterNextScene a second
        // time.
        this.cancelCountdown();
        // The enter request is sent before any local switch, with d_lv and mode fixed at 1
        // whatever DHMain.roomDefficulty holds.
        Cmd.SystemEnterPortal request = new Cmd.SystemEnterPortal();
        request.scene_id = m_nextSceneId;
        request.scene_type = (int)m_nextSceneType;
        request.d_lv = 1;
        request.mode = 1;
        DHMain.App.SendNetworkMsg<Cmd.SystemEnterPortal>((MsgNode.E_CMD)9080, request);

        // A battle map target opens the world map. A battle target enters the battle, or for the
        // back-battle kind the last battle. Any other target switches town unless the current
        // scene is a battle, in which case the back-to-town dialog opens.
        if (m_nextSceneType == DHSceneType.eBattleMap)
        {
            DHSoundEffect.PlaySoundEffectClip(DHScripts.DHSoundClipType.eTransfer, 0.0f);
            // Marks that the world map was reached through task navigation before opening it.
            if (DHMain.playerFunction.IsTaskNavi)
            {
                InstanceMapWindowMain.mEnterFromTaskNavi = true;
            }
            InstanceMapWindowMain.OpenWorldMapReq(0);
        }
        else if (m_nextSceneType == DHSceneType.eBattle)
        {
            // While the stage's instance map resources need updating, the update window opens
            // instead and no switch happens.
            if(InstanceMapWindowMain.NeedToUpdateIMapRes(m_nextSceneId)){
                DHInstanceUtils.OpenInstanceMapUpdateWindow(null, null,
                    InstanceMapWindowMain.GetUpdateIMapResVerByStageId(m_nextSceneId));
            }
            else{
                if (m_kind == DHScripts.DHPortalKind.ePortalBackBattle)
                {
                    DHSoundEffect.PlaySoundEffectClip(DHScripts.DHSoundClipType.eTransfer, 0.0f);
                    DHMain.enterLastBattle();
                }
                else
                {
                    DHSoundEffect.PlaySoundEffectClip(DHScripts.DHSoundClipType.eTransfer, 0.0f);
                    EnterBattleScene();
                }
            }   
        }
        else if (DHMain.currentSceneType != DHSceneType.eBattle)
        {
            DHSoundEffect.PlaySoundEffectClip(DHScripts.DHSoundClipType.eTransfer, 0.0f);
            if(InstanceMapWindowMain.NeedToUpdateIMapRes(m_nextSceneId))
            {
                DHInstanceUtils.OpenInstanceMapUpdateWindow(null, null,
                    InstanceMapWindowMain.GetUpdateIMapResVerByStageId(m_nextSceneId));
            }
            else{
                EnterNextTown();
            }                         
        }
        else
        {
            backTownDialog();
        }
    }
	
	private void Update ()
	{
        // During pre-entry, death cancels the countdown, the countdown sprite is created on demand
        // and the timer runs down.
        if (m_preEnter)
        {
            if (DHMain.playerFunction != null)
            {
                if (DHMain.playerFunction.state == DHScripts.DH_CHAR_STATE.kStateDead ||
                    DHMain.playerFunction.PreDead)
                {
                    CancelEnter();
                }
            }

            if (m_countDownLabel == null)
            {
                if (DHUIRootSingleton.instance != null)
                {
                    // The prefab is only created under an existing main UI root. Reparenting keeps
                    // the world scale and so alters the local scale, which is why the saved local
                    // scale is restored; the layer is copied from the new parent.
                    GameObject clone = (GameObject)Instantiate(Resources.Load("Prefabs/CommonUI/CommonCountDown"));
                    if (clone != null)
                    {
                        Vector3 local = clone.transform.localScale;
                        clone.transform.parent = DHUIRootSingleton.instance.m_mainUIPanel.transform;
                        clone.transform.localPosition = Vector3.zero;
                        clone.layer = clone.transform.parent.gameObject.layer;
                        m_countDownLabel = clone.GetComponent<UISprite>();
                        clone.transform.localScale = local;
                    }
                }

            }
            m_countDownTimer -= Time.deltaTime;
            if (m_countDownLabel != null)
            {
                // With the first 2 seconds the sprite name goes ceil(2×1.5)="3", at 1.0 it is
                // ceil(1.5)="2" and at 0.3 it is ceil(0.45)="1".
                m_countDownLabel.spriteName = Mathf.CeilToInt(m_countDownTimer * m_countDownDisplayScale).ToString();
            }
            // On expiry the timer is reset to 1.5, the countdown is cleared and the scene is
            // entered.
            if (m_countDownTimer < 0)
            {
                m_countDownTimer = 1.5f;
                this.cancelCountdown();
                enterNextScene();
            }
        }
        // Proximity and lifetime are checked every frame, even without pre-entry; an expired
        // portal destroys its whole GameObject, which runs OnDestroy.
        caculateDistanceFromPlayer();
        if (lifetimeCountDown())
        {
            Destroy(gameObject);
        }
	}

    /// <summary>
    /// 传送门预触发，进入倒计时后并跳转
    /// </summary>
    private bool m_preEnter = false;
    /// <summary>
    /// Countdown sprite instance; it is non-null only while countdown UI exists, and
    /// cancelCountdown destroys it.
    /// </summary>
    private UISprite m_countDownLabel;
    public UIFont m_countDownFont;
    /// <summary>
    /// Seconds before entry: 2 for the first countdown, 1.5 after any reset.
    /// </summary>
    private float m_countDownTimer = 2;
    private float m_countDownDisplayScale = 1.5f;

    private void OnDestroy()
    {
        // Removes the countdown sprite, drops the radar point for Id and stops the popup countdown
        // that Start began for portals with a lifetime.
        this.cancelCountdown();
        Messenger.Broadcast<long>("RemoveRadarPoint", Id);
        if (DHSocialPopupWindowCtr.instance != null && lifeTimeLimit > 0)
        {
            DHSocialPopupWindowCtr.instance.cancelPortalCountDown();
        }
    }

    private float distance;
    private float last_distance;
    /// <summary>
    /// The threshold is compared with squared distance, so it is a radius of 1; a player offset
    /// (0.6, 0, 0.6) gives 0.72 and counts as inside.
    /// </summary>
    private float OPEN_SESAME_THRESHOLD = 1.0f;
    private void caculateDistanceFromPlayer()
    {
        // Both distances start at 0, so the first frame treats the player as previously inside: a
        // far player triggers playerExit and a near one playerStay, not playerEnter.
        last_distance = distance;
        distance = (DHMain.playerFunction.T_transform.position - transform.position).sqrMagnitude;

        if (distance > OPEN_SESAME_THRESHOLD && last_distance > OPEN_SESAME_THRESHOLD)
        {
            // 未进入传送门范围

        }
        else if (distance <= OPEN_SESAME_THRESHOLD && last_distance > OPEN_SESAME_THRESHOLD)
        {
            // 刚刚进入传送门范围
            playerEnter();

        }
        else if (distance > OPEN_SESAME_THRESHOLD && last_distance <= OPEN_SESAME_THRESHOLD)
        {
            // 刚刚离开传送门范围
            playerExit();

        }
        else
        {
            // 角色在传送门范围中
            playerStay();
        }
    }

    private void playerStay()
    {
        // Staying in range only leads to entry under task navigation toward this SceneId, so a
        // player who lingers after a blocked entry is not pulled in.
        if (DHMain.m_isTranslation)
            return;

        if (DHMain.playerFunction.canEnterPortal() == false ||
            DHBattleHookBtn.isRunning() || DHFilmMask.isShowing)
        {
            return;
        }
        if (DHMain.playerFunction.IsTaskNavi && DHMain.playerFunction.m_taskTargetScene == this.SceneId && CanSwitchLevel())
        {
            // Going from a battle to any non-town target is deferred through the Update countdown;
            // everything else enters at once.
            if (DHMain.currentSceneType == DHSceneType.eBattle && m_nextSceneType != DHSceneType.eTown)
            {
                m_preEnter = true;
            }
            else
            {
                this.enterNextScene();
            }
            // Clearing navigation stops the next frame's playerStay from entering again.
            DHMain.playerFunction.IsTaskNavi =  false;
        }
    }

    private void playerEnter()
    {
        if (DHMain.m_isTranslation)
            return;

        // Without navigation any portal can be entered; during navigation only the portal whose
        // SceneId is the task target.
        if (DHMain.playerFunction.IsTaskNavi == false ||
            DHMain.playerFunction.IsTaskNavi && DHMain.playerFunction.m_taskTargetScene == this.SceneId)
        {
            if (DHFilmMask.isShowing == false)
            {
                // CanSwitchLevel comes last because it can show an error popup; short-circuiting
                // keeps that popup hidden when the player cannot enter portals anyway.
                if (DHMain.playerFunction.canEnterPortal() && !DHBattleHookBtn.isRunning() &&
                    this.CanSwitchLevel())
                {
                    Messenger.Broadcast("DELEGATE_NAME_INTO_PORTAL_SUCCESS");
                    if (DHMain.currentSceneType == DHSceneType.eBattle && m_nextSceneType != DHSceneType.eTown)
                    {
                        this.m_preEnter = true;
                    }
                    else
                    {
                        this.enterNextScene();
                    }
                    DHMain.playerFunction.IsTaskNavi = false;
                }
            }
        }
    }

    private void playerExit()
    {
        // Leaving range only matters while a countdown runs.
        if (this.m_preEnter)
        {
            CancelEnter();
        }
    }

    private void CancelEnter()
    {
        
        // The next countdown then lasts 1.5 seconds instead of the initial 2.
        m_countDownTimer = 1.5f;
        this.cancelCountdown();
    }

    private void cancelCountdown()
    {
        // Once Unity destroys the sprite at the end of the frame, the field compares equal to
        // null, so the next countdown in Update creates a new one.
        m_preEnter = false;
        if (m_countDownLabel != null)
        {
            Destroy(m_countDownLabel.gameObject);
        }
    }

	//关卡进入限制检查
	public bool CanSwitchLevel()
	{
		// Only battle targets are checked; every other type passes.
		if(m_nextSceneType != DHSceneType.eBattle)
			return true;
			
		if(SceneId >= 970000 && SceneId < 980000)//battle Vip
		{
			return true;
		}
		if(SceneId >= 980000 && SceneId < 990000)//世界boss
		{
			DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("Battle_Enter_Error"));
			return false;
		}
		
		// The level requirement is keyed by the id rounded down to a multiple of 100: SceneId
		// 123456 looks up 123400.
		int itemId = SceneId / 100 * 100;
		if(InstanceMapWindowMain.mMapLevelRequiement.ContainsKey(itemId))
		{
			int level = InstanceMapWindowMain.mMapLevelRequiement[itemId];
			if(DHMain.playerFunction.lv < level)
			{
				DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("Battle_Enter_Error_Lv_Limit"));
				return false;
			}
		}
			
		// For difficulty d above 1, at least d entries must exist (checked first, so the index
		// stays in range) and entry d-1 must be at least SceneId.
		if(DHMain.roomDefficulty > 1)
		{
			if(InstanceMapWindowMain.mStaOpenStage.Count < DHMain.roomDefficulty || 
				InstanceMapWindowMain.mStaOpenStage[DHMain.roomDefficulty-1] < SceneId)
			{
				DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("Battle_Enter_Error_Diff_Limit"));
				return false;
			}
		}				
		return true;
	}

    /// <summary>
    /// -1 means no lifetime.
    /// </summary>
    int lifeTimeLimit = -1;
    float lifeTime;
    private bool lifetimeCountDown()
    {
        if (lifeTimeLimit > 0)
        {
            // Frame time accumulates; with 15 the result turns true on the first frame after more
            // than 15 seconds.
            lifeTime += Time.deltaTime;
            if (lifeTime > lifeTimeLimit)
            {
                return true;
            }
            return false;
        }
        else
        {
            return false;
        }
    }

    public static void enterVirtualPortal(Cmd.Portal portal)
    {
        // A difficulty below 1, including 0, is raised to 1.
        enterVirtualPortal(portal, portal.difficulty >= 1 ? portal.difficulty : 1);
    }

    public static void enterVirtualPortal(Cmd.Portal portal, int difficulty)
    {
        // Closes all windows, sends the same enter request as enterNextScene with the given
        // difficulty, then switches directly without running CheckIfCanEnterPortal.
        Messenger.Broadcast("DELEGATE_NAME_CLOSE_ALL_WINDOW");
        Cmd.SystemEnterPortal request = new Cmd.SystemEnterPortal();
        request.scene_id = portal.target;
        request.scene_type = portal.type;
        request.d_lv = difficulty;
        request.mode = 1;
        DHMain.App.SendNetworkMsg<Cmd.SystemEnterPortal>((MsgNode.E_CMD)9080, request);

        // Type 2 goes through switchToBattle, after the level name, room key, difficulty and
        // target cid are stored on DHMain; any other type switches to town with map id 0.
        if (portal.type == 2)
        {
            if (InstanceMapWindowMain.mStaInstanceXmlParser != null)
            {
                DHScene.LevelName = InstanceMapWindowMain.mStaInstanceXmlParser.FindInstanceName(portal.target);
            }
            DHMain.roomKey = portal.key;
            DHMain.roomDefficulty = difficulty;
            DHMain.roomTargetCid = portal.targetCid;
            DHMain.switchToBattle(portal.target, 0);
        }
        else
        {
            DHMain.switchToTown(portal.target, 0);
        }
    }

    public static bool CheckIfCanEnterDHPortal(DHPortal p)
    {
        // Battle-to-town and any move from a town always pass; other moves wrap the target and
        // current room difficulty in a temporary Cmd.Portal for the full check.
        if (DHMain.currentSceneType == DHSceneType.eBattle && p.m_nextSceneType == DHSceneType.eTown)
        {
            return true;
        }
        if (DHMain.currentSceneType == DHSceneType.eTown)
        {
            return true;
        }
        Cmd.Portal portal = new Cmd.Portal();
        portal.target = p.m_nextSceneId;
        portal.difficulty = DHMain.roomDefficulty;
        return CheckIfCanEnterPortal(portal);
    }

    public static bool CheckIfCanEnterPortal(Cmd.Portal portal)
    {
        // The difficulty is set to 0 on the caller's own object, which also skips the difficulty
        // check below.
        if (portal.target >= 970000 && portal.target < 980000)
        {
            portal.difficulty = 0;
        }
        if (portal.target >= 980000 && portal.target < 990000)
        {
            DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("Battle_Enter_Error"));
            return false;
        }

        // Same rounding to a multiple of 100 as in CanSwitchLevel.
        int itemId = portal.target / 100 * 100;
        if (InstanceMapWindowMain.mMapLevelRequiement.ContainsKey(itemId))
        {
            int level = InstanceMapWindowMain.mMapLevelRequiement[itemId];
            if (DHMain.playerFunction.lv < level)
            {
                DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("Battle_Enter_Error_Lv_Limit"));
                return false;
            }
        }

        // Unlike CanSwitchLevel, difficulty 1 is checked too: it needs mStaOpenStage[0] to be at
        // least the target.
        if (portal.difficulty >= 1)
        {
            if (InstanceMapWindowMain.mStaOpenStage.Count < portal.difficulty ||
                InstanceMapWindowMain.mStaOpenStage[portal.difficulty - 1] < portal.target)
            {
                DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("Battle_Enter_Error_Diff_Limit"));
                return false;
            }
        }

        // A pending resource update opens the update window and returns false, so callers must not
        // switch on false.
        if (InstanceMapWindowMain.NeedToUpdateIMapRes(portal.target))
        {
            DHInstanceUtils.OpenInstanceMapUpdateWindow(null, null,
                InstanceMapWindowMain.GetUpdateIMapResVerByStageId(portal.target));
            return false;
        }
        return true;
    }

    public static bool CheckIfLevelCanPass(int lv)
    {
        // The current scene id is used unrounded; with requirement 30, lv 29 returns false and lv
        // 30 true.
        if (DHMain.currentSceneType == DHSceneType.eBattle &&
            InstanceMapWindowMain.mMapLevelRequiement.ContainsKey(DHMain.currentScene.m_sceneId))
        {
            int level = InstanceMapWindowMain.mMapLevelRequiement[DHMain.currentScene.m_sceneId];
            if (lv < level)
            {
                return false;
            }
        }
        return true;
    }
}

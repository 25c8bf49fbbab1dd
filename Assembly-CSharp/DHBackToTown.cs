/*
 * Drives the in-battle back-to-town button. OnClick picks a confirmation dialog based on the
 * current mode. The dialog then calls backToTownHandler by name or receives delegates, and the
 * static backToTown sends the portal request and switches scene. The button's widgets and collider
 * are shown only while the back-to-town feature is open and the hook loop is not running; they are
 * refreshed on each enable and each "StartHookLoop" message. The destination lives in two static
 * fields shared by all instances: setTownId fills them, while OnClick, the handler's no-travel
 * path and backToTown clear them, so setTownId only counts when called after OnClick.
 */
using UnityEngine;

public class DHBackToTown : MonoBehaviour
{
	private UIWidget[] wids;
	private Collider m_Collider;
	private static bool m_specificTownId = false;
	private static int m_townId = 0;

	void Awake()
	{
		mSelf = this;
		
		Messenger.AddListener<bool>("StartHookLoop", OnStartHookLoop);
		Messenger.MarkAsPermanent("StartHookLoop");
		
	}

	void OnDestroy()
	{
		mSelf = null;
		
		Messenger.RemoveListener<bool>("StartHookLoop", OnStartHookLoop);
	}

	void OnEnable()
	{
		// Widgets and collider are looked up once, on the first enable, and reused afterwards.
		if(wids == null)
		{
			wids = this.GetComponentsInChildren<UIWidget>();
			if(this.collider != null)
			{
				m_Collider = this.collider;
			}
		}
		
		if(wids != null)
		{
			for(int i = 0; i < wids.Length; i++)
			{
				wids[i].enabled = DHTaskManager.checkIfOpenBackTown() && !DHHookLoop.IsStarted;
			}
		
			m_Collider.enabled = DHTaskManager.checkIfOpenBackTown() && !DHHookLoop.IsStarted;
		}
	}
	
	/// <summary>
	/// The flag argument is ignored; OnEnable re-reads DHHookLoop.IsStarted itself.
	/// </summary>
	void OnStartHookLoop(bool IsStarted)
	{
		OnEnable();
	}
	
	/// <summary>
	/// Shows the button regardless of the feature and hook-loop checks, and does nothing before the
	/// first OnEnable has cached the widgets.
	/// </summary>
	public void ActiveBtn()
	{
		if(wids != null)
		{
			for(int i = 0; i < wids.Length; i++)
			{
				wids[i].enabled = true;
			}
			m_Collider.enabled = true;
		}
	}

	public static void backToTown()
	{
		Cmd.SystemEnterPortal param = new Cmd.SystemEnterPortal();
		param.scene_id = DHMain.m_lastTownSceneInfo.sceneId;
		param.scene_type = 2;// town
		param.d_lv = 1;
		param.mode = 1;
		DHMain.App.SendNetworkMsg(MsgNode.E_CMD.SYSTEM_ENTER_PORTAL, param);

		DHMain.playerFunction.IsTaskNavi = false;
		
		// Only ids in [940000, 950000) are used. For example, setTownId(940500) goes to town
		// 940500 with the last town's mapId, while an id outside that range, or no setTownId call
		// at all, falls back to the last town.
		if(m_specificTownId && m_townId >= 940000 && m_townId < 950000)
		{
			DHMain.switchToTown(m_townId, DHMain.m_lastTownSceneInfo.mapId);
		}
		else
		{
			DHMain.enterLastTown();
		}
		
		// Reset so the next trip defaults to the last town.
		m_specificTownId = false;
		m_townId = 0;
		
		DHMain.playerFunction.quitScene();
		DHMain.playerFunction.setPetSkillTimer(true);
		
		Messenger.Broadcast<GameObject>("DELEGATE_NAME_SKILL_BTN_CLICK",null);

	}

	public void backToTownHandler()
	{
		// Three cases: PK against a non-PVP opponent, PVP (PK mode with isPVP set), and an
		// ordinary battle.
		if (DHMain.isPkMode && !DHMain.isPVP)
		{
			//PK结果没有发送的情况下点击回城，应该发个PK失败消息
			if(DHJJCWindowCtrl.Self.PkResult == null)
			{
				// Result -1 goes to the land-rank endpoint for landlord fights, and only the
				// regular path records it in PkResult.
				Cmd.PkResult result = new Cmd.PkResult();
				result.cid = DHMain.PKEnemyId;
				result.result = -1;
				if (DHLandLordWindow.IsLandLordFight)
					DHMain.App.SendNetworkMsg(MsgNode.E_CMD.PK_CORE_LAND_RANK_PK_RESULT_REQUEST, result);
				else
				{
					DHMain.App.SendNetworkMsg(MsgNode.E_CMD.PK_RESULT_REQUEST, result);
					DHJJCWindowCtrl.Self.PkResult = result;
				}
				
				backToTown();
			}
			else
			{
				DHUtils.CloseQueryWindow();
				m_specificTownId = false;
				m_townId = 0;
			}
		} 
		else if(DHMain.isPkMode && DHMain.isPVP)
		{
			DHUtils.CloseQueryWindow();
			
			// PVP exit is requested from the server and a waiting window opened; no scene change
			// is made here, and isCustomQuit is set only when the hero battle window exists.
			Cmd.HeroBatthleQuit packet = new Cmd.HeroBatthleQuit();
			packet.cid = DHMain.playerFunction.cid;
			DHMain.App.SendNetworkMsg(MsgNode.E_CMD.HERO_BATTLE_QUIT, packet);
			DHUtils.OpenHalfWaitingWindow(string.Empty);
			if(DHHeroBattleWindowCtrl.Self != null)
			{
				DHHeroBattleWindowCtrl.Self.isCustomQuit = true;
			}
		}
		else
		{
			backToTown();
		}
	}
	
	void BackToTownAndAddFriends()
	{
		backToTown();
	}

	void OnCheckProc()
	{
		// Sends nothing when there are no teammates; otherwise every teammate cid goes into one
		// group request.
		if(BattleWindowMain.mTeamersCidList.Count > 0)
		{
			Cmd.AttentionAddFriendGroup param = new Cmd.AttentionAddFriendGroup();
			foreach(long cid in BattleWindowMain.mTeamersCidList)
			{
				param.cidArr.Add(cid);
			}
			DHMain.App.SendNetworkMsg(MsgNode.E_CMD.CS_CMD_ATTENTION_FRIEND_GROUP,param);
		}
	}

	public void OnClick()
	{
		m_specificTownId = false;
		m_townId = 0;

		// Clicks are ignored while the back-town tutorial instance exists.
		if(DHTutorialBackTown.instance != null)
		{
			return;
		}
		
		if(DHMain.isPkMode)
		{
			// In PK mode the dialog opens only before a result has been recorded, so later clicks
			// do nothing.
			if(DHJJCWindowCtrl.Self.PkResult == null)
			{
				DHUtils.OpenQueryWindow( gameObject, "backToTownHandler", Localization.GetValue("BATTLE_BACK_TO_TOWN"), Localization.GetValue("BATTLE_PK_TO_TOWN_CONFIRM"),false);
			}
		}
		else
		{
			if (BattleWindowMain.mTeamersCidList.Count == 0)
			{
				DHUtils.OpenQueryWindow( gameObject, "backToTownHandler", Localization.GetValue("BATTLE_BACK_TO_TOWN"),Localization.GetValue("BATTLE_BACK_TO_TOWN_CONFIRM"),false);

			}
			else
			{
				// With teammates a dedicated window is built and given OnCheckProc, which sends
				// the teammate friend request, and BackToTownAndAddFriends, which travels.
				GameObject BackToTownWin = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/CommonUI/BackToTownQueryWindow_UI Root (2D)"));
				BackToTownWin.transform.localPosition = new Vector3(0f, -999f, -4f);
				DHBackToTownQueryWindow backToTown = BackToTownWin.GetComponent<DHBackToTownQueryWindow>();
				backToTown.SetDelegates(OnCheckProc,BackToTownAndAddFriends, null);
			}
		}
	}

	public void setTownId(int townId)
	{
		m_specificTownId = true;
		m_townId = townId;
	}

	private static DHBackToTown mSelf = null;
	/// <summary>
	/// Null whenever no instance is alive, because Awake and OnDestroy set and clear it.
	/// </summary>
	public static DHBackToTown Self
	{
		get { return mSelf; }
	}

	public static GameObject GetGameObject()
	{
		if (mSelf != null)
			return mSelf.gameObject;
		return null;
	}
}

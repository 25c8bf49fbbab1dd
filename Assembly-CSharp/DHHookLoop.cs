/*
 * Runs an automatic battle loop on static state: StartHookLoop checks that the battle is a
 * single-player PVE level, moves the touch panel and chat button, fills per-quality equipment
 * lists from the bag and switches on the custom AI. Updates is then polled, counts down the
 * purchased hook time, and every few seconds sells or smelts the collected equipment, buys a
 * potion, repicks drops and moves on through the stage's scenes. AddItem adds new loot while the
 * loop runs. StopHookLoop restores the UI, flushes the equipment lists and tells the server, and
 * UpdateRemainTime takes the server's count of remaining seconds.
 */
using UnityEngine;

public class DHHookLoop
{
	/// <summary>
	/// Player options read by the loop; AddItem and initEquipList only collect a quality if its
	/// sell or smelt flag is set.
	/// </summary>
	public static bool		m_ifAutoBuyRed					= true;
	public static bool		m_ifBagFullBack					= false;
	public static bool		m_ifTimeOutBack					= true;
	public static bool		m_ifAutoSell					= false;
	public static bool		m_soldWhite						= true;
	public static bool		m_soldBlue						= true;
	public static bool		m_soldPurple					= false;
	public static bool		m_smeltWhite					= true;
	public static bool		m_smeltBlue						= true;
	public static bool		m_smeltPurple					= false;

	/// <summary>
	/// Set when the current scene is cleared; Updates then either retries picking up drops or moves
	/// to the next scene.
	/// </summary>
	public static bool		m_currentSceneClear				= false;

	private static bool		m_started						= false;
	public static bool IsStarted { get { return m_started; } }
	/// <summary>
	/// Remaining hook time in seconds; Updates subtracts from it, UpdateRemainTime overwrites it.
	/// </summary>
	private static float	m_timeRemain 					= 5000f;
	public static int TimeRemain { get { return (int)m_timeRemain; } }
	private static int		m_sceneIdMin					= 0;
	public static int HookSceneIdMin	{ get { return m_sceneIdMin; } }
	private static int		m_hourRemain					= 0;
	private static int		m_minuteRemain					= 0;
	private static int		m_secondRemain					= 0;
	public static int HourRemain { 	get	{ return m_hourRemain;	} }
	public static int MinuteRemain {  get { return m_minuteRemain; } }
	public static int SecondRemian { get {	return m_secondRemain; } }

	/// <summary>
	/// Seconds since the last server time refresh; once past UpdateHookTimeTld (300) Updates asks
	/// the server for the true remaining time.
	/// </summary>
	private static float	m_timeEslaped					= 0f;
	private static float	UpdateHookTimeTld				= 300f;
	/// <summary>
	/// Seconds gathered toward the next processing pass; Updates does the heavy work only once this
	/// reaches PrecessIntervel (3).
	/// </summary>
	private static float	m_processTime					= 0f;
	private static float	PrecessIntervel					= 3f;
	private static int		m_sceneIdMax					= 0;
	private static int		m_currentSceneId				= 0;
	/// <summary>
	/// Holds the previous Time.time between Updates calls; inside Updates it briefly holds the step
	/// between them.
	/// </summary>
	private static float	m_lastTime						= 0;
	private static Vector3	m_touchPanelOriPos;
	private static Vector3	m_ChatBtnOriPos;

	private static UITexture m_touchPanelMask				= null;
	private static DHSceneTouch	m_touchPanelCtrl			= null;
	private static Transform m_chatBtnTrans					= null;
	/// <summary>
	/// Number of times a cleared scene is replayed to pick up leftover drops before the loop moves
	/// to the next scene.
	/// </summary>
	private static int		m_repickTryTimes				= 2;

	private static System.Collections.Generic.List<BagItemEx>	m_whiteEquip			= new System.Collections.Generic.List<BagItemEx>();
	private static System.Collections.Generic.List<BagItemEx>	m_blueEquip				= new System.Collections.Generic.List<BagItemEx>();
	private static System.Collections.Generic.List<BagItemEx>	m_purpleEquip			= new System.Collections.Generic.List<BagItemEx>();
	private static System.Collections.Generic.List<long>		m_itemIdList			= new System.Collections.Generic.List<long>();
	/// <summary>
	/// A sell or smelt batch is sent once more than this many items of the selected qualities are
	/// waiting, e.g. 11 items.
	/// </summary>
	private static int				EquipProcessThld	= 10;

	/// <summary>
	/// Cheapest purchase request found for one potion level, with its price so AutoBuyPotion can
	/// check the player's gold.
	/// </summary>
	private class PotionInfo
	{
		public Cmd.HallBuy buyReq;
		public long price;
	}
	private static System.Collections.Generic.Dictionary<int, PotionInfo> m_potionMsg		= new System.Collections.Generic.Dictionary<int, PotionInfo>();
	public static bool m_sendEquipMsg												= false;
	public static bool m_sendBuyPotionMsg											= false;
	public static bool	m_needBackToBattle											= false;

	/// <summary>
	/// Ignored unless the loop is running. Only items whose part is below 9 and not 6 and whose
	/// quality is 1, 2 or 3 are queued. Unlike initEquipList, it does not check strengthening level
	/// or gems.
	/// </summary>
	public static void AddItem(BagItemEx item)
	{
		if( !m_started )
			return;
		if( null != item && item.part < 9 && 6 != item.part )
		{
			if( 1 == item.quality )
			{
				if( m_soldWhite || m_smeltWhite )
					m_whiteEquip.Add(item);
			}
			else if( 2 == item.quality )
			{
				if( m_soldBlue || m_smeltBlue )
					m_blueEquip.Add(item);
			}
			else if( 3 == item.quality )
			{
				if( m_soldPurple || m_smeltPurple )
					m_purpleEquip.Add(item);
			}
		}
	}

	/// <summary>
	/// Rebuilds m_potionMsg from the store NPC's stock, one entry per item level, each a one-item
	/// purchase request. A later entry of the same level replaces the stored item id and price only
	/// when its amount is above the stored request's amount, which is always 1.
	/// </summary>
	public static void GetPotionInfo()
	{
		DHNpc npc = DHNpcManager.getStoreNPC();
		if( null != npc && null != npc.CurNpcInfo && null != npc.CurNpcInfo.itemArr)
		{
			var list = npc.CurNpcInfo.itemArr;
			m_potionMsg.Clear();
			for(int i = 0, imax = list.Count; i < imax; ++i)
			{
				Cmd.PNPC.SellItem oneItem = list[i];
				if(null != oneItem && null != oneItem.item && 4100 == oneItem.item.part )
				{
					if(!m_potionMsg.ContainsKey(oneItem.item.itemLv) )
					{
						Cmd.HallBuy buyReq = new Cmd.HallBuy();
						buyReq.item_id = oneItem.item.ser_id;
						buyReq.amount = 1;
						buyReq.npc_id = npc.cid;
						PotionInfo pInfo = new PotionInfo();
						pInfo.buyReq = buyReq;
						pInfo.price = oneItem.item.price;
						m_potionMsg.Add(oneItem.item.itemLv, pInfo);
					}
					else if( m_potionMsg[oneItem.item.itemLv].buyReq.amount < oneItem.item.amount )
					{
						Cmd.HallBuy buyReq = m_potionMsg[oneItem.item.itemLv].buyReq;
						buyReq.item_id = oneItem.item.ser_id;
						m_potionMsg[oneItem.item.itemLv].price = oneItem.item.price;
					}
				}
			}
		}
	}

	/// <summary>
	/// In sell mode it sells, otherwise it smelts, the lists whose flag is set, once their total
	/// count is above the limit, the bag is full or enForce is set. The lists it collects are
	/// cleared even when nothing is sent. It returns true only when a message went out, which makes
	/// Updates stop for this pass, so at most one network action is sent per pass.
	/// </summary>
	private static bool ProcessEquipment(bool enForce)
	{
		if(null == DHMain.playerFunction)
			return false;

		if( m_ifAutoSell )
		{
			int ct = 0;
			if( m_soldWhite )
				ct += m_whiteEquip.Count;
			if( m_soldBlue )
				ct += m_blueEquip.Count;
			if( m_soldPurple )
				ct += m_purpleEquip.Count;

			if(ct > EquipProcessThld || DHMain.playerFunction.BagIsFull() || enForce)
			{
				if( !m_sendEquipMsg )
				{
					Cmd.HallSellMultiItem batchSell = new Cmd.HallSellMultiItem();
					if(m_soldWhite)
					{
						for(int i = 0, imax = m_whiteEquip.Count; i < imax; ++i)
							batchSell.serId.Add(m_whiteEquip[i].ser_id);
						m_whiteEquip.Clear();
					}
					if(m_soldBlue)
					{
						for(int i = 0, imax = m_blueEquip.Count; i < imax; ++i)
							batchSell.serId.Add(m_blueEquip[i].ser_id);
						m_blueEquip.Clear();
					}
					if(m_soldPurple)
					{
						for(int i = 0, imax = m_purpleEquip.Count; i < imax; ++i)
							batchSell.serId.Add(m_purpleEquip[i].ser_id);
						m_purpleEquip.Clear();
					}
					if( batchSell.serId.Count > 0 )
					{
						DHMain.App.SendNetworkMsg(MsgNode.E_CMD.PLAYER_SELL_MULTI_ITEM, batchSell);
						return true;
					}
				}
			}
		}
		else
		{
			int ct = 0;
			if( m_smeltWhite )
				ct += m_whiteEquip.Count;
			if( m_smeltBlue )
				ct += m_blueEquip.Count;
			if( m_smeltPurple )
				ct += m_purpleEquip.Count;
			if(ct > EquipProcessThld || DHMain.playerFunction.BagIsFull() || enForce)
			{
				if( !m_sendEquipMsg )
				{
					Cmd.HallRefiningItem smeltItem = new Cmd.HallRefiningItem();
					if(m_smeltWhite)
					{
						for(int i = 0, imax = m_whiteEquip.Count; i < imax; ++i)
							smeltItem.serIdList.Add(m_whiteEquip[i].ser_id);
						m_whiteEquip.Clear();
					}
					if(m_smeltBlue)
					{
						for(int i = 0, imax = m_blueEquip.Count; i < imax; ++i)
							smeltItem.serIdList.Add(m_blueEquip[i].ser_id);
						m_blueEquip.Clear();
					}
					if(m_smeltPurple)
					{
						for(int i = 0, imax = m_purpleEquip.Count; i < imax; ++i)
							smeltItem.serIdList.Add(m_purpleEquip[i].ser_id);
						m_purpleEquip.Clear();
					}
					if( smeltItem.serIdList.Count > 0 )
					{
						DHMain.App.SendNetworkMsg(MsgNode.E_CMD.PLAYER_REFINING_ITEM, smeltItem);
						return true;
					}
				}
			}
		}

		return false;
	}

	/// <summary>
	/// Runs only when auto-buy is on, the player has no potion and no purchase is pending. It fills
	/// the potion table if empty, then tries the player's potion level and each lower one, and
	/// sends the first one the player can afford. Level 35 gives index (35-1)/10 = 3, so levels 3,
	/// 2, 1, 0 are tried; levels above 41 are capped at 4.
	/// </summary>
	private static void AutoBuyPotion()
	{
		if( null == DHMain.playerFunction )
			return ;

		if( m_ifAutoBuyRed && !DHPlayer.HavePotion() && !m_sendBuyPotionMsg )
		{
			if( m_potionMsg.Count <= 0 )
				GetPotionInfo();

			int lvIndex = (DHMain.playerFunction.lv - 1) / 10;
			if( lvIndex > 4 )
				lvIndex = 4;

			if( m_potionMsg.ContainsKey(lvIndex) && m_potionMsg[lvIndex].price <= DHMain.playerFunction.mGold)
				DHMain.App.SendNetworkMsg(MsgNode.E_CMD.PLAYER_BUY, m_potionMsg[lvIndex].buyReq);
			else if( m_potionMsg.ContainsKey(lvIndex - 1) && m_potionMsg[lvIndex - 1].price <= DHMain.playerFunction.mGold)
				DHMain.App.SendNetworkMsg(MsgNode.E_CMD.PLAYER_BUY, m_potionMsg[lvIndex - 1].buyReq);
			else if( m_potionMsg.ContainsKey(lvIndex - 2) && m_potionMsg[lvIndex - 2].price <= DHMain.playerFunction.mGold)
				DHMain.App.SendNetworkMsg(MsgNode.E_CMD.PLAYER_BUY, m_potionMsg[lvIndex - 2].buyReq);
			else if( m_potionMsg.ContainsKey(lvIndex - 3) && m_potionMsg[lvIndex - 3].price <= DHMain.playerFunction.mGold)
				DHMain.App.SendNetworkMsg(MsgNode.E_CMD.PLAYER_BUY, m_potionMsg[lvIndex - 3].buyReq);
			else if( m_potionMsg.ContainsKey(lvIndex - 4) && m_potionMsg[lvIndex - 4].price <= DHMain.playerFunction.mGold)
				DHMain.App.SendNetworkMsg(MsgNode.E_CMD.PLAYER_BUY, m_potionMsg[lvIndex - 4].buyReq);
		}
	}

	/// <summary>
	/// Nothing happens unless the loop is running. The countdown runs on every call; the rest runs
	/// once every PrecessIntervel seconds.
	/// </summary>
	public static void Updates()
	{
		if(!m_started || null == DHMain.playerFunction)
			return ;

		float curTime = Time.time;
		// The step since the last call is cut to whole seconds, while m_lastTime moves to the
		// exact time. For example, going from 10.0 to 12.7 takes off 2 seconds, and the 0.7 is not
		// carried over.
		m_lastTime = curTime - m_lastTime;
		m_lastTime = m_lastTime > 0 ? (int)m_lastTime : 0;
		m_timeRemain -= m_lastTime;
		m_timeEslaped += m_lastTime;
		m_processTime += m_lastTime;
		m_lastTime = curTime;

		// Splits the remaining seconds for display, e.g. 3725 gives 62 minutes and 5 seconds, then
		// 1 hour and 2 minutes.
		int rt = (int)(m_timeRemain);
		m_minuteRemain = rt / 60;
		m_secondRemain = rt - m_minuteRemain * 60;
		m_hourRemain = m_minuteRemain / 60;
		m_minuteRemain -= m_hourRemain * 60;

		// When time runs out, the player returns to the hall if that option is set and the battle
		// window exists; otherwise the loop stops here.
		if(rt <= 0)
		{
			if( m_ifTimeOutBack && null != BattleWindowMain.Self )
				BattleWindowMain.Self.BackToHall();
			else
				StopHookLoop();
			return ;
		}

		if(m_processTime < PrecessIntervel)
			return ;

		m_processTime = 0;
		if(m_timeEslaped > UpdateHookTimeTld)
		{
			ReqUpdateRemainTime ();
			m_timeEslaped = 0;
		}

		// Team play is not allowed, so joining a team while the loop runs stops it with a notice.
		if(TeamWindowMain.m_staTeamerList.Count > 0)
		{
			DHUtils.OpenQueryWindow(null, null, null, Localization.GetValue("ADVANCE_HOOK_TEAMMODE_TIP"), true);
			StopHookLoop();
			return ;
		}

		if(ProcessEquipment(false))
			return ;

		AutoBuyPotion();

		if(m_ifBagFullBack && DHMain.playerFunction.BagIsFull() )
		{
			DHUtils.OpenQueryWindow(null, null, null, Localization.GetValue("ADVANCE_HOOK_BAGFULL_STOP"), true);
			StopHookLoop();
			return ;
		}

		// A cleared scene is first replayed up to m_repickTryTimes times to pick up remaining
		// drops: their entered flags are reset and the AI restarts. After that, the loop enters
		// the next scene ID, going back to m_sceneIdMin after m_sceneIdMax. Potion data is dropped
		// so it is read again from the new scene's store.
		if(m_currentSceneClear && !DHMain.m_isTranslation)
		{
			var drops = BattleWindowMain.Self.DropList;
			if(!DHMain.playerFunction.BagIsFull() && null != BattleWindowMain.Self && drops.Count > 0 && m_repickTryTimes > 0)
			{
				m_repickTryTimes--;
				for(int i = 0; i < drops.Count; ++i)
				{
					drops[i].mDropItemScript.HasEnter = false;
				}
				m_currentSceneClear = false;
				Messenger.Broadcast<bool>("DELEGATE_NAME_CUSTOM_ACTIVE_AI", true);
			}
			else
			{
				m_repickTryTimes = 2;
				var sceneID = m_currentSceneId + 1;
				if(sceneID > m_sceneIdMax)
					sceneID = m_sceneIdMin;
				m_currentSceneId = sceneID;
				DHPortal.enterVirtualPortal(new Cmd.Portal() { difficulty = DHMain.roomDefficulty, @type = 2, target = sceneID, targetCid = DHMain.roomTargetCid, key = DHMain.roomKey });
				m_potionMsg.Clear();
			}
		}

		// Restarts the AI whenever the player object is active and alive and the hook button is
		// not running.
		if(null != DHMain.player && DHMain.player.activeSelf && null != DHMain.playerFunction && !DHBattleHookBtn.isRunning() && DHMain.playerFunction.state != DHScripts.DH_CHAR_STATE.kStateDead && !DHMain.playerFunction.PreDead)
		{
			m_currentSceneClear = false;
			Messenger.Broadcast<bool>("DELEGATE_NAME_CUSTOM_ACTIVE_AI", true);
		}		


		// Returns to the hall, and flags a return to battle, once the reborn limit is reached or a
		// reborn would cost something.
		if ( null != BattleWindowMain.Self && BattleWindowMain.Self.ReBornWindowState == -1 )
		{
			if( BattleWindowMain.Self.RebornLimit <= DHMain.playerFunction.m_rebornCount || WinOrLostWindow.mNeedCost )
			{
				m_potionMsg.Clear();	// 有复活次数时经常会刷新
				m_needBackToBattle = true;
				BattleWindowMain.Self.BackToHall();
			}
		}
	}

	/// <summary>
	/// Queues the bag's existing equipment. Unlike AddItem, it skips strengthened items and items
	/// holding gems. The continue statements stop a queued item from reaching the later quality
	/// checks.
	/// </summary>
	private static void initEquipList()
	{
		if(null == DHMain.playerFunction)
			return;

		System.Collections.Generic.List<BagItemEx> bagItems = DHMain.playerFunction.mBagItemList;
		for( int i = 0, imax = bagItems.Count; i < imax; ++i )
		{
			BagItemEx item = bagItems[i];
			if( item.part < 9 && 6 != item.part && item.strength_lv <= 0 && !DHBagUtils.EquipmentHasGem(item))
			{
				if( 1 == item.quality )
				{
					if( m_soldWhite || m_smeltWhite )
					{
						m_whiteEquip.Add(item);
						continue ;
					}
				}
				if( 2 == item.quality )
				{
					if( m_soldBlue || m_smeltBlue )
					{
						m_blueEquip.Add(item);
						continue ;
					}
				}
				if( 3 == item.quality )
				{
					if( m_soldPurple || m_smeltPurple )
						m_purpleEquip.Add(item);
				}
			}
		}
	}

	/// <summary>
	/// Puts the loop's UI changes back after the button is enabled again. It reuses the chat button
	/// position saved by StartHookLoop and does not save the positions again.
	/// </summary>
	public static void resumeHookLoop()
	{
		m_currentSceneId = DHMain.currentScene.m_sceneId;
		if (null != DHUIRootSingleton.instance && null != DHUIRootSingleton.instance.m_touchPanel )
		{
			if( null == m_touchPanelCtrl )
				m_touchPanelCtrl = DHUIRootSingleton.instance.m_touchPanel.GetComponent<DHSceneTouch>();
			if( null == m_touchPanelMask )
				m_touchPanelMask = DHUIRootSingleton.instance.m_touchPanel.GetComponent<UITexture>();
			
			
			DHUIRootSingleton.instance.m_touchPanel.transform.localPosition = new Vector3(0, 0, -180);
			if( null != m_touchPanelCtrl )
				m_touchPanelCtrl.enabled = false;
		}
		
		if( null != DHBattleHallUI.shared() && null != DHBattleHallUI.shared().chatBtn )
		{
			if( null == m_chatBtnTrans )
				m_chatBtnTrans = DHBattleHallUI.shared().chatBtn.transform;
			
			if( null != m_chatBtnTrans )
				m_chatBtnTrans.localPosition = new Vector3(m_ChatBtnOriPos.x, m_ChatBtnOriPos.y, -220);
		}

		m_currentSceneClear = false;
		Messenger.Broadcast<bool>("DELEGATE_NAME_CUSTOM_ACTIVE_AI", true);
	}

	/// <summary>
	/// Each check that fails shows a notice or the buy-time dialog and returns false. On success,
	/// it first saves the original touch panel and chat button positions so StopHookLoop can
	/// restore them. It then rebuilds the equipment lists from the bag and runs one Updates pass,
	/// which has no elapsed time because m_lastTime was just set.
	/// </summary>
	public static bool StartHookLoop()
	{
		if( !m_started && DHMain.currentSceneType == DHSceneType.eBattle)
		{
			if( m_timeRemain < 1 )
			{
				DHHookBuyTimeDlg.OpenBuyHookTimeDialog();
				return false;
			}

			if( null == DHMain.currentScene || !DHMain.currentScene.m_isPVELevel )
			{
				DHUtils.OpenQueryWindow(null, null, null, Localization.GetValue("ADVANCE_HOOK_BATTLETYPE_TIP"), true);
				return false;
			}

			if( DHMain.roomMode != (int)DHInstanceUtils.InstanceMode.E_SINGLE_PLAY)
			{
				DHUtils.OpenQueryWindow(null, null, null, Localization.GetValue("ADVANCE_HOOK_ROOMMODE_TIP"), true);
				return false;
			}

			if(TeamWindowMain.m_staTeamerList.Count > 0)
			{
				DHUtils.OpenQueryWindow(null, null, null, Localization.GetValue("ADVANCE_HOOK_TEAMMODE_TIP"), true);
				return false;
			}

			m_started = true;
			m_lastTime = Time.time;
			m_timeEslaped = 0f;
			m_processTime = 0f;
			m_repickTryTimes = 2;


			if( null != DHUIRootSingleton.instance && null != DHUIRootSingleton.instance.m_touchPanel )
			{
				m_touchPanelOriPos = DHUIRootSingleton.instance.m_touchPanel.transform.localPosition;
				if( null == m_touchPanelCtrl )
					m_touchPanelCtrl = DHUIRootSingleton.instance.m_touchPanel.GetComponent<DHSceneTouch>();
				if( null == m_touchPanelMask )
					m_touchPanelMask = DHUIRootSingleton.instance.m_touchPanel.GetComponent<UITexture>();

				
				DHUIRootSingleton.instance.m_touchPanel.transform.localPosition = new Vector3(0, 0, -180);
				if( null != m_touchPanelCtrl )
					m_touchPanelCtrl.enabled = false;
			}

			if( null != DHBattleHallUI.shared() && null != DHBattleHallUI.shared().chatBtn )
			{
				if( null == m_chatBtnTrans )
					m_chatBtnTrans = DHBattleHallUI.shared().chatBtn.transform;
				
				if( null != m_chatBtnTrans )
				{
					m_ChatBtnOriPos = m_chatBtnTrans.localPosition;
					m_chatBtnTrans.localPosition = new Vector3(m_ChatBtnOriPos.x, m_ChatBtnOriPos.y, -220);
				}
			}

			if (null != DHBattleMainPanel.instance)
				DHBattleMainPanel.instance.BackToBattleUI();

			m_currentSceneClear = false;
			Messenger.Broadcast<bool>("DELEGATE_NAME_CUSTOM_ACTIVE_AI", true);
			Messenger.Broadcast<bool>("StartHookLoop", true);
			m_whiteEquip.Clear();
			m_blueEquip.Clear();
			m_purpleEquip.Clear();

			initEquipList();

			Updates();

			return true;
		}
		return false;
	}

	/// <summary>
	/// Works out the stage's scene range from the current scene. For scene 1203, the range is 1201
	/// to 1210. The loop is only allowed when the open-stage list is not empty and the range ends
	/// below its first entry.
	/// </summary>
	public static bool checkIfAvailable()
	{
		if(DHMain.currentSceneType != DHSceneType.eBattle)
			return false;

		m_currentSceneId = DHMain.currentScene.m_sceneId;
		m_sceneIdMin = m_currentSceneId/100*100 + 1;
		m_sceneIdMax = m_sceneIdMin + 9;

		if(InstanceMapWindowMain.mStaOpenStage.Count <= 0 || m_sceneIdMax >= InstanceMapWindowMain.mStaOpenStage[0])
			return false;

		return true;
	}

	/// <summary>
	/// Turns m_started off first, then restores the touch panel, chat button and touch control, and
	/// disables the mask. It drops the cached UI references so a later start finds them again,
	/// forces one last sell or smelt batch, and tells the server to stop. The hook dialog is closed
	/// even if the loop was not running.
	/// </summary>
	public static void StopHookLoop()
	{
		if( m_started )
		{
			m_started = false;
			
			if(null != DHUIRootSingleton.instance && null != DHUIRootSingleton.instance.m_touchPanel )
				DHUIRootSingleton.instance.m_touchPanel.transform.localPosition = m_touchPanelOriPos;
			
			if( DHBattleHookBtn.isRunning() )
				Messenger.Broadcast<bool>("DELEGATE_NAME_CUSTOM_ACTIVE_AI", false);
			
			if( null != m_chatBtnTrans )
				m_chatBtnTrans.localPosition = m_ChatBtnOriPos;

			if( null != m_touchPanelCtrl )
				m_touchPanelCtrl.enabled = true;
			if( null != m_touchPanelMask )
				m_touchPanelMask.enabled = false;

			m_chatBtnTrans = null;
			m_touchPanelCtrl = null;
			m_touchPanelMask = null;
			Messenger.Broadcast<bool>("StartHookLoop", false);

			// 外挂退出，批量出售装备合炼装备
			ProcessEquipment(true);

			Cmd.StopHook StopHook = new Cmd.StopHook();
			DHMain.App.SendNetworkMsg(MsgNode.E_CMD.STOP_HOOK, StopHook);
		}

		DHHookWindow.CloseHookShowDialog();
	}

	/// <summary>
	/// Takes the server's remaining seconds and splits them the same way Updates does, then tells
	/// listeners the time changed.
	/// </summary>
	public static void UpdateRemainTime(int time)
	{
		m_timeRemain = time;
		m_minuteRemain = time/60;
		m_secondRemain = time - m_minuteRemain * 60;
		m_hourRemain = m_minuteRemain/60;
		m_minuteRemain -= m_hourRemain * 60;

		Messenger.Broadcast("UpdateHookLoopTime");
	}

	/// <summary>
	/// Resets the elapsed counter so the next refresh request comes UpdateHookTimeTld seconds after
	/// this one.
	/// </summary>
	private static void ReqUpdateRemainTime()
	{
		m_timeEslaped = 0;
		Cmd.UpdateHookTime update = new Cmd.UpdateHookTime ();
		DHMain.App.SendNetworkMsg(MsgNode.E_CMD.HOOK_TIME_UPDATE, update);
	}
}

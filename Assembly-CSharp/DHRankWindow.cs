/*
 * Shows a ranking window with tabs for PK, attack, money, defence, level, guild and conquest
 * rankings, and fills a scrollable table with one row per ranked entry. Switching tabs goes
 * through an On*Activate handler, then Open*. Open* either starts a short delayed refresh from
 * cached data or sends a network request, and the reply later enters through an executeData
 * overload. Each refresh destroys the old rows, builds up to eleven data rows plus blank rows, and
 * starts a per-frame coroutine. That coroutine lets an NGUIDynamicDraggableItem reuse those rows
 * for the rest of the list. Cached lists stay valid for 30 seconds of real time, and the player's
 * own entry (or guild) is kept within the top four before anything is shown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Cmd;
using ProtoBuf;
using UnityEngine;

public class DHRankWindow : MonoBehaviour
{
	public Transform root;

	/// <summary>
	/// Tab whose rows are currently built; NONE after opening or closing so that the next
	/// activation of any tab always runs its Open* method.
	/// </summary>
	public DHRankWindow.WindowType curWindowType;

	public GameObject templateOfItem;

	/// <summary>
	/// Row template used only by the conquest tab; every other tab instantiates templateOfItem.
	/// </summary>
	public GameObject templateOfItemTwo;

	public UICheckbox cbOfPK;

	public UICheckbox cbOfAttack;

	public UICheckbox cbOfMoney;

	public UICheckbox cbOfDef;

	public UICheckbox cbOfLevel;

	public UICheckbox cbOfConquest;

	public UITable tableOfList;

	public UIDraggablePanel draggablePanelOfList;

	public UILabel labelOfCommonTip;

	public UILabel labelOfPageValueTitle;

	public Transform transOfDynamicPosition;

	public GameObject tableMarkOne;

	public GameObject tableMarkTwo;

	public GameObject goldBG;

	public GameObject silverBG;

	public GameObject broozeBG;

	public UICheckbox cbOfGold;

	public UICheckbox cbOfSiver;

	public UICheckbox cbOfBrooze;

	/// <summary>
	/// Time.realtimeSinceStartup of the last attack-list reply; starting at -100 keeps the
	/// freshness check failing until a reply has been stored.
	/// </summary>
	private float preGetTopAttackTime = -100f;

	private float preGetTopMoneyTime = -100f;

	private float preGetTopDefTime = -100f;

	private float preGetTopLevelTime = -100f;

	private float preGetTopUnionTime = -100f;

	/// <summary>
	/// Rows currently parented under the table. Refresh methods append to it, ClearAllCurrentItems
	/// empties it, and the same list object is handed to each NGUIDynamicDraggableItem, so both
	/// sides work on one shared set of rows.
	/// </summary>
	private List<IDynamicDraggableItem> currentListObjects = new List<IDynamicDraggableItem>();

	/// <summary>
	/// Lifetime in seconds of a cached ranking list before the tab asks the server again.
	/// </summary>
	private const float _DATA_VALID_TIME = 30f;

	private List<Cmd.ArenaInfo> rankConquestTopDatas;

	private List<Cmd.ArenaInfo> rankPkTopDatas;

	private List<Cmd.CharacterShow> curTopAttackList;

	private List<Cmd.CharacterShow> curTopMoneyList;

	private List<Cmd.CharacterShow> curTopDefList;

	private List<Cmd.CharacterShow> curTopLevelList;

	private List<Cmd.GuildInfo> curTopUnionList;

	/// <summary>
	/// Single live instance, set in Start and cleared in OnDestroy; Self returns null before Start
	/// or after destruction.
	/// </summary>
	private static DHRankWindow self;

	/// <summary>
	/// Index given to the next row created; reset to 0 at the start of every refresh and used both
	/// as the row's rank index and as its GameObject name.
	/// </summary>
	private int m_tempCreatedItemIndex;

	/// <summary>
	/// A list counts as usable only when it exists and was stored less than 30 seconds ago. For
	/// example, a reply stored at t=50 is used up to t=79.99, and at t=80 the tab fetches again.
	/// </summary>
	private bool checkIfAttackListValid()
	{
		if (this.curTopAttackList == null)
		{
			return false;
		}
		if (Time.realtimeSinceStartup - this.preGetTopAttackTime >= DHRankWindow._DATA_VALID_TIME)
		{
			return false;
		}
		return true;
	}

	private bool checkIfMoneyListValid()
	{
		if (this.curTopMoneyList == null)
		{
			return false;
		}
		if (Time.realtimeSinceStartup - this.preGetTopMoneyTime >= DHRankWindow._DATA_VALID_TIME)
		{
			return false;
		}
		return true;
	}

	private bool checkIfDefListValid()
	{
		if (this.curTopDefList == null)
		{
			return false;
		}
		if (Time.realtimeSinceStartup - this.preGetTopDefTime >= DHRankWindow._DATA_VALID_TIME)
		{
			return false;
		}
		return true;
	}

	private bool checkIfLevelListValid()
	{
		if (this.curTopLevelList == null)
		{
			return false;
		}
		if (Time.realtimeSinceStartup - this.preGetTopLevelTime >= DHRankWindow._DATA_VALID_TIME)
		{
			return false;
		}
		return true;
	}

	private bool checkIfUnionListValid()
	{
		if (this.curTopUnionList == null)
		{
			return false;
		}
		if (Time.realtimeSinceStartup - this.preGetTopUnionTime >= DHRankWindow._DATA_VALID_TIME)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Stores the PK list, moves the player into the top four, and copies the player's PK billing
	/// into playerFunction. No timestamp is kept, and no rows are rebuilt here; RefreshPK calls
	/// this itself before building rows.
	/// </summary>
	public void executeData(List<Cmd.ArenaInfo> pInfo)
	{
		this.rankPkTopDatas = pInfo;
		this.MakeSurePlayerAt4<Cmd.ArenaInfo>(ref this.rankPkTopDatas);
		this.RefreshPlayerPKData();
	}

	/// <summary>
	/// Reply handler for the attack request sent by OpenAttack. A null reply is ignored and leaves
	/// the old cache and the waiting window as they were.
	/// </summary>
	public void executeData(Cmd.RspTopAttackList pInfo)
	{
		if (pInfo != null)
		{
			this.curTopAttackList = pInfo.list;
			// The reorder runs before RefreshPlayerAttackData. If the player was missing and a
			// placeholder was inserted, RankForces therefore receives that placeholder's 999999
			// billing.
			this.MakeSurePlayerAt4<Cmd.CharacterShow>(ref this.curTopAttackList);
			this.preGetTopAttackTime = Time.realtimeSinceStartup;
			this.RefreshPlayerAttackData();
			// RefreshAttack returns at once if the user moved to another tab while waiting, but
			// the cache and timestamp are still kept for the next visit.
			this.RefreshAttack();
		}
	}

	public void executeData(Cmd.RspTopAcList pInfo)
	{
		if (pInfo != null)
		{
			this.curTopDefList = pInfo.list;
			this.MakeSurePlayerAt4<Cmd.CharacterShow>(ref this.curTopDefList);
			this.preGetTopDefTime = Time.realtimeSinceStartup;
			this.RefreshPlayerDefData();
			this.RefreshDef();
		}
	}

	public void executeData(Cmd.RspTopLevelList pInfo)
	{
		if (pInfo != null)
		{
			this.curTopLevelList = pInfo.list;
			this.MakeSurePlayerAt4<Cmd.CharacterShow>(ref this.curTopLevelList);
			this.preGetTopLevelTime = Time.realtimeSinceStartup;
			this.RefreshPlayerLevelData();
			this.RefreshLevel();
		}
	}

	/// <summary>
	/// Guild replies skip any player-data update and go straight to rebuilding the rows.
	/// </summary>
	public void executeData(Cmd.RspTopGuildList pInfo)
	{
		if (pInfo != null)
		{
			this.curTopUnionList = pInfo.list;
			this.MakeSurePlayerGuildAt4(ref this.curTopUnionList);
			this.preGetTopUnionTime = Time.realtimeSinceStartup;
			this.RefreshUnion();
		}
	}

	/// <summary>
	/// Comparer for List.Sort giving ascending billing, so a smaller billing value sorts first;
	/// equal values compare as 0.
	/// </summary>
	public static int SortByAttackBilling(Cmd.CharacterShow a, Cmd.CharacterShow b)
	{
		if (a.attackBilling > b.attackBilling)
		{
			return 1;
		}
		if (a.attackBilling < b.attackBilling)
		{
			return -1;
		}
		return 0;
	}

	public static int SortByDefBilling(Cmd.CharacterShow a, Cmd.CharacterShow b)
	{
		if (a.acBilling > b.acBilling)
		{
			return 1;
		}
		if (a.acBilling < b.acBilling)
		{
			return -1;
		}
		return 0;
	}

	public static int SortByLevelBilling(Cmd.CharacterShow a, Cmd.CharacterShow b)
	{
		if (a.lvBilling > b.lvBilling)
		{
			return 1;
		}
		if (a.lvBilling < b.lvBilling)
		{
			return -1;
		}
		return 0;
	}

	public static int SortByGuildBilling(Cmd.GuildInfo a, Cmd.GuildInfo b)
	{
		if (a.guildBilling > b.guildBilling)
		{
			return 1;
		}
		if (a.guildBilling < b.guildBilling)
		{
			return -1;
		}
		return 0;
	}

	public bool CheckIfMyOtherCharacterBefore(DHRankWindow.WindowType pType, int pBill)
	{
		return false;
	}

	/// <summary>
	/// Guarantees the current player appears at index 3 or better. An entry already at index 0 to 3
	/// is left alone, and one further down is moved to index 3. For example, in a list of 10 with
	/// the player at index 7, the player goes to index 3 and the old entries 3 to 6 shift down one
	/// place.
	/// </summary>
	private void MakeSurePlayerAt4<T>(ref List<T> pList) where T : IExtensible
	{
		// A null or empty list is only logged; no placeholder is inserted, so an empty ranking
		// stays empty.
		if (pList == null || pList.Count <= 0)
		{
			Debug.LogError("cant make sure a null data.");
			return;
		}
		bool flag = false;
		// flag is true only for CharacterShow lists; for every other T the elements are read as
		// ArenaInfo, and the player is matched through characterShow.cid.
		if (typeof(T) == typeof(Cmd.ArenaInfo))
		{
		}
		else if (typeof(T) == typeof(Cmd.CharacterShow))
		{
			flag = true;
		}
		int num = -1;
		for (int i = 0; i < pList.Count; i++)
		{
			if (!flag)
			{
				IExtensible iextensible = pList[i];
				Cmd.ArenaInfo arenaInfo = (Cmd.ArenaInfo)((object)iextensible);
				if (arenaInfo.characterShow.cid == DHMain.playerFunction.cid)
				{
					num = i;
					break;
				}
			}
			else
			{
				IExtensible iextensible2 = pList[i];
				Cmd.CharacterShow characterShow = (Cmd.CharacterShow)((object)iextensible2);
				if (characterShow.cid == DHMain.playerFunction.cid)
				{
					num = i;
					break;
				}
			}
		}
		if (num != -1)
		{
			if (num > 3)
			{
				T item = pList[num];
				pList.RemoveAt(num);
				pList.Insert(3, item);
			}
		}
		else
		{
			// The player is not in the list, so a placeholder is built from the local player's
			// data. Its billing fields are set to 999999 rather than any real rank.
			Cmd.CharacterShow characterShow2 = new Cmd.CharacterShow();
			characterShow2.name = DHMain.playerFunction.characterName;
			characterShow2.cid = DHMain.playerFunction.cid;
			characterShow2.pid = DHMain.playerFunction.pid;
			characterShow2.p_lv = DHMain.playerFunction.lv;
			characterShow2.vip_lv = DHMain.playerFunction.VipLv;
			if (DHMain.playerFunction.GuildInfo != null)
			{
				characterShow2.guildInfo = DHMain.playerFunction.GuildInfo;
			}
			characterShow2.attackBilling = 999999;
			characterShow2.acBilling = 999999;
			characterShow2.ac = DHMain.playerFunction.GetDefend();
			characterShow2.attack = DHMain.playerFunction.GetDamage();
			characterShow2.lvBilling = 999999;
			if (!flag)
			{
				Cmd.ArenaInfo arenaInfo2 = new Cmd.ArenaInfo();
				arenaInfo2.characterShow = characterShow2;
				arenaInfo2.characterBilling = 999999;
				IExtensible iextensible3 = arenaInfo2;
				T item2 = (T)((object)iextensible3);
				// With fewer than three entries the placeholder is appended, for example at index
				// 1 of a two-entry list. With three or more it goes to index 3, which for exactly
				// three entries is also the end.
				if (pList.Count < 3)
				{
					pList.Add(item2);
				}
				else
				{
					pList.Insert(3, item2);
				}
			}
			else
			{
				IExtensible iextensible4 = characterShow2;
				T item3 = (T)((object)iextensible4);
				if (pList.Count < 3)
				{
					pList.Add(item3);
				}
				else
				{
					pList.Insert(3, item3);
				}
			}
		}
	}

	/// <summary>
	/// Guild version of the top-four rule, matched on guildId. It returns early when the player has
	/// no guild, and if the guild is not in the list nothing is inserted.
	/// </summary>
	private void MakeSurePlayerGuildAt4(ref List<Cmd.GuildInfo> pList)
	{
		if (pList == null || pList.Count <= 0)
		{
			Debug.LogError("cant make sure a null data.");
			return;
		}
		if (DHMain.playerFunction.GuildInfo == null)
		{
			return;
		}
		int num = -1;
		for (int i = 0; i < pList.Count; i++)
		{
			Cmd.GuildInfo guildInfo = pList[i];
			if (guildInfo.guildId == DHMain.playerFunction.GuildInfo.guildId)
			{
				num = i;
				break;
			}
		}
		if (num != -1)
		{
			if (num > 3)
			{
				Cmd.GuildInfo item = pList[num];
				pList.RemoveAt(num);
				pList.Insert(3, item);
			}
		}
		else
		{
		}
	}

	public static DHRankWindow Self
	{
		get
		{
			return DHRankWindow.self;
		}
	}

	/// <summary>
	/// Registers the singleton and hides the row template so only its clones are visible.
	/// </summary>
	private void Start()
	{
		DHRankWindow.self = this;
		this.templateOfItem.SetActive(false);
	}

	private void OnDestroy()
	{
		DHRankWindow.self = null;
	}

	private void OnEnable()
	{
		// Closes this window whenever the close-all message is broadcast while the component is
		// enabled.
		Messenger.AddListener("DELEGATE_NAME_CLOSE_ALL_WINDOW", new Callback(this.OnClosed));
	}

	private void OnDisable()
	{
		// A new Callback over the same target and method compares equal to the one added in
		// OnEnable, so this removes that registration.
		Messenger.RemoveListener("DELEGATE_NAME_CLOSE_ALL_WINDOW", new Callback(this.OnClosed));
	}

	/// <summary>
	/// Opening while the root is already active does nothing. Otherwise every tab's rows and
	/// checkboxes are reset, the current tab is set to NONE, and the PK tab is chosen after a short
	/// delay.
	/// </summary>
	public void OnOpen()
	{
		if (this.root.gameObject.activeSelf)
		{
			return;
		}
		this.root.gameObject.SetActive(true);
		DHBattleMainPanel.instance.RecordCurrentIntoWindowType(HallWindowMain.E_BagWindow.E_RANK);
		this.CloseConquest();
		this.ClosePK();
		this.CloseAttack();
		this.CloseMoney();
		this.CloseDef();
		this.CloseLevel();
		this.curWindowType = DHRankWindow.WindowType.NONE;
		base.StartCoroutine(this.DelayOpenPK());
	}

	public void OnClosed()
	{
		if (!this.root.gameObject.activeSelf)
		{
			return;
		}
		DHBattleMainPanel.instance.RecordCurrentCloseWindowType(HallWindowMain.E_BagWindow.E_RANK);
		this.CloseConquest();
		this.ClosePK();
		this.CloseAttack();
		this.CloseMoney();
		this.CloseDef();
		this.CloseLevel();
		this.CloseUnion();
		// Dropping the honour info and the attack and money caches forces those tabs to fetch
		// fresh data on the next open. The defence, level and guild caches are kept until their 30
		// seconds run out.
		DHJJCWindowCtrl.Self.curHonourInfo = null;
		this.curTopAttackList = null;
		this.curTopMoneyList = null;
		this.curWindowType = DHRankWindow.WindowType.NONE;
		this.root.gameObject.SetActive(false);
		if (HallWindowMain.m_staBagInWitchWindow != HallWindowMain.E_BagWindow.HALL)
		{
			HallWindowMain.m_staBagInWitchWindow = HallWindowMain.E_BagWindow.HALL;
		}
	}

	/// <summary>
	/// Waits two frames before checking the PK box and opening the PK tab. Calling
	/// OnPKActivate(true) again later does not reopen PK, because it checks curWindowType first.
	/// </summary>
	private IEnumerator DelayOpenPK()
	{
		yield return null;
		yield return null;
		this.cbOfPK.isChecked = true;
		this.OnPKActivate(true);
		yield break;
	}

	private IEnumerator DelayOpenConquest()
	{
		yield return null;
		yield return null;
		this.OnConquestActivate(true);
		yield break;
	}

	/// <summary>
	/// Checkbox handler. While the window root is hidden every change is ignored, and selecting the
	/// tab that is already current is a no-op.
	/// </summary>
	private void OnConquestActivate(bool isActived)
	{
		if (!this.root.gameObject.activeSelf)
		{
			return;
		}
		if (isActived)
		{
			if (this.curWindowType != DHRankWindow.WindowType.CONQUEST)
			{
				this.OpenConquest();
			}
		}
		else
		{
			this.CloseConquest();
		}
	}

	private void OnPKActivate(bool isActived)
	{
		if (!this.root.gameObject.activeSelf)
		{
			return;
		}
		if (isActived)
		{
			// The tip and value-title labels are updated on every activation, even when the PK tab
			// is already current.
			this.labelOfCommonTip.text = Localization.GetValue("RANK_TIP_00");
			this.labelOfPageValueTitle.text = Localization.GetValue("RANK_TYPE_VALUE_0");
			if (this.curWindowType != DHRankWindow.WindowType.PK)
			{
				this.OpenPK();
			}
		}
		else
		{
			this.ClosePK();
		}
	}

	private void OnAttackActivate(bool isActived)
	{
		if (!this.root.gameObject.activeSelf)
		{
			return;
		}
		if (isActived)
		{
			this.labelOfCommonTip.text = Localization.GetValue("RANK_TIP_02");
			this.labelOfPageValueTitle.text = Localization.GetValue("RANK_TYPE_VALUE_0");
			if (this.curWindowType != DHRankWindow.WindowType.ATTACK)
			{
				this.OpenAttack();
			}
		}
		else
		{
			this.CloseAttack();
		}
	}

	private void OnMoneyActivate(bool isActived)
	{
		if (!this.root.gameObject.activeSelf)
		{
			return;
		}
		if (isActived)
		{
			this.labelOfCommonTip.text = Localization.GetValue("RANK_TIP_03");
			this.labelOfPageValueTitle.text = Localization.GetValue("RANK_TYPE_VALUE_1");
			if (this.curWindowType != DHRankWindow.WindowType.MONEY)
			{
				this.OpenMoney();
			}
		}
		else
		{
			this.CloseMoney();
		}
	}

	private void OnDefActivate(bool isActived)
	{
		if (!this.root.gameObject.activeSelf)
		{
			return;
		}
		if (isActived)
		{
			this.labelOfCommonTip.text = Localization.GetValue("RANK_TIP_03");
			this.labelOfPageValueTitle.text = Localization.GetValue("RANK_TYPE_VALUE_2");
			if (this.curWindowType != DHRankWindow.WindowType.DEF)
			{
				this.OpenDef();
			}
		}
		else
		{
			this.CloseDef();
		}
	}

	private void OnLevelActivate(bool isActived)
	{
		if (!this.root.gameObject.activeSelf)
		{
			return;
		}
		if (isActived)
		{
			this.labelOfCommonTip.text = Localization.GetValue("RANK_TIP_03");
			this.labelOfPageValueTitle.text = Localization.GetValue("RANK_TYPE_VALUE_3");
			if (this.curWindowType != DHRankWindow.WindowType.LEVEL)
			{
				this.OpenLevel();
			}
		}
		else
		{
			this.CloseLevel();
		}
	}

	private void OnUnionActivate(bool isActived)
	{
		if (!this.root.gameObject.activeSelf)
		{
			return;
		}
		if (isActived)
		{
			this.labelOfCommonTip.text = Localization.GetValue("RANK_TIP_03");
			this.labelOfPageValueTitle.text = Localization.GetValue("RANK_TYPE_VALUE_4");
			if (this.curWindowType != DHRankWindow.WindowType.UNION)
			{
				this.OpenUnion();
			}
		}
		else
		{
			this.CloseUnion();
		}
	}

	/// <summary>
	/// DestroyImmediate removes the rows in the same frame, so a refresh that follows straight away
	/// starts from an empty table and the padding loop counts from zero.
	/// </summary>
	private void ClearAllCurrentItems()
	{
		for (int i = 0; i < this.currentListObjects.Count; i++)
		{
			UnityEngine.Object.DestroyImmediate(this.currentListObjects[i].IGetGameObject());
		}
		this.currentListObjects.Clear();
	}

	/// <summary>
	/// Gold, silver and bronze sub-tabs only switch their own checkbox and background; they do not
	/// set curWindowType or rebuild rows.
	/// </summary>
	private void OnGoldActivate(bool isActived)
	{
		if (isActived)
		{
			this.OpenConquestRank(DHRankWindow.ConquestType.GOLD);
		}
		else
		{
			this.CloseConquestRank(DHRankWindow.ConquestType.GOLD);
		}
	}

	private void OnSilverActivate(bool isActived)
	{
		if (isActived)
		{
			this.OpenConquestRank(DHRankWindow.ConquestType.SILVER);
		}
		else
		{
			this.CloseConquestRank(DHRankWindow.ConquestType.SILVER);
		}
	}

	private void OnBronzeActivate(bool isActived)
	{
		if (isActived)
		{
			this.OpenConquestRank(DHRankWindow.ConquestType.BROOZE);
		}
		else
		{
			this.CloseConquestRank(DHRankWindow.ConquestType.BROOZE);
		}
	}

	/// <summary>
	/// Every tab except conquest gets the same panel position and clip area. Conquest moves the
	/// panel right and narrows the clip width from 917 to 756.7 to fit the second row template.
	/// </summary>
	private void SetDragableAera(DHRankWindow.WindowType windowType)
	{
		DHRankWindow.WindowType windowType2 = windowType;
		if (windowType2 != DHRankWindow.WindowType.CONQUEST)
		{
			this.draggablePanelOfList.transform.localPosition = new Vector3(-459.4119f, 120.6668f, 0f);
			this.draggablePanelOfList.panel.clipRange = new Vector4(458.5f, -175.985f, 917f, 468.8f);
		}
		else
		{
			this.draggablePanelOfList.transform.localPosition = new Vector3(-372.7f, 120.6668f, 0f);
			this.draggablePanelOfList.panel.clipRange = new Vector4(458.5f, -175.985f, 756.7f, 468.8f);
		}
	}

	/// <summary>
	/// Cached attack data is shown after a short delay; otherwise a request is sent and a waiting
	/// window stays up until executeData receives the reply and RefreshAttack closes it.
	/// </summary>
	private void OpenAttack()
	{
		this.curWindowType = DHRankWindow.WindowType.ATTACK;
		this.SetDragableAera(this.curWindowType);
		this.tableMarkOne.SetActive(true);
		this.ClearAllCurrentItems();
		if (this.checkIfAttackListValid())
		{
			base.StartCoroutine(this.DelayOpenAttack());
		}
		else
		{
			Cmd.TopAttackList body = new Cmd.TopAttackList();
			DHMain.App.SendNetworkMsg<Cmd.TopAttackList>(MsgNode.E_CMD.S_TOP_ATTACKLIST, body);
			DHUtils.OpenHalfWaitingWindow(string.Empty);
		}
	}

	/// <summary>
	/// Stopping the recycler coroutine matters: left running, it would keep rebinding rows that
	/// have already been destroyed.
	/// </summary>
	private void CloseAttack()
	{
		this.ClearAllCurrentItems();
		this.tableMarkOne.SetActive(false);
		this.cbOfAttack.isChecked = false;
		this.StartRunningDynamicRankAttackList(false);
	}

	/// <summary>
	/// Shows the waiting window, waits eight frames, then builds the rows; RefreshAttack closes the
	/// waiting window.
	/// </summary>
	private IEnumerator DelayOpenAttack()
	{
		DHUtils.OpenHalfWaitingWindow(string.Empty);
		yield return null;
		yield return null;
		yield return null;
		yield return null;
		yield return null;
		yield return null;
		yield return null;
		yield return null;
		this.RefreshAttack();
		yield break;
	}

	/// <summary>
	/// The guard returns when the root is hidden or another tab is current. Only when both
	/// conditions fail are the rows built.
	/// </summary>
	private void RefreshAttack()
	{
		if (!this.root.gameObject.activeSelf || this.curWindowType != DHRankWindow.WindowType.ATTACK)
		{
			return;
		}
		DHUtils.CloseHalfWaitingWindow();
		this.m_tempCreatedItemIndex = 0;
		if (this.curTopAttackList != null)
		{
			for (int i = 0; i < this.curTopAttackList.Count; i++)
			{
				// Building stops once index 10 has been used, so at most 11 rows come from data.
				// For example, 20 entries give 11 rows, and the recycler fills the rest of the
				// list as the user scrolls.
				if (this.m_tempCreatedItemIndex > 10)
				{
					break;
				}
				this.createListItem(this.curTopAttackList[i], this.curTopAttackList[i].attackBilling);
			}
		}
		// Pads the table to five rows with blank entries. For example, 3 data rows get 2 blanks,
		// while 5 or more get none.
		for (int j = this.currentListObjects.Count; j < 5; j++)
		{
			this.createListItem(null, 0);
		}
		this.tableOfList.sorted = true;
		this.tableOfList.Reposition();
		this.draggablePanelOfList.ResetPosition();
		this.StartRunningDynamicRankAttackList(true);
	}

	/// <summary>
	/// Copies the player's attack billing from the list into playerFunction.RankForces. Only
	/// entries whose cid matches the local player are used.
	/// </summary>
	private void RefreshPlayerAttackData()
	{
		if (this.curTopAttackList != null)
		{
			for (int i = 0; i < this.curTopAttackList.Count; i++)
			{
				if (this.curTopAttackList[i].cid == DHMain.playerFunction.cid)
				{
					if (this.curTopAttackList[i].attackBilling != DHMain.playerFunction.RankForces)
					{
						DHMain.playerFunction.RankForces = this.curTopAttackList[i].attackBilling;
					}
				}
			}
		}
	}

	/// <summary>
	/// Checked by the recycler on each update; it stays true only while attack data exists, the
	/// window is shown and the attack tab is current.
	/// </summary>
	private bool delegateRankAttackListDynamicItemRunningCheck()
	{
		return this.curTopAttackList != null && this.root.gameObject.activeSelf && this.curWindowType == DHRankWindow.WindowType.ATTACK;
	}

	/// <summary>
	/// Returns the highest data index, not the number of entries. For example, 12 entries give 11,
	/// and a null list gives 0.
	/// </summary>
	private int delegateRankAttackListGetCount()
	{
		return (this.curTopAttackList == null) ? 0 : (this.curTopAttackList.Count - 1);
	}

	/// <summary>
	/// Rebinds a reused row to the data entry at pDataIndex, passing that index as the row's rank
	/// position.
	/// </summary>
	private void RefreshRankAttackListDelegate(IDynamicDraggableItem pItem, int pDataIndex)
	{
		DHRankItem dhrankItem = (DHRankItem)pItem;
		dhrankItem.setInfo(this.curTopAttackList[pDataIndex], this.curTopAttackList[pDataIndex].attackBilling, this.curWindowType, pDataIndex);
	}

	/// <summary>
	/// The coroutine is started by its name because Unity's StopCoroutine(string) can only stop
	/// coroutines that were started by name.
	/// </summary>
	private void StartRunningDynamicRankAttackList(bool isActive)
	{
		if (isActive)
		{
			base.StartCoroutine("UpdateCheckRankAttackListPosition");
		}
		else
		{
			base.StopCoroutine("UpdateCheckRankAttackListPosition");
		}
	}

	/// <summary>
	/// Builds one recycler over the shared row list, then calls Running once per frame, starting
	/// the frame after it begins. It loops until stopped by name.
	/// </summary>
	private IEnumerator UpdateCheckRankAttackListPosition()
	{
		NGUIDynamicDraggableItem temp = NGUIDynamicDraggableItem.create(this.currentListObjects, this.transOfDynamicPosition, 86f, 1, new NGUIDynamicDraggableItem.BoolDelegate(this.delegateRankAttackListDynamicItemRunningCheck), new NGUIDynamicDraggableItem.IntDelegate(this.delegateRankAttackListGetCount), new NGUIDynamicDraggableItem.RefreshDataDelegate(this.RefreshRankAttackListDelegate));
		for (;;)
		{
			yield return null;
			temp.Running();
		}
	}

	/// <summary>
	/// Conquest never asks the server; it always rebuilds from rankConquestTopDatas after the
	/// delay.
	/// </summary>
	private void OpenConquest()
	{
		this.curWindowType = DHRankWindow.WindowType.CONQUEST;
		this.SetDragableAera(this.curWindowType);
		this.tableMarkTwo.SetActive(true);
		this.ClearAllCurrentItems();
		base.StartCoroutine(this.DelayOpenCQ());
	}

	private void CloseConquest()
	{
		this.ClearAllCurrentItems();
		this.tableMarkTwo.SetActive(false);
		this.cbOfConquest.isChecked = false;
		this.StartRunningDynamicRankConquestList(false);
	}

	private IEnumerator DelayOpenCQ()
	{
		DHUtils.OpenHalfWaitingWindow(string.Empty);
		yield return null;
		yield return null;
		yield return null;
		yield return null;
		yield return null;
		yield return null;
		yield return null;
		yield return null;
		this.RefreshConquest();
		yield break;
	}

	public void RefreshConquest()
	{
		if (!this.root.gameObject.activeSelf || this.curWindowType != DHRankWindow.WindowType.CONQUEST)
		{
			return;
		}
		DHUtils.CloseHalfWaitingWindow();
		this.m_tempCreatedItemIndex = 0;
		// Each call appends one empty ArenaInfo to the conquest list before rows are built, so
		// that entry is counted by both the loop and the recycler.
		this.rankConquestTopDatas.Add(new Cmd.ArenaInfo());
		for (int i = 0; i < this.rankConquestTopDatas.Count; i++)
		{
			if (this.m_tempCreatedItemIndex > 10)
			{
				break;
			}
			this.createListItem(this.rankConquestTopDatas[i].characterShow, this.rankConquestTopDatas[i].characterBilling);
		}
		for (int j = this.currentListObjects.Count; j < 5; j++)
		{
			this.createListItem(null, 0);
		}
		this.tableOfList.sorted = true;
		this.tableOfList.Reposition();
		this.draggablePanelOfList.ResetPosition();
		this.StartRunningDynamicRankConquestList(true);
	}

	private void StartRunningDynamicRankConquestList(bool isActive)
	{
		if (isActive)
		{
			base.StartCoroutine("UpdateCheckRankConquestListPosition");
		}
		else
		{
			base.StopCoroutine("UpdateCheckRankConquestListPosition");
		}
	}

	private bool delegateRankConquestListDynamicItemRunningCheck()
	{
		return this.rankConquestTopDatas != null && this.root.gameObject.activeSelf && this.curWindowType == DHRankWindow.WindowType.CONQUEST;
	}

	/// <summary>
	/// Like the other count delegates, this returns the last index, which here includes the empty
	/// entry appended by RefreshConquest.
	/// </summary>
	private int delegateRankConquestListGetCount()
	{
		return (this.rankConquestTopDatas == null) ? 0 : (this.rankConquestTopDatas.Count - 1);
	}

	private void RefreshRankConquestListDelegate(IDynamicDraggableItem pItem, int pDataIndex)
	{
		DHRankItem dhrankItem = (DHRankItem)pItem;
		dhrankItem.setInfo(this.rankConquestTopDatas[pDataIndex].characterShow, this.rankConquestTopDatas[pDataIndex].characterBilling, this.curWindowType, pDataIndex);
	}

	private IEnumerator UpdateCheckRankConquestListPosition()
	{
		NGUIDynamicDraggableItem temp = NGUIDynamicDraggableItem.create(this.currentListObjects, this.transOfDynamicPosition, 86f, 1, new NGUIDynamicDraggableItem.BoolDelegate(this.delegateRankConquestListDynamicItemRunningCheck), new NGUIDynamicDraggableItem.IntDelegate(this.delegateRankConquestListGetCount), new NGUIDynamicDraggableItem.RefreshDataDelegate(this.RefreshRankConquestListDelegate));
		for (;;)
		{
			yield return null;
			temp.Running();
		}
	}

	private void OpenConquestRank(DHRankWindow.ConquestType conquestType)
	{
		this.OpenConquestRank(conquestType, null);
	}

	/// <summary>
	/// Selecting a medal tier hides its background and shows its check mark. The optional handler
	/// runs synchronously after the switch, and a tier outside the three cases only runs the
	/// handler.
	/// </summary>
	private void OpenConquestRank(DHRankWindow.ConquestType conquestType, Action completeHandler)
	{
		switch (conquestType)
		{
		case DHRankWindow.ConquestType.GOLD:
			this.goldBG.SetActive(false);
			this.cbOfGold.checkObject.SetActive(true);
			this.cbOfGold.isChecked = true;
			break;
		case DHRankWindow.ConquestType.SILVER:
			this.silverBG.SetActive(false);
			this.cbOfSiver.checkObject.SetActive(true);
			this.cbOfSiver.isChecked = true;
			break;
		case DHRankWindow.ConquestType.BROOZE:
			this.broozeBG.SetActive(false);
			this.cbOfBrooze.checkObject.SetActive(true);
			this.cbOfBrooze.isChecked = true;
			break;
		}
		if (completeHandler != null)
		{
			completeHandler();
		}
	}

	private void CloseConquestRank(DHRankWindow.ConquestType conquestType)
	{
		this.CloseConquestRank(conquestType, null);
	}

	/// <summary>
	/// Unlike opening a tier, closing one also destroys every current row, whichever tab built
	/// them.
	/// </summary>
	private void CloseConquestRank(DHRankWindow.ConquestType conquestType, Action completeHandler)
	{
		this.ClearAllCurrentItems();
		switch (conquestType)
		{
		case DHRankWindow.ConquestType.GOLD:
			this.goldBG.SetActive(true);
			this.cbOfGold.checkObject.SetActive(false);
			this.cbOfGold.isChecked = false;
			break;
		case DHRankWindow.ConquestType.SILVER:
			this.silverBG.SetActive(true);
			this.cbOfSiver.checkObject.SetActive(false);
			this.cbOfSiver.isChecked = false;
			break;
		case DHRankWindow.ConquestType.BROOZE:
			this.broozeBG.SetActive(true);
			this.cbOfBrooze.checkObject.SetActive(false);
			this.cbOfBrooze.isChecked = false;
			break;
		}
		if (completeHandler != null)
		{
			completeHandler();
		}
	}

	private void OpenDef()
	{
		this.curWindowType = DHRankWindow.WindowType.DEF;
		this.SetDragableAera(this.curWindowType);
		this.tableMarkOne.SetActive(true);
		this.ClearAllCurrentItems();
		if (this.checkIfDefListValid())
		{
			base.StartCoroutine(this.DelayOpenDef());
		}
		else
		{
			Cmd.TopAcList body = new Cmd.TopAcList();
			DHMain.App.SendNetworkMsg<Cmd.TopAcList>(MsgNode.E_CMD.S_TOP_AC, body);
			DHUtils.OpenHalfWaitingWindow(string.Empty);
		}
	}

	/// <summary>
	/// Resets the defence tab's rows, checkbox and tab mark, and stops its recycler.
	/// </summary>
	private void CloseDef()
	{
		this.ClearAllCurrentItems();
		this.cbOfDef.isChecked = false;
		this.tableMarkOne.SetActive(false);
		this.StartRunningDynamicRankDefList(false);
	}

	/// <summary>
	/// The defence, level and guild tabs wait only one frame before building rows, while the
	/// attack, money, PK and conquest tabs wait eight.
	/// </summary>
	private IEnumerator DelayOpenDef()
	{
		DHUtils.OpenHalfWaitingWindow(string.Empty);
		yield return null;
		this.RefreshDef();
		yield break;
	}

	private void RefreshDef()
	{
		if (!this.root.gameObject.activeSelf || this.curWindowType != DHRankWindow.WindowType.DEF)
		{
			return;
		}
		DHUtils.CloseHalfWaitingWindow();
		this.m_tempCreatedItemIndex = 0;
		if (this.curTopDefList != null)
		{
			for (int i = 0; i < this.curTopDefList.Count; i++)
			{
				if (this.m_tempCreatedItemIndex > 10)
				{
					break;
				}
				this.createListItem(this.curTopDefList[i], this.curTopDefList[i].acBilling);
			}
		}
		for (int j = this.currentListObjects.Count; j < 5; j++)
		{
			this.createListItem(null, 0);
		}
		this.tableOfList.sorted = true;
		this.tableOfList.Reposition();
		this.draggablePanelOfList.ResetPosition();
		this.StartRunningDynamicRankDefList(true);
	}

	private bool delegateRankDefListDynamicItemRunningCheck()
	{
		return this.curTopDefList != null && this.root.gameObject.activeSelf && this.curWindowType == DHRankWindow.WindowType.DEF;
	}

	private int delegateRankDefListGetCount()
	{
		return (this.curTopDefList == null) ? 0 : (this.curTopDefList.Count - 1);
	}

	private void RefreshRankDefListDelegate(IDynamicDraggableItem pItem, int pDataIndex)
	{
		DHRankItem dhrankItem = (DHRankItem)pItem;
		dhrankItem.setInfo(this.curTopDefList[pDataIndex], this.curTopDefList[pDataIndex].acBilling, this.curWindowType, pDataIndex);
	}

	private void StartRunningDynamicRankDefList(bool isActive)
	{
		if (isActive)
		{
			base.StartCoroutine("UpdateCheckRankDefListPosition");
		}
		else
		{
			base.StopCoroutine("UpdateCheckRankDefListPosition");
		}
	}

	private IEnumerator UpdateCheckRankDefListPosition()
	{
		NGUIDynamicDraggableItem temp = NGUIDynamicDraggableItem.create(this.currentListObjects, this.transOfDynamicPosition, 86f, 1, new NGUIDynamicDraggableItem.BoolDelegate(this.delegateRankDefListDynamicItemRunningCheck), new NGUIDynamicDraggableItem.IntDelegate(this.delegateRankDefListGetCount), new NGUIDynamicDraggableItem.RefreshDataDelegate(this.RefreshRankDefListDelegate));
		for (;;)
		{
			yield return null;
			temp.Running();
		}
	}

	/// <summary>
	/// Copies the player's defence billing into playerFunction.RankAC when it differs. Any
	/// placeholder inserted by MakeSurePlayerAt4 carries 999999.
	/// </summary>
	private void RefreshPlayerDefData()
	{
		if (this.curTopDefList != null)
		{
			for (int i = 0; i < this.curTopDefList.Count; i++)
			{
				if (this.curTopDefList[i].cid == DHMain.playerFunction.cid)
				{
					if (this.curTopDefList[i].acBilling != DHMain.playerFunction.RankAC)
					{
						DHMain.playerFunction.RankAC = this.curTopDefList[i].acBilling;
					}
				}
			}
		}
	}

	/// <summary>
	/// Same flow as OpenAttack, but with the level cache and the level-list request.
	/// </summary>
	private void OpenLevel()
	{
		this.curWindowType = DHRankWindow.WindowType.LEVEL;
		this.SetDragableAera(this.curWindowType);
		this.tableMarkOne.SetActive(true);
		this.ClearAllCurrentItems();
		if (this.checkIfLevelListValid())
		{
			base.StartCoroutine(this.DelayOpenLevel());
		}
		else
		{
			Cmd.TopLevelList body = new Cmd.TopLevelList();
			DHMain.App.SendNetworkMsg<Cmd.TopLevelList>(MsgNode.E_CMD.S_TOP_LEVELLIST, body);
			DHUtils.OpenHalfWaitingWindow(string.Empty);
		}
	}

	private void CloseLevel()
	{
		this.ClearAllCurrentItems();
		this.cbOfLevel.isChecked = false;
		this.tableMarkOne.SetActive(false);
		this.StartRunningDynamicRankLevelList(false);
	}

	private IEnumerator DelayOpenLevel()
	{
		DHUtils.OpenHalfWaitingWindow(string.Empty);
		yield return null;
		this.RefreshLevel();
		yield break;
	}

	private void RefreshLevel()
	{
		// Returns while the root is hidden or another tab is current.
		if (!this.root.gameObject.activeSelf || this.curWindowType != DHRankWindow.WindowType.LEVEL)
		{
			return;
		}
		DHUtils.CloseHalfWaitingWindow();
		this.m_tempCreatedItemIndex = 0;
		if (this.curTopLevelList != null)
		{
			for (int i = 0; i < this.curTopLevelList.Count; i++)
			{
				if (this.m_tempCreatedItemIndex > 10)
				{
					break;
				}
				this.createListItem(this.curTopLevelList[i], this.curTopLevelList[i].lvBilling);
			}
		}
		for (int j = this.currentListObjects.Count; j < 5; j++)
		{
			this.createListItem(null, 0);
		}
		this.tableOfList.sorted = true;
		this.tableOfList.Reposition();
		this.draggablePanelOfList.ResetPosition();
		this.StartRunningDynamicRankLevelList(true);
	}

	private bool delegateRankLevelListDynamicItemRunningCheck()
	{
		return this.curTopLevelList != null && this.root.gameObject.activeSelf && this.curWindowType == DHRankWindow.WindowType.LEVEL;
	}

	private int delegateRankLevelListGetCount()
	{
		return (this.curTopLevelList == null) ? 0 : (this.curTopLevelList.Count - 1);
	}

	private void RefreshRankLevelListDelegate(IDynamicDraggableItem pItem, int pDataIndex)
	{
		DHRankItem dhrankItem = (DHRankItem)pItem;
		dhrankItem.setInfo(this.curTopLevelList[pDataIndex], this.curTopLevelList[pDataIndex].lvBilling, this.curWindowType, pDataIndex);
	}

	private void StartRunningDynamicRankLevelList(bool isActive)
	{
		if (isActive)
		{
			base.StartCoroutine("UpdateCheckRankLevelListPosition");
		}
		else
		{
			base.StopCoroutine("UpdateCheckRankLevelListPosition");
		}
	}

	private IEnumerator UpdateCheckRankLevelListPosition()
	{
		NGUIDynamicDraggableItem temp = NGUIDynamicDraggableItem.create(this.currentListObjects, this.transOfDynamicPosition, 86f, 1, new NGUIDynamicDraggableItem.BoolDelegate(this.delegateRankLevelListDynamicItemRunningCheck), new NGUIDynamicDraggableItem.IntDelegate(this.delegateRankLevelListGetCount), new NGUIDynamicDraggableItem.RefreshDataDelegate(this.RefreshRankLevelListDelegate));
		for (;;)
		{
			yield return null;
			temp.Running();
		}
	}

	/// <summary>
	/// Copies the player's level billing into playerFunction.RankLV when it differs.
	/// </summary>
	private void RefreshPlayerLevelData()
	{
		if (this.curTopLevelList != null)
		{
			for (int i = 0; i < this.curTopLevelList.Count; i++)
			{
				if (this.curTopLevelList[i].cid == DHMain.playerFunction.cid)
				{
					if (this.curTopLevelList[i].lvBilling != DHMain.playerFunction.RankLV)
					{
						DHMain.playerFunction.RankLV = this.curTopLevelList[i].lvBilling;
					}
				}
			}
		}
	}

	/// <summary>
	/// A valid cache is shown after a delay. With a stale or null cache the tab stays cleared, with
	/// no request and no waiting window.
	/// </summary>
	private void OpenMoney()
	{
		this.curWindowType = DHRankWindow.WindowType.MONEY;
		this.SetDragableAera(this.curWindowType);
		this.tableMarkOne.SetActive(true);
		this.ClearAllCurrentItems();
		if (this.checkIfMoneyListValid())
		{
			base.StartCoroutine(this.DelayOpenMoney());
		}
		else
		{
		}
	}

	/// <summary>
	/// Resets the money tab's rows, checkbox and tab mark, and stops its recycler.
	/// </summary>
	private void CloseMoney()
	{
		this.ClearAllCurrentItems();
		this.tableMarkOne.SetActive(false);
		this.cbOfMoney.isChecked = false;
		this.StartRunningDynamicRankMoneyList(false);
	}

	private IEnumerator DelayOpenMoney()
	{
		DHUtils.OpenHalfWaitingWindow(string.Empty);
		yield return null;
		yield return null;
		yield return null;
		yield return null;
		yield return null;
		yield return null;
		yield return null;
		yield return null;
		this.RefreshMoney();
		yield break;
	}

	private void RefreshMoney()
	{
		if (!this.root.gameObject.activeSelf || this.curWindowType != DHRankWindow.WindowType.MONEY)
		{
			return;
		}
		DHUtils.CloseHalfWaitingWindow();
		this.m_tempCreatedItemIndex = 0;
		if (this.curTopMoneyList != null)
		{
			for (int i = 0; i < this.curTopMoneyList.Count; i++)
			{
				if (this.m_tempCreatedItemIndex > 10)
				{
					break;
				}
			}
		}
		for (int j = this.currentListObjects.Count; j < 5; j++)
		{
			this.createListItem(null, 0);
		}
		this.tableOfList.sorted = true;
		this.tableOfList.Reposition();
		this.draggablePanelOfList.ResetPosition();
		this.StartRunningDynamicRankMoneyList(true);
	}

	private bool delegateRankMoneyListDynamicItemRunningCheck()
	{
		return this.curTopMoneyList != null && this.root.gameObject.activeSelf && this.curWindowType == DHRankWindow.WindowType.MONEY;
	}

	private int delegateRankMoneyListGetCount()
	{
		return (this.curTopMoneyList == null) ? 0 : (this.curTopMoneyList.Count - 1);
	}

	private void RefreshRankMoneyListDelegate(IDynamicDraggableItem pItem, int pDataIndex)
	{
		DHRankItem dhrankItem = (DHRankItem)pItem;
	}

	private void StartRunningDynamicRankMoneyList(bool isActive)
	{
		if (isActive)
		{
			base.StartCoroutine("UpdateCheckRankMoneyListPosition");
		}
		else
		{
			base.StopCoroutine("UpdateCheckRankMoneyListPosition");
		}
	}

	private IEnumerator UpdateCheckRankMoneyListPosition()
	{
		NGUIDynamicDraggableItem temp = NGUIDynamicDraggableItem.create(this.currentListObjects, this.transOfDynamicPosition, 86f, 1, new NGUIDynamicDraggableItem.BoolDelegate(this.delegateRankMoneyListDynamicItemRunningCheck), new NGUIDynamicDraggableItem.IntDelegate(this.delegateRankMoneyListGetCount), new NGUIDynamicDraggableItem.RefreshDataDelegate(this.RefreshRankMoneyListDelegate));
		for (;;)
		{
			yield return null;
			temp.Running();
		}
	}

	private void RefreshPlayerMoneyData()
	{
		if (this.curTopMoneyList != null)
		{
			for (int i = 0; i < this.curTopMoneyList.Count; i++)
			{
				if (this.curTopMoneyList[i].cid == DHMain.playerFunction.cid)
				{
				}
			}
		}
	}

	/// <summary>
	/// PK data lives in DHJJCWindowCtrl's honour info rather than in a cache here, so its freshness
	/// is decided by isHonourInfoValid instead of the 30-second rule.
	/// </summary>
	private void OpenPK()
	{
		this.curWindowType = DHRankWindow.WindowType.PK;
		this.SetDragableAera(this.curWindowType);
		this.tableMarkOne.SetActive(true);
		this.ClearAllCurrentItems();
		if (DHJJCWindowCtrl.Self.isHonourInfoValid)
		{
			base.StartCoroutine(this.DelayOpenPk());
		}
		else
		{
			Cmd.PkArenaTop body = new Cmd.PkArenaTop();
			DHMain.App.SendNetworkMsg<Cmd.PkArenaTop>(MsgNode.E_CMD.S_PKARENATOP, body);
			DHUtils.OpenHalfWaitingWindow(string.Empty);
		}
	}

	private void ClosePK()
	{
		this.ClearAllCurrentItems();
		this.tableMarkOne.SetActive(false);
		this.cbOfPK.isChecked = false;
		this.StartRunningDynamicRankPKList(false);
	}

	private IEnumerator DelayOpenPk()
	{
		DHUtils.OpenHalfWaitingWindow(string.Empty);
		yield return null;
		yield return null;
		yield return null;
		yield return null;
		yield return null;
		yield return null;
		yield return null;
		yield return null;
		this.RefreshPK();
		yield break;
	}

	public void RefreshPK()
	{
		if (!this.root.gameObject.activeSelf || this.curWindowType != DHRankWindow.WindowType.PK)
		{
			return;
		}
		DHUtils.CloseHalfWaitingWindow();
		this.m_tempCreatedItemIndex = 0;
		// Reloads rankPkTopDatas from the honour info on every refresh, so the top-four reorder
		// and the RankPk update run again each time the PK tab is built. executeData does not call
		// RefreshPK, so this does not recurse.
		this.executeData(DHJJCWindowCtrl.Self.curHonourInfo.pkTopInfo);
		for (int i = 0; i < this.rankPkTopDatas.Count; i++)
		{
			if (this.m_tempCreatedItemIndex > 10)
			{
				break;
			}
			this.createListItem(this.rankPkTopDatas[i].characterShow, this.rankPkTopDatas[i].characterBilling);
		}
		for (int j = this.currentListObjects.Count; j < 5; j++)
		{
			this.createListItem(null, 0);
		}
		this.tableOfList.sorted = true;
		this.tableOfList.Reposition();
		this.draggablePanelOfList.ResetPosition();
		this.StartRunningDynamicRankPKList(true);
	}

	/// <summary>
	/// Each row is named after its creation index (0, 1, 2...), so UITable with sorted=true orders
	/// rows by name. Names are zero-padded to two digits, so string order matches creation order.
	/// </summary>
	private GameObject createListItem(Cmd.CharacterShow pCs, int pBill)
	{
		// The conquest tab uses the second template; every other tab that creates rows here uses
		// the first.
		GameObject row = null;
		if (this.curWindowType == DHRankWindow.WindowType.CONQUEST)
		{
			row = (UnityEngine.Object.Instantiate(this.templateOfItemTwo) as GameObject);
		}
		else
		{
			row = (UnityEngine.Object.Instantiate(this.templateOfItem) as GameObject);
		}
		if (row != null)
		{
			row.SetActive(true);
			DHRankItem component = row.GetComponent<DHRankItem>();
			// A null pCs with billing 0 gives a blank padding row.
			component.setInfo(pCs, pBill, this.curWindowType, this.m_tempCreatedItemIndex);
			// After reparenting, the local position and scale are reset so the clone sits at the
			// table origin at unit scale until UITable.Reposition lays it out.
			row.transform.parent = this.tableOfList.transform;
			row.transform.localPosition = Vector3.zero;
			row.transform.localScale = Vector3.one;
			row.name = this.m_tempCreatedItemIndex.ToString("D2");
			// The index is bumped only after a row is created. The caller's loop limit (stop once
			// the index passes 10) therefore counts rows actually built.
			this.m_tempCreatedItemIndex++;
			DHUtils.removeWidgetAt<UIPanel>(row);
			this.currentListObjects.Add(component);
		}
		return row;
	}

	private bool delegateRankPKListDynamicItemRunningCheck()
	{
		return this.rankPkTopDatas != null && this.root.gameObject.activeSelf && this.curWindowType == DHRankWindow.WindowType.PK;
	}

	private int delegateRankPKListGetCount()
	{
		return (this.rankPkTopDatas == null) ? 0 : (this.rankPkTopDatas.Count - 1);
	}

	private void RefreshRankPKListDelegate(IDynamicDraggableItem pItem, int pDataIndex)
	{
		DHRankItem dhrankItem = (DHRankItem)pItem;
		dhrankItem.setInfo(this.rankPkTopDatas[pDataIndex].characterShow, this.rankPkTopDatas[pDataIndex].characterBilling, this.curWindowType, pDataIndex);
	}

	private void StartRunningDynamicRankPKList(bool isActive)
	{
		if (isActive)
		{
			base.StartCoroutine("UpdateCheckRankPKListPosition");
		}
		else
		{
			base.StopCoroutine("UpdateCheckRankPKListPosition");
		}
	}

	private IEnumerator UpdateCheckRankPKListPosition()
	{
		NGUIDynamicDraggableItem temp = NGUIDynamicDraggableItem.create(this.currentListObjects, this.transOfDynamicPosition, 86f, 1, new NGUIDynamicDraggableItem.BoolDelegate(this.delegateRankPKListDynamicItemRunningCheck), new NGUIDynamicDraggableItem.IntDelegate(this.delegateRankPKListGetCount), new NGUIDynamicDraggableItem.RefreshDataDelegate(this.RefreshRankPKListDelegate));
		for (;;)
		{
			yield return null;
			temp.Running();
		}
	}

	/// <summary>
	/// Copies the player's PK billing into playerFunction.RankPk, reading the cid through each
	/// entry's characterShow.
	/// </summary>
	private void RefreshPlayerPKData()
	{
		if (this.rankPkTopDatas != null)
		{
			for (int i = 0; i < this.rankPkTopDatas.Count; i++)
			{
				if (this.rankPkTopDatas[i].characterShow.cid == DHMain.playerFunction.cid)
				{
					if (this.rankPkTopDatas[i].characterBilling != DHMain.playerFunction.RankPk)
					{
						DHMain.playerFunction.RankPk = this.rankPkTopDatas[i].characterBilling;
					}
				}
			}
		}
	}

	/// <summary>
	/// Guild requests are sent with a plain int body of 0; the reply arrives through
	/// executeData(RspTopGuildList).
	/// </summary>
	private void OpenUnion()
	{
		this.curWindowType = DHRankWindow.WindowType.UNION;
		this.SetDragableAera(this.curWindowType);
		this.tableMarkOne.SetActive(true);
		this.ClearAllCurrentItems();
		if (this.checkIfUnionListValid())
		{
			base.StartCoroutine(this.DelayOpenUnion());
		}
		else
		{
			DHMain.App.SendNetworkMsg<int>(MsgNode.E_CMD.S_TOP_GUILD, 0);
			DHUtils.OpenHalfWaitingWindow(string.Empty);
		}
	}

	/// <summary>
	/// Unlike the other Close methods, this leaves every checkbox unchanged and only clears rows,
	/// hides the tab mark and stops the recycler.
	/// </summary>
	private void CloseUnion()
	{
		this.ClearAllCurrentItems();
		this.tableMarkOne.SetActive(false);
		this.StartRunningDynamicRankUnionList(false);
	}

	private IEnumerator DelayOpenUnion()
	{
		DHUtils.OpenHalfWaitingWindow(string.Empty);
		yield return null;
		this.RefreshUnion();
		yield break;
	}

	private void RefreshUnion()
	{
		if (!this.root.gameObject.activeSelf || this.curWindowType != DHRankWindow.WindowType.UNION)
		{
			return;
		}
		DHUtils.CloseHalfWaitingWindow();
		this.m_tempCreatedItemIndex = 0;
		if (this.curTopUnionList != null)
		{
			for (int i = 0; i < this.curTopUnionList.Count; i++)
			{
				if (this.m_tempCreatedItemIndex > 10)
				{
					break;
				}
				this.createUnionListItem(this.curTopUnionList[i], this.curTopUnionList[i].guildBilling);
			}
		}
		for (int j = this.currentListObjects.Count; j < 5; j++)
		{
			this.createUnionListItem(null, 0);
		}
		this.tableOfList.sorted = true;
		this.tableOfList.Reposition();
		this.draggablePanelOfList.ResetPosition();
		this.StartRunningDynamicRankUnionList(true);
	}

	/// <summary>
	/// Guild version of createListItem. It always uses templateOfItem and passes a GuildInfo to
	/// setInfo; rows are named and indexed the same way.
	/// </summary>
	private GameObject createUnionListItem(Cmd.GuildInfo pCs, int pBill)
	{
		GameObject row = UnityEngine.Object.Instantiate(this.templateOfItem) as GameObject;
		row.SetActive(true);
		DHRankItem component = row.GetComponent<DHRankItem>();
		component.setInfo(pCs, pBill, this.curWindowType, this.m_tempCreatedItemIndex);
		row.transform.parent = this.tableOfList.transform;
		row.transform.localPosition = Vector3.zero;
		row.transform.localScale = Vector3.one;
		row.name = this.m_tempCreatedItemIndex.ToString("D2");
		this.m_tempCreatedItemIndex++;
		DHUtils.removeWidgetAt<UIPanel>(row);
		this.currentListObjects.Add(component);
		return row;
	}

	private bool delegateRankUnionListDynamicItemRunningCheck()
	{
		return this.curTopUnionList != null && this.root.gameObject.activeSelf && this.curWindowType == DHRankWindow.WindowType.UNION;
	}

	private int delegateRankUnionListGetCount()
	{
		// Highest guild index, not the count; a null guild list gives 0.
		return (this.curTopUnionList == null) ? 0 : (this.curTopUnionList.Count - 1);
	}

	private void RefreshRankUnionListDelegate(IDynamicDraggableItem pItem, int pDataIndex)
	{
		DHRankItem dhrankItem = (DHRankItem)pItem;
		dhrankItem.setInfo(this.curTopUnionList[pDataIndex], this.curTopUnionList[pDataIndex].guildBilling, this.curWindowType, pDataIndex);
	}

	private void StartRunningDynamicRankUnionList(bool isActive)
	{
		if (isActive)
		{
			base.StartCoroutine("UpdateCheckRankUnionListPosition");
		}
		else
		{
			base.StopCoroutine("UpdateCheckRankUnionListPosition");
		}
	}

	private IEnumerator UpdateCheckRankUnionListPosition()
	{
		NGUIDynamicDraggableItem temp = NGUIDynamicDraggableItem.create(this.currentListObjects, this.transOfDynamicPosition, 86f, 1, new NGUIDynamicDraggableItem.BoolDelegate(this.delegateRankUnionListDynamicItemRunningCheck), new NGUIDynamicDraggableItem.IntDelegate(this.delegateRankUnionListGetCount), new NGUIDynamicDraggableItem.RefreshDataDelegate(this.RefreshRankUnionListDelegate));
		for (;;)
		{
			yield return null;
			temp.Running();
		}
	}

	private void RefreshUnionData()
	{
	}

	/// <summary>
	/// NONE means no tab is built. The other values pick which cache, request, row template and
	/// recycler delegates are used.
	/// </summary>
	public enum WindowType
	{
		NONE,
		PK,
		ATTACK,
		MONEY,
		DEF,
		LEVEL,
		UNION,
		CONQUEST
	}

	/// <summary>
	/// Medal tiers used by the conquest sub-tabs; NONE matches no case in OpenConquestRank or
	/// CloseConquestRank.
	/// </summary>
	public enum ConquestType
	{
		NONE,
		GOLD,
		SILVER,
		BROOZE
	}
}

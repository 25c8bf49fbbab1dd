/*
 * Runs the battle hall's button bar. Awake tags each button with its function type and sorts them
 * into four lists: function row, function column, activity row and character area. Locked buttons
 * start hidden, and a button's mSpeBool flag marks it as opened. Every layout, count, show/hide
 * and badge pass only looks at opened buttons. The function buttons fold into, and unfold out of,
 * the fold button: ButtonsFold/ButtonsUnFold start the DHMoveTo tweens, and Update fades the
 * shadow sprite and calls the finish method once buttonsFoldDuration has passed. Per-type badge
 * counts are kept in one array that both fold buttons read. Update also ticks the world boss
 * countdown once a second.
 */
using System.Collections;
using System.Collections.Generic;
using DHScripts;
using UnityEngine;

public class DHBattleHallUI : MonoBehaviour
{
	/// <summary>
	/// Phase of the fold animation, read by Update to pick the fade direction and which finish
	/// method to call; reset to common after a finish.
	/// </summary>
	private enum FoldingState
	{
		common = 0,
		folding = 1,
		unfolding = 2
	}

	/// <summary>
	/// Most buttons on the first function row; when more are opened, the extras go on a second row
	/// one m_buttonSpace higher.
	/// </summary>
	private const int ROW_BTN_MAX_NUM = 8;

	/// <summary>
	/// Set at the end of Awake and cleared in OnDestroy, so shared() and the static helpers return
	/// or act on nothing outside that window.
	/// </summary>
	private static DHBattleHallUI self = null;

	public float buttonsFoldDuration = 0.2f;

	/// <summary>
	/// The folded state the layout targets. ButtonsFold and ButtonsUnFold flip it when their tween
	/// starts, not when it finishes.
	/// </summary>
	private bool m_isButtonsFolded;

	/// <summary>
	/// Set by ButtonsFold/ButtonsUnFold, and put back to common once Update has run a finish.
	/// </summary>
	private DHBattleHallUI.FoldingState foldingState;

	public DHBattleUIBtn bagBtn;

	public DHBattleUIBtn storageBtn;

	public DHBattleUIBtn skillBtn;

	public DHBattleUIBtn storeBtn;

	public DHBattleUIBtn socialBtn;

	public UICheckbox foldBtn;

	public DHBattleUIBtn improveBtn;

	public DHBattleUIBtn inlayBtn;

	public DHBattleUIBtn forgeBtn;

	public DHBattleUIBtn settingBtn;

	public DHBattleUIBtn pveBtn;

	public UISprite shadowBottomSprite;

	public DHBattleUIBtn salvageBtn;

	public DHBattleUIBtn inheritBtn;

	public DHBattleUIBtn refiningBtn;

	public DHBattleUIBtn stallBtn;

	public DHBattleUIBtn pkBtn;

	public DHBattleUIBtn activityBtn;

	public DHBattleUIBtn giftBtn;

	public DHBattleUIBtn chatBtn;

	public DHBattleUIBtn rechargeBtn;

	public DHBattleUIBtn rankBtn;

	public DHBattleUIBtn exchangeBtn;

	public DHBattleUIBtn heroBattleBtn;

	public DHBattleUIBtn follisBtn;

	public DHBattleUIBtn cleanAttrBtn;

	public DHBattleUIBtn bossBtn;

	public UILabel lblWorldBossTime;

	public ButtonFire worldBossBtnFire;

	public DHBattleUIBtn firstPayBtn;

	public DHBattleUIBtn aliveBtn;

	public DHBattleUIBtn vipBtn;

	public DHBattleUIBtn emailBtn;

	public DHBattleUIBtn lpBtn;

	public DHBattleUIBtn rechargeActivityBtn;

	public DHBattleUIBtn salesBtn;

	public DHBattleUIBtn m_CarnivalBtn;

	public DHBattleUIBtn towerBtn;

	public DHBattleUIBtn artifactBtn;

	public DHBattleUIBtn mozunBtn;

	public DHBattleUIBtn guildBtn;

	public DHBattleUIBtn lordLandBtn;

	public GameObject foldBtnAmountGo;

	private DHButtonItemAmountSet activityItemAmountSet;

	/// <summary>
	/// Seconds since the current fold or unfold tween began; Update uses it for the shadow fade and
	/// to find the end of the tween.
	/// </summary>
	private float m_elapsed;

	private bool m_worldBossStart;

	/// <summary>
	/// Time gathered toward the next one-second tick of the world boss countdown.
	/// </summary>
	private float m_interval;

	private DHHeroBattleButton m_heroBattleBtn;

	/// <summary>
	/// Guards updateTask, so the full open pass in initAllFoldBtn runs on the first task update
	/// only.
	/// </summary>
	private bool isInitAllFoldBtnFirst;

	/// <summary>
	/// Distance in local units between neighbouring buttons, used for both the row and the column
	/// offsets.
	/// </summary>
	public int m_buttonSpace = 90;

	private List<DHBattleUIBtn> m_horizontalArray = new List<DHBattleUIBtn>();

	private List<DHBattleUIBtn> m_verticalArray = new List<DHBattleUIBtn>();

	private List<DHBattleUIBtn> m_horizontalArrayTop = new List<DHBattleUIBtn>();

	private List<DHBattleUIBtn> m_charAreaArray = new List<DHBattleUIBtn>();

	private int remainWorldBossTime = -1;

	/// <summary>
	/// Badge count per button, indexed by the integer value of FuncBtnType; writes outside the 38
	/// slots are dropped by _SetButtonAmount.
	/// </summary>
	private int[] m_btnAmountList = new int[38];

	/// <summary>
	/// True while a fold or unfold tween runs; it blocks a new fold or unfold and hides the fold
	/// button's badge.
	/// </summary>
	private bool m_folding { get; set; }

	/// <summary>
	/// Seconds left before the world boss starts; Update counts it down only while it is above zero
	/// and the activity has not started.
	/// </summary>
	public int RemainWorldBossTime
	{
		get
		{
			return remainWorldBossTime;
		}
		set
		{
			remainWorldBossTime = value;
		}
	}

	public bool WorldBossStart
	{
		get
		{
			return m_worldBossStart;
		}
		set
		{
			m_worldBossStart = value;
		}
	}

	public static DHBattleHallUI shared()
	{
		return self;
	}

	/// <summary>
	/// Types have to be set before the list builders run, because GetButtonByFuncBtnType and the
	/// badge lookups match on m_btnType. The activity badge component is looked up here, before
	/// ActivityArrayInit deactivates it. self is assigned last, so the static helpers only see a
	/// fully built instance.
	/// </summary>
	private void Awake()
	{
		bagBtn.m_btnType = FuncBtnType.eBag;
		storageBtn.m_btnType = FuncBtnType.eStorage;
		storeBtn.m_btnType = FuncBtnType.eStore;
		skillBtn.m_btnType = FuncBtnType.eSkill;
		improveBtn.m_btnType = FuncBtnType.eImprove;
		forgeBtn.m_btnType = FuncBtnType.eForge;
		inlayBtn.m_btnType = FuncBtnType.eInlay;
		pveBtn.m_btnType = FuncBtnType.ePve;
		socialBtn.m_btnType = FuncBtnType.eSocial;
		pkBtn.m_btnType = FuncBtnType.ePk;
		stallBtn.m_btnType = FuncBtnType.eStall;
		activityBtn.m_btnType = FuncBtnType.eActivity;
		activityItemAmountSet = activityBtn.gameObject.GetComponentInChildren<DHButtonItemAmountSet>();
		giftBtn.m_btnType = FuncBtnType.eGift;
		rechargeBtn.m_btnType = FuncBtnType.eRecharge;
		chatBtn.m_btnType = FuncBtnType.eChat;
		rankBtn.m_btnType = FuncBtnType.eRank;
		salvageBtn.m_btnType = FuncBtnType.eSalvage;
		exchangeBtn.m_btnType = FuncBtnType.eExchange;
		inheritBtn.m_btnType = FuncBtnType.eInherit;
		follisBtn.m_btnType = FuncBtnType.eFollis;
		heroBattleBtn.m_btnType = FuncBtnType.eHeroBattle;
		refiningBtn.m_btnType = FuncBtnType.eRefining;
		cleanAttrBtn.m_btnType = FuncBtnType.eCleanAttr;
		vipBtn.m_btnType = FuncBtnType.eVip;
		rechargeActivityBtn.m_btnType = FuncBtnType.eRechargeActivity;
		m_CarnivalBtn.m_btnType = FuncBtnType.eCarnival;
		bossBtn.m_btnType = FuncBtnType.eBoss;
		settingBtn.m_btnType = FuncBtnType.eSetting;
		emailBtn.m_btnType = FuncBtnType.eEmail;
		lpBtn.m_btnType = FuncBtnType.eLuckyPoint;
		towerBtn.m_btnType = FuncBtnType.eTowerOfBabel;
		artifactBtn.m_btnType = FuncBtnType.eArtifact;
		mozunBtn.m_btnType = FuncBtnType.eMozun;
		lordLandBtn.m_btnType = FuncBtnType.eLordLand;
		m_heroBattleBtn = heroBattleBtn.GetComponent<DHHeroBattleButton>();
		guildBtn.m_btnType = FuncBtnType.eGuild;
		HorizontalArrayInit();
		VerticalArrayInit();
		ActivityArrayInit();
		CharAreaArrayInit();
		ShowFirstPayBtn(true);
		ShowSalesBtn(DHMain.m_showSalesBtn);
		m_folding = false;
		self = this;
	}

	/// <summary>
	/// Buttons not added to m_charAreaArray, such as vipBtn and rechargeActivityBtn here, are only
	/// hidden and are never laid out by ResetCharAreaButtonPosition.
	/// </summary>
	private void CharAreaArrayInit()
	{
		rechargeActivityBtn.gameObject.SetActive(false);
		rechargeActivityBtn.mSpeBool = false;
		vipBtn.gameObject.SetActive(false);
		vipBtn.mSpeBool = false;
		m_charAreaArray.Add(emailBtn);
		m_charAreaArray.Add(firstPayBtn);
		m_charAreaArray.Add(rechargeBtn);
		m_charAreaArray.Add(salesBtn);
	}

	/// <summary>
	/// List order is the layout order: index 0 (bag) ends up furthest from the fold button once
	/// unfolded. Every button except bag, storage and store starts locked and hidden.
	/// </summary>
	private void HorizontalArrayInit()
	{
		skillBtn.gameObject.SetActive(false);
		skillBtn.mSpeBool = false;
		improveBtn.gameObject.SetActive(false);
		improveBtn.mSpeBool = false;
		refiningBtn.gameObject.SetActive(false);
		refiningBtn.mSpeBool = false;
		cleanAttrBtn.gameObject.SetActive(false);
		cleanAttrBtn.mSpeBool = false;
		inlayBtn.gameObject.SetActive(false);
		inlayBtn.mSpeBool = false;
		forgeBtn.gameObject.SetActive(false);
		forgeBtn.mSpeBool = false;
		salvageBtn.gameObject.SetActive(false);
		salvageBtn.mSpeBool = false;
		inheritBtn.gameObject.SetActive(false);
		inheritBtn.mSpeBool = false;
		stallBtn.gameObject.SetActive(false);
		stallBtn.mSpeBool = false;
		guildBtn.gameObject.SetActive(false);
		guildBtn.mSpeBool = false;
		lordLandBtn.gameObject.SetActive(false);
		lordLandBtn.mSpeBool = false;
		artifactBtn.gameObject.SetActive(false);
		artifactBtn.mSpeBool = false;
		mozunBtn.gameObject.SetActive(false);
		mozunBtn.mSpeBool = false;
		m_horizontalArray.Add(bagBtn);
		m_horizontalArray.Add(storageBtn);
		m_horizontalArray.Add(storeBtn);
		m_horizontalArray.Add(skillBtn);
		m_horizontalArray.Add(improveBtn);
		m_horizontalArray.Add(refiningBtn);
		m_horizontalArray.Add(cleanAttrBtn);
		m_horizontalArray.Add(inlayBtn);
		m_horizontalArray.Add(forgeBtn);
		m_horizontalArray.Add(salvageBtn);
		m_horizontalArray.Add(inheritBtn);
		m_horizontalArray.Add(stallBtn);
		m_horizontalArray.Add(guildBtn);
		m_horizontalArray.Add(lordLandBtn);
		m_horizontalArray.Add(artifactBtn);
		m_horizontalArray.Add(mozunBtn);
	}

	/// <summary>
	/// Column order is the stacking order above the fold button, the first opened entry being
	/// highest.
	/// </summary>
	private void VerticalArrayInit()
	{
		socialBtn.gameObject.SetActive(false);
		socialBtn.mSpeBool = false;
		m_verticalArray.Add(pveBtn);
		m_verticalArray.Add(socialBtn);
		m_verticalArray.Add(settingBtn);
	}

	/// <summary>
	/// The first seven entries stay in the state the scene gives them; the four battle-type buttons
	/// start locked, and the activity badge starts hidden.
	/// </summary>
	private void ActivityArrayInit()
	{
		pkBtn.gameObject.SetActive(false);
		pkBtn.mSpeBool = false;
		bossBtn.gameObject.SetActive(false);
		bossBtn.mSpeBool = false;
		heroBattleBtn.gameObject.SetActive(false);
		heroBattleBtn.mSpeBool = false;
		towerBtn.gameObject.SetActive(false);
		towerBtn.mSpeBool = false;
		m_horizontalArrayTop.Add(aliveBtn);
		m_horizontalArrayTop.Add(activityBtn);
		m_horizontalArrayTop.Add(follisBtn);
		m_horizontalArrayTop.Add(exchangeBtn);
		m_horizontalArrayTop.Add(giftBtn);
		m_horizontalArrayTop.Add(lpBtn);
		m_horizontalArrayTop.Add(rankBtn);
		m_horizontalArrayTop.Add(pkBtn);
		m_horizontalArrayTop.Add(bossBtn);
		m_horizontalArrayTop.Add(heroBattleBtn);
		m_horizontalArrayTop.Add(towerBtn);
		m_horizontalArrayTop.Add(m_CarnivalBtn);
		activityItemAmountSet.gameObject.SetActive(false);
	}

	/// <summary>
	/// The activity count listener is marked permanent, so the Messenger keeps it across its
	/// cleanup. The free-times request waits a few frames through the coroutine below.
	/// </summary>
	private void Start()
	{
		Messenger.AddListener<int>("DELEGATE_NAME_ACTIVITY_REFRESH_AMOUNT", RefreshActivityAmount);
		Messenger.MarkAsPermanent("DELEGATE_NAME_ACTIVITY_REFRESH_AMOUNT");
		chatBtn.SetOnDoubleClickCB();
		StartCoroutine(IEDelayGetActivityFreeTimes());
	}

	/// <summary>
	/// Returns null before Awake and after OnDestroy. Otherwise it forwards to the instance and
	/// fills foldBtnPos and team from the group the button belongs to.
	/// </summary>
	public static DHBattleUIBtn GetButton(FuncBtnType funcBtnType, ref Vector3 foldBtnPos, ref int team)
	{
		if (self != null)
		{
			return self.GetButtonByFuncBtnType(funcBtnType, ref foldBtnPos, ref team);
		}
		return null;
	}

	/// <summary>
	/// Finds the first button of the given type that is still locked (mSpeBool false), searching
	/// column, row, activity row and character area in that order. team is 0 for function buttons,
	/// 1 for activity ones and 2 for the character area. foldBtnPos is the matching anchor, except
	/// in the activity case when DHActivityFoldBtn.Self is null; there it keeps the caller's value.
	/// Opened buttons are never returned.
	/// </summary>
	private DHBattleUIBtn GetButtonByFuncBtnType(FuncBtnType funcBtnType, ref Vector3 foldBtnPos, ref int team)
	{
		foreach (DHBattleUIBtn item in m_verticalArray)
		{
			if (item != null && item.m_btnType == funcBtnType && !item.mSpeBool)
			{
				foldBtnPos = foldBtn.transform.position;
				team = 0;
				return item;
			}
		}
		foreach (DHBattleUIBtn item2 in m_horizontalArray)
		{
			if (item2 != null && item2.m_btnType == funcBtnType && !item2.mSpeBool)
			{
				foldBtnPos = foldBtn.transform.position;
				team = 0;
				return item2;
			}
		}
		foreach (DHBattleUIBtn item3 in m_horizontalArrayTop)
		{
			if (item3 != null && item3.m_btnType == funcBtnType && !item3.mSpeBool)
			{
				if (DHActivityFoldBtn.Self != null)
				{
					foldBtnPos = DHActivityFoldBtn.Self.transform.position;
				}
				team = 1;
				return item3;
			}
		}
		foreach (DHBattleUIBtn item4 in m_charAreaArray)
		{
			if (item4 != null && item4.m_btnType == funcBtnType && !item4.mSpeBool)
			{
				foldBtnPos = emailBtn.transform.position;
				team = 2;
				return item4;
			}
		}
		return null;
	}

	/// <summary>
	/// Yields three frames before sending the activity free-times request with a 0 argument.
	/// </summary>
	private IEnumerator IEDelayGetActivityFreeTimes()
	{
		yield return null;
		yield return null;
		yield return null;

        DHMain.App.SendNetworkMsg<int>(MsgNode.E_CMD.STA_CMD_GET_ACTIVITY_FREE_TIMES, 0);
    }

	public List<DHBattleUIBtn> ActivityButtonList
	{
		get
		{
			return m_horizontalArrayTop;
		}
	}

	private void Test()
	{
		OpenSkillBtn();
		OpenImproveBtn();
		OpenForgeBtn();
		OpenInlayBtn();
		OpenSocialBtn();
		OpenStallBtn();
		OpenPkBtn();
		ResetFoldBtnPosition();
	}

	/// <summary>
	/// Zero or a negative amount hides the activity badge, and a positive one shows it with the
	/// number. In both cases the value is also stored in badge slot 12, which refreshes both
	/// fold-button badges.
	/// </summary>
	private void RefreshActivityAmount(int amount)
	{
		if (amount <= 0)
		{
			if (activityItemAmountSet != null)
			{
				activityItemAmountSet.gameObject.SetActive(false);
			}
		}
		else if (activityItemAmountSet != null)
		{
			activityItemAmountSet.mAmountLabel.text = amount + string.Empty;
			activityItemAmountSet.gameObject.SetActive(true);
		}
		SetButtonAmount(12, amount);
	}

	/// <summary>
	/// Opens every function and activity button whose unlock check passes, sets the carnival button
	/// from DHAppManager.mStaCarnivalIsOpen, and then lays everything out once. Most Open* calls
	/// here do not lay out by themselves, so the final ResetFoldBtnPosition is what places them.
	/// </summary>
	public void initAllFoldBtn()
	{
		if (DHTaskManager.checkIfOpenSkill())
		{
			OpenSkillBtn();
		}
		if (DHTaskManager.checkIfOpenImprove())
		{
			OpenImproveBtn();
		}
		if (DHTaskManager.checkIfOpenRefining())
		{
			OpenRefiningBtn();
		}
		if (DHTaskManager.checkIfOpenCleanAttr())
		{
			OpenCleanAttrBtn();
		}
		if (DHTaskManager.checkIfOpenForge())
		{
			OpenForgeBtn();
		}
		if (DHTaskManager.checkIfOpenInlay())
		{
			OpenInlayBtn();
		}
		if (DHTaskManager.checkIfOpenSocial())
		{
			OpenSocialBtn();
		}
		if (DHTaskManager.checkIfOpenStall())
		{
			OpenStallBtn();
		}
		if (DHTaskManager.checkIfOpenPk())
		{
			OpenPkBtn();
		}
		if (DHTaskManager.checkIfOpenWorldBoss())
		{
			OpenWorldBossBtn();
		}
		if (DHTaskManager.checkIfOpenTower())
		{
			OpenTowerBtn();
		}
		if (DHTaskManager.checkIfOpenArtifact())
		{
			OpenArtifactBtn();
		}
		if (DHTaskManager.checkIfOpenMozun())
		{
			OpenMozunBtn();
		}
		if (DHTaskManager.checkIfOpenHeroBattle())
		{
			OpenHeroBattleBtn();
		}
		if (DHTaskManager.checkIfOpenSalvage())
		{
			OpenSalvageBtn();
		}
		if (DHTaskManager.checkIfOpenInherit())
		{
			OpenInheritBtn();
		}
		if (DHTaskManager.checkifOpenGuild())
		{
			OpenGuildBtn();
		}
		if (DHTaskManager.checkifOpenLordLand())
		{
			OpenLordLandBtn();
		}
		OpenCarnivalBtn(DHAppManager.mStaCarnivalIsOpen);
		ResetFoldBtnPosition();
	}

	/// <summary>
	/// Unlike the other openers this one can also close, because it writes open into both mSpeBool
	/// and visibility before laying out again.
	/// </summary>
	public void OpenCarnivalBtn(bool open)
	{
		m_CarnivalBtn.mSpeBool = open;
		m_CarnivalBtn.gameObject.SetActive(open);
		ResetFoldBtnPosition();
	}

	/// <summary>
	/// Marks the button opened and shows it only when the bar is unfolded, so a folded bar keeps it
	/// hidden until the next unfold. Layout is left to ResetFoldBtnPosition; the openers below that
	/// follow this pattern behave the same way.
	/// </summary>
	public void OpenSkillBtn()
	{
		skillBtn.mSpeBool = true;
		skillBtn.gameObject.SetActive(!m_isButtonsFolded);
	}

	public void OpenImproveBtn()
	{
		improveBtn.mSpeBool = true;
		improveBtn.gameObject.SetActive(!m_isButtonsFolded);
	}

	public void OpenForgeBtn()
	{
		forgeBtn.mSpeBool = true;
		forgeBtn.gameObject.SetActive(!m_isButtonsFolded);
	}

	public void OpenInlayBtn()
	{
		inlayBtn.mSpeBool = true;
		inlayBtn.gameObject.SetActive(!m_isButtonsFolded);
	}

	public void OpenSocialBtn()
	{
		socialBtn.mSpeBool = true;
		socialBtn.gameObject.SetActive(!m_isButtonsFolded);
	}

	public void OpenStallBtn()
	{
		stallBtn.mSpeBool = true;
		stallBtn.gameObject.SetActive(!m_isButtonsFolded);
	}

	public void OpenSalvageBtn()
	{
		salvageBtn.mSpeBool = true;
		salvageBtn.gameObject.SetActive(!m_isButtonsFolded);
	}

	public void OpenInheritBtn()
	{
		inheritBtn.mSpeBool = true;
		inheritBtn.gameObject.SetActive(!m_isButtonsFolded);
	}

	public void OpenRefiningBtn()
	{
		refiningBtn.mSpeBool = true;
		refiningBtn.gameObject.SetActive(!m_isButtonsFolded);
	}

	public void OpenCleanAttrBtn()
	{
		cleanAttrBtn.mSpeBool = true;
		cleanAttrBtn.gameObject.SetActive(!m_isButtonsFolded);
	}

	public void OpenArtifactBtn()
	{
		artifactBtn.mSpeBool = true;
		artifactBtn.gameObject.SetActive(!m_isButtonsFolded);
	}

	public void OpenMozunBtn()
	{
		mozunBtn.mSpeBool = true;
		mozunBtn.gameObject.SetActive(!m_isButtonsFolded);
	}

	/// <summary>
	/// Activity-row buttons are shown whatever the fold state of the function bar, and trigger a
	/// relayout straight away.
	/// </summary>
	public void OpenHeroBattleBtn()
	{
		heroBattleBtn.mSpeBool = true;
		heroBattleBtn.gameObject.SetActive(true);
		ResetFoldBtnPosition();
	}

	/// <summary>
	/// With mCustomPre false the button is made visible but not laid out. With true it is marked
	/// opened and a relayout runs, but its visibility is left as it was.
	/// </summary>
	public void OpenPkBtn(bool mCustomPre = false)
	{
		pkBtn.mSpeBool = true;
		if (!mCustomPre)
		{
			pkBtn.gameObject.SetActive(true);
		}
		else
		{
			ResetFoldBtnPosition();
		}
	}

	public void OpenWorldBossBtn()
	{
		bossBtn.mSpeBool = true;
		bossBtn.gameObject.SetActive(true);
		ResetFoldBtnPosition();
	}

	public void OpenTowerBtn()
	{
		towerBtn.mSpeBool = true;
		towerBtn.gameObject.SetActive(true);
		ResetFoldBtnPosition();
	}

	/// <summary>
	/// First-pay and recharge buttons are mutually exclusive. A request to show first-pay is
	/// overridden to hide it when DHMain.m_firstPayStatus is 2, and recharge then shows in its
	/// place.
	/// </summary>
	public void ShowFirstPayBtn(bool show)
	{
		show = show && DHMain.m_firstPayStatus != 2;
		firstPayBtn.mSpeBool = show;
		rechargeBtn.mSpeBool = !show;
		firstPayBtn.gameObject.SetActive(show);
		rechargeBtn.gameObject.SetActive(!show);
		ResetCharAreaButtonPosition();
	}

	public void ShowSalesBtn(bool show)
	{
		salesBtn.mSpeBool = show;
		salesBtn.gameObject.SetActive(show);
		ResetCharAreaButtonPosition();
	}

	public void OpenGuildBtn()
	{
		guildBtn.mSpeBool = true;
		guildBtn.gameObject.SetActive(!m_isButtonsFolded);
	}

	public void OpenLordLandBtn()
	{
		lordLandBtn.mSpeBool = true;
		lordLandBtn.gameObject.SetActive(!m_isButtonsFolded);
	}

	/// <summary>
	/// Lays out the opened character-area buttons in a grid three wide with a 77-unit pitch,
	/// starting 75 units down. The fourth opened button, for example, gets num 3 and lands at (0,
	/// -152). num2 stays 0, so each row starts at x 0; locked buttons are hidden and take no cell.
	/// </summary>
	private void ResetCharAreaButtonPosition()
	{
		int num = 0;
		float num2 = 0f;
		foreach (DHBattleUIBtn item in m_charAreaArray)
		{
			if (item != null)
			{
				if (item.mSpeBool)
				{
					item.gameObject.SetActive(true);
					item.transform.localPosition = new Vector3(num2 + (float)(77 * (num % 3)), num / 3 * -77 - 75, 0f);
					num++;
				}
				else
				{
					item.gameObject.SetActive(false);
				}
			}
		}
	}

	/// <summary>
	/// Only an unfolded bar is re-laid out: setting IsButtonsFolded to false snaps each opened
	/// button into place and runs the unfold finish. A folded bar is left alone. The activity fold
	/// button is reset in both cases.
	/// </summary>
	public void ResetFoldBtnPosition()
	{
		if (!m_isButtonsFolded)
		{
			IsButtonsFolded = false;
		}
		DHActivityFoldBtn.Reset();
	}

	private int GetHorizontalBtnTotal()
	{
		int num = 0;
		foreach (DHBattleUIBtn item in m_horizontalArray)
		{
			if (item != null && item.mSpeBool)
			{
				num++;
			}
		}
		return num;
	}

	private int GetVerticalBtnTotal()
	{
		int num = 0;
		foreach (DHBattleUIBtn item in m_verticalArray)
		{
			if (item != null && item.mSpeBool)
			{
				num++;
			}
		}
		return num;
	}

	/// <summary>
	/// Count of opened activity-row buttons, public for callers outside this class.
	/// </summary>
	public int GetActivityBtnTotal()
	{
		int num = 0;
		foreach (DHBattleUIBtn item in m_horizontalArrayTop)
		{
			if (item != null && item.mSpeBool)
			{
				num++;
			}
		}
		return num;
	}

	/// <summary>
	/// The setter snaps positions with no tween. Folded, every opened button is placed on the fold
	/// button, and ButtonsFoldFinish then hides them. Unfolded, with 10 opened row buttons and a
	/// spacing of 90, indices 0 to 7 go to x -720 through -90, while 8 and 9 go to x -180 and -90,
	/// one row up. Column buttons stack upward: with 3 opened, y is +270, +180 and +90. Z is offset
	/// by 5 when unfolded.
	/// </summary>
	public bool IsButtonsFolded
	{
		get
		{
			return m_isButtonsFolded;
		}
		set
		{
			m_isButtonsFolded = value;
			Vector3 localPosition = foldBtn.transform.localPosition;
			int num = 0;
			int horizontalBtnTotal = GetHorizontalBtnTotal();
			foreach (DHBattleUIBtn item in m_horizontalArray)
			{
				if (item != null && item.mSpeBool)
				{
					Vector3 endPosition = localPosition;
					if (!m_isButtonsFolded)
					{
						if (horizontalBtnTotal > 8)
						{
							if (num < 8)
							{
								endPosition += new Vector3(-m_buttonSpace * (8 - num), 0f, 5f);
							}
							else
							{
								endPosition += new Vector3(-m_buttonSpace * (horizontalBtnTotal - num), m_buttonSpace, 5f);
							}
						}
						else
						{
							endPosition += new Vector3(-m_buttonSpace * (horizontalBtnTotal - num), 0f, 5f);
						}
					}
					item.transform.localPosition = endPosition;
					num++;
				}
			}
			num = 0;
			int verticalBtnTotal = GetVerticalBtnTotal();
			foreach (DHBattleUIBtn item2 in m_verticalArray)
			{
				if (item2 != null && item2.mSpeBool)
				{
					item2.transform.localPosition = localPosition;
					if (!m_isButtonsFolded)
					{
						item2.transform.localPosition += new Vector3(0f, m_buttonSpace * (verticalBtnTotal - num), 5f);
					}
					num++;
				}
			}
			if (m_isButtonsFolded)
			{
				ButtonsFoldFinish();
			}
			else
			{
				ButtonsUnFoldFinish();
			}
		}
	}

	/// <summary>
	/// Shows or hides only the opened function buttons, so locked ones stay hidden.
	/// </summary>
	private void ButtonsSetVisual(bool enable)
	{
		foreach (DHBattleUIBtn item in m_horizontalArray)
		{
			if (item != null && item.mSpeBool)
			{
				item.gameObject.SetActive(enable);
			}
		}
		foreach (DHBattleUIBtn item2 in m_verticalArray)
		{
			if (item2 != null && item2.mSpeBool)
			{
				item2.gameObject.SetActive(enable);
			}
		}
	}

	/// <summary>
	/// Turns both the click collider and the component off or on, so the buttons ignore input while
	/// a tween runs or while they are folded.
	/// </summary>
	private void ButtonsSetEnable(bool enable)
	{
		foreach (DHBattleUIBtn item in m_horizontalArray)
		{
			if (item != null && item.mSpeBool)
			{
				item.collider.enabled = enable;
				item.enabled = enable;
			}
		}
		foreach (DHBattleUIBtn item2 in m_verticalArray)
		{
			if (item2 != null && item2.mSpeBool)
			{
				item2.collider.enabled = enable;
				item2.enabled = enable;
			}
		}
	}

	/// <summary>
	/// Starts the unfold tween only when the bar is folded and no tween is running. Buttons are
	/// shown first, so the activeSelf checks below pass for every opened one, but input stays off
	/// until ButtonsUnFoldFinish. Targets match the IsButtonsFolded layout. Buttons without a
	/// DHMoveTo neither move nor take a slot index. The chat prompt manager is cleared when
	/// present.
	/// </summary>
	public void ButtonsUnFold()
	{
		if (!(foldBtn == null) && !m_folding && m_horizontalArray != null && m_verticalArray != null && m_isButtonsFolded)
		{
			m_elapsed = 0f;
			m_folding = true;
			m_isButtonsFolded = false;
			foldingState = FoldingState.unfolding;
			ButtonsSetEnable(false);
			ButtonsSetVisual(true);
			foldBtn.collider.enabled = false;
			RefreshFunctionFoldBtnAmount();
			if (DHMain.m_promptChatManager != null)
			{
				DHMain.m_promptChatManager.clear();
			}
			Vector3 localPosition = foldBtn.transform.localPosition;
			int horizontalBtnTotal = GetHorizontalBtnTotal();
			int num = 0;
			foreach (DHBattleUIBtn item in m_horizontalArray)
			{
				DHMoveTo component = item.GetComponent<DHMoveTo>();
				if (item.gameObject.activeSelf && component != null)
				{
					Vector3 mEndPosition = localPosition;
					if (horizontalBtnTotal > 8)
					{
						if (num < 8)
						{
							mEndPosition += new Vector3(-m_buttonSpace * (8 - num), 0f, 5f);
						}
						else
						{
							mEndPosition += new Vector3(-m_buttonSpace * (horizontalBtnTotal - num), m_buttonSpace, 5f);
						}
					}
					else
					{
						mEndPosition += new Vector3(-m_buttonSpace * (horizontalBtnTotal - num), 0f, 5f);
					}
					component.m_endPosition = mEndPosition;
					component.Duration = buttonsFoldDuration;
					component.RunAction();
					num++;
				}
			}
			num = 0;
			// The column count reuses the row-count variable from here on.
			horizontalBtnTotal = GetVerticalBtnTotal();
			foreach (DHBattleUIBtn item2 in m_verticalArray)
			{
				DHMoveTo component2 = item2.GetComponent<DHMoveTo>();
				if (item2.gameObject.activeSelf && component2 != null)
				{
					Vector3 mEndPosition2 = localPosition + new Vector3(0f, m_buttonSpace * (horizontalBtnTotal - num), 5f);
					component2.m_endPosition = mEndPosition2;
					component2.Duration = buttonsFoldDuration;
					component2.RunAction();
					num++;
				}
			}
		}
	}

	/// <summary>
	/// Called by Update once the unfold tween ends, or by the IsButtonsFolded setter. It ends the
	/// tween, turns input back on for the buttons and the fold button, and leaves the shadow fully
	/// opaque.
	/// </summary>
	private void ButtonsUnFoldFinish()
	{
		m_folding = false;
		ButtonsSetEnable(true);
		foldBtn.collider.enabled = true;
		if ((bool)shadowBottomSprite)
		{
			shadowBottomSprite.color = new Color(1f, 1f, 1f, 1f);
		}
	}

	/// <summary>
	/// Starts the fold tween only when the bar is unfolded and no tween is running, moving each
	/// active button onto the fold button. The buttons stay visible until ButtonsFoldFinish hides
	/// them.
	/// </summary>
	public void ButtonsFold()
	{
		if (!(foldBtn == null) && !m_folding && m_horizontalArray != null && m_verticalArray != null && !m_isButtonsFolded)
		{
			foldingState = FoldingState.folding;
			m_folding = true;
			ButtonsSetEnable(false);
			m_elapsed = 0f;
			m_isButtonsFolded = true;
			foldBtn.collider.enabled = false;
			Vector3 localPosition = foldBtn.transform.localPosition;
			foreach (DHBattleUIBtn item in m_horizontalArray)
			{
				DHMoveTo component = item.GetComponent<DHMoveTo>();
				if (item.gameObject.activeSelf && component != null)
				{
					component.m_endPosition = localPosition;
					component.Duration = buttonsFoldDuration;
					component.RunAction();
				}
			}
			foreach (DHBattleUIBtn item2 in m_verticalArray)
			{
				DHMoveTo component2 = item2.GetComponent<DHMoveTo>();
				if (item2.gameObject.activeSelf && component2 != null)
				{
					component2.m_endPosition = localPosition;
					component2.Duration = buttonsFoldDuration;
					component2.RunAction();
				}
			}
		}
	}

	/// <summary>
	/// Hiding and turning off input for the buttons comes before the badge refresh. With m_folding
	/// already false, RefreshFunctionFoldBtnAmount can show the badge if any opened function button
	/// has a positive count.
	/// </summary>
	private void ButtonsFoldFinish()
	{
		m_folding = false;
		ButtonsSetVisual(false);
		ButtonsSetEnable(false);
		foldBtn.collider.enabled = true;
		if ((bool)shadowBottomSprite)
		{
			shadowBottomSprite.color = new Color(1f, 1f, 1f, 0f);
		}
		RefreshFunctionFoldBtnAmount();
	}

	/// <summary>
	/// Shadow alpha follows the tween: with a duration of 0.2, alpha is 0.5 after 0.1 seconds, and
	/// the value is flipped when folding so the shadow fades out. The finish runs on the first
	/// frame past the duration, and its own color then overrides the clamped fade.
	/// </summary>
	private void Update()
	{
		if (m_folding)
		{
			m_elapsed += Time.deltaTime;
			Color color = new Color(1f, 1f, 1f, m_elapsed / buttonsFoldDuration);
			if (foldingState == FoldingState.folding)
			{
				color.a = 1f - color.a;
			}
			color.a = Mathf.Clamp01(color.a);
			if ((bool)shadowBottomSprite)
			{
				shadowBottomSprite.color = color;
			}
			if (m_elapsed > buttonsFoldDuration)
			{
				if (foldingState == FoldingState.folding)
				{
					ButtonsFoldFinish();
				}
				else if (foldingState == FoldingState.unfolding)
				{
					ButtonsUnFoldFinish();
				}
				foldingState = FoldingState.common;
			}
		}
		// The countdown ticks only after more than one second has built up, then resets the timer,
		// so each tick removes exactly one second. When it reaches 0 the localized label replaces
		// the time text, and the guard stops any further ticking.
		if (remainWorldBossTime > 0 && !DHWorldBossData.Instance.activityStart)
		{
			m_interval += Time.deltaTime;
			if (m_interval > 1f)
			{
				m_interval = 0f;
				remainWorldBossTime--;
				lblWorldBossTime.text = DHUtils.IntToTime(remainWorldBossTime, true);
				if (remainWorldBossTime == 0)
				{
					lblWorldBossTime.text = Localization.GetValue("WORLDBOSS_ACTIVITY_BUTTON_LABEL");
				}
			}
		}
	}

	/// <summary>
	/// Listeners are added here and removed in OnDisable, so disabling the object stops task and
	/// hero battle updates. Only the hero battle channel is marked permanent.
	/// </summary>
	private void OnEnable()
	{
		Messenger.AddListener<DHTaskManager.DHTaskKind>("DelegateUpadteTask", updateTask);
		Messenger.AddListener<int>("DLG_NAME_RECEIVED_HERO_BATTLE_STATUS", OnReceiveHeroBattleStatus);
		Messenger.MarkAsPermanent("DLG_NAME_RECEIVED_HERO_BATTLE_STATUS");
	}

	/// <summary>
	/// Snaps the bar to folded one frame later. ButtonsFold then sees the flag already set and
	/// returns without starting a tween.
	/// </summary>
	private IEnumerator DelayUnFoldBtnDefault()
	{
		yield return null;
		IsButtonsFolded = true;
		ButtonsFold();
	}

	private void OnDisable()
	{
		Messenger.RemoveListener<DHTaskManager.DHTaskKind>("DelegateUpadteTask", updateTask);
		Messenger.RemoveListener<int>("DLG_NAME_RECEIVED_HERO_BATTLE_STATUS", OnReceiveHeroBattleStatus);
	}

	private void OnReceiveHeroBattleStatus(int pTime)
	{
		if (m_heroBattleBtn != null)
		{
			m_heroBattleBtn.OnReceiveHeroBattleStatus(pTime);
		}
	}

	/// <summary>
	/// Clearing self lets the static helpers see that no instance exists.
	/// </summary>
	private void OnDestroy()
	{
		m_horizontalArrayTop.Clear();
		m_horizontalArray.Clear();
		m_verticalArray.Clear();
		m_charAreaArray.Clear();
		self = null;
	}

	/// <summary>
	/// The kind is ignored. The first task update of this instance runs initAllFoldBtn, and later
	/// updates do nothing here.
	/// </summary>
	private void updateTask(DHTaskManager.DHTaskKind kind)
	{
		if (!isInitAllFoldBtnFirst)
		{
			isInitAllFoldBtnFirst = true;
			initAllFoldBtn();
		}
	}

	/// <summary>
	/// Waits one frame, then creates the fire effect if the world boss activity is still running.
	/// </summary>
	public IEnumerator ShowWorldBossBtnFire()
	{
		yield return null;
		if (DHWorldBossData.Instance.activityStart)
		{
			worldBossBtnFire.CreateFire();
		}
	}

	/// <summary>
	/// Deletes the existing fire and recreates it next frame. Nothing happens when the activity has
	/// not started or no fire object is assigned.
	/// </summary>
	public void DelayShowWorldBossBtnFire()
	{
		if (DHWorldBossData.Instance.activityStart && worldBossBtnFire != null)
		{
			worldBossBtnFire.DeleteFire();
			StartCoroutine(ShowWorldBossBtnFire());
		}
	}

	/// <summary>
	/// Does nothing when no instance is alive.
	/// </summary>
	public static void SetButtonAmount(int type, int amount)
	{
		if (shared() != null)
		{
			shared()._SetButtonAmount(type, amount);
		}
	}

	/// <summary>
	/// An index outside the array is ignored without refreshing anything. A valid write refreshes
	/// the activity fold badge and the function fold badge.
	/// </summary>
	public void _SetButtonAmount(int type, int amount)
	{
		if (type >= 0 && type < m_btnAmountList.Length)
		{
			m_btnAmountList[type] = amount;
			if (DHActivityFoldBtn.Self != null)
			{
				DHActivityFoldBtn.Self.RefreshAmount();
			}
			RefreshFunctionFoldBtnAmount();
		}
	}

	/// <summary>
	/// True as soon as one opened activity-row button has a positive count in the slot of its type.
	/// </summary>
	public bool GetActivityButtonsAmount()
	{
		foreach (DHBattleUIBtn item in m_horizontalArrayTop)
		{
			if (item.mSpeBool && m_btnAmountList[(int)item.m_btnType] > 0)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Same check over opened row and column function buttons; feeds the fold-button badge.
	/// </summary>
	private bool GetFunctionButtonsAmount()
	{
		foreach (DHBattleUIBtn item in m_horizontalArray)
		{
			if (item.mSpeBool && m_btnAmountList[(int)item.m_btnType] > 0)
			{
				return true;
			}
		}
		foreach (DHBattleUIBtn item2 in m_verticalArray)
		{
			if (item2.mSpeBool && m_btnAmountList[(int)item2.m_btnType] > 0)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// The badge shows only while the bar is folded and still. During a tween or when unfolded it
	/// is hidden, because the buttons themselves are on screen.
	/// </summary>
	private void RefreshFunctionFoldBtnAmount()
	{
		if (!m_folding && m_isButtonsFolded)
		{
			foldBtnAmountGo.SetActive(GetFunctionButtonsAmount());
		}
		else
		{
			foldBtnAmountGo.SetActive(false);
		}
	}
}

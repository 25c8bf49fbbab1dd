/*
 * Runs the territory window: a paid search that spins a magnifier and then shows the found land as
 * a button, four preset lands taken from the init response, a view of the player's own land, and
 * robbing another lord, which can lead into a PK battle. Server replies arrive through
 * LandLordNetPro, which is registered in Awake on the "Network" channel. It stores results in
 * fields that Update polls every frame. SetLandLordInitInfo must run before the preset-land
 * handlers, because they index into its territoryMsg list. A cooldown counter disables the search
 * button and counts down on screen.
 */
using UnityEngine;
using System.Collections;
using System.Text;
using Cmd;

public class DHLandLordWindow : MonoBehaviour
{
    public GameObject mMagnifier;

    public GameObject mHaveFindLand;

    public GameObject mMyLandPanel;
    public GameObject mOtherLandPanel;
    public GameObject mDetailLandObj;
    public UIImageButton imagebutton;

    /// <summary>
    /// Set when a rob leads into battle. On the next town scene load it reopens root, and while it
    /// is set the take/quit handlers also send the player back to town.
    /// </summary>
    private bool LandLordJJCOutToTown = false;

    public GameObject root;

    public UILabel LeftTakenTimeLabel;
    public UIImageButton mFindButton;
    public UISprite mFindGoldSprite;
    public UILabel mFindGoldLabel;

    /// <summary>
    /// True once a search has been made, or when the init response says so. It switches the
    /// find-button label to the "look again" text on every frame.
    /// </summary>
    [HideInInspector]
    public bool mHaveSearch = false;

    public UILabel mFindButtonLabel;

    /// <summary>
    /// Set when a search starts. ShowHaveFindLandButton reveals the result only while this is set,
    /// the magnifier has finished and a search reply is stored.
    /// </summary>
    bool isWaitingForShowFindLand = false;

    MagnifierLookForEffect LookforCs;
    DHLandLordInfoPanel landlordinfocs;
    DHLandLordDetailInfo DetailLandLordInfoCs;
    DHLandLordMyLand MyLandInfoCs;

    UIImageButton imagecs;

    /// <summary>
    /// Last init response. The preset-land handlers index its territoryMsg, and rob/give-up replies
    /// replace that list's contents in place.
    /// </summary>
    TerritoryBattleResp mLandLordInitInfo;
    /// <summary>
    /// Latest successful search reply. It stays null until the reply arrives and is cleared again
    /// by ClearFindLandButton.
    /// </summary>
    TerritorySeachResp mSearchResult;

    /// <summary>
    /// Target of a rob request. TakenLandButton reads lordCid, roomLevel and tId from it, so a land
    /// panel must have been opened first to set it.
    /// </summary>
    [HideInInspector]
    public TerritoryMsg CurrentLandMsg;

    /// <summary>
    /// True when the other-land panel shows the searched land rather than a preset one. A rob or
    /// give-up reply then removes the found-land button.
    /// </summary>
    bool isTakenSearchLand = false;

    /// <summary>
    /// Rule text that SetLandLordInitInfo builds by joining the response's content lines.
    /// </summary>
    public static string mLordRuleContent;

    public static bool IsLandLordFight = false;

    /// <summary>
    /// Search cost and its currency; ShowLookForGold treats type 1 as crystal and any other value
    /// as gold.
    /// </summary>
    private int searchGoldType = 0;
    private long searchGold = 0;

    /// <summary>
    /// Cooldown in seconds, lowered by one for each accumulated second in ShowLeftTakenTime. While
    /// it is above zero the find button is disabled.
    /// </summary>
    private long mLeftTakenTime = 0;

    /// <summary>
    /// Cost of robbing the land now shown; TakenLandButton checks it before sending.
    /// </summary>
    private int robmoney = 0;
    private int robmoneytype = 0;

    static DHLandLordWindow self = null;

	void Awake ()
	{
		// Added in Awake and removed only in OnDestroy, so replies are still handled while the
		// object is disabled.
		Messenger.AddListener<MsgNode>("Network", LandLordNetPro);
	}
	
	void OnDestroy ()
	{
		self = null;
		Messenger.RemoveListener<MsgNode>("Network", LandLordNetPro);

		mHaveSearch = false;

        IsLandLordFight = false;
	}
	
	void Start ()
	{
		self = this;

        landlordinfocs = mOtherLandPanel.GetComponent<DHLandLordInfoPanel>();
        DetailLandLordInfoCs = mDetailLandObj.GetComponent<DHLandLordDetailInfo>();
        MyLandInfoCs = mMyLandPanel.GetComponent<DHLandLordMyLand>();
        LookforCs = mMagnifier.GetComponent<MagnifierLookForEffect>();

        IsLandLordFight = false;
	}

    /// <summary>
    /// Handler for the close-all broadcast. It does nothing when root is already hidden; otherwise
    /// it records E_LORDLAND with the main panel and then hides root.
    /// </summary>
    void DelegateCloseLordLandWindow()
    {
        if (root.activeSelf == false)
        {
            return;
        }
        DHBattleMainPanel.instance.RecordCurrentCloseWindowType(HallWindowMain.E_BagWindow.E_LORDLAND);
        root.SetActive(false);
    }

    void OnEnable()
    {
        // Added on every enable and removed on every disable through OnDisable.
        Messenger.AddListener("DELEGATE_NAME_CLOSE_ALL_WINDOW", DelegateCloseLordLandWindow);
    }

    void OnDisable()
    {
        Disable();
    }

    void Disable()
    {
        Messenger.RemoveListener("DELEGATE_NAME_CLOSE_ALL_WINDOW", DelegateCloseLordLandWindow);
    }



	/// <summary>
	/// Polls every frame: reveals the found-land button once it is ready, refreshes the button
	/// label, recolours the search cost against the current balance and ticks the cooldown.
	/// </summary>
	void Update()
	{
		ShowHaveFindLandButton();

        ShowSearchButtonLabel();

        if(mLandLordInitInfo != null)
        {
            ShowLookForGold(mLandLordInitInfo.gold, mLandLordInitInfo.goldType);
        }

        ShowLeftTakenTime();
	}

	void CloseLordLand()
	{
		DHBattleMainPanel.instance.DestroyLordLand();
	}

	/// <summary>
	/// Stops when the affordability check returns true. Otherwise it hides any earlier result
	/// button, sends the search request with payload 0 and starts the magnifier; the reply is
	/// handled in LandLordNetPro.
	/// </summary>
	void LookForLand()
	{
        if (DHBagUtils.OpenGoldNotEnoughTip(searchGold, searchGoldType))
        {
            return;
        }

        if (mMagnifier != null)
        {
            if (imagebutton != null)
            {
                imagebutton.gameObject.SetActive(false);
            }

            mHaveSearch = true;
            isWaitingForShowFindLand = true;

            DHMain.App.SendNetworkMsg<int>(MsgNode.E_CMD.E_LC_MSG_REQ_SEARCH_UNIONLAND, 0);
            LookforCs.StartLookFor();
        }
	}

	/// <summary>
	/// Waits for both the reply and the end of the animation. If the reply comes at 0.5 s, the
	/// button stays hidden until the magnifier passes its duration and IsShowOver turns true.
	/// </summary>
	void ShowHaveFindLandButton()
	{
		if(isWaitingForShowFindLand && LookforCs != null && LookforCs.IsShowOver() && mSearchResult != null)
		{
			if(imagebutton != null)
			{
                SetButtonInfo(mSearchResult.territoryMsg.roomLevel);
				
				imagecs = imagebutton.GetComponent<UIImageButton>();

				imagecs.Refresh();
				
				imagebutton.gameObject.SetActive(true);
			}
		}
	}

    /// <summary>
    /// Maps room levels 1 to 3 to a sprite set and localized text. Any other level leaves the
    /// button's previous look unchanged.
    /// </summary>
    public void SetButtonInfo(int level)
    {
        if (imagebutton == null)
        {
            return;
        }

        if (level == 1)
        {
            imagebutton.normalSprite = "murzc";
            imagebutton.hoverSprite = "murzc";
            imagebutton.pressedSprite = "murzc_fg";
            imagebutton.text = Localization.GetValue("LORD_LAND_LAND_LEVEL_ONE");
        }
        else if (level == 2)
        {
            imagebutton.normalSprite = "yongdbg";
            imagebutton.hoverSprite = "yongdbg";
            imagebutton.pressedSprite = "yongdbg_fg";
            imagebutton.text = Localization.GetValue("LORD_LAND_LAND_LEVEL_TWO");
        }
        else if (level == 3)
        {
            imagebutton.normalSprite = "handxy";
            imagebutton.hoverSprite = "handxy";
            imagebutton.pressedSprite = "handxy_fg";
            imagebutton.text = Localization.GetValue("LORD_LAND_LAND_LEVEL_THREE");
        }
    }

	/// <summary>
	/// Forgets the search result, hides the result button and shows the magnifier again, which
	/// SetHide had hidden at the end of the search.
	/// </summary>
	void ClearFindLandButton()
	{
		mSearchResult = null;
		imagebutton.gameObject.SetActive(false);
		mMagnifier.SetActive (true);
	}

	/// <summary>
	/// Opens the other-land panel for the searched land. It marks the view as the searched one and
	/// caches that land's rob cost and message for TakenLandButton.
	/// </summary>
	void HandleHaveFindButtonMsg()
	{
        if (mOtherLandPanel != null)
        {
            mOtherLandPanel.SetActive(true);

            if (mSearchResult != null)
            {
                isTakenSearchLand = true;

                robmoney = mSearchResult.territoryMsg.robPay;
                robmoneytype = mSearchResult.territoryMsg.robPayType;
                SetCurrentLandLordInfo(mSearchResult.territoryMsg);
                landlordinfocs.ShowWindowInfo(mSearchResult.territoryMsg);
            }
        }
	}

	/// <summary>
	/// Shows a waiting window that the VIEW_SELF_LAND reply closes before opening the own-land
	/// panel.
	/// </summary>
	void OpenMyLandPanel()
	{
        TerritoryViewSelfReq viewself = new TerritoryViewSelfReq();
        DHUtils.OpenHalfWaitingWindow(string.Empty);
        DHMain.App.SendNetworkMsg<TerritoryViewSelfReq>(MsgNode.E_CMD.E_LC_MSG_REQ_VIEW_SELF_LAND, viewself);
	}

	/// <summary>
	/// Checks that robmoney can be paid, copies the target's ids, hides both land panels and sends
	/// the request. The reply is handled in the ROB_LANDLORD case.
	/// </summary>
	void TakenLandButton()
	{
        TerritoryRobReq info = new TerritoryRobReq();

        if (DHBagUtils.OpenGoldNotEnoughTip(robmoney, robmoneytype))
        {
            return;
        }

        DHUtils.OpenHalfWaitingWindow(string.Empty);

        info.lordCid = CurrentLandMsg.lordCid;
        info.roomLevel = CurrentLandMsg.roomLevel;
        info.tId = CurrentLandMsg.tId;

        if (mDetailLandObj != null)
        {
            mDetailLandObj.SetActive(false);
        }

        if (mOtherLandPanel != null)
        {
            mOtherLandPanel.SetActive(false);
        }

        DHMain.App.SendNetworkMsg<TerritoryRobReq>(MsgNode.E_CMD.E_LC_MSG_REQ_ROB_LANDLORD, info);
	}

	/// <summary>
	/// Preset land in slot 0. RareLandIndex records the slot so that rob and give-up replies
	/// refresh the same entry.
	/// </summary>
	void OpenRare5Land()
	{
        landlordinfocs.RareLandIndex = 0;
        isTakenSearchLand = false;

        if (mOtherLandPanel != null)
        {
            mOtherLandPanel.SetActive(true);

            // With an empty list the panel is already active and keeps its previous content.
            if (mLandLordInitInfo.territoryMsg.Count < 1)
            {
                return;
            }

            if (mLandLordInitInfo != null && mLandLordInitInfo.territoryMsg[0] != null)
            {
                robmoney = mLandLordInitInfo.territoryMsg[0].robPay;
                robmoneytype = mLandLordInitInfo.territoryMsg[0].robPayType;
                SetCurrentLandLordInfo(mLandLordInitInfo.territoryMsg[0]);
                landlordinfocs.ShowWindowInfo(mLandLordInitInfo.territoryMsg[0]);
            }
        }
	}

	/// <summary>
	/// Slot 1; the list needs at least RareLandIndex + 1 = 2 entries.
	/// </summary>
	void OpenRare41Land()
	{
        landlordinfocs.RareLandIndex = 1;
        isTakenSearchLand = false;

        if (mOtherLandPanel != null)
        {
            mOtherLandPanel.SetActive(true);

            if (mLandLordInitInfo.territoryMsg.Count < (landlordinfocs.RareLandIndex + 1))
            {
                return;
            }

            if (mLandLordInitInfo != null && mLandLordInitInfo.territoryMsg[1] != null)
            {
                robmoney = mLandLordInitInfo.territoryMsg[1].robPay;
                robmoneytype = mLandLordInitInfo.territoryMsg[1].robPayType;
                SetCurrentLandLordInfo(mLandLordInitInfo.territoryMsg[1]);
                landlordinfocs.ShowWindowInfo(mLandLordInitInfo.territoryMsg[1]);
            }
        }
	}

	/// <summary>
	/// Slot 2; the list needs at least 3 entries.
	/// </summary>
	void OpenRare42Land()
	{
        landlordinfocs.RareLandIndex = 2;
        isTakenSearchLand = false;

        if (mOtherLandPanel != null)
        {
            mOtherLandPanel.SetActive(true);

            if (mLandLordInitInfo.territoryMsg.Count < (landlordinfocs.RareLandIndex + 1))
            {
                return;
            }

            if (mLandLordInitInfo != null && mLandLordInitInfo.territoryMsg[2] != null)
            {
                robmoney = mLandLordInitInfo.territoryMsg[2].robPay;
                robmoneytype = mLandLordInitInfo.territoryMsg[2].robPayType;
                SetCurrentLandLordInfo(mLandLordInitInfo.territoryMsg[2]);
                landlordinfocs.ShowWindowInfo(mLandLordInitInfo.territoryMsg[2]);
            }
        }
	}

	/// <summary>
	/// Slot 3; the list needs all 4 entries.
	/// </summary>
	void OpenRare43Land()
	{
        landlordinfocs.RareLandIndex = 3;
        isTakenSearchLand = false;

        if (mOtherLandPanel != null)
        {
            mOtherLandPanel.SetActive(true);

            if (mLandLordInitInfo.territoryMsg.Count < (landlordinfocs.RareLandIndex + 1))
            {
                return;
            }

            if (mLandLordInitInfo != null && mLandLordInitInfo.territoryMsg[3] != null)
            {
                robmoney = mLandLordInitInfo.territoryMsg[3].robPay;
                robmoneytype = mLandLordInitInfo.territoryMsg[3].robPayType;
                SetCurrentLandLordInfo(mLandLordInitInfo.territoryMsg[3]);
                landlordinfocs.ShowWindowInfo(mLandLordInitInfo.territoryMsg[3]);
            }
        }
	}

	/// <summary>
	/// After a rob battle, the first town load clears the flag and reopens the window.
	/// </summary>
	void OnLevelWasLoaded(int level)
	{
		if (DHMain.currentSceneType == DHSceneType.eTown && LandLordJJCOutToTown)
		{
			LandLordJJCOutToTown = false;
			StartCoroutine(DelayOpenLandLord());
		}
	}
	
	/// <summary>
	/// Waits one frame before activating root.
	/// </summary>
	IEnumerator DelayOpenLandLord()
	{
		yield return null;
		root.SetActive (true);
	}

    /// <summary>
    /// Both the confirm and the cancel callback return to town.
    /// </summary>
    public void LordLandNotifyUserBackTown(string str)
    {
        DHUtils.OpenQueryCheckBoxWindow(BackToTown, null, BackToTown, null, str, false,false,true);
    }

    void BackToTown()
    {
        DHBattleMainPanel.instance.jjcWindowCtrl.HideResultObj();
        DHBackToTown.backToTown();
    }

	/// <summary>
	/// Confirm sends isQuit false and cancel sends isQuit true. Both hide the battle result, and
	/// both go back to town when the player came from a rob battle.
	/// </summary>
	public void AskUserTakeOrQuit(string str)
	{
        DHUtils.OpenQueryCheckBoxWindow(UserComfirm, null, UserQuit, null, str,false,false,true);
	}

	void UserComfirm()
	{
        TerritoryIsGiveUpOwnReq info = new TerritoryIsGiveUpOwnReq();

        DHBattleMainPanel.instance.jjcWindowCtrl.HideResultObj();

        info.isQuit = false;
        DHMain.App.SendNetworkMsg<TerritoryIsGiveUpOwnReq>(MsgNode.E_CMD.E_LC_MSG_GIVEUP_TAKEN_LAND, info);

        if (LandLordJJCOutToTown)
        {
            BackToTown();
        }
	}

	void UserQuit()
	{
        TerritoryIsGiveUpOwnReq info = new TerritoryIsGiveUpOwnReq();

        DHBattleMainPanel.instance.jjcWindowCtrl.HideResultObj();

        info.isQuit = true;
        DHMain.App.SendNetworkMsg<TerritoryIsGiveUpOwnReq>(MsgNode.E_CMD.E_LC_MSG_GIVEUP_TAKEN_LAND, info);

        if (LandLordJJCOutToTown)
        {
            BackToTown();
        }
	}

    public void ShowSearchButtonLabel()
    {
        if (mHaveSearch)
        {
            mFindButtonLabel.text = Localization.GetValue("LAND_LOOKFOR_LAND_AGAIN");
        }
        else
        {
            mFindButtonLabel.text = Localization.GetValue("LORD_LAND_FIND_LAND");
        }
    }

    public void SetCurrentLandLordInfo(TerritoryMsg msg)
    {
        CurrentLandMsg = msg;
    }

    /// <summary>
    /// Stores the response and takes the search flag and cost from it. Only a positive coolTime
    /// overwrites the countdown. Each content line gets a trailing newline, so "A" and "B" become
    /// "A\nB\n", and null contents give an empty string.
    /// </summary>
    public void SetLandLordInitInfo(TerritoryBattleResp info)
    {
        StringBuilder str = new StringBuilder();
        mLandLordInitInfo = info;

        mHaveSearch = info.isSearch;

        searchGold = info.gold;
        searchGoldType = info.goldType;

        if (info.coolTime > 0)
        {
            mLeftTakenTime = info.coolTime;
        }

        ShowScreen(mLandLordInitInfo);

        //处理拼接的描述信息问题
        if (info.contents != null)
        {
            for (int i = 0; i < info.contents.Count; i++)
            {
                str.Append(info.contents[i].content);
                str.Append("\n");
            }
        }

        mLordRuleContent = str.ToString();
    }


    /// <summary>
    /// Sums frame deltas until one second has passed.
    /// </summary>
    float oneSecond = 0;

    /// <summary>
    /// The label appears when the countdown starts, but its text only changes after the first whole
    /// second. For example, 125 becomes 124, which gives minute 2 and second 4, passed as "02" and
    /// "04". Once the value reaches 0, the next call hides the label and enables the button.
    /// </summary>
    void ShowLeftTakenTime()
    {
        if (mLeftTakenTime > 0)
        {
            if (LeftTakenTimeLabel.gameObject.activeSelf == false)
            {
                mFindButton.SetEnable(false);
                LeftTakenTimeLabel.gameObject.SetActive(true);
            }

            oneSecond += Time.deltaTime;

            if (oneSecond >= 1.0f)
            {
                // Resetting to zero drops any overshoot past one second, so the countdown runs
                // slightly slower than real time.
                oneSecond = 0.0f;
                mLeftTakenTime--;

                long minute = 0;
                long second = 0;

                minute = mLeftTakenTime / 60;
                second = mLeftTakenTime % 60;

                LeftTakenTimeLabel.text = string.Format(Localization.GetValue("LORD_LAND_LEFT_TANKE_TIME"), minute < 10 ? '0' + minute.ToString() : minute.ToString(), second < 10 ? '0' + second.ToString() : second.ToString());
            }
        }
        else
        {
            if (LeftTakenTimeLabel.gameObject.activeSelf == true)
            {
                LeftTakenTimeLabel.gameObject.SetActive(false);
                mFindButton.SetEnable(true);
            }
        }
    }

    /// <summary>
    /// Does nothing for a null response.
    /// </summary>
    public void ShowScreen(TerritoryBattleResp info)
    {
        if (info != null)
        {
            //最下风霸主岛读秒
            if (info.coolTime > 0)
            {
                mLeftTakenTime = info.coolTime;
                mFindButton.SetEnable(false);
            }
            else
            {
                mFindButton.SetEnable(true);
            }

            ShowLeftTakenTime();

            ShowLookForGold(info.gold, info.goldType);

            ShowSearchButtonLabel();
        }
    }

    public TerritoryBattleResp GetLandLordInitInof()
    {
        return mLandLordInitInfo;
    }

    /// <summary>
    /// Type 1 compares the cost with crystal plus bound crystal; other types compare it with gold.
    /// When the balance is short, the NGUI colour tag turns the text red, so a cost of 50 against
    /// 30 shows "[FF0000]50".
    /// </summary>
    public void ShowLookForGold(int gold,int type)
    {
        if(type == 1)
        {
            mFindGoldSprite.spriteName = "crystal";
            if ((DHPlayer.GetCrystalAmount() + DHPlayer.GetBoundCrystalAmount()) < gold)
            {
                mFindGoldLabel.text = "[FF0000]" + gold.ToString();
            }
            else
            {
                mFindGoldLabel.text = gold.ToString();
            }
        }
        else
        {
            mFindGoldSprite.spriteName = "gold_icon";
            if (DHPlayer.GetGoldAmount() < gold)
            {
                mFindGoldLabel.text = "[FF0000]" + gold.ToString();
            }
            else
            {
                mFindGoldLabel.text = gold.ToString();
            }
        }
    }

    /// <summary>
    /// Needs the enemy's cached profile. If none is cached, it requests the profile and returns;
    /// the reply reaches LandLordGotoPk, which caches it and calls back in here. The second time
    /// through, it closes all windows, sets the PK globals and flags, and switches to battle.
    /// </summary>
    void LandLordSwitchToBattle(long cid)
    {
        SystemRspForGetPcInfo pcinfo = DHSocialDataController.instance.getCacheOthersInfoByCID(cid);
        if (pcinfo == null)
        {
            DHUtils.OpenHalfWaitingWindow(null);
            Cmd.SystemGetPcInfo mycmd = new Cmd.SystemGetPcInfo();
            mycmd.cid = cid;
            DHMain.App.SendNetworkMsg<Cmd.SystemGetPcInfo>(MsgNode.E_CMD.E_LC_MSG_SOCIAL_GET_PC_INFO, mycmd);
            return;
        }

        Messenger.Broadcast("DELEGATE_NAME_CLOSE_ALL_WINDOW");

        DHMain.isPkMode = true;
        DHMain.PKEnemyId = cid;
        DHMain.pvpStandSide = 0;
        DHMain.roomMode = 1;//在线
        DHMain.roomDefficulty = 0;
        DHMain.roomKey = string.Empty;
        DHMain.roomTargetCid = 0;

        IsLandLordFight = true;
        LandLordJJCOutToTown = true;

        DHMain.switchToBattle(960101, DHMain.m_prepareSceneInfo.mapId);
    }

    /// <summary>
    /// Caches the profile before the call so that LandLordSwitchToBattle finds it and does not send
    /// the request again.
    /// </summary>
    void LandLordGotoPk(SystemRspForGetPcInfo pInfo)
    {
        DHUtils.CloseHalfWaitingWindow();

        DHSocialDataController.instance.cacheOtherInfo(pInfo.characterShow.cid, pInfo);

        LandLordSwitchToBattle(pInfo.characterShow.cid);
    }

    /// <summary>
    /// Each case deserializes into a new object. A non-null msg or message field means the server
    /// sent a prompt to show instead of the normal result.
    /// </summary>
    void LandLordNetPro(MsgNode node)
    {
        MsgNode.E_CMD CmdType = (MsgNode.E_CMD)node.msgType;

        switch (CmdType)
        {
            case MsgNode.E_CMD.E_LC_MSG_RSP_VIEW_LANDLORD:
                {
                    TerritoryViewResp botherview = new TerritoryViewResp();
                    DHUtils.CloseHalfWaitingWindow();
                    DHAppManager.ProtoBufDeserialize<TerritoryViewResp>(botherview, node.msg);

                    if (botherview.msg != null)
                    {
                        DHNewPrompt.AddPrompt(botherview.msg.msg);
                    }
                    else
                    {
                        mDetailLandObj.SetActive(true);
                        DetailLandLordInfoCs.ShowDetailInfo(botherview);
                    }
                    // Player data is updated whether the view succeeded or not.
                    if (botherview.player != null)
                    {
                        DHMain.playerFunction.UpdatePlayerData(botherview.player);
                    }
                }
                break;

            case MsgNode.E_CMD.E_LC_MSG_RSP_VIEW_SELF_LAND:
                {
                    TerritoryViewSelfResp myselfview = new TerritoryViewSelfResp();
                    DHUtils.CloseHalfWaitingWindow();
                    DHAppManager.ProtoBufDeserialize<TerritoryViewSelfResp>(myselfview, node.msg);

                    if (myselfview.message != null)
                    {
                        DHNewPrompt.AddPrompt(myselfview.message.msg);
                    }
                    else
                    {
                        if (mMyLandPanel != null)
                        {
                            mMyLandPanel.SetActive(true);
                            MyLandInfoCs.ShowMyLandInfo(myselfview);
                        }
                    }
                }
                break;

            case MsgNode.E_CMD.E_LC_MSG_RSP_SEARCH_UNIONLAND:
                {
                    TerritorySeachResp search = new TerritorySeachResp();
                    DHAppManager.ProtoBufDeserialize<TerritorySeachResp>(search, node.msg);

                    DHUtils.CloseHalfWaitingWindow();

                    // On failure the magnifier stops at once and is shown again. On success it
                    // finishes its animation, and the stored result is picked up by
                    // ShowHaveFindLandButton.
                    if (search.message != null)
                    {
                        //show prompt
                        LookforCs.StopImmediate();
                        DHNewPrompt.AddPrompt(search.message.msg);
                        mMagnifier.SetActive(true);
                    }
                    else
                    {
                        LookforCs.StopLookFor();
                        mSearchResult = search;
                    }

                    //检查查找钻石
                    if (search.searchGold != 0)
                    {
                        searchGold = search.searchGold;
                        mLandLordInitInfo.gold = search.searchGold;
                        ShowLookForGold(search.searchGold, searchGoldType);
                    }

                    if (search.player != null)
                    {
                        DHMain.playerFunction.UpdatePlayerData(search.player);
                    }
                }
                break;

            case MsgNode.E_CMD.E_LC_MSG_RSP_GET_SELF_OUTPUT:
                {
                    TerritoryReceiveResp receive = new TerritoryReceiveResp();
                    DHUtils.CloseHalfWaitingWindow();
                    DHAppManager.ProtoBufDeserialize<TerritoryReceiveResp>(receive, node.msg);

                    // Output is updated only when a message came back.
                    if (receive.msg != null)
                    {
                        DHNewPrompt.AddPrompt(receive.msg.msg);
                        MyLandInfoCs.SetHaveOutPut(receive.robResource);
                    }
                }
                break;

            case MsgNode.E_CMD.E_LC_MSG_RSP_ROB_LANDLORD:
                {
                    TerritoryRobResp rob = new TerritoryRobResp();
                    DHUtils.CloseHalfWaitingWindow();
                    DHAppManager.ProtoBufDeserialize<TerritoryRobResp>(rob, node.msg);

                    if (rob.player != null)
                    {
                        DHMain.playerFunction.UpdatePlayerData(rob.player);
                    }

                    if (rob.msg != null)
                    {
                        // Code 1200 asks whether to take or quit. For any other code with isFight
                        // set, it switches to battle when lordCid is positive and returns from the
                        // handler, which skips the cooldown update below.
                        if (rob.msg.code == 1200)
                        {
                            AskUserTakeOrQuit(rob.msg.msg);
                        }
                        else
                        {
                            if (rob.isFight)
                            {
                                //进入战斗
                                if(rob.lordCid > 0)
                                {
                                    LandLordSwitchToBattle(rob.lordCid);
                                }
                                return;
                            }

                            DHNewPrompt.AddPrompt(rob.msg.msg);

                            if (isTakenSearchLand)
                            {
                                isTakenSearchLand = false;
                                ClearFindLandButton();
                            }

                            //更新4个岛的信息，更新当前查看的领主信息
                            if (rob.territoryMsg != null && rob.territoryMsg.Count == 4)
                            {
                                if (mLandLordInitInfo != null)
                                {
                                    mLandLordInitInfo.territoryMsg.Clear();
                                    foreach (TerritoryMsg msg in rob.territoryMsg)
                                    {
                                        mLandLordInitInfo.territoryMsg.Add(msg);
                                    }
                                }

                                if (landlordinfocs.RareLandIndex < 4)
                                {
                                    robmoney = mLandLordInitInfo.territoryMsg[landlordinfocs.RareLandIndex].robPay;
                                    robmoneytype = mLandLordInitInfo.territoryMsg[landlordinfocs.RareLandIndex].robPayType;
                                    landlordinfocs.ShowWindowInfo(mLandLordInitInfo.territoryMsg[landlordinfocs.RareLandIndex]);
                                }
                            }
                        }

                        // The cooldown is updated only when the reply carried a message.
                        if (rob.coolTime > 0)
                        {
                            mLeftTakenTime = rob.coolTime;
                        }
                    }
                }
                break;

            case MsgNode.E_CMD.E_LC_MSG_RSP_GIVEUP_TAKEN_LAND:
                {
                    TerritoryIsGiveUpOwnResp give = new TerritoryIsGiveUpOwnResp();

                    DHAppManager.ProtoBufDeserialize<TerritoryIsGiveUpOwnResp>(give, node.msg);

                    if (give.player != null)
                    {
                        DHMain.playerFunction.UpdatePlayerData(give.player);
                    }

                    if (give.message != null)
                    {
                        DHNewPrompt.AddPrompt(give.message.msg);

                        if (isTakenSearchLand)
                        {
                            ClearFindLandButton();
                            isTakenSearchLand = false;
                        }

                        // Same four-entry refresh as in the rob reply.
                        if (give.territoryMsg != null && give.territoryMsg.Count == 4)
                        {
                            if (mLandLordInitInfo != null)
                            {
                                mLandLordInitInfo.territoryMsg.Clear();
                                foreach (TerritoryMsg msg in give.territoryMsg)
                                {
                                    mLandLordInitInfo.territoryMsg.Add(msg);
                                }
                            }

                            if (landlordinfocs.RareLandIndex < 4)
                            {
                                robmoney = mLandLordInitInfo.territoryMsg[landlordinfocs.RareLandIndex].robPay;
                                robmoneytype = mLandLordInitInfo.territoryMsg[landlordinfocs.RareLandIndex].robPayType;
                                landlordinfocs.ShowWindowInfo(mLandLordInitInfo.territoryMsg[landlordinfocs.RareLandIndex]);
                            }
                        }

                        if (give.coolTime > 0)
                        {
                            mLeftTakenTime = give.coolTime;
                        }
                    }
                }
                break;

            case MsgNode.E_CMD.E_LC_MSG_SOCIAL_RSP_GET_PC_INFO:
                {
                    // Profile replies that arrive while this object is inactive do not start a PK.
                    if (this.transform.gameObject.activeSelf == false)
                    {
                        return;
                    }

                    SystemRspForGetPcInfo pinfo = new SystemRspForGetPcInfo();
                    DHAppManager.ProtoBufDeserialize<SystemRspForGetPcInfo>(pinfo, node.msg);

                    LandLordGotoPk(pinfo);
                }
                break;

            case MsgNode.E_CMD.E_LC_MSG_RSP_SEND_BATTLE_RESULT:
                {
                    TerritoryRobBattleResultResp result = new TerritoryRobBattleResultResp();
                    DHAppManager.ProtoBufDeserialize(result, node.msg);

                    // The result is shown only while still in the battle scene; the cooldown is
                    // updated in either case.
                    if (DHMain.currentSceneType == DHSceneType.eBattle){
                        DHBattleMainPanel.instance.jjcWindowCtrl.LordLandShowResult(result);
                    }
                    if (result.coolTime > 0)
                    {
                        mLeftTakenTime = result.coolTime;
                    }
                }
                break;

            default: break;
        }
    }
}

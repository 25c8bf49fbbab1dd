/*
 * Drives the guild boss hunting panel. On enable it requests boss data from the server, and
 * NetWorkMsgProc caches an accepted reply in m_bossInfo and draws it through ShowHunting. The
 * checked boss among five checkboxes picks which entry fills the reward lists, health bar, fight
 * button and 3D avatar, which plays a looping skill animation. ShowHunting, the checkbox handlers
 * and the reset reply all rebuild this per-boss view, and each destroys the previous avatar and
 * labels first. The fight button either asks the server to reset the boss or starts a challenge.
 * The network listener is registered only between OnEnable and OnDisable.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DHGuildHuntingPanel : MonoBehaviour
{
    public UILabel m_HuntingLevel;
    public UILabel m_UnionMoney;
    public UILabel m_UpdateMoney;
    public UISlider m_ProgressBar;
    public UILabel m_bossBlood;
    public UILabel m_bossLabel1;
    public UILabel m_bossLabel2;
    public UILabel m_bossLabel3;
    public UILabel m_bossLabel4;
    public UILabel m_bossLabel5;

    public GameObject HurtingRankRewardPanel;
    public GameObject KillBossRewardPanel;
    public GameObject PlayerRewardPanel;
    public GameObject LableTemple;

    public GameObject HurtingRankPanel;

    public UIImageButton bossHuntUpdateButton;
    public UIImageButton FightButton;

    public UISprite m_ResetSprite;
    public UILabel m_ResetLable;

    public UICheckbox bosscheck1;
    public UICheckbox bosscheck2;
    public UICheckbox bosscheck3;
    public UICheckbox bosscheck4;
    public UICheckbox bosscheck5;

    /// <summary>
    /// Static flag that other code can read. It is set true just before a challenge request is sent
    /// and set false when the challenge reply carries a message.
    /// </summary>
    public static bool IsGuildBoss = false;

    /// <summary>
    /// Label objects cloned from LableTemple for each reward panel. ClearPartWindowInfo destroys
    /// and empties all three lists together.
    /// </summary>
    private List<GameObject> HurtingRank = new List<GameObject>();
    private List<GameObject> KillingRankList = new List<GameObject>();
    private List<GameObject> PersonRewardList = new List<GameObject>();
    /// <summary>
    /// The last boss info reply accepted by NetWorkMsgProc. It stays null until one arrives, and
    /// SetFundLabel, showfund, OnHuntUpgrade and the checkbox handlers do nothing without it.
    /// </summary>
    private Cmd.GuildBossInfoRes m_bossInfo = null;

    /// <summary>
    /// The boss entry currently shown. OnFight and OpenRankPanel read it, so it must be updated on
    /// every change of selection and on every reset.
    /// </summary>
    private Cmd.GuildBossPanel m_currentBossInfo = null;

    /// <summary>
    /// The avatar last spawned by ShowBossModle. ShowSkill plays its action on this object and
    /// reads its Animation through animationBoss.
    /// </summary>
    private GameObject m_bossAvator;
    public GameObject m_bossParent;

    private Animation animationBoss;
    private int m_bossid;

    /// <summary>
    /// Spawned avatars that are waiting to be destroyed by DestroyBossModle.
    /// </summary>
    private List<GameObject> bossList = new List<GameObject>();

    /// <summary>
    /// Index into m_bossInfo.bossList of the shown boss. The reset reply writes the refreshed boss
    /// back into this slot.
    /// </summary>
    private int RecordBossNumber = 0;
    private DHAction m_currAction = null;

    private void Awake()
    {
    }

	void Start () 
    {

	}
	
	void Update () 
    {
	}

    private void CloseDHGuildWindow()

    {

    }

    /// <summary>
    /// Type 1 asks for the boss info. The reply arrives as a Network message handled by
    /// NetWorkMsgProc, and the waiting window opened here is closed there.
    /// </summary>
    void OnEnable()
    {
        Cmd.GuildBossInfoReq req = new Cmd.GuildBossInfoReq();
        req.type = 1;
        Messenger.Broadcast("DestoryTutorual");
        DHMain.App.SendNetworkMsg<Cmd.GuildBossInfoReq>(MsgNode.E_CMD.E_LC_MSG_SOCIAL_GUILD_GETBOSS_REQ, req);
        Messenger.AddListener<MsgNode>("Network", NetWorkMsgProc);
        DHUtils.OpenHalfWaitingWindow();
    }

    /// <summary>
    /// Tears down everything the view spawned and unregisters the listener, so a later reply cannot
    /// redraw a hidden panel. RecordBossNumber goes back to the first slot.
    /// </summary>
    void OnDisable()
    {
        ClearPartWindowInfo();
        DestroyBossModle();
        RecordBossNumber = 0;
        if (m_currAction != null)
        {
            m_currAction.DestroyAction(true, true);
            m_currAction = null;
        }
        Messenger.RemoveListener<MsgNode>("Network", NetWorkMsgProc);
    }

    void Destroy()
    {
    }

    /// <summary>
    /// Returns the index of the first checked checkbox, from 0 for bosscheck1 to 4 for bosscheck5.
    /// It falls back to 0 when none is checked, and ShowHunting uses the result as an index into
    /// bossList.
    /// </summary>
    private int GetCurrentCheck()
    {
        if (bosscheck1.isChecked)
        {
            return 0;
        }
        if (bosscheck2.isChecked)
        {
            return 1;
        }
        if (bosscheck3.isChecked)
        {
            return 2;
        }
        if (bosscheck4.isChecked)
        {
            return 3;
        }
        if (bosscheck5.isChecked)
        {
            return 4;
        }
        return 0;
    }

    /// <summary>
    /// Stores the new fund in the cached reply as well as in the label, so a later OnHuntUpgrade
    /// compares against it. The call is ignored before the first reply arrives.
    /// </summary>
    public void SetFundLabel(long fund)
    {
        if (m_bossInfo == null)
        {
            return;
        }
        m_bossInfo.guildFund = fund;
        m_UnionMoney.gameObject.SetActive(true);
        m_UnionMoney.text = string.Format(Localization.GetValue("GUILD_INFO_DONATE_GUILD_MONEY"), fund);
    }
    private void OpenRule()
    {
        DHUtils.OpenGuildRuleDialog(Localization.GetValue("GUILD_BOSS_HUNTING_RULE"), Localization.GetValue("GUILD_BOSS_HUNTING_RULE_CONTENT"));
    }

    void showfund()
    {
        if (m_bossInfo != null)
        {
            m_UnionMoney.gameObject.SetActive(true);
            m_UpdateMoney.gameObject.SetActive(true);
            m_UnionMoney.text = string.Format(Localization.GetValue("GUILD_INFO_DONATE_GUILD_MONEY"), m_bossInfo.guildFund);
            m_UpdateMoney.text = string.Format(Localization.GetValue("GUILD_ALTAR_UPGRADE_FUND_NEED"), m_bossInfo.upgradeFund);
        }
    }
  
    /// <summary>
    /// Requires bossList to hold at least four entries, because slots 0 to 3 are read without a
    /// count check, and it must also hold the checked index. A locked boss (status 0) shows the
    /// guild level it needs instead of its name. The fifth checkbox appears only when a fifth entry
    /// exists.
    /// </summary>
    public void ShowHunting(Cmd.GuildBossInfoRes info)
    {
        m_HuntingLevel.text = string.Format(Localization.GetValue("GUILD_HUNTING_LEVEL"), info.guildLevel);
        showfund();

  
        Debug.Log("ShowHunting  info.bosslist.count = " + info.bossList.Count);

        int currentCheck = GetCurrentCheck();
        Debug.Log("current check is " + currentCheck);

        // The old avatar must be removed before the new one is spawned, or both stay under
        // m_bossParent.
        DestroyBossModle();
        GameObject obj = ShowBossModle(info.bossList[currentCheck]);
        if (obj != null)
        {
            bossList.Add(obj);
        }

        if (info.bossList[0].status == 0)
        {
            m_bossLabel1.text = string.Format(Localization.GetValue("GUILD_HUNTING_LOCK_HINT"), info.bossList[0].needGuildLevel);
        }
        else
        {
            m_bossLabel1.text = "[E7AF6c]" + info.bossList[0].bossName;
        }

        if (info.bossList[1].status == 0)
        {
            m_bossLabel2.text = string.Format(Localization.GetValue("GUILD_HUNTING_LOCK_HINT"), info.bossList[1].needGuildLevel);
        }
        else
        {
            m_bossLabel2.text = "[E7AF6c]" + info.bossList[1].bossName;
        }

        if (info.bossList[2].status == 0)
        {
            m_bossLabel3.text = string.Format(Localization.GetValue("GUILD_HUNTING_LOCK_HINT"), info.bossList[2].needGuildLevel);
        }
        else
        {
            m_bossLabel3.text = "[E7AF6c]" + info.bossList[2].bossName;
        }

        if (info.bossList[3].status == 0)
        {
            m_bossLabel4.text = string.Format(Localization.GetValue("GUILD_HUNTING_LOCK_HINT"), info.bossList[3].needGuildLevel);
        }
        else
        {
            m_bossLabel4.text = "[E7AF6c]" + info.bossList[3].bossName;
        }

        if (info.bossList.Count < 5)
        {
            //Disable the fifth checkbox
            bosscheck5.gameObject.SetActive(false);
        }
        else
        {
            //Enable the fifth checkbox
            bosscheck5.gameObject.SetActive(true);

            if (info.bossList[4].status == 0)
            {
                m_bossLabel5.text = string.Format(Localization.GetValue("GUILD_HUNTING_LOCK_HINT"), info.bossList[4].needGuildLevel);
            }
            else
            {
                m_bossLabel5.text = "[E7AF6c]" + info.bossList[4].bossName;
            }
        }


        // Reward labels are cleared before the selected boss's rewards are rebuilt. The update
        // button is usable only when GuildPid is above 1.
        ClearPartWindowInfo();
        CreteHurtingRankReward(info.bossList[currentCheck]);
        CreatePersonReward(info.bossList[currentCheck]);
        ShowBossBloodPercent(info.bossList[currentCheck]);
        SetFightButtonState(info.bossList[currentCheck]);
        DHUtils.SetUIImageButtonUsable(bossHuntUpdateButton.gameObject, DHPlayer.GuildPid() > 1);

        // Recorded so that OnFight, OpenRankPanel and the reset reply all act on the same boss.
        m_currentBossInfo = info.bossList[currentCheck];
        RecordBossNumber = currentCheck;
    }

    /// <summary>
    /// The enter value selects the button mode. 1 is battle, usable only when status is not 0; 2 is
    /// battle but disabled; 0 turns the button into a reset that shows resetMoney; any other value
    /// is an enabled battle. OnFight branches on the same values.
    /// </summary>
    private void SetFightButtonState(Cmd.GuildBossPanel bossinfo)
    {
        Debug.Log("boss enter = " + bossinfo.enter);
        if (bossinfo.enter == 1)
        {
            FightButton.label.text = Localization.GetValue("BATTLE");
            if (bossinfo.status == 0)
            {
                DHUtils.SetUIImageButtonUsable(FightButton.gameObject, false);
            }
            else
            {
                DHUtils.SetUIImageButtonUsable(FightButton.gameObject, true);
            }
            m_ResetSprite.gameObject.SetActive(false);
            m_ResetLable.gameObject.SetActive(false);
        }
        else if (bossinfo.enter == 2)
        {
            FightButton.label.text = Localization.GetValue("BATTLE");
            DHUtils.SetUIImageButtonUsable(FightButton.gameObject, false);
            m_ResetSprite.gameObject.SetActive(false);
            m_ResetLable.gameObject.SetActive(false);
        }
        else if (bossinfo.enter == 0)
        {
            FightButton.label.text = Localization.GetValue("GUILD_BOSS_RESET_LABEL");
            DHUtils.SetUIImageButtonUsable(FightButton.gameObject, true);

            m_ResetSprite.gameObject.SetActive(true);
            m_ResetLable.gameObject.SetActive(true);
            // The cost is compared with bound plus unbound crystals. For example, resetMoney 50
            // with 20 bound and 40 unbound (60 in total) uses the first color tag, while 20 and 20
            // (40 in total) uses the second.
            if (bossinfo.resetMoney <= DHPlayer.GetBoundCrystalAmount() + DHPlayer.GetCrystalAmount())
            {
                m_ResetLable.text = "[E7AF6C]" + bossinfo.resetMoney.ToString();
            }
            else
            {
                m_ResetLable.text = "[FF0000]" + bossinfo.resetMoney.ToString();
            }
        }
        else
        {
            DHUtils.SetUIImageButtonUsable(FightButton.gameObject, true);
            FightButton.label.text = Localization.GetValue("BATTLE");
            m_ResetSprite.gameObject.SetActive(false);
            m_ResetLable.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Each reward goes to the rank panel, or to the kill panel when rankBegin is 0. Reposition
    /// lays out the new children and runs even when bossinfo is null.
    /// </summary>
    private void CreteHurtingRankReward(Cmd.GuildBossPanel bossinfo)
    {
        if (bossinfo != null)
        {
            foreach (Cmd.GuildBossReward reward in bossinfo.rewards)
            {
                CreateRankRewardLabel(reward);
            }
        }
        HurtingRankRewardPanel.GetComponent<UITable>().Reposition();
    }

    private void CreateRankRewardLabel(Cmd.GuildBossReward reward)
    {
        if (reward != null)
        {
            // A rankBegin of 0 marks the kill reward rather than a damage rank.
            if (reward.rankBegin == 0)
            {
                CreateKillReward(reward);
            }
            else
            {
                // Only the first item of the reward is shown, and its quality picks the name
                // color, so rewards must not be empty.
                GameObject lableObj = Instantiate(LableTemple) as GameObject;//用到了模版
                HurtingRank.Add(lableObj);
                UILabel lable = lableObj.GetComponent<UILabel>();
                string colorHead = DHBagUtils.GetItemNameColor(reward.rewards[0].quality);
                lable.transform.parent = HurtingRankRewardPanel.transform;
                lable.transform.localPosition = Vector3.zero;
                lable.pivot = UIWidget.Pivot.Left;
                lable.MakePixelPerfect();
                if (lable != null)
                {
                    // A single rank such as 3 to 3 uses the single format with 3. A range such as
                    // 4 to 10 uses the series format with both bounds.
                    if (reward.rankBegin == reward.rankEnd)
                    {
                        lable.text = string.Format(Localization.GetValue("GUILD_RANK_SINGE_REWARD"), reward.rankBegin,colorHead, reward.rewards[0].name);
                        lableObj.SetActive(true);
                    }
                    else
                    {
                        lable.text = string.Format(Localization.GetValue("GUILD_RAND_SERIES_REWARD"), reward.rankBegin, reward.rankEnd,colorHead, reward.rewards[0].name);
                        lableObj.SetActive(true);
                    }
                }
            }

        }
    }

    /// <summary>
    /// Adds one label for each item in rewards_join, then lays out the player panel.
    /// </summary>
    private void CreatePersonReward(Cmd.GuildBossPanel info)
    {
        if (info != null)
        {
            foreach (Cmd.BagItem item in info.rewards_join)
            {
                CreatePersonRewardLabel(item);
            }
        }
        PlayerRewardPanel.GetComponent<UITable>().Reposition();
    }
    private void CreatePersonRewardLabel(Cmd.BagItem item)
    {
        if (item != null)
        {
            GameObject lableObj = Instantiate(LableTemple) as GameObject;//模版引用
            PersonRewardList.Add(lableObj);
            UILabel lable = lableObj.GetComponent<UILabel>();
            string colorHead = DHBagUtils.GetItemNameColor(item.quality);
            lable.transform.parent = PlayerRewardPanel.transform;
            lable.transform.localPosition = Vector3.zero;
            lable.pivot = UIWidget.Pivot.Left;
            lable.MakePixelPerfect();
            if (lable != null)
            {
                // Prefixes the item name with the color chosen by its quality.
                lable.text = string.Format("[{0}]{1}", colorHead, item.name);
                lableObj.SetActive(true);
            }

        }
    }

    /// <summary>
    /// Places one kill reward label and re-lays out the kill panel on every call. Like the rank
    /// labels, it shows only rewards[0].
    /// </summary>
    private void CreateKillReward(Cmd.GuildBossReward info)
    {
        if (info != null)
        {
		    GameObject lableObj = Instantiate(LableTemple) as GameObject;
			lableObj.transform.parent = KillBossRewardPanel.transform;
			lableObj.transform.localPosition = Vector3.zero;
		    lableObj.transform.localScale = Vector3.one;
            KillingRankList.Add(lableObj);
            UILabel lable = lableObj.GetComponent<UILabel>();
            string colorHead = DHBagUtils.GetItemNameColor(info.rewards[0].quality);
            lable.transform.parent = KillBossRewardPanel.transform;
            lable.transform.localPosition = Vector3.zero;
            lable.pivot = UIWidget.Pivot.Left;
            lable.MakePixelPerfect();
            if (lable != null)
            {
                lable.text = string.Format("[{0}]{1}", colorHead, info.rewards[0].name);
                lableObj.SetActive(true);
            }
        }
        KillBossRewardPanel.GetComponent<UITable>().Reposition();
    }

    /// <summary>
    /// Spawns the avatar from bossRes and matId under m_bossParent, turned 180 degrees about the
    /// vertical axis and scaled for the panel. It returns null when boss is null or no avatar was
    /// created. It also sets m_bossAvator, animationBoss and m_bossid, which playIdle and ShowSkill
    /// read, so those calls must come after.
    /// </summary>
    private GameObject ShowBossModle(Cmd.GuildBossPanel boss)
    {
        if (boss != null)
        {
            
            m_bossAvator = DHNonPlayerAvatar.CreateAvatar(boss.bossRes, boss.matId);
            if (m_bossAvator == null)
                return null;
            int bossResId = boss.bossRes;

            m_bossAvator.transform.parent = this.m_bossParent.transform;
            m_bossAvator.transform.localRotation = Quaternion.Euler(new Vector3(0f, 180f, 0f));
            m_bossAvator.transform.localScale = new Vector3(50f, 50f, 20);
            m_bossAvator.transform.localPosition = new Vector3(0f, 0.4f, 0f);
            // The layer is set on the root and on every descendant, because a layer set on a
            // parent does not carry over to its children.
            m_bossAvator.layer = LayerMask.NameToLayer("ui");
            Transform[] array = m_bossAvator.GetComponentsInChildren<Transform>();
            foreach (Transform item in array)
            {
                item.gameObject.layer = LayerMask.NameToLayer("ui");
            }
            animationBoss = m_bossAvator.GetComponent<Animation>();
            m_bossid = bossResId;
            playIdle(true, 1f);
            ShowSkill();
            return m_bossAvator;
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Picks the first clip present among town_idle, skill1 and idle, sets it to loop, then
    /// cross-fades to it or plays it directly.
    /// </summary>
    private void playIdle(bool crossFade, float crossFadeTime)
    {
        string text = "town_idle";
        if (animationBoss[text] == null)
        {
            text = "skill1";
        }
        if (animationBoss[text] == null)
        {
            Debug.Log("skill1 anim is null");
            text = "idle";
        }
        animationBoss[text].wrapMode = WrapMode.Loop;
        if (crossFade)
        {
            animationBoss.CrossFade(text, crossFadeTime);
        }
        else
        {
            animationBoss.Play(text);
        }
    }

    /// <summary>
    /// Detaching first leaves the three panels childless at once, before the tracked labels are
    /// destroyed. Every child is detached, not only the tracked ones.
    /// </summary>
    private void ClearPartWindowInfo()
    {
        HurtingRankRewardPanel.transform.DetachChildren();
        KillBossRewardPanel.transform.DetachChildren();
        PlayerRewardPanel.transform.DetachChildren();
        foreach (GameObject obj in HurtingRank)
        {
            DestroyImmediate(obj);
        }
        HurtingRank.Clear();

        foreach (GameObject obj in KillingRankList)
        {
            DestroyImmediate(obj);
        }
        KillingRankList.Clear();

        foreach (GameObject obj in PersonRewardList)
        {
            DestroyImmediate(obj);
        }
        PersonRewardList.Clear();
    }
  
    /// <summary>
    /// Redraws the per-boss view without touching the fund and level labels. Callers destroy the
    /// old avatar first, because this method only adds the new one to bossList.
    /// </summary>
    private void RefreshPartWindow(Cmd.GuildBossPanel bossinfo)
    {
        if (bossinfo != null)
        {
            ClearPartWindowInfo();
            GameObject obj = ShowBossModle(bossinfo);
            if (obj != null)
            {
                bossList.Add(obj);
            }
            CreteHurtingRankReward(bossinfo);
            CreatePersonReward(bossinfo);
            ShowBossBloodPercent(bossinfo);
            SetFightButtonState(bossinfo);
        }
    }

    private void DestroyBossModle()
    {
        foreach (GameObject obj in bossList)
        {
            DestroyImmediate(obj);
        }
        bossList.Clear();
    }

    /// <summary>
    /// Builds a skill id from the ten-thousands block of pid. Random.Range(0, 10) yields 0 to 9, so
    /// 5 to 9 picks 141 and 0 to 4 picks 142. For pid 12345: 12345 / 10000 = 1, times 10000 =
    /// 10000, plus 3000 plus 141 gives 13141.
    /// </summary>
    private int GetSkillId(int pid)
    {
        int r = UnityEngine.Random.Range(0, 10);
        int skillid = 11;
        if (r >= 5)
        {
            skillid = 141;
        }
        else
        {
            skillid = 142;
        }
        int skl = pid / 10000 * 10000 + 3000 + skillid;
        return skl;
    }
    /// <summary>
    /// Replaces any running action with a new one for m_bossid on the current avatar, with hits and
    /// messages switched off. The action is kept only when the avatar has a clip named by AniName.
    /// That clip is then stopped if it is already playing and cross-faded in loop mode; otherwise
    /// the action is destroyed.
    /// </summary>
    public void ShowSkill()
    {
        if (this.m_currAction != null)
        {
            this.m_currAction.DestroyAction(true, true);
            this.m_currAction = null;
        }
        this.m_currAction = DHAction.Create(this.m_bossAvator, this.GetSkillId(this.m_bossid));
        if (this.m_currAction != null)
        {
            this.m_currAction.ActionWithHit = false;
            this.m_currAction.SendMsg = false;
            if (this.m_currAction.AniName != null && this.animationBoss[this.m_currAction.AniName] != null)
            {
                if (this.animationBoss.IsPlaying(this.m_currAction.AniName))
                {
                    this.animationBoss.Stop();
                }
                this.animationBoss.wrapMode = WrapMode.Loop;
                this.animationBoss.CrossFade(this.m_currAction.AniName);
            }
            else
            {
                this.m_currAction.DestroyAction(true, true);
                this.m_currAction = null;
            }
        }
    }

    /// <summary>
    /// blood is a percentage: 37 gives a slider value of 0.37 and the text 37%. A null boss shows
    /// full health.
    /// </summary>
    private void ShowBossBloodPercent(Cmd.GuildBossPanel boss)
    {
        if (boss != null)
        {
            m_ProgressBar.sliderValue = boss.blood / 100.0f;
            m_bossBlood.text = boss.blood.ToString() + "%";
        }
        else
        {
            m_ProgressBar.sliderValue = 1f;
            m_bossBlood.text = "100%";
        }
    }

    /// <summary>
    /// Checkbox callbacks also fire on uncheck, so only the check event redraws, and only when the
    /// list holds this slot. The handlers for slots 1 to 4 follow the same steps.
    /// </summary>
    private void HandleBossOneButton(bool check)
    {
        if (!check)
        {
            return;
        }
        if (m_bossInfo != null && m_bossInfo.bossList != null && m_bossInfo.bossList.Count > 0)
        {
            DestroyBossModle();
            m_currentBossInfo = m_bossInfo.bossList[0];
            RecordBossNumber = 0;
            RefreshPartWindow(m_bossInfo.bossList[0]);
        }
    }

    private void HandleBossTwoButton(bool check)
    {
        if (!check)
        {
            return;
        }
        if (m_bossInfo != null && m_bossInfo.bossList != null && m_bossInfo.bossList.Count > 1)
        {
            DestroyBossModle();
            m_currentBossInfo = m_bossInfo.bossList[1];
            RecordBossNumber = 1;
            RefreshPartWindow(m_bossInfo.bossList[1]);
        }
    }

    private void HandleBossThrButton(bool check)
    {
        if (!check)
        {
            return;
        }
        if (m_bossInfo != null && m_bossInfo.bossList != null && m_bossInfo.bossList.Count > 2)
        {
            DestroyBossModle();
            m_currentBossInfo = m_bossInfo.bossList[2];
            RecordBossNumber = 2;
            RefreshPartWindow(m_bossInfo.bossList[2]);
        }
    }

    private void HandleBossForButton(bool check)
    {
        if (!check)
        {
            return;
        }
        if (m_bossInfo != null && m_bossInfo.bossList != null && m_bossInfo.bossList.Count > 3)
        {
            DestroyBossModle();
            m_currentBossInfo = m_bossInfo.bossList[3];
            RecordBossNumber = 3;
            RefreshPartWindow(m_bossInfo.bossList[3]);
        }
    }

    //点击第五个Boss按钮，获取数据刷新界面。
    private void HandleBossFivButton(bool check)
    {
        if(!check)
        {
            return;
        }

        if(m_bossInfo != null && m_bossInfo.bossList != null && m_bossInfo.bossList.Count > 4)
        {
            //清除已有的Boss模型
            DestroyBossModle();
            //设置当前Boss信息为第五个位置
            m_currentBossInfo = m_bossInfo.bossList[4];
            //更改Boss记录
            RecordBossNumber = 4;
            //刷新UI界面
            RefreshPartWindow(m_bossInfo.bossList[4]);
        }
    }


    /// <summary>
    /// Opens the rank panel and fills it with the shown boss's hurtList. With no boss selected, the
    /// panel opens unfilled.
    /// </summary>
    private void OpenRankPanel()
    {
        if (HurtingRankPanel == null)
        {
            return;
        }
        HurtingRankPanel.SetActive(true);
        if (m_currentBossInfo != null)
        {
            HurtingRankPanel.GetComponent<DHGuildRankPanel>().ShowBossHurtList(m_currentBossInfo.hurtList);
        }

    }

    /// <summary>
    /// Requires a guild pid above 0 and a cached reply. With enough fund, the dialog confirms the
    /// upgrade through BossHuntingUpdateReq; otherwise it offers a donate button that calls
    /// JumpToDonation.
    /// </summary>
    private void OnHuntUpgrade()
    {
        if (DHPlayer.GuildPid() <= 0)
        {
            return;
        }
        if (m_bossInfo == null)
        {
            return;
        }
        if(m_bossInfo.guildFund >= m_bossInfo.upgradeFund)
        {
            DHGuildConfirmDialog.OpenConfirmDialog(this.gameObject, Localization.GetValue("GUILD_BOSS_UPDATE_TITLE"),
                                                   string.Format(Localization.GetValue("GUILD_BOSS_UPGRADE_TIPS"), m_bossInfo.upgradeFund),
                                                   null, BossHuntingUpdateReq);
        }
        else
        {
            DHGuildConfirmDialog.OpenConfirmDialog(this.gameObject, Localization.GetValue("GUILD_BOSS_UPDATE_TITLE"),
                                                   string.Format(Localization.GetValue("GUILD_BOSS_UPGRADE_TIPS_NOT_ENGHOU"), m_bossInfo.upgradeFund),
                                                   Localization.GetValue("GUILD_BTN_NAME_DONATE"), JumpToDonation);
        }
    }

    private void JumpToDonation()
    {
        DHGuildWindowMain.JumpToDonation();
    }

    /// <summary>
    /// Type 2 reuses the boss info request. Its reply is handled like the type 1 reply and redraws
    /// the panel when accepted.
    /// </summary>
    private void BossHuntingUpdateReq()
    {
        Cmd.GuildBossInfoReq req = new Cmd.GuildBossInfoReq();
        req.type = 2;
        DHMain.App.SendNetworkMsg<Cmd.GuildBossInfoReq>(MsgNode.E_CMD.E_LC_MSG_SOCIAL_GUILD_GETBOSS_REQ, req);
        DHUtils.OpenHalfWaitingWindow();
    }

    /// <summary>
    /// With enter 0 it sends a reset request for the shown instance, unless OpenGoldNotEnoughTip
    /// returns true. With enter 1 it sets IsGuildBoss and sends a challenge. Other values do
    /// nothing.
    /// </summary>
    private void OnFight()
    {
        if (m_currentBossInfo != null)
        {
            if (m_currentBossInfo.enter == 0)
            {
                if (DHBagUtils.OpenGoldNotEnoughTip(m_currentBossInfo.resetMoney, 1))
                {
                    return;
                }
                DHUtils.OpenHalfWaitingWindow();

                Cmd.GuildBossResetReq req = new Cmd.GuildBossResetReq();
                req.instanceId = m_currentBossInfo.instanceId;
                DHMain.App.SendNetworkMsg<Cmd.GuildBossResetReq>(MsgNode.E_CMD.E_LC_MSG_SOCIAL_GUILD_RESET_BOSS_REQ, req);
            }
            else if (m_currentBossInfo.enter == 1)
            {
                Cmd.WorldBossClientReq req = new Cmd.WorldBossClientReq();
                req.instanceId = m_currentBossInfo.instanceId;
                req.persist = 0;
                IsGuildBoss = true;
                DHMain.App.SendNetworkMsg<Cmd.WorldBossClientReq>(MsgNode.E_CMD.E_LC_MSG_HALL_REQ_WORLDBOSS_CHALLENGE, req);              
            }
        }
    }

    /// <summary>
    /// Handles the three replies this panel requests and ignores every other message type.
    /// </summary>
    private void NetWorkMsgProc(MsgNode node)
   {
        MsgNode.E_CMD msgType = (MsgNode.E_CMD)node.msgType;
        switch (msgType)
        {
            case MsgNode.E_CMD.E_LC_MSG_SOCIAL_GUILD_GETBOSS_RSP:
                DHUtils.CloseHalfWaitingWindow();
                Debug.Log("DHGuild hunting data rsp");
                Cmd.GuildBossInfoRes info = new Cmd.GuildBossInfoRes();
                DHAppManager.ProtoBufDeserialize<Cmd.GuildBossInfoRes>(info, node.msg);
                if (info.msg != null && info.msg.msg != null)
                {
                    DHNewPrompt.AddPrompt(info.msg.msg);
                }
                // Only a reply with code 689 replaces the cache and redraws the panel. Any reply
                // text is shown as a prompt either way.
                if (info.msg != null && info.msg.code == 689)
                {
                    m_bossInfo = info;
                    ShowHunting(m_bossInfo);
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_WORLDBOSS_CHALLENGE:
                DHUtils.CloseHalfWaitingWindow();
                Cmd.RspApplyJoinCombat rsq = new Cmd.RspApplyJoinCombat();
                DHAppManager.ProtoBufDeserialize<Cmd.RspApplyJoinCombat>(rsq, node.msg);
                // Any reply message clears the flag. Code 1122 shows that message in a dialog, and
                // every other reply, including one with no message, sets m_guildBossOutToTowm.
                if (rsq.msg != null)
                {
                    IsGuildBoss = false;
                }
                if (rsq.msg != null && rsq.msg.code == 1122)
                {
                    DHUtils.OpenCommonDialog(rsq.msg.msg);
                }
                else
                {
                    DHGuildWindowMain.m_guildBossOutToTowm = true;
                }
                break;
        case MsgNode.E_CMD.E_LC_MSG_SOCIAL_GUILD_RESET_BOSS_RSP:
            Cmd.GuildBossResetRes resetRes = new Cmd.GuildBossResetRes();
            DHAppManager.ProtoBufDeserialize<Cmd.GuildBossResetRes>(resetRes, node.msg);
            DHUtils.CloseHalfWaitingWindow();
            if (resetRes.msg != null && resetRes.msg.msg != null)
            {
                DHNewPrompt.AddPrompt(resetRes.msg.msg);
            }
            // With code 699, the reset boss replaces the shown one, the view is redrawn and the
            // player data is updated from the reply.
            if (resetRes.msg != null && resetRes.msg.code == 699)
            {
                
                DestroyBossModle();
                // The refreshed boss is written back into the recorded slot of the cached list.
                if (m_bossInfo != null && RecordBossNumber < m_bossInfo.bossList.Count)
                {
                    if (m_bossInfo != null)
                    {
                        m_bossInfo.bossList[RecordBossNumber] = resetRes.bossList;
                    }
                }
                
                m_currentBossInfo = resetRes.bossList;
                RefreshPartWindow(resetRes.bossList);
                DHMain.playerFunction.UpdatePlayerData(resetRes.player);
            }
            break;
        default:
                break;
        }
    }
}

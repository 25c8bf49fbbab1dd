/*
 * Drives a guild altar screen. On enable it asks the server for altar data, and each altar-info
 * reply with the accepted code fills the altar level, fund, material and contribution labels, then
 * rebuilds one list item per guild skill. Selecting an item calls OnSelect, which shows that
 * skill's costs, sets both upgrade buttons and remembers the skill for OnSkillUpgrade. Each
 * upgrade action sends a request and opens a waiting window, which the matching case in
 * NetWorkMsgProc closes before it refreshes the view. m_altarInfo is shared with the list items,
 * which read its guild level, so it must be set before items are built.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Cmd;

public class DHGuildAltarPanel : MonoBehaviour {
	public GameObject m_itemTemplete;
	public UITable m_itemTable;
	public UIDraggablePanel m_dragPanel;	
	public UILabel m_altarLevelLabel;
    public UILabel m_guildFundLabel;
    public UILabel m_fundForUpgradeLabel;
    public UIImageButton m_altarUpgradeBtn;
	public UIImageButton m_skillUpgradeBtn;
	public UILabel m_skillNameLabel;	
	public UILabel m_skillLevelLabel;
	public UILabel m_skillDetailLabel;
	public UILabel m_levelNeedLabel;
	public UILabel m_donationNeedLabel;
	public UILabel m_donationLabel;
	public UILabel m_materialNeedLabel;	
	public UILabel m_materialLabel;
    /// <summary>
    /// Index into the rebuilt item list of the item to check after each refresh. It is reset to 0
    /// on enable and moved to the upgraded skill after a successful skill upgrade.
    /// </summary>
    public int currentFocusCheckBox = 0;

    /// <summary>
    /// Holds the latest accepted altar reply. It stays null until the first reply is shown, and
    /// SetFundLabel and OnAltarUpgrade do nothing while it is null.
    /// </summary>
    private Cmd.GuildSkillRsp m_altarInfo = null;
	private Cmd.GuildSkillInfo m_currSkill = null;
    /// <summary>
    /// Id of the skill whose upgrade was last requested; it is written on request and reset on
    /// enable.
    /// </summary>
    private int m_updateSkillId = 0;

	public Cmd.GuildSkillRsp AltarInfo {
		get { return m_altarInfo; }		
	}

	/// <summary>
	/// Items currently under m_itemTable, in the order of the last skill list; ClearItems empties
	/// it before each rebuild.
	/// </summary>
	private List<DHGuildAltarSkillItem> m_itemList = new List<DHGuildAltarSkillItem>();

	void OnEnable()
	{
		// The listener is added here and removed in OnDisable, so each enable keeps one
		// subscription and a hidden panel ignores network replies.
		Messenger.AddListener<MsgNode>("Network", NetWorkMsgProc);
        currentFocusCheckBox = 0;
        Cmd.GuildSkillReq req = new Cmd.GuildSkillReq();
        // Type 1 is sent on enable and type 2 by AlterUpgradeReq, both under the same altar
        // command id.
        req.type = 1;
        DHMain.App.SendNetworkMsg(MsgNode.E_CMD.E_LC_MSG_SOCIAL_REQ_ALTAR_INFO, req);
        // The waiting window is closed when a reply of either handled kind reaches NetWorkMsgProc.
        DHUtils.OpenHalfWaitingWindow();
        m_updateSkillId = 0;
	}

	void OnDisable()
	{
        Messenger.RemoveListener<MsgNode>("Network", NetWorkMsgProc);
	}
	
	private void Show(Cmd.GuildSkillRsp info)
	{
		if(info == null)
			return ;
		
		// Stored before RefreshSkillInfo because each new item's SetInfo reads
		// AltarInfo.guildLevel.
		m_altarInfo = info;
		m_altarLevelLabel.text = string.Format(Localization.GetValue("GUILD_ALTAR_ALTAR_LEVEL_LABEL"),m_altarInfo.guildLevel);
		ShowFund();
		SetPlayerMatDon(m_altarInfo.materials,m_altarInfo.contribute);
        RefreshSkillInfo(m_altarInfo.guildSkillList);
	}

    private void ShowFund()
    {
        m_guildFundLabel.gameObject.SetActive(true);
        m_guildFundLabel.text = string.Format(Localization.GetValue("GUILD_INFO_DONATE_GUILD_MONEY"), m_altarInfo.guildFund);
        m_fundForUpgradeLabel.gameObject.SetActive(true);
        m_fundForUpgradeLabel.text = string.Format(Localization.GetValue("GUILD_ALTAR_UPGRADE_FUND_NEED"), m_altarInfo.upgradeFund);
    }

    /// <summary>
    /// Lets other code push a new guild fund. The value is also written into m_altarInfo, so the
    /// next OnAltarUpgrade compares upgradeFund against it. Calls are ignored until a reply has
    /// been shown.
    /// </summary>
    public void SetFundLabel(long fund)
    {
        if (m_altarInfo == null)
            return;
        m_guildFundLabel.gameObject.SetActive(true);
        m_altarInfo.guildFund = fund;
        m_guildFundLabel.text = string.Format(Localization.GetValue("GUILD_INFO_DONATE_GUILD_MONEY"), fund);
    }

	/// <summary>
	/// A null or empty list returns before ClearItems, so the previous items stay on screen.
	/// </summary>
	private void RefreshSkillInfo(List<Cmd.GuildSkillInfo> skillInfoList)
	{
        if (skillInfoList == null)
            return;
        Debug.LogError("guildskill count = " + skillInfoList.Count);
        if (skillInfoList.Count <= 0)
        {
            return;
        }
        ClearItems();
        foreach (Cmd.GuildSkillInfo skill in skillInfoList)
        {
            DHGuildAltarSkillItem item = CreateItem(skill);
            if (item != null)
            {
                m_itemList.Add(item);
            }
        }
        // Table layout and the focus checkbox are deferred one frame by this coroutine.
        StartCoroutine(IEDelayResetClipping());
	}

    private IEnumerator IEDelayResetClipping()
    {
        // Waiting one frame lets the newly created items become active before the table
        // repositions and before a checkbox is checked.
        yield return null;
        m_itemTable.repositionNow = true;
        // The focus index is applied only when it names an existing item. For example, with 3
        // items index 2 checks the third item and index 3 checks none.
        if (m_itemList.Count > 0 && currentFocusCheckBox < m_itemList.Count)
        {
            UICheckbox itemCB = m_itemList[currentFocusCheckBox].GetComponent<UICheckbox>();
            itemCB.isChecked = true;
        }
    }

    private void ClearItems()
    {
        // Detaching first takes every child off the table, so the rebuilt list starts under an
        // empty parent.
        m_itemTable.gameObject.transform.DetachChildren();
        foreach (DHGuildAltarSkillItem item in m_itemList)
        {
            if (item != null)
            {
                DestroyImmediate(item.gameObject);
            }
        }
        m_itemList.Clear();
    }

    private DHGuildAltarSkillItem CreateItem(Cmd.GuildSkillInfo skill)
    {
        if (skill != null)
        {
            GameObject go = GameObject.Instantiate(m_itemTemplete) as GameObject;
            // Each clone is parented under the table with zero position and unit scale; the
            // table's reposition in IEDelayResetClipping then places it.
            go.transform.parent = m_itemTable.gameObject.transform;
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;

            DHGuildAltarSkillItem ret = go.GetComponent<DHGuildAltarSkillItem>();
            if (ret != null)
            {
                // SetInfo runs before the clone is activated, so its labels are already filled
                // when it first shows.
                ret.SetInfo(skill, this);
                go.SetActive(true);
                return ret;
            }
        }
        return null;
    }

	private void SetPlayerMatDon(long material,long donation)
	{
		m_materialLabel.text = string.Format(Localization.GetValue("GUILD_ALTAR_MATERIAL"),material);
		m_donationLabel.text = string.Format(Localization.GetValue("GUILD_ALTAR_DONATION"),donation);
	}

	/// <summary>
	/// Called by a list item when its checkbox turns on. It fills the detail labels from the skill
	/// and records the skill as the target for OnSkillUpgrade. A null skill leaves the previous
	/// selection in place.
	/// </summary>
	public void OnSelect(Cmd.GuildSkillInfo skill)
	{
		if(skill == null)
			return ;
		
		m_skillNameLabel.text = skill.skillName;
        m_skillLevelLabel.text = string.Format(Localization.GetValue("GUILD_ALTAR_SKILL_CURR_LV"), skill.curLv);
		m_skillDetailLabel.text = skill.skillDetail;
		m_donationNeedLabel.text = string.Format(Localization.GetValue("GUILD_ALTAR_FUND_NEED_LABEL"), skill.upgradeContribute);
		m_materialNeedLabel.text = string.Format(Localization.GetValue("GUILD_ALTAR_MATERIAL_NEED_LABEL"), skill.upgradeMaterials);
		m_levelNeedLabel.text = string.Format(Localization.GetValue("GUILD_ALTAR_LEVEL_NEED_LABEL"), skill.upgradeBuildLevel);
		// A level of 0 or below shows the learn caption; any higher level shows the improve
		// caption.
		if (skill.curLv <= 0)
		{
			m_skillUpgradeBtn.text = Localization.GetValue("SKILL_BTN_LEARNING");
		}
		else
		{
			m_skillUpgradeBtn.text = Localization.GetValue("SKILL_BTN_IMPROVE");
		}
		
		// The upgrade button is disabled at or above the max level; for example, curLv 5 with
		// maxLv 5 disables it.
		if(skill.curLv >= skill.maxLv)
		{
            DHUtils.SetUIImageButtonUsable(m_skillUpgradeBtn.gameObject, false);
		}
		else
		{
            DHUtils.SetUIImageButtonUsable(m_skillUpgradeBtn.gameObject, true);
		}

        // The altar upgrade button is enabled only when DHPlayer.GuildPid() is above 1, and
        // OnAltarUpgrade repeats this check.
        DHUtils.SetUIImageButtonUsable(m_altarUpgradeBtn.gameObject, (DHPlayer.GuildPid() > 1));
		m_currSkill = skill;
	}
	
	/// <summary>
	/// Confirms an altar upgrade. With enough guild fund, the dialog's action sends the upgrade
	/// request. Otherwise the action, on a donate-labelled button, switches to the donation view.
	/// For example, a fund of 800 against an upgradeFund of 1000 takes the donate branch.
	/// </summary>
	void OnAltarUpgrade()
	{
        if (DHPlayer.GuildPid() <= 1)
            return;
        if (m_altarInfo == null)
            return;
        if (m_altarInfo.guildFund >= m_altarInfo.upgradeFund)
        {
            DHGuildConfirmDialog.OpenConfirmDialog(this.gameObject, Localization.GetValue("GUILD_ALTAR_UPGRADE_TITLE"),
                                                    string.Format(Localization.GetValue("GUILD_ALTAR_UPGRADE_TIPS"), m_altarInfo.upgradeFund),
                                                    null, AlterUpgradeReq);
        }
        else
        {
            DHGuildConfirmDialog.OpenConfirmDialog(this.gameObject, Localization.GetValue("GUILD_ALTAR_UPGRADE_TITLE"),
                                                    string.Format(Localization.GetValue("GUILD_ALTAR_UPGRADE_TIPS_NOT_ENGHOU"), m_altarInfo.upgradeFund),
                                                    Localization.GetValue("GUILD_BTN_NAME_DONATE"),
                                                    JumpToDonation);
        }
	}

    private void JumpToDonation()
    {
        DHGuildWindowMain.JumpToDonation();
    }

    /// <summary>
    /// Sends the altar request with type 2; its reply runs through the same altar-info case as the
    /// request made on enable.
    /// </summary>
    private void AlterUpgradeReq()
    {
        Cmd.GuildSkillReq req = new Cmd.GuildSkillReq();
        req.type = 2;
        DHMain.App.SendNetworkMsg(MsgNode.E_CMD.E_LC_MSG_SOCIAL_REQ_ALTAR_INFO, req);
        DHUtils.OpenHalfWaitingWindow();
    }

	/// <summary>
	/// Sends an upgrade for the selected skill's id; nothing is sent if no skill has been selected.
	/// </summary>
	private void OnSkillUpgrade()
	{
		if(m_currSkill != null)
		{
			Cmd.UpgradeGuildSkillReq req = new Cmd.UpgradeGuildSkillReq();
			req.skillId = m_currSkill.skill.id;
			DHMain.App.SendNetworkMsg(MsgNode.E_CMD.E_LC_MSG_SOCIAL_REQ_SKILL_UPGRADE, req);
            m_updateSkillId = m_currSkill.skill.id;
            DHUtils.OpenHalfWaitingWindow();
        }
	}

    private void GetCurrentSkill(long skillid)
    {
    }

    /// <summary>
    /// Handles the two reply kinds. Any prompt text in a reply is shown whatever its code, but the
    /// view only changes on the codes checked below.
    /// </summary>
    private void NetWorkMsgProc(MsgNode node)
    {
        MsgNode.E_CMD iCmd = (MsgNode.E_CMD)node.msgType;

        switch (iCmd)
        {
                case MsgNode.E_CMD.E_LC_MSG_SOCIAL_RSP_ALTAR_INFO:
                    DHUtils.CloseHalfWaitingWindow();
                    Cmd.GuildSkillRsp altarRes = new Cmd.GuildSkillRsp();
                    DHAppManager.ProtoBufDeserialize(altarRes, node.msg);

                    if (altarRes.msg != null && altarRes.msg.msg != null)
                    {
                        DHNewPrompt.AddPrompt(altarRes.msg.msg);
                    }

                    // Only code 689 updates state: first the main window's contribution and fund
                    // display, then this panel via Show.
                    if(altarRes.msg != null && altarRes.msg.code == 689)
                    {
                        DHGuildWindowMain.Self.m_PlayerContribute = altarRes.contribute;
                        DHGuildWindowMain.Self.m_infoPanel.ShowGuildFund(altarRes.guildFund);
                        Show(altarRes);
                    }
                    break;
                case MsgNode.E_CMD.E_LC_MSG_SOCIAL_RSP_SKILL_UPGRADE:
                    DHUtils.CloseHalfWaitingWindow();
                    Cmd.UpgradeGuildSkillRes skillUpRes = new Cmd.UpgradeGuildSkillRes();
                    DHAppManager.ProtoBufDeserialize(skillUpRes, node.msg);
                    if (skillUpRes.msg != null)
                        DHNewPrompt.AddPrompt(skillUpRes.msg.msg);
                    // On code 243 the player's materials and contribution are refreshed, and the
                    // list is rebuilt with focus on the upgraded skill.
                    if (skillUpRes.msg != null && skillUpRes.msg.code == 243)
                    {
                        int i = 0;

                        SetPlayerMatDon(skillUpRes.materials, skillUpRes.contribute);
                        // Finds the upgraded skill's position in the new list. For example, ids
                        // 14, 15, 16 with skillId 16 set the focus to 2. If no id matches, the
                        // focus keeps its old value.
                        foreach (Cmd.GuildSkillInfo skill in skillUpRes.guildSkillList)
                        {
                            if (skill.skill.id == skillUpRes.skillId)
                            {
                                currentFocusCheckBox = i;
                            }
                            i++;
                        }
                        RefreshSkillInfo(skillUpRes.guildSkillList);
                        // The player data carried in the reply is passed on to the player
                        // function.
                        DHMain.playerFunction.UpdatePlayerData(skillUpRes.player);
                    }
                    break;
                default:
                    break;
        }
    }
}

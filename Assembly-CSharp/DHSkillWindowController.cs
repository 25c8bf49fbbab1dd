/*
 * Shows a skill window built from two server lists, active and passive, and rebuilds a grid of
 * skill items from whichever list the tab toggles select. Refresh does work only when a dirty flag
 * is set, and it needs both lists present, so SetSkillListData must run before a rebuild can
 * happen. One item at a time is selected, and its SkillData feeds equipping, level-up requests and
 * the auto-equip tutorial. Equipping binds an item to one of four key slots and can send the
 * changed keys to the server. Improving a skill checks currency and skill books, may offer a
 * purchase, then sends a level-up request; UpdateSkill merges the changed skill back into the
 * lists.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 技能窗口
/// </summary>
public class DHSkillWindowController : MonoBehaviour
{
    /// <summary>
    /// Parent transform for the finger tutorial panel that UpdateSkill creates.
    /// </summary>
    public Transform root;

    /// <summary>
    /// 技能图标
    /// </summary>
    public DHSkillSlotController[] m_slots = new DHSkillSlotController[4];

    /// <summary>
    /// 技能介绍标签
    /// </summary>
    public UILabel m_skillIntroLabel;

    /// <summary>
    /// 人物需求等级标签
    /// </summary>
    public UILabel m_requireLevelLabel;

    /// <summary>
    /// 提升技能按钮
    /// </summary>
    public UIImageButton m_improveButton;

    /// <summary>
    /// 技能列表面板
    /// </summary>
    public UIGrid m_skillListPanel;

    /// <summary>
    /// 技能开关
    /// </summary>
    public DHSkillShowController m_skillShow;

    /// <summary>
    /// 主动技能开关
    /// </summary>
    public UICheckbox m_asCheckBox;

    /// <summary>
    /// 被动技能开关
    /// </summary>
    public UICheckbox m_psCheckBox;

    /// <summary>
    /// 技能槽子面板
    /// </summary>
    public GameObject m_skillSlotsPanel;

    // <summary>
    // 技能列表分割线
    // </summary>
    public GameObject m_skillListLine;

    // <summary>
    // 技能名字
    // </summary>
    public UILabel m_skillName;

    /// <summary>
    /// 技能详情面板
    /// </summary>
    public Transform m_skillDetailPanel;

    /// <summary>
    /// 技能书图标
    /// </summary>
    public DHSkillBookItem m_skillBookItem;

    /// <summary>
    /// Active list as last passed to SetSkillListData, held by reference; UpdateSkill replaces
    /// entries inside this same list object.
    /// </summary>
    private List<Cmd.SkillInfo> m_skillListData;
    private List<Cmd.SkillInfo> m_passiveListData;
    /// <summary>
    /// Refresh returns early unless this is true and clears it when done; new list references and
    /// tab changes set it.
    /// </summary>
    private bool m_bDataHasChanged = false;

    /// <summary>
    /// Highlighted item; ImproveSkillReq, EquipSkillSelected and selectedSkillId all read it.
    /// </summary>
    private DHSkillItemController m_selected;
    /// <summary>
    /// First item created by the latest Refresh, which then selects it.
    /// </summary>
    private DHSkillItemController m_firstSkill;

    /// <summary>
    /// True shows the active list with the slot panel, false shows the passive list; it starts true
    /// to match the active checkbox being checked in OnEnable.
    /// </summary>
    private bool m_active = true;

    /// <summary>
    /// Set in OnEnable and cleared in OnDisable, so other code can reach the open window through
    /// this static field.
    /// </summary>
    public static DHSkillWindowController m_self = null;
    public DHSkillItemController firstSkill { get { return m_firstSkill; } }

    /// <summary>
    /// 可用技能 (学了就可获得)
    /// </summary>
    public DHSkillShowUnlearn m_showUnlearnAs;

    /// <summary>
    /// 被动技能 (学了就生效)
    /// </summary>
    public DHSkillShowUnlearn m_showUnlearnPs;

    /// <summary>
    /// 提示自动购买开关
    /// </summary>
    public UICheckbox m_supplyAutoCheckBox;
    /// <summary>
    /// 提示自动购买价格
    /// </summary>
    public UILabel m_supplyPrice;

    /// <summary>
    /// 提示购买面板
    /// </summary>
    public GameObject m_supplyPanel;

    /// <summary>
    /// 提示自动购买描述关键词
    /// </summary>
    public UILabel mDesCostLabel;

    /// <summary>
    /// Panels for current and next level attributes, filled by SetLvInfoAttr.
    /// </summary>
    public DHSkillLvAttr mCurrLvAttr;
    public DHSkillLvAttr mNextLvAttr;

    /// <summary>
    /// 学习价格标签
    /// </summary>
    public UILabel mCostLabel;

    /// <summary>
    /// Routes improve button clicks to ImproveSkillReq and numbers the slots 1 to 4 (index + 1),
    /// which GetSlotWithKeyId reverses with keyId - 1.
    /// </summary>
    void Awake()
    {
        // These labels are used without a null check, so both must be assigned.
        mCostLabel.isUsedEmojiSprite = true;
        m_supplyPrice.isUsedEmojiSprite = true;

        if (m_improveButton != null)
        {
            // 升级技能按钮响应
            m_improveButton.gameObject.AddComponent<UIButtonMessage>();
            // The message name must match the ImproveSkillReq method below.
            DHUtils.SetUIButtonMessageCB(gameObject, m_improveButton.gameObject, "ImproveSkillReq");
        }

        // 装配槽映射
        for (int i = 0; i < m_slots.Length; i++)
            m_slots[i].m_keyId = i + 1;
    }

    void Start()
    {
    }

    void OnEnable()
    {
        m_self = this;

        // This selects the active tab; if m_active is already true, OnAPSChange returns without
        // doing anything.
        m_asCheckBox.isChecked = true;
        UpdateUI();
        Refresh();
    }

    void OnDisable()
    {
        // Destroys the object of the instance held in m_self (this one, as set in OnEnable), so a
        // disabled window is not enabled again but rebuilt.
        Destroy(m_self.gameObject);
        m_self = null;
    }

    /// <summary>
    /// the skill which is hitted
    /// </summary>
    public int selectedSkillId
    {
        get
        {
            // Returns 0 when nothing is selected.
            if (m_selected != null)
                return m_selected.SkillData.skill.id;
            return 0;
        }
    }

    /// <summary>
    /// active skill list from the server.
    /// </summary>
    public void SetSkillListData(List<Cmd.SkillInfo> activeList,
        List<Cmd.SkillInfo> passiveList)
    {
        // Compares references only, so passing back the same list object after changing it in
        // place leaves the flag unset and Refresh skips the rebuild.
        if (activeList != m_skillListData)
        {
            m_bDataHasChanged = true;
            m_skillListData = activeList;
        }

        if (passiveList != m_passiveListData)
        {
            m_bDataHasChanged = true;
            m_passiveListData = passiveList;
        }
    }

    /// <summary>
    /// actice skill list toggle
    /// </summary>
    /// <param name="flag"></param>
    void OnASActivate(bool flag)
    {
        // Active box checked means show the active tab.
        OnAPSChange(flag);
    }

    /// <summary>
    /// passive skill list toggle
    /// </summary>
    /// <param name="flag"></param>
    void OnPSActivate(bool flag)
    {
        // Passive box checked gives false, which means the passive tab; the paired events of the
        // two boxes give the same value.
        OnAPSChange(!flag);
    }

    void OnAPSChange(bool flag)
    {
        // Stops the second, matching event of the other checkbox from rebuilding again.
        if (flag == m_active)
            return;

        m_active = flag;

        // Marks dirty so Refresh rebuilds even though neither list changed.
        m_bDataHasChanged = true;

        UpdateUI();
        Refresh();
    }

    /// <summary>
    /// Lays the window out for the current tab with fixed coordinates: in active mode the grid uses
    /// 140-wide cells under a horizontal divider, and in passive mode it uses 120-wide cells with
    /// the divider turned into a vertical line beside the detail panel.
    /// </summary>
    void UpdateUI()
    {
        // 激活区域比较特殊，需重新布局
        if (m_skillSlotsPanel != null)
            m_skillSlotsPanel.SetActive(m_active);
        if (m_skillShow != null)
            m_skillShow.gameObject.SetActive(m_active);
        if (m_skillName != null)
            m_skillName.gameObject.SetActive(!m_active);

        if (m_active)// default
        {
            m_skillListPanel.transform.localPosition = new Vector3(-175f, -66f, -5f);
            m_skillListPanel.cellWidth = 140;
            m_skillDetailPanel.transform.localPosition = new Vector3(-60f, 0f, 0f);

            // 对齐
            m_improveButton.transform.localPosition = new Vector3(300f, 50f, 0);
            m_skillBookItem.transform.localPosition = new Vector3(464f, 139f, 0f);
            mCostLabel.transform.localPosition = new Vector3(55f, 40f, 0f);
            m_requireLevelLabel.transform.localPosition = new Vector3(55f, 60f, 0f);
            m_skillListLine.transform.localPosition = new Vector3(0f, 30f, 0f);
            // Clears the 90 degree turn that passive mode applies to the divider.
            m_skillListLine.transform.localEulerAngles = Vector3.zero;
            // The x scale sets the divider length: 940 here, 540 in passive mode.
            m_skillListLine.transform.localScale = new Vector3(940f, 2f, 1f);

            m_supplyPanel.transform.localPosition = new Vector3(417f, 73f, 0f);

        }
        else
        {
            m_skillListPanel.transform.localPosition = new Vector3(-220f, 30f, -5f);
            m_skillListPanel.cellWidth = 120;
            m_skillDetailPanel.transform.localPosition = new Vector3(0f, -130f, 0f);

            // 对齐
            m_improveButton.transform.localPosition = new Vector3(305f, -80f, 0);
            m_skillBookItem.transform.localPosition = new Vector3(300f, 30f, 0f);
            mCostLabel.transform.localPosition = new Vector3(55, 15f, 0f);
            m_requireLevelLabel.transform.localPosition = new Vector3(55f, 45f, 0f);
            m_skillListLine.transform.localPosition = new Vector3(30f, -30f, 0f);
            m_skillListLine.transform.localEulerAngles = new Vector3(0f, 0f, 90f);
            m_skillListLine.transform.localScale = new Vector3(540f, 2f, 1f);

            m_supplyPanel.transform.localPosition = new Vector3(370f, 32f, 0f);
        }
        // The auto-buy option is unchecked again on every layout change.
        m_supplyAutoCheckBox.isChecked = false;
    }


    /// <summary>
    /// refresh the gui
    /// </summary>
    public void Refresh()
    {
        // Both lists are required even though only one is shown, and nothing happens without
        // player function data.
        if (DHMain.playerFunction == null)
            return;

        if (m_skillListData == null || m_passiveListData == null)
            return;

        if (!m_bDataHasChanged)
            return;

        List<Cmd.SkillInfo> list = null;
        // Reset so AddSkill records the first item of the new list.
        m_firstSkill = null;

        if (m_active)
        {
            list = m_skillListData;
        }
        else
        {
            list = m_passiveListData;
        }

        if (m_skillListPanel != null)
        {
            // clear first
            DHSkillItemController[] skills = m_skillListPanel.GetComponentsInChildren<DHSkillItemController>();
            foreach (DHSkillItemController skill in skills)
            {
                // Removes each item at once, so the old items are no longer children when the new
                // ones are added and the grid repositions.
                DestroyImmediate(skill.gameObject);
            }
        }

        // refill
        int i = 0;
        // The index counts every entry, nulls included, so mIndex is the position in the server
        // list.
        foreach (Cmd.SkillInfo skill in list)
        {
            AddSkill(skill, i);
            i++;
        }

        // The grid lays its children out again on its next update.
        m_skillListPanel.repositionNow = true;
        // SelectSkill ignores null, so an empty list leaves the old selection as it was.
        SelectSkill(m_firstSkill);

        // Unlearned-level counts are recomputed for both tabs, not just the visible one.
        UpdateShowUnlearnAS();
        UpdateShowUnlearnPS();

        m_bDataHasChanged = false;
    }

    /// <summary>
    /// get the skill slot by key id
    /// </summary>
    /// <param name="keyId"></param>
    /// <returns></returns>
    public DHSkillSlotController GetSlotWithKeyId(int keyId)
    {
        // Key ids 1 to 4 map to m_slots[0] to m_slots[3]; 0 or any other value gives null.
        if (keyId > 0 && keyId <= 4)
            return m_slots[keyId - 1];
        return null;
    }

    void AddSkill(Cmd.SkillInfo skill, int i)
    {
        if (skill != null)
        {
            // Loads the item prefab for each skill; if the result is not a GameObject, that skill
            // is skipped.
            GameObject skillItemTemp = Instantiate(Resources.Load("Prefabs/ui/other/SkillItem")) as GameObject;
            if (skillItemTemp != null)
            {
                skillItemTemp.transform.parent = m_skillListPanel.transform;
                // Scale is reset after parenting so each item keeps its normal size under the
                // grid.
                skillItemTemp.transform.localScale = Vector3.one;

                Vector3 tempPost = skillItemTemp.transform.localPosition;
                // Keeps x and y and sets z to -1 for each new item.
                tempPost.z = -1;
                skillItemTemp.transform.localPosition = tempPost;

                DHSkillItemController skillItemCtrl = skillItemTemp.GetComponent<DHSkillItemController>();
                skillItemCtrl.m_rootCtrl = this;
                skillItemCtrl.SkillData = skill;
                // UpdateSkill checks this index when deciding on auto-equip.
                skillItemCtrl.mIndex = i;

                // Records the first item actually created, skipping null entries.
                if (m_firstSkill == null)
                    m_firstSkill = skillItemCtrl;
            }
        }
    }

    /// <summary>
    /// change the selected skill
    /// </summary>
    /// <param name="skillItem"></param>
    public void SelectSkill(DHSkillItemController skillItem)
    {
        if (skillItem == null || m_skillListPanel == null)
            return;

        // Selecting a new item deselects the old one; selecting the same item sets Selected again,
        // so UpdateSkill can reapply it after changing SkillData.
        if (skillItem != m_selected)
        {
            if (m_selected != null)
            {
                m_selected.Selected = false;
            }

            m_selected = skillItem;
            skillItem.Selected = true;
        }
        else
        {
            m_selected.Selected = true;
        }
    }

    /// <summary>
    /// 装备主动技能
    /// </summary>
    /// <param name="skillItem"></param>
    public void EquipSkill(DHSkillItemController skillItem, DHSkillSlotController slot, bool replace, bool sendMsg)
    {
        // Returns when there is no slot, when the item already sits in that slot, or when the item
        // is passive (skillAct not 0); a null item is allowed and clears the slot.
        if ((slot == null)
            || (skillItem == slot.SkillItemCtrl)
            || skillItem != null && skillItem.SkillData.skillAct != 0)
            return;

        // 槽内图标
        DHSkillItemController oldItemCtrl = slot.SkillItemCtrl;

        // 图标键位
        int oldKeyId = 0;
        if (skillItem != null)
        {
            // Remembers the key the incoming item had: when the item on key 2 is dropped on slot
            // 3, a displaced item gets key 0 if replace is true, or key 2 (a swap) if it is false.
            oldKeyId = skillItem.SkillData.skill.key;

            // 清空之前绑定的槽
            if (skillItem.Slot != null)
                skillItem.Slot.SkillItemCtrl = null;
        }

        // 清空装载的图标
        slot.SkillItemCtrl = null;

        // 替换
        if (oldItemCtrl != null)
        {
            if (replace)
            {
                oldItemCtrl.SetKeyId(0);
            }
            else
            {
                oldItemCtrl.SetKeyId(oldKeyId);
            }
        }

        // 覆盖
        if (skillItem != null)
        {
            // Gives the incoming item the slot's key id, 1 to 4.
            skillItem.SetKeyId(slot.m_keyId);
        }

        // 提交给服务器
        if (sendMsg)
        {
            // Each request reads skill.skill.key, so it sends whatever key the SkillData holds
            // after SetKeyId.
            if (oldItemCtrl != null)
                SetKeyIdReq(oldItemCtrl.SkillData);
            if (skillItem != null)
                SetKeyIdReq(skillItem.SkillData);
        }
    }

    /// <summary>
    /// 装备所选技能
    /// </summary>
    /// <param name="slot"></param>
    public void EquipSkillSelected(DHSkillSlotController slot, bool sendMsg)
    {
        // Equips only normal items, always with replace set, so the displaced item ends with key
        // 0; m_selected must not be null here.
        if (m_selected.Type == DHScripts.SkillItemType.eNormal)
            EquipSkill(m_selected, slot, true, sendMsg);
    }

    /// <summary>
    /// 向服务器提交设置快捷键请求
    /// </summary>
    /// <param name="skill"></param>
    void SetKeyIdReq(Cmd.SkillInfo skill)
    {
        // A null skill sends nothing.
        if (skill != null)
        {
            Cmd.HallSkillSetKey netMsg = new Cmd.HallSkillSetKey();
            netMsg.keyId = skill.skill.key;
            netMsg.skillId = skill.skill.id;

            DHMain.App.SendNetworkMsg(MsgNode.E_CMD.HALLSKILLSETKEY, netMsg);
        }
    }

    /// <summary>
    /// get empty skill slot.
    /// </summary>
    /// <returns></returns>
    public DHSkillSlotController GetEmptySlot()
    {
        // Returns the first slot, in key order, that has no item; null slots are skipped, and null
        // comes back when every slot is full.
        for (int i = 0; i < m_slots.Length; i++)
        {
            if (m_slots[i] != null && m_slots[i].SkillItemCtrl == null)
            {
                return m_slots[i];
            }
        }
        return null;
    }

    /// <summary>
    /// update the skill. not matter it is passive or active.
    /// </summary>
    /// <param name="skill"></param>
    public void UpdateSkill(Cmd.SkillInfo skill)
    {
        // save data
        if (skill != null)
        {
            List<Cmd.SkillInfo> skillList = null;

            // skillAct 0 goes to the active list and 1 to the passive list; any other value
            // replaces nothing.
            if (skill.skillAct == 0)
            {
                skillList = m_skillListData;
            }
            else if (skill.skillAct == 1)
            {
                skillList = m_passiveListData;
            }

            if (skillList != null)
            {
                for (int i = 0; i < skillList.Count; i++)
                {
                    Cmd.SkillInfo tempsi = skillList[i];
                    if (tempsi != null && tempsi.skill.id == skill.skill.id)
                    {
                        // Every entry with the same id is replaced in place, without setting the
                        // dirty flag.
                        skillList[i] = skill;
                    }
                }
            }
        }

        UpdateShowUnlearnAS();
        UpdateShowUnlearnPS();

        if (m_selected != null)
        {
            // The incoming skill is assigned to the selected item, and its new level is compared
            // with this stored one.
            int lastLv = m_selected.SkillData.skill.level;

            m_selected.SkillData = skill;
            SelectSkill(m_selected);

            // 学习成功动画和跳转
            if (m_selected.SkillData.skill.level > lastLv)
            {
                m_selected.PlayLevelUpAnim();

                // 尝试装配技能
                DHSkillSlotController slot = GetEmptySlot();
                // 技能自动装配
                if (slot != null && m_selected.mIndex <= 3 && m_selected.SkillData.skill.level == 1 && m_selected.SkillData.skillAct == 0)
                {
                    GameObject tutoraial = Instantiate(Resources.Load("Prefabs/ui/tutorials/Panel_Finger_Skill_Setup")) as GameObject;
                    tutoraial.transform.parent = root;

                    tutoraial.transform.localPosition = Vector3.zero;
                    tutoraial.transform.localScale = Vector3.one;

                    // Both world positions are converted into the panel's local space, and z is
                    // fixed at -50 for both ends of the finger path.
                    Vector3 beginPos = tutoraial.transform.InverseTransformPoint(m_selected.transform.position);
                    beginPos = new Vector3(beginPos.x, beginPos.y, -50);
                    Vector3 endPos = tutoraial.transform.InverseTransformPoint(slot.transform.position);
                    endPos = new Vector3(endPos.x, endPos.y, -50);

                    DHTutorialSkillFingerMove p = tutoraial.GetComponent<DHTutorialSkillFingerMove>();
                    p.beginPos = beginPos;
                    p.endPos = endPos;
                    // Hands the selected item and the target slot to the tutorial.
                    p.SetAutoEq(m_selected, slot);

                }
            }
        }
    }

    void UpdateShowUnlearnAS()
    {
        UpdateShowUnlearn(true);
    }

    void UpdateShowUnlearnPS()
    {
        UpdateShowUnlearn(false);
    }

    /// <summary>
    /// Adds up canReachMaxLv minus the current level across one list, skipping null entries; skills
    /// at levels 1 and 3, each with a reachable max of 3, give 2 + 0 = 2.
    /// </summary>
    void UpdateShowUnlearn(bool actionSkill)
    {
        int num = 0;
        List<Cmd.SkillInfo> list = null;
        if (actionSkill)
        {
            list = m_skillListData;
        }
        else
        {
            list = m_passiveListData;
        }

        if (list != null)
        {
            foreach (Cmd.SkillInfo info in list)
            {
                if (info != null && info.skill != null)
                {
                    num += info.canReachMaxLv - info.skill.level;
                }
            }
        }

        if (actionSkill)
        {
            m_showUnlearnAs.SetNum(num);
        }
        else
        {
            m_showUnlearnPs.SetNum(num);
        }

    }

    /// <summary>
    /// 提示玩家存在可学习技能书
    /// </summary>
    /// <param name="skillBook"></param>
    public void SetSkillBook(Cmd.BagItem skillBook)
    {
        // The book icon is hidden when there is no book or its amount is 0 or less.
        if (skillBook == null || skillBook.amount <= 0)
        {
            m_skillBookItem.gameObject.SetActive(false);
        }
        else
        {
            m_skillBookItem.gameObject.SetActive(true);
            m_skillBookItem.setInfo(skillBook);
        }
    }

    /// <summary>
    /// In passive mode the name label is visible and the slot panel is hidden.
    /// </summary>
    public void SetSkillName(string name)
    {
        if (m_skillName != null)
        {
            m_skillName.text = name;
        }
    }

    /// <summary>
    /// 技能简介
    /// </summary>
    /// <param name="text"></param>
    public void SetDetail(string text)
    {
        if (m_skillIntroLabel != null)
            m_skillIntroLabel.text = text;
    }

    /// <summary>
    /// 需求等级
    /// </summary>
    /// <param name="requireLv"></param>
    public void SetRequireLvLabel(int requireLv)
    {
        if (m_requireLevelLabel != null)
        {
            if (requireLv > 0)
            {
                // Uses the player level; level 8 against a requirement of 10 adds the red color
                // prefix.
                if (DHMain.playerFunction.lv >= requireLv)
                    m_requireLevelLabel.text = string.Format(Localization.GetValue("REQUIRE_LV"), requireLv);
                else
                    m_requireLevelLabel.text = "[ff0000]" + string.Format(Localization.GetValue("REQUIRE_LV"), requireLv);
            }

            else
            {
                // A requirement of 0 or less clears the label.
                m_requireLevelLabel.text = string.Empty;
            }
        }


    }

    /// <summary>
    /// 消费价格
    /// </summary>
    /// <param name="price"></param>
    /// <param name="type"></param>
    public void SetCostPrice(long price, int type)
    {
        if (price > 0)
        {
            // Type 0 is compared with gold; any other type is compared with crystals plus bound
            // crystals, so 500 against 300 + 250 = 550 shows plain text.
            if (type == 0)
            {
                if (price > DHPlayer.GetGoldAmount())
                {
                    // Only the number is colored red; [-] ends the color.
                    mCostLabel.text = string.Format("{0}[ff0000]{1}[-]", Localization.GetValue("SKILL_LEARNING_COST_GOLD"), price);
                }
                else
                {
                    mCostLabel.text = string.Format("{0}{1}", Localization.GetValue("SKILL_LEARNING_COST_GOLD"), price);
                }
            }
            else
            {
                long totalAmount = DHPlayer.GetCrystalAmount() + DHPlayer.GetBoundCrystalAmount();
                if (price > totalAmount)
                {
                    mCostLabel.text = string.Format("{0}[ff0000]{1}[-]", Localization.GetValue("SKILL_LEARNING_COST_MONEY"), price);
                }
                else
                {
                    mCostLabel.text = string.Format("{0}{1}", Localization.GetValue("SKILL_LEARNING_COST_MONEY"), price);
                }
            }
        }
        else
        {
            // A price of 0 or less clears the label.
            mCostLabel.text = string.Empty;
        }
    }

    public void SetLvInfoAttr(Cmd.SkillInfo info)
    {
        // info itself must not be null; only info.skill is checked.
        if (info.skill != null)
        {
            if (info.skill.level > 0)
            {
                if (info.nextLvInfo != null)
                {
                    // The skill is learned and has a next level, so both panels are shown.
                    mCurrLvAttr.SetInfo(info.skill, string.Format(Localization.GetValue("SKILL_CURR_LV"), info.skill.level), info.skillAct);
                    mNextLvAttr.gameObject.SetActive(true);
                    mNextLvAttr.SetInfo(info.nextLvInfo, string.Format(Localization.GetValue("SKILL_NEXT_LV"), info.nextLvInfo.level), info.skillAct);
                }
                else
                {
                    // There is no next level, so the full-level text is shown and the next panel
                    // is hidden.
                    mNextLvAttr.gameObject.SetActive(false);
                    mCurrLvAttr.SetInfo(info.skill, string.Format(Localization.GetValue("SKILL_CURR_LV_FULL"), info.skill.level), info.skillAct);
                }
            }
            else
            {
                // Level 0 means not yet learned, so only the current panel is shown, with the
                // unlearned text.
                mCurrLvAttr.SetInfo(info.skill, Localization.GetValue("SKILL_CURR_LV_UNLEARING"), info.skillAct);
                mNextLvAttr.gameObject.SetActive(false);
            }
        }
        else
        {
            DHUtils.OpenCommonDialog("SKILL ERROR: NO INFO");
            return;
        }
    }

    public void SetImproveButton(string text, bool enable)
    {
        if (m_improveButton != null)
        {
            m_improveButton.text = text;
            // Sets the button text and whether it can be used.
            DHUtils.SetUIImageButtonUsable(m_improveButton.gameObject, enable);
        }
    }

    /// <summary>
    /// 购买面板显示控制
    /// </summary>
    /// <param name="show"></param>
    public void SupplyPanelShow(bool show)
    {
        m_supplyPanel.SetActive(show);
        // On show, the description follows the checkbox's current state.
        if (show)
            ShowDesAutoBuy(m_supplyAutoCheckBox.isChecked);
    }

    /// <summary>
    /// 自动购买的开关
    /// </summary>
    /// <param name="check"></param>
    void OnActivate(bool check)
    {
        // Change handler for the auto-buy checkbox.
        ShowDesAutoBuy(check);
    }

    /// <summary>
    /// 自动购买状态描述
    /// </summary>
    /// <param name="check"></param>
    public void ShowDesAutoBuy(bool check)
    {
        // The description and the price visibility follow the auto-buy choice.
        if (check)
        {
            mDesCostLabel.text = Localization.GetValue("SKILL_DES_BUT_AUTO1");
            SetSupplyPriceShow(true);
        }
        else
        {
            mDesCostLabel.text = Localization.GetValue("SKILL_DES_BUT_AUTO2");
            SetSupplyPriceShow(false);
        }
    }
    public void SetSupplyPriceShow(bool show)
    {
        m_supplyPrice.gameObject.SetActive(show);
    }

    /// <summary>
    /// Same currency test as SetCostPrice, but with a text prefix and no [-] closer; a price of 0
    /// or less leaves the text unchanged.
    /// </summary>
    public void SetSupplyPrice(long price, int type)
    {
        if (price > 0)
        {
            if (type == 0)
            {
                if (price > DHPlayer.GetGoldAmount())
                {
                    m_supplyPrice.text = "GOLD [FF0000]" + price;
                }
                else
                {
                    m_supplyPrice.text = "GOLD " + price;
                }
            }
            else
            {
                long totalAmount = DHPlayer.GetBoundCrystalAmount() + DHPlayer.GetCrystalAmount();
                if (price > totalAmount)
                {
                    m_supplyPrice.text = "MONEY [FF0000]" + price;
                }
                else
                {
                    m_supplyPrice.text = "MONEY " + price;
                }
            }
        }
    }

    void ImproveSkillSendMsg()
    {
        // 提升
        Cmd.HallSkillLevelUp netMsg = new Cmd.HallSkillLevelUp();
        // Requires a selected item; the waiting window that opens next stays up until a server
        // reply.
        netMsg.skillId = m_selected.SkillData.skill.id;
        DHMain.App.SendNetworkMsg(MsgNode.E_CMD.HALLSKILLLEVELUP, netMsg);

        // 开始等待服务器刷新
        DHUtils.OpenHalfWaitingWindow();
    }

    /// <summary>
    /// Returns when nothing is selected or the skill is already at its reachable max; otherwise, if
    /// OpenGoldNotEnoughTip reports a shortfall of the learning price, nothing more happens.
    /// </summary>
    void ImproveSkillReq()
    {
        // levelup again logic is invalid.
        if (m_selected == null ||
            m_selected.SkillData == null ||
            m_selected.SkillData.skill.level >= m_selected.SkillData.canReachMaxLv)
            return;

        // 金卡不足
        if (DHBagUtils.OpenGoldNotEnoughTip((long)m_selected.SkillData.requirePrice, m_selected.SkillData.requirePriceType)) { }
        else
        {
            // 技能书不足，弹出技能书购买界面
            int buyCount = 0;
            if (m_selected.SkillData.skillBook != null && m_selected.SkillData.skillBook.amount > 0)
            {
                int totalInBag = DHBagUtils.GetItemTotalInBag(m_selected.SkillData.skillBook.part, m_selected.SkillData.skillBook.iconId);
                // The shortfall of required books: 3 needed with 1 in the bag means buying 2, and
                // 5 in the bag means 0.
                buyCount = Mathf.Max(0, m_selected.SkillData.skillBook.amount - totalInBag);
            }

            if (buyCount > 0)
            {
                // Copies the book entry into a single-unit item for the purchase flow.
                Cmd.BagItem itemUnit = new Cmd.BagItem();
                itemUnit.ser_id = m_selected.SkillData.skillBook.ser_id;
                itemUnit.part = m_selected.SkillData.skillBook.part;
                itemUnit.name = m_selected.SkillData.skillBook.name;
                itemUnit.is_boe = m_selected.SkillData.skillBook.is_boe;
                itemUnit.attr = m_selected.SkillData.skillBook.attr;
                itemUnit.quality = m_selected.SkillData.skillBook.quality;
                itemUnit.meshId = m_selected.SkillData.skillBook.meshId;
                itemUnit.matId = m_selected.SkillData.skillBook.matId;
                itemUnit.iconId = m_selected.SkillData.skillBook.iconId;
                itemUnit.bag_index = m_selected.SkillData.skillBook.bag_index;
                itemUnit.rqr_lv = m_selected.SkillData.skillBook.rqr_lv;
                itemUnit.strength_lv = m_selected.SkillData.skillBook.strength_lv;
                itemUnit.itemLv = m_selected.SkillData.skillBook.itemLv;
                itemUnit.professionLimit = m_selected.SkillData.skillBook.professionLimit;
                itemUnit.priceType = m_selected.SkillData.skillBook.priceType;
                // Unit price is the entry's total price divided by its amount, so 300 for 3 books
                // gives 100 each.
                itemUnit.price = m_selected.SkillData.skillBook.price / m_selected.SkillData.skillBook.amount;   // 单价
                itemUnit.amount = 1;           // 只需要1个

                // With auto-buy on, the level-up is sent straight away if the unit price times
                // buyCount is affordable.
                if (m_supplyAutoCheckBox.isChecked)
                {
                    // 自动购买
                    if (!DHBagUtils.OpenGoldNotEnoughTip(itemUnit.price * buyCount, itemUnit.priceType))
                    {
                        ImproveSkillSendMsg();
                    }
                }
                else
                {
                    // 弹窗提示
                    DHUtils.OpenBuyQueryWindow(itemUnit,
                        buyCount,
                        Localization.GetValue("TIP"),
                           Localization.GetValue("SKILL_BOOK_NOT_ENOUGH"),
                        ImproveSkillSendMsg,
                        Localization.GetValue("LEARNING"));
                }
                // 显示弹出购买界面
            }
            else
            {
                // Enough books are in the bag, so the request goes out directly.
                ImproveSkillSendMsg();
            }
        }
    }

    /// <summary>
    /// update the mouse cursor image
    /// </summary>
    /// <param name="icon"></param>
    public static void UpdateCursor(UISprite icon)
    {
        // A null sprite name keeps the icon's own sprite.
        UpdateCursor(icon, null);
    }

    /// <summary>
    /// update the mouse cursor image
    /// </summary>
    /// <param name="icon"></param>
    public static void UpdateCursor(UISprite icon, string spriteName)
    {
        // A null icon clears the cursor; otherwise the cursor uses the icon at 1.5 times its
        // scale, so 1 becomes 1.5.
        if (icon != null)
        {
            if (string.IsNullOrEmpty(spriteName))
            {
                DHUICursor.Set(icon.gameObject);
            }
            else
            {
                DHUICursor.Set(icon.gameObject, spriteName);
            }

            DHUICursor.SetLocalScale(icon.transform.localScale * 1.5f);
        }
        else
        {
            DHUICursor.Clear();
        }
    }

    public void showSkill(int skillId)
    {
        // Forwards the skill id to the skill show panel.
        m_skillShow.changeSkill(skillId);
    }
}

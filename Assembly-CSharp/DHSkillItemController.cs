/*
 * Drives one entry in the skill list. Assigning SkillData sorts the skill into locked, not learned
 * or learned, using its level and the player's level. The Type setter then redraws the name, icon,
 * remaining-levels badge and equip mark from that data. Selecting the entry sends its details,
 * book supply cost and improve-button state to the root controller. A short press selects the
 * entry, while holding a learned skill for 0.17 s starts the drag cursor instead.
 */
using UnityEngine;

public class DHSkillItemController : MonoBehaviour
{
    public int mIndex = 0;
    public UILabel m_nameLabel;
    public UISprite m_equipSprite;
    public UISprite m_skillIcon;
    public UISprite m_hlCover;
    public UISprite m_unlearningSprite;
    public UILabel m_unlearningLabel;
    public UISpriteAnimation m_levelUpAnim;
    private UISprite m_levelUpSprite;

    private DHScripts.SkillItemType m_type;
    private bool m_selected;
    private bool m_dataHasChanged;
    public DHSkillWindowController m_rootCtrl;

    private Cmd.SkillInfo m_skillData;

    private bool startTimer = false;
    private float currTime;
    /// <summary>
    /// longPressMode is static, so it is shared by every item and only one hold can be active at a
    /// time.
    /// </summary>
    public static bool longPressMode = false;

    /// <summary>
    /// eEmpty is set first because it is the only type whose setter does not read m_skillData,
    /// which is still unset here.
    /// </summary>
    void Awake()
    {
        if (m_levelUpAnim != null)
        {
            m_levelUpSprite = m_levelUpAnim.GetComponent<UISprite>();
            m_levelUpSprite.enabled = false;
        }
        Type = DHScripts.SkillItemType.eEmpty;
    }

    /// <summary>
    /// Every type except eEmpty reads m_skillData, so the data must be assigned before a non-empty
    /// type is set. The highlight and equip mark are cleared on each set and turned back on only
    /// where a case below enables them.
    /// </summary>
    public DHScripts.SkillItemType Type
    {
        get { return m_type; }
        set
        {
            m_type = value;
            if (m_hlCover) m_hlCover.enabled = false;
            if (m_equipSprite) m_equipSprite.enabled = false;

            if (m_type == DHScripts.SkillItemType.eEmpty)
            {
                if (m_nameLabel) m_nameLabel.enabled = false;
                if (m_skillIcon) m_skillIcon.enabled = false;
                return;
            }
            else
            {
                if (m_nameLabel) 
                {
                    m_nameLabel.enabled = true;
                    m_nameLabel.text = m_skillData.skillName;
                }
                if (m_skillIcon) 
                {
                    m_skillIcon.enabled = true;
                    // The icon starts as the disabled sprite and switches to the normal one only
                    // once the skill has a level.
                    SetIconState(DHScripts.SkillIconState.eDisable);
                }
                // 第一次技能这个时候为0
                if (m_skillData.skill.level > 0)
                {
                    SetIconState(DHScripts.SkillIconState.eNormal);
                }
            }

            // The badge shows how many levels can still be gained. For example, a reachable
            // maximum of 5 at level 2 shows "3", and any gap over 99 shows "99+".
            int nUnlearningNum = m_skillData.canReachMaxLv - m_skillData.skill.level;
            
            if (nUnlearningNum > 0)
            {
                m_unlearningSprite.enabled = true;
                m_unlearningLabel.enabled = true;

                if ((nUnlearningNum) > 99)
                {
                    m_unlearningLabel.text = string.Format("99+"); 
                }
                else
                {

                    m_unlearningLabel.text = string.Format("{0}", nUnlearningNum);   
                }
            }
            else
            {
                m_unlearningSprite.enabled = false;
                m_unlearningLabel.enabled = false;
            }

            switch (m_type)
            {
                case DHScripts.SkillItemType.eLock:
                    if (m_skillIcon) m_skillIcon.enabled = true;
                    break;
                case DHScripts.SkillItemType.eNotLearning: // 没有学习
                    break;
                case DHScripts.SkillItemType.eNormal:
                    // 当技能已装备时，则显示装备标记
                    if (m_equipSprite) m_equipSprite.enabled = Slot != null;
              
                    break;
            }
        }
    }

    public Cmd.SkillInfo SkillData
    {
        get { return m_skillData; }
        set { InitWithSkill(value); }
    }

    /// <summary>
    /// m_dataHasChanged forces a refresh after new data arrives, even when the selection state
    /// itself has not changed.
    /// </summary>
    public bool Selected
    {
        get { return m_selected; }
        set
        {
            if (m_dataHasChanged || m_selected != value)
            {
                m_dataHasChanged = false;
                m_selected = value;
                if (m_hlCover) m_hlCover.enabled = value;
                if (Slot != null)
                {
                    Slot.Select = value;
                }

                // Only selecting an item fills the detail panel, while deselecting just clears the
                // highlight. skillAct 0 also asks the controller to show the skill by id, and
                // skillAct 1 only sets the name.
                if (m_rootCtrl && m_selected)
                {
                    m_rootCtrl.SetDetail(m_skillData.skillDetail);
                    m_rootCtrl.SetRequireLvLabel(m_skillData.requireLv);
                    m_rootCtrl.SetSkillBook(m_skillData.skillBook);
                    if (m_skillData.skillAct == 0)
                    {
                        m_rootCtrl.SetSkillName(m_skillData.skillName);
                        m_rootCtrl.showSkill(m_skillData.skill.id);
                    }
                    else if (m_skillData.skillAct == 1)
                    {
                        m_rootCtrl.SetSkillName(m_skillData.skillName);
                    }

                    // The supply price is scaled by the share of books still missing. For example,
                    // with a price of 300, 4 books needed and 1 owned, 3 are missing and 300 * 3 /
                    // 4 = 225. The amount > 0 check keeps the division valid.
                    if (m_skillData.skillBook != null && m_skillData.skillBook.amount > 0)
                    {
                        int tatalCount = DHBagUtils.GetItemTotalInBag(m_skillData.skillBook.part, m_skillData.skillBook.iconId);
                        int nNeedCount = Mathf.Max(0, m_skillData.skillBook.amount - tatalCount);
                        m_rootCtrl.SupplyPanelShow(true);
                        m_rootCtrl.SetSupplyPrice(m_skillData.skillBook.price * nNeedCount / m_skillData.skillBook.amount, m_skillData.skillBook.priceType);

                    }
                    else
                    {
                        m_rootCtrl.SupplyPanelShow(false);
                    }

                    m_rootCtrl.SetLvInfoAttr(m_skillData);

                    m_rootCtrl.SetCostPrice(m_skillData.requirePrice, m_skillData.requirePriceType);

                    switch (Type)
                    {
                        case DHScripts.SkillItemType.eEmpty:
                                break;
                        case DHScripts.SkillItemType.eLock:
                                m_rootCtrl.SetImproveButton(Localization.GetValue("SKILL_BTN_LEARNING"), false);
                                break;
                        case DHScripts.SkillItemType.eNotLearning:
                                m_rootCtrl.SetImproveButton(Localization.GetValue("SKILL_BTN_LEARNING"), true);
                                break;
                        case DHScripts.SkillItemType.eNormal:
                                // A learned skill can be improved only below its reachable maximum
                                // and once the player meets its level requirement.
                                if (m_skillData.skill.level >= m_skillData.canReachMaxLv)
                                {
                                    m_rootCtrl.SetImproveButton(Localization.GetValue("SKILL_BTN_IMPROVE"), false);
                                }
                                else if (DHMain.playerFunction.lv >= m_skillData.requireLv)
                                {
                                    m_rootCtrl.SetImproveButton(Localization.GetValue("SKILL_BTN_IMPROVE"), true);
                                }
                                else
                                {
                                    m_rootCtrl.SetImproveButton(Localization.GetValue("SKILL_BTN_IMPROVE"), false);
                                }
                                break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Null data is ignored. A level of 0 or less means the skill is not learned, and it is locked
    /// while the player's level is below requireLv.
    /// </summary>
    private void InitWithSkill(Cmd.SkillInfo skill)
    {
        if (skill == null)
            return;
        m_dataHasChanged = true;
        m_skillData = skill;
        if (skill.skill.level <= 0)
        {
            if (DHMain.playerFunction.lv < skill.requireLv)
            {
                Type = DHScripts.SkillItemType.eLock;
            }
            else
            {
                Type = DHScripts.SkillItemType.eNotLearning;
            }
        }
        else
        {
            //skill.skill.level > 0  为 ： DHScripts.SkillItemType.eNormal
            Type = DHScripts.SkillItemType.eNormal;
            // A learned skill that already has a slot for its key is equipped to that slot again
            // through the root controller.
            if (Slot != null)
            {
                m_rootCtrl.EquipSkill(this, Slot, true, false);
            }
        }
    }

    /// <summary>
    /// Looks up a slot only for learned skills, using the skill's key. Otherwise it returns null.
    /// </summary>
    public DHSkillSlotController Slot
    {
        get
        {
            DHSkillSlotController slot = null;
            if (m_skillData != null && m_rootCtrl != null && m_skillData.skill.level > 0)
            {
                slot = m_rootCtrl.GetSlotWithKeyId(m_skillData.skill.key);
            }
            return slot;
        }
    }

    /// <summary>
    /// Equipped state is held only as the visibility of the equip mark, and reads false when no
    /// mark is assigned.
    /// </summary>
    public bool Equiped
    {
        get
        {
            if (m_equipSprite != null)
            {
                return m_equipSprite.enabled;
            }
            return false;
        }
        set
        {
            if (m_equipSprite != null)
            {
                m_equipSprite.enabled = value;
            }
        }
    }

    /// <summary>
    /// The new key is written into the skill data and passed to the player, so the Slot lookup that
    /// follows uses the new key to decide whether the item counts as equipped.
    /// </summary>
    public void SetKeyId(int keyId)
    {
        if (m_skillData != null)
        {
            m_skillData.skill.key = keyId;
            DHMain.playerFunction.SetAdvancedAction(m_skillData.skill);
        }
        if (Slot != null)
        {
            Slot.SkillItemCtrl = this;
            Equiped = true;
        }
        else
        {
            Equiped = false;
        }
    }
    /// <summary>
    /// Pressing starts the hold timer that Update checks. On release, a completed hold clears the
    /// drag cursor, and otherwise the press counts as a click that plays a sound and selects the
    /// item.
    /// </summary>
    void OnPress(bool pressed)
    {
        if (pressed)
        {
            currTime = Time.time;
            startTimer = true;
            longPressMode = false;
        }
        else
        {
            startTimer = false;
            if (longPressMode)
            {
                DHSkillWindowController.UpdateCursor((UISprite)null);
            }
            else if (m_rootCtrl != null)
            {
                DHSoundEffect.PlaySoundEffectClip(DHScripts.DHSoundClipType.eClick1, 0f);
                m_rootCtrl.SelectSkill(this);
            }
            startTimer = false;
        }
    }

    /// <summary>
    /// Dragging before the hold completes cancels the timer, so a quick drag never turns into a
    /// long press.
    /// </summary>
    void OnDrag(Vector2 delta)
    {
        if (!longPressMode)
        {
            startTimer = false;
        }
    }

    /// <summary>
    /// Handles a skill slot dropped onto this item in the same way as a drop onto the board.
    /// </summary>
    void OnDrop(GameObject go)
    {
        DHSkillSlotController skillslot = go.GetComponent<DHSkillSlotController>();
        if (skillslot != null && m_rootCtrl != null && skillslot.SkillItemCtrl != null)
        {
            m_rootCtrl.EquipSkill(null, skillslot, true, true);
        }
    }

    /// <summary>
    /// Sprite names are built from the skill id, so for id 1001 the states use "1001", "1001_hl"
    /// and "1001_disable".
    /// </summary>
    public void SetIconState(DHScripts.SkillIconState state)
    {
        if (m_skillIcon != null && m_skillData != null)
        {
            switch (state)
            {
                case DHScripts.SkillIconState.eNormal:
                    m_skillIcon.spriteName = m_skillData.skill.id.ToString();
                    break;
                case DHScripts.SkillIconState.eHighlight:
                    m_skillIcon.spriteName = m_skillData.skill.id + "_hl";
                    break;
                case DHScripts.SkillIconState.eDisable:
                    m_skillIcon.spriteName = m_skillData.skill.id + "_disable";
                    break;
            }
        }
    }

    /// <summary>
    /// Shows the level-up sprite and restarts the animation. Update hides the sprite again once the
    /// animation stops playing.
    /// </summary>
    public void PlayLevelUpAnim()
    {
        if (m_levelUpSprite)
        {
            m_levelUpSprite.enabled = true;
            m_levelUpAnim.Reset();
        }
    }

    void Update()
    {
        // The hold only counts for learned skills. The timer is cleared after it fires, so the
        // cursor is set up once per press.
        if (startTimer && Time.time > (currTime + 0.17f) && m_type == DHScripts.SkillItemType.eNormal) //170ms
        {
            longPressMode = true;
            DHSkillWindowController.UpdateCursor(m_skillIcon, m_skillData.skill.id.ToString());
            startTimer = false;
        }
        if (m_levelUpSprite && m_levelUpAnim && m_levelUpSprite.enabled && m_levelUpAnim.enabled && !m_levelUpAnim.isPlaying)
        {
            m_levelUpSprite.enabled = false;
        }
    }
}

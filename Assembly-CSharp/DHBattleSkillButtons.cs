/*
 * Drives one skill button whose role comes entirely from its GameObject name. skill_base is the
 * basic attack, and skill0 to skill3 map to the player's advanced actions at the same index. Start
 * binds the sprites through Refresh and records the button in a static slot read by the static
 * lookups. StartRotate runs a cooldown during which Update drains the filled overlay and counts
 * down the label. Pressing fires Attack once; holding skill_base repeats the basic attack, and
 * releasing after a long hold cancels the queued next attack.
 */
using UnityEngine;

using DHScripts;

public class DHBattleSkillButtons : MonoBehaviour
{
    public UIFilledSprite m_filledSprite;
    public UIImageButton m_skillBtn;
    public UILabel m_cdLabel;
    public UISprite m_joyHintSprite;
    public UISpriteAnimation m_readyEffect;

    [HideInInspector]
    public GameObject cachedObj;
    private float m_elapsed;
    private float m_duration;
    private bool m_rotate;

    private bool m_isPressed;
    private float m_repeatElaped;
    /// <summary>
    /// Minimum gap in seconds between repeated basic attacks while skill_base is held. A repeat
    /// fires on the first frame the accumulated time exceeds it.
    /// </summary>
    private float m_repeatInterval = 0.1f;

    /// <summary>
    /// Invoked by Attack with this button's GameObject whenever the player exists and battle
    /// buttons are enabled. It fires before the attack itself, even if the advanced action is not
    /// ready.
    /// </summary>
    public static Callback<GameObject> delegateAttakEvent = null;

    /// <summary>
    /// Hold time for skill_base, reset on press and release. It only grows in Update while the
    /// button is held and no cooldown is running.
    /// </summary>
    private float m_longPressElapsed;

    #region getter and setter
    //快捷技能按钮
    public static DHBattleSkillButtons skillBaseBtnObject;
    /// <summary>
    /// These slots are set in Start from the GameObject name. If several buttons share a name, the
    /// one that starts last holds the slot.
    /// </summary>
    public static DHBattleSkillButtons skillAdvanced0;
    public static DHBattleSkillButtons skillAdvanced1;
    public static DHBattleSkillButtons skillAdvanced2;
    public static DHBattleSkillButtons skillAdvanced3;
    #endregion
    void Awake()
    {
        cachedObj = gameObject;

        // A UIFilledSprite must exist on this object or a child, since it is used unconditionally
        // right after. A fill of 0 is what isSkillReady treats as ready.
        if (m_filledSprite == null)
        {
            m_filledSprite = GetComponentInChildren<UIFilledSprite>();
        }
        m_filledSprite.color = new Color(1f, 1f, 1f, 0.5f);
        m_filledSprite.fillAmount = 0f;

        if (m_skillBtn == null)
        {
            m_skillBtn = GetComponent<UIImageButton>();
        }
        if (m_readyEffect)
        {
            m_readyEffect.gameObject.SetActive(false);
        }
        if (m_cdLabel != null)
            m_cdLabel.enabled = false;

        // SetJoyHintEnable hides the hint sprite for either argument, so m_joyHintSprite must be
        // assigned.
        SetJoyHintEnable(DHMain.m_haveJoystick);
    }

    private bool testEnemy = false;
    // Use this for initialization
    void Start()
    {
        // Runs Refresh before the slot is registered. For skill0 to skill3 this needs
        // DHMain.playerFunction to be set already.
        Refresh();

        if (name == "skill_base")
        {
            skillBaseBtnObject = this;
        }
        else if (name == "skill0")
        {
            skillAdvanced0 = this;
        }
        else if (name == "skill1")
        {
            skillAdvanced1 = this;
        }
        else if (name == "skill2")
        {
            skillAdvanced2 = this;
        }
        else if (name == "skill3")
        {
            skillAdvanced3 = this;
        }
        UIEventListener.Get(gameObject).onClick += delegateOnClick;
    }

    public void Refresh()
    {
        DHAction advancedAction = null;
        DHPlayer character = DHMain.playerFunction;

        // The name chooses the action slot. Any other name, including skill_base, is simply
        // enabled and keeps its sprites.
        if (name == "skill0")
        {
            advancedAction = character.AdvancedActionAtIndex(0);
        }
        else if (name == "skill1")
        {
            advancedAction = character.AdvancedActionAtIndex(1);
        }
        else if (name == "skill2")
        {
            advancedAction = character.AdvancedActionAtIndex(2);
        }
        else if (name == "skill3")
        {
            advancedAction = character.AdvancedActionAtIndex(3);
        }
        else
        {
            SetEnable(true);
            return;
        }

        if (advancedAction != null && m_skillBtn != null && advancedAction.Id > 0)
        {
            // Example: action Id 1203 gives normal and hover sprite 1203 and pressed sprite
            // 1203_hl.
            m_skillBtn.normalSprite = advancedAction.Id.ToString();
            m_skillBtn.hoverSprite = advancedAction.Id.ToString();
            m_skillBtn.pressedSprite = advancedAction.Id + "_hl";
            m_skillBtn.Refresh();
            m_skillBtn.target.color = Color.white;
            advancedAction.SkillButton = this;
        }
        else
        {
            // Unbound slot: shows the empty slot sprite at half alpha and drops any running
            // cooldown display and ready effect.
            m_skillBtn.normalSprite = "skill_slot";
            m_skillBtn.hoverSprite = "skill_slot";
            m_skillBtn.pressedSprite = "skill_slot";
            m_skillBtn.disabledSprite = "skill_slot";
            m_skillBtn.Refresh();
            m_skillBtn.target.color = new Color(1, 1, 1, 0.5f);
            m_rotate = false;
            if (m_cdLabel != null)
                m_cdLabel.enabled = false;
            m_rotate = false;
            StopReadyEffect();
        }
        // A non-null action with Id 0 or less shows the empty slot yet stays clickable, since only
        // null disables the collider.
        SetEnable(advancedAction != null);
    }

    public void SkillReadyEffect()
    {
        // Plays only for buttons whose collider is enabled, so unbound slots stay silent.
        if (collider.enabled)
        {
            if (m_readyEffect)
            {
                m_readyEffect.Reset();
            }
            DHSoundEffect.PlaySoundEffectClip(DHSoundClipType.eSkillReady);
        }
    }

    private void StopReadyEffect()
    {
        if (m_readyEffect)
        {
            m_readyEffect.gameObject.SetActive(false);
        }
    }

    void Update()
    {
        if (m_rotate && m_filledSprite != null)
        {
            // The end test runs before the increment, so the fill clears on the frame after
            // elapsed reaches the duration.
            if (m_elapsed >= m_duration)
            {
                m_rotate = false;
                m_filledSprite.fillAmount = 0f;
            }
            else
            {
                m_elapsed += Time.deltaTime;
                // The fill drains from 1 to 0. For example, a duration of 5 with 2 s elapsed gives
                // 0.6.
                m_filledSprite.fillAmount = 1 - m_elapsed / m_duration;
            }
            if (m_cdLabel != null)
            {
                // Shows whole seconds rounded up while more than one second remains, so 3.2 s left
                // shows 4S. In the last second it shows one decimal, so 0.43 s left shows 0.4S.
                if (m_elapsed + 1 < m_duration)
                {
                    m_cdLabel.text = Mathf.CeilToInt(m_duration - m_elapsed) + "S";
                }
                else
                {
                    m_cdLabel.text = string.Format("{0:#0.#}S", (m_duration - m_elapsed));
                }
                m_cdLabel.enabled = m_rotate;
            }
        }
        else if (m_isPressed && name == "skill_base")
        {
            // Hold-to-repeat only runs while no cooldown is rotating, because it is the else
            // branch of the cooldown check.
            m_longPressElapsed += Time.deltaTime;

            m_repeatElaped += Time.deltaTime;
            if (m_repeatElaped > m_repeatInterval)
            {
                DHPlayer player = DHMain.playerFunction;
                if (player != null && DHMain.m_battleBtnEnable)
                {
                    // The joystick's horizontal sign overrides facing, and a zero x keeps the
                    // facing. Example: facing reversed (-1) with joystick x 0.3 aims 50 units to
                    // the right of the player.
                    int direction = player.IsReverse ? -1 : 1;
                    if (DHMain.m_joyStick != null)
                    {
                        Vector2 joyDirection = DHMain.m_joyStick.Direction;
                        if (joyDirection.x < 0)
                        {
                            direction = -1;
                        }
                        else if (joyDirection.x > 0)
                        {
                            direction = 1;
                        }
                    }
                    Vector3 point3d = player.T_transform.position + new Vector3(50 * direction, 0, 0);
                    player.wantToAttackTarget(point3d, true);
                }
                // The repeat timer resets even when the player is missing or buttons are disabled,
                // so a skipped repeat waits a full interval.
                m_repeatElaped = 0;
            }
        }
    }

    public void StartRotate(float coolDown)
    {
        StopReadyEffect();
        // A cooldown of 0 or less stops rotation without touching the current fill.
        if (coolDown > 0f)
        {
            m_rotate = true;
            m_elapsed = 0f;
            m_duration = coolDown;
        }
        else
        {
            m_rotate = false;
        }
        if (m_cdLabel != null)
            m_cdLabel.enabled = coolDown > 0f;
    }

    public void Reset()
    {
        if (m_filledSprite != null)
        {
            m_rotate = false;
            m_filledSprite.fillAmount = 0f;
        }
        if (m_cdLabel != null)
            m_cdLabel.enabled = false;
    }

    public void SetJoyHintEnable(bool enable)
    {
        m_joyHintSprite.enabled = false;
    }

    private void SetEnable(bool val)
    {
        collider.enabled = val;
        if (m_filledSprite != null)
        {
            m_filledSprite.enabled = val;
        }
    }

    public void Attack()
    {
        // Requires DHMain.playerFunction to be set, because IsReverse is read here before the
        // overload's own null check.
        Attack(DHMain.playerFunction.IsReverse);
    }

    public void Attack(bool isReverse)
    {
        DHPlayer player = DHMain.playerFunction;
        if (player == null || !DHMain.m_battleBtnEnable)
        {
            return;
        }

        // Uses the same aiming rule as hold-to-repeat: the joystick x sign wins, otherwise the
        // given facing applies, and the target is 50 units along x.
        int direction = isReverse ? -1 : 1;
        if (DHMain.m_joyStick != null)
        {
            Vector2 joyDirection = DHMain.m_joyStick.Direction;
            if (joyDirection.x < 0)
            {
                direction = -1;
            }
            else if (joyDirection.x > 0)
            {
                direction = 1;
            }
        }
        Vector3 point3d = player.T_transform.position + new Vector3(50 * direction, 0, 0);

        #region delegate btn
        if (delegateAttakEvent != null)
        {
            delegateAttakEvent(gameObject);
        } 
        #endregion
        // The basic attack goes out without a readiness check. Advanced actions need AttackReady.
        if (name == "skill_base")
        {
            player.wantToAttackTarget(point3d, true);
        }
        else
        {
            DHAction action = null;
            if (name == "skill0")
            {
                action = player.AdvancedActionAtIndex(0);
                // The test branches run only when the private testEnemy flag is true, and it
                // starts false. DHBattleTest.m_skill picks the skill or the attack routine.
                if(testEnemy)
                {
                    if(DHBattleTest.m_skill)
                    {
                        player.TestEnemySkill1();
                    }
                    else
                    {
                        player.TestEnemyAttack1();
                    }
                }
            }
            else if (name == "skill1")
            {
                action = player.AdvancedActionAtIndex(1);
                if(testEnemy)
                {
                    if(DHBattleTest.m_skill)
                    {
                        player.TestEnemySkill2();
                    }
                    else
                    {
                        player.TestEnemyAttack2();
                    }
                }
            }
            else if (name == "skill2")
            {
                action = player.AdvancedActionAtIndex(2);
                if(testEnemy)
                {
                    if(!DHBattleTest.m_skill)
                    {
                        player.TestEnemyAttack3();
                    }
                }
            }
            else if (name == "skill3")
            {
                action = player.AdvancedActionAtIndex(3);
                if(testEnemy)
                {
                    player.TestEnemyRotate();
                }
            }
            // A slot with no action, or with an action not yet ready, sends no attack, though the
            // delegate has already fired.
            if (action != null && action.AttackReady)
            {
                player.wantToAttackTarget(point3d, action, true);
            }
        }
    }

    public bool isSkillReady()
    {
        if (m_filledSprite != null)
        {
            // Ready means the fill is exactly 0, which Awake, Reset and the end of a cooldown set.
            // Without a filled sprite the button always reports ready.
            return m_filledSprite.fillAmount == 0 ? true : false;
        }
        return true;
    }

    /// <summary>
    /// 底部技能按钮cancel操作
    /// </summary>
    private void CancelNextAttack()
    {
        DHPlayer player = DHMain.playerFunction;
        if (player != null)
        {
            player.cancelNextAttack();
        }
    }

    public void OnPress(bool isPressed)
    {
        // Only skill_base tracks the held state; other buttons attack once per press.
        if (name != "skill_base")
        {
            m_isPressed = false;
        }
        else
        {
            m_isPressed = isPressed;
            if (!m_isPressed)
            {
                m_repeatElaped = 0;
            }
        }

        if (isPressed)
        {
            m_longPressElapsed = 0f;
            Attack();
        }
        else
        {
            if (name == "skill_base")
            {
                // A release after more than 0.4 s of held time, as counted in Update, cancels the
                // player's queued next attack. Shorter taps leave it queued.
                if (m_longPressElapsed > 0.4f)
                {
                    CancelNextAttack();
                }
            }
            m_longPressElapsed = 0f;
        }
    }

    void OnDragOut(bool isOut)
    {
        if (name != "skill_base")
        {
            return;
        }

        // Dragging off skill_base pauses the repeat and dragging back resumes it. The long-press
        // time is not reset by dragging.
        m_isPressed = !isOut;
        if (!m_isPressed)
        {
            m_repeatElaped = 0;
        }
    }

    #region 技能按钮静态方法
    public static DHBattleSkillButtons GetSkillBtnByIndex(int pIndex)
    {
        // Returns null for an index outside 0-3 or for a slot no button has claimed.
        if (pIndex == 0 && skillAdvanced0 != null)
        {
            return skillAdvanced0;
        }
        else if (pIndex == 1 && skillAdvanced1 != null)
        {
            return skillAdvanced1;
        }
        else if (pIndex == 2 && skillAdvanced2 != null)
        {
            return skillAdvanced2;
        }
        else if (pIndex == 3 && skillAdvanced3 != null)
        {
            return skillAdvanced3;
        }
        return null;
    }

    public static DHBattleSkillButtons GetSkillBase()
    {
        if (skillBaseBtnObject != null)
        {
            return skillBaseBtnObject;
        }
        return null;
    }

    /// <summary>
    /// 根据技能pId查找对应位置
    /// </summary>
    /// <param name="pId"></param>
    /// <returns></returns>
    public static DHBattleSkillButtons GetSkillBtnBySkillId(int pId)
    {
        // Slots are checked from 0 to 3, so if two slots hold the same skill Id the lower one is
        // returned. Returns null if there is no player or no match.
        DHPlayer player = DHMain.playerFunction;
        if (player == null)
        {
            return null;
        }
        else if (skillAdvanced0 != null && player.AdvancedActionAtIndex(0) != null && player.AdvancedActionAtIndex(0).Id == pId)
        {
            return skillAdvanced0;
        }
        else if (skillAdvanced1 != null && player.AdvancedActionAtIndex(1) != null && player.AdvancedActionAtIndex(1).Id == pId)
        {
            return skillAdvanced1;
        }
        else if (skillAdvanced2 != null && player.AdvancedActionAtIndex(2) != null && player.AdvancedActionAtIndex(2).Id == pId)
        {
            return skillAdvanced2;
        }
        else if (skillAdvanced3 != null && player.AdvancedActionAtIndex(3) != null && player.AdvancedActionAtIndex(3).Id == pId)
        {
            return skillAdvanced3;
        }

        return null;
    }
    #endregion

    private void delegateOnClick(GameObject go)
    {
        Messenger.Broadcast<GameObject>("DELEGATE_NAME_SKILL_BTN_CLICK", gameObject);
    }
}

/*
 * Runs a battle tutorial as a chain of steps. Each step shows an arrow panel and a hand pointer
 * and ends on one player input: first a joystick touch, then a tap on the base attack button, then
 * a tap on any other skill button, after which the component destroys its GameObject. Each step's
 * handler unsubscribes itself before setting up the next, so one input never advances two steps.
 * Separately, the static ChangePlayer and RevertPlayer lend the player a fixed loadout chosen by
 * DHMain.playerFunction.pid and later undo it through cachedPlayer, cachedMaxNormalAttack and
 * isChangedPlayer.
 */
using Cmd;
using DHScripts;
using System;
using System.Collections.Generic;
using UnityEngine;

public class DHTutorial01 : DHTutorialBase
{
    /// <summary>
    /// Arrow panels for the three steps, each filled through the out parameter of GetArrowObjBy;
    /// panelOfSkill being non-null is also what lets Update watch the skill step.
    /// </summary>
    private GameObject panelOfJoystick;
    private GameObject panelOfAttack;
    private GameObject panelOfSkill;
    /// <summary>
    /// handMove is shown only for the joystick step and handClick for both button steps;
    /// handClick_circle is only rescaled, to 0.6 on x and y, when the skill step starts.
    /// </summary>
    public GameObject handMove;
    public GameObject handClick;
    public GameObject handClick_circle;
    private DHJoystick joystick;
    /// <summary>
    /// Replaced by each CreatePlayer call with a player holding take-off records for the lent
    /// pieces, handed to UpdatePlayerData by RevertPlayer and then set to null.
    /// </summary>
    public static Player cachedPlayer;
    /// <summary>
    /// Holds the MaxNormalAttack that ChangePlayer replaced with 7; the initial 3 is what
    /// RevertPlayer restores if it runs before any ChangePlayer.
    /// </summary>
    public static int cachedMaxNormalAttack = 3;
    /// <summary>
    /// Sums Time.deltaTime over joystick events; starting at 0 it already meets the &gt;= 0 check
    /// on the first event, so the move step ends on the first touch.
    /// </summary>
    private float mMoveJoystickTimer;
    /// <summary>
    /// Hidden for the joystick step so only movement is offered, shown again when the attack step
    /// begins.
    /// </summary>
    private GameObject skillRoot;
    public static bool isChangedPlayer;

    /// <summary>
    /// Starts the tutorial; it calls base.Start rather than base.begin, hides the task panel and
    /// the break button, then sets up the joystick step. It also overwrites the three local hit
    /// damage pairs on the shared playerFunction: (20000, 30000) for the player and (0, 0) for
    /// enemy and boss.
    /// </summary>
    public override void begin()
    {
        base.Start();
        DHTaskPanel.Self.gameObject.SetActive(false);
        buttonOfBreak.SetActive(false);
        // FindObjectOfType returns null if no active DHJoystick exists yet; delegateDialogPanel
        // repeats the lookup in that case.
        this.joystick = UnityEngine.Object.FindObjectOfType(typeof(DHJoystick)) as DHJoystick;
        this.delegateDialogPanel();
        DHMain.playerFunction.m_localHitDamagePlayer = new Vector2(20000f, 30000f);
        DHMain.playerFunction.m_localHitDamageEnemy = new Vector2(0f, 0f);
        DHMain.playerFunction.m_localHitDamageBoss = new Vector2(0f, 0f);
    }

    /// <summary>
    /// Builds the lent player for pid 11, 12 or 13: six pieces for parts 1 to 6, each with ser_id
    /// equal to its part and strength_lv 60, and four skills on keys 1 to 4 at level 10 with cd 10.
    /// Any other pid gets no pieces or skills, only a new CombatAttr. Each call also replaces
    /// cachedPlayer with a new player.
    /// </summary>
    private static Player CreatePlayer()
    {
        Player player = new Player();
        cachedPlayer = new Player();
        switch (DHMain.playerFunction.pid)
        {
            case 11:
            {
                List<BagItem> list3 = new List<BagItem>();
                BagItem item3 = new BagItem
                {
                    part = 1,
                    meshId = 62110006,
                    matId = 61110006,
                    strength_lv = 60,
                    professionLimit = DHMain.playerFunction.pid,
                    ser_id = 1L
                };
                list3.Add(item3);
                item3 = new BagItem
                {
                    part = 2,
                    meshId = 62120006,
                    matId = 61120006,
                    strength_lv = 60,
                    professionLimit = DHMain.playerFunction.pid,
                    ser_id = 2L
                };
                list3.Add(item3);
                item3 = new BagItem
                {
                    part = 3,
                    meshId = 62130006,
                    matId = 61130006,
                    strength_lv = 60,
                    professionLimit = DHMain.playerFunction.pid,
                    ser_id = 3L
                };
                list3.Add(item3);
                item3 = new BagItem
                {
                    part = 4,
                    meshId = 62140006,
                    matId = 61140006,
                    strength_lv = 60,
                    professionLimit = DHMain.playerFunction.pid,
                    ser_id = 4L
                };
                list3.Add(item3);
                item3 = new BagItem
                {
                    part = 5,
                    meshId = 62150006,
                    matId = 61150006,
                    strength_lv = 60,
                    professionLimit = DHMain.playerFunction.pid,
                    ser_id = 5L
                };
                list3.Add(item3);
                item3 = new BagItem
                {
                    part = 6,
                    meshId = 62160013,
                    matId = 61160013,
                    strength_lv = 60,
                    professionLimit = DHMain.playerFunction.pid,
                    ser_id = 6L
                };
                list3.Add(item3);
                player.equipArr.AddRange(list3.ToArray());
                List<Cmd.Skill> list4 = new List<Cmd.Skill>();
                Cmd.Skill skill3 = new Cmd.Skill
                {
                    id = 11314003,
                    level = 10,
                    key = 1,
                    cd = 10f
                };
                list4.Add(skill3);
                skill3 = new Cmd.Skill
                {
                    id = 11314006,
                    level = 10,
                    key = 2,
                    cd = 10f
                };
                list4.Add(skill3);
                skill3 = new Cmd.Skill
                {
                    id = 11314001,
                    level = 10,
                    key = 3,
                    cd = 10f
                };
                list4.Add(skill3);
                skill3 = new Cmd.Skill
                {
                    id = 11314007,
                    level = 10,
                    key = 4,
                    cd = 10f
                };
                list4.Add(skill3);
                player.skill.AddRange(list4.ToArray());
                break;
            }
            // Unlike pids 11 and 13, these pieces leave professionLimit unset.
            case 12:
            {
                List<BagItem> list = new List<BagItem>();
                BagItem item = new BagItem
                {
                    part = 1,
                    meshId = 62210006,
                    matId = 61210006,
                    strength_lv = 60,
                    ser_id = 1L
                };
                list.Add(item);
                item = new BagItem
                {
                    part = 2,
                    meshId = 62220006,
                    matId = 61220006,
                    strength_lv = 60,
                    ser_id = 2L
                };
                list.Add(item);
                item = new BagItem
                {
                    part = 3,
                    meshId = 62230006,
                    matId = 61230006,
                    strength_lv = 60,
                    ser_id = 3L
                };
                list.Add(item);
                item = new BagItem
                {
                    part = 4,
                    meshId = 62240006,
                    matId = 61240006,
                    strength_lv = 60,
                    ser_id = 4L
                };
                list.Add(item);
                item = new BagItem
                {
                    part = 5,
                    meshId = 62250006,
                    matId = 61250006,
                    strength_lv = 60,
                    ser_id = 5L
                };
                list.Add(item);
                item = new BagItem
                {
                    part = 6,
                    meshId = 62260013,
                    matId = 61260013,
                    strength_lv = 60,
                    ser_id = 6L
                };
                list.Add(item);
                player.equipArr.AddRange(list.ToArray());
                List<Cmd.Skill> list2 = new List<Cmd.Skill>();
                Cmd.Skill skill2 = new Cmd.Skill
                {
                    id = 12314005,
                    level = 10,
                    key = 1,
                    cd = 10f
                };
                list2.Add(skill2);
                skill2 = new Cmd.Skill
                {
                    id = 12314008,
                    level = 10,
                    key = 2,
                    cd = 10f
                };
                list2.Add(skill2);
                skill2 = new Cmd.Skill
                {
                    id = 12314014,
                    level = 10,
                    key = 3,
                    cd = 10f
                };
                list2.Add(skill2);
                skill2 = new Cmd.Skill
                {
                    id = 12314013,
                    level = 10,
                    key = 4,
                    cd = 10f
                };
                list2.Add(skill2);
                player.skill.AddRange(list2.ToArray());
                break;
            }
            case 13:
            {
                List<BagItem> list5 = new List<BagItem>();
                BagItem item5 = new BagItem
                {
                    part = 1,
                    meshId = 62310006,
                    matId = 61310006,
                    strength_lv = 60,
                    professionLimit = DHMain.playerFunction.pid,
                    ser_id = 1L
                };
                list5.Add(item5);
                item5 = new BagItem
                {
                    part = 2,
                    meshId = 62320006,
                    matId = 61320006,
                    strength_lv = 60,
                    professionLimit = DHMain.playerFunction.pid,
                    ser_id = 2L
                };
                list5.Add(item5);
                item5 = new BagItem
                {
                    part = 3,
                    meshId = 62330006,
                    matId = 61330006,
                    strength_lv = 60,
                    professionLimit = DHMain.playerFunction.pid,
                    ser_id = 3L
                };
                list5.Add(item5);
                item5 = new BagItem
                {
                    part = 4,
                    meshId = 62340006,
                    matId = 61340006,
                    strength_lv = 60,
                    professionLimit = DHMain.playerFunction.pid,
                    ser_id = 4L
                };
                list5.Add(item5);
                item5 = new BagItem
                {
                    part = 5,
                    meshId = 62350006,
                    matId = 61350006,
                    strength_lv = 60,
                    professionLimit = DHMain.playerFunction.pid,
                    ser_id = 5L
                };
                list5.Add(item5);
                item5 = new BagItem
                {
                    part = 6,
                    meshId = 62360013,
                    matId = 61360013,
                    strength_lv = 60,
                    professionLimit = DHMain.playerFunction.pid,
                    ser_id = 6L
                };
                list5.Add(item5);
                player.equipArr.AddRange(list5.ToArray());
                List<Cmd.Skill> list6 = new List<Cmd.Skill>();
                Cmd.Skill skill5 = new Cmd.Skill
                {
                    id = 13314002,
                    level = 10,
                    key = 1,
                    cd = 10f
                };
                list6.Add(skill5);
                skill5 = new Cmd.Skill
                {
                    id = 13314003,
                    level = 10,
                    key = 2,
                    cd = 10f
                };
                list6.Add(skill5);
                skill5 = new Cmd.Skill
                {
                    id = 13314014,
                    level = 10,
                    key = 3,
                    cd = 10f
                };
                list6.Add(skill5);
                skill5 = new Cmd.Skill
                {
                    id = 13314015,
                    level = 10,
                    key = 4,
                    cd = 10f
                };
                list6.Add(skill5);
                player.skill.AddRange(list6.ToArray());
                break;
            }
            default:
                break;
        }
        player.attr = new CombatAttr();
        // The cache gets copies of the lent pieces (their ser_id and part, what the take-off needs),
        // so setting amount to -1 below leaves the lent player's own pieces worn.
        cachedPlayer.equipArr.AddRange(player.equipArr.ConvertAll(x => new BagItem { ser_id = x.ser_id, part = x.part }));
        // Example: with six lent pieces the cache holds six records for parts 1 to 6, each with
        // amount -1; for a pid outside 11 to 13 the loop runs zero times and the cache stays
        // empty.
        for (int i = 0; i < cachedPlayer.equipArr.Count; i++)
        {
            cachedPlayer.equipArr[i].amount = -1;
        }
        return player;
    }

    /// <summary>
    /// Sets up the joystick step: the first tip type and key choose the arrow panel, which is
    /// placed on the joystick, with the hand placed one unit off it along z.
    /// </summary>
    private void delegateDialogPanel()
    {
        root.gameObject.SetActive(true);
        if (this.joystick == null)
        {
            this.joystick = UnityEngine.Object.FindObjectOfType(typeof(DHJoystick)) as DHJoystick;
        }
        this.GetArrowObjBy(m_TipsType[0], m_TipsKey[0], out this.panelOfJoystick);
        this.panelOfJoystick.transform.position = new Vector3(this.joystick.transform.position.x, this.joystick.transform.position.y, this.joystick.transform.position.z);
        handMove.SetActive(true);
        handMove.transform.position = new Vector3(this.joystick.transform.position.x, this.joystick.transform.position.y, this.joystick.transform.position.z - 1f);
        // The handler is wrapped in a new delegate here, but delegate equality compares target and
        // method, so a later -= with another new delegate still removes this subscription.
        this.joystick.delegateTouchEvent += new Callback<Vector2, DHJoystick.DHTouchEvent>(this.delegateJoystickEvent);
        // Transform.Find returns null when the path is missing, so this line depends on
        // battleUI/SkillPanel existing under DHBattleMainUI.Self.
        this.skillRoot = DHBattleMainUI.Self.transform.Find("battleUI/SkillPanel").gameObject;
        this.skillRoot.SetActive(false);
    }

    /// <summary>
    /// Joystick handler for the move step; the broadcast goes out for every event that reaches it,
    /// before the timer check.
    /// </summary>
    private void delegateJoystickEvent(Vector2 pPosition, DHJoystick.DHTouchEvent pEvent)
    {
        Messenger.Broadcast("DELEGATE_NAME_TASK_NPC_BEGIN_ATTACK");
        this.mMoveJoystickTimer += Time.deltaTime;
        if (this.mMoveJoystickTimer >= 0f)
        {
            // Unsubscribing first keeps later touches from running the move into the attack step
            // again.
            this.joystick.delegateTouchEvent -= new Callback<Vector2, DHJoystick.DHTouchEvent>(this.delegateJoystickEvent);
            UnityEngine.Object.Destroy(this.panelOfJoystick);
            handMove.SetActive(false);
            this.removeMoveStep();
        }
    }

    /// <summary>
    /// Attack-step handler: reacts only to the button object named skill_base and ignores taps on
    /// any other.
    /// </summary>
    private void delegateAttackEvent(GameObject go)
    {
        if (go.name == "skill_base")
        {
            DHBattleSkillButtons.delegateAttakEvent -= new Callback<GameObject>(this.delegateAttackEvent);
            UnityEngine.Object.Destroy(this.panelOfAttack);
            handClick.SetActive(false);
            this.removeBaseAttackStep();
        }
    }

    /// <summary>
    /// Skill-step handler with the inverse test: any button not named skill_base ends the step. Of
    /// the advanced buttons, only skillAdvanced0 is shown at this point.
    /// </summary>
    private void delegateSkillEvent(GameObject go)
    {
        if (go.name != "skill_base")
        {
            DHBattleSkillButtons.delegateAttakEvent -= new Callback<GameObject>(this.delegateSkillEvent);
            UnityEngine.Object.Destroy(this.panelOfSkill);
            handClick.SetActive(false);
            this.removeOneMissionStep();
        }
    }

    /// <summary>
    /// Unity calls this after a scene load; it tears the tutorial down at whatever step it reached.
    /// Removing a handler that is not subscribed does nothing, so all three removals are made
    /// unconditionally and the static delegateAttakEvent is left holding none of them.
    /// </summary>
    private void OnLevelWasLoaded(int level)
    {
        // Clears the lend flag without calling RevertPlayer, so the lent loadout, MaxNormalAttack
        // and cachedPlayer stay as they are.
        isChangedPlayer = false;
        DHBattleSkillButtons.delegateAttakEvent -= new Callback<GameObject>(this.delegateAttackEvent);
        DHBattleSkillButtons.delegateAttakEvent -= new Callback<GameObject>(this.delegateSkillEvent);
        this.joystick.delegateTouchEvent -= new Callback<Vector2, DHJoystick.DHTouchEvent>(this.delegateJoystickEvent);
        // These checks use Unity's overloaded equality, so panels already destroyed by a step
        // handler compare as null and are skipped.
        if (this.panelOfJoystick != null)
        {
            UnityEngine.Object.Destroy(this.panelOfJoystick);
        }
        if (this.panelOfAttack != null)
        {
            UnityEngine.Object.Destroy(this.panelOfAttack);
        }
        if (this.panelOfSkill != null)
        {
            UnityEngine.Object.Destroy(this.panelOfSkill);
        }
        UnityEngine.Object.Destroy(base.gameObject);
    }

    /// <summary>
    /// Sets up the skill step: it reveals only skillAdvanced0, points panelOfSkill and handClick at
    /// it, and reports the current task step done to DHTaskManager. The circle's 0.6 scale is not
    /// set back anywhere in this class.
    /// </summary>
    private void removeBaseAttackStep()
    {
        DHBattleSkillButtons.skillAdvanced0.cachedObj.SetActive(true);
        this.GetArrowObjBy(m_TipsType[1], "Task_Tutorial_Battle_Move_Tips_02", out this.panelOfSkill);
        this.panelOfSkill.transform.position = new Vector3(DHBattleSkillButtons.skillAdvanced0.cachedObj.transform.position.x, DHBattleSkillButtons.skillAdvanced0.cachedObj.transform.position.y, DHBattleSkillButtons.skillAdvanced0.cachedObj.transform.position.z);
        handClick.SetActive(true);
        handClick_circle.transform.localScale = new Vector3(0.6f, 0.6f, 1f);
        handClick.transform.position = new Vector3(DHBattleSkillButtons.skillAdvanced0.cachedObj.transform.position.x, DHBattleSkillButtons.skillAdvanced0.cachedObj.transform.position.y, DHBattleSkillButtons.skillAdvanced0.cachedObj.transform.position.z - 1f);
        // Once panelOfSkill is set, Update starts checking whether skillAdvanced0 is still active
        // in the hierarchy.
        DHBattleSkillButtons.delegateAttakEvent += new Callback<GameObject>(this.delegateSkillEvent);
        DHTaskManager.delegateCurrentStepDone();
    }

    /// <summary>
    /// Sets up the base attack step: the skill panel comes back, but all four advanced buttons and
    /// the potion button are hidden, leaving the base attack as the only skill button shown.
    /// </summary>
    private void removeMoveStep()
    {
        this.skillRoot.SetActive(true);
        DHBattleSkillButtons.skillAdvanced0.cachedObj.SetActive(false);
        DHBattleSkillButtons.skillAdvanced1.cachedObj.SetActive(false);
        DHBattleSkillButtons.skillAdvanced2.cachedObj.SetActive(false);
        DHBattleSkillButtons.skillAdvanced3.cachedObj.SetActive(false);
        DHBattleUIPotionBtn.Self.cachedObj.SetActive(false);
        this.GetArrowObjBy(m_TipsType[1], m_TipsKey[1], out this.panelOfAttack);
        DHBattleSkillButtons skillBase = DHBattleSkillButtons.GetSkillBase();
        // When GetSkillBase returns null, panelOfAttack stays where GetArrowObjBy put it and
        // handClick keeps its last position, but the attack handler is still subscribed.
        if (skillBase != null)
        {
            this.panelOfAttack.transform.position = new Vector3(skillBase.transform.position.x, skillBase.transform.position.y, skillBase.transform.position.z);
            handClick.transform.position = new Vector3(skillBase.transform.position.x, skillBase.transform.position.y, skillBase.transform.position.z - 1f);
        }
        handClick.SetActive(true);
        DHBattleSkillButtons.delegateAttakEvent += new Callback<GameObject>(this.delegateAttackEvent);
    }

    /// <summary>
    /// Final step: restores the three advanced buttons still hidden and the potion button, then
    /// destroys this component's GameObject, which ends the tutorial.
    /// </summary>
    private void removeOneMissionStep()
    {
        DHBattleSkillButtons.skillAdvanced1.cachedObj.SetActive(true);
        DHBattleSkillButtons.skillAdvanced2.cachedObj.SetActive(true);
        DHBattleSkillButtons.skillAdvanced3.cachedObj.SetActive(true);
        DHBattleUIPotionBtn.Self.cachedObj.SetActive(true);
        UnityEngine.Object.Destroy(base.gameObject);
    }

    /// <summary>
    /// Lends the tutorial loadout. The current MaxNormalAttack is saved before it is replaced with
    /// 7, and CreatePlayer fills cachedPlayer while building the lent player. The flag is set only
    /// after UpdatePlayerData returns, so that call runs with the flag as it was before.
    /// </summary>
    public static void ChangePlayer()
    {
        cachedMaxNormalAttack = DHMain.playerFunction.MaxNormalAttack;
        DHMain.playerFunction.UpdatePlayerData(CreatePlayer());
        DHMain.playerFunction.MaxNormalAttack = 7;
        // Read by DHPlayer.UpdatePlayerData: while it is set, a record leaves the lent look in place.
        // OnLevelWasLoaded and RevertPlayer both clear it.
        isChangedPlayer = true;
    }

    /// <summary>
    /// Watches only the skill step: panelOfSkill is null until removeBaseAttackStep sets it, so
    /// skillAdvanced0 being hidden during the attack step does not trigger this. If that button
    /// goes inactive in the hierarchy while its arrow exists, the buttons are restored as in
    /// removeOneMissionStep, the arrow is destroyed and the tutorial ends.
    /// </summary>
    private void Update()
    {
        if (!DHBattleSkillButtons.skillAdvanced0.cachedObj.activeInHierarchy && (this.panelOfSkill != null))
        {
            DHBattleSkillButtons.skillAdvanced0.cachedObj.SetActive(true);
            DHBattleSkillButtons.skillAdvanced1.cachedObj.SetActive(true);
            DHBattleSkillButtons.skillAdvanced2.cachedObj.SetActive(true);
            DHBattleSkillButtons.skillAdvanced3.cachedObj.SetActive(true);
            DHBattleUIPotionBtn.Self.cachedObj.SetActive(true);
            UnityEngine.Object.Destroy(this.panelOfSkill);
            UnityEngine.Object.Destroy(base.gameObject);
        }
    }

    /// <summary>
    /// Undoes ChangePlayer. The flag is cleared before UpdatePlayerData, so the take-off records in
    /// cachedPlayer are not held back by it. After that, MaxNormalAttack is restored, advanced
    /// actions are cleared and an appear effect plays at the player's transform. cachedPlayer stays
    /// null until the next ChangePlayer.
    /// </summary>
    public static void RevertPlayer()
    {
        isChangedPlayer = false;
        DHMain.playerFunction.UpdatePlayerData(cachedPlayer);
        DHMain.playerFunction.MaxNormalAttack = cachedMaxNormalAttack;
        DHMain.playerFunction.ClearAllAdvancedAction();
        DHSpecialEffect.AddNewSpecialEffect(SpecialEffectType.eAppear, DHMain.playerFunction.transform, Vector3.zero, false);
        cachedPlayer = null;
    }
}

/*
 * Runs a skill-learning tutorial. begin opens the skill button, then plays a new-button effect
 * prefab over the fold toggle; when the effect finishes, the root is shown and step1 starts. The
 * steps highlight the fold button, the skill button, the first skill, and the improve button, then
 * wait while the player equips the first skill into one of four slots, and end on the back button,
 * after which the task manager is told the step is done. The static instance and curStep link the
 * nested step classes, and Update polls curStep.running() every frame. Each create() finds its
 * target UI and returns null when it is missing.
 */
using UnityEngine;
using System.Collections.Generic;


public class DHTutorial04 : DHTutorialBase {

    /// <summary>
    /// Set in Start; the nested steps reach maskCtrl, curStep and the transform used for warnings
    /// through it.
    /// </summary>
    public static DHTutorial04 instance;
    void Start()
    {
        base.Start();

        instance = this;        
    }

    void Update()
    {
        // Polling waits for both a live step and a set instance, since every step reads instance.
        if (curStep != null && instance != null)
        {
            curStep.running();
        }
    }

    #region StepFunction

    public override void begin()
    {
        // The skill button is opened before base.begin and before the battle hall lookup, so it is
        // opened even if the lookup below fails.
        DHBattleHallUI.shared().OpenSkillBtn();

        base.begin();

        DHBattleHallUI uis = FindObjectOfType(typeof(DHBattleHallUI)) as DHBattleHallUI;
        if (uis != null)
        {
            if (uis.foldBtn.isChecked)
            {
                uis.foldBtn.isChecked = false;
            }
        }
        else
        {
            // Without a battle hall UI no effect plays and no step is started, so the tutorial
            // stays idle.
            return;
        }

        // The effect prefab is parented to the tutorial with zero local position and unit scale,
        // so it lays out in the tutorial's own space.
        GameObject newFoldBtn = (GameObject)Instantiate(Resources.Load("Prefabs/ui/tutorials/Panel_NewFoldBtn"));        
        newFoldBtn.transform.parent = this.transform;
        newFoldBtn.transform.localPosition = Vector3.zero;
        newFoldBtn.transform.localScale = Vector3.one;

        DHTutorialNewFoldBtnEffect delegateEffect = newFoldBtn.GetComponent<DHTutorialNewFoldBtnEffect>();                
        // The effect's completion is wired straight to delegateDialogPanel, which shows the root
        // and creates step1.
        delegateEffect.onFinished += delegateDialogPanel;
        // The fold button's world position is converted into this tutorial's local space, so the
        // effect lands on the real button.
        delegateEffect.StartEffect(Localization.instance.Get("Task_System_New_FoldBtn_Skill"), "btn_skill", transform.InverseTransformPoint(uis.foldBtn.transform.position));
    }

    /// <summary>
    /// Opens a one-line NPC dialog and registers delegateDialogPanel for the
    /// "DelegateDialogFinished" message, so closing the dialog starts step1. int.Parse throws if
    /// the localized head-photo text is not an integer.
    /// </summary>
    void delegateNewFoldBtnFinished()  
    {

        Messenger.AddListener("DelegateDialogFinished", delegateDialogPanel);

        List<Cmd.Talk> talks = new List<Cmd.Talk>();
        Cmd.Talk talk = new Cmd.Talk();
        talk.headPhoto = int.Parse(Localization.instance.Get("Task_System_Default_Npc_Headphoto"));
        talk.name = Localization.instance.Get("Task_System_Default_Npc_Name");
        talk.msg = Localization.instance.Get("Task_Tutorial_Learn_Skill_Dialog_00");
        talks.Add(talk);
        DHDialogPanel.openTaskDialog(talks, false);
    }

    void delegateDialogPanel()
    {
        root.gameObject.SetActive(true);
        curStep = step1.create();
    }

    private class step1 : TutorialStepOneCollider
    {
        private step1()
        {
        }

        /// <summary>
        /// Highlights the fold button with an 85 by 85 pixel mask hole; next() goes on to the skill
        /// button.
        /// </summary>
        public static step1 create()
        {
            step1 ret = new step1();

            DHBattleHallUI uis = FindObjectOfType(typeof(DHBattleHallUI)) as DHBattleHallUI;
            if (uis != null)
            {
                GameObject tempArrowObj;
                currentShowTutorial.GetArrowObjBy(currentShowTutorial.m_TipsType[0], currentShowTutorial.m_TipsKey[0], out tempArrowObj);
                ret.Set(uis.foldBtn.gameObject, tempArrowObj, true);

                if (instance.maskCtrl != null)
                {
                    instance.DisableMaskTexture(true);
                    instance.maskCtrl.SetMaskByWorldPosAndPixelSize(uis.foldBtn.gameObject.transform.position, 85, 85);
                }
            }
            else
            {
                return null;
            }

            ret.enter();

            return ret;
        }

        // next step
        public override void next()
        {
            instance.curStep = step2.create();
        }
    }

    private class step2 : TutorialStepOneCollider
    {
        private step2()
        {

        }

        /// <summary>
        /// Highlights the skill button with a 100 by 100 pixel mask hole. It advances only through
        /// polling in running(), since next() is empty.
        /// </summary>
        public static step2 create()
        {
            step2 ret = new step2();

            DHBattleHallUI uis = FindObjectOfType(typeof(DHBattleHallUI)) as DHBattleHallUI;
            if (uis != null)
            {
                GameObject tempArrowObj;
                currentShowTutorial.GetArrowObjBy(currentShowTutorial.m_TipsType[1], currentShowTutorial.m_TipsKey[1], out tempArrowObj);
                ret.Set(uis.skillBtn.gameObject, tempArrowObj, true);

                if (instance.maskCtrl != null)
                {
                    instance.DisableMaskTexture(true);
                    instance.maskCtrl.SetMaskByWorldPosAndPixelSize(uis.skillBtn.gameObject.transform.position, 100, 100);
                }
            }
            else
            {
                return null;
            }

            ret.enter();

            return ret;
        }

        // Update
        public override void running()
        {
            // The skill window must be reported and its controller must exist in the scene,
            // because step3.create needs that controller.
            if (HallWindowMain.m_staBagInWitchWindow == HallWindowMain.E_BagWindow.E_BAG_SKILL)
            {
                DHSkillWindowController uis = FindObjectOfType(typeof(DHSkillWindowController)) as DHSkillWindowController;
                if (uis != null)
                {
                    instance.curStep = step3.create();
                }
            }
        }

        // next step
        public override void next()
        {
        }
    }

    private class step3 : TutorialStepOneCollider
    {
        private step3()
        {

        }

        bool isEndError = false;

        /// <summary>
        /// Points the arrow at the first skill. A click on it leads through next() to the
        /// improve-button step.
        /// </summary>
        public static step3 create()
        {
            step3 ret = new step3();

            DHSkillWindowController uis = FindObjectOfType(typeof(DHSkillWindowController)) as DHSkillWindowController;
            if (uis != null)
            {
                GameObject tempArrowObj;
                currentShowTutorial.GetArrowObjBy(currentShowTutorial.m_TipsType[2], currentShowTutorial.m_TipsKey[2], out tempArrowObj);
                ret.Set(uis.firstSkill.gameObject, tempArrowObj, true);
            }
            else
            {
                return null;
            }

            ret.enter();

            return ret;
        }

        // Update
        public override void running()
        {
            ResetContent();
        }

        // next step
        public override void next()
        {
            instance.curStep = step4.create();
        }
    }

    private class step4 : TutorialStepOneCollider
    {
        private step4()
        {

        }

        bool isNeedAutoNext = false;

        public static step4 create()
        {
            step4 ret = new step4();

            DHSkillWindowController uis = FindObjectOfType(typeof(DHSkillWindowController)) as DHSkillWindowController;
            if (uis != null)
            {
                // A disabled improve-button collider means the skill cannot be improved right now.
                // A warning built from todayRemain is shown, and the step returns without enter(),
                // so no arrow is set.
                if (!uis.m_improveButton.gameObject.collider.enabled)
                {
                    DHUtils.showHallWarning(instance.transform, new Vector3(0f, 0f, -50f), string.Format(Localization.instance.Get("Task_Tutorial_Learn_Skill_Tips_99"), DHSocialUnionListItemCtr.todayRemain), Color.black, 2.5f, null);
                    // running() sees this flag on the first frame and calls next() at once, which
                    // skips to step5.
                    ret.isNeedAutoNext = true;
                    return ret;
                }

                GameObject tempArrowObj;
                currentShowTutorial.GetArrowObjBy(currentShowTutorial.m_TipsType[3], currentShowTutorial.m_TipsKey[3], out tempArrowObj);
                ret.Set(uis.m_improveButton.gameObject, tempArrowObj, true);
            }
            else
            {
                return null;
            }

            ret.enter();

            return ret;
        }

        // Update
        public override void running()
        {
            if (isNeedAutoNext)
            {
                next();
            }
        }

        // next step
        public override void next()
        {
            instance.curStep = step5.create();
        }
    }

    private class step5 : TutorialStepOneCollider
    {
        private DHSkillWindowController uis;
        private bool isFinished = false;      
        protected BoxCollider boxColliderOfBtn2;
        protected float z_ButtonCollider2;
        private step5()
        {

        }
        public Vector3 beginPos;
        public Vector3 endPos;
        private GameObject dragEffectObj;

        /// <summary>
        /// Points the arrow at the first skill without the mask. It then pulls all four skill
        /// slots' colliders forward in z, 100 units in front of the tutorial's own z, so drops onto
        /// the slots hit them ahead of the tutorial overlay.
        /// </summary>
        public static step5 create()
        {
            step5 ret = new step5();

            DHSkillWindowController uis = FindObjectOfType(typeof(DHSkillWindowController)) as DHSkillWindowController;
            ret.uis = uis;
            if (uis != null)
            {
                GameObject tempArrowObj;
                currentShowTutorial.GetArrowObjBy(currentShowTutorial.m_TipsType[4], currentShowTutorial.m_TipsKey[4], out tempArrowObj);
                ret.Set( uis.firstSkill.gameObject, tempArrowObj, false);

                if (instance != null)
                {
                }
            }
            else
            {
                return null;
            }

            if (uis != null)
            {
                GameObject iconBtn2 = null;
                // The slot count of four is fixed here and in running(). z_ButtonCollider2 ends up
                // holding the fourth slot's original z, and running() writes that one value back
                // to all four.
                for (int i = 0; i < 4; ++i)
                {
                    ret.boxColliderOfBtn2 = uis.m_slots[i].gameObject.collider as BoxCollider;
                
                    ret.z_ButtonCollider2 = ret.boxColliderOfBtn2.center.z;
                    ret.boxColliderOfBtn2.center = new Vector3(ret.boxColliderOfBtn2.center.x, ret.boxColliderOfBtn2.center.y, currentShowTutorial.transform.localPosition.z - 100f);
                }
            }
            else
            {
                return null;
            }

            ret.enter();

            return ret;
        }

        // Update
        public override void running()
        {
            // isFinished makes the collider restore and the exit happen once, on the first frame
            // any slot reports an equipped skill.
            if (uis != null && !isFinished)
            {
                for (int i = 0; i < 4; ++i)
                {
                    if (uis.m_slots[i].gameObject != null && uis.m_slots[i].SkillItemCtrl != null)
                    {
                        if (uis.m_slots[i].SkillItemCtrl.Equiped)
                        {
                            isFinished = true;

                            for (int j = 0; j < 4; ++j)
                            {
                                BoxCollider coll = uis.m_slots[j].gameObject.collider as BoxCollider;
                                if (coll != null)
                                {
                                    coll.center = new Vector3(coll.center.x, coll.center.y, z_ButtonCollider2);
                                }
                            }

                            // The step is exited once the collider z values are restored.
                            base.exit();
                            break;
                        }
                    }
                }
            }
        }

        // next step
        public override void next()
        {
            // Step6 is created here, when next() runs.
            instance.curStep = step6.create();
        }
    }

    private class step6 : TutorialStepOneCollider
    {
        private step6()
        {

        }

        /// <summary>
        /// Highlights the back button. Its next() unchecks the fold toggle, ends the tutorial and
        /// reports the task step done, the same way DHTutorial03's last step does.
        /// </summary>
        public static step6 create()
        {
            step6 ret = new step6();

            DHOtherPanelBackBtn backBtn = FindObjectOfType(typeof(DHOtherPanelBackBtn)) as DHOtherPanelBackBtn;
            if (backBtn != null)
            {
                GameObject tempArrowObj;
                currentShowTutorial.GetArrowObjBy(currentShowTutorial.m_TipsType[5], currentShowTutorial.m_TipsKey[5], out tempArrowObj);
                ret.Set(backBtn.gameObject, tempArrowObj, true);
            }
            else
            {
                return null;
            }

            ret.enter();

            return ret;
        }

        // next step
        public override void next()
        {
            DHBattleHallUI uis = FindObjectOfType(typeof(DHBattleHallUI)) as DHBattleHallUI;
            if (uis != null)
            {
                if (uis.foldBtn.isChecked)
                {
                    uis.foldBtn.isChecked = false;
                }
            }

            // end() runs before the task manager is told the step is done.
            end();
            DHTaskManager.delegateCurrentStepDone();
        }
    }

    #endregion
}

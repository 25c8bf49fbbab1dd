/*
 * Introduces the forge button and walks the player through putting items into synthesis and
 * running a super synthesis, then back out. begin opens the forge button, unchecks the fold button
 * and plays the new-button effect. Here the effect's onFinished is wired to
 * delegateNewFoldBtnFinished, which reports the task step done and destroys this object.
 * delegateDialogPanel creates step1 and unsubscribes from "DelegateDialogFinished". Steps 1 to 8
 * each find their target, use arrow entry step number minus one, and store the next step into
 * instance.curStep, while Update polls curStep.running every frame.
 */
using Cmd;
using System.Collections.Generic;
using UnityEngine;

public class DHTutorial07 : DHTutorialBase
{
    /// <summary>
    /// Assigned only in Start; nested steps advance through it.
    /// </summary>
    public static DHTutorial07 instance;

    public DHTutorial07()
    { }

    void Start()
    {
        base.Start();
        instance = this;//初始化实例对象为当前引导对象
    }

    void Update()
    {
        if (curStep != null)
        {
            curStep.running();
        }
    }

    public override void begin()
    {
        // The forge button is opened before the chain begins, so step2 can point at forgeBtn.
        DHBattleHallUI.shared().OpenForgeBtn();

        base.begin();
        DHBattleHallUI battleHall = FindObjectOfType(typeof(DHBattleHallUI)) as DHBattleHallUI;

        if (battleHall != null && battleHall.foldBtn.isChecked)
        {
            battleHall.foldBtn.isChecked = false;
        }

        // As in DHTutorial06, the effect panel sits under this object at local origin and unit
        // scale, with the fold button's position mapped into local space.
        GameObject obj = Instantiate(Resources.Load("Prefabs/ui/tutorials/Panel_NewFoldBtn")) as GameObject;
        obj.transform.parent = transform;
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localScale = Vector3.one;

        DHTutorialNewFoldBtnEffect effect = obj.GetComponent<DHTutorialNewFoldBtnEffect>();
        // Finishing the effect completes the task step rather than starting step1.
        effect.onFinished += new Callback(delegateNewFoldBtnFinished);
        effect.StartEffect(Localization.instance.Get("Task_System_New_FoldBtn_Forge"), "btn_forge", transform.InverseTransformPoint(battleHall.foldBtn.transform.position));
    }

    void delegateNewFoldBtnFinished()
    {
        DHTaskManager.delegateCurrentStepDone();
        Destroy(instance.gameObject);
    }

    /// <summary>
    /// Starts the step chain and unsubscribes so a repeated "DelegateDialogFinished" message cannot
    /// create step1 again.
    /// </summary>
    void delegateDialogPanel()
    {
        //显示对话信息框
        root.gameObject.SetActive(true);
        curStep = step1.create();
        Messenger.RemoveListener("DelegateDialogFinished", delegateDialogPanel);
    }

    class step1 : TutorialStepOneCollider
    {

        private step1()
        {

        }
        public static step1 create()
        {
            step1 step = new step1();
            DHBattleHallUI Finder = FindObjectOfType(typeof(DHBattleHallUI)) as DHBattleHallUI;
            if (Finder != null)
            {
                GameObject arrow;
                currentShowTutorial.GetArrowObjBy(currentShowTutorial.m_TipsType[0], currentShowTutorial.m_TipsKey[0], out arrow);

                // Highlights the fold button with arrow entry 0.
                step.Set(Finder.foldBtn.gameObject, arrow, true);
            }
            else
            {
                return null;
            }
            step.enter();
            return step;
        }

        public override void next()
        {
            instance.curStep = step2.create();
        }
    }
    class step2 : TutorialStepOneCollider
    {
        private step2()
        {

        }
        public static step2 create()
        {
            step2 step = new step2();
            DHBattleHallUI Finder = FindObjectOfType(typeof(DHBattleHallUI)) as DHBattleHallUI;
            if (Finder != null)
            {
                GameObject arrow;
                currentShowTutorial.GetArrowObjBy(currentShowTutorial.m_TipsType[1], currentShowTutorial.m_TipsKey[1], out arrow);

                // Points at the forge button with arrow entry 1.
                step.Set(Finder.forgeBtn.gameObject, arrow, true);
            }
            else
            {
                return null;
            }
            step.enter();
            return step;
        }

        public override void next()
        {
            instance.curStep = step3.create();
        }
    }

    class step3 : TutorialStepOneCollider
    {

        private step3()
        {

        }
        public static step3 create()
        {
            step3 step = new step3();
            DHUIBagPanel Finder = FindObjectOfType(typeof(DHUIBagPanel)) as DHUIBagPanel;

            if (Finder != null)
            {
                GameObject arrow;
                currentShowTutorial.GetArrowObjBy(currentShowTutorial.m_TipsType[2], currentShowTutorial.m_TipsKey[2], out arrow);
                int page = 0;

                // page receives the bag page that holds the returned item, and the bag panel
                // switches to that page so the target is on screen.
                step.Set(Finder.GetFirstImproveItem(out page), arrow,true);
                Finder.SetCurrentPage(page);
            }
            else
            {
                return null;
            }
            step.enter();
            return step;
        }

        /// <summary>
        /// Calls ResetContent on every frame while this step is current.
        /// </summary>
        public override void running()
        {
            ResetContent();
        }

        public override void next()
        {
            instance.curStep = step4.create();
        }
    }

    /// <summary>
    /// Points at the tips panel's put-into-synthesis button with arrow entry 3. If tips is null the
    /// step is entered without a target and still returned.
    /// </summary>
    class step4 : TutorialStepOneCollider
    {
        private step4()
        {

        }
        public static step4 create()
        {
            step4 step = new step4();
            DHTipsControl Finder = FindObjectOfType(typeof(DHTipsControl)) as DHTipsControl;
            DHItemAttrShow tips = Finder.m_ItemAttrViewPanel.GetComponent<DHItemAttrShow>();
            if (tips != null)
            {
                GameObject arrow;
                currentShowTutorial.GetArrowObjBy(currentShowTutorial.m_TipsType[3], currentShowTutorial.m_TipsKey[3], out arrow);

                step.Set(tips.m_putIntoSynthesisEqBtnObj, arrow, true);
            }

            step.enter();
            return step;
        }

        public override void next()
        {
            instance.curStep = step5.create();
        }
    }

    /// <summary>
    /// Same item search and page switch as step3, but with arrow entry 4.
    /// </summary>
    class step5 : TutorialStepOneCollider
    {
        private step5()
        {

        }
        public static step5 create()
        {
            step5 step = new step5();
            DHUIBagPanel Finder = FindObjectOfType(typeof(DHUIBagPanel)) as DHUIBagPanel;
            if (Finder != null)
            {
                GameObject arrow;
                currentShowTutorial.GetArrowObjBy(currentShowTutorial.m_TipsType[4], currentShowTutorial.m_TipsKey[4], out arrow);
                int page = 0;

                step.Set(Finder.GetFirstImproveItem(out page), arrow, true);
                Finder.SetCurrentPage(page);
            }
            else
            {
                return null;
            }
            step.enter();
            return step;
        }

        public override void running()
        {
            ResetContent();
        }

        public override void next()
        {
            instance.curStep = step6.create();
        }
    }
    /// <summary>
    /// Same button as step4, with arrow entry 5, and the same handling when tips is null.
    /// </summary>
    class step6 : TutorialStepOneCollider
    {
        private step6()
        {

        }
        public static step6 create()
        {
            step6 step = new step6();
            DHTipsControl Finder = FindObjectOfType(typeof(DHTipsControl)) as DHTipsControl;
            DHItemAttrShow tips = Finder.m_ItemAttrViewPanel.GetComponent<DHItemAttrShow>();
            if (tips != null)
            {
                GameObject arrow;
                currentShowTutorial.GetArrowObjBy(currentShowTutorial.m_TipsType[5], currentShowTutorial.m_TipsKey[5], out arrow);

                step.Set(tips.m_putIntoSynthesisEqBtnObj, arrow, true);
            }

            step.enter();
            return step;
        }

        public override void next()
        {
            instance.curStep = step7.create();
        }
    }
    /// <summary>
    /// Points at the synthesis window's super synthesis button with arrow entry 6. The step is
    /// entered and returned even when the window is missing.
    /// </summary>
    class step7 : TutorialStepOneCollider
    {
        private step7()
        {

        }
        public static step7 create()
        {
            step7 step = new step7();
            DHSynthesisWindow Finder = FindObjectOfType(typeof(DHSynthesisWindow)) as DHSynthesisWindow;
            if (Finder != null)
            {
                GameObject arrow;
                currentShowTutorial.GetArrowObjBy(currentShowTutorial.m_TipsType[6], currentShowTutorial.m_TipsKey[6], out arrow);

                step.Set(Finder.mSuperSynthesisEqBtnObj, arrow, true);
            }
            step.enter();
            return step;
        }

        public override void next()
        {
            instance.curStep = step8.create();

        }
    }
    /// <summary>
    /// Last step, on the back button with arrow entry 7, so both tip arrays need at least eight
    /// entries.
    /// </summary>
    class step8 : TutorialStepOneCollider
    {
        private step8()
        {

        }
        public static step8 create()
        {
            step8 step = new step8();
            DHOtherPanelBackBtn Finder = FindObjectOfType(typeof(DHOtherPanelBackBtn)) as DHOtherPanelBackBtn;
            if (Finder != null)
            {
                GameObject arrow;
                currentShowTutorial.GetArrowObjBy(currentShowTutorial.m_TipsType[7], currentShowTutorial.m_TipsKey[7], out arrow);

                step.Set(Finder.gameObject, arrow, true);
            }
            else
            {
                return null;
            }
            step.enter();
            return step;
        }

        /// <summary>
        /// Queues a one-line dialog from the default NPC, then ends the tutorial; unlike
        /// DHTutorial06, it does not call delegateCurrentStepDone here.
        /// </summary>
        public override void next()
        {
            //引导结束
            List<Talk> talkLst = new List<Talk>();

            Talk talk = new Talk();
            // int.Parse throws a FormatException if the localized head photo text is not an
            // integer.
            talk.headPhoto = (int.Parse(Localization.instance.Get("Task_System_Default_Npc_Headphoto")));
            talk.name = Localization.instance.Get("Task_System_Default_Npc_Name");
            talk.msg = Localization.instance.Get("Task_Tutorial_forge_Dialog_01");
            talkLst.Add(talk);

            DHDialogPanel.openTaskDialog(talkLst, true);

            end();
        }
    }

}

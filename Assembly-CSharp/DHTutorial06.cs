/*
 * Guides the player from the hall's fold button to the improve button, into improving an equipped
 * item, and out through the back button. begin opens the improve button and plays a new-button
 * effect from a prefab. When that effect finishes, delegateDialogPanel shows the root and creates
 * step1. Update calls curStep.running every frame, and steps 2, 3 and 5 advance from that polling
 * by watching window state rather than waiting for next. Each step factory finds its target, takes
 * one arrow entry from m_TipsType and m_TipsKey, and stores the following step into
 * DHTutorial06.instance.curStep; a null factory result leaves curStep null and polling stops.
 */
using Cmd;
using UnityEngine;

public class DHTutorial06 : DHTutorialBase
{
    /// <summary>
    /// Assigned in both Start and begin; nested steps reach curStep through it.
    /// </summary>
    public static DHTutorial06 instance;

    public DHTutorial06()
    { }

    void Start()
    {
        base.Start();
        instance = this;//初始化实例对象为当前引导对象
    }

    void Update()
    {
        // Polling drives the steps whose next is empty or that react to UI state; when curStep is
        // null nothing runs.
        if (curStep != null)
        {
            curStep.running();
        }
    }

    public override void begin()
    {
        // The improve button is opened before the chain starts, so step2 can later find
        // improveBtn.
        DHBattleHallUI.shared().OpenImproveBtn();
        base.begin();
        instance = this;

        DHBattleHallUI battleHall = FindObjectOfType(typeof(DHBattleHallUI)) as DHBattleHallUI;

        // Forces the fold button to unchecked so step1 starts from that state.
        if(battleHall != null && battleHall.foldBtn.isChecked)
        {
            battleHall.foldBtn.isChecked = false;
        }

        // The effect panel is parented here at local origin with unit scale, so it works in this
        // transform's space; for the same reason the fold button's world position is converted
        // with InverseTransformPoint.
        GameObject obj = Instantiate(Resources.Load("Prefabs/ui/tutorials/Panel_NewFoldBtn")) as GameObject;
        obj.transform.parent = transform;
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localScale = Vector3.one;
        DHTutorialNewFoldBtnEffect effect = obj.GetComponent<DHTutorialNewFoldBtnEffect>();
        // Finishing the effect shows the dialog root and creates step1.
        effect.onFinished += new Callback(delegateDialogPanel);       
      
        effect.StartEffect(Localization.instance.Get("Task_System_New_FoldBtn_Improve"), "btn_improve", transform.InverseTransformPoint(battleHall.foldBtn.transform.position));
    }

    /// <summary>
    /// Reports the current task step done and destroys this tutorial object.
    /// </summary>
    void delegateNewFoldBtnFinished()
    {
        DHTaskManager.delegateCurrentStepDone();
        Destroy(instance.gameObject);
    }

    void delegateDialogPanel()
    {
        //显示对话信息框
        root.gameObject.SetActive(true);
        curStep = step1.create();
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

                step.Set(Finder.foldBtn.gameObject, arrow, true);

                // When a mask controller exists, the mask texture is disabled and the mask is cut
                // around the fold button at 85 by 85 pixels; step2 does the same at 100 by 100 for
                // the improve button.
                if(DHTutorial06.instance.maskCtrl != null)
                {
                    DHTutorial06.instance.DisableMaskTexture(true);
                    DHTutorial06.instance.maskCtrl.SetMaskByWorldPosAndPixelSize(Finder.foldBtn.gameObject.transform.position,85,85);
                }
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
            DHTutorial06.instance.curStep = step2.create();
        }
    }
    class step2 : TutorialStepOneCollider
    {
        /// <summary>
        /// Counts frames spent in the improvement bag window before moving on.
        /// </summary>
        private int delayCount = 0;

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

                step.Set(Finder.improveBtn.gameObject, arrow, true);

                if (DHTutorial06.instance.maskCtrl != null)
                {
                    DHTutorial06.instance.DisableMaskTexture(true);
                    DHTutorial06.instance.maskCtrl.SetMaskByWorldPosAndPixelSize(Finder.improveBtn.gameObject.transform.position,100,100);
                }
            }
            else
            {
                return null;
            }
            step.enter();
            return step;
        }

        /// <summary>
        /// Advances only while the bag window reports the improvement window: delayCount goes 0, 1,
        /// 2, 3 over three such frames, and step3 is created on the fourth. The count is not reset
        /// if the window changes in between.
        /// </summary>
        public override void running()
        {
            if (HallWindowMain.m_staBagInWitchWindow == HallWindowMain.E_BagWindow.E_BAG_IMPROVEMENT)
            {
                if (delayCount == 3)
                {
                    DHTutorial06.instance.curStep = step3.create();
                }
                else
                {
                    delayCount++;
                }
            }
        }

        /// <summary>
        /// Empty, so clicking the improve button does not advance; running does.
        /// </summary>
        public override void next()
        {
        }
    }
    /// <summary>
    /// Points at the object named "BagCheckbox" with arrow entry 6; its next does nothing.
    /// </summary>
    class step22 : TutorialStepOneCollider
    {
        private step22()
        {
            
        }
        public static step22 create()
        {
            step22 step = new step22();
            GameObject obj = GameObject.Find("BagCheckbox");
            if (obj != null)
            {
                GameObject arrow;
                currentShowTutorial.GetArrowObjBy(currentShowTutorial.m_TipsType[6], currentShowTutorial.m_TipsKey[6], out arrow);

                step.Set(obj, arrow, true);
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

        }
    }
    class step3 : TutorialStepOneCollider
    {
        //自动跳过这一步
        bool isEndWhenBegin = false;
        /// <summary>
        /// Improvement slot watched in running; an item in it means the player has already put the
        /// weapon in.
        /// </summary>
        DHImprovementSlotItem imprSlotCS;
        /// <summary>
        /// Equipment slot locked by this step and released in exit.
        /// </summary>
        DHUIItemSlot weaponSlot;

        private step3()
        {
        }
        public static step3 create()
        {
            step3 step = new step3();

            DHBagWindowCharPanel bagChar = FindObjectOfType(typeof(DHBagWindowCharPanel)) as DHBagWindowCharPanel;
            if (bagChar == null)
            {
                return null;
            }

            // Looks up the equipment slot with id 1. When it is missing or empty, the step is
            // still entered but flagged to jump to step6 on its first running call.
            DHUIItemSlot slot = bagChar.FindEquipItem(1);

            if (slot != null && slot.Item != null)
            {

                GameObject arrow;
                currentShowTutorial.GetArrowObjBy(currentShowTutorial.m_TipsType[2], currentShowTutorial.m_TipsKey[2], out arrow);

                // Locking the slot and disabling double-click hold the item in place while the
                // step runs; exit restores both.
                step.Set(slot.gameObject, arrow, false);
                step.weaponSlot = slot;
                step.weaponSlot.m_lock = true;
                step.weaponSlot.m_canDoubleClick = false;
                // Requires DHImprovementWindow.mImprWindowSelf to be set at this point.
                step.imprSlotCS = DHImprovementWindow.mImprWindowSelf.mImprSlotCS;


            }
            else
            {
                step.isEndWhenBegin = true;
            }
            step.enter();
            return step;
        }

        /// <summary>
        /// Checked every frame in priority order: the skip flag goes to step6, an open item tips
        /// panel goes to step4, and an item in the improvement slot goes to step5. Each branch
        /// calls exit before replacing curStep, so the slot lock is released.
        /// </summary>
        public override void running()
        {
            ResetContent();

            if (isEndWhenBegin)
            {
                exit();
                DHTutorial06.instance.curStep = step6.create();
                return;
            }


            if (!DHTipsControl.Self.panelIsHiden)
            {
                //当装备详细面板弹出的时候，进入下一步
                exit();
                DHTutorial06.instance.curStep = step4.create();
                return;
            }

            if (imprSlotCS != null && imprSlotCS.Item != null)
            {
                //强化面板放入装备了
                exit();
                DHTutorial06.instance.curStep = step5.create();
                return;
            }
        }

        /// <summary>
        /// weaponSlot is null on the skip path, so nothing is restored then.
        /// </summary>
        public override void exit()
        {
            if (weaponSlot != null)
            {
                weaponSlot.m_lock = false;
                weaponSlot.m_canDoubleClick = true;
            }

            base.exit();            
        }
    }
    class step4 : TutorialStepOneCollider
    {
        private step4()
        {
            
        }
        public static step4 create()
        {
            step4 step = new step4();
            // If the tips view is null the step is entered without a target and still returned,
            // unlike the factories that return null.
            DHItemAttrShow tips = DHTipsControl.Self.ItemAttrViewShow;
            if (tips != null)
            {
                
                GameObject arrow;
                currentShowTutorial.GetArrowObjBy(currentShowTutorial.m_TipsType[3], currentShowTutorial.m_TipsKey[3], out arrow);

                // Points at the tips panel's put-into-improve button with arrow entry 3.
                step.Set(tips.m_putIntoImproveBtnObj, arrow, true);
            }

            step.enter();
            return step;
        }     

        public override void next()
        {
            DHTutorial06.instance.curStep = step5.create();
        }
    }

    class step5 : TutorialStepOneCollider
    {

        /// <summary>
        /// Slot taken from the improve window; running watches it to decide when to finish.
        /// </summary>
        private DHImprovementSlotItem improveSlot;

        private step5()
        {
            
        }
        public static step5 create()
        {
            step5 step = new step5();
            DHImprovementWindow improveWindow = FindObjectOfType(typeof(DHImprovementWindow)) as DHImprovementWindow;
            if (improveWindow != null)
            {
                step.improveSlot = improveWindow.mImprSlotCS;
                GameObject arrow;
                currentShowTutorial.GetArrowObjBy(currentShowTutorial.m_TipsType[4], currentShowTutorial.m_TipsKey[4], out arrow);

                // Points at the normal improve button with arrow entry 4.
                step.Set(improveWindow.mNormalImprBtnObj, arrow, true);
            }
            else
            {
                return null;
            }
            step.enter();
            return step;
        }

        /// <summary>
        /// Moves to step6 once the slot is gone or its item reaches max level; next also leads to
        /// step6.
        /// </summary>
        public override void running()
        {
            //强化已满，或者强化面板无装备则进行下一步
            if (improveSlot == null || improveSlot.mIsMaxLv)
            {
                exit();
                DHTutorial06.instance.curStep = step6.create();
            }
        }


        public override void exit()
        {
            base.exit();
        }

        public override void next()
        {
            DHTutorial06.instance.curStep = step6.create();
        }
    }
    class step6 : TutorialStepOneCollider
    {
        private step6()
        {
            
        }
        public static step6 create()
        {
            step6 step = new step6();
            DHOtherPanelBackBtn Finder = FindObjectOfType(typeof(DHOtherPanelBackBtn)) as DHOtherPanelBackBtn;
            if (Finder != null)
            {
                GameObject arrow;
                currentShowTutorial.GetArrowObjBy(currentShowTutorial.m_TipsType[5], currentShowTutorial.m_TipsKey[5], out arrow);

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
        /// end runs before the task manager is told the step is done.
        /// </summary>
        public override void next()
        {
            //引导结束
            end();
            DHTaskManager.delegateCurrentStepDone();

        }

    }

}

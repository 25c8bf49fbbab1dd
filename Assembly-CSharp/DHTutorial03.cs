/*
 * Runs a guided tutorial. It goes from the battle hall's fold button into the bag, through viewing
 * and identifying an unidentified item, then equipping an item into the character panel's weapon
 * slot, and back out. DHTutorial03 keeps one live step in curStep, and Update calls that step's
 * running() every frame. Each nested step class builds itself through a static create(): it finds
 * its target UI object, attaches the arrow chosen by index from m_TipsType/m_TipsKey, and calls
 * enter(). A step advances either through next() after its highlighted control is clicked, or by
 * polling UI state in running() and replacing instance.curStep.
 */
using UnityEngine;

public class DHTutorial03 : DHTutorialBase {

    /// <summary>
    /// Static handle that the nested step classes use to reach maskCtrl, DisableMaskTexture and
    /// curStep; whichever DHTutorial03 ran Start last is the one they drive.
    /// </summary>
    public static DHTutorial03 instance;

    public DHTutorial03() {
		
	}

    public override void Start()
    { 
        base.Start();
        // The root is hidden here and shown again at once by delegateDialogPanel below, so after
        // Start it is active with step1 in place.
        root.gameObject.SetActive(false);
        // Must be set before delegateDialogPanel, because step1.create reads instance.maskCtrl.
        instance = this;

        delegateDialogPanel();
    }

    private void Update()
    {
        // curStep is null when a step's create() could not find its target UI; in that case
        // nothing is polled.
        if (curStep != null)
        {
            curStep.running();
        }
    }

    #region StepFunction

    /// <summary>
    /// Clears the mask texture and unchecks the battle hall's fold toggle, so the first step's
    /// highlighted click on that toggle starts from a known state.
    /// </summary>
    public override void begin()
    {
        base.begin();

        // The mask is only switched back on by a step's create() when it sets the cut-out around
        // its target.
        DisableMaskTexture(false);

        DHBattleHallUI battleHallUI = FindObjectOfType(typeof(DHBattleHallUI)) as DHBattleHallUI;
        if (battleHallUI != null)
        {
            if (battleHallUI.foldBtn.isChecked)
            {
                battleHallUI.foldBtn.isChecked = false;
            }
        }
    }

    private void delegateDialogPanel()
    {   
        // Makes the tutorial root visible and starts the sequence at step1.
        root.gameObject.SetActive(true);

        curStep = step1.create();
    }

    /// <summary>
    /// Highlights the battle hall's fold button, with the mask cut out around it. A click clears
    /// the mask, and next() moves on to step2.
    /// </summary>
    private class step1 : TutorialStepOneCollider
    {
        private step1()
        {
        }

        public static step1 create()
        {
            step1 ret = new step1();

            DHBattleHallUI battleHallUI = FindObjectOfType(typeof(DHBattleHallUI)) as DHBattleHallUI;
            if (battleHallUI != null)
            {
                GameObject tempArrowObj;
                // Step1 uses index 0 of the paired m_TipsType/m_TipsKey arrays; the later steps
                // use 1, 2, 3 and 4, with step21 and step3 both using 2.
                currentShowTutorial.GetArrowObjBy(currentShowTutorial.m_TipsType[0], currentShowTutorial.m_TipsKey[0], out tempArrowObj);
                ret.Set(battleHallUI.foldBtn.gameObject, tempArrowObj, true);

                if (instance.maskCtrl != null)
                {
                    instance.DisableMaskTexture(true);
                    // Centres an 85 by 85 pixel mask hole on the fold button's world position.
                    instance.maskCtrl.SetMaskByWorldPosAndPixelSize(battleHallUI.foldBtn.gameObject.transform.position, 85, 85);
                }
            }
            else
            {
                // Returning null leaves curStep null, so no later step is reached from here.
                return null;
            }

            ret.enter();

            return ret;
        }

        public override void OnClick(GameObject go)
        {
            if (instance.maskCtrl != null)
            {
                // The mask is turned off before base handling runs, so it does not stay over the
                // fold button once the next step takes over.
                instance.DisableMaskTexture(false);
            }
            base.OnClick(go);
        }

        // next step
        public override void next()
        {
            // Step2's create() sets its own mask, so the mask is back on as soon as this runs.
            instance.curStep = step2.create();
        }
    }

    /// <summary>
    /// 点击背包
    /// </summary>
    private class step2 : TutorialStepOneCollider
    {
        private step2()
        {

        }

        /// <summary>
        /// Highlights the bag button with a 100 by 100 pixel mask hole. The click itself does not
        /// advance the tutorial; running() does.
        /// </summary>
        public static step2 create()
        {
            step2 ret = new step2();

            DHBattleHallUI battleHallUI = FindObjectOfType(typeof(DHBattleHallUI)) as DHBattleHallUI;
            if (battleHallUI != null)
            {
                GameObject tempArrowObj;
                currentShowTutorial.GetArrowObjBy(currentShowTutorial.m_TipsType[1], currentShowTutorial.m_TipsKey[1], out tempArrowObj);
                ret.Set(battleHallUI.bagBtn.gameObject, tempArrowObj, true);

                if (instance.maskCtrl != null)
                {
                    instance.DisableMaskTexture(true);
                    instance.maskCtrl.SetMaskByWorldPosAndPixelSize(battleHallUI.bagBtn.gameObject.transform.position, 100, 100);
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
            //点击背包
            if (HallWindowMain.m_staBagInWitchWindow == HallWindowMain.E_BagWindow.E_BAG_CHARACTER)
            {
                // Advances only once the shared bag-window state reports the character page. This
                // is polled every frame, because next() is empty.
                instance.curStep = step21.create();
            }
        }

        public override void OnClick(GameObject go)
        {
            if (instance.maskCtrl != null)
            {
                instance.DisableMaskTexture(false);
            }
            base.OnClick(go);
        }

        // next step
        public override void next()
        {
        }
    }

    /// <summary>
    /// 提示查看装备
    /// </summary>
    private class step21 : TutorialStepOneCollider
    {
        private step21()
        {

        }

        private bool isEndWhenBegin = false;
        private DHUIBagSlot equipSlot;
        private UIDraggablePanel dragPanel;

        /// <summary>
        /// Points the arrow at the first unidentified bag item and switches to that item's page. It
        /// locks the slot against dragging and double-click, and flattens the scroll panel's scale
        /// so the item stays put. If no such item exists, the step is marked to end at once.
        /// </summary>
        public static step21 create()
        {
            step21 ret = new step21();
            DHUIBagPanel dhBagPanel = FindObjectOfType(typeof(DHUIBagPanel)) as DHUIBagPanel;
            if (dhBagPanel != null)
            {
                int pageIndex = 0;
                // pageIndex is filled with the page holding the returned item, so SetCurrentPage
                // can make that item visible.
                GameObject first = dhBagPanel.GetFirstUnidentifyItem(out pageIndex);
                if (first != null)
                {
                    GameObject tempArrowObj;
                    currentShowTutorial.GetArrowObjBy(currentShowTutorial.m_TipsType[2], currentShowTutorial.m_TipsKey[2], out tempArrowObj);
                    ret.Set(first, tempArrowObj, false);
                    dhBagPanel.SetCurrentPage(pageIndex);

                    //防止被拖拽
                    ret.equipSlot = first.GetComponent<DHUIBagSlot>();
                    ret.equipSlot.m_lock = true;       
                    ret.equipSlot.m_canDoubleClick = false;                    

                    ret.dragPanel = NGUITools.FindInParents<UIDraggablePanel>(first);
                    // A zero drag scale stops the panel from moving under the player's finger
                    // while the arrow points at the item.
                    ret.dragPanel.scale = Vector3.zero;
                }
                else 
                {
                    ret.isEndWhenBegin = true;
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
            // ResetContent is called every frame, before the exit checks.
            ResetContent();

            // With nothing to identify, the tutorial skips straight to the equip part (step3).
            if (isEndWhenBegin)
            {
                exit();
                instance.curStep = step3.create();
            }
            // The item attribute panel opening means the player tapped the item, so the tutorial
            // follows that same slot into step22.
            if (DHTipsControl.Self.m_ItemAttrViewPanel.activeSelf)
            {
                exit();
                instance.curStep = step22.create(equipSlot);
                return;
            }
        }

        /// <summary>
        /// Undoes what create() did: it unlocks the slot, re-enables double-click and restores drag
        /// scrolling.
        /// </summary>
        public override void exit()
        {
            if (equipSlot != null)
            {
                equipSlot.m_lock = false;
                equipSlot.m_canDoubleClick = true;
            }
            if (dragPanel != null)
            {
                // The drag scale is set to a fixed (1, 0, 0), not to a saved value, so afterwards
                // the panel scrolls on x only.
                dragPanel.scale = new Vector3(1.0f, 0.0f, 0.0f);
            }
            ResetColliderZDefault();

            base.exit();
        }
    }

    /// <summary>
    /// 鉴定已经查看的装备
    /// </summary>
    private class step22 : TutorialStepOneCollider
    {
        private DHUIBagSlot equipSlot;

        private step22()
        {

        }

        /// <summary>
        /// Points the arrow at the identify button inside the attribute panel. The tip key is a
        /// fixed string, while the type comes from index 3. The slot passed in from step21 is kept
        /// so its item can be watched.
        /// </summary>
        public static step22 create(DHUIBagSlot equipSlot)
        {
            step22 ret = new step22();

            DHTipsControl control = FindObjectOfType(typeof(DHTipsControl)) as DHTipsControl;
            DHItemAttrShow itemAttrShow = control.m_ItemAttrViewPanel.GetComponent<DHItemAttrShow>();
            // When the attribute panel lacks DHItemAttrShow, no target is set, but enter() still
            // runs.
            if (itemAttrShow != null)
            {
                GameObject tempArrowObj;
                currentShowTutorial.GetArrowObjBy(currentShowTutorial.m_TipsType[3], "Task_Tutorial_Equip_Weapon_05", out tempArrowObj);
                ret.Set(itemAttrShow.m_identifyBtnObj, tempArrowObj, false);

            }

            ret.equipSlot = equipSlot;

            ret.enter();

            return ret;
        }

        // Update
        public override void running()
        {
            ResetContent();

            if (equipSlot != null)
            {
                // Moves on once the watched slot still holds an item and that item no longer
                // counts as unidentified, i.e. identification went through.
                if (equipSlot.Item != null && !DHBagUtils.ItemIsUnidentified(equipSlot))
                {                    
                    exit();
                    instance.curStep = step3.create();
                }
            }
        }

        public override void next()
        {
        }

        public override void exit()
        {
            ResetColliderZDefault();

            base.exit();
        }
    }

    /// <summary>
    /// 点击装备
    /// </summary>
    private class step3 : TutorialStepOneCollider
    {
        private bool isEndWhenBegin = false;
        private DHUIItemSlot weaponSlot;
        private DHUIBagSlot equipSlot;
        private UIDraggablePanel dragPanel;

        private step3()
        {

        }

        /// <summary>
        /// Mirrors step21, but looks for the first item that can improve gear and also looks up
        /// equipment slot 1 as the weapon slot. Finishing it depends on the attribute panel
        /// opening, or on that slot becoming filled.
        /// </summary>
        public static step3 create()
        {
            step3 ret = new step3();
            DHUIBagPanel dhBagPanel = FindObjectOfType(typeof(DHUIBagPanel)) as DHUIBagPanel;
            if (dhBagPanel != null)
            {
                int pageIndex = 0;
                GameObject first = dhBagPanel.GetFirstImproveItem(out pageIndex);
                
                if (first != null)
                {
                    GameObject tempArrowObj;
                    currentShowTutorial.GetArrowObjBy(currentShowTutorial.m_TipsType[2], currentShowTutorial.m_TipsKey[2], out tempArrowObj);
                    ret.Set(first, tempArrowObj, false);
                    dhBagPanel.SetCurrentPage(pageIndex);

                    //防止被拖拽
                    ret.equipSlot = first.GetComponent<DHUIBagSlot>();
                    ret.equipSlot.m_lock = true;
                    ret.equipSlot.m_canDoubleClick = false;

                    ret.dragPanel = NGUITools.FindInParents<UIDraggablePanel>(first);
                    ret.dragPanel.scale = Vector3.zero;
                    
                    // WeaponSlot
                    ret.weaponSlot = DHBagWindowCharPanel.mStaCharPanelSelf.FindEquipItem(1);
                }
                else
                {
                    ret.isEndWhenBegin = true;                    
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
            ResetContent();

            // When no improving item was found, the tutorial jumps to the exit prompt (step5).
            if (isEndWhenBegin)
            {
                exit();
                instance.curStep = step5.create();
            }
            // This check comes before the weapon check, so tapping the item leads to the equip
            // prompt (step4) even if a weapon is already worn.
            if (DHTipsControl.Self.m_ItemAttrViewPanel.activeSelf)
            {
                exit();
                instance.curStep = step4.create();
                return;
            }
            // Equipping by another route, with slot 1 now filled, skips the equip prompt and goes
            // to the exit prompt.
            if (weaponSlot != null && weaponSlot.Item != null)
            {
                exit();
                instance.curStep = step5.create();
                return;
            }
        }

        public override void exit()
        {
            if (equipSlot != null)
            {
                equipSlot.m_lock = false;
                equipSlot.m_canDoubleClick = true;
            }
            if (dragPanel != null)
            {
                dragPanel.scale = new Vector3(1.0f, 0.0f, 0.0f);
            }
            ResetColliderZDefault();

            base.exit();
        }
    }

    /// <summary>
    /// 提示穿戴装备
    /// </summary>
    private class step4 : TutorialStepOneCollider
    {
        private DHUIItemSlot weaponSlot;
        private DHItemAttrShow attrShow;

        bool mTipsOver = false;

        private step4()
        {

        }

        /// <summary>
        /// Points the arrow at the equip button of the open attribute panel and keeps the weapon
        /// slot to poll.
        /// </summary>
        public static step4 create()
        {
            step4 ret = new step4();
            DHTipsControl control = FindObjectOfType(typeof(DHTipsControl)) as DHTipsControl;
            ret.attrShow = control.m_ItemAttrViewPanel.GetComponent<DHItemAttrShow>();
            ret.weaponSlot = DHBagWindowCharPanel.mStaCharPanelSelf.FindEquipItem(1);
            if (ret.attrShow != null)
            {
                GameObject tempArrowObj;
                currentShowTutorial.GetArrowObjBy(currentShowTutorial.m_TipsType[3], currentShowTutorial.m_TipsKey[3], out tempArrowObj);
                ret.Set(ret.attrShow.m_equipBtnObj, tempArrowObj, false);
            }

            ret.enter();

            return ret;
        }

        // Update
        public override void running()
        {
            // Closing the attribute panel without equipping clears the arrow once; mTipsOver stops
            // a repeat. The step stays current, so the weapon check below still advances later.
            if (!attrShow.gameObject.activeSelf && !mTipsOver)
            {
                mTipsOver = true;
                exit();
            }
            // A filled weapon slot, however the player got there, leads to the exit prompt.
            if (weaponSlot != null && weaponSlot.Item != null)
            {
                exit();
                instance.curStep = step5.create();
                return;
            }
        }

        public override void next()
        {
        }

        public override void exit()
        {
            ResetColliderZDefault();

            base.exit();
        }
    }

    /// <summary>
    /// 提示退出
    /// </summary>
    private class step5 : TutorialStepOneCollider
    {
        private step5()
        {

        }

        /// <summary>
        /// Highlights the back button. Its next() finishes the whole tutorial.
        /// </summary>
        public static step5 create()
        {
            step5 ret = new step5();

            DHOtherPanelBackBtn backBtn = FindObjectOfType(typeof(DHOtherPanelBackBtn)) as DHOtherPanelBackBtn;
            if (backBtn != null)
            {
                GameObject tempArrowObj;
                currentShowTutorial.GetArrowObjBy(currentShowTutorial.m_TipsType[4], currentShowTutorial.m_TipsKey[4], out tempArrowObj);
                ret.Set(backBtn.gameObject, tempArrowObj, true);
            }

            ret.enter();

            return ret;
        }

        // next step
        public override void next()
        {
            // The fold toggle is left unchecked before the tutorial ends, as begin() also does at
            // the start.
            DHBattleHallUI uis = FindObjectOfType(typeof(DHBattleHallUI)) as DHBattleHallUI;
            if (uis != null)
            {
                if (uis.foldBtn.isChecked)
                {
                    uis.foldBtn.isChecked = false;
                }
            }

            end();
            // Tells the task manager that this tutorial's task step is complete, after end() has
            // closed the tutorial.
            DHTaskManager.delegateCurrentStepDone();
        }
    }

    #endregion
}

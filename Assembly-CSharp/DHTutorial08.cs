/*
 * Runs a chain of pet tutorial steps. Each nested step finds one UI object, pins a tip panel onto
 * it and waits for it to be clicked. The click handling comes from TutorialStepOneCollider:
 * OnClick unhooks itself and calls exit, which hides the tip and calls next half a second later.
 * Each next here builds the following step and stores it in instance.curStep. The order is fold
 * button, bag button, first pet egg, hatch button, query confirm, pet model, first pet, equip
 * button, back button, then an NPC dialog and end. A create that cannot find its target returns
 * null, which empties curStep and stops the chain.
 */
using UnityEngine;
using Cmd;
using System.Collections.Generic;

public class DHTutorial08 : DHTutorialBase
{
    private class step1 : TutorialStepOneCollider
    {
        private step1() { }

        public static step1 create()
        {
            step1 ret = new step1();

            // FindObjectOfType yields null when no hall UI exists, and create then returns null
            // instead of a step.
            DHBattleHallUI dhBattleHallUI = FindObjectOfType(typeof(DHBattleHallUI)) as DHBattleHallUI;
            if (dhBattleHallUI != null)
            {
                GameObject content = null;
                currentShowTutorial.GetArrowObjBy(currentShowTutorial.m_TipsType[0], currentShowTutorial.m_TipsKey[0], out content);
                // Set takes the fold button as the click target and moves the new tip onto its
                // x,y. It uses tip entry 0 because this is the first step.
                ret.Set(dhBattleHallUI.foldBtn.gameObject, content);
            }
            else
            {
                return null;
            }

            // enter must follow Set, because it shows the panel and moves the collider that Set
            // stored.
            ret.enter();
            return ret;
        }

        public override void next()
        {
            // Runs from the 0.5 s timer that exit started after the fold button was clicked.
            instance.curStep = step2.create();
        }
    }

    private class step2 : TutorialStepOneCollider
    {
        private step2() { }

        public static step2 create()
        {
            step2 ret = new step2();
            
            DHBattleHallUI dhBattleHallUI = FindObjectOfType(typeof(DHBattleHallUI)) as DHBattleHallUI;
            if (dhBattleHallUI != null)
            {
                GameObject content = null;
                currentShowTutorial.GetArrowObjBy(currentShowTutorial.m_TipsType[1], currentShowTutorial.m_TipsKey[1], out content);
                ret.Set(dhBattleHallUI.bagBtn.gameObject, content);
            }
            else
            {
                return null;
            }

            ret.enter();
            return ret;
        }

        public override void next()
        {
            instance.curStep = step3.create();
        }
    }

    private class step3 : TutorialStepOneCollider
    {
        private step3() { }

        public static step3 create()
        {
            step3 ret = new step3();
            
            DHUIBagPanel dhBagPanel = FindObjectOfType(typeof(DHUIBagPanel)) as DHUIBagPanel;
            if (dhBagPanel != null)
            {
                GameObject content = null;
                currentShowTutorial.GetArrowObjBy(currentShowTutorial.m_TipsType[2], currentShowTutorial.m_TipsKey[2], out content);

                // If the bag panel returns no egg item, Set stores nothing. No click handler is
                // then attached, so the chain cannot advance past this step.
                ret.Set(dhBagPanel.GetFirstPetEggItem(), content);
            }
            else
            {
                return null;
            }

            ret.enter();
            return ret;
        }

        public override void next()
        {
            instance.curStep = step4.create();
        }
    }

    private class step4 : TutorialStepOneCollider
    {
        private step4() { }

        public static step4 create()
        {
            step4 ret = new step4();

            DHTipsControl dHTipsControl = FindObjectOfType(typeof(DHTipsControl)) as DHTipsControl;
            // Needs a DHTipsControl in the scene, because its item attribute panel supplies the
            // hatch-cost button.
            DHItemAttrShow dHItemAttrShow = dHTipsControl.m_ItemAttrViewPanel.GetComponent<DHItemAttrShow>();
            if (dHItemAttrShow != null)
            {
                GameObject content = null;
                currentShowTutorial.GetArrowObjBy(currentShowTutorial.m_TipsType[3], currentShowTutorial.m_TipsKey[3], out content);

                ret.Set(dHItemAttrShow.m_costHatchBtnObj, content);
            }

            // This step is entered and returned even when no DHItemAttrShow was found, and it then
            // has no click target.
            ret.enter();
            return ret;
        }

        public override void next()
        {
            instance.curStep = step5.create();
        }
    }

    private class step5 : TutorialStepOneCollider
    {
        private step5() { }

        public static step5 create()
        {
            step5 ret = new step5();

            // The dialog's confirm button is located through its own parent camera, and its
            // position is carried into the tutorial camera's space.
            QueryWindow querryWin = FindObjectOfType(typeof(QueryWindow)) as QueryWindow;
            if (querryWin != null)
            {
                // With close and cancel not clickable, confirm is the only one of the dialog's
                // three buttons that still responds.
                querryWin.m_closeBtn.collider.enabled = false;
                querryWin.m_cancelBtn.collider.enabled = false;

                Camera uiCamera_tutorial = NGUITools.FindInParents<Camera>(instance.gameObject);
                Camera uiCamera_querry = NGUITools.FindInParents<Camera>(querryWin.gameObject);
                uiCamera_querry.near = -20.0f;

                // Converts world to screen with the dialog camera, then screen to world with the
                // tutorial camera. For example, a button drawn at pixel (400, 300) maps to the
                // tutorial camera's world point under that pixel.
                Vector3 buttonPosInQuerryUITools = uiCamera_querry.WorldToScreenPoint(querryWin.m_confirmBtn2.transform.position);
                Vector3 toTutorialUITools = uiCamera_tutorial.ScreenToWorldPoint(buttonPosInQuerryUITools);

                // The empty collider object under the tutorial serves as the anchor position for
                // the tip below.
                GameObject tempConfimBtn = new GameObject("tempConfimBtn");
                tempConfimBtn.AddComponent<BoxCollider>();
                tempConfimBtn.transform.parent = instance.transform;
                tempConfimBtn.transform.position = new Vector3(toTutorialUITools.x, toTutorialUITools.y, 0);

                // These fields are filled by hand instead of through Set, so OnClick and the
                // collider depth changes act on the real confirm button.
                ret.btn = querryWin.m_confirmBtn2.gameObject;
                ret.boxColliderOfBtn = ret.btn.collider as BoxCollider;
                ret.z_ButtonCollider = ret.boxColliderOfBtn.center.z;

                UIEventListener.Get(ret.btn).onClick += ret.OnClick;

                GameObject content = null;
                currentShowTutorial.GetArrowObjBy(currentShowTutorial.m_TipsType[4], currentShowTutorial.m_TipsKey[4], out content);
                ret.panelOfContent = content;
                // The tip goes to the anchor's x,y, and its world z is lowered by 100, for example
                // from 5 to -95.
                ret.panelOfContent.transform.position = new Vector3(tempConfimBtn.transform.position.x, tempConfimBtn.transform.position.y, ret.panelOfContent.transform.position.z - 100);
            }
            else
            {
                return null;
            }
            

            ret.enter();
            return ret;
        }

        public override void next()
        {
            instance.curStep = step55.create();
        }
    }

    private class step55 : TutorialStepOneCollider
    {
        private step55() { }

        public static step55 create()
        {
            step55 ret = new step55();
            
            // Looks for an active object named exactly "pet". If there is none, the chain stops
            // here.
            GameObject petModel = GameObject.Find("pet");
            if (petModel != null)
            {
                GameObject content = null;
                currentShowTutorial.GetArrowObjBy(currentShowTutorial.m_TipsType[5], currentShowTutorial.m_TipsKey[5], out content);

                ret.Set(petModel, content);
            }
            else
            {
                return null;
            }

            ret.enter();
            return ret;
        }

        public override void next()
        {
            instance.curStep = step6.create();
        }
    }

    private class step6 : TutorialStepOneCollider
    {
        private step6() { }

        public static step6 create()
        {
            step6 ret = new step6();

            DHUIBagPanel dhBagPanel = FindObjectOfType(typeof(DHUIBagPanel)) as DHUIBagPanel;
            if (dhBagPanel != null)
            {
                GameObject content = null;
                currentShowTutorial.GetArrowObjBy(currentShowTutorial.m_TipsType[6], currentShowTutorial.m_TipsKey[6], out content);

                ret.Set(dhBagPanel.GetFirstPetItem(), content);
            }

            // As in step4, the step is entered even when no bag panel exists, and it then has no
            // click target.
            ret.enter();
            return ret;
        }

        public override void next()
        {
            instance.curStep = step7.create();
        }
    }

    private class step7 : TutorialStepOneCollider
    {
        private step7() { }

        public static step7 create()
        {
            step7 ret = new step7();

            DHTipsControl dHTipsControl = FindObjectOfType(typeof(DHTipsControl)) as DHTipsControl;
            // Same lookup as step4, but this time the equip button is the target.
            DHItemAttrShow dHItemAttrShow = dHTipsControl.m_ItemAttrViewPanel.GetComponent<DHItemAttrShow>();
            if (dHItemAttrShow != null)
            {
                GameObject content = null;
                currentShowTutorial.GetArrowObjBy(currentShowTutorial.m_TipsType[7], currentShowTutorial.m_TipsKey[7], out content);

                ret.Set(dHItemAttrShow.m_equipBtnObj, content);
            }

            ret.enter();
            return ret;
        }

        public override void next()
        {
            instance.curStep = step8.create();
        }
    }

    private class step8 : TutorialStepOneCollider
    {
        private step8() { }

        public static step8 create()
        {
            step8 ret = new step8();
            
            DHOtherPanelBackBtn panelBackBtn = FindObjectOfType(typeof(DHOtherPanelBackBtn)) as DHOtherPanelBackBtn;
            if (panelBackBtn != null)
            {
                GameObject content = null;
                currentShowTutorial.GetArrowObjBy(currentShowTutorial.m_TipsType[8], currentShowTutorial.m_TipsKey[8], out content);

                ret.Set(panelBackBtn.gameObject, content);
            }
            else
            {
                return null;
            }

            ret.enter();
            return ret;
        }

        public override void next()
        {
			List<Talk> npcTalkContent = new List<Talk>();
            Talk talk = new Talk();
            // The localized head photo value must parse as an integer. Otherwise int.Parse throws,
            // the dialog never opens and end is never reached.
            talk.headPhoto = int.Parse(Localization.instance.Get("Task_System_Default_Npc_Headphoto"));
            talk.name = Localization.instance.Get("Task_System_Default_Npc_Name");
            talk.msg = Localization.instance.Get("Task_Tutorial_pet_Dialog_01");
            npcTalkContent.Add(talk);
            DHDialogPanel.openTaskDialog(npcTalkContent, true);

            // end hides the tutorial root and destroys the current tutorial object immediately.
            end();
        }
    }


    private void Start()
    {
        // base.Start registers this object as currentShowTutorial and caches the mask, and the
        // nested steps then reach it through instance.
        base.Start();
        instance = this;

        // Reports the task step done, and this object is destroyed at the end of the frame, so no
        // nested step is started from Start.
        DHTaskManager.delegateCurrentStepDone();
        Destroy(this.gameObject);
    }

    private void Update()
    {

    }
 

    public static DHTutorial08 instance;
    public override void begin()
    {
        base.begin();
    }

    /// <summary>
    /// Starts the chain by showing the root and creating step1. It then unsubscribes from
    /// DelegateDialogFinished so that a later message cannot start the chain again.
    /// </summary>
    private void delegateDialogPanel()
    {
        root.gameObject.SetActive(true);
        curStep = step1.create();

        Messenger.RemoveListener("DelegateDialogFinished", delegateDialogPanel);
    }
}

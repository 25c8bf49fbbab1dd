/*
 * Points the player at the return-to-town button during battle, using a single
 * TutorialStepOneCollider step. begin does nothing outside battle scenes. In battle it shows the
 * root and creates step1, whose running is called by Update every frame. A click on the button
 * leads, through exit's half-second timer, to next, which returns to the hall and destroys this
 * object.
 */
using UnityEngine;

public class DHTutorialBackTown : DHTutorialBase
{
    public static DHTutorialBackTown instance;

    private void Start()
    {
        // Start does not call base.Start. It registers this object directly and reports the task
        // step done at once.
        currentShowTutorial = this;

        instance = this;
        DHTaskManager.delegateCurrentStepDone();
    }

    private void Update()
    {
        if (curStep != null)
        {
            curStep.running();
        }
        
    }
   

    public override void begin()
    {
        if (DHMain.currentSceneType != DHSceneType.eBattle)
            return;
        currentShowTutorial = this;

        root.gameObject.SetActive(true);
        curStep = step1.create();
    }

    private class step1 : TutorialStepOneCollider
    {
        private step1() { }

        public static step1 create()
        {
            step1 ret = new step1();

            if (DHBackToTown.Self != null)
            {
                GameObject content = null;
                currentShowTutorial.GetArrowObjBy(currentShowTutorial.m_TipsType[0], currentShowTutorial.m_TipsKey[0], out content);
                ret.Set(DHBackToTown.Self.gameObject, content);

                DHBackToTown.Self.ActiveBtn();

                UICamera.releaseCurrentTouch();
            }
            else
            {
                return null;
            }

            ret.enter();
            return ret;
        }

        public override void running()
        {
            // Each frame the tip is first snapped back onto the button and then raised by 40 local
            // units. Because the snap resets it, the offset does not add up, and the tip stays 40
            // above instead of climbing.
            ResetContent();
            if (panelOfContent != null)
                panelOfContent.transform.localPosition = new Vector3(panelOfContent.transform.localPosition.x, panelOfContent.transform.localPosition.y + 40, panelOfContent.transform.localPosition.z);
            
        }
        public override void next()
        {
            BattleWindowMain.Self.BackToHall();
            Destroy(instance.gameObject);
        }
    }
}

/*
 * Points at the first NPC step position of the current main task with a world-space arrow. begin
 * makes this the shown tutorial and builds step1; Start sets the static instance and, if a step
 * already exists, calls next, which reports the task step done and destroys the guide object.
 */
using UnityEngine;
using DHScripts;
using static Cmd.MissionInfo;

// 结点: 传送阵-指引
public class DHTutorialGuidePortal : DHTutorialBase
{
    public static DHTutorialGuidePortal instance;

    void Start()
    {
        currentShowTutorial = this;
        instance = this;
        if (curStep != null) curStep.next();
    }

    public override void begin()
    {
        currentShowTutorial = this;
        curStep = step1.create();
    }

    private class step1 : TutorialStepOneCollider
    {
        private step1() { }

        public static step1 create()
        {
            step1 ret = new step1();
            MissionStep int1 = DHTaskManager.GetCurrentMainTaskStep();
            // Without NPC steps no arrow is made, but the step is still entered.
            if (int1 != null && int1.npc != null && int1.npc.steps != null && int1.npc.steps.Count > 0)
            {
                // The 2D step position maps to world x and z at height 1, under the scene root.
                GameObject arrowTip = DHUtils.NewArrowTipAt(new Vector3(int1.npc.steps[0].pos.x, 1, int1.npc.steps[0].pos.y),
                                DHScene.GetGameObject().transform, TutorialArrowType.top, Localization.GetValue("Task_Tutorial_Special_Tip_Guide_Position"));
                // Scaled to 0.01 because the UI arrow is placed in world space.
                arrowTip.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
                arrowTip.gameObject.layer = LayerMask.NameToLayer("edges");//重置layer 突破strip hud的层级限制
            }
            ret.enter();
            return ret;
        }

        public override void next()
        {
            // Reports the task step done, then destroys the guide if an instance is set.
            DHTaskManager.delegateCurrentStepDone();
            if(instance != null)
                GameObject.Destroy(instance.gameObject);
        }
    }
}

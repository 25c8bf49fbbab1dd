/*
 * Drives a tutorial step that reveals the stall button. begin unlocks the button on the shared
 * hall UI, unchecks the fold button, then spawns a highlight effect placed over the stall button.
 * Finishing the effect reports the step done and destroys the object held in the static instance.
 */
using UnityEngine;

public class DHTutorialStallOpen : DHTutorialBase
{

    public static DHTutorialStallOpen instance;

    // Use this for initialization
    void Start()
    {
        base.Start();
        instance = this;
    }

    public override void begin()
    {
        DHBattleHallUI.shared().OpenStallBtn();
        base.begin();

        instance = this;

        DHBattleHallUI window = FindObjectOfType(typeof(DHBattleHallUI)) as DHBattleHallUI;

        if (window != null)
        {
            if (window.foldBtn.isChecked)
            {
                window.foldBtn.isChecked = false;
            }
        }
        else
        {
            return;
        }

        GameObject prefab = Instantiate(Resources.Load("Prefabs/ui/tutorials/Panel_NewFoldBtn")) as GameObject;

        prefab.transform.parent = this.transform;
        prefab.transform.localPosition = Vector3.zero;
        prefab.transform.localScale = Vector3.one;

        DHTutorialNewFoldBtnEffect effect = prefab.GetComponent<DHTutorialNewFoldBtnEffect>();
        effect.onFinished += delegateNewFoldBtnFinished;

        // Unlike the social step, this targets the stall button itself, read through shared(). Its
        // world position is converted into this transform's local space to match the effect's
        // parent.
        effect.StartEffect(Localization.instance.Get("Task_System_New_FoldBtn_Stall"), "btn_stall"
            , this.transform.InverseTransformPoint(DHBattleHallUI.shared().stallBtn.transform.position));
    }

    void delegateNewFoldBtnFinished()
    {
        DHTaskManager.delegateCurrentStepDone();
        Destroy(instance.gameObject);
    }
}

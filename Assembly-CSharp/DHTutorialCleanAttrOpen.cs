/*
 * Announces the newly opened clean-attribute button. begin unlocks it on the battle hall UI,
 * unchecks the fold button and plays a DHTutorialNewFoldBtnEffect aimed at it. When the effect
 * finishes, the task step is reported done and the object is destroyed.
 */
using UnityEngine;

public class DHTutorialCleanAttrOpen : DHTutorialBase
{
    public static DHTutorialCleanAttrOpen instance;

    void Start()
    {
        base.Start();
        instance = this;
    }

    public override void begin()
    {
        DHBattleHallUI.shared().OpenCleanAttrBtn();

        base.begin();

        instance = this;
        DHBattleHallUI ui = FindObjectOfType(typeof(DHBattleHallUI)) as DHBattleHallUI;
        if (ui != null)
        {
            if (ui.foldBtn.isChecked)
            {

                ui.foldBtn.isChecked = false;
            }
        }
        else
        {
            // Without a hall UI, no effect is played and this object never reports the step done.
            return;
        }

        GameObject obj = Instantiate(Resources.Load("Prefabs/ui/tutorials/Panel_NewFoldBtn")) as GameObject;
		obj.transform.parent = transform;
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localScale = Vector3.one;


        DHTutorialNewFoldBtnEffect newFoldBtn = obj.GetComponent<DHTutorialNewFoldBtnEffect>();
        newFoldBtn.onFinished += delegateNewFoldBtnFinished;

        // The button's world position is converted into this object's local space, because the
        // effect object is a child of this transform.
        newFoldBtn.StartEffect(Localization.instance.Get("Task_System_New_FoldBtn_CleanAtt"), "btn_clean", transform.InverseTransformPoint(DHBattleHallUI.shared().cleanAttrBtn.transform.position));
	}

    void delegateNewFoldBtnFinished()
    { 
        DHTaskManager.delegateCurrentStepDone();
		Destroy(instance.gameObject);
    }
}

/*
 * Reveals the inherit button in the hall. begin opens the button, clears the fold toggle, and
 * plays a new-button effect under this object toward the inherit button. When the effect finishes,
 * the task step is reported done and the object destroyed. Without a hall UI, begin returns right
 * after opening the button, so this object never completes the step.
 */
using UnityEngine;

public class DHTutorialInheritOpen : DHTutorialBase {
    
    public static DHTutorialInheritOpen instance;

    void Start()
    {
        base.Start();
        instance = this;
    }

    public override void begin()
    {
        DHBattleHallUI.shared().OpenInheritBtn();
        base.begin();
        instance = this;
        
        DHBattleHallUI bhud = GameObject.FindObjectOfType(typeof(DHBattleHallUI)) as DHBattleHallUI;
        if (bhud != null)
        {
            if (bhud.foldBtn.isChecked)
                bhud.foldBtn.isChecked = false;
        }
        else
        {
            return;
        }

        GameObject newFoldEffectObj = (GameObject)Instantiate(Resources.Load("Prefabs/ui/tutorials/Panel_NewFoldBtn"));
        newFoldEffectObj.transform.parent = transform;

        newFoldEffectObj.transform.localPosition = Vector3.zero;
        newFoldEffectObj.transform.localScale = Vector3.one;

        DHTutorialNewFoldBtnEffect newFoldEffect = newFoldEffectObj.GetComponent<DHTutorialNewFoldBtnEffect>();
        newFoldEffect.onFinished += delegateNewFoldBtnFinished;
        // InverseTransformPoint turns the inherit button's world position into this object's local
        // space, where the effect lives.
        newFoldEffect.StartEffect(Localization.instance.Get("Task_System_New_FoldBtn_Inherit"), "btn_inherit", transform.InverseTransformPoint(DHBattleHallUI.shared().inheritBtn.transform.position));
    }

    void delegateNewFoldBtnFinished()
    {
        DHTaskManager.delegateCurrentStepDone();
        Destroy(instance.gameObject);
    }
}

/*
 * Reveals the inlay button in the hall. begin opens it, clears the fold toggle, and plays a
 * new-button effect under this object. When the effect finishes, the task step is reported done
 * and the object destroyed. If no hall UI is found, begin returns after opening the button and the
 * step is not completed here.
 */
using UnityEngine;

public class DHTutorialInlayOpen : DHTutorialBase {

    public static DHTutorialInlayOpen instance;

    void Start()
    {
        base.Start();
        instance = this;
    }

    void Update()
    {
    }

    public override void begin()
    {
        DHBattleHallUI.shared().OpenInlayBtn();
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
        // The effect's target is the fold toggle's position, converted to this object's local
        // space.
        newFoldEffect.StartEffect(Localization.instance.Get("Task_System_New_FoldBtn_Inlay"), "btn_inlay", transform.InverseTransformPoint(bhud.foldBtn.transform.position));
    }

    void delegateNewFoldBtnFinished()
    {
        DHTaskManager.delegateCurrentStepDone();
        Destroy(instance.gameObject);
    }
}

/*
 * Opens the refining button, unchecks the hall fold button and plays the new-button effect under
 * this object, aimed at the refining button. When the effect finishes, the task step is reported
 * done and the object is removed; the button is not toggled again.
 */
using UnityEngine;

/// <summary>
/// 新功能开启：精炼
/// </summary>
public class DHTutorialRefiningOpen : DHTutorialBase {

    public static DHTutorialRefiningOpen instance;

    void Start()
    {
        base.Start();
        instance = this;
    }

    public override void begin()
    {
        // Runs before the hall UI check, so the button is opened even when begin returns early and
        // no completion is reported.
        DHBattleHallUI.shared().OpenRefiningBtn();
        base.begin();
        instance = this;

        //建立突出显示按钮
        DHBattleHallUI uis = FindObjectOfType(typeof(DHBattleHallUI)) as DHBattleHallUI;
        if (uis != null)
        {
            if (uis.foldBtn.isChecked)
            {
                uis.foldBtn.isChecked = false;
            }
        }
        else return;
        GameObject go = Instantiate(Resources.Load("Prefabs/ui/tutorials/Panel_NewFoldBtn")) as GameObject;

        go.transform.parent = transform;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;

        DHTutorialNewFoldBtnEffect effect = go.GetComponent<DHTutorialNewFoldBtnEffect>();
        effect.onFinished += delegateNewFoldBtnFinished;

        effect.StartEffect(Localization.instance.Get("Task_System_New_FoldBtn_Inherit"), "btn_refin", transform.InverseTransformPoint(DHBattleHallUI.shared().refiningBtn.transform.position));
    }

    void delegateNewFoldBtnFinished()
    {
        DHTaskManager.delegateCurrentStepDone();
        Destroy(instance.gameObject);
    }
}

/*
 * Unchecks the hall fold button, opens the PK button and plays the new-button effect under this
 * object, aimed at the PK button. When the effect finishes, the button is turned off and on again,
 * the task step is reported done and the object is removed.
 */
using UnityEngine;

/// <summary>
/// 新功能开启：比武
/// 任务步骤5
/// </summary>
public class DHTutorialPkOpen : DHTutorialBase {

    public static DHTutorialPkOpen instance;

    void Start()
    {
        base.Start();
        instance = this;
    }

    public override void begin()
    {
        base.begin();
        instance = this;

        //建立突出显示按钮
        DHBattleHallUI uis = FindObjectOfType(typeof(DHBattleHallUI)) as DHBattleHallUI;
        // Without a hall UI, begin returns before any effect is made, so the step is never
        // reported done.
        if (uis != null)
        {
            if (uis.foldBtn.isChecked)
            {
                uis.foldBtn.isChecked = false;
            }
        } else return;
        GameObject go = Instantiate(Resources.Load("Prefabs/ui/tutorials/Panel_NewFoldBtn")) as GameObject;

        go.transform.parent = transform;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;

        DHTutorialNewFoldBtnEffect effect = go.GetComponent<DHTutorialNewFoldBtnEffect>();
        effect.onFinished += delegateNewFoldBtnFinished;
        
        // 比武完全开启，重新打开，刷新状态
        DHBattleHallUI.shared().OpenPkBtn(true);

        // The target is turned into this transform's local space because the effect is parented
        // here at the local origin.
        effect.StartEffect(Localization.instance.Get("Task_System_New_FoldBtn_PK"), "btn_pk", transform.InverseTransformPoint( DHBattleHallUI.shared().pkBtn.transform.position ));
    }

    void delegateNewFoldBtnFinished()
    {
        // 关闭后再打开一次，刷新状态
        DHBattleHallUI.shared().OpenPkBtn(false);
        DHBattleHallUI.shared().OpenPkBtn(true);

        DHTaskManager.delegateCurrentStepDone();
        // Destroys the object held in the static instance, which begin set to this one.
        Destroy(instance.gameObject);
    }
}

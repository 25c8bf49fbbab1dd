/*
 * Drives a tutorial step that reveals the social button. begin unlocks the button on the shared
 * hall UI, unchecks the fold button, then spawns a highlight effect aimed at the fold button. When
 * the effect reports finished, the task manager is told the step is done and the object held in
 * the static instance is destroyed.
 */
using UnityEngine;

public class DHTutorialSocialOpen : DHTutorialBase
{

    public static DHTutorialSocialOpen instance;

    // Use this for initialization
    void Start()
    {
        base.Start();
        instance = this;
    }

    // Update is called once per frame
    void Update()
    {
    }

    public override void begin()
    {
        DHBattleHallUI.shared().OpenSocialBtn();
        base.begin();

        instance = this;

        // Without a hall window the method returns before spawning the effect, so the finished
        // handler is never subscribed from this call.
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

        // The fold button's world position is converted into this transform's local space, the
        // same space the effect was just placed in.
        effect.StartEffect(Localization.instance.Get("Task_System_New_FoldBtn_Social"), "btn_social"
            , this.transform.InverseTransformPoint(window.foldBtn.transform.position));
    }

    void delegateNewFoldBtnFinished()
    {
        DHTaskManager.delegateCurrentStepDone();
        Destroy(instance.gameObject);
    }
}

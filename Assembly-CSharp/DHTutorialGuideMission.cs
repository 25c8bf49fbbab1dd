/*
 * Guides the player along the main-task route with click prompts: an arrow on the hall's go
 * button, then prompts on the map's task item, the battle-mode single button and the target stage.
 * begin clears the hall fold toggle and starts a coroutine that makes this the shown tutorial and
 * static instance, builds step1, and one frame later reports the current step done and broadcasts
 * a close-all-windows message. Each frame, while this is the shown tutorial and a step exists,
 * Update runs the step and then finds the frontmost open panel. It creates that panel's prompt
 * when its field is null, sets that button's collider to a negative z, and resets the other stored
 * colliders to 0. A scene load or a new main step destroys the guide object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DHScripts;
using static Cmd.MissionInfo;
using Cmd;

public class DHTutorialGuideMission : DHTutorialBase
{
    /// <summary>
    /// Assigned in DelayActiveGuide before step1.create runs, because create reads instance.root
    /// and instance.maskCtrl; cleared again on scene load.
    /// </summary>
    public static DHTutorialGuideMission instance;

    /// <summary>
    /// Update builds a prompt only while its field compares equal to null, so each panel gets one
    /// prompt per guide object.
    /// </summary>
    private GameObject mapTip;
    private GameObject modeTip;
    private GameObject singleModeTip;


    /// <summary>
    /// Each holds the button its prompt points at, so that opening another panel can reset this
    /// button's collider z to 0.
    /// </summary>
    public GameObject mapCol;
    public GameObject modeCol;
    public GameObject singleModeCol;

    /// <summary>
    /// Static, so it outlives this object; step1.create builds the hall arrow only while it is
    /// null.
    /// </summary>
    public static GameObject goTip = null;
    public UITexture blackSprite;
    GameObject goBtn;

    void Awake()
    {
        // step1.create later centers the mask on this panel's world position.
        DHTaskPanel.Self.gameObject.SetActive(true);
    }

    void Start()
    {

    }

    /// <summary>
    /// Finds GoBtn lazily and moves its box collider's center to z -1, keeping x and y.
    /// </summary>
    void ResetGoColiider()
    {
        if (goBtn == null)
        {
            goBtn = GameObject.Find("GoBtn");
        }
        if (goBtn != null)
        {
            var bc = goBtn.collider as BoxCollider;
            bc.center = new Vector3(bc.center.x, bc.center.y, -1);
        }
    }
    void Update()
    {
        // Only the shown tutorial drives its step; with no step, Update returns before touching
        // any panel.
        if (DHTutorialBase.currentShowTutorial != this)
            return;
        if (curStep != null)
        {
            curStep.running();
        }
        else
        {
            return;
        }
        // Panels are checked from the deepest one out (stage panel, then battle-mode panel, then
        // the map with a current task item), so only the frontmost one is handled in a frame.
        if (DHSingleModeStagePanel.mSelf != null && DHSingleModeStagePanel.mSelf.gameObject.activeSelf)
        {
            if (singleModeTip == null)
            {
                InstanceMapWindowMain.mStaInstanceMapWindowSelf.fullBlock.transform.localPosition = new Vector3(0, 0, -650);
                // If the current target scene has no stage item, nothing is created and the lookup
                // repeats next frame.
                GameObject go = DHSingleModeStagePanel.mSelf.GetStageByID(DHTaskManager.getCurrentTargetScene());
                if (go != null)
                {
                    DHInstanceStageItem dhisf = go.GetComponent<DHInstanceStageItem>();
                    GameObject arrowground = dhisf.mStageBtnObj;
                    singleModeTip = (GameObject)Instantiate(Resources.Load("Prefabs/ui/tutorials/Panel_Tutorial_Point_Buttom_Click"));
                    singleModeTip.transform.parent = arrowground.transform.parent;
                    singleModeTip.transform.position = arrowground.transform.position;

                    // Example: a button at local (x, y, z) gets its prompt at (x, y - 20, z - 5),
                    // just below and in front of it.
                    singleModeTip.transform.localPosition = new Vector3(singleModeTip.transform.localPosition.x, singleModeTip.transform.localPosition.y - 20, singleModeTip.transform.localPosition.z - 5);
                    singleModeTip.transform.localScale = Vector3.one;
                    UILabel lbl = singleModeTip.GetComponentInChildren<UILabel>();
                    lbl.text = Localization.instance.Get("Task_Guide_Step_Tip_Map_01");

                    singleModeCol = arrowground;

                    // The stage button gets z -950 while the mode and map colliders go back to 0.
                    if (singleModeCol) DHUtils.ChangeColliderZ(singleModeCol, -950, false);
                    if (modeCol) DHUtils.ChangeColliderZ(modeCol, 0, true);
                    DHUtils.ChangeColliderZ(mapCol, 0, true);
                }
            }
            // The map prompt stays hidden while a sub-panel covers the map and is shown again by
            // the last branch.
            if (mapTip != null)
            {
                mapTip.SetActive(false);
            }
        }
        else if (DHBattleModePanel.mSelf != null && DHBattleModePanel.mSelf.gameObject.activeSelf)
        {
            if (modeTip == null)
            {
                // The block sits at -90 here and at -650 for the stage panel.
                InstanceMapWindowMain.mStaInstanceMapWindowSelf.fullBlock.transform.localPosition = new Vector3(0, 0, -90);
                GameObject go = InstanceMapWindowMain.mStaInstanceMapWindowSelf.m_singleModeBtn;
                modeTip = (GameObject)Instantiate(Resources.Load("Prefabs/ui/tutorials/Panel_Tutorial_Point_Buttom_Click"));
                modeTip.transform.parent = go.transform.parent;
                modeTip.transform.position = go.transform.position;

                modeTip.transform.localPosition = new Vector3(modeTip.transform.localPosition.x, modeTip.transform.localPosition.y + 20, modeTip.transform.localPosition.z - 5);
                modeTip.transform.localScale = Vector3.one;
                UILabel lbl = modeTip.GetComponentInChildren<UILabel>();
                lbl.text = Localization.instance.Get("Task_Guide_Step_Tip_Normal");
                modeCol = go;

                if (singleModeCol) DHUtils.ChangeColliderZ(singleModeCol, 0, true);
                if (modeCol) DHUtils.ChangeColliderZ(modeCol, -1000, false);
                if (mapCol) DHUtils.ChangeColliderZ(mapCol, 0, true);
            }
            if (mapTip != null)
            {
                mapTip.SetActive(false);
            }

        }
        else if (InstanceMapWindowMain.mStaInstanceMapWindowSelf != null && InstanceMapWindowMain.mCurrentTaskMapItem != null)
        {
            if (mapTip == null)
            {
                InstanceMapWindowMain.mStaInstanceMapWindowSelf.fullBlock.SetActive(true);
                InstanceMapWindowMain.mStaInstanceMapWindowSelf.fullBlock.transform.localPosition = new Vector3(0, 0, -90);
                // The drag component is removed from the title button before the prompt is
                // attached to it.
                DHUtils.removeWidgetAt<UIDragPanelContents>(InstanceMapWindowMain.mCurrentTaskMapItem.mTitleBtnObj.gameObject);
                GameObject go = InstanceMapWindowMain.mCurrentTaskMapItem.mTitleBtnObj.gameObject;
                mapTip = (GameObject)Instantiate(Resources.Load("Prefabs/ui/tutorials/Panel_Tutorial_Point_Buttom_Click"));
                mapTip.transform.parent = go.transform.parent;
                mapTip.transform.position = go.transform.position;

                mapTip.transform.localPosition = new Vector3(mapTip.transform.localPosition.x, mapTip.transform.localPosition.y + 20, mapTip.transform.localPosition.z - 5);
                mapTip.transform.localScale = Vector3.one;
                UILabel lbl = mapTip.GetComponentInChildren<UILabel>();
                lbl.text = Localization.instance.Get("Task_Guide_Step_Tip_Map_00");
                mapCol = go;
                if (singleModeCol) DHUtils.ChangeColliderZ(singleModeCol, 0, true);
                if (modeCol) DHUtils.ChangeColliderZ(modeCol, 0, true);
                // The map button takes the most negative z used here, -1300.
                if (mapCol) DHUtils.ChangeColliderZ(mapCol, -1300, false);
            }


            if (mapTip != null)
            {
                mapTip.SetActive(true);
            }

        }
    }

    void OnLevelWasLoaded(int level)
    {
        // Advances the current step before the guide is torn down, so any scene load ends this
        // guide.
        if (curStep != null) curStep.next();
        if (instance != null)
        {
            curStep = null;
            DestroyImmediate(instance.gameObject);
            instance = null;
        }
    }


    public override void begin()
    {
        // Caches the go button for ResetGoColiider and opens the fold toggle before the delayed
        // setup.
        goBtn = GameObject.Find("GoBtn");
        DHBattleHallUI bhud = DHBattleHallUI.shared();
        if (bhud != null && bhud.foldBtn.isChecked)
            bhud.foldBtn.isChecked = false;
        StartCoroutine(DelayActiveGuide());
    }

    IEnumerator DelayActiveGuide()
    {
        // When a new main step begins, delegateNewStepBegin removes this listener and destroys the
        // guide.
        Messenger.AddListener("DELEGATE_NAME_TASK_BEGIN_NEW_MAIN_STEP", new Callback(delegateNewStepBegin));
        Messenger.MarkAsPermanent("DELEGATE_NAME_TASK_BEGIN_NEW_MAIN_STEP");
        root.gameObject.SetActive(true);

        // An earlier guide object is destroyed before this one takes over the static instance.
        if (instance != null) DestroyImmediate(instance.gameObject);
        currentShowTutorial = this;
        instance = this;
        // create returns null when GoBtn is missing outside battle, which leaves Update idle.
        curStep = step1.create();

        // Waits one frame before reporting the step done and closing all windows.
        yield return null;
        DHTaskManager.delegateCurrentStepDone();
        Messenger.Broadcast("DELEGATE_NAME_CLOSE_ALL_WINDOW");
    }

    void delegateNewStepBegin()
    {
        Messenger.RemoveListener("DELEGATE_NAME_TASK_BEGIN_NEW_MAIN_STEP", new Callback(delegateNewStepBegin));
        if (instance != null) DestroyImmediate(instance.gameObject);
    }

    // 隐藏掩码
    void DisableRootTexture()
    {
        // Called from step1.OnClick: moves the go button's collider to z -1 and hides the black
        // overlay.
        ResetGoColiider();
        blackSprite.enabled = false;
    }



    /// <summary>
    /// Single-collider step on the hall's go button; once clicked, running keeps the main-task
    /// navigation going in town.
    /// </summary>
    private class step1 : TutorialStepOneCollider
    {
        private GameObject tip;

        private bool isGo;

        private step1() { }

        public static step1 create()
        {
            step1 ret = new step1();

            // Outside battle the arrow is built once; in battle the mask is hidden instead.
            if (goTip == null && DHMain.currentSceneType != DHSceneType.eBattle)
            {
                GameObject go = GameObject.Find("GoBtn");
                if (go == null)
                {
                    return null;
                }
                UISprite goSprit = go.GetComponentInChildren<UISprite>();
                GameObject arrowTip = DHUtils.NewArrowTipAt(goSprit.transform.position, instance.root, TutorialArrowType.bottom, Localization.instance.Get("Task_Tips_Hall_00"));
                // Arrow sits at local z -50, then is raised 20 units above the button.
                arrowTip.transform.localPosition = new Vector3(arrowTip.transform.localPosition.x, arrowTip.transform.localPosition.y, -50);
                ret.tip = arrowTip;
                goTip = arrowTip;
                arrowTip.transform.localPosition = new Vector3(arrowTip.transform.localPosition.x, arrowTip.transform.localPosition.y + 20, arrowTip.transform.localPosition.z);
                // After a portal jump, navigation stops if the new scene is not the task's target
                // scene.
                Messenger.AddListener("DELEGATE_NAME_INTO_PORTAL_SUCCESS", new Callback(ret.delegateIntoPortalSuccess));
                ret.Set(go, null, true);
                if (instance.maskCtrl != null)
                {
                    instance.DisableMaskTexture(true);
                    // Mask window of 520 by 58 pixels centered on the task panel.
                    instance.maskCtrl.SetMaskByWorldPosAndPixelSize(DHTaskPanel.Self.transform.position, 520, 58);
                }
            }
            else if (DHMain.currentSceneType == DHSceneType.eBattle)
            {
                if (instance.maskCtrl != null)
                {
                    instance.maskCtrl.gameObject.SetActive(false);
                }
            }
            ret.enter();
            return ret;
        }

        public void delegateIntoPortalSuccess()
        {
            if (DHTaskManager.getCurrentTargetScene() != DHMain.m_currentSceneInfo.sceneId)
            {
                isGo = false;
            }
        }

        public override void running()
        {
            // After the click, in town only, colliders are reset and navigation restarts whenever
            // it is off or the player is idle.
            if (isGo && DHMain.currentSceneType == DHSceneType.eTown)
            {
                ResetColliderZDefault();

                if (!DHMain.playerFunction.IsTaskNavi || DHMain.playerFunction.state == DH_CHAR_STATE.kStateIdle)
                {
                    DHMain.playerFunction.startTaskNavi(DHTaskManager.DHTaskKind.eMainTask);
                }
            }
        }

        public override void OnClick(GameObject go)
        {
            base.OnClick(go);
            if (DHTutorialGuideMission.instance != null)
            {
                instance.DisableRootTexture();
            }
            // Clicking hides the overlay, arms running's navigation, and removes the arrow.
            isGo = true;
            if (tip != null) DestroyImmediate(tip.gameObject);
        }
    }
}

/*
 * Shows pointer arrows that lead the player to a control the first few times a window opens, and
 * keeps a count of each showing in PlayerPrefs for each character. One scene component registers
 * itself as the static instance. Window code calls intoWindow or ShowHallTip, which exit the
 * current step and, while that window type's count is below its cap from GetWindowTipsMaxAmount,
 * create a nested ITutorialStep. Each step's create finds its target in the scene, places an arrow
 * prefab beside it, hooks the click, press or drag events that destroy the arrow, and calls enter
 * to raise the count. Update calls the current step's running every frame and exits the step
 * whenever a touch is active.
 */
using UnityEngine;

public class DHTutorialTipsManager : MonoBehaviour {
    /// <summary>
    /// TT_CID_ + XX
    /// </summary>
    public static string _Prefix {
        // Builds the key prefix for each character from the player's cid. Callers append a TType,
        // and C# string concatenation turns it into the enum name, so cid 42 with TType.Storage
        // gives the key TT_42_Storage. Counts are therefore kept apart for each character on the
        // same device.
        get {
            return "TT_" + DHMain.playerFunction.cid + "_";
        }
    }
    /// <summary>
    /// Window kinds that have tips. The member's name, not its number, ends up in the PlayerPrefs
    /// key. Renaming a member therefore loses its stored count, while renumbering it does not.
    /// </summary>
    public enum TType {
        HALL = 1,
        Storage = 2,
        Store = 3,
        MapMode = 4,
        SocialFriends = 555,
        SocialUnionList = 6,
        Inlay = 7,
        GemSynthesis = 8,
        StallMarket = 9,
        StallMy = 10,
        BattleSkill = 11,
    }

    /// <summary>
    /// Step that Update currently drives. intoWindow and ShowHallTip replace it, and it becomes
    /// null when a create call returns null. exit leaves it assigned, so running is still called on
    /// a step that has been exited.
    /// </summary>
    public ITutorialStep curTipCtrl;

    /// <summary>
    /// Set in Awake and cleared in OnDestroy. Every static entry point that needs the scene
    /// component returns early while it is null. If two components are alive, the last one to wake
    /// wins, and destroying either of them clears it.
    /// </summary>
    static DHTutorialTipsManager instance = null;
    /// <summary>
    /// Arrow made by HallTip. It is kept here so that a second HallTip.create returns null while
    /// the arrow exists, and so Update can destroy it in battle. Unity's overloaded null check
    /// treats it as null once it is destroyed.
    /// </summary>
    GameObject hallGoTipObject = null;
    UICamera m_camera;
    /// <summary>
    /// Finds the UICamera among this object's parents on first use and caches it. A cached camera
    /// that has been destroyed compares as null, which triggers a new lookup.
    /// </summary>
    private UICamera uiCamera
    {
        get
        {
            if (m_camera == null)
            {
                m_camera = DHUtils.FindInParents<UICamera>(gameObject);
            }
            return m_camera;
        }
    }

    /// <summary>
    /// These static counters outlive scene changes and are shared by every caller. Each one counts
    /// button presses up to the third and then resets.
    /// </summary>
    static int mClickSellNum = 0; //双击多次点击按钮
    static int mClickPutInto = 0; //双击多次点击按钮

    /// <summary>
    /// Resets the shared CommonTipStep flag each time this component is disabled, which also
    /// happens just before it is destroyed.
    /// </summary>
    void OnDisable()
    {
        CommonTipStep.isFoldBtnEmpty = true;
    }

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        instance = null;
    }


    /// <summary>
    /// running is called before touches are checked, so a step still gets one update on the frame a
    /// touch exits it. Every frame with an active touch on the UI camera calls exit again. The hall
    /// arrow is removed whenever the scene becomes a battle.
    /// </summary>
    void Update()
    {
        if (curTipCtrl != null)
        {
            curTipCtrl.running();
            
            // HallTip's exit is empty, so a touch leaves the hall arrow in place, while the other
            // steps destroy their arrows here.
            if (UICamera.touchCount > 0 && curTipCtrl != null)
            {
                curTipCtrl.exit();
            }
        }
        if (hallGoTipObject != null)
        {
            if (DHMain.currentSceneType == DHSceneType.eBattle)
            {
                GameObject.Destroy(hallGoTipObject.gameObject);
            }
        }
    }

    /// <summary>
    /// Every third call shows the store double-click hint as a fading popup and restarts the count.
    /// Calls 1 and 2 only count, call 3 shows the hint, and call 6 shows it again.
    /// </summary>
    public static void ClickSellBtn()
    {
        mClickSellNum++;
        if (mClickSellNum >= 3)
        {
            mClickSellNum = 0;
            string question = Localization.GetValue("Task_Tips_Store_DoubleClick");
            DHUtils.CreateFadeOutPopupWindow(question);
        }
    }

    /// <summary>
    /// Follows the same three-press rule as ClickSellBtn, with its own counter and the common
    /// double-click hint text.
    /// </summary>
    public static void ClickPutInBtn()
    {
        mClickPutInto++;
        if (mClickPutInto >= 3)
        {
            mClickPutInto = 0;
            string question = Localization.GetValue("Task_Tips_Common_DoubleClick");
            DHUtils.CreateFadeOutPopupWindow(question);
        }
    }

    /// <summary>
    /// 重置测试提示
    /// </summary>
    public static void resetTest()
    {
        // Sets every TType's count to zero for the current character only, because _Prefix
        // includes its cid. After this, checkIfPageContainTip returns true for every type again.
        PlayerPrefs.SetInt(_Prefix + TType.HALL, 0);
        PlayerPrefs.SetInt(_Prefix + TType.GemSynthesis, 0);
        PlayerPrefs.SetInt(_Prefix + TType.Inlay, 0);
        PlayerPrefs.SetInt(_Prefix + TType.MapMode, 0);
        PlayerPrefs.SetInt(_Prefix + TType.SocialFriends, 0);
        PlayerPrefs.SetInt(_Prefix + TType.SocialUnionList, 0);
        PlayerPrefs.SetInt(_Prefix + TType.Storage, 0);
        PlayerPrefs.SetInt(_Prefix + TType.Store, 0);
        PlayerPrefs.SetInt(_Prefix + TType.StallMarket, 0);
        PlayerPrefs.SetInt(_Prefix + TType.StallMy, 0);
        PlayerPrefs.SetInt(_Prefix + TType.BattleSkill, 0);
    }

    /// <summary>
    /// Writes a count directly. The default of 0 turns one window's tip back on, and any value at
    /// or above its cap turns it off.
    /// </summary>
    public static void setPageTipsShowedAmount(TType pType, int value = 0)
    {
        PlayerPrefs.SetInt(_Prefix + pType, value);
    }

    /// <summary>
    /// Reads the stored count, adds one and writes it back. A missing key reads as 0, so the first
    /// showing stores 1. Each step's enter calls this, so a create that returns before calling
    /// enter leaves the count unchanged.
    /// </summary>
    public static void addPageTipShowedAmount(TType pType)
    {
        int tempAmount = PlayerPrefs.GetInt(_Prefix + pType);
        PlayerPrefs.SetInt(_Prefix + pType, tempAmount + 1);
    }

    /// <summary>
    /// Reads the shown count, or 0 if the key was never written. SocialTip, UnionListTip and
    /// BattleSkillTip read it inside create, before enter raises it, to choose which of their two
    /// tips to show.
    /// </summary>
    public static int GetWindowTipsShowedAmount(TType pType)
    {
        return PlayerPrefs.GetInt(_Prefix + pType);
    }

    /// <summary>
    /// Returns true while the stored count is below the cap. For SocialFriends, whose cap is 2,
    /// counts 0 and 1 allow a tip, and count 2 blocks it until the count is reset.
    /// </summary>
    public static bool checkIfPageContainTip(TType pType)
    {
        int shownTimes = PlayerPrefs.GetInt(_Prefix + pType);
        if (shownTimes >= GetWindowTipsMaxAmount(pType))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Sets the cap for each window type. Types not listed here, such as Inlay, get the default of
    /// 1. The types capped at 2 are the ones whose create changes its tip according to the current
    /// count.
    /// </summary>
    public static int GetWindowTipsMaxAmount(TType pType)
    {
        switch (pType)
        {
            case TType.HALL:
                return 1;
            case TType.Storage:
                return 1;
            case TType.Store:
                return 1;
            case TType.MapMode:
                return 1;
            case TType.SocialFriends:
                return 2;
            case TType.SocialUnionList:
                return 2;
            case TType.GemSynthesis:
                return 1;
            case TType.StallMarket:
                return 1;
            case TType.StallMy:
                return 1;
            case TType.BattleSkill:
                return 2;
            default:
                return 1;
        }
    }

    // ===== 打开窗口, 建立 TipCtrl ==================
    public static void ShowHallTip()
    {
        // The checks run in this order: the task manager's hall condition, being in the town
        // scene, and the scene component existing. Unlike intoWindow, this method does not read
        // the hall counter itself.
        if (!DHTaskManager.checkIfTipHall())
        {
            return;
        }

        if (DHMain.currentSceneType != DHSceneType.eTown)
        {
            return;
        }

        if (instance == null)
        {
            return;
        }

        if (instance.curTipCtrl != null)
        {
            instance.curTipCtrl.exit();
        }
        // If a hall arrow already exists, create returns null and curTipCtrl is cleared. The
        // existing arrow stays and is still tracked in hallGoTipObject.
        instance.curTipCtrl = HallTip.create();
    }

    /// <summary>
    /// Called as windows open. It exits whatever step was running and then, if the type's count is
    /// under its cap, builds the matching step. When the cap has been reached, curTipCtrl keeps
    /// pointing at the step that was just exited. When create returns null, curTipCtrl becomes
    /// null.
    /// </summary>
    public static void intoWindow(TType pType)
    {
        if (instance == null)
        {
            return;
        }

        if (instance.curTipCtrl != null)
        {
            instance.curTipCtrl.exit();
        }

        switch (pType)
        {
            case TType.HALL:
                if (checkIfPageContainTip(TType.HALL))
                {
                }
                // HALL always runs checkSpecTips, whatever the hall counter holds.
                checkSpecTips();
                break;
            case TType.Storage:
                if (checkIfPageContainTip(TType.Storage))
                {
                    instance.curTipCtrl = StorageTip.create();
                }
                break;
            case TType.Store:
                if (checkIfPageContainTip(TType.Store))
                {
                    instance.curTipCtrl = StoreTip.create();
                }
                break;
            case TType.MapMode:
                if (checkIfPageContainTip(TType.MapMode))
                {
                }

                break;
            case TType.SocialFriends:
                if (checkIfPageContainTip(TType.SocialFriends))
                {
                    instance.curTipCtrl = SocialTip.create();
                }
                break;
            case TType.SocialUnionList:
                if (checkIfPageContainTip(TType.SocialUnionList))
                {
                    instance.curTipCtrl = UnionListTip.create();
                }
                break;
            case TType.GemSynthesis:
                if (checkIfPageContainTip(TType.GemSynthesis))
                {
                    instance.curTipCtrl = GemSynthesisTip.create();
                }
                break;
            case TType.StallMarket:
                if (checkIfPageContainTip(TType.StallMarket))
                {
                    instance.curTipCtrl = StallMarketTip.create();
                }
                break;
            case TType.StallMy:
                if (checkIfPageContainTip(TType.StallMy))
                {
                    instance.curTipCtrl = StallMyTip.create();
                }
                break;
            case TType.BattleSkill:
                if (checkIfPageContainTip(TType.BattleSkill))
                {
                    instance.curTipCtrl = BattleSkillTip.create();
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Exits the current step without clearing curTipCtrl, so Update keeps calling that step's
    /// running.
    /// </summary>
    public static void exit()
    {
        if (instance == null)
        {
            return;
        }

        if (instance.curTipCtrl != null)
        {
            instance.curTipCtrl.exit();
        }
    }

    /// <summary>
    /// Moves the current step on through next. StallMarketTip, StallMyTip and BattleSkillTip remove
    /// their arrow there; the other steps do nothing.
    /// </summary>
    public static void execute()
    {
        if (instance == null)
        {
            return;
        }

        if (instance.curTipCtrl != null)
        {
            instance.curTipCtrl.next();
        }
    }

    /// <summary>
    /// Adds each separate tutorial component to the manager's object when three things hold: its
    /// condition is met, it has not finished, and its Self is null. Repeated calls therefore add
    /// nothing while Self is set. The dead-improve, equipment and pet tips wait until the task
    /// manager stops asking for an auto-folding button. The inlay, forge and salvage tips wait for
    /// their feature to open.
    /// </summary>
    public static void checkSpecTips()
    {
        if (instance == null)
        {
            return;
        }

        if (!DHTaskManager.checkIfNeedAutoFoldBtn() && !DHTutorialDeadImproveTips.checkIfEnd() && DHTutorialDeadImproveTips.Self == null)
        {
            instance.gameObject.AddComponent<DHTutorialDeadImproveTips>();
        }

#region add for PVE镶嵌
        if (DHTaskManager.checkIfOpenInlay() && !DHTutorialInlayTips.checkIfEnd() && DHTutorialInlayTips.Self == null)
        {
            instance.gameObject.AddComponent<DHTutorialInlayTips>();
        }
#endregion
#region add for PVE打造
        if (DHTaskManager.checkIfOpenForge() && !DHTutorialForgeTips.checkIfEnd() && DHTutorialForgeTips.Self == null)
        {
            instance.gameObject.AddComponent<DHTutorialForgeTips>();
        }
#endregion
#region add for PVE回收
        if (DHTaskManager.checkIfOpenSalvage() && !DHTutorialRecycleTips.checkIfEnd() && DHTutorialRecycleTips.Self == null)
        {
            instance.gameObject.AddComponent<DHTutorialRecycleTips>();
        }
#endregion

        if (!DHTaskManager.checkIfNeedAutoFoldBtn() && !DHTutorialEQTips.checkIfEnd() && DHTutorialEQTips.Self == null)
        {
            instance.gameObject.AddComponent<DHTutorialEQTips>();
        }

        if (!DHTaskManager.checkIfNeedAutoFoldBtn() && !DHTutorialPetTips.checkIfEnd() && DHTutorialPetTips.Self == null)
        {
            instance.gameObject.AddComponent<DHTutorialPetTips>();
        }
    }

    /// <summary>
    /// Arrow on the hall's GoBtn. Its exit does nothing, so the arrow is removed only by a click on
    /// the button, by leaving town, or by Update when a battle starts.
    /// </summary>
    private class HallTip : ITutorialStep
    {
        GameObject tipObject;

        HallTip()
        {

        }

        /// <summary>
        /// Returns null while an earlier hall arrow still exists. If GoBtn or its sprite is
        /// missing, it returns a step with no arrow and skips enter, so the hall count does not
        /// change. Otherwise the arrow goes at the sprite's world position under GoBtn's parent,
        /// raised 20 local units, and the click handler is attached.
        /// </summary>
        public static HallTip create()
        {
            if (instance.hallGoTipObject != null)
            {
                return null;
            }

            HallTip newCtrl = new HallTip();
            // GameObject.Find only searches active objects by name, so an inactive or renamed
            // button leads to the return with no arrow.
            GameObject goBtn = GameObject.Find("GoBtn");
            UISprite uiSprite = goBtn != null ? goBtn.GetComponentInChildren<UISprite>() : null;
            if (goBtn == null || uiSprite == null)
            {
                return newCtrl;
            }
            newCtrl.tipObject = DHUtils.NewArrowTipAt(
                uiSprite.transform.position,
                goBtn.transform.parent,
                DHTutorialBase.TutorialArrowType.bottom,
                Localization.instance.Get("Task_Tips_Hall_00"));

            newCtrl.tipObject.transform.localPosition = new Vector3(newCtrl.tipObject.transform.localPosition.x,
                newCtrl.tipObject.transform.localPosition.y + 20,
                newCtrl.tipObject.transform.localPosition.z);
            // The handler stays on the button after the arrow is gone; the null check in OnClick
            // makes later clicks do nothing.
            UIEventListener.Get(goBtn).onClick += newCtrl.OnClick;

            // Shared with the manager so Update can remove the arrow in battle even after
            // curTipCtrl has moved on to another step.
            instance.hallGoTipObject = newCtrl.tipObject;

            newCtrl.enter();

            return newCtrl;
        }

        public void enter()
        {
            DHTutorialTipsManager.addPageTipShowedAmount(DHTutorialTipsManager.TType.HALL);
        }

        /// <summary>
        /// Removes the arrow once the scene is no longer town, and does nothing after the arrow is
        /// gone.
        /// </summary>
        public void running()
        {
            if (tipObject == null)
            {
                return;
            }

            if (DHMain.currentSceneType != DHSceneType.eTown)
            {
                GameObject.Destroy(tipObject.gameObject);
            }
        }

        public void exit()
        {
        }

        public void next()
        {
        }

        public void reset()
        {
        }

        void OnClick(GameObject go)
        {
            if (tipObject != null)
            {
                GameObject.Destroy(tipObject.gameObject);
            }
        }
    }

    /// <summary>
    /// Points at the first bag item with the storage hint. The arrow follows the item while the
    /// panel scrolls. A click on the item, a drag of the panel, or exit removes it.
    /// </summary>
    private class StorageTip : ITutorialStep
    {
        GameObject tipObject;
        UIDraggablePanel mDrag;

        GameObject goBtn;
        DHUIBagPanel panelCtrl;

        StorageTip()
        {

        }

        /// <summary>
        /// Returns null, without changing the count, when there is no bag panel or no first item.
        /// </summary>
        public static StorageTip create()
        {
            StorageTip newCtrl = new StorageTip();
            newCtrl.panelCtrl = GameObject.FindObjectOfType(typeof(DHUIBagPanel)) as DHUIBagPanel;
            if (newCtrl.panelCtrl == null)
            {
                return null;
            }

            GameObject targetGo = newCtrl.panelCtrl.GetFirstItem();
            if (targetGo == null)
            {
                return null;
            }
            newCtrl.goBtn = targetGo;


            newCtrl.tipObject = GameObject.Instantiate(Resources.Load("Prefabs/ui/tutorials/Panel_Tutorial_Point_Buttom")) as GameObject;
            // The arrow is placed three levels above the item, so it does not move with the item's
            // own container, and running lines it up again every frame instead. Setting the parent
            // keeps the world transform, so the position is set afterwards and the scale is reset
            // to one.
            newCtrl.tipObject.transform.parent = targetGo.transform.parent.parent.parent;

            newCtrl.tipObject.transform.position = targetGo.transform.position;
            // Moves the arrow 50 units along negative local z, keeping its x and y on the item.
            newCtrl.tipObject.transform.localPosition = new Vector3(
                newCtrl.tipObject.transform.localPosition.x,
                newCtrl.tipObject.transform.localPosition.y,
                newCtrl.tipObject.transform.localPosition.z - 50);
            newCtrl.tipObject.transform.localScale = Vector3.one;

            UILabel tipLabel = newCtrl.tipObject.GetComponentInChildren<UILabel>();
            tipLabel.text = Localization.instance.Get("Task_Tips_Storage_00");

            UIEventListener.Get(targetGo).onClick += newCtrl.OnClick;

            // Watching the drag is optional. If there is no scroll panel above the item, only a
            // click or exit removes the arrow.
            newCtrl.mDrag = NGUITools.FindInParents<UIDraggablePanel>(targetGo);
            if (newCtrl.mDrag != null)
            {
                newCtrl.mDrag.onDraging += newCtrl.OnDraging;
            }

            newCtrl.enter();
            return newCtrl;
        }

        public void enter()
        {
            DHTutorialTipsManager.addPageTipShowedAmount(DHTutorialTipsManager.TType.Storage);
        }
        /// <summary>
        /// Copies the item's world x and y every frame but keeps the arrow's own z, so the z shift
        /// made in create is preserved.
        /// </summary>
        public void running()
        {
            if (tipObject != null && goBtn != null)
            {
                tipObject.transform.position = new Vector3(
                    goBtn.transform.position.x,
                    goBtn.transform.position.y,
                    tipObject.transform.position.z
                );
            }
        }
        public void exit()
        {
            if (tipObject != null)
            {
                GameObject.Destroy(tipObject.gameObject);
            }
            if (goBtn != null)
            {
                UIEventListener.Get(goBtn).onClick -= OnClick;
            }
        }
        public void next()
        {
        }
        public void reset()
        {
        }

        /// <summary>
        /// Removes itself from the button first, so the click handler runs only once for this step.
        /// </summary>
        void OnClick(GameObject go)
        {
            if (goBtn != null)
            {
                UIEventListener.Get(goBtn).onClick -= OnClick;
            }
            if (tipObject != null)
            {
                GameObject.Destroy(tipObject.gameObject);
            }
        }

        /// <summary>
        /// The first drag event unsubscribes and removes the arrow at once with DestroyImmediate,
        /// so running sees null on that same frame. The click handler is also removed.
        /// </summary>
        void OnDraging(float x, float y)
        {
            mDrag.onDraging -= OnDraging;
            if (tipObject != null)
            {
                GameObject.DestroyImmediate(tipObject.gameObject);
            }
            if (goBtn != null)
            {
                UIEventListener.Get(goBtn).onClick -= OnClick;
            }
        }
    }

    /// <summary>
    /// Points at the first item on the store's current page. Unlike StorageTip, the arrow does not
    /// follow the item. A click, any press event, a panel drag or exit removes it.
    /// </summary>
    private class StoreTip : ITutorialStep
    {
        GameObject tipObject;
        UIDraggablePanel mDrag;
        bool isShow = false;

        StoreTip()
        {

        }

        public static StoreTip create()
        {
            StoreTip newCtrl = new StoreTip();

            DHUIStoreClass panelCtrl = GameObject.FindObjectOfType(typeof(DHUIStoreClass)) as DHUIStoreClass;
            if (panelCtrl == null)
            {
                return null;
            }

            GameObject targetGo = panelCtrl.GetFirstItemAtCurrentPage();
            if (targetGo == null)
            {
                return null;
            }

            newCtrl.tipObject = GameObject.Instantiate(Resources.Load("Prefabs/ui/tutorials/Panel_Tutorial_Point_Right_Click")) as GameObject;
            newCtrl.tipObject.transform.parent = targetGo.transform.parent.parent.parent;

            newCtrl.tipObject.transform.position = targetGo.transform.position;
            newCtrl.tipObject.transform.localPosition = new Vector3(
                newCtrl.tipObject.transform.localPosition.x,
                newCtrl.tipObject.transform.localPosition.y,
                newCtrl.tipObject.transform.localPosition.z - 50);
            newCtrl.tipObject.transform.localScale = Vector3.one;

            UILabel tipLabel = newCtrl.tipObject.GetComponentInChildren<UILabel>();
            tipLabel.text = Localization.instance.Get("Task_Tips_Store_00");
            UIEventListener.Get(targetGo).onClick += newCtrl.OnClick;
            // OnPress fires on both press and release, and either one removes the arrow, so
            // touching the item is enough without a full click.
            UIEventListener.Get(targetGo).onPress += newCtrl.OnPress;

            newCtrl.mDrag = NGUITools.FindInParents<UIDraggablePanel>(targetGo);
            if (newCtrl.mDrag != null)
            {
                newCtrl.mDrag.onDraging += newCtrl.OnDraging;
            }

            newCtrl.enter();
            return newCtrl;
        }

        public void enter()
        {
            DHTutorialTipsManager.addPageTipShowedAmount(DHTutorialTipsManager.TType.Store);
        }
        public void running()
        {
        }
        public void exit()
        {
            if (tipObject != null)
            {
                GameObject.Destroy(tipObject.gameObject);
            }
        }
        public void next()
        {
        }
        public void reset()
        {
        }

        void OnClick(GameObject go)
        {
            if (tipObject != null)
            {
                GameObject.Destroy(tipObject.gameObject);
            }
        }

        void OnPress(GameObject go, bool isPressed)
        {
            if (tipObject != null)
            {
                GameObject.Destroy(tipObject.gameObject);
            }
        }

        /// <summary>
        /// Only the drag handler is removed here. The click and press handlers stay on the item but
        /// find no arrow afterwards.
        /// </summary>
        void OnDraging(float x, float y)
        {
            mDrag.onDraging -= OnDraging;
            if (tipObject != null)
            {
                GameObject.Destroy(tipObject.gameObject);
            }
        }
    }

    /// <summary>
    /// Points at the map window's m_randModeBtn. The arrow is placed under the button's own parent,
    /// raised 20 local units, and a click or exit removes it.
    /// </summary>
    private class MapModeTip : ITutorialStep
    {
        GameObject tipObject;
        UIDraggablePanel mDrag;

        MapModeTip()
        {

        }

        /// <summary>
        /// Returns null, before the count changes, when the map window or its button is missing.
        /// </summary>
        public static MapModeTip create()
        {
            MapModeTip newCtrl = new MapModeTip();

            InstanceMapWindowMain panelCtrl = GameObject.FindObjectOfType(typeof(InstanceMapWindowMain)) as InstanceMapWindowMain;
            if (panelCtrl == null)
            {
                return null;
            }

            GameObject targetGo = panelCtrl.m_randModeBtn;
            if (targetGo == null)
            {
                return null;
            }

            newCtrl.tipObject = GameObject.Instantiate(Resources.Load("Prefabs/ui/tutorials/Panel_Tutorial_Point_Buttom_Click")) as GameObject;
            newCtrl.tipObject.transform.parent = targetGo.transform.parent;

            newCtrl.tipObject.transform.position = targetGo.transform.position;
            newCtrl.tipObject.transform.localPosition = new Vector3(
                newCtrl.tipObject.transform.localPosition.x,
                newCtrl.tipObject.transform.localPosition.y + 20,
                newCtrl.tipObject.transform.localPosition.z - 5);
            newCtrl.tipObject.transform.localScale = Vector3.one;

            UILabel tipLabel = newCtrl.tipObject.GetComponentInChildren<UILabel>();
            tipLabel.text = Localization.instance.Get("Task_Tips_Map_00");
            UIEventListener.Get(targetGo).onClick += newCtrl.OnClick;

            newCtrl.enter();
            return newCtrl;
        }

        public void enter()
        {
            DHTutorialTipsManager.addPageTipShowedAmount(DHTutorialTipsManager.TType.MapMode);
        }
        public void running()
        {
        }
        public void exit()
        {
            if (tipObject != null)
            {
                GameObject.Destroy(tipObject.gameObject);
            }
        }
        public void next()
        {
        }
        public void reset()
        {
        }

        void OnClick(GameObject go)
        {
            if (tipObject != null)
            {
                GameObject.Destroy(tipObject.gameObject);
            }
        }

    }

    /// <summary>
    /// Two-stage friends tip chosen by the stored count. The first showing points at the add-friend
    /// button with tipObject. The second points at the first online friend with tipObject2, which
    /// follows that row while the list scrolls.
    /// </summary>
    private class SocialTip : ITutorialStep
    {
        GameObject tipObject;
        GameObject tipObject2;

        UIDraggablePanel mDrag;
        GameObject moveObj;

        SocialTip()
        {

        }

        public static SocialTip create()
        {
            SocialTip newCtrl = new SocialTip();

            // The count is read before enter, and the cap is 2. Count 0 gives the add-friend arrow
            // and becomes 1. Count 1 gives the online-friend arrow and becomes 2, after which
            // intoWindow no longer creates this step.
            if (GetWindowTipsShowedAmount(TType.SocialFriends) == 0)
            {
                GameObject targetGo = GameObject.Find("Button_addFriend");
                if (targetGo == null)
                {
                    return null;
                }

                newCtrl.tipObject = GameObject.Instantiate(Resources.Load("Prefabs/ui/tutorials/Panel_Tutorial_Point_Buttom_Click")) as GameObject;
                newCtrl.tipObject.transform.parent = targetGo.transform.parent;

                newCtrl.tipObject.transform.position = targetGo.transform.position;
                newCtrl.tipObject.transform.localPosition = new Vector3(
                    newCtrl.tipObject.transform.localPosition.x,
                    newCtrl.tipObject.transform.localPosition.y + 20,
                    newCtrl.tipObject.transform.localPosition.z - 5);
                newCtrl.tipObject.transform.localScale = Vector3.one;

                UILabel tipLabel = newCtrl.tipObject.GetComponentInChildren<UILabel>();
                tipLabel.text = Localization.instance.Get("Task_Tips_Social_00");
                UIEventListener.Get(targetGo).onClick += newCtrl.OnClick;
            }
            else
            {
                GameObject targetGo = null;
                DHSocialWindowController panelCtrl = GameObject.FindObjectOfType(typeof(DHSocialWindowController)) as DHSocialWindowController;
                if (panelCtrl == null)
                {
                    return null;
                }

                targetGo = panelCtrl.GetFirstOnline();
                if (targetGo == null)
                {
                    // With no online friend, it returns a step with no arrow and skips enter. The
                    // count stays at 1, so the next visit tries the second stage again.
                    return newCtrl;
                }
                newCtrl.moveObj = targetGo;

                newCtrl.tipObject2 = GameObject.Instantiate(Resources.Load("Prefabs/ui/tutorials/Panel_Tutorial_Point_Buttom_Click")) as GameObject;
                // The arrow is placed three levels above the row, and running keeps it on the row.
                newCtrl.tipObject2.transform.parent = targetGo.transform.parent.parent.parent;

                newCtrl.tipObject2.transform.position = targetGo.transform.position;
                newCtrl.tipObject2.transform.localPosition = new Vector3(
                    newCtrl.tipObject2.transform.localPosition.x,
                    newCtrl.tipObject2.transform.localPosition.y + 25,
                    newCtrl.tipObject2.transform.localPosition.z - 5);
                newCtrl.tipObject2.transform.localScale = Vector3.one;

                UILabel tipLabel = newCtrl.tipObject2.GetComponentInChildren<UILabel>();
                tipLabel.text = Localization.instance.Get("Task_Tips_Social_01");
                UIEventListener.Get(targetGo).onClick += newCtrl.OnClick2;

                newCtrl.mDrag = NGUITools.FindInParents<UIDraggablePanel>(targetGo);
                if (newCtrl.mDrag != null)
                {
                    newCtrl.mDrag.onDraging += newCtrl.OnDraging;
                }
            }

            newCtrl.enter();
            return newCtrl;
        }

        public void enter()
        {
            DHTutorialTipsManager.addPageTipShowedAmount(DHTutorialTipsManager.TType.SocialFriends);
        }
        /// <summary>
        /// Recomputes the position from the row each frame: first the world position, then +25 on
        /// local y and -5 on local z, so the offset does not build up. Only tipObject2 moves; the
        /// add-friend arrow stays where it was placed.
        /// </summary>
        public void running()
        {
            if (moveObj != null && tipObject2 != null)
            {
                tipObject2.transform.position = moveObj.transform.position;
                tipObject2.transform.localPosition = new Vector3(
                    tipObject2.transform.localPosition.x,
                    tipObject2.transform.localPosition.y + 25,
                    tipObject2.transform.localPosition.z - 5);
            }
        }
        public void exit()
        {
            if (tipObject != null)
            {
                GameObject.Destroy(tipObject.gameObject);
            }
            if (tipObject2 != null)
            {
                GameObject.Destroy(tipObject2.gameObject);
            }
        }
        public void next()
        {
        }
        public void reset()
        {
        }

        void OnClick(GameObject go)
        {
            if (tipObject != null)
            {
                GameObject.Destroy(tipObject.gameObject);
            }
        }

        /// <summary>
        /// Clicking the friend row drops the drag subscription as well as the arrow, so a later
        /// drag does nothing.
        /// </summary>
        void OnClick2(GameObject go)
        {
            mDrag.onDraging -= OnDraging;
            if (tipObject2 != null)
            {
                GameObject.Destroy(tipObject2.gameObject);
            }
        }

        /// <summary>
        /// The first drag removes the second-stage arrow. The row's click handler stays but finds
        /// no arrow.
        /// </summary>
        void OnDraging(float x, float y)
        {
            mDrag.onDraging -= OnDraging;
            if (tipObject2 != null)
            {
                GameObject.Destroy(tipObject2.gameObject);
            }
        }
    }

    /// <summary>
    /// Follows the same two-stage pattern as SocialTip, for the union list. The first showing
    /// points left at ButtonSearch. The second points at the first union list entry, raised 30
    /// instead of 25, and follows it while the list scrolls.
    /// </summary>
    private class UnionListTip : ITutorialStep
    {
        GameObject tipObject;
        GameObject tipObject2;

        UIDraggablePanel mDrag;

        GameObject moveObj;

        UnionListTip()
        {

        }

        public static UnionListTip create()
        {
            UnionListTip newCtrl = new UnionListTip();

            // Uses its own counter, so the friends stages and the union stages advance separately.
            if (GetWindowTipsShowedAmount(TType.SocialUnionList) == 0)
            {
                GameObject targetGo = GameObject.Find("ButtonSearch");
                if (targetGo == null)
                {
                    return null;
                }

                newCtrl.tipObject = GameObject.Instantiate(Resources.Load("Prefabs/ui/tutorials/Panel_Tutorial_Point_Left_Click")) as GameObject;
                newCtrl.tipObject.transform.parent = targetGo.transform.parent;

                newCtrl.tipObject.transform.position = targetGo.transform.position;
                newCtrl.tipObject.transform.localPosition = new Vector3(
                    newCtrl.tipObject.transform.localPosition.x,
                    newCtrl.tipObject.transform.localPosition.y,
                    newCtrl.tipObject.transform.localPosition.z - 5);
                newCtrl.tipObject.transform.localScale = Vector3.one;

                UILabel tipLabel = newCtrl.tipObject.GetComponentInChildren<UILabel>();
                // The label width is fixed at 200 for this arrow before the text is set, so the
                // text wraps at that width.
                tipLabel.lineWidth = 200;
                tipLabel.text = Localization.instance.Get("Task_Tips_Social_02");
                UIEventListener.Get(targetGo).onClick += newCtrl.OnClick;
            }
            else
            {
                GameObject targetGo = null;
                DHSocialWindowController panelCtrl = GameObject.FindObjectOfType(typeof(DHSocialWindowController)) as DHSocialWindowController;
                if (panelCtrl == null)
                {
                    return null;
                }

                targetGo = panelCtrl.GetFirstUnionListItem();
                if (targetGo == null)
                {
                    // With no union entry, there is no arrow and no change to the count, so the
                    // second stage is tried again next time.
                    return newCtrl;
                }
                newCtrl.moveObj = targetGo;


                newCtrl.tipObject2 = GameObject.Instantiate(Resources.Load("Prefabs/ui/tutorials/Panel_Tutorial_Point_Buttom_Click")) as GameObject;
                newCtrl.tipObject2.transform.parent = targetGo.transform.parent.parent.parent;

                newCtrl.tipObject2.transform.position = targetGo.transform.position;
                newCtrl.tipObject2.transform.localPosition = new Vector3(
                    newCtrl.tipObject2.transform.localPosition.x,
                    newCtrl.tipObject2.transform.localPosition.y + 30,
                    newCtrl.tipObject2.transform.localPosition.z - 5);
                newCtrl.tipObject2.transform.localScale = Vector3.one;

                UILabel tipLabel = newCtrl.tipObject2.GetComponentInChildren<UILabel>();
                tipLabel.text = Localization.instance.Get("Task_Tips_Social_03");
                UIEventListener.Get(targetGo).onClick += newCtrl.OnClick2;

                newCtrl.mDrag = NGUITools.FindInParents<UIDraggablePanel>(targetGo);
                if (newCtrl.mDrag != null)
                {
                    newCtrl.mDrag.onDraging += newCtrl.OnDraging;
                }
            }

            newCtrl.enter();
            return newCtrl;
        }

        public void enter()
        {
            DHTutorialTipsManager.addPageTipShowedAmount(DHTutorialTipsManager.TType.SocialUnionList);
        }
        public void running()
        {
            if (moveObj != null && tipObject2 != null)
            {
                tipObject2.transform.position = moveObj.transform.position;
                tipObject2.transform.localPosition = new Vector3(
                    tipObject2.transform.localPosition.x,
                    tipObject2.transform.localPosition.y + 30,
                    tipObject2.transform.localPosition.z - 5);
            }
        }
        public void exit()
        {
            if (tipObject != null)
            {
                GameObject.Destroy(tipObject.gameObject);
            }
            if (tipObject2 != null)
            {
                GameObject.Destroy(tipObject2.gameObject);
            }
        }
        public void next()
        {
        }
        public void reset()
        {
        }

        void OnClick(GameObject go)
        {
            if (tipObject != null)
            {
                GameObject.Destroy(tipObject.gameObject);
            }
        }

        void OnClick2(GameObject go)
        {
            mDrag.onDraging -= OnDraging;
            if (tipObject2 != null)
            {
                GameObject.Destroy(tipObject2.gameObject);
            }
        }

        void OnDraging(float x, float y)
        {
            mDrag.onDraging -= OnDraging;
            if (tipObject2 != null)
            {
                GameObject.Destroy(tipObject2.gameObject);
            }
        }
    }


    /// <summary>
    /// Points at a bag slot that holds a gem, after first moving the bag panel to that slot's page.
    /// Unlike most steps, its create returns an empty step rather than null when something is
    /// missing. That keeps curTipCtrl non-null but still skips enter.
    /// </summary>
    private class GemSynthesisTip : ITutorialStep
    {
        GameObject tipObject;
        UIDraggablePanel mDrag;

        GameObject goBtn;

        GemSynthesisTip()
        {

        }

        public static GemSynthesisTip create()
        {
            GemSynthesisTip newCtrl = new GemSynthesisTip();
            DHUIBagPanel panelCtrl = GameObject.FindObjectOfType(typeof(DHUIBagPanel)) as DHUIBagPanel;
            
            if (panelCtrl == null)
            {
                return newCtrl;
            }

            // Asks the player data for a gem item, passing 10. If there is none, no arrow is shown
            // and the count stays the same.
            Cmd.BagItem targetItem = DHMain.playerFunction.GetFirstGemItemAtBag(10);
            if (targetItem == null)
            {
                return newCtrl;
            }

            int page = 0;
            // GetSlotOfBagItem also reports, through page, the page that holds the slot, and that
            // page then becomes the panel's current page.
            DHUIBagSlot targetSlot = panelCtrl.GetSlotOfBagItem(targetItem, out page);
            GameObject targetGo = targetSlot != null ? targetSlot.gameObject : null;
            if (targetGo == null)
            {
                return newCtrl;
            }
            panelCtrl.CurrPage = page;
            newCtrl.goBtn = targetGo;

            newCtrl.tipObject = GameObject.Instantiate(Resources.Load("Prefabs/ui/tutorials/Panel_Tutorial_Point_Buttom_Click")) as GameObject;
            newCtrl.tipObject.transform.parent = targetGo.transform.parent.parent.parent;

            newCtrl.tipObject.transform.position = targetGo.transform.position;
            newCtrl.tipObject.transform.localPosition = new Vector3(
                newCtrl.tipObject.transform.localPosition.x,
                newCtrl.tipObject.transform.localPosition.y,
                newCtrl.tipObject.transform.localPosition.z - 50);
            newCtrl.tipObject.transform.localScale = Vector3.one;

            UILabel tipLabel = newCtrl.tipObject.GetComponentInChildren<UILabel>();
            tipLabel.text = Localization.instance.Get("Task_Tips_GemSynthesis_00");
            UIEventListener.Get(targetGo).onClick += newCtrl.OnClick;

            newCtrl.mDrag = NGUITools.FindInParents<UIDraggablePanel>(targetGo);
            if (newCtrl.mDrag != null)
            {
                newCtrl.mDrag.onDraging += newCtrl.OnDraging;
            }

            newCtrl.enter();
            return newCtrl;
        }

        public void enter()
        {
            DHTutorialTipsManager.addPageTipShowedAmount(DHTutorialTipsManager.TType.GemSynthesis);
        }
        public void running()
        {
            if (tipObject != null && goBtn != null)
            {
                tipObject.transform.position = new Vector3(
                    goBtn.transform.position.x,
                    goBtn.transform.position.y,
                    tipObject.transform.position.z
                );
            }
        }
        public void exit()
        {
            if (tipObject != null)
            {
                GameObject.Destroy(tipObject.gameObject);
            }
        }
        public void next()
        {
        }
        public void reset()
        {
        }

        /// <summary>
        /// Acts only while the arrow exists. It removes the arrow, detaches the click handler and
        /// detaches OnDragFinished from the drag panel, but leaves the onDraging handler attached.
        /// </summary>
        void OnClick(GameObject go)
        {
            if (tipObject != null)
            {
                if (tipObject != null)
                {
                    GameObject.Destroy(tipObject.gameObject);
                }
                if (goBtn != null)
                {
                    UIEventListener.Get(goBtn).onClick -= OnClick;
                }
                if (mDrag != null)
                {
                    mDrag.onDragFinished -= OnDragFinished;
                }
            }
        }

        /// <summary>
        /// The first drag removes the arrow at once and detaches both the drag handler and the
        /// click handler.
        /// </summary>
        void OnDraging(float x, float y)
        {
            mDrag.onDraging -= OnDraging;
            if (tipObject != null)
            {
                GameObject.DestroyImmediate(tipObject.gameObject);
            }
            if (goBtn != null)
            {
                UIEventListener.Get(goBtn).onClick -= OnClick;
            }
        }

        /// <summary>
        /// Rebuilds the arrow on the panel's first gem item. It clears the old arrow, picks a new
        /// slot through GetFirstGemItem, and places the arrow under the slot's direct parent rather
        /// than three levels up. It then attaches the click and onDraging handlers again. If the
        /// panel or a gem is missing it returns with tipObject null; when no gem is found, goBtn is
        /// left null as well.
        /// </summary>
        void OnDragFinished()
        {
            DHUIBagPanel panelCtrl = GameObject.FindObjectOfType(typeof(DHUIBagPanel)) as DHUIBagPanel;
            if (panelCtrl == null)
            {
                return;
            }

            if (tipObject != null)
            {
                GameObject.DestroyImmediate(tipObject.gameObject);
            }
            // Set to null so that the early returns below keep no reference to the destroyed
            // arrow.
            tipObject = null;

            goBtn = panelCtrl.GetFirstGemItem();
            if (goBtn == null)
            {
                return;
            }

            tipObject = GameObject.Instantiate(Resources.Load("Prefabs/ui/tutorials/Panel_Tutorial_Point_Buttom_Click")) as GameObject;
            tipObject.transform.parent = goBtn.transform.parent;

            tipObject.transform.position = goBtn.transform.position;
            tipObject.transform.localPosition = new Vector3(
                tipObject.transform.localPosition.x,
                tipObject.transform.localPosition.y,
                tipObject.transform.localPosition.z - 50);
            tipObject.transform.localScale = Vector3.one;

            UILabel tipLabel = tipObject.GetComponentInChildren<UILabel>();
            tipLabel.text = Localization.instance.Get("Task_Tips_GemSynthesis_00");
            UIEventListener.Get(goBtn).onClick += OnClick;

            mDrag.onDraging +=OnDraging;
        }
    }

    /// <summary>
    /// Points at the first market item, 50 units up and 50 back from it, and follows it while the
    /// list scrolls. A click, a drag, next or exit removes it.
    /// </summary>
    private class StallMarketTip : ITutorialStep
    {
        GameObject tipObject;
        UIDraggablePanel mDrag;

        GameObject moveObj;

        StallMarketTip()
        {

        }

        public static StallMarketTip create()
        {
            StallMarketTip newCtrl = new StallMarketTip();

            DHStallWindowController panelCtrl = GameObject.FindObjectOfType(typeof(DHStallWindowController)) as DHStallWindowController;
            if (panelCtrl == null)
            {
                // Returns null, before the count changes, when the stall window or its first item
                // is missing.
                return null;
            }

            GameObject targetGo = panelCtrl.GetFirstMarketItem();
            if (targetGo == null)
            {
                return null;
            }
            newCtrl.moveObj = targetGo;

            newCtrl.tipObject = GameObject.Instantiate(Resources.Load("Prefabs/ui/tutorials/Panel_Tutorial_Point_Buttom_Click")) as GameObject;
            newCtrl.tipObject.transform.parent = targetGo.transform.parent.parent.parent;

            newCtrl.tipObject.transform.position = targetGo.transform.position;
            newCtrl.tipObject.transform.localPosition = new Vector3(
                newCtrl.tipObject.transform.localPosition.x,
                newCtrl.tipObject.transform.localPosition.y + 50,
                newCtrl.tipObject.transform.localPosition.z - 50);
            newCtrl.tipObject.transform.localScale = Vector3.one;

            UILabel tipLabel = newCtrl.tipObject.GetComponentInChildren<UILabel>();
            
            tipLabel.text = Localization.instance.Get("Task_Tips_Stall_00");

            UIEventListener.Get(targetGo).onClick += newCtrl.OnClick;

            newCtrl.mDrag = NGUITools.FindInParents<UIDraggablePanel>(targetGo);
            if (newCtrl.mDrag != null)
            {
                newCtrl.mDrag.onDraging += newCtrl.OnDraging;
            }

            newCtrl.enter();
            return newCtrl;
        }

        public void enter()
        {
            DHTutorialTipsManager.addPageTipShowedAmount(DHTutorialTipsManager.TType.StallMarket);
        }
        /// <summary>
        /// Rebuilds the offset from the item every frame, world position first and then +50 on
        /// local y and -50 on local z, so the shift never builds up.
        /// </summary>
        public void running()
        {
            if (moveObj != null && tipObject != null)
            {
                tipObject.transform.position = moveObj.transform.position;
                tipObject.transform.localPosition = new Vector3(
                    tipObject.transform.localPosition.x,
                    tipObject.transform.localPosition.y + 50,
                    tipObject.transform.localPosition.z - 50);
            }
        }
        public void exit()
        {
            if (tipObject != null)
            {
                GameObject.Destroy(tipObject.gameObject);
            }
        }
        public void next()
        {
            if (tipObject != null)
            {
                GameObject.Destroy(tipObject.gameObject);
            }
        }
        public void reset()
        {
        }

        void OnClick(GameObject go)
        {
            if (tipObject != null)
            {
                GameObject.Destroy(tipObject.gameObject);
            }
        }

        void OnDraging(float x, float y)
        {
            mDrag.onDraging -= OnDraging;
            if (tipObject != null)
            {
                GameObject.DestroyImmediate(tipObject.gameObject);
            }
        }
    }

    /// <summary>
    /// Points at the first item in the bag after moving the panel to its page. No click or drag
    /// handlers are attached, so the arrow stays until exit, next, or a touch that makes Update
    /// exit the step.
    /// </summary>
    private class StallMyTip : ITutorialStep
    {
        GameObject tipObject;
        UIDraggablePanel mDrag;

        DHUIBagSlot slot;

        StallMyTip()
        {

        }

        public static StallMyTip create()
        {
            StallMyTip newCtrl = new StallMyTip();
            int page = 0;
            DHUIBagPanel panelCtrl = GameObject.FindObjectOfType(typeof(DHUIBagPanel)) as DHUIBagPanel;
            if (panelCtrl == null)
            {
                return null;
            }

            // GetFirstItem returns the slot and, through page, the page it is on. If there is no
            // item, an empty step is returned and enter is skipped, while a missing panel returns
            // null.
            DHUIBagSlot targetSlot = panelCtrl.GetFirstItem(out page);
            GameObject targetGo = targetSlot != null ? targetSlot.gameObject : null;
            if (targetGo == null)
            {
                return newCtrl;
            }
            panelCtrl.CurrPage = page;
            newCtrl.slot = targetSlot;

            if (targetGo == null)
            {
                return null;
            }

            newCtrl.tipObject = GameObject.Instantiate(Resources.Load("Prefabs/ui/tutorials/Panel_Tutorial_Point_Right_Click")) as GameObject;
            newCtrl.tipObject.transform.parent = targetGo.transform.parent;

            newCtrl.tipObject.transform.position = targetGo.transform.position;
            newCtrl.tipObject.transform.localPosition = new Vector3(
                newCtrl.tipObject.transform.localPosition.x,
                newCtrl.tipObject.transform.localPosition.y,
                newCtrl.tipObject.transform.localPosition.z - 50);
            newCtrl.tipObject.transform.localScale = Vector3.one;

            UILabel tipLabel = newCtrl.tipObject.GetComponentInChildren<UILabel>();
            tipLabel.text = Localization.instance.Get("Task_Tips_Stall_01");

            newCtrl.enter();
            return newCtrl;
        }

        public void enter()
        {
            DHTutorialTipsManager.addPageTipShowedAmount(DHTutorialTipsManager.TType.StallMy);
        }
        public void running()
        {
           
        }
        public void exit()
        {
            if (tipObject != null)
            {
                GameObject.Destroy(tipObject.gameObject);
            }
        }
        public void next()
        {
            if (tipObject != null)
            {
                GameObject.Destroy(tipObject.gameObject);
            }
        }
        public void reset()
        {
        }
    }

    /// <summary>
    /// Points at a battle skill button twice for each character. The stored count chooses both the
    /// skill id and the text key: the first showing uses index 0 and key Task_Tips_BattleSkill_0,
    /// and the second uses index 1 and key Task_Tips_BattleSkill_1.
    /// </summary>
    private class BattleSkillTip : ITutorialStep
    {
        GameObject tipObject;

        BattleSkillTip()
        {

        }

        public static BattleSkillTip create()
        {
            BattleSkillTip newCtrl = new BattleSkillTip();

            // Read before enter raises it. For example, count 1 on the second visit selects the
            // second id and the label suffix 1.
            int showedCount = GetWindowTipsShowedAmount(TType.BattleSkill);
            // If no button is found, including for an id that has no button, create returns null
            // before enter, so the showing is not counted.
            DHBattleSkillButtons targetGo = DHBattleSkillButtons.GetSkillBtnBySkillId(newCtrl.GetSkillId(showedCount));
            if (targetGo == null)
            {
                return null;
            }

            newCtrl.tipObject = GameObject.Instantiate(Resources.Load("Prefabs/ui/tutorials/Panel_Tutorial_Point_Left_Click")) as GameObject;
            newCtrl.tipObject.transform.parent = targetGo.transform.parent;

            newCtrl.tipObject.transform.position = targetGo.transform.position;
            newCtrl.tipObject.transform.localPosition = new Vector3(
                newCtrl.tipObject.transform.localPosition.x,
                newCtrl.tipObject.transform.localPosition.y,
                newCtrl.tipObject.transform.localPosition.z - 50);
            newCtrl.tipObject.transform.localScale = Vector3.one;

            UILabel tipLabel = newCtrl.tipObject.GetComponentInChildren<UILabel>();
            // The label is checked here before use, while the other steps set its text without a
            // check.
            if (tipLabel != null)
            {
                string content = Localization.instance.Get("Task_Tips_BattleSkill_" + (showedCount == 0 ? 0 : 1));
                tipLabel.text = content;
            }
            newCtrl.enter();
            return newCtrl;
        }

        public void enter()
        {
            DHTutorialTipsManager.addPageTipShowedAmount(DHTutorialTipsManager.TType.BattleSkill);
        }
        public void running()
        {

        }
        public void exit()
        {
            if (tipObject != null)
            {
                GameObject.Destroy(tipObject.gameObject);
            }
        }
        public void next()
        {
            if (tipObject != null)
            {
                GameObject.Destroy(tipObject.gameObject);
            }
        }
        public void reset()
        {
        }

        /// <summary>
        /// Maps the player's pid to one skill id for each index: index 0 gives the first id and any
        /// other index gives the second. For pid 12 and index 1 it returns 12314008. Any pid other
        /// than 11, 12 or 13 gives 0, which create then passes to GetSkillBtnBySkillId.
        /// </summary>
        private int GetSkillId(int pIndex)
        {
            if (DHMain.playerFunction.pid == 11)
            {
                return pIndex == 0 ? 11314004 : 11314008;
            }
            else if (DHMain.playerFunction.pid == 12)
            {
                return pIndex == 0 ? 12314001 : 12314008;
            }
            else if (DHMain.playerFunction.pid == 13)
            {
                return pIndex == 0 ? 13314011 : 13314006;
            }
            return 0;
        }

    }
}

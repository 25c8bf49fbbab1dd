/*
 * Runs a gem-inlay tutorial in the town scene. Each frame the component picks one tip step from
 * the state of the inlay window and the hall fold button, then drives that step through enter,
 * running and exit. Each nested step places arrow objects on its targets and moves them back onto
 * those targets every frame. A step sets its end flag once the player does the expected action or
 * leaves the window. Progress is kept in PlayerPrefs under keys built from
 * DHTutorialTipsManager._Prefix, so the hall tip and the tutorial's completion carry over between
 * sessions.
 */
using UnityEngine;
using System;
using Object = UnityEngine.Object;

public class DHTutorialInlayTips : MonoBehaviour
{
    /// <summary>
    /// The numbers serve only as key suffixes, and of these only hall is read or written below.
    /// </summary>
    enum Type
    {
        hall = 1,
        putonWeapon = 2,
        dropGem = 3,
        inGem = 4,
        FinishInGem = 5,
    }

    /// <summary>
    /// Set in Start and cleared in OnDestroy only when m_refCount falls to zero.
    /// </summary>
    private static DHTutorialInlayTips mSelf;
    private static int m_refCount;
    /// <summary>
    /// An AllCount at or above this value marks the tutorial as done, and TipsFinishInGem writes
    /// exactly this value.
    /// </summary>
    static private int _MaxCount = 5;

    static public DHTutorialInlayTips Self
    {
        get { return mSelf; }
    }

    static private int AllCount
    {
        // PlayerPrefs.GetInt returns 0 for a key that was never written, so a fresh install starts
        // at 0.
        get { return PlayerPrefs.GetInt(DHTutorialTipsManager._Prefix + "IL"); }
        set { PlayerPrefs.SetInt(DHTutorialTipsManager._Prefix + "IL", value); }
    }
    /// <summary>
    /// The key is the prefix, then "IL", then the enum's number; for example Type.hall gives prefix
    /// + "IL1", which differs from AllCount's prefix + "IL" key.
    /// </summary>
    static private int getTipCount(Type pType)
    {
        return PlayerPrefs.GetInt(DHTutorialTipsManager._Prefix + "IL" + (int)pType);
    }
    static private void setTipCount(Type pType, int value)
    {
        PlayerPrefs.SetInt(DHTutorialTipsManager._Prefix + "IL" + (int)pType, value);
    }
    /// <summary>
    /// Clears the total and the hall flag, the only persisted values this class reads.
    /// </summary>
    static public void testReset()
    {
        AllCount = 0;
        setTipCount(Type.hall, 0);
    }
    /// <summary>
    /// For example, AllCount 0 gives false, and once TipsFinishInGem has stored 5 it gives true in
    /// every later session.
    /// </summary>
    static public bool checkIfEnd()
    {
        if (AllCount >= _MaxCount)
        {
            return true;
        }
        return false;
    }

    public bool m_isEnd;

    /// <summary>
    /// A component created while mSelf is already set removes itself at once;
    /// DestroyImmediate(this) removes only this component, not its GameObject.
    /// </summary>
    void Awake()
    {
        ++m_refCount;
        if (mSelf != null)
        {
            DestroyImmediate(this);
            return;
        }
    }

    /// <summary>
    /// The step being driven; null means Update picks a new one on its next pass.
    /// </summary>
    private CommonTipStep currentTip;
    DHBattleHallUI uis;
    void Start()
    {
        mSelf = this;
        // Looked up only here, so if no DHBattleHallUI exists at Start, Update never gets past its
        // uis check.
        uis = FindObjectOfType(typeof(DHBattleHallUI)) as DHBattleHallUI;
    }

    void OnDestroy()
    {
        --m_refCount;
        if (m_refCount <= 0)
        {
            mSelf = null;
        }
    }

    void Update()
    {
        // Leaving the town scene, or m_isEnd being set by TipsFinishInGem, exits the active tip
        // and removes this component.
        if (DHMain.currentSceneType != DHSceneType.eTown || m_isEnd)
        {
            if (currentTip != null)
                currentTip.exit();
            currentTip = null;
            DestroyImmediate(this);
            return;
        }

        if (uis == null)
        {
            return;
        }

        // An unfinished step keeps control, and no other step is considered until its isEnd
        // returns true.
        if (currentTip != null && !currentTip.isEnd())
        {
            currentTip.running();
            return;
        }
        // A step that ended during its own running() is dropped here, and a replacement can be
        // chosen in this same pass; for example, removing a gem ends TipsDropGem, and the next
        // Update picks a step from the new window state.
        currentTip = null;

        // While the inlay window exists and is enabled, the first four branches split on equipped
        // item, gem present and HadPutGemIntoEmptySlot, so exactly one of them applies; the hall
        // branch is reached only when the window is absent or disabled.
        if (DHInlayWindow.Self != null && DHInlayWindow.Self.isEnable
            && DHInlayWindow.Self.mInlayEqSlotCS.Item != null && DHBagUtils.EquipmentHasGem(DHInlayWindow.Self.mInlayEqSlotCS))
        {
            currentTip = new TipsDropGem();
            currentTip.enter();
        }
        else if (DHInlayWindow.Self != null && DHInlayWindow.Self.isEnable
            && DHInlayWindow.Self.mInlayEqSlotCS.Item != null && !DHBagUtils.EquipmentHasGem(DHInlayWindow.Self.mInlayEqSlotCS)
            && DHInlayWindow.Self.HadPutGemIntoEmptySlot())
        {
            currentTip = new TipsFinishInGem();
            currentTip.enter();
        }
        else if (DHInlayWindow.Self != null && DHInlayWindow.Self.isEnable
            && DHInlayWindow.Self.mInlayEqSlotCS.Item != null && !DHBagUtils.EquipmentHasGem(DHInlayWindow.Self.mInlayEqSlotCS)
            && !DHInlayWindow.Self.HadPutGemIntoEmptySlot())
        {
            currentTip = new TipsInGem();
            currentTip.enter();
        }
        else if (DHInlayWindow.Self != null && DHInlayWindow.Self.isEnable && DHInlayWindow.Self.mInlayEqSlotCS.Item == null)
        {
            currentTip = new TipsPutonWeapon();
            currentTip.enter();
        }
        else if (CommonTipStep.isFoldBtnEmpty && uis.foldBtn.isChecked && uis.foldBtn.collider.enabled)
        {
            if (DHInlayWindow.Self == null || !DHInlayWindow.Self.isEnable)
            {
                if (getTipCount(Type.hall) == 0)
                {
                    currentTip = new TipsHall();
                    currentTip.enter();
                }
            }
        }
    }

    #region 类
    /// <summary>
    /// Points at the hall's inlay button while the fold button is checked, and ends once the fold
    /// button is unchecked or the inlay window opens.
    /// </summary>
    class TipsHall : CommonTipStep
    {
        private DHBattleHallUI uis;
        private GameObject tip;
        private GameObject tipTarget;

        public override bool isEnd()
        {
            return m_isEnd;
        }

        public override void enter()
        {
            uis = FindObjectOfType(typeof(DHBattleHallUI)) as DHBattleHallUI;
            tipTarget = uis.inlayBtn.gameObject;
            DHTutorialBase.CreateArrowObjAt(uis.transform, DHTutorialBase.TutorialArrowType.top, "Task_Tutorial_inlay_tips_hall", out tip);
            ResetTipPos();

            // Claims the shared fold-button flag so Update's hall branch cannot start another hall
            // tip until exit releases the flag.
            isFoldBtnEmpty = false;
        }

        private void ResetTipPos()
        {
            if (tip != null && tipTarget != null)
            {
                // Copies the target's world x and y but keeps the arrow's own z; the next line
                // then forces the local z to -10.
                tip.transform.position = new Vector3(tipTarget.transform.position.x, tipTarget.transform.position.y, tip.transform.position.z);
                tip.transform.localPosition = new Vector3(tip.transform.localPosition.x, tip.transform.localPosition.y, -10);
            }
        }

        public override void running()
        {
            if (uis == null)
            {
                return;
            }
            if ((uis.foldBtn != null && !uis.foldBtn.isChecked) || (DHInlayWindow.Self != null && DHInlayWindow.Self.isEnable))
            {
                m_isEnd = true;
                exit();
            }
            else if (tip != null)
            {
                ResetTipPos();
            }
        }

        public override void exit()
        {
            // Recording the hall tip as shown here means any exit, including the teardown in
            // Update on a scene change, keeps it from ever being offered again.
            DHTutorialInlayTips.setTipCount(Type.hall, 1);
            isFoldBtnEmpty = true;
            if (tip != null)
            {
                GameObject.DestroyImmediate(tip.gameObject);
            }
        }

        public override void next()
        {
        }

        public override void reset()
        {
        }


    }
    /// <summary>
    /// Points at the equipment slot of the open inlay window until an item is placed there or the
    /// window is disabled.
    /// </summary>
    class TipsPutonWeapon : CommonTipStep
    {
        private GameObject tip;
        private DHUIItemSlot weaponSlot;

        public override bool isEnd()
        {
            return m_isEnd;
        }

        public override void enter()
        {
            weaponSlot = DHInlayWindow.Self.mInlayEqSlotCS;
            // The arrow is created under the slot's parent, and ResetTipPos then moves it onto the
            // slot's world x and y.
            DHTutorialBase.CreateArrowObjAt(weaponSlot.transform.parent, DHTutorialBase.TutorialArrowType.bottom, "Task_Tutorial_inlay_tips_putonWeapon", out tip);
            ResetTipPos();
        }
        private void ResetTipPos()
        {
            if (tip != null && weaponSlot != null)
            {
                tip.transform.position = new Vector3(weaponSlot.transform.position.x, weaponSlot.transform.position.y, tip.transform.position.z);
            }
        }
        public override void running()
        {
            if (weaponSlot == null)
            {
                return;
            }
            if (weaponSlot.Item != null || (DHInlayWindow.Self != null && !DHInlayWindow.Self.isEnable))
            {
                m_isEnd = true;
                exit();
            }
            else if (tip != null)
            {
                ResetTipPos();
            }
        }
        public override void exit()
        {
            if (tip != null)
            {
                GameObject.DestroyImmediate(tip.gameObject);
            }
        }

        public override void next()
        {
        }

        public override void reset()
        {
        }
    }

    /// <summary>
    /// Shows two arrows, one at a gem slot of the window and one at the bag check box; the bag
    /// arrow is hidden whenever the bag panel is active in the hierarchy.
    /// </summary>
    class TipsInGem : CommonTipStep
    {
        private GameObject tip;
        private DHInlayGemSlotItem gemSlot;
        private DHBagWindowMain bagMain;
        private GameObject tipIntoBag;
        private DHImprovementEquipmentClass bagCtrl;
        private DHImprovementCheckBox cbOfBag;

        public override bool isEnd()
        {
            return m_isEnd;
        }

        public override void enter()
        {
            // Precondition: the window must supply a gem slot and a bag check box must exist,
            // because enter uses both without null checks.
            gemSlot = DHInlayWindow.Self.GetOneGemSlot();
            bagMain = FindObjectOfType(typeof(DHBagWindowMain)) as DHBagWindowMain;
            cbOfBag = DHImprovementCheckBox.FindByType(DHImprovementCheckBox.CheckBoxType.E_TYPE_BAG);
            bagCtrl = cbOfBag.mEquipmentClassCS;
            DHTutorialBase.CreateArrowObjAt(gemSlot.transform.parent, DHTutorialBase.TutorialArrowType.top, "Task_Tutorial_inlay_tips_inGem", out tip);
            DHTutorialBase.CreateArrowObjAt(cbOfBag.transform.parent, DHTutorialBase.TutorialArrowType.bottom, "Task_Tutorial_inlay_tips_inBag", out tipIntoBag);
            // This keeps the bag arrow hidden from the start when the bag panel is already
            // visible.
            if (bagCtrl.mBagPanel.activeInHierarchy)
            {
                tipIntoBag.SetActive(false);
            }
            ResetTipPos();
        }

        private void ResetTipPos()
        {
            if (tip != null && gemSlot != null)
            {
                tip.transform.position = new Vector3(gemSlot.transform.position.x, gemSlot.transform.position.y, tip.transform.position.z);
            }
            if (tipIntoBag != null && cbOfBag != null)
            {
                tipIntoBag.transform.position = new Vector3(cbOfBag.transform.position.x, cbOfBag.transform.position.y, tipIntoBag.transform.position.z);
                tipIntoBag.transform.localPosition = new Vector3(tipIntoBag.transform.localPosition.x, tipIntoBag.transform.localPosition.y, -500f);
            }
        }
        public override void running()
        {
            if (gemSlot == null)
            {
                return;
            }
            // A missing window also ends the step, before the equipment slot is read.
            if (gemSlot.Item != null || DHInlayWindow.Self == null
                || DHInlayWindow.Self.mInlayEqSlotCS.Item == null || !DHInlayWindow.Self.isEnable)
            {
                m_isEnd = true;
                exit();
            }
            else if (tip != null)
            {
                ResetTipPos();
            }

            // This is still reached after exit in the same call; destroyed Unity objects compare
            // equal to null, so the return is taken then.
            if (tipIntoBag == null || bagCtrl == null)
            {
                return;
            }
            // Checked again every frame so the bag arrow follows the bag panel being opened or
            // closed.
            if (bagCtrl.mBagPanel.activeInHierarchy)
            {
                tipIntoBag.SetActive(false);
            }
            else
            {
                tipIntoBag.SetActive(true);
            }
        }
        public override void exit()
        {
            if (tip != null)
            {
                GameObject.DestroyImmediate(tip.gameObject);
            }
            if (tipIntoBag != null)
            {
                GameObject.DestroyImmediate(tipIntoBag.gameObject);
            }
        }

        public override void next()
        {
        }

        public override void reset()
        {
        }
    }

    /// <summary>
    /// Points at the window's inlay button once a gem sits in an empty slot, and a gem that ends up
    /// on the equipment completes the whole tutorial.
    /// </summary>
    class TipsFinishInGem : CommonTipStep
    {
        private GameObject tip;
        private GameObject btn;

        public override bool isEnd()
        {
            return m_isEnd;
        }

        public override void enter()
        {
            btn = DHInlayWindow.Self.mInlayBtnObj;
            DHTutorialBase.CreateArrowObjAt(btn.transform.parent, DHTutorialBase.TutorialArrowType.top, "Task_Tutorial_inlay_tips_Finish", out tip);
            ResetTipPos();
        }

        private void ResetTipPos()
        {
            if (tip != null && btn != null)
            {
                tip.transform.position = new Vector3(btn.transform.position.x, btn.transform.position.y, tip.transform.position.z);
            }
        }
        public override void running()
        {
            if (btn == null)
            {
                return;
            }
            // A gem on the equipment means the inlay was done. AllCount becomes _MaxCount, so
            // checkIfEnd returns true from then on, and the controller's m_isEnd makes its next
            // Update remove it.
            if (DHBagUtils.EquipmentHasGem(DHInlayWindow.Self.mInlayEqSlotCS))
            {
                DHTutorialInlayTips.AllCount = _MaxCount;
                DHTutorialInlayTips.Self.m_isEnd = true;
                m_isEnd = true;
                exit();
            }
            else if (tip != null)
            {
                ResetTipPos();
            }

            // If the placed gem is taken back out, this step ends without completing the tutorial,
            // and the next Update picks again from the window state.
            if (!DHInlayWindow.Self.HadPutGemIntoEmptySlot())
            {
                m_isEnd = true;
                exit();
                return;
            }
        }
        public override void exit()
        {
            if (tip != null)
            {
                GameObject.DestroyImmediate(tip.gameObject);
            }
        }

        public override void next()
        {
        }

        public override void reset()
        {
        }
    }

    /// <summary>
    /// Points at the window's withdraw button while the equipped item has a gem, and ends when none
    /// remains.
    /// </summary>
    class TipsDropGem : CommonTipStep
    {
        private GameObject tip;
        private GameObject btn;

        public override bool isEnd()
        {
            return m_isEnd;
        }

        public override void enter()
        {
            btn = DHInlayWindow.Self.mWithdrawBtnObj;
            DHTutorialBase.CreateArrowObjAt(btn.transform.parent, DHTutorialBase.TutorialArrowType.top, "Task_Tutorial_inlay_tips_DropGem", out tip);
            ResetTipPos();
        }

        private void ResetTipPos()
        {
            if (tip != null && btn != null)
            {
                tip.transform.position = new Vector3(btn.transform.position.x, btn.transform.position.y, tip.transform.position.z);
            }
        }
        public override void running()
        {
            if (btn == null)
            {
                return;
            }
            if (!DHBagUtils.EquipmentHasGem(DHInlayWindow.Self.mInlayEqSlotCS))
            {
                m_isEnd = true;
                exit();
            }
            else if (tip != null)
            {
                ResetTipPos();
            }
        }
        public override void exit()
        {
            if (tip != null)
            {
                GameObject.DestroyImmediate(tip.gameObject);
            }
        }

        public override void next()
        {
        }

        public override void reset()
        {
        }
    }
    #endregion
}

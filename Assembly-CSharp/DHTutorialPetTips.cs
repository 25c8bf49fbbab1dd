/*
 * Shows the pet tutorial hints one at a time, as a run of arrow tips: reach the bag from the hall
 * or battle screen, switch to the pet page, then double-click a pet. Progress is stored in
 * PlayerPrefs as one 0/1 flag per step, keyed by the tips manager prefix plus "PET" and the step
 * number. The static m_isNewPet is refreshed on every bag update message and by checkIfEnd. Update
 * then picks a CommonTipStep, calls enter once and calls running on later frames until the step's
 * isEnd turns true. The hall and battle tips clear the shared CommonTipStep.isFoldBtnEmpty while
 * shown and set it back on exit. When the double-click step finishes it sets Self.m_isEnd, and the
 * next Update removes this component.
 */
using UnityEngine;
using Cmd;
using System;

/// <summary>
/// 宠物提示
/// </summary>
public class DHTutorialPetTips : MonoBehaviour {

    /// <summary>
    /// Assigned in Start and cleared in OnDestroy, so Self is null before the first Start and after
    /// destruction; TipsPetClick dereferences it.
    /// </summary>
    private static DHTutorialPetTips mSelf=null;
    public static DHTutorialPetTips Self{
        get{
            return mSelf;
        }
    }

    private DHBattleHallUI mUis;
    /// <summary>
    /// Finds the first DHBattleHallUI in the scene on first use and caches it; while none exists,
    /// the field stays null and each access searches again.
    /// </summary>
    private DHBattleHallUI uis
    {
        get
        {
            if (mUis == null)
            {
                mUis = FindObjectOfType(typeof(DHBattleHallUI)) as DHBattleHallUI;
            }
            return mUis;
        }
    }

    /// <summary>
    /// The numeric value becomes part of the PlayerPrefs key, e.g. intoPetPage reads and writes
    /// prefix + "PET2".
    /// </summary>
    private enum Type
    {
        hall = 1,   // 提示点击主界面右下角的小人
        intoPetPage = 2, // 提示点击切换到宠物界面
        finishPet = 3,  // 提示双击宠物
    }

    /// <summary>
    /// PlayerPrefs.GetInt returns 0 for a missing key, so a step that was never stored counts as
    /// pending; this class writes 1 to mark a step done.
    /// </summary>
    private static int getTipCount(Type pType)
    {
        return PlayerPrefs.GetInt(DHTutorialTipsManager._Prefix + "PET" + (int)pType);
    }

    private static void setTipCount(Type pType, int value)
    {
        PlayerPrefs.SetInt(DHTutorialTipsManager._Prefix + "PET" + (int)pType, value);
    }

    /// <summary>
    /// Returns true once the double-click step is recorded; otherwise refreshes m_isNewPet as a
    /// side effect before returning false.
    /// </summary>
    public static bool checkIfEnd()
    {
        if (getTipCount(Type.finishPet) == 1)
        {
            return true;
        }

        checkIfHaveNewPet();

        return false;
    }

    /// <summary>
    /// Clears only steps 2 and 3; nothing in this class writes the hall entry (1).
    /// </summary>
    public static void testReset()
    {
        setTipCount(Type.intoPetPage, 0);
        setTipCount(Type.finishPet, 0);
    }

    /// <summary>
    /// Static, so it is shared with the nested tips and survives this component; true whenever the
    /// bag holds at least one pet or pet egg.
    /// </summary>
    static bool m_isNewPet = false;
    public static void checkIfHaveNewPet()
    {
        if(DHMain.playerFunction.GetFirstPetAtBag() != null ||
            DHMain.playerFunction.GetFirstPetEggAtBag() != null)
        {
            m_isNewPet = true;
        }else
        {
            m_isNewPet = false;
        }
    }

    void OnEnable()
    {
        // Pet presence is re-checked on each bag update; the listener is removed again in
        // OnDisable.
        Messenger.AddListener("DELEGATE_NAME_PLAYER_UPDATE_BAG", onBagUpdated);
        Messenger.MarkAsPermanent("DELEGATE_NAME_PLAYER_UPDATE_BAG");
    }

    void OnDisable()
    {
        Messenger.RemoveListener("DELEGATE_NAME_PLAYER_UPDATE_BAG", onBagUpdated);
    }

    private void onBagUpdated()
    {
        checkIfHaveNewPet();
    }

    public bool m_isEnd = false;
    public CommonTipStep currentTip = null;

    private void Awake()
    {
    }

    void Start()
    {
        // Self is registered here rather than in Awake, so it is only valid from the first Start
        // on.
        mSelf = this;
        if (uis != null)
        {
        }
    }

    void OnDestroy()
    {
        mSelf = null;
    }

    /// <summary>
    /// Checks run in this order each frame: teardown, closing tips when no pet is in the bag,
    /// waiting while an equipment tip part shows, then picking or running a tip.
    /// </summary>
    void Update()
    {
        // Set by TipsPetClick through Self; the open tip is closed and this component is removed
        // at once.
        if (m_isEnd)
        {
            if (currentTip != null)
            {
                currentTip.exit();
            }
            currentTip = null;
            DestroyImmediate(this);
            return;
        }

        // With no pet or egg in the bag, any open tip is closed; if the player already owns a pet
        // (HavePet), steps 2 and 3 are also marked done so they are not offered again.
        if (m_isNewPet == false)
        {
            if (currentTip != null)
            {
                if (DHMain.playerFunction.HavePet())
                {
                    setTipCount(Type.intoPetPage, 1);
                    setTipCount(Type.finishPet, 1);
                    currentTip.exit();
                    currentTip = null;
                }else
                {
                    currentTip.exit();
                    currentTip = null;
                }
            }
            return;
        }

        // Yields while the equipment tutorial is showing one of its parts.
        if (DHTutorialEQTips.currentShowPart > 0)
        {
            return;
        }

        // A new tip is chosen only when none is current or the current one reports isEnd; it gets
        // enter now and running on later frames.
        if (currentTip == null || currentTip.isEnd())
        {
            currentTip = null;
            // Priority: the pet page tip while the bag is open on the character tab and step 2 is
            // pending; then the double-click tip in the same view once step 2 is done; otherwise,
            // with the bag closed and both steps pending, a tip for reaching the bag. E.g. step 2
            // = 1, step 3 = 0 and the bag open on the character tab gives TipsPetClick.
            if (getTipCount(Type.intoPetPage) == 0 && HallWindowMain.m_staBagInWitchWindow == HallWindowMain.E_BagWindow.E_BAG_CHARACTER && DHBattleMainPanel.instance.bagWindow.activeInHierarchy)
            {

                currentTip = new TipsIntoPetPage();
                currentTip.enter();
            }
            else if (getTipCount(Type.finishPet) == 0 && HallWindowMain.m_staBagInWitchWindow == HallWindowMain.E_BagWindow.E_BAG_CHARACTER && DHBattleMainPanel.instance.bagWindow.activeInHierarchy)
            {
                currentTip = new TipsPetClick();
                currentTip.enter();
            }
            else if (getTipCount(Type.intoPetPage) == 0 && getTipCount(Type.finishPet) == 0 && HallWindowMain.m_staBagInWitchWindow != HallWindowMain.E_BagWindow.E_BAG_CHARACTER && !DHBattleMainPanel.instance.bagWindow.activeInHierarchy)
            {
                // isFoldBtnEmpty keeps a second tip off the fold button; the hall tip needs the
                // town scene with the fold button visible and checked, and the battle tip needs a
                // battle scene that is not PK mode.
                if(CommonTipStep.isFoldBtnEmpty && DHMain.currentSceneType == DHSceneType.eTown && uis.foldBtn.gameObject.activeInHierarchy && uis.foldBtn.isChecked)
                {
                    currentTip = new TipsHall();
                    currentTip.enter();
                }else if (CommonTipStep.isFoldBtnEmpty && DHMain.currentSceneType == DHSceneType.eBattle && !DHMain.isPkMode)
                {
                    currentTip = new TipsBattle();
                    currentTip.enter();
                }
            }
        }
        else
        {
            currentTip.running();
        }
    }

    /// <summary>
    /// Arrow above the hall UI's bag button, following it each frame; it ends when the fold button
    /// is hidden or unchecked, or when the bag opens on the character tab.
    /// </summary>
    class TipsHall : CommonTipStep
    {
        DHBattleHallUI uis;
        GameObject tip;
        GameObject tipTarget;

        public override bool isEnd()
        {
            return m_isEnd;
        }

        public override void enter()
        {
            uis = FindObjectOfType(typeof(DHBattleHallUI)) as DHBattleHallUI;
            tipTarget = uis.bagBtn.gameObject;
            DHTutorialBase.CreateArrowObjAt(uis.transform, DHTutorialBase.TutorialArrowType.top, "Task_Tutorial_pet_Tips_hall", out tip);
            ResetTipPos();

            // Marks the fold button as taken so Update will not start another hall or battle tip
            // until exit restores it.
            CommonTipStep.isFoldBtnEmpty = false;
        }

        void ResetTipPos()
        {
            if (tip != null && tipTarget != null)
            {
                // Copies the target's world x and y but keeps the tip's own z, then pins the local
                // z to -10 regardless of the target's depth.
                tip.transform.position = new Vector3(tipTarget.transform.position.x, tipTarget.transform.position.y, tip.transform.position.z);
                tip.transform.localPosition = new Vector3(tip.transform.localPosition.x, tip.transform.localPosition.y, -10f);
            }
        }

        public override void running()
        {
            if (uis == null)
            {
                return;
            }

            // && binds tighter than ||, so the bag case is a single alternative: hidden fold
            // button, unchecked fold button, or (character tab and bag open).
            if (!uis.foldBtn.gameObject.activeInHierarchy || !uis.foldBtn.isChecked || 
                HallWindowMain.m_staBagInWitchWindow == HallWindowMain.E_BagWindow.E_BAG_CHARACTER && DHBattleMainPanel.instance.bagWindow.activeInHierarchy)
            {
                m_isEnd = true;
                // exit is called here because Update only drops a finished tip and does not call
                // exit on it.
                exit();
            }
            else
            {
                if (tip != null)
                {
                    ResetTipPos();
                }
            }
        }

        public override void exit()
        {
            CommonTipStep.isFoldBtnEmpty = true;
            if (tip != null)
            {
                DestroyImmediate(tip.gameObject);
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
    /// Arrow below DHCharPanel.Self, parented to that panel's parent and shifted 50 units right in
    /// local x; it ends when the scene is no longer battle or the bag opens on the character tab.
    /// </summary>
    class TipsBattle : CommonTipStep
    {
        DHCharPanel uis;
        GameObject tip;
        GameObject tipTarget;

        public override bool isEnd()
        {
            return m_isEnd;
        }

        public override void enter()
        {
            // enter assumes DHCharPanel.Self is non-null; the next line dereferences it.
            uis = DHCharPanel.Self;
            tipTarget = uis.gameObject;
            DHTutorialBase.CreateArrowObjAt(uis.transform.parent, DHTutorialBase.TutorialArrowType.bottom, "Task_Tutorial_pet_Tips_hall", out tip);
            ResetTipPos();

            CommonTipStep.isFoldBtnEmpty = false;
        }

        void ResetTipPos()
        {
            if (tip != null && tipTarget != null)
            {
                tip.transform.position = new Vector3(tipTarget.transform.position.x, tipTarget.transform.position.y, tip.transform.position.z);
                tip.transform.localPosition = new Vector3(tip.transform.localPosition.x + 50f, tip.transform.localPosition.y, tip.transform.localPosition.z);
            }
        }

        public override void running()
        {
            if (uis == null)
            {
                return;
            }

            // Same precedence as the hall tip: leaving the battle scene, or (character tab and bag
            // open).
            if (DHMain.currentSceneType != DHSceneType.eBattle || HallWindowMain.m_staBagInWitchWindow == HallWindowMain.E_BagWindow.E_BAG_CHARACTER && DHBattleMainPanel.instance.bagWindow.activeInHierarchy)
            {
                m_isEnd = true;
                exit();
            }
            else
            {
                if (tip != null)
                {
                    ResetTipPos();
                }
            }
        }

        public override void exit()
        {
            CommonTipStep.isFoldBtnEmpty = true;
            if (tip != null)
            {
                DestroyImmediate(tip.gameObject);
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
    /// Arrow under the pet checkbox of the bag's character panel; step 2 counts as done once the
    /// pet sub-panel is active or the player owns a pet.
    /// </summary>
    class TipsIntoPetPage : CommonTipStep
    {
        GameObject tip;

        private DHBagWindowCharPanel bagCharPanel;
        private DHCharPetCheckBox cbOfPet;

        public override bool isEnd()
        {
            return m_isEnd;
        }

        public override void enter()
        {
            bagCharPanel = FindObjectOfType(typeof(DHBagWindowCharPanel)) as DHBagWindowCharPanel;
            cbOfPet = DHCharPetCheckBox.FindByType(DHCharPetCheckBox.CheckBoxType.E_TYPE_PET);
            // If either lookup fails, no arrow is made; with cbOfPet null, running returns at once
            // and this step never ends by itself.
            if (bagCharPanel == null || cbOfPet == null)
            {
                return;
            }

            DHTutorialBase.CreateArrowObjAt(cbOfPet.transform.parent, DHTutorialBase.TutorialArrowType.bottom, "Task_Tutorial_pet_Tips_intoPetPage", out tip);

            // When the step is already done, the arrow is hidden at once and the next running call
            // ends the step.
            if (checkIfPetPageOver() && tip != null)
            {
                tip.SetActive(false);
            }

            ResetTipPos();
        }

        void ResetTipPos()
        {
            if (tip != null && cbOfPet != null)
            {
                tip.transform.position = new Vector3(cbOfPet.transform.position.x, cbOfPet.transform.position.y, tip.transform.position.z);
                // Follows the checkbox in x and y and pins the local z to -600.
                tip.transform.localPosition = new Vector3(tip.transform.localPosition.x, tip.transform.localPosition.y, -600f);
            }
        }

        /// <summary>
        /// Besides answering, writes the step 2 flag as soon as the condition holds.
        /// </summary>
        bool checkIfPetPageOver()
        {
            if (bagCharPanel != null)
            {
                if (bagCharPanel.mPetSubPanel.activeInHierarchy || DHMain.playerFunction.HavePet())
                {
                    setTipCount(Type.intoPetPage, 1);
                    return true;
                }
            }

            return false;
        }

        public override void running()
        {
            if(cbOfPet == null)
            {
                return;
            }

            // Ends when the bag leaves the character tab, the bag window closes, or the pet page
            // step is done.
            if (HallWindowMain.m_staBagInWitchWindow != HallWindowMain.E_BagWindow.E_BAG_CHARACTER || !DHBattleMainPanel.instance.bagWindow.activeInHierarchy ||
                checkIfPetPageOver())
            {
                m_isEnd = true;
                exit();
            }
            else
            {
                if (tip != null)
                {
                    ResetTipPos();
                }
            }
        }

        public override void exit()
        {
            if (tip != null)
            {
                DestroyImmediate(tip.gameObject);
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
    /// Points at the first pet in the bag, or failing that the first pet egg, after turning the bag
    /// panel to that item's page; any touch ends it, records step 3 and tells the owner to finish.
    /// </summary>
    class TipsPetClick : CommonTipStep
    {
        GameObject tip;
        DHUIBagSlot slot;

        public override bool isEnd()
        {
            return m_isEnd;
        }

        public override void enter()
        {
            Cmd.BagItem bi = null;
            bi = DHMain.playerFunction.GetFirstPetAtBag();
            if (bi == null)
            {
                bi = DHMain.playerFunction.GetFirstPetEggAtBag();
            }

            if (bi == null)
            {
                return;
            }

            DHUIBagPanel panel = FindObjectOfType(typeof(DHUIBagPanel)) as DHUIBagPanel;
            if(panel == null)
            {
                return;
            }

            int bagPage = 0;
            // GetSlotOfBagItem reports the item's page through bagPage, and the panel is switched
            // to it so the slot under the arrow is on screen.
            slot = panel.GetSlotOfBagItem(bi, out bagPage);
            panel.SetCurrentPage(bagPage);

            DHTutorialBase.CreateArrowObjAt(panel.transform.parent, DHTutorialBase.TutorialArrowType.bottom, "Task_Tutorial_pet_Tips_doubleclick", out tip);

            ResetTipPos();
        }

        void ResetTipPos()
        {
            if (tip != null && slot != null )
            {
                tip.transform.position = new Vector3(slot.transform.position.x, slot.transform.position.y, tip.transform.position.z);
            }
        }

        public override void running()
        {
            if (slot == null)
            {
                return;
            }

            // Reads as (not on the character tab and bag hidden) or any touch at all, so a touch
            // anywhere completes the step.
            if (HallWindowMain.m_staBagInWitchWindow != HallWindowMain.E_BagWindow.E_BAG_CHARACTER && !DHBattleMainPanel.instance.bagWindow.activeInHierarchy ||
                UICamera.touchCount > 0)
            {
                m_isEnd = true;
                exit();
                // With step 3 stored as 1, checkIfEnd returns true from then on.
                setTipCount(Type.finishPet, 1);

                // Requires Self to be non-null; the owner's next Update exits and removes it.
                DHTutorialPetTips.Self.m_isEnd = true;

            }
            else
            {
                if (tip != null)
                {
                    ResetTipPos();
                }
            }
        }

        public override void exit()
        {
            if (tip != null)
            {
                DestroyImmediate(tip.gameObject);
            }
        }

        public override void next()
        {
        }

        public override void reset()
        {
        }
    }
}

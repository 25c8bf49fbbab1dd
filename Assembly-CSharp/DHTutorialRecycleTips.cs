/*
 * Guides the player through salvaging an item in town. While the salvage window is open, an arrow
 * points at its empty slot, and once an item is in the slot it points at the salvage button
 * instead. Update keeps one CommonTipStep at a time: it drives that step with running each frame
 * and builds a new one when the old one reports isEnd. A click on the salvage button stores the
 * shown count in PlayerPrefs and sets m_isEnd on Self, and the next Update removes the component.
 * The static checkIfEnd and testReset read and clear that stored count.
 */
using UnityEngine;
using Cmd;
using System;

/// <summary>
/// 回收提示
/// </summary>
public class DHTutorialRecycleTips : MonoBehaviour {

    private static DHTutorialRecycleTips mSelf;
    public static DHTutorialRecycleTips Self
    {
        get
        {
            return mSelf;
        }
    }

    /// <summary>
    /// Counts live instances, including duplicates destroyed in Awake, so that Self is cleared only
    /// when the last one goes.
    /// </summary>
    private static int m_refCount = 0;

    /// <summary>
    /// 提示过多少次
    /// </summary>
    private static int AllCount
    {
        // Reads 0 when the key has never been written, so a fresh install counts as never having
        // seen the tips.
        get { return PlayerPrefs.GetInt(DHTutorialTipsManager._Prefix + "RC"); }
        set { PlayerPrefs.SetInt(DHTutorialTipsManager._Prefix + "RC", value); }
    }

    /// <summary>
    /// Once AllCount reaches this value, checkIfEnd reports the salvage tips as finished.
    /// </summary>
    private static int _MaxCount = 1;
    

    private enum Type
    {
        hall = 1,   // 提示点击主界面装备按钮
        puton = 2,  // 提示放入装备提示
        confim = 3,  // 提示点击回收按钮提示
    }

    /// <summary>
    /// The key adds the enum's numeric value after the same prefix and "RC" as AllCount, so confim
    /// uses the prefix plus "RC3".
    /// </summary>
    private static int getTipCount(Type pType)
    {
        return PlayerPrefs.GetInt(DHTutorialTipsManager._Prefix + "RC" + (int)pType);
    }

    private static void setTipCount(Type pType, int value)
    {
        PlayerPrefs.SetInt(DHTutorialTipsManager._Prefix + "RC" + (int)pType, value);
    }

    public static void testReset()
    {
        AllCount = 0;
    }

    /// <summary>
    /// With _MaxCount at 1, a single salvage-button click is enough to make this true from then on.
    /// </summary>
    public static bool checkIfEnd()
    {
        if (AllCount >= _MaxCount)
        {
            return true;
        }else
        {
            return false;
        }
    }

    /// <summary>
    /// TipsConfim.onClick sets this through Self; Update then exits the current step and destroys
    /// this component.
    /// </summary>
    public bool m_isEnd = false;
    private CommonTipStep currentTip = null;

    void Awake()
    {
        m_refCount++;
        // Only the first instance stays; later duplicates remove themselves.
        if (mSelf != null)
        {
            DestroyImmediate(this);
            return;
        }
    }

    void Start()
    {
        mSelf = this;
        // Looked up once here, not lazily. If no DHBattleHallUI exists at Start, Update returns
        // early every frame and no tip is ever shown.
        uis = FindObjectOfType(typeof(DHBattleHallUI)) as DHBattleHallUI;
        if (uis != null)
        {
        }
    }

    void OnDestroy()
    {
        m_refCount--;
        if (m_refCount <= 0)
        {
            mSelf = null;
        }
    }

    private DHBattleHallUI uis;

    void Update()
    {
        // Leaving the town scene ends the tips, just as finishing them does.
        if (DHMain.currentSceneType != DHSceneType.eTown || m_isEnd)
        {
            if (currentTip != null)
            {
                currentTip.exit();
            }
            currentTip = null;
            DestroyImmediate(this);
            return;
        }

        if (uis == null)
        {
            return;
        }

        // A step is chosen only when none is active or the last one has ended. While the salvage
        // window is closed or missing, currentTip stays null and the check repeats on the next
        // frame.
        if (currentTip == null || currentTip.isEnd())
        {
            currentTip = null;
            // With an item in the salvage slot the arrow points at the salvage button; with the
            // slot empty it points at the slot.
            if (DHSalvageWindow.Self != null && DHSalvageWindow.Self.gameObject.activeInHierarchy && DHSalvageWindow.Self.mSalvageSlotCS.Item != null)
            {
                currentTip = new TipsConfim();
                if (currentTip != null)
                {
                    currentTip.enter();
                }
            }
            else if (DHSalvageWindow.Self != null && DHSalvageWindow.Self.gameObject.activeInHierarchy && DHSalvageWindow.Self.mSalvageSlotCS.Item == null)
            {
                currentTip = new TipsPuton();
                if (currentTip != null)
                {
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
    /// Arrow over the salvage slot. It ends when an item is placed in the slot or the salvage
    /// window is deactivated, and Update then picks the next step.
    /// </summary>
    class TipsPuton : CommonTipStep
    {
        GameObject tip;
        DHUIItemSlot weaponSlot;

        public override bool isEnd()
        {
            return m_isEnd;
        }

        public override void enter()
        {
            // enter relies on DHSalvageWindow.Self being set, which Update checks just before it
            // creates this step.
            weaponSlot = DHSalvageWindow.Self.mSalvageSlotCS;
            DHTutorialBase.CreateArrowObjAt(weaponSlot.transform.parent, DHTutorialBase.TutorialArrowType.bottom, "SALVAGE_HINTS", out tip);

            ResetTipPos();
        }

        void ResetTipPos()
        {
            if (tip != null && weaponSlot != null )
            {
                // Only x and y follow the target; the arrow keeps its own z.
                tip.transform.position = new Vector3(weaponSlot.transform.position.x, weaponSlot.transform.position.y, tip.transform.position.z);
            }
        }

        public override void running()
        {
            if(weaponSlot == null)
            {
                return;
            }

            if (weaponSlot.Item != null || (DHSalvageWindow.Self != null && !DHSalvageWindow.Self.gameObject.activeSelf))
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
    /// Arrow over the salvage button. It ends on a click, or when the window closes or the slot
    /// empties. If the window is still open at that point, Update falls back to TipsPuton.
    /// </summary>
    class TipsConfim : CommonTipStep
    {
        GameObject tip;
        GameObject btn;

        public override bool isEnd()
        {
            return m_isEnd;
        }

        public override void enter()
        {
            btn = DHSalvageWindow.Self.mSalvageBtn;
            // The handler is removed again both in onClick and in exit, so it never stays attached
            // after the step ends.
            UIEventListener.Get(btn).onClick += onClick;
            DHTutorialBase.CreateArrowObjAt(btn.transform.parent, DHTutorialBase.TutorialArrowType.top, "Task_Tutorial_salvage_tips_confim", out tip);
            ResetTipPos();
        }

        public void onClick(GameObject go)
        {
            UIEventListener.Get(btn).onClick -= onClick;
            // The count is written before exit so that the shown state is stored even if exit
            // fails.
            setTipCount(Type.confim, 1);
            m_isEnd = true;
            // Storing 1 reaches _MaxCount, so the salvage tips are never shown again.
            AllCount = 1;
            exit();
            // This ends the whole component, not just this step; its next Update destroys it.
            DHTutorialRecycleTips.Self.m_isEnd = true;
        }

        void ResetTipPos()
        {
            if (tip != null && btn != null)
            {
                tip.transform.position = new Vector3(btn.transform.position.x, btn.transform.position.y, tip.transform.position.z);
            }
        }

        public override void running()
        {
            // When the slot empties, the step ends here, and the next Update returns to the slot
            // arrow while the window stays open.
            if (DHSalvageWindow.Self != null && !DHSalvageWindow.Self.gameObject.activeInHierarchy || DHSalvageWindow.Self.mSalvageSlotCS.Item == null)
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
            UIEventListener.Get(btn).onClick -= onClick;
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

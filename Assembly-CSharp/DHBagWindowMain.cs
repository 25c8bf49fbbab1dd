/*
 * Shows one mode of the bag screen at a time by turning a fixed set of panel GameObjects on or
 * off. SwitchWindow stores the requested mode in the static HallWindowMain.m_staBagInWitchWindow,
 * then sets the active state of each panel and sub-window for that mode. Some modes reuse the
 * character view held by mBagCharSubWindowCS. When the component is disabled, ResetAllWindow hides
 * tips and puts the bag, storage and store lists back in their reset position.
 * ShowIdentifyQueryTip opens an item's identify details, either through a server request or a
 * local tip, depending on a saved preference.
 */
using UnityEngine;

public class DHBagWindowMain : MonoBehaviour
{
    /// <summary>
    /// SwitchWindow uses these panels without null checks, so each one a chosen mode touches must
    /// be assigned in the Inspector first.
    /// </summary>
    public GameObject m_storagePanel = null;
    public GameObject m_charPanel = null;
    public GameObject m_storePanel = null;
    public GameObject m_bagPanel = null;
    public GameObject mBagCharSubWindow = null;
    public GameObject mImprovementWindow = null;
    public GameObject mSynthesisSubWindow = null;
    public GameObject mInlaySubWindow = null;
    public GameObject mSalvageSubWindow = null;
    public GameObject mInheritSubWindow = null;
    public GameObject mRefiningSubWindow = null; // 精炼
    public GameObject mCleanAttrSubWindow = null; // 洗属性
    public GameObject m_itemAttrTipPanel = null;

    public UILabel m_goldLabel = null;
    public UILabel m_moneyLabel = null;
    public UILabel mTitleLabel = null;

    //绑钻兑换的鉴定查看 没有直接打开一键鉴定的那个
    public GameObject mItemIdentifyQueryTipObj;

    private HallWindowMain m_hallWindowCs;

    /// <summary>
    /// The improvement, inlay and clean-attribute modes call into this script, so it must be
    /// assigned before any of them is chosen.
    /// </summary>
    public DHBagCharSubWindow mBagCharSubWindowCS = null;

    /// <summary>
    /// Resetting on disable means the next opening of the bag starts with no leftover tip and lists
    /// at their reset position.
    /// </summary>
    void OnDisable()
    {
        ResetAllWindow();
    }

    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// The mode is stored before the switch, so it is recorded even for E_BAG_BATTLE and any value
    /// that reaches default, where no panel changes. Every other case sets each managed panel
    /// explicitly instead of relying on the previous mode. Moving from any such mode to another
    /// therefore leaves no panel from the old mode visible.
    /// </summary>
    public void SwitchWindow(HallWindowMain.E_BagWindow type)
    {
        HallWindowMain.m_staBagInWitchWindow = type;

        switch (type)
        {
            // Storage mode shows the bag list together with the storage list and hides the rest.
            case HallWindowMain.E_BagWindow.E_BAG_STORAGE:
                {
                    m_storagePanel.SetActive(true);
                    m_bagPanel.SetActive(true);
                    m_charPanel.SetActive(false);
                    m_storePanel.SetActive(false);
                    mImprovementWindow.SetActive(false);
                    mBagCharSubWindow.SetActive(false);
                    mSynthesisSubWindow.SetActive(false);
                    mInlaySubWindow.SetActive(false);
                    mSalvageSubWindow.SetActive(false);
                    mInheritSubWindow.SetActive(false);
                    mRefiningSubWindow.SetActive(false);
                    mCleanAttrSubWindow.SetActive(false);
                }
                break;
            // Store mode pairs the bag list with the store panel.
            case HallWindowMain.E_BagWindow.E_BAG_STORE:
                {
                    m_storagePanel.SetActive(false);
                    m_bagPanel.SetActive(true);
                    m_charPanel.SetActive(false);
                    m_storePanel.SetActive(true);
                    mImprovementWindow.SetActive(false);
                    mBagCharSubWindow.SetActive(false);
                    mSynthesisSubWindow.SetActive(false);
                    mInlaySubWindow.SetActive(false);
                    mSalvageSubWindow.SetActive(false);
                    mInheritSubWindow.SetActive(false);
                    mRefiningSubWindow.SetActive(false);
                    mCleanAttrSubWindow.SetActive(false);
                }
                break;
            // Character mode pairs the bag list with the character panel.
            case HallWindowMain.E_BagWindow.E_BAG_CHARACTER:
                {
                    m_storagePanel.SetActive(false);
                    m_bagPanel.SetActive(true);
                    m_charPanel.SetActive(true);
                    m_storePanel.SetActive(false);
                    mImprovementWindow.SetActive(false);
                    mBagCharSubWindow.SetActive(false);
                    mSynthesisSubWindow.SetActive(false);
                    mInlaySubWindow.SetActive(false);
                    mSalvageSubWindow.SetActive(false);
                    mInheritSubWindow.SetActive(false);
                    mRefiningSubWindow.SetActive(false);
                    mCleanAttrSubWindow.SetActive(false);
                }
                break;
            // Improvement hides the main bag list. It shows the character sub-window with its bag
            // part hidden by HideBagWindow(true) and its character view forced on, next to the
            // improvement window.
            case HallWindowMain.E_BagWindow.E_BAG_IMPROVEMENT:
                {
                    m_storagePanel.SetActive(false);
                    m_bagPanel.SetActive(false);
                    m_charPanel.SetActive(false);
                    m_storePanel.SetActive(false);
                    mImprovementWindow.SetActive(true);
                    mBagCharSubWindow.SetActive(true);
                    mBagCharSubWindowCS.HideBagWindow(true);
                    mBagCharSubWindowCS.mCharWindow.SetActive(true);
                    mSynthesisSubWindow.SetActive(false);
                    mInlaySubWindow.SetActive(false);
                    mSalvageSubWindow.SetActive(false);
                    mInheritSubWindow.SetActive(false);
                    mRefiningSubWindow.SetActive(false);
                    mCleanAttrSubWindow.SetActive(false);
                }
                break;
            // Nothing is toggled here, so the panels the previous mode left active stay as they
            // were.
            case HallWindowMain.E_BagWindow.E_BAG_BATTLE:
                {

                }
                break;
            // Synthesis, salvage and inherit all keep the bag list visible and show only their own
            // sub-window.
            case HallWindowMain.E_BagWindow.E_BAG_SYNTHESIS:
                {
                    m_storagePanel.SetActive(false);
                    m_bagPanel.SetActive(true);
                    m_charPanel.SetActive(false);
                    m_storePanel.SetActive(false);
                    mImprovementWindow.SetActive(false);
                    mBagCharSubWindow.SetActive(false);
                    mSynthesisSubWindow.SetActive(true);
                    mInlaySubWindow.SetActive(false);
                    mSalvageSubWindow.SetActive(false);
                    mInheritSubWindow.SetActive(false);
                    mRefiningSubWindow.SetActive(false);
                    mCleanAttrSubWindow.SetActive(false);
                }
                break;
            // Inlay shows the character sub-window with HideBagWindow(false). Unlike improvement,
            // it does not touch mCharWindow, so that view keeps whatever state it last had.
            case HallWindowMain.E_BagWindow.E_BAG_INLAY:
                {
                    m_storagePanel.SetActive(false);
                    m_bagPanel.SetActive(false);
                    m_charPanel.SetActive(false);
                    m_storePanel.SetActive(false);
                    mImprovementWindow.SetActive(false);
                    mBagCharSubWindow.SetActive(true);
                    mBagCharSubWindowCS.HideBagWindow(false);
                    mSynthesisSubWindow.SetActive(false);
                    mInlaySubWindow.SetActive(true);
                    mSalvageSubWindow.SetActive(false);
                    mInheritSubWindow.SetActive(false);
                    mRefiningSubWindow.SetActive(false);
                    mCleanAttrSubWindow.SetActive(false);
                }
                break;
            case HallWindowMain.E_BagWindow.E_BAG_SALVAGE:
                {
                    m_storagePanel.SetActive(false);
                    m_bagPanel.SetActive(true);
                    m_charPanel.SetActive(false);
                    m_storePanel.SetActive(false);
                    mImprovementWindow.SetActive(false);
                    mBagCharSubWindow.SetActive(false);
                    mSynthesisSubWindow.SetActive(false);
                    mInlaySubWindow.SetActive(false);
                    mSalvageSubWindow.SetActive(true);
                    mInheritSubWindow.SetActive(false);
                    mRefiningSubWindow.SetActive(false);
                    mCleanAttrSubWindow.SetActive(false);
                }
                break;
            case HallWindowMain.E_BagWindow.E_BAG_INHERIT:
                {
                    m_storagePanel.SetActive(false);
                    m_bagPanel.SetActive(true);
                    m_charPanel.SetActive(false);
                    m_storePanel.SetActive(false);
                    mImprovementWindow.SetActive(false);
                    mBagCharSubWindow.SetActive(false);
                    mSynthesisSubWindow.SetActive(false);
                    mInlaySubWindow.SetActive(false);
                    mSalvageSubWindow.SetActive(false);
                    mInheritSubWindow.SetActive(true);
                    mRefiningSubWindow.SetActive(false);
                    mCleanAttrSubWindow.SetActive(false);
                }
                break;
            // RefreshBagPanelButtons runs right after m_bagPanel is activated, because
            // GetComponentInChildren skips inactive objects and could find nothing while the panel
            // was still hidden.
            case HallWindowMain.E_BagWindow.E_REFINING: //精练
                {
                    m_storagePanel.SetActive(false);
                    m_bagPanel.SetActive(true);
                    RefreshBagPanelButtons();
                    m_charPanel.SetActive(false);
                    m_storePanel.SetActive(false);
                    mImprovementWindow.SetActive(false);
                    mBagCharSubWindow.SetActive(false);
                    mSynthesisSubWindow.SetActive(false);
                    mInlaySubWindow.SetActive(false);
                    mSalvageSubWindow.SetActive(false);
                    mInheritSubWindow.SetActive(false);
                    mRefiningSubWindow.SetActive(true);
                    mCleanAttrSubWindow.SetActive(false);
                }
                break;
            // Clean-attribute sets up the character sub-window the same way as improvement, then
            // shows its own sub-window instead of the improvement one.
            case HallWindowMain.E_BagWindow.E_CLEAN_ATTR: //洗属性
                {
                    m_storagePanel.SetActive(false);
                    m_bagPanel.SetActive(false);
                    m_charPanel.SetActive(false);
                    m_storePanel.SetActive(false);
                    mImprovementWindow.SetActive(false);
                    mBagCharSubWindow.SetActive(true);
                    mBagCharSubWindowCS.HideBagWindow(true);
                    mBagCharSubWindowCS.mCharWindow.SetActive(true);
                    mSynthesisSubWindow.SetActive(false);
                    mInlaySubWindow.SetActive(false);
                    mSalvageSubWindow.SetActive(false);
                    mInheritSubWindow.SetActive(false);
                    mRefiningSubWindow.SetActive(false);
                    mCleanAttrSubWindow.SetActive(true);
                }
                break;
            default:
                {

                }
                break;
        }
    }

    //打开精炼界面时，装备栏和熟悉显示切换
    private void RefreshBagPanelButtons()
    {
        // Both lookups are null-guarded, so a missing bag panel, or one with no DHBagPanelMain
        // under it, makes this a no-op.
        if (null != m_bagPanel)
        {
            DHBagPanelMain bagPanelCS = m_bagPanel.GetComponentInChildren<DHBagPanelMain>();
            if (null != bagPanelCS)
            {
                bagPanelCS.RefreshButtons();
            }
        }
    }

    /// <summary>
    /// Broadcasts HideTipControl through Messenger so listeners can close open tips. It then resets
    /// each draggable list it finds; a panel with no active UIDraggablePanel under it is skipped.
    /// </summary>
    public void ResetAllWindow()
    {
        Messenger.Broadcast("HideTipControl");

        UIDraggablePanel bagDPanel = m_bagPanel.GetComponentInChildren<UIDraggablePanel>();
        if (null != bagDPanel)
        {
            bagDPanel.ResetPosition();
        }
        UIDraggablePanel storageDPanel = m_storagePanel.GetComponentInChildren<UIDraggablePanel>();
        if (null != storageDPanel)
        {
            storageDPanel.ResetPosition();
        }
        UIDraggablePanel storeDPanel = m_storePanel.GetComponentInChildren<UIDraggablePanel>();
        if (null != storeDPanel)
        {
            storeDPanel.ResetPosition();
        }
    }

    //双击物品/等鉴定物品 打开的查看影魂珠，查看按钮的查看界面
    public void ShowIdentifyQueryTip(DHUIItemSlot slot)
    {
        // PlayerPrefs.GetInt returns 0 for a key that was never saved, so the local tip runs by
        // default; only a stored value of exactly 1 sends the server request.
        int isClickCheckBtn = PlayerPrefs.GetInt("DoubleClickIdentifyTip");
        if (isClickCheckBtn == 1)
        {
            // This method opens the half waiting window but does not close it.
            DHUtils.OpenHalfWaitingWindow(null);

            Cmd.HallCheckEq send = new Cmd.HallCheckEq();
            send.ser_id = slot.Item.m_bagItem.ser_id;
            send.type = 1;
            // target is 1 for a bag slot and 2 for every other slot type; type is always 1 on this
            // path.
            if (slot.m_eSlotType == DHUIItemSlot.SlotType.E_SLOT_TYPE_BAG)
            {
                send.target = 1;
            }
            else
            {
                send.target = 2;
            }
            DHMain.App.SendNetworkMsg(MsgNode.E_CMD.e_cs_identity_check_details, send);
        }
        else
        {
            // The local path hands the slot straight to the DHItemIdentifyQueryTip on
            // mItemIdentifyQueryTipObj, which must carry that component.
            DHItemIdentifyQueryTip cs = mItemIdentifyQueryTipObj.GetComponent<DHItemIdentifyQueryTip>();
            cs.Display(slot);
        }
    }
}

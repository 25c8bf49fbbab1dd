/*
 * Runs the equipment window: it builds a scrollable list of the player's equipment as selectable
 * buttons, checks one of the five function tabs, and provides a shared routine that fills an
 * attribute panel with old and new values. OnOpen is the entry point; it wires the list's drag
 * callbacks, rebuilds the buttons and checks the requested tab. After each rebuild the first
 * button is checked, which makes its item the current selection. Tab panels store their kind in
 * the static CurrFuncType, and RefreshAttrPanel reads it to choose how rows are filled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

internal class DHEquipmentMainWindow : MonoBehaviour
{
    /// <summary>
    /// OnOpen(int) treats values 1 to 5 as tabs and maps any other page number to eImprovement.
    /// </summary>
    public enum FunctionType
    {
        eNone,
        eImprovement,
        eQuality,
        eAdvancedLevel,
        eInlay,
        eRefining,
        eMax
    }

    /// <summary>
    /// Static, so it is shared by all instances and keeps its value after the window is gone; any
    /// value but eRefining makes RefreshAttrPanel use the normal row layout.
    /// </summary>
    private static FunctionType m_currFuncType = FunctionType.eNone;
    public static FunctionType CurrFuncType { get { return m_currFuncType; } set { m_currFuncType = value; } }

    public UICheckbox m_improvementButton;
    public UICheckbox m_qualityButton;
    public UICheckbox m_advancedLevelButton;
    public UICheckbox m_inlayButton;
    public UICheckbox m_refiningButton;

    public GameObject m_improvementPanel;
    public GameObject m_qualityPanel;
    public GameObject m_advancedLevelPanel;
    public GameObject m_inlayPanel;
    public GameObject m_refiningPanel;

    public UIDraggablePanel m_selectDragPanel;
    public UITable m_selectTable;
    public GameObject m_templateSelectBtn;
    public TweenAlpha m_upArrowSprite;
    public TweenAlpha m_downArrowSprite;

    private List<DHEquipmentSelectBtn> m_selectBtnList = new List<DHEquipmentSelectBtn>();

    /// <summary>
    /// Example: OnOpen(0) and OnOpen(7) open improvement, and OnOpen(5) opens refining. The drag
    /// callbacks are assigned, not added, so reopening replaces them instead of stacking them.
    /// </summary>
    public void OnOpen(int activePage = 0)
    {
        if (activePage <= 0 || activePage >= (int)FunctionType.eMax)
        {
            activePage = (int)FunctionType.eImprovement;
        }

        this.m_selectDragPanel.onDragStarted = OnDragStarted;
        this.m_selectDragPanel.onDragFinished = OnDragFinished;
        this.m_upArrowSprite.enabled = false;
        this.m_downArrowSprite.enabled = false;
        this.m_upArrowSprite.alpha = 0;
        this.m_downArrowSprite.alpha = 0;
        RefreshSelectPanel();
        OnOpen((FunctionType)activePage);
    }

    /// <summary>
    /// During a drag the arrow tweens stop and the arrows stay fully visible.
    /// </summary>
    private void OnDragStarted()
    {
        this.m_upArrowSprite.enabled = false;
        this.m_downArrowSprite.enabled = false;
        this.m_upArrowSprite.alpha = 1.0f;
        this.m_downArrowSprite.alpha = 1.0f;
    }

    /// <summary>
    /// After a drag the tweens are re-enabled and rewound, so the arrows fade again from the start.
    /// </summary>
    private void OnDragFinished()
    {
        this.m_upArrowSprite.enabled = true;
        this.m_downArrowSprite.enabled = true;
        this.m_upArrowSprite.Reset();
        this.m_downArrowSprite.Reset();
    }

    private void OnOpen(FunctionType type)
    {
        switch(type)
        {
            case FunctionType.eImprovement:
                {
                    m_improvementButton.isChecked = true;
                    break;
                }
            case FunctionType.eQuality:
                {
                    m_qualityButton.isChecked = true;
                    break;
                }
            case FunctionType.eAdvancedLevel:
                {
                    m_advancedLevelButton.isChecked = true;
                    break;
                }
            case FunctionType.eInlay:
                {
                    m_inlayButton.isChecked = true;
                    break;
                }
            case FunctionType.eRefining:
                {
                    m_refiningButton.isChecked = true;
                    break;
                }
            default:
                {
                    m_improvementButton.isChecked = true;
                    break;
                }
        }
    }

    /// <summary>
    /// close window
    /// </summary>
    private void OnClosed()
    {
        //close
        DHBattleMainPanel.instance.DestroyEquipmentWindow();
    }

    /// <summary>
    /// This and the next four methods each show or hide one tab panel and do nothing if its
    /// reference is unset.
    /// </summary>
    private void ImprovementActive(bool active)
    {
        if (m_improvementPanel != null)
        {
            m_improvementPanel.SetActive(active);
        }
    }

    private void QualityActive(bool active)
    {
        if (m_qualityPanel != null)
        {
            m_qualityPanel.SetActive(active);
        }
    }

    private void AdvancedLevelActive(bool active)
    {
        if (m_advancedLevelPanel != null)
        {
            m_advancedLevelPanel.SetActive(active);
        }
    }

    private void InlayActive(bool active)
    {
        if (m_inlayPanel != null)
        {
            m_inlayPanel.SetActive(active);
        }
    }

    private void RefiningActive(bool active)
    {
        if (m_refiningPanel != null)
        {
            m_refiningPanel.SetActive(active);
        }
    }

    /// <summary>
    /// DestroyImmediate removes the old buttons at once, so the table repositioned later in the
    /// same frame no longer counts them.
    /// </summary>
    private void ClearSelectBtns()
    {
        DHEquipmentSelectBtn btn;
        for(int i=0; i<m_selectBtnList.Count; ++i)
        {
            btn = m_selectBtnList[i];
            if (btn != null)
            {
                DestroyImmediate(btn.gameObject);
            }
        }
        m_selectBtnList.Clear();
    }

    /// <summary>
    /// 刷新选择面板
    /// </summary>
    private void RefreshSelectPanel()
    {
        ClearSelectBtns();
        List<BagItemEx> equipList = DHMain.playerFunction.GetEquipmentList();
        GameObject instance;
        DHEquipmentSelectBtn btn;
        for (int i = 0; equipList != null && i < equipList.Count; ++i )
        {
            // Copies of the template go under the table with unit scale and zero position, so the
            // table alone sets their layout.
            instance = Instantiate(m_templateSelectBtn) as GameObject;
            instance.transform.parent = m_selectTable.transform;
            instance.transform.localScale = Vector3.one;
            instance.transform.localPosition = Vector3.zero;
            instance.SetActive(true);
            instance.name = i.ToString();

            btn = instance.GetComponent<DHEquipmentSelectBtn>();
            if (btn != null)
            {
                btn.SetInfo(equipList[i], i);
                m_selectBtnList.Add(btn);
            }
        }

        // Checking the first button makes its item the current selection after every rebuild.
        if (m_selectBtnList.Count > 0)
        {
            m_selectBtnList[0].Active();
        }
        
        m_selectTable.Reposition();
        // Clipping is recomputed one frame later, after the table has laid out the new buttons.
        StartCoroutine(IEDelayResetSelectPanelClipping());
    }

    /// <summary>
    /// 选择面板延时加载滚动控件
    /// </summary>
    IEnumerator IEDelayResetSelectPanelClipping()
    {
        yield return null;

        this.m_selectDragPanel.repositionClipping = true;
    }

    /// <summary>
    /// 清楚装备属性显示
    /// </summary>
    public static void ClearAttrItems(Transform attrPanel)
    {
        if (attrPanel == null)
        {
            return;
        }

        // GetComponentsInChildren searches attrPanel and its active children only, so inactive
        // rows are not found; found rows are destroyed at once so new ones can be added in the
        // same frame.
        DHEquipmentAttrItem[] items = attrPanel.GetComponentsInChildren<DHEquipmentAttrItem>();
        for (int i = 0; i < items.Length; ++i)
        {
            if (items[i] != null)
            {
                DestroyImmediate(items[i].gameObject);
            }
        }
    }

    /// <summary>
    /// 刷新装备属性显示
    /// </summary>
    /// <param name="attrPanel">显示面板根结点</param>
    /// <param name="oldAttr">装备原属性</param>
    /// <param name="newAttr">装备改变后的属性</param>
    public static void RefreshAttrPanel(Transform attrPanel, string oldAttr, string newAttr = null)
    {
        // Without old attributes it returns before clearing, so rows from an earlier call stay on
        // screen.
        if (attrPanel == null || string.IsNullOrEmpty(oldAttr))
        {
            return;
        }

        ClearAttrItems(attrPanel);

        ArrayList oldAttrList = DHBagUtils.ParseCombatAttr(oldAttr);
        ArrayList newAttrList = new ArrayList();
        if (!string.IsNullOrEmpty(newAttr))
        {
            newAttrList = DHBagUtils.ParseCombatAttr(newAttr);
        }

        int oldCount = oldAttrList.Count;
        int newCount = newAttrList.Count;
        // Rows cover the longer list, capped at five: 3 old and 4 new give 4 rows, while 7 and 2
        // give 5.
        int totalCount = Mathf.Max(oldCount, newCount);
        totalCount = Mathf.Min(totalCount, 5);
        DHBagUtils.ItemRegexAttr oldAttrData, newAttrData;
        bool isAdd = false;
        for (var i = 0; i < totalCount; ++i)
        {
            oldAttrData = null;
            newAttrData = null;
            isAdd = false;

            if (i < oldCount)
            {
                oldAttrData = (DHBagUtils.ItemRegexAttr)oldAttrList[i];
            }

            if (i < newCount)
            {
                newAttrData = (DHBagUtils.ItemRegexAttr)newAttrList[i];
            }

            // A row present only in the new list uses the new attribute for both key and old value
            // and is flagged as added; with 3 old and 4 new, row 3 takes this path.
            if (i >= oldCount && i < newCount)
            {
                oldAttrData = newAttrData;
                isAdd = true;
            }

            // Only a null list entry gets here, since every row index lies within at least one
            // list; that row and all later ones are skipped.
            if (oldAttrData == null)
            {
                break;
            }

            float oldValue = 0;
            float newValue = 0;

            if (!float.TryParse(oldAttrData.m_value, out oldValue))
            {
                oldValue = 0f;
            }

            // Missing or unparsable values count as 0, so without newAttr every new value is 0.
            if (newAttrData == null || !float.TryParse(newAttrData.m_value, out newValue))
            {
                newValue = 0f;
            }

            GameObject source = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/ui/other/EquipmentAttrItem"));
            if (source != null)
            {
                DHEquipmentAttrItem attrItem = source.GetComponent<DHEquipmentAttrItem>();
                if (attrItem != null)
                {
                    source.transform.parent = attrPanel;
                    // Rows stack downward 27 units apart: row 0 sits at y 0 and row 2 at y -54.
                    source.transform.localPosition = new Vector3(0, i * -27, 0);
                    source.transform.localScale = Vector3.one;
                    // In refining, rows are never flagged as added and the last argument is the
                    // old value plus 100, so 12 gives 112; other tabs pass the added flag and 0.
                    if (DHEquipmentMainWindow.CurrFuncType == FunctionType.eRefining)
                    {
                        attrItem.SetInfo(oldAttrData.m_key, oldValue, newValue, false, oldValue + 100);
                    }
                    else
                    {
                        attrItem.SetInfo(oldAttrData.m_key, oldValue, newValue, isAdd, 0);
                    }
                }
            }
        }
    }
}

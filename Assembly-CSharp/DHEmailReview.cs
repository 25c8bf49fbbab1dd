/*
 * Shows a popup listing the reward items from a quick-collect. Show broadcasts "CloseReviewPanel"
 * to hide any open review, then restores the drag panel to the position saved in Awake and clears
 * the previous preview objects. It then builds one view item per BagItem under the grid and asks
 * the grid to reposition. Each created object is tracked in mDynamicGoList, which is emptied on
 * the next Show or when the panel is disabled. Confirm and close only hide the panel; view hides
 * it and opens the bag window.
 */
using System.Collections.Generic;
using Cmd;
using UnityEngine;

/// <summary>
/// Popup preview of the reward items from a quick-collect.
/// </summary>
public class DHEmailReview : MonoBehaviour
{
    public GameObject btnConfirm;
    public GameObject btnView;
    public GameObject btnClose;

    public UILabel labelTitle;
    public UILabel labelDes;

    public GameObject dragPanel;
    public GameObject showPanel;
    private UIGrid m_Grid;
    /// <summary>
    /// The drag panel's starting local position, captured in Awake; Show restores it so a new
    /// preview does not keep the previous scroll offset.
    /// </summary>
    private Vector3 m_OrgPos = Vector3.zero;

    private static DHEmailReview m_Self;
    private List<GameObject> mDynamicGoList = new List<GameObject>();

    void OnEnable()
    {
        Messenger.AddListener("CloseReviewPanel", ClosePanel);
    }

    void OnDisable()
    {
        Messenger.RemoveListener("CloseReviewPanel", ClosePanel);
        // Preview items are destroyed on disable so they never pile up between shows.
        ClearAllDynamicGoList();
    }

    private void ClearAllDynamicGoList()
    {
        foreach (var go in this.mDynamicGoList)
        {
            // DestroyImmediate removes the old items within this call, so the grid reposition
            // requested at the end of Show no longer sees them.
            DestroyImmediate(go);
        }
        this.mDynamicGoList.Clear();
    }

    private void Awake()
    {
        m_Self = this;
        // Show depends on this having run: m_OrgPos and m_Grid come only from here, and a null
        // m_Grid throws at the end of Show.
        m_OrgPos = dragPanel.transform.localPosition;
        DHUtils.SetUIButtonMessageCB(gameObject, btnConfirm, "ClosePanel");
        DHUtils.SetUIButtonMessageCB(gameObject, btnView, "OpenBagWindow");
        DHUtils.SetUIButtonMessageCB(gameObject, btnClose, "ClosePanel");
        DHUtils.SetButtonSoundName(btnConfirm, "click2");
        DHUtils.SetButtonSoundName(btnView, "click1");
        DHUtils.SetButtonSoundName(btnClose, "click2");
        m_Grid = dragPanel.GetComponent<UIGrid>();
    }

    void ViewBtnSet()
    {
        btnView.SetActive(true);
        btnConfirm.SetActive(true);

        UILabel _Label = btnView.transform.GetComponentInChildren<UILabel>();
        if (_Label != null)
        {
            // The localized text is passed as a format string with no arguments, so a placeholder
            // such as {0} in it would throw.
            _Label.text = string.Format(Localization.GetValue("EMAIL_VIEW"));
        }

        UILabel _Label1 = btnConfirm.transform.GetComponentInChildren<UILabel>();
        if (_Label1 != null)
        {
            _Label1.text = string.Format(Localization.GetValue("EMAIL_CONFIRM"));
        }
    }

    public void Show(List<BagItem> bagItemList, string title, string desc)
    {
        // Closes any other open review panel first; this instance also listens, so its own panel
        // is hidden and then shown again below.
        Messenger.Broadcast("CloseReviewPanel");
        labelTitle.text = title;
        labelDes.text = desc;
        showPanel.SetActive(true);
        this.ClearAllDynamicGoList();
        ViewBtnSet();
        dragPanel.transform.localPosition = m_OrgPos;
        UIDraggablePanel _Draggable = dragPanel.GetComponent<UIDraggablePanel>();
        _Draggable.repositionClipping = true;
        int i = 0;
        int _Len = bagItemList.Count;
        // Iterates in reverse, so the grid shows items in the opposite order of the list; the name
        // suffix i stays 0 for every item.
        for (int j = _Len - 1; j >= 0; j--)
        {
            GameObject go = Instantiate(Resources.Load("Prefabs/Email/EmailViewItem")) as GameObject;
            if (go != null)
            {
                go.transform.parent = dragPanel.transform;
                go.transform.localScale = Vector3.one;
                go.transform.localPosition = new Vector3(0,0,-1);
                go.name = go.name + i;
                DHEmailViewSlot slot = go.GetComponentInChildren<DHEmailViewSlot>();
                if (slot != null)
                {
                    slot.GenSlot(bagItemList[j]);
                }
                this.mDynamicGoList.Add(go);
            }
        }
        m_Grid.repositionNow = true;
    }

    private void OnDestroy()
    {
        m_Self = null;
    }

    public void ClosePanel()
    {
        showPanel.SetActive(false);
    }

    private void OpenBagWindow()
    {
        showPanel.SetActive(false);
        // The search starts at the scene root; without a DHBattleMainPanel under it, the panel
        // still closes but no bag window opens.
        DHBattleMainPanel _Panel = transform.root.gameObject.GetComponentInChildren<DHBattleMainPanel>();
        if (_Panel != null)
        {
            _Panel.ShowCharacterBagWindow();
        }
    }
}

/*
 * Drives the mail list panel: it fills a UIGrid of EmailItem_NNN rows from a server mail list,
 * keeps a list state in emailStateType that decides which of the rapid-delete and rapid-receive
 * buttons are usable, and rebuilds rows after single or bulk delete and receive. UpdateEmailList
 * creates the rows first and then fills them, because rows are looked up by the zero-padded number
 * in each child's name. Bulk operations send a request and then rely on the public success or
 * failure handlers. Per-mail changes come through RefreshEmailList(emailID, op). While the
 * component is enabled, Messenger broadcasts link it to other listeners.
 */
using UnityEngine;
using Cmd;

/// <summary>
/// 邮件管理
/// </summary>
public class DHEmailList : MonoBehaviour
{
    /// <summary>
    /// Awake wires these buttons to this component's methods by name, and UpdateButtonState
    /// relabels their child UILabel.
    /// </summary>
    public GameObject btnRapidDelete;
    public GameObject btnRapidReceive;
    /// <summary>
    /// Holds the DHEmailReview that lists the items gained after a rapid receive.
    /// </summary>
    public GameObject emailReviewPanel;

    public UILabel labelListTitle;

    /// <summary>
    /// Broadcast when a refresh leaves no visible mail. This component listens for it too, so it
    /// can refresh its own buttons.
    /// </summary>
    public const string LIST_IS_EMPTY = "CloseAllNoAttachItem";
    /// <summary>
    /// Broadcast by RapidReceiveEmailSuccHandler. The listener SetEmailListWindow then marks every
    /// attached row as opened.
    /// </summary>
    public const string RAPID_RECEIVED = "RapidReceive";

    /// <summary>
    /// Set by the update, refresh and success-handler methods, and read only by UpdateButtonState
    /// and RapidDeleteEmail. Because it is a field, a state set before a refresh, such as
    /// E_TYPE_RAPID_DELETE, lasts until a later step overwrites it.
    /// </summary>
    private DHEmailWindow.EmailStateType emailStateType;

    /// <summary>
    /// Rebuilt by GetTheNonAttachEmailList from the visible rows that still show an attach mark.
    /// RefreshEmailList() reads it right after that call to count unread mail.
    /// </summary>
    public System.Collections.Generic.List<GameObject> AttachList = new System.Collections.Generic.List<GameObject>();

    private void Awake()
    {
        labelListTitle.text = Localization.GetValue("EMAIL_LIST");
        // The callback strings must match the method names below, so renaming RapidDeleteEmail or
        // RapidReceiveEmail disconnects the buttons.
        DHUtils.SetUIButtonMessageCB(gameObject, btnRapidDelete, "RapidDeleteEmail");
        DHUtils.SetButtonSoundName(btnRapidDelete, "click2");
        DHUtils.SetUIButtonMessageCB(gameObject, btnRapidReceive, "RapidReceiveEmail");
        DHUtils.SetButtonSoundName(btnRapidReceive, "click1");
    }

    private void OnEnable()
	{
        // Listeners are added here and removed in OnDisable with the same delegates, so a disabled
        // list ignores these broadcasts.
        Messenger.AddListener(RAPID_RECEIVED, SetEmailListWindow);
        Messenger.AddListener(LIST_IS_EMPTY, ResetEmailListWindow);
        Messenger.AddListener("CloseAllItem", ClearEmailList);
    }

    private void OnDisable()
	{
        Messenger.RemoveListener(RAPID_RECEIVED, SetEmailListWindow);
        Messenger.RemoveListener(LIST_IS_EMPTY, ResetEmailListWindow);
        Messenger.RemoveListener("CloseAllItem", ClearEmailList);
    }

    private void ClearEmailList()
    {
        DHUtils.DestroyGameObjects(gameObject);
    }

    private void ResetEmailListWindow()
    {
        UpdateButtonState();
    }

    /// <summary>
    /// 通过特殊点击进入邮件列表时需要修改邮件显示状态。
    /// </summary>
    private void SetEmailListWindow()
    {
        // RapidReceiveEmailSuccHandler sets E_TYPE_RAPID_RECEIVE just before the broadcast, so
        // this call disables rapid receive and leaves rapid delete usable.
        UpdateButtonState();
        DHEmailItem[] emailItems = transform.GetComponentsInChildren<DHEmailItem>();
        if (emailItems != null)
        {
            int openCount = 0;
            foreach (DHEmailItem item in emailItems)
            {
                // Every row whose attach mark is still on counts as just received: its mark is
                // hidden and it is shown as opened.
                if (item.attachMark.activeSelf)
                {
                    openCount++;
                    item.HideAttachMark(null);
                    item.SetEmailItemOpen();
                }
            }

            // Example: three marked rows give openCount 3, which is taken off the hall button's
            // bubble.
            SetUnreadEmailCount(openCount);
        }
    }

    /// <summary>
    /// 设置邮件按钮上的数量
    /// </summary>
    /// <param name="count">设置为已读取的附件的数量</param>
	private void SetUnreadEmailCount(int count)
    {
        // A count of zero is skipped, so the label is neither parsed nor changed. Example: bubble
        // text "5" with count 3 shows "2", while count 5 or more hides the bubble instead of
        // showing 0 or a negative number. The label text must parse as an int, or int.Parse
        // throws.
        if (count > 0)
        {
            UILabel bubShowLabel = DHEmailHallButton.Self.bubShow.GetComponentInChildren<UILabel>();
            if (bubShowLabel != null)
            {
                int curCount = int.Parse(bubShowLabel.text) - count;
                if (curCount > 0)
                {
                    bubShowLabel.text = curCount.ToString();
                }
                else
                {
                    NGUITools.SetActive(DHEmailHallButton.Self.bubShow, false);
                }
            }
        }
    }

    /// <summary>
    /// 邮件列表中是否有邮件带有附件，都带则返回true
    /// </summary>
    private bool CheckAttachAllExist()
    {
        // Only rows with visible content are tested, so a list with no visible rows returns true.
        bool isExist = true;
        DHEmailItem[] emailItems = transform.GetComponentsInChildren<DHEmailItem>();
        if (emailItems != null)
        {
            foreach (DHEmailItem item in emailItems)
            {
                if (item.itemContent.activeSelf && !item.attachMark.activeSelf)
                {
                    isExist = false;
                    break;
                }
            }
        }
        return isExist;
    }

    private bool CheckAttachAllExist(System.Collections.Generic.List<EmailInfo> emailInfoList)
    {
        // An empty list returns true. UpdateEmailList calls this only when the list is non-empty.
        bool isExist = true;
        foreach (EmailInfo item in emailInfoList)
        {
            if (!item.attachment)
            {
                isExist = false;
                break;
            }
        }
        return isExist;
    }

    private bool CheckAttachExist(System.Collections.Generic.List<EmailInfo> emailInfoList)
    {
        // Returns true as soon as one mail has an attachment. An empty list gives false.
        bool isExist = false;
        foreach (EmailInfo item in emailInfoList)
        {
            if (item.attachment)
            {
                isExist = true;
                break;
            }
        }
        return isExist;
    }


    /// <summary>
    /// 检查邮件是否存在附件
    /// </summary>
    public bool CheckAttachExist()
    {
        // Only rows with visible content count, so a row whose itemContent is inactive never makes
        // this true.
        bool isExist = false;
        DHEmailItem[] emailItems = transform.GetComponentsInChildren<DHEmailItem>();
        if (emailItems != null)
        {
            foreach (DHEmailItem item in emailItems)
            {
                if (item.itemContent.activeSelf && item.attachMark.activeSelf)
                {
                    isExist = true;
                    break;
                }
            }
        }
        return isExist;
    }

    /// <summary>
    /// 检查邮件是否存在
    /// </summary>
    private bool CheckEmailListExist()
    {
        // AddEmailListItem is the step that activates itemContent, so this returns true once at
        // least one filled row remains.
        bool isExist = false;
        DHEmailItem[] emailItems = transform.GetComponentsInChildren<DHEmailItem>();
        if (emailItems != null)
        {
            foreach (DHEmailItem item in emailItems)
            {
                if (item.itemContent.activeSelf)
                {
                    isExist = true;
                    break;
                }
            }
        }
        return isExist;
    }

    /// <summary>
    /// 更新邮件
    /// </summary>
	public void UpdateEmailList(PlayerMails playerMails)
	{
        // When the mail is mixed, neither branch matches and emailStateType stays at the default
        // value.
        if (playerMails.emailInfo.Count > 0)
        {
            // Example with three mails: none attached gives E_TYPE_NON_ATTACH, and all three
            // attached gives E_TYPE_ALL_ATTACH. The list is non-empty here, so both tests can't
            // match at once.
            emailStateType = DHEmailWindow.EmailStateType.E_TYPE_DEFAULT;
            if (!CheckAttachExist(playerMails.emailInfo))
            {
                emailStateType = DHEmailWindow.EmailStateType.E_TYPE_NON_ATTACH;
            }
            if (CheckAttachAllExist(playerMails.emailInfo))
            {
                emailStateType = DHEmailWindow.EmailStateType.E_TYPE_ALL_ATTACH;
            }
        }
        else
        {
            emailStateType = DHEmailWindow.EmailStateType.E_TYPE_NOTHING;
        }
        
        // The buttons are set from the server data alone, before any row is filled.
        UpdateButtonState();
        System.Collections.Generic.List<EmailInfo> emailItemList = new System.Collections.Generic.List<EmailInfo>();
        // StartCoroutine runs InitEmailList up to its first yield at once, so the EmailItem_NNN
        // rows exist before ShowEmailItems looks them up by number.
        StartCoroutine(InitEmailList(playerMails.emailInfo.Count));
        System.Collections.Generic.List<EmailInfo> allEmailList = playerMails.emailInfo;
        // Unread mail is placed first, so it gets the lowest row numbers and sorts to the top of
        // the grid.
        emailItemList = SortTheEmailItemList(allEmailList);
        // capacity caps how many rows are filled. Any extra rows created for a longer list stay
        // unfilled.
        ShowEmailItems(emailItemList, playerMails.capacity);
        AdjustItemsPosition();
        SetDefaultOpenEmail();
	}

    /// <summary>
    /// 设置邮件默认打开，默认打开为第一封邮件
    /// </summary>
    public void SetDefaultOpenEmail()
    {
        UICheckbox[] uicheckbox = transform.GetComponentsInChildren<UICheckbox>();
        if (uicheckbox.Length > 0)
        {
            // Picks the row with the smallest name, which is the top row after the grid's name
            // sort. Element 0 is the starting candidate whether or not it is enabled; a later row
            // must be enabled to replace it. Example: names EmailItem_002, EmailItem_000,
            // EmailItem_001 give openNum 1.
            int openNum = 0;
            string previousItem = uicheckbox[0].name;
            for (int i = 1; i < uicheckbox.Length; i++)
            {
                if (uicheckbox[i].enabled && string.Compare(previousItem, uicheckbox[i].name) > 0)
                {
                    openNum = i;
                    previousItem = uicheckbox[i].name;
                }
            }

            uicheckbox[openNum].isChecked = true;
        }
    }

    /// <summary>
    /// 删除邮件后设置下一封邮件为默认打开
    /// </summary>
    /// <param name="name">被删除邮件的名字</param>
    private void SetNextOpenEmail(string name)
    {
        UICheckbox[] uiCheckBoxs = transform.GetComponentsInChildren<UICheckbox>();
        if (uiCheckBoxs.Length > 0)
        {
            // A single remaining row is opened without comparing names.
            if (uiCheckBoxs.Length == 1)
            {
                uiCheckBoxs[0].isChecked = true;
                return;
            }

            // 以GameObject_意变量名排序
            System.Array.Sort(uiCheckBoxs, delegate(UICheckbox p1, UICheckbox p2)
            {
                // String order matches row order only because the number is zero-padded to three
                // digits, so EmailItem_010 follows EmailItem_009.
                return p1.transform.name.CompareTo(p2.transform.name);
            });

            int i = 0;
            for (; i < uiCheckBoxs.Length; i++)
            {
                // Opens the first enabled row whose name comes after the deleted one. Example:
                // deleting EmailItem_003 with rows 000, 001, 002, 004, 005 opens 004. If name is
                // null, every name compares greater, so the first enabled row opens.
                if (uiCheckBoxs[i].enabled && string.Compare(uiCheckBoxs[i].name, name) > 0)
                {
                    uiCheckBoxs[i].isChecked = true;
                    break;
                }
            }

            // 刷新后没有下一个邮件打开按钮，则取变量名最小的邮件打开
            if (i == uiCheckBoxs.Length)
            {
                // Reached when no enabled row comes after the deleted name. The list wraps to the
                // smallest name, and disabled rows are not skipped here.
                Transform minTransform = uiCheckBoxs[0].transform;
                for (int j = 1; j < uiCheckBoxs.Length; j++)
                {
                    if (string.Compare(minTransform.name, uiCheckBoxs[j].transform.name) > 0)
                    {
                        minTransform = uiCheckBoxs[j].transform;
                    }
                }

                minTransform.GetComponent<UICheckbox>().isChecked = true;
            }
        }
    }

    /// <summary>
    /// 排序邮件列表，未读的在前，已读的在后
    /// </summary>
    /// <param name="emailItemList">邮件列表</param>
    /// <returns></returns>
    private System.Collections.Generic.List<EmailInfo> SortTheEmailItemList(System.Collections.Generic.List<EmailInfo> emailItemList)
    {
        // Two passes split the list while keeping server order within each group. Example: [A
        // read, B unread, C read] becomes [B, A, C].
        System.Collections.Generic.List<EmailInfo> newEmialItemList = new System.Collections.Generic.List<EmailInfo>();
        foreach (EmailInfo item in emailItemList)
        {
            if (!item.read)
            {
                newEmialItemList.Add(item);
            }
        }

        foreach (EmailInfo item in emailItemList)
        {
            if (item.read)
            {
                newEmialItemList.Add(item);
            }
        }

        return newEmialItemList;
    }

    /// <summary>
    /// 显示邮件列表
    /// </summary>
    /// <param name="emailItemList"></param>
    /// <param name="emailMax">邮件显示最大数量</param>
    private void ShowEmailItems(System.Collections.Generic.List<EmailInfo> emailItemList, int emailMax)
    {
        int itemMax = 0;
        // Fills min(list count, emailMax) rows. Example: 12 mails with emailMax 10 fill rows 0 to
        // 9, and the last two mails in sorted order are not shown.
        if (emailItemList.Count < emailMax)
        {
            itemMax = emailItemList.Count;
        }
        else
        {
            itemMax = emailMax;
        }
        for (int i = 0; i < itemMax; i++)
        {
            AddEmailListItem(emailItemList[i], i);
        }
    }

	/// <summary>
    /// 根据邮件数据增加指定位置邮件列表项
    /// </summary>
    /// <param name="emailItem">邮件数据</param>
    /// <param name="index">邮件位置</param>
    private void AddEmailListItem(EmailInfo emailItem, int index)
    {
        int baseName = 0;
        GameObject item = null;
        // Every child name must have an integer after its first underscore, or int.Parse throws.
        // If several children share the number, the last one found is used.
        for (int i = 0, j = transform.childCount; i < j; i++)
        {
            baseName = int.Parse(transform.GetChild(i).name.Split('_')[1]);
            if ( baseName == index)
            {
                item = transform.GetChild(i).gameObject;
            }
        }

        if (item != null)
        {
            DHEmailItem dhEmailItem = item.transform.GetComponent<DHEmailItem>();
            if (dhEmailItem != null)
            {
                // Activating itemContent marks the row as filled for the Check methods and for
                // GetTheNonAttachEmailList.
                dhEmailItem.itemContent.SetActive(true);
                // InitEmailItem runs as a coroutine, so the row's details may finish after this
                // method returns.
                StartCoroutine(dhEmailItem.InitEmailItem(emailItem));
            }
            if (item.GetComponent<UIPanel>() != null)
            {
                Destroy(item.GetComponent<UIPanel>());
            }
        }
    }

    /// <summary>
    /// 生成指定顺序的邮件
    /// 生成的顺序依据传递的邮件名称来生成，在当前显示邮件的基础上后移一位。
    /// 如：当前显示的邮件名称为EmailItem_004，则生成EmailItem_005的邮件项目
    /// </summary>
    /// <param name="name">被删除的邮件名称</param>
    private System.Collections.IEnumerator InstantiateEmailItem(string name)
    {
        GameObject go = Instantiate(Resources.Load("Prefabs/Email/EmailItem")) as GameObject;
        if (go != null)
        {
            //设置按钮的拖动模式
            UIDragPanelContents dragContents = go.transform.GetComponent<UIDragPanelContents>();
            if (dragContents != null)
            {
                dragContents.draggablePanel = transform.GetComponent<UIDraggablePanel>();
            }
            go.transform.parent = transform;
            // The new row takes the number after the given name. Example: EmailItem_004 gives
            // EmailItem_005. Its position is reset here, and the grid places it on the next
            // AdjustItemsPosition.
            go.name = "EmailItem_" + string.Format("{0:D3}", int.Parse(name.Split('_')[1]) + 1);
            //默认状态下进行调整
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one; 
        }
        // Everything before this yield runs inside the StartCoroutine call, so the row exists as
        // soon as that call returns.
        yield return null;
    }

    /// <summary>
    /// 获取列表中所有未领取奖励的列表项
    /// </summary>
    public System.Collections.Generic.List<GameObject> GetTheNonAttachEmailList()
    {
        // One pass splits the visible rows: those without an attach mark are returned, and those
        // with one go into AttachList, which is cleared first. Rows with inactive itemContent go
        // into neither.
        var tempList = new System.Collections.Generic.List<GameObject>();
        DHEmailItem[] emailItems = transform.GetComponentsInChildren<DHEmailItem>();
        AttachList.Clear();
        if (emailItems != null)
        {
            foreach (DHEmailItem item in emailItems)
            {
                if (item.itemContent.activeSelf)
                {
                    if (!item.attachMark.activeSelf)
                    {
                        tempList.Add(item.gameObject);
                    }
                    else
                    {
                        AttachList.Add(item.gameObject);
                    }
                }
            }
        }
        return tempList;
    }

    /// <summary>
    /// 刷新邮件列表。
    /// 1.快速删除邮件时刷新
    /// 2.快速领取附件时刷新
    /// </summary>
    private void RefreshEmailList()
    {
        int unreadAmount = 0;
        // Rapid delete removes every visible row without an attach mark. Rows that still hold
        // attachments stay.
        System.Collections.Generic.List<GameObject> tempEmailList = GetTheNonAttachEmailList();
        DHUtils.DestroyGameObjectsImmediate(tempEmailList);

        // Taken after the removal, as the number of rows left under this transform.
        int eixtCount = transform.childCount;
 
        // Unread mail is counted only among the rows that stay. That count replaces the hall
        // button's static count and its bubble.
        foreach (GameObject item in AttachList)
        {
            DHEmailItem detail = item.GetComponent<DHEmailItem>();
            if ( detail != null && !detail.m_IsRead )
            {
                unreadAmount++;
            }
        }

        DHEmailHallButton.mStaUnreadAmount = unreadAmount;
        if (unreadAmount > 0 )
            DHEmailHallButton.Self.ShowUnreadEmailCount(unreadAmount);
        else
            DHEmailHallButton.Self.ShowUnreadEmailCount(0);

        // The list is topped back up to 7 rows. lastGOName becomes the largest name among the
        // checkboxes, with element 0 as the start whether or not it is enabled.
        if (eixtCount < 7)
        {
            string lastGOName = null;

            UICheckbox[] circkBoxes = transform.GetComponentsInChildren<UICheckbox>();
            if (circkBoxes.Length > 0)
            {
                int openNum = 0;
                lastGOName = circkBoxes[0].name;
                for (int i = 1; i < circkBoxes.Length; i++)
                {
                    if (circkBoxes[i].enabled && string.Compare(lastGOName, circkBoxes[i].name) < 0)
                    {
                        openNum = i;
                        lastGOName = circkBoxes[i].name;
                    }
                }
            }

            // Each new row is named from lastGOName plus one. With no checkboxes left, the loop
            // index is used instead, so with 0 rows left the new rows are EmailItem_001 to
            // EmailItem_007.
            for (int i = 0; i < (7 - eixtCount); i++)
            {
                if (lastGOName != null)
                {
                    StartCoroutine(InstantiateEmailItem(lastGOName));
                }
                else
                {
                    StartCoroutine(InstantiateEmailItem("EmailItem_" + string.Format("{0:D3}", i)));
                }
            }
        }

        AdjustItemsPosition();

        // With no visible mail left, the state becomes E_TYPE_NOTHING and LIST_IS_EMPTY is
        // broadcast, whose listener here disables both buttons. Otherwise the top row is opened,
        // and the buttons follow the E_TYPE_RAPID_DELETE state set by RapidDeleteEmailSuccHandler.
        if (!CheckEmailListExist())
        {
            emailStateType = DHEmailWindow.EmailStateType.E_TYPE_NOTHING;
            Messenger.Broadcast(LIST_IS_EMPTY);
        }
        else
        {
            SetDefaultOpenEmail();
            UpdateButtonState();
        }
    }

    /// <summary>
    /// 刷新邮件列表。
    /// 1.点击领取附件按钮时刷新
    /// 2.点击删除邮件时刷新
    /// 注：点击领取附件按钮时刷新邮件是假删除，没有调整邮件在邮件列表中的位置
    /// </summary>
    /// <param name="emailID">邮件ID</param>
    /// <param name="emailOperation">操作类型，邮件列表允许的有删除和领取附件操作两种</param>
    public void RefreshEmailList(long emailID, DHEmailWindow.EmailOperationType emailOperation)
    {
        // The largest row name is found first, so a deleted row can be replaced by a new one
        // numbered after it and the row count stays the same.
        DHEmailItem[] items = transform.GetComponentsInChildren<DHEmailItem>();
        string maxName = string.Empty;
        if (items != null)
        {
            maxName = items[0].transform.name;
            for (int i = 1; i < items.Length; i++)
            {
                if (string.Compare(maxName, items[i].transform.name) < 0)
                {
                    maxName = items[i].transform.name;
                }
            }
        }
        
        switch (emailOperation)
        {
            // Only the first row with a matching emailID is replaced and destroyed. With no match,
            // nothing is destroyed and lastName stays null.
            case DHEmailWindow.EmailOperationType.E_OP_DELETE:

                string lastName = null;
                foreach (DHEmailItem item in items)
                {
                    if (emailID == item.emailID)
                    {
                        if (!string.IsNullOrEmpty(maxName))
                        {
                            StartCoroutine(InstantiateEmailItem(maxName));
                        }

                        lastName = item.transform.name;
                        NGUITools.Destroy(item.gameObject);
                        break;
                    }
                }

                AdjustItemsPosition();

                if (!CheckEmailListExist())
                {
                    emailStateType = DHEmailWindow.EmailStateType.E_TYPE_NOTHING;
                    Messenger.Broadcast(LIST_IS_EMPTY);
                }
                else
                {
                    // Opens the row after the deleted one by name, then switches to
                    // E_TYPE_NON_ATTACH or E_TYPE_ALL_ATTACH when one applies. A mixed list keeps
                    // the previous state and buttons.
                    SetNextOpenEmail(lastName);
                    if (!CheckAttachExist())
                    {
                        emailStateType = DHEmailWindow.EmailStateType.E_TYPE_NON_ATTACH;
                        UpdateButtonState();
                    }
                    if (CheckAttachAllExist())
                    {
                        emailStateType = DHEmailWindow.EmailStateType.E_TYPE_ALL_ATTACH;
                        UpdateButtonState();
                    }
                }
                break;
            // Receiving keeps the row in place and only hides its attach mark.
            case DHEmailWindow.EmailOperationType.E_OP_RECEIVE:
                foreach (DHEmailItem item in items)
                {
                    if (emailID == item.emailID)
                    {
                        // The state is recomputed in the callback given to HideAttachMark, so the
                        // check sees the row's updated mark.
                        item.HideAttachMark(delegate 
                        {
                            if (!CheckAttachExist())
                            {
                                emailStateType = DHEmailWindow.EmailStateType.E_TYPE_NON_ATTACH;
                            }
                            else
                            {
                                emailStateType = DHEmailWindow.EmailStateType.E_TYPE_DEFAULT;
                            }
                            UpdateButtonState(); 
                        });
                        break;
                    }
                }
                break;
        }
    }

    /// <summary>
    /// 调整邮件项目
    /// </summary>
    private void AdjustItemsPosition()
    {
        // NGUI's UIGrid sorts children by name when sorted is set and lays them out on its next
        // update, so rows appear in the order of their zero-padded numbers.
        UIGrid grid = transform.GetComponent<UIGrid>();
        if (grid != null)
        {
            grid.sorted = true;
            grid.repositionNow = true;
        }
    }

    /// <summary>
    /// 根据邮件列表状态更新相关按钮状态
    /// </summary>
    private void UpdateButtonState()
    {
        UILabel rapidDelLabel = btnRapidDelete.GetComponentInChildren<UILabel>();
        UILabel rapidRecLabel = btnRapidReceive.GetComponentInChildren<UILabel>();
        // DEFAULT enables both buttons, ALL_ATTACH and RAPID_DELETE enable only receive, NOTHING
        // disables both, and NON_ATTACH and RAPID_RECEIVE enable only delete. The labels are reset
        // to the same texts in every case.
        switch (emailStateType)
        {
            case DHEmailWindow.EmailStateType.E_TYPE_DEFAULT:

                DHUtils.SetUIImageButtonUsable(btnRapidDelete, true);
                DHUtils.SetUIImageButtonUsable(btnRapidReceive, true);
                rapidRecLabel.text = Localization.GetValue("EMAIL_RAPID_RECEIVE");
                rapidDelLabel.text = Localization.GetValue("EMAIL_RAPID_DELETE");
                break;

            case DHEmailWindow.EmailStateType.E_TYPE_ALL_ATTACH:
            case DHEmailWindow.EmailStateType.E_TYPE_RAPID_DELETE:
                
                DHUtils.SetUIImageButtonUsable(btnRapidDelete, false);
                DHUtils.SetUIImageButtonUsable(btnRapidReceive, true);
                rapidRecLabel.text = Localization.GetValue("EMAIL_RAPID_RECEIVE");
                rapidDelLabel.text = Localization.GetValue("EMAIL_RAPID_DELETE");
                break;

            case DHEmailWindow.EmailStateType.E_TYPE_NOTHING:

                DHUtils.SetUIImageButtonUsable(btnRapidDelete, false);
                DHUtils.SetUIImageButtonUsable(btnRapidReceive, false);
                rapidRecLabel.text = Localization.GetValue("EMAIL_RAPID_RECEIVE");
                rapidDelLabel.text = Localization.GetValue("EMAIL_RAPID_DELETE");
                break;

            case DHEmailWindow.EmailStateType.E_TYPE_NON_ATTACH:
            case DHEmailWindow.EmailStateType.E_TYPE_RAPID_RECEIVE:

                DHUtils.SetUIImageButtonUsable(btnRapidDelete, true);
                rapidDelLabel.text = Localization.GetValue("EMAIL_RAPID_DELETE");
                
                DHUtils.SetUIImageButtonUsable(btnRapidReceive, false);
                rapidRecLabel.text = Localization.GetValue("EMAIL_RAPID_RECEIVE");
                break;
        }
    }

    /// <summary>
    /// 初始化邮件列表
    /// </summary>
    /// <param name="emailCount">邮件数量</param>
    private System.Collections.IEnumerator InitEmailList(int emailCount)
    {
        // At least 7 rows are always created, so a short list is padded with unfilled rows.
        // Example: 3 mails create EmailItem_000 to EmailItem_006, and 12 mails create 000 to 011.
        if (emailCount < 7)
        {
            emailCount = 7;
        }
        for (int i = 0; i < emailCount; i++)
        {
            GameObject go = Instantiate(Resources.Load("Prefabs/Email/EmailItem")) as GameObject;
            if (go != null)
            {
                //设置按钮的拖动模式
                UIDragPanelContents dragContents = go.transform.GetComponent<UIDragPanelContents>();
                if (dragContents != null)
                {
                    dragContents.draggablePanel = transform.GetComponent<UIDraggablePanel>();
                }
                go.transform.parent = transform;
                go.name = "EmailItem_" + string.Format("{0:D3}", i);
                //默认状态下进行调整
                go.transform.localPosition = Vector3.zero;
                go.transform.localScale = Vector3.one; 
            }
        }
        AdjustItemsPosition();
        yield return null;
    }

    /// <summary>
    /// 快速删除邮件
    /// </summary>
    private void RapidDeleteEmail()
    {
        // Right after a rapid receive, the delete runs without confirmation. Otherwise the query
        // window is given SureRapidDeleteEmail by name as its callback.
        if (emailStateType == DHEmailWindow.EmailStateType.E_TYPE_RAPID_RECEIVE)
        {
            SureRapidDeleteEmail();
        }
        else
        {
            DHUtils.OpenQuitGameQueryWindow(gameObject, "SureRapidDeleteEmail", Localization.GetValue("EMAIL_RAPID_DELETE"), Localization.GetValue("EMAIL_RAPID_DELETE_TIP"));
        }
    }

    /// <summary>
    /// 快速删除邮件确定删除
    /// </summary>
    private void SureRapidDeleteEmail()
    {
        // The waiting window opens before the send, and the request is sent with no fields set.
        DHUtils.OpenHalfWaitingWindow(null);
        OperateMailRequest operateMailRequest = new OperateMailRequest();
        DHMain.App.SendNetworkMsg(MsgNode.E_CMD.OPERATE_MAIL_DELETE, operateMailRequest);
    }

    /// <summary>
    /// 快速领取附件
    /// </summary>
    private void RapidReceiveEmail()
    {
        // Sent straight away, with no confirmation step, unlike rapid delete.
        DHUtils.OpenHalfWaitingWindow(null);
        OperateMailRequest operateMailRequest = new OperateMailRequest();
        DHMain.App.SendNetworkMsg(MsgNode.E_CMD.OPERATE_MAIL_RECEIVE, operateMailRequest);
    }

    /// <summary>
    /// 删除或领取操作附件过程中service反馈信息处理
    /// </summary>
    /// <param name="msg">service错误信息码</param>
    public void OperationEmailFailedHandler(Message msg)
    {
        // A null message shows nothing.
        if (msg != null)
        {
            DHUtils.CreateFadeOutPopupWindow(msg.msg);
        }
    }

    /// <summary>
    /// 快速删除邮件操作成功后相应处理
    /// </summary>
    public void RapidDeleteEmailSuccHandler()
    {
        // E_TYPE_RAPID_DELETE must be set before RefreshEmailList, so that its closing
        // UpdateButtonState disables rapid delete.
        emailStateType = DHEmailWindow.EmailStateType.E_TYPE_RAPID_DELETE;
        RefreshEmailList();
    }

    /// <summary>
    /// 快速领取操作成功后相应处理
    /// </summary>
    public void RapidReceiveEmailSuccHandler(System.Collections.Generic.List<BagItem> bagItemList)
    {
        // The state is set before the broadcast because the listener SetEmailListWindow updates
        // the buttons from it.
        emailStateType = DHEmailWindow.EmailStateType.E_TYPE_RAPID_RECEIVE;
        Messenger.Broadcast(RAPID_RECEIVED);
        // If emailReviewPanel has no DHEmailReview, the received items are not listed.
        DHEmailReview review = emailReviewPanel.transform.GetComponent<DHEmailReview>();
        if (review != null)
        {
            review.Show(bagItemList, Localization.GetValue("RECEIVE_REWARD_SUCCESSFUL_TITLE"), Localization.GetValue("RECEIVE_REWARD_SUCCESSFUL_DESC"));
        }
    }
}

/*
 * Shows the list of guilds as rows under a grid inside a clipped, draggable panel. It offers a
 * create button to players without a guild and shows the guild rank to those with one. Show
 * rebuilds every row from a GuildListRsp, keeps that response for OnCreate and Refresh, and fits
 * the clip area, its collider and the create button to the screen height. The static Self points
 * at the live instance from Awake until OnDestroy, so other panels can check whether list data is
 * already loaded. OnEnable and Refresh align the rows' apply buttons with the player's current
 * guild state.
 */
using UnityEngine;
using System.Collections.Generic;

public class DHGuildListPanel : MonoBehaviour
{
    public UIImageButton m_createBtn;
    public GameObject m_myGuildRankGo;
    public UILabel m_myGuildRankLabel;
    public UILabel m_stateLabel;

    public GameObject m_itemTemplete;
    public UIDraggablePanel m_dragPanel;
    public UIGrid m_itemsGrid;

    public DHGuildCreatePanel m_createPanel;
    public BoxCollider m_dragPanelCollider;

    private Cmd.GuildListRsp m_listData;

    List<DHGuildListItem> m_itemList = new List<DHGuildListItem>();    

    /// <summary>
    /// Guild state last applied to the rows; it starts false.
    /// </summary>
    bool m_hasGuild;
	
    private static DHGuildListPanel m_self = null;

    /// <summary>
    /// Name length limit from the last list response, reused by Refresh and OnCreate.
    /// </summary>
    private int GuildNameMaxLength;

    public static DHGuildListPanel Self
    {
        get
        {
            return m_self;
        }
    }

    public Cmd.GuildListRsp ListData
    {
        get
        {
            return m_listData;
        }
    }

    void Awake()
    {
        m_self = this;
    }
    void OnDestroy()
    {
        m_self = null;
    }

    void OnEnable()
    {
        GuildStateChange(DHPlayer.HasGuild());
    }

    void OnDisable()
    {
    }

    /// <summary>
    /// Does nothing when the state has not changed, so a first enable for a player without a guild
    /// leaves the view as it was built.
    /// </summary>
    void GuildStateChange(bool haveGuild)
    {
        if(m_hasGuild == haveGuild)
        {
            return;
        }

        m_hasGuild = haveGuild;
        m_myGuildRankLabel.text = DHMain.playerFunction.RankGuild.ToString();
        m_myGuildRankGo.SetActive(m_hasGuild);
        m_createBtn.gameObject.SetActive(!m_hasGuild);

        RefreshAllItems(m_hasGuild);
    }

    /// <summary>
    /// A null response or a null guildDetail leaves the old rows and data in place.
    /// </summary>
    public void Show(Cmd.GuildListRsp listData)
    {
        if(listData == null || listData.guildDetail == null)
        {
            return;
        }

        ClearItems();
        m_listData = listData;

        bool haveGuild = DHPlayer.HasGuild();

        m_hasGuild = haveGuild;
        m_stateLabel.gameObject.SetActive(!haveGuild);
        m_myGuildRankLabel.text = DHMain.playerFunction.RankGuild.ToString();
        m_myGuildRankGo.SetActive(haveGuild);
        m_createBtn.gameObject.SetActive(!haveGuild);

        int listLength = m_listData.guildDetail.Count;
        GuildNameMaxLength = listData.guildNameLength;
        for(int i = 0; i < listLength; i++)
        {
            if (m_listData.guildDetail[i] != null)
            {
                // Rows get showStatus = !haveGuild, so apply buttons appear only for a player
                // without a guild.
                DHGuildListItem item = CreateItem(m_listData.guildDetail[i], haveGuild, listData.guildNameLength);
                if (item != null)
                {
                    m_itemList.Add(item);
                }
            }
        }

        // Layout from screen height H: the panel sits at H/2 - 115 and clips a height of H - 205.
        // With H = 640 that gives y 205, clip height 435, clip centre y -225, and the create
        // button at (90 - 640) / 2 = -275.
        Vector2 scale = DHUIRootSingleton.GetScreenScale();

        float picketY = scale.y / 2.0f - CST_LIST_UP_H;
        float clipY = scale.y - CST_LIST_UP_H - CST_LIST_BOTTOM_H;
        Vector4 clipRange = m_dragPanel.panel.clipRange;
        clipRange.y = -picketY-20;
        clipRange.w = clipY;

        m_dragPanel.transform.localPosition = new Vector3(m_dragPanel.transform.localPosition.x, picketY, 0);
        m_dragPanel.panel.clipRange = clipRange;

        // The drag collider is moved and sized to the clip rectangle so drags register over the
        // whole visible list.
        m_dragPanelCollider.transform.localPosition = m_dragPanel.transform.localPosition;
        m_dragPanelCollider.center = new Vector3(clipRange.x, clipRange.y, 0);
        m_dragPanelCollider.size = new Vector3(clipRange.z, clipRange.w, 1);

        m_createBtn.transform.localPosition = new Vector3(m_createBtn.transform.localPosition.x, (CST_LIST_BOTTOM_H - scale.y)/2.0f, 0);
        
        StartCoroutine(IEDelayResetClipping());
    }

    /// <summary>
    /// One frame after the rows are created, the grid repositions them and the drag panel scrolls
    /// back to its start and recomputes clipping.
    /// </summary>
    System.Collections.IEnumerator IEDelayResetClipping()
    {
        yield return null;
        m_itemsGrid.repositionNow = true;

        m_dragPanel.ResetPosition();
        m_dragPanel.repositionClipping = true;
    }

    DHGuildListItem CreateItem(Cmd.GuildDetail itemInfo, bool hasGuild, int nameMaxLength)
    {
        if (itemInfo != null)
        {
            GameObject item = Instantiate(m_itemTemplete) as GameObject;
            item.transform.parent = m_itemsGrid.transform;
            item.transform.localPosition = Vector3.zero;
            item.transform.localScale = Vector3.one;

            DHGuildListItem infoItem = item.GetComponent<DHGuildListItem>();
            if (infoItem != null)
            {
                infoItem.SetInfo(itemInfo, !hasGuild, nameMaxLength);
                item.SetActive(true);
                return infoItem;
            }
        }

        return null;
    }

    void ClearItems()
    {
        foreach(DHGuildListItem item in m_itemList)
        {
            if (item != null)
            {
                DestroyImmediate(item.gameObject);
            }
        }

        m_itemList.Clear();
    }

    /// <summary>
    /// Needs list data for the level limit and cost. Below createLevel, a fade-out message appears
    /// instead of the create panel. The name limit passed on falls back to 15 when the response
    /// gave 0 or less.
    /// </summary>
    private void OnCreate()
    {
        if (m_listData == null)
        {
            return;
        }

        if (DHMain.playerFunction.lv < m_listData.createLevel)
        {
            DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("GUILD_LIST_LEVEL_LIMIT"));
            return;
        }

        m_createPanel.Show(m_listData.createMoney, GuildNameMaxLength > 0 ? GuildNameMaxLength : 15);
    }

    /// <summary>
    /// Heights reserved above and below the list, used by Show's layout.
    /// </summary>
    private const float CST_LIST_UP_H = 115f;
    private const float CST_LIST_BOTTOM_H = 90f;

    /// <summary>
    /// Updates every row whose guild id matches info, leaving other rows and the order untouched.
    /// </summary>
    public void Refresh(Cmd.GuildDetail info)
    {
        if (info == null || m_itemList == null)
        {
            return;
        }

        bool haveGuild = DHPlayer.HasGuild();

        m_stateLabel.gameObject.SetActive(!haveGuild);
        
        for(int i = 0; i < m_itemList.Count; i++)
        {
            DHGuildListItem item = m_itemList[i];
            if (item != null && item.m_guildId == info.guildId)
            {
                item.SetInfo(info, !haveGuild, GuildNameMaxLength);
            }
        }
    }

    /// <summary>
    /// Rows get showStatus = !hasGuild, the same rule Show uses.
    /// </summary>
    private void RefreshAllItems(bool hasGuild)
    {
        if (m_itemList == null)
        {
            return;
        }

        for (int i = 0; i < m_itemList.Count; i++)
        {
            DHGuildListItem item = m_itemList[i];
            if (item != null)
            {
                item.RefreshStatus(!hasGuild);
            }
        }
    }
}

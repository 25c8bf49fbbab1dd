/*
 * Builds one page per boss from server panel data and lays the pages side by side under a root.
 * Only the page at the current index is shown. showRewardActivityId is written both by
 * ShowCurrentContent and by each page through the SetActivityId callback handed to it.
 * CreateDragContents rebuilds everything and always resets to the first page.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The world boss pages of the world boss window: one WorldBossDragContent per boss, of which one
/// is shown; the shown boss decides which reward list the window asks for.
/// </summary>
public class WorldBossDragPanel : MonoBehaviour
{
    public GameObject contentPrefab;
    public Transform contentRoot;
    /// <summary>
    /// Page i sits at x = i * pageWidth in the parent's local space; with 960, the third page (i =
    /// 2) is at 1920.
    /// </summary>
    public float pageWidth = 960f;

    public int showRewardActivityId;

    private List<WorldBossDragContent> mContents = new List<WorldBossDragContent>();
    /// <summary>
    /// CurContent returns null whenever this index falls outside mContents, for example before any
    /// pages exist.
    /// </summary>
    private int mCurIndex;

    public WorldBossDragContent CurContent
    {
        get { return (mCurIndex >= 0 && mCurIndex < mContents.Count) ? mContents[mCurIndex] : null; }
    }

    public void ShowBossPanel(int count)
    {
        gameObject.SetActive(count > 0);
    }

    public void CreateDragContents(Cmd.WorldBossPanelData panelData)
    {
        // Unity's overloaded null check also skips pages already destroyed elsewhere.
        foreach (WorldBossDragContent content in mContents)
        {
            if (content != null)
            {
                Destroy(content.gameObject);
            }
        }
        mContents.Clear();
        for (int i = 0; i < panelData.panel.Count; i++)
        {
            GameObject go = (GameObject)Instantiate(contentPrefab);
            go.transform.parent = (contentRoot != null) ? contentRoot : transform;
            // Assigning parent keeps the world scale, so the local scale is reset afterwards to
            // give the page its own size under the new parent.
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = new Vector3(i * pageWidth, 0f, 0f);
            WorldBossDragContent content = go.GetComponent<WorldBossDragContent>();
            content.activityId = panelData.panel[i].instanceId;
            content.InitData(panelData.panel[i], i);
            // Lets a page overwrite showRewardActivityId directly, without changing mCurIndex.
            content.SetActivityId = SetActivityId;
            mContents.Add(content);
        }
        // With an empty panel list nothing is shown, and showRewardActivityId keeps its previous
        // value.
        mCurIndex = 0;
        ShowCurrentContent();
    }

    public void ShowCurrentContent()
    {
        for (int i = 0; i < mContents.Count; i++)
        {
            mContents[i].gameObject.SetActive(i == mCurIndex);
        }
        if (CurContent != null)
        {
            showRewardActivityId = CurContent.activityId;
        }
    }

    private void SetActivityId(int activityId)
    {
        showRewardActivityId = activityId;
    }
}

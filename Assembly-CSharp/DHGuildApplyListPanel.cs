/**
@file DHGuildApplyListPanel.cs
@brief 集会建言人员列表
**/
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Rebuilds the applicant list on every Show: old rows are destroyed, one row is created from the
/// template per non-null entry, and the table is repositioned a frame later.
/// </summary>
public class DHGuildApplyListPanel : MonoBehaviour
{
    public GameObject m_itemTemplete;                   // 集会建言人员列表Item模板
    public UITable m_itemGrid;							// 集会建言人员的UITable

    // 所有集会建言人员列表Item
    private List<DHGuildApplyListItem> m_itemList = new List<DHGuildApplyListItem>();

    /// <summary>
    /// 生成集会建言人员列表数据
    /// </summary>
    public void Show(List<Cmd.ApplyMemberRsp> applyList)
    {
        // The panel is activated first because Unity cannot start a coroutine on an inactive
        // GameObject, and Show starts one at the end.
        gameObject.SetActive(true);

        // 先清除所有item
        ClearItems();

        // A null list leaves the panel open and empty, and no reposition is scheduled.
        if (applyList == null)
        {
            return;
        }

        foreach (var i in applyList)
        {
            var item = CreateItem(i);
            if (item != null)
            {
                m_itemList.Add(item);
            }
        }

        // Waiting one frame before repositioning gives the rows created in this call a frame to
        // initialize before the table lays them out.
        StartCoroutine(IEDelayResetClipping());
    }

    IEnumerator IEDelayResetClipping()
    {
        // Yielding null resumes on the next frame.
        yield return null;
        m_itemGrid.repositionNow = true;
    }

    /// <summary>
    /// 清除所有集会建言人员列表的item
    /// </summary>
    private void ClearItems()
    {
        // 先清除老的item
        foreach (var i in m_itemList)
        {
            // Unity's overloaded null check skips rows whose GameObject was already destroyed
            // elsewhere.
            if (i != null)
            {
                // DestroyImmediate removes the old rows at once; a plain Destroy would leave them
                // under the table until the end of the frame.
                DestroyImmediate(i.gameObject);
            }
        }

        m_itemList.Clear();
    }

    /// <summary>
    /// 生成集会建言人员列表的item
    /// </summary>
    private DHGuildApplyListItem CreateItem(Cmd.ApplyMemberRsp itemInfo)
    {
        if (itemInfo != null)
        {
            var go = Instantiate(m_itemTemplete) as GameObject;
            // 设置父对象等
            go.transform.parent = m_itemGrid.transform;
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;

            var item = go.GetComponent<DHGuildApplyListItem>();
            if (item != null)
            {
                item.SetInfo(itemInfo);
                // The row is activated only after SetInfo has filled it.
                go.SetActive(true);
                return item;
            }
        }

        return null;
    }

    /// <summary>
    /// 关闭集会建言人员列表按钮
    /// </summary>
    void OnClose()
    {
        gameObject.SetActive(false);
    }
}

using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows a long data list with a few item objects. The item objects stand in a grid (itemHeight
/// per row, columns per row, data index growing downward) inside a scroll panel. Running, called
/// every frame, moves an object that has scrolled more than half the pool's height away from the
/// anchor to the other end of the pool and gives it the data index of its new place, as long as
/// that index is inside the data list.
/// </summary>
public class NGUIDynamicDraggableItem
{
    public delegate bool BoolDelegate();
    public delegate int IntDelegate();
    public delegate void RefreshDataDelegate(IDynamicDraggableItem item, int dataIndex);

    private List<IDynamicDraggableItem> mItems;
    private Transform mAnchor;
    private float mItemHeight;
    private int mColumns;
    private BoolDelegate mIsRunning;
    private IntDelegate mGetMaxIndex;
    private RefreshDataDelegate mRefresh;

    public static NGUIDynamicDraggableItem create(List<IDynamicDraggableItem> items, Transform anchor, float itemHeight,
        int columns, BoolDelegate isRunning, IntDelegate getMaxIndex, RefreshDataDelegate refresh)
    {
        NGUIDynamicDraggableItem list = new NGUIDynamicDraggableItem();
        list.mItems = items;
        list.mAnchor = anchor;
        list.mItemHeight = itemHeight;
        list.mColumns = columns < 1 ? 1 : columns;
        list.mIsRunning = isRunning;
        list.mGetMaxIndex = getMaxIndex;
        list.mRefresh = refresh;
        return list;
    }

    public void Running()
    {
        if (mItems == null || mItems.Count == 0 || (mIsRunning != null && !mIsRunning()))
        {
            return;
        }
        int rows = (mItems.Count + mColumns - 1) / mColumns;
        float extent = rows * mItemHeight;
        int span = rows * mColumns;
        int maxIndex = mGetMaxIndex != null ? mGetMaxIndex() : mItems.Count - 1;

        foreach (IDynamicDraggableItem item in mItems)
        {
            if (item == null)
            {
                continue;
            }
            Transform tran = item.IGetTran();
            float anchorY = (tran.parent != null) ? tran.parent.InverseTransformPoint(mAnchor.position).y : mAnchor.position.y;
            float distance = tran.localPosition.y - anchorY;
            int index = item.IGetDataIndex();
            if (distance > extent / 2f && index + span <= maxIndex)
            {
                Move(item, tran, -extent, index + span);
            }
            else if (distance < -extent / 2f && index - span >= 0)
            {
                Move(item, tran, extent, index - span);
            }
        }
    }

    /// <summary>
    /// The data changed: every item object shows its index again.
    /// </summary>
    public void Refresh()
    {
        if (mItems == null || mRefresh == null)
        {
            return;
        }
        int maxIndex = mGetMaxIndex != null ? mGetMaxIndex() : mItems.Count - 1;
        foreach (IDynamicDraggableItem item in mItems)
        {
            if (item != null && item.IGetDataIndex() <= maxIndex)
            {
                mRefresh(item, item.IGetDataIndex());
            }
        }
    }

    private void Move(IDynamicDraggableItem item, Transform tran, float dy, int newIndex)
    {
        Vector3 pos = tran.localPosition;
        pos.y += dy;
        tran.localPosition = pos;
        if (mRefresh != null)
        {
            mRefresh(item, newIndex);
        }
    }
}

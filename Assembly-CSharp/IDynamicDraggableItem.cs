using UnityEngine;

/// <summary>
/// An item object of a scroll list that NGUIDynamicDraggableItem reuses: the data index it shows
/// now, and its transform and object.
/// </summary>
public interface IDynamicDraggableItem
{
    int IGetDataIndex();

    Transform IGetTran();

    GameObject IGetGameObject();
}

using UnityEngine;

/// <summary>
/// An item as an item slot shows it: the server's item, its icon and its place in the bag.
/// </summary>
public class DHBaseItem
{
    public BagItemEx m_bagItem;
    public string iconName;
    public UIAtlas iconAtlas;
    public int m_bagPos;
}

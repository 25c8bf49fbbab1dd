using UnityEngine;

/// <summary>
/// A slot of the stall (player market) pages: it shows the item of a stall entry.
/// </summary>
public class DHSocialStallItemSlot : DHUIItemSlot
{
    public bool isPlayerUsed;

    protected override DHBaseItem observedItem
    {
        get { return null; }
    }
}

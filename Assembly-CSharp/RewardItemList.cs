/*
 * Shows up to five reward items in a fixed row of slots. It picks the slots and the row offset so
 * the items stay roughly centered.
 */
using System.Collections.Generic;
using UnityEngine;
using Cmd;

public class RewardItemList : MonoBehaviour {

    public BossRewardSlot[] slots;
    public UILabel rank;

    Vector3 orignalPos = new Vector3(-95, 20, 0);
    Vector3 newPos = new Vector3(-45, 20, 0);
    public void GenBossRewardSlots(List<BagItem> list)
    {
        // Every slot is hidden first, so a null or empty list leaves the row empty.
        foreach (var slot in slots)
        {
            slot.gameObject.SetActive(false);
        }
        if (list == null)
            return;

        SetLayout(list);
    }

    void SetLayout(List<BagItem> list)
    {
        // Items past the fifth are ignored. For an empty list no branch matches and only the
        // position is reset.
        int i = list.Count > 5 ? 5 : list.Count;
        this.transform.localPosition = orignalPos;
        // Odd counts use slots around index 2 at orignalPos, and even counts shift the row 50
        // units right. Two items fill slots 1 and 2, four fill slots 0 to 3, and five need at
        // least five slots.
        if (i == 1)
        {
            slots[2].gameObject.SetActive(true);
            slots[2].GenSlot(list[0]);
            slots[2].PlayHotItemEffect();
        }
        else if (i == 2)
        {
            this.transform.localPosition = newPos;
            slots[1].gameObject.SetActive(true);
            slots[1].GenSlot(list[0]);
            slots[1].PlayHotItemEffect();
            slots[2].gameObject.SetActive(true);
            slots[2].GenSlot(list[1]);
            slots[2].PlayHotItemEffect();
        }
        else if (i == 3)
        {
            slots[1].gameObject.SetActive(true);
            slots[1].GenSlot(list[0]);
            slots[1].PlayHotItemEffect();
            slots[2].gameObject.SetActive(true);
            slots[2].GenSlot(list[1]); 
            slots[2].PlayHotItemEffect();
            slots[3].gameObject.SetActive(true);
            slots[3].GenSlot(list[2]);
            slots[3].PlayHotItemEffect();
        }
        else if (i == 4)
        {
            this.transform.localPosition = newPos;
            for (int n = 0; n < i; n++)
            {
                slots[n].gameObject.SetActive(true);
                slots[n].GenSlot(list[n]);
                slots[n].PlayHotItemEffect();
            }
        }
        else if (i == 5)
        {
            for (int j = 0; j < i; j++)
            {
                slots[j].gameObject.SetActive(true);
                slots[j].GenSlot(list[j]);
                slots[j].PlayHotItemEffect();
            }
        }
    }
}

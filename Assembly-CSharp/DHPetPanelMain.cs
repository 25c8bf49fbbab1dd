/*
 * Fills a drag panel with one label per skill of the pet in mPetSlot. Labels are rebuilt from
 * scratch on enable and, for the player's panel, on each UpdatePetPanel broadcast. Each refresh
 * destroys the labels from the last one, tracked in mDynamicGoList. It then shows the tip object
 * when the player has no pet equipped, or otherwise lists the skills.
 */
using System;
using System.Collections.Generic;
using System.Collections;

using UnityEngine;
public class DHPetPanelMain : MonoBehaviour
{
	public GameObject mTipObj;
    public GameObject mDragPanel;
	public DHPetSlotItem mPetSlot;
	public bool isPlayer = true; 
	
	private ArrayList mDynamicGoList = new ArrayList();

    private void OnEnable()
    {
        UpdatePetPanel();
        // Only the player's panel listens, so other panels refresh just on enable.
        if (isPlayer)
        {
            Messenger.AddListener("UpdatePetPanel", UpdatePetPanel);
        }
    }

    private void OnDisable()
    {
        if (isPlayer)
        {
            Messenger.RemoveListener("UpdatePetPanel", UpdatePetPanel);
        }
    }
	
	private void ClearDynamicGoList()
	{
		foreach(GameObject obj in mDynamicGoList)
		{
			GameObject.Destroy(obj);
		}
		mDynamicGoList.Clear();
	}

	private void AddItemAttr(String text, float yCoord)
	{
		GameObject obj = (GameObject)Instantiate(Resources.Load("Prefabs/Item/ItemAttr"));
		if (obj != null)
		{
			UILabel label = obj.GetComponentInChildren<UILabel>();
			if (label != null)
			{
				label.text = text;
			}
			obj.transform.parent = mDragPanel.transform;
			obj.transform.localScale = new Vector3(1f, 1f, 1f);
			obj.transform.localPosition = new Vector3(-80f, yCoord, 0f);
			mDynamicGoList.Add(obj);
		}
	}
	
	private void ShowPetAttr()
	{
		// Rows step down two line heights each: y is 40, -12, -64 for the first three skills.
		int num = 0;
		float yStart = 40f;
		float lineHight = 26f;
		
		
		if(!mPetSlot.IsEmpty() && mPetSlot.Item.m_bagItem.attr.Length > 0)
		{
			List<DHPetSkillInfo> infos = DHBagUtils.GetPetSkillInfos(mPetSlot.Item.m_bagItem);
			foreach(DHPetSkillInfo info in infos)
			{
				// Skill 63240101's format takes value and cooldown only, while the others also
				// take duration.
				if(info.mId == 63240101)
				{
					AddItemAttr(String.Format(Localization.instance.Get(info.mId.ToString()), info.mValue, info.mCd), yStart - lineHight * num * 2f);
				}
				else
				{
					AddItemAttr(String.Format(Localization.instance.Get(info.mId.ToString()), info.mValue, info.mDuration, info.mCd), yStart - lineHight * num * 2f);
				}
				num++;
			}
		}
	}
	
	private void UpdatePetPanel()
	{
		ClearDynamicGoList();
		if (isPlayer && !DHMain.playerFunction.HaveEquipedPet())
        {
			mTipObj.SetActive(true);
		}
		else
		{
			mTipObj.SetActive(false);
			ShowPetAttr();
		}
	}
}

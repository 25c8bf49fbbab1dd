/*
 * Fills one row of the stall market list from a StallRspForList.Stall, showing the owner's icon,
 * VIP text and name, the item count and the stall name. A null currentInfo marks an empty row:
 * checkIfEmptyObject reports it, and both click handlers ignore it. Clicking the row opens the
 * owner's stall through DHStallWindowController, and OnCharacter opens the social selection for
 * the owner.
 */
using UnityEngine;
using DHScripts;

public class DHStallMarketItemCtr : MonoBehaviour,IDynamicDraggableItem
{
	public UISprite icon;
	public UILabel labelOfVip;
	public UILabel labelOfName;
	public UILabel labelOfContent;
	public UILabel labelOfCount;
	
	private Cmd.StallRspForList.Stall currentInfo;
	private int m_DataIndex;

    public void setInfo(Cmd.StallRspForList.Stall pInfo,int pDataIndex)
	{
		m_DataIndex = pDataIndex;
		if(pInfo != null)
		{
			currentInfo = pInfo;
			
			this.icon.enabled = true;
			this.labelOfVip.enabled = true;
			this.labelOfName.enabled = true;
			this.labelOfCount.enabled = true;
			this.labelOfContent.enabled = true;
			
			// The icon is always requested with 0 as its second argument.
			this.icon.spriteName = DHUtils.getIconNameByPID(pInfo.characterShow.pid, 0);
			this.icon.MakePixelPerfect();
			// VIP text appears only when vip_lv is above 0.
			this.labelOfVip.text = pInfo.characterShow.vip_lv > 0 ? "VIP" + pInfo.characterShow.vip_lv : string.Empty;
			this.labelOfName.text = pInfo.characterShow.name;
			this.labelOfCount.text = Localization.instance.Get("Stall_Market_Counter") + pInfo.itemCount;
			this.labelOfContent.text = pInfo.stallName;
		}
		else
		{
			// Clearing currentInfo makes checkIfEmptyObject return true and makes the click
			// handlers do nothing.
			currentInfo = null;
			this.icon.enabled = false;
			this.labelOfVip.enabled = false;
			this.labelOfName.enabled = false;
			this.labelOfCount.enabled = false;
			this.labelOfContent.enabled = false;
		}
	}
	
	/// <summary>
	/// Re-centres the content label at x 0 with a centre pivot, keeping its y and z. setInfo does
	/// not restore the pivot or position.
	/// </summary>
	public void SetCenterContentText(string c)
	{
		this.labelOfContent.enabled = true;
		this.labelOfContent.pivot = UIWidget.Pivot.Center;
		this.labelOfContent.transform.localPosition = new Vector3(0,this.labelOfContent.transform.localPosition.y,this.labelOfContent.transform.localPosition.z);
		this.labelOfContent.text = c;
	}
	
	
	public bool checkIfEmptyObject()
	{
		return currentInfo == null ? true : false;
	}
	
	private void OnClick()
	{
		if(currentInfo == null)
			return;
		
		// Plays the click sound and runs the tutorial tips before opening the owner's stall by
		// cid.
		DHSoundEffect.PlaySoundEffectClip(DHScripts.DHSoundClipType.eClick1);
		DHTutorialTipsManager.execute();
        DHStallWindowController.instance.OnOpenWithOtherStall(currentInfo.characterShow.cid);

    }
	
	private void OnCharacter()
	{
		// The row also needs a visible icon and a non-null characterShow before it opens the
		// social selection.
		if(currentInfo == null || !icon.enabled || currentInfo.characterShow == null)
			return;
		
		DHSocialWindowController.instance.OpenOtherSocialSelection(currentInfo.characterShow);
	}
	
	#region implement IDynamicDraggableItem
    public int IGetDataIndex()
    {
        return m_DataIndex;
    }

    public Transform IGetTran()
    {
        return transform;
    }

    public GameObject IGetGameObject()
    {
        return gameObject;
    }
    #endregion
}

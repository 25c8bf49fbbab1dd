/*
 * Fills one row of a union member list from a CharacterShow, or hides the row's widgets when given
 * no data. setInfo writes the icon, name, level, power, VIP text and last-online text, colours the
 * labels by online state, master status and whether the row is the local player, and decides
 * whether the master flag and kick button show. It also caches the member's cid, level, master
 * flag and offline flag, which the LV, IsMaster, CID and checkIfOffline accessors read back.
 * Clicking the row broadcasts a CharAttention to show that character. The kick button opens a
 * confirmation whose callback sends a kick request. The IDynamicDraggableItem members give a
 * scrolling list the row's data index and objects.
 */
using UnityEngine;
using DHScripts;
using Cmd;

public class DHSocialUnionPlayerItemCtr : MonoBehaviour, IDynamicDraggableItem
{
	public UISprite icon;
	public UISprite masterFlag;
	public UILabel labelOfName;
	public UILabel labelOfLV;
	public UILabel labelOfPower;
	public UILabel labelOfVLV;
	public UILabel labelOfTime;
	public GameObject buttonKick;
	public Color colorOfMaster;
	public Color colorOfMember;
	
	private CharacterShow currentCharShow;
	private int  lv;
	private bool isMaster;
	private long cid;
	public int m_DataIndex;
	/// <summary>
	/// 1 means offline and 0 means online; it starts at 1, so a row that was never filled reports
	/// offline.
	/// </summary>
	private int isOffline = 1;
	
	public void setInfo(bool isMyUnion, bool pIsMaster, CharacterShow pInfo, int pLastTimeOnline, int pDataIndex)
	{
		m_DataIndex = pDataIndex;
		if(pInfo != null)
		{
			this.icon.enabled = true;
			this.labelOfLV.enabled = true;
			this.labelOfName.enabled = true;
			this.labelOfTime.enabled = true;
			this.labelOfVLV.enabled = true;
			this.labelOfPower.enabled = true;
			// The kick button is turned on here and then shown or hidden again at the end, by
			// master status and isMyUnion.
			this.buttonKick.SetActive(true);
			
			currentCharShow = pInfo;
			isMaster = pIsMaster;
			cid = pInfo.cid;
			
			// The second argument is 1 whenever pLastTimeOnline is nonzero, the same rule that
			// sets isOffline below.
			this.icon.spriteName = DHUtils.getIconNameByPID(pInfo.pid, pLastTimeOnline != 0 ? 1 : 0);
			this.icon.MakePixelPerfect();
			this.labelOfName.text = pInfo.name;
			// Appending string.Empty turns the integer level into text.
			this.labelOfLV.text = pInfo.p_lv + string.Empty;
			lv = pInfo.p_lv;
			isOffline = pLastTimeOnline != 0 ? 1 : 0;
			
			// A pLastTimeOnline of 0 means online now. 1 to 23 is formatted as hours, 24 and above
			// uses the day text, and negative values use the hour text.
			string tTimeString = string.Empty; 
			if(pLastTimeOnline < 0)
			{
				tTimeString = Localization.GetValue("Social_Union_OnlineTime_hour");
			}
			else if(pLastTimeOnline == 0)
			{
				tTimeString = Localization.GetValue("Social_Union_OnlineTime_now");
			}
			else if(pLastTimeOnline >= 24)
			{
				tTimeString = Localization.GetValue("Social_Union_OnlineTime_day");
			}
			else
			{
				// For example, pLastTimeOnline 5 fills the hour24 format with 5.
				tTimeString = string.Format(Localization.GetValue("Social_Union_OnlineTime_hour24"), pLastTimeOnline);
			}
			this.labelOfTime.text = tTimeString;
			// VIP text appears only when vip_lv is above 0. labelOfVLV is not recoloured below.
			this.labelOfVLV.text = pInfo.vip_lv > 0 ? "VIP" + pInfo.vip_lv : string.Empty;
			this.labelOfPower.text = pInfo.pkPower + string.Empty;
			
			// For online members, other players use the master or member colour. The local
			// player's own row uses PlayerLabelColor unless it is the master.
			if(isOffline == 0)
			{
				if(cid != DHMain.playerFunction.cid)
				{
					this.labelOfName.color = isMaster ? colorOfMaster : colorOfMember;
					this.labelOfLV.color = isMaster ? colorOfMaster : colorOfMember;
					this.labelOfTime.color = isMaster ? colorOfMaster : colorOfMember;
					this.labelOfPower.color = isMaster ? colorOfMaster : colorOfMember;
				}
				else
				{
					this.labelOfName.color = isMaster ? colorOfMaster : DHUtils.PlayerLabelColor;
					this.labelOfLV.color = isMaster ? colorOfMaster : DHUtils.PlayerLabelColor;
					this.labelOfTime.color = isMaster ? colorOfMaster : DHUtils.PlayerLabelColor;
					this.labelOfPower.color = isMaster ? colorOfMaster : DHUtils.PlayerLabelColor;
				}
			}
			else
			{
				// Offline rows get one fixed colour built from 0-255 components, whatever their
				// master status.
				Color tEmptyColor = DHUtils.parColorFromInt255(new Vector4(160,160,160,255));
				this.labelOfName.color = tEmptyColor;
				this.labelOfLV.color = tEmptyColor;
				this.labelOfTime.color = tEmptyColor;
				this.labelOfPower.color = tEmptyColor;
			}
			
			// A master never gets a kick button. Other members get one only when the list is the
			// viewer's own union.
			if(isMaster)
			{
				this.buttonKick.SetActive(false);
				this.masterFlag.enabled = true;
			}
			else
			{
				this.masterFlag.enabled = false;
				if(isMyUnion)
				{
					this.buttonKick.SetActive(true);
				}
				else
				{
					this.buttonKick.SetActive(false);
				}

			}
		}
		else
		{
			// Only the visuals are hidden: currentCharShow, cid, lv, isMaster and isOffline keep
			// their previous values.
			this.icon.enabled = false;
			this.labelOfLV.enabled = false;
			this.labelOfName.enabled = false;
			this.labelOfTime.enabled = false;
			this.labelOfVLV.enabled = false;
			this.labelOfPower.enabled = false;
			this.masterFlag.enabled = false;
			this.buttonKick.SetActive(false);
		}
	}
	
	public int LV
	{
		get{
			return this.lv;
		}
	}
	
	public bool IsMaster
	{
		get{
			return this.isMaster;
		}
	}
	
	public long CID
	{
		get{
			return this.cid;
		}
	}
	
	public bool checkIfOffline()
	{
		return isOffline == 0 ? false : true;
	}
	
	private void OnClick()
	{
		// Rows with no character, and the row of the local player, ignore clicks.
		if(this.currentCharShow == null)
			return;
		
		if(this.currentCharShow != null && this.currentCharShow.cid == DHMain.playerFunction.cid)
			return;
	
		// Lookup order is the friend list, then the online list, then a new entry built from this
		// row with relation 0.
		CharAttention tPerson = DHSocialDataController.instance.getFriendInfoByCID(currentCharShow.cid);
		
		if(tPerson == null)
		{
			tPerson = DHSocialDataController.instance.getOnlineInfoByCid(currentCharShow.cid);
		}
		
		if(tPerson == null)
		{
			tPerson = new CharAttention();
			tPerson.cid = currentCharShow.cid;
			tPerson.name = currentCharShow.name;
			tPerson.offline = this.isOffline;
			tPerson.pid = currentCharShow.pid;
			tPerson.plv = currentCharShow.p_lv;
			tPerson.relation = 0;
			tPerson.vlv = currentCharShow.vip_lv;
		}
		
		if(tPerson != null)
			Messenger.Broadcast<bool,CharAttention>("DelegateShowOtherCharacter", tPerson.relation > 0 ? true : false , tPerson);
		
		// Both listeners are added on each click and removed together in
		// DelegateCloseOtherCharacterFinished.
		Messenger.AddListener("DelegateOpenOtherCharacterSuccess", DelegateOpenOtherCharacterSuccess);
		Messenger.AddListener("DelegateCloseOtherCharacterFinished", DelegateCloseOtherCharacterFinished);
	}
	
	private void OnKickThisMember()
	{
		if(this.currentCharShow == null)
			return;
		
		// The query window is given this gameObject and the name onKickThisMemberConfim as its
		// confirm callback. The tip text is formatted with the member's name.
		DHUtils.OpenQueryWindowForUnionType(gameObject, "onKickThisMemberConfim", string.Format(Localization.GetValue("Social_Union_Kick_Tip"), this.currentCharShow.name));
	}
	
	private void onKickThisMemberConfim()
	{
		// Sends a kick request carrying the member's cid, closes the query window and shows a half
		// waiting window with empty text.
		GuildKick tPerson = new GuildKick();
		tPerson.cid = this.currentCharShow.cid;
		DHMain.App.SendNetworkMsg<GuildKick>(MsgNode.E_CMD.E_CMD_GUILD_KICK_REQ, tPerson);
		DHUtils.CloseQueryWindow();
		DHUtils.OpenHalfWaitingWindow(string.Empty);
	}
	
	/// <summary>
	/// An empty handler that is registered and removed alongside the close handler.
	/// </summary>
	private void DelegateOpenOtherCharacterSuccess()
	{
	}
	
	private void DelegateCloseOtherCharacterFinished()
	{
		// Removes both listeners added in OnClick, then makes the social window root active again.
		Messenger.RemoveListener("DelegateOpenOtherCharacterSuccess", DelegateOpenOtherCharacterSuccess);
		Messenger.RemoveListener("DelegateCloseOtherCharacterFinished", DelegateCloseOtherCharacterFinished);
		
		DHSocialWindowController.instance.rootOfWindow.gameObject.SetActive(true);
	}
	
	
	#region implement IDynamicDraggableItem
    public int IGetDataIndex()
    {
        // Returns the data index stored by the last setInfo call.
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
};

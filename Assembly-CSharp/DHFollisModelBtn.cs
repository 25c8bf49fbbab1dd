/*
 * Acts as the tab button for one activity. SetInfo shows its title and unread count. OnActivate
 * requests that activity's details and stores this button in the static current, which list rows
 * read for folliType. RefreshNewAmount keeps DHFollisCtrl.Self.totalNewAmount in step with count
 * changes.
 */
using UnityEngine;
using Cmd;

public class DHFollisModelBtn : MonoBehaviour 
{
	public UICheckbox cb;
	public UILabel labelOfTitle;
	public DHButtonItemAmountSet amountNew;
	private RspFollisInfo.FolliInfo data;

	void Start () 
	{
		
	}

	void Update () 
	{
		
	}

	public RspFollisInfo.FolliInfo info
	{ 
		get
		{
			return data;
		}
	}

	public void SetInfo( RspFollisInfo.FolliInfo pData )
	{
		data = pData;
		labelOfTitle.text = pData.title;
		SetNew(pData.feeTimes);
	}

	private void SetNew( int i )
	{
		// A count of zero or less hides the badge. A positive count only sets the label text and
		// does not reactivate the badge.
		if( i <= 0 )
		{
			amountNew.gameObject.SetActive(false);
		}
		else
		{
			amountNew.mAmountLabel.text = i.ToString();
		}
	}

	public static DHFollisModelBtn current = null;

	public void Active()
	{
		cb.isChecked = true;
	}

	public void OnActivate( bool isActive )
	{
		if( isActive && data != null )
		{
			//send msg
			Cmd.GetFolliInfo msg = new GetFolliInfo();
			msg.folliType = data.folliType;
			msg.folliId	  = data.folliId;
			DHUtils.OpenHalfWaitingWindow( string.Empty, null, null, 15 );			
            DHMain.App.SendNetworkMsg<Cmd.GetFolliInfo>(MsgNode.E_CMD.CMD_GET_FOLLI_INFO, msg);
			DHFollisModelBtn.current = this;
		}
	}

	public void RefreshNewAmount( int i )
	{
		SetNew(i);
		int oldAmount = this.data.feeTimes;
		data.feeTimes = i;
		// The total moves by the difference; for example, going from 3 to 1 subtracts 2.
		DHFollisCtrl.Self.totalNewAmount += (i-oldAmount);
	}
}

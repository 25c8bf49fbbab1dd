/*
 * Shows a count badge fed by the Messenger event "DELEGATE_NAME_FOLLIS_UPDATE_NEW_AMOUNT" and
 * hides it at zero or less. Each time the badge is enabled, it subscribes and asks the server once
 * for the count half a second later.
 */
using UnityEngine;

public class DHFollisNewAmountItem : MonoBehaviour 
{
	public GameObject mAmountObj;
	public UILabel    mAmountLabel;
	private bool mIsNeedGetInfo = false;
	private float mPreGetInfoTime;

	// Use this for initialization
	void Start () 
	{
	
	}

	void OnEnable()
	{
		Messenger.AddListener<int>("DELEGATE_NAME_FOLLIS_UPDATE_NEW_AMOUNT", new Callback<int>(UpdateAmount));
		Messenger.MarkAsPermanent("DELEGATE_NAME_FOLLIS_UPDATE_NEW_AMOUNT");
		mIsNeedGetInfo = true;
		// realtimeSinceStartup ignores Time.timeScale, so the 0.5 s delay also elapses while the
		// game is paused.
		mPreGetInfoTime = Time.realtimeSinceStartup;
	}

	void OnDisable()
	{
		Messenger.RemoveListener<int>("DELEGATE_NAME_FOLLIS_UPDATE_NEW_AMOUNT", new Callback<int>(UpdateAmount));
	}
	
	// Update is called once per frame
	void Update () 
	{
		if( mIsNeedGetInfo && Time.realtimeSinceStartup - mPreGetInfoTime > 0.5f )
		{
			mIsNeedGetInfo = false;
            DHMain.App.SendNetworkMsg<int>(MsgNode.E_CMD.CMD_GET_FOLLI_FEETIMES_INFO, 0);
		}
	}

	private void UpdateAmount( int i )
	{
		if( i > 0 )
		{
			mAmountObj.SetActive(true);
			mAmountLabel.text = i.ToString();
		}
		else
		{
			mAmountObj.SetActive(false);
		}
	}
}

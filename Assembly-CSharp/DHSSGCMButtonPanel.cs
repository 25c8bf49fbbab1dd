/*
 * Reads the two per-user push switches from PlayerPrefs into DHAppManager and shows the matching
 * icons; Goback just hides the panel.
 */
using UnityEngine;

public class DHSSGCMButtonPanel : MonoBehaviour 
{
	public GameObject gamePushButton;
	public GameObject auctionPushButton;
	public GameObject closeButton;
	void Start()
	{
		// The keys are the user id followed by a suffix. PlayerPrefs.GetInt returns 0 for a
		// missing key, and 0 shows the "on" icon, so a new user sees both switches as on.
		DHAppManager.mStaCanGCMGamePush = PlayerPrefs.GetInt(DHMain.App.getUid().ToString()+"GameGCMSwitch");
		DHAppManager.mStaCanGCMAuctionPush = PlayerPrefs.GetInt(DHMain.App.getUid().ToString()+"AuctionGCMSwitch");
		DHUtils.SetButtonSoundName( closeButton, "click2" );
		if(DHAppManager.mStaCanGCMGamePush == 0)
		{
			gamePushButton.GetComponentInChildren<UISprite>().spriteName = "game_push_on_icon";
		}
		else
		{
			gamePushButton.GetComponentInChildren<UISprite>().spriteName = "game_push_off_icon";
		}

		if(DHAppManager.mStaCanGCMAuctionPush == 0)
		{
			auctionPushButton.GetComponentInChildren<UISprite>().spriteName = "auction_push_on_icon";
		}
		else
		{
			auctionPushButton.GetComponentInChildren<UISprite>().spriteName = "auction_push_off_icon";
		}
	}

	void Goback()
	{

		this.gameObject.SetActive(false);
	}
}

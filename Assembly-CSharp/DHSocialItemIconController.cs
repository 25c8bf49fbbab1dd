/*
 * Drives one row of a social list (friends, online players or chat contacts). The create methods
 * fill its labels and sprites from a Cmd.CharAttention record, or hide the row when given null.
 * When the record's offline field is nonzero, the row uses gray text and offline sprites. A click
 * goes to the friends window, to a broadcast message, or to the chat window's private detail,
 * depending on the isFrindesWindow and isChat flags. The chat button's usability can be toggled
 * from outside, and IDynamicDraggableItem exposes the row's data index, transform and game object.
 */
using UnityEngine;

public class DHSocialItemIconController : MonoBehaviour, IDynamicDraggableItem {
	public bool isFrindesWindow;
	public bool isChat;
	public Color colorVipOnline;
	public Color colorNameOnline;
	public Color colorLvOnline;
	
	public UISprite spriteOfIcon;
	public UISprite spriteOfLocationMark;
	public UISprite spriteOfRelationship;
	
	public UILabel labelOfName;
	public UILabel labelOfVip;
	public UILabel labelOfLevel;
	public UILabel labelOfLocation;
	
	/// <summary>
	/// cid, lv and isOffline copy the last record shown and are read through CID, LV and IsOffline;
	/// clearing the row resets them to 0, 0 and true.
	/// </summary>
	private long cid;
	private int lv;
	private bool isOffline = true;
	private Cmd.CharAttention info;
	public GameObject buttonOfChat;
	/// <summary>
	/// Set false when the row is cleared, and otherwise changed only by setButtonDisable and
	/// setButtonActive; filling the row again does not set it back to true.
	/// </summary>
	public bool isBtnActived = true;

	private Color btnActiveLabelColor;
	
	void Start () {
	
	}
	
	void OnClick () {
		// isFrindesWindow is checked first, so it wins over isChat when both are set; a row
		// without a record ignores clicks in every branch.
		if( isFrindesWindow ) {
			if( null == info ) {
				return;
			}
			Cmd.CharacterShow tShow = new Cmd.CharacterShow();
			tShow.cid = info.cid;
			tShow.pid = info.pid;
			tShow.name = info.name;
			tShow.vip_lv = info.vlv;
			tShow.p_lv = info.plv;
			DHFriendsWindow.instance.OnClickItem( this, tShow );
			DHSoundEffect.PlaySoundEffectClip( DHScripts.DHSoundClipType.eClick1, 0.0f );

		}else if( isChat == false){
			if( null != info ) {
				// The bool argument is true only for a positive relation, e.g. relation 2 gives
				// true and 0 gives false.
				Messenger.Broadcast<bool, Cmd.CharAttention>("DelegateShowOtherCharacter", info.relation>0?true:false, info);
				DHSoundEffect.PlaySoundEffectClip( DHScripts.DHSoundClipType.eClick1, 0.0f );
			}
		}else{
			if( null == info ) {
				return;
			}
			Cmd.CharacterShow tShow = new Cmd.CharacterShow();
			tShow.cid = info.cid;
			tShow.pid = info.pid;
			tShow.name = info.name;
			tShow.vip_lv = info.vlv;
			tShow.p_lv = info.plv;
			DHChatWindowController.instance.OpenPrivateDetail( tShow );
			DHSoundEffect.PlaySoundEffectClip( DHScripts.DHSoundClipType.eClick1, 0.0f );
		}
	}

	/// <summary>
	/// Set only by the two-argument create overloads; the one-argument overloads and refreshState
	/// keep the earlier index. Returned by IGetDataIndex.
	/// </summary>
	private int m_DataIndex;

	private void initWithUserInfo( Cmd.CharAttention pInfo ) {
		if( null != pInfo ) {
			info = pInfo;
			cid = pInfo.cid;
			spriteOfIcon.enabled = true;
			labelOfName.enabled = true;
			labelOfVip.enabled = true;
			labelOfLevel.enabled = true;
			labelOfLocation.enabled = true;
			spriteOfLocationMark.enabled = true;
			spriteOfIcon.spriteName = getIconNameByPID( pInfo.pid, pInfo.offline );
			spriteOfIcon.MakePixelPerfect();
			labelOfName.text = pInfo.name;
			labelOfName.color = getNameColor( pInfo.offline );
			labelOfVip.text = pInfo.vlv > 0?( "VIP" + pInfo.vlv ):string.Empty;
			labelOfVip.color = getVipColor( pInfo.offline );
			labelOfLevel.text = "Lv." + pInfo.plv;
			labelOfLevel.color = getCommonColorOnline( pInfo.offline );
			spriteOfLocationMark.spriteName = getLocationSpriteNameBy( pInfo.offline );
			// A scene name containing "key not" is replaced by the localized not-valid text;
			// sceneName must not be null, because checkIfLocationValid calls Contains on it.
			labelOfLocation.text = checkIfLocationValid(pInfo.sceneName)? pInfo.sceneName : Localization.GetValue("Social_Friend_Location_Not_Valid");
			labelOfLocation.color = getCommonColorOnline( pInfo.offline );
			
			// This only runs while the relationship sprite is enabled: createWithFriend turns it on
			// before the call, and the online window keeps the flag off by disabling it first.
			if( null != spriteOfRelationship && spriteOfRelationship.enabled == true ) {
				string tSpriteName = getRelationSpriteNameBy( pInfo.relation, pInfo.offline );
				if( string.IsNullOrEmpty( tSpriteName ) ) {
					spriteOfRelationship.enabled = false;
				}else{ 
					spriteOfRelationship.spriteName = tSpriteName;
				}
			}
			
			// Any nonzero offline value counts as offline, matching the sprite and color helpers,
			// which test only for 0.
			isOffline = ( 0 == pInfo.offline?false:true );
			lv = pInfo.plv;
			if( buttonOfChat != null ) buttonOfChat.SetActive( true );

		}else{
			// Clearing hides the icon, labels, location mark and chat button but leaves
			// spriteOfRelationship as it was.
			info = null;
			cid = 0;
			spriteOfIcon.enabled = false;
			labelOfName.enabled = false;
			labelOfVip.enabled = false;
			labelOfLevel.enabled = false;
			labelOfLocation.enabled = false;
			spriteOfLocationMark.enabled = false;
			isOffline = true;
			lv = 0;
			
			if( buttonOfChat != null ) buttonOfChat.SetActive( false );
			isBtnActived = false;
		}
	}
	
	/// <summary>
	/// pid 11, 12 and 13 each pick their own class sprite, and any other pid falls back to the
	/// warrior sprite; offline 0 picks the _online variant and any other value the _offline one.
	/// </summary>
	private string getIconNameByPID( int pId, int pOffline ) {
		switch( pId ) {
			case 11:
			return ( 0 == pOffline )?"social_char_warrior_online":"social_char_warrior_offline";
			case 12:
			return ( 0 == pOffline )?"social_char_assassin_online":"social_char_assassin_offline";
			case 13:
			return ( 0 == pOffline )?"social_char_wizard_online":"social_char_wizard_offline";
			default:
			return ( 0 == pOffline )?"social_char_warrior_online":"social_char_warrior_offline";
		}
	}


	private bool checkIfLocationValid(string pStr){
		if (pStr.Contains("key not")){
			return false;
		}
		return true;
	}
	
	private string getLocationById( int pId, int pOffline ) {
		return ( 0 == pOffline )?( string.Empty + pId ):string.Empty;
	}
	
	private string getLocationSpriteNameBy( int pOffline ) {
		return ( 0 == pOffline )?"social_flag_map":"social_flag_map_offline";
	}
	
	/// <summary>
	/// Only relation 2 yields a sprite name; 1 and every other value return an empty name, which
	/// makes initWithUserInfo disable the relationship sprite.
	/// </summary>
	private string getRelationSpriteNameBy( int pRid, int pOffline ) {
		if( 1 == pRid ) {
			return string.Empty;
		}else if( 2 == pRid ) {
			return ( 0 == pOffline )?"social_flag_friends_online":"social_flag_friends_offline";
		}else{
			return string.Empty;
		}
	}
	
	private Color getNameColor( int pOffline ) {
		// Offline rows use a fixed gray of 160,160,160 at full alpha instead of the inspector
		// color; the two helpers below follow the same rule.
		return ( 0 == pOffline )?colorNameOnline:DHUtils.parColorFromInt255( new Vector4( 160, 160, 160, 255 ) );
	}
	
	private Color getVipColor( int pOffline ) {
		return ( 0 == pOffline )?colorVipOnline:DHUtils.parColorFromInt255( new Vector4( 160, 160, 160, 255 ) );
	}
	
	private Color getCommonColorOnline( int pOffline ) {
		return ( 0 == pOffline )?colorLvOnline:DHUtils.parColorFromInt255( new Vector4( 160, 160, 160, 255 ) );
	}
	
	// for Friend Window
	public void createWithFriend( Cmd.CharAttention pInfo,int pDataIndex ) {
		m_DataIndex = pDataIndex;
		if( null != pInfo && null != spriteOfRelationship ) spriteOfRelationship.enabled = true;
		initWithUserInfo( pInfo );
	}
	
	public void createWithFriend( Cmd.CharAttention pInfo ) {
		if( null != pInfo && null != spriteOfRelationship ) spriteOfRelationship.enabled = true;
		initWithUserInfo( pInfo );
	}
	
	// for Online Window
	public void createWithOnline( Cmd.CharAttention pInfo, int pDataIndex ) {
		m_DataIndex = pDataIndex;
		// Unlike createWithFriend, this uses spriteOfRelationship without a null check, so the
		// field must be assigned on rows filled this way.
		spriteOfRelationship.enabled = false;
		initWithUserInfo( pInfo );
	}
	
	public void createWithOnline( Cmd.CharAttention pInfo ) {
		spriteOfRelationship.enabled = false;
		initWithUserInfo( pInfo );
	}
	
	public long CID {
		get {
			return cid;
		}
	}
	
	public bool IsOffline {
		get {
			return isOffline;
		}
	}
	
	public int LV {
		get {
			return lv;
		}
	}
	
	public void refreshState( Cmd.CharAttention pInfo ) {
		initWithUserInfo( pInfo );
	}

	public void setButtonLabel(string pStr){
		// These three button methods act only while the chat button is active; initWithUserInfo
		// turns it on for a filled row and off for an empty one.
		if (buttonOfChat.activeSelf){
			UILabel lbl = buttonOfChat.GetComponentInChildren<UILabel>();
			if (lbl != null) lbl.text = pStr;
		}
    }
    public void setButtonDisable()
    {
        if (buttonOfChat.activeSelf)
        {
            DHUtils.SetUIImageButtonUsable(buttonOfChat, false);
            isBtnActived = false;
        }
    }
    public void setButtonActive()
    {
        if (buttonOfChat.activeSelf)
        {
            DHUtils.SetUIImageButtonUsable(buttonOfChat, true);
            isBtnActived = true;
        }
    }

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
}

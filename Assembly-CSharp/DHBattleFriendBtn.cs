/*
 * Drives one battle friend slot in three modes set through BtnType: hidden, an ally's portrait and
 * name, or an invite button. Clicking the invite opens the friends window and spawns an animation
 * object, which is destroyed when the window reports it has finished. Clicking an ally hands it to
 * the interaction panel, creating that panel on first use. Invite visibility depends on the static
 * m_isBossLevelInvited, which every instance shares. That flag is set by the "ActiveInviteBtn"
 * message, reset to true on level load, and rechecked with the hook-loop state on enable and on
 * "StartHookLoop".
 */
using UnityEngine;
using DHScripts;

public class DHBattleFriendBtn : MonoBehaviour
{
	public DHFriendBtnType m_type = DHFriendBtnType.eNone;
	
	public UISlider m_blood;
	public UISprite m_background;
	public UISprite m_foreground;
    public UIAtlas m_atlas;
    public DHCharacter m_char = null;
    public UILabel  m_nameLabel;
    private GameObject inviteAnimObj = null;
    private GameObject mGameObject;
	
	void Awake()
	{
		Messenger.AddListener<bool>("ActiveInviteBtn",ActiveInviteBtn);
		Messenger.MarkAsPermanent("ActiveInviteBtn");

		Messenger.AddListener<bool>("StartHookLoop", OnStartHookLoop);
		Messenger.MarkAsPermanent("StartHookLoop");
        mGameObject = this.gameObject;
	}
	
	// Use this for initialization
	void Start ()
	{
        if (m_nameLabel)
        {
            m_nameLabel.enabled = false;
        }
		
		// Reapplies the inspector value through the setter so the visuals match the starting mode.
		BtnType = m_type;
	}
	
	void OnClick()
	{
		if(m_type == DHFriendBtnType.eInvite)
		{
            // The callback destroys the animation object spawned below.
            DHFriendsWindow.instance.OnOpen(DHFriendsWindow.Type.Friends, delegateHandleOpenFriendWindowFinished, true, true);

            inviteAnimObj = UnityEngine.Object.Instantiate(Resources.Load("Prefabs/ui/other/Anim")) as GameObject;
            inviteAnimObj.transform.parent = gameObject.transform.parent;
            inviteAnimObj.transform.localScale = Vector3.one;
            // Placed at the button's position, one unit lower in z, under the same parent.
            inviteAnimObj.transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z - 1);
		}
        else if(m_type == DHFriendBtnType.eChar && isInteractionExist() && Character != null)
		{
            DHBattleFriendInteraction.Self.setCurrentInfo(this.Character, this.gameObject);
		}
	}

    private void delegateHandleOpenFriendWindowFinished()
    {
        if (inviteAnimObj != null)
        {
            GameObject.Destroy(inviteAnimObj);
        }

        // BattleWindowMain is notified only while the current scene is a battle.
        if (BattleWindowMain.Self != null && DHMain.currentSceneType == DHSceneType.eBattle)
        {
            BattleWindowMain.Self.delegateOpenFriendsWindowFinished();
        }
    }

	/// <summary>
	/// Returns true in both branches, so in OnClick it only serves to create the panel on demand
	/// before setCurrentInfo.
	/// </summary>
	private bool isInteractionExist()
	{
		if(DHBattleFriendInteraction.Self != null)
		{
			return true;
		}
        // The new panel sits under this button's parent at the button's local position and is
        // initialised before use.
        GameObject interactionInstance = UnityEngine.Object.Instantiate(Resources.Load("Prefabs/ui/other/BattleFriendInteractionPanel")) as GameObject;
        interactionInstance.transform.parent = gameObject.transform.parent;
        interactionInstance.transform.localPosition = transform.localPosition;
        interactionInstance.transform.localScale = Vector3.one;

        DHBattleFriendInteraction BattleFriendInteractionCompoment
        = interactionInstance.GetComponent<DHBattleFriendInteraction>();
        BattleFriendInteractionCompoment.init();
		return true;
    }
    	
	public DHFriendBtnType BtnType
	{
		get { return m_type; }
		set
		{
			m_type = value;
			
			// All three modes set foreground, background and HP slider visibility; the invite mode
			// leaves the collider to CheckBtnState.
			switch(m_type)
			{
				case DHFriendBtnType.eNone:
					m_foreground.enabled = false;
					m_background.enabled = false;
					NGUITools.SetActive(m_blood.gameObject, false);
					collider.enabled = false;
                    

                    if (m_nameLabel)
                    {
                        m_nameLabel.enabled = false;
                    }
					break;
				
				case DHFriendBtnType.eChar:
					m_foreground.enabled = true;
					m_background.enabled = true;
					NGUITools.SetActive(m_blood.gameObject, true);
					collider.enabled = true;
                    
                    m_foreground.atlas = m_atlas;
                    if (m_char != null)
                    {
                        // Sprite by pid: 11 and 21 use the warrior portrait, 12 and 22 the
                        // assassin, and 13 and 23 the wizard, while any other id or a null
                        // character gets the smile sprite. setFriendDead and setFriendReborn
                        // repeat this table, so all three must be kept in step.
                        switch (m_char.pid)
                        {
                            case 12:    //刺客
                                m_foreground.spriteName = "char_assassin";
                                break;
                            case 11:    //战士
                                m_foreground.spriteName = "char_warrior";
                                break;
                            case 13:    //魔导
                                m_foreground.spriteName = "char_wizard";
                                break;
                            case 22:    //武僧
                                m_foreground.spriteName = "char_assassin";
                                break;
                            case 21:    //丧尸
                                m_foreground.spriteName = "char_warrior";
                                break;
                            case 23:    //小丑
                                m_foreground.spriteName = "char_wizard";
                                break;
                            default:
                                m_foreground.spriteName = "social_bg_smile_active";
                                break;
                        }
                    }
                    else
                    {
                        m_foreground.spriteName = "social_bg_smile_active";
                    }
                    m_background.atlas = m_atlas;
                    m_background.spriteName = "friend_bg";
                    m_background.MakePixelPerfect();

                    if (m_nameLabel)
                    {
                        m_nameLabel.enabled = true;
                    }
					break;
				
				case DHFriendBtnType.eInvite:
                    if (m_nameLabel)
                    {
                        m_nameLabel.enabled = false;
                    }
				
					m_foreground.enabled = false;
					m_background.enabled = (1 == 1 && m_isBossLevelInvited);
					NGUITools.SetActive(m_blood.gameObject, false);
                    // Clearing Character also empties the name label.
                    Character = null;
                    m_background.atlas = m_atlas;
                    m_background.spriteName = "friend_invit";
                    m_background.MakePixelPerfect();
					// A change of enabled runs OnEnable or OnDisable, which recheck or hide the
					// SOS button; CheckBtnState runs afterwards either way.
					this.enabled = DHMain.m_inviteFriend;
					
					CheckBtnState();
					break;
			}
		}
	}
	
	public void Refresh()
	{
		this.enabled = DHMain.m_inviteFriend;
	}
	
	private void CheckBtnState()
	{
		// Does nothing outside invite mode or in PK or boss mode, so the current visibility stays
		// as it was.
		if(m_type == DHFriendBtnType.eInvite && !DHMain.isPkMode && !DHMain.IsBossMode)
        {
            bool hasSOSOpen = DHTaskManager.checkIfOpenSocial();
			// Shown only when the social feature is open, invites are allowed and the hook loop is
			// not running; the SOS button on the character panel follows the same value.
			bool active = hasSOSOpen && m_isBossLevelInvited && !DHHookLoop.IsStarted;
			
			m_foreground.enabled = active;
		    m_background.enabled = active;
		    NGUITools.SetActive(m_blood.gameObject, false);
		    collider.enabled = active;
            if (DHCharPanel.Self != null)
            {
                DHCharPanel.Self.ShowBtnSOS(active);
            }
		}
	}
	
	void OnEnable()
	{
		if(m_type == DHFriendBtnType.eInvite)
		{
			CheckBtnState();
		}
	}
	
	void OnDisable()
	{
		// Hides the SOS button while an invite slot is disabled.
		if(m_type == DHFriendBtnType.eInvite)
		{
			if (DHCharPanel.Self != null)
			{
				DHCharPanel.Self.ShowBtnSOS(false);
			}
		}
	}
	
	void OnStartHookLoop(bool IsStarted)
	{
		CheckBtnState();
	}

	void OnDestroy()
	{
		Messenger.RemoveListener<bool>("ActiveInviteBtn",ActiveInviteBtn);
		Messenger.RemoveListener<bool>("StartHookLoop", OnStartHookLoop);
	}
	
	/// <summary>
	/// Static, so one ActiveInviteBtn message affects every friend button.
	/// </summary>
	static bool m_isBossLevelInvited = true;
	void ActiveInviteBtn(bool active)
	{
		m_isBossLevelInvited = active;

		CheckBtnState();

	}
	
	/// <summary>
	/// Each newly loaded level starts with invites allowed again.
	/// </summary>
	void OnLevelWasLoaded(int level)
	{
		m_isBossLevelInvited = true;
	}

    //battle friend dead and reborn
    public void setFriendDead()
    {
        // Only ally slots change; the portrait switches to the gray variant for the same pid.
        if (BtnType == DHFriendBtnType.eChar)
        {
            if (m_char != null)
            {
                switch (m_char.pid)
                {
                    case 12:
                        m_foreground.spriteName = "char_assassin_gray";
                        break;
                    case 11:
                        m_foreground.spriteName = "char_warrior_gray";
                        break;
                    case 13:
                        m_foreground.spriteName = "char_wizard_gray";
                        break;
                    case 22:
                        m_foreground.spriteName = "char_assassin_gray";
                        break;
                    case 21:
                        m_foreground.spriteName = "char_warrior_gray";
                        break;
                    case 23:
                        m_foreground.spriteName = "char_wizard_gray";
                        break;
                    default:
                        m_foreground.spriteName = "social_bg_smile_active";
                        break;
                }
            }
            else
            {
                m_foreground.spriteName = "social_bg_smile_active";
            }
        }
    }

    public void setFriendReborn()
    {
        // Restores the coloured portrait using the same pid table as the BtnType setter.
        if (BtnType == DHFriendBtnType.eChar)
        {
            if (m_char != null)
            {
                switch (m_char.pid)
                {
                    case 12:
                        m_foreground.spriteName = "char_assassin";
                        break;
                    case 11:
                        m_foreground.spriteName = "char_warrior";
                        break;
                    case 13:
                        m_foreground.spriteName = "char_wizard";
                        break;
                    case 22:
                        m_foreground.spriteName = "char_assassin";
                        break;
                    case 21:
                        m_foreground.spriteName = "char_warrior";
                        break;
                    case 23:
                        m_foreground.spriteName = "char_wizard";
                        break;
                    default:
                        m_foreground.spriteName = "social_bg_smile_active";
                        break;
                }
            }
            else
            {
                m_foreground.spriteName = "social_bg_smile_active";
            }

        }

    }

    public DHCharacter Character
    {
        get { return m_char; }
        set 
        {
            // Only the name label reacts here. The portrait is chosen when BtnType is assigned, so
            // Character must be set before BtnType for the right sprite.
            m_char = value;
            if (m_nameLabel)
            {
                if (m_char)
                {
                    m_nameLabel.lineWidth = 45;
                    m_nameLabel.multiLine = false;
                    m_nameLabel.text = m_char.characterName;
                    if (m_nameLabel.text.Length > m_nameLabel.processedText.Length)
                    {
                        m_nameLabel.text = string.Format("{0}{1}",m_nameLabel.processedText ,"…");
                        m_nameLabel.lineWidth = 0;
                    }
                }
                else
                {
                    m_nameLabel.text = string.Empty;
                }
            }


        }
    }
}

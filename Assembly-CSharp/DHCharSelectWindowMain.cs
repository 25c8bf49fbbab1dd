using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DHCharSelectWindowMain : UnityEngine.MonoBehaviour
{
	public static GameObject mAnonymousAvatar = null;
	
	public GameObject charSelectPanel;
	public GameObject charSelectDragPanel;
	
	public GameObject charNewPanel;
	
	public GameObject m_rootPanel;
	
	public GameObject createBtn;
	
	public GameObject deleteBtn;
	
	public GameObject enterBtn;
	
	public GameObject newBtn;
	
	public GameObject m_characterNameInput;
	
	private string m_characterNameText;
	
	
	public GameObject m_diceBtn;	
	public GameObject m_backBtn;
	public GameObject m_changeServerBtn;
	
	public GameObject mCharNoneTipObj;
	
	public DHScripts.CharType mCurrPid;
	
	private UIRoot mRoot = null;
	
	public static GameObject mExistPlayerAvatar;
	
	public UILabel mProNameLabel;
	public UILabel mProIntroLabel;
	
	public UILabel mProIntro2Label;
	public UILabel mProIntro3Label;
	public UILabel mProIntro4Label;
	public UILabel mProIntro5Label;
	public UILabel mProIntro6Label;
	
	public UILabel mServerNameLabel;
	
	static private DHCharSelectWindowMain mStaCharSelectWindowSelf;
	
	private UIGrid grid;
	
	public UILabel mCharLifeIntroLabel;
	public UILabel mCharLifeTitleLabel;

	private bool charactorSelecting = true;
	
	private int itemIndex;
	
	private System.Collections.ArrayList m_playerCharacterList = new System.Collections.ArrayList();


	/// <summary>
	///  记录以前的角色数据
	/// </summary>
	public static Cmd.Player cachedPlayer = null;

	/// <summary>
	/// hall场景名称
	/// </summary>
	private string m_hallWindowScene = "hall1";

	
	[HideInInspector]
	public bool mIsCreateNewCharacter = false;


	public void init()
	{
		HallWindowMain.m_bCanOpenStorageNow = false;
		HallWindowMain.m_bCanOpenSkillWindowNow = false;
		DHAppManager.mStaAutoShowLoginReward = true;
		
		if (HallWindowMain.m_staBagBgAtlas == null){
			HallWindowMain.m_staBagBgAtlas = (UIAtlas)Resources.Load("Atlas/bag/BagBg Atlas", typeof(UIAtlas));
		}		
		
		HallWindowMain.initEquipmentIconAtlas();
					
		if (HallWindowMain.m_staGemAtlas == null){
			HallWindowMain.m_staGemAtlas = (UIAtlas)Resources.Load("Atlas/bag/Gem Atlas", typeof(UIAtlas));
		}
		
        #region 副本信息
        if (InstanceMapWindowMain.mStaInstanceXmlParser == null)
        {
            InstanceMapWindowMain.mStaInstanceXmlParser = new DHInstanceXmlParser("WorldMapInfo/WorldMap");
        }
        InstanceMapWindowMain.initGlobalStatus();
        #endregion
		
		DHMain.roomMode = 1;
		DHMain.roomDefficulty = 1;
		
		DHMain.m_lastBattleSceneInfo.sceneId = 930101;
		DHMain.m_lastBattleSceneInfo.mapId = 92002001;
				
		DHMain.m_lastTownSceneInfo.sceneId = 940200;
		DHMain.m_lastTownSceneInfo.mapId = 95001001;

		DHMain.m_currentSceneInfo.sceneId = 940200;
		DHMain.m_currentSceneInfo.mapId = 95001001;
		DHMain.currentSceneType = DHSceneType.eTown;
		
		DHUtils.SetUIButtonMessageCB(gameObject, m_backBtn, "Goback");
		DHUtils.SetUIButtonMessageCB(gameObject, m_changeServerBtn, "ChangeServer");
		DHUtils.SetButtonSoundName(m_backBtn, "click2");
		DHUtils.SetButtonSoundName(m_changeServerBtn, "click1");
		
		mServerNameLabel.text = string.Format(Localization.GetValue("CURR_SERVER"), DHMain.App.m_defaultServerName);
		
		//加载创建角色场景之后将要使用到的数据
		for(int i = (int)DHScripts.CharType.Warrior; i <= (int)DHScripts.CharType.Wizard; i++)
		{
			for(int j = 0; j < 7; j++)
			{
				DHCharacter.PreLoadCharacterResource(i, 0, 0,j);
			}
		}
		
		ArrayList al = DHMain.App.getCharacterArr();
		
		for(int i = 0; i < al.Count; i++)
		{
			Cmd.CharacterShow csInfo = al[i] as Cmd.CharacterShow;
			
			if(csInfo == null)
			{
				continue;
			}
			
			int pid = csInfo.pid;
			
			//这个地方的showInfo里面的是装备的模型ID和贴图ID，不是真正的物件显示物，因此上布和饰品的偏移会不正确
			foreach (Cmd.EquipmentShow eShow in csInfo.eqShow)
			{
				DHCharacter.PreLoadCharacterResource(pid, eShow.meshId, eShow.matId, eShow.partId);
			}
		}

        UnityEngine.GameObject rootGo = NGUITools.GetRoot(gameObject);
        mRoot = rootGo.GetComponent<UIRoot>();

        DHLivenessWindow.clearLivenessInfo();
        DHHookLoop.StopHookLoop();

	}

	
	
	private void OnEnable()
	{
		Messenger.AddListener<MsgNode>("Network",new Callback<MsgNode>(NetWorkMsgProc));
	}
	
	private void OnDisable()
	{
		Messenger.RemoveListener<MsgNode>("Network",new Callback<MsgNode>(NetWorkMsgProc));
	}
	
	
	private void Goback()
	{
		if(charactorSelecting == false)
		{
			if( mIsCreateNewCharacter )
			{
				RevertPlayer();
				mIsCreateNewCharacter = false;
			}
			if(DHMain.App.getCharacterArr().Count > 0)
			{
				SetCharactorSelecting(true);
			}
			else
			{
				DHMain.App.switchToSceneByAsync("loginWindow");
			}
		}
		else
		{
			DHMain.App.switchToSceneByAsync("loginWindow");
		}
	}
	
	private void ChangeServer()
	{
		DHServersWindowMain.isOpenFromCharacterWindow = true;
		DHMain.App.switchToSceneByAsync("serversWindow");
	}

	private void Awake ()
	{
		mStaCharSelectWindowSelf = this;

		if(DHMain.App.getCharacterArr().Count == 0)
		{
			SetCharactorSelecting(false);
			
			//设置角色名称
			if(m_characterNameInput != null)
			{
				UIInput CharNameInput = m_characterNameInput.GetComponentInChildren<UIInput>();
				CharNameInput.text = (!string.IsNullOrEmpty(DHMain.App.getCurrCharacterName())) ? DHMain.App.getCurrCharacterName() : string.Empty;
			}
		}
		else
		{
			SetCharactorSelecting(true);
		}
		
		DHAction.LoadActionConfig(false);
		DHEquipment.LoadEquipmentConfig();
	}

	private void Start ()
	{
		init();
		
		mProIntroLabel.text = "    " + Localization.instance.Get ("WARRIOR_INTRO");
		
		mProIntro2Label.text = "    " + Localization.instance.Get ("WIZARD_INTRO");
		mProIntro3Label.text = "    " + Localization.instance.Get ("ASSASSIN_INTRO");
		mProIntro4Label.text = "    " + Localization.instance.Get ("WARRIOR_1_INTRO");
		mProIntro5Label.text = "    " + Localization.instance.Get ("WIZARD_1_INTRO");
		mProIntro6Label.text = "    " + Localization.instance.Get ("ASSASSIN_1_INTRO");
	}
	
	
	private void SetCharNameInputText(string name)
	{
		if(m_characterNameInput != null)
		{
			UIInput input = (UIInput)m_characterNameInput.GetComponent("UIInput");
			input.text = name;
		}
	}

	private string GetCharNameInputText()
	{
		if(m_characterNameInput != null)
		{			
			UIInput input = (UIInput)m_characterNameInput.GetComponent("UIInput");
			return input.text;
		}

		return string.Empty;
	}

	private void DeleteCharacter()
	{
		DHUtils.OpenHalfWaitingWindow(null, NetworkFailedProc, 8f);
		
		Cmd.GlDeleteCharacter deleteCharacterMsg = new Cmd.GlDeleteCharacter();
		deleteCharacterMsg.cid = DHMain.playerFunction.cid;
		deleteCharacterMsg.userId = DHMain.App.getUid();
		deleteCharacterMsg.version = "1.8.0";
		
		DHMain.App.SendNetworkMsg<Cmd.GlDeleteCharacter>(MsgNode.E_CMD.E_LC_MESSAGE_TYPE_GL_REQ_FOR_DELETE_CHARACTER, deleteCharacterMsg);

		DHUtils.CloseQueryWindow();
	}

    public static void CreateCharacter()
	{
		if(mStaCharSelectWindowSelf != null)
		{
			if(mStaCharSelectWindowSelf.GetCharNameInputText().Length > 0)
			{
				DHUtils.OpenHalfWaitingWindow(null, NetworkFailedProc, 8f);
				
				Cmd.GlCreateCharacter createMsg = new Cmd.GlCreateCharacter();
				createMsg.pid = (int)mStaCharSelectWindowSelf.mCurrPid;
				createMsg.uid = DHMain.App.getUid();
				createMsg.version = "1.8.0";
				createMsg.name = mStaCharSelectWindowSelf.GetCharNameInputText();
				DHMain.playerFunction.characterName = createMsg.name;
				DHMain.App.setCurrCharacterName(createMsg.name);
				
				mStaCharSelectWindowSelf.mIsCreateNewCharacter = true;
				
				DHMain.App.SendNetworkMsg<Cmd.GlCreateCharacter>(MsgNode.E_CMD.E_LC_MESSAGE_TYPE_GL_REQ_FOR_CREATE_CHARACTER, createMsg);
			}
			else
			{
				DHUtils.OpenPopupWindow(Localization.instance.Get ("TIP_ENTER_NAME"));
			}
		}
	}

	public static void EnterGame()
	{
		Cmd.GlEnterGame msg = new Cmd.GlEnterGame();
		msg.cid = DHMain.playerFunction.cid;
		msg.version = "1.8.0";

		DHMain.App.SendNetworkMsg<Cmd.GlEnterGame>(MsgNode.E_CMD.E_LC_MSG_GL_ENTER_GAME, msg);
#if UNITY_EDITOR
		Debug.Log("角色的选择状态进入游戏");
#endif
		DHUtils.OpenHalfWaitingWindow(null, NetworkFailedProc, 8f);
	}

	private static void NetworkFailedProc()
	{
		//离线界面
		DHUtils.OpenQueryWindow(DHMain.GetGameObject(), "LcNetworkFailedProc", string.Empty,
					Localization.instance.Get ("NETWORK_TIP_OFFLINE"), true);
	}


	private  void Update ()
	{
		if(grid == null)
		{
			grid = charSelectDragPanel.GetComponentInChildren<UIGrid>();
		}
		
		if(grid != null)
		{
			grid.repositionNow = true;
		}
	}
	
	public int ItemIndex
	{
		get
		{
			return this.itemIndex;
		}
		
		set
		{
			this.itemIndex = value;
		}
	}
	
	
	static Cmd.Player CreatePlayer(int pid)
	{
		Cmd.Player player = new Cmd.Player();
		
		cachedPlayer = new Cmd.Player();
		
		switch(pid){
		case (int)DHScripts.CharType.Assassin:
			#region 装备
			List<Cmd.BagItem> bagItems = new List<Cmd.BagItem>();
			Cmd.BagItem bagItem = new Cmd.BagItem();
			bagItem.part = 1;
			bagItem.meshId = 62210006;
			bagItem.matId = 61210006;
			bagItem.strength_lv = 60;
			bagItem.ser_id = 1;
			bagItems.Add(bagItem);
			
			bagItem = new Cmd.BagItem();
			bagItem.part = 2;
			bagItem.meshId = 62220006;
			bagItem.matId = 61220006;
			bagItem.strength_lv = 60;
			bagItem.ser_id = 2;
			bagItems.Add(bagItem);
			
			bagItem = new Cmd.BagItem();
			bagItem.part = 3;
			bagItem.meshId = 62230006;
			bagItem.matId = 61230006;
			bagItem.strength_lv = 60;
			bagItem.ser_id = 3;
			bagItems.Add(bagItem);
			
			bagItem = new Cmd.BagItem();
			bagItem.part = 4;
			bagItem.meshId = 62240006;
			bagItem.matId = 61240006;
			bagItem.strength_lv = 60;
			bagItem.ser_id = 4;
			bagItems.Add(bagItem);
			
			bagItem = new Cmd.BagItem();
			bagItem.part = 5;
			bagItem.meshId = 62250006;
			bagItem.matId = 61250006;
			bagItem.strength_lv = 60;
			bagItem.ser_id = 5;
			bagItems.Add(bagItem);			
			
			bagItem = new Cmd.BagItem();
			bagItem.part = 6;
			bagItem.meshId = 62260013;
			bagItem.matId = 61260013;
			bagItem.strength_lv = 60;
			bagItem.ser_id = 6;
			bagItems.Add(bagItem);	
			
			
			player.equipArr.AddRange(bagItems.ToArray());
			#endregion
			
			#region 技能
			List<Cmd.Skill> skills = new List<Cmd.Skill>();
			Cmd.Skill skill = new Cmd.Skill();
            skill.id = 12314005;
            skill.level = 10;
			skill.key = 1;
            skill.cd = 10f;
			skills.Add(skill);
			
			skill = new Cmd.Skill();
            skill.id = 12314008;
            skill.level = 10;
			skill.key = 2;
            skill.cd = 10f;
			skills.Add(skill);

			skill = new Cmd.Skill();
            skill.id = 12314014;
            skill.level = 10;
			skill.key = 3;
            skill.cd = 10f;
			skills.Add(skill);

			skill = new Cmd.Skill();
            skill.id = 12314013;
            skill.level = 10;
			skill.key = 4;
            skill.cd = 10f;
			skills.Add(skill);
			
			player.skill.AddRange(skills.ToArray());
			#endregion

			break;

		case (int)DHScripts.CharType.Wizard:
			#region 装备
			List<Cmd.BagItem> bagItemsW = new List<Cmd.BagItem>();
			Cmd.BagItem bagItemW = new Cmd.BagItem();
			bagItemW.part = 1;
			bagItemW.meshId = 62310006;
			bagItemW.matId = 61310006;
			bagItemW.strength_lv = 60;
			bagItemW.professionLimit = pid;
			bagItemW.ser_id = 1;
			bagItemsW.Add(bagItemW);
			
			bagItemW = new Cmd.BagItem();
			bagItemW.part = 2;
			bagItemW.meshId = 62320006;
			bagItemW.matId = 61320006;
			bagItemW.strength_lv = 60;
			bagItemW.professionLimit = pid;
			bagItemW.ser_id = 2;
			bagItemsW.Add(bagItemW);
			
			bagItemW = new Cmd.BagItem();
			bagItemW.part = 3;
			bagItemW.meshId = 62330006;
			bagItemW.matId = 61330006;
			bagItemW.strength_lv = 60;
			bagItemW.professionLimit = pid;
			bagItemW.ser_id = 3;
			bagItemsW.Add(bagItemW);
			
			bagItemW = new Cmd.BagItem();
			bagItemW.part = 4;
			bagItemW.meshId = 62340006;
			bagItemW.matId = 61340006;
			bagItemW.strength_lv = 60;
			bagItemW.professionLimit = pid;
			bagItemW.ser_id = 4;
			bagItemsW.Add(bagItemW);
			
			bagItemW = new Cmd.BagItem();
			bagItemW.part = 5;
			bagItemW.meshId = 62350006;
			bagItemW.matId = 61350006;
			bagItemW.strength_lv = 60;
			bagItemW.professionLimit = pid;
			bagItemW.ser_id = 5;
			bagItemsW.Add(bagItemW);
			
			bagItemW = new Cmd.BagItem();
			bagItemW.part = 6;
			bagItemW.meshId = 62360013;
			bagItemW.matId = 61360013;
			bagItemW.strength_lv = 60;
			bagItemW.professionLimit = pid;
			bagItemW.ser_id = 6;
			bagItemsW.Add(bagItemW);	
			
			
			player.equipArr.AddRange(bagItemsW.ToArray());
			#endregion
			
			#region 技能
			List<Cmd.Skill> skillsW = new List<Cmd.Skill>();
			Cmd.Skill skillW = new Cmd.Skill();
            skillW.id = 13314002;
            skillW.level = 10;
			skillW.key = 1;
            skillW.cd = 10f;
			skillsW.Add(skillW);
			
			skillW = new Cmd.Skill();
            skillW.id = 13314003;
            skillW.level = 10;
			skillW.key = 2;
            skillW.cd = 10f;
			skillsW.Add(skillW);

			skillW = new Cmd.Skill();
            skillW.id = 13314014;
            skillW.level = 10;
			skillW.key = 3;
            skillW.cd = 10f;
			skillsW.Add(skillW);

			skillW = new Cmd.Skill();
            skillW.id = 13314015;
            skillW.level = 10;
			skillW.key = 4;
            skillW.cd = 10f;
			skillsW.Add(skillW);
			
			player.skill.AddRange(skillsW.ToArray());
			#endregion

			break;

		case (int)DHScripts.CharType.Warrior:	
			#region 装备
			List<Cmd.BagItem> bagItemsA = new List<Cmd.BagItem>();
			Cmd.BagItem bagItemA = new Cmd.BagItem();
			bagItemA.part = 1;
			bagItemA.meshId = 62110006;
            bagItemA.matId = 61110006;
			bagItemA.strength_lv = 60;
			bagItemA.professionLimit = pid;
			bagItemA.ser_id = 1;
			bagItemsA.Add(bagItemA);
			
			bagItemA = new Cmd.BagItem();
			bagItemA.part = 2;
			bagItemA.meshId = 62120006;
            bagItemA.matId = 61120006;
			bagItemA.strength_lv = 60;
			bagItemA.professionLimit = pid;
			bagItemA.ser_id = 2;
			bagItemsA.Add(bagItemA);
			
			bagItemA = new Cmd.BagItem();
			bagItemA.part = 3;
			bagItemA.meshId = 62130006;
            bagItemA.matId = 61130006;
			bagItemA.strength_lv = 60;
			bagItemA.professionLimit = pid;
			bagItemA.ser_id = 3;
            bagItemsA.Add(bagItemA);
			
			bagItemA = new Cmd.BagItem();
			bagItemA.part = 4;
			bagItemA.meshId = 62140006;
            bagItemA.matId = 61140006;
			bagItemA.strength_lv = 60;
			bagItemA.professionLimit = pid;
			bagItemA.ser_id = 4;
			bagItemsA.Add(bagItemA);
			
			bagItemA = new Cmd.BagItem();
			bagItemA.part = 5;
			bagItemA.meshId = 62150006;
            bagItemA.matId = 61150006;
			bagItemA.strength_lv = 60;
			bagItemA.professionLimit = pid;
			bagItemA.ser_id = 5;
			bagItemsA.Add(bagItemA);			
			
			bagItemA = new Cmd.BagItem();
			bagItemA.part = 6;
			bagItemA.meshId = 62160013;
            bagItemA.matId = 61160013;
			bagItemA.strength_lv = 60;
			bagItemA.professionLimit = pid;
			bagItemA.ser_id = 6;
			bagItemsA.Add(bagItemA);	
			
			
			player.equipArr.AddRange(bagItemsA.ToArray());
			#endregion
			
			#region 技能
            List<Cmd.Skill> skillsA = new List<Cmd.Skill>();
			Cmd.Skill skillA = new Cmd.Skill();
            skillA.id = 11314003;
            skillA.level = 10;
			skillA.key = 1;
            skillA.cd = 10f;
			skillsA.Add(skillA);
			
			skillA = new Cmd.Skill();
            skillA.id = 11314006;
            skillA.level = 10;
			skillA.key = 2;
            skillA.cd = 10f;
			skillsA.Add(skillA);
			
			skillA = new Cmd.Skill();
            skillA.id = 11314001;
            skillA.level = 10;
			skillA.key = 3;
            skillA.cd = 10f;
			skillsA.Add(skillA);
			
			skillA = new Cmd.Skill();
            skillA.id = 11314007;
            skillA.level = 10;
			skillA.key = 4;
            skillA.cd = 10f;
			skillsA.Add(skillA);
			
			player.skill.AddRange(skillsA.ToArray());
			#endregion
			break;
			
		default:
			break;
		}
			
		player.attr = new Cmd.CombatAttr();
		
		cachedPlayer.equipArr.AddRange(player.equipArr.ToArray());
		
		for(int i = 0; i < cachedPlayer.equipArr.Count; i++)
		{
			cachedPlayer.equipArr[i].amount = -1;
		}
		
		return player;
	}
	
	public void ChangePlayer()
	{
		DHMain.playerFunction.UpdatePlayerData(CreatePlayer((int)mStaCharSelectWindowSelf.mCurrPid));
	}
	
	public void RevertPlayer()
	{
		DHMain.playerFunction.UpdatePlayerData(cachedPlayer);
		cachedPlayer = null;
	}
	
	public void CreateExistedPlayerAvatar(Cmd.CharacterShow showInfo)
	{
		string existName = null;
		DestroyCurrPlayerAvatar();
		
		if(DHMain.player != null)
		{
			DestroyImmediate(DHMain.player);
			DHMain.player = null;
		}
		
		DHMain.player = DHCharacterFactory.createCharacter(DHScripts.DH_CHAR_TYPE.kTypePlayer, (int)mStaCharSelectWindowSelf.mCurrPid, 0);
		
		if(DHMain.player != null)
		{
			DHPlayer dhPlayer = DHMain.player.GetComponent<DHPlayer>();
			
			DHMain.playerFunction.UpdateEquipShow(showInfo.eqShow, true);
			mExistPlayerAvatar = DHMain.playerFunction.createAvatar(false, true);
			existName = showInfo.name;
			DHMain.playerFunction.cid = showInfo.cid;
			DHMain.playerFunction.lv = showInfo.p_lv;
			
			if(existName != null)
			{
				DHMain.playerFunction.characterName = existName;
			}
			else if(DHMain.App.getCurrCharacterName() != null)
			{
				DHMain.playerFunction.characterName = DHMain.App.getCurrCharacterName();
			}
			else
			{
				DHMain.playerFunction.characterName = "Player XX";
			}
		}		
		
		if(mExistPlayerAvatar != null)
		{			
			
			mExistPlayerAvatar.name = "Character";
			mExistPlayerAvatar.transform.parent  = charSelectPanel.transform;
			
			mExistPlayerAvatar.transform.localPosition 	= new Vector3(10,-210,-240);
			mExistPlayerAvatar.transform.eulerAngles 		= new Vector3(0.0f,130.0f,0.0f);			
			mExistPlayerAvatar.transform.localScale 		= new Vector3(150,150,150);			
			
			float globalScale = mExistPlayerAvatar.transform.lossyScale.x;
			
			if(mRoot != null)
			{
				mRoot.setOrthographicSize(1.0f / globalScale);
			}

            DHAvatar avatar = mExistPlayerAvatar.GetComponent<DHAvatar>();
            if (avatar != null)
            {
                switch ((DHScripts.CharType)(DHMain.playerFunction.pid))
                {
                    case DHScripts.CharType.Warrior:
                    case DHScripts.CharType.Warrior_1:
                        avatar.showSkill(11314011);
                        break;
                    case DHScripts.CharType.Wizard:
                    case DHScripts.CharType.Wizard_1:
                        avatar.showSkill(13314003);
                        break;
                    case DHScripts.CharType.Assassin:
                    case DHScripts.CharType.Assassin_1:
                        avatar.showSkill(12314008);
                        break;
                    default:
                        break;
                }
            }
		}

		mCharLifeIntroLabel.text = string.Empty;
		if ((showInfo.currentPkBilling <= 0) || (showInfo.currentPkBilling > 100))
		{
			mCharLifeIntroLabel.text += Localization.GetValue("CHAR_PK_OUT_RANKING");
		}
		else
		{
			mCharLifeIntroLabel.text += string.Format(Localization.GetValue("CHAR_PK_IN_RANKING"), showInfo.currentPkBilling);
		}
		
		if ((showInfo.attackBilling <= 0) || (showInfo.attackBilling > 100))
		{
			mCharLifeIntroLabel.text += "\n\n" + Localization.GetValue("CHAR_DPS_OUT_RANKING");
		}
		else
		{
			mCharLifeIntroLabel.text += "\n\n" + string.Format(Localization.GetValue("CHAR_DPS_IN_RANKING"), showInfo.attackBilling);
		}
		
		if ((showInfo.acBilling <= 0) || (showInfo.acBilling > 100))
		{
			mCharLifeIntroLabel.text += "\n\n" + Localization.GetValue("CHAR_DEFEND_OUT_RANKING");
		}
		else
		{
			mCharLifeIntroLabel.text += "\n\n" + string.Format(Localization.GetValue("CHAR_DEFEND_IN_RANKING"), showInfo.acBilling);
		}
		
		if ((showInfo.lvBilling <= 0) || (showInfo.lvBilling > 100))
		{
			mCharLifeIntroLabel.text += "\n\n" + Localization.GetValue("CHAR_LV_OUT_RANKING");
		}
		else
		{
			mCharLifeIntroLabel.text += "\n\n" + string.Format(Localization.GetValue("CHAR_LV_IN_RANKING"), showInfo.lvBilling);
		}
	}
	
	private void _DestroyCurrPlayerAvatar()
	{
		if(mExistPlayerAvatar != null)
		{
			Destroy(mExistPlayerAvatar);
			mExistPlayerAvatar = null;
		}
	}
	
	public static void DestroyCurrPlayerAvatar()
	{
		if(mStaCharSelectWindowSelf != null)
		{
			mStaCharSelectWindowSelf._DestroyCurrPlayerAvatar();
		}
	}
	
	private void ActiveProIntro ( int index )
	{
		mProIntroLabel.transform.localPosition = new Vector3 (-15000.0f, 140.0f, -1.0f);
		
		mProIntro2Label.transform.localPosition = new Vector3 (-15000.0f, 140.0f, -1.0f);
		mProIntro3Label.transform.localPosition = new Vector3 (-15000.0f, 140.0f, -1.0f);
		mProIntro4Label.transform.localPosition = new Vector3 (-15000.0f, 140.0f, -1.0f);
		mProIntro5Label.transform.localPosition = new Vector3 (-15000.0f, 140.0f, -1.0f);
		mProIntro6Label.transform.localPosition = new Vector3 (-15000.0f, 140.0f, -1.0f);
		
		switch( index )
		{
		case 1:
				mProIntroLabel.transform.localPosition = new Vector3 (-150.0f, 140.0f, -1.0f);
			break;
		case 2:
				mProIntro2Label.transform.localPosition = new Vector3 (-150.0f, 140.0f, -1.0f);
			break;
		case 3:
				mProIntro3Label.transform.localPosition = new Vector3 (-150.0f, 140.0f, -1.0f);
			break;
		case 4:
				mProIntro4Label.transform.localPosition = new Vector3 (-150.0f, 140.0f, -1.0f);
			break;
		case 5:
				mProIntro5Label.transform.localPosition = new Vector3 (-150.0f, 140.0f, -1.0f);
			break;
		case 6:
				mProIntro6Label.transform.localPosition = new Vector3 (-150.0f, 140.0f, -1.0f);
			break;
		default:
			break;
		}
		
	}	

	/// <summary>
	/// 创建一个匿名prefab ，用于在角色选择界面进行显示
	/// </summary>
	public void CreateAnonymousAvatar()
	{
		SetNameAndIntro(mStaCharSelectWindowSelf.mCurrPid);
		DestroyCurrAnonymousAvatar();
		
		if(DHMain.player != null)
		{
			Destroy (DHMain.player);
			DestroyImmediate(DHMain.player);
			DHMain.player = null;
		}
		
		DHMain.player = DHCharacterFactory.createCharacter(DHScripts.DH_CHAR_TYPE.kTypePlayer, (int)mStaCharSelectWindowSelf.mCurrPid, 0);
		
		
		if(DHMain.player != null)
		{
			ChangePlayer();
			
			mAnonymousAvatar = DHMain.playerFunction.createAvatar(false, true);
			DHMain.playerFunction.characterName = DHMain.App.getCurrCharacterName();
		}
		
		if(mAnonymousAvatar != null)
		{			
			
			mAnonymousAvatar.name = "Character";
			mAnonymousAvatar.transform.parent  = charNewPanel.transform;
			
			mAnonymousAvatar.transform.localPosition 	= new Vector3(10,-210,-240);
			mAnonymousAvatar.transform.eulerAngles 		= new Vector3(0.0f,130.0f,0.0f);			
			mAnonymousAvatar.transform.localScale 		= new Vector3(150,150,150);			
			
			float globalScale = mAnonymousAvatar.transform.lossyScale.x;
			
			if(mRoot != null)
			{
				mRoot.setOrthographicSize(1.0f / globalScale);
			}
		}
		
		DHAvatar avatar = mAnonymousAvatar.GetComponent<DHAvatar>();
		
		if (avatar != null)
		{
			switch (mCurrPid)
			{
			case DHScripts.CharType.Warrior:
			case DHScripts.CharType.Warrior_1:
				avatar.showSkill(11314011);
				break;
			case DHScripts.CharType.Wizard:
			case DHScripts.CharType.Wizard_1:
				avatar.showSkill(13314003);
				break;
			case DHScripts.CharType.Assassin:
			case DHScripts.CharType.Assassin_1:
				avatar.showSkill(12314008);
				break;
			default:
				break;
			}
		}
	}
	
	private void SetNameAndIntro(DHScripts.CharType type)
	{
		switch(type)
		{
		case( DHScripts.CharType.Warrior ):
			mProNameLabel.text = Localization.instance.Get ("WARRIOR");
			ActiveProIntro ( 1 );
			
			break;
		case( DHScripts.CharType.Assassin ):
			mProNameLabel.text =  Localization.instance.Get ("ASSASSIN");
			ActiveProIntro ( 3 );
			break;
		case( DHScripts.CharType.Wizard ):
			mProNameLabel.text =  Localization.instance.Get ("WIZARD");
			ActiveProIntro ( 2 );
			break;
		case( DHScripts.CharType.Warrior_1 ):
			mProNameLabel.text =  Localization.instance.Get ("WARRIOR_1");
			ActiveProIntro ( 4 );
			break;
		case( DHScripts.CharType.Assassin_1 ):
			mProNameLabel.text =  Localization.instance.Get ("ASSASSIN_1");
			ActiveProIntro ( 6 );
			break;
		case( DHScripts.CharType.Wizard_1 ):
			mProNameLabel.text =  Localization.instance.Get ("WIZARD_1");
			ActiveProIntro ( 5 );
			break;
		default:
			mProNameLabel.text = string.Empty;
			mProIntroLabel.text = string.Empty;
			break;
		}
	}
	
	private void DestroyCurrAnonymousAvatar()
	{
		if(mAnonymousAvatar != null)
		{
			Destroy(mAnonymousAvatar);
			mAnonymousAvatar = null;
		}
	}
	
	public static void SetCharactorSelecting(bool selecting)
	{
		if(mStaCharSelectWindowSelf != null)
		{
			mStaCharSelectWindowSelf._SetCharactorSelecting(selecting);
		}
	}
	
	public void _SetCharactorSelecting(bool selecting)
	{
		charactorSelecting = selecting;
		mCharNoneTipObj.SetActive(false);
		if(charSelectPanel != null)
			charSelectPanel.SetActive(charactorSelecting);
		
		if(charNewPanel != null)
		{
			charNewPanel.SetActive(!charactorSelecting);
		}
		
		if(selecting == false)
		{
			//没有角色时，创建新角色，必须使用一个匿名的Avatar
			if(DHMain.App.getCharacterArr().Count != 0)
			{
				ChangePlayer();
			}
			//返回
			//改为以前保存的角色名字，包括随机出来的名字
			if(!string.IsNullOrEmpty(m_characterNameText))
			{
				SetCharNameInputText(m_characterNameText);
			}
		}
		else
		{
			m_changeServerBtn.SetActive(true);
			
			//没有角色，且登入的过程中，无法在服务器没法返回，因此无法取消此操作
			if(DHMain.App.getCharacterArr().Count == 0)
			{
				mCharNoneTipObj.SetActive(true);
			}
		}
		
	}
	
	public static void GetRandNameReq()
	{
		Cmd.GlGetRandName randNameReq = new Cmd.GlGetRandName();
		randNameReq.uid = DHMain.App.getUid();
		randNameReq.version = "1.8.0";
		DHMain.App.SendNetworkMsg<Cmd.GlGetRandName>(MsgNode.E_CMD.E_LC_MESSAGE_TYPE_GL_REQ_FOR_GET_RAND_NAME, randNameReq);
	}
	
	private void NetWorkMsgProc(MsgNode node)
	{
		MsgNode.E_CMD eType = (MsgNode.E_CMD)node.msgType;
		
		switch(eType)
		{
		//刚刚进入游戏时，场景角色信息下发
		case MsgNode.E_CMD.E_LC_MSG_GL_RSP_FOR_FIRST_ENTER_SCENE:
			DHUtils.CloseHalfWaitingWindow();
			DHUtils.OpenHalfWaitingWindow(null);
			
			Cmd.GlRspForFirstEnterScene rspForFirstEnterScene = new Cmd.GlRspForFirstEnterScene();
			DHAppManager.ProtoBufDeserialize<Cmd.GlRspForFirstEnterScene>(rspForFirstEnterScene, node.msg);

            if (rspForFirstEnterScene.msg != null && (rspForFirstEnterScene.msg.code == 101
                || rspForFirstEnterScene.msg.code == 104
				|| rspForFirstEnterScene.msg.code == 105
				|| rspForFirstEnterScene.msg.code == 106
				|| rspForFirstEnterScene.msg.code == 107))
            {
			DHUtils.CloseHalfWaitingWindow();
			DHSoundEffect.PlaySoundEffectClip(DHScripts.DHSoundClipType.eError1);
			DHUtils.OpenPopupWindow(Localization.GetValue(rspForFirstEnterScene.msg.code.ToString()));
            }
            else
            {
                if (mIsCreateNewCharacter)
                {
                    RevertPlayer();
                    mIsCreateNewCharacter = false;

                    DHMain.App.UpdateCurrServerCharNum(true);
                }

                if (DHTaskManager.isFirstTask() && DHTaskManager.getTaskTargetScene(DHTaskManager.DHTaskKind.eMainTask) == 930101)
                {
                    DHMain.switchToBattle(930101, 92002001);
                }
                else if (rspForFirstEnterScene.mapInfo != null)
				{
					if (rspForFirstEnterScene.sceneType == 1)
					{
						DHMain.switchToTown(rspForFirstEnterScene.sceneId, rspForFirstEnterScene.mapInfo.mapId);
					}
					else
					{
						DHMain.switchToBattle(rspForFirstEnterScene.sceneId, rspForFirstEnterScene.mapInfo.mapId);
					}						
				}
				else
				{
					DHMain.switchToTown(940200, 95002001);
				}
            }

            DHHookLoop.UpdateRemainTime(rspForFirstEnterScene.hookTimeRemain);
            DHHookBuyTimeDlg.SetHookTimePrice(rspForFirstEnterScene.hookTimePrice);
			break;
		case MsgNode.E_CMD.E_LC_MESSAGE_TYPE_GL_RSP_FOR_DELETE_CHARACTER:
			DHUtils.CloseHalfWaitingWindow();
			DHUtils.CloseQueryWindow();
			
			Cmd.GlRspForDeleteCharacter rspForDelCharacter = new Cmd.GlRspForDeleteCharacter();
			DHAppManager.ProtoBufDeserialize<Cmd.GlRspForDeleteCharacter>(rspForDelCharacter, node.msg);
			
			if(rspForDelCharacter.msg != null && rspForDelCharacter.msg.msg != null)
			{
				DHUtils.OpenPopupWindow(rspForDelCharacter.msg.msg);
			}
			
			if(rspForDelCharacter.result > 0)
			{
				DHCharSelectPanel.DeleteExistedPlayerChar();
				
				DHMain.App.UpdateCurrServerCharNum(false);
				
				DHUtils.OpenCommonDialog(Localization.GetValue("TIP_DELETE_SUCC"));					
			}

			break;
		//还未选择和创建角色时获得随机人名
		case MsgNode.E_CMD.E_LC_MESSAGE_TYPE_GL_RSP_FOR_GET_RAND_NAME:
			DHUtils.CloseHalfWaitingWindow();
			
			Cmd.GlRspForGetRandName randNameRsp = new Cmd.GlRspForGetRandName();
			DHAppManager.ProtoBufDeserialize<Cmd.GlRspForGetRandName>(randNameRsp, node.msg);
			
			m_characterNameText = randNameRsp.name;
			SetCharNameInputText(m_characterNameText);
			
			DHMain.playerFunction.characterName = randNameRsp.name;
			DHMain.App.setCurrCharacterName(randNameRsp.name);
			break;
		default:
			break;
		}
	}
	
	void OnDestroy()
	{
		DestroyCurrPlayerAvatar();
		
		DestroyCurrAnonymousAvatar();
		
		mStaCharSelectWindowSelf = null;
	}
}

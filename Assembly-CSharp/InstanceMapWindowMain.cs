/*
 * Builds and runs the world map window: scrollable map pages of battle and town entries read from
 * parsed instance data, task flags on the current main and branch mission entries, and a battle
 * mode panel with difficulty selectors. OpenWorldMapReq closes any open window, hides tips, sends
 * a world rating request and stores a jump target; OpenWorldMapWindow takes rating info and
 * instantiates the prefab under the battle main panel. OnEnable registers the static self, pins
 * UIRoot heights and calls ShowWorldMap, which either jumps straight to a stage request or
 * rebuilds every page. Static fields carry progress and mission state between window instances
 * until initGlobalStatus resets them. The network listener added in ShowWorldMap is removed in
 * OnDisable.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Cmd;

public class InstanceMapWindowMain : MonoBehaviour
{
	[HideInInspector]
	public const float    CST_PAGE_WIDTH             = 1300f;
	[HideInInspector] 
	public static int     m_difficultyLvBtnIndex     = 0;               //当前的难度按钮组(初级中级高级)的当前按钮
	[HideInInspector]
	public static int     mStaCurrIndex              = 0; 
	[HideInInspector]
	public static int     mStaMaxPage                = 2;  
	
	[HideInInspector]
	public static InstanceMapWindowMain     mStaInstanceMapWindowSelf         = null; //用于构建实例取属性.
	[HideInInspector]
	public static DHInstanceXmlParser       mStaInstanceXmlParser             = null;
	[HideInInspector]
	public static DHInstanceMapItem         mStaCurrSelectedInstance          = null;
	/// <summary>
	/// Holds the map item that matched the main mission instance in the latest build. The branch
	/// flag code compares against it to tell when both missions point at the same item.
	/// </summary>
	public static DHInstanceMapItem         mCurrentTaskMapItem               = null;
	[HideInInspector]
	public static List<int>                 mStaOpenStage                     = new List<int>();   //哪些集已经开启
	[HideInInspector]
	public static int                       mStaOpenTown                      = 0;
	[HideInInspector]
	public static int                       mStaCurrMainMissionSceneId        = 0;
	[HideInInspector]
	public static int                       mStaCurrBranchMissionSceneId      = 0;
	[HideInInspector]
	public static bool                      mEnterFromTaskNavi                = false;
	
	public GameObject                       m_root;
	
	public GameObject                       m_mapPanel;
	
	public GameObject                       m_seletedPanel;
	public GameObject                       m_difficultyPanel;
	public GameObject                       m_battleModePanel;
	public GameObject                       mMapInstancePanel;
	public GameObject                       mMapPageRoot;
	public GameObject                       mStagePanel;

	public GameObject                       m_difficultyOfBattleModePanel;
	
	public GameObject                       m_singleModeBtn;
    public GameObject                       m_randModeBtn;
    public GameObject                       m_friendModeBtn;
	
	public GameObject                       mBattleModeCloseBtnObj;
	public GameObject                       mMapWindowCloseBtnObj;
	public GameObject                       fullBlock;
	
	public GameObject                       mPrevPageBtn;
	public GameObject                       mNextPageBtn;
	
	/// <summary>
	/// Written by OpenWorldMapReq after it closes the old window, and cleared by
	/// CloseWorldMapWindow.
	/// </summary>
	private static int                      m_targetStageId   = 0;		//世界地图界面的跳转，跳转目标关卡ID,为0时表示进入当前世界
    /// <summary>
    /// Each entry pairs a difficulty with the scene that opens it. SetDifficulty builds selectors
    /// only when this list holds more than one entry.
    /// </summary>
    public static List<DifficultyInfo>      mStaDifficultyInfoList = new List<DifficultyInfo>();
	/// <summary>
	/// Set by _EnterBattleModepanel. EnterStage acts only when it is above 0, and the
	/// EnterSecondGate path leaves it at 0.
	/// </summary>
	private int                             m_currStageId     = 0;
	
    /// <summary>
    /// Selector objects from the last SetDifficulty call, destroyed and cleared at the start of the
    /// next one.
    /// </summary>
    private List<GameObject>                mDifficultyItemList = new List<GameObject>();
	/// <summary>
	/// Assigned by OpenWorldMapWindow before activation. It feeds the star total and the lord and
	/// scene lookups.
	/// </summary>
	public BattleWorldRatingInfo            mWorldInfo;
	public UILabel                          mWorldStarsLabel;
	public BattleSenceInfo                  mCurrSenceInfo;
	
    /// <summary>
    /// Each flag object is created on the first matching item and later only reparented and
    /// reactivated, so one object serves every page and every rebuild.
    /// </summary>
    private GameObject        mCurrentMainTaskFlag = null;
	private GameObject		  mCurrentBranchTaskFlag = null;
	
	/// <summary>
	/// Flags on the difficulty selectors. SetDifficulty destroys them and sets them to null on each
	/// call.
	/// </summary>
	private GameObject        mMainTaskDifficultyFlag  = null;
	private GameObject		  mBrachTaskDifficultyFlag = null;
	
	public static Dictionary<int, int> mMapLevelRequiement = new Dictionary<int, int>();
	
    /// <summary>
    /// Instance ids converted from the static mission scene ids at the start of each page build.
    /// </summary>
    private int  currMainMissionInstance  = 0;
    private int  currBranchMissionInstance = 0;
    /// <summary>
    /// The UIRoot maximum height before OnEnable changed it. OnDisable restores it.
    /// </summary>
    private int  currUIHeight             = 0;

	/// <summary>
	/// When true, both visibility checks in ShowWorldMap pass, so every battle and town entry is
	/// shown.
	/// </summary>
	private bool canShowAllInstance       = false;
    
    /// <summary>
    /// Vertical size of a map page used to clamp scrolling. A target near the bottom stops the page
    /// at mapHeight minus the screen height.
    /// </summary>
    private float mapHeight = 2684;
    
    /**FUNCT****************************************************************************************/
	private void Awake()
	{
	 
	}
	
	private void OnEnable()
	{
	    // Registered first so the static entry points can reach this instance while ShowWorldMap
	    // is still running.
	    mStaInstanceMapWindowSelf = this;

        // Other windows are told to close before the bag state is set to the world map.
        Messenger.Broadcast("DELEGATE_NAME_CLOSE_ALL_WINDOW");
	    HallWindowMain.m_staBagInWitchWindow =HallWindowMain.E_BagWindow.E_WORLD_MAP;

        // The old maximum height is saved, then the height is pinned: a screen of 768 or 1536
        // pixels gets 768 and any other gets 640, so 1080 becomes 640.
        UIRoot uiRoot = DHUIRootSingleton.instance.gameObject.GetComponent<UIRoot>();
        if (uiRoot != null)
        {
            currUIHeight = uiRoot.maximumHeight;
            uiRoot.minimumHeight = 640;
            uiRoot.maximumHeight = 640;

            Debug.Log("11 currUIHeight=" + currUIHeight);

            if (Screen.height == 768 || Screen.height == 1536)
            {
                uiRoot.maximumHeight = 768;
            }
            else
            {
                uiRoot.maximumHeight = 640;
            }
        }
		
		// The map is built only after the self reference and the UI scale are in place.
		ShowWorldMap();
	}

    private void OnDisable()
    {
        mStaInstanceMapWindowSelf = null;
        // Removes the handler that ShowWorldMap added, so network messages stop reaching a
        // disabled window. The next OnEnable adds it again.
        Messenger.RemoveListener<MsgNode>("Network", netWorkMsgProc);

        // Restores minimum, manual and maximum height to the saved value on the UIRoot of this
        // object's root transform.
        UIRoot uiRoot = transform.root.GetComponent<UIRoot>();
        if (uiRoot != null)
        {
            Debug.Log("currUIHeight = " + currUIHeight);
            uiRoot.minimumHeight = currUIHeight;
            uiRoot.manualHeight = currUIHeight;
            uiRoot.maximumHeight = currUIHeight;
        }
    }
	
	/// <summary>
	/// Opens the world map request.
	/// </summary>
	/// <param name='targetStageId'>
	/// 从别界面跳转到战斗界面，此值为大于0的值，发起跳转目标关卡ID指示
	/// </param>
	public static void OpenWorldMapReq(int targetStageId = 0)
	{
		// Closing resets m_targetStageId to 0, so the new target has to be stored after this call
		// and not before it.
		CloseWorldMapWindow();
		
		if(DHTipsControl.Self != null && 
            DHTipsControl.Self.panelIsHiden == false)
        {
            DHTipsControl.Self.HidePanel();
        }
        // A waiting window covers the screen until the rating response arrives. This method does
        // not open the map window itself.
        DHUtils.OpenHalfWaitingWindow(null);
		
		DHMain.App.SendNetworkMsg<int>( MsgNode.E_CMD.E_CL_MSG_BATTLE_GET_WORLD_RATING, 0 );
        m_targetStageId = targetStageId;
	}
	
	public static void OpenWorldMapWindow(BattleWorldRatingInfo worldInfo)
	{
		// Only one map window can exist at a time.
		if(mStaInstanceMapWindowSelf != null)
			return;
		
		GameObject   go =  (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/Instance/InstanceMap"));
		// Parenting, the worldInfo assignment and activation happen only when a battle main panel
		// instance exists.
		if(DHBattleMainPanel.instance != null)
		{
			go.transform.parent           = DHBattleMainPanel.instance.transform;
			go.transform.localPosition    = new Vector3(0, 0, -100);
			go.transform.localEulerAngles = Vector3.zero;
			go.transform.localScale       = Vector3.one;
			
			InstanceMapWindowMain   script = go.GetComponent<InstanceMapWindowMain>();
			// Set before SetActive(true) so that, when activation triggers OnEnable, ShowWorldMap
			// can total the stars.
			if((null != script) && (null != worldInfo))
			{
				script.mWorldInfo = worldInfo;
			}
			
			go.SetActive(true);
		}
	}
		
	public static void CloseWorldMapWindow()
	{
		if(mStaInstanceMapWindowSelf != null)
		{
			// Destroy takes effect at the end of the frame. The static self is cleared by
			// OnDisable and OnDestroy, not here.
			Destroy(mStaInstanceMapWindowSelf.gameObject);
		}
		m_targetStageId = 0;
	}
	
	
	private void ClearAllBundle()
	{
	    // Releases the assets held statically by the page, stage panel and map item classes. Only
	    // OnDestroy calls this.
	    DHInstanceMapPage.clearMapBackGroundAssets();
	    DHSingleModeStagePanel.ClearAtlasBundle();
	    DHInstanceMapItem.clearIconBundle();
	}
	
	private void ClearMap()
	{
		// GetComponentsInChildren returns active pages only. DestroyImmediate removes them within
		// this frame, so the new pages built under the same root don't overlap the old ones.
		DHInstanceMapPage[] allPage = mMapPageRoot.transform.GetComponentsInChildren<DHInstanceMapPage>();
		if( allPage != null)
		{
			for(int i=0; i< allPage.Length; i++)
			{
				if(allPage[i] != null)
				{
					DestroyImmediate(allPage[i].gameObject);
					allPage[i] = null;
				}
			}
		}
	}
	
	private void EnterStagePanelWith(int stageId)
	{
		// The gate id is the stage id rounded down to a multiple of 100 by integer division: 12345
		// gives 12300.
		DHUtils.OpenHalfWaitingWindow(null);
		
		BattleGetSenceInfo     msg     = new BattleGetSenceInfo();
		
		msg.gateId                     = (stageId / 100) * 100;
		DHMain.App.SendNetworkMsg<BattleGetSenceInfo>(MsgNode.E_CMD.E_CL_MSG_BATTLE_RSP_FOR_SENCE_BATTLE_NUM, msg);
		
	}
	
	private void ShowWorldMap()
	{
		// A jump from another window skips the map pages entirely and goes straight to the stage
		// request; the page build below never runs on that path, so the listener and the mode
		// panel buttons are set here.
		if(m_targetStageId > 0)
		{
			// The jump path hides the map pages, wires only the listener, the battle mode close
			// button and the single mode button, then requests the stage.
			m_mapPanel.SetActive(false);
			Messenger.AddListener<MsgNode>("Network", netWorkMsgProc);
			DHUtils.SetUIButtonMessageCB(this.gameObject, mBattleModeCloseBtnObj, "BattleModeGoback");
			DHUtils.SetButtonSoundName  (mBattleModeCloseBtnObj, "click2");
			DHUtils.SetUIButtonMessageCB(this.gameObject, m_singleModeBtn, "EnterSingleModeStagePanel");
			DHUtils.SetButtonSoundName  (m_singleModeBtn, "click1");
			EnterStagePanelWith(m_targetStageId);
			return;
		}
		
		m_mapPanel.SetActive(true);
		// The previous page button is hidden on the first page. Nothing here shows it again.
		if(mStaCurrIndex == 0)
			mPrevPageBtn.SetActive(false);
		
		
		ClearMap();	
		
		// The star total adds up every non-null lord and is 0 when no world info was given.
		int  totalStars = 0;
		if(mWorldInfo !=null &&
			mWorldInfo.lordInfo != null)
		{
			foreach(BattleWorldRatingInfo.LordInfo lord in mWorldInfo.lordInfo)
			{
				if(null != lord)
				{
					totalStars += lord.totalStars;
				}
			}
		}
		mWorldStarsLabel.text = totalStars.ToString();
		
		Messenger.AddListener<MsgNode>("Network", netWorkMsgProc);
		
		DHUtils.SetUIButtonMessageCB(this.gameObject, mBattleModeCloseBtnObj, "BattleModeGoback");
		DHUtils.SetButtonSoundName  (mBattleModeCloseBtnObj, "click2");
		
		DHUtils.SetUIButtonMessageCB(this.gameObject, mMapWindowCloseBtnObj, "WindowGoback");
		DHUtils.SetButtonSoundName  (mMapWindowCloseBtnObj, "click2");
		
		DHUtils.SetUIButtonMessageCB(this.gameObject, m_singleModeBtn, "EnterSingleModeStagePanel");
		DHUtils.SetButtonSoundName  (m_singleModeBtn, "click1"); 
				
		DHUtils.SetUIButtonMessageCB(this.gameObject, mPrevPageBtn, "EnterPrevPage");
		DHUtils.SetButtonSoundName  (mPrevPageBtn, "click1"); 
		
		DHUtils.SetUIButtonMessageCB(this.gameObject, mNextPageBtn, "EnterNextPage");
		DHUtils.SetButtonSoundName  (mNextPageBtn, "click1"); 
		
		// Reveal limit for battle entries. It stays 0 when no stage is open, so only entries with
		// id 0 or below pass unless all are shown.
		int    testInstanceId = 0;
		
		if(mStaOpenStage.Count > 0)
		{
			testInstanceId  = mStaInstanceXmlParser.FindInstanceId(mStaOpenStage[0]);
		}
		
		// Mission scene ids are mapped to instance ids so they can be compared with each entry's
		// mId during the build.
		currMainMissionInstance   = mStaInstanceXmlParser.FindInstanceId(mStaCurrMainMissionSceneId);
        currBranchMissionInstance = mStaInstanceXmlParser.FindInstanceId(mStaCurrBranchMissionSceneId);
		

        int mapCount = 0;
        foreach (DHInstanceXmlParser.PageCntx pageAtt in mStaInstanceXmlParser.mPageList)
		{
			//page
			GameObject               page             = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/Instance/MapPage"));
			page.transform.parent        = mMapPageRoot.transform;
			page.transform.localScale    = new Vector3(1f, 1f, 1f);
			// Pages sit side by side: mapCount 0, 1, 2 are placed at x = 0, 1300, 2600.
			page.transform.localPosition = new Vector3(CST_PAGE_WIDTH * mapCount, 0, 0);
			
			 
			DHInstanceMapPage        mapPage = page.GetComponent<DHInstanceMapPage>();
            // Page number counts from 1.
            mapPage.mCount = mapCount + 1;
			mapPage.setBackGround(pageAtt.mTexture1Name, pageAtt.mTexture2Name);
			mapPage.setRoadAtlas(pageAtt.mRoadAtlas);
			// Navigation buttons appear only when there is more than one page. With 3 pages, page
			// 0 gets next, page 1 gets both and page 2 gets prev; with 2 pages, page 0 gets next
			// and page 1 gets prev.
			if (mStaInstanceXmlParser.mMaxPage > 1)
			{
				 mapPage.mCurrPage.text = string.Format(Localization.GetValue("NUM_OF_CURR_PAGE"), mapCount + 1);
				if (mapCount == 0)
				{
					mapPage.mNextPageBtn.SetActive(true);
				}
				else if (mapCount == mStaInstanceXmlParser.mMaxPage - 1)
				{
					mapPage.mPrevPageBtn.SetActive(true);
				}
				else
				{
					mapPage.mNextPageBtn.SetActive(true);
					mapPage.mPrevPageBtn.SetActive(true);
				}
			}
            // Incremented before the flag checks below, so mapCount == 1 there means the first
            // page is being built.
            mapCount++;

            //figure out task flag type.
            //init the flags before creating map item.
			
			//全副本战斗及主线城镇闪烁框
            if (mCurrentMainTaskFlag != null && mapCount == 1)
            {
                // At the start of each build, the flags left from a previous build are hidden. A
                // matching item reactivates them.
                mCurrentMainTaskFlag.SetActive(false);
            }
			//只闪烁战斗副本框
			if(mCurrentBranchTaskFlag != null && mapCount == 1)
			{
				mCurrentBranchTaskFlag.SetActive(false);
			}
			
			foreach (DHInstaceInfo pAtt in pageAtt.mInstanceList)
			{
				// Only "battle" and "town" entries produce map items. Entries of any other type
				// are skipped.
				if (pAtt.mType.Equals("battle"))
				{
					if (pAtt.mId <= testInstanceId || canShowAllInstance == true)
					{
						//小图标
						GameObject instance =  (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/Instance/InstanceMapItem"));
						instance.transform.parent        = mapPage.mMapItemPanel.transform;
						instance.transform.localScale    = new Vector3(1, 1, 1);
						instance.transform.localPosition = new Vector3(0,0,-1);
						
						DHInstanceMapItem mapItem = instance.GetComponent<DHInstanceMapItem>();
						
						// The item gets its data and the page it belongs to.
						mapItem.SetInfo(pAtt, mapPage);
                        
                        //add task indicator 
						if (pAtt.mId == currMainMissionInstance)
						{
                            mCurrentTaskMapItem = mapItem;
							
							if(mCurrentMainTaskFlag == null)
							{
								mCurrentMainTaskFlag = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/Instance/InstanceTaskFlag"));
							}
							else
							{
								mCurrentMainTaskFlag.SetActive(true);
							}
							
							if(mCurrentMainTaskFlag != null)
							{
								InstanceMissionFlag flagScript   = mCurrentMainTaskFlag.GetComponent<InstanceMissionFlag>();
								if(flagScript != null)
								{
									flagScript.setStyle(InstanceMissionFlag.Style.eMainTask, false);
								}
								// The flag becomes a child of the item's title button, centred on
								// it.
								mCurrentMainTaskFlag.transform.parent        = mapItem.mTitleBtnObj.transform;
								mCurrentMainTaskFlag.transform.localScale    = Vector3.one;
								mCurrentMainTaskFlag.transform.localPosition = Vector3.zero;
							}
							
							// After navigation from a branch task, the main task item leaves the
							// page unscrolled and the branch block below scrolls instead.
							if(DHMain.playerFunction != null && 
								(mEnterFromTaskNavi == true) &&
								(DHMain.playerFunction.m_autoNaviTaskType == DHTaskManager.DHTaskKind.eBranchTask))
							{
							    //如果是branch task，则已导航到的地图也会闪烁，且进入该地图(MAIN TASK)时不移动地图.
							}
							else
							{
								// The page scrolls so the target is vertically centred. With a 640
								// target, half is 320 and mapHeight is 2684. A button at y 1000
								// moves the drag panel up by 680 and the clip range down by 680. A
								// button at y 2500 (at least 2684 - 320 = 2364) uses the bottom
								// offset 2684 - 640 = 2044. A button below y 320 leaves the page
								// as it is.
								float    posY = pAtt.mButtonY;
                                float halfOfScreen = Screen.height / 2;
                                float destHeight = Screen.height;
                                
                                if (Screen.height == 768 || Screen.height == 1536)
                                {
                                    destHeight = 768;
                                    halfOfScreen = destHeight / 2;
                                }
                                else
                                {
                                    destHeight = 640;
                                    halfOfScreen = destHeight / 2;
                                }
								if(posY >=halfOfScreen)
								{
									if (posY < mapHeight - halfOfScreen)
									{
										//object is center
										mapPage.mDragPanelCS.transform.localPosition 
											= new Vector3(mapPage.mDPOrgPos.x, mapPage.mDPOrgPos.y + (posY - halfOfScreen), mapPage.mDPOrgPos.z);				
										mapPage.mDragPanelCS.clipRange= new Vector4(mapPage.mDPClipRange.x, mapPage.mDPClipRange.y - (posY - halfOfScreen), mapPage.mDPClipRange.z, mapPage.mDPClipRange.w);
									}
									else
									{
										//object is bottom
										mapPage.mDragPanelCS.transform.localPosition 
											= new Vector3(mapPage.mDPOrgPos.x, mapPage.mDPOrgPos.y + (mapHeight - destHeight), mapPage.mDPOrgPos.z);				
										mapPage.mDragPanelCS.clipRange = new Vector4(mapPage.mDPClipRange.x, mapPage.mDPClipRange.y - (mapHeight - destHeight), mapPage.mDPClipRange.z, mapPage.mDPClipRange.w);
									}
								}
							}
						}

                        if (pAtt.mId == currBranchMissionInstance)
                        {
							// When the branch mission shares the main mission's item, the branch
							// flag reference points at the main flag object, so one object shows
							// both.
							if(mCurrentTaskMapItem == mapItem)
							{
								mCurrentBranchTaskFlag = mCurrentMainTaskFlag;
							}
							
							if(mCurrentBranchTaskFlag == null)
                            {
								mCurrentBranchTaskFlag = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/Instance/InstanceBranchTaskFlag"));
							}
						    else
						    {
						        mCurrentBranchTaskFlag.SetActive(true);
						    }
							
							if(mCurrentBranchTaskFlag != null)
							{
								InstanceMissionFlag flagScript   = mCurrentBranchTaskFlag.GetComponent<InstanceMissionFlag>();
								
								// A shared flag changes only its style to both tasks and stays
								// where the main task block put it. A separate branch flag is
								// parented to this item.
								if(mCurrentTaskMapItem == mapItem)
								{
									if(flagScript != null)
									{
										flagScript.setStyle(InstanceMissionFlag.Style.eBothTask, false);
									}
								}
								else
								{
								    if(flagScript != null)
    									flagScript.setStyle(InstanceMissionFlag.Style.eBranchTask, false);
	
                                    mCurrentBranchTaskFlag.transform.parent        = mapItem.mTitleBtnObj.transform;
                                    mCurrentBranchTaskFlag.transform.localScale    = Vector3.one;
                                    mCurrentBranchTaskFlag.transform.localPosition = Vector3.zero;
								}
							}
							
                            //task map page scroll effect
                            if (DHMain.playerFunction != null && 
                                (mEnterFromTaskNavi == true) &&
                                (DHMain.playerFunction.m_autoNaviTaskType == DHTaskManager.DHTaskKind.eBranchTask))
                            {
                                // Same centring as the main task block, except that a screen
                                // height below 768 (other than the special sizes) keeps its own
                                // value: 720 gives destHeight 720 and half 360.
                                float posY         = pAtt.mButtonY;
                                float halfOfScreen = Screen.height / 2;
                                float destHeight   = Screen.height;
                                
                                if (Screen.height == 768 || Screen.height == 1536)
                                {
                                    destHeight = 768;
                                    halfOfScreen = destHeight / 2;
                                }
                                else if (Screen.height >= 768)
                                {
                                    destHeight = 640;
                                    halfOfScreen = destHeight / 2;
                                }
                                if (posY >=halfOfScreen)
                                {
                                    if (posY < mapHeight - halfOfScreen)
                                    {
                                        //object is center
                                        mapPage.mDragPanelCS.transform.localPosition 
                                            = new Vector3(mapPage.mDPOrgPos.x, mapPage.mDPOrgPos.y + (posY - halfOfScreen), mapPage.mDPOrgPos.z);				
                                        mapPage.mDragPanelCS.clipRange= new Vector4(mapPage.mDPClipRange.x, mapPage.mDPClipRange.y - (posY - halfOfScreen), mapPage.mDPClipRange.z, mapPage.mDPClipRange.w);
                                    }
                                    else
                                    {
                                        //object is bottom
                                        mapPage.mDragPanelCS.transform.localPosition 
                                            = new Vector3(mapPage.mDPOrgPos.x, mapPage.mDPOrgPos.y + (mapHeight - destHeight), mapPage.mDPOrgPos.z);				
                                        mapPage.mDragPanelCS.clipRange = new Vector4(mapPage.mDPClipRange.x, mapPage.mDPClipRange.y - (mapHeight - destHeight), mapPage.mDPClipRange.z, mapPage.mDPClipRange.w);
                                    }
                                }
                            }
						}
					}
				}
				else if (pAtt.mType.Equals("town"))
				{
					// && binds tighter than ||: an entry is shown if its id is 940200, or if its
					// id is at or below mStaOpenTown while mStaOpenTown is not 940200, or if all
					// entries are shown. With mStaOpenTown 0, only the 940200 entry appears.
					if (pAtt.mId == 940200 || (pAtt.mId <= mStaOpenTown && mStaOpenTown != 940200 || canShowAllInstance == true))
					{
						// Vertical offset for this town's task flags. It becomes 70 when the
						// player avatar stands here, which lifts the flags above it, and stays 0
						// otherwise.
						float         height        = 0f;
						
						//小图标
						GameObject instance =  (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/Instance/InstanceMapItem"));
						instance.transform.parent        = mapPage.mMapItemPanel.transform;
						instance.transform.localScale    = new Vector3(1, 1, 1);
						instance.transform.localPosition = new Vector3(0,0,-1);
                        	
						DHInstanceMapItem mapItem = instance.GetComponent<DHInstanceMapItem>();
						mapItem.SetInfo(pAtt, mapPage);
						
						// The town matching the current scene gets the player avatar.
						if (DHMain.m_currentSceneInfo.sceneId == pAtt.mId)
						{
							
							height = 70f;
							
							GameObject avatar  = DHMain.playerFunction.createAvatar(false, false);
							avatar.transform.parent        = instance.transform;
							
							// adjust_z lowers the avatar's y: by 14 for entry 940200 and by 45 for
							// any other town.
							float                adjust_z = 0f;
							
							if( pAtt.mId == 940200)
							{
								adjust_z = 14f;
							}
							else
							{
								adjust_z = 45f;
							}
							
							// For example, buttonX 600, buttonY 300 and adjust 45 give a local
							// position of (32, -345, -240).
							avatar.transform.localPosition = new Vector3(-568 + pAtt.mButtonX, -pAtt.mButtonY - adjust_z, -240);
                            avatar.transform.eulerAngles   = new Vector3(0, 130, 0);
                            avatar.transform.localScale    = new Vector3(70, 70, 70);
							
							// The root's orthographic size is set to the inverse of the avatar's
							// world x scale: a lossy scale of 0.5 passes 2.
							UIRoot        ui_root   = DHUIRootSingleton.instance.gameObject.GetComponent<UIRoot>();
							Vector3       ava_scale = avatar.transform.lossyScale;
							
							float         ava_scale_x = ava_scale.x;
							
							if( ui_root != null )
							{
								ui_root.setOrthographicSize(1f/ava_scale_x);		
							}
						}
						
						//分有无任务闪烁框的情况.
						
						//add task indicator 
						if (pAtt.mId == currMainMissionInstance)
						{
							mCurrentTaskMapItem = mapItem; 
							if(mCurrentMainTaskFlag == null)
							{
								mCurrentMainTaskFlag = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/Instance/InstanceTaskFlag"));
							}
							else
							{
								mCurrentMainTaskFlag.SetActive(true);
							}
							
							if(mCurrentMainTaskFlag != null)
							{
								InstanceMissionFlag flagScript   = mCurrentMainTaskFlag.GetComponent<InstanceMissionFlag>();
								if(flagScript != null)
								{
									// Town flags pass true as the second style argument, while
									// battle flags pass false.
									flagScript.setStyle(InstanceMissionFlag.Style.eMainTask, true);
								}
								
								
								mCurrentMainTaskFlag.transform.parent        = mapItem.mTitleBtnObj.transform;
								mCurrentMainTaskFlag.transform.localScale    = Vector3.one;
								// The flag is raised by height so it clears the avatar when one is
								// present.
								mCurrentMainTaskFlag.transform.localPosition = new Vector3(0, height, 0);
							}
						}
						
						if (pAtt.mId == currBranchMissionInstance)
						{
							if(mCurrentTaskMapItem == mapItem)
							{
								mCurrentBranchTaskFlag = mCurrentMainTaskFlag;
							}
							
							if(mCurrentBranchTaskFlag == null)
							{
								mCurrentBranchTaskFlag = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/Instance/InstanceBranchTaskFlag"));
							}
						    else
						    {
						        mCurrentBranchTaskFlag.SetActive(true);
						    }
							
							if(mCurrentBranchTaskFlag != null)
							{
								InstanceMissionFlag flagScript   = mCurrentBranchTaskFlag.GetComponent<InstanceMissionFlag>();
								
								if(mCurrentTaskMapItem == mapItem)
								{
									if(flagScript != null)
									{
										flagScript.setStyle(InstanceMissionFlag.Style.eBothTask, true);
									}
								}
								else
								{
								    if(flagScript != null)
								    {
									    flagScript.setStyle(InstanceMissionFlag.Style.eBranchTask, true);
								    }
                                    mCurrentBranchTaskFlag.transform.parent        = mapItem.mTitleBtnObj.transform;
                                    mCurrentBranchTaskFlag.transform.localScale    = Vector3.one;
                                    mCurrentBranchTaskFlag.transform.localPosition = new Vector3(0, height, 0);
								}
							}
						}
					}
				}
			}   
		}
		
		// The one-shot navigation flag is cleared, so the next build uses the default scrolling
		// rule.
		mEnterFromTaskNavi = false;
	}
	
	private void BattleModeGoback()
    {
	    // Wired to the battle mode close button. It hides the panel and leaves the tutorial tips
	    // for that panel.
	    m_battleModePanel.SetActive(false);
        
        DHTutorialTipsManager.exit();
    }
    
    private void WindowGoback()
    {
		// Wired to the map close button. It destroys the window and returns the bag state to the
		// hall.
		CloseWorldMapWindow();

		HallWindowMain.m_staBagInWitchWindow   = HallWindowMain.E_BagWindow.HALL;
        
    }
    
    public void  EnterSelectedPanel(int instanceIndex)
    {
        if(mStaInstanceMapWindowSelf != null )
        {
            // Prepares scene and map id 2 before showing the selected panel. Nothing happens while
            // no window is registered.
            DHMain.m_prepareSceneInfo.sceneId      = 2;
            DHMain.m_prepareSceneInfo.mapId        = 2;
            mStaInstanceMapWindowSelf.m_seletedPanel.SetActive(true);
        }
		
    }
    
    private void EnterStage()
    {
		// Nothing happens for a stage id of 0, which is what the EnterSecondGate path sets.
		if(m_currStageId > 0)
		{
			DHInstanceUtils.EnterStage(m_currStageId);
		}
    }
    
    
    public static void  ExitSeletedPanel()
    {
		if(mStaInstanceMapWindowSelf != null)
        {
			mStaInstanceMapWindowSelf.m_seletedPanel.SetActive(false);
        }
    }
    
    private int                 FindMaxDifficultyByMapItem(DHInstanceMapItem mapItem)
    {
        // Starts at 1 and keeps the highest difficulty above the default whose opening scene maps
        // to an instance id at or above this item's id. If entries 2 and 3 open at instances 500
        // and 300, an item with id 400 gets 2; 1 is returned when none qualify.
        int maxDifficulty = 1;
        for(int i = 0; i< mStaDifficultyInfoList.Count; i++)
        {
            DifficultyInfo info = mStaDifficultyInfoList[i];
            if(info.difficulty > DHInstanceUtils.DEFAULT_DIFFICULTY && maxDifficulty < info.difficulty &&
                mapItem.mInstanceInfo.mId <=  mStaInstanceXmlParser.FindInstanceId(info.openInstance))
            {
                maxDifficulty = info.difficulty;
            }
        }
        return maxDifficulty;
    }
    
    private void              SetDifficulty(DHInstanceMapItem mapItem)
    {
        // Selectors and task flags from the previous selection are destroyed first, so the panel
        // holds only this item's set.
        foreach(GameObject diff in mDifficultyItemList)
        {
            GameObject.Destroy(diff);
        }
        mDifficultyItemList.Clear();
        
        {
            if(mMainTaskDifficultyFlag != null)
            {
                GameObject.Destroy(mMainTaskDifficultyFlag);
            }
            mMainTaskDifficultyFlag = null;
            
            if(mBrachTaskDifficultyFlag != null)
            {
                GameObject.Destroy(mBrachTaskDifficultyFlag);
            }
            mBrachTaskDifficultyFlag = null;
        }
        
        // Falls back to the default difficulty unless a selector below picks another one.
        DHInstanceUtils.mStaCurrDifficulty = DHInstanceUtils.DEFAULT_DIFFICULTY;
        
        if(mStaDifficultyInfoList != null && mStaDifficultyInfoList.Count > 1)
        {
            int maxDifficulty = FindMaxDifficultyByMapItem(mapItem);                  
            
            // Subtracting 1 turns a task's difficulty into the loop position i it is compared
            // with.
            int mTaskDifficulty = DHTaskManager.getTaskDifficulty(DHTaskManager.DHTaskKind.eMainTask)-1;
            int bTaskDifficulty  = DHTaskManager.getTaskDifficulty(DHTaskManager.DHTaskKind.eBranchTask)-1;
            
            // Selectors are built only when the item allows a difficulty above the default.
            // Otherwise the description and button sets go back to the origin.
            if(maxDifficulty > DHInstanceUtils.DEFAULT_DIFFICULTY)
            {
                bool mMainTaskDifficultiesce=false;
                bool bMainTaskDifficultiesce=false;
                int  currInitialDifficultyIndex=0;
                
                DHBattleModePanel script = m_battleModePanel.GetComponent<DHBattleModePanel>();
                // The description moves down 20 to make room for the selector row.
                script.mDescSet.transform.localPosition = new Vector3(0,-20,0);
                
                if(mMainTaskDifficultyFlag != null)
                    mMainTaskDifficultyFlag.SetActive(false);
                if(mBrachTaskDifficultyFlag != null)
                    mBrachTaskDifficultyFlag.SetActive(false);

                //添加任务标志
                List<UICheckbox> checkboxList = new List<UICheckbox>();

                // Item i shows difficulty i + DEFAULT_DIFFICULTY and is placed at x = 60 + 180 *
                // i, so i = 0 sits at 60 and i = 1 at 240.
                for(int i = DHInstanceUtils.DEFAULT_DIFFICULTY-1; i < maxDifficulty; i++)
                {
                    GameObject       diff        = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/Instance/DifficultyItem"));
                    if(diff != null)
                    {
                        diff.name                 = "Difficulty" + i;
                        diff.transform.parent     = m_difficultyOfBattleModePanel.transform;
                        DHInstanceDifficultyItem diffItem = diff.GetComponent<DHInstanceDifficultyItem>();
                        diffItem.mDifficulty      = i+DHInstanceUtils.DEFAULT_DIFFICULTY;
                        // Background and highlight sprite names are built from the difficulty
                        // number.
                        diffItem.mBgSprite.spriteName  = string.Format("difficulty_{0}_bg",diffItem.mDifficulty);
                        diffItem.mCheckSprite.spriteName  = string.Format("difficulty_{0}_hilited",diffItem.mDifficulty);
                        diff.transform.localPosition = new Vector3( 60+i * 180f, 65f, -4f); 
                        diff.transform.localScale = new Vector3(1f, 1f, 1f); 
                        
                        UICheckbox checkBox = (UICheckbox)diff.GetComponent("UICheckbox");
                        // The checkbox is added even when it is null, so list positions follow
                        // loop order.
                        checkboxList.Add(checkBox);
                        if(checkBox != null)
                        {
                            // A shared radio root lets only one difficulty be checked at a time.
                            checkBox.radioButtonRoot = m_difficultyOfBattleModePanel.transform;
                            UILabel diffLabel = checkBox.GetComponentInChildren<UILabel>();
                            // The last selector becomes the default choice only if no task flag
                            // matched at an earlier position. A task match at that same last
                            // position overrides this in the block below.
                            if(i == maxDifficulty-1 && mMainTaskDifficultiesce == false && bMainTaskDifficultiesce == false)
                            {
                                DHInstanceUtils.mStaCurrDifficulty = maxDifficulty;
                                currInitialDifficultyIndex = i;
                            }

                            if(diffLabel != null)
                            {
                                // A colour prefix is used when the table has an entry for this
                                // position. "[-]" ends NGUI colour markup.
                                if(i < DHMacro.DIFFICULTY_SHOW_COLOR.Length)
                                {
                                    diffLabel.text = DHMacro.DIFFICULTY_SHOW_COLOR[i] + Localization.GetValue("DIFFICULTY_"+(i+DHInstanceUtils.DEFAULT_DIFFICULTY)) +"[-]";
                                }
                                else
                                {
                                    diffLabel.text = Localization.GetValue("DIFFICULTY_"+(i+DHInstanceUtils.DEFAULT_DIFFICULTY));
                                }
                            }
                        
                            // The else below means the main task wins when both tasks point at the
                            // same position.
                            if(mTaskDifficulty == i && mapItem.mInstanceInfo.mId == currMainMissionInstance)
                            {
                                if(mMainTaskDifficultyFlag == null)
                                {
                                    mMainTaskDifficultyFlag  = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/Instance/InstanceTaskFlag"));
                                }
                                else
                                {
                                    mMainTaskDifficultyFlag.SetActive(true);
                                }
                                
                                if(mMainTaskDifficultyFlag != null)
                                {
                                    InstanceMissionFlag flagScript   = mMainTaskDifficultyFlag.GetComponent<InstanceMissionFlag>();
                                    if(flagScript != null)
                                    {
                                        flagScript.setStyle(InstanceMissionFlag.Style.eMainTaskDifficulty, false);
                                    }
                                    
                                    
                                    mMainTaskDifficultyFlag.transform.parent        = diff.transform;
                                    mMainTaskDifficultyFlag.transform.localScale    = Vector3.one;
                                    if(diff.transform.localPosition.y > 0)
                                        mMainTaskDifficultyFlag.transform.localPosition = new Vector3(0, -90, 0);
                                    else    mMainTaskDifficultyFlag.transform.localPosition = new Vector3(0, -90, 0);
                                }
                                
                                mMainTaskDifficultiesce = true;
                                // The main task's difficulty becomes the initial selection and the
                                // current difficulty.
                                currInitialDifficultyIndex = i;
                                DHInstanceUtils.mStaCurrDifficulty = i+ DHInstanceUtils.DEFAULT_DIFFICULTY;
                            }
                            else if(bTaskDifficulty == i &&mapItem.mInstanceInfo.mId == currBranchMissionInstance)
                            {
                                if(mBrachTaskDifficultyFlag == null)
                                {
                                    mBrachTaskDifficultyFlag  = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/Instance/InstanceBranchTaskFlag"));
                                }
                                else
                                {
                                    mBrachTaskDifficultyFlag.SetActive(true);
                                }
                                
                                if(mBrachTaskDifficultyFlag != null)
                                {
                                    InstanceMissionFlag flagScript   = mBrachTaskDifficultyFlag.GetComponent<InstanceMissionFlag>();
                                    if(flagScript != null)
                                    {
                                        flagScript.setStyle(InstanceMissionFlag.Style.eBranchTaskDifficulty, false);
                                    }
                                    
                                    
                                    mBrachTaskDifficultyFlag.transform.parent        = diff.transform;
                                    mBrachTaskDifficultyFlag.transform.localScale    = Vector3.one;
                                    if(diff.transform.localPosition.y > 0)
                                        mBrachTaskDifficultyFlag.transform.localPosition = new Vector3(0, -90, 0);
                                    else    
                                        mBrachTaskDifficultyFlag.transform.localPosition = new Vector3(0, -90, 0);
                                }
                                
                                // The branch task sets the selection only when the main task has
                                // not already set it.
                                bMainTaskDifficultiesce = true;
                                if(mMainTaskDifficultiesce == false)
                                {
                                    currInitialDifficultyIndex = i;
                                    DHInstanceUtils.mStaCurrDifficulty = i+ DHInstanceUtils.DEFAULT_DIFFICULTY;
                                }
                            }
                        }
                        mDifficultyItemList.Add(diff);
                    }
                } 
                // The chosen checkbox is ticked only when its index is within the list and it is
                // not null.
                if(currInitialDifficultyIndex < checkboxList.Count && checkboxList[currInitialDifficultyIndex] != null)
                {
                    checkboxList[currInitialDifficultyIndex].isChecked = true;
                }                               
            }
            else
            {
                // No higher difficulty is available, so the panel keeps its unshifted layout.
                DHBattleModePanel script = m_battleModePanel.GetComponent<DHBattleModePanel>();
                script.mDescSet.transform.localPosition = new Vector3(0,0,0);
                script.mBtnSet.transform.localPosition = new Vector3(0,0,0);
            }
        }
        else
        {
            DHBattleModePanel script = m_battleModePanel.GetComponent<DHBattleModePanel>();
            script.mDescSet.transform.localPosition = new Vector3(0,0,0);
            script.mBtnSet.transform.localPosition = new Vector3(0,0,0);
        }
        
    }

	private void _EnterBattleModepanel(int stageId = 0)
	{
		// Defaults to 0 when reached through EnterSecondGate.
		m_currStageId = stageId;
		m_battleModePanel.SetActive(true);
		
        //挑选关卡出来的菜单,根据关卡的级别,显示多个难度等级,显示多个难度等级由文件控制
        SetDifficulty(mStaCurrSelectedInstance);
        
		DHBattleModePanel       script = m_battleModePanel.GetComponent<DHBattleModePanel>();
		// mStaCurrSelectedInstance must be non-null here, because the title is read from it
		// without a check.
		script.mTitleLabel.text = mStaCurrSelectedInstance.mInstanceInfo.mTitle;
		
		script.UpdateApAndDroppingDesc();
		
		// Shows the map mode tutorial tips. BattleModeGoback exits them.
		DHTutorialTipsManager.intoWindow(DHTutorialTipsManager.TType.MapMode);
	}
	
	private void _EnterSecondGate(BattleSenceInfo pInfo)
	{
		if(null == pInfo)
		{
			return ;
		}
		
		// A reply with no message, or with the code noted below, continues. Any other code shows
		// its localized text in a fade-out popup and stops.
		if(null != pInfo.msg &&
			pInfo.msg.code != 267) //EC_MAP_PLAYER_IS_NOT_IN_MAINCITY
		{
			DHUtils.CreateFadeOutPopupWindow(Localization.GetValue(pInfo.msg.code.ToString()));
			return;
		}
		
		mCurrSenceInfo      = pInfo;
		// Opens the battle mode panel with stage id 0, so EnterStage stays inactive on this path.
		_EnterBattleModepanel();
	}
	
	public static void EnterSecondGate(BattleSenceInfo pInfo)
	{
		// The static wrappers do nothing when no map window is registered.
		if(null != mStaInstanceMapWindowSelf)
		{
			mStaInstanceMapWindowSelf._EnterSecondGate(pInfo);
		}
	}
	
	public static void EnterBattleModepanel(int stageId)
	{
		if(mStaInstanceMapWindowSelf != null)
		{
			mStaInstanceMapWindowSelf._EnterBattleModepanel(stageId);
		}
	}
	
	// Lord information inside Instance Map
	public BattleWorldRatingInfo.LordInfo        GetLordInfoById(int id)
	{
		// Returns the first non-null lord whose gateId matches, or null when there is none or no
		// world info exists.
		if(null != mWorldInfo &&
			null != mWorldInfo.lordInfo)
		{
			foreach(BattleWorldRatingInfo.LordInfo lord in mWorldInfo.lordInfo)
			{
				if(null != lord && lord.gateId == id)
				{
					return     lord;
				}
			}
		}
		return null;
	}
	
	// Scene information inside Instance Map
	public BattleWorldRatingInfo.SenceInfo        GetSenceInfoById(int id)
	{
		// Same first-match search over the scene list, by gateId.
		if(null != mWorldInfo &&
			null != mWorldInfo.senceInfo)
		{
			foreach(BattleWorldRatingInfo.SenceInfo sence in mWorldInfo.senceInfo)
			{
				if(null != sence && sence.gateId == id)
				{
					return sence;
				}
			}
		}
		return null;
	}

    public static void changeDifficulty()
    {
        // Called when the difficulty changes, so the cost and drop description matches the new
        // selection.
        if (mStaInstanceMapWindowSelf != null)
        {
            DHBattleModePanel script = mStaInstanceMapWindowSelf.m_battleModePanel.GetComponent<DHBattleModePanel>();
            if(script != null)
            {
                script.UpdateApAndDroppingDesc(); 
            }
        }

    }

	public static void ExitBattleModepanel()
	{
		if(mStaInstanceMapWindowSelf != null)
		{
			mStaInstanceMapWindowSelf.m_battleModePanel.SetActive(false);
		}
	}
	
	//===========================================================================================================	
	private void EnterStageSelectPanel(DHInstanceUtils.InstanceMode mode)
	{
		// The mode is stored statically before DisplayPanel runs, so the stage panel can read it.
		DHInstanceUtils.mCurrStageSelectedMode      = mode;
		mStagePanel.SetActive(true);
		DHSingleModeStagePanel       script         = mStagePanel.GetComponent<DHSingleModeStagePanel>();
		script.DisplayPanel();
	}
	
	private void EnterSingleModeStagePanel()
	{
		EnterStageSelectPanel(DHInstanceUtils.InstanceMode.E_SINGLE_PLAY);
	}

	public void EnterNewPartyStagePanel()
	{
		EnterStageSelectPanel(DHInstanceUtils.InstanceMode.E_NEW_PARTY);
	}
	
	private void ExitSingleModeStagePanel()
	{
		mStagePanel.SetActive(false);
	}

	//===========================================================================================================
    public void                 SetModePanelBtnUsable(bool usable)
    {
        // Enables or disables the three battle mode buttons together.
        DHUtils.SetUIButtonUsable(m_singleModeBtn, usable);
        DHUtils.SetUIButtonUsable(m_randModeBtn, usable);
        DHUtils.SetUIButtonUsable(m_friendModeBtn, usable);
    }

	public void                 SetAllButtonsUsable(bool usable)
	{
		// Covers every active button under the root transform, including ones outside this window.
		UIButton[] buttons = transform.root.GetComponentsInChildren<UIButton>();

		foreach(UIButton b in buttons)
		{
			b.isEnabled = usable;
		}
	}

	private void netWorkMsgProc(MsgNode node)
    {
		// Only the two commands below are handled. Any other message type passes through
		// unchanged.
		MsgNode.E_CMD cmd = (MsgNode.E_CMD)node.msgType;
		switch(cmd)
		{
		case MsgNode.E_CMD.E_LC_MSG_BATTLE_PREPARE_TO_BATTLE:
		   	// The battle switch uses scene and map id 2, the same values EnterSelectedPanel
		   	// prepares.
		   	DHMain.switchToBattle(2, 2);
		    break;
		case MsgNode.E_CMD.E_LC_MSG_BATTLE_RSP_FOR_GET_PARTY_INFO:
		    // The waiting window is closed before the reply is read. A portal enters it at the
		    // current difficulty; otherwise a prompt offers to create a new party through
		    // EnterNewPartyStagePanel.
		    DHUtils.CloseHalfWaitingWindow();
		    BattleRspForGetPartyInfo protoRsp = new BattleRspForGetPartyInfo();
		    DHAppManager.ProtoBufDeserialize<BattleRspForGetPartyInfo>(protoRsp, node.msg);
		    if(protoRsp.portal != null)
			{
				DHPortal.enterVirtualPortal(protoRsp.portal, DHInstanceUtils.mStaCurrDifficulty);
			}
			else
			{
				DHUtils.OpenQueryCheckBoxWindow(EnterNewPartyStagePanel, null, null, Localization.GetValue("TIP"), 
			                                Localization.GetValue("PARTY_NOT_FOUND_TIP"), false, false,
			                                true, Localization.GetValue("NEW_CREATE"));
			}
			break;
		}
	}
		
	private void OnDestroy()
	{
	    // The self reference is cleared here as well as in OnDisable, and the static asset caches
	    // are released when the window is destroyed.
	    mStaInstanceMapWindowSelf       = null;
	    ClearAllBundle();
	}
	
	/**Events***************************************************************************************/
	public void EnterPrevPage()
	{
		// Only the static index changes, and it never drops below 0.
		if(mStaCurrIndex == 0)
			return;
		
		mStaCurrIndex--;
	}

	public void EnterNextPage()
	{
		// The index never goes past the last page reported by the parser.
		if( mStaCurrIndex == mStaInstanceXmlParser.mMaxPage-1 )
			return;
			
		mStaCurrIndex++;	
	}
    
    private void OnLevelWasLoaded(int level) 
    {
        // Cached map backgrounds are released whenever a level finishes loading.
        DHInstanceMapPage.clearMapBackGroundAssets();
    }
    
    public static bool  NeedToUpdateIMapRes(int stageId)
    {
        int mapId = stageId;
        
        // Every stage id from 970601 to 970800 shares the update version of 970601: 970650 is
        // looked up as 970601.
        if (stageId >= 970601 && stageId <= 970800)
        {
            mapId = 970601;
        }
        string updateVer = mStaInstanceXmlParser.FindInstanceUpdateVer(mapId);
        // An update is needed only when a version exists, the local resource version converts to a
        // lower float, and the map item check also agrees.
        if (!string.IsNullOrEmpty(updateVer) && 
            DHUtils.ConvertVerToFloat(DHAppManager.mStaIMapResourceVer) < DHUtils.ConvertVerToFloat(updateVer) &&
            DHInstanceMapItem.NeedToUpdateMapRes(updateVer))
        {
            return true;
        }
        return false;
    }

    public static string GetUpdateIMapResVerByStageId(int stageId)
    {
        // Unlike NeedToUpdateIMapRes, this looks the stage id up directly, with no range mapping.
        return mStaInstanceXmlParser.FindInstanceUpdateVer(stageId);
    }

    public static void initGlobalStatus()
    {
        // Resets page, progress, mission and difficulty state. The parser, selected instance and
        // jump target keep their values.
        mStaCurrIndex = 0;
        mStaOpenStage.Clear();
        mStaOpenTown = 0;
        mStaCurrMainMissionSceneId=0;
        mStaCurrBranchMissionSceneId = 0;
        mEnterFromTaskNavi = false;
        mStaDifficultyInfoList.Clear();
    }
}

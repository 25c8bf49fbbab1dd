/*
 * Builds the stage selection panel for the instance currently chosen on the map window.
 * DisplayPanel totals stars and times for the current difficulty, places one StageItem prefab per
 * stage on a three-by-three grid, and sets each item's cover, title, best record, lock state and
 * task highlights. Cover atlases come from asset bundles held in static dictionaries keyed by
 * bundle index, which outlive the panel until ClearAtlasBundle unloads them. DHStageInfo is the
 * per-stage record the world-map parser fills.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;

public class DHStageInfo{
	public int mId = 0;
	public int mMapId = 0;
	public string mTitle = string.Empty;
	public string mDesc = string.Empty;
	public string mCoverSprite = string.Empty;
};

public class DHSingleModeStagePanel : MonoBehaviour
{
	//UIWindow
	public GameObject mCloseBtnObj = null;
	public GameObject mDragPanel;
	public UILabel mInstanceTitleLabel;
	public UILabel mTotalStarsLabel;
	public UILabel mTotalTimesLabel;
	private ArrayList mStageItemObjList = new ArrayList();

	/// <summary>
	/// Set in Start and cleared in OnDestroy, so it is null before the first Start.
	/// </summary>
	public static DHSingleModeStagePanel mSelf = null;

	void Start()
	{
		DHUtils.SetUIButtonMessageCB(gameObject, mCloseBtnObj, "Goback");
		DHUtils.SetButtonSoundName(mCloseBtnObj, "click2");

		DHSingleModeStagePanel.mSelf = this;

		// Removing the UIGrid leaves item placement to the fixed positions DisplayPanel sets.
		UIGrid unityGrid = mDragPanel.GetComponent<UIGrid>();
		GameObject.Destroy(unityGrid);
	}

	void OnDestroy()
	{
		mSelf = null;
	}

	public void DisplayPanel()
	{
		int rateTimes, lastSeconds;
		Cmd.BattleSenceInfo senceInfo = InstanceMapWindowMain.mStaInstanceMapWindowSelf.mCurrSenceInfo;
		// Zero-based difficulty, used as an index into mStaOpenStage.
		int diff = DHInstanceUtils.mStaCurrDifficulty - 1;
		int starsCount = 0, timesCount = 0;
		if (senceInfo != null && senceInfo.gateInfos != null)
		{
			foreach (Cmd.BattleSenceInfo.GateInfo gi_ in senceInfo.gateInfos)
			{
				if (gi_ != null && gi_.difficulty == DHInstanceUtils.mStaCurrDifficulty)
				{
					if (gi_.starGot != null)
					{
						foreach (int star in gi_.starGot)
						{
							// Only entries equal to 1 count as earned stars.
							if (star == 1) ++starsCount;
						}
					}
					timesCount += gi_.times;
				}
			}
		}

		// The total is split by 60, e.g. 185 gives 3 and 5.
		rateTimes = timesCount / 60;
		lastSeconds = timesCount - rateTimes * 60;
		mTotalStarsLabel.text = starsCount.ToString();
		mTotalTimesLabel.text = string.Format(Localization.GetValue("RATING_TOTAL_TIMES"), rateTimes, lastSeconds);
		mInstanceTitleLabel.text = InstanceMapWindowMain.mStaCurrSelectedInstance.mInstanceInfo.mTitle;

		// Items from an earlier call are destroyed before new ones are made.
		DHUtils.DestroyGameObjects(mStageItemObjList);
		
		int index = 0;
		int offset = 0;
		int itemOffset = 98;

		int windowWidth = 960;
		int winHeight = 640 - offset;
		// Screen width scaled to a 640-unit height, e.g. 1136 for a 1136x640 screen.
		windowWidth = (int)(Screen.width * (640f / Screen.height));

		// With width 1136, dv = (1136 - 588) / 4 = 137, so columns sit 196 + 137 = 333 units
		// apart; rows are 180 apart.
		int dv = (windowWidth - itemOffset*6)/4;

		int itemXOffset = itemOffset*2 + dv;
		int itemYOffset = 180;
		
		foreach( DHStageInfo stinfo in InstanceMapWindowMain.mStaCurrSelectedInstance.mInstanceInfo.mStageList )
		{
		    GameObject itemObj = (GameObject)GameObject.Instantiate( Resources.Load("Prefabs/Instance/StageItem") );
			itemObj.name = "Stage" + index++;
			itemObj.transform.parent = this.mDragPanel.transform;

			// index was already incremented when naming, so the first stage takes case 1; a tenth
			// or later stage falls to default and keeps the prefab's position.
			switch (index) 
			{
			case 1:
				itemObj.transform.localPosition = new Vector3(-itemXOffset,itemYOffset,0);
				break;
			case 2:
				itemObj.transform.localPosition = new Vector3(0,itemYOffset,0);
				break;
			case 3:
				itemObj.transform.localPosition = new Vector3(itemXOffset,itemYOffset,0);
				break;
			case 4:
				itemObj.transform.localPosition = new Vector3(-itemXOffset,0,0);
				break;
			case 5:
				itemObj.transform.localPosition = new Vector3(0,0,0);
				break;
			case 6:
				itemObj.transform.localPosition = new Vector3(itemXOffset,0,0);
				break;
			case 7:
				itemObj.transform.localPosition = new Vector3(-itemXOffset,-itemYOffset,0);
				break;
			case 8:
				itemObj.transform.localPosition = new Vector3(0,-itemYOffset,0);
				break;
			case 9:
				itemObj.transform.localPosition = new Vector3(itemXOffset,-itemYOffset,0);
				break;
			default:
				break;
			}

			itemObj.transform.localScale = new Vector3(1,1,1);
			
			int atlasMapId = 0;
			int atlasInstId = InstanceMapWindowMain.mStaCurrSelectedInstance.mInstanceInfo.mId;
			// A numeric cover sprite is used as the sprite id itself, and atlasInstId -1 makes the
			// bundle index come from that number; otherwise the id is built from relation numbers,
			// e.g. mMapId 5 and mMapPackId 3 give 92003005.
			if (!string.IsNullOrEmpty(stinfo.mCoverSprite))
			{
				if (!int.TryParse(stinfo.mCoverSprite, out atlasMapId))
				{
					atlasMapId = stinfo.mMapId + InstanceMapWindowMain.mStaCurrSelectedInstance.mInstanceInfo.mMapPackId * 1000 + 92000000;
				}
				else
				{
					atlasInstId = -1;
				}
			}
			else
			{
				atlasMapId = stinfo.mMapId + InstanceMapWindowMain.mStaCurrSelectedInstance.mInstanceInfo.mMapPackId * 1000 + 92000000;
			}
			
			DHInstanceStageItem sti = itemObj.GetComponent<DHInstanceStageItem>();
			sti.mStageId = stinfo.mId;
			sti.mTitleLabel.text = stinfo.mTitle;
			sti.mDescLabel.text = stinfo.mDesc;

			sti.mCoverSprte.atlas = getAtlasFromBundle(atlasMapId, atlasInstId);
			sti.mCoverSprte.spriteName = atlasMapId.ToString();

			// For stage id 940305, 305 / 100 = 3 and the last digit is 5, giving the prefix [3-5];
			// a last digit of 9 marks a boss stage.
			int chapterId = sti.mStageId % 1000 / 100;
		    int stageId = sti.mStageId % 10;
		    sti.mTitleLabel.text = string.Format("[{0}-{1}]{2}", chapterId, stageId, sti.mTitleLabel.text);
		    sti.ShowBossMark(stageId == 9);
			
			mStageItemObjList.Add(itemObj);
			
			Cmd.BattleSenceInfo.GateInfo gi = null;
			if (senceInfo != null && senceInfo.gateInfos != null)
			{
				// The first gate record at the current difficulty with this stage's id supplies
				// the time and stars.
				foreach (Cmd.BattleSenceInfo.GateInfo gi_ in senceInfo.gateInfos)
				{
					if (gi_ != null && gi_.difficulty == DHInstanceUtils.mStaCurrDifficulty && gi_.gateId == stinfo.mId)
					{
						gi = gi_;
						break;
					}
				}
			}
			
			if (gi != null)
			{
				// Shown as two two-digit parts, e.g. 125 becomes 02:05.
				int hours = (int)(gi.times / 60);
				int mins = gi.times - 60 * hours;
				sti.mTimeLabel.text = string.Format("{0:00}:{1:00}", hours, mins);
				sti.mTimeBgSprite.enabled = true;
				sti.SetStars(gi.starGot);
			}
			else
			{
				sti.mTimeLabel.text = string.Empty;
				sti.mTimeBgSprite.enabled = false;
				sti.SetStars(null);
			}

			// Locked when there is no open-stage entry for this difficulty or the stage id is
			// beyond the highest open one.
			if (diff >= InstanceMapWindowMain.mStaOpenStage.Count || stinfo.mId > InstanceMapWindowMain.mStaOpenStage[diff])
			{
				sti.mIsLock = true;
				sti.ShowLockMask(true);
			}

			if (sti.mIsLock)
			{
				// Colour tags: grey for a locked stage, magenta for an unlocked boss stage.
				sti.mTitleLabel.text = "[A8A8A8]" + sti.mTitleLabel.text;
			}
			else
			{
				if (stageId == 9)
				{
					sti.mTitleLabel.text = "[ff00ff]" + sti.mTitleLabel.text;
				}
			}

			int tsk_stageId = DHTaskManager.getTaskTargetScene(DHTaskManager.DHTaskKind.eMainTask);
			int tsk_difficulty = DHTaskManager.getTaskDifficulty(DHTaskManager.DHTaskKind.eMainTask);
			if ( DHInstanceUtils.mStaCurrDifficulty == tsk_difficulty  )
			{
				// A target id ending in 10 highlights the stage one below it, e.g. target 940310
				// highlights 940309.
				if( tsk_stageId == stinfo.mId 
				   || ( tsk_stageId.ToString().EndsWith("10") && ( tsk_stageId - stinfo.mId ) == 1 ) ) {
					GameObject hintObj = (GameObject)GameObject.Instantiate( Resources.Load("Prefabs/Instance/StageHilitedHints") );
					
					if (hintObj != null)
					{
						hintObj.transform.parent = itemObj.transform;
						hintObj.transform.localPosition = new Vector3(0,0,0);
						hintObj.transform.localScale = Vector3.one;

						// The highlighted main-task stage shows the lock mask only when it is locked.
						sti.ShowLockMask(sti.mIsLock);
					}
				}
			}

			int br_stageId = DHTaskManager.getTaskTargetScene(DHTaskManager.DHTaskKind.eBranchTask);
			int br_difficulty = DHTaskManager.getTaskDifficulty(DHTaskManager.DHTaskKind.eBranchTask);
			// Branch tasks use the blue hint and leave the lock mask unchanged.
			if ( DHInstanceUtils.mStaCurrDifficulty == br_difficulty )
			{
				if( br_stageId == stinfo.mId
				   || ( br_stageId.ToString().EndsWith("10") && ( br_stageId - stinfo.mId ) == 1 ) ) {
					GameObject hintObj = (GameObject)GameObject.Instantiate( Resources.Load("Prefabs/Instance/StageHilitedHintsBlue") );
					
					if (hintObj != null)
					{
						hintObj.transform.parent = itemObj.transform;
						hintObj.transform.localPosition = new Vector3(0,0,0);
						hintObj.transform.localScale = Vector3.one;
					}
				}
			}
			
		} // foreach
	}
	
	void Update()
	{

	}
	
	void Goback( )
	{
		this.gameObject.SetActive(false);
	}

	public GameObject GetStageByIndex(int index)
	{
		// Returns null when index is at or past the item count.
		if (index < mStageItemObjList.Count)
		{
			return mStageItemObjList[index] as GameObject;
		}
		return null;
	}

	public GameObject GetStageByID(int id)
	{
		// Linear search over the items from the last DisplayPanel call; null when none has this
		// id.
		for (int i = 0; i < mStageItemObjList.Count; ++i )
		{
			DHInstanceStageItem sti = (mStageItemObjList[i] as GameObject).GetComponent<DHInstanceStageItem>();
			if (sti.mStageId == id)
			{
				return mStageItemObjList[i] as GameObject;
			}
		}
		return null;
	}

	/// <summary>
	/// Static caches keyed by bundle index, shared across panel instances.
	/// </summary>
	private static Dictionary<int, UIAtlas> mCurrCoverAtlas = new Dictionary<int, UIAtlas>();
	private static Dictionary<int, AssetBundle> mCurrCoverBundle = new Dictionary<int, AssetBundle>();
	private static string mBundleName = string.Empty;
	
	private static UIAtlas getAtlasFromBundle(int mapId, int stageId)
	{
		// Every three instance numbers share a bundle: instance 940300 gives (3 - 1) / 3 = 0 and
		// 940700 gives (7 - 1) / 3 = 2.
		int bundleIndex = (stageId % 10000 / 100 - 1) / 3;

		// A second argument of zero or below derives the index from the map id instead.
		if (stageId <= 0)
		{
			bundleIndex = (mapId % 10000 / 100 - 1) / 3;
		}

		if (mCurrCoverAtlas.ContainsKey(bundleIndex))
		{
			return mCurrCoverAtlas[bundleIndex];
		}

		// A bundle whose atlas was not found earlier is reused and loaded from again, since only
		// non-null atlases are cached.
		if (mCurrCoverBundle.ContainsKey(bundleIndex))
		{
			UIAtlas result = null;
			GameObject obj = null;
			if (mCurrCoverBundle[bundleIndex] != null)
			{
				obj = mCurrCoverBundle[bundleIndex].Load(bundleIndex.ToString(), typeof(GameObject)) as GameObject;
			}
			if (obj != null)
			{
				result = obj.GetComponent<UIAtlas>();
			}
			if (result != null)
			{
				mCurrCoverAtlas.Add(bundleIndex, result);
			}
			return result;
		}

		string bundleName = bundleIndex.ToString();
		// Same data-path fallback as the world-map XML; the atlas is loaded as an asset named by
		// the bundle index.
		string fileName = DHMacro.dataPath + "/Maps/cover/" + bundleName + ".assetbundle";
		if (!File.Exists(fileName))
		{
			fileName = Application.dataPath + "/Maps/cover/" + bundleName + ".assetbundle";
		}
		AssetBundle bundle = AssetBundle.CreateFromFile(fileName);

		if (bundle != null)
		{
			mCurrCoverBundle.Add(bundleIndex, bundle);

			UIAtlas result = null;
			GameObject obj = (GameObject)bundle.Load(bundleIndex.ToString(), typeof(GameObject));
			if (obj != null)
			{
				result = obj.GetComponent<UIAtlas>();
			}
			if (result != null)
			{
				mCurrCoverAtlas.Add(bundleIndex, result);
			}
			return result;
		}
		return null;
	}

	/// <summary>
	/// Unload(true) also unloads objects loaded from the bundles, so the cached atlases go with
	/// them; call it only when no stage item still shows a cover.
	/// </summary>
	public static void ClearAtlasBundle()
	{
		mCurrCoverAtlas.Clear();
		foreach (KeyValuePair<int, AssetBundle> pair_ in mCurrCoverBundle)
		{
			AssetBundle bundle_ = pair_.Value;
			if (bundle_ != null)
			{
				bundle_.Unload(true);
			}
		}
		mCurrCoverBundle.Clear();
	}
}

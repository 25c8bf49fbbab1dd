/*
 * Drives one entry button on the instance map. SetInfo places the button and road sprite, fills
 * the title, lord and star labels from the map window's rating data, and records the required
 * level. Start reads the mInstanceInfo that SetInfo stored to wire the button and load its icon
 * atlas. On a press, EnterInstance checks the player's level and the map resource version. It then
 * opens the update window, sends a scene request for a battle gate, or switches to or closes on a
 * town.
 */
using UnityEngine;
using System.Collections.Generic;
using Cmd;

/// <summary>
/// 副本入口类
/// </summary>
public class DHInstanceMapItem : MonoBehaviour
{
    public GameObject mTitleBtnObj;
    public UISprite mRoadSprite;
    public UILabel mTitleNameLabel;
    public UILabel mLordNameLabel;
    public UISprite mStarSprite;
    public UILabel mStarTotalLabel;
    public DHInstaceInfo mInstanceInfo;
    public UILabel mTipLabel;
    public UILabel mLevelLabel;
    public UISprite mLordNameBgSprite;

    private UIAtlas mIconAtlas;
    private string mIconAtlasName = string.Empty;
    /// <summary>
    /// The minimum player level for a battle gate; it stays 1 unless SetInfo finds a limitLevel.
    /// </summary>
    private int mLevel = 1;

    /// <summary>
    /// Bundles keyed by atlas name and shared by every item, so each icon bundle file is opened
    /// once until clearIconBundle unloads them.
    /// </summary>
    public static Dictionary<string, AssetBundle> mIconAtlasBundle = new Dictionary<string, AssetBundle>();
    /// <summary>
    /// Reuses a cached bundle or opens the named file, preferring DHMacro.dataPath and falling back
    /// to Application.dataPath; a bundle is cached only if it opened. The atlas prefab inside has
    /// the same name as the bundle, and mIconAtlas is left unchanged if anything is missing.
    /// </summary>
    private void setIconAtlas()
    {
        AssetBundle assetBundle = null;
        if (mIconAtlasBundle.ContainsKey(mIconAtlasName))
        {
            assetBundle = mIconAtlasBundle[mIconAtlasName];
        }
        else
        {
            string url = DHMacro.dataPath + "/Maps/icon/" + mIconAtlasName + ".assetbundle";
            if (!System.IO.File.Exists(url))
            {
                url = Application.dataPath + "/Maps/icon/" + mIconAtlasName + ".assetbundle";
            }
            assetBundle = AssetBundle.CreateFromFile(url);
            if (assetBundle != null)
            {
                mIconAtlasBundle.Add(mIconAtlasName, assetBundle);
            }
        }
        if (assetBundle != null)
        {
            GameObject prefab = (GameObject)assetBundle.Load(mIconAtlasName, typeof(GameObject));
            if (prefab != null)
            {
                mIconAtlas = prefab.GetComponent<UIAtlas>();
            }
        }
    }

    // Use this for initialization
    void Start()
    {
        DHUtils.SetUIButtonMessageCB(gameObject, mTitleBtnObj, "EnterInstance");
       
        // Button sprites come from the entry data: the background for normal and hover, the
        // foreground while pressed.
        UIImageButton imageBtn = mTitleBtnObj.GetComponent<UIImageButton>();
        if (mInstanceInfo != null)
        {
            imageBtn.normalSprite = mInstanceInfo.mButtonBg;
            imageBtn.hoverSprite = mInstanceInfo.mButtonBg;
            imageBtn.pressedSprite = mInstanceInfo.mButtonFg;

            mIconAtlasName = mInstanceInfo.mIconAtlas;
            setIconAtlas();
            UISprite sprite = mTitleBtnObj.GetComponentInChildren<UISprite>();
            sprite.atlas = mIconAtlas;
            sprite.spriteName = mInstanceInfo.mButtonBg;
            sprite.MakePixelPerfect();
        }

        // This requires mInstanceInfo to have been set by SetInfo before Start runs.
        mRoadSprite.spriteName = mInstanceInfo.mRoadSprite;
        mRoadSprite.MakePixelPerfect();
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Shows a waiting window, records this item as the selected instance, and asks the server for
    /// scene info using this entry's gate id.
    /// </summary>
    void EnterSecondGateReq()
    {
        DHUtils.OpenHalfWaitingWindow(null);

        InstanceMapWindowMain.mStaCurrSelectedInstance = this;

        BattleGetSenceInfo obj = new BattleGetSenceInfo();
        obj.gateId = mInstanceInfo.mId;
        DHMain.App. SendNetworkMsg<BattleGetSenceInfo>(MsgNode.E_CMD.battleGetSenceInfo, obj);
    }

    void EnterTown()
    {
        //与当前所处城镇不同时切换城镇，相同则直接关闭地图
        if (mInstanceInfo.mId != DHMain.m_currentSceneInfo.sceneId)
        {
            DHMain.switchToTown(mInstanceInfo.mId, 0);
        }
        else
        {
            InstanceMapWindowMain.CloseWorldMapWindow();
            HallWindowMain.m_staBagInWitchWindow = HallWindowMain.E_BagWindow.HALL;
        }
    }

    /// <summary>
    /// Returns true only for a non-empty version whose converted value is greater than the current
    /// map resource version, so an empty version never forces an update.
    /// </summary>
    public static bool NeedToUpdateMapRes(string ver)
    {
        float mapInfoVer = DHUtils.ConvertVerToFloat(ver);
        float currVer = DHUtils.ConvertVerToFloat(DHAppManager.mStaIMapResourceVer);
        if (!string.IsNullOrEmpty(ver) && mapInfoVer > currVer)
        {
            return true;
        }
        return false;
    }

    void EnterInstance()
    {
        // The level check is skipped when player function data is not loaded.
        if (DHMain.playerFunction != null && DHMain.playerFunction.lv < mLevel)
        {
            DHUtils.OpenPopupWindow(Localization.GetValue("INSTANCE_LEVEL_NOT_ENOUGH"), true);
            return;
        }
        
        DHScene.LevelName = mInstanceInfo.mTitle;
        DHSoundEffect.PlaySoundEffectClip(DHScripts.DHSoundClipType.eClick1);
        // Both kinds check the resource version first. Only when it is current does a battle gate
        // request its scene or another kind enter its town.
        if (mInstanceInfo.mType.Equals("battle"))
        {
            if (NeedToUpdateMapRes(mInstanceInfo.mUpdateVer))
            {
                DHInstanceUtils.OpenInstanceMapUpdateWindow(null, null, mInstanceInfo.mUpdateVer);
            }
            else
            {
                EnterSecondGateReq();
            }
        }
        else
        {
            if (NeedToUpdateMapRes(mInstanceInfo.mUpdateVer))
            {
                DHInstanceUtils.OpenInstanceMapUpdateWindow(null, null, mInstanceInfo.mUpdateVer);
            }
            else
            {
                EnterTown();
            }
        }
    }

    /// <summary>
    /// Places the button on the page by shifting x by -650 + 82 and negating y, so mButtonX 300 and
    /// mButtonY 120 give (-268, -120). It also reads lord and scene rating data by this entry's id.
    /// </summary>
    public void SetInfo(DHInstaceInfo info, DHInstanceMapPage page)
    {
        mInstanceInfo = info;
        mTitleBtnObj.transform.localPosition = new Vector3(
                -650 + 82.0f + info.mButtonX, -info.mButtonY, mTitleBtnObj.transform.localPosition.z);
        
        BattleWorldRatingInfo.LordInfo lord = InstanceMapWindowMain.mStaInstanceMapWindowSelf.GetLordInfoById(info.mId);
        BattleWorldRatingInfo.SenceInfo sceneInfo = InstanceMapWindowMain.mStaInstanceMapWindowSelf.GetSenceInfoById(info.mId);

        // Non-town entries show the title, and they show the lord name, its background and total
        // stars only when the map window has a lord for this id.
        if (!info.mType.Equals("town"))
        {
            mTitleNameLabel.text = info.mTitle;

            if (lord != null)
            {
                mLordNameLabel.text = lord.lordName;
                mLordNameBgSprite.enabled = true;

                // 王座
                mStarSprite.enabled = true;
                mStarTotalLabel.text = lord.totalStars.ToString();
            }
            else
            {
                mLordNameLabel.text = string.Empty;
                mLordNameBgSprite.enabled = false;

                // 王座
                mStarSprite.enabled = false;
                mStarTotalLabel.text = string.Empty;
            }
        }
        else
        {
            mTitleNameLabel.text = string.Empty;
            mLordNameLabel.text = string.Empty;
            mLordNameBgSprite.enabled = false;

            // 王座
            mStarSprite.enabled = false;
            mStarTotalLabel.text = string.Empty;
        }

        // The road uses the page's road atlas, offset by -568 in x with y negated; without a road
        // sprite name or a page, it is hidden.
        if (!string.IsNullOrEmpty(info.mRoadSprite) && page != null)
        {
            mRoadSprite.transform.localPosition = new Vector3(-568 + info.mRoadX, -info.mRoadY, mRoadSprite.transform.localPosition.z);
            mRoadSprite.atlas = page.RoadAtlas;
        }
        else
        {
            mRoadSprite.gameObject.SetActive(false);
        }

        // Only battle gates show a level. It comes from the scene's limitLevel and defaults to 1
        // when no rating info exists for the id.
        if (info.mType == "battle")
        {
            if (sceneInfo != null)
            {
                mLevel = sceneInfo.limitLevel;
            }
            else
            {
                mLevel = 1;
            }
       
            mLevelLabel.text = "Lv." + mLevel;
        }
        else
        {
            mLevelLabel.enabled = false;
        }
    }
    /// <summary>
    /// Unload(true) also destroys objects loaded from these bundles, so icons using them lose their
    /// atlas. Emptying the cache makes the next setIconAtlas reopen the files.
    /// </summary>
    public static void clearIconBundle()
    {
        foreach (KeyValuePair<string, AssetBundle> item in mIconAtlasBundle)
        {
            if (item.Value != null)
            {
                item.Value.Unload(true);
            }
        }
        mIconAtlasBundle.Clear();
    }

}

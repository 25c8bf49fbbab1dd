/*
 * Holds plain data for one instance map entry: its kind, id and texts, the atlas and sprite names
 * with offsets for its button and road, the required resource version, and drop descriptions per
 * difficulty.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//------------------------------------------------
// 副本迷宫信息
//------------------------------------------------
public class DHInstaceInfo
{
    public class DroppingDesc
    {
        public int mDifficulty;
        public string mDesc;
    }

    /// <summary>
    /// DHInstanceMapItem treats "battle" as a gate entered through a server request and any other
    /// value as a town to switch to.
    /// </summary>
    public string mType = string.Empty;
    public int mId;
    public string mTitle = string.Empty;
    public string mDesc = string.Empty;

    public string mMapAtlas = string.Empty;

    public string mCoverAtlas = string.Empty;

    public string mMapSprite = string.Empty;
    public float mMapX;
    public float mMapY;

    public string mButtonBg = string.Empty;
    public string mButtonFg = string.Empty;
    public float mButtonX;
    public float mButtonY;

    public string mRoadSprite = string.Empty;
    public float mRoadX;
    public float mRoadY;
    public int mCondition;

    public string mIconAtlas = string.Empty;

    public string mUpdateVer = string.Empty;

    public ArrayList mStageList = new ArrayList();

    public List<DroppingDesc> mDroppingList = new List<DroppingDesc>();
    public int mMapPackId;
}

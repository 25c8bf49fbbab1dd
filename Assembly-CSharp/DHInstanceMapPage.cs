/*
 * Sets up one instance map page: its clip area, the road atlas its items draw roads with, and its
 * two background textures. Road atlases and backgrounds come from asset bundles cached by name in
 * static dictionaries, opened from DHMacro.dataPath or else Application.dataPath. These caches are
 * shared by all pages until clearMapBackGroundAssets unloads both. DHInstanceMapItem.SetInfo reads
 * RoadAtlas, so setRoadAtlas has to run before items are filled.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 副本迷宫地图代码
/// </summary>
public class DHInstanceMapPage : MonoBehaviour
{
    public GameObject mMapItemPanel;
    public GameObject mPrevPageBtn;
    public GameObject mNextPageBtn;
    public GameObject mMapBg0;
    public GameObject mMapBg1;
    public UILabel mCurrPage;
    [HideInInspector]
    public Vector3 mDPOrgPos = Vector3.zero;
    [HideInInspector]
    public Vector4 mDPClipRange = Vector4.zero;

    public UIPanel mDragPanelCS;

    public int mCount;

    private UIAtlas mRoadAtlas;
    public static Dictionary<string, AssetBundle> mRoadAtlasBundle = new Dictionary<string, AssetBundle>();
    /// <summary>
    /// Uses the same lookup as the icon cache: a cached bundle if present, otherwise the file is
    /// opened and cached only if it loaded. The atlas prefab shares the bundle's name, and
    /// mRoadAtlas is left unchanged on any miss.
    /// </summary>
    public void setRoadAtlas(string atlasName)
    {
        AssetBundle assetBundle = null;
        if (mRoadAtlasBundle.ContainsKey(atlasName))
        {
            assetBundle = mRoadAtlasBundle[atlasName];
        }
        else
        {
            string url = DHMacro.dataPath + "/Maps/road/" + atlasName + ".assetbundle";
            if (!System.IO.File.Exists(url))
            {
                url = Application.dataPath + "/Maps/road/" + atlasName + ".assetbundle";
            }
            assetBundle = AssetBundle.CreateFromFile(url);
            if (assetBundle != null)
            {
                mRoadAtlasBundle.Add(atlasName, assetBundle);
            }
        }
        if (assetBundle != null)
        {
            GameObject prefab = (GameObject)assetBundle.Load(atlasName, typeof(GameObject));
            if (prefab != null)
            {
                mRoadAtlas = prefab.GetComponent<UIAtlas>();
            }
        }
    }

    public UIAtlas RoadAtlas
    {
        get { return mRoadAtlas; }
    }

    void Awake()
    {
        // At screen heights of 768 and 1536, the clip area is forced to 1400 by 768 centred at y
        // -384. The resulting position and clip range are then saved as the originals.
        if (Screen.height == 768 || Screen.height == 1536)
        {
            mDragPanelCS.clipRange = new Vector4(0, -384, 1400, 768);
        }
        mDPOrgPos = mDragPanelCS.transform.localPosition;
        mDPClipRange = mDragPanelCS.clipRange;

        mCurrPage.text = string.Empty;
    }

    public static Dictionary<string, AssetBundle> mBGAssets = new Dictionary<string, AssetBundle>();
    /// <summary>
    /// Returns without changes unless both background objects carry a UITexture. Each texture name
    /// is its own bundle, and a texture whose bundle cannot be opened keeps its current image.
    /// </summary>
    public void setBackGround(string tex1Name, string tex2Name)
    {
        if (mMapBg0 == null || mMapBg1 == null)
        {
            return;
        }

        UITexture uiTex1 = mMapBg0.GetComponent<UITexture>();
        UITexture uiTex2 = mMapBg1.GetComponent<UITexture>();

        if (uiTex1 == null || uiTex2 == null)
        {
            return;
        }

        AssetBundle assetBundle = null;
        if (mBGAssets.ContainsKey(tex1Name))
        {
            assetBundle = mBGAssets[tex1Name];
        }
        else
        {
            string url = DHMacro.dataPath + "/Maps/worldmap_bg/" + tex1Name + ".assetbundle";
            if (!System.IO.File.Exists(url))
            {
                url = Application.dataPath + "/Maps/worldmap_bg/" + tex1Name + ".assetbundle";
            }
            assetBundle = AssetBundle.CreateFromFile(url);
            if (assetBundle != null)
            {
                mBGAssets.Add(tex1Name, assetBundle);
            }
        }

        if (assetBundle != null)
        {
            Texture tex1 = (Texture)assetBundle.Load(tex1Name, typeof(Texture));
            uiTex1.mainTexture = tex1;
        }
        // assetBundle is reassigned here, so the second texture never loads from the first name's
        // bundle.
        if (mBGAssets.ContainsKey(tex2Name))
        {
            assetBundle = mBGAssets[tex2Name];
        }
        else
        {
            string url = DHMacro.dataPath + "/Maps/worldmap_bg/" + tex2Name + ".assetbundle";
            if (!System.IO.File.Exists(url))
            {
                url = Application.dataPath + "/Maps/worldmap_bg/" + tex2Name + ".assetbundle";
            }
            assetBundle = AssetBundle.CreateFromFile(url);
            if (assetBundle != null)
            {
                mBGAssets.Add(tex2Name, assetBundle);
            }
        }
        if (assetBundle != null)
        {
            Texture tex2 = (Texture)assetBundle.Load(tex2Name, typeof(Texture));
            uiTex2.mainTexture = tex2;
        }
    }

    /// <summary>
    /// Unload(true) also destroys textures and atlases loaded from these bundles, so call this only
    /// once no page displays them. Clearing both dictionaries makes later loads reopen the files.
    /// </summary>
    public static void clearMapBackGroundAssets()
    {
        foreach (KeyValuePair<string, AssetBundle> item in mBGAssets)
        {
            if (item.Value != null)
            {
                item.Value.Unload(true);
            }
        }
        mBGAssets.Clear();
        foreach (KeyValuePair<string, AssetBundle> item in mRoadAtlasBundle)
        {
            if (item.Value != null)
            {
                item.Value.Unload(true);
            }
        }
        mRoadAtlasBundle.Clear();
    }
}

using UnityEngine;
using Cmd;
using DHScripts;
using System.Collections.Generic;

public enum DHSceneType
{
    eNone = 0,
    eTown,
    eBattle,
    eMovie,
    eBattleMap,
}

public enum DHSceneEventType
{
    eNone = 0,
    ePlayMovie,
    eSummonBoss,
    eCreateMonster
}

/// <summary>
/// This class just using to storage information about scene.
/// </summary>
public class DHScene : MonoBehaviour
{
    static private Dictionary<string, AssetBundle> m_mapBundle = new Dictionary<string, AssetBundle>();
    public float m_sceneLimitMinX;
    public float m_sceneLimitMinZ;
    public float m_sceneLimitMaxX;
    public float m_sceneLimitMaxZ;
    private static DHScene mSelf = null;
    private int m_mapId = 1;
    public int m_sceneId = 1;
    public static string LevelName = null;
    private DHSceneType m_sceneType = DHSceneType.eTown;
    private int m_requestPlayerLevel;
    private int m_requestPlayerNum = 1;
    private int m_requestTaskId = -1;
    private int m_requestFinishSceneId = -1;
    private string m_sceneName = "town1";
    private Vector3 m_birthPlace = Vector3.zero;
    public Vector3 m_origin = Vector3.zero;
    private Vector3 m_fenceOffset = Vector3.zero;
    private float m_spriteScale = 1.0f;
    public Texture m_radarMapTex;
    private Transform spriteCollect;
    public int portalNum = 0;
    private int m_mapPackId = 1;

    public GameObject m_fence_back;
    public GameObject m_fence_front;
    public GameObject m_fence_left;
    public GameObject m_fence_right;
    public GameObject m_fence_floor;

    GameObject m_fence_player;
    public GameObject mUIPanelObj;
    public bool m_isBossLevel = false;
    public bool m_isPVELevel = true;
    public bool m_isActivityLevel = false;
    public bool m_isSecretLevel = false;


    public static DHScene Self
    {
        get
        {
            return DHScene.mSelf;
        }
    }

    public string SceneName
    {
        get
        {
            return m_sceneName;
        }
    }

    // Use this for initialization
    void Start()
    {
        mSelf = this;

        DHMain.m_isTranslation = false;

        DHPlayer player = DHMain.playerFunction;

        if (player != null)
        {
            player.sceneOrigin = m_origin;
        }

        Vector3 localPos = DHMain.mainCamera.transform.position;
        localPos.x = 0;
        DHMain.mainCamera.transform.position = localPos;

        foreach (KeyValuePair<string, AssetBundle> p in m_mapBundle)
        {
            if (p.Value != null)
            {
                p.Value.Unload(true);
            }
        }

        m_mapBundle.Clear();

        GameObject spriteObj = new GameObject("spriteCollection");
        spriteCollect = spriteObj.transform;
        spriteCollect.parent = gameObject.transform;
    }

    /// <summary>
    /// This method using to change a string which convain number sequence to normal format.
    /// </summary>
    /// <param name="number">This value is a string which convain number sequence.</param>
    /// <returns>This return a float array which as number sequence in xml file.</returns>
    private float[] parseNumberSequence(string number, string seperator)
    {
        if (number == null || seperator == null)
        {
            return null;
        }

        //split string, "0, 2, 0" 
        string[] singles = number.Split(seperator.ToCharArray());
        float[] singleValue = new float[singles.Length];

        for (int i = 0; i < singles.Length; ++i )
        {
            float value = 0.0f;
            if (!float.TryParse(singles[i], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value))
            {
                value = 0;
            }
            singleValue[i] = value;
        }

        return singleValue;
    }

    private bool createMapSprite(TBXML sceneInfo, TBXML.TBXMLElement element)
    {
        if (sceneInfo == null || element == null)
        {
            return false;
        }

        GameObject obj = null;

        string fullScreenEffect = sceneInfo.valueOfAttributeForElement("full_screen", element);
        if (fullScreenEffect != null && fullScreenEffect == "true")
        {
            float probability = 1.0f;
            float r = Random.Range(0.0f, 1.0f);
            if (r > probability || m_havaFullScreenEffect)
            {
                return true;
            }
        }

        string id = sceneInfo.valueOfAttributeForElement("id", element);
        if (string.IsNullOrEmpty(id))
        {
            return true;
        }

        if (id.EndsWith("_effect") && DHMain.qualityLevel >= 3)
        {
            string path = DHMacro.dataPath + "/Maps/effects/" + id + ".assetbundle";

#if UNITY_ANDROID
            path = id;
#else
	
            if(!System.IO.File.Exists(path))
#if UNITY_EDITOR
                path = "file://" + Application.dataPath + "/Maps/effects/" + id + ".assetbundle";
#else
                path = Application.dataPath + "/Maps/effects/" + id + ".assetbundle";
#endif

#endif

            if (path != null)
            {
                Object mapObj  = GetMapBundle(id, path);
                if (mapObj != null)
                {
                    obj = (GameObject)Instantiate(mapObj);
                    if (obj != null)
                    {
                        obj.layer = this.gameObject.layer;
                        obj.transform.parent = this.gameObject.transform;
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                {
                    return true;
                }
            }
            else
            {
                return true;
            }

            if(fullScreenEffect != null && fullScreenEffect == "true")
            {
                obj.transform.parent = DHMain.mainCamera.transform;
                m_havaFullScreenEffect = true;
            }
        }
        else if (id.StartsWith("9") || id.StartsWith("common")) 
        {
            int level = -1;
            if (int.TryParse(id, out level))
            {
                level /= 100000;
                level %= 10;
            }

            obj = new GameObject(id);
            obj.layer = this.gameObject.layer;
            UISprite sprite = obj.AddComponent<UISprite>();
            obj.transform.parent = spriteCollect;

            string atlasId = sceneInfo.valueOfAttributeForElement("atlas", element);
            // Load AssetBundle from file and Instantiate to _sceneMain.
            string path = null;
            if (atlasId != null)
            {
                
            }
            else if (level > 0)
            {
                if (level < 4)
                {
                    atlasId = this.m_mapPackId.ToString();
                }
                else
                {
                    atlasId = (this.m_mapPackId + 1).ToString();
                }
            }


            if (id.StartsWith("common"))
            {
                path = DHMacro.dataPath + "/Maps/common/" + atlasId + ".assetbundle";
#if UNITY_ANDROID
#else
                if(!System.IO.File.Exists(path))
#if UNITY_EDITOR
                    path = "file://" + Application.dataPath + "/Maps/common/" + atlasId + ".assetbundle";
#else
                    path = Application.dataPath + "/Maps/common/" + atlasId + ".assetbundle";
#endif

#endif
            }
            else
            {
                path = DHMacro.dataPath + "/Maps/" + m_mapPackId + "/" + atlasId + ".assetbundle";
#if UNITY_ANDROID
#else
                if(!System.IO.File.Exists(path))
#if UNITY_EDITOR
                    path = "file://" + Application.dataPath + "/Maps/" + m_mapPackId + "/" + atlasId + ".assetbundle";
#else
                    path = Application.dataPath + "/Maps/" + m_mapPackId + "/" + atlasId + ".assetbundle";
#endif
#endif
            }


            if (sprite != null && path != null)
            {
                GameObject atlas = (GameObject)GetMapBundle(atlasId, path);
                if (atlas != null)
                {
                    sprite.atlas = atlas.GetComponent<UIAtlas>();
                    sprite.spriteName = id;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }

            string color = sceneInfo.valueOfAttributeForElement("color", element);
            if (!string.IsNullOrEmpty(color) && sprite != null && sprite.atlas != null)
            {
                float[] tempColors = this.parseNumberSequence(color, ",");
                if (tempColors != null && tempColors.Length == 4)
                {
                    sprite.color = new Color(tempColors[0], tempColors[1], tempColors[2], tempColors[3]);
                }
            }

            // Get the depth of _sceneMain.
            string tempDepth = sceneInfo.valueOfAttributeForElement("depth", element);
            if (!string.IsNullOrEmpty(tempDepth))
            {
                if (sprite != null && sprite.atlas != null)
                {
                    int tempDepthEx = 0;
                    int.TryParse(tempDepth, out tempDepthEx);
                    sprite.depth = tempDepthEx;
                }
            }
        }
        else
        {
            return true;
        }

        string tempPosition = sceneInfo.valueOfAttributeForElement("position", element);
        if (!string.IsNullOrEmpty(tempPosition))
        {
            float[] tempPositions = this.parseNumberSequence(tempPosition, ",");
            if (tempPositions != null && tempPositions.Length == 3)
            {
                obj.transform.localPosition = new Vector3(tempPositions[0], tempPositions[1], tempPositions[2]);
            }
        }

        // Get the size of _sceneMain.
        string tempSize = sceneInfo.valueOfAttributeForElement("size", element);
        if (!string.IsNullOrEmpty(tempSize))
        {
            float[] tempSizes = this.parseNumberSequence(tempSize, ",");
            if (tempSizes != null && tempSizes.Length == 3)
            {
                obj.transform.localScale = new Vector3(tempSizes[0], tempSizes[1], tempSizes[2]);
            }
        }

        // Get the rotation of _sceneMain.
        string tempRotation = sceneInfo.valueOfAttributeForElement("rotation", element);
        if (!string.IsNullOrEmpty(tempRotation))
        {
            float[] tempRatations = this.parseNumberSequence(tempRotation, ",");
            if (tempRatations != null && tempRatations.Length == 3)
            {
                obj.transform.localEulerAngles = new Vector3(tempRatations[0], tempRatations[1], tempRatations[2]);
            }
        }

        return true;
    }

    private bool createMapFence(TBXML mapInfo, TBXML.TBXMLElement element)
    {
        if (element == null || mapInfo == null)
        {
            return false;
        }

        GameObject obj = null;


        if (mapInfo.elementName(element) == "fence_front")
        {
            obj = m_fence_front;
        }
        else if (mapInfo.elementName(element) == "fence_back")
        {
            obj = m_fence_back;
        }
        else if (mapInfo.elementName(element) == "fence_left")
        {
            obj = m_fence_left;
        }
        else if (mapInfo.elementName(element) == "fence_right")
        {
            obj = m_fence_right;
        }
        else if (mapInfo.elementName(element) == "fence_floor")
        {
            obj = m_fence_floor;
        }
        else
        {
            return true;
        }
     
        
        string tempPosition = mapInfo.valueOfAttributeForElement("position", element);
        if (!string.IsNullOrEmpty(tempPosition))
        {
            float[] tempPositions = this.parseNumberSequence(tempPosition, ",");
            if (tempPositions != null && tempPositions.Length == 3)
            {
                if (obj == m_fence_floor)
                {
                    obj.transform.localPosition = new Vector3(tempPositions[0], -0.5f, tempPositions[2]);
                }
                else
                {
                    obj.transform.localPosition = new Vector3(tempPositions[0], tempPositions[1], tempPositions[2]);  
                }   
            }
        }


        string tempSize = mapInfo.valueOfAttributeForElement("size", element);
        if (!string.IsNullOrEmpty(tempSize))
        {
            float[] tempSizes = this.parseNumberSequence(tempSize, ",");
            if (tempSizes != null && tempSizes.Length == 3)
            {
                if (obj == m_fence_floor)
                {
                    obj.transform.localScale = new Vector3(tempSizes[0], 1, tempSizes[2]);
                }
                else
                {
                    obj.transform.localScale = new Vector3(tempSizes[0], tempSizes[1], tempSizes[2]);  
                }
            }
        }

        // Get the rotation of _sceneMain.
        string tempRotation = mapInfo.valueOfAttributeForElement("rotation", element);
        if (!string.IsNullOrEmpty(tempRotation))
        {
            float[] tempRatations = this.parseNumberSequence(tempRotation, ",");
            if (tempRatations != null && tempRatations.Length == 3)
            {
                obj.transform.localEulerAngles = new Vector3(tempRatations[0], tempRatations[1], tempRatations[2]);
            }
        }

        return true;
    }

    /// <summary>
    /// This method using to parse map file.
    /// </summary>
    public bool parseMapInfo(int mapId)
    {   
        m_mapPackId = (mapId / 100) * 100;
        string path = DHMacro.dataPath + "/Maps/" + m_mapPackId + "/" + mapId + ".rc2";
#if UNITY_ANDROID
#else
        if (!System.IO.File.Exists(path))
#if UNITY_EDITOR
            path = "file://" + Application.dataPath + "/Maps/" + m_mapPackId + "/" + mapId + ".rc2";
#else

		path = Application.dataPath + "/Maps/" + m_mapPackId + "/" + mapId + ".rc2";

#endif
#endif

        return parseMapInfo(path);
    }

    public bool parseMapInfo(string xmlPath)
    {   
        if (!System.IO.File.Exists(xmlPath))
        {
            return false;
        }

        string xml = null;
        try
        {
            xml = DHXML.DecryptRC2(xmlPath);
        }
        catch
        {
        }

        return parseMapInfoRaw(xml);
    }

    /// <summary>
    /// This method using to parse map data.
    /// </summary>
    public bool parseMapInfoRaw(string data)
    {
        if (string.IsNullOrEmpty(data))
        {
            return false;
        }

        TBXML mapInfo = new TBXML(data);
        TBXML.TBXMLElement rootElement = mapInfo.GetRootXMLElement();

        if (rootElement == null)
        {
            return false;
        }

        if (mapInfo.elementName(rootElement) == "map")
        {
            string mapId = mapInfo.valueOfAttributeForElement("id", rootElement);
            if (!string.IsNullOrEmpty(mapId))
            {
                int.TryParse(mapId, out m_mapId);
            }
            else
            {
                return false;
            }

            string mapOrigin = mapInfo.valueOfAttributeForElement("origin", rootElement);
            if (!string.IsNullOrEmpty(mapOrigin))
            {
                float[] tempOrigins = this.parseNumberSequence(mapOrigin, ",");
                if (tempOrigins != null && tempOrigins.Length == 3)
                {
                    m_origin.x = tempOrigins[0];
                    m_origin.y = tempOrigins[1];
                    m_origin.z = tempOrigins[2];
                }
            }

            // Get the border of monster and player activety.
            string mapBound = mapInfo.valueOfAttributeForElement("bound", rootElement);
            if (!string.IsNullOrEmpty(mapBound))
            {
                float[] tempBounds = this.parseNumberSequence(mapBound, ",");
                if (tempBounds != null && tempBounds.Length == 4)
                {
                    m_sceneLimitMinX = tempBounds[0];
                    m_sceneLimitMinZ = tempBounds[1];
                    m_sceneLimitMaxX = tempBounds[2];
                    m_sceneLimitMaxZ = tempBounds[3];
                }
            }

            testSceneBorderToCamara();
            
            // Begin to parse sprite or shape of _sceneMain.
            bool isSuccess = false;
            for (TBXML.TBXMLElement element = rootElement.firstChild; element != null; element = element.nextSibling)
            {
                if (mapInfo.elementName(element) == "prefab")
                {
                    isSuccess = this.createMapSprite(mapInfo, element);
                }
                else
                {
                    isSuccess = this.createMapFence(mapInfo, element);
                }
                
                

                if (!isSuccess)
                {
                    return false;
                }
            }

	        LittleAnimal_Utils.GenAnimals(m_mapId);
            return true;
        }

        return false;
    }

    /// <summary>
    /// This method using to create SceneObj.
    /// </summary>
    private GameObject createSceneObject(int resource_id)
    {
        // Set the source name.
        string resourceName = null;
        GameObject portalObj = null;
   
        int addPortalNum = 0;
        switch (resource_id)
        {
            case 1:
                resourceName = "SceneObject/Portal/portal1";
                addPortalNum = 1;
                break;
            case 2:
                if (DHMain.qualityLevel < 3)
                {
                    resourceName = "SceneObject/Portal/portal2";
                }
                else
                {
                    resourceName = "SceneObject/Portal/portal3";
                }
                
                addPortalNum = 1;
                break;
            case 3:
                resourceName = "SceneObject/Portal/portal4";
                addPortalNum = 1;
                break;
            case 4:
                resourceName = "SceneObject/Portal/portal5";
                addPortalNum = 1;
                break;
            case 5:
                resourceName = "SceneObject/Portal/portal6";
                addPortalNum = 1;
                break;
            default:
                break;
        }

        // Load from resources and create it.
        Object sceneObj = Resources.Load(resourceName);
        if (sceneObj != null)
        {
            portalObj = (GameObject)Instantiate(sceneObj);
            if (portalObj != null)
            {
                portalObj.transform.parent = this.gameObject.transform;
            }
            else
            {
                return null;
            }
        }
        else
        {
            return null;
        }

        portalNum += addPortalNum;

        return portalObj;
    }

    /// <summary>
    /// The method to create scene obj.
    /// </summary>
    public GameObject createSceneObject(int resource_id, Vector3 position)
    {
        GameObject obj = createSceneObject(resource_id);

        if (obj != null)
        {
            obj.transform.position = position;
        }

        return obj;
    }

    private GameObject createSceneObject(TBXML sceneInfo, TBXML.TBXMLElement element)
    {
        if (sceneInfo == null || element == null)
        {
            return null;
        }

        GameObject obj = null;

        string portalId = sceneInfo.valueOfAttributeForElement("prefab_id", element);
        if (!string.IsNullOrEmpty(portalId))
        {
            int pid = 0;
            if (m_sceneType == DHSceneType.eBattle)
            {
                pid = 1;
            }
            else if (m_sceneType == DHSceneType.eTown)
            {
                pid = 2;
            }

            obj = createSceneObject(pid);
            if (obj == null)
            {
                return null;
            }       
        }
        else
        {
            return null;
        }

        // Get the position of for _sceneMain.
        string tempPosition = sceneInfo.valueOfAttributeForElement("position", element);
        if (!string.IsNullOrEmpty(tempPosition))
        {
            float[] tempPositions = this.parseNumberSequence(tempPosition, ",");
            if (tempPositions != null && tempPositions.Length == 3)
            {
                obj.transform.localPosition = new Vector3(tempPositions[0], tempPositions[1], tempPositions[2]);
            }
        }

        // Get the size of _sceneMain.
        string tempSize = sceneInfo.valueOfAttributeForElement("scale", element);
        if (!string.IsNullOrEmpty(tempSize))
        {
            float[] tempSizes = this.parseNumberSequence(tempSize, ",");
            if (tempSizes != null && tempSizes.Length == 3)
            {
                obj.transform.localScale = new Vector3(tempSizes[0], tempSizes[1], tempSizes[2]);
            }
        }

        // Get the rotation of _sceneMain.
        string tempRotation = sceneInfo.valueOfAttributeForElement("rotation", element);
        if (!string.IsNullOrEmpty(tempRotation))
        {
            float[] tempRatations = this.parseNumberSequence(tempRotation, ",");
            if (tempRatations != null && tempRatations.Length == 3)
            {
                obj.transform.localEulerAngles = new Vector3(tempRatations[0], tempRatations[1], tempRatations[2]);
            }
        }

        return obj;
    }

    private void createPortal(TBXML sceneInfo, TBXML.TBXMLElement element)
    {
        if (sceneInfo == null || element == null)
        {
            return;
        }

        GameObject obj = createSceneObject(sceneInfo, element);
        if (obj == null)
        {
            return;
        }

        DHPortal portal = obj.GetComponent<DHPortal>();
        if (portal == null)
        {
            GameObject.Destroy(obj);
            portalNum -= 1;
            return;
        }

        string sceneId = sceneInfo.valueOfAttributeForElement("scene_id", element);
        if (!string.IsNullOrEmpty(sceneId))
        {
            int tempSceneId = this.m_sceneId;
            int.TryParse(sceneId, out tempSceneId);
            portal.SceneId = tempSceneId;
        }

        string worldMapId = sceneInfo.valueOfAttributeForElement("world_map_id", element);
        if (!string.IsNullOrEmpty(worldMapId))
        {
            int tempWorldMapId = 0;
            int.TryParse(worldMapId, out tempWorldMapId);
            portal.WorldMapId = tempWorldMapId;
        }

        string portalName = sceneInfo.valueOfAttributeForElement("name", element);
        if (!string.IsNullOrEmpty(portalName))
        {
            portal.PortalName = portalName;
        }

        string parseKind = sceneInfo.valueOfAttributeForElement("type", element);
        if (!string.IsNullOrEmpty(parseKind))
        {
            if (parseKind == "town")
            {
                portal.Type = DHSceneType.eTown;
            }
            else if (parseKind == "battle")
            {
                portal.Type = DHSceneType.eBattle;
            }
            else if (parseKind == "map")
            {
                portal.Type = DHSceneType.eBattleMap;
            }
        }

        DHPortalManager.addPortal(portal);
    }

    public void createPortal(Portal portal_attr)
    {
        if (portal_attr == null || portal_attr.pos == null)
        {
            return;
        }

        int sceneId = portal_attr.target;
        if (portal_attr.type == 4)
        {
            DHMain.m_lastTownSceneInfo.sceneId = portal_attr.target;
            DHMain.m_lastTownSceneInfo.mapId = portal_attr.mapInfo.mapId;
            return;
        }

	        if (portal_attr.type == 3)
	        {
	            sceneId = 1000000;
	        }

	        DHPortal p = DHPortalManager.getPortal(sceneId);
	        if (p != null)
	        {
	            if(portal_attr.status == -1)
	            {
	                GameObject.Destroy(p.gameObject);
	            }
	            return;
	        }
	        else
	        {
	            if(portal_attr.status == -1)
	            {
	               return;
	            }
	        }
        

        int kind = 0;
        DHPortalKind pKind = DHPortalKind.ePortalNextLevel;

        if (m_sceneType == DHSceneType.eBattle)
        {
            if (portal_attr.type == (int)DHSceneType.eTown)
            {
                kind = 3;
                pKind = DHPortalKind.ePortalBackTown;
            }
            else if (portal_attr.target % 100 == 10)
            {
                kind = 4;
                pKind = DHPortalKind.ePortalBossLevel;
            }
            else if (portal_attr.target / 10000 == 98)
            {
                kind = 5;
                pKind = DHPortalKind.ePortalSecretLevel;
            }
            else
            {
		        if (portal_attr.targetDirect == -1)
		        {
		            kind = 1;
			    if(m_isSecretLevel)
			    {
				pKind = DHPortalKind.ePortalBackBattle;
			    }
			    else
			    {
			              pKind = DHPortalKind.ePortalPreLevel;
			     }
		            
		        }
		        else
		        {
		            kind = 1;
		            pKind = DHPortalKind.ePortalNextLevel;
		        }
            }
        }
        else if (m_sceneType == DHSceneType.eTown)
        {
            kind = 2;
            pKind = DHPortalKind.ePortalTown;
        }


	if (pKind == DHPortalKind.ePortalBossLevel
                || pKind == DHPortalKind.ePortalNextLevel)
	{
	    if(DHTaskManager.IsContainBackHomePortal &&
	       DHTaskManager.getCurrentTargetScene() == m_sceneId &&
	       DHTaskManager.getCurrentTargetDiff() == DHMain.roomDefficulty)
	    {
	        return;
	    }
	}
        
        GameObject obj = createSceneObject(kind);
        if (obj == null)
        {
            return;
        }

        obj.transform.localPosition = new Vector3(portal_attr.pos.x, 0, portal_attr.pos.y);

        DHPortal portal = obj.GetComponent<DHPortal>();
        if (portal == null)
        {
            GameObject.Destroy(obj);
            portalNum -= 1;
            return;
        }
        portal.Type = (DHSceneType)portal_attr.type;
        portal.SceneId = sceneId;
        portal.LevelLimit = portal_attr.lv_limit;
        if (portal_attr.mapInfo != null)
        {
            portal.NextMapId = portal_attr.mapInfo.mapId;    
        }
        else
        {
            portal.NextMapId = 1;
        }
        
        portal.Key = portal_attr.key;
        portal.TargetCid = portal_attr.targetCid;
        portal.Kind = pKind;

        if (pKind == DHPortalKind.ePortalNextLevel || pKind == DHPortalKind.ePortalBossLevel)
            DHMain.playerFunction.showGoForPortal(portal_attr.pos.x);

        DHPortalManager.addPortal(portal);
    }

    private void createTriggerBox(TBXML sceneInfo, TBXML.TBXMLElement element)
    {
        if (sceneInfo == null || element == null)
        {
            return;
        }

        GameObject obj = createSceneObject(sceneInfo, element);
        if (obj == null)
        {
            return;
        }

        DHTriggerBox trigger = obj.GetComponent<DHTriggerBox>();
        if (trigger == null)
        {
            return;
        }

        string idStr = sceneInfo.valueOfAttributeForElement("id", element);
        if (!string.IsNullOrEmpty(idStr))
        {
            int tempID = 0;
                int.TryParse(idStr, out tempID);
            trigger.id = tempID;
        }

        string eventTypeString = sceneInfo.valueOfAttributeForElement("event_type", element);
        if (!string.IsNullOrEmpty(eventTypeString))
        {
            int eventId = 0;
            int.TryParse(eventTypeString, out eventId);
            trigger.eventType = eventId;
        }

        string typeString = sceneInfo.valueOfAttributeForElement("trigger_type", element);
        if (!string.IsNullOrEmpty(typeString))
        {
            int type = 0;
                int.TryParse(typeString, out type);
                trigger.type = type;
        }

        string durationString = sceneInfo.valueOfAttributeForElement("duration", element);
        if (!string.IsNullOrEmpty(durationString))
        {
            trigger.m_duration = float.Parse(durationString, System.Globalization.CultureInfo.InvariantCulture);
        }
        else
        {
            Debug.LogWarning("createTriggerBox, duration = null");
        }

        string cdString = sceneInfo.valueOfAttributeForElement("cd", element);
        if (!string.IsNullOrEmpty(cdString))
        {
            trigger.m_enableInterval = float.Parse(cdString, System.Globalization.CultureInfo.InvariantCulture);
        }

        string ifDestoryString = sceneInfo.valueOfAttributeForElement("if_destroy", element);
        if (!string.IsNullOrEmpty(ifDestoryString))
        {
            if (ifDestoryString == "true") 
            {
                trigger.m_ifDestroy = true;
            }
            else
            {
                trigger.m_ifDestroy = false;
            }
        }

        string ifDestoryNowString = sceneInfo.valueOfAttributeForElement("if_destroy_immediate", element);
        if (!string.IsNullOrEmpty(ifDestoryNowString))
        {
            if (ifDestoryNowString == "true")
            {
                trigger.m_ifDestyoyImediately = true;
            }
            else
            {
                trigger.m_ifDestyoyImediately = false;
            }
        }

    }

    public bool parseSceneInfo(SystemInitScene sceneInfo)
    {
        if (sceneInfo == null || sceneInfo.mapInfo == null
            || sceneInfo.mapInfo.map_bound_bottom_left == null
            || sceneInfo.mapInfo.map_bound_top_right == null)
        {
            return false;
        }

        DHMain.m_inviteFriend = sceneInfo.inviteStatus == 0 ? true : false;

        if (DHUIRootSingleton.instance != null)
        {
            foreach (DHBattleFriendBtn btn in DHUIRootSingleton.instance.m_friendBtns)
            {
                if (btn != null && btn.BtnType == DHFriendBtnType.eInvite)
                {
                    btn.Refresh();
                }
            }
        }

        m_sceneId = sceneInfo.id;
        m_sceneType = (DHSceneType)sceneInfo.type;
        m_sceneName = sceneInfo.title;

        m_isBossLevel = m_sceneType == DHSceneType.eBattle && (m_sceneId % 100) == 10 && m_sceneId < 950000;
        m_isPVELevel = m_sceneType == DHSceneType.eBattle && m_sceneId < 950000;
        m_isActivityLevel = m_sceneType == DHSceneType.eBattle && (m_sceneId >= 970000 && m_sceneId < 980000);
        m_isSecretLevel = m_sceneType == DHSceneType.eBattle && (m_sceneId >= 980000 && m_sceneId < 990000);

        m_mapId = sceneInfo.mapInfo.mapId;
        
        bool ret = parseMapInfo(m_mapId);
        
        m_sceneLimitMinX = sceneInfo.mapInfo.map_bound_bottom_left.x;
        m_sceneLimitMinZ = sceneInfo.mapInfo.map_bound_bottom_left.y;
        m_sceneLimitMaxX = sceneInfo.mapInfo.map_bound_top_right.x;
        m_sceneLimitMaxZ = sceneInfo.mapInfo.map_bound_top_right.y;

        resetFence(m_sceneLimitMinX, m_sceneLimitMaxX, m_sceneLimitMinZ, m_sceneLimitMaxZ);
        DHSoundEffect.PlayBackgroundMusic(sceneInfo.backgroundMusic.ToString());

        DHMain.currentScene = this;
        Messenger.Broadcast<DHScene>("ResetRadarMap", this);

        return ret;
    }

    /// <summary>
    /// This method using to parse the scene info file.
    /// </summary>
    public bool parseSceneInfo(int sceneId)
    {   
        string path = "SceneInfo/scene_" + sceneId;

        TextAsset sceneObj = (TextAsset)Resources.Load(path);
        if (sceneObj == null)
        {
            return false;
        }

        return parseSceneInfo(sceneObj.text);
    }

    public bool parseSceneInfo(string data)
    {
        TBXML sceneInfo = new TBXML(data);
        if (data == null)
        {
            return false;
        }

        // Get root element.
        TBXML.TBXMLElement rootElement = sceneInfo.GetRootXMLElement();
        
        if (rootElement == null)
        {
            return false;
        }

        if (sceneInfo.elementName(rootElement) == "scene")
        {
            // Get id of this scene.
            string Id = sceneInfo.valueOfAttributeForElement("id", rootElement);
            if (!string.IsNullOrEmpty(Id))
            {
                int.TryParse(Id, out this.m_sceneId);
            }

            // Get map id.
            string mapId = sceneInfo.valueOfAttributeForElement("map_id", rootElement);
            if (!string.IsNullOrEmpty(mapId))
            {
                int.TryParse(mapId, out this.m_mapId);
            }

            // Get the name of this scene.
            string name = sceneInfo.valueOfAttributeForElement("name", rootElement);
            if (!string.IsNullOrEmpty(name))
            {
                this.m_sceneName = name;
            }

            // Get the type of this scene.
            string type = sceneInfo.valueOfAttributeForElement("type", rootElement);
            if (!string.IsNullOrEmpty(type))
            {
                if (type == "town")
                {
                    this.m_sceneType = DHSceneType.eTown;
                }
                else if (type == "battle")
                {
                    this.m_sceneType = DHSceneType.eBattle;
                }
            }

            // Get the request player level.
            string playerLevel = sceneInfo.valueOfAttributeForElement("player_level", rootElement);
            if (!string.IsNullOrEmpty(playerLevel))
            {
                int.TryParse(playerLevel, out this.m_requestPlayerLevel);
            }

            // Get the request player number.
            string playerNum = sceneInfo.valueOfAttributeForElement("player_num", rootElement);
            if (!string.IsNullOrEmpty(playerNum))
            {
                int.TryParse(playerNum, out this.m_requestPlayerNum);
            }

            // Get the request task id.
            string taskId = sceneInfo.valueOfAttributeForElement("task_id", rootElement);
            if (!string.IsNullOrEmpty(taskId))
            {
                int.TryParse(taskId, out this.m_requestTaskId);
            }

            // Get the request finsh scene.
            string preScene = sceneInfo.valueOfAttributeForElement("pre_scene", rootElement);
            if (!string.IsNullOrEmpty(preScene))
            {
                int.TryParse(preScene, out this.m_requestFinishSceneId);
            }

            // Get the birth place.
            string birthPlace = sceneInfo.valueOfAttributeForElement("birth_place", rootElement);
            if (!string.IsNullOrEmpty(birthPlace))
            {
                float[] tempBirthPlaces = this.parseNumberSequence(birthPlace, ",");
                if (tempBirthPlaces != null && tempBirthPlaces.Length == 3)
                {
                    this.m_birthPlace.x = tempBirthPlaces[0];
                    this.m_birthPlace.y = tempBirthPlaces[1];
                    this.m_birthPlace.z = tempBirthPlaces[2];
                }
            }

            // Begin to parse the scene obj and portal infomation.
            for (TBXML.TBXMLElement element = rootElement.firstChild; element != null; element = element.nextSibling)
            {
                if (sceneInfo.elementName(element) == "scene_obj")
                {
                    this.createSceneObject(sceneInfo, element);
                }
                else if (sceneInfo.elementName(element) == "portal")
                {
                    this.createPortal(sceneInfo, element);
                }
                else if (sceneInfo.elementName(element) == "trigger_box")
                {
                    this.createTriggerBox(sceneInfo, element);
                }
            }

            DHMain.currentScene = this;

            m_isBossLevel = m_sceneType == DHSceneType.eBattle && (m_sceneId % 100) == 10 && m_sceneId < 950000;
            m_isPVELevel = m_sceneType == DHSceneType.eBattle && m_sceneId < 950000;
            m_isActivityLevel = m_sceneType == DHSceneType.eBattle && (m_sceneId >= 970000 && m_sceneId < 980000);
            m_isSecretLevel = m_sceneType == DHSceneType.eBattle && (m_sceneId >= 980000 && m_sceneId < 990000);
            bool ret = parseMapInfo(m_mapId);
            Messenger.Broadcast<DHScene>("ResetRadarMap", this);
            return ret;
        }

        return false;
    }

    /// <summary>
    /// This method using to scale the sprite.
    /// </summary>
    /// <param name="size"></param>
    public void ScaleSprite(float size)
    {
        if (size < 0)
        {
            size = -size;
        }
        
        if (size == 0)
        {
            size = 1.0f;
        }

        Vector3 scale = new Vector3(size, size, size);
        spriteCollect.localScale = scale;

        m_spriteScale = size;
    }

    private bool m_havaFullScreenEffect;

    public class ScenePosition
    {
        public Vector3 position = Vector3.zero;
        public bool isReverse = false;

        public static ScenePosition create(Vector3 pos, bool isReverse)
        {
            ScenePosition p = new ScenePosition();
            p.position = pos;
            p.isReverse = isReverse;

            return p;
        }
    }

    private void testSceneBorderToCamara()
    {
        // ensure the fence is on the border;
        // default-camera field is 0-200, first calculate the field hodor from mapInfo
        Vector3 hint = Vector3.zero;

        Vector3 cameraHoder = DHMain.mainCamera.transform.position;
        cameraHoder.x = ((m_sceneLimitMaxX - m_sceneLimitMinX) / 2) + m_sceneLimitMinX;
        DHMain.mainCamera.transform.position = cameraHoder;

        Ray fieldRayLeft = DHMain.mainCamera.ScreenPointToRay(new Vector3(0, 0, 0));
        RaycastHit[] fieldHitsLeft = Physics.RaycastAll(fieldRayLeft, 1000f);
        if (fieldHitsLeft != null)
        {
            for (int i = 0; i < fieldHitsLeft.Length; ++i)
            {
                if (fieldHitsLeft[i].transform.tag == "floor")
                {
                    DHMain.m_sceneBorderToCarema = cameraHoder.x - fieldHitsLeft[i].point.x;
                    hint = fieldHitsLeft[i].point;
                    break;
                }
            }
        }

        Ray fieldRayRight = DHMain.mainCamera.ScreenPointToRay(new Vector3(0, 200, 0));
        RaycastHit[] fieldHitsRight = Physics.RaycastAll(fieldRayRight, 1000f);
        if (fieldHitsRight != null)
        {
            for (int i = 0; i < fieldHitsRight.Length; ++i)
            {
                if (fieldHitsRight[i].transform.tag == "floor" && hint != Vector3.zero)
                {
                    Vector3 temp = fieldHitsRight[i].point - hint;
                    float angle = Vector3.Angle(temp, Vector3.forward);
                    
                    // the fence don't need rotation in Y;
                    m_fence_right.transform.localEulerAngles = new Vector3(0, angle, 0);
                    m_fence_left.transform.localEulerAngles = new Vector3(0, -angle, 0);

                    m_fenceOffset = new Vector3(Mathf.Tan(angle * Mathf.Deg2Rad) * m_sceneLimitMaxZ, 0, 0);
                    m_fence_right.transform.position -= m_fenceOffset;
                    m_fence_left.transform.position += m_fenceOffset;

                    DHMain.m_sceneBorderToCarema += m_fenceOffset.x;
                }
            }
        }
    }

    public void resetFence(float xMin, float xMax, float zMin, float zMax)
    {
        // first reset fence by using y-axis hint
        Vector3 fencePos = m_fence_right.transform.position;
        fencePos.x = (xMax - m_fenceOffset.x) + 0.75f;
        m_fence_right.transform.position = fencePos;

        fencePos = m_fence_left.transform.position;
        fencePos.x = (xMin + m_fenceOffset.x) - 0.75f;
        m_fence_left.transform.position = fencePos;

        zMin = -15f;
        // second reset floor
        Vector3 floorPosition = m_fence_floor.transform.position;
        floorPosition.z = (zMin + zMax) * 0.5f;
        m_fence_floor.transform.position = floorPosition;

        Vector3 floorScale = m_fence_floor.transform.localScale;
        floorScale.z = Mathf.Abs(zMax - zMin) + 2f;
        m_fence_floor.transform.localScale = floorScale;
    }

    // build a fence for player
    public void builtFenceForPlayer(float offset)
    {
        if (m_fence_right != null)
        {
            if (m_fence_player == null)
            {
                m_fence_player = (GameObject)Instantiate(m_fence_right);
                m_fence_player.layer = LayerMask.NameToLayer("blockEdge");
            }
            
            Vector3 fencePosition = m_fence_right.transform.position;
            fencePosition.x = (offset - m_fenceOffset.x) + 0.75f;
            m_fence_player.transform.position = fencePosition;

            fencePosition.x += 1;
            m_fence_right.transform.position = fencePosition;
        }
    }

    public void destroyFenceForPlayer()
    {
        if (m_fence_player != null)
        {
            GameObject.Destroy(m_fence_player);
        } 
    }

    void OnDestroy()
    {

        DHPortalManager.clearPortals();
        mSelf = null;
        DHMain.currentScene = null;

    }

    public static bool IsValidPlace(Vector3 pos)
    {
	        if (mSelf != null)
	        {
	            if (pos.x > mSelf.m_sceneLimitMinX + 0.6f && pos.x < mSelf.m_sceneLimitMaxX - 0.6f
	                && pos.z > mSelf.m_sceneLimitMinZ + 0.6f && pos.z < mSelf.m_sceneLimitMaxZ -0.6f )
	            {
	                return true;
	            }
	        }

        return false;
    }

    public static GameObject GetGameObject()
    {
        if (mSelf != null)
        {
            return mSelf.gameObject;
        }
        return null;
    }

    public static GameObject createSceneObjectEx(int resId, Vector3 pos)
    {
        if (mSelf != null)
        {
            return mSelf.createSceneObject(resId, pos);
        }

        return null;
    }

    public static int getPortalId()
    {
        if (mSelf != null)
        {
            return mSelf.portalNum + 50001;
        }

        return 50000;
    }

    /// <summary>
    /// Load map AssetBundle and return the object with the given name.
    /// </summary>
    public static Object GetMapBundle(string name, string path)
    {
        AssetBundle assetBundle = null;
        if (!m_mapBundle.ContainsKey(name))
        {
            assetBundle = AssetBundle.CreateFromFile(path);
            if (assetBundle != null)
            {
                m_mapBundle.Add(name, assetBundle);
            }
        }
        else
        {
            assetBundle = m_mapBundle[name];
        }

        if (assetBundle != null)
        {
            return assetBundle.Load(name, typeof(GameObject));
        }

        return null;
    }
}

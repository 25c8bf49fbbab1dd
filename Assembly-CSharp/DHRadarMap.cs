/*
 * Draws a minimap: markers for characters and for mission or portal spots are cloned from prefab
 * templates, kept in one list keyed by id, and placed by scaling a world X/Z position inside the
 * current scene's limits onto a strip of tiled map sprites. Every change arrives through Messenger
 * events registered in Awake and removed in OnDestroy, and the static Self exposes the live
 * instance. resetRadarMap must run for a scene before updatePoint, because it sets the map width
 * and origin that the position mapping uses. The local player's marker scrolls the map's parent
 * panel, and other players outside the visible window are swapped for edge arrows.
 */
using UnityEngine;
using System.Collections.Generic;
using Behave.Runtime;
using DHScripts;

public class DHRadarMap : MonoBehaviour
{
    /// <summary>
    /// One minimap marker: its id, its size in map units (used for edge clamping), the cloned
    /// sprite object and an optional off-screen arrow.
    /// </summary>
    public class DHRadarPoint
    {
        public enum PointType
        {
        	NewMission = 1,
        	Finished = 2,
        	PortalPreLevel = 3,
        	PortalNextLevel = 4,
        	PortalBackTown = 5,
            PortalBossLevel = 6,
            PortalSecretLevel = 7,
        	
            /// <summary>
            /// Upper bound only: the PointType overload of addNewPoint rejects any value at or
            /// above it.
            /// </summary>
            MaxSpecailPoint = 8,
        }

        public long m_id;
        public DH_CHAR_TYPE m_type;
        public Color m_color;
        /// <summary>
        /// Marker extent in map units; limitWithBound keeps half of it inside each map edge so the
        /// whole icon stays visible.
        /// </summary>
        public Vector3 m_size;
        public GameObject m_point;
        /// <summary>
        /// Edge arrow shown when another player is outside the visible window; it is created only
        /// for other players, and only in battle scenes.
        /// </summary>
        public GameObject m_pointOutRange;
        /// <summary>
        /// Picks template, size and draw depth by character type: player 50, NPC 40, other player
        /// 30, boss 20, everything else 10, so higher depths draw on top. A type with no case gets
        /// no m_point and stays an invisible entry in the list.
        /// </summary>
        public DHRadarPoint(long id, DH_CHAR_TYPE type, DHRadarMap map)
        {
            m_id = id;
            m_type = type;
            int viewDepth = 10;
            if (map != null && map.gameObject != null)
            {
                switch (m_type)
                {
                    case DH_CHAR_TYPE.kTypePlayer:
                        m_color = Color.green;
                        m_size = new Vector3(14, 14, 1);
                        m_point = (GameObject)GameObject.Instantiate(map.m_playerPoint);
                        viewDepth = 50;
                        break;
                    case DH_CHAR_TYPE.kTypeOtherPlayer:
                        m_color = Color.yellow;
                        m_size = new Vector3(12, 12, 1);
                        m_point = (GameObject)GameObject.Instantiate(map.m_otherPlayerPoint);

                        if (DHMain.currentSceneType == DHSceneType.eBattle)
                            m_pointOutRange = (GameObject)GameObject.Instantiate(map.m_otherPlayerOutRange);
                        viewDepth = 30;
                        break;
                    case DH_CHAR_TYPE.kTypeEnemy:
                    case DH_CHAR_TYPE.kBreakableObj:
                    case DH_CHAR_TYPE.kTypeElite:
                        m_color = Color.red;
                        m_size = new Vector3(12, 12, 1);
                        m_point = (GameObject)GameObject.Instantiate(map.m_enemyPoint);
                        break;
                    case DH_CHAR_TYPE.kTypeBoss:
                        m_color = Color.red;
                        m_size = new Vector3(16, 20, 1);
                        m_point = (GameObject)GameObject.Instantiate(map.m_bossPoint);
                        viewDepth = 20;
                        break;
                    case DH_CHAR_TYPE.kTypeNPC:
                        m_color = Color.blue;
                        m_size = new Vector3(12, 12, 1);
                        m_point = (GameObject)GameObject.Instantiate(map.m_NPCPoint);
                        viewDepth = 40;
                        break;
                    default:
                        break;
                }

                if (m_point != null)
                {
                    // Markers share the map's parent, which is the panel updatePoint scrolls, so
                    // markers and map tiles move together and use the same local coordinates.
                    m_point.transform.parent = map.gameObject.transform.parent;
                    // Parked at (100,100) until the first updatePoint; z of -10 keeps markers in
                    // front of the map tiles.
                    m_point.transform.localPosition = new Vector3(100, 100, -10);
                    UISprite uis = m_point.GetComponent<UISprite>();
                    if (uis != null)
                    {
                        uis.MakePixelPerfect();
                        uis.depth = viewDepth;
                    }
                }

                if (m_pointOutRange != null)
                {
                    m_pointOutRange.transform.parent = map.gameObject.transform.parent;
                    // Arrow starts hidden; checkIfOutRange decides when to show it.
                    m_pointOutRange.SetActive(false);
                    UISprite uis = m_pointOutRange.GetComponent<UISprite>();
                    if (uis != null)
                    {
                        uis.MakePixelPerfect();
                    }

                }
            }
        }
        
        /// <summary>
        /// Builds mission and portal markers. For NewMission the id is treated as an NPC id to
        /// choose the icon; m_type is not set here.
        /// </summary>
        public DHRadarPoint(long id, PointType pType, DHRadarMap map)
        {
            m_id = id;
            long npcId = id;
            if (map != null && map.gameObject != null)
            {
                switch (pType)
                {
                    case PointType.NewMission:
                        {
                            m_color = Color.yellow;
                            m_size = new Vector3(14, 22, 1);
                            m_point = (GameObject)GameObject.Instantiate(map.m_NewMissionPoint);

                            // 如果存在接任务的NPC在当前地图
                            UISprite uis = m_point.transform.GetComponentInChildren<UISprite>();
                            if (uis != null)
                            {
                                // NPCs giving a main-line task get the main notice icon, all
                                // others the branch variant.
                                if (DHTaskManager.isMainTaskNPC(npcId))
                                    uis.spriteName = "mission_notice_small";
                                else
                                    uis.spriteName = "mission_notice_small_branch";
                            }
                        }
                        break;
                    case PointType.Finished:
                        m_color = Color.yellow;
                        m_size = new Vector3(14, 20, 1);
                        m_point = (GameObject)GameObject.Instantiate(map.m_FinishMissionPoint);
                        break;
                    case PointType.PortalNextLevel:
                        m_color = Color.yellow;
                        m_size = new Vector3(20, 24, 1);
                        m_point = (GameObject)GameObject.Instantiate(map.m_PortalNextPoint);
                        break;
                    case PointType.PortalPreLevel:
                        m_color = Color.yellow;
                        m_size = new Vector3(20, 24, 1);
                        m_point = (GameObject)GameObject.Instantiate(map.m_PortalPrePoint);
                        break;
                    case PointType.PortalBackTown:
                        m_color = Color.yellow;
                        m_size = new Vector3(20, 24, 1);
                        m_point = (GameObject)GameObject.Instantiate(map.m_PortalBackPoint);
                        break;
                    case PointType.PortalBossLevel:
                        m_color = Color.yellow;
                        m_size = new Vector3(20, 24, 1);
                        m_point = (GameObject)GameObject.Instantiate(map.m_PortalBossPoint);
                        break;
                    case PointType.PortalSecretLevel:
                        m_color = Color.yellow;
                        m_size = new Vector3(20, 24, 1);
                        m_point = (GameObject)GameObject.Instantiate(map.m_PortalSecretPoint);
                        break;
                    default:
                        break;
                }

                if (m_point != null)
                {
                    m_point.transform.parent = map.gameObject.transform.parent;
                    m_point.transform.localPosition = new Vector3(100, 100, -10);
                    UISprite uis = m_point.GetComponent<UISprite>();
                    if (uis != null)
                    {
                        uis.MakePixelPerfect();
                        // All these markers draw at depth 45, above NPCs (40) and below the local
                        // player (50).
                        uis.depth = 45;
                    }
                }

                if (m_pointOutRange != null)
                {
                    m_pointOutRange.transform.parent = map.gameObject.transform.parent;
                    m_pointOutRange.SetActive(false);
                    UISprite uis = m_pointOutRange.GetComponent<UISprite>();
                    if (uis != null)
                    {
                        uis.MakePixelPerfect();
                    }

                }
            }
        }

        /// <summary>
        /// DestroyImmediate removes the objects at once; nulling the fields makes a second call do
        /// nothing.
        /// </summary>
        public void Destroy()
        {
            if (m_point != null)
            {
                GameObject.DestroyImmediate(m_point);
                m_point = null;
            }
            if (m_pointOutRange != null)
            {
                GameObject.DestroyImmediate(m_pointOutRange);
                m_pointOutRange = null;
            }
        }
    }

    /// <summary>
    /// Root object shown or hidden by SetVisible.
    /// </summary>
    public GameObject m_radarMapGo;
    /// <summary>
    /// Templates below are cloned by the DHRadarPoint constructors and never shown directly.
    /// </summary>
    public GameObject m_playerPoint;
    public GameObject m_NPCPoint;
    public GameObject m_enemyPoint;
    public GameObject m_bossPoint;
    public GameObject m_otherPlayerPoint;
    public GameObject m_otherPlayerOutRange;
    public GameObject m_NewMissionPoint;
    public GameObject m_FinishMissionPoint;
    
	public GameObject m_PortalNextPoint;
	public GameObject m_PortalPrePoint;
	public GameObject m_PortalBackPoint;
    public GameObject m_PortalBossPoint;
    public GameObject m_PortalSecretPoint;

    public UILabel  m_sceneName;
    public UILabel  m_timeLabel;
    private int     m_currHour = 0;
    private int     m_currMin = 0;
    public UISprite m_sprite;
    
    /// <summary>
    /// Markers of both kinds share this list; addNewPoint keeps ids unique across it.
    /// </summary>
    private List<DHRadarPoint> m_pointList = new List<DHRadarPoint>();
    /// <summary>
    /// Width of the visible window in map units; resetRadarMap maps 30 world units of scene width
    /// onto this width.
    /// </summary>
    public float    m_displayWidth = 180;
    /// <summary>
    /// Half of this is how far from the centre the player marker may drift before the map scrolls.
    /// </summary>
    public float    m_lockWidth = 100;      // 右边有更多地图时，小地图实际拖拉长度，超过后可显示下一个区域
    public float    m_spriteLenth = 155;    // 地图帖图宽度
    /// <summary>
    /// Recomputed by resetRadarMap; with m_mapOriX it drives the X mapping in updatePoint and the
    /// clamping in limitWithBound.
    /// </summary>
    private float   m_mapWidth = 180;       // 当前地图宽度
    public float    m_mapHeight = 60;       // 当前地图高度
    private float   m_mapOriX = -90;        // 当前地图左下角位置
    private float   m_mapOriY = -30;        // 当前地图左下角位置

    private string  m_noon = "AM";
    private List<GameObject> m_mapSpriteList = new List<GameObject>();

    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so it holds the most recently awakened instance.
    /// </summary>
    private static DHRadarMap mSelf = null;
    public static DHRadarMap Self
    {
        get { return mSelf; }
    }

    /// <summary>
    /// Both add events route to overloads of addNewPoint, told apart by their second argument's
    /// type.
    /// </summary>
    void Awake()
    {
        Messenger.AddListener<long, DH_CHAR_TYPE>("AddRadarPoint", addNewPoint);
        Messenger.MarkAsPermanent("AddRadarPoint");

		Messenger.AddListener<long, DHRadarPoint.PointType>("AddRadarPoint2", addNewPoint);
		Messenger.MarkAsPermanent("AddRadarPoint2");
    
        Messenger.AddListener<long>("RemoveRadarPoint", removePoint);
        Messenger.MarkAsPermanent("RemoveRadarPoint");
        
        Messenger.AddListener<long,Vector3>("UpdateRadarPoint", updatePoint);
        Messenger.MarkAsPermanent("UpdateRadarPoint");
        
        Messenger.AddListener<DHScene>("ResetRadarMap", resetRadarMap);
        Messenger.MarkAsPermanent("ResetRadarMap");
        
        // 角色转职后更新cid
        Messenger.AddListener<long, long>("UpdatePlayerCid", updatePlayerCid);
        Messenger.MarkAsPermanent("UpdatePlayerCid");

        mSelf = this;
    }

    void OnDestroy()
    {
        // Only the extra tile copies are in this list; the original m_sprite is not destroyed
        // here.
        for (int i = 0; i < m_mapSpriteList.Count; i++)
        {
            if (m_mapSpriteList[i] != null)
            {
                GameObject.Destroy(m_mapSpriteList[i]);
            }
        }
        m_mapSpriteList.Clear();

        // Unregisters the same six handlers added in Awake so no event reaches a destroyed object.
        Messenger.RemoveListener<long, DH_CHAR_TYPE>("AddRadarPoint", addNewPoint);
        Messenger.RemoveListener<long, DHRadarPoint.PointType>("AddRadarPoint2", addNewPoint);
        Messenger.RemoveListener<long>("RemoveRadarPoint", removePoint);
        Messenger.RemoveListener<long, Vector3>("UpdateRadarPoint", updatePoint);
        Messenger.RemoveListener<DHScene>("ResetRadarMap", resetRadarMap);
        Messenger.RemoveListener<long, long>("UpdatePlayerCid", updatePlayerCid);

        mSelf = null;
    }

    void Update()
    {
    }

    // Use this for initialization
    void Start()
    {
        
    }

    void OnLevelWasLoaded(int level)
	{
        // Markers from the previous scene are dropped on every level load.
        ClearAllPoints();
	}
	
    public void ClearAllPoints()
    {
        foreach (DHRadarPoint point in m_pointList)
        {
            point.Destroy();
        }
        m_pointList.Clear();
    }

    public void SetVisible(bool flag)
    {
        if (m_radarMapGo != null)
        {
            m_radarMapGo.SetActive(flag);
        }
    }

    /// <summary>
    /// Example: scene X limits 0..60 give width 60, so m_mapWidth = 60*180/30 = 360; with a tile
    /// scale of 155, count = ceil(360/155) = 3, the original tile moves to x = -155 and copies go
    /// to 0 and 155, and the origin becomes (-180, -30).
    /// </summary>
    public void resetRadarMap(DHScene scene)
    {
        // 小地图地图
        for (int i = 0; i < m_mapSpriteList.Count; i++)
        {
            if (m_mapSpriteList[i] != null)
            {
                GameObject.Destroy(m_mapSpriteList[i]);
            }
        }
        m_mapSpriteList.Clear();

        float sceneWidth = scene.m_sceneLimitMaxX - scene.m_sceneLimitMinX;
        // Scenes narrower than 30 world units are drawn at the display width instead of shrinking.
        if (sceneWidth < 30)
        {
            m_mapWidth = m_displayWidth;
        }
        else
        {
            m_mapWidth = sceneWidth * m_displayWidth / 30;
        }

        Vector3 position = m_sprite.transform.localPosition;
        Vector3 scale = m_sprite.transform.localScale;
        // Tile length comes from the sprite's X scale, overriding the inspector value.
        m_spriteLenth = scale.x;
        int count = Mathf.CeilToInt(m_mapWidth / m_spriteLenth);
        // At least two tiles are always laid out; when one tile would do, the map width falls back
        // to the display width.
        if (count <= 1)
        {
            count = 2;
            m_mapWidth = m_displayWidth;
        }
        m_mapOriX = -m_mapWidth / 2;
        m_mapOriY = -m_mapHeight / 2;

        position.x = -(count - 1) * (m_spriteLenth / 2);
        m_sprite.transform.localPosition = position;
        // Starts at 1 because the original m_sprite is the first tile; copies are tracked so the
        // next reset destroys them.
        for (int i = 1; i < count; i++)
        {
            GameObject go = (GameObject)GameObject.Instantiate(m_sprite.gameObject);
            position.x += m_spriteLenth;
            go.transform.parent = gameObject.transform;
            go.transform.localPosition = position;
            go.transform.localScale = scale;

            m_mapSpriteList.Add(go);
        }

        string bossLevelMark = string.Empty;
        // Scene ids 930000 to 939999: the last two digits are the level and the two before are the
        // floor, so 931205 gives "12-5 ". Boss levels show "BOSS" instead, and only these scenes
        // show a difficulty text.
        if (scene.m_sceneId < 940000 && scene.m_sceneId >= 930000)
        {
            int level = scene.m_sceneId % 100;
            int floorLevel = scene.m_sceneId / 100 % 100;
            if (!scene.m_isBossLevel)
            {
                bossLevelMark = string.Format("{0}-{1} ", floorLevel, level );
            }
            else
            {
                bossLevelMark = "BOSS";
            }
            m_timeLabel.text = Localization.GetValue("DIFFICULTY_" + DHMain.roomDefficulty);
        }
        else
            m_timeLabel.text = string.Empty;

        m_sceneName.text = bossLevelMark + scene.SceneName;
    }

    // 添加雷达图上的点
    public void addNewPoint(long id, DH_CHAR_TYPE type)
    {
        int idType = (int)type;
        // Types whose numeric value is 10 or more get no marker.
        if (idType >= 10)
            return;

        // 已经存在的点不用添加
        foreach (DHRadarPoint point in m_pointList)
        {
            if (point.m_id == id)
                return;
        }
        // The duplicate check compares ids only, so a character whose id already belongs to a
        // mission or portal marker is not added.
        DHRadarPoint newPoint = new DHRadarPoint(id, type, this);
        m_pointList.Add(newPoint);
    }

	// 添加任务标志点
	public void addNewPoint(long id, DHRadarPoint.PointType type)
	{
		int idType = (int)type;
		// Only PointType values below MaxSpecailPoint are accepted.
		if(idType >= (int)DHRadarPoint.PointType.MaxSpecailPoint)
			return;
		
		// 已经存在的点不用添加
		foreach(DHRadarPoint point in m_pointList)
		{
			if(point.m_id == id)
				return;
		}
		DHRadarPoint newPoint = new DHRadarPoint(id, type, this);
		m_pointList.Add(newPoint);
	}
	
    public void removePoint(long id)
    {
        // The loop keeps the last match; one call removes at most one marker, and an unknown id
        // does nothing.
        DHRadarPoint pTemp = null;
        foreach (DHRadarPoint point in m_pointList)
        {
            if (point.m_id == id)
            {
                pTemp = point;
            }
        }
        if (pTemp != null)
        {
            pTemp.Destroy();
            m_pointList.Remove(pTemp);
        }
    }

    public void updatePlayerCid(long oldId, long newId)
    {
        foreach (DHRadarPoint point in m_pointList)
        {
            // Only the local player's marker is re-keyed, so later update and remove messages that
            // use the new id find it.
            if (point.m_id == oldId && point.m_type == DH_CHAR_TYPE.kTypePlayer)
            {
                point.m_id = newId;
                break;
            }
        }
    }

    // 更新点在雷达图上的位置
    public void updatePoint(long id, Vector3 position)
    {
        // updatePoint maps scene coordinates to map units. Example: X limits 0..60, m_mapWidth
        // 360, origin -180; wX = 15 gives 15/60*360 - 180 = -90. Z maps onto m_mapHeight the same
        // way.
        if (m_sprite == null)
            return;

        foreach (DHRadarPoint point in m_pointList)
        {
            // Only the first marker with this id is handled; the break below ends the search.
            if (point.m_id == id && DHMain.currentScene != null)
            {
                float wX = position.x;
                float wZ = position.z;
                float x = DHMain.currentScene.m_sceneLimitMinX;
                float z = DHMain.currentScene.m_sceneLimitMinZ;
                float w = DHMain.currentScene.m_sceneLimitMaxX - DHMain.currentScene.m_sceneLimitMinX;
                float h = DHMain.currentScene.m_sceneLimitMaxZ - DHMain.currentScene.m_sceneLimitMinZ;

                float locX = (wX - x) / w * m_mapWidth + m_mapOriX;
                float locZ = (wZ - z) / h * m_mapHeight + m_mapOriY;
                if (point.m_point != null)
                {
                    point.m_point.transform.localPosition = new Vector3(locX, locZ, -10);
                }

                // 玩家的点为中心，小地图移动
                if (point.m_type == DH_CHAR_TYPE.kTypePlayer)
                {
                    // Screen X of the player is marker X plus panel X. Example: lockWidth 100,
                    // locX 120, panel at 0 gives 120 > 50, so the panel moves to -70 and the
                    // player sits at 50.
                    Vector3 lTempPosition = transform.parent.transform.localPosition;
                    float lPointX = locX + lTempPosition.x;

                    if (lPointX > m_lockWidth / 2)
                    {
                        lTempPosition.x -= (lPointX - m_lockWidth / 2);
                    }
                    else if (lPointX < (-m_lockWidth / 2))
                    {
                        lTempPosition.x -= (lPointX + m_lockWidth / 2);
                    }

                    // Keeps the map covering the window. With m_mapWidth 360 and display 180 the
                    // panel X is clamped to -90..90; when the map is exactly as wide as the
                    // display the panel stays at 0.
                    float mapRight = m_mapWidth / 2 + lTempPosition.x;
                    float mapLeft = -m_mapWidth / 2 + lTempPosition.x;
                    if (mapRight < m_displayWidth / 2)
                    {
                        lTempPosition.x = m_displayWidth / 2 - m_mapWidth / 2;
                    }
                    else if (mapLeft > -m_displayWidth / 2)
                    {
                        lTempPosition.x = m_mapWidth / 2 - m_displayWidth / 2;
                    }
                    transform.parent.transform.localPosition = lTempPosition;

                    // 重设其他玩家标志
                    foreach (DHRadarPoint tmpPoint in m_pointList)
                    {
                        if (tmpPoint.m_type == DH_CHAR_TYPE.kTypeOtherPlayer)
                        {
                            checkIfOutRange(tmpPoint);
                        }
                    }
                }
                // 按最大范围限制其他玩家标志位置
                else if (point.m_type == DH_CHAR_TYPE.kTypeOtherPlayer)
                {
                    checkIfOutRange(point);
                }

                // Runs for every marker type after placement and arrow handling.
                limitWithBound(point);
                break;
            }
        }
    }

    // 超过范围的其他玩家
    private void checkIfOutRange(DHRadarPoint point)
    {
        // Screen X is the marker's local X plus the panel's X. Past half the display width on
        // either side the marker is hidden and its arrow appears just inside that edge, 4 units
        // in, at the marker's height.
        Vector3 lTempPosition = transform.parent.transform.localPosition;
        float locX = point.m_point.transform.localPosition.x;
        float locY = point.m_point.transform.localPosition.y;
        float lPointX = locX + lTempPosition.x;

        if (lPointX > m_displayWidth / 2)
        {
            // 镜头右侧
            if (point.m_point != null)
            {
                point.m_point.SetActive(false);
            }

            if (point.m_pointOutRange != null)
            {
                point.m_pointOutRange.SetActive(true);
                // Right-side arrow keeps rotation 0; the left-side arrow below is turned 180
                // degrees to point the other way.
                point.m_pointOutRange.transform.localEulerAngles = new Vector3(0,0,0);
                point.m_pointOutRange.transform.localPosition = new Vector3(m_displayWidth / 2 - lTempPosition.x - 4, locY, -10);
            }
        }
        else if (lPointX < -m_displayWidth / 2)
        {
            if (point.m_point != null)
            {
                point.m_point.SetActive(false);
            }

            if (point.m_pointOutRange != null)
            {
                point.m_pointOutRange.SetActive(true);
                point.m_pointOutRange.transform.localEulerAngles = new Vector3(0, 0, 180);
                point.m_pointOutRange.transform.localPosition = new Vector3(-m_displayWidth / 2 - lTempPosition.x + 4, locY, -10);
            }
        }
        else
        {
            if (point.m_point != null)
            {
                point.m_point.SetActive(true);
            }

            if (point.m_pointOutRange != null)
            {
                point.m_pointOutRange.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Clamps active markers so their full extent stays inside the ±half map width and height.
    /// Example: a boss marker 16x20 on a map 60 high is held to y between -20 and 20.
    /// </summary>
    private void limitWithBound(DHRadarPoint point)
    {
        if (point != null && point.m_point != null && point.m_point.activeInHierarchy)
        {
            float halfSizeX = point.m_size.x / 2;
            float halfSizeY = point.m_size.y / 2;
            float mapX = m_mapWidth / 2;
            float mapY = m_mapHeight / 2;
            Vector3 position = point.m_point.transform.localPosition;
            if (position.x > (mapX - halfSizeX))
            {
                position.x = (mapX - halfSizeX);
            }
            else if (position.x < (-mapX + halfSizeX))
            {
                position.x = (-mapX + halfSizeX);
            }
            if (position.y > (mapY - halfSizeY))
            {
                position.y = (mapY - halfSizeY);
            }
            else if (position.y < (-mapY + halfSizeY))
            {
                position.y = (-mapY + halfSizeY);
            }
            point.m_point.transform.localPosition = position;
        }

        // Arrows are clamped with a fixed 6-unit margin instead of a per-marker size.
        if (point != null && point.m_pointOutRange != null && point.m_pointOutRange.activeInHierarchy)
        {
            float mapX = m_mapWidth / 2;
            float mapY = m_mapHeight / 2;
            Vector3 position = point.m_pointOutRange.transform.localPosition;
            if (position.x > (mapX - 6))
            {
                position.x = (mapX - 6);
            }
            else if (position.x < (-mapX + 6))
            {
                position.x = (-mapX + 6);
            }
            if (position.y > (mapY - 6))
            {
                position.y = (mapY - 6);
            }
            else if (position.y < (-mapY + 6))
            {
                position.y = (-mapY + 6);
            }

            point.m_pointOutRange.transform.localPosition = position;
        }
    }
}

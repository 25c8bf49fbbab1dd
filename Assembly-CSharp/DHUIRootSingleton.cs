/*
 * Keeps one persistent UI root across scene loads and offers static switches for it. Awake keeps
 * the first instance, destroys later copies and fixes the UIRoot height by screen aspect. Each
 * scene load then destroys the root for indices 0 to 3, or otherwise closes windows and resets
 * task steps; either way it re-enables touch and force-shows the battle panels. Touch is toggled
 * through the ui layer bit of the camera's event mask, and hiding panels is reference-counted.
 */
using UnityEngine;

/// <summary>
/// 常住UI根脚本(战斗过场景不销毁)
///    （后加）提供屏幕缩放比接口，以修正一些界面的偏移.....2013.12.10
///     (后加）提供点击事件开关 DHMain.time_reset 也脱离DHMain监管了..... 2013.12.31
/// </summary>
public class DHUIRootSingleton : MonoBehaviour
{
    public static DHUIRootSingleton instance = null;
    /// <summary>
    /// Counts Awake calls minus OnDestroy calls; instance is cleared only when this drops to zero
    /// or below.
    /// </summary>
    private static int RefCount = 0;
    
    public GameObject m_mainUIPanel;
    public GameObject m_joyPanel;
    public GameObject m_potionBtn;
    public GameObject m_playerHpBar;
    public DHBattleFriendBtn[] m_friendBtns;
    public BattleSceneHurtRankUI m_rankUI;
    public DHGoldLvCrystalSet m_goldCrystalSet;

    public UICamera m_uiCamera;
    public UIRoot m_uiRoot;
    /// <summary>
    /// 目标指引按钮
    /// </summary>
    public GameObject m_GOBtn;
    /// <summary>
    /// 点击面板
    /// </summary>
    public GameObject m_touchPanel;
    /// <summary>
    /// 雷达图
    /// </summary>
    public DHRadarMap m_radarMap;
    /// <summary>
    /// 目标指引背景
    /// </summary>
    public UISprite m_GoBtnSprite;

    private static int m_battleUILockCnt;

    private bool isFirstTime;

    void Awake()
    {
        DontDestroyOnLoad(this);
        RefCount += 1;

        // Persistence is requested before this check. A later copy is destroyed at once, so only
        // the first instance stays.
        if (instance != null)
        {
            DestroyImmediate(this.gameObject);
            return;
        }
        else
        {
            instance = this;
        }

        Camera cam = transform.GetComponentInChildren<Camera>();
        cam.near = -40.0f;
        m_uiCamera = cam.GetComponent<UICamera>();
        m_uiRoot = GetComponentInChildren<UIRoot>();
        if (m_uiRoot != null)
        {
            // Picks a fixed UI height from width over height. Wider than 1.78 gets 600, 16:9
            // (1.777) and 16:10 (1.6) get 640, 4:3 (1.333) gets 720, and 1.315 or narrower gets
            // 768.
            float screenKuanGao = (float)Screen.width / (float)Screen.height;
            //宽屏，对齐宽度
            if (screenKuanGao > 1.78f)
            {
                m_uiRoot.minimumHeight = 600;
                m_uiRoot.maximumHeight = 600;
            } else if(screenKuanGao <= 1.78f && screenKuanGao > 1.48f)
            {
                m_uiRoot.minimumHeight = 640;
                m_uiRoot.maximumHeight = 640;
            } else if(screenKuanGao <= 1.48f && screenKuanGao > 1.315f)
            {
                m_uiRoot.minimumHeight = 720;
                m_uiRoot.maximumHeight = 720;
            } else
            {
                m_uiRoot.minimumHeight = 768;
                m_uiRoot.maximumHeight = 768;
            }
            
        }

        transform.position = new Vector3(0, -99, 0);
    }

    void Start()
    {
        Invoke("DisableAllActiveAnchor", 0.5f);
        if (DHMain.playerFunction != null) {
            DHMain.playerFunction.m_GoBtn = m_GOBtn;
            DHMain.playerFunction.m_GoSprite = m_GoBtnSprite;
        }
    }

    void Update()
    {

    }

    void OnDestroy()
    {
        RefCount -= 1;
        if (RefCount <= 0)
        {
            instance = null;
        }
    }

    void OnLevelWasLoaded(int level)
    {
        if (level <= 3)
            DestroyImmediate(gameObject);
        else 
        {
            // The first scene load after creation only sets the flag; every later one broadcasts
            // the close-all-windows message.
            if (!isFirstTime)
                isFirstTime = true;
            else
                Messenger.Broadcast("DELEGATE_NAME_CLOSE_ALL_WINDOW");

            DHTaskManager.ResetTaskStep();
        }
        //重置点击事件开关
        uiTouchEnable(true);
        // Forced show zeroes the hide count, so panels hidden in the previous scene come back even
        // without matching show calls.
        hideBattleUI(true, true);
    }

    void DisableAllActiveAnchor()
    {
        UIAnchor[] anchors = NGUITools.FindActive<UIAnchor>();
        for (int i = 0; i < anchors.Length; i++)
            anchors[i].enabled = false;

        m_goldCrystalSet.OnEnable();
    }

    public static void uiTouchEnable(bool enable)
    {
        if (instance != null && instance.m_uiCamera != null)
        {
            // Disabling releases the current touch before clearing the ui bit. Masking the layer
            // index with 31 keeps the shift within an int.
            if (enable)
                instance.m_uiCamera.eventReceiverMask |= 1 << (LayerMask.NameToLayer("ui") & 31);
            else
            {
                UICamera.releaseCurrentTouch();
                instance.m_uiCamera.eventReceiverMask &= ~(1 << (LayerMask.NameToLayer("ui") & 31));
            }
        }
    }

    /// <summary>
    /// 界面显示隐藏
    /// </summary>
    /// <param name="enable">是否显示</param>
    /// <param name="isMust">是否强制显示(跳过引用中断)</param>
    public static void hideBattleUI(bool enable, bool isMust = false)
    {
        if (instance != null)
        {
            // Example: two hides take the count to 2, and only the first one hides the panels and
            // releases touch. The first show brings the count to 1 and returns; the second brings
            // it to 0 and shows the panels. isMust or a negative count resets it to 0 and shows
            // them at once.
            if (enable)
            {
                m_battleUILockCnt--;
                m_battleUILockCnt = (m_battleUILockCnt < 0 || isMust) ? 0 : m_battleUILockCnt;
                if (m_battleUILockCnt > 0)
                    return;
            }
            else
            {
                m_battleUILockCnt++;
                if (m_battleUILockCnt > 1)
                    return;
                UICamera.releaseCurrentTouch();
            }

            if (instance.m_mainUIPanel != null)
                instance.m_mainUIPanel.SetActive(enable);
            if (instance.m_joyPanel != null)
                instance.m_joyPanel.SetActive(enable);
            if (instance.m_touchPanel != null)
                instance.m_touchPanel.SetActive(enable);
        }
    }

    /// <summary>
    /// 获取屏幕缩放比
    /// </summary>
    public static Vector2 GetScreenScale()
    {
        // Returns zero when the root, camera or UIRoot is missing. Otherwise it returns the
        // camera's pixel size, rescaled to UI units when the root adjusts pixel size; for example,
        // a 1920x1080 camera with active height 640 yields about 1137.8 by 640.
        if (instance == null || instance.m_uiCamera == null || instance.m_uiRoot == null)
            return Vector2.zero;
        Rect pixelRect = instance.m_uiCamera.camera.pixelRect;
        Vector2 screenScale = Vector2.one;
        screenScale.x = pixelRect.width;
        screenScale.y = pixelRect.height;

        if (instance.m_uiRoot.pixelSizeAdjustment != 1.0f && screenScale.y > 1.0f)
        {
            float scaleHeight = (float)instance.m_uiRoot.activeHeight / screenScale.y;
            screenScale.x *= scaleHeight;
            screenScale.y *= scaleHeight;
        }
        return screenScale;
    }
}

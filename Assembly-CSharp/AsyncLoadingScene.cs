/*
 * Shows a loading screen that loads the scene named in the static m_staScene asynchronously and
 * passes a 0–100 percentage to any LoadingWindow under the same root every frame. Start destroys
 * any earlier instance, keeps this object alive through the load and starts loadScene. For the
 * "battle" and "town" scenes, loadScene then waits for DHAppManager.m_isFinishLoading, and opens
 * an offline dialog if that takes longer than m_loadTimeThd seconds from Start. With no scene name
 * set, the screen only fills a three-second progress bar and then destroys itself.
 */
using UnityEngine;
using System.Collections;
using DHScripts;
using Cmd;


public class AsyncLoadingScene : MonoBehaviour {
    private AsyncOperation m_async;
    [HideInInspector]
    public float m_percent = 0.0f;
    [HideInInspector]
    public static AsyncLoadingScene m_instance;
    [HideInInspector]
    public float m_loadTimeThd = 60.0f;//default time
    [HideInInspector]
    public static string m_staScene = string.Empty;
    private float m_startTime = 0;
    public UILabel mTipLabel;
    private bool m_isFail = false;
    public static bool mStaIsLoadingNow = false;

    void OnEnable() {
        mStaIsLoadingNow = true;
    }

    void OnDisable() {
        mStaIsLoadingNow = false;
    }

    void Start() {

        // The 16-second limit set here replaces the 60-second field default before loadScene reads
        // it.
        this.m_loadTimeThd = 16f;

        //for teleport can't use
        if (m_instance != null) {
            GameObject.DestroyImmediate(m_instance.gameObject);
        }

        if (!string.IsNullOrEmpty(m_staScene)) {
            m_startTime = Time.time;

            StartCoroutine(loadScene());
            GameObject.DontDestroyOnLoad(gameObject);
            m_instance = this;
            m_isFail = false;
        }

        int tipId = Random.Range(1, 22);
        mTipLabel.text = Localization.GetValue(string.Format("LOADING_SCENE_TIP_{0}", tipId));
    }

    void Update() {
        if (m_async != null) {
            m_percent = m_async.progress * 100;
        }
        else if (string.IsNullOrEmpty(m_staScene)) {
            // Progress advances by 100/3 percent per second, so the bar fills in about three
            // seconds; at 60 fps each frame adds about 0.56.
            m_percent = m_percent + Time.deltaTime / 3 * 100;
            if (m_percent >= 100) {
                Destroy(gameObject);
                Resources.UnloadUnusedAssets();
            }
        }
        else {
            m_percent = 0.0f;//set 0
        }

        TestSetProgressValue();
    }

    IEnumerator loadScene() {
        m_async = Application.LoadLevelAsync(m_staScene);

        yield return m_async;

        if (DHMain.App.m_sceneName == "battle" || DHMain.App.m_sceneName == "town") {
            //this is a hack, indicate battle init is done
            while (!DHAppManager.m_isFinishLoading) {
                // m_isFail keeps the network close and dialog to one time; the loop still keeps
                // waiting for the finish flag afterward.
                if(Time.time - m_startTime > m_loadTimeThd && !m_isFail)
                {
                    DHMain.App.CloseLcNetwork();
                    DHMain.App.OpenNetworkOfflineDialog();
                    m_isFail = true;
                }

                yield return null;
            }
        }

        Destroy(gameObject);
        Resources.UnloadUnusedAssets();
    }

    void TestSetProgressValue() {
        LoadingWindow lw = gameObject.transform.root.GetComponentInChildren<LoadingWindow>();
        if (lw != null) {
            lw.SetLoadingPercent(m_percent);
        }
    }
}

/*
 * Static helpers and state for choosing and entering instance stages. EnterStage copies the
 * selected mode and difficulty into DHMain and switches to battle. OpenInstanceMapUpdateWindow
 * stores the callbacks and version, then asks the player; if they confirm, the update window is
 * created and given that stored state.
 */
using UnityEngine;

public class DHInstanceUtils
{
    public const int DEFAULT_DIFFICULTY = 1;

    public enum InstanceMode
    {
        E_SINGLE_PLAY = 1,
        E_RAND_PARTY = 2,
        E_NEW_PARTY = 3,
        E_MAX = 4
    }

    public static int mStaCurrMaxCompletedStage;

    public static InstanceMode mCurrStageSelectedMode;

    public static int mStaCurrDifficulty = 1;

    private static string mStaCurrVer = string.Empty;

    public static void EnterStage(int stageId)
    {
        // The room key and target id are reset so a stage entered from here does not carry over
        // values from an earlier room.
        DHMain.roomMode = (int)mCurrStageSelectedMode;
        DHMain.roomDefficulty = mStaCurrDifficulty;
        DHMain.roomKey = string.Empty;
        DHMain.roomTargetCid = 0L;
        DHMain.switchToBattle(stageId, DHMain.m_prepareSceneInfo.mapId);
    }

    /// <summary>
    /// Runs as the confirm action of the query window. The fields are assigned in the same call as
    /// Instantiate, which is before the window's Start, so Start sees the version when it builds
    /// its request.
    /// </summary>
    private static void EnterMapUpdateImmediate()
    {
        DHUtils.CloseHalfWaitingWindow();
        DHUtils.DestroyFadeOutPopupWindow();
        GameObject original = (GameObject)Object.Instantiate(Resources.Load("Prefabs/Instance/WorldMapUpdateWindow"));
        original.transform.position = new Vector3(0f, -999f, -501f);
        DHInstanceMapUpdateWindow component = original.GetComponent<DHInstanceMapUpdateWindow>();
        component.mOnUpdateFinished = mStaUpdateOnFinished;
        component.mOnUpdateFailed = mStaUpdateOnFailed;
        component.mDownloadFIleVer = mStaCurrVer;
    }

	private static DHInstanceMapUpdateWindow.OnUpdateFinished mStaUpdateOnFinished;
	private static DHInstanceMapUpdateWindow.OnUpdateFinished mStaUpdateOnFailed;

    public static void OpenInstanceMapUpdateWindow(DHInstanceMapUpdateWindow.OnUpdateFinished onFinished, DHInstanceMapUpdateWindow.OnUpdateFinished onFailed, string ver)
    {
        // Kept in static fields because the confirm callback takes no arguments.
        mStaCurrVer = ver;
        mStaUpdateOnFinished = onFinished;
        mStaUpdateOnFailed = onFailed;
        DHUtils.OpenQueryCheckBoxWindow(EnterMapUpdateImmediate, null, null, Localization.GetValue("TIP"), Localization.GetValue("UPDATE_MAP_HINTS"), false, false, true, Localization.GetValue("DOWNLOAD"));
    }
}

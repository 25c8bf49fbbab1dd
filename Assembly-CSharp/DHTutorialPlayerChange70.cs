/*
 * Switches the player through DHTutorial01.ChangePlayer, then reports the task step done and
 * destroys its own object, all within begin.
 */
using UnityEngine;

/// <summary>
/// 切换到主人公70：重新穿上所有装备，切换回布鲁克的动画
/// 任务步骤70
/// </summary>
public class DHTutorialPlayerChange70 : DHTutorialBase {

    void Start()
    {
    }

    void Update()
    { 
    }

    public override void begin()
    {
        base.Start();

        // 装备切换为无限
        DHTutorial01.ChangePlayer();
        
        // 通知任务系统，本步骤完成
        SendFinished();
    }

    void SendFinished()
    {
        DHTaskManager.delegateCurrentStepDone();
        Destroy(gameObject);
    }
}

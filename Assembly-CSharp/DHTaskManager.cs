/*
 * Holds the player's current main and branch missions in static state, walks each through its
 * steps (talk dialogs, scripted NPC or player movement, guide tutorials) and tells the server when
 * the last step ends. Missions arrive through updateTaskWhenEnterScene, updateTask or initTaskList
 * and reach updateTaskContent, which stores them and selects step 0. executeMainCurrentStep and
 * executeBranchCurrentStep start a step only when the scene fits, mark it Processing and record
 * which kind is running; delegateCurrentStepDone later advances that kind's index. Each execute
 * method returns at once while the other kind's step is Processing, so only one step runs at a
 * time. The class also answers feature-unlock checks from the main mission id or player level, and
 * keeps lazily cached scans of the running mission's steps.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Cmd;
using DHScripts;
using ProtoBuf;

/// <summary>
/// Every member is static, so all callers share one set of mission and step state; nothing here is
/// per instance.
/// </summary>
public class DHTaskManager
{
    /// <summary>
    /// Life of one step: selecting it sets New, starting it sets Processing, and finishing it sets
    /// Done. The execute methods act only on a step that is still New, so a step that could not
    /// start stays New and can be retried on a later call.
    /// </summary>
    public enum DHTaskProcess
    {
        None,
        New,
        Processing,
        Done,
    }
	/// <summary>
	/// Sets when a talk step may open: forced talk at any time, scene talk only inside the
	/// mission's target scene, and NPC talk only when the touched NPC is the mission's NPC in that
	/// target scene.
	/// </summary>
	public enum DHTalkType 
	{
		eNpcTalk = 1,
		eSceneTalk = 2,
		eForcedTalk = 3,
	};
	
	/// <summary>
	/// Numbered from 1. getTaskType casts MissionInfo.type straight into this enum, so a server
	/// value outside the list yields an unnamed value.
	/// </summary>
	public enum DHTaskType
	{
		eKillEnemy = 1,
		eCollectItem,
		eReachScene,
		eFinishTalk,
		eHitCombo,
		eImproveLevel,
		eComposeEquip,
		eMakeFirend,
		eCollectSuit,
		eCollectGold,
		eCollectCrystal,
		eGetVIP,
		eGetHonor,
		eLevelUp,
		eEquipSomething,
	};

    /// <summary>
    /// MissionInfo.kind is compared against these values as an int, so the numbers must stay as
    /// they are.
    /// </summary>
    public enum DHTaskKind 
	{
		eNone = 0,
		eMainTask = 1,
		eBranchTask = 2,
	};

    public enum DHTaskNPCStepType 
    {
        Idle = 0,
        Movement,
        Skill
    };
    // main task
    public static MissionInfo mainTask = null;
    // branch task
    public static MissionInfo branchTask = null;
    // cur tutorial object
    private static DHTutorialBase curTutorial = null;
    // cur new step
    private static int m_CurMainMissionStepIndex = 0;
    /// <summary>
    /// The selected main step object and its state. The index points into mainTask.steps and moves
    /// forward only in handleCurrentMainStepDone, or back to 0 in ResetTaskStep and
    /// updateTaskContent.
    /// </summary>
    private static MissionInfo.MissionStep m_CurMainMissionStep = null;
    /// <summary>
    /// Tested by executeBranchCurrentStep; while it is Processing the branch mission cannot start a
    /// step.
    /// </summary>
    private static DHTaskProcess m_CurMainMissionStepProcess = DHTaskProcess.None;
    // cur branch STEP
    private static int m_CurBranchMissionStepIndex = 0;
    /// <summary>
    /// Branch counterpart of the main step fields. Its Processing state blocks
    /// executeMainCurrentStep in the same way.
    /// </summary>
    private static MissionInfo.MissionStep m_CurBranchMissionStep = null;
    /// <summary>
    /// Tested by executeMainCurrentStep; while it is Processing the main mission cannot start a
    /// step.
    /// </summary>
    private static DHTaskProcess m_CurBranchMissionStepProcess = DHTaskProcess.None;
    //
    private static DHTaskKind m_CurrentProcessTaskKind = DHTaskKind.eNone;
    /// <summary>
    /// Scene id for which isLocalNPCTask last found a local NPC step, letting later calls in that
    /// scene skip the scan. 0 means no scene is cached.
    /// </summary>
    private static int m_CurrentLocalNPCBattleSenceID = 0;

    /// <summary>
    /// Set only when guide tutorial 13 is created. While it is set, finishing the last step of
    /// either mission disables UI touch. A new main mission clears it.
    /// </summary>
    private static bool m_isMustToDoMission = false;
    /// <summary>
    /// Set on scene entry so that the next updateTask call only rebuilds NPCs and skips the content
    /// update.
    /// </summary>
    private static bool m_isFirstEnterSceneUpdatedMission = false;
    /// <summary>
    /// Set on scene entry so that wannaExecuteMainTaskWhenInitScene runs the full updateTaskContent
    /// once, the first time the scene is ready.
    /// </summary>
    private static bool m_isFirstEnterSceneExecuteMission = false;

    /// <summary>
    /// Step index of a talk whose speaker cid is -100 or lower, found by
    /// CheckIfBossDialogMissionAt; -1 means not found yet. The step-done handlers broadcast the
    /// boss-dialog end when the finished index equals it.
    /// </summary>
    private static int m_isBossDialogIndexStep = -1;

    /// <summary>
    /// The four fields below are tri-state caches for the IsContain... properties: -1 not computed,
    /// 0 false, 1 true. They are cleared only by updateTaskContent and ResetTaskStep, so a result
    /// stays fixed while steps advance. Main and branch share them, so a new branch mission also
    /// clears answers worked out for the main one.
    /// </summary>
    private static int m_isContainBackhomePortal = -1;
    private static int m_isContainOtherMovementStepAtBattle = -1;
    private static int m_isContainOtherMovementStepBeforeKilled = -1;
    private static int m_isContainOtherMovementStepAfterKilled = -1;

    private static List<FunctionInfo> m_willOpenFunction = new List<FunctionInfo>();

    /// <summary>
    /// Returns null for eNone or when the requested mission is not set.
    /// </summary>
    public static MissionInfo getTask(DHTaskKind kind)
    {
        MissionInfo rlt = null;

        if (kind == DHTaskKind.eMainTask)
        {
            rlt = mainTask;
        }
        else if (kind == DHTaskKind.eBranchTask)
        {
            rlt = branchTask;
        }
        return rlt;
    }


    // when enter scene,this update main task.
    public static void updateTaskWhenEnterScene(MissionInfo taskInfo)
    {
        // Stores the mission without starting any step; the two flags below split the rest of the
        // work between the next updateTask call and wannaExecuteMainTaskWhenInitScene.
        mainTask = taskInfo;

        m_isFirstEnterSceneUpdatedMission = true;
        m_isFirstEnterSceneExecuteMission = true;
        // because new role no operate, should to touch left-buttom btn.
        DHUIRootSingleton.uiTouchEnable(false);
    }

    public static void updateTask(MissionInfo taskInfo) 
    {
        // The first update after scene entry is used up here. It only creates NPCs and skips
        // updateTaskContent, which wannaExecuteMainTaskWhenInitScene runs later instead.
        if (m_isFirstEnterSceneUpdatedMission)
        {
            m_isFirstEnterSceneUpdatedMission = false;
            DHNpcManager.CreateAllNPC();
            return;
        }
        // Stores the mission and starts its first step, then refreshes the hall's fold buttons and
        // any special tips.
        updateTaskContent(taskInfo);

        if (DHBattleHallUI.shared() != null)
        {
            DHBattleHallUI.shared().initAllFoldBtn();
        }

        DHTutorialTipsManager.checkSpecTips();
    }

    /// <summary>
    /// Installs a main or branch mission, clears the step-scan caches, broadcasts the change and
    /// selects step 0. A kind that is neither main nor branch only triggers the broadcast.
    /// </summary>
    private static void updateTaskContent(MissionInfo taskInfo) 
    {
        // A new main mission also clears the must-do flag and turns UI touch back on, undoing the
        // lock set when the previous mission finished.
        if (taskInfo.kind == (int)DHTaskKind.eMainTask)
        {
            m_isMustToDoMission = false;
            m_isBossDialogIndexStep = -1;
            m_isContainBackhomePortal = -1;
            m_isContainOtherMovementStepAtBattle = -1;
            m_isContainOtherMovementStepAfterKilled = -1;
            m_isContainOtherMovementStepBeforeKilled = -1;

            // because normal role no operate, should to recover left-buttom btn.
            DHUIRootSingleton.uiTouchEnable(true);
            mainTask = taskInfo;

            // The NPCs are rebuilt for the new mission. The cached tutorial player is cleared and
            // the local hit damage is reset to (30, 50) each time a main mission is installed.
            DHNpcManager.CreateAllNPC();
            DHTutorial01.cachedPlayer = null;
            DHMain.playerFunction.m_localHitDamagePlayer = new Vector2(30, 50);
        }
        else if (taskInfo.kind == (int)DHTaskKind.eBranchTask)
        {
            // A branch mission clears the same scan caches but leaves m_isMustToDoMission and UI
            // touch alone.
            m_isBossDialogIndexStep = -1;
            m_isContainBackhomePortal = -1;
            m_isContainOtherMovementStepAtBattle = -1;
            m_isContainOtherMovementStepAfterKilled = -1;
            m_isContainOtherMovementStepBeforeKilled = -1;
            branchTask = taskInfo;
        }

        // update every ui, prospect level up ...
        Messenger.Broadcast("DelegateUpadteTask", (DHTaskKind)taskInfo.kind);

        // Both kinds start at index 0; a mission with no steps only logs a warning and keeps the
        // previous step fields.
        if (taskInfo.kind == (int)DHTaskKind.eMainTask)
        {
            if (taskInfo.steps != null && taskInfo.steps.Count > 0)
            {
                // Called for its side effect of caching the local NPC scene id before the first
                // step runs; the returned value is not used.
                isLocalNPCTask();
                updateMainTaskNewStep(taskInfo.steps[0], 0);
            }
            else
            {
                Debug.LogWarning("this new mainTask doesnot have steps to update.");
            }
        }
        else if (taskInfo.kind == (int)DHTaskKind.eBranchTask)
        {
            if (taskInfo.steps != null && taskInfo.steps.Count > 0)
            {
                updateBranchTaskNewStep(taskInfo.steps[0], 0);
            }
            else
            {
                Debug.LogWarning("this new branchTask doesnot have steps to update.");
            }
        }
    }

    /// <summary>
    /// Rewinds both missions to step 0 in the New state and clears the running kind, so the next
    /// execute call starts over. When a mission has no steps, its step object keeps its previous
    /// value and only the index and state change.
    /// </summary>
    public static void ResetTaskStep()
    {
        m_isBossDialogIndexStep = -1;
        m_isContainBackhomePortal = -1;
        m_isContainOtherMovementStepAtBattle = -1;
        m_isContainOtherMovementStepAfterKilled = -1;
        m_isContainOtherMovementStepBeforeKilled = -1;

        m_CurMainMissionStepIndex = 0;
        if (mainTask != null && mainTask.steps != null && mainTask.steps.Count > 0)
        {
            m_CurMainMissionStep = mainTask.steps[0];
        }
        m_CurMainMissionStepProcess = DHTaskProcess.New;

        m_CurBranchMissionStepIndex = 0;
        if (branchTask != null && branchTask.steps != null && branchTask.steps.Count > 0)
        {
            m_CurBranchMissionStep = branchTask.steps[0];
        }
        m_CurBranchMissionStepProcess = DHTaskProcess.New;

        m_CurrentProcessTaskKind = DHTaskKind.eNone;
    }

    // update ui
    public static void updateTaskDesc(MissionDesc desc) 
    {
        // The mission kind is sent with the text so listeners can tell which panel to update.
        Messenger.Broadcast<DHTaskKind, string>("DELEGATE_NAME_UPDATE_TASK_DESC", (DHTaskKind)desc.kind, desc.desc);
    }

    //////////////////////////////////////////////////////////////////////////////////////////////////////////
    //////////////////////////////////////////////////////////////////////////////////////////////////////////
    //////////////////////////////////////////////////////////////////////////////////////////////////////////

    // step execute
    public static void wannaExecuteMainTaskWhenInitScene() 
    {
        // On the first scene init after entry, the full content update runs and selects step 0. On
        // later inits only the current New step is retried.
        if (mainTask != null) 
        {
            if (m_isFirstEnterSceneExecuteMission)
            {
                m_isFirstEnterSceneExecuteMission = false;
                updateTaskContent(mainTask);

                // auto recover main layout after appear the first emaily in new task.
                if (checkIfNeedAutoFoldBtn())
                {
                    // Early missions (see checkIfNeedAutoFoldBtn) also unfold the hall layout by
                    // unchecking the fold button.
                    DHBattleHallUI hall = DHBattleHallUI.shared();
                    if (hall != null && hall.foldBtn.isChecked)
                    {
                        hall.foldBtn.isChecked = false;
                    }
                }
            }
            else 
            {
                executeMainCurrentStep();
            }
        }

        // The branch step is tried after the main one; executeBranchCurrentStep returns at once if
        // the main step has just become Processing.
        if (branchTask != null) 
        {
            executeBranchCurrentStep();
        }

        // Show tips to create a team of mission
        if( DHMain.currentScene != null && CheckIfTeamMissionAt( DHMain.currentScene.m_sceneId ) )
        {
            // The team tip appears only when the team list exists and is empty, and only one tip
            // object is created while DHTutorialTeamMissionTip.Self is set.
            if (TeamWindowMain.m_staTeamerList != null && TeamWindowMain.m_staTeamerList.Count <= 0 )
            {
                if (!DHTutorialTeamMissionTip.checkIfEnd() && DHTutorialTeamMissionTip.Self == null)
                {
                    GameObject obj = new GameObject("DHTutorialTeamMissionTip");
                    DHTutorialTeamMissionTip.Self = obj.AddComponent<DHTutorialTeamMissionTip>();
                }

                if( DHSocialPopupWindowCtr.instance != null )
                    DHSocialPopupWindowCtr.instance.delegateShowTeamMissionNotice();
            }
        }
    }

    // execute->change or done->change
    private static void updateMainTaskNewStep(MissionInfo.MissionStep pStep,int pIndex)
    {
        // Selecting a step always marks it New and tries to start it at once; if the scene or
        // state does not allow it, the step waits for a later execute call.
        m_CurMainMissionStepIndex = pIndex;
        m_CurMainMissionStep = pStep;
        m_CurMainMissionStepProcess = DHTaskProcess.New;

        executeMainCurrentStep();
    }

    // execute step
    public static void executeMainCurrentStep() 
    {
        // Runs the selected main step if it is New and the scene allows it. On every early exit
        // except the Processing and not-New checks, the running kind is reset to eNone.
        if (m_CurBranchMissionStepProcess == DHTaskProcess.Processing)
        {
            return;
        }

        // With no main mission or no steps there is nothing to run, so the running kind is
        // cleared.
        if (mainTask == null || mainTask.steps == null || mainTask.steps.Count <= 0) 
        {
            m_CurrentProcessTaskKind = DHTaskKind.eNone;
            return;
        }

        // A step that is already Processing or Done is not restarted here.
        if (m_CurMainMissionStep == null || m_CurMainMissionStepProcess != DHTaskProcess.New) 
        {
            return;
        }

        // check the target scene if consistence
        if (mainTask.targetScene == DHMain.m_currentSceneInfo.sceneId &&
            DHMain.currentSceneType == DHSceneType.eBattle &&
             mainTask.difficulty != 0 &&
              mainTask.difficulty != DHMain.roomDefficulty)
        {
            // In the target battle scene at a different room difficulty, the step stays New. A
            // mission difficulty of 0 matches any room.
            m_CurrentProcessTaskKind = DHTaskKind.eNone;
            return;
        }
        
        // 1. execute talk
        if (m_CurMainMissionStep.talk != null) 
        {
            //current talk Npc state.
            var IsTalkAllowed = ((mainTask.talkType == (int)DHTalkType.eForcedTalk) ||
                                (mainTask.talkType == (int)DHTalkType.eSceneTalk && mainTask.targetScene == DHMain.m_currentSceneInfo.sceneId) ||
                                (mainTask.talkType == (int)DHTalkType.eNpcTalk && DHBattleMainPanel.instance != null && DHBattleMainPanel.instance.CurrentTouchNpc != null && isMainTaskNPC(DHBattleMainPanel.instance.CurrentTouchNpc.cid)));

            // A permitted talk turns off auto-hook, announces the new step and restores the Go
            // button collider before the dialog opens.
            if (IsTalkAllowed) 
            {
                if (DHBattleHookBtn.Self != null)
                {
                    DHBattleHookBtn.Self.reset();
                }
                Messenger.Broadcast("DELEGATE_NAME_TASK_BEGIN_NEW_MAIN_STEP");
                ResetGoColiider();

                FindOtherAtNextTalkTellPlayer();
                // The kind and the Processing state are set before the dialog opens, so
                // delegateCurrentStepDone can route the dialog's completion back to this mission.
                m_CurrentProcessTaskKind = DHTaskKind.eMainTask;
                m_CurMainMissionStepProcess = DHTaskProcess.Processing;
                DHDialogPanel.openTaskDialog(createDialogList(m_CurMainMissionStep.talk), true);
            }
            else 
            {
                // A talk that is not permitted yet leaves the step New and closes any open dialog;
                // a later execute call can open it.
                m_CurrentProcessTaskKind = DHTaskKind.eNone;
                DHDialogPanel.closeDialog();
            }
        }
        else if (m_CurMainMissionStep.npc != null && m_CurMainMissionStep.npc.id > -100) 
        {
            // NPC steps with an id of -100 or lower do not match this branch and fall through to
            // the guide check.
            DHDialogPanel.closeDialog();

            // Movement steps run only in a battle scene that is the mission's target; anywhere
            // else the step stays New.
            if (DHMain.currentSceneType != DHSceneType.eBattle)
            {
                m_CurrentProcessTaskKind = DHTaskKind.eNone;
                return;
            }
            else if (mainTask.targetScene != DHMain.m_currentSceneInfo.sceneId)
            {
                m_CurrentProcessTaskKind = DHTaskKind.eNone;
                return;
            }
            else
            {
                // A step whose NPC has no movement entries is not started and stays New.
                if (m_CurMainMissionStep.npc.steps.Count > 0) 
                {
                    m_CurrentProcessTaskKind = DHTaskKind.eMainTask;
                    m_CurMainMissionStepProcess = DHTaskProcess.Processing;
                    // hook off
                    if (DHBattleHookBtn.Self != null)
                    {
                        DHBattleHookBtn.Self.reset();
                    }
                    Messenger.Broadcast("DELEGATE_NAME_TASK_BEGIN_NEW_MAIN_STEP");
                    ResetGoColiider();

                    // create temp npc to execute step
                    if (m_CurMainMissionStep.npc.id == 0 && m_CurMainMissionStep.npc.steps != null && m_CurMainMissionStep.npc.steps.Count > 0)
                    {
                        // NPC id 0 means the player performs the movement, driven by a fresh
                        // DHTaskPlayerMoveStep object.
                        GameObject obj = new GameObject("TaskNPCStep_Player");
                        DHTaskPlayerMoveStep step = obj.AddComponent<DHTaskPlayerMoveStep>();
                        step.SetSteps(m_CurMainMissionStep.npc.steps);
                    }
                    else if (m_CurMainMissionStep.npc.id != DHMain.playerFunction.cid)
                    {
                        // Any other id spawns that NPC with its movement list. When the id equals
                        // the player's own cid nothing is created, although the step is already
                        // Processing.
                        BattleWindowMain.Self.CreateTaskNPC(m_CurMainMissionStep.npc.id, m_CurMainMissionStep.npc.steps);
                    }
                }
                else 
                {
                    // Nothing to move, so the step stays New and no kind is running.
                    m_CurrentProcessTaskKind = DHTaskKind.eNone;
                }
            }
        }
        else if (m_CurMainMissionStep.guide != null) 
        {
            // Guide steps start in the target scene, or in any town scene when the guide id is 13.
            DHDialogPanel.closeDialog();

            //when auto run into task ,check if open next scene play begin guide tutorial
            // special treatment, if mission is back to town at 99 level, guide show up at town 
            if ((mainTask.targetScene == DHMain.m_currentSceneInfo.sceneId) ||
                (m_CurMainMissionStep.guide.id == 13 && DHMain.currentSceneType == DHSceneType.eTown))
            {

                // Guide ids of 0 or below leave the step New and the running kind unchanged.
                if (m_CurMainMissionStep.guide.id > 0)
                {
                    if (DHBattleHookBtn.Self != null)
                    {
                        DHBattleHookBtn.Self.reset();
                    }
                    Messenger.Broadcast("DELEGATE_NAME_TASK_BEGIN_NEW_MAIN_STEP");
                    ResetGoColiider();

                    m_CurrentProcessTaskKind = DHTaskKind.eMainTask;
                    m_CurMainMissionStepProcess = DHTaskProcess.Processing;

                    // Which prefab opens is decided by createTutorialObjectByMid; an id without a
                    // prefab still leaves the step Processing.
                    BeginGuidTutorial(m_CurMainMissionStep.guide.id);
                }
                else { }
            }
            else { 
                // Not in a scene where the guide may appear, so the step waits as New.
                m_CurrentProcessTaskKind = DHTaskKind.eNone;
            }

        }
        else 
        {
            // A step that has no talk, no usable NPC and no guide cannot run; it stays New and the
            // running kind is cleared.
            DHDialogPanel.closeDialog();
            Debug.LogWarning("Wanna execute this main step .but not correct type ? please check.");
            m_CurrentProcessTaskKind = DHTaskKind.eNone;
        }
    }

    /// <summary>
    /// Gives the mission whose step was last started by this class, or null when none is running.
    /// </summary>
    public static MissionInfo GetCurrentProcessTask()
    {
        if (m_CurrentProcessTaskKind == DHTaskKind.eMainTask)
        {
            return mainTask;
        }
        else if (m_CurrentProcessTaskKind == DHTaskKind.eBranchTask)
        {
            return branchTask;
        }
        return null;
    }
    /// <summary>
    /// Returns 0 when no kind is running, the same value as a real first step, so callers that need
    /// to tell the two apart should check GetCurrentProcessTask for null first.
    /// </summary>
    public static int GetCurrentProcessTaskStepIndex()
    {
        if (m_CurrentProcessTaskKind == DHTaskKind.eMainTask)
        {
            return m_CurMainMissionStepIndex;
        }
        else if (m_CurrentProcessTaskKind == DHTaskKind.eBranchTask)
        {
            return m_CurBranchMissionStepIndex;
        }
        return 0;
    }

    /// <summary>
    /// Returns the selected main step whatever its state, even after it is Done.
    /// </summary>
    public static MissionInfo.MissionStep GetCurrentMainTaskStep()
    {
        return m_CurMainMissionStep;
    }

    /// <summary>
    /// The dialog panel takes a list, so a single talk is wrapped in a new one-element list.
    /// </summary>
    public static List<Talk> createDialogList(Talk pTalk) 
    {
        List<Talk> talks = new List<Talk>();
        talks.Add(pTalk);
        return talks;
    }

    /// <summary>
    /// Looks up a main step by index, or returns null when there is no main mission.
    /// </summary>
    public static MissionInfo.MissionStep GetMainTaskStepByIndex(int pIndex)
    {
        if (mainTask != null)
        {
            if (pIndex < mainTask.steps.Count - 1)
            {
                return mainTask.steps[pIndex];
            }
        }
        return null;
    }

    /// <summary>
    /// Looks for the first talk step from the current main index onward, the current step included.
    /// mainTask must be set, because its steps are read without a null check.
    /// </summary>
    public static Cmd.Talk GetMainTaskNextTalk()
    {
        for (int i = m_CurMainMissionStepIndex; i < mainTask.steps.Count - 1; i++)
        {
            if (mainTask.steps[i].talk != null)
            {
                return mainTask.steps[i].talk;
            }
        }
        return null;
    }

    /// <summary>
    /// Unlike GetMainTaskNextTalk, this starts strictly after the current step of the running kind
    /// and only accepts talks that carry a focus. It returns null when no kind is running.
    /// </summary>
    public static Cmd.Talk GetCurrentTaskNextTalkWithFocus()
    {
        if (m_CurrentProcessTaskKind == DHTaskKind.eMainTask && mainTask != null)
        {
            for (int i = (m_CurMainMissionStepIndex + 1); i <= mainTask.steps.Count - 1; i++)
            {
                if (mainTask.steps[i].talk != null && mainTask.steps[i].talk.foucus != null)
                {
                    return mainTask.steps[i].talk;
                }
            }
            return null;
        }
        else if (m_CurrentProcessTaskKind == DHTaskKind.eBranchTask && branchTask != null)
        {
            for (int i = (m_CurBranchMissionStepIndex + 1); i <= branchTask.steps.Count - 1; i++)
            {
                if (branchTask.steps[i].talk != null && branchTask.steps[i].talk.foucus != null)
                {
                    return branchTask.steps[i].talk;
                }
            }
            return null;
        }
        return null;
    }

    /// <summary>
    /// Finds a later step in the running mission whose talk speaker cid is -100 or lower, scanning
    /// from the last step down. For example, with 6 steps, current index 2 and steps[4] such a
    /// talk, i runs 5 and then 4, and 4 is cached. Once cached, any later call whose running
    /// mission targets pSceneId returns true without scanning.
    /// </summary>
    public static bool CheckIfBossDialogMissionAt(int pSceneId)
    {
        MissionInfo info = GetCurrentProcessTask();
        int stepIndex = GetCurrentProcessTaskStepIndex();
        if (info == null)
        {
            return false;
        }
        if (info == null || info.targetScene != pSceneId)
        {
            return false;
        }
        else
        {
            if (m_isBossDialogIndexStep != -1)
            {
                return true;
            }
            for (int i = info.steps.Count - 1; i > stepIndex; i--)
            {
                if (info.steps[i].talk != null && info.steps[i].talk.cid <= -100)
                {
                    m_isBossDialogIndexStep = i;
                    return true;
                }
            }
            return false;
        }
    }

    /// <summary>
    /// Check if exist TeamerMission in current scene
    /// </summary>
    public static bool CheckIfTeamMissionAt(int pSceneId)
    {
        // Main
        if( CheckIfTeamMission( mainTask, pSceneId ) )
            return true;

        // Branch
        if( CheckIfTeamMission( branchTask, pSceneId ) )
            return true;

        return false;
    }

    /// <summary>
    /// A target scene ending in 0 matches the scene one below it, for example target 120 matches
    /// scene 119; any other target must equal pSceneId. The mission then counts when any step's NPC
    /// movement list has an entry of type 31.
    /// </summary>
    private static bool CheckIfTeamMission(MissionInfo info, int pSceneId)
    {
        if (info == null)
        {
            return false;
        }

        if (info == null || (info.targetScene.ToString().EndsWith("0") && (info.targetScene - 1) != pSceneId ) ||  
           (!info.targetScene.ToString().EndsWith("0") && info.targetScene != pSceneId))
        {
            return false;
        }
        else
        {
            // Steps are scanned from the last to the first, but any match returns true, so the
            // order does not change the result.
            for (int i = info.steps.Count - 1; i >= 0; i--)
            {
                if (info.steps[i].npc != null && info.steps[i].npc.steps != null && info.steps[i].npc.steps.Count > 0)
                {
                    for(int j = 0; j < info.steps[i].npc.steps.Count; j++)
                    {
                        if( info.steps[i].npc.steps[ j ].type == 31 )
                            return true;
                    }
                }
            }
            return false;
        }
    }

    /// <summary>
    /// Check if exist Mission in current scene
    /// </summary>
    public static bool CheckIfMainMissionAt(int pSceneId)
    {
        // Checks the main mission only, with the same exact scene test as CheckIfMissionAt.
        return CheckIfMissionAt( mainTask, pSceneId );
    }

    /// <summary>
    /// True when the main or the branch mission targets exactly pSceneId; a null mission never
    /// matches.
    /// </summary>
    public static bool CheckIfMissionAt(int pSceneId)
    {
        // Main
        if (CheckIfMissionAt(mainTask, pSceneId))
            return true;

        // Branch
        if (CheckIfMissionAt(branchTask, pSceneId))
            return true;

        return false;
    }

    /// <summary>
    /// Exact comparison only, unlike the ends-in-0 rule in CheckIfTeamMission.
    /// </summary>
    private static bool CheckIfMissionAt(MissionInfo info, int pSceneId)
    {
        if (info != null && info.targetScene == pSceneId)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// True when a step after the current one has an NPC with id 69 whose first movement is type 3
    /// with a position and which has more than one movement. The result is cached on first use, so
    /// it reflects the step index at that moment until updateTaskContent or ResetTaskStep clears
    /// it.
    /// </summary>
    public static bool IsContainBackHomePortal
    {
        get
        {
            MissionInfo info = GetCurrentProcessTask();
            int stepIndex = GetCurrentProcessTaskStepIndex();
            if (info == null)
            {
                return false;
            }
            // Scanned from the last step down to just after the current index; the first match
            // stores 1, and no match stores 0.
            if (m_isContainBackhomePortal == -1 && info != null && info.steps != null)
            {
                for (int i = info.steps.Count - 1; i > stepIndex; i--)
                {
                    if (info.steps[i].npc != null && info.steps[i].npc.steps != null && 
                        info.steps[i].npc.steps.Count > 0 && info.steps[i].npc.id == 69 && 
                        info.steps[i].npc.steps[0].pos != null &&
                        info.steps[i].npc.steps[0].type == 3 && info.steps[i].npc.steps.Count > 1)
                    {
                        m_isContainBackhomePortal = 1;
                        return true;
                    }
                }
                m_isContainBackhomePortal = 0;
            }
            return m_isContainBackhomePortal > 0 ? true : false;
        }
    }

    /// <summary>
    /// Walks the running mission's NPC movement lists in order across steps. Before the first
    /// movement of type 21 or 31, a movement of type 3 or 10 makes it true. Once a 21 or 31 has
    /// been seen, a movement of type 3, 1 or 9 makes it true.
    /// </summary>
    public static bool IsContainOtherMovementStepAtBattle
    {
        get
        {
            MissionInfo info = GetCurrentProcessTask();
            int stepIndex = GetCurrentProcessTaskStepIndex();
            if (info == null)
            {
                return false;
            }
            if (m_isContainOtherMovementStepAtBattle == -1 && info != null && info.steps != null)
            {
                // The flag carries from one step's movement list into the next, so a 21 in one
                // step and a 9 in a later step still give true.
                bool flag = false;
                for (int i = 0; i < info.steps.Count - 1; i++)
                {
                    if (info.steps[i].npc != null && info.steps[i].npc.steps != null &&
                        info.steps[i].npc.steps.Count > 0)
                    {
                        for (int j = 0; j < info.steps[i].npc.steps.Count; j++)
                        {
                            if (!flag)
                            {
                                if (info.steps[i].npc.steps[j].type == 3 || info.steps[i].npc.steps[j].type == 10)
                                {
                                    m_isContainOtherMovementStepAtBattle = 1;
                                    return true;
                                }
                            }
                            if (!flag)
                            {
                                if (info.steps[i].npc.steps[j].type == 21 || info.steps[i].npc.steps[j].type == 31)
                                {
                                    flag = true;
                                    continue;
                                }
                            }
                            if (flag)
                            {
                                if (info.steps[i].npc.steps[j].type == 3 || info.steps[i].npc.steps[j].type == 1 ||
                                info.steps[i].npc.steps[j].type == 9)
                                {
                                    m_isContainOtherMovementStepAtBattle = 1;
                                    return true;
                                }
                            }
                        }
                    }
                }

                m_isContainOtherMovementStepAtBattle = 0;
            }
            return m_isContainOtherMovementStepAtBattle > 0 ? true : false;
        }
    }


    /// <summary>
    /// True once a movement of type 21 or 31 appears after an earlier movement of type 3 or 10,
    /// with the order taken across steps. Example: a step with movements [10, 5] followed by a step
    /// with [31] gives true; [31] followed by [3] alone does not. The result is cached like the
    /// other scans.
    /// </summary>
    public static bool IsContainOtherMovementStepBeforeKilled
    {
        get
        {
            MissionInfo info = GetCurrentProcessTask();
            int stepIndex = GetCurrentProcessTaskStepIndex();
            if (info == null)
            {
                return false;
            }
            if (m_isContainOtherMovementStepBeforeKilled == -1 && info != null && info.steps != null)
            {
                bool currentIsAfterKilled = false;
                bool currentHadMoved = false;
                for (int i = 0; i < info.steps.Count - 1; i++)
                {
                    if (info.steps[i].npc != null && info.steps[i].npc.steps != null &&
                        info.steps[i].npc.steps.Count > 0)
                    {
                        for (int j = 0; j < info.steps[i].npc.steps.Count; j++)
                        {
                            if (!currentIsAfterKilled)
                            {
                                if (info.steps[i].npc.steps[j].type == 3 || info.steps[i].npc.steps[j].type == 10)
                                {
                                    currentHadMoved = true;
                                    continue;
                                }
                            }

                            if (!currentIsAfterKilled && currentHadMoved)
                            {
                                if (info.steps[i].npc.steps[j].type == 21 || info.steps[i].npc.steps[j].type == 31)
                                {
                                    m_isContainOtherMovementStepBeforeKilled = 1;
                                    return true;
                                }
                            }
                        }
                    }
                }

                m_isContainOtherMovementStepBeforeKilled = 0;
            }
            return m_isContainOtherMovementStepBeforeKilled > 0 ? true : false;
        }
    }

    /// <summary>
    /// True once a movement of type 3, 1 or 9 appears after the first movement of type 21 or 31, in
    /// order across steps. The 21 or 31 itself is skipped by the continue, so it cannot count as
    /// its own later movement.
    /// </summary>
    public static bool IsContainOtherMovementStepAfterKilled
    {
        get
        {
            MissionInfo info = GetCurrentProcessTask();
            int stepIndex = GetCurrentProcessTaskStepIndex();
            if (info == null)
            {
                return false;
            }
            if (m_isContainOtherMovementStepAfterKilled == -1 && info != null && info.steps != null)
            {
                bool currentIsAfterKilled = false;
                for (int i = 0; i < info.steps.Count - 1; i++)
                {
                    if (info.steps[i].npc != null && info.steps[i].npc.steps != null &&
                        info.steps[i].npc.steps.Count > 0)
                    {
                        for (int j = 0; j < info.steps[i].npc.steps.Count; j++)
                        {
                            if (!currentIsAfterKilled)
                            {
                                if (info.steps[i].npc.steps[j].type == 21 || info.steps[i].npc.steps[j].type == 31)
                                {
                                    currentIsAfterKilled = true;
                                    continue;
                                }
                            }

                            if (currentIsAfterKilled)
                            {
                                if (info.steps[i].npc.steps[j].type == 3 || info.steps[i].npc.steps[j].type == 1 ||
                                info.steps[i].npc.steps[j].type == 9)
                                {
                                    m_isContainOtherMovementStepAfterKilled = 1;
                                    return true;
                                }
                            }
                        }
                    }
                }

                m_isContainOtherMovementStepAfterKilled = 0;
            }
            return m_isContainOtherMovementStepAfterKilled > 0 ? true : false;
        }
    }

    /////////////////////////////////////////
    // find next border if talk step.
    /////////////////////////////////////////
    public static void FindOtherAtNextTalkTellPlayer()
    {
        // Nothing is pointed out while the player is dead.
        if (DHMain.playerFunction.state == DH_CHAR_STATE.kStateDead) { return;}
        MissionInfo info = GetCurrentProcessTask();
        int stepIndex = GetCurrentProcessTaskStepIndex();
        if (info == null)
        {
            return;
        }
        // When the step before the current one was itself a talk, no marker is broadcast, so the
        // marker appears only on entering a talk after a non-talk step.
        if (stepIndex >= 1)
        {
            if (info == null || info.steps[stepIndex - 1].talk != null)
            {
                return;
            }
        }

        // The cid of the first NPC that has a Master is found so that its talks are skipped like
        // the player's; -99999 is used when no such NPC exists.
        DHNpc[] npcs = UnityEngine.Object.FindObjectsOfType(typeof(DHNpc)) as DHNpc[];
        long masterNpcCid = -99999;
        if (npcs != null) {
            for (int n = 0; n < npcs.Length; n++)
            {
                if (npcs[n].Master != null)
                {
                    masterNpcCid = npcs[n].cid;
                    break;
                }
            }
        }

        // From the current step onward, the first talk by another speaker who is present in the
        // scene has its position broadcast. Speakers that cannot be found are skipped and the scan
        // continues.
        for (int i = stepIndex; i <= info.steps.Count - 1; i++)
		{
            // step.
			MissionInfo.MissionStep tempStep = info.steps[i];
			if (tempStep.talk != null) {
                // ignore "your own talk"
                if (tempStep.talk.cid != 0 && tempStep.talk.cid != DHMain.playerFunction.cid && tempStep.talk.cid != masterNpcCid)
                {
                    //check if in the same room (have cur step's talk.
                    DHCharacter chara = DHDialogPanel.FindCharaByCid(tempStep.talk.cid);
                    if (chara != null){
                        Messenger.Broadcast<Vector3>("DELEGATE_NAME_TASK_TALK_BEGIN", chara.transform.position);
                        return;
                    }
                }
		    }
        }
	}

    //////////////////////////////////////////////////////////////////////////////////////////////////////////////
    //////////////////////////////////////////////////////////////////////////////////////////////////////////////
    //////////////////////////////////////////////////////////////////////////////////////////////////////////////

    public static void delegateCurrentStepDone() 
    {
        // Called when the running step finishes; with no running kind the call is ignored.
        if (m_CurrentProcessTaskKind == DHTaskKind.eMainTask) 
        {
            handleCurrentMainStepDone();
        }
        else if (m_CurrentProcessTaskKind == DHTaskKind.eBranchTask) 
        {
            handleCurrentBranchStepDone();
        }
    }

    private static void handleCurrentMainStepDone() 
    {
        // A step still New was never started, for example a dialog closed before it began, so the
        // dialog is closed and the index does not move.
        if (m_CurMainMissionStepProcess == DHTaskProcess.New) 
        {
            DHDialogPanel.closeDialog();
            return;
        }

        if (m_CurMainMissionStepIndex == m_isBossDialogIndexStep)
        {
            Messenger.Broadcast("DELEGATE_NAME_TASK_BOSS_DIALOG_END");
        }

        // Example with 3 steps: finishing index 1 selects and tries index 2 at once, while
        // finishing index 2 takes the last-step path below.
        m_CurMainMissionStepProcess = DHTaskProcess.Done;
        if (mainTask != null && mainTask.steps != null && mainTask.steps.Count > 0) 
        {
            if (m_CurMainMissionStepIndex < mainTask.steps.Count - 1) 
            {
                m_CurMainMissionStepIndex++;
                updateMainTaskNewStep(mainTask.steps[m_CurMainMissionStepIndex], m_CurMainMissionStepIndex);
            }
            else 
            {
                // last one step, dismiss dialog panel and finish task.
                DHDialogPanel.ShowFilmMask(false);
                // The last step closes the dialog and mask, sends FinishTalk with the main mission
                // id and announces the finish as Processing. mainTask itself is not cleared here.
                DHDialogPanel.closeDialog();
                FinishTalk talk = new FinishTalk();
                talk.id = getTaskId(DHTaskKind.eMainTask);
                DHMain.App.SendNetworkMsg<FinishTalk>((MsgNode.E_CMD)9220, talk);
				Messenger.Broadcast<int, DHTaskProcess>("DelegateFinishTask", talk.id, DHTaskProcess.Processing);
                // After a guide-13 tutorial, touch stays locked once the mission ends; the next
                // main mission's updateTaskContent turns it back on.
                if (m_isMustToDoMission) {
                    DHUIRootSingleton.uiTouchEnable(false);
                }
                DHMain.playerFunction.StartDelayMoveCameraBack(true);
                // if back to town execute branch task
                if (DHMain.currentSceneType == DHSceneType.eTown)
                {
                    // The main step is now Done rather than Processing, so in town the branch
                    // mission can take its turn.
                    executeBranchCurrentStep();
                }
            }
        }
    }

    /// <summary>
    /// Compares the main mission id with a fixed id; false when there is no main mission.
    /// </summary>
    public static bool isFirstTask() 
    {
        MissionInfo info = getTask(DHTaskKind.eMainTask);
        if (info != null)
        {
            if (info.id == 71000000)
            {
                return true;
            }
            return false;
        }
        return false;
    }

    /// <summary>
    /// Writing the index does not change m_CurMainMissionStep, so the index and the step object can
    /// point at different steps until a step is selected again.
    /// </summary>
    public static int MainTaskStepIndex {
        get { return m_CurMainMissionStepIndex; }
        set { m_CurMainMissionStepIndex = value; }
    }

    /// <summary>
    /// Each mission goes through updateTask, so after a scene entry the first one only rebuilds
    /// NPCs and its content waits for wannaExecuteMainTaskWhenInitScene.
    /// </summary>
    public static void initTaskList(MissionInfo[] tasks)
    {
        foreach (MissionInfo task in tasks)
        {
            updateTask(task);
        }
    }

    /// <summary>
    /// Defaults to 1 with no mission, but returns the stored value as it is, including 0, unlike
    /// getTaskTargetDiff.
    /// </summary>
    public static int getTaskDifficulty(DHTaskKind kind)
    {
        int rlt = 1;

        MissionInfo info = getTask(kind);
        if (info != null)
        {
            rlt = info.difficulty;
        }
        return rlt;
    }

    public static string getTaskDescription(DHTaskKind kind)
    { 
        string rlt = null;

        MissionInfo info = getTask(kind);
        if (info != null)
        {
            rlt = info.desc;
        }
        return rlt;
    }

    public static string getTaskName(DHTaskKind kind) 
    { 
        string rlt = null;

        MissionInfo info = getTask(kind);
        if (info != null)
        {
            rlt = info.name;
        }
        return rlt;
    }

    /// <summary>
    /// Returns -1 when the mission is absent; checkFunctionOpenBase relies on this to treat a
    /// missing main mission as locked.
    /// </summary>
    public static int getTaskId(DHTaskKind kind)
    {
        int rlt = -1;
        
        MissionInfo info = getTask(kind);
        if (info != null)
        {
            rlt = info.id;
        }
        return rlt;
    }

    /// <summary>
    /// With no mission the result is the cast of 0, which is not a named talk type.
    /// </summary>
    public static DHTalkType getTaskTalkType(DHTaskKind kind)
    {
        DHTalkType rlt = (DHTalkType)0;
        
        MissionInfo info = getTask(kind);
        if (info != null)
        {
            rlt = (DHTalkType)info.talkType;
        }
        return rlt;
    }

    /// <summary>
    /// With no mission the result is the cast of 0, which is not a named task type.
    /// </summary>
    public static DHTaskType getTaskType(DHTaskKind kind)
    {
        DHTaskType rlt = (DHTaskType)0;
        
        MissionInfo info = getTask(kind);
        if (info != null)
        {
            rlt = (DHTaskType)info.type;
        }
        return rlt;
    }

    /// <summary>
    /// True only when cid is the main mission's NPC and the player is in that mission's target
    /// scene.
    /// </summary>
    public static bool isMainTaskNPC(long cid)
    {
        int sceneId = DHMain.m_currentSceneInfo.sceneId;
        if (mainTask != null && mainTask.cid == cid && mainTask.targetScene == sceneId)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Cached per scene: a repeat call in the cached scene returns true at once, and any other
    /// scene clears the cache and scans again. A scene qualifies when the main mission targets it,
    /// the main mission id is not above 71000002 (checkIfNeedIgnoreServerEnemy), and some step has
    /// an NPC id of 70 or more.
    /// </summary>
    public static bool isLocalNPCTask() 
    {
        if (m_CurrentLocalNPCBattleSenceID == DHMain.m_currentSceneInfo.sceneId)
        {
            return true;
        }
        //init
        m_CurrentLocalNPCBattleSenceID = 0;
        if (mainTask != null &&
            mainTask.targetScene == DHMain.m_currentSceneInfo.sceneId &&
            checkIfNeedIgnoreServerEnemy() &&
            mainTask.steps != null &&
            mainTask.steps.Count > 0) {
            for(int i = 0; i < mainTask.steps.Count; i++)
            {
                if (mainTask.steps[i].npc != null && mainTask.steps[i].npc.id >= 70)
                {
                    m_CurrentLocalNPCBattleSenceID = DHMain.m_currentSceneInfo.sceneId;
                    return true;
                }
            }
        }
        return false;
    }
    
    public static List<Talk> getTaskNPCTalk(long cid)
    {
        if (isMainTaskNPC(cid))
        {
            return null;
        }
        return null;
    }

	/// <summary>
	/// Gets the task target positon.
	/// if return value > 0 ,target is scene / portal 
	/// if return value is -2 : target npc not found in the current scene.
	/// if return value is -3 : no task of this kind.
	/// if return value is -4 : destination is specital scene like arena.   
	/// if return value is -1 : invalid value
	/// </summary>
	/// <returns>The task target positon.</returns>
	/// <param name="kind">Kind.</param>
	/// <param name="target">Target.</param>
    public static int getTaskTargetPositon(DHTaskKind kind, out Vector3 target)
    {
        // Besides the documented codes, 2 means a portal to the target scene was found here, and 3
        // means the portal targeting 1000000 was used instead. Every path assigns target before
        // returning.
        Vector3 tempResult = Vector3.zero;
        MissionInfo info = getTask(kind);
        if (info != null)
        {
            if (info.targetScene == DHMain.m_currentSceneInfo.sceneId)
            {
                DHCharacter npc = null;
                npc = DHNpcManager.getNPC(info.cid);
                if (npc != null)
                {
                    target = npc.gameObject.transform.position;
                    return 1;
                }
                else {
                    target = tempResult;
                    return -2;
                }
            }
            else if (DHPortalManager.getPortalPositonByTarget(info.targetScene, out tempResult))
            {
                target = tempResult;
                return 2;
            }
            //show limit/start portal location
            else if (DHPortalManager.getPortalPositonByTarget(1000000, out tempResult)) 
            {
                target = tempResult;
                return 3;
            }
            else
            {
                //special treat for arena
                target = tempResult;
                // Integer division on the scene id: for example 940005 / 10000 is 94, so any
                // target from 940000 to 949999 takes this path.
                if (info.targetScene / 10000 == 94)
                {
                    //target invalid
                    return -4;
                }

                // special treat for special scene
                else if (info.targetScene / 10000 == 93)
                {
                    // Steps one scene id toward the target and wraps the last two digits. Example:
                    // current 930110 with a higher target gives 930111; 11 % 100 is over 10, so 90
                    // is added to reach 930201. Current 930101 with a lower target gives 930100; 0
                    // % 100 is 0, so 99 is subtracted to reach 930001.
                    int targetScene = 0;
                    if (info.targetScene > DHMain.m_currentSceneInfo.sceneId)
                    {
                        targetScene = DHMain.m_currentSceneInfo.sceneId + 1;
                    }
                    else
                    {
                        targetScene = DHMain.m_currentSceneInfo.sceneId - 1;
                    }
                    int tempCrule = targetScene % 100;
                    if (tempCrule > 10)
                    {
                        targetScene = targetScene + 90;
                    }
                    else if (tempCrule == 0)
                    {
                        targetScene = targetScene - 99;
                    }

                    if (DHPortalManager.getPortalPositonByTarget(targetScene, out tempResult))
                    {
                        target = tempResult;
                        // The return value is the computed neighbouring scene id, a positive
                        // number like the other success codes.
                        return targetScene;
                    }
                    else
                    {
                        return -1;
                    }
                }
                return -1;
            }
        }
        else {
            target = tempResult;
            return -3;
        }
    }

    public static int getTaskTargetDiff(DHTaskKind kind)
    {
        MissionInfo info = getTask(kind);
        if (info != null)
        {
            // Difficulties below 1 are raised to 1, so the result is always at least 1.
            return info.difficulty >= 1 ? info.difficulty : 1;
        }
        return 1;
    }

    public static int getTaskTargetScene(DHTaskKind kind)
    {
        MissionInfo info = getTask(kind);
        if (info != null)
        {
            return info.targetScene;
        }
        return -1;
    }

    public static int getCurrentTargetDiff()
    {
        // With no running kind, the main mission is used.
        return getTaskTargetDiff(m_CurrentProcessTaskKind == DHTaskKind.eNone ? DHTaskKind.eMainTask : m_CurrentProcessTaskKind);
    }

    public static int getCurrentTargetScene()
    {
        return getTaskTargetScene(m_CurrentProcessTaskKind == DHTaskKind.eNone ? DHTaskKind.eMainTask : m_CurrentProcessTaskKind);
    }

    public static long getTaskNpcCid(DHTaskKind kind)
    {
        MissionInfo info = getTask(kind);
        if (info != null)
        {
            return info.cid;
        }
        return -1;
    }

    /// <summary>
    /// A mission counts as new only when its state field is 1; a missing mission is never new.
    /// </summary>
    public static bool checkIfNewTask(DHTaskKind kind)
    {
        MissionInfo info = getTask(kind);
        if (info != null && info.state == 1)
        {
            return true;
        }
        return false;
    }

    public static void test()
    {
        curTutorial = initCurrentTutorial(15);
        curTutorial.begin();
    }

    // "1-返回城镇",
    // "2-操作动画演示",
    // "3-打开社交界面",
    // "4-导向指定位置",
    // "5-导向指定位置且出现返回按钮",
    // "6-开启摆摊界面",
    // "7-开启PK界面的战报记录页面",
    // "8-打开宝石镶嵌界面",
    // "9-挖掘位置引导"
    // "10-导向指定位置"
    // "11-先自动寻路导向指定位置 然后出现返回箭头"
    // "12-任务引导(点击原地不动/人物移动)"
    // "13-点击引导退出时强制做当前任务"
    // "14-提示玩家可以移动 无任何触发条件"
    // "15-打开回收界面"
    // "16-打开承灵界面"
    // "17-打开精炼界面"
    // "18-打开洗炼界面"

    // do open a tutorial dialog
    static private void BeginGuidTutorial(int id) {
        // All windows are closed before the tutorial is created, so it opens on an empty UI.
        Messenger.Broadcast("DELEGATE_NAME_CLOSE_ALL_WINDOW");
        curTutorial = initCurrentTutorial(id);
        // Ids without a prefab leave curTutorial null, and nothing begins.
        if (curTutorial != null)
        {
            curTutorial.begin();
        }
    }

    // do tutorial by pre load
    public static void beginCurrentTutorial()
    {
        // Re-runs the last created tutorial; nothing happens if none was created.
        if (curTutorial != null)
        {
            curTutorial.begin();
        }
    }

    // based on mission id
	private static DHTutorialBase initCurrentTutorial(int pMissionId)
	{
		// The prefab is parented under the battle main panel, or the "MainPanel" object if there
		// is none, at unit scale and 100 units nearer on z than DHTipsControl.Self. That instance
		// must exist whenever a parent is found.
		DHTutorialBase currentTutorial = null;
		GameObject root = createTutorialObjectByMid(pMissionId);
		
		if (root != null) {
			currentTutorial = root.GetComponent<DHTutorialBase>();
			GameObject tipsRoot = (DHBattleMainPanel.instance != null) ? DHBattleMainPanel.instance.gameObject : GameObject.Find("MainPanel");
			if (tipsRoot != null) {
				root.transform.parent = tipsRoot.transform;
				// fix position and parameters
				root.transform.localScale = Vector3.one;
				root.transform.localPosition = new Vector3(0,0,DHTipsControl.Self.transform.localPosition.z - 100);
			}
		}
		return currentTutorial;
	}
    // define how tutorials should do by task's guide id
    private static GameObject createTutorialObjectByMid(int pMid)
    {
        // Ids that have no branch below (0, 19, above 21 and negatives) return null.
        GameObject createObj = null;
        if (pMid == 1)
        {
            createObj = UnityEngine.Object.Instantiate(Resources.Load("Prefabs/ui/tutorials/TutorialMaskPanel_BackTown")) as GameObject;
        }
        else if (pMid == 2)
        {
            createObj = UnityEngine.Object.Instantiate(Resources.Load("Prefabs/ui/tutorials/TutorialMaskPanel04")) as GameObject;
        }
        else if (pMid == 3)
        {
            createObj = UnityEngine.Object.Instantiate(Resources.Load("Prefabs/ui/tutorials/TutorialMaskPanel_SocialOpen")) as GameObject;
        }
        else if (pMid == 4)
        {
            createObj = UnityEngine.Object.Instantiate(Resources.Load("Prefabs/ui/tutorials/TutorialMaskPanel06")) as GameObject;
        }
        else if (pMid == 5)
        {
            createObj = UnityEngine.Object.Instantiate(Resources.Load("Prefabs/ui/tutorials/TutorialMaskPanel07")) as GameObject;
        }
        else if (pMid == 6)
        {
            createObj = UnityEngine.Object.Instantiate(Resources.Load("Prefabs/ui/tutorials/TutorialMaskPanel_StallOpen")) as GameObject;
        }
        else if (pMid == 7)
        {
            createObj = UnityEngine.Object.Instantiate(Resources.Load("Prefabs/ui/tutorials/TutorialMaskPanel_PkOpen")) as GameObject;
        }
        else if (pMid == 8)
        {
            createObj = UnityEngine.Object.Instantiate(Resources.Load("Prefabs/ui/tutorials/TutorialMaskPanel_InlayOpen")) as GameObject;
        }
        else if (pMid == 9)
        {
            createObj = UnityEngine.Object.Instantiate(Resources.Load("Prefabs/ui/tutorials/TutorialMaskPanel01")) as GameObject;
        }
        else if (pMid == 10)
        {
            createObj = UnityEngine.Object.Instantiate(Resources.Load("Prefabs/ui/tutorials/TutorialMaskPanel_GuidePosition")) as GameObject;
        }
        else if (pMid == 11)
        {
            createObj = UnityEngine.Object.Instantiate(Resources.Load("Prefabs/ui/tutorials/TutorialMaskPanel_GuideAndBackTown")) as GameObject;
        } else if (pMid == 12) {
            createObj = UnityEngine.Object.Instantiate(Resources.Load("Prefabs/ui/tutorials/TutorialMaskPanel03")) as GameObject;
        }
        else if (pMid == 13)
        {
            // Creating tutorial 13 also sets the must-do flag that locks touch when the mission
            // finishes.
            m_isMustToDoMission = true;
            createObj = UnityEngine.Object.Instantiate(Resources.Load("Prefabs/ui/tutorials/TutorialMaskPanel_GuideMission")) as GameObject;
        }
        else if (pMid == 14)
        {
            createObj = UnityEngine.Object.Instantiate(Resources.Load("Prefabs/ui/tutorials/TutorialMaskPanel_TellCanMove")) as GameObject;
        }
        else if (pMid == 15)
        {
            createObj = UnityEngine.Object.Instantiate(Resources.Load("Prefabs/ui/tutorials/TutorialMaskPanel_RecycleOpen")) as GameObject;
        }
        else if (pMid == 16)
        {
            createObj = UnityEngine.Object.Instantiate(Resources.Load("Prefabs/ui/tutorials/TutorialMaskPanel_InheritOpen")) as GameObject;
        }
        else if (pMid == 17)
        {
            createObj = UnityEngine.Object.Instantiate(Resources.Load("Prefabs/ui/tutorials/TutorialMaskPanel_RefiningOpen")) as GameObject;
        }
        else if (pMid == 18)
        {
            createObj = UnityEngine.Object.Instantiate(Resources.Load("Prefabs/ui/tutorials/TutorialMaskPanel_CleanAttrOpen")) as GameObject;
        }
        else if (pMid == 20)
        {
            createObj = UnityEngine.Object.Instantiate(Resources.Load("Prefabs/ui/tutorials/TutorialMaskPanel_Player70")) as GameObject;
        }
        else if (pMid == 21)
        {
            createObj = UnityEngine.Object.Instantiate(Resources.Load("Prefabs/ui/tutorials/TutorialMaskPanel_Player1")) as GameObject;
        }
        return createObj;
    }


    /// <summary>
    /// Marks the main step Processing and opens the guide without changing the running kind or the
    /// step index.
    /// </summary>
    public static void DoGuideStep(int pId)
    {
        m_CurMainMissionStepProcess = DHTaskProcess.Processing;
        BeginGuidTutorial(pId);
    }

    /// <summary>
    /// Strictly greater: main mission 71000007 unlocks a check against 71000006, while 71000006
    /// itself does not. With no main mission the id is -1, so nothing unlocks.
    /// </summary>
    private static bool checkFunctionOpenBase(int pId)
    {
        int taskId = getTaskId(DHTaskKind.eMainTask);
        if (taskId != -1 && taskId > pId)
        {
            return true;
        }
        return false;
    }

    public static bool checkIfNeedAutoFoldBtn()
    {
        // The inverse of the social unlock: true while the main mission id is 71000006 or below,
        // and also when there is no main mission.
        return !checkFunctionOpenBase(71000006);
    }

    public static bool checkIfOpenSkill()
    {
        return checkFunctionOpenBase(71000004);
    }

    public static bool checkIfOpenImprove()
    {
        return checkFunctionOpenBase(71000002);
    }

    public static bool checkIfOpenRefining()
    {
        return checkFunctionOpenBase(71000002);
    }

    public static bool checkIfOpenCleanAttr()
    {
        return checkFunctionOpenBase(71000034);
    }

    public static bool checkIfOpenForge()
    {
        return checkFunctionOpenBase(71000028);
    }

    public static bool checkIfOpenInlay()
    {
        return checkFunctionOpenBase(71000018);
    }

    public static bool checkIfOpenSocial()
    {
        return checkFunctionOpenBase(71000006);
    }

    public static bool checkIfOpenStall()
    {
        return checkFunctionOpenBase(71000042);
    }

    public static bool checkIfOpenPk()
    {
        return checkFunctionOpenBase(71000096);
    }

    /// <summary>
    /// Inclusive range: main mission ids 71000003 through 71000010 show the hall tip.
    /// </summary>
    public static bool checkIfTipHall()
    {
        int taskId = getTaskId(DHTaskKind.eMainTask);
        if (taskId != -1 && taskId >= 71000003 && taskId <= 71000010)
        {
            return true;
        }
        return false;
    }

    public static bool checkIfOpenWorldBoss()
    {
        // Unlocked by level alone (GetLvEx of 20 or more), with no switch check.
        return DHPlayer.GetLvEx() >= 20;
    }

    public static bool checkIfOpenTower()
    {
        // Any switch entry with id 1 and status 0 turns the feature off whatever the level;
        // otherwise level 80 is needed.
        if (DHAppManager.gVersionFunctionSwitch != null)
        {
            foreach (FunctionStatus status in DHAppManager.gVersionFunctionSwitch.list)
            {
                if (status.id == 1 && status.status == 0)
                {
                    return false;
                }
            }
        }

        return DHPlayer.GetLvEx() >= 80;
    }

    public static bool checkIfOpenArtifact()
    {
        // 神兵功能屏蔽
        if (DHAppManager.gVersionFunctionSwitch != null)
        {
            // A switch entry with id 4 and status 0 turns the feature off; otherwise level 100 is
            // needed.
            foreach (FunctionStatus status in DHAppManager.gVersionFunctionSwitch.list)
            {
                if (status.id == 4 && status.status == 0)
                {
                    return false;
                }
            }
        }
        
		return DHPlayer.GetLvEx() >= 100;
    }

    public static bool checkIfOpenMozun()
    {
        // 魔尊功能屏蔽
        if (DHAppManager.gVersionFunctionSwitch != null)
        {
            // A switch entry with id 7 and status 0 turns the feature off.
            foreach (FunctionStatus status in DHAppManager.gVersionFunctionSwitch.list)
            {
                if (status.id == 7 && status.status == 0)
                {
                    return false;
                }
            }
        }

		// The required level is 1000 unless the unlock-level entry has id 1, in which case its
		// level is used.
		int checkLv = 1000;
		if (DHAppManager.gUnLockLevel.id == 1) {
			checkLv = DHAppManager.gUnLockLevel.level;
		}
		return DHPlayer.GetLvEx() >= checkLv;
    }

    public static bool checkIfOpenEqui()
    {
        return checkFunctionOpenBase(71000006);
    }

    public static bool checkIfOpenSalvage()
    {
        return checkFunctionOpenBase(71000057);
    }

    public static bool checkIfOpenInherit()
    {
        return checkFunctionOpenBase(71000013);
    }

    public static bool checkIfOpenHeroBattle()
    {
        // Uses playerFunction.lv rather than GetLvEx, unlike the world boss check.
        return (DHMain.playerFunction.lv >= 20);
    }

	public static bool checkIfOpenOnhook(){
        return checkFunctionOpenBase(71000002);
	}

	public static bool checkIfOpenBackTown(){
        return checkFunctionOpenBase(71000002);
    }

    /// <summary>
    /// True while the main mission id is 71000002 or below, or when there is no main mission;
    /// isLocalNPCTask requires this.
    /// </summary>
    public static bool checkIfNeedIgnoreServerEnemy()
    {
        return !checkFunctionOpenBase(71000002);
    }

	// check is 30 lv up
	public static bool checkifOpenGuild() {
        // guild switch
        if (DHAppManager.gVersionFunctionSwitch != null)
        {
            // A switch entry with id 2 and status 0 turns guilds off; otherwise level 30 is
            // needed.
            foreach (FunctionStatus status in DHAppManager.gVersionFunctionSwitch.list)
            {
                if (status.id == 2 && status.status == 0)
                {
                    return false;
                }
            }
        }
        return (DHMain.playerFunction.lv >= 30);
    }
	
	public static bool checkifOpenLordLand() {
        // lorfland switch
        if (DHAppManager.gVersionFunctionSwitch != null)
        {
            foreach (FunctionStatus status in DHAppManager.gVersionFunctionSwitch.list)
            {
                // A switch entry with id 3 and status 0 turns this off; otherwise level 30 is
                // needed.
                if (status.id == 3 && status.status == 0)
                {
                    return false;
                }
            }
        }
        return (DHMain.playerFunction.lv >= 30);
    }

    public static void ResetGoColiider()
    {
        // Moves the GoBtn box collider's center to z = -1, keeping x and y; nothing happens if the
        // button is absent.
        GameObject goButton = GameObject.Find("GoBtn");
        if (goButton != null)
        {
            var temp = (BoxCollider)goButton.collider;
            temp.center = new Vector3(temp.center.x, temp.center.y, -1f);
        }
    }

    public static bool CheckCharacterBagWindowOpenAtBattle()
    {
        // In battle, the bag is refused with a fade-out message until the equipment unlock is
        // reached; in other scenes it is always allowed.
        if (!checkIfOpenEqui() && DHMain.currentSceneType == DHSceneType.eBattle)
        {
            DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("Task_Function_Opened_Tips_Error_Normal"));
            return false;
        }
        return true;
    }
    

    /////////////////////////////////////////
    //////////////   branch
    /////////////////////////////////////////
    private static void updateBranchTaskNewStep(MissionInfo.MissionStep pStep, int pIndex)
    {
        // Same as the main version: the step becomes New and is tried at once.
        m_CurBranchMissionStepIndex = pIndex;
        m_CurBranchMissionStep = pStep;
        m_CurBranchMissionStepProcess = DHTaskProcess.New;
        executeBranchCurrentStep();
    }

    // execute step
    public static void executeBranchCurrentStep()
    {
        // Waits while a main step is Processing, so the main mission has priority.
        if (m_CurMainMissionStepProcess == DHTaskProcess.Processing)
        {
            return;
        }

        if (branchTask == null || branchTask.steps == null || branchTask.steps.Count <= 0)
        {
            return;
        }

        // Only a New step can start, as in the main version.
        if (m_CurBranchMissionStep == null || m_CurBranchMissionStepProcess != DHTaskProcess.New)
        {
            return;
        }

        // check the target scene if consistence
        if (branchTask.targetScene == DHMain.m_currentSceneInfo.sceneId &&
            DHMain.currentSceneType == DHSceneType.eBattle &&
            branchTask.difficulty != 0 &&
            branchTask.difficulty != DHMain.roomDefficulty)
        {
            // Unlike the main version, the early exits here leave m_CurrentProcessTaskKind as it
            // was.
            return;
        }

        // 1. execute talk
        if (m_CurBranchMissionStep.talk != null && DHBattleMainPanel.instance != null)
        {
            //current talk Npc state.
            var IsTalkAllowed = ((branchTask.talkType == (int)DHTalkType.eForcedTalk) ||
                      (branchTask.talkType == (int)DHTalkType.eSceneTalk && branchTask.targetScene == DHMain.m_currentSceneInfo.sceneId) ||
                      (branchTask.talkType == (int)DHTalkType.eNpcTalk && DHBattleMainPanel.instance.CurrentTouchNpc != null && isBranchTaskNPC(DHBattleMainPanel.instance.CurrentTouchNpc.cid)));

            // Branch talks also need a battle main panel instance, checked above, and skip the Go
            // button reset and the new-step broadcast that main talks do.
            if (IsTalkAllowed)
            {
                if (DHBattleHookBtn.Self != null)
                {
                    DHBattleHookBtn.Self.reset();
                }
                FindOtherAtNextTalkTellPlayer();
                m_CurrentProcessTaskKind = DHTaskKind.eBranchTask;
                m_CurBranchMissionStepProcess = DHTaskProcess.Processing;
                DHDialogPanel.openTaskDialog(createDialogList(m_CurBranchMissionStep.talk), true);
            }
            else
            {
                // The step stays New and the dialog is closed.
                DHDialogPanel.closeDialog();
            }
        }
        else if (m_CurBranchMissionStep.npc != null && m_CurBranchMissionStep.npc.id > -100)
        {
            DHDialogPanel.closeDialog();

            if (DHMain.currentSceneType != DHSceneType.eBattle)
            {
                return;
            }
            else if (branchTask.targetScene != DHMain.m_currentSceneInfo.sceneId)
            {
                return;
            }
            else
            {
                // A branch NPC step with no movements stays New, and the running kind is left
                // unchanged.
                if (m_CurBranchMissionStep.npc.steps.Count > 0)
                {
                    m_CurrentProcessTaskKind = DHTaskKind.eBranchTask;
                    m_CurBranchMissionStepProcess = DHTaskProcess.Processing;
                    // hook off
                    if (DHBattleHookBtn.Self != null)
                    {
                        DHBattleHookBtn.Self.reset();
                    }

                    // create temp npc to execute step
                    if (m_CurBranchMissionStep.npc.id == 0 && m_CurBranchMissionStep.npc.steps != null && m_CurBranchMissionStep.npc.steps.Count > 0)
                    {
                        // NPC id 0 moves the player, as in the main version; any other id except
                        // the player's cid spawns that NPC.
                        GameObject obj = new GameObject("TaskNPCStep_Player");
                        DHTaskPlayerMoveStep step = obj.AddComponent<DHTaskPlayerMoveStep>();
                        step.SetSteps(m_CurBranchMissionStep.npc.steps);
                    }
                    else if (m_CurBranchMissionStep.npc.id != DHMain.playerFunction.cid)
                    {
                        BattleWindowMain.Self.CreateTaskNPC(m_CurBranchMissionStep.npc.id, m_CurBranchMissionStep.npc.steps);
                    }
                }
                else
                {
                }
            }
        }
        else if (m_CurBranchMissionStep.guide != null)
        {
            DHDialogPanel.closeDialog();

            //when auto run into task ,check if open next scene play begin guide tutorial
            // special treatment, if mission is back to town at 99 level, guide show up at town 
            if ((branchTask.targetScene == DHMain.m_currentSceneInfo.sceneId) ||
                (m_CurBranchMissionStep.guide.id == 13 && DHMain.currentSceneType == DHSceneType.eTown))
            {

                // Guide ids of 0 or below, or a scene that does not fit, leave the step New.
                if (m_CurBranchMissionStep.guide.id > 0)
                {
                    if (DHBattleHookBtn.Self != null)
                    {
                        DHBattleHookBtn.Self.reset();
                    }
                    m_CurrentProcessTaskKind = DHTaskKind.eBranchTask;
                    m_CurBranchMissionStepProcess = DHTaskProcess.Processing;

                    BeginGuidTutorial(m_CurBranchMissionStep.guide.id);
                }
                else { }
            }
            else
            {
            }

        }
        else
        {
            // A branch step with no runnable content stays New, but the running kind is not
            // cleared here.
            DHDialogPanel.closeDialog();
            Debug.LogWarning("Wanna execute this branch step .but not correct type ? please check.");
        }
    }

    private static void handleCurrentBranchStepDone()
    {
        // Finishing a branch step that never started only closes the dialog, as in the main
        // version.
        if (m_CurBranchMissionStepProcess == DHTaskProcess.New)
        {
            DHDialogPanel.closeDialog();
            return;
        }

        // The boss-dialog index is shared with the main mission, so a match here depends on which
        // mission set it.
        if (m_CurBranchMissionStepIndex == m_isBossDialogIndexStep)
        {
            Messenger.Broadcast("DELEGATE_NAME_TASK_BOSS_DIALOG_END");
        }

        m_CurBranchMissionStepProcess = DHTaskProcess.Done;
        if (branchTask != null && branchTask.steps != null && branchTask.steps.Count > 0)
        {
            if (m_CurBranchMissionStepIndex < branchTask.steps.Count - 1)
            {
                m_CurBranchMissionStepIndex++;
                updateBranchTaskNewStep(branchTask.steps[m_CurBranchMissionStepIndex], m_CurBranchMissionStepIndex);
            }
            else
            {
                // last one step, dismiss dialog panel and finish task.
                DHDialogPanel.ShowFilmMask(false);
                DHDialogPanel.closeDialog();
                FinishTalk talk = new FinishTalk();
				talk.id = getTaskId(DHTaskKind.eBranchTask);
                DHMain.App.SendNetworkMsg<FinishTalk>((MsgNode.E_CMD)9220, talk);
				Messenger.Broadcast<int, DHTaskProcess>("DelegateFinishTask", talk.id, DHTaskProcess.Processing);
                if (m_isMustToDoMission)
                {
                    DHUIRootSingleton.uiTouchEnable(false);
                }
                DHMain.playerFunction.StartDelayMoveCameraBack(true);
                // Unlike the main mission, the finished branch mission is dropped at once and its
                // instance map scene id is cleared, so later branch execute calls do nothing until
                // a new one arrives.
                branchTask = null;
                InstanceMapWindowMain.mStaCurrBranchMissionSceneId = 0;
                if (DHTaskPanel.Self != null)
                {
                    // The branch description on the task panel is hidden after a delay, if the
                    // panel exists.
                    DHTaskPanel.Self.DelayDimissBranchDesc(true);
                }
            }
        }
    }

    /// <summary>
    /// True only for the branch mission's NPC while the player is in that mission's target scene.
    /// </summary>
    public static bool isBranchTaskNPC(long cid)
    {
        int sceneId = DHMain.m_currentSceneInfo.sceneId;
        if (branchTask != null && branchTask.cid == cid && branchTask.targetScene == sceneId)
        {
            return true;
        }
        return false;
    }
}

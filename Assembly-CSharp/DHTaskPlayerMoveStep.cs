/*
 * Drives the scripted in-battle part of a task by working through a list of steps, one per
 * m_Index. SetSteps hands over the list and arms the component. Update then calls execute each
 * frame in a battle scene, and destroys the object once the game is back in town. Each step type
 * either acts and advances in the same frame or waits until its condition holds. When the index
 * passes the last step, finishSteps re-enables battle buttons, reports completion to DHTaskManager
 * and destroys the object. Kill-count steps subscribe to character-death messages through
 * CheckingEnemyKill.
 */
using UnityEngine;
using DHScripts;
using System.Collections.Generic;

public class DHTaskPlayerMoveStep : MonoBehaviour
{
	/// <summary>
	/// Stays false until SetSteps, so Update does nothing before a step list arrives, not even the
	/// town cleanup.
	/// </summary>
	bool isInit = false;

	float xLine;
	List<Cmd.TaskNPC.TaskNPCStep> m_Steps = new List<Cmd.TaskNPC.TaskNPCStep>();
	/// <summary>
	/// Index of the step being processed; it only grows, and reaching Count ends the sequence.
	/// </summary>
	int m_Index = 0;

    /// <summary>
    /// Backing field of CheckingEnemyKill; change it through the property so the death listener is
    /// added or removed with it.
    /// </summary>
    bool m_CheckingEnemyKill = false;
    /// <summary>
    /// Character id whose deaths are counted for a kill-count step; cleared when the player is
    /// outside the target scene or difficulty.
    /// </summary>
    int m_targetCid = 0;
	/// <summary>
	/// Deaths of m_targetCid seen so far; reset when a kill step completes or the target scene is
	/// left.
	/// </summary>
	int targetKillCount = 0;
	
	bool mIsShowTeamMsg		= false;	/* 防止多次弹出组队弹出框 */

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (isInit && DHMain.currentSceneType == DHSceneType.eBattle)
		{
			execute();
		}
		else if (isInit && DHMain.currentSceneType == DHSceneType.eTown)
		{
			// Drops the death listener before destroying the object.
			if (CheckingEnemyKill)
			{
				CheckingEnemyKill = false;
			}

			GameObject.Destroy(gameObject);
		}
	}

	void execute()
	{
		if (checkIfLastStep())
		{
			return;
		}

		if (m_Steps == null || m_Steps.Count <= 0)
		{
			return;
		}
		
		if (m_Index < m_Steps.Count)
		{
			//匹配类型。
	        if (m_Steps[m_Index].type == (int)Cmd.TaskNPC.MissionType.eTypeStoryDialog)
	        {
	            // Advances when the player's x reaches the step's pos.x scaled by
	            // DHUtils.SEED_TASK_POSITION, and only in the task's target scene and difficulty.
	            if (DHMain.m_currentSceneInfo.sceneId == DHTaskManager.getCurrentTargetScene()
	                && DHTaskManager.getCurrentTargetDiff() == DHMain.roomDefficulty
					&& DHMain.playerFunction != null)
	            {
	                if (DHMain.playerFunction.transform.position.x >= m_Steps[m_Index].pos.x * DHUtils.SEED_TASK_POSITION)
	                {
	                    m_Index++;
						
						if (checkIfLastStep())
						{
							finishSteps();
						}
	                }
	            }
	        }
	        else if (m_Steps[m_Index].type == (int)Cmd.TaskNPC.MissionType.eTypeKillAllMonster)
	        {
	            if (DHMain.m_currentSceneInfo.sceneId == DHTaskManager.getCurrentTargetScene()
	                && DHTaskManager.getCurrentTargetDiff() == DHMain.roomDefficulty)
	            {
					// Needs the battle window's last-wave flag and an enemy total of zero or less.
					if (BattleWindowMain.Self != null && BattleWindowMain.Self.m_endOfLastWave)
					{
						int startRemain = BattleWindowMain.Self.GetEnemyTotal();
						if (startRemain <= 0)
						{
							m_Index++;
							if (checkIfLastStep())
							{
								finishSteps();
							}
						}
					}
	            }
	        }
	        else if (m_Steps[m_Index].type == (int)Cmd.TaskNPC.MissionType.eTypeWhenHpRemain)
	        {
	            if (DHMain.m_currentSceneInfo.sceneId == DHTaskManager.getCurrentTargetScene()
	                && DHTaskManager.getCurrentTargetDiff() == DHMain.roomDefficulty
					&& DHMain.playerFunction != null
					&& DHMain.playerFunction.hp <= DHUtils.ConvertYToInt(m_Steps[m_Index].pos))
	            {
					// Hp threshold reached: idle the role, play the fake death and cut both
					// hit-damage vectors to 1, then advance.
					DHMain.playerFunction.letRoleIdle();
					
					DHMain.playerFunction.doActionDeadFake();
					DHMain.playerFunction.m_localHitDamageEnemy = new Vector2(1, 1);
					DHMain.playerFunction.m_localHitDamageBoss = new Vector2(1, 1);
					m_Index++;
					if (checkIfLastStep())
					{
						finishSteps();
					}
	            }
				else
				{
					// Runs whenever the threshold test fails, including outside the target scene;
					// hit damage becomes X percent of current hp, e.g. hp 800 and X 25 give 200
					// for both enemies and bosses.
					float dam = DHMain.playerFunction.hp * DHUtils.ConvertXToInt(m_Steps[m_Index].pos) * 0.01f;
					DHMain.playerFunction.m_localHitDamageEnemy = new Vector2(dam, dam);
					DHMain.playerFunction.m_localHitDamageBoss = new Vector2(dam, dam);
				}
	        }
	        else if (m_Steps[m_Index].type == (int)Cmd.TaskNPC.MissionType.eTypeResurection)
	        {
				// Revives the player within one frame and lowers m_rebornCount by one; this type
				// is not tied to the target scene.
				DHMain.playerFunction.ClearAllBuffer();
				DHMain.playerFunction.ClearAllBattleBuffer();
				DHMain.playerFunction.hp = DHMain.playerFunction.HpMax;
				DHMain.playerFunction.reborn();
				DHMain.playerFunction.letRoleIdle();
				DHMain.playerFunction.m_rebornCount--;
				m_Index++;
				if (checkIfLastStep())
				{
					finishSteps();
				}
	        }
			else if (m_Steps[m_Index].type == (int)Cmd.TaskNPC.MissionType.eTypeHistoryDialog)
			{
				// History dialog steps are passed through with no action.
				m_Index++;
				if (checkIfLastStep())
				{
					finishSteps();
				}
			}
	        else if (m_Steps[m_Index].type == (int)Cmd.TaskNPC.MissionType.eTypeReachPoint)
	        {
				// Battle buttons stay disabled from the first frame of a reach-point step until
				// finishSteps turns them back on.
				DHMain.m_battleBtnEnable = false;

				if (m_Steps[m_Index].pos != null)
				{
	                // The step's 2D position maps to world x and z; the player's own y is kept.
	                Vector2 target = DHUtils.ConvertToPosition(m_Steps[m_Index].pos);
	                
	                // Within 0.05 units the player is snapped exactly onto the target and the step
	                // advances; otherwise moveToPosition is reissued every frame until then.
	                if (this.Distance(new Vector3(target.x, DHMain.playerFunction.transform.position.y, target.y), DHMain.playerFunction.transform.position) <= 0.05f)
	                {
	                    DHMain.playerFunction.transform.position = new Vector3(target.x, DHMain.playerFunction.transform.position.y, target.y);
	                    m_Index++;

						if (checkIfLastStep())
						{
							finishSteps();
						}
	                }
	                else
	                {
	                    DHMain.playerFunction.moveToPosition(new Vector3(target.x, DHMain.playerFunction.transform.position.y, target.y), true, false);
	                }
				}
	        }
	        else if (m_Steps[m_Index].type == (int)Cmd.TaskNPC.MissionType.eTypeCameraMove)
	        {
				// Camera focus takes the step's X and Y values and the step advances at once.
				DHDialogPanel.MakeCameraFoucus(DHUtils.ConvertXToInt(m_Steps[m_Index].pos), DHUtils.ConvertYToInt(m_Steps[m_Index].pos));
				m_Index++;

				if (checkIfLastStep())
				{
					finishSteps();
				}
	        }
			else if (m_Steps[m_Index].type == (int)Cmd.TaskNPC.MissionType.eTypeStrikeOffUI)
			{
				// X above zero takes the first pair of calls (battle UI flag false, show mask);
				// zero or below takes the other pair.
				int visible = DHUtils.ConvertXToInt(m_Steps[m_Index].pos);
				if(visible>0)
				{
					DHUIRootSingleton.hideBattleUI(false);
					DHFilmMask.showMask();
				}
				else
				{
					DHUIRootSingleton.hideBattleUI(true);
					DHFilmMask.hideMask(false);
				}
				m_Index++;
				if (checkIfLastStep())
				{
					finishSteps();
				}
			}
			else if (m_Steps[m_Index].type == (int)Cmd.TaskNPC.MissionType.eTypeFollowNPC || m_Steps[m_Index].type == (int)Cmd.TaskNPC.MissionType.eTypeTutorialTeamMission)
			{
				if (DHMain.m_currentSceneInfo.sceneId == DHTaskManager.getCurrentTargetScene()
					&& DHTaskManager.getCurrentTargetDiff() == DHMain.roomDefficulty)
				{
					// X and Y choose the completion rule: X of 0 means clear the scene, Y of 0
					// means reach scene block X, and Y above 0 means kill Y of character X.
					int pos1 = DHUtils.ConvertXToInt(m_Steps[m_Index].pos);
					int pos2 = DHUtils.ConvertYToInt(m_Steps[m_Index].pos);

					if (pos1 == 0)
					{
						//条件：场景内所有怪物都被杀死 并且  NPC存活。
						if (BattleWindowMain.Self != null && DHUtils.CheckFollowNPCAndPlayerAlive())
						{
							if (BattleWindowMain.Self.m_endOfLastWave && BattleWindowMain.Self.GetEnemyTotal() + BattleWindowMain.Self.GetBossTotal() <= 0)
							{
								// Follow steps advance at once; the team tutorial variant also
								// needs at least one teamer, and otherwise opens the team prompt
								// once per SetSteps.
								if (m_Steps[m_Index].type == (int)Cmd.TaskNPC.MissionType.eTypeFollowNPC || TeamWindowMain.m_staTeamerList.Count > 0)
								{
									m_Index++;

									if (checkIfLastStep())
									{
										finishSteps();
									}
								}
								else if (m_Steps[m_Index].type == (int)Cmd.TaskNPC.MissionType.eTypeTutorialTeamMission
									&& TeamWindowMain.m_staTeamerList.Count <= 0
									&& !mIsShowTeamMsg)
								{
									mIsShowTeamMsg = true;

									DHUtils.OpenQueryWindow(this.gameObject, "OnCloseQueryWindow", string.Empty, Localization.GetValue("Task_Tutorial_Special_Team_Mission"), true);
								}
							}
						}
					}
					else if (pos2 == 0)
					{
						//条件：被护送的NPC移动到目标位置，且玩家和已的所有成员存活。
						if (DHMain.playerFunction != null && DHUtils.CheckFollowNPCAndPlayerAlive())
						{
							// With X 3, this passes once OpendSceneBlock is 3 or more; at block 2
							// it also needs enemy and boss totals at zero.
							if (DHMain.playerFunction.OpendSceneBlock + 1 > pos1
							    || (DHMain.playerFunction.OpendSceneBlock + 1 == pos1 && BattleWindowMain.Self.GetEnemyTotal() + BattleWindowMain.Self.GetBossTotal() <= 0))
							{
								if (m_Steps[m_Index].type == (int)Cmd.TaskNPC.MissionType.eTypeFollowNPC || TeamWindowMain.m_staTeamerList.Count > 0)
								{
									m_Index++;

									if (checkIfLastStep())
									{
										finishSteps();
									}
								}
								else if (m_Steps[m_Index].type == (int)Cmd.TaskNPC.MissionType.eTypeTutorialTeamMission
									&& TeamWindowMain.m_staTeamerList.Count <= 0
									&& !mIsShowTeamMsg)
								{
									mIsShowTeamMsg = true;

									DHUtils.OpenQueryWindow(this.gameObject, "OnCloseQueryWindow", string.Empty, Localization.GetValue("Task_Tutorial_Special_Team_Mission"), true);
								}
							}
						}
					}
					else if (pos2 > 0)
					{
						// X is the character id and Y the kill count, e.g. X 1005 and Y 3 wait for
						// three CharacterDead messages whose GetPid is 1005.
						m_targetCid = pos1;
						
						// The first frame only turns on the death listener; the count is checked
						// from the next frame on, and never while no battle window exists.
						if (CheckingEnemyKill == false && BattleWindowMain.Self != null)
						{
							CheckingEnemyKill = true;
						}
						else if (CheckingEnemyKill == true && targetKillCount >= pos2 && DHUtils.CheckFollowNPCAndPlayerAlive())
						{
							if (m_Steps[m_Index].type == (int)Cmd.TaskNPC.MissionType.eTypeFollowNPC || TeamWindowMain.m_staTeamerList.Count > 0)
							{							
								// Cleared so the next kill step counts from zero.
								targetKillCount = 0;
								m_Index++;
								if (checkIfLastStep())
								{
									finishSteps();
								}
							}
							else if (m_Steps[m_Index].type == (int)Cmd.TaskNPC.MissionType.eTypeTutorialTeamMission
								&& TeamWindowMain.m_staTeamerList.Count <= 0
								&& !mIsShowTeamMsg)
							{
								mIsShowTeamMsg = true;

								DHUtils.OpenQueryWindow(this.gameObject, "OnCloseQueryWindow", string.Empty, Localization.GetValue("Task_Tutorial_Special_Team_Mission"), true);
							}
						}
					}
				}
				else 
				{
                    // Outside the target scene or difficulty, kill tracking is dropped, so
                    // counting restarts from zero on return.
                    CheckingEnemyKill = false;
                    targetKillCount = 0;
                    m_targetCid = 0;
				}
			}
		}
	}

	void finishSteps()
	{
		// Re-enables the battle buttons that a reach-point step disabled.
		DHMain.m_battleBtnEnable = true;
		if (CheckingEnemyKill)
		{
			CheckingEnemyKill = false;
		}
	
		// Reports the finished sequence to DHTaskManager, then removes this component's object.
		DHTaskManager.delegateCurrentStepDone();
		GameObject.Destroy(gameObject);
	}

	bool checkIfLastStep()
	{
		// True only after at least one advance: with 3 steps it holds when m_Index reaches 3,
		// while an empty list never counts as finished.
		if (m_Index > 0 && m_Steps != null && m_Index >= m_Steps.Count)
		{
			return true;
		}

		return false;
	}

	float Distance(Vector3 a, Vector3 b)
	{
        return (a - b).magnitude;
	}

	public void SetSteps(List<Cmd.TaskNPC.TaskNPCStep> pSteps)
	{
		// The caller's list is kept by reference, not copied.
		m_Steps = pSteps;
		m_Index = 0;
		isInit = true;

		// Allows the team prompt to open again for the new sequence.
		mIsShowTeamMsg	= false;
		
		if (m_Steps != null && m_Steps.Count > 0)
		{
			for (int i = 0; i < m_Steps.Count; i++)
			{
				if (m_Steps[i].type == (int)Cmd.TaskNPC.MissionType.eTypeWhenHpRemain
					|| m_Steps[i].type == (int)Cmd.TaskNPC.MissionType.eTypeKillAllMonster)
				{
					// Broadcast at most once per call, and the scan stops at the first hp-remain
					// or kill-all step, so follow steps after it are not examined.
					Messenger.Broadcast("DELEGATE_NAME_TASK_NPC_BEGIN_ATTACK");
					break;
				}
				

				if (m_Steps[i].type == (int)Cmd.TaskNPC.MissionType.eTypeFollowNPC || m_Steps[i].type == (int)Cmd.TaskNPC.MissionType.eTypeTutorialTeamMission)
				{
					// For follow or team steps found before that point, a set camera target that
					// differs from the player's transform or main bone triggers
					// StartDelayMoveCameraBack(true).
					if (DHMain.playerFunction.CamTarget != null)
					{
						if (DHMain.playerFunction.CamTarget != DHMain.playerFunction.transform
							|| DHMain.playerFunction.CamTarget != DHMain.playerFunction.m_mainBone)
						{
							DHMain.playerFunction.StartDelayMoveCameraBack(true);
						}
					}
				}
			}
		}
	}

    bool CheckingEnemyKill
    {
        get
        {
            return m_CheckingEnemyKill;
        }
        set
        {
            m_CheckingEnemyKill = value;
            // Setting true subscribes and false unsubscribes; callers set true only when the value
            // is currently false, so at most one subscription is added.
            if (value)
            {
                Messenger.AddListener<DHCharacter>("CharacterDead", CharacterDeadProc);
            }
            else
            {
                Messenger.RemoveListener<DHCharacter>("CharacterDead", CharacterDeadProc);
            }
        }
    }

    void CharacterDeadProc(DHCharacter chara)
    {
        // Counts only deaths whose GetPid equals m_targetCid.
        if (chara.GetPid() == m_targetCid)
        {
            targetKillCount++;
        }
    }

	void OnCloseQueryWindow()
	{
		// Callback named in the OpenQueryWindow calls; it only closes the prompt.
		DHUtils.CloseQueryWindow();
	}
}

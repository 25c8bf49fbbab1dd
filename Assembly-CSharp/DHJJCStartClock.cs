/*
 * Shows a one-second-per-step countdown before a battle, then hands control to the player. Start
 * disables battle buttons, moves the scene touch layer to z -1000, locks the camera, hides every
 * step and starts Timer. Timer waits one second, then shows the steps from last to first, one per
 * second, and calls GameStart. GameStart restores input, broadcasts the start and destroys this
 * object. That destruction triggers OnDisable, which removes the PVP arrow and unlocks the camera.
 */
using UnityEngine;
using System.Collections;

public class DHJJCStartClock : MonoBehaviour
{
	public GameObject[] steps;
	GameObject pvpPointArrow;

	void Start ()
	{	
		DHMain.m_battleBtnEnable = false;
		if (DHMain.playerFunction != null)
		{	
			DHSceneTouch.Self.gameObject.transform.localPosition = new Vector3(DHSceneTouch.Self.gameObject.transform.localPosition.x, DHSceneTouch.Self.gameObject.transform.localPosition.y, -1000);
            //游戏开始前，我们如果操作的话，会打乱摄像机的坐标，先锁定它
            DHMain.playerFunction.lockCaremaAtRelativePosition(0.5f);
		}
	
		for (int index = 0 ; index < steps.Length ; index ++)
		{
			closeStep(index);	
		}
	
		if (BattleWindowMain.battleMainCamera != null)
		{
			BattleWindowMain.battleMainCamera.enabled = true;	
		}

		StartCoroutine(Timer());

        if (DHMain.playerFunction != null)
        {
            DHMain.playerFunction.ResetAllActions();
        }

		if(DHMain.isPkMode && DHMain.isPVP)
		{
			
			pvpPointArrow = DHUtils.NewArrowTipAt(DHCharPanel.Self.GetPVPPlayerPositionMark().position, DHCharPanel.Self.GetPVPPlayerPositionMark().parent, DHTutorialBase.TutorialArrowType.bottom, Localization.instance.Get("HERO_BATTLE_CURRNET_POSITION"));
			
			// The arrow is raised by 70 above the position mark.
			pvpPointArrow.transform.localPosition = new Vector3(pvpPointArrow.transform.localPosition.x, pvpPointArrow.transform.localPosition.y + 70, pvpPointArrow.transform.localPosition.z);
			
		}
		

	}

	void Update ()
	{
		// Re-enables the battle camera every frame if anything turns it off during the countdown.
		if (BattleWindowMain.battleMainCamera != null)
		{
			if (BattleWindowMain.battleMainCamera.enabled == false)
			{
				BattleWindowMain.battleMainCamera.enabled = true;	
			}
		}
	}

	IEnumerator Timer()
	{
		yield return new WaitForSeconds(1.0f);

		for (int index = steps.Length - 1 ; index >= 0 ; index --)
		{
			// Hides the step shown one second earlier. On the first pass, index + 1 equals
			// steps.Length, which closeStep ignores. With 3 steps, steps 2, 1 and 0 are shown, and
			// the countdown takes 4 seconds.
			closeStep(index + 1);
			showStep(index);
			yield return new WaitForSeconds(1.0f);
		}

		GameStart();	

	}

	void GameStart()
	{
		// Without a player, input, the start broadcast and the PVP timer are skipped, and this
		// object is not destroyed.
		if (DHMain.playerFunction == null)
		{
			return;	
		}
		
		DHMain.m_battleBtnEnable = true;
		
		DHSceneTouch.Self.gameObject.transform.localPosition = new Vector3(DHSceneTouch.Self.gameObject.transform.localPosition.x, DHSceneTouch.Self.gameObject.transform.localPosition.y, DHSceneTouch.Self.DefaultZ);
        //现在开始接受操作
		
        Messenger.Broadcast("DELEGATE_NAME_PK_START");

        if (DHMain.isPVP)
        {
			if (DHCharPanel.Self != null)
			{
            	DHCharPanel.Self.StartPVPTimer();
			}
        }

        Destroy(gameObject);
	}

	void OnDisable()
	{
		if (pvpPointArrow != null)
		{
			Destroy(pvpPointArrow);
		}
		
		if (DHMain.playerFunction == null)
		{
			return;	
		}
		
		//游戏中断时，需要解开锁定。
		DHMain.playerFunction.unlockCamera();
	}

	void showStep(int pIndex)
	{
		if (pIndex >= 0 && pIndex < steps.Length)
		{
			steps[pIndex].SetActive(true);
			TweenAlpha.Begin(steps[pIndex], 0.3f, 0f, 1f);
			TweenScale.Begin(steps[pIndex], 0.2f, new Vector3(10, 10, 10), new Vector3(1, 1, 1)); 
		}
	}

	void closeStep(int pIndex)
	{
		if (pIndex >= 0 && pIndex < steps.Length)
		{
			steps[pIndex].SetActive(false);
		}
	}

}

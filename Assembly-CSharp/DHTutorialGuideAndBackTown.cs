/*
 * When begun in battle, it completes the current task step, re-enables battle buttons, hides the
 * film mask, then destroys its object and returns to town.
 */
using UnityEngine;
using System.Collections;

public class DHTutorialGuideAndBackTown : DHTutorialBase
{
	public static DHTutorialGuideAndBackTown instance;

	void Start()
	{
		DHTutorialBase.currentShowTutorial = this;
		instance = this;
	}

	public override void begin()
	{
		if(DHMain.currentSceneType != DHSceneType.eBattle)
		{
			return;
		}
		DHTutorialBase.currentShowTutorial = this;

		StartCoroutine(DelayFinished());
	}

	/// <summary>
	/// Yielding null waits one frame before the object is destroyed and the town return starts.
	/// </summary>
	IEnumerator DelayFinished()
	{
		DHTaskManager.delegateCurrentStepDone();

		DHMain.m_battleBtnEnable = true;
		DHDialogPanel.ShowFilmMask(false);

		yield return null;

		if(instance != null)
		{
			Destroy(instance.gameObject);
		}
		DHBackToTown.backToTown();
	}


	private class step1 : DHTutorialBase.TutorialStepOneCollider
	{
		private Vector3 targetPos;
		private step1()
		{
		}

		/// <summary>
		/// Creating the step runs enter then next at once, so the step completes immediately.
		/// </summary>
		public static step1 create()
		{
			step1 obj = new step1();
			obj.enter();
			obj.next();

			return obj;
		}

		public override void running()
		{
		}

		public override void next()
		{
			DHTaskManager.delegateCurrentStepDone();
			DHMain.m_battleBtnEnable = true;
			BattleWindowMain.Self.BackToHall();

			Destroy(DHTutorialGuideAndBackTown.instance.gameObject);
		}

		private float Distance(Vector3 a , Vector3 b)
		{
			return (a - b).magnitude;
		}
	}
}

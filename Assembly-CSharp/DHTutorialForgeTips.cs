/*
 * Drives a one-time forging tutorial in town. Each frame, Update picks one tip step (a nested
 * CommonTipStep) from the state of the hall UI and the synthesis window, calls enter once, then
 * calls running until the step reports isEnd. Progress is kept in PlayerPrefs counters keyed per
 * tip type, and the equipment-forging tips must be recorded before any gem-inlay tip is chosen.
 * The bag-update message refreshes isHaveForgePaper and isGemEnough, which gate those choices.
 * Leaving town or setting m_isEnd exits the current tip and removes the component.
 */
using System;
using UnityEngine;

public class DHTutorialForgeTips : MonoBehaviour
{
	private static DHTutorialForgeTips mSelf;
	/// <summary>
	/// Counts instances that ran Awake; OnDestroy clears mSelf only when this count drops to zero
	/// or below.
	/// </summary>
	private static int m_refCount;
	/// <summary>
	/// Set by TipsForgeGemFinish after the last tip; the next Update then exits the current step
	/// and removes this component.
	/// </summary>
	public bool m_isEnd;
	private static int _MaxCount = 5;

	/// <summary>
	/// The step being shown; null means Update chooses a new one on its next pass.
	/// </summary>
	private CommonTipStep currentTip;
	private DHBattleHallUI mUis;
	public bool isGemEnough;
	public bool isHaveForgePaper;

	/// <summary>
	/// Assigned in Start, so it is null before any instance has started.
	/// </summary>
	public static DHTutorialForgeTips Self
	{
		get { return mSelf; }
	}

	/// <summary>
	/// Stored under the prefix plus "FG" with no type suffix, so it is a separate key from the
	/// per-tip counters.
	/// </summary>
	private static int AllCount
	{
		get { return PlayerPrefs.GetInt(DHTutorialTipsManager._Prefix + "FG"); }
		set { PlayerPrefs.SetInt(DHTutorialTipsManager._Prefix + "FG" , value); }
	}

	private enum Type
	{
		hall = 1,
		hallnew = 2,
		forgePaper = 3,
		forgeGem = 4,
	}

	/// <summary>
	/// The key is prefix + "FG" + the enum number, e.g. forgePaper (3) reads prefix + "FG3". A
	/// missing key reads as 0, which means the tip is not yet recorded.
	/// </summary>
	private static int getTipCount(Type pType)
	{
		return PlayerPrefs.GetInt(DHTutorialTipsManager._Prefix + "FG" + (int)pType);
	}

	private static void setTipCount(Type pType , int value)
	{
		PlayerPrefs.SetInt(DHTutorialTipsManager._Prefix + "FG" + (int)pType , value);
	}

	/// <summary>
	/// Zeroing every counter makes Update start again from the hall tip.
	/// </summary>
	public static void testReset()
	{
		setTipCount(Type.hall , 0);
		setTipCount(Type.hallnew , 0);
		setTipCount(Type.forgePaper , 0);
		setTipCount(Type.forgeGem , 0);
		AllCount = 0;
	}

	/// <summary>
	/// True only once both the equipment-forging and the gem-inlay stages have recorded a nonzero
	/// count.
	/// </summary>
	public static bool checkIfEnd()
	{
		if(getTipCount(Type.forgePaper) > 0 && getTipCount(Type.forgeGem) > 0)
			return true;
		return false;
	}

	/// <summary>
	/// Finds the hall UI lazily and caches it; while none exists, each access searches again and
	/// returns null.
	/// </summary>
	private DHBattleHallUI uis
	{
		get
		{
			if(mUis == null)
			{
				mUis = FindObjectOfType(typeof(DHBattleHallUI)) as DHBattleHallUI;
			}
			return mUis;
		}
	}

	/// <summary>
	/// Subscribed only while enabled; OnDisable removes the handler, so a disabled component
	/// ignores bag changes.
	/// </summary>
	private void OnEnable()
	{
		Messenger.AddListener("DELEGATE_NAME_PLAYER_UPDATE_BAG" , onBagUpdated);
		Messenger.MarkAsPermanent("DELEGATE_NAME_PLAYER_UPDATE_BAG");
	}

	private void OnDisable()
	{
		Messenger.RemoveListener("DELEGATE_NAME_PLAYER_UPDATE_BAG" , onBagUpdated);
	}

	/// <summary>
	/// Each flag is refreshed only while its stage is unrecorded, so after a stage is recorded its
	/// flag keeps its last value.
	/// </summary>
	private void onBagUpdated()
	{
		if(getTipCount(Type.forgeGem) == 0)
		{
			if(DHMain.playerFunction.GetFirstGemItemAtBag(10) != null)
			{
				isGemEnough = true;
				// A qualifying gem also resets the gem-synthesis page-tip shown count to 0.
				DHTutorialTipsManager.setPageTipsShowedAmount(DHTutorialTipsManager.TType.GemSynthesis , 0);
			}
			else
			{
				isGemEnough = false;
			}
		}

		if(getTipCount(Type.forgePaper) == 0)
		{
			// isHaveForgePaper gates both the forging-window tips and the new-paper variant of the
			// hall tip.
			if(DHMain.playerFunction.GetFirstSynthesisPlanInBag() != null)
			{
				isHaveForgePaper = true;
			}
			else
			{
				isHaveForgePaper = false;
			}
		}
	}

	/// <summary>
	/// A second instance removes itself here while an earlier one is registered in mSelf.
	/// </summary>
	void Awake()
	{
		++m_refCount;
		if(mSelf != null)
		{
			DestroyImmediate(this);
			return;
		}
	}

	void Start()
	{
		mSelf = this;

		if(uis != null)
		{
		}
	}

	void OnDestroy()
	{
		--m_refCount;
		if(m_refCount <= 0)
		{
			mSelf = null;
		}
	}

	/// <summary>
	/// Each frame, it leaves when out of town, waits for the hall UI, keeps running the current
	/// step, or otherwise chooses the next step by stage.
	/// </summary>
	void Update()
	{
		// Exiting the step first destroys its arrow objects before this component goes away.
		if((DHMain.currentSceneType != DHSceneType.eTown || m_isEnd))
		{
			if(currentTip != null)
				currentTip.exit();
			currentTip = null;
			DestroyImmediate(this);
			return;
		}

		if(uis == null)
		{
			return;
		}

		// A step that ends itself inside running is replaced on the following frame, not this one.
		if(currentTip != null && !currentTip.isEnd())
		{
			currentTip.running();
		}
		else
		{
			// Because the step is cleared first, no step runs this frame if none of the branches
			// below match.
			currentTip = null;

			// 打造装备
			if(getTipCount(Type.forgePaper) == 0)
			{
				//判断图纸在包裹里
				if(isHaveForgePaper && DHSynthesisWindow.Self != null && DHSynthesisWindow.Self.gameObject.activeInHierarchy && DHSynthesisWindow.Self.mNormalSynthesisEqBtnObj.activeSelf && DHSynthesisWindow.Self.CheckIfCanSynthesis() && getTipCount(Type.forgePaper)==0)
				{
					// With the window open and the normal forge button shown, the click tip is
					// chosen if the placed items already allow forging; otherwise the put-on tip
					// points at an empty slot.
					currentTip = new TipsForgeEQFinish();
					if(currentTip != null)
					{
						currentTip.enter();
					}
				}
				else if(isHaveForgePaper && DHSynthesisWindow.Self != null && DHSynthesisWindow.Self.gameObject.activeInHierarchy && DHSynthesisWindow.Self.mNormalSynthesisEqBtnObj.activeSelf && !DHSynthesisWindow.Self.CheckIfCanSynthesis() && getTipCount(Type.forgePaper)==0)
				{
					currentTip = new TipsForgeEQPuton();
					if(currentTip != null)
					{
						currentTip.enter();
					}
				}
				else if (CommonTipStep.isFoldBtnEmpty && (getTipCount(Type.hall) == 0 || (isHaveForgePaper && getTipCount(Type.hallnew) == 0)))
				{
					//非伸缩状态
					//显示锻造入口
					if(uis.foldBtn.isChecked && uis.foldBtn.collider.enabled)
					{
						//没打开锻造界面
						if(DHSynthesisWindow.Self == null || !DHSynthesisWindow.Self.gameObject.activeInHierarchy)
						{
							// The hall tip qualifies when the shared fold flag is free and either
							// the plain hall tip or, with a paper in the bag, the new-paper
							// variant is unrecorded. For example, hall=1, hallnew=0 and a paper in
							// the bag still qualifies.
							currentTip = new TipsHall();
							if(currentTip != null)
							{
								currentTip.enter();
							}
						}
					}
				}
			}
			// 镶嵌宝石
			else if(isGemEnough && getTipCount(Type.forgeGem) == 0)
			{
				// The gem stage is reached only after forgePaper is recorded and a gem qualifies,
				// and it waits until the synthesis window exists.
				if(DHSynthesisWindow.Self == null)
				{
					return;
				}

				//进入镶嵌界面
				if(DHSynthesisWindow.Self != null && DHSynthesisWindow.Self.gameObject.activeInHierarchy && ! DHSynthesisWindow.Self.mGemPanel.activeInHierarchy)
				{
					// Three gem steps follow the window state: a hidden gem panel points at its
					// tab, an empty gem slot points at the slot, and a filled slot points at the
					// gem forge button.
					currentTip = new TipsForgeGemInPage();
					currentTip.enter();
				}
				//未镶嵌状态
				else if(DHSynthesisWindow.Self != null && DHSynthesisWindow.Self.gameObject.activeInHierarchy && DHSynthesisWindow.Self.mGemPanel.activeInHierarchy && DHSynthesisWindow.Self.GemSlotItemCS.Item == null)
				{
					currentTip = new TipsForgeGemPuton();
					currentTip.enter();
				}
				//完成镶嵌状态
				else if(DHSynthesisWindow.Self != null && DHSynthesisWindow.Self.gameObject.activeInHierarchy && DHSynthesisWindow.Self.mGemPanel.activeInHierarchy && DHSynthesisWindow.Self.GemSlotItemCS.Item != null)
				{
					currentTip = new TipsForgeGemFinish();
					currentTip.enter();
				}
			}
		}
	}


	//进入锻造界面 锻造
	private class TipsHall : CommonTipStep
	{
		/// <summary>
		/// The hall UI is found again on enter rather than taken from the outer instance.
		/// </summary>
		private DHBattleHallUI uis;
		private GameObject tip;
		private GameObject tipTarget;
		/// <summary>
		/// Chosen on enter; it decides the text key and which counter exit records.
		/// </summary>
		private bool isNewPaper;

		public override bool isEnd()
		{
			return m_isEnd;
		}

		/// <summary>
		/// Clears the shared isFoldBtnEmpty flag so Update offers no other hall tip while this one
		/// shows; broadcasting the bag message makes onBagUpdated refresh the outer flags.
		/// </summary>
		public override void enter()
		{
			uis = FindObjectOfType(typeof(DHBattleHallUI)) as DHBattleHallUI;
			tipTarget = uis.forgeBtn.gameObject;
			Cmd.BagItem mCurrentSelectItem = DHMain.playerFunction.GetFirstSynthesisPlanInBag();
			// True only when the new-paper tip is unrecorded and the bag holds a synthesis plan.
			isNewPaper = getTipCount(Type.hallnew) == 0 && mCurrentSelectItem != null ? true : false;
			DHTutorialBase.CreateArrowObjAt(uis.transform , DHTutorialBase.TutorialArrowType.top , isNewPaper ?  "Task_Tutorial_forge_Tips_hall_new" : "Task_Tutorial_forge_Tips_hall" , out tip);
			ResetTipPos();
			Messenger.Broadcast("DELEGATE_NAME_PLAYER_UPDATE_BAG");
			isFoldBtnEmpty = false;
		}

		private void ResetTipPos()
		{
			if(tip != null && tipTarget != null)
			{
				tip.transform.position = new Vector3(tipTarget.transform.position.x , tipTarget.transform.position.y , tip.transform.position.z);
				//侧边栏用的是固定坐标系 独立于Root目录树之外 所以需要设置z轴数值
				tip.transform.localPosition = new Vector3(tip.transform.localPosition.x , tip.transform.localPosition.y , -10);
			}
		}

		/// <summary>
		/// Ends when the side bar is folded or the forging window opens; otherwise the arrow
		/// follows the forge button each frame.
		/// </summary>
		public override void running()
		{
			if(uis == null)
			{
				return;
			}

			//当锻造按钮被收起或是锻造界面被调出都不再显示提示
			if((uis.foldBtn != null && !uis.foldBtn.isChecked) || (DHSynthesisWindow.Self != null && DHSynthesisWindow.Self.gameObject.activeInHierarchy))
			{
				m_isEnd = true;
				exit();
			}
			else if(tip != null)
			{
				ResetTipPos();
			}

		}

		/// <summary>
		/// Records which variant was shown (isNewPaper sets hallnew to 1, otherwise hall to 1) and
		/// frees the shared fold flag.
		/// </summary>
		public override void exit()
		{
			if(isNewPaper)
			{
				setTipCount(Type.hallnew , 1);
			}
			else
			{
				setTipCount(Type.hall , 1);
			}
			isFoldBtnEmpty = true;

			if (tip != null) {
				DestroyImmediate(tip.gameObject);
			}
		}

		public override void next()
		{
		}

		public override void reset()
		{
		}
	}

	//点击装备上方的锻造 点击 提示多点击
	private class TipsForgeEQPuton : CommonTipStep
	{
		private GameObject tip;
		private GameObject tipTarget;

		public override bool isEnd()
		{
			return m_isEnd;
		}

		/// <summary>
		/// Points a right-facing arrow at the first empty equipment slot; if none is found, the
		/// step ends at once.
		/// </summary>
		public override void enter()
		{
			tipTarget = DHSynthesisWindow.Self.EquipmentPanelCS.FindEmptySlot().gameObject;
			if(tipTarget == null)
			{
				m_isEnd = true;
				return;
			}
			DHTutorialBase.CreateArrowObjAt(tipTarget.transform.parent , DHTutorialBase.TutorialArrowType.right , "Task_Tutorial_forge_Tips_puton" , out tip);
			ResetTipPos();
		}

		private void ResetTipPos()
		{
			if(tip != null && tipTarget != null)
			{
				tip.transform.position = new Vector3(tipTarget.transform.position.x , tipTarget.transform.position.y , tip.transform.position.z);
			}
		}
		/// <summary>
		/// Ends as soon as forging is possible or the normal forge button is hidden, letting Update
		/// choose TipsForgeEQFinish on a later frame.
		/// </summary>
		public override void running()
		{
			//锻造条件满足(gem数量满足 和 gem装备都满足)
			if((DHSynthesisWindow.Self != null && DHSynthesisWindow.Self.gameObject.activeInHierarchy && DHSynthesisWindow.Self.CheckIfCanSynthesis()) || !DHSynthesisWindow.Self.mNormalSynthesisEqBtnObj.activeInHierarchy)
			{
				m_isEnd = true;
				exit();
			}
			else if(tip != null)
			{
				ResetTipPos();
			}

		}

		public override void exit()
		{
			if (tip != null) {
				DestroyImmediate(tip.gameObject);
			}
		}

		public override void next()
		{
		}

		public override void reset()
		{
		}
	}

	//装备放上去以后 锻造按钮bou出提示
	private class TipsForgeEQFinish : CommonTipStep
	{
		private GameObject tip;
		private GameObject tipTarget;
		private GameObject tipSuccess;
		private GameObject tipTargetSuccess;
		/// <summary>
		/// Set by the result message; after it, only closing the window ends the step.
		/// </summary>
		private bool m_IsForgeEnd;
		/// <summary>
		/// Set on the first click of either forge button; from then on, losing the forge condition
		/// no longer ends the step.
		/// </summary>
		private bool m_IsClick;

		public override bool isEnd()
		{
			return m_isEnd;
		}

		/// <summary>
		/// Registers click handlers on both forge buttons and the forge-result message; onClick
		/// removes the click handlers and exit removes the message listener.
		/// </summary>
		public override void enter()
		{
			tipTarget = DHSynthesisWindow.Self.mNormalSynthesisEqBtnObj.gameObject;
			DHTutorialBase.CreateArrowObjAt(tipTarget.transform.parent , DHTutorialBase.TutorialArrowType.top , "Task_Tutorial_forge_Tips_eqFinish" , out tip);
			ResetTipPos();
			//监听图纸按钮
			UIEventListener.Get(DHSynthesisWindow.Self.mNormalSynthesisEqBtnObj).onClick += onClick;
			UIEventListener.Get(DHSynthesisWindow.Self.mSuperSynthesisEqBtnObj).onClick += onClick;
			//监听消息，判定成功
			Messenger.AddListener<bool>("DELEGATE_NAME_SYNTHESIS_EQ_RESULT" , result);
		}

		/// <summary>
		/// Any result, success or not, records forgePaper, which moves Update to the gem stage once
		/// this step ends. Success also adds a second arrow at the first filled slot.
		/// </summary>
		private void result(bool res)
		{
			m_IsForgeEnd = true;
			setTipCount(Type.forgePaper , 1);
			//成功标记
			if(res)
			{
				tipTargetSuccess = DHSynthesisWindow.Self.EquipmentPanelCS.FindFirstExistSlot().gameObject;
				//显示成功弹出框
				DHTutorialBase.CreateArrowObjAt(tipTargetSuccess.transform.parent , DHTutorialBase.TutorialArrowType.right , "Task_Tutorial_forge_Tips_eqSuccess" , out tipSuccess);
				ResetTipPos();
			}
		}

		public void onClick(GameObject go)
		{
			UIEventListener.Get(DHSynthesisWindow.Self.mNormalSynthesisEqBtnObj).onClick -= onClick;
			UIEventListener.Get(DHSynthesisWindow.Self.mSuperSynthesisEqBtnObj).onClick -= onClick;
			m_IsClick = true;
		}


		private void ResetTipPos()
		{
			if(tip != null && tipTarget != null)
			{
				tip.transform.position = new Vector3(tipTarget.transform.position.x , tipTarget.transform.position.y , tip.transform.position.z);
				// Raises the arrow 80 local units above the forge button.
				tip.transform.localPosition = new Vector3(tip.transform.localPosition.x , tip.transform.localPosition.y + 80 , tip.transform.localPosition.z);
			}
			if(tipSuccess != null && tipTargetSuccess != null)
			{
				tipSuccess.transform.position = new Vector3(tipTargetSuccess.transform.position.x , tipTargetSuccess.transform.position.y , tipSuccess.transform.position.z);
			}
		}
		/// <summary>
		/// For example, with 3 items placed the forge arrow hides, but the step goes on until
		/// forging ends or the window closes.
		/// </summary>
		public override void running()
		{
			//装备数量够了 取消显示
			if(tip.gameObject.activeSelf && DHSynthesisWindow.Self.GetExistItemAmount() >= 3)
			{
				tip.gameObject.SetActive(false);
			}

			//点击成功以后屏蔽掉点击提示
			if(tipSuccess != null && tipSuccess.activeSelf && UICamera.touchCount > 0)
			{
				tipSuccess.SetActive(false);
			}

			//锻造还没结束时 （1.界面被关闭 或 2.未点击且不满足条件）后结束
			if(!m_IsForgeEnd && ((DHSynthesisWindow.Self != null && !DHSynthesisWindow.Self.gameObject.activeInHierarchy ) || (!m_IsClick && !DHSynthesisWindow.Self.CheckIfCanSynthesis())))
			{
				m_isEnd = true;
				exit();
			}
			else if(m_IsForgeEnd && DHSynthesisWindow.Self != null && !DHSynthesisWindow.Self.gameObject.activeInHierarchy)
			{
				m_isEnd = true;
				exit();
			}
			else if(tip != null)
			{
				ResetTipPos();
			}
		}

		public override void exit()
		{
			Messenger.RemoveListener<bool>("DELEGATE_NAME_SYNTHESIS_EQ_RESULT" , result);

			if (tip != null) {
				DestroyImmediate(tip.gameObject);
			}

			if(tipSuccess != null)
			{
				DestroyImmediate(tipSuccess.gameObject);
			}
		}

		public override void next()
		{
		}

		public override void reset()
		{
		}
	}


	private class TipsForgeGemInPage : CommonTipStep
	{
		private GameObject tip;
		private DHSynthesisCheckBox cbOfGem;
		public override bool isEnd()
		{
			return m_isEnd;
		}

		/// <summary>
		/// Puts a bottom arrow on the gem tab checkbox; running ends the step when the gem panel
		/// appears or the window closes.
		/// </summary>
		public override void enter()
		{
			cbOfGem = DHSynthesisCheckBox.FindByType(DHSynthesisCheckBox.Type.E_TYPE_GEM);
			DHTutorialBase.CreateArrowObjAt(cbOfGem.transform.parent , DHTutorialBase.TutorialArrowType.bottom , "Task_Tutorial_forge_Tips_intoGem" , out tip);
			ResetTipPos();
		}

		private void ResetTipPos()
		{
			if(tip != null && cbOfGem != null)
			{
				tip.transform.position = new Vector3(cbOfGem.transform.position.x , cbOfGem.transform.position.y , tip.transform.position.z);
			}
		}

		public override void running()
		{
			if((DHSynthesisWindow.Self != null && ! DHSynthesisWindow.Self.gameObject.activeInHierarchy) || DHSynthesisWindow.Self.mGemPanel.activeInHierarchy)
			{
				m_isEnd = true;
				exit();
			}
			else if(tip != null)
			{
				ResetTipPos();
			}

		}

		public override void exit()
		{
			if (tip != null) {
				DestroyImmediate(tip.gameObject);
			}
		}

		public override void next()
		{
		}
		public override void reset()
		{
		}
	}

	//点击镶嵌物品 提示镶嵌
	private class TipsForgeGemPuton : CommonTipStep
	{
		private GameObject tip;
		private DHSynthesisGemSlotItem slot;

		public override bool isEnd()
		{
			return m_isEnd;
		}

		/// <summary>
		/// The arrow follows the gem slot until the slot holds an item, the gem panel hides or the
		/// window closes.
		/// </summary>
		public override void enter()
		{
			slot = DHSynthesisWindow.Self.GemSlotItemCS;
			DHTutorialBase.CreateArrowObjAt(slot.transform.parent , DHTutorialBase.TutorialArrowType.bottom , "Task_Tutorial_forge_Tips_putonGem" , out tip);
			ResetTipPos();
		}

		private void ResetTipPos()
		{
			if(tip != null && slot != null)
			{
				tip.transform.position = new Vector3(slot.transform.position.x , slot.transform.position.y , tip.transform.position.z);
			}
		}

		public override void running()
		{
			if((DHSynthesisWindow.Self != null && ! DHSynthesisWindow.Self.gameObject.activeInHierarchy) || slot.Item != null || !DHSynthesisWindow.Self.mGemPanel.activeInHierarchy)
			{
				m_isEnd = true;
				exit();
			}
			else if(tip != null)
			{
				ResetTipPos();
			}
		}
		public override void exit()
		{
			if (tip != null) {
				DestroyImmediate(tip.gameObject);
			}
		}

		public override void next()
		{
		}
		public override void reset()
		{
		}
	}

	//放好宝石 提示锻造按钮
	private class TipsForgeGemFinish : CommonTipStep
	{
		private GameObject tip;
		private GameObject btn;
		public override bool isEnd()
		{
			return m_isEnd;
		}

		public override void enter()
		{
			btn = DHSynthesisWindow.Self.mSynthesisGemBtnObj;
			UIEventListener.Get(btn).onClick += onClick;
			DHTutorialBase.CreateArrowObjAt(btn.transform.parent , DHTutorialBase.TutorialArrowType.top , "Task_Tutorial_forge_Tips_gemFinish" , out tip);
			ResetTipPos();
		}

		/// <summary>
		/// Clicking the gem forge button finishes the tutorial. forgeGem is recorded, so checkIfEnd
		/// turns true, and setting the outer m_isEnd makes the next Update remove the component.
		/// </summary>
		public void onClick(GameObject go)
		{
			UIEventListener.Get(btn).onClick -= onClick;
			setTipCount(Type.forgeGem , 1);
			m_isEnd = true;
			exit();
			DHTutorialForgeTips.Self.m_isEnd = true;
		}

		private void ResetTipPos()
		{
			if(tip != null && btn != null)
			{
				tip.transform.position = new Vector3(btn.transform.position.x , btn.transform.position.y , tip.transform.position.z);
			}
		}

		/// <summary>
		/// Ends without recording anything if the gem is removed, the panel hides or the window
		/// closes; Update may then choose an earlier gem step again.
		/// </summary>
		public override void running()
		{
			if((DHSynthesisWindow.Self != null && !DHSynthesisWindow.Self.gameObject.activeInHierarchy) || DHSynthesisWindow.Self.GemSlotItemCS.Item == null || !DHSynthesisWindow.Self.mGemPanel.activeInHierarchy)
			{
				m_isEnd = true;
				exit();
			}
			else if(tip != null)
			{
				ResetTipPos();
			}
		}

		public override void exit()
		{
			if (tip != null) {
				DestroyImmediate(tip.gameObject);
			}
		}

		public override void next()
		{
		}
		public override void reset()
		{
		}
	}


}

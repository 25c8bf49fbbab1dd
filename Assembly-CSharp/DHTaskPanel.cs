/*
 * Shows the current main and branch task names and descriptions in a HUD panel, and plays a prompt
 * animation when a new task arrives. Start registers the live instance in Self and instantiates
 * two sprite-animation effects. One sits under the player's info display and is replayed by
 * PlayerAwardEffect; the other sits beside the task rows and is replayed by
 * CreateNewMissionEffect. While enabled, the panel listens for task-change and description-change
 * messages: updateTask routes each kind to its labels and passes descriptions to updateTaskDesc,
 * which hides the branch row when its text is empty. The button handlers start navigation toward
 * the matching task.
 */
using UnityEngine;
using DHScripts;
using System.Collections;
using System.Collections.Generic;

public class DHTaskPanel : MonoBehaviour
{
	private UIPanel m_panel; 

	public UILabel m_mainTask;
	public UILabel m_mainTaskDes;
	public UILabel m_otherTask;
	public UILabel m_otherTaskDes;

	public GameObject goBtn;
	public UISprite goBtnSprite;
	
	public UISprite bgSprite;
	
	private UISpriteAnimation m_effect;	/* 弹出提示任务文字 */
	private UISpriteAnimation m_effect1;    /* 谈出新手指引 */
	
	/// <summary>
	/// Parent of the branch description label, taken in Start; toggled to show or hide the whole
	/// branch row.
	/// </summary>
	private Transform m_branchTaskRoot;
	
	private List<Cmd.Award> m_AwardList = new List<Cmd.Award>();

	/// <summary>
	/// Set in Start and cleared in OnDestroy, so Self is null before the first Start and after
	/// destruction.
	/// </summary>
	private static DHTaskPanel m_Self = null;
	public static DHTaskPanel Self
	{
		get { return m_Self; }
	}

	void OnDisable()
	{
		// Mirrors the AddListener calls in OnEnable, so each enable/disable cycle leaves one
		// subscription per message.
		Messenger.RemoveListener<DHTaskManager.DHTaskKind>("DelegateUpadteTask", updateTask);
		Messenger.RemoveListener<DHTaskManager.DHTaskKind, string>("DELEGATE_NAME_UPDATE_TASK_DESC", updateTaskDesc);
	}

	public UIPanel panel
	{
		get
		{
			if (m_panel == null)
			{
				// Built on first access through NGUITools.CreateUIPanel and cached in m_panel.
				m_panel = NGUITools.CreateUIPanel(gameObject);
			}
			
			return m_panel;
		}
	}

	public List<Cmd.Award> AwardList
	{
		get
		{
			return m_AwardList;
		}
		set
		{
			m_AwardList = value;
		}
	}

	void Awake()
	{
		//默认为空
		if (m_mainTaskDes != null)
		{
			m_mainTaskDes.text = string.Empty;
		}
		
		if (m_mainTask != null)
		{
			m_mainTask.text = string.Empty;
		}
	}
	
	// Use this for initialization
	void Start ()
	{
		m_Self = this;
		
		// NGUI flag telling the panel its widgets do not move, so it can skip per-frame transform
		// checks.
		panel.widgetsAreStatic = true;

		
		GameObject effect = Instantiate(Resources.Load("Prefabs/MissionEffect/NewMissionEffect_0")) as GameObject;
		// Parented to the player's info display rather than to this panel; its finish callback
		// forwards to the player.
		effect.transform.parent = DHMain.playerFunction.ShowInfoCtrl.transform;
		effect.transform.localScale = Vector3.one;
		effect.transform.localPosition = new Vector3(0, 70, -0.1f);
		UISprite sp = effect.GetComponent<UISprite>();
		if (sp != null)
		{
			// Switch to Simple so MakePixelPerfect uses the sprite's native size, double the
			// resulting scale, then restore Sliced.
			sp.type = UISprite.Type.Simple;
			sp.MakePixelPerfect();	
			effect.transform.localScale *= 2;
			sp.type = UISprite.Type.Sliced;
		}
	
		m_effect = effect.GetComponent<UISpriteAnimation>();
		m_effect.delegateFinished = delegateFinishTaskEffect;
		// Starts inactive; PlayerAwardEffect and CreateNewMissionEffect replay the effects through
		// Reset.
		m_effect.gameObject.SetActive(false);

		effect = Instantiate(Resources.Load("Prefabs/MissionEffect/NewMissionEffect_1")) as GameObject;
		effect.transform.parent = transform;
		effect.transform.localScale = new Vector3(1f, 1f, 1f);
		effect.transform.localPosition = new Vector3(-137, -2, -10f);
		sp = effect.GetComponent<UISprite>();
		if (sp != null)
		{
			sp.type = UISprite.Type.Simple;
			sp.MakePixelPerfect();	
			effect.transform.localScale *= 2;
			sp.type = UISprite.Type.Sliced;
		}
	
		m_effect1 = effect.GetComponent<UISpriteAnimation>();
		m_effect1.gameObject.SetActive(false);
		
		m_branchTaskRoot = m_otherTaskDes.transform.parent;
		// The branch row starts hidden and appears only when updateTask receives a branch task.
		m_branchTaskRoot.gameObject.SetActive(false);
	}
	
	void OnDestroy()
	{
		m_Self = null;
	}

	public void SetActive(bool value)
	{
		if (panel != null)
		{
			// Hides by alpha instead of deactivating, so OnDisable does not run and the message
			// listeners stay registered.
			panel.alpha = value ? 1 : 0;
		}
	}
	
	void OnLevelWasLoaded(int level)
	{
		// After each level load the panel is hidden in PK mode or inside an activity battle, and
		// shown otherwise.
		if (DHMain.isPkMode || DHActivityCtrl.mHaveEnterActivityBattle)
		{
			this.SetActive(false);
		}
		else
		{
			this.SetActive(true);
		}
	}

	void OnEnable()
	{
		Messenger.AddListener<DHTaskManager.DHTaskKind>("DelegateUpadteTask", updateTask);
		Messenger.MarkAsPermanent("DelegateUpadteTask");

		// Pulls the current descriptions right away, because changes broadcast while the panel was
		// disabled were not received.
		updateTaskDesc(DHTaskManager.DHTaskKind.eMainTask, DHTaskManager.getTaskDescription(DHTaskManager.DHTaskKind.eMainTask));
		updateTaskDesc(DHTaskManager.DHTaskKind.eBranchTask, DHTaskManager.getTaskDescription(DHTaskManager.DHTaskKind.eBranchTask));

		Messenger.AddListener<DHTaskManager.DHTaskKind, string>("DELEGATE_NAME_UPDATE_TASK_DESC", updateTaskDesc);
		Messenger.MarkAsPermanent("DELEGATE_NAME_UPDATE_TASK_DESC");
	}

	private void updateTask(DHTaskManager.DHTaskKind kind)
	{
		// Each task change also refreshes the hall tutorial tip, whatever the kind.
		DHTutorialTipsManager.ShowHallTip();
		
		if (kind == DHTaskManager.DHTaskKind.eMainTask)
		{
			if (m_mainTask != null)
			{
				// The name is prefixed with an NGUI color tag.
				m_mainTask.text = "[ffff00]" + DHTaskManager.getTaskName(kind);
			}

			if (m_mainTaskDes != null)
			{
				updateTaskDesc(kind, DHTaskManager.getTaskDescription(kind));
			}

			//不播放已经完成的主线任务。
			if (DHTaskManager.checkIfNewTask(DHTaskManager.DHTaskKind.eMainTask))
			{
				CreateNewMissionEffect(kind);
			}
		}
		else
		{
			if (m_otherTask != null)
			{
				m_otherTask.text = "[ffff00]" + DHTaskManager.getTaskName(kind);
			}

			if (m_otherTaskDes != null)
			{
				updateTaskDesc(kind, DHTaskManager.getTaskDescription(kind));
			}

			if (Self != null)
			{
				// A new branch task cancels any pending one-second dismissal, so the row is not
				// hidden right after it appears.
				Self.DelayDimissBranchDesc(false);
			}

			if(m_branchTaskRoot != null)
			{
				m_branchTaskRoot.gameObject.SetActive(true);
			}

			//不播放已经完成的任务。
			if (DHTaskManager.checkIfNewTask(kind))
			{
				CreateNewMissionEffect(kind);
			}
		}
	}

	/// <summary>
	/// Main text is written as given, even when empty; an empty branch text instead hides the
	/// branch row and leaves the old label text in place.
	/// </summary>
	public void updateTaskDesc(DHTaskManager.DHTaskKind kind, string pstr)
	{
		if (m_mainTaskDes != null && kind == DHTaskManager.DHTaskKind.eMainTask)
		{
			m_mainTaskDes.text = pstr;
		}
		else if (m_otherTaskDes != null && kind == DHTaskManager.DHTaskKind.eBranchTask)
		{
			if (string.IsNullOrEmpty(pstr))
			{
				if (m_branchTaskRoot != null)
				{
					m_branchTaskRoot.gameObject.SetActive(false);
				}
			}
			else
			{
				m_otherTaskDes.text = pstr;
			}
		}
	}

	public void DelayDimissBranchDesc(bool isStart)
	{
		if (isStart)
		{
			// Started and stopped by name so StopCoroutine with the same string can cancel it;
			// calling true and then false within a second keeps the row visible.
			StartCoroutine("IEDelayDimissBranchDesc");
		}
		else
		{
			StopCoroutine("IEDelayDimissBranchDesc");
		}
	}

	private IEnumerator IEDelayDimissBranchDesc()
	{
		yield return new WaitForSeconds(1);

		// Empty text makes updateTaskDesc hide the branch row.
		updateTaskDesc(DHTaskManager.DHTaskKind.eBranchTask, string.Empty);
	}

	/// <summary>
	/// Navigation runs only when the main task exists and its type is not eTypeTaskNull.
	/// </summary>
	public void onGoButton()
	{
		if (DHTaskManager.getTask(DHTaskManager.DHTaskKind.eMainTask) != null
			&& DHTaskManager.getTask(DHTaskManager.DHTaskKind.eMainTask).type != (int)Cmd.TaskType.eTypeTaskNull)
		{
			DHMain.playerFunction.startTaskNavi(DHTaskManager.DHTaskKind.eMainTask);
		}
	}

	public void onGoBranchButton()
	{
		if (DHTaskManager.getTask(DHTaskManager.DHTaskKind.eBranchTask) != null
			&& DHTaskManager.getTask(DHTaskManager.DHTaskKind.eBranchTask).type != (int)Cmd.TaskType.eTypeTaskNull)
		{
			DHMain.playerFunction.startTaskNavi(DHTaskManager.DHTaskKind.eBranchTask);
		}
	}

	public void PlayerAwardEffect()
	{
		if (m_effect != null)
			m_effect.Reset();
	}

	private void CreateNewMissionEffect(DHTaskManager.DHTaskKind kind)
	{
		// Moves the side effect next to the row that changed: y 0 for the main row, y -65 for the
		// branch row.
		if (kind == DHTaskManager.DHTaskKind.eMainTask)
		{
			if (m_effect1 != null)
				m_effect1.transform.localPosition = new Vector3(-137, 0, -10f);
		}
		else
		{
			if (m_effect1 != null)
				m_effect1.transform.localPosition = new Vector3(-137, -65, -10f);
		}
		
		if (m_effect1 != null)
			m_effect1.Reset();
		
		// The sound plays even when m_effect1 is missing.
		DHSoundEffect.PlaySoundEffectClip(DHSoundClipType.eTask, 0f);
	}
	
	private void delegateFinishTaskEffect()
	{
		if (DHMain.playerFunction != null)
		{
			DHMain.playerFunction.delegateFinishTaskEffect();
		}
	}
}

/*
 * Runs a scrolling list of prompt objects, for either the hall or the world chat depending on
 * `type`. `Start` stores the instance in `mSelf` and in the `DHMain` slot for its type, and
 * `AddPrompt` hands text on to `DHNewPrompt`. Each frame `Update` reveals one pending prompt, and
 * only when no listed prompt is still rolling. For the chat type in town, it also narrows the
 * panel clip so prompts end left of the bag button. It finds that button and the marker lazily and
 * caches the panel's base clip rect on first sight.
 */
using System;
using System.Collections;
using Cmd;
using UnityEngine;

public class DHPromptManager : MonoBehaviour
{
	public enum Type
	{
		Hall,
		ChatWorld
	}
	public DHPromptManager.Type type;
	
	/// <summary>
	/// Marker moved onto the bag button each frame so its local x can be read in this panel's
	/// space; it is found by name if not assigned.
	/// </summary>
	public Transform rightMark;

	private UIPanel panelOfChatPrompt;

	private GameObject bagBtn;

	private float m_topPos;

	private float m_bottomPos;

	private float m_lineHeight;

	/// <summary>
	/// Number of prompts at the end of `m_promptList` that are queued but not yet revealed;
	/// `RollUp` counts it down one per reveal.
	/// </summary>
	private int m_newPromptCount;

	private float minChatPromptLengthSeed = 0.7246377f;

	/// <summary>
	/// Clip rect (center x, center y, width, height) taken from the panel while the marker or
	/// button is still missing; the town and battle clip offsets are computed from it.
	/// </summary>
	private Vector4 panelOfCPClipRect = Vector4.zero;

	private ArrayList m_promptList = new ArrayList();

	private static DHPromptManager mSelf = null;

	/// <summary>
	/// Prefab resource path for this manager's type; any other enum value yields an empty string.
	/// </summary>
	private string Path
	{
		get
		{
			switch (this.type)
			{
			case DHPromptManager.Type.Hall:
				return "Prefabs/ui/other/DHPrompt";
			case DHPromptManager.Type.ChatWorld:
				return "Prefabs/ui/other/DHPromptChat";
			default:
				return string.Empty;
			}
		}
	}

	public void AddPrompt(string text)
	{
		// Drops empty text, and drops all text when UI is switched off or this panel is inactive
		// in the hierarchy.
		if (string.IsNullOrEmpty(text) || DHMain.m_noUI || !base.gameObject.activeInHierarchy)
		{
			return;
		}
		DHNewPrompt.AddPrompt(text);
	}

	private void Start()
	{
		DHPromptManager.mSelf = this;
		if (this.type == DHPromptManager.Type.Hall)
		{
			DHMain.m_promptManager = this;
		}
		else if (this.type == DHPromptManager.Type.ChatWorld)
		{
			DHMain.m_promptChatManager = this;
		}
		UIPanel component = base.GetComponent<UIPanel>();
		if (component != null)
		{
			this.m_topPos = 0f;
			// The bottom edge sits one panel height below the top, e.g. a clip height of 200 gives
			// -200.
			this.m_bottomPos = this.m_topPos - component.clipRange.w;
		}
	}

	private void OnDisable()
	{
		// Clearing on both disable and enable means a chat panel that comes back starts with no
		// leftover prompt objects.
		if (this.type == DHPromptManager.Type.ChatWorld)
		{
			this.clear();
		}
	}

	private void OnEnable()
	{
		if (this.type == DHPromptManager.Type.ChatWorld)
		{
			this.clear();
		}
	}

	private void OnDestroy()
	{
		DHPromptManager.mSelf = null;
	}

	private void RollUp()
	{
		this.m_newPromptCount--;
		// Index of the oldest hidden prompt. With 5 entries and 2 pending, the count drops to 1
		// and index 5-1-1 = 3 is revealed. Entries 0..3 then roll up by its roll range.
		int num = this.m_promptList.Count - this.m_newPromptCount - 1;
		float rollRange = 0f;
		DHPrompt dHPrompt = (DHPrompt)this.m_promptList[num];
		if (dHPrompt != null)
		{
			dHPrompt.gameObject.SetActive(true);
			rollRange = dHPrompt.m_rollRange;
		}
		for (int i = 0; i < this.m_promptList.Count - this.m_newPromptCount; i++)
		{
			DHPrompt dHPrompt2 = (DHPrompt)this.m_promptList[i];
			if (dHPrompt2 != null)
			{
				dHPrompt2.RollUp(rollRange);
			}
		}
	}

	private bool Rolling()
	{
		foreach (DHPrompt dHPrompt in this.m_promptList)
		{
			if (dHPrompt != null)
			{
				if (dHPrompt.Rolling)
				{
					return true;
				}
			}
		}
		return false;
	}

	public void clear()
	{
		foreach (DHPrompt dHPrompt in this.m_promptList)
		{
			if (dHPrompt != null)
			{
				UnityEngine.Object.Destroy(dHPrompt.gameObject);
			}
		}
	}

	private void Update()
	{
		// Waiting for `Rolling()` to return false makes reveals wait for the previous roll to
		// finish, so prompts appear one at a time.
		if (this.m_newPromptCount > 0 && !this.Rolling())
		{
			this.RollUp();
		}
		if (this.type == DHPromptManager.Type.ChatWorld && DHMain.currentSceneType == DHSceneType.eTown && this.rightMark != null && this.bagBtn != null)
		{
			this.rightMark.position = this.bagBtn.transform.position;
			// Distance from this panel's origin to the bag button, minus a fixed 42-unit inset,
			// capped at the full clip width.
			float num = this.rightMark.localPosition.x - base.transform.localPosition.x - 42f;
			if (num >= this.panelOfCPClipRect.z)
			{
				num = this.panelOfCPClipRect.z;
			}
			// Centers the clip so its right edge lands at `num`. With width 400 and `num` 300, the
			// center is -200+300 = 100 and the rect spans -100..300.
			float num2 = this.panelOfCPClipRect.z * -0.5f + num;
			Vector4 clipRange = new Vector4(num2, this.panelOfCPClipRect.y, this.panelOfCPClipRect.z, this.panelOfCPClipRect.w);
			// Assigning only on change avoids re-setting the panel clip every frame while nothing
			// moves.
			if (this.panelOfChatPrompt.clipRange != clipRange)
			{
				this.panelOfChatPrompt.clipRange = clipRange;
			}
		}
		else if (DHMain.currentSceneType == DHSceneType.eTown && (this.rightMark == null || this.bagBtn == null) && DHBattleHallUI.shared() != null)
		{
			if (this.rightMark == null)
			{
				GameObject mark = GameObject.Find("CHAT_MARK_RIGHT_PROMPT");
				if (mark != null)
				{
					this.rightMark = mark.transform;
				}
			}
			if (this.bagBtn == null)
			{
				this.bagBtn = DHBattleHallUI.shared().bagBtn.gameObject;
			}
			// This branch does not check `type`, so either manager type refreshes its panel and
			// base clip here until both references exist.
			this.panelOfChatPrompt = base.GetComponent<UIPanel>();
			this.panelOfCPClipRect = this.panelOfChatPrompt.clipRange;
		}
	}

	private void OnLevelWasLoaded(int level)
	{
		if (this.type == DHPromptManager.Type.ChatWorld && DHMain.currentSceneType == DHSceneType.eBattle)
		{
			// On entering battle the chat clip is re-centered at half its width, so it spans
			// 0..width, with no bag-button offset. This is skipped if `Update` never cached the
			// panel.
			Vector4 clipRange = new Vector4(this.panelOfCPClipRect.z * 0.5f, this.panelOfCPClipRect.y, this.panelOfCPClipRect.z, this.panelOfCPClipRect.w);
			if (this.panelOfChatPrompt != null && this.panelOfChatPrompt.clipRange != clipRange)
			{
				this.panelOfChatPrompt.clipRange = clipRange;
			}
		}
	}

	public bool IsContainSameText(string text)
	{
		// Null or empty text always returns false; otherwise it uses ordinal string equality
		// against each prompt's `Text`.
		if (!string.IsNullOrEmpty(text))
		{
			foreach (DHPrompt dHPrompt in this.m_promptList)
			{
				if (dHPrompt.Text == text)
				{
					return true;
				}
			}
		}
		return false;
	}

	private void _RemovePromptItem(DHPrompt prompt)
	{
		foreach (DHPrompt dHPrompt in this.m_promptList)
		{
			// Matches by text rather than by reference, so only the first prompt with equal text
			// is removed.
			if (dHPrompt.Text == prompt.Text)
			{
				this.m_promptList.Remove(dHPrompt);
				// Leaving the loop right after `Remove` keeps the `ArrayList` enumerator from
				// throwing on the modified collection.
				break;
			}
		}
	}

	public static void RemovePromptItem(DHPrompt prompt)
	{
		// Goes to whichever manager ran `Start` most recently, hall or chat.
		if (DHPromptManager.mSelf != null && prompt != null)
		{
			DHPromptManager.mSelf._RemovePromptItem(prompt);
		}
	}
}

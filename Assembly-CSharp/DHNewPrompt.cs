/*
 * Stacks short text prompts and scrolls older ones upward. AddPrompt forwards to the live
 * instance, which clones the template, puts the newest prompt at index 0, and counts a pending
 * roll when an older prompt already exists. Update then animates the older prompts one slot up.
 * Prompts remove themselves through Remove when their own timer ends, and any prompt past index 5
 * is destroyed.
 */
using UnityEngine;
using System.Collections.Generic;
using Cmd;

public class DHNewPrompt : MonoBehaviour {

	const float CST_PROMPT_HEIGHT = 55.0f;
	const float CST_ROLLSPEED = 100.0f;

	public GameObject m_promptTemplet;
	
	private List<GameObject> m_promptList;
	private float m_rollHeight;
	/// <summary>
	/// Number of rolls still owed; a value above 1 means new prompts arrived faster than one roll
	/// could finish.
	/// </summary>
	private int m_rollUp;

	private static DHNewPrompt m_self = null;
	void Awake()
	{
		m_self = this;
		m_promptList = new List<GameObject>();
		m_rollUp = 0;
	}

	void OnDestroy()
	{
		m_self = null;
		m_promptList = null;
	}

	public static void AddPrompt(string text)
	{
		// Calls made while no instance exists are dropped.
		if(m_self == null)
		{
			return;
		}
		m_self.AddNewPrompt(text);
	}

	void AddNewPrompt(string text)
	{
		if(string.IsNullOrEmpty(text))
		{
			return;
		}

		GameObject item = (GameObject)Instantiate(m_promptTemplet);
		if(item != null)
		{
			DHNewPromptItem itemScript = item.GetComponent<DHNewPromptItem>();
			if(itemScript != null)
			{
				item.SetActive(true);
				item.transform.parent = transform;
				item.transform.localScale = Vector3.one;
				item.transform.localPosition = Vector3.zero;
				itemScript.SetText(text);
				m_promptList.Insert(0,item);
				// The first prompt added to an empty list needs no roll and stays at the origin.
				if(m_promptList.Count > 1)
				{
					m_rollUp ++;
				}
			}
		}
	}
	
	public static void Remove(DHNewPromptItem item)
	{
		if(m_self != null)
		{
			m_self.RemoveItem(item);
		}
	}

	void RemoveItem(DHNewPromptItem item)
	{
		if(item != null)
		{
			m_promptList.Remove(item.gameObject);
			Destroy(item.gameObject);
		}
	}
	void RemoveItem(GameObject item)
	{
		if(item != null)
		{
			m_promptList.Remove(item);
			Destroy(item);
		}
	}

	void Update()
	{
		// When rolls pile up, positions snap at once (index 0 at z -20, index 1 at y 0, index i at
		// (i - 1) * 55) and a single animated roll is left, so the stack never lags behind.
		if(m_rollUp > 1)
		{
			for(int i = 0; i < m_promptList.Count; i ++)
			{
				GameObject item = m_promptList[i];
				if(item != null)
				{
                    if(i > 5)
                    {
                        RemoveItem(item);
                    }
					else if(i > 1)
					{
						item.transform.localPosition = new Vector3(0,(i - 1) * CST_PROMPT_HEIGHT,0);
					}else if(i == 1)
					{
						item.transform.localPosition = new Vector3(0,0,-10);
					}else if(i == 0)
					{
						item.transform.localPosition = new Vector3(0,0,-20);
					}
				}
			}

			m_rollUp = 1;
			m_rollHeight = 0;
		}
		else if(m_rollUp > 0)
		{
			// At 100 units per second a 55-unit roll takes 0.55 seconds; index i moves from (i -
			// 1) * 55 to i * 55 while index 0 stays put.
			m_rollHeight += Time.deltaTime * CST_ROLLSPEED;
			m_rollHeight = Mathf.Min(m_rollHeight,CST_PROMPT_HEIGHT);

			for(int i = 0; i < m_promptList.Count; i ++)
			{
				GameObject item = m_promptList[i];
				if(item != null)
				{
					if(i > 5)
					{
						RemoveItem(item);
					}
					else if(i > 0)
					{
						item.transform.localPosition = new Vector3(0,m_rollHeight + (i - 1) * CST_PROMPT_HEIGHT,0);
					}else
					{
						item.transform.localPosition = new Vector3(0,0,-10);
					}
				}
			}

			if(m_rollHeight >= CST_PROMPT_HEIGHT)
			{
				m_rollHeight = 0;
				m_rollUp = 0;
			}
		}
	}
}

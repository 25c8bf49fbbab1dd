/*
 * One prompt line that sizes its background to the text, fades in, holds and fades out, then asks
 * DHNewPrompt to remove and destroy it.
 */
using UnityEngine;
using System.Collections.Generic;
using Cmd;

public class DHNewPromptItem : MonoBehaviour {

	const float m_fadeInTime = 0.5f;
	const float m_fadeOutTime = 0.5f;
	const float m_showTime = 2;

	public UILabel m_textLabel;
	public UISprite m_bgSprite;

	/// <summary>
	/// -1 means idle; SetText starts the timer at 0.
	/// </summary>
	private float m_timer = -1.0f;

	public void SetText(string text)
	{
		m_textLabel.text = text;

		float textWidth = m_textLabel.transform.localScale.x * m_textLabel.relativeSize.x;

		// 92 units of padding are added to the measured text width; a background that is already
		// wide enough is reset to its sprite's pixel size instead.
		if(textWidth + 92 > m_bgSprite.transform.localScale.x)
		{
			m_bgSprite.transform.localScale = new Vector3(textWidth + 92,m_bgSprite.transform.localScale.y,0);
		}else
		{
			m_bgSprite.MakePixelPerfect();
		}

		m_timer = 0;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(m_timer >= 0)
		{
			m_timer += Time.deltaTime;
			if(m_timer > m_fadeInTime + m_fadeOutTime + m_showTime)
			{
				m_timer = -1;
				DHNewPrompt.Remove(this);
			}
			else if(m_timer < m_fadeInTime)
			{
				m_textLabel.alpha = (m_timer)/m_fadeInTime;
			}
			else if(m_timer > m_fadeInTime + m_showTime)
			{
				// At 2.75 seconds the alpha is 1 - 0.25 / 0.5 = 0.5.
				m_textLabel.alpha = 1.0f - (m_timer - m_fadeInTime - m_showTime)/m_fadeOutTime;
			}
			else
			{
				m_textLabel.alpha = 1.0f;
			}

			m_bgSprite.alpha = m_textLabel.alpha;
		}
	}
}

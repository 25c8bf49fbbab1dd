/*
 * One prompt line that can roll upward and then fades away. RollUp queues a roll, and Update plays
 * queued rolls one at a time, each sliding the line up by m_rollRange over 0.2 seconds from where
 * the previous roll ended. After 3 seconds the label fades over 2 seconds, and at 5 seconds the
 * line removes itself from DHPromptManager and destroys its object.
 */
using UnityEngine;
using Cmd;

public class DHPrompt : MonoBehaviour {

	float m_duration = 3;
	float m_fadingOut = 2;

	UILabel m_label;

	int m_lineCount;

	float m_elapsed;

	bool m_willDestroy;

	int m_rollCount;

	bool m_rolling;

	float m_rollElapsed;

	float m_rollDuration = 0.2f;

	float m_rollStartPosY;

	public float m_rollRange;

	public string Text{
		get{
			return m_label.text;
		}
		set{
			m_label.text = value;
			int line = 1;
			string processedText = m_label.processedText;
			char[] array = processedText.ToCharArray();
			foreach(char c in array)
			{
				if(c == '\n'){
					line ++;
				}
			}
			// The roll distance becomes the label's rendered height scaled by this object's y
			// scale.
			Bounds bounds = NGUIMath.CalculateRelativeWidgetBounds(m_label.transform);
			m_rollRange = bounds.size.y * transform.localScale.y;
		}
	}

	public UILabel Label{
		get{
			return m_label;
		}
	}

	public bool Rolling{
		get{
			return m_rolling;
		}
	}

	void Awake(){
		m_label = GetComponent<UILabel>();
		m_rollRange = transform.localScale.y;
		// Once emoji sprites are created, the callback tints them white with the label's current
		// alpha.
		m_label.callbackWhenInstanceEmojiFinished = callbackWhenInstanceEmojiFinished;
	}

    void callbackWhenInstanceEmojiFinished()
    {
        if (m_label.emojiSpriteLabel != null)
        {
            m_label.emojiSpriteLabel.setColor(new Color(1, 1, 1, m_label.color.a), true);
        }
    }

	public void RollUp(float rollRange){
		m_rollCount ++;
		// Overwrites the range, so all queued rolls use the latest value.
		m_rollRange = rollRange;
	}

	void Update(){
		m_elapsed += Time.deltaTime;
		if(m_rolling){
			m_rollElapsed += Time.deltaTime;
			float offsetY;
			if(m_rollElapsed > m_rollDuration){
				offsetY = m_rollRange;
				m_rolling = false;
			}else{
				offsetY = (m_rollRange) * m_rollElapsed / m_rollDuration;
			}

			transform.localPosition = new Vector3(0, (m_rollStartPosY + offsetY), 0);
            // When emoji sprites are in use, the label is marked changed on each rolling frame so
            // they follow the new position.
            if (m_label.isUsedEmojiSprite && m_label.emojiSpriteLabel != null)
            {
                m_label.MarkAsChanged();
            }
		}else if(m_rollCount > 0){
			m_rollCount --;
			m_rolling = true;
			m_rollStartPosY = transform.localPosition.y;
			m_rollElapsed = 0;
		}
		if(m_elapsed > m_duration + m_fadingOut){
            DHPromptManager.RemovePromptItem(this);
            Destroy(this.gameObject);
		}else if(m_elapsed > m_duration){
			Color color = m_label.color;
			// At 4 seconds elapsed the alpha is (2 - 1) / 2 = 0.5.
			color.a = Mathf.Clamp01( (m_fadingOut - (m_elapsed - m_duration)) / m_fadingOut);
			m_label.color = color;
		}
	}
}

/*
 * Shows a skill count badge, set from outside. It caps the text at "99+" and hides the badge when
 * the count is zero or less.
 */
using UnityEngine;

public class DHSkillShowUnlearn : MonoBehaviour
{
	public UISprite m_numSprite;

	public UILabel m_numLabel;

	public void SetNum(int num)
	{
		if (this.m_numLabel == null || this.m_numSprite == null)
		{
			return;
		}
		this.m_numSprite.enabled = (num > 0);
		this.m_numLabel.enabled = (num > 0);
		if (num > 0)
		{
			if (num > 99)
			{
				this.m_numLabel.text = "99+";
			}
			else
			{
				this.m_numLabel.text = num.ToString();
			}
		}
	}
}

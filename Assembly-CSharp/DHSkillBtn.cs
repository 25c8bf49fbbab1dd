/*
 * Every 1.5 seconds, reads the player's remaining skill-upgrade count. It shows the count as a
 * badge capped at "99+" and passes it to the hall UI for button slot 4.
 */
using UnityEngine;

public class DHSkillBtn : MonoBehaviour
{
	public UISprite m_numSprite;

	public UILabel m_numLabel;

	private float m_duration;

	private void Start()
	{
		this.SetNum(0);
	}

	private void SetNum(int num)
	{
		if (this.m_numLabel == null || this.m_numSprite == null)
		{
			return;
		}
		// A count of zero or less hides both widgets, leaving the old label text in place.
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
		DHBattleHallUI.SetButtonAmount(4, num);
	}

	private void Update()
	{
		if (DHMain.playerFunction == null)
		{
			return;
		}
		this.m_duration += Time.deltaTime;
		if ((double)this.m_duration > 1.5)
		{
			// Resetting to zero drops any overshoot past 1.5 s.
			this.m_duration = 0f;
			this.SetNum(DHMain.playerFunction.SkillRemainUpNum);
		}
	}
}

/*
 * Configures one row of a power-improvement list from a type id 1 to 6, matching the
 * `strongItemId` values. Each id picks an atlas, sprite and localized label, and fills the
 * progress slider with current over full. Ids 1 and 2 are information only, so their button
 * components are switched off. Ids 3 to 6 route the click through `UIButtonMessage` to a method on
 * the root object.
 */
using UnityEngine;

public class DHStrongItem : MonoBehaviour
{
	public UIButton button;

	public UILabel label;

	public UISprite ButtonBg;

	public UIAtlas CombatAtlas;

	public UIAtlas BattleAtlas;

	public UISlider slider;

	public UILabel RadioLabel;

	public GameObject target;

	private void Start()
	{
	}

	private void Update()
	{
	}

	/// <summary>
	/// An id outside 1..6 changes nothing. The `current` and `full` values go to `setSliderContent`
	/// in every listed case.
	/// </summary>
	public void SetContent(int typeid, int current, int full)
	{
		switch (typeid)
		{
		case 1:
			this.ButtonBg.atlas = this.CombatAtlas;
			// Ids are paired by their last digit (11/21, 12/22, 13/23), and any other id falls
			// back to the same sprite as 13/23.
			switch (DHMain.playerFunction.GetPid())
			{
			case 11:
			case 21:
				this.ButtonBg.spriteName = "cpOfZhanShi";
				break;
			case 12:
			case 22:
				this.ButtonBg.spriteName = "cpOfCike";
				break;
			case 13:
			case 23:
				this.ButtonBg.spriteName = "cpOfFaShi";
				break;
			default:
				this.ButtonBg.spriteName = "cpOfFaShi";
				break;
			}
			// The components are looked up on the button and disabled there, so the row cannot be
			// pressed or animate. Nothing in this method turns them back on.
			this.button.GetComponent<UIButtonMessage>().enabled = false;
			this.button.GetComponent<UIButton>().enabled = false;
			this.button.GetComponent<UIButtonScale>().enabled = false;
			this.button.GetComponent<UIButtonOffset>().enabled = false;
			this.label.text = Localization.GetValue("COMBAT_POWER_PLAYER_LEVEL");
			this.setSliderContent(current, full);
			break;
		case 2:
			this.ButtonBg.atlas = this.BattleAtlas;
			this.ButtonBg.spriteName = "btn_bag";
			this.label.text = Localization.GetValue("COMBAT_POWER_PLAYER_EQU");
			this.setSliderContent(current, full);
			this.button.GetComponent<UIButtonMessage>().enabled = false;
			this.button.GetComponent<UIButton>().enabled = false;
			this.button.GetComponent<UIButtonScale>().enabled = false;
			this.button.GetComponent<UIButtonOffset>().enabled = false;
			break;
		case 3:
			this.ButtonBg.atlas = this.BattleAtlas;
			this.ButtonBg.spriteName = "btn_improve_hl";
			this.label.text = Localization.GetValue("COMBAT_POWER_EQU_STRONG");
			// The message is sent by method name to the scene root, so the root object must have a
			// method named "Improve".
			this.button.GetComponent<UIButtonMessage>().functionName = "Improve";
			this.button.GetComponent<UIButtonMessage>().target = this.transform.root.gameObject;
			this.setSliderContent(current, full);
			break;
		case 4:
			this.ButtonBg.atlas = this.BattleAtlas;
			this.ButtonBg.spriteName = "btn_skill_hl";
			this.label.text = Localization.GetValue("COMBAT_POWER_SKILL_LEVEL");
			this.button.GetComponent<UIButtonMessage>().functionName = "Skill";
			this.button.GetComponent<UIButtonMessage>().target = this.transform.root.gameObject;
			this.setSliderContent(current, full);
			break;
		case 5:
			this.ButtonBg.atlas = this.BattleAtlas;
			this.ButtonBg.spriteName = "btn_clean_hl";
			this.label.text = Localization.GetValue("COMBAT_POWER_EQU_CLEAN");
			this.setSliderContent(current, full);
			this.button.GetComponent<UIButtonMessage>().functionName = "Clean";
			this.button.GetComponent<UIButtonMessage>().target = this.transform.root.gameObject;
			break;
		case 6:
			this.ButtonBg.atlas = this.BattleAtlas;
			this.ButtonBg.spriteName = "btn_inlay_hl";
			this.label.text = Localization.GetValue("COMBAT_POWER_EQU_INLAY");
			this.setSliderContent(current, full);
			this.button.GetComponent<UIButtonMessage>().functionName = "Inlay";
			this.button.GetComponent<UIButtonMessage>().target = this.transform.root.gameObject;
			break;
		}
	}

	private void setSliderContent(int curr, int total)
	{
		// A total of zero leaves the slider and label unchanged and avoids dividing by zero. 3 of
		// 4 sets the slider to 0.75 and the label to "3/4".
		if (total != 0)
		{
			this.slider.sliderValue = (float)curr / (float)total;
			this.RadioLabel.text = string.Format("{0}/{1}", curr, total);
		}
	}

	private enum strongItemId
	{
		role = 1,
		bag,
		EquStrong,
		Skill,
		EquClean,
		Inlay
	}
}

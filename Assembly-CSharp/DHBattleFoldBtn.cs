/*
 * Links a checkbox to the battle hall buttons: Start stores the inverse of the checkbox's start
 * state as folded, and OnActivate unfolds on checked and folds on unchecked.
 */
using UnityEngine;

public class DHBattleFoldBtn : MonoBehaviour {
	public DHBattleHallUI hallUI;
	
	private UICheckbox m_checkBox;
	
	void Awake()
	{
		m_checkBox = this.GetComponent<UICheckbox>();
	}

	void OnEnable()
	{

	}
	// Use this for initialization
	void Start () {
		hallUI.IsButtonsFolded = ! m_checkBox.startsChecked;

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnActivate(bool check)
	{
		if (hallUI != null)	
		{
			if(check)
			{
				hallUI.ButtonsUnFold();
			}
			else
			{
				hallUI.ButtonsFold();
			}
		}
	}
}

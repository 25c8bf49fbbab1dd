/*
 * Holds the labels of an equipment comparison view and sets their text on request; only the combat
 * power comparison label may be left unassigned.
 */
using UnityEngine;

public class DHEquipmentScoreCmp: MonoBehaviour {

	public UILabel mDamageLabel;
	public UILabel mArmorLabel;
	
	public UILabel mDamageValueLabel;
    public UILabel mArmorValueLabel;

    public UILabel m_CPCmpValueLabel;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void SetDamageValueText(string str)
	{
		mDamageValueLabel.text = str;
	}
	
	public void SetArmorValueText(string str)
	{
		mArmorValueLabel.text = str;
	}
	
	public void SetCPCmpValue(string str)
	{
		if(m_CPCmpValueLabel != null)
		{
			m_CPCmpValueLabel.text = str;
		}
	}
}

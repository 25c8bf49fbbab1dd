/*
 * Finds the tips panel by name when none is assigned, and reports touches as receivable except
 * while that panel is shown.
 */
using UnityEngine;

public class DHBagWindowContents : MonoBehaviour {

	public DHTipsControl tipsPanel;
	
	void Start () {
		if(tipsPanel==null)
		{
			GameObject tipsPanelObj = GameObject.Find ("TipsPanel");
		
			if(tipsPanelObj!=null)
			{
				tipsPanel = (DHTipsControl)tipsPanelObj.GetComponent("DHTipsControl");
			}
		}
	}
	
	public bool ReceiveTouchMessage()
    {
		if(tipsPanel!=null && !tipsPanel.panelIsHiden)
		{
			return false;
		}
		return true;
	}
}

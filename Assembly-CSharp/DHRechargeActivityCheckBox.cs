/*
 * Shows the linked activity panel while this checkbox is active and hides it otherwise; the window
 * assigns the panel and fills both labels.
 */
using UnityEngine;

public class DHRechargeActivityCheckBox : MonoBehaviour
{
    public UILabel mNameLabel;
    public UILabel mAmountLabel;
    public GameObject mOwnerActivityPanel;

	// Use this for initialization
	void Start () 
    {
	
	}

    void OnActivate(bool isActive)
    {
        if (isActive)
        {
            mOwnerActivityPanel.SetActive(true);
        }
        else
        {
            mOwnerActivityPanel.SetActive(false);
        }
    }
}

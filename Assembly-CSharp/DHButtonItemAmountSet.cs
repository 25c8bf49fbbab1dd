/*
 * Shows an item-count badge: it hides for zero or less, and shows "..." above 999.
 */
using UnityEngine;

public class DHButtonItemAmountSet : MonoBehaviour
{
	private GameObject cachedObj;
    public UILabel mAmountLabel;
    
	void Awake()
	{
		cachedObj = gameObject;
	}

	// Use this for initialization
	void Start () 
    {
	}
    
    public void SetAmount(int amount)
    {
		// Before Awake has run, the cached object is null and the call is ignored.
		if (cachedObj == null)
		{
			return;	
		}
		
		if (amount <= 0)
		{
			cachedObj.SetActive(false);	
		}
		else 
		{
			cachedObj.SetActive(true);
			// For example, 999 shows "999" and 1000 shows "...".
			mAmountLabel.text = amount <= 999 ? amount + string.Empty : "...";
		}
    }
}

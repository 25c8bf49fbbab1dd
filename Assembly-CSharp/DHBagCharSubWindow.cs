using UnityEngine;

public class DHBagCharSubWindow : MonoBehaviour {
	
	public GameObject mCheckBoxRoot;
	public GameObject mBagWindow;
	public GameObject mCharWindow;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	/// <summary>
	/// The bag window and its checkbox root are always shown or hidden together.
	/// </summary>
	public	void	HideBagWindow(bool hide)	// true to hide the window
	{
		if (hide)
		{
			mBagWindow.SetActive(false);
			mCheckBoxRoot.SetActive(false);
		}
		else
		{
			mBagWindow.SetActive(true);
			mCheckBoxRoot.SetActive(true);
		}
	}
}

using UnityEngine;

public class DHServersWindowBindAccountButton : MonoBehaviour
{
	
	// Use this for initialization
	private void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	/// <summary>
	/// Opens the bind-account dialog through the main window on the root object.
	/// </summary>
	private void OnClick(){
		DHServersWindowMain mainWindow =(DHServersWindowMain) gameObject.transform.root.
										GetComponent("DHServersWindowMain");
		if(mainWindow != null){
			mainWindow.popupBindAccountDialog();
		}
	}
}

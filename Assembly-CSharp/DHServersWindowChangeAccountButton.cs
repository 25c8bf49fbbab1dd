using UnityEngine;

public class DHServersWindowChangeAccountButton : MonoBehaviour
{
	
	// Use this for initialization
	private void Start ()
	{
		
	}
	
	// Update is called once per frame
	private void Update ()
	{
		
	}
	
	
	
	/// <summary>
	/// Clicking this button does nothing.
	/// </summary>
	private void OnClick(){
		
	}
}

using UnityEngine;

/// <summary>
/// Default page with no behaviour of its own beyond IFollisPageCtrl.
/// </summary>
public class DHFollisPageCommon : IFollisPageCtrl
{
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}

using UnityEngine;
using Cmd;

/// <summary>
/// Holds no behaviour; Start and Update are empty.
/// </summary>
public class DHJJCHonorShopPanelMain : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{
		 
	}
	
}

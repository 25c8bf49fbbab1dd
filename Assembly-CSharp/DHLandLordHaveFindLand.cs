using UnityEngine;

/// <summary>
/// Holds a label reference only and has no behaviour.
/// </summary>
public class DHLandLordHaveFindLand : MonoBehaviour 
{
	public UILabel buttonlabel;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}

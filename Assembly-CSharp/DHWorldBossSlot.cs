using UnityEngine;

/// <summary>
/// Start and Update have no body, so this component adds no behaviour.
/// </summary>
public class DHWorldBossSlot : MonoBehaviour 
{
	void Start () 
    {

	}

	// Update is called once per frame
	void Update () 
    {
	
	}
}

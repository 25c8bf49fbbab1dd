using UnityEngine;

/// <summary>
/// This button has no click handling.
/// </summary>
public class InstanceMapWindowInstanceButton : MonoBehaviour {

	private int m_index;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick () {
	}
}

using UnityEngine;

/// <summary>
/// Holds no data or logic yet.
/// </summary>
public class DHRankWindowData : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

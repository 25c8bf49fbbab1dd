using UnityEngine;

/// <summary>
/// Holds the label for the level counter; no behaviour is present yet.
/// </summary>
public class DHBattleInfinityLevel : MonoBehaviour {
    public UILabel mLevelCounterLabel;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

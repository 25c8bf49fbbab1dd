using UnityEngine;

public class DHRewardViewItem : MonoBehaviour {
    public DHRewardViewSlot     mRewardViewSlotCS;

	// Use this for initialization
	void Start () {
	}
}

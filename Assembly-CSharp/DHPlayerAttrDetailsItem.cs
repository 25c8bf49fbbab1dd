/*
 * Row component exposing the title label the panel fills for each stat.
 */
using UnityEngine;

public class DHPlayerAttrDetailsItem : MonoBehaviour {
	public UILabel mTitleLabel;
	// Use this for initialization
	void Start () {
	
	}
}

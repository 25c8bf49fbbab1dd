/*
 * Holds title and content label references; it has no behavior itself.
 */
using UnityEngine;

public class DHHelpDescItem : MonoBehaviour {

	public UILabel mTitle;
	public UILabel mContent;

	void Start () {
	}
	
}

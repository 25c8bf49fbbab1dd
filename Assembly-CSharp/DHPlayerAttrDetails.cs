/*
 * Component for one panel section, holding a title label and a section type; the panel sets each
 * title in Awake.
 */
using UnityEngine;

public class DHPlayerAttrDetails : MonoBehaviour {

	public enum Type
	{
		E_TYPE_BASE = 0,
		E_TYPE_ATTACK,
		E_TYPE_DEFEND,
		E_TYPE_SPECIAL,
		E_TYPE_MAX = 4,
	}
	public UILabel mTitleLabel;
	public Type mType;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

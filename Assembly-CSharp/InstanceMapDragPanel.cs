/*
 * Resets the drag panel's clip range on 768- or 1536-pixel-tall screens, then records its starting
 * position and clip range.
 */
using UnityEngine;

public class InstanceMapDragPanel : MonoBehaviour 
{
	public UIPanel mDragPanelCS;
	private Vector3 mDPOrgPos = Vector3.zero;
	private Vector4 mDPClipRange = Vector4.zero;

	void Awake()
	{
		if (Screen.height == 768 || Screen.height == 1536)
		{
			mDragPanelCS.clipRange = new Vector4(0, -384, 1136, 768);
		}
		mDPOrgPos = mDragPanelCS.transform.localPosition;
		mDPClipRange = mDragPanelCS.clipRange;
	}

	void Start () {
	
	}
	
	void Update () {
	
	}
}

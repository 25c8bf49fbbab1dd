/*
 * Animates a UIScrollBar's scrollValue as an NGUI UITweener. Begin starts from the bar's current
 * value and moves it to the target.
 */
using UnityEngine;

[RequireComponent(typeof(UIScrollBar))]
public class DHTweenScrollbar : UITweener
{
	public float from;
	public float to = 1f;
	
	private UIScrollBar mScrollbar;
	
	public UIScrollBar scrollbar
	{get{if (mScrollbar == null){mScrollbar = GetComponent<UIScrollBar>();}return mScrollbar;}}
	
	public float scrollValue{get{return scrollbar.scrollValue;}
		set{scrollbar.scrollValue = value;}}
	
	/// <summary>
	/// Linear blend: from 0.2 and to 1 at factor 0.5 give 0.6.
	/// </summary>
	protected override void OnUpdate (float factor, bool isFinished) { scrollValue = from * (1f - factor) + to * factor; }
	
	static public DHTweenScrollbar Begin (GameObject go, float duration, float targetValue)
	{
		DHTweenScrollbar comp = UITweener.Begin<DHTweenScrollbar>(go, duration);
		comp.from = comp.scrollValue;
		comp.to = targetValue;
		
		// A non-positive duration jumps straight to the target and stops.
		if (duration <= 0f)
		{
			comp.Sample(1f, true);
			comp.enabled = false;
		}
		return comp;
	}
}

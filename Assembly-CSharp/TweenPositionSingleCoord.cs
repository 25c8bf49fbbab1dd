/*
 * Moves the object along one chosen axis of its local position, writing the tween factor into that
 * axis and leaving the other two unchanged.
 */
using UnityEngine;

/// <summary>
/// Tween the object's position.
/// </summary>

[AddComponentMenu("NGUI/Tween/PositionSingle")]
public class TweenPositionSingleCoord : UITweener
{
    public enum coord { x, y, z }

	public coord coordinate;
	Transform mTrans;

    /// <summary>
    /// Looks up the transform on first use and reuses it after that.
    /// </summary>
    public Transform cachedTransform { get { if (mTrans == null) mTrans = transform; return mTrans; } }

	public Vector3 position { get { return cachedTransform.localPosition; } set { cachedTransform.localPosition = value; } }

	protected override void OnUpdate (float factor, bool isFinished)
	{
        Vector3 pos = cachedTransform.localPosition;
        // The raw factor becomes the coordinate's value, so a factor of 0.5 on the y axis sets
        // localPosition.y to 0.5.
        if (coordinate == coord.x) pos.x = factor;
        else if (coordinate == coord.y) pos.y = factor;
        else if (coordinate == coord.z) pos.z = factor;
        cachedTransform.localPosition = pos;
    }

	/// <summary>
	/// Start the tweening operation.
	/// </summary>

	static public TweenPositionSingleCoord Begin (GameObject go, float duration, coord coordinate)
	{
		TweenPositionSingleCoord comp = UITweener.Begin<TweenPositionSingleCoord>(go, duration);
        comp.coordinate = coordinate;

        // A zero or negative duration samples the tween at its end and disables the component, so
        // the axis jumps straight to its final value.
        if (duration <= 0f)
        {
            comp.Sample(1f, true);
            comp.enabled = false;
        }
		return comp;
	}
}

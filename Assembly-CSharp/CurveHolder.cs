using UnityEngine;

/// <summary>
/// Asset kept in a shift-data bundle: the x and z movement curves of an action.
/// </summary>
public class CurveHolder : ScriptableObject
{
    public AnimationCurve xCurve;
    public AnimationCurve zCurve;
}

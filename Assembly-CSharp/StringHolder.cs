using UnityEngine;

/// <summary>
/// Asset kept in an equipment bundle: the bone names ("bonenames") the skinned parts bind to.
/// </summary>
public class StringHolder : ScriptableObject
{
    public string[] content;
}

/*
 * Stores a byte array on a Unity ScriptableObject and exposes it through IBehaveAsset, with Data
 * reading and writing that field directly.
 */
using System;
using Behave.Assets;

[Serializable]
public class BehaveAsset : UnityEngine.ScriptableObject, IBehaveAsset
{
    /// <summary>
    /// Public, so Unity still serializes it with the asset even though the Inspector hides it.
    /// </summary>
    [UnityEngine.HideInInspector]
    public byte[] data;
    public BehaveAsset()
    {
    }
    #region IBehaveAsset members
    public byte[] Data
    {
        get
        {
            return data;
        }
        set
        {
            data = value;
        }
    }
    public string Path {
        get {
            return string.Empty;
        }
    }
    #endregion
}

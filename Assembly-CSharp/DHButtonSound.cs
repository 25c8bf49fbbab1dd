using UnityEngine;

/// <summary>
/// Plays the named UI sound when its button is clicked (set by DHUtils.SetButtonSoundName).
/// </summary>
public class DHButtonSound : MonoBehaviour
{
    public string m_soundName;

    void OnClick()
    {
        if (!string.IsNullOrEmpty(m_soundName))
        {
            DHSoundEffect.PlaySoundEffectClip(m_soundName);
        }
    }
}

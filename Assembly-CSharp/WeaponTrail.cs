using UnityEngine;

/// <summary>
/// The trail a weapon leaves during an attack: StartTrail shows it for a while, SetTime sets how
/// long a trail point lives and fades, ClearTrail removes it.
/// </summary>
public class WeaponTrail : MonoBehaviour
{
    private float m_pointLife;
    private float m_fadeTime;
    private float m_fadeStart;
    private float m_showUntil = -1f;

    public void SetTime(float pointLife, float fadeStart, float fadeTime)
    {
        m_pointLife = pointLife;
        m_fadeStart = fadeStart;
        m_fadeTime = fadeTime;
    }

    public void StartTrail(float showTime, float fadeInTime)
    {
        m_showUntil = Time.time + showTime + fadeInTime + m_pointLife;
    }

    public void ClearTrail()
    {
        m_showUntil = -1f;
    }
}

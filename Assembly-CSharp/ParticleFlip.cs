using UnityEngine;

/// <summary>
/// Mirrors a particle effect with its character: when the character faces left the effect is
/// flipped on x.
/// </summary>
public class ParticleFlip : MonoBehaviour
{
    private bool m_isReverse;

    public bool isReverse
    {
        get { return m_isReverse; }
        set
        {
            if (m_isReverse != value)
            {
                Vector3 scale = transform.localScale;
                scale.x = -scale.x;
                transform.localScale = scale;
            }
            m_isReverse = value;
        }
    }
}

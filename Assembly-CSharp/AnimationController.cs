using UnityEngine;

/// <summary>
/// Plays a character's clips on its Animation component, for characters whose clips are driven by
/// this controller instead of directly.
/// </summary>
public class AnimationController : MonoBehaviour
{
    private AnimationState m_current;

    public bool IsPlaying(string aniName)
    {
        return animation != null && animation.IsPlaying(aniName);
    }

    public void StopCurrentAnimation()
    {
        if (animation != null && m_current != null)
        {
            animation.Stop();
        }
        m_current = null;
    }

    public void PlayAnimation(AnimationState state)
    {
        m_current = state;
        if (animation != null)
        {
            animation.Play(state.name);
        }
    }

    public void CrossfadeAnimation(AnimationState state, float fadeTime)
    {
        m_current = state;
        if (animation != null)
        {
            animation.CrossFade(state.name, fadeTime);
        }
    }
}

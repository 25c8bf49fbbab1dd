/*
 * Shows a tutorial text dialog. begin fills the label and raises a started flag, and Update then
 * watches the label's typewriter component. Once that component is disabled while the flag is set,
 * the flag is cleared, the step is reported done and the dialog destroys itself.
 */
using UnityEngine;

public class DHTutorialSpecBlackDialog : DHTutorialBase
{
    public UILabel labelContent;
    public string content = string.Empty;

    bool m_started;

    TypewriterEffect m_TypeEffect;
    TypewriterEffect typeEffect
    {
        get
        {
            if (m_TypeEffect == null)
            {
                m_TypeEffect = labelContent.gameObject.GetComponent<TypewriterEffect>();

                if (m_TypeEffect == null)
                {
                    m_TypeEffect = labelContent.gameObject.AddComponent<TypewriterEffect>();
                }
            }
            // This is reapplied on every access, so any other speed set on the component is
            // overwritten with five characters per second.
            m_TypeEffect.charsPerSecond = 5;
            return m_TypeEffect;
        }
    }

    void Start()
    {
    }

    void Update()
    {
        if (m_started && !typeEffect.enabled)
        {
            m_started = false;
            SendFinished();
        }
    }

    public override void begin()
    {
        base.Start();

        labelContent.text = content;

        m_started = true;
    }

    void AddTypeEffect()
    {
        if (typeEffect != null)
        {
            typeEffect.delegateFinished += delegateTypeEffectFinished;
            typeEffect.enabled = true;

            typeEffect.Update();
        }
    }

    void delegateTypeEffectFinished()
    {
        m_started = false;

        SendFinished();
    }

    void SendFinished()
    {
        DHTaskManager.delegateCurrentStepDone();

        Destroy(gameObject);
    }
}

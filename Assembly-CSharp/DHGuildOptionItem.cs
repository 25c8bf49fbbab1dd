/*
 * One tappable entry in the guild option popup, holding a label and a callback that Show sets.
 */
using UnityEngine;

public class DHGuildOptionItem : MonoBehaviour
{
    public delegate void GuildOptionCallBack();
    
    public UILabel m_text;
    public UISprite m_hlSprite;
    public UISprite m_lineSprite;

    private GuildOptionCallBack m_callback;

    void Awake()
    {
        m_hlSprite.enabled = false;
    }

    public void Show(string text, GuildOptionCallBack callback)
    {
        if(string.IsNullOrEmpty(text) || callback == null)
        {
            return;
        }

        m_text.text = text;
        m_callback = callback;
    }

    void OnClick()
    {
        m_hlSprite.enabled = false;

        // Only a callback with a target object runs, so a static method would never be invoked.
        if (m_callback != null && m_callback.Target != null)
        {
            m_callback();
        }
    }
}

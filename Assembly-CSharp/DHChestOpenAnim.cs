/*
 * Removes itself two seconds after starting, then queues each prompt text given through
 * SetPromptTexts as its own prompt.
 */
using UnityEngine;
using System.Collections.Generic;

public class DHChestOpenAnim : MonoBehaviour
{
    private List<string> m_PromptTexts = null;

    void Start()
    {
        Invoke("Close", 2f);
    }

    void Close()
    {
        // Destroy takes effect at frame end, so the loop below still runs.
        Destroy(this.gameObject);

        if (null != m_PromptTexts)
        {
            for (int i = 0; i < m_PromptTexts.Count; i++)
            {
                DHNewPrompt.AddPrompt(m_PromptTexts[i]);
            }
        }
    }

    public void SetPromptTexts(List<string> texts)
    {
        m_PromptTexts = texts;
    }
}

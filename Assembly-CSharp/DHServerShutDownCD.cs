/*
 * Counts down a server shutdown once per second, posting a localized prompt with the seconds left;
 * when the count reaches the limit it stops, destroys itself, closes the network connection and
 * opens a back-to-login window. The object survives scene loads.
 */
using UnityEngine;

public class DHServerShutDownCD : MonoBehaviour
{
    private int mCount = 0;
    int mCDTime = 15;
    void Start()
    {
        GameObject.DontDestroyOnLoad(gameObject);
        InvokeRepeating("Proccess", 1, 1);
    }


    public void SetCDTime(int cd)
    {
        mCDTime = cd;
        if (DHMain.m_promptManager != null)
        {
            DHMain.m_promptManager.AddPrompt(string.Format(Localization.GetValue("SERVER_SHUT_DOWN_CD_PROMPT"), cd));
        }
    }

    private void Proccess()
    {
        // Default 15: ticks 1 to 14 prompt 14 down to 1, and tick 15 shuts down. If SetCDTime
        // lowers the limit to or below the ticks already counted, the next tick ends it.
        ++mCount;
        if (mCount < mCDTime)
        {
            if (DHMain.m_promptManager != null)
            {
                DHMain.m_promptManager.AddPrompt(string.Format(Localization.GetValue("SERVER_SHUT_DOWN_CD_PROMPT"), mCDTime - mCount));
            }
        }
        else
        {
            CancelInvoke("Proccess");
            GameObject.Destroy(gameObject);
            DHMain.App.CloseLcNetwork();
            DHUtils.OpenQueryWindow(DHMain.GetGameObject(), "BackToLoginWindow",
                                    Localization.GetValue("SERVER_SHUT_DOWN_TITLE"),
                                    Localization.GetValue("SERVER_SHUT_DOWN_HITNS"),
                                    true);
        }
    }

}

/*
 * Popup that shows a tip and, through a one-second timer started on DHMain.m_timerManager in
 * Start, runs the optional m_callBack and then destroys itself.
 */
using UnityEngine;


public class PopupWindow : MonoBehaviour
{
    public UILabel m_tipLabel = null;
    public Callback m_callBack = null;

    // Use this for initialization
	void Start ()
    {
        DHMain.m_timerManager.StartTimer(new DHScripts.DHTimerCallBack(TimerCB), 1.0f, false);
    }

    public void SetTipLabelText(string text)
    {
        m_tipLabel.text = text;
    }
    
    private void TimerCB()
    {
        if (m_callBack != null)
        {
            m_callBack();
        }
        // Destroy runs after the callback, whether or not a callback was set.
        Destroy(gameObject);
    }

	// Update is called once per frame
	void Update ()
    {	
	}
}

/*
 * Shows one or two tip lines with a countdown label and closes itself when the countdown reaches
 * zero or the close button is pressed. Both close paths call CloseUI without a null check and then
 * destroy the object, so CloseUI must be set before either can run.
 */
using UnityEngine;


public class TipContentCountDown : MonoBehaviour {

    public UILabel lblFTip;
    public UILabel lblCountdown;
    public UILabel lblSTip;
    
    float interval = 0;
    int countdown = 0;

    public System.Action<GameObject> CloseUI;
    public GameObject btnClose;

    Vector3 fposition1 = new Vector3(0, 40f, 0);
    Vector3 fposition2 = new Vector3(0, 60f, 0);
    void Awake()
    {
        DHUtils.SetUIButtonMessageCB(this.gameObject, btnClose, "CloseWindow");
    }

    public void Show(string tip, int second)
    {
        // With one tip the second label is hidden and the first sits at y 40. The two-tip overload
        // below moves it up to y 60 to make room.
        this.lblFTip.gameObject.SetActive(true);
        this.lblSTip.gameObject.SetActive(false);
        this.lblFTip.transform.localPosition = fposition1;
        countdown = second;
        this.lblCountdown.text = string.Format(Localization.GetValue("TIP_COUNTDOWN_CLOSE"), second);
        this.lblFTip.text = tip;
    }
    public void Show(string ftip,string stip, int second)
    {
        this.lblFTip.gameObject.SetActive(true);
        this.lblSTip.gameObject.SetActive(true);
        this.lblFTip.transform.localPosition = fposition2;
        countdown = second;
        this.lblCountdown.text = string.Format(Localization.GetValue("TIP_COUNTDOWN_CLOSE"), second);
        this.lblFTip.text = ftip;
        this.lblSTip.text = stip;
    }

    void Update()
    {
        // Ticks once per full second of frame time, dropping any leftover time. The label shows
        // the new value, and the popup closes when the count reaches zero; a start value of zero
        // or less never ticks.
        if (countdown > 0)
        {
            interval += Time.deltaTime;
            if (interval >= 1)
            {
                countdown--;
                interval = 0;

                lblCountdown.text = string.Format(Localization.GetValue("TIP_COUNTDOWN_CLOSE"), countdown);

                if (countdown == 0)
                {
                    CloseUI(this.gameObject);
                    Destroy(this.gameObject);
                }
            }

        }
    }




    void CloseWindow()
    {
        CloseUI(this.gameObject);
        Destroy(this.gameObject);
    }
}

/*
 * Shows a reward popup with an item row and a countdown that closes it when it reaches zero. Each
 * close path first calls CloseUI, which has no null check and so must be set before the popup can
 * close, then destroys the object.
 */
using System.Collections.Generic;
using UnityEngine;
using Cmd;

public class TipBagItemCountdown : MonoBehaviour
{
    public UILabel lblTitle;
    public UILabel lblContent;
    public UILabel lblTip;
    public UILabel lblCountdown;

    float interval = 0;
    int countdown = 0;

    public GameObject btnSure;
    System.Action call;

    public RewardItemList listItem;
    Vector3 itemPos = new Vector3(-95, 0, 0);
    Vector3 contentPos = new Vector3(0, 80, 0);

    public GameObject btnClose;
    public System.Action<GameObject> CloseUI;
    void Awake()
    {
        DHUtils.SetUIButtonMessageCB(this.gameObject, btnClose, "CloseWindow");
        DHUtils.SetUIButtonMessageCB(this.gameObject, btnSure, "OnReward");

    }

    public void Show(int second, List<BagItem> items, System.Action callback, string title, string content, string tip = "")
    {
        this.countdown = second;
        this.lblCountdown.text = string.Format(Localization.GetValue("TIP_COUNTDOWN_CLOSE"), second);
        lblTitle.text = title;
        this.lblContent.text = content;
        this.lblTip.text = tip;
        this.call = callback;
        listItem.GenBossRewardSlots(items);

        // With no tip text, the item row and content label move to fixed positions to fill the
        // space the tip would use.
        if (tip == string.Empty)
        {
            listItem.transform.localPosition = itemPos;
            lblContent.transform.localPosition = contentPos;
        }
    }

    void Update()
    {
        // A countdown of zero or less never ticks, so the popup then stays until a button closes
        // it.
        if (countdown > 0)
        {
            interval += Time.deltaTime;
            // Each full second takes one off the countdown and resets the timer to zero, dropping
            // any leftover time. A 3-second popup closes after three ticks.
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

    /// <summary>
    /// Bound to the confirm button. It runs the optional callback, disables the button, then
    /// closes.
    /// </summary>
    void OnReward()
    {
        if (call != null)
        {
            call();
        }
        DHUtils.SetUIImageButtonUsable(btnSure, false);

        CloseUI(this.gameObject);
        Destroy(this.gameObject);
    }

    /// <summary>
    /// Closes without running the callback.
    /// </summary>
    void CloseWindow()
    {
        CloseUI(this.gameObject);
        Destroy(this.gameObject);
    }
}

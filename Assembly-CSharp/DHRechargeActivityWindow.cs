/*
 * Builds the recharge activity window with one radio checkbox and one content panel per activity,
 * and selects the first. Checking a box shows its panel through DHRechargeActivityCheckBox. The
 * window closes from its close button or from the close-all broadcast, which it listens for while
 * enabled. The recharge button broadcasts a request to open the recharge window.
 */
using UnityEngine;

public class DHRechargeActivityWindow : MonoBehaviour
{

    public GameObject mContentPanelRoot;
    public GameObject mCheckBoxRoot;
    public GameObject mCloseBtn;
    public GameObject mRechargeBtn;

    /// <summary>
    /// Registered on enable and removed on disable, so the broadcast does not reach a disabled or
    /// destroyed window.
    /// </summary>
    void OnEnable()
    {
        Messenger.AddListener("DELEGATE_NAME_CLOSE_ALL_WINDOW", CloseWindow);
    }

    void OnDisable()
    {
        Messenger.RemoveListener("DELEGATE_NAME_CLOSE_ALL_WINDOW", CloseWindow);
    }

	// Use this for initialization
	void Start () 
    {
        // Button callbacks are bound by method name, so renaming CloseWindow or
        // EnterRechargeWindow requires changing these strings.
        DHUtils.SetUIButtonMessageCB(this.gameObject, mCloseBtn, "CloseWindow");
        DHUtils.SetButtonSoundName(mCloseBtn, "click2");
        DHUtils.SetUIButtonMessageCB(this.gameObject, mRechargeBtn, "EnterRechargeWindow");
        DHUtils.SetButtonSoundName(mRechargeBtn, "click1");

        TestCase_Show();
	}

    void CloseWindow()
    {
        Messenger.Broadcast("HideTipControl");

        Messenger.Broadcast("CloseReviewPanel");

        // Records this window as the last closed one before asking the battle main panel to
        // destroy it.
        DHBattleMainPanel.instance.RecordCurrentCloseWindowType(HallWindowMain.E_BagWindow.E_RECHARGE_ACTIVITY);
        DHBattleMainPanel.instance.DestroyRechargeActivityWindow();
    }

    void EnterRechargeWindow()
    {
        Messenger.Broadcast("ShowRechargeWindow");
    }

    public void SetInfo(Cmd.RechargeAcitivityData info)
    {
        if (info == null)
        {
            return;
        }

        // The loop index becomes the item index, which positions each checkbox and picks the first
        // one to select.
        for (int i = 0; i < info.acitivityInfoArr.Count; ++i)
        {
            CreateActivityItem(info.acitivityInfoArr[i], i);
        }
    }

    private void CreateActivityItem(Cmd.RechargeAcitivityData.Info info, int index)
    {
        GameObject checkBoxGo = (GameObject)Instantiate(Resources.Load("Prefabs/Recharge/RechargeActivityCheckbox"));
        checkBoxGo.transform.parent = mCheckBoxRoot.transform;
        checkBoxGo.name = string.Format("cb{0:D2}", index);
        // Checkboxes stack 53 units apart, so index 2 sits at y = -106.
        checkBoxGo.transform.localPosition = new Vector3(0, -53 * index, -1);
        checkBoxGo.transform.localScale = Vector3.one;

        UICheckbox uiCheckBox = checkBoxGo.GetComponent<UICheckbox>();
        // Sharing mCheckBoxRoot as the radio root makes checking one box uncheck the others.
        uiCheckBox.radioButtonRoot = mCheckBoxRoot.transform;

        GameObject contentPanel = (GameObject)Instantiate(Resources.Load("Prefabs/Recharge/RewardActivityPanel"));
        contentPanel.transform.parent = mContentPanelRoot.transform;
        contentPanel.name = string.Format("ContentPanel{0:D2}", index);
        contentPanel.transform.localPosition = Vector3.zero;
        contentPanel.transform.localScale = Vector3.one;
        // Panels start hidden; only the checked checkbox's OnActivate shows its panel.
        contentPanel.SetActive(false);

        DHRechargeActivityCheckBox dhCheckBox = checkBoxGo.GetComponent<DHRechargeActivityCheckBox>();
        dhCheckBox.mOwnerActivityPanel = contentPanel;
        dhCheckBox.mNameLabel.text = info.actTitle;
        dhCheckBox.mAmountLabel.text = info.canRecvCount.ToString();

        DHRechargeActivityPanel dhPanel = contentPanel.GetComponent<DHRechargeActivityPanel>();
        dhPanel.Show(info);

        if (index == 0)
        {
            uiCheckBox.isChecked = true;
            contentPanel.SetActive(true);
        }
    }

    void TestCase_Show()
    {
        Cmd.RechargeAcitivityData info = new Cmd.RechargeAcitivityData();

        SetInfo(info);
    }
}

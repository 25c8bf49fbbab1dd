/*
 * Confirmation dialog for identifying one item slot. Display shows the dialog with the item's name
 * and the identify-scroll value that item requires, and remembers the slot. Identify saves the
 * checkbox state, identifies that slot and hides the dialog, while cancel and close only reset the
 * checkbox and hide it. Display must run before Identify, because Identify works on the slot
 * Display stored.
 */
using UnityEngine;

public class DHItemIdentifyQueryTip : MonoBehaviour {
    public GameObject mIdentifyBtnObj; 
    public GameObject mCancelBtnObj;
    public GameObject mCloseBtnObj;
    public UILabel mIdentifyScrollLabel;
    public UILabel mIdentifyScrollValueLabel;
    public UILabel mTitleLabel;
    public GameObject mCheckBoxObj;
    private DHUIItemSlot mCurrSlot;
    private bool mCheckBoxIsActivate;

	// Use this for initialization
	void Start () {
        // Cancel and close share GoBack; each button needs a UIButtonMessage, or SetButtonCB
        // throws when it sets the target.
        SetButtonCB(mIdentifyBtnObj, "Identify");
        SetButtonCB(mCancelBtnObj, "GoBack");
        SetButtonCB(mCloseBtnObj, "GoBack");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	private void SetButtonCB(GameObject buttonObj,string func)
	{
		UIButtonMessage userNameButtonMessage = buttonObj.GetComponent<UIButtonMessage>();
		userNameButtonMessage.target = gameObject;
		userNameButtonMessage.functionName = func;
	}

    public void Display(DHUIItemSlot slot)
    {
        gameObject.SetActive(true);
        mCurrSlot = slot;
        mTitleLabel.text = slot.Item.m_bagItem.name;
        mIdentifyScrollValueLabel.text = DHBagUtils.GetRqrIdentifyScrollValue(slot.Item.m_bagItem).ToString();
    }

    void OnActivate(bool active){
        mCheckBoxIsActivate = active;
        DHSoundEffect.PlaySoundEffectClip(DHScripts.DHSoundClipType.eClick1, 0);            
    }

    void Identify(){
        //存入是否选中
        int active = mCheckBoxIsActivate?1:0;
        // The checkbox choice is saved under this key as 1 or 0 before identifying, so it persists
        // in PlayerPrefs.
        PlayerPrefs.SetInt("DoubleClickIdentifyTip", active);
        DHBagUtils.IdentifyItem(mCurrSlot);

        gameObject.SetActive(false);
    }


    void GoBack()
    {
        UICheckbox identifyCheckBox = mCheckBoxObj.GetComponent<UICheckbox>();
        // This resets only the checkbox's starting state; mCheckBoxIsActivate changes only through
        // OnActivate.
        identifyCheckBox.startsChecked = false;
        gameObject.SetActive(false);
    }
}

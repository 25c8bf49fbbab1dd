/*
 * Dialog whose buttons dispatch through UIButtonMessage components. The Set…MsgCB methods and
 * setInfoFor2Button point each button's message at a target object and method name. When
 * isInitWhenStart is true, Start routes close and cancel to the private Goback, replacing any
 * routing set on them before Start ran. Start always sets click sounds and caches each button's
 * UIButtonMessage for the trigger methods. Goback destroys or hides the root object depending on
 * mCanDestroy, then calls m_closeHandler.
 */
using UnityEngine;


public class QueryWindow : MonoBehaviour
{
    public GameObject m_confirmBtn1 = null;
    public GameObject m_confirmBtn2 = null;
    public GameObject m_closeBtn = null;
    public GameObject m_cancelBtn = null;

    public UILabel m_titleLabel = null;
    public UILabel m_tipLabel = null;

    public GameObject m_oneBtnPanel = null;
    public GameObject m_twoBtnPanel = null;

    public DHScripts.DHQueryCloseHandler m_closeHandler = null;
    public UILabel mConfirmBtnLabel1 = null;

	/// <summary>
	/// Filled in Start. Until then, the trigger methods find null and do nothing.
	/// </summary>
	private UIButtonMessage msg1;
	private UIButtonMessage msg2;
	private UIButtonMessage msgClose;
	private UIButtonMessage msgCancle;
	
	public bool isInitWhenStart = true;
    /// <summary>
    /// Goback reads this: true destroys the root object, false only deactivates it.
    /// </summary>
    [HideInInspector]
    public bool mCanDestroy = true;
    // Use this for initialization
    void Start()
    {
		if(isInitWhenStart){
	        SetButtonMsgCB(m_closeBtn, gameObject, "Goback");
        	SetButtonMsgCB(m_cancelBtn, gameObject, "Goback");
		}
        DHUtils.SetButtonSoundName(m_closeBtn, "click2");
        DHUtils.SetButtonSoundName(m_cancelBtn, "click2");
        DHUtils.SetButtonSoundName(m_confirmBtn1, "click1");
        DHUtils.SetButtonSoundName(m_confirmBtn2, "click1");

        // The cache holds the components themselves, so later SetButtonMsgCB changes to target or
        // functionName still apply when a trigger method fires.
        msg1 = m_confirmBtn1.GetComponent<UIButtonMessage>();
        msg2 = m_confirmBtn2.GetComponent<UIButtonMessage>();
        msgClose = m_closeBtn.GetComponent<UIButtonMessage>();
        msgCancle = m_cancelBtn.GetComponent<UIButtonMessage>();
    }

    public void triggerBtn1()
    {
        if(msg1 != null)
        {
            msg1.manualTriger();
        }
    }

    public void triggerBtn2()
    {
        if (msg2 != null)
        {
            msg2.manualTriger();
        }
    }

    public void triggerBtnClose()
    {
        if (msgClose != null)
        {
            msgClose.manualTriger();
        }
    }


    public void triggerBtnCancle()
    {
        if (msgCancle != null)
        {
            msgCancle.manualTriger();
        }
    }

    public void SetRuleText(string text, bool isAlignLeft = false)
    {
        m_tipLabel.text = text;        
    }

    public void SetTipLabelText(string text, bool isAlignLeft = false)
    {
        m_tipLabel.text = text;

        if (isAlignLeft)
        {
            // Left pivot with x fixed at -160, keeping y and z. Passing false later does not
            // restore the earlier pivot or x.
            m_tipLabel.pivot = UIWidget.Pivot.Left;
            m_tipLabel.gameObject.transform.localPosition = new Vector3(-160, m_tipLabel.gameObject.transform.localPosition.y, m_tipLabel.gameObject.transform.localPosition.z);
        }
    }

    public void SetTitleText(string text)
    {
        m_titleLabel.text = text;
    }

    public void SetConfirmBtnLabel(string btnName)
    {
		if(!string.IsNullOrEmpty(btnName))
		{
	        // Only m_confirmBtn2's label changes; m_confirmBtn1 keeps its text. A null or empty
	        // name leaves the label as it was.
	        UILabel label = m_confirmBtn2.GetComponentInChildren<UILabel>();
	        if (label != null)
	        {
	            label.text = btnName;
	        }			
		}
        
    }

    public void SetCancelBtnLabel(string btnName)
    {
		if(!string.IsNullOrEmpty(btnName))
		{
	        UILabel label = m_cancelBtn.GetComponentInChildren<UILabel>();
	        if (label != null)
	        {
	            label.text = btnName;
	        }			
		}
        
    }
    /// <summary>
    /// A null or empty name ignores target and routes both confirm buttons to this dialog's Goback.
    /// </summary>
    public void SetConfirmBtnMsgCB(GameObject target, string CallbackName)
    {
        if(CallbackName != null && CallbackName.Length > 0)
        {
            SetButtonMsgCB(m_confirmBtn1, target, CallbackName);
            SetButtonMsgCB(m_confirmBtn2, target, CallbackName);
        }
        else
        {
            SetButtonMsgCB(m_confirmBtn1, gameObject, "Goback");
            SetButtonMsgCB(m_confirmBtn2, gameObject, "Goback");
        }
        
    }
    public void SetBackBtnMsgCB(GameObject target, string CallbackName)
    {
        SetButtonMsgCB(m_closeBtn, target, CallbackName);
        SetButtonMsgCB(m_cancelBtn, target, CallbackName);
    }

    /// <summary>
    /// A button without a UIButtonMessage is left unchanged. btnObj must not be null, because
    /// GetComponent is called on it.
    /// </summary>
    public static void SetButtonMsgCB(GameObject btnObj, GameObject target, string CallbackName)
    {
        UIButtonMessage msg = btnObj.GetComponent<UIButtonMessage>();
        if (msg != null)
        {
            msg.target = target;
            msg.functionName = CallbackName;
        }
    }

    private void Goback()
    {
        // Acts on transform.root, the top of the hierarchy, not only this object. With mCanDestroy
        // false the root is deactivated and can be shown again. The close handler runs afterwards
        // either way.
        if (mCanDestroy) { Destroy(transform.root.gameObject); }
        else             { transform.root.gameObject.SetActive(false);}
        
        if (m_closeHandler != null)
        {
            m_closeHandler();
        }
    }

    /// <summary>
    /// Routes only m_confirmBtn1 and m_cancelBtn; m_confirmBtn2 and the close button keep their
    /// routing. Both buttons must carry a UIButtonMessage, because the lookup result is used
    /// directly.
    /// </summary>
    public void setInfoFor2Button(GameObject pTargetOfConfimButton, string pFunctionOfConfimButton,
                           GameObject pTargetOfCancleButton, string pFunctionOfCancleButton,
                           string contentTips)
    {
        m_tipLabel.text = contentTips;

        UIButtonMessage buttonMessage = m_confirmBtn1.GetComponent<UIButtonMessage>();
        buttonMessage.target = pTargetOfConfimButton;
        buttonMessage.functionName = pFunctionOfConfimButton;

        buttonMessage = m_cancelBtn.GetComponent<UIButtonMessage>();
        buttonMessage.target = pTargetOfCancleButton;
        buttonMessage.functionName = pFunctionOfCancleButton;
    }
    /// <summary>
    /// Same as above, except that cancel goes to this dialog's Goback.
    /// </summary>
    public void setInfoFor2Button(GameObject pTargetOfConfimButton, string pFunctionOfConfimButton,
                 string contentTips)
    {
        m_tipLabel.text = contentTips;

        UIButtonMessage buttonMessage = m_confirmBtn1.GetComponent<UIButtonMessage>();
        buttonMessage.target = pTargetOfConfimButton;
        buttonMessage.functionName = pFunctionOfConfimButton;

        buttonMessage = m_cancelBtn.GetComponent<UIButtonMessage>();
        buttonMessage.target = this.gameObject;
        buttonMessage.functionName = "Goback";
    }
}

/*
 * Confirmation dialog with a checkbox. Awake routes the close, cancel and confirm buttons to
 * Goback, Cancel and Confirm, sets click sounds, and caches the checkbox and button labels.
 * Confirm and Cancel destroy the dialog, call their own delegate, and then call mOnCheck if the
 * box is ticked. Closing through Goback calls none of the delegates. The setters adjust texts,
 * sprites and layout, and SetDelegates installs the three callbacks.
 */
using UnityEngine;
using DHScripts;

public class QueryWithCheckBoxWindow : MonoBehaviour {

    public GameObject m_confirmBtn = null;
    public GameObject m_closeBtn = null;
    public GameObject m_cancelBtn = null;
    public GameObject mCheckBox = null;

    public UILabel m_titleLabel = null;
    public UILabel m_tipLabel = null;
    public UILabel m_hintLabel = null;

    public delegate void OnConfirm();
    public OnConfirm mOnConfirm = null;

    public delegate void OnCancel();
    public OnCancel mOnCancel = null;

    public delegate void OnCheck();
    public OnCheck mOnCheck = null;

    private UICheckbox mCheckBoxCS;
    private UILabel mConfirmLabel;
    private UILabel mCancelLabel;

    public static int mSynthesisHints = 0;


    // Use this for initialization
    void Awake()
    {
        DHUtils.SetUIButtonMessageCB(this.gameObject, m_closeBtn, "Goback");
        DHUtils.SetUIButtonMessageCB(this.gameObject, m_cancelBtn, "Cancel");
        DHUtils.SetUIButtonMessageCB(this.gameObject, m_confirmBtn, "Confirm");
        DHUtils.SetButtonSoundName(m_closeBtn, "click2");
        DHUtils.SetButtonSoundName(m_cancelBtn, "click2");
        DHUtils.SetButtonSoundName(m_confirmBtn, "click1");
        // Cached in Awake, so the setters below work right after instantiation, before Start.
        mCheckBoxCS = mCheckBox.GetComponent<UICheckbox>();
        mConfirmLabel = m_confirmBtn.GetComponentInChildren<UILabel>();
        mCancelLabel = m_cancelBtn.GetComponentInChildren<UILabel>();
    }

    public void SetTipLabelText(string text, bool isAlignLeft)
    {
        m_tipLabel.text = text;
        if (isAlignLeft)
        {
            m_tipLabel.pivot = UIWidget.Pivot.Left;
            m_tipLabel.gameObject.transform.localPosition = new Vector3(-250, m_tipLabel.gameObject.transform.localPosition.y + 5 , m_tipLabel.gameObject.transform.localPosition.z);
            // Also replaces the scale with (18, 26, 1). Passing false later undoes neither this
            // nor the position.
            m_tipLabel.gameObject.transform.localScale = new Vector3(18, 26, 1 );
        }
    }

    /// <summary>
    /// Re-routes close to Close, which also only destroys this object.
    /// </summary>
    public void CancleCloseBtnDelegate()
    {
        DHUtils.SetUIButtonMessageCB(this.gameObject, m_closeBtn, "Close");
    }

    void Close()
    {
        Destroy(this.gameObject);
    }

    public void SetTitleText(string text)
    {
        m_titleLabel.text = text;
    }

    public void SetHintText(string text)
    {
        if (string.IsNullOrEmpty(text))
        {
            // With no hint the tip sits at y 24; with any hint text it sits at y 30.
            m_tipLabel.gameObject.transform.localPosition = new Vector3(m_tipLabel.gameObject.transform.localPosition.x, 24, m_tipLabel.gameObject.transform.localPosition.z);
        }
        else
        {
            m_tipLabel.gameObject.transform.localPosition = new Vector3(m_tipLabel.gameObject.transform.localPosition.x, 30, m_tipLabel.gameObject.transform.localPosition.z);
        }

        m_hintLabel.text = text;
        // These shifts are relative and happen on every call, so calling twice moves the hint and
        // both buttons down 26 in total.
        m_hintLabel.transform.localPosition -= new Vector3(0, 13, 0);
        m_confirmBtn.transform.localPosition -= new Vector3(0, 13, 0);
        m_cancelBtn.transform.localPosition -= new Vector3(0, 13, 0);
    }

    public void SetConfirmLabel(string text)
    {
        if (!string.IsNullOrEmpty(text))
        {
            mConfirmLabel.text = text;
        }
        else
        {
            // A null or empty text falls back to a localized default label.
            mConfirmLabel.text = Localization.GetValue("Common_Button_Label_Confim2");
        }
    }

    public void SetCancelLabel(string text)
    {
        if (!string.IsNullOrEmpty(text))
        {
            mCancelLabel.text = text;
        }
        else
        {
            mCancelLabel.text = Localization.GetValue("Common_Button_Label_Cancle2");
        }
    }

    public void SetCheckBoxState(bool check, bool hide)
    {
        if (!hide)
        {
            // hide takes precedence: check is then ignored and the checkbox object is deactivated.
            // Otherwise only startsChecked is written.
            mCheckBoxCS.startsChecked = check;
        }
        else
        {
            mCheckBox.SetActive(false);
        }
    }

    public void SetConfirmBtnSprite(UIAtlas atlas, string name, Vector3 size)
    {
        // Only the first UISlicedSprite child is reskinned. The child label is deactivated so the
        // button shows the sprite alone, and size replaces the button's scale.
        UISprite sp = m_confirmBtn.GetComponentInChildren<UISlicedSprite>();
        if (sp != null)
        {
            sp.atlas = atlas;
            sp.spriteName = name;
        }
        UILabel label = m_confirmBtn.GetComponentInChildren<UILabel>();
        if (label != null)
        {
            label.gameObject.SetActive(false);
        }
        m_confirmBtn.transform.localScale = size;
    }

    /// <summary>
    /// Same as for the confirm button: reskins the first sliced sprite, hides the label and sets
    /// the scale.
    /// </summary>
    public void SetCancelBtnSprite(UIAtlas atlas, string name, Vector3 size)
    {
        UISprite sp = m_cancelBtn.GetComponentInChildren<UISlicedSprite>();
        if (sp != null)
        {
            sp.atlas = atlas;
            sp.spriteName = name;
        }
        UILabel label = m_cancelBtn.GetComponentInChildren<UILabel>();
        if (label != null)
        {
            label.gameObject.SetActive(false);
        }

        m_cancelBtn.transform.localScale = size;
    }

    public void SetDelegates(OnCheck checkCb, OnConfirm confirmCb, OnCancel cancelCb)
    {
        mOnCheck = checkCb;
        mOnConfirm = confirmCb;
        mOnCancel = cancelCb;
    }

    /// <summary>
    /// Only destroys the dialog; no delegate and no mOnCheck runs.
    /// </summary>
    void Goback()
    {
        Destroy(gameObject);
    }

    void Cancel()
    {
        // Destroy is deferred, so the callbacks below still run this frame and mCheckBoxCS can
        // still be read.
        Destroy(this.gameObject);
        if (mOnCancel != null)
        {
            mOnCancel();
        }

        // mOnCheck runs after mOnCancel and only when the box is ticked. Confirm follows the same
        // order.
        if (mCheckBoxCS != null && mCheckBoxCS.isChecked && mOnCheck != null)
        {
            mOnCheck();
        }
    }

    void Confirm()
    {
        Destroy(this.gameObject);
        if (mOnConfirm != null)
        {
            mOnConfirm();
        }

        if (mCheckBoxCS != null && mCheckBoxCS.isChecked && mOnCheck != null)
        {
            mOnCheck();
        }
    }
}

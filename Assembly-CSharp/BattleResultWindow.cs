/*
 * Battle result dialog whose OnEnable and OnDisable keep a static open flag and the player's
 * win-or-lost state matched to its visibility. Start routes the close, cancel and both confirm
 * buttons by method name to Goback, Cancel and Confirm. Callers fill in the texts and callbacks
 * through the setters, and every button ends by destroying the window.
 */
using UnityEngine;
using DHScripts;
using Cmd;


/// <summary>
/// Battle win or loss dialog. The static flag tells other code whether it is showing.
/// </summary>
public class BattleResultWindow : MonoBehaviour {
    public delegate void DlgOnAction();

    private const int m_WORLDBOSS_BACKTOTOWN_COUNTDWON = 10;

    private float mWorldBossInterval = 10;
    private int mWorldBossShowCountdown = m_WORLDBOSS_BACKTOTOWN_COUNTDWON;

    public GameObject m_confirmBtn1;
    public GameObject m_confirmBtn2;
    public GameObject m_closeBtn;
    public GameObject m_cancelBtn;

    public UILabel m_titleLabel;
    public UILabel m_tipLabel;

    public UILabel mConfirmBtn1Label;
    public UILabel mConfirmBtn2Label;
    public UILabel mCancelBtnLabel;

    public GameObject mWinSprite;
    public GameObject mLostSprite;
    public GameObject mWinEffect;
    public GameObject mLostEffect;

    public GameObject m_oneBtnPanel;
    public GameObject m_twoBtnPanel;

    public DlgOnAction mOnConfirm;
    public DlgOnAction mOnCancel;

    void OnEnable() {
        mStaHaveOpened = true;
        // The static flag is set even when DHMain.playerFunction is null; only the player-side
        // notice is skipped.
        if (DHMain.playerFunction != null) {
            DHMain.playerFunction.SetWinOrLostShowing(true);
        }
    }

    void OnDisable() {
        mStaHaveOpened = false;
        if (DHMain.playerFunction != null) {
            DHMain.playerFunction.SetWinOrLostShowing(false);
        }
    }

    /// <summary>
    /// Every instance shares this flag, so whichever window was enabled or disabled last decides
    /// its value.
    /// </summary>
    static bool mStaHaveOpened = false;
    public static bool WindowOpened() {
        return mStaHaveOpened;
    }

    void Start() {
        // These strings name methods of this component, so renaming Goback, Cancel or Confirm
        // means changing them here too.
        DHUtils.SetUIButtonMessageCB(gameObject, m_closeBtn, "Goback");
        DHUtils.SetUIButtonMessageCB(gameObject, m_cancelBtn, "Cancel");
        DHUtils.SetUIButtonMessageCB(gameObject, m_confirmBtn1, "Confirm");
        DHUtils.SetUIButtonMessageCB(gameObject, m_confirmBtn2, "Confirm");

        DHUtils.SetButtonSoundName(m_closeBtn, "click2");
        DHUtils.SetButtonSoundName(m_cancelBtn, "click2");
        DHUtils.SetButtonSoundName(m_confirmBtn1, "click1");
        DHUtils.SetButtonSoundName(m_confirmBtn2, "click1");
    }


    public void SetHintsLabelText(string text) {
        m_tipLabel.text = text;
    }

    public void SetTitleText(string text) {
        m_titleLabel.text = text;
    }

    /// <summary>
    /// A null or empty argument keeps the label's current text. Only the first confirm button's
    /// label is written.
    /// </summary>
    public void SetBtnsLabel(string confirmText, string cancelText) {
        if (!string.IsNullOrEmpty(confirmText)) {
            mConfirmBtn1Label.text = confirmText;
        }

        if (!string.IsNullOrEmpty(cancelText)) {
            mCancelBtnLabel.text = cancelText;
        }
    }

    /// <summary>
    /// Both callbacks are replaced. A null callback leaves that button just closing the window.
    /// </summary>
    public void SetDlg(DlgOnAction onConfrim, DlgOnAction onCancel) {
        mOnConfirm = onConfrim;
        mOnCancel = onCancel;
    }

    /// <summary>
    /// The cancel callback is left as it was; only the confirm side changes.
    /// </summary>
    public void SetDlgConfrim(DlgOnAction onConfrim,string confirmText) {
        mOnConfirm = onConfrim;
        
        if (!string.IsNullOrEmpty(confirmText)) {
            mConfirmBtn1Label.text = confirmText;
        }
    }

    void Goback() {
        Destroy(gameObject);
    }

    /// <summary>
    /// The window is destroyed before the callback runs. Destroy takes effect at the end of the
    /// frame, so the callback still runs.
    /// </summary>
    void Cancel() {
        Goback();

        if (mOnCancel != null) {
            mOnCancel();
        }
    }

    /// <summary>
    /// Both confirm buttons go to this method, and any set callback runs after the close is
    /// requested.
    /// </summary>
    void Confirm() {
        Goback();

        if (mOnConfirm != null) {
            mOnConfirm();
        }
    }
}

/**
@file DHGuildConfirmDialog.cs
@brief 公会协议提示框
**/
using UnityEngine;
using Cmd;

/// <summary>
/// Confirm/cancel dialog reached through a static instance: Awake registers it, OpenConfirmDialog
/// fills labels and stores callbacks, and each button runs its stored callback and then OnClose,
/// which clears both callbacks and hides the root.
/// </summary>
public class DHGuildConfirmDialog : MonoBehaviour
{
    public UILabel m_titleLabel;                    // 标题
    public UILabel m_tipsLabel;                     // 内容
    public UIImageButton m_confirmBtn;              // 确定按钮
    public UIImageButton m_cancelBtn;               // 取消按钮
    public GameObject m_root;						// 根容器

    private GameObject m_targetGo = null;
    public delegate void ButtonComfirm();	//确定按钮
    public delegate void ButtonCancle();	//取消按钮
    private ButtonComfirm DialogComfirm;	//确定按钮
    private ButtonCancle DialogCancle;		//取消按钮

    //打开协议提示框
    private static DHGuildConfirmDialog m_self = null;

    void Awake()
    {
        // The last instance to run Awake is the one the static OpenConfirmDialog uses; OnDestroy
        // resets it to null, after which static calls do nothing.
        m_self = this;
        // Only the root container is hidden, so this component stays active and keeps its static
        // registration.
        m_root.gameObject.SetActive(false);  //一开始是false！
    }

    void OnDestroy()
    {
        m_self = null;
    }

    /// <summary>
    /// The static form passes no cancel text or callback, so the cancel button shows the localized
    /// default and has no callback unless one is already stored.
    /// </summary>
    public static void OpenConfirmDialog(GameObject go, string title, string tips, string confirmText, ButtonComfirm confirmFunc)
    {
        if (m_self != null)
        {
            m_self.OpenConfirmDialog(go, title, tips, confirmText, confirmFunc, null, null);
        }
    }

    /// <summary>
    /// 打开弹出框
    /// </summary>
    public void OpenConfirmDialog(GameObject go, string title, string tips, string confirmText, ButtonComfirm confirmFunc, string cancelText, ButtonCancle cancelFunc)
    {
        // A null target aborts before anything is shown or changed.
        if (go == null)
        {
            return;
        }

        m_root.gameObject.SetActive(true);

        m_targetGo = go;
        //设置标题
        m_titleLabel.text = title;
        //设置提示
        m_tipsLabel.text = tips;
        //设置确定按钮
        if (string.IsNullOrEmpty(confirmText))
        {
            // Null or empty button text falls back to a localized default; the cancel button does
            // the same below.
            m_confirmBtn.text = Localization.GetValue("Common_Button_Label_Confim2");
        }
        else
        {
            m_confirmBtn.text = confirmText;
        }

        //设置取消按钮
        if (string.IsNullOrEmpty(cancelText))
        {
            m_cancelBtn.text = Localization.GetValue("Common_Button_Label_Cancle2");
        }
        else
        {
            m_cancelBtn.text = cancelText;
        }

        //设置确定按钮和取消按钮的响应函数
        if (confirmFunc != null)
        {
            // Only a non-null callback replaces the stored one, so passing null keeps any earlier
            // callback; after OnClose both are null.
            DialogComfirm = confirmFunc;
        }
        if (cancelFunc != null)
        {
            DialogCancle = cancelFunc;
        }

    }

    ////关闭公会提示界面
    public void OnClose()
    {
        // Both button handlers call this after running their callback, so anything the callback
        // stores on this dialog is then cleared and the root hidden.
        DialogCancle = null;
        DialogComfirm = null;
        m_root.gameObject.SetActive(false);     //关闭时false
    }

    /// <summary>
    /// 取消按钮响应
    /// </summary>
    void OnCancel()
    {
        //点击按钮回调
        if (DialogCancle != null)
            DialogCancle();

        //界面关闭
        OnClose();
    }

    /// <summary>
    /// 确定按钮响应
    /// </summary>
    void OnConfirm()
    {
        //点击按钮回调
        if (DialogComfirm != null)
            DialogComfirm();

        //界面关闭
        OnClose();
    }
}

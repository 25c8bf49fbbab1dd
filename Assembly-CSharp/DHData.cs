/// <summary>
/// Messenger event names shared by the windows.
/// </summary>
public static class DHData
{
    public const string CloseAllWindow = "DELEGATE_NAME_CLOSE_ALL_WINDOW";
    public const string DelegatePopUpWindow = "DELEGATE_NAME_POPUP_WINDOW";
    public const string DelegateExectueGetPCInfoFromServer = "DelegateExectueGetPCInfoFromServer";
    public const string HideTipControl = "HideTipControl";
    public const string CloseReviewPanel = "CloseReviewPanel";
}

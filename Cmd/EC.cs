namespace Cmd
{
    /// <summary>
    /// Success of the save-clean-attribute reply: 501, as DHAppManager and DHCleanAttrWindow compare it.
    /// </summary>
    public enum EC
    {
        SUCCESS = 501,
    }
}

namespace Cmd
{
    /// <summary>
    /// The activity replies' level error; 276 is the code in the same place of the parallel
    /// handlers (DHActivityCtrl, DHExchangeCtrl).
    /// </summary>
    public enum ConfigErrorCode
    {
        EvtOj_ExchgNotLver = 276,
    }
}

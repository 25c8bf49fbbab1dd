namespace Cmd
{
    /// <summary>
    /// Activity reply codes; the numbers are those in the same place of the parallel handlers
    /// (DHActivityCtrl.handleCardResult/handMineResult, DHExchangeCtrl.ExchangeResult).
    /// </summary>
    public enum RetCode
    {
        ejroTimesNoEnough = 202,
        yjroSuccess = 850,
        yjroAwardPackNotdone = 851,
    }
}

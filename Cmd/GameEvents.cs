namespace Cmd
{
    /// <summary>
    /// Result codes in a reply's msg.code, as DHUIBagPanel compares them. Each number is the one
    /// the other handler of the same reply compares as a literal: the stall replies in
    /// DHAppManager/DHStallWindowController, the activity replies in DHActivityCtrl/DHExchangeCtrl
    /// (their branches run in the same order as the bag panel's), the follis reward in DHFollisCtrl
    /// and the lucky potion in DHAppManager.
    /// </summary>
    public enum GameEvents
    {
        EvtOj_ExchgErrorMsg = 226,
        EvtOj_RealWardNotConfig = 233,
        EvtGF_OK_GetFolliOk = 267,
        EvtOj_MoneyLackInBalance = 288,
        EvtOj_ActionPtLuckyRet = 299,
        EvtOj_ClearPlayerStallSucc = 757,
        EvtOj_BuyOnStallItemSucc = 761,
        EvtOj_UnlockPlayerStallSlot = 762,
        EvtOj_ExchgNeedLogin = 856,
        EvtOj_RealwardOrderInlastTime = 857,
        EvtOj_BattleNotFinished = 858,
        EvtOj_UploadAccountFailed = 859,
        // No other handler fixes these two (open treasure box, use item); numbered apart.
        EvtItemNotUsed = 1,
        EvtUseConsumerableSucc = 2,
    }
}

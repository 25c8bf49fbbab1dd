/*
 * Runs a card-flip draw page. Showing the page either requests turnover-card data or uses the
 * cache, and Refresh writes the labels and cost text and hands one reward item to each child card.
 * OnWashCard checks bag space and cost, then steps through a per-frame state held in
 * delegateUpdate: wait until every card is locked, call WashCard on each, wait until all are
 * ready, then enable their colliders. Clicking a card sends one draw request per round, and
 * ExecuteResult moves the card with the result to the clicked spot and shows its face.
 */
using System;
using UnityEngine;
using Cmd;


public class DHActLuckCardCtrl : IActPageCtrl
{
    public UIGrid grid;

    public GameObject btn_WashCard;

    public UILabel m_labelOfDesc;

    private DHActLuckCardItem[] m_Cards;

    private DHActLuckCardItem curClickCard = null;
    /// <summary>
    /// Per-frame step called from Update; null means no wash sequence is running.
    /// </summary>
    Callback delegateUpdate;

    /// <summary>
    /// Lazily finds the child label named Label_Tip, removes its UILocalize so localisation cannot
    /// replace the server text, blanks it and caches it. If no such label exists, it returns null
    /// and searches again on the next access.
    /// </summary>
    private UILabel labelOfDesc
    {
        get
        {
            if (m_labelOfDesc == null)
            {
                UILabel[] labels = this.GetComponentsInChildren<UILabel>();
                for (int i = 0; i < labels.Length; ++i)
                {
                    if (labels[i].name == "Label_Tip")
                    {
                        // 关闭本地化
                        UILocalize localize = labels[i].GetComponent<UILocalize>();
                        if (localize != null)
                        {
                            GameObject.DestroyImmediate(localize);
                        }
                        labels[i].text = string.Empty;
                        m_labelOfDesc = labels[i];
                        return m_labelOfDesc;
                    }
                }
            }
            return m_labelOfDesc;
        }
    }

    void Start()
    {
        if (labelOfDesc != null)
        {
            labelOfDesc.text = string.Empty;
        }
    }

    void Update()
    {
        if (delegateUpdate != null)
        {
            delegateUpdate();
        }
    }

    /// <summary>
    /// When cached data is missing, a REQ_TURNOVER_CARD_INFO request with 0 as payload is sent
    /// behind a waiting window. Deactivation only hides the root and leaves the cards as they are.
    /// </summary>
    public override void OnActived(Cmd.RspActivityInfo.ActivityInfo pActInfo, bool isActived)
    {
        base.OnActived(pActInfo, isActived);
        if (isActived)
        {
            if (!DHActivityCtrl.Self.CheckIfPageDataValid(pActInfo))
            {
                DHUtils.OpenHalfWaitingWindow(string.Empty);
                DHMain.App.SendNetworkMsg(MsgNode.E_CMD.REQ_TURNOVER_CARD_INFO, 0);
            }
            else
            {
                RefreshUI(pActInfo);
            }
        }
        else
        {
            this.root.gameObject.SetActive(false);
        }

    }

    public override void RefreshUI(Cmd.RspActivityInfo.ActivityInfo pActInfo)
    {
        this.root.gameObject.SetActive(true);

        Cmd.RspTurnoverCardInfo pInfo = DHActivityCtrl.Self.GetPageData<Cmd.RspTurnoverCardInfo>(pActInfo);
        Refresh(true, pInfo);
    }

    /// <summary>
    /// A null result only restores the wash button and refreshes the labels from cache, leaving the
    /// cards as they are.
    /// </summary>
    public void ExecuteResult(Cmd.RspExchangeInfo pInfo)
    {

        if (pInfo == null)
        {
            setWashBtn(true);
            Cmd.RspTurnoverCardInfo rspInfo = DHActivityCtrl.Self.GetPageData<Cmd.RspTurnoverCardInfo>(DHActivityCtrl.Self.CurrentActInfo);
            Refresh(false, rspInfo);
            return;
        }

        #region Change Card Position

        // item[0] is the drawn reward. If the clicked card shows another icon, the card with the
        // drawn icon trades names and local positions with it, so the result appears where the
        // player clicked; e.g. clicking the icon-3 card at A when icon 5 is drawn puts card 5 at A
        // and card 3 at card 5's old place. If no card has that icon, the clicked card itself is
        // shown.
        if (curClickCard.IconId != DHActLuckCardItem.GetIconId(pInfo.item[0]))
        {
            DHActLuckCardItem resultCard = GetCardById(DHActLuckCardItem.GetIconId(pInfo.item[0]));
            if (resultCard != null)
            {
                String cardName = resultCard.gameObject.name;
                resultCard.gameObject.name = curClickCard.gameObject.name;
                curClickCard.gameObject.name = cardName;

                Vector3 cardPos = resultCard.gameObject.transform.localPosition;
                resultCard.gameObject.transform.localPosition = curClickCard.gameObject.transform.localPosition;
                curClickCard.gameObject.transform.localPosition = cardPos;
                resultCard.ShowFace(DelegateFinshedShowResult);
            }
            else
            {
                curClickCard.ShowFace(DelegateFinshedShowResult);
            }
        }
        else
        {
            curClickCard.ShowFace(DelegateFinshedShowResult);
        }
        // The new card data replaces the cache before Refresh reads it; Refresh gets false so the
        // shown card is not reset.
        if (pInfo.rspTurnoverCardInfo != null)
        {
            DHActivityCtrl.Self.refreshCardData(pInfo.rspTurnoverCardInfo);
        }
        else
        {
            Debug.LogWarning("rspTurnoverCardInfo is null");
        }
        Cmd.RspTurnoverCardInfo renewInfo = DHActivityCtrl.Self.GetPageData<Cmd.RspTurnoverCardInfo>(DHActivityCtrl.Self.CurrentActInfo);
        Refresh(false, renewInfo);
        #endregion

    }



    private void Refresh(bool isDefault, Cmd.RspTurnoverCardInfo pInfo)
    {
        if (pInfo == null)
        {
            return;
        }
        base.RefreshUI(DHActivityCtrl.Self.CurrentActInfo);
        if (isDefault)
        {
            ResetDefault();
        }
        labelOfTime.text = string.Format(Localization.GetValue("ACT_COMMON_TIME"), pInfo.timeShow);
        labelOfContent.text = string.Format(Localization.GetValue("ACT_COMMON_FREE_TIMES"), pInfo.freeTota);
        labelOfDesc.text = pInfo.detail;
        // No price, or a price of 0 or less, shows the free label; priceType 0 uses the gold
        // string and any other type the money string.
        if (pInfo.price == null || pInfo.price.price <= 0)
        {
            labelOfBtn.text = Localization.GetValue("ACT_COMMON_FREE");
        }
        else
        {
            if (pInfo.price.priceType == 0)
            {
                labelOfBtn.text = string.Format(Localization.GetValue("ACT_COMMON_COST_GOLD"), pInfo.price.price);
            }
            else
            {
                labelOfBtn.text = string.Format(Localization.GetValue("ACT_COMMON_COST_MONEY"), pInfo.price.price);
            }
        }

        // Items beyond the number of cards are ignored; cards beyond the item count keep their
        // previous item.
        for (int i = 0; i < pInfo.item.Count; ++i)
        {
            if (i < Cards.Length)
            {
                Cards[i].SetBagItem(pInfo.item[i]);
            }
        }
    }
    private void ResetDefault()
    {
        delegateUpdate = null;
        ResetCards();
        setWashBtn(true);
    }

    #region Card

    /// <summary>
    /// Collects the child cards on first access and subscribes HandleOnClickCard then; caching
    /// keeps the handler from being added twice.
    /// </summary>
    public DHActLuckCardItem[] Cards
    {
        get
        {
            if (m_Cards == null)
            {
                m_Cards = this.GetComponentsInChildren<DHActLuckCardItem>();
                for (int i = 0; i < m_Cards.Length; ++i)
                {
                    m_Cards[i].delegateOnClick += new Callback<DHActLuckCardItem>(HandleOnClickCard);
                }
            }
            return m_Cards;
        }
    }

    public DHActLuckCardItem GetCardById(int pId)
    {
        foreach (DHActLuckCardItem item in Cards)
        {
            if (item.IconId == pId)
            {
                return item;
            }
        }
        return null;
    }

    /// <summary>
    /// Names are set back by card type to fixed values 0 to 5, undoing name swaps from
    /// ExecuteResult, before the grid repositions. Clearing curClickCard allows the next click.
    /// </summary>
    private void ResetCards()
    {
        for (int i = 0; i < Cards.Length; ++i)
        {
            Cards[i].DefaultState();
            if (Cards[i].m_Type == DHActLuckCardItem.TYPE.egg)
            {
                Cards[i].gameObject.name = string.Empty + 0;
            }
            else if (Cards[i].m_Type == DHActLuckCardItem.TYPE.treasurebox)
            {
                Cards[i].gameObject.name = string.Empty + 1;
            }
            else if (Cards[i].m_Type == DHActLuckCardItem.TYPE.money)
            {
                Cards[i].gameObject.name = string.Empty + 2;
            }
            else if (Cards[i].m_Type == DHActLuckCardItem.TYPE.gold)
            {
                Cards[i].gameObject.name = string.Empty + 3;
            }
            else if (Cards[i].m_Type == DHActLuckCardItem.TYPE.scroll)
            {
                Cards[i].gameObject.name = string.Empty + 4;
            }
            else if (Cards[i].m_Type == DHActLuckCardItem.TYPE.equipment)
            {
                Cards[i].gameObject.name = string.Empty + 5;
            }
        }
        grid.Reposition();
        curClickCard = null;
    }

    #endregion

    #region Wash Card

    // 设置洗牌按钮可用状态
    private void setWashBtn(bool isActived)
    {
        btn_WashCard.SetActive(isActived);
    }

    private void OnWashCard()
    {
        Messenger.Broadcast("HideTipControl");

        if (DHBagUtils.OpenBagIsFullTip())
        {
            return;
        }
        Cmd.RspTurnoverCardInfo rspInfo = DHActivityCtrl.Self.GetPageData<Cmd.RspTurnoverCardInfo>(DHActivityCtrl.Self.CurrentActInfo);
        // The cost check is skipped when there is no cached data or no price; a tip that opens
        // aborts the wash.
        if (rspInfo != null && rspInfo.price != null
            && DHBagUtils.OpenGoldNotEnoughTip(rspInfo.price.price, rspInfo.price.priceType))
        {
            return;
        }

        // Cards return to their default state and are locked. The wash button and cost label stay
        // hidden until the round ends, while the Update loop takes over.
        ResetCards();
        for (int i = 0; i < Cards.Length; ++i)
        {
            Cards[i].LockCard();
        }

        setWashBtn(false);
        labelOfBtn.text = string.Empty;
        curClickCard = null;
        delegateUpdate = UpdateCheckingAllLock;
    }

    /// <summary>
    /// Does nothing until every card reports isLocked, then calls WashCard on all of them and moves
    /// on to the ready check.
    /// </summary>
    private void UpdateCheckingAllLock()
    {
        for (int i = 0; i < Cards.Length; ++i)
        {
            if (!Cards[i].isLocked)
            {
                return;
            }
        }
        for (int i = 0; i < Cards.Length; ++i)
        {
            Cards[i].WashCard();
        }
        delegateUpdate = UpdateCheckingAllReady;
    }

    /// <summary>
    /// Once every card is ready, colliders are enabled. delegateUpdate stays on this check, so it
    /// repeats each frame until ResetDefault or DelegateFinshedShowResult clears it.
    /// </summary>
    private void UpdateCheckingAllReady()
    {
        for (int i = 0; i < Cards.Length; ++i)
        {
            if (!Cards[i].isReady)
            {
                return;
            }
        }
        for (int i = 0; i < Cards.Length; ++i)
        {
            Cards[i].ActiveCollider(true);
        }
    }

    #endregion

    #region Delegate Handle

    /// <summary>
    /// Ends the round: stops the frame step, shows the wash button and resets every card's state.
    /// curClickCard is left set, so clicks stay ignored until a wash or reset clears it.
    /// </summary>
    private void DelegateFinshedShowResult()
    {
        delegateUpdate = null;
        setWashBtn(true);

        for (int i = 0; i < Cards.Length; ++i)
        {
            Cards[i].DefaultState();
        }
    }

    private void HandleOnClickCard(DHActLuckCardItem pCard)
    {

        // Only the first click of a round counts. All colliders are disabled after the request is
        // sent, and ExecuteResult later uses the stored card.
        if (curClickCard != null)
        {
            return;
        }
        DHUtils.OpenHalfWaitingWindow(string.Empty);
        DHMain.App.SendNetworkMsg(MsgNode.E_CMD.REQ_TURNOVER_CARD, 0);

        curClickCard = pCard;
        for (int i = 0; i < Cards.Length; ++i)
        {
            Cards[i].ActiveCollider(false);
        }
    }
    #endregion

}

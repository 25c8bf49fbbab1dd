/*
 * Drives a festival exchange page of the activity window. When the page is shown, it either asks
 * the server for festival data or, when cached data is valid, rebuilds the list. Refresh fills the
 * labels, destroys the previous rows and instantiates one DHActFestivalItem row per exchange entry
 * under the table, then lays them out a frame later. Rows call back into OnExchanged to send an
 * exchange request, and the static helpers count how many entries the player can currently afford.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Cmd;


public class DHActFestivalCtrl : IActPageCtrl
{
    public UILabel labelOfExchangeInfo;
    public GameObject templateItem;
    public UIDraggablePanel draggablePanelItems;
    public UITable tableItems;
    private List<GameObject> items = new List<GameObject>();


    /// <summary>
    /// On activation, RefreshUI runs only when DHActivityCtrl reports valid cached page data;
    /// otherwise a waiting window opens and a FESTIVAL_INFO request carries the activity id. On
    /// deactivation the rows are destroyed before the root is hidden.
    /// </summary>
    public override void OnActived(Cmd.RspActivityInfo.ActivityInfo pActInfo, bool isActived)
    {
        base.OnActived(pActInfo, isActived);
        if (isActived)
        {
            if (!DHActivityCtrl.Self.CheckIfPageDataValid(pActInfo))
            {
                DHUtils.OpenHalfWaitingWindow(string.Empty);
                Cmd.FestivalInfo req = new Cmd.FestivalInfo();
                req.activityId = pActInfo.activityId;
                DHMain.App.SendNetworkMsg(MsgNode.E_CMD.FESTIVAL_INFO, req);
            }
            else
            {
                RefreshUI(pActInfo);
            }
        }else{
			ClearItems();
            this.root.gameObject.SetActive(false);
        }
    }

    public override void RefreshUI(Cmd.RspActivityInfo.ActivityInfo pActInfo)
    {
        // Nothing is built while the activity container is missing or hidden, and this page's root
        // is left unchanged in that case.
        if (DHActivityCtrl.Self == null || !DHActivityCtrl.Self.root.gameObject.activeSelf)
        {
            return;
        }
        this.root.gameObject.SetActive(true);
        base.RefreshUI(pActInfo);

        Cmd.RspFestivalInfo pInfo = DHActivityCtrl.Self.GetPageData<Cmd.RspFestivalInfo>(pActInfo);
        Refresh(pInfo);
    }

    private void Refresh(Cmd.RspFestivalInfo pInfo)
    {
        labelOfTime.text = string.Format(Localization.GetValue("ACT_COMMON_TIME"), pInfo.timeShow);
        labelOfContent.text = pInfo.detail;
        labelOfExchangeInfo.text = pInfo.exchangeInfo;

        // Old rows are destroyed immediately, so when the table is repositioned it holds only the
        // rows created below.
        ClearItems();
        if (pInfo.infos != null)
        {
            for (int i = 0; i < pInfo.infos.Count; ++i)
            {
                items.Add(createItem(pInfo.infos[i], i));
            }
        }
        StartCoroutine(IEDelayResetTable());
		if (delegateRefreshNewFlag != null) {
			delegateRefreshNewFlag();
		}

    }

    /// <summary>
    /// Runs the table layout one frame after the rows are created, then resets the scroll panel to
    /// its start position.
    /// </summary>
    IEnumerator IEDelayResetTable()
    {
        yield return null;
        tableItems.Reposition();
        draggablePanelItems.ResetPosition();
    }

    private void ClearItems()
    {
        for (int i = 0; i < items.Count; ++i)
        {
            UnityEngine.GameObject.DestroyImmediate(items[i].gameObject);
        }
        items.Clear();
    }

    private GameObject createItem(Cmd.ActivityExchangeInfo pInfo, int index)
    {
        GameObject go = GameObject.Instantiate(templateItem) as GameObject;
        DHActFestivalItem item = go.GetComponent<DHActFestivalItem>();
        // Passing this controller lets the row call OnExchanged when its button is pressed.
        item.Init(pInfo, this);
        go.transform.parent = tableItems.transform;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        go.name = index + string.Empty;

        DHUtils.removeWidgetAt<UIPanel>(go);
        return go;
    }

    /// <summary>
    /// Called by a row with its exchange id. The tip is hidden first, and the request is sent only
    /// when the current activity has type 8540 and the bag-full tip did not open.
    /// </summary>
    public void OnExchanged(int exId)
    {
        Messenger.Broadcast("HideTipControl");

        if (DHActivityCtrl.Self.CurrentActInfo.activityType != 8540)
        {
            return;
        }
        if (DHBagUtils.OpenBagIsFullTip())
        {
            return;
        }

        DHUtils.OpenHalfWaitingWindow(string.Empty);
        Cmd.GetFestivalInfo req = new Cmd.GetFestivalInfo();
        req.activityId = DHActivityCtrl.Self.CurrentActInfo.activityId;
        req.exchangeId = exId;
        DHMain.App.SendNetworkMsg(MsgNode.E_CMD.GET_FESTIVAL_INFO, req);
    }

    // 累加每个兑换项当前可进行的次数
    public static int CalculateFestivalValidTimes(Cmd.RspFestivalInfo pInfo)
    {
        // Each entry adds 0 or 1, so the total is the number of entries the player can afford once
        // right now; a null response or list gives 0.
        int totalCount = 0;
        for (int i = 0; pInfo != null && pInfo.infos != null && i < pInfo.infos.Count; ++i)
        {
            totalCount += CalculateFestivalValidTimes(pInfo.infos[i]);
        }
        return totalCount;
    }

    // 根据当前拥有的物品判断能否进行一次兑换，能则返回1，否则返回0
    public static int CalculateFestivalValidTimes(Cmd.ActivityExchangeInfo pInfo)
    {
        // Starts at 1 and drops to 0 at the first needed item the player holds too few of; e.g.
        // need 5, own 3 gives 0. A null entry, or one with no needed items, yields 1.
        int validTimes = 1;
        for (int i = 0; pInfo != null && pInfo.needItems != null && i < pInfo.needItems.Count; ++i)
        {
            // 目前暂时只可能消耗一种类型和品级的物品，但为了以后兼容多种，所以没有直接计算等价次数
            long countOfPlayer = DHMain.playerFunction.CalculateItemsAmount(pInfo.needItems[i].part, pInfo.needItems[i].typeId, pInfo.needItems[i].quality);
            int needCount = pInfo.needItems[i].amount;
            if (countOfPlayer < needCount)
            {
                validTimes = 0;
                break;
            }
        }
        return validTimes;
    }
}

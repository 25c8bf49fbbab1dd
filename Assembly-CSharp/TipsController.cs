/*
 * Creates and stacks pop-up tip windows under this object: countdown text tips and item-reward
 * tips. Each is instantiated from a prefab, parented here, given a close callback, placed at a z
 * depth and then tracked in one of two lists. Text tips and item tips keep separate lists and
 * separate running minimum z values. The close callbacks remove a window from its list, and an
 * item-tip close also fires Finish. Awake publishes the instance through the static field, so
 * callers can reach it only after this object has awoken.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Cmd;

/// <summary>
/// 提示管理类，包括提示信息、倒计时、战斗信息
/// </summary>
public class TipsController : MonoBehaviour
{
    public GameObject prefabCountDownTips;
    public GameObject prefabBagItemTips;

    /// <summary>
    /// Set in Awake to the most recently awoken controller.
    /// </summary>
    public static TipsController controllerTips;

    public DHRewardedReviewPanel rewardReviewPanel;

    /// <summary>
    /// Invoked after every item tip closes (from CloseItemUI), never after a text tip closes.
    /// </summary>
    public System.Action Finish;

    /// <summary>
    /// Running minimum z for item tips; starts at 0 and is only ever lowered by the placement
    /// loops.
    /// </summary>
    private float itemMinZ;

    /// <summary>
    /// Running minimum z for text tips; starts at -40 and, like itemMinZ, only ever moves lower.
    /// </summary>
    private float tipsMinZ = -40f;

    void Awake()
    {
        controllerTips = this;
    }

    public List<GameObject> listTips = new List<GameObject>();

    /// <summary>
    /// second is passed straight to the countdown component. An empty stip (the default) picks the
    /// single-line Show overload; any other value picks the two-line one.
    /// </summary>
    public void ShowSimpleTip(int second, string ftip, string stip = "")
    {
        GameObject tipWindow = Instantiate(prefabCountDownTips) as GameObject;
        if (tipWindow != null)
        {
            tipWindow.transform.parent = transform;
            tipWindow.transform.localPosition = transform.localPosition;
            tipWindow.transform.localScale = transform.localScale;

            TipContentCountDown tips = tipWindow.GetComponent<TipContentCountDown>();
            tips.CloseUI = CloseTipsUI;
            if (stip == string.Empty)
            {
                tips.Show(ftip, second);
            }
            else
            {
                tips.Show(ftip, stip, second);
            }

            // Lowers tipsMinZ to the smallest z among open tips before placing the new one. With
            // an empty list the new tip sits at -40, and with one open tip at -40 the next one
            // also gets -40.
            foreach (GameObject go in listTips)
            {
                if(tipsMinZ > go.transform.localPosition.z)
                {
                    tipsMinZ = go.transform.localPosition.z;
                }
            }
            tips.transform.localPosition = new Vector3(0, 0, tipsMinZ);

            // Stays tracked until the tip's CloseUI callback hands its object to CloseTipsUI.
            listTips.Add(tips.gameObject);
        }
    }



    /// <summary>
    /// 输出战斗信息
    /// </summary>
    /// <param name="tip"></param>
    public void ShowSimpleTip(string tip)
    {
        // Defaults to a 10-second countdown in the single-line form.
        ShowSimpleTip(10, tip, string.Empty);
    }

    public void ShowSimpleTip(string ftip, string stip)
    {
        ShowSimpleTip(10, ftip, stip);
    }

    public List<GameObject> listItemTips = new List<GameObject>();

    /// <summary>
    /// 游戏获得道具信息
    /// </summary>
    /// <param name="items">道具信息</param>
    public void ShowBagItemTip(List<BagItem> items, string title, string content, string tip = "")
    {
        ShowBagItemTip(10, items, title, content, tip);
    }


    public void ShowBagItemTip(int second, List<BagItem> items, string title, string content, string tip = "")
    {
        ShowBagItemTip(second, items, null, title, content, tip);
    }

    /// <summary>
    /// callback goes only to the tip component. The first item tip is placed at z 0, because
    /// itemMinZ starts there.
    /// </summary>
    public void ShowBagItemTip(int second, List<BagItem> items, System.Action callback, string title, string content, string tip = "")
    {
        GameObject tipWindow = Instantiate(prefabBagItemTips) as GameObject;
        if (tipWindow != null)
        {
            tipWindow.transform.parent = transform;
            tipWindow.transform.localScale = transform.localScale;

            TipBagItemCountdown tips = tipWindow.GetComponent<TipBagItemCountdown>();
            tips.CloseUI = CloseItemUI;
            tips.Show(second, items, callback, title, content, tip);

            // Same minimum-z scan as for text tips, but over the item tips and itemMinZ.
            foreach (GameObject go in listItemTips)
            {
                if (itemMinZ > go.transform.localPosition.z)
                {
                    itemMinZ = go.transform.localPosition.z;
                }
            }
            tips.transform.localPosition = new Vector3(0, 0, itemMinZ);

            listItemTips.Add(tips.gameObject);
        }
    }

    public void ShowRankBagItemTip(List<BagItem> items, System.Action callback, string title, string content, int rank)
    {
        // Loads the prefab from Resources on every call. It shares listItemTips and CloseItemUI
        // with the countdown item tips, so closing it also fires Finish.
        GameObject tipWindow = Instantiate(Resources.Load("Prefabs/WorldBoss/TipBagItem")) as GameObject;
        if (tipWindow != null)
        {
            tipWindow.transform.parent = transform;
            tipWindow.transform.localScale = transform.localScale;

            TipBagItemPanel tips = tipWindow.GetComponent<TipBagItemPanel>();
            tips.CloseUI = CloseItemUI;
            tips.Show(items, callback, title, content, rank);

            foreach (GameObject go in listItemTips)
            {
                if (itemMinZ > go.transform.localPosition.z)
                {
                    itemMinZ = go.transform.localPosition.z;
                }
            }
            tips.transform.localPosition = new Vector3(0, 0, itemMinZ);

            listItemTips.Add(tips.gameObject);
        }
    }
    
    /// <summary>
    /// Matches ShowRankBagItemTip, except the panel is filled through ShowHeroBattle.
    /// </summary>
    public void ShowHeroBattleResultTip(List<BagItem> items, System.Action callback, string title, string content, int rank)
    {
        GameObject tipWindow = Instantiate(Resources.Load("Prefabs/WorldBoss/TipBagItem")) as GameObject;
        if (tipWindow != null)
        {
            tipWindow.transform.parent = transform;
            tipWindow.transform.localScale = transform.localScale;

            TipBagItemPanel tips = tipWindow.GetComponent<TipBagItemPanel>();
            tips.CloseUI = CloseItemUI;
            tips.ShowHeroBattle(items, callback, title, content, rank);

            foreach (GameObject go in listItemTips)
            {
                if (itemMinZ > go.transform.localPosition.z)
                {
                    itemMinZ = go.transform.localPosition.z;
                }
            }
            tips.transform.localPosition = new Vector3(0, 0, itemMinZ);

            listItemTips.Add(tips.gameObject);
        }
    }

     
    /// <summary>
    /// Registered as CloseUI on each text tip; removing the tip here keeps later z scans from
    /// seeing it.
    /// </summary>
    private void CloseTipsUI(GameObject go)
    {
        listTips.Remove(go);
        go = null;
    }

    private void CloseItemUI(GameObject go)
    {
        listItemTips.Remove(go);
        go = null;

        if (Finish != null)
        {
            Finish();
        }
    }
    /// <summary>
    /// 领取奖励的提示
    /// </summary>
    /// <param name="items"></param>
    public void ShowRewardWindow(List<BagItem> items)
    {
        // Shows the inspector-assigned panel with a localized title and description. It is added
        // to neither list, so Finish is not raised for it.
        rewardReviewPanel.Show(items, Localization.GetValue("RECEIVE_REWARD_SUCCESSFUL_TITLE"), Localization.GetValue("RECEIVE_REWARD_SUCCESSFUL_DESC"));
    }
}

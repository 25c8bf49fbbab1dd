/*
 * Builds one exchange row by instantiating slot, plus, equal and button children from templates,
 * laid out in a table as needs joined by plus flags, an equal flag, then targets. It keeps the
 * need-slot controllers to judge whether the player has enough. The button sends OnExchanged to
 * this object, which forwards the stored exchange id to the owning DHActFestivalCtrl only while
 * every need is met.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Cmd;

public class DHActFestivalItem : MonoBehaviour
{
    private DHActFestivalCtrl festivalCtrl;

    #region unity function

    void Start()
    {
    }
    #endregion

    #region Init UI

    public UITable table;
    public GameObject templatePlusFlag;
    public GameObject templateEqualFlag;
    public GameObject templateButton;
    public GameObject templateSlot;



    /// <summary>
    /// Names follow one running index across the children; e.g. two needs and one target give need
    /// 0, plus 1, need 2, equal 3, target 4 and button 5. A null entry returns before anything is
    /// built, leaving exchangeId at -1.
    /// </summary>
    public void Init(Cmd.ActivityExchangeInfo pInfo, DHActFestivalCtrl ctrl)
    {
        if (pInfo == null)
        {
            return;
        }
        festivalCtrl = ctrl;
        exchangeId = pInfo.exchangeId;

        int index = 0;
        // instance NeedItems
        if (pInfo.needItems != null)
        {
            for (int i = 0; i < pInfo.needItems.Count; ++i)
            {
                mNeedItemsCtrl.Add(createItem(pInfo.needItems[i], table.transform, index, true));
                ++index;

                if (i < pInfo.needItems.Count - 1)
                {
                    createPlusFlag(table.transform, index);
                    ++index;
                }
            }
        }
        
        // create EqualFlag
        createEqualFlag(table.transform, index);
        ++index;

        // instance TargetItems
        if (pInfo.targetItems != null)
        {
            for (int i = 0; i < pInfo.targetItems.Count; ++i)
            {
                createItem(pInfo.targetItems[i], table.transform, index, false);
                ++index;
            }
        }

        // Requests a layout pass on the table rather than repositioning at once.
        table.repositionNow = true;

        // create Button
        createAwardButton(transform, index);
        
        // Greying out only changes the button; OnExchanged re-checks the needs on every press.
        if(!checkNeedsEnough())
        {
             DHUtils.SetUIImageButtonUsable(button.gameObject,false);
        }

    }

    private void OnExchanged()
    {
        if (festivalCtrl != null && checkNeedsEnough())
        {
            festivalCtrl.OnExchanged(exchangeId);
        }
    }

    /// <summary>
    /// Reads the isEnough flag of each need slot. A row with no needed items counts as not enough,
    /// unlike the static count in DHActFestivalCtrl, which gives 1 for it.
    /// </summary>
    private bool checkNeedsEnough()
    {
        if (mNeedItemsCtrl.Count <= 0)
        {
            return false;
        }

        for (int i = 0; i < mNeedItemsCtrl.Count; ++i)
        {
            if (!mNeedItemsCtrl[i].isEnough)
            {
                return false;
            }
        }
        return true;
    }

    UIImageButton button;
    private GameObject createAwardButton(Transform par, int index)
    {
        GameObject go = GameObject.Instantiate(templateButton) as GameObject;
        UIButtonMessage btnMsg = go.GetComponent<UIButtonMessage>();
        // UIButtonMessage invokes the method by this name on this GameObject, so renaming the
        // private OnExchanged breaks the button.
        btnMsg.functionName = "OnExchanged";
        btnMsg.target = gameObject;

        button = go.GetComponent<UIImageButton>();

        // The button is parented to the row itself, not the table, so it keeps its fixed position
        // instead of joining the table layout.
        go.transform.parent = par;
        go.transform.localPosition = new Vector3(784.8135f, -55.49963f, 0);
        go.transform.localScale = Vector3.one;
        go.name = index + string.Empty;

        // Lets drags that start on the button scroll the surrounding draggable panel.
        go.AddComponent<UIDragPanelContents>();
        DHUtils.removeWidgetAt<UIPanel>(go);
        return go;
    }

    private GameObject createPlusFlag(Transform par, int index)
    {
        GameObject go = GameObject.Instantiate(templatePlusFlag) as GameObject;
        go.transform.parent = par;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = new Vector3(22, 22, 1);
        go.name = index + string.Empty;

        DHUtils.removeWidgetAt<UIPanel>(go);

        return go;
    }

    private GameObject createEqualFlag(Transform par, int index)
    {
        GameObject go = GameObject.Instantiate(templateEqualFlag) as GameObject;
        go.transform.parent = par;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = new Vector3(22, 22, 1);
        go.name = index + string.Empty;

        DHUtils.removeWidgetAt<UIPanel>(go);

        return go;
    }

    /// <summary>
    /// Init stores only the need slots returned here in mNeedItemsCtrl; target slots are created
    /// but not tracked.
    /// </summary>
    private DHActMineItem createItem(Cmd.BagItem pInfo, Transform par, int index, bool isNeed)
    {
        GameObject go = GameObject.Instantiate(templateSlot) as GameObject;
        DHActMineItem item = go.GetComponent<DHActMineItem>();
        item.setFestivalInfo(pInfo, isNeed);
        go.transform.parent = par;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        go.name = index + string.Empty;

        DHUtils.removeWidgetAt<UIPanel>(go);
        return item;
    }

    #endregion

    [HideInInspector]
    public int exchangeId = -1;
    private List<DHActMineItem> mNeedItemsCtrl = new List<DHActMineItem>();
}

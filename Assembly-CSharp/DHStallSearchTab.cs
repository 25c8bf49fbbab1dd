/*
 * A stall search category tab that tracks its checkbox state through a callback. On click it
 * clears the search items and resets the tab states, but only while the stall search window is
 * open.
 */
using UnityEngine;
using DHScripts;

public class DHStallSearchTab : MonoBehaviour
{
    public enum Type 
    {
        pid = 0,//职业
        part ,//部位
        lv ,//等级
        quality,//品质
        confim,
    }

    public Type mType;
    public UILabel label;
    public UICheckbox checkbox;
    private bool mChecked = false;

    void Start()
    {
        // onCheck is subscribed in Start, so mChecked follows the checkbox only from then on.
        checkbox.onStateChangeWithObj += onCheck;
    }

    void onCheck(GameObject go,bool isChecked)
    {
        if (isChecked)
        {
            mChecked = true;
        }
        else
        {
            mChecked = false;
        }
    }

    private void OnClick()
    {
        if(mChecked)//避免点击震动
        {
            // A click on a checked tab only clears mChecked and returns, so the next click goes on
            // to the reset.
            mChecked = false;
            return;
        }

        if(DHStallWindowController.Self.isOpenSearchWindow)
        {
            DHStallWindowController.Self.ClearSearchItems();
            DHStallWindowController.Self.ResetAllSearchTabState();
        }
    }
}

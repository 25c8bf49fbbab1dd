/*
 * Lets the player pick one entry from a chest's list of choices and sends that choice to the
 * server. ShowItemList builds one checkbox item per line of text. When checked, each item writes
 * its 1-based index into the shared static mCurrSelectedIndex. OnConfirm sends that index with the
 * chest's serial id and destroys the window.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class DHChestSelectItem : MonoBehaviour
{
    public UILabel mItemName = null;

    [HideInInspector]
    public int mIndex = 0;

    /// <summary>
    /// Only the item being checked writes here, so the static field holds the latest selection.
    /// </summary>
    void OnActivate(bool isActive)
    {
        if (isActive)
        {
            DHChestSelectWindow.mCurrSelectedIndex = mIndex;
        }
    }
}


public class DHChestSelectWindow : MonoBehaviour
{
    /// <summary>
    /// Static, so it is shared by all windows and outlives each one; the default of 1 matches the
    /// first item, which ShowItemList checks.
    /// </summary>
    [HideInInspector]
    public static int mCurrSelectedIndex = 1;

    [HideInInspector]
    private long mChestSerId = 0;

    public GameObject mConfirmBtn = null;
    public GameObject mCancelBtn = null;
    public GameObject mCloseBtn = null;

    public GameObject mCheckBoxRoot = null;

    private List<GameObject> mItemList = new List<GameObject>();

    void OnDisable()
    {
        DHUtils.DestroyGameObjects(mItemList);
    }

    // Use this for initialization
    void Awake()
    {
        DHUtils.SetUIButtonMessageCB(gameObject, mConfirmBtn, "OnConfirm");
        DHUtils.SetUIButtonMessageCB(gameObject, mCancelBtn, "OnCancel");
        DHUtils.SetUIButtonMessageCB(gameObject, mCloseBtn, "OnCancel");

        DHUtils.SetButtonSoundName(mCancelBtn, "click2");
        DHUtils.SetButtonSoundName(mCloseBtn, "click2");
        DHUtils.SetButtonSoundName(mConfirmBtn, "click1");
    }

    public void ShowItemList(string data, long chestSerId)
    {
        mChestSerId = chestSerId;

        if (!String.IsNullOrEmpty(data))
        {
            string[] splitString = data.Split(new string[] { "\n" }, System.StringSplitOptions.RemoveEmptyEntries);
            if (splitString.Length > 1)
            {
                for (int i = 1; i < splitString.Length; i++)    //start from 1
                {
                    GameObject itemNode = (GameObject)Instantiate(Resources.Load("Prefabs/Chest/ChestItem"));
                    itemNode.transform.parent = mCheckBoxRoot.transform;
                    itemNode.transform.localScale = Vector3.one;
                    // Three items per row: (i - 1) % 3 picks the column and (i - 1) / 3 the row.
                    // For example, i = 5 gives x = -300 + 240 = -60 and y = 120 - 80 = 40.
                    itemNode.transform.localPosition = new Vector3(-300 + 240 * ((i - 1) % 3), 120 - 80 * ((i - 1) / 3), -10);
                    itemNode.name = "item" + i;
                    DHChestSelectItem selectItem = itemNode.GetComponent<DHChestSelectItem>();
                    selectItem.mItemName.text = splitString[i];
                    selectItem.mIndex = i;
                    UICheckbox checkBox = itemNode.GetComponent<UICheckbox>();
                    checkBox.radioButtonRoot = mCheckBoxRoot.transform;
                    if (i == 1)                    //first is checked
                    {
                        checkBox.isChecked = true;
                    }
                }
            }
        }
        else
        {
            Debug.LogError("data is null!!!");
        }
    }

    void OnConfirm()
    {
        Destroy(this.gameObject);

        //back to server
        DHBagNetworkUtils.OpenTreasureBox(mChestSerId, mCurrSelectedIndex);
    }

    void OnCancel()
    {
        Destroy(this.gameObject);
    }
}

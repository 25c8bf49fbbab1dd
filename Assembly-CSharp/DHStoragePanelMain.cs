/*
 * Wires the storage panel's identify-all and sort buttons, and shows or hides the sort and select
 * buttons depending on the window type. Identify-all first checks for unidentified items and then
 * either asks for confirmation or shows a no-item popup. Confirming opens a waiting window, sends
 * the request and closes the query window. Sort hides the item tip through the messenger and sends
 * a sort request.
 */
using UnityEngine;

public class DHStoragePanelMain : MonoBehaviour {
    public GameObject equipisIdentifyBtn;
    public GameObject equipisTidyBtn;
    public GameObject equipisSelectBtn;
    
    public DHOtherPanelControl.WindowType mWindowType;
    private HallWindowMain m_hallWindowCs = null;
    private GameObject m_queryWindow = null;

	/// <summary>
	/// A button without a UIButtonMessage is left unwired and raises no error.
	/// </summary>
	void SetButtonMsgCB(GameObject btnObj, string CallbackName)
	{
		UIButtonMessage idcb = btnObj.GetComponent<UIButtonMessage>();
		if(idcb != null)
		{
			idcb.target = gameObject;
			idcb.functionName = CallbackName;
		}
	}

    void Start () {
		SetButtonMsgCB(equipisIdentifyBtn, "IdentifyAllItemsInStorage");
		SetButtonMsgCB(equipisTidyBtn, "StorageSort");
        DHUtils.SetButtonSoundName(equipisIdentifyBtn, "click1");
        DHUtils.SetButtonSoundName(equipisTidyBtn, "cleanup");
        
        GameObject SceneObj = GameObject.Find("scene");
        if (SceneObj != null)
        {
            m_hallWindowCs = SceneObj.GetComponent<HallWindowMain>();
        }

        // Character hides both sort and select, bag shows only sort, improve shows only select;
        // any other type leaves both as they are.
        switch (mWindowType)
        {
            case DHOtherPanelControl.WindowType.character:              
                if (equipisTidyBtn != null)
                {
                    equipisTidyBtn.SetActive(false);
                }
                if (equipisSelectBtn != null)
                {
                    equipisSelectBtn.SetActive(false);
                }
                break;
            case DHOtherPanelControl.WindowType.bag:               
                if (equipisTidyBtn != null)
                {
                    equipisTidyBtn.SetActive(true);
                }
                if (equipisSelectBtn != null)
                {
                    equipisSelectBtn.SetActive(false);
                }
                break;
            case DHOtherPanelControl.WindowType.improve:
                if (equipisTidyBtn != null)
                {
                    equipisTidyBtn.SetActive(false);
                }
                if (equipisSelectBtn != null)
                {
                    equipisSelectBtn.SetActive(true);
                }
                break;
            default:
                break;
        }
    }

	// Update is called once per frame
	void Update () {
	
	}

    public bool SwapStorageAndBagItem(int storage_index, int bag_index)
    { 
        return false;
    }

    //鉴定仓库中所有装备和宝石
    void IdentifyAllItemsInStorage()
    {
        //判断是否有可以鉴定的物品
        if (DHUIStoragePanel.IsExistUnidentifyItem())
        {
            // When confirmed, the query window calls IdentifyAllInStorageReq on this object by
            // name.
            DHUtils.OpenQueryWindow(this.gameObject, "IdentifyAllInStorageReq", Localization.instance.Get("TIP"), Localization.instance.Get("IDENTIFY_TIP_IDENTIFY_ALL"), false);
        }
        else//没有可鉴定物品给出提示：没有可鉴定装备
        {
            DHUtils.OpenPopupWindow(Localization.instance.Get("IDENTIFY_TIP_NO_ITEM"));
        }
    }

    void IdentifyAllInStorageReq()
    {
        //打开半黑waiting
        DHUtils.OpenHalfWaitingWindow(null);
        // The waiting window opens before the request is sent; 2 is the same argument StorageSort
        // passes.
        DHBagNetworkUtils.IdentifyAllItems(2);
        CloseQueryWindow();
    }

    void CloseQueryWindow()
    {
        DHUtils.CloseQueryWindow();
    }


    void StorageSort()
    {
		// Any open item tip is hidden before sorting, because DHTipsControl listens for this
		// message.
		Messenger.Broadcast ("HideTipControl");
        DHBagNetworkUtils.StorageBagSort(2);
    }

}

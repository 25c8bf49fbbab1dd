/*
 * Store list entry whose buy button, wired in Awake, sends the server a buy request for the slot's
 * item.
 */
using UnityEngine;

public class DHStoreItem : MonoBehaviour {
    public DHUIStoreSlot mStoreSlotCS;
    public UILabel mMainLabel;
    public UILabel mSlaveLabel;
    public GameObject mBuyBtnObj;

	// Use this for initialization
	void Awake () {
        DHUtils.SetUIButtonMessageCB(this.gameObject, mBuyBtnObj, "Buy");
    }

    void Start()
    {
    }
	
	// Update is called once per frame
	void Update () {
	
	}
    void Buy()
    {
        // The NPC id comes from the first DHUIStoreClass under this object's root, and the amount
        // is the slot item's own amount, so the whole listed stack is requested.
        DHUIStoreClass storeClassContent = gameObject.transform.root.GetComponentInChildren<DHUIStoreClass>();
        Cmd.HallBuy buyReq = new Cmd.HallBuy();
        buyReq.item_id = mStoreSlotCS.Item.m_bagItem.ser_id;
        buyReq.npc_id = storeClassContent.mNpcCid;
        buyReq.amount = mStoreSlotCS.Item.m_bagItem.amount;
		DHMain.App.SendNetworkMsg<Cmd.HallBuy>(MsgNode.E_CMD.PLAYER_BUY, buyReq);
    }
}

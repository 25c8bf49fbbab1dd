/*
 * A row widget reused by the arena ranking list, the battle log and the honor-box exchange list.
 * setInfo and setEXInfo fill it for each use. The rank overload stores the shown character in cs
 * for OnPK and OnIcon; the log overload does the same when it has a character. setEXInfo stores
 * the item and cost that OnExchange sends. m_DataIndex records which data entry the row currently
 * shows and is returned through IDynamicDraggableItem. OnExchange records the row in currentEXBox,
 * and SetBoxState passes a returned state back to the arena window.
 */
using Cmd;
using System;
using UnityEngine;
public class DHJJCPKItemCtrl : MonoBehaviour,IDynamicDraggableItem
{
    /// <summary>
    /// Set by OnExchange to the row that sent the most recent exchange request.
    /// </summary>
    public static DHJJCPKItemCtrl currentEXBox = null;
	public Type m_type;
	public Transform root;
	public UISprite icon;
	public UILabel labelOfPlayerName;
	public UILabel labelOfPlayerLv;
	public UILabel labelOfPlayerVip;
	public UILabel labelOfRank;
	public UILabel labelOfContent;
	public UILabel labelOfResult;
	public GameObject btnOfPk;
	public UILabel labelOfBtn;
	public DHUIBagSlot slot;
	
	/// <summary>
	/// The rank passed to setInfo. A row filled with no character reports 999999999.
	/// </summary>
	public int Bill
	{
		get
		{
			return this.bill;
		}
	}

    /// <summary>
    /// A null character hides the icon, labels and button. Otherwise the row shows the character;
    /// the player's own row, matched by cid, gets a disabled challenge button and collider and the
    /// player label colour.
    /// </summary>
    public void setInfo(Cmd.CharacterShow pCs, int pBill, int pDataIndex)
    {
		m_DataIndex = pDataIndex;
		
        if (pCs == null)
        {
            this.icon.gameObject.SetActive(false);
            this.labelOfPlayerName.enabled = false;
            this.labelOfPlayerLv.enabled = false;
			this.labelOfPlayerVip.enabled = false; 
            this.labelOfRank.enabled = false;
            this.btnOfPk.SetActive(false);
            this.bill = 999999999;
        }
        else
        {
            this.icon.gameObject.SetActive(true);
            this.labelOfPlayerName.enabled = true;
            this.labelOfPlayerLv.enabled = true;
			this.labelOfPlayerVip.enabled = true;
            this.labelOfRank.enabled = true;
            this.btnOfPk.SetActive(true);
            this.icon.spriteName = DHUtils.getIconNameByPID(pCs.pid, 0);
            this.icon.MakePixelPerfect();
            this.labelOfPlayerName.text = pCs.name;
            this.labelOfPlayerLv.text = "Lv." + pCs.p_lv;
            this.labelOfRank.text = string.Format(Localization.GetValue("JJC_PK_RANK_LABEL"), pBill);
			
			// A vip_lv of 3 shows "VIP3"; zero or below leaves the label empty.
			this.labelOfPlayerVip.text = (pCs.vip_lv>0) ? "VIP" + pCs.vip_lv : string.Empty; //新增VIP等级逻辑显示
			this.bill = pBill;

            if (pCs.cid != DHMain.playerFunction.cid)
            {
                DHUtils.SetUIImageButtonUsable(btnOfPk, true);
                btnOfPk.collider.enabled = true;
                labelOfPlayerName.color = DHUtils.mStaStdAttrAffixColor;
                labelOfPlayerLv.color = DHUtils.mStaStdAttrAffixColor;
                labelOfRank.color = DHUtils.mStaStdAttrAffixColor;
            }
            else
            {
                DHUtils.SetUIImageButtonUsable(btnOfPk, false);
                btnOfPk.collider.enabled = false;
                labelOfPlayerName.color = DHUtils.PlayerLabelColor;
                labelOfPlayerLv.color = DHUtils.PlayerLabelColor;
                labelOfRank.color = DHUtils.PlayerLabelColor;
            }
            
			
            this.cs = pCs;
        }
		
		// Added only once per row, so a reused row keeps its first UIDragPanelContents, which lets
		// drags on the icon scroll the list.
		if (iconDragContent == null)
		{
			iconDragContent = icon.gameObject.AddComponent<UIDragPanelContents>();
		}
    }
	
	/// <summary>
	/// state 0 shows the exchange label with the button disabled, 1 with it enabled, -1 shows the
	/// second label disabled; other values change no label.
	/// </summary>
	public void setEXInfo(BagItem pItem, int costHonor, int state)  //show
    {
        // m_item and m_costHonor are stored only for a non-null item; OnExchange reads them.
        if (pItem != null)
        {
			this.m_item = pItem;
			this.m_costHonor = costHonor;
			this.slot.gameObject.SetActive(true);
			this.labelOfContent.enabled = true;
			this.btnOfPk.SetActive(true);
			
            this.slot.CreateIconSetEx(new BagItemEx(pItem), false);
			// The exchange text is filled with the item's name and its honor cost.
			this.labelOfContent.text = string.Format(Localization.GetValue("JJC_EXCHANGE_LABEL"), pItem.name,costHonor);
            if (state == 0)
            {
                this.labelOfBtn.text = Localization.GetValue("JJC_EXCHANGE_BTN_LABEL_0");
                DHUtils.SetUIImageButtonUsable(btnOfPk, false);
            }
            else if (state == 1)
            {
                this.labelOfBtn.text = Localization.GetValue("JJC_EXCHANGE_BTN_LABEL_0");
                DHUtils.SetUIImageButtonUsable(btnOfPk, true);
            }
            else if (state == -1)
            {
                this.labelOfBtn.text = Localization.GetValue("JJC_EXCHANGE_BTN_LABEL_2");
                DHUtils.SetUIImageButtonUsable(btnOfPk, false);
            }
        }
        else
        {
            this.slot.gameObject.SetActive(false);
            this.labelOfContent.enabled = false;
            this.btnOfPk.SetActive(false);
        }
    }

    /// <summary>
    /// isKill decides how challengeResult is read. When it is true, 1 selects the success text and
    /// anything else selects the failure text with the character's name. When it is false, -1
    /// selects the first text and anything else the second. A billing change of 1 or -1 adds the
    /// rank-up or rank-down content with challengeThenBilling. For example, isKill true, result 1,
    /// change -1 and billing 12 give the WIN_UP result with DOWN3 content formatted with 12.
    /// </summary>
    public void setInfo(Boolean isKill, RspPkArenaLog.ArenaLog pInfo, int pDataIndex)
    {
		m_DataIndex = pDataIndex;
		
        if (pInfo != null && pInfo.characterShow != null)
        {
            this.icon.gameObject.SetActive(true);
            this.labelOfContent.enabled = true; 
            this.btnOfPk.SetActive(true);
            this.labelOfPlayerLv.enabled = true;
            this.labelOfPlayerName.enabled = true;
			this.labelOfPlayerVip.enabled = true;
            this.labelOfResult.enabled = true;
            this.icon.spriteName = DHUtils.getIconNameByPID(pInfo.characterShow.pid, 0);
            this.icon.MakePixelPerfect();
            this.labelOfPlayerLv.text = "Lv." + pInfo.characterShow.p_lv;                        
            this.labelOfPlayerName.text = pInfo.characterShow.name;

            this.labelOfPlayerVip.text = (pInfo.characterShow.vip_lv>0) ? "VIP" + pInfo.characterShow.vip_lv : string.Empty;
            
            if (isKill)
            {
                if (pInfo.challengeResult == 1)
                {
                    string result = Localization.GetValue("JJC_LOG_KILL_RESULT_WIN_UP"); //挑战成功。目标排名上升到了第n名

                    string content = string.Empty;
                    if (pInfo.challengeBillingChange ==  1)
                    {
                        content = string.Format(Localization.GetValue("JJC_LOG_BILLING_UP3"), pInfo.challengeThenBilling);
                    }
                    else if (pInfo.challengeBillingChange == -1)
                    {
                        content = string.Format(Localization.GetValue("JJC_LOG_BILLING_DOWN3"), pInfo.challengeThenBilling);
                    }
                    else
                    {
                        content = string.Empty;
                    }

                    this.labelOfResult.text = result;
                    this.labelOfContent.text = content;
                    

                }
                else
                {
					string result = string.Format(Localization.GetValue("JJC_LOG_KILL_RESULT_FAIL"),pInfo.characterShow .name) ;   //挑战失败。玩家名字排名仍保持第n名
                    string content = string.Empty;

                    
                    this.labelOfResult.text = result;
                    this.labelOfContent.text = content;
                    
                }
                // Result text starts at x = 15 in this branch and at x = 40 in the other; y and z
                // are kept.
                this.labelOfResult.transform.localPosition = new Vector3(15, this.labelOfResult.transform.localPosition.y,this.labelOfResult.transform.localPosition.z);
            }
            else
            {
                if (pInfo.challengeResult == -1)
                {
                    string result = Localization.GetValue("JJC_LOG_KILL_RESULT_WIN_UP2"); //挑战失败。目标排名上升到了第n名

                    string content =  string.Empty;

                    if (pInfo.challengeBillingChange ==  1)
                    {
                        content = string.Format(Localization.GetValue("JJC_LOG_BILLING_UP3"), pInfo.challengeThenBilling);
                    }
                    else if (pInfo.challengeBillingChange == -1)
                    {
                        content = string.Format(Localization.GetValue("JJC_LOG_BILLING_DOWN3"), pInfo.challengeThenBilling);
                    }
                    else
                    {
                        content = string.Empty;
                    }

					this.labelOfResult.text = result;
                    this.labelOfContent.text = content;
                    

                }
                else
                {
                    string result = Localization.GetValue("JJC_LOG_KILL_RESULT_FAIL2");    //挑战成功。目标排名不变
                    string content = string.Empty;
					this.labelOfResult.text = result;
                    this.labelOfContent.text = content;
                }
                this.labelOfResult.transform.localPosition = new Vector3(40, this.labelOfResult.transform.localPosition.y, this.labelOfResult.transform.localPosition.z);
            }
            this.cs = pInfo.characterShow;
        }
        else
        {
            this.icon.gameObject.SetActive(false);
            this.labelOfContent.enabled = false;
            this.btnOfPk.SetActive(false);
            this.labelOfPlayerLv.enabled = false;
            this.labelOfPlayerName.enabled = false;
			this.labelOfPlayerVip.enabled = false;
            this.labelOfResult.enabled = false;
        }
		
		if (iconDragContent == null)
		{
			iconDragContent = icon.gameObject.AddComponent<UIDragPanelContents>();
		}
    }
    /// <summary>
    /// Does nothing until a character has been shown and checkIfOpenPk passes. It then asks the
    /// arena window to prepare a challenge against that character's cid.
    /// </summary>
    private void OnPK()
    {
        if (this.cs != null)
        {
            if(!DHTaskManager.checkIfOpenPk())
            {
                return;
            }
            DHJJCWindowCtrl.Self.ReadyPKWithCid(this.cs.cid);
            DHJJCWindowCtrl.Self.NeedtoOpenJJCWhenInTown = true;

        }
    }

    private void OnIcon()
    {
        if (this.cs != null)
        {
            // Tapping the player's own icon does nothing.
            if (this.cs.cid != DHMain.playerFunction.cid)
            {
                DHSocialWindowController.instance.OpenOtherSocialSelection(this.cs);
            }
        }
    }
	
	private void OnExchange()
	{
		// A full bag stops the exchange before any request is sent.
		if (DHMain.playerFunction.BagIsFull())
        {
            DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("226"));
            return;
        }
		
		if (this.m_item != null)
		{
			// The request carries only the honor cost. A waiting window stays open, and this row
			// is remembered in currentEXBox.
			ExchangeHonorTreasureBox exchangeHonorTreasureBox =new ExchangeHonorTreasureBox();
			exchangeHonorTreasureBox.costHonor = m_costHonor;
			DHMain.App.SendNetworkMsg<ExchangeHonorTreasureBox>((MsgNode.E_CMD)8082, exchangeHonorTreasureBox);
            DHUtils.OpenHalfWaitingWindow(string.Empty);
			currentEXBox = this;
		}
		else
		{
			
		}
	}

    public void SetBoxState(int index)
    {
        // Only -1 has an effect: the arena window marks the box with this row's cost as state -1
        // and rebuilds the box list.
        if (index == -1)
        {
            DHJJCWindowCtrl.Self.SetEXBoxStateWith(this.m_costHonor, -1);
            DHJJCWindowCtrl.Self.RefreshHonourTBoxList();
        }
    }
	
	//实现接口函数
	public enum Type
	{
		PKList = 0,
		PKRecord = 1,
        EXCHANGE = 2
	}

	/// <summary>
	/// The data entry this row shows; setInfo stores it and IGetDataIndex returns it.
	/// </summary>
	int m_DataIndex;
	UIDragPanelContents iconDragContent;
    public int bill;
    private BagItem m_item;
    private int m_costHonor;
	Cmd.CharacterShow cs;

	public int IGetDataIndex()
	{
		return m_DataIndex;
	}
	
	public Transform IGetTran()
	{
		return this.transform;
	}
	
	public GameObject IGetGameObject()
	{
		return this.gameObject;
	}
}

/*
 * Runs the synthesis window with an equipment tab and a gem tab. It publishes itself through a
 * static Self, so the static entry points reach the live instance and do nothing when none exists.
 * Awake caches the slot and panel components that most methods dereference, and Start binds the
 * four buttons to method names. Requests go out through helper utilities. The network handler
 * consumes preview and result replies, fills price texts, plays animations and prompts, and
 * recomputes button usability after each change.
 */
using UnityEngine;
using Cmd;
using DHScripts;

public class DHSynthesisWindow : MonoBehaviour
{
	public GameObject mEquipmentPanel;
	public GameObject mGemPanel;
	
	public UICheckbox mEqPanelCBCS;
	public UICheckbox mGemPanelCBCS;
	
	public GameObject mGemSlotItemObj;		
	
	public GameObject mSynthesisGemBtnObj;
	public GameObject mNormalSynthesisEqBtnObj;
	public GameObject mSuperSynthesisEqBtnObj;
	public GameObject mViewRuleBtn;
	
	private DHSynthesisGemSlotItem mGemSlotItemCS;
	private DHSynthesisEquipmentPanel mEquipmentPanelCS;
	
	// 宝石价格
	private int mSysthesisGemPrice;
	/// <summary>
	/// Price and price type from the last gem preview reply; SynthesisGem checks affordability
	/// against them, and both are 0 before any preview arrives.
	/// </summary>
	private int mSysthesisGemPriceType;
	
	/// <summary>
	/// Static, so the chosen tab outlives window instances. AddSynthesisItem routes dropped items
	/// by it, and the swap-reply case acts only on the gem tab.
	/// </summary>
	public static DHSynthesisCheckBox.Type eSynthesisType;
	
	/// <summary>
	/// Set in Awake and cleared in OnDestroy; the static helpers test it for null before use.
	/// </summary>
	private static DHSynthesisWindow mSelf = null;
    public static DHSynthesisWindow Self {
        get {
            return mSelf;
        }
    }
	
	public DHSynthesisGemSlotItem GemSlotItemCS {
		get {
			return mGemSlotItemCS;
		}
	}
	
	public DHSynthesisEquipmentPanel EquipmentPanelCS {
		get {
			return mEquipmentPanelCS;
		}
	}
	
	[HideInInspector]
	public static void ResetGemSlot()
	{
		if(mSelf != null)
		{
			mSelf.mGemSlotItemCS.Reset();
		}
	}
	
	void OnEnable()
    {
       Messenger.AddListener<MsgNode>("Network", NetworkMsgProc);
		Messenger.AddListener("UpdateSynthesisEqButtonStatus", UpdateSynthesisEqButtonStatus);
		Messenger.AddListener("UpdateSynthesisGemButtonStatus", UpdateSynthesisGemButtonStatus);
		
		// Clearing texts and recomputing both button states on each enable keeps values from a
		// previous opening from showing.
		DHSynthesisGemPanel.ClearTextsEx();
		UpdateSynthesisEqButtonStatus();
		UpdateSynthesisGemButtonStatus();
		Messenger.AddListener("ClearImprAllTexts", ClearSynthesisGemAllTexts);
    }
	
	void OnDisable()
	{
		Messenger.RemoveListener<MsgNode>("Network", NetworkMsgProc);
		Messenger.RemoveListener("UpdateSynthesisEqButtonStatus", UpdateSynthesisEqButtonStatus);
		Messenger.RemoveListener("UpdateSynthesisGemButtonStatus", UpdateSynthesisGemButtonStatus);
		Messenger.RemoveListener("ClearImprAllTexts", ClearSynthesisGemAllTexts);
		// Resetting here means a reopened window starts with an empty gem slot.
		if(mGemSlotItemCS != null)
		{
			mGemSlotItemCS.Reset();
		}
	}
	
    void Awake()
    {
		mSelf = this;
		
		// These must be cached in Awake because OnEnable, which follows it, already calls the
		// button updaters that dereference them.
		mGemSlotItemCS = mGemSlotItemObj.GetComponent<DHSynthesisGemSlotItem>();
		mEquipmentPanelCS = mEquipmentPanel.GetComponent<DHSynthesisEquipmentPanel>();
	}
	
    void Start()
    {		
		// The strings name private methods of this class, so renaming any of those methods must be
		// matched here.
		DHUtils.SetUIButtonMessageCB(gameObject, mSynthesisGemBtnObj, "SynthesisGem");
		DHUtils.SetUIButtonMessageCB(gameObject, mNormalSynthesisEqBtnObj, "NormalSynthesisEq");
		DHUtils.SetUIButtonMessageCB(gameObject, mSuperSynthesisEqBtnObj, "SuperSynthesisEq");
		DHUtils.SetUIButtonMessageCB(gameObject, mViewRuleBtn, "ViewRule");
		
		DHUtils.SetButtonSoundName(mSynthesisGemBtnObj, "click1");
		DHUtils.SetButtonSoundName(mNormalSynthesisEqBtnObj, "click1");
		DHUtils.SetButtonSoundName(mSuperSynthesisEqBtnObj, "click1");
		DHUtils.SetButtonSoundName(mViewRuleBtn, "click1");
    }
	
	void OnDestroy() 
	{
		mSelf = null;
	}
	
	private void ClearSynthesisGemAllTexts()
	{
		DHSynthesisGemPanel.ClearTextsEx();
	}
	
	//返回Equipment panel 里合成物品的个数
	public int GetExistItemAmount(){
		return mEquipmentPanelCS.GetExistItemAmount();
	}
	public static void ActivePanel(DHSynthesisCheckBox.Type type, bool active)
	{
		// Only activation calls act; active false, or no live window, changes nothing, including
		// eSynthesisType.
		if(mSelf != null && active)
		{
			eSynthesisType = type;
			
			switch(type)
			{
			case DHSynthesisCheckBox.Type.E_TYPE_EQ:
				mSelf.mEquipmentPanel.SetActive(true);
				mSelf.mGemPanel.SetActive(false);
			
				DHTutorialTipsManager.exit();
			
				break;
			case DHSynthesisCheckBox.Type.E_TYPE_GEM:
				mSelf.mEquipmentPanel.SetActive(false);
				mSelf.mGemPanel.SetActive(true);
				mSelf.UpdateSynthesisGemButtonStatus();
				
				DHTutorialTipsManager.intoWindow(DHTutorialTipsManager.TType.GemSynthesis);
				break;
			}
		}
	}
	
	private void SynthesisGem()
	{
		if(mGemSlotItemCS.IsEmpty())
		{
			DHUtils.OpenPopupWindow(Localization.instance.Get("SYNTHESIS_TIP_PUT_GEM"));
			return;
		}
		
		// Four gems is the minimum, matching the threshold UpdateSynthesisGemButtonStatus uses for
		// the button.
		if(mGemSlotItemCS.mAmount >= 4)
		{
			// The request is sent only if neither check opens a not-enough tip: first the preview
			// price in its type, then the needed stones with type 2.
			if(!DHBagUtils.OpenGoldNotEnoughTip(mSysthesisGemPrice, mSysthesisGemPriceType)&&!DHBagUtils.OpenGoldNotEnoughTip(DHSynthesisGemPanel.mNeededStone, 2))
			{
				DHBagNetworkUtils.SynthesisGem(mGemSlotItemCS.Item.m_bagItem.ser_id);
				// The waiting window is closed by the gem result reply in NetworkMsgProc.
				DHUtils.OpenHalfWaitingWindow(Localization.instance.Get("COMMON_WAITING"));
			}
		}
		else
		{
			DHUtils.OpenPopupWindow(Localization.instance.Get("SYNTHESIS_TIP_GEM_AMOUNT_NOT_ENOUGH"));
		}
	}
	
	private void UpdateSynthesisEqButtonStatus()
	{
		if(!mEquipmentPanelCS.CanSynthesis())
		{
			DHUtils.SetUIImageButtonUsable(mNormalSynthesisEqBtnObj, false);
			DHUtils.SetUIImageButtonUsable(mSuperSynthesisEqBtnObj, false);
		}
		else
		{
			DHUtils.SetUIImageButtonUsable(mNormalSynthesisEqBtnObj, true);
			DHUtils.SetUIImageButtonUsable(mSuperSynthesisEqBtnObj, true);
		}
	}
	
	private void UpdateSynthesisGemButtonStatus()
	{
		if(mGemSlotItemCS.GetItemAmount() < 4)
			DHUtils.SetUIImageButtonUsable(mSynthesisGemBtnObj, false);
		else
			DHUtils.SetUIImageButtonUsable(mSynthesisGemBtnObj, true);
	}
	
	private void NormalSynthesisEq()
	{
		// Normal and super synthesis differ only in passing 1 or 2 to the panel's Synthesis.
		if(mEquipmentPanelCS.Synthesis(1))
		{
		}
	}
	
	private void SuperSynthesisEq()
	{
		if(mEquipmentPanelCS.Synthesis(2))
		{
		}
	}
	
	/// <summary>
	/// When synthesis is possible, a price preview is requested. Otherwise the picture and texts
	/// are wiped so stale numbers vanish. Either way, the buttons are re-evaluated.
	/// </summary>
	private void PreSynthesisEq()
	{
		if(mEquipmentPanelCS.CanSynthesis())
		{
			DHBagNetworkUtils.PreSynthesisEq(mEquipmentPanelCS.GetSerIdArr()); 
		}
		else
		{
			mEquipmentPanelCS.ClearPic();
			mEquipmentPanelCS.SetTexts(0,0.0f, 0, 0.0f,0);
		}
		
		UpdateSynthesisEqButtonStatus();
	}
	
	public static void PreSynthesisEqEx()
	{
		if(mSelf != null)
		{
			mSelf.PreSynthesisEq();
		}
	}
	
	private void AddSynthesisItem(DHUIItemSlot slot) 
	{
		// Items go to the equipment panel on the equipment tab or replace the slotted gem on the
		// gem tab.
		switch(eSynthesisType)
		{
		case DHSynthesisCheckBox.Type.E_TYPE_EQ:
			if(mEquipmentPanelCS.AddItem(slot))
			{
				
			}
			break;
		case DHSynthesisCheckBox.Type.E_TYPE_GEM:
			mGemSlotItemCS.Replace(slot);
			break;
		}
	}
	
	public bool CheckIfCanSynthesis()
	{
		// Requires at least two items and an existing plan; with one item the result is false
		// regardless of the plan.
		if(mEquipmentPanelCS.GetExistItemAmount() < 2 || !mEquipmentPanelCS.PlanIsExist())
		{
			return false;
		}
		return true;
	}
	
	public static void PreSynthesis(DHUIItemSlot slot) 
	{
		if(mSelf != null)
		{
			mSelf.AddSynthesisItem(slot);
		}
	}
	
	private void ViewRule() 
	{
		Messenger.Broadcast<DHSSHelpDescPanel.Type>("OpenHelpDescPanel", DHSSHelpDescPanel.Type.E_TYPE_EQUIPMENT);
	}
	
	private void NetworkMsgProc(MsgNode node)
    {
		MsgNode.E_CMD eMsgId = (MsgNode.E_CMD)node.msgType;
		
		switch(eMsgId)
		{
		case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_PRE_SYNTHESIS_EQ_5550:
			{
				DHUtils.CloseHalfWaitingWindow();
				
				Cmd.HallRspForPreSynthesisEq message = new Cmd.HallRspForPreSynthesisEq();
				DHAppManager.ProtoBufDeserialize<Cmd.HallRspForPreSynthesisEq>(message, node.msg);
				
				UpdateSynthesisEqButtonStatus();
				
				mEquipmentPanelCS.ActivePic();
				mEquipmentPanelCS.SetTexts(message.normalPrice, (float)message.normalRate, message.insurancePrice, 0.0f, message.needStone);
			}
			break;
		
		case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_SYNTHESIS_EQ_5570:
			{
				DHUtils.CloseHalfWaitingWindow();
				
				Cmd.HallRspForSynthesisEq message = new Cmd.HallRspForSynthesisEq();
				DHAppManager.ProtoBufDeserialize<Cmd.HallRspForSynthesisEq>(message, node.msg);
				
				// A missing or empty bag is treated as failure, and only the prompt for the reply
				// code is shown.
				if(message.bag != null && message.bag.item_arr != null && message.bag.item_arr.Count > 0)
				{
					// 合成装备时的免费保险
					if(DHAppManager.mStaBuyInsuranceChecked==1 && message.msg.code==254){
						;
					}else{
						mEquipmentPanelCS.ClearAllItems();
					}
					bool hasEquip = false;
					// Only the first entry whose amount is not -1 counts as the produced
					// equipment; if every entry is -1, the attempt is reported as failed.
					foreach(Cmd.BagItem item in message.bag.item_arr)
					{
						if(item.amount!=-1) {
							BagItemEx itemEx = DHMain.playerFunction.BagListFindItemById(item.ser_id);
							mEquipmentPanelCS.AddItem(itemEx);
							mEquipmentPanelCS.Peek().PlaySynthesisedEqAnimation();
							hasEquip = true;
							break;
						}
					}
					if(!hasEquip) {
						DHSoundEffect.PlaySoundEffectClip(DHScripts.DHSoundClipType.eError1, 0);
						DHNewPrompt.AddPrompt(Localization.instance.Get(message.msg.code.ToString()));
						Messenger.Broadcast<bool>("DELEGATE_NAME_SYNTHESIS_EQ_RESULT", false);
					} else {
						DHSoundEffect.PlaySoundEffectClip(DHScripts.DHSoundClipType.eSuccess1, 0);
						DHNewPrompt.AddPrompt(Localization.instance.Get(message.msg.code.ToString()));
						Messenger.Broadcast<bool>("DELEGATE_NAME_SYNTHESIS_EQ_RESULT", true);
					}
					// Picture and texts are reset after either outcome so the next preview starts
					// blank.
					mEquipmentPanelCS.ClearPic();
					mEquipmentPanelCS.SetTexts(0,0.0f, 0, 0.0f,0);
				}
				else
				{
					DHNewPrompt.AddPrompt(Localization.instance.Get(message.msg.code.ToString()));
				}
				
				UpdateSynthesisEqButtonStatus();
			}
			break;
		
		case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_PRE_SYNTHESIS_GEM_5590:
			{
				DHUtils.CloseHalfWaitingWindow();
				
				Cmd.HallRspForPreSynthesisGem message = new Cmd.HallRspForPreSynthesisGem();
				DHAppManager.ProtoBufDeserialize<Cmd.HallRspForPreSynthesisGem>(message, node.msg);
				
				mSysthesisGemPrice = message.price;
				mSysthesisGemPriceType = message.priceType;
				
				DHSynthesisGemPanel.SetTexts(mGemSlotItemCS, message.nextAttr, message.price, message.priceType, message.needStone);
				UpdateSynthesisGemButtonStatus();
			}
			break;
		
		case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_SYNTHESIS_GEM_5610:
			{
				DHUtils.CloseHalfWaitingWindow();
				
				Cmd.HallRspForSynthesisGem message = new Cmd.HallRspForSynthesisGem();
				DHAppManager.ProtoBufDeserialize<Cmd.HallRspForSynthesisGem>(message, node.msg);
				
				// Success is judged by a nonempty bag; the slot amount is then refreshed before
				// the animation plays.
				if(message.bag != null && message.bag.item_arr != null && message.bag.item_arr.Count > 0)
				{
					mGemSlotItemCS.UpdateAmount();
					mGemSlotItemCS.PlaySynthesisGemAnimation();
				
					DHSoundEffect.PlaySoundEffectClip(DHScripts.DHSoundClipType.eSuccess1, 0);
					DHNewPrompt.AddPrompt(Localization.instance.Get(message.msg.code.ToString()));
				
				}
				else
				{
					DHSoundEffect.PlaySoundEffectClip(DHScripts.DHSoundClipType.eError1, 0);
					DHNewPrompt.AddPrompt(Localization.instance.Get(message.msg.code.ToString()));
				}
				UpdateSynthesisGemButtonStatus();
			}
			break;
		case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_CHECK_EQ:
			{
				Cmd.HallRspForCheckEq message = new Cmd.HallRspForCheckEq();
				DHAppManager.ProtoBufDeserialize<Cmd.HallRspForCheckEq>(message, node.msg);
				
				DHUtils.CloseHalfWaitingWindow(); // 收到包要关闭等待窗口，否则出一个半透明的黑色遮挡层
				
				// A check reply carrying items refreshes the panel and issues a new preview
				// through PreSynthesisEq.
				if(message.bag != null && message.bag.item_arr != null && message.bag.item_arr.Count > 0) 
				{
					mEquipmentPanelCS.Refresh();
					PreSynthesisEq();
				}
			}
			break;
		case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_STORAGE_BAG_SWAP_ITEM:
			{
				if(eSynthesisType == DHSynthesisCheckBox.Type.E_TYPE_GEM)
				{
					Cmd.HallRspForStorageBagSwapItem message = new Cmd.HallRspForStorageBagSwapItem();
					DHAppManager.ProtoBufDeserialize<Cmd.HallRspForStorageBagSwapItem>(message, node.msg);
					
					if(message.bag != null && message.bag.item_arr != null && message.bag.item_arr.Count > 0) 
					{			
						foreach(Cmd.BagItem item in message.bag.item_arr)
						{
							// Only the entry matching the slotted gem's ser_id matters; the loop
							// stops after it, and an amount of exactly 0 changes nothing.
							if(item.ser_id == mGemSlotItemCS.GetItemSerId())
							{
								//删除宝石
								if(item.amount < 0)
								{
									mGemSlotItemCS.Clear();
									UpdateSynthesisGemButtonStatus();
									DHSynthesisGemPanel.ClearTextsEx();
								} // 数量变化重新显示宝石 
								else if(item.amount > 0)
								{
									// The button is refreshed only when the amount crosses from
									// below four to four or more. For example, 3 rising to 5
									// re-enables it, while 6 dropping to 2 leaves it as it was.
									bool fix = false;
									// 宝石合成按钮置为可用
									if(mGemSlotItemCS.mAmount < 4)
									{
										fix = true;
									}
									mGemSlotItemCS.UpdateAmount();
									if(fix && mGemSlotItemCS.mAmount >= 4)
									{
										UpdateSynthesisGemButtonStatus();
									}
								}
								break;
							}
						}
					}
				}
			}
			break;
		}
    }

}

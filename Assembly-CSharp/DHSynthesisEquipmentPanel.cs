/*
 * Drives the equipment synthesis panel: it builds the slot grid at Awake and keeps a static self
 * reference so slot code can query it through the ...Ex methods. Placement needs a synthesis plan
 * in the grid first, and a magic stone must suit the plan's icon id through its part. Replacing
 * the plan or a stone goes through a confirmation dialog. While the panel is enabled it handles
 * the "AddPlanItem" and "AddMagicStoneItem" broadcasts, and it parks the dragged slot in
 * mTempItemSlot so the no-argument dialog callbacks can finish a placement after confirmation.
 * SetTexts stores the costs that Synthesis checks before sending the ser_ids of the filled slots.
 */
using System.Collections.Generic;
using UnityEngine;

public class DHSynthesisEquipmentPanel : MonoBehaviour 
{		
	public GameObject mSlotsPanel = null;
	public UILabel mGoldLabel = null;
	public UILabel mGoldSuccessPercentLabel = null;
	public UILabel mCrystalLabel = null;
	public UILabel mCrystalSuccessPercentLabel = null;
	public UILabel mStoneLabel = null;
	public UISprite mGlodSprite = null;
	public UISprite mStoneSprite = null;
	public UISprite mCrystalSprite = null;
	public DHSynthesisMsSlotItem mMagicStoneSlotCS = null;

	/// <summary>
	/// Costs last passed to SetTexts(int, …); Synthesis checks the player's funds against these
	/// rather than against the label text.
	/// </summary>
	private int mGold = 0;
	private int mCrystal = 0;
	private int mStone = 0;
	
	/// <summary>
	/// Set in Awake and cleared in OnDestroy; the static ...Ex helpers answer false or null while
	/// it is null.
	/// </summary>
	private static DHSynthesisEquipmentPanel mSelf = null;
	
	/// <summary>
	/// Slots in creation order; every search below returns the first match in this order, so lower
	/// indices win.
	/// </summary>
	private List< DHSynthesisEqSlotItem > m_pageSlotList = new List< DHSynthesisEqSlotItem >();
	/// <summary>
	/// Source slot of the pending placement; dialog callbacks read it after the player confirms,
	/// and OnDisable drops it.
	/// </summary>
	private DHUIItemSlot mTempItemSlot = null;
	
	void OnDestroy() 
	{
		mSelf = null;
	}

	void OnEnable()
	{
		// Each time the panel opens, cost widgets are hidden and costs zeroed. The broadcasts are
		// subscribed only while the panel is active; OnDisable mirrors this and resets every slot
		// so bag entries are released.
		ClearPic();
		SetTexts( 0,0.0f,0,0.0f,0 );
		Messenger.AddListener<DHUIItemSlot>( "AddPlanItem",AddPlanItem );
		Messenger.AddListener<DHUIItemSlot>( "AddMagicStoneItem",AddMagicStoneItem );
	}
	
	void OnDisable()
	{
		ClearAllItems();
		Messenger.RemoveListener<DHUIItemSlot>( "AddPlanItem",AddPlanItem );
		Messenger.RemoveListener<DHUIItemSlot>( "AddMagicStoneItem",AddMagicStoneItem );

		mTempItemSlot = null;
	}

	void Awake()
	{
		mSelf = this;

		int pIndex = 0;

		for( int i = 0; i < DHBagUtils.mStaSynthesisEqPanelRow; i ++ )
		{
			for( int j = 0; j < DHBagUtils.mStaSynthesisEqPanelCol; j ++ )
			{
				// One prefab instance per grid cell, giving mStaSynthesisEqPanelRow ×
				// mStaSynthesisEqPanelCol slots under mSlotsPanel.
				GameObject pSlotObj = GameObject.Instantiate( Resources.Load("Prefabs/Synthesis/SynthesisEqSlot") ) as GameObject;
				pSlotObj.name = "SynthesisEqSlot" + pIndex;
				pSlotObj.transform.parent = mSlotsPanel.transform;
				pSlotObj.transform.localScale = new Vector3( 1.0f,1.0f,1.0f );
				// Column j steps 90 right from x=55 and row i steps 90 down from y=210; for
				// example, i=1, j=2 gives (235, 120, -1).
				pSlotObj.transform.localPosition = new Vector3( j*90 + 55,210 - i*90,-1 );
				
				DHSynthesisEqSlotItem pSlotCS = pSlotObj.GetComponent<DHSynthesisEqSlotItem>();
				if( pSlotCS != null )
				{
					// The index advances only for prefabs that carry the slot component, so
					// indices stay contiguous with m_pageSlotList.
					pSlotCS.m_slotIndex = pIndex ++;
					m_pageSlotList.Add( pSlotCS );
					pSlotCS.m_eSlotType = DHUIItemSlot.SlotType.E_SLOT_TYPE_SYNTHESIS_EQ;

					pSlotCS.fg.gameObject.SetActive( false );
				}
			}
		}
	}
	
	void Update () 
	{
	
	}

	/// <summary>
	/// Runs the checks in order and stops at the first failure. A dialog branch also returns false
	/// and leaves its callback (AddItem, AddPlanItem, AddTempItem or AddMagicStoneItem) to finish
	/// the placement from mTempItemSlot. The cap counts filled slots, so a new item is refused once
	/// 15 are present.
	/// </summary>
	bool CanAddItem( BagItemEx bagItem )
	{
		// 可装备判断
		if( !DHBagUtils.EqCanBeSynthesis( bagItem ) ) 
		{
			DHUtils.OpenPopupWindow( Localization.instance.Get( "SYNTHESIS_TIP_UNEQUIPMENT" ) );
			return false;
		}

		// 是否存在相同的装备判断
		if( ItemIsExist( bagItem ) )
		{
			DHUtils.OpenPopupWindow( Localization.instance.Get( "SYNTHESIS_TIP_EQ_EXIST" ) );
			return false;
		}
		
		// 槽未满判断
		if( GetExistItemAmount() >= 15 ) 
		{
			DHUtils.OpenPopupWindow( Localization.instance.Get( "SYNTHESIS_TIP_EQ_FULL" ) );
			return false;

		}

		// 无强化石板时 先添加强化石板
		if( !PlanIsExist() )
		{
			if( !DHBagUtils.IsSynthesisPlan( bagItem ) )
			{
				DHUtils.OpenPopupWindow( Localization.instance.Get( "SYNTHESIS_HINTS_ADD_PLAN_FIRST" ) );
				return false;
			}
		}

		// While the static hint counter is below 1, an unidentified item opens a checkbox query
		// with IsCheckBox as its second callback. Once that callback raises the counter to 1, this
		// warning is skipped. The dialog's widgets are found by name right after it opens, then
		// moved, and the box is pre-ticked.
		if( QueryWithCheckBoxWindow.mSynthesisHints < 1 )
		{
			if( DHBagUtils.ItemIsUnidentified( bagItem.attr ) )
			{
				DHUtils.OpenQueryCheckBoxWindow( AddItem,IsCheckBox,null,null,Localization.GetValue( "SYNTHESIS_HINTS_UNIDENTIFY" ),false,false,false );

				GameObject pTextLabel = GameObject.Find( "QueryTipLabel" );
				pTextLabel.transform.localPosition = new Vector3( 0,54,0 );

				GameObject pCheckBox = GameObject.Find( "QueryCheckbox" );
				pCheckBox.transform.localPosition = new Vector3( -118,135,-1 );
				pCheckBox.transform.localScale = new Vector3( 1.4f,1.4f,1.4f );
				pCheckBox.GetComponent<UICheckbox>().isChecked = true;
				
				GameObject pBoxLabel = GameObject.Find( "BoxLabel" );
				pBoxLabel.GetComponent<UILabel>().text = "[FF0000]" + Localization.GetValue( "SYNTHESIS_HINTS_HINT_BOX" ) + "[-]";

				return false;
			}
		}
			
		// 已存在强化石板时，提示替换
		if( DHBagUtils.IsSynthesisPlan( bagItem ) )
		{
			if( PlanIsExist() )
			{
				DHUtils.OpenQueryCheckBoxWindow( AddPlanItem,null,null,Localization.GetValue( "TIP" ),Localization.GetValue( "SYNTHESIS_EQ_HINTS_EXIST_PLAN" ),false,false,true );
				return false;
			}
		}
		
		// 装备镶有魔符和磨索，提示属性消失
		if( DHBagUtils.IsEquipment( bagItem ) )
		{
			if( DHBagUtils.EquipmentHasGem( bagItem ) )
			{
				DHUtils.OpenQueryCheckBoxWindow( AddTempItem,null,null,Localization.GetValue( "TIP" ),Localization.GetValue( "SYNTHESIS_HINTS_3" ),false,false,true );
				return false;
			}
		}

		// 添加魔石时，查询已有魔石是否匹配
		if( DHBagUtils.IsMagicStone( bagItem ) )
		{
			if( !MagicStoneIsMatch( bagItem ) )
			{
				DHUtils.OpenPopupWindow( Localization.instance.Get( "SYNTHESIS_HINTS_MAGIC_STONE_NOT_MATCH" ) );
				return false;
			}
			
			// An existing stone with a different ser_id needs confirmation before it is replaced.
			BagItemEx pExistMSItem = GetExistMagicStoneItem();
			if( pExistMSItem != null )
			{
				if( bagItem.ser_id != pExistMSItem.ser_id )
				{
					DHUtils.OpenQueryCheckBoxWindow( AddMagicStoneItem,null,null,Localization.GetValue( "TIP" ),Localization.GetValue( "SYNTHESIS_EQ_HINTS_EXIST_MAGIC_STONE" ),false,false,true );
					return false;
				}
			}
		}
				
		return true;
	}

	// 装备镶有魔符魔索
	void AddTempItem()
	{
		// Confirmation callback: places mTempItemSlot in the first empty slot through Replace,
		// which reruns the slot-side checks; nothing happens when the grid is full.
		DHSynthesisEqSlotItem pSlot = FindEmptySlot();
		if( pSlot != null )
		{
			if( !pSlot.Replace( mTempItemSlot ) )
			{
				return;
			}
		}
	}

	void AddPlanItem()
	{
		// Confirmed plan replacement: the new plan overwrites the old plan's slot, and a stone
		// that no longer suits the new plan is then reset.
		DHSynthesisEqSlotItem pSlot = FindExistPlanSlot();
		if( pSlot != null )
		{
			pSlot.GenGemSlot( mTempItemSlot );
			
			// 替换魔石
			DHSynthesisEqSlotItem pMSSlot = GetExistMagicStoneSlot();
			if( pMSSlot != null )
			{	
				if( !MagicStoneIsMatch( pMSSlot.Item.m_bagItem,mTempItemSlot.Item.m_bagItem ) )
				{
					pMSSlot.Reset();
				}
			}
		}
	}

	void AddPlanItem( DHUIItemSlot slot )
	{
		// Broadcast handler. The source is stored before any dialog so the confirmation callback
		// above can use it. With no plan yet, an existing stone is checked against the incoming
		// plan and reset on mismatch before the plan takes the first empty slot.
		mTempItemSlot = slot;
		
		if( PlanIsExist() )
		{
			DHUtils.OpenQueryCheckBoxWindow( AddPlanItem,null,null,Localization.GetValue( "TIP" ),Localization.GetValue( "SYNTHESIS_EQ_HINTS_EXIST_PLAN" ),false,false,true );
			return;
		}

		DHSynthesisEqSlotItem pSlot = FindEmptySlot();
		if( pSlot != null )
		{
			// 替换魔石
			DHSynthesisEqSlotItem pMSSlot = GetExistMagicStoneSlot();
			if( pMSSlot != null )
			{	
				if( !MagicStoneIsMatch( pMSSlot.Item.m_bagItem,slot.Item.m_bagItem ) )
				{
					pMSSlot.Reset();
				}
			}

			pSlot.GenGemSlot( slot );
		}
	}

	public bool PlanIsExist()
	{
		// True when any slot holds a plan; the rules above keep at most one.
		foreach( DHSynthesisEqSlotItem pSlot in m_pageSlotList )
		{
			if( DHBagUtils.IsSynthesisPlan( pSlot ) )
			{
				return true;
			}
		}
		
		return false;
	}
	
	void AddMagicStoneItem()
	{
		// Confirmed stone replacement: the new stone overwrites the slot of the existing stone.
		DHSynthesisEqSlotItem pSlot = FindExistMagicStoneSlot();
		if( pSlot != null )
		{
			pSlot.GenGemSlot( mTempItemSlot );
		}
	}

	void AddMagicStoneItem( DHUIItemSlot slot )
	{
		// Broadcast handler: a stone that fails the plan check is refused. If a stone is already
		// present, the swap waits for confirmation; otherwise the stone goes to the first empty
		// slot.
		mTempItemSlot = slot;

		if( !MagicStoneIsMatch( slot.Item.m_bagItem ) )
		{
			DHUtils.OpenPopupWindow( Localization.instance.Get( "SYNTHESIS_HINTS_MAGIC_STONE_NOT_MATCH" ) );
			return;
		}

		if( MagicStoneIsExist() )
		{
			DHUtils.OpenQueryCheckBoxWindow( AddMagicStoneItem,null,null,Localization.GetValue( "TIP" ),Localization.GetValue( "SYNTHESIS_EQ_HINTS_EXIST_MAGIC_STONE" ),false,false,true );
			return;
		}
		
		DHSynthesisEqSlotItem pSlot = FindEmptySlot();
		if( pSlot != null )
		{
			pSlot.GenGemSlot( slot );
		}
	}

	DHSynthesisEqSlotItem FindExistMagicStoneSlot()
	{
		foreach( DHSynthesisEqSlotItem pSlot in m_pageSlotList )
		{
			if( DHBagUtils.IsMagicStone( pSlot ) )
			{
				return pSlot;
			}
		}
		
		return null;
	}
	
	BagItemEx GetExistMagicStoneItem()
	{
		// Same scan as FindExistMagicStoneSlot but returns the slot's bag entry.
		foreach( DHSynthesisEqSlotItem pSlot in m_pageSlotList )
		{
			if( DHBagUtils.IsMagicStone( pSlot ) )
			{
				return pSlot.Item.m_bagItem;
			}
		}

		return null;
	}

	DHSynthesisEqSlotItem GetExistMagicStoneSlot()
	{
		foreach( DHSynthesisEqSlotItem pSlot in m_pageSlotList )
		{
			if( DHBagUtils.IsMagicStone( pSlot ) )
			{
				return pSlot;
			}
		}
		
		return null;
	}
	
	bool MagicStoneIsExist()
	{
		if( GetExistMagicStoneItem() == null )
		{
			return false;
		}
		
		return true;
	}
	
	BagItemEx GetPlanItem()
	{
		// Bag entry of the first plan slot, or null when none is placed; MagicStoneIsMatch treats
		// null as matching any stone.
		foreach( DHSynthesisEqSlotItem pSlot in m_pageSlotList )
		{
			if( DHBagUtils.IsSynthesisPlan( pSlot ) )
			{
				return pSlot.Item.m_bagItem;
			}
		}	
		
		return null;
	}
	
	void IsCheckBox()
	{
		// Second callback of the unidentified-item query; the counter is static on
		// QueryWithCheckBoxWindow, so it outlives this panel.
		QueryWithCheckBoxWindow.mSynthesisHints ++;
	}

	void AddItem()
	{
		// Callback for the unidentified-item query; it places the item the same way AddTempItem
		// does.
		DHSynthesisEqSlotItem pSlot = FindEmptySlot();
		if( pSlot != null )
		{
			if( !pSlot.Replace( mTempItemSlot ) )
			{
				return;
			}
		}
	}
	
	public bool AddItem( DHUIItemSlot slot )
	{
		// The source is stored before CanAddItem so any dialog it opens can finish the placement.
		// Returns true only when Replace accepts the item into the first empty slot.
		mTempItemSlot = slot;
		if( !CanAddItem( slot.Item.m_bagItem ) )
		{
			return false;
		}
		
		DHSynthesisEqSlotItem pSlot = FindEmptySlot();
		if( pSlot != null )
		{
			if( pSlot.Replace( slot ) )
			{
				return true;
			}
		}
		
		return false;
	}
	
	public bool AddItem( BagItemEx item )
	{
		// Places a bag entry in the first empty slot with none of the CanAddItem checks.
		DHSynthesisEqSlotItem pSlot = FindEmptySlot();
		if( pSlot != null )
		{
			pSlot.GenGemSlot( item );
		}
		
		return true;
	}
	
	public void ClearAllItems()
	{
		foreach( DHSynthesisEqSlotItem pSlot in m_pageSlotList )
		{
			if( pSlot.Item != null )
			{
				pSlot.Reset();
			}
		}
	}

	public void ClearAllItemsWithoutPlan()
	{
		// Keeps the plan and the magic stone and resets every other filled slot.
		foreach( DHSynthesisEqSlotItem pSlot in m_pageSlotList )
		{
			if( pSlot.Item != null )
			{
				if( !DHBagUtils.IsSynthesisPlan( pSlot ) && !DHBagUtils.IsMagicStone( pSlot ) )
				{
					pSlot.Reset();
				}
			}
		}
	}
	
	void SynthesisNow()
	{
		// Confirmation callback for the warning in Synthesis; it sends the same mode-1 request as
		// the direct path.
		DHBagNetworkUtils.SynthesisEq( GetSerIdArr(),1 );
	}

	public bool Synthesis( int mode )
	{
		if( !CanSynthesis() )
		{
			DHUtils.OpenPopupWindow( Localization.instance.Get( "SYNTHESIS_TIP_EQ_MIN" ) );
			return false;
		}

		// Mode 1 tests mGold and any other mode tests mCrystal, with mode-1 passed as the second
		// argument.
		if( DHBagUtils.OpenGoldNotEnoughTip( mode == 1 ? mGold : mCrystal,mode-1 ) )
		{
			return false;
		}

		// Without the insurance flag, stone cost is checked and the request goes out with mode 1.
		// With the flag, crystal and stone costs are checked and the request goes out with mode 2.
		if( DHAppManager.mStaBuyInsuranceChecked == 0 )
		{
			if( DHBagUtils.OpenGoldNotEnoughTip( mStone,2 ) )
			{
				return false;
			}

			// 补充装备绑定提示
			DHSynthesisEqSlotItem pSlot = FindExistPlanSlot();
			// A plan with this icon id, or with quality 4 or above, defers the request to the
			// dialog, whose SynthesisNow callback sends it.
			if( pSlot.Item.m_bagItem.iconId == 47010003  || pSlot.Item.m_bagItem.quality >= 4 )
			{
				DHUtils.OpenQueryCheckBoxWindow( SynthesisNow,
				                                null,null,Localization.GetValue( "TIP" ),
				                                Localization.GetValue( "SYNTHESIS_EQ_HINTS_WITHOUT_INSURANCE" ),
				                                false,false,true );
				return false;
			}

			DHBagNetworkUtils.SynthesisEq( GetSerIdArr(),1 );
		}
		else
		{
			// 钻石强化
			if( !DHBagUtils.OpenGoldNotEnoughTip( mCrystal,1 ) )
			{
				if( DHBagUtils.OpenGoldNotEnoughTip( mStone,2 ) )
				{
					return false;
				}

				DHBagNetworkUtils.SynthesisEq( GetSerIdArr(),2 );
			}
		}

		return true;
	}

	public bool CanSynthesis()
	{
		
		// 检测数量是否合法
		int pExistItemAmount = GetExistItemAmount();
		// Needs a plan plus at least one more item. Exactly 2 filled slots qualify only when
		// neither is a magic stone, while 3 or more qualify in any mix. For example, plan + stone
		// gives 2 with a stone, so false; plan + stone + equipment gives 3, so true.
		if( pExistItemAmount == 2 && !MagicStoneIsExist() )
		{
			if( PlanIsExist() )
			{
				return true;
			}
		}
		
		if( pExistItemAmount > 2 )
		{
			if( PlanIsExist() )
			{
				return true;
			}
		}
		
		return false;
	}

	bool ItemIsExist( BagItemEx item )
	{
		// Matches by ser_id across filled slots, so the same bag entry cannot occupy two slots.
		foreach( DHSynthesisEqSlotItem pSlot in m_pageSlotList )
		{
			if( pSlot.Item != null )
			{
				if( pSlot.Item.m_bagItem.ser_id == item.ser_id )
				{
					return true;
				}
			}
		}

		return false;
	}
	
	bool ItemIsExist( DHUIItemSlot slot )
	{
		if( slot != null && slot.Item != null )
		{
			return ItemIsExist( slot.Item.m_bagItem );
		}

		return false;
	}
	
	static public bool ItemIsExistEx( DHUIItemSlot slot )
	{
		// Static bridge for slot code; returns false when no panel instance is alive.
		if( mSelf != null )
		{
			return mSelf.ItemIsExist( slot );
		}
		return false;
	}

	static public bool PlanIsExistEx()
	{
		if( mSelf != null )
		{
			return mSelf.PlanIsExist();
		}
		return false;
	}
	
	/// <summary>
	/// The plan families below are fixed sets of plan icon ids that MagicStoneIsMatch uses to
	/// decide which stone parts a plan accepts. The sets overlap: 47010003 is in three of them and
	/// 47010005 in two.
	/// </summary>
	bool PlanIsArmor( BagItemEx bagItem )
	{
		bool pRet = false;
		if( bagItem.iconId == 47010002 ||
		    bagItem.iconId == 47010005 ||
		    bagItem.iconId == 47010006 ||
		    bagItem.iconId == 47010007 )
		{
			pRet = true;
		}
		
		return pRet;
	}

	bool PlanIsWeaponWingJewery( BagItemEx bagItem )
	{
		bool pRet = false;
		if( bagItem.iconId == 47010001 ||
		    bagItem.iconId == 47010003 ||
		    bagItem.iconId == 47010004 ||
		    bagItem.iconId == 47010008 )
		{
			pRet = true;
		}
		
		return pRet;
	}
	
	bool PlanIsWeaponWing( BagItemEx bagItem )
	{
		bool pRet = false;
		if( bagItem.iconId == 47010001 ||
		    bagItem.iconId == 47010003 )
		{
			pRet = true;
		}
		
		return pRet;
	}
	
	bool PlanIsLegWing( BagItemEx bagItem )
	{
		bool pRet = false;
		if( bagItem.iconId == 47010003 ||
		    bagItem.iconId == 47010005 )
		{
			pRet = true;
		}

		return pRet;
	}

	bool MagicStoneIsMatch( DHUIItemSlot slot )
	{
		return MagicStoneIsMatch( slot.Item.m_bagItem );
	}
	
	bool MagicStoneIsMatch( BagItemEx msItem )
	{
		BagItemEx pPlanItem = GetPlanItem();
		return MagicStoneIsMatch( msItem, pPlanItem );
	}

	bool MagicStoneIsMatch( BagItemEx msItem,BagItemEx planItem )
	{
		// With no plan, any stone matches. Otherwise msItem.part is cast to MagicStoneType: the
		// first group of parts always matches, and each later group matches only plans in its
		// icon-id set. For example, an E_TYPE_COMBO stone with a plan of icon id 47010003 matches,
		// but with 47010002 it does not. Parts not listed never match.
		bool pRet = false;

		if( planItem == null )
		{
			return true;
		}

		switch( (DHBagUtils.MagicStoneType)msItem.part )
		{
		case DHBagUtils.MagicStoneType.E_TYPE_STR:
		case DHBagUtils.MagicStoneType.E_TYPE_DEX:
		case DHBagUtils.MagicStoneType.E_TYPE_INT:
		case DHBagUtils.MagicStoneType.E_TYPE_VIT:
		case DHBagUtils.MagicStoneType.E_TYPE_GF:
		case DHBagUtils.MagicStoneType.E_TYPE_EF:
		case DHBagUtils.MagicStoneType.E_TYPE_MF:
		case DHBagUtils.MagicStoneType.E_TYPE_DEC_LV:
		case DHBagUtils.MagicStoneType.E_TYPE_LIFE_PERCENT:
			pRet = true;
			break;

		case DHBagUtils.MagicStoneType.E_TYPE_DC:
		case DHBagUtils.MagicStoneType.E_TYPE_CHC_R:
		case DHBagUtils.MagicStoneType.E_TYPE_CHD_R:
		case DHBagUtils.MagicStoneType.E_TYPE_DHC_R:
			if( PlanIsArmor( planItem ) )
			{
				pRet = true;
			}
			break;

		case DHBagUtils.MagicStoneType.E_TYPE_ADD_LIFE_BY_KILL:
		case DHBagUtils.MagicStoneType.E_TYPE_CHC:
		case DHBagUtils.MagicStoneType.E_TYPE_CHD:
		case DHBagUtils.MagicStoneType.E_TYPE_DHC:
			if( PlanIsWeaponWingJewery( planItem ) )
			{
				pRet = true;
			}
			break;

		case DHBagUtils.MagicStoneType.E_TYPE_COMBO:
			if( PlanIsWeaponWing( planItem ) )
			{
				pRet = true;
			}
			break;

		case DHBagUtils.MagicStoneType.E_TYPE_MOVE_SPEED:
			if( PlanIsLegWing( planItem ) )
			{
				pRet = true;
			}
			break;
		}

		return pRet;
	}
	
	static public bool MagicStoneIsMatchEx( DHUIItemSlot slot )
	{
		// Static bridge; returns false when no panel instance is alive.
		if( mSelf != null )
		{
			return mSelf.MagicStoneIsMatch( slot );
		}
		return false;
	}

	public DHSynthesisEqSlotItem FindEmptySlot()
	{
		// First empty slot in creation order, or null when every slot is filled.
		foreach( DHSynthesisEqSlotItem pSlot in m_pageSlotList )
		{
			if( pSlot.Item == null )
			{
				return pSlot;
			}
		}

		return null;
	}

	public DHSynthesisEqSlotItem FindFirstExistSlot()
	{
		// First filled slot; with none filled it falls back to the first empty slot, so it is null
		// only for an empty list.
		foreach( DHSynthesisEqSlotItem pSlot in m_pageSlotList )
		{
			if( pSlot.Item != null )
			{
				return pSlot;
			}
		}
		
		return FindEmptySlot();
	}
	
	DHSynthesisEqSlotItem FindExistPlanSlot()
	{
		foreach( DHSynthesisEqSlotItem pSlot in m_pageSlotList )
		{
			if( DHBagUtils.IsSynthesisPlan( pSlot ) )
			{
				return pSlot;
			}
		}		
		
		return null;
	}
	
	static public DHSynthesisEqSlotItem FindExistPlanSlotEx()
	{
		// Static bridge; returns null when no panel instance is alive or no plan is placed.
		if( mSelf != null )
		{
			return mSelf.FindExistPlanSlot();
		}
		return null;
	}

	public int GetExistItemAmount()
	{
		int pAmount = 0;
		foreach( DHSynthesisEqSlotItem pSlot in m_pageSlotList )
		{
			if( pSlot.Item != null )
			{
				pAmount ++;
			}
		}

		return pAmount;
	}

	public DHSynthesisEqSlotItem Peek()
	{
		// Same scan as FindFirstExistSlot but returns null when nothing is placed.
		foreach( DHSynthesisEqSlotItem pSlot in m_pageSlotList )
		{
			if( pSlot.Item != null )
			{
				return pSlot;
			}
		}
		
		return null;
	}

	public System.Collections.Generic.List<long> GetSerIdArr()
	{
		// The ser_ids of filled slots in slot order; this list is what SynthesisEq receives.
		System.Collections.Generic.List<long> pSerIdArr = new System.Collections.Generic.List<long>();
		foreach( DHSynthesisEqSlotItem pSlot in m_pageSlotList )
		{
			if( pSlot.Item != null )
			{
				pSerIdArr.Add( pSlot.GetItemSerId() );
			}
		}
		
		return pSerIdArr;
	}

	public void ClearPic()
	{
		// Hides the cost labels and icons and resets their text to "0"; ActivePic shows them again
		// without touching the text.
		mGoldLabel.gameObject.SetActive( false );
		mCrystalLabel.gameObject.SetActive( false );
		mStoneLabel.gameObject.SetActive( false );

		mGlodSprite.gameObject.SetActive( false );
		mStoneSprite.gameObject.SetActive( false );
		mCrystalSprite.gameObject.SetActive( false );

		mStoneLabel.text = "0";
		mGoldLabel.text = "0";
		mCrystalLabel.text = "0";
	}

	public void ActivePic()
	{
		mGoldLabel.gameObject.SetActive( true );
		mCrystalLabel.gameObject.SetActive( true );
		mStoneLabel.gameObject.SetActive( true );
		
		mGlodSprite.gameObject.SetActive( true );
		mStoneSprite.gameObject.SetActive( true );
		mCrystalSprite.gameObject.SetActive( true );
	}

	public void SetTexts( int gold,float goldSuccess,int crystal,float cyrstalSuccess,int stone )
	{
		// Stores the costs for later fund checks, then formats both rates with the "P" specifier,
		// whose exact text depends on the current culture.
		mGold = gold;
		mCrystal = crystal;
		mStone = stone;

		SetTexts( gold.ToString(),string.Format( "{0:P}",goldSuccess ),
		         crystal.ToString(),string.Format( "{0:P}",cyrstalSuccess ),
		         stone.ToString() );
	}

	public void SetTexts( string gold,string goldSuccess,string crystal,string cyrstalSuccess,string stone )
	{
		// Each cost string is parsed as Int64 and must be a plain integer; a cost above the
		// player's holdings gets the [ff0000] red colour tag.
		long pGeneral = System.Int64.Parse( gold );
		long pCrystal = System.Int64.Parse( crystal );
		long pStone = System.Int64.Parse( stone );

		if( pGeneral > DHPlayer.GetGoldAmount() )
		{
			mGoldLabel.text = "[ff0000]" + gold;
		}
		else
		{
			mGoldLabel.text = gold;
		}

		mGoldSuccessPercentLabel.text = string.Format( Localization.instance.Get( "SUCCESSFUL_RATE" ),goldSuccess );
		
		// Crystal cost is compared with bound and unbound crystal combined.
		if( pCrystal > DHPlayer.GetBoundCrystalAmount() + DHPlayer.GetCrystalAmount() )
		{
			mCrystalLabel.text = "[ff0000]" + crystal;
		}
		else
		{
			mCrystalLabel.text = crystal;
		}

		mCrystalSuccessPercentLabel.text = string.Format( Localization.instance.Get( "SUCCESSFUL_RATE" ),cyrstalSuccess );
		
		if( pStone > DHPlayer.GetStoneAmount() )
		{
			mStoneLabel.text = "[ff0000]" + stone;
		}
		else
		{
			mStoneLabel.text = stone;
		}
	}

	public void Refresh()
	{
		// Redraws the icon set of every slot, filled or empty.
		foreach( DHSynthesisEqSlotItem pSlot in m_pageSlotList )
		{
			pSlot.UpdateIconSet();
		}
	}
}

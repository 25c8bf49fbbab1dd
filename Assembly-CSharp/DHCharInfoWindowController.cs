/*
 * Drives a character-info window that shows the equipment, combat attributes, name and level, 3D
 * avatar and pet model of either the local player or another character identified by CID. Start
 * builds eight equipment slots from a prefab, adds the pet slot and four rune slots to the same
 * slot list, and then remaps their parts and backgrounds. OnOpened compares the requested CID with
 * currentCID and resets the window through OnClosed when they differ. For another character it
 * either uses the social cache or sends a server request, whose reply arrives through a one-shot
 * Messenger listener. refreshByOtherInfoFromServer then rebuilds the equipment list, slots,
 * labels, avatar and pet model, while trade, stall and social events hide or show the active
 * model.
 */
using System.Collections.Generic;

using UnityEngine;

public class DHCharInfoWindowController : MonoBehaviour
{
	
	/// <summary>
	/// Set in OnEnable and cleared in OnDestroy, so it points at the most recently enabled window;
	/// OnDisable leaves it set.
	/// </summary>
	public static DHCharInfoWindowController instance = null;
	
	// equipment panels
	public Transform root;
	public Transform panelOfPlayer;
	public Transform panelOfPet;

	// tablist toggle buttons
	public UICheckbox cbOfPlayer;
	public UICheckbox cbOfPet;
	
	// properties
	public UILabel mExpValueLabel;
	public UILabel mPvpRankLabel;
	public UILabel mCpLabel;
	public GameObject mCpObject;
	public UILabel mDamageLabel;
	public UILabel mDefendLabel;
	public UILabel mHpLabel;
	public UILabel mCrtChanceLabel;
	public UILabel mCrtDamageLabel;	
	public UILabel mDodgeLabel;
	
	// infos
	public UILabel labelOfPlayerName;
	public UILabel labelOfPlayerLevel;
	public UILabel labelOfPlayerCid;// 显示人物CID的地方
	
	// equipments
	public UIPanel equipmentPanel;
	
    public UILabel mRoleIdLabel;

	/// <summary>
	/// Number of prefab equipment slots created in Start; the first half go in the left column and
	/// the rest in the right column.
	/// </summary>
	private int EquipmentCount = 8;

	/// <summary>
	/// Searched by the add, remove, find and highlight methods: the prefab slots in creation order,
	/// followed by the pet slot and the red, blue, yellow and green rune slots.
	/// </summary>
	private List<DHUIItemSlot> m_equipSlotList = new List<DHUIItemSlot>();
	/// <summary>
	/// Items currently displayed; RefreshEquipments redraws every slot from this list, and
	/// GetEquipedPetItem searches it for the pet.
	/// </summary>
	private List<BagItemEx> m_equipmentList = new List<BagItemEx>();	

	/// <summary>
	/// Captured in Start from the window's local position; m_hookPos differs from it only by z =
	/// -200, and OnOpened picks one of the two depending on DHHookLoop.IsStarted.
	/// </summary>
	private Vector3 m_originPos;		// 原始位置变量
    private Vector3 m_hookPos;			// 挂机时的小模型位置变量

	private Vector2 mLastDragDelta = new Vector2(0, 0);
	
	private DHTipsControl tipsController;

	public DHAvatarController avatarController;
	private GameObject mPlayerAvatar;
	private GameObject mPetAvatar;


	/// <summary>
	/// OnOpened returns early when asked for this same CID again; OnClosed resets it to -1 so that
	/// the next open reloads.
	/// </summary>
	private long currentCID;//用来刷新装备等其他人信息的角色CID
	private int currentGID;//用来刷新公会人员信息的公会ID

	public DHPetSlotItem mPetSlotCS = null;
	public DHRuneSlotItem mRuneRedSlotCS = null;
	public DHRuneSlotItem mRuneBlueSlotCS = null;
	public DHRuneSlotItem mRuneYellowSlotCS = null;
	public DHRuneSlotItem mRuneGreenSlotCS = null;
	
	private UIRoot		mRoot 				= null;
	/// <summary>
	/// UpdatePetAvatar rebuilds the pet model only when the equipped pet's ser_id differs from this
	/// value, and resets it to 0 when no pet is equipped.
	/// </summary>
	private long 		mCurrPetSerId ;				// 当前宠物syntheId
	/// <summary>
	/// Assigned by refreshByOtherInfoFromServer and read by ShowAttrDetail.
	/// </summary>
	public Cmd.SystemRspForGetPcInfo	curPcInfo			= null;		// 当前最新信息记录包

	/// <summary>
	/// Top anchors of the left and right slot columns; each further slot in a column sits 90 units
	/// lower.
	/// </summary>
	private static Vector3 leftTop = new Vector3(80, 180, 0);
	private static Vector3 rightTop = new Vector3(400, 180, 0);
	void Start()
	{
		m_originPos = this.transform.localPosition;
        m_hookPos = m_originPos;
        m_hookPos.z = -200;

		// index starts at 1 and grows only when a slot component is found, so the prefab slots get
		// parts 1 to 8 before SetEquipmentSlotPart remaps them.
		int index = 1;
		for (int i = 0; i < EquipmentCount; i++)
        {
            GameObject item = NGUITools.AddChild(this.equipmentPanel.gameObject, Resources.Load("Prefabs/EquipmentSlot", typeof(GameObject)) as GameObject);
            DHUIEquipmentSlot slotCS = item.GetComponent<DHUIEquipmentSlot>();                    
            if (slotCS != null)
            {
				slotCS.m_part = index;
				slotCS.m_slotIndex = index;	
				slotCS.m_eSlotType = DHUIItemSlot.SlotType.E_SLOT_TYPE_EQUIPMENT;
				slotCS.fg.enabled = false;

				if (tipsController != null)
				{
					slotCS.setTipsController(this.tipsController);
				}				
				
				// With EquipmentCount 8, i = 0..3 go to the left column at y = 180, 90, 0 and -90,
				// and i = 4..7 go to the right column at the same heights.
				if (i < EquipmentCount / 2)
                    slotCS.transform.localPosition = leftTop + new Vector3(0, -90*i, 0);
				else
                    slotCS.transform.localPosition = rightTop + new Vector3(0, -90 * (i - EquipmentCount / 2), 0);
				
				m_equipSlotList.Add(slotCS);
				slotCS.Item = null;	//When equipment item was set, set equipmentPanel closed

				index++;	
            }
		}
		
		// add new module to equipment list  for pet
		mPetSlotCS.m_part 		= (int)ResCommon.bodyPos.BODY_ID_PET;
		// The red, blue, yellow and green rune slots take RUNE1, RUNE3, RUNE4 and RUNE2, which
		// match the backgrounds chosen in SetEquipmentSlotPart; these Inspector fields are
		// dereferenced here, so all five must be assigned.
		mRuneRedSlotCS.m_part 	= (int)ResCommon.bodyPos.BODY_ID_RUNE1;
		mRuneBlueSlotCS.m_part 	= (int)ResCommon.bodyPos.BODY_ID_RUNE3;
		mRuneYellowSlotCS.m_part 	= (int)ResCommon.bodyPos.BODY_ID_RUNE4;
		mRuneGreenSlotCS.m_part 	= (int)ResCommon.bodyPos.BODY_ID_RUNE2;
		
		m_equipSlotList.Add(mPetSlotCS);
		m_equipSlotList.Add(mRuneRedSlotCS);
		m_equipSlotList.Add(mRuneBlueSlotCS);
		m_equipSlotList.Add(mRuneYellowSlotCS);
		m_equipSlotList.Add(mRuneGreenSlotCS);

		// Must run after every slot is in the list and before RefreshEquipments, because
		// AddEquipItem matches items against the m_slotIndex values set here.
		SetEquipmentSlotPart();
        RefreshEquipments();
		
		// mRoot is needed later to change the orthographic size after a new avatar is created.
		GameObject objRoot = NGUITools.GetRoot(this.gameObject);
		mRoot = objRoot.GetComponent<UIRoot>();
	}
	
	// 更新宠物模型
	private void UpdatePetAvatar()
	{
		// Reads the pet from m_equipmentList, so it must be called after that list has been
		// rebuilt.
		BagItemEx petItem = GetEquipedPetItem();
		if ( petItem != null )
		{
			// If the same pet is still equipped, the existing model is kept along with its current
			// rotation.
			if ( mCurrPetSerId != petItem.ser_id)
			{
				mCurrPetSerId 	= petItem.ser_id;
				
				if ( mPetAvatar != null)
				{
					Destroy(mPetAvatar);
				}

				// mCurrPetSerId is already updated at this point, so the same pet is not recreated
				// on a later call even if this returns null.
				mPetAvatar = DHFollowerAvatar.CreateFollowerAvatar(petItem.meshId);
				
				if ( mPetAvatar != null )
				{
					 mPetAvatar.transform.parent 	= this.panelOfPet.transform;
					 mPetAvatar.transform.localPosition 	= new Vector3(250,0,-240);
					 mPetAvatar.transform.eulerAngles 	= new Vector3(0,170,0);
					 mPetAvatar.transform.localScale 		= new Vector3(250,250,250);
					
					//为禁用拉动宠物模型转向，将模型的CharacterController禁用
				    UnityEngine.CharacterController controller
				        = mPetAvatar.GetComponent<CharacterController>();
				    if (controller != null)
				    {
				        controller.enabled = false;
				    }
				}
			}
			
		}
		else
		{
			// Resetting to 0 makes any pet equipped later count as new.
			mCurrPetSerId = 0;
			
			if ( mPetAvatar != null)
			{
				Destroy(mPetAvatar);
			}
		}
	}
	
	void OnEnable()
	{
		// Trade and stall open events hide the model and their close events show it; the social
		// char-info-avatar events are wired the other way round, so opening that view shows this
		// window's model and closing it hides it.
		instance = this;
		
		Messenger.AddListener("DelegateOpenedTradeWindow", DelegateOpenedTradeWindow);
		Messenger.AddListener("DelegateClosedTradeWindow", DelegateClosedTradeWindow);
		Messenger.MarkAsPermanent("DelegateOpenedTradeWindow");
		Messenger.MarkAsPermanent("DelegateClosedTradeWindow");

		Messenger.AddListener("DelegateOpenedStallWindow", DelegateOpenedTradeWindow);
		Messenger.AddListener("DelegateClosedStallWindow", DelegateClosedTradeWindow);
		Messenger.MarkAsPermanent("DelegateOpenedStallWindow");
		Messenger.MarkAsPermanent("DelegateClosedStallWindow");

        Messenger.AddListener("DELEGATE_NAME_SOCIAL_OPENED_CHAR_INFO_AVATAR", DelegateClosedTradeWindow);
        Messenger.AddListener("DELEGATE_NAME_SOCIAL_CLOSED_CHAR_INFO_AVATAR", DelegateOpenedTradeWindow);
        Messenger.MarkAsPermanent("DELEGATE_NAME_SOCIAL_OPENED_CHAR_INFO_AVATAR");
        Messenger.MarkAsPermanent("DELEGATE_NAME_SOCIAL_CLOSED_CHAR_INFO_AVATAR");
	}
	
	void OnDisable()
	{
		// Removes the same six listeners that OnEnable adds, so that re-enabling does not register
		// them twice.
		Messenger.RemoveListener("DelegateOpenedTradeWindow", DelegateOpenedTradeWindow);
		Messenger.RemoveListener("DelegateClosedTradeWindow", DelegateClosedTradeWindow);

		Messenger.RemoveListener("DelegateOpenedStallWindow", DelegateOpenedTradeWindow);
		Messenger.RemoveListener("DelegateClosedStallWindow", DelegateClosedTradeWindow);

        Messenger.RemoveListener("DELEGATE_NAME_SOCIAL_OPENED_CHAR_INFO_AVATAR", DelegateClosedTradeWindow);
        Messenger.RemoveListener("DELEGATE_NAME_SOCIAL_CLOSED_CHAR_INFO_AVATAR", DelegateOpenedTradeWindow);
	}
	
	void OnDestroy()
	{
		instance = null;
	}
	
	/// <summary>
	/// 设置item的slot类型，让可以背景显示相应类型的背景图片
	/// </summary>
	void SetEquipmentSlotPart()
	{
		// A slot whose m_part equals a CmdBagBodyPos equipment value gets both m_part and
		// m_slotIndex overwritten with a fixed number from 1 to 8 and the matching background; pet
		// and rune slots keep their part and copy it into m_slotIndex; any other value is left
		// unchanged.
		foreach (DHUIItemSlot child in m_equipSlotList)
		{
			UISprite slotBg = child.bg;
			switch (child.m_part)
			{
			case (int)CmdBagBodyPos.ET_BODYPOS_FOOT:// 脚
				child.m_slotIndex = child.m_part = 5;
				slotBg.spriteName = "equipment_slot_bg_feet";				
				break;
			case (int)CmdBagBodyPos.ET_BODYPOS_BODY:// 身体
				child.m_slotIndex = child.m_part = 3;
				slotBg.spriteName = "equipment_slot_bg_body";				
				break;
			case (int)CmdBagBodyPos.ET_BODYPOS_HAND:// 手
				child.m_slotIndex = child.m_part = 4;
				slotBg.spriteName = "equipment_slot_bg_hand";					
				break;
			case (int)CmdBagBodyPos.ET_BODYPOS_RING:// 戒指
				child.m_slotIndex = child.m_part = 8;
				slotBg.spriteName = "equipment_slot_bg_ring";							
				break;
			case (int)CmdBagBodyPos.ET_BODYPOS_WING:// 翅膀
				child.m_slotIndex = child.m_part = 6;
				slotBg.spriteName = "equipment_slot_bg_wing";								
				break;
			case (int)CmdBagBodyPos.ET_BODYPOS_NECKLACE:// 项链
				child.m_slotIndex = child.m_part = 7;
				slotBg.spriteName = "equipment_slot_bg_neck";											
				break;
			case (int)CmdBagBodyPos.ET_BODYPOS_WEAPON:// 武器
				child.m_slotIndex = child.m_part = 1;
				slotBg.spriteName = "equipment_slot_bg_weapon";											
				break;
			case (int)CmdBagBodyPos.ET_BODYPOS_HEAD:// 头
				child.m_slotIndex = child.m_part = 2;
				slotBg.spriteName = "equipment_slot_bg_head";											
				break;
			case (int)ResCommon.bodyPos.BODY_ID_RUNE1:
				child.m_slotIndex = child.m_part;
				slotBg.spriteName = "rune_red_slot_bg";
				break;
			case (int)ResCommon.bodyPos.BODY_ID_RUNE3:
				child.m_slotIndex = child.m_part;
				slotBg.spriteName = "rune_blue_slot_bg";
				break;
			case (int)ResCommon.bodyPos.BODY_ID_RUNE4:
				child.m_slotIndex = child.m_part;
				slotBg.spriteName = "rune_yellow_slot_bg";
				break;
			case (int)ResCommon.bodyPos.BODY_ID_RUNE2:
				child.m_slotIndex = child.m_part;
				slotBg.spriteName = "rune_green_slot_bg";
				break;
			case (int)ResCommon.bodyPos.BODY_ID_PET:
				child.m_slotIndex = child.m_part;
				slotBg.spriteName = "pet_slot_bg";
				break;
			default:
				break;
			}
		}
	}
	
	/// <summary>
	/// 在装备界面添加装备，摆放到指定位置
	/// </summary>
	/// <param name="item"></param>
	/// <returns></returns>
	public bool AddEquipItem(BagItemEx bagItem)
	{	
		bool isSucceed = false;
		foreach (DHUIItemSlot child in this.m_equipSlotList)
		{
			// Only the first slot whose m_slotIndex equals the item's part receives the icon; an
			// item with no matching slot is not shown.
			if (bagItem.part == child.m_slotIndex)
			{
				child.CreateIconSetEx(bagItem, false);

				break;
			}
		}
		
		return (isSucceed);
	}
	
	/// <summary>
	/// 从一堆装备中移除指定装备
	/// </summary>
	/// <param name="item"></param>
	/// <returns></returns>
	public bool RemoveEquipItem(Cmd.BagItem bagItem)
	{
		bool isSucceed = false;
		foreach (DHUIItemSlot child in this.m_equipSlotList)
		{
			// Clears only the first matching slot's Item without calling DestroyIconSet, and
			// returns true only when a slot matched.
			if (bagItem.part == child.m_slotIndex)
			{
				child.Item = null;
				isSucceed = true;
				break;
			}
		}
		
		return (isSucceed);
	}
	
	/// <summary>
	/// 从一堆装备中移除指定装备,对应index
	/// </summary>
	/// <param name="item"></param>
	/// <returns></returns>
	public bool RemoveEquipItem(int index)
	{
		bool isSucceed = false;
		foreach (DHUIItemSlot child in this.m_equipSlotList)
		{
			// Same search as the BagItem overload but by slot index directly; returns false when
			// no slot has that index.
			if (index == child.m_slotIndex)
			{
				child.Item = null;
				isSucceed = true;
				break;
			}
		}
		
		return (isSucceed);
	}

	/// <summary>
	/// 根据部位查找装备栏
	/// </summary>
	public DHUIEquipmentSlot FindEquipItem(int part)
	{
		foreach (DHUIItemSlot child in this.m_equipSlotList)
		{
			if (child.m_part == part)
			{
				// Matches by m_part rather than m_slotIndex, and the direct cast throws if the
				// matched slot is not a DHUIEquipmentSlot.
				return (DHUIEquipmentSlot)child;
			}
		}

		return null;
	}
	
	/// <summary>
	/// 刷新装备列表，显示的装备会根据自己需求摆放
	/// </summary>
	public void RefreshEquipments()
	{
		// Every slot is emptied first, so a slot whose item is no longer in m_equipmentList ends
		// up blank; each listed item is then re-added through AddEquipItem.
		foreach (DHUIItemSlot child in m_equipSlotList)
		{
			child.DestroyIconSet();
			child.Item = null;
		}
		
		foreach (BagItemEx child in m_equipmentList)
		{
			AddEquipItem(child);
		}
	}
	
	/// <summary>
	/// 根据需要哪个装备heize，装备受被选中而可见，受解除选中而不可见
	/// </summary>
	/// <param name="part"></param>
	/// <param name="changeMode"></param>
	/// <returns></returns>
	public void HiliteEquipItem(int part, bool isHilited)
	{
		// Only parts from 1 up to ET_BODYPOS_FOOT can be highlighted, and other values are
		// ignored; the fg sprite starts disabled from Start.
		if (part <= (int)CmdBagBodyPos.ET_BODYPOS_FOOT && part > 0)
		{
			foreach (DHUIItemSlot child in m_equipSlotList)
			{
				if (child.m_part == part)
				{
					child.fg.enabled = isHilited;
					break;
				}
			}
		}
	}
	
	/// <summary>
	/// 刷新人物界面的属性
	/// </summary>
	/// <param name="pAttr"></param>
	public void RefreshPlayerAttrTexts(Cmd.CombatAttr pAttr)
	{
		//人物属性信息处理
		mDamageLabel.text = string.Format(
			Localization.instance.Get("CHAR_DPS"),
			(int)((pAttr.attackMin + pAttr.attackMax) / 2.0f));
		
		mHpLabel.text = string.Format(
			Localization.instance.Get("CHAR_HP"),
			pAttr.maxHp);		
		
		mDefendLabel.text = string.Format(
			Localization.instance.Get("CHAR_DEFEND"),
			(int)pAttr.ac);
		
		// dodge and chc are divided by 10 for display, so a raw 125 shows as 12.5; a value of zero
		// or below uses the separate _1 text, which has no number.
		if (pAttr.dodge / 10.0f <= 0)
		{
			mDodgeLabel.text = Localization.GetValue("CHAR_DODGE_CHANCE_1");	
		}
		else
		{
			mDodgeLabel.text = string.Format(
				Localization.GetValue("CHAR_DODGE_CHANCE"),
				pAttr.dodge / 10.0f);	
		}
		
		if (pAttr.chc / 10.0f <= 0)
		{
			mCrtChanceLabel.text = Localization.GetValue("CHAR_CRC_CHANCE_1");	
		}
		else
		{
			mCrtChanceLabel.text = string.Format(
				Localization.GetValue("CHAR_CRC_CHANCE"),
				pAttr.chc / 10.0f);		
		}

		// chd is passed unscaled, unlike dodge and chc.
		mCrtDamageLabel.text = string.Format(
			Localization.instance.Get("CHAR_CRC_DAMAGE"),
			pAttr.chd);
	}

	/// <summary>
	/// 刷新人物界面的人物信息(人物信息也算做人物属性一个方面)
	/// </summary>
	/// <param name="pInfo"></param>
	public void refreshPlayerInfo(Cmd.CharacterShow pInfo)
	{
		if (null == pInfo)
		{
			return;// in some case , pInfo is null, dont know why. might be networking problem.
		}

		this.labelOfPlayerName.text = pInfo.name;
		this.labelOfPlayerLevel.text = "Lv." + pInfo.p_lv;
        mRoleIdLabel.text = string.Format(Localization.GetValue("CHAR_ROLE_ID"), pInfo.cid);
        if (mPvpRankLabel != null)
        {
            mPvpRankLabel.text = string.Format(Localization.GetValue("PVP_RANK"), pInfo.currentPkBilling);
        }

		// currentGID becomes 0 when the character has no guild, so GID never keeps an earlier
		// character's guild.
		if (null != pInfo.guildInfo)
		{
			this.currentGID = pInfo.guildInfo.guildId;
		}
		else
		{
			this.currentGID = 0;
		}
	}
	
	private void clearInfoLabel()
	{
		// Called from OnClosed; the role id, PvP rank and combat power labels are not cleared
		// here.
		labelOfPlayerName.text = string.Empty;
		labelOfPlayerLevel.text = string.Empty;
		labelOfPlayerCid.text = string.Empty;
		mDamageLabel.text = string.Empty;
		mHpLabel.text = string.Empty;
		mDefendLabel.text = string.Empty;
		mDodgeLabel.text = string.Empty;
		mCrtChanceLabel.text = string.Empty;
		mCrtDamageLabel.text = string.Empty;
	}
	
	/// <summary>
	/// 执行人物avatar，左右旋转
	/// </summary>
	/// <param name="delta"></param>
	void OnDrag(Vector2 delta)
	{
		// Each drag event turns the model a fixed 10 degrees around y, regardless of drag
		// distance: a negative x adds, a positive x subtracts, and an x of 0 does nothing.
		if (this.mPlayerAvatar != null)
		{
			if (delta.x < 0)
			{
				this.mPlayerAvatar.transform.eulerAngles = new Vector3(0, this.mPlayerAvatar.transform.eulerAngles.y + 10, 0);
			}
			else if (delta.x > 0)
			{
				this.mPlayerAvatar.transform.eulerAngles = new Vector3(0, this.mPlayerAvatar.transform.eulerAngles.y - 10, 0);
			}
		}
	}
	
	private void OnDrop(GameObject srcObj)
	{
	}
	
	/// <summary>
	/// 选择人物属性或person页
	/// </summary>
	/// <param name="isActived"></param>
	private void OnPlayerActivate(bool isActived)
	{ 
		// The avatar is parented to this transform rather than to the player panel, so it has to
		// be toggled along with the panel.
		if(isActived){
			panelOfPlayer.gameObject.SetActive(true);
			
            if (avatarController != null && avatarController.getAvatar() != null )
            {
                avatarController.getAvatar().gameObject.SetActive(true);	
            }
		}else{
			panelOfPlayer.gameObject.SetActive(false);

            if (avatarController != null && avatarController.getAvatar() != null )
            {
                avatarController.getAvatar().gameObject.SetActive(false);	
            }
		}
	}
	
	/// <summary>
	/// 选宠物属性页
	/// </summary>
	private void OnPetActivate(bool isActived)
	{
		if(isActived){
			panelOfPet.gameObject.SetActive(true);
		}else{
			panelOfPet.gameObject.SetActive(false);
		}
	}
	
	private void ShowAttrDetail()
	{
		// Needs both characterShow and combatAttr from the last record; otherwise a fading error
		// popup is shown.
		if ((null != curPcInfo) && (null != curPcInfo.characterShow) && (null != curPcInfo.combatAttr))
			DHBattleMainPanel.instance.ShowPlayerDetailWindow(curPcInfo.characterShow, curPcInfo.combatAttr);
		else
			DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("Social_Char_Other_Info_Error"));
	}

	private void CloseAttrDetail()
	{
	}
	
	public void OnClosed()
	{
        currentCID = -1;   //必须置-1，否则会出现关闭后再打开不刷新人物信息的问题
		// Clearing the list and refreshing empties every slot before the avatar is destroyed and
		// the labels are blanked.
		this.m_equipmentList.Clear();
		RefreshEquipments();
		DestroyAvatar();
		// Resets the tab to the player page, so the next open starts there.
		this.cbOfPlayer.isChecked = true;


        clearInfoLabel();        
		this.root.gameObject.SetActive(false);
		// Listeners use this event to learn that closing has finished.
		Messenger.Broadcast("DelegateCloseOtherCharacterFinished");
	}
	
	private void DestroyAvatar()
	{
		// avatarController is set to null only when it had an avatar; a controller without an
		// avatar is kept.
		if ( (null != avatarController) && (null != avatarController.getAvatar() ) )
		{
            Destroy(avatarController.getAvatar().gameObject);
			avatarController = null;
		}
	}
	
	public void OnOpened(long pCID, bool isSlotLocked)
	{
		
		Debug.Log("m_hookPos = " + m_hookPos);

		//解决小模型和提示框重叠问题，当进入挂机状态时，小模型转到下面去。
		if (DHHookLoop.IsStarted)
		{

			this.transform.localPosition = m_hookPos;
		}
		else
		{
			this.transform.localPosition = m_originPos;
		}

		//右边装备区域的内容需要刷新,第一次调用时没有一个UID为0，或者调用的玩家信息UID不同，需要刷新 刷新的结束方式通过Server返回值
        if (pCID == this.currentCID)
        {
            // A repeated CID keeps the data already shown, and only the position chosen above
            // changes.
            return;
        }
        else
        {
            // OnClosed sets currentCID to -1 and deactivates root, so the new CID must be stored
            // after it and root is reactivated just below.
            OnClosed();
            currentCID = pCID;            
        }
		
		// Must be active before refreshByOtherInfoFromServer runs, because that method does
		// nothing while root is inactive.
		this.root.gameObject.SetActive(true);
		
		if (this.tipsController != null)
		{
			this.tipsController.gameObject.SetActive(true);		
		}
		
		// For the local player this path only sets slot locks and loads no equipment or labels.
		if (pCID == DHMain.playerFunction.cid)
		{
			this.initWithPlayerInfo(isSlotLocked);
		}
		else
		{		
			// The cached record is used unless it is missing or the social controller reports that
			// it needs refreshing; otherwise a request is sent and a one-shot listener waits for
			// the reply.
			Cmd.SystemRspForGetPcInfo pInfo = DHSocialDataController.instance.getCacheOthersInfoByCID(pCID);
			if ((null == pInfo)
				|| DHSocialDataController.instance.checkIfNeedtoRefresh(
					DHSocialDataController.DATA_REFRESH_TYPE.SOCIAL_PC_INFO))
			{
				// DelegateExectueGetPCInfoFromServer closes this waiting window when the reply
				// arrives.
				DHUtils.OpenHalfWaitingWindow(null);
	            Messenger.AddListener<Cmd.SystemRspForGetPcInfo>(
	                "DelegateExectueGetPCInfoFromServer",
	                DelegateExectueGetPCInfoFromServer);
	
				Cmd.SystemGetPcInfo pReq =  new Cmd.SystemGetPcInfo();
				pReq.cid					= pCID;
	
				DHMain.App.SendNetworkMsg<Cmd.SystemGetPcInfo>(
	                MsgNode.E_CMD.SYSTEM_REQ_GET_PC_INFO,
	                pReq);
			}
			else
			{
				this.refreshByOtherInfoFromServer(pInfo);
                HallUserController.SetCharacerShow(currentCID, pInfo.characterShow);
			}
			
		}
	}
	
	/// <summary>
	/// 被察看者如果是别人的角色按照服务器传来装备数据进行渲染
	/// </summary>
	/// <param name="pEquipmentItems">P equipment items.</param>
	public void initWithOthersInfo(List<Cmd.BagItem> pEquipmentItems)
	{
		foreach (DHUIItemSlot child in this.m_equipSlotList)
		{
			// Locks every slot, including the pet and rune slots.
			child.m_lock = true;
		}
	}
	
	/// <summary>
	/// 被察看者如果是自己的话将服务器发送来的数据忽略，按照自己的数据进行渲染。
	/// </summary>
	/// <param name="pInfo"></param>
	public void initWithPlayerInfo(bool isSlotLocked)
	{
		foreach (DHUIItemSlot child in m_equipSlotList)
		{
			// Called from OnOpened when the CID is the local player's, using the caller's
			// isSlotLocked.
			child.m_lock = isSlotLocked;
		}
	}
	
	/// <summary>
	/// 根据全局变量眼中curOtherInfoFromServer的信息刷新界面，使所有信息都刷新成查看者的信息
	/// </summary>
	private void refreshByOtherInfoFromServer(Cmd.SystemRspForGetPcInfo pInfo)
	{
		// 查看其他人信息界面的时候只有在界面打开的时候刷新界面，否则界面的贴图可能是in memory的状态。
		if (!this.root.gameObject.activeSelf)
            return;
		curPcInfo = pInfo;
		
		// A missing or empty bodyItem leaves m_equipmentList and the slots as they are; when the
		// CID changed, OnOpened has already emptied them through OnClosed.
		if ((pInfo.bodyItem != null) && (pInfo.bodyItem.Count > 0))
		{
			// 清空Bag装备栏
			m_equipmentList.Clear();

			// 装备,找出所有Equipment
			foreach (Cmd.BagItem item in pInfo.bodyItem)
			{
				BagItemEx newItem = new BagItemEx(item);
				m_equipmentList.Add(newItem);
			}

			RefreshEquipments();
		}

		if (pInfo.characterShow != null)
		{
			refreshPlayerInfo(pInfo.characterShow);				
		}

		// 战力
		if (pInfo.combatPower > 0)
		{
			// A combatPower of 0 or less skips this, so the label keeps its previous text.
			if (mCpLabel != null)
			{
				mCpLabel.text = pInfo.combatPower.ToString();					
			}
		}

		//属性信息处理
		if (pInfo.combatAttr != null)
			RefreshPlayerAttrTexts(pInfo.combatAttr);

		// The guild detail is passed to the social data controller and is not displayed here.
		if (null != pInfo.guildDetail)
		{
			DHSocialDataController.instance.addGuildDetail(pInfo.guildDetail);
		}

		
		if (pInfo.characterShow != null)
		{
        // eqShow is copied into an array because DHAvatarController takes an array.
        Cmd.EquipmentShow[] others = new Cmd.EquipmentShow[pInfo.characterShow.eqShow.Count];
        for (int i = 0; i < pInfo.characterShow.eqShow.Count; i++)
        {
            others[i] = pInfo.characterShow.eqShow[i];
        }
		// The old avatar is destroyed before the new controller replaces the reference, so the
		// window holds only one avatar.
		DestroyAvatar();
        avatarController = new DHAvatarController(others, pInfo.characterShow.pid, pInfo.characterShow.cid);
		
		if (avatarController.getAvatar() != null)
		{	
			avatarController.getAvatar().transform.parent = this.transform;
			avatarController.getAvatar().transform.localPosition = new Vector3(250, -110, -240);
			avatarController.getAvatar().transform.eulerAngles = new Vector3(0, 130, 0);
			avatarController.getAvatar().transform.localScale = new Vector3 (130, 130, 130);
			
			// lossyScale.x is the avatar's world scale after the 130 local scale and every parent
			// scale; its reciprocal goes to setOrthographicSize.
			float lsx = avatarController.getAvatar().transform.lossyScale.x;
			if (null != mRoot)
			{
				mRoot.setOrthographicSize(1/lsx);
			}
		}	
		
		}

		// Runs after m_equipmentList has been rebuilt above, so the pet model matches the new
		// equipment.
		UpdatePetAvatar();
		
		// 操作动画和按钮可点击
		Messenger.Broadcast("DelegateOpenOtherCharacterSuccess");
	}

	public BagItemEx GetEquipedPetItem()
	{
		foreach (BagItemEx petItem in this.m_equipmentList)
		{
			// Returns the first item at the pet body position, or null when no pet is equipped.
			if (petItem.part == (int)CmdBagBodyPos.ET_BODYPOS_PET)
			{
				return petItem;
			}
		}
		
		return null;
	}
	
	public int GID
	{
		set
		{
			this.currentGID = value;	
		}
		get
		{
			return (this.currentGID);
		}
	}

	private void DelegateExectueGetPCInfoFromServer(Cmd.SystemRspForGetPcInfo pInfo)
	{
		DHUtils.CloseHalfWaitingWindow();
		
        // The listener is removed on the first reply, so each request handles exactly one
        // response.
        Messenger.RemoveListener<Cmd.SystemRspForGetPcInfo>(
            "DelegateExectueGetPCInfoFromServer",
            DelegateExectueGetPCInfoFromServer);

		if (pInfo != null)
		{
			refreshByOtherInfoFromServer(pInfo);
            HallUserController.SetCharacerShow(currentCID, pInfo.characterShow);

		}
		
		// Runs even when pInfo is null, so a null reply is also cached under currentCID.
		DHSocialDataController.instance.cacheOtherInfo(currentCID, pInfo);

	}
	
	private void DelegateOpenedTradeWindow()
	{
		// Hides only the model of the active tab and leaves the other tab's model as it is.
		if(this.cbOfPlayer.isChecked && this.avatarController != null && this.avatarController.getAvatar() != null)
		{
			this.avatarController.getAvatar().gameObject.SetActive(false);		
		}
		
		if(this.cbOfPet.isChecked && this.mPetAvatar != null)
		{
			this.mPetAvatar.SetActive(false);		
		}
	}
	
	private void DelegateClosedTradeWindow()
	{
        // Counterpart of DelegateOpenedTradeWindow: shows the active tab's model again.
        if (this.cbOfPlayer.isChecked && this.avatarController != null && this.avatarController.getAvatar() != null)
		{
			this.avatarController.getAvatar().gameObject.SetActive(true);		
		}
		
		if(this.cbOfPet.isChecked && this.mPetAvatar != null)
		{
			this.mPetAvatar.SetActive(true);		
		}
	}
}
